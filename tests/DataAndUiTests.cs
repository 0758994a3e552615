/*
 * End-to-end checks of the data layer, the UI transitions and the start, title and guide scenes,
 * run against a local game server whose answers are JSON files in its data folder. Each test boots
 * a host from named data folders, rewrites or deletes answer files with Answer and Drop, drives
 * coroutines and frames through the engine, and then asserts on the scripts' static tables, the
 * scene objects and the requests the server logged. DataUi holds the shared steps: Words swaps
 * chosen words for "<id>" markers so label text can be compared without the real language table,
 * and Dispose restores them after each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;
using static DataUi;

// The player's hands on the start's scene.
static class DataUi
{
	/// <summary>
	/// Load hands back the host as GameHost.Load leaves it; Open goes through GameHost.Start
	/// instead and then clears the engine log, so a test's log checks only see lines written after
	/// the start.
	/// </summary>
	public static GameHost Load(params string[] folders) { return GameHost.Load(folders); }
	public static GameHost Open(params string[] folders)
	{
		GameHost host = GameHost.Start(folders);
		Engine.Log.Clear();
		return host;
	}

	// The words the code shows, as "<id>" in place of the start's; Forget gives the start's back.
	static readonly Dictionary<string, object> words = new Dictionary<string, object>();
	public static void Words(params string[] ids)
	{
		// An id already swapped is skipped, so a second call cannot overwrite the saved word with
		// its own "<id>" marker. An id the table lacks is saved as null, so Forget writes it back
		// as a null entry rather than removing it.
		foreach (string id in ids.Where(i => !words.ContainsKey(i))) { words[id] = languageControlScript.csvDict.GetValueOrDefault(id); languageControlScript.csvDict[id] = "<" + id + ">"; }
	}
	/// <summary>
	/// Restores every saved word and empties the store. Dispose calls this after each test, so the
	/// swapped words never reach the next test.
	/// </summary>
	public static void Forget() { foreach (var w in words) languageControlScript.csvDict[w.Key] = w.Value; words.Clear(); }

	public static void Answer(GameHost host, string path, string json)
	{
		// Paths that start with "assets" are written as given under the data folder. Any other
		// path becomes a JSON answer: "present/receivePresent" turns into
		// soccer/present/receivePresent.json. The folder is created first, because WriteAllText
		// fails on a missing directory.
		string file = Path.Combine(host.Server.DataFolder, path.StartsWith("assets") ? path : "soccer/" + path + ".json");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, json);
	}
	/// <summary>
	/// Only the soccer JSON form is deleted, so the next request for that path gets no answer file.
	/// File.Delete does nothing if the file is already gone.
	/// </summary>
	public static void Drop(GameHost host, string path) { File.Delete(Path.Combine(host.Server.DataFolder, "soccer/" + path + ".json")); }
	/// <summary>
	/// The fixed fields are joined to `more` inside one object, so `more` must be one or more
	/// complete members with no trailing comma. The app_version of 4.0 is what the special-flag
	/// test compares newSpecial_flg_version against.
	/// </summary>
	public static string Admin(string more) { return "{\"maintenance_flg\":\"0\",\"app_version\":\"4.0\",\"server_time\":\"2024-04-01 12:00:00\"," + more + "}"; }

	// Runs the routine on owner to its end; tells whether it ended in time.
	public static bool Run(MonoBehaviour owner, IEnumerator routine, float seconds = 10f)
	{
		// Set only by the wrapper's last step, so it stays false if the routine throws or never
		// finishes.
		bool done = false;
		owner.StartCoroutine(Then(routine, () => done = true));
		// RunUntil's result is returned as is, so false means the time ran out while the routine
		// was still waiting, for example on an open pop-up.
		return Engine.RunUntil(() => done, seconds);
	}
	/// <summary>
	/// Yielding the routine makes the coroutine wait for the nested routine to finish before done
	/// runs.
	/// </summary>
	public static IEnumerator Then(IEnumerator routine, Action done) { yield return routine; done(); }
	public static void Go(MonoBehaviour owner, IEnumerator routine, float seconds = 10f) { Assert.True(Run(owner, routine, seconds)); }

	// The pop-up has opened and its transition has ended (its text is set then).
	public static bool Shown(Transform popUp, float seconds = 10f)
	{
		// A pop-up counts as shown once it is active in the hierarchy, not merely self-active. The
		// extra second lets its opening transition end, because the label text is set only then.
		// That second is spent even when the wait timed out.
		bool shown = Engine.RunUntil(() => popUp.gameObject.activeInHierarchy, seconds);
		Engine.Run(1f);
		return shown;
	}
	public static string Text(Transform t, string path) { return t.Find(path).GetComponent<UILabel>().text; }

	// The player presses the pop-up's OK button: its transition closes the pop-up.
	public static void Ok(GameHost host, Transform popUp)
	{
		// The result of this wait is ignored. The click goes ahead after at most two seconds,
		// whether or not the clear screen has gone.
		Engine.RunUntil(() => !host.Get<UIControlScript>().clearScreen.gameObject.activeInHierarchy, 2f);
		popUp.Find("OKButton").GetComponent<transitionButtonScript>().OnClick();
		// Half a second lets the closing transition run, so the caller's next check sees the
		// pop-up closed and any routine waiting on it resumed.
		Engine.Run(0.5f);
	}
	/// <summary>
	/// The logged errors become the failure message, so a failing test shows them.
	/// </summary>
	public static void NoErrors() { List<string> e = GameHost.Errors(); Assert.True(e.Count == 0, string.Join("\n", e)); }
}

/// <summary>
/// Tests in one xUnit collection run one at a time. That matters here because the engine, the
/// scripts' static tables and PlayerPrefs are shared by every test.
/// </summary>
[Collection("engine")]
public class DataAndUiTests : IDisposable
{
	public void Dispose() { Forget(); }

	/// <summary>
	/// Throws InvalidCastException when the entry is not a string-keyed dictionary, so a wrong
	/// table shape fails the test at once.
	/// </summary>
	static Dictionary<string, object> D(object o) { return (Dictionary<string, object>)o; }
	/// <summary>
	/// Keys are sorted, so the expected strings don't depend on the order of a dictionary. Names
	/// below keeps the children's own order.
	/// </summary>
	static string Keys(IEnumerable keys) { return string.Join(",", keys.Cast<string>().OrderBy(k => k)); }
	static string Names(Transform t) { return string.Join(",", t.Cast<Transform>().Select(c => c.name)); }
	/// <summary>
	/// transitionInfos is given an empty window list and empty pop-up names, so the button opens
	/// only the objects passed in here.
	/// </summary>
	static GameObject Button(string name, params GameObject[] openUI)
	{
		GameObject b = new GameObject(name, typeof(transitionInfos), typeof(transitionButtonScript));
		b.GetComponent<transitionButtonScript>().openUI = openUI;
		transitionInfos t = b.GetComponent<transitionInfos>();
		t.openUI = new string[0]; t.openPopUp = t.closePopUp = "";
		return b;
	}
	/// <summary>
	/// Deactivates the object first, so a later check that it is active proves the code under test
	/// opened it. A wrong path throws a NullReferenceException.
	/// </summary>
	static GameObject Closed(Transform parent, string path) { GameObject g = parent.Find(path).gameObject; g.SetActive(false); return g; }
	/// <summary>
	/// Reads the sprite of the menu button's Background. The transition test expects
	/// "menu_scout_ef" on the pressed scout button and "menu_edit" on the edit button.
	/// </summary>
	static string Sprite(UIControlScript ui, string button) { return ui.menuBottomPanel.Find(button + "/Background").GetComponent<UISprite>().spriteName; }

	// Data layer: presents, then the items, players and user a present carries.
	[Fact]
	public void AReceivedPresentRefreshesTheItemsPlayersAndUserItCarries()
	{
		using (GameHost host = Open("ui-start", "ui-present"))
		{
			var data = host.Get<dataControlScript>();
			// Fetches the present list with the pop-up flag on. Present 31 must then carry item 5.
			Go(data, data.sendGetPresent(true));
			Assert.Equal("5", D(dataControlScript.present["31"])["item_id"]);
			// A failing result (-1) has to leave present 30 in the table and must not trigger an
			// item fetch.
			Answer(host, "present/receivePresent", "{\"result\":-1}");
			Go(data, data.sendReceivePresent("30"));
			Assert.True(dataControlScript.present.ContainsKey("30"));
			Assert.Empty(host.Requests("item/getItem"));

			// The success answer lists presents of item types 1, 2 and 4. The assertions that
			// follow expect the user items, the players, the master players and the user to be
			// refreshed from the server's other answer files.
			Answer(host, "present/receivePresent", "{\"present\":[{\"item_type\":\"1\"},{\"item_type\":\"2\"},{\"item_type\":\"4\"}]}");
			Go(data, data.sendReceivePresent("30"));
			Assert.Equal("30", host.Requests("present/receivePresent").Last().Query["seq_id"]);
			Assert.False(dataControlScript.present.ContainsKey("30"));
			Assert.Equal("5", D(DataControlBase.user_item["2"])["num"]);
			Assert.Equal(16 * 50 + 1, (int)D(DataControlBase.player["205"])["total_param"]);
			Assert.Equal("Eto", D(DataControlBase.m_player["5"])["name"]);
			Assert.Equal("250/1", D(DataControlBase.user)["fb_point"] + "/" + D(DataControlBase.user)["league_id"]);
			// The user is fetched exactly once for the three refreshed tables.
			Assert.Single(host.Requests("user/getUser"));
			NoErrors();
		}
	}

	[Fact]
	public void ADeckSavedIsReadBackWithItsMainDeckAndPlayersInUse()
	{
		using (GameHost host = Open("ui-start", "ui-deck"))
		{
			var data = host.Get<dataControlScript>();
			// A failing update (-2) must not refetch the decks, and the main deck stays 7.
			Answer(host, "deck/updateDeck", "{\"result\":-2}");
			Go(data, data.sendDeck(8, "1", new[] { "204", "201", "205" }));
			Assert.Empty(host.Requests("deck/getDeck"));
			Assert.Equal(7, dataControlScript.mainDeck);

			Answer(host, "deck/updateDeck", "{}");
			Go(data, data.sendDeck(8, "1", new[] { "204", "201", "205" }));
			Dictionary<string, string> q = host.Requests("deck/updateDeck").Last().Query;
			// The ids are sent in the order given. The read-back list in use is asserted as
			// 201,204,205.
			Assert.Equal("8/1/204,201,205", q["deck_id"] + "/" + q["form_unique_id"] + "/" + q["set_player_ids"]);
			Assert.Equal("7,8", Keys(DataControlBase.deck.Keys));
			Assert.Equal(8, dataControlScript.mainDeck);
			Assert.Equal("201,204,205", string.Join(",", dataControlScript.usingPlayerUnituqIDs));
			NoErrors();
		}
	}

	[Fact]
	public void AFormUnlockedPaysItsPointsAndJoinsTheForms()
	{
		using (GameHost host = Open("ui-start", "ui-form"))
		{
			var data = host.Get<dataControlScript>();
			Go(data, data.getUnpurchasedForm());
			Assert.Equal("50", D(dataControlScript.shop_form["3"])["need_fc"]);
			Assert.Equal("2024-03-01 00:00:00", dataControlScript.latest_date["form"]);
			// A failing unlock (-3) leaves the user's points at 100.
			Answer(host, "form/unlockFcForm", "{\"result\":-3}");
			Go(data, data.sendUnlockForm("2"));
			Assert.Equal("100", D(DataControlBase.user)["fb_point"]);

			// The answer lists two forms. Only the one with need_fc 30 is expected among the
			// purchase ids, as "12", and the points are expected to drop from 100 to 70.
			Answer(host, "form/unlockFcForm", "[{\"form_unique_id\":\"1\",\"form\":{\"form_id\":\"1\",\"need_fc\":\"0\"}},{\"form_unique_id\":\"12\",\"form\":{\"form_id\":\"2\",\"need_fc\":\"30\"}}]");
			Go(data, data.sendUnlockForm("2"));
			Assert.Equal("2", host.Requests("form/unlockFcForm").Last().Query["form_id"]);
			Assert.Equal("70/1", D(DataControlBase.user)["fb_point"] + "/" + D(dataControlScript.shop_form["2"])["release_flg"]);
			Assert.True(dataControlScript.form.ContainsKey("12"));
			Assert.Equal("30", dataControlScript.haveFormIDs["2"]);
			Assert.Equal("12", Keys(dataControlScript.shop_form_purchaseIDs.Keys));
			NoErrors();
		}
	}

	[Fact]
	public void ScoutsChallengesAndCombosFillTheirTables()
	{
		using (GameHost host = Open("ui-start", "ui-tables"))
		{
			// From the start data: a scout's shown players and master players, challenge order, combos.
			Assert.Equal("9", Keys(D(dataControlScript.scoutDisplayPlayers["2"]).Keys));
			Assert.Equal("Ito", D(DataControlBase.m_player["9"])["name"]);
			Assert.True(dataControlScript.challengeOrder.ContainsKey("5"));
			Assert.Equal(",Wall,", D(dataControlScript.combo["8"])["combo_book_filltered_names"]);

			var data = host.Get<dataControlScript>();
			int code = 0;
			List<object> detail = null;
			// The callback receives the result code and the detail list. A code of 1 comes with
			// player 9 first.
			Go(data, data.sendGetScoutDetail("2", (r, list) => { code = r; detail = list; }));
			Assert.Equal("1/9", code + "/" + D(detail[0])["player_id"]);
			Assert.Equal("2", host.Requests("scout/getScoutDetail")[0].Query["scout_id"]);
			Go(data, data.sendGetChallengeData());
			Assert.Equal("6,7", Keys(dataControlScript.challenge.Keys));
			Go(data, data.getComboBook());
			Go(data, data.getComboDetail("8"));
			// One more tenth of a second lets the combo-detail work finish before the combo-book
			// tables are read.
			Engine.Run(0.1f);
			Assert.Equal("8,9", Keys(dataControlScript.comboBook.Keys));
			Assert.Equal("8", host.Requests("combo/getComboDetail")[0].Query["combo_id"]);
			Assert.Equal("1,9", Keys(dataControlScript.comboBookPlayers.Keys));
			Assert.Equal("3", dataControlScript.comboCondition["level"]);
			NoErrors();
		}
	}

	[Fact]
	public void NetworkErrorSetsTheResultAndOpensThePopUpTheCodeNames()
	{
		using (GameHost host = Open("ui-start"))
		{
			var data = host.Get<dataControlScript>();
			Transform net = host.Get<UIControlScript>().popUpNetworkError;
			Words("721");
			// Each case is a row across the three arrays. "-8 with a message" shows that message;
			// "-8 without one" and "no answer file" (null, code 0) show word 721; "-1" sets the
			// result with no pop-up; a list answer sets 1 with no pop-up.
			string[] answers = { "{\"result\":-8,\"message\":\"busy\"}", "{\"result\":-8}", null, "{\"result\":-1}", "[{\"category_order\":\"2\"}]" };
			int[] codes = { -8, -8, 0, -1, 1 };
			string[] labels = { "busy", "<721>", "<721>", null, null };
			for (int i = 0; i < answers.Length; i++)
			{
				if (answers[i] == null) Drop(host, "index/getHelp");
				else Answer(host, "index/getHelp", answers[i]);
				// Three seconds is enough for an answered request. A case with a pop-up is
				// expected not to end in time, because its routine waits for OK.
				bool ended = Run(data, data.sendGetHelp(), 3f);
				Assert.Equal(codes[i], dataControlScript.result);
				Assert.Equal(labels[i] != null, net.gameObject.activeSelf);
				if (labels[i] == null) continue;
				Assert.False(ended);
				Assert.Equal(labels[i], Text(net, "Label"));
				// Pressing OK lets the waiting routine go on, so the next case starts with the
				// pop-up closed.
				Ok(host, net);
			}
			// Only the final list answer fills the help table, with its single entry. The earlier
			// failures add nothing, and the scene is still the one the start left.
			Assert.Single(dataControlScript.help);
			Assert.Equal(Boot.Levels[1], Application.loadedLevelName);

			// Without the pop-up flag (the background path), and with the pop-up already open: the result alone.
			Go(data, data.sendGetPlayer(false));
			Assert.True(dataControlScript.result == 0 && !net.gameObject.activeSelf);
			// The pop-up is opened by hand first. A second failure must then only set the result
			// and still end within three seconds.
			net.gameObject.SetActive(true);
			Drop(host, "index/getHelp");
			Go(data, data.sendGetHelp(), 3f);
			Assert.Equal(0, dataControlScript.result);

			// waitForResponse ends on a missing request and on a failed one.
			Go(data, data.waitForResponse(null), 0.05f);
			// A request that fails must also end the wait, and its error must be set afterwards.
			WWW failed = new WWW("http://127.0.0.1:1/");
			Go(data, data.waitForResponse(failed));
			Assert.NotNull(failed.error);
		}
	}

	// The start's scene holds the data layer's network-error pop-up, hidden, and its OK button: a
	// failed admin request shows it and is sent again only once the player has pressed OK.
	[Fact]
	public void AFailedAdminRequestShowsTheNetworkPopUpAndIsSentAgainAfterOk()
	{
		// Load leaves the start's boot running, so deleting the admin answer right after makes the
		// boot's first admin request fail.
		using (GameHost host = Load())
		{
			string admin = Path.Combine(host.Server.DataFolder, "soccer/files/admin_json.php.json"), kept = File.ReadAllText(admin);
			File.Delete(admin);
			Words("721");
			Transform net = host.Get<UIControlScript>().popUpNetworkError;
			Assert.True(Shown(net));
			Assert.Equal("<721>", Text(net, "Label"));
			// Two more seconds with no OK pressed must bring no second request: the request is not
			// sent again on its own.
			Engine.Run(2f);
			Assert.Single(host.Requests("files/admin_json.php"));
			// The answer file is restored before OK, so the request sent after OK succeeds and the
			// boot can finish.
			File.WriteAllText(admin, kept);
			net.Find("OKButton").GetComponent<transitionButtonScript>().OnClick();
			Assert.True(Engine.RunUntil(() => host.Requests("files/admin_json.php").Count == 2, 2f));
			Assert.True(Engine.RunUntil(Boot.Started, 10f));
			Assert.False(net.gameObject.activeSelf || host.Get<UIControlScript>().popUpInfo.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TheAdminAnswerSetsTheSpecialFlagAndClosesFeaturesUnderMaintenance()
	{
		using (GameHost host = Open("ui-start"))
		{
			var data = host.Get<dataControlScript>();
			// Each pair is an answer fragment and the expected flag. A version equal to the
			// app_version 4.0 gives 0, version 4.1 gives 1, and no version at all gives 1.
			foreach (var c in new[] { Tuple.Create("\"newSpecial_flg_version\":\"4.0\",", 0), Tuple.Create("\"newSpecial_flg_version\":\"4.1\",", 1), Tuple.Create("", 1) })
			{
				Answer(host, "files/admin_json.php", Admin(c.Item1 + "\"maintenance_detail\":{}"));
				Go(data, data.sendAdmin(true));
				Assert.Equal(c.Item2, dataControlScript.specialFlag);
			}

			// The battle menu under maintenance shows word 679 and fetches nothing.
			Words("679", "810");
			var ui = host.Get<UIControlScript>();
			// userMatch marks the battle menu as under maintenance, and inherit_code marks the
			// inherit-code entry.
			Answer(host, "files/admin_json.php", Admin("\"maintenance_detail\":{\"userMatch\":1,\"inherit_code\":1}"));
			Go(data, data.sendAdmin(true));
			ui.userMatchTopPanel.gameObject.SetActive(false);
			// The menu click goes through SendMessage on the game controller, as the scene's
			// buttons do.
			host.GameController.SendMessage("menuButtonClick", ui.menuBottomPanel.Find("menu_battleButton").gameObject);
			Assert.True(Shown(ui.popUpInfo));
			Assert.Equal("<679>", Text(ui.popUpInfo, "Label"));
			Assert.Empty(host.Requests("userMatch/getUserMatchMulti"));
			Ok(host, ui.popUpInfo);

			// The inherit-code entry: closed with word 810; open once the flag is 0.
			GameObject button = Button("inheritButton");
			host.GameController.SendMessage("onInheritCodeButton", button);
			Assert.True(Shown(ui.popUpInfo));
			Assert.Equal("<810>", Text(ui.popUpInfo, "Label"));
			Ok(host, ui.popUpInfo);
			// sendAdmin is not called again here, so the entry can open only from a fresh admin
			// answer fetched by the button's own handler.
			Answer(host, "files/admin_json.php", Admin("\"maintenance_detail\":{\"inherit_code\":0}"));
			host.GameController.SendMessage("onInheritCodeButton", button);
			Engine.Run(2f);
			Assert.False(ui.popUpInfo.gameObject.activeSelf);
			NoErrors();
		}
	}

	[Fact]
	public void LoadedObjectsAreKeptByCategoryAndBannersAndBundlesComeFromTheServer()
	{
		using (GameHost host = Open("ui-start"))
		{
			var load = host.Get<loadControlScript>();
			Transform holder = new GameObject("holder").transform;
			// The first load places "a" at (1,2,3) with scale 2. A second load with the same name
			// and category is expected to leave one child named "a" that keeps that first position
			// and scale.
			Go(load, load.LoadAndCreateObject("popUpA", "a", holder, new Vector3(1f, 2f, 3f), new Vector3(2f, 2f, 2f), "CAT"));
			Go(load, load.LoadAndCreateObject("popUpA", "a", holder, Vector3.zero, Vector3.one, "CAT"));
			Go(load, load.LoadAndCreateObjectParamDefault("popUpB", "b", holder, "CAT"));
			Assert.Equal("a,b", Names(holder));
			Assert.True(holder.Find("a").localPosition == new Vector3(1f, 2f, 3f) && holder.Find("a").localScale == new Vector3(2f, 2f, 2f));
			// The category list is expected to hold two entries, one for "a" and one for "b".
			Assert.Equal(2, ((List<Transform>)loadControlScript.load_Instanced_Objects["CAT"]).Count);
			// An unknown category changes nothing. "CAT" removes both objects from the holder,
			// puts "b" under destroysPanel and drops the category key.
			load.destroyCheck("NONE");
			load.destroyCheck("CAT");
			Assert.Equal(0, holder.childCount);
			Assert.NotNull(GameObject.Find("destroysPanel").transform.Find("b"));
			Assert.False(loadControlScript.load_Instanced_Objects.ContainsKey("CAT"));

			// The asset address comes with the admin answer; the scene's resource holder keeps the atlases.
			var data = host.Get<dataControlScript>();
			// The admin answer carries the asset address, here the test server's /assets/ path, so
			// later banner and bundle loads go to this server.
			Answer(host, "files/admin_json.php", Admin("\"maintenance_detail\":{},\"assetbundle_url\":\"" + host.Server.Url + "/assets/\""));
			Go(data, data.sendAdmin(true));
			// An empty answer first creates the banner's folder. Its bytes are then written
			// directly.
			Answer(host, "assets/eventBanner/banner7.png", "");
			File.WriteAllBytes(Path.Combine(host.Server.DataFolder, "assets/eventBanner/banner7.png"), new byte[] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 64, 0, 0, 0, 32 });
			Go(data, data.loadBannerTexture(64, 32, "7", true));
			Texture banner = data.resourceManager.Find("banner7").GetComponent<UIAtlas>().spriteMaterial.mainTexture;
			Assert.Equal("64x32", banner.width + "x" + banner.height);
			// A second load of the same banner must not send a new request.
			Go(data, data.loadBannerTexture(64, 32, "7", true));
			Assert.Single(host.Server.Requests.Where(r => r.Path == "/assets/eventBanner/banner7.png"));
			// A missing banner: three tries, then its atlas goes.
			Words("720", "721");
			// Banner 8 has no file: after three requests its atlas is removed and word 720 appears
			// in the log.
			Go(data, data.loadBannerTexture(64, 32, "8", true));
			Engine.Run(0.1f);
			Assert.Null(data.resourceManager.Find("banner8"));
			Assert.Equal(3, host.Server.Requests.Count(r => r.Path == "/assets/eventBanner/banner8.png"));
			Assert.Contains("<720>", Engine.Log);
			// A missing bundle: two quiet tries, then word 721 until the player confirms.
			Transform net = host.Get<UIControlScript>().popUpNetworkError;
			// Started without waiting, because the routine stays open on the pop-up until OK is
			// pressed.
			data.StartCoroutine(data.loadCharacterAssetBundle("0009_00", 1, true));
			Assert.True(Shown(net));
			// The label is word 721, then a line break and the bundle's name. By then three
			// requests have been sent.
			Assert.Equal("<721>\n0009_00", Text(net, "Label"));
			Assert.Equal(3, host.Server.Requests.Count(r => r.Path == "/assets/characters43/0009_00"));
			// The file is written before OK, so the fourth request succeeds and the atlas gets its
			// material.
			Answer(host, "assets/characters43/0009_00", "bundle");
			Ok(host, net);
			Assert.True(Engine.RunUntil(() => data.resourceManager.Find("0009_00")?.GetComponent<UIAtlas>().spriteMaterial != null, 2f));
			Assert.Equal(4, host.Server.Requests.Count(r => r.Path == "/assets/characters43/0009_00"));
			// The only errors: the blank prefabs' transitionInfos, which hold no window names.
			Assert.All(GameHost.Errors(), e => Assert.Contains("transitionInfos.setTransitionOpenUI", e));
		}
	}

	[Fact]
	public void TransitionsOpenTheirWindowsAndPopUpsAndMenuButtonsAndBannersTheirScreens()
	{
		using (GameHost host = Open("ui-start"))
		{
			var ui = host.Get<UIControlScript>();
			GameObject a = Closed(ui.mainPanel, "windowA"), b = Closed(ui.mainPanel, "windowB"), pop = Closed(ui.commonPanel, "commonPopUpPanel/popUpX");
			int count = dataControlScript.popupCount;
			// The first transition must open window a and hide the clear screen again once it
			// ends.
			Button("aButton", a).GetComponent<transitionButtonScript>().OnClick();
			Engine.Run(1f);
			Assert.True(a.activeSelf && !ui.clearScreen.gameObject.activeSelf);
			var second = Button("bButton", b).GetComponent<transitionButtonScript>();
			second.openPopUp = pop;
			// Two clicks in one frame must count as one pop-up opening: the count rises by 1.
			second.OnClick();
			second.OnClick();
			Engine.Run(1f);
			Assert.True(b.activeSelf && !a.activeSelf && pop.activeSelf && ui.blackScreen.gameObject.activeSelf);
			Assert.Equal(count + 1, dataControlScript.popupCount);
			// A window list holding only null must leave window b open while the pop-up closes,
			// the black screen hides and the count goes back down by 1.
			var close = Button("closeButton", new GameObject[] { null }).GetComponent<transitionButtonScript>();
			close.closePopUp = pop;
			close.OnClick();
			Engine.Run(1f);
			Assert.True(b.activeSelf && !pop.activeSelf && !ui.blackScreen.gameObject.activeSelf);
			Assert.Equal(count, dataControlScript.popupCount);

			// An info pop-up sizes its window to the lines; its routine ends when it is closed.
			bool ended = false;
			// Five lines in the info pop-up. The expected window height is 342 and the OK button's
			// height is -108.
			ui.StartCoroutine(Then(ui.openInfoPopUp("1\n2\n3\n4\n5"), () => ended = true));
			Assert.True(Shown(ui.popUpInfo));
			Assert.Equal("342/-108", ui.popUpInfo.Find("window").localScale.y + "/" + ui.popUpInfo.Find("OKButton").localPosition.y);
			Assert.False(ended);
			Ok(host, ui.popUpInfo);
			Assert.True(ended);

			// The scout menu button opens the scout top window.
			GameObject top = ui.scoutTopPanel.gameObject;
			host.GameController.SendMessage("menuButtonClick", ui.menuBottomPanel.Find("menu_scoutButton").gameObject);
			Engine.Run(2f);
			Assert.True(top.activeSelf);
			Assert.Equal("menu_scout_ef/menu_edit", Sprite(ui, "menu_scoutButton") + "/" + Sprite(ui, "menu_editButton"));

			// A banner's link: the screens its category names, found under the UI root; or its address.
			ui.scoutPanel.Find("scoutTop1Panel");
			ui.scoutPanel.Find("scoutTop1Headder");
			GameObject banner = Button("banner");
			banner.AddComponent<link_id>().cgy = "2";
			host.GameController.SendMessage("menuButtonControl", banner);
			Engine.Run(1f);
			// The expected order is the category's panels, then the status and bottom-menu panels,
			// then the header. The button must also be set to wait for a response.
			Assert.Equal("scoutTop1Panel,statusPanel,menuBottomPanel,scoutTop1Headder", string.Join(",", banner.GetComponent<transitionButtonScript>().openUI.Select(g => g.name)));
			Assert.True(banner.GetComponent<transitionButtonScript>().useWaitForResponse);
			// With a link address set, the same message must open that address, which the engine
			// logs.
			banner.GetComponent<link_id>().link_url = "http://news.example/1";
			host.GameController.SendMessage("menuButtonControl", banner);
			Engine.Run(0.1f);
			Assert.Contains("Application.OpenURL: http://news.example/1", Engine.Log);
			NoErrors();
		}
	}

	[Fact]
	public void TheInfoWindowListsTheNewsInTheirTimeAndHidesThoseTheAdminNames()
	{
		using (GameHost host = Open("ui-start"))
		{
			// The returning player's start ends in the info window, built from the news.
			Transform list = host.Get<UIControlScript>().commonPanel.Find("infoPanel/otherInfoListPanel");
			// The list is built at the start: two windows, and only the first has the red NEW
			// marker in its title.
			Assert.Equal("infoWindow0000,infoWindow0001", Names(list.Find("grid")));
			Assert.Equal("[ff0000][NEW][-]/", Text(list, "grid/infoWindow0000/titleLabel") + "/" + Text(list, "grid/infoWindow0001/titleLabel"));

			var data = host.Get<dataControlScript>();
			// Hiding news 1 and 3 removes the first window. The second keeps its name,
			// infoWindow0001.
			Answer(host, "files/admin_json.php", Admin("\"maintenance_detail\":{\"hide_news_ids\":\"1,3\"},\"newSpecial_flg_version\":\"4.0\""));
			Go(data, data.sendAdmin(true));
			var windows = host.Get<windowGeneratorScript>();
			Go(windows, windows.makeInfoWindow(list, list.Find("Camera").GetComponent<UIDraggableCamera>(), false));
			Assert.Equal("infoWindow0001", Names(list.Find("grid")));
		}
	}

	[Fact]
	public void TheTutorialShowsTheMatchTimesGivesItsScoutAndEndsWithTheServer()
	{
		using (GameHost host = Open("ui-start", "ui-tutorial"))
		{
			var game = host.Get<gameControlScript>();
			var ui = host.Get<UIControlScript>();
			Transform tutorial = ui.commonPanel.Find("tutorialPanel");
			Go(game, game.openTutorialWindow1());
			// Each of the four time panels has two labels, joined here with a colon, such as
			// 12:30.
			Assert.Equal("12:30 01:00 00:05 23:59", string.Join(" ", Enumerable.Range(1, 4).Select(i => "tutorial1Panel/adjustPanel/timePanel/time" + i + "Panel/animPanel/time").Select(p => Text(tutorial, p + "1Label") + ":" + Text(tutorial, p + "2Label"))));
			Assert.True(tutorial.Find("tutorialBlackScreen").gameObject.activeSelf);

			// The scout menu before its tutorial was seen: the tutorial scout, then its tutorial window.
			PlayerPrefs.DeleteKey("ttrScout");
			GameObject top = ui.scoutTopPanel.gameObject;
			host.GameController.SendMessage("menuButtonClick", ui.menuBottomPanel.Find("menu_scoutButton").gameObject);
			Engine.Run(2f);
			Assert.Equal("Tutorial", D(DataControlBase.scout["90"])["name"]);
			Assert.True(tutorial.Find("dev_tutorialScoutPanel").gameObject.activeSelf && top.activeSelf);

			// The second window: the windows its button names, found under the UI root.
			GameObject second = Closed(tutorial, "tutorial2Panel"), next = Button("nextButton");
			// The path runs from the UI root. The routine must open that window and put it into
			// the button's own window list.
			next.GetComponent<transitionInfos>().openUI = new[] { "mainPanel/commonPanel/tutorialPanel/tutorial2Panel" };
			Go(game, game.openTutorialWindow2(next));
			Assert.True(second.activeSelf && next.GetComponent<transitionButtonScript>().openUI[0] == second);

			// The end: the bonuses, the server told, the flag stored.
			PlayerPrefs.DeleteKey("ttrEnd");
			int bonuses = host.Requests("login_bonus/receiveLoginBonus").Count;
			Go(game, game.closeTutrialEditSettingWindow(null));
			Assert.Equal(bonuses + 1, host.Requests("login_bonus/receiveLoginBonus").Count);
			Assert.Single(host.Requests("User/completionTutorial"));
			Assert.True(PlayerPrefs.HasKey("ttrEnd") && !ui.loadingPanel.gameObject.activeSelf);
			NoErrors();
		}
	}

	[Fact]
	public void LoginBonusesWithResultOneAreShownInTurnAtTheStart()
	{
		using (GameHost host = Load("ui-start", "ui-bonus"))
		{
			Words("781", "783", "784", "785");
			Transform pops = host.Get<UIControlScript>().commonPanel.Find("commonPopUpPanel");
			Transform comeBack = pops.Find("popUpComeBacktLoginBonus"), daily = pops.Find("popUpLoginBonus"), ev = pops.Find("popUpEventLoginBonus");

			// The comeback bonus comes first. Twenty seconds is allowed because it appears only
			// after the boot's requests.
			Assert.True(Shown(comeBack, 20f));
			Assert.Equal("Welcome back", Text(comeBack, "topPanel/bonusLabel1"));
			Assert.Equal("1<785>/3", Text(comeBack, "dayPanel/day1Panel/dayLabel") + "/" + Text(comeBack, "dayPanel/day1Panel/numPanel/numLabel"));
			Assert.False(comeBack.Find("dayPanel/day2Panel/numPanel/numLabel").gameObject.activeSelf);
			// Three of the ten day panels are active, and two of the first three hold more than
			// three children.
			Assert.Equal(3, Enumerable.Range(1, 10).Count(d => comeBack.Find("dayPanel/day" + d + "Panel").gameObject.activeSelf));
			Assert.Equal(2, Enumerable.Range(1, 3).Count(d => comeBack.Find("dayPanel/day" + d + "Panel").childCount > 3));
			Ok(host, comeBack);

			Assert.True(Shown(daily));
			Assert.Equal("<783>2<781>/<784>", Text(daily, "topPanel/bonusLabel1") + "/" + Text(daily, "topPanel/bonusLabel2"));
			Assert.Equal("Boots×3/All_Reset_Item", Text(daily, "botPanel/bonusLabel3") + "/" + daily.Find("botPanel/item").GetComponent<UISprite>().spriteName);
			Ok(host, daily);

			Assert.True(Shown(ev));
			Assert.Equal("Spring/11<785>", Text(ev, "topPanel/bonusLabel1") + "/" + Text(ev, "dayPanel/day1Panel/dayLabel"));
			Assert.True(ev.Find("dayPanel/day5Panel").gameObject.activeSelf && !ev.Find("dayPanel/day6Panel").gameObject.activeSelf);
			// The boot is expected to finish only after the last bonus pop-up is closed.
			Assert.False(Boot.Started());
			Ok(host, ev);
			Assert.True(Engine.RunUntil(Boot.Started, 5f));
		}
	}

	[Fact]
	public void TheTitleSceneOpensItsWindowsAndSizesItsInfoPopUp()
	{
		// Reset clears the engine before the title scene loads, so this test runs without a host.
		Engine.Reset();
		Boot.LoadScene(Boot.Levels[0]);
		startUIControlScript title = GameObject.Find("gameController").GetComponent<startUIControlScript>();
		GameObject a = Closed(title.mainPanel, "titleWindow"), b = Closed(title.mainPanel, "inheritWindow"), pop = Closed(title.mainPanel, "popUpInherit");
		startTrantisionButtonScript first = new GameObject("startButton").AddComponent<startTrantisionButtonScript>(), second = new GameObject("inheritButton").AddComponent<startTrantisionButtonScript>();
		first.openUI = new[] { a };
		second.openUI = new[] { b };
		second.openPopUp = pop;
		first.OnClick();
		Engine.Run(1f);
		Assert.True(a.activeSelf && !title.clearScreen.gameObject.activeSelf);
		second.OnClick();
		Engine.Run(1f);
		Assert.True(b.activeSelf && !a.activeSelf && pop.activeSelf && title.blackScreen.gameObject.activeSelf);

		// Its own info pop-up rule: 36 more per line past the third.
		bool ended = false;
		title.StartCoroutine(Then(title.openInfoPopUp("1\n2\n3\n4\n5"), () => ended = true));
		Engine.Run(1f);
		Assert.Equal("1\n2\n3\n4\n5", Text(title.popUpInfo, "Label"));
		// Title rule: five lines is two past the third, so 2 × 36 = 72 is added and the window
		// height goes from 234 to 306. The OK button is expected at -90.
		Assert.Equal("306/-90", title.popUpInfo.Find("window").localScale.y + "/" + title.popUpInfo.Find("OKButton").localPosition.y);
		title.popUpInfo.Find("OKButton").GetComponent<startTrantisionButtonScript>().OnClick();
		Engine.Run(0.5f);
		Assert.True(ended && !title.popUpInfo.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheTitleHubsInheritRequestOpensTheInheritPageInsteadOfTheNews()
	{
		using (GameHost host = Load("ui-start"))
		{
			// The flag is set before the first frame runs, so the boot sees it.
			startSceneHubScript.directInherit = true;
			Engine.Frame();
			Assert.True(Engine.RunUntil(Boot.Started, 30f));
			Engine.Run(1f);
			var ui = host.Get<UIControlScript>();
			// After the start both the flag and the hub's debugBool are expected to be false, the
			// "other" menu is selected, and the inherit panel is shown instead of the news list,
			// which has no children.
			Assert.False(startSceneHubScript.directInherit || GameObject.Find("startSceneHub").GetComponent<startSceneHubScript>().debugBool);
			Assert.Equal("menu_other_ef", Sprite(ui, "menu_otherButton"));
			Assert.True(ui.otherPanel.Find("otherInheritPanel").gameObject.activeSelf);
			Assert.Equal("", Names(ui.commonPanel.Find("infoPanel/otherInfoListPanel")));
		}
	}

	[Fact]
	public void TheGuideSceneGreetsTheUserWithTeamAndInviteAndSendsThemToTheStore()
	{
		using (GameHost host = Load("ui-guide"))
		{
			// The guide app's scene, a signed-in user.
			Engine.Reset();
			PlayerPrefs.SetString("user_id", "1");
			Boot.LoadScene(Boot.GuideScene);
			// The guide scene's own controller replaces the one from the discarded scene, so
			// host.Get reads from the right object.
			host.GameController = GameObject.Find("gameController");
			Words("816", "817", "818", "819");
			var ui = host.Get<UIControlScript>();
			Assert.True(Shown(ui.popUpInfo));
			// The greeting interleaves words 816 to 819 with the team name and the invite code
			// from the user answer.
			Assert.Equal("<816><817>Lions<818>AB12<819>", Text(ui.popUpInfo, "Label"));
			Assert.Equal("1", host.Requests("device/createDevice")[0].Query["user_id"]);
			Assert.Single(host.Requests("user/getUser"));
			Assert.Empty(host.Requests("index/start"));
			Ok(host, ui.popUpInfo);
			Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID", Engine.Log);
			// After the store page opens, the scene is expected to switch to the first level
			// within two seconds.
			Assert.True(Engine.RunUntil(() => Application.loadedLevelName == Boot.Levels[0], 2f));
			NoErrors();
		}
	}

	[Fact]
	public void TheLanguageTableGivesEachLanguagesWordAndFillsLocalizeTags()
	{
		using (GameHost host = Open("ui-start"))
		{
			var lang = GameObject.Find("languageController").GetComponent<languageControlScript>();
			Dictionary<string, object> kept = languageControlScript.csvDict;
			int index = languageControlScript.languageIndex;
			try
			{
				// Rows are id, note, then one column per language. Id 10 appears twice and the
				// later row is expected to win (Begin, Hajime). Row 11 has no second-language
				// column, and id 99 has no row, so both give empty words.
				lang.localizeCSV = new TextAsset("10,note,Start,Kaishi\n11,note,Team\n12,x,Go {0}!,Ike {0}!\n10,note,Begin,Hajime");
				string[] words = new string[2];
				for (int i = 0; i < 2; i++)
				{
					// Clearing isLoaded lets Awake read the table again for the new index.
					languageControlScript.isLoaded = false;
					lang.setLanguageIndex = i;
					lang.Awake();
					words[i] = string.Join("/", new[] { "10", "11", "99" }.Select(languageControlScript.getWord));
				}
				Assert.Equal("Begin/Team/", words[0]);
				Assert.Equal("Hajime//", words[1]);
				// isLoaded is left true here, so Awake must keep the old table and word 10 stays
				// Hajime.
				lang.localizeCSV = new TextAsset("10,note,Other,Other");
				lang.Awake();
				Assert.Equal("Hajime", languageControlScript.getWord("10"));

				GameObject label = new GameObject("label", typeof(UILabel), typeof(ReplaceLocalizeLabelText));
				ReplaceLocalizeLabelText replace = label.GetComponent<ReplaceLocalizeLabelText>();
				replace._labelTextFormat = "<localize:12>";
				replace._replaceTexts = new[] { "<localize:10>" };
				label.SetActive(false);
				// Turning the label off and on again fills its text. The format is row 12 in
				// language 1, "Ike {0}!", and {0} becomes word 10, Hajime.
				label.SetActive(true);
				Assert.Equal("Ike Hajime!", label.GetComponent<UILabel>().text);
			}
			finally
			{
				// The language table, index and loaded flag are static and shared with the other
				// tests, so they are put back even if an assertion fails.
				languageControlScript.csvDict = kept;
				languageControlScript.languageIndex = index;
				languageControlScript.isLoaded = true;
			}
		}
	}

	[Fact]
	public void MusicFadesToTheNextTrackAndVolumesAreKept()
	{
		using (GameHost host = Open("ui-start"))
		{
			var audio = GameObject.Find("audioController").GetComponent<audioControlScript>();
			AudioSource bgm = audio.transform.Find("BGM").GetComponent<AudioSource>(), se = audio.transform.Find("SE").GetComponent<AudioSource>();
			Assert.True(bgm.clip == audio.BGMSource[0] && bgm.isPlaying);
			Assert.Equal(0.4f, bgm.volume, 3);
			// A fade over one second. At 0.5 seconds the volume is about half of 0.4, 0.2, and the
			// old track still plays. By 1.1 seconds track 2 has started, and a second later the
			// volume is back at 0.4.
			audio.StartCoroutine(audio.changeBGM(2, 1f));
			Engine.Run(0.5f);
			Assert.InRange(bgm.volume, 0.18f, 0.22f);
			Assert.True(bgm.clip == audio.BGMSource[0]);
			Engine.Run(0.6f);
			Assert.True(bgm.clip == audio.BGMSource[2]);
			Engine.Run(1f);
			Assert.Equal(0.4f, bgm.volume, 3);
			audio.PlaySE(3);

			audio.changeBGMVolume(0.25f);
			audio.changeSEVolume(0.5f);
			// Saves 0.25 and 0.5, turns both up to 1, then reads the cache. The expected reads are
			// 0.25 and 0.5, 0 for volume 2, an SE source at 0.5, and 0.25 stored in the prefs.
			audio.saveVolumeSetting();
			audio.changeBGMVolume(1f);
			audio.changeSEVolume(1f);
			audio.getVolumeSettingFromCache();
			Assert.Equal("0.25/0.5/0/0.5", audio.getVolume(0) + "/" + audio.getVolume(1) + "/" + audio.getVolume(2) + "/" + se.volume);
			Assert.Equal(0.25f, PlayerPrefs.GetFloat("BGMVolume"));
			NoErrors();
		}
	}

	[Fact]
	public void TheDebugPanelsServerChoiceReachesChangeServer()
	{
		// A second server on the same data folder, so its request log shows whether the debug
		// start reached it.
		using (GameHost host = Open("ui-start"))
		using (GameServer other = new GameServer(host.Server.DataFolder))
		{
			var panel = GameObject.Find("debugController").GetComponent<debugScript>();
			Words("1082");
			var ui = host.Get<UIControlScript>();
			// The placeholder choice is expected to give word 1082 and send nothing to the other
			// server.
			panel.onServerSelectList("-- choose --");
			panel.StartCoroutine(panel.onDebugSettingStartButton(panel.gameObject));
			Assert.True(Shown(ui.popUpInfo));
			Assert.Equal("<1082>", Text(ui.popUpInfo, "Label"));
			Ok(host, ui.popUpInfo);
			Assert.Empty(other.Requests);

			panel.onServerSelectList(other.Url);
			panel.onUserIDInput("42");
			panel.toggleCasheOnlyDeleteCheck(true);
			panel.StartCoroutine(panel.onDebugSettingStartButton(panel.gameObject));
			dataControlScript.noImagePlayerAccept = false;
			// The prefs cleared first, then the user's own and its tutorial flags.
			Assert.Equal("42", PlayerPrefs.GetString("user_id"));
			Assert.True(PlayerPrefs.HasKey("ttrScout") && !PlayerPrefs.HasKey("ttrAchievement") && !PlayerPrefs.HasKey("ttrEnd"));
			Engine.Run(1f);
			// The start's admin request goes to the chosen server and carries user id 42.
			Assert.Equal("42", other.Requests.First(r => r.Path == "/soccer/files/admin_json.php").Query["user_id"]);
		}
	}
}
