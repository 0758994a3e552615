using System.Collections;
using System.Collections.Generic;
using Stubs;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartupTests
{
	[Fact]
	public void AReturningDeviceLoadsTheStartDataIntoTheTables()
	{
		using (GameHost host = GameHost.Start("startup"))
		{
			Assert.True(dataControlScript.dataReady);
			Assert.Equal("1", dataControlScript.userID);
			Assert.Single(host.Requests("InheritCode/checkUserInheritCode"));
			Assert.Empty(host.Requests("index/init"));
			Assert.Single(host.Requests("index/start"));
			Assert.Equal(4, DataControlBase.player.Count);
			Dictionary<string, object> keeper = (Dictionary<string, object>)DataControlBase.player["204"];
			Assert.Equal("4", keeper["player_id"].ToString());
			Assert.Equal("Doi", ((Dictionary<string, object>)DataControlBase.m_player["4"])["name"]);
			Dictionary<string, object> deck = (Dictionary<string, object>)DataControlBase.deck["7"];
			Assert.Equal("201,202,203,204", deck["set_player_ids"].ToString());
		}
	}
}
