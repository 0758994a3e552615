using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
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

	// A second launch on the same data path finds the week startGame stored, so it works
	// out the team's force from the start's main deck (11 players of 800, skill 50, each where it
	// fits best: 11 x 680) before its end, the info popup, as the first launch did.
	[Fact]
	public void ASecondLaunchOnTheSameDataPathRunsStartGameToItsEnd()
	{
		GameHost.DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		try
		{
			foreach (int force in new[] { 0, 7480 })
			{
				dataControlScript.playerForce = 0;
				using (GameHost host = GameHost.Start())
				{
					Assert.Equal(force, dataControlScript.playerForce);
					Assert.Contains("startGame ended: infoPanel open", Engine.Log);
				}
			}
		}
		finally
		{
			Directory.Delete(GameHost.DataPath, true);
			GameHost.DataPath = null;
		}
	}

	// The start's languageController holds a word for every id the code asks for (in its
	// getWord, GetWord and replaceLanguageCode calls, and the two event categories of
	// windowGeneratorScript's categoryText), one line of three columns each.
	[Fact]
	public void TheStartsWordTableHasAWordForEveryIdTheCodeAsksFor()
	{
		using (GameHost.Load())
		{
			languageControlScript.isLoaded = false;
			GameObject.Find("languageController").GetComponent<languageControlScript>().loadLocalizeCSV();
			string root = Path.Combine(System.AppContext.BaseDirectory, "../../../..");
			List<string> ids = Directory.GetFiles(Path.Combine(root, "game"), "*.cs", SearchOption.AllDirectories)
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), "(?:getWord|GetWord|replaceLanguageCode)\\s*\\(\\s*\"([^\"]*)\"").Select(m => m.Groups[1].Value))
				.Concat(new[] { "events_0004", "events_0005" }).Distinct().ToList();
			Assert.InRange(ids.Count, 500, 600);
			Assert.Empty(ids.Where(id => languageControlScript.getWord(id) == ""));
			Assert.All(File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "localize.csv")), line => Assert.Equal(3, line.Split(',').Length));
		}
	}

	// A device with an empty private storage (no stored inherit code); its folder.
	static string NewDevice()
	{
		string device = System.IO.Path.Combine(Settings.DataPath, "new-device");
		System.IO.Directory.CreateDirectory(device);
		System.Environment.SetEnvironmentVariable("ANDROID_USER_DATA_DIR", device);
		return device;
	}

	// The first launch of a device with no stored inherit code, through the entry window.
	[Fact]
	public void ANewDeviceRegistersThroughTheEntryWindow()
	{
		using (GameHost host = DataUi.Load("startup"))
		{
			string device = NewDevice();
			DataUi.Words("772");
			UIControlScript ui = host.Get<UIControlScript>();
			Transform entry = ui.commonPanel.Find("entryPanel"), popUp = ui.commonPanel.Find("commonPopUpPanel/popUpEntry");
			Assert.True(Engine.RunUntil(() => entry.gameObject.activeSelf && host.Requests("files/admin_json.php").Count == 1, 10f));
			Engine.Run(1f);
			Assert.Empty(host.Requests("InheritCode/checkUserInheritCode"));

			// No team name yet: word 772; then the name, shown in the confirmation pop-up.
			host.GameController.SendMessage("onEntryStartButton", entry.Find("centerPanel/startButton").gameObject);
			Assert.True(DataUi.Shown(ui.popUpInfo));
			Assert.Equal("<772>", DataUi.Text(ui.popUpInfo, "Label"));
			DataUi.Ok(host, ui.popUpInfo);
			host.GameController.SendMessage("inputName", "Lions");
			host.GameController.SendMessage("onEntryStartButton", entry.Find("centerPanel/startButton").gameObject);
			Engine.Run(1f);
			Assert.Equal("Lions", DataUi.Text(popUp, "namePanel/inputNameLabel"));

			host.GameController.SendMessage("onEntryPopUpOKButton", popUp.Find("okButton").gameObject);
			Assert.True(Engine.RunUntil(() => dataControlScript.dataReady, 20f));
			Engine.Run(3f);
			Assert.Equal("Lions/0", host.Requests("index/init")[0].Query["team_name"] + "/" + host.Requests("index/init")[0].Query["re_flg"]);
			Assert.Equal("5", host.Requests("index/init2")[0].Query["question"]);
			Assert.Single(host.Requests("InheritCode/entryInheritCode"));
			Assert.Empty(host.Requests("login_bonus/receiveLoginBonus"));
			Assert.Equal("A0000001", System.IO.File.ReadAllText(System.IO.Path.Combine(device, "pokesakaProperties/data/properties")));
			Assert.Equal("1", PlayerPrefs.GetString("user_id"));
			Assert.True(PlayerPrefs.HasKey("gameInit") && PlayerPrefs.HasKey("ttrEnd") && !PlayerPrefs.HasKey("ttrGameInfo"));
			Assert.True(ui.commonPanel.Find("tutorialPanel/tutorial1Panel").gameObject.activeSelf);
			DataUi.Forget();
		}
	}

	// Maintenance: the maintenance word, then the title scene; a user on the free list plays on
	// with the features opened.
	[Fact]
	public void MaintenanceSendsThePlayerToTheTitleUnlessTheUserIsOnTheFreeList()
	{
		using (GameHost host = DataUi.Load("startup", "startup-maintenance"))
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Assert.True(DataUi.Shown(ui.popUpInfo));
			Assert.Equal("Closed for works", DataUi.Text(ui.popUpInfo, "Label"));
			Assert.Equal(Boot.Levels[1], Application.loadedLevelName);
			DataUi.Ok(host, ui.popUpInfo);
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == Boot.Levels[0], 2f));
			Assert.Empty(host.Requests("InheritCode/checkUserInheritCode"));
		}
		using (GameHost host = DataUi.Load("startup", "startup-maintenance"))
		{
			PlayerPrefs.SetString("user_id", "1");
			Assert.True(Engine.RunUntil(Boot.Started, 30f));
			Assert.True(dataControlScript.superUserDebbugger);
			Assert.Equal("0", dataControlScript.admin["maintenance_flg"].ToString());
			Assert.Equal("0", dataControlScript.maintenance_detail["league"].ToString());
			Assert.Equal("0", dataControlScript.maintenance_detail["cup"].ToString());
			Assert.Equal("1", dataControlScript.maintenance_detail["enquete"].ToString());
		}
	}

	// A version above the code's bundleVersion: word 724 (Android), the store, then the title.
	[Fact]
	public void AForcedUpdateOpensTheStoreAndReturnsToTheTitle()
	{
		using (GameHost host = DataUi.Load("startup"))
		{
			DataUi.Answer(host, "files/admin_json.php", "{\"maintenance_flg\":\"0\",\"maintenance_detail\":{},\"app_version\":\"4.1\",\"server_time\":\"2024-04-01 12:00:00\"}");
			DataUi.Words("724");
			UIControlScript ui = host.Get<UIControlScript>();
			Assert.True(DataUi.Shown(ui.popUpInfo));
			Assert.Equal("<724>", DataUi.Text(ui.popUpInfo, "Label"));
			Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Application.OpenURL"));
			DataUi.Ok(host, ui.popUpInfo);
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == Boot.Levels[0], 2f));
			Assert.Contains("Application.OpenURL: " + dataControlScript.storeUrl, Engine.Log);
			Assert.StartsWith("https://play.google.com/", dataControlScript.storeUrl);
			DataUi.Forget();
		}
	}

	// networkError's codes on the start data: -7 reloads, -9 also wipes the account.
	[Fact]
	public void ServerCodeMinus7ReloadsAndMinus9AlsoWipesTheAccount()
	{
		foreach (int code in new[] { -7, -9 })
			using (GameHost host = DataUi.Load("startup"))
			{
				DataUi.Answer(host, "index/start", "{\"result\":" + code + "}");
				DataUi.Words("729", "730");
				Transform net = host.Get<UIControlScript>().popUpNetworkError;
				Assert.True(DataUi.Shown(net));
				Assert.Equal(code == -7 ? "<730>" : "<729>", DataUi.Text(net, "Label"));
				DataUi.Ok(host, net);
				Assert.True(Engine.RunUntil(() => Application.loadedLevelName == Boot.Levels[0], 2f));
				Assert.Single(host.Requests("index/start"));
				string stored = System.IO.File.ReadAllText(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("ANDROID_USER_DATA_DIR"), "pokesakaProperties/data/properties"));
				Assert.Equal(code == -7, PlayerPrefs.HasKey("user_id"));
				Assert.Equal(code == -7 ? "A0000001" : "", stored);
				Assert.Equal(code == -7 ? "1" : "", dataControlScript.userID);
				DataUi.Forget();
			}
	}

	// A request that fails (404) shows word 721 and is sent again once the player has pressed OK.
	[Fact]
	public void AFailedRequestIsSentAgainAfterThePlayerConfirms()
	{
		using (GameHost host = DataUi.Load("startup"))
		{
			string start = System.IO.Path.Combine(host.Server.DataFolder, "soccer/index/start.json"), kept = System.IO.File.ReadAllText(start);
			System.IO.File.Delete(start);
			DataUi.Words("721");
			Transform net = host.Get<UIControlScript>().popUpNetworkError;
			Assert.True(DataUi.Shown(net));
			Assert.Equal("<721>", DataUi.Text(net, "Label"));
			Engine.Run(2f);
			Assert.Single(host.Requests("index/start"));
			Assert.False(dataControlScript.dataReady);
			System.IO.File.WriteAllText(start, kept);
			DataUi.Ok(host, net);
			Assert.True(Engine.RunUntil(Boot.Started, 10f));
			Assert.Equal(2, host.Requests("index/start").Count);
			Assert.Equal(4, DataControlBase.player.Count);
			DataUi.Forget();
		}
	}

	// A reload (a server -3 in the awakening, then OK) starts the game again in the same
	// process; the server's clock offset is set again, not added to the first start's.
	[Fact]
	public void AReloadKeepsTheServersClockOffsetOnce()
	{
		using (GameHost host = DataUi.Open("startup"))
		{
			int shift = gameControlScript.timeShift;
			DataUi.Answer(host, "player/awakePlayer", "{\"result\":-3}");
			DataUi.Words("682");
			// The base card and the material chosen from the list.
			host.Get<awakeControlScript>().selectedAwakePlayer = new[] { "201", "202" };
			host.GameController.SendMessage("awakeEffectInit", new GameObject("awakeExecButton"));
			Transform info = host.Get<UIControlScript>().popUpInfo;
			Assert.True(DataUi.Shown(info));
			Assert.Equal("<682>", DataUi.Text(info, "Label"));
			DataUi.Ok(host, info);
			Assert.True(Engine.RunUntil(() => host.Requests("index/start").Count == 2, 30f));
			Engine.Run(1f);
			Assert.InRange(gameControlScript.timeShift, shift - 30, shift);
			Assert.Equal("1", DataControlBase.user["league_id"].ToString());
			DataUi.Forget();
		}
	}

	// With remand_entry "0" a first launch loads the entry pop-up and opens the entry
	// window (under the scene's unwritten commonPanel, Find answers for the entry panel whether or
	// not it was loaded).
	[Fact]
	public void AFirstLaunchUnderRemandEntryOpensTheEntryWindow()
	{
		using (GameHost host = DataUi.Load("startup"))
		{
			NewDevice();
			DataUi.Answer(host, "files/admin_json.php", DataUi.Admin("\"maintenance_detail\":{\"remand_entry\":\"0\"}"));
			Transform entry = host.Get<UIControlScript>().commonPanel.Find("entryPanel");
			entry.gameObject.SetActive(false);
			Assert.True(Engine.RunUntil(() => entry.gameObject.activeSelf, 10f));
			Engine.Run(1f);
			Assert.Empty(host.Requests("InheritCode/checkUserInheritCode"));
			DataUi.NoErrors();
		}
	}
}
