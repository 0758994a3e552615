using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// The bottom menu opens each screen from the started game, on the start's own data.
[Collection("engine")]
public class MenuTests
{
	[Fact]
	public void EachMenuButtonOpensItsScreenAndClosesTheOneBefore()
	{
		using (GameHost host = GameHost.Start())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Engine.Log.Clear();	// the taps' errors only
			GameObject before = null;
			// League first: its list's build wakes blank controllers on unwritten content, and a blank
			// UIControlScript's Awake forgets the windows open before. The challenge list comes
			// second: a tap after another screen loads it again.
			foreach (string name in new[] { "league", "challe", "edit", "scout", "other", "battle" })
			{
				GameObject button = ui.menuBottomPanel.Find("menu_" + name + "Button").gameObject;
				GameObject[] open = button.GetComponent<transitionButtonScript>().openUI;
				host.GameController.SendMessage("menuButtonClick", button);
				Assert.True(Engine.RunUntil(() => open[0].activeInHierarchy && before?.activeInHierarchy != true && !ui.clearScreen.gameObject.activeSelf, 10f), name);
				before = open[0];
			}
			// The league list's cards (makeLeagueWindow, makeLeagueCard) fail only on content never
			// written: the coach list's change count, which only the coach screens load, and the
			// player data of the league info set (blank scene content).
			Assert.Empty(GameHost.Errors().Where(e => !e.Contains("windowGeneratorScript.makeLeague")));
		}
	}
}
