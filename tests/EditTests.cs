/*
 * Drives the game's edit, formation shop, coach and awakening handlers on a started GameHost, then
 * checks scene labels, static game data and the requests the local GameServer recorded. Each test
 * calls Start, which launches the host from the edit-team data folder plus any extra folders,
 * writes a default admin answer, installs word stubs and records the log position. Send delivers
 * each tap through a Tap component that calls the handler in the next frame's Update, then runs
 * the engine for a while. NoErrors later scans only the log entries written after Start. A second
 * class checks the awakening gauge and count-up label with no host.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// Part J: team edit, formation shop, coaches, awakening and its reset, driven through their handlers
// on the started game (tests/data/edit-*: a 17-player team, deck 1 = 301..316, forms 1 and 2).
[Collection("engine")]
public class EditTests : System.IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for every test, so this captures whatever dictionary was in place
	/// before Start replaces it, and Dispose puts that same object back.
	/// </summary>
	readonly Dictionary<string, object> keptWords = languageControlScript.csvDict;
	public void Dispose() { languageControlScript.csvDict = keptWords; }
	/// <summary>
	/// Engine.Log length just after startup; NoErrors skips everything before it, so errors logged
	/// during startup never fail a test.
	/// </summary>
	int mark;
	GameHost host;
	/// <summary>
	/// These look the component up through host on every access, so they only work after Start has
	/// set host.
	/// </summary>
	UIControlScript UI { get { return host.Get<UIControlScript>(); } }
	editControlScript Edit { get { return host.Get<editControlScript>(); } }
	awakeControlScript Awake { get { return host.Get<awakeControlScript>(); } }

	// The game after its startup, with the test's admin answer and the words the popups show.
	GameHost Start(params string[] folders)
	{
		// edit-team always comes first, with the test's extra folders after it.
		host = GameHost.Start(new[] { "edit-team" }.Concat(folders).ToArray());
		// An empty detail object is the default; tests that need player-change or manager settings
		// call Admin again after Start.
		Admin("{}");
		// This copies the kept dictionary (or starts from an empty one when it is null), so the
		// stubs added next never reach the dictionary Dispose restores.
		languageControlScript.csvDict = new Dictionary<string, object>(keptWords ?? new Dictionary<string, object>());
		// Each id maps to "w" plus the id, so an expected popup text such as "w738" names the word
		// that was shown without the real language table.
		foreach (string w in "184 682 738 739 753 754 759 862 863 869 870".Split(' ')) languageControlScript.csvDict[w] = "w" + w;
		// Set last, after the admin file and words, so only entries from the test's own actions
		// are checked.
		mark = Engine.Log.Count;
		return host;
	}
	// The admin answer, read again before each request: its maintenance details and the asset server.
	void Admin(string detail)
	{
		// The detail is spliced in as raw JSON, so callers pass an object literal such as "{}".
		// The asset server address is taken from the running host.
		Answer("files/admin_json.php", "{\"maintenance_flg\":\"0\",\"app_version\":\"4.0\",\"server_time\":\"2024-04-01 12:00:00\",\"assetbundle_url\":\"" + host.Server.Url + "/assets/\",\"maintenance_detail\":" + detail + "}");
	}
	/// <summary>
	/// Writes DataFolder/soccer/&lt;path&gt;.json. The tests overwrite it, for example with
	/// {"result":-1}, to make the next call on that path fail.
	/// </summary>
	void Answer(string path, string json) { File.WriteAllText(Path.Combine(host.Server.DataFolder, "soccer", path + ".json"), json); }

	// A button as the scene's are: its transition holders, and the unique-id label it carries.
	static GameObject Button(string name, string id = null)
	{
		// Handlers that read or write these holders find non-null values. openUI has one empty
		// entry, the popup names are empty strings, and the button script's openUI array is empty.
		GameObject go = new GameObject(name);
		transitionInfos infos = go.AddComponent<transitionInfos>();
		infos.openUI = new[] { "" };
		infos.openPopUp = infos.closePopUp = "";
		go.AddComponent<transitionButtonScript>().openUI = new GameObject[0];
		// Id reads this label back, and handlers that look up a player by its card get the id from
		// here.
		if (id != null) Child(go, "playerUniqueID").AddComponent<labelReplaceScript>().id = id;
		return go;
	}
	/// <summary>
	/// The shop and coach tests pass formation 5 and coach 2 this way.
	/// </summary>
	static GameObject Info(GameObject button, int id) { button.AddComponent<objectInfoScript>().intNum = id; return button; }
	// The popup a button opens: the scene's, at that path under the edit panel.
	GameObject Opens(GameObject button, string popUp) { button.GetComponent<transitionButtonScript>().openPopUp = UI.editPanel.Find("editPopUpPanel/" + popUp).gameObject; return button; }
	/// <summary>
	/// Builds a named, component-less child. ListCard nests three of these under a window button.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject c = new GameObject(name);
		c.transform.parent = parent.transform;
		return c;
	}
	// A tap reaches its handler during a frame's Update, as the engine's input does.
	public class Tap : MonoBehaviour
	{
		/// <summary>
		/// Only the handler name and its one argument are given; the target receives them through
		/// SendMessage.
		/// </summary>
		public GameObject target, button;
		public string handler;
		/// <summary>
		/// The component removes itself after one call, so each tap fires exactly once. The empty
		/// "tap" GameObject is left behind.
		/// </summary>
		public void Update() { target.SendMessage(handler, button); Destroy(this); }
	}
	/// <summary>
	/// Most handlers live on the host's GameController; the long tap and the reset panel use the
	/// static overload with their own target.
	/// </summary>
	void Send(string handler, GameObject button, float seconds = 1f) { Send(host.GameController, handler, button, seconds); }
	static void Send(GameObject target, string handler, GameObject button, float seconds = 1f)
	{
		Tap tap = new GameObject("tap").AddComponent<Tap>();
		tap.target = target;
		tap.handler = handler;
		tap.button = button;
		// Running frames for a while lets the handler's requests and coroutines finish. Selections
		// use 0.1 s, and new decks use 1.5 s for the bench's retry.
		Engine.Run(seconds);
	}

	// No error but those of the stand-in gap named (see the report).
	void NoErrors(string gap = null) { Assert.Empty(Engine.Log.Skip(mark).Where(l => (l.StartsWith("Error") || l.StartsWith("Exception")) && (gap == null || !l.Contains(gap)))); }
	static string Text(Transform t, string path) { return t.Find(path).GetComponent<UILabel>().text; }
	static string Sprite(Transform t, string path) { return t.Find(path).GetComponent<UISprite>().spriteName; }
	static bool On(Transform t, string path) { return t.Find(path).gameObject.activeSelf; }
	static int Num(Transform t) { return t.GetComponent<objectInfoScript>().intNum; }
	static string Id(GameObject card) { return card.transform.Find("playerUniqueID").GetComponent<labelReplaceScript>().id; }
	/// <summary>
	/// An empty slot shows up as an empty field between commas, for example ",,,,," when auto
	/// replace finds too few players.
	/// </summary>
	static string Ids() { return string.Join(",", editControlScript.playerUniqueIDs.ToBuiltin(typeof(string)) as string[]); }
	static string User(string key) { return ((Dictionary<string, object>)DataControlBase.user)[key].ToString(); }
	/// <summary>
	/// Joins several query values with "/" so one assertion covers the whole request, for example
	/// "1/1/..." for deck_id/form_unique_id/set_player_ids.
	/// </summary>
	static string Q(GameServer.Request r, params string[] keys) { return string.Join("/", keys.Select(k => r.Query[k])); }
	string Popup() { return Text(UI.popUpInfo, "Label"); }
	/// <summary>
	/// Deck 1's sixteen unique ids in slot order, as the data folder holds them. The seventeenth
	/// player, 317, is outside the deck.
	/// </summary>
	const string Deck = "301,302,303,304,305,306,307,308,309,310,311,312,313,314,315,316";

	// The edit top on tab 1, then its edit setting.
	Transform OpenSetting()
	{
		Transform setting = UI.editPanel.Find("editFormationPanel/editSettingPanel");
		// Only a bare GameObject is sent, named for tab 1.
		Send("onEditTabButton", new GameObject("formationTabBtn1"));
		Send("onEditSettingButton", Button("editSettingButton"));
		return setting;
	}
	/// <summary>
	/// Pitch cards are numbered from 1. Bench pads to "0" plus n, so only single-digit n reach the
	/// right object.
	/// </summary>
	static GameObject Card(Transform setting, int n) { return setting.Find("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + n).gameObject; }
	GameObject Bench(string page, int n) { return Edit.bottomScrollPanel.Find("grid/" + page + "/0" + n).gameObject; }
	// The detail card of that side, then a player on the pitch or the bench.
	void Select(GameObject card, int side)
	{
		// The detail card chosen first, prefab1 for side 0 and prefab2 for side 1, decides which
		// slot of the selection the following player fills. onPlayerSwap exchanges those two
		// slots.
		Send("editSettingSelectPlayer", new GameObject("editSettingPlayerDetailCardPrefab" + (side + 1)), 0.1f);
		Send("selectPlayerIcon", card, 0.1f);
	}

	[Fact]
	public void TheEditTopAndTheEditSettingShowTheDeckItsFormationAndItsPower()
	{
		using (Start())
		{
			Transform setting = OpenSetting();
			Transform info = UI.editTopPanel.Find("formationTabPanel/formationTruePanel/formationInfoPrefab");
			// Tab 1 shows deck 1: strategy S1, formation F442 and a good compatibility mark.
			Assert.Equal("S1/F442/manager_formation_mark_good", Text(info, "tacticsNameLabel") + "/" + Text(info, "formationNameLabel") + "/" + Sprite(info, "edit_compatibility"));
			Assert.Equal("star20px", Sprite(info, "formationImagePrefab/formationDotPanel/dot10/dot"));
			Transform panel = setting.Find("editSettingCenterPanel/infoPanel");
			// Cost is 16 players at 20 each, 320, against a limit of 400.
			Assert.Equal("[a4e800]320[ffffff] / 400", Text(panel, "costPanel/costNumLabel"));
			// 11 of 800 total params, by skill 90..70 and the full fit of every area: 827, rank D.
			Assert.Equal("827 edit_D False", Text(panel, "totalPowerPanel/powerNumLabel") + " " + Sprite(panel, "totalPowerPanel/rankSprite") + " " + On(panel, "totalPowerPanel/rankPlusSprite"));
			// The deck's 16, then the one player outside it, on the bench's second page.
			Assert.Equal(Deck + ",317", Ids());
			Assert.Equal("303", Id(Card(setting, 3)));
			// The label named number carries 16, the zero-based slot right after the deck's
			// sixteen.
			Assert.Equal("317/16", Id(Bench("next", 1)) + "/" + Bench("next", 1).transform.Find("number").GetComponent<labelReplaceScript>().id);
			// Only one player is outside the deck, so the next page's second slot stays hidden.
			Assert.False(Bench("next", 2).activeSelf);
			// The combo of players 12, 13, 14 is complete on the pitch.
			Assert.EndsWith("1", Text(panel, "comboCountPanel/comboCountLabel"));
			NoErrors();
		}
	}

	[Fact]
	public void TwoPlayersAreSwappedUnlessASecondCopyOfABasePlayerWouldComeInAndTheDeckIsSaved()
	{
		using (Start())
		{
			Transform setting = OpenSetting();
			Select(Card(setting, 1), 0);
			Select(Bench("current", 2), 1);
			Send("onPlayerSwap", Button("swapButton"));
			// Slot 1 (301) and bench slot 13 (313) trade places. Every other id keeps its slot.
			Assert.StartsWith("313,302,303,304,305,306,307,308,309,310,311,312,301,314,", Ids());
			Assert.Equal("313", Id(Card(setting, 1)));
			// 317 shares its base player with 305, who is in the deck: it cannot replace 302, only 305.
			Select(Card(setting, 2), 0);
			Select(Bench("next", 1), 1);
			Send("onPlayerSwap", Button("swapButton"));
			// The refused swap leaves the order unchanged, with 317 still last.
			Assert.EndsWith("315,316,317", Ids());
			// 317 is still selected on side 1 from before, so choosing 305 on side 0 is enough for
			// the next swap.
			Select(Card(setting, 5), 0);
			Send("onPlayerSwap", Button("swapButton"));
			Assert.Equal("313,302,303,304,317,306,307,308,309,310,311,312,301,314,315,316,305", Ids());

			Send("onEditSettingSaveButton", Button("saveButton"));
			// Only the first sixteen ids are sent; 305, now on the bench in slot 17, is left out.
			Assert.Equal("1/1/313,302,303,304,317,306,307,308,309,310,311,312,301,314,315,316", Q(host.Requests("deck/updateDeck").Single(), "deck_id", "form_unique_id", "set_player_ids"));
			// The decks are read again from the server, and the edit goes on from them.
			Assert.Single(host.Requests("deck/getDeck"));
			Assert.Equal(2, DataControlBase.deck.Count);
			// The edit now shows what the data folder's getDeck answer holds, not the order just
			// sent, so it starts 302,301.
			Assert.StartsWith("302,301,303,", Ids());
			NoErrors();
		}
	}

	[Fact]
	public void OnAPlayerChangeDeckTheSaveCarriesItsStrategyAndAFailedSaveKeepsTheDecks()
	{
		using (Start("edit-change"))
		{
			// Listing deck 1 among the player-change decks turns on the strategy toggle for this
			// deck.
			Admin("{\"player_change_maintenance\":\"0\",\"player_change_target_decks\":\"1\"}");
			OpenSetting();
			// Deck 1 attacks (type 2); a tap turns it to defence.
			Assert.Equal("AT", Edit.playerChangeStrategy);
			Send("onEditPlayerChangeStrategy", Button("strategyButton"));
			Assert.Equal("DF/Edit_Effect_DF", Edit.playerChangeStrategy + "/" + Sprite(Edit.playerChangeStrategyEffect, "mark"));
			Answer("deck/updateDeck", "{\"result\":-1}");
			Send("onEditSettingSaveButton", Button("saveButton"));
			// The refused save still carries substitution type 3 (defence) and the unchanged deck.
			Assert.Equal("3/" + Deck, Q(host.Requests("deck/updateDeck").Single(), "substitution_type", "set_player_ids"));
			// A failed save skips the reload: no getDeck request is made and the one local deck
			// stays.
			Assert.Empty(host.Requests("deck/getDeck"));
			Assert.Single(DataControlBase.deck.Keys.Cast<object>());
			NoErrors();
		}
	}

	[Fact]
	public void APlayerIsReplacedFromTheListAndTheListIsSaved()
	{
		using (Start())
		{
			OpenSetting();
			Send("subChangeInit", Button("subChangeButton"));
			Transform center = UI.editPanel.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel");
			Transform left = center.Find("editPlayerReplaceListLeftPanel/leftListPanel/grid"), right = center.Find("editPlayerReplaceListRightPanel/rightListPanel/grid");
			// The deck's 16 on the left, the one player outside it on the right.
			Assert.Equal("16/305/1/317", left.childCount + "/" + Id(left.Find("L0004").gameObject) + "/" + right.childCount + "/" + Id(right.Find("R0000").gameObject));
			// 317 cannot come in for 304, as 305 shares its base player, but can for 305.
			Send("onPlayerReplaceList", left.Find("L0003").gameObject, 0.1f);
			Send("onPlayerReplaceList", right.Find("R0000").gameObject, 0.1f);
			Send("onPlayerReplaceListSwap", Button("swapButton"));
			// L0003 still shows 304 after the refused swap.
			Assert.Equal("304", Id(left.Find("L0003").gameObject));
			// The right-hand selection (317) is still held, so only the left side is chosen again.
			Send("onPlayerReplaceList", left.Find("L0004").gameObject, 0.1f);
			Send("onPlayerReplaceListSwap", Button("swapButton"));
			// The two players trade lists, and the cost stays 320 because both cost 20.
			Assert.Equal("317/305/320/400", Id(left.Find("L0004").gameObject) + "/" + Id(right.Find("R0000").gameObject) + "/" + Text(center, "infoPanel/costPanel/costNumLabel"));
			Send("onPlayerReplaceListSaveButton", Button("saveButton"));
			// The save sends form 1 and the deck with 317 in 305's slot.
			Assert.Equal("1/301,302,303,304,317,306,307,308,309,310,311,312,313,314,315,316", Q(host.Requests("deck/updateDeck").Single(), "form_unique_id", "set_player_ids"));
			NoErrors();
		}
	}

	[Fact]
	public void AutoReplaceFillsThePitchWithTheStrongestFreePlayersAgainAndAgain()
	{
		using (Start())
		{
			OpenSetting();
			// 317 is the strongest; 305 shares its base player and stays out; the bench is kept.
			string best = "317,301,302,303,304,306,307,308,309,310,311,312,313,314,315,316,305";
			Send("onAutoReplaceButton", Button("autoButton"));
			Assert.Equal(best, Ids());
			// A second press gives the same order, and auto replace sends no save request.
			Send("onAutoReplaceButton", Button("autoButton"));
			Assert.Equal(best, Ids());
			Assert.Empty(host.Requests("deck/updateDeck"));
			NoErrors();
		}
	}

	[Fact]
	public void AutoReplaceLeavesASlotEmptyWhenNoFreePlayerIsLeftAndStillCountsTheDeck()
	{
		using (Start())
		{
			// 306..310 are copies of 301's base player, so only six of the free players can play.
			object copy = ((Dictionary<string, object>)((Dictionary<string, object>)DataControlBase.player["301"])["m_player"])["player_base_id"];
			foreach (string id in "306 307 308 309 310".Split(' ')) ((Dictionary<string, object>)((Dictionary<string, object>)DataControlBase.player[id])["m_player"])["player_base_id"] = copy;
			Transform panel = OpenSetting().Find("editSettingCenterPanel/infoPanel");
			Send("onAutoReplaceButton", Button("autoButton"));
			// Slots 7 to 11 stay empty. 311 fills slot 6, and 312..316 stay on the bench.
			Assert.Equal("317,301,302,303,304,311,,,,,,312,313,314,315,316,305", Ids());
			// The deck's eleven players cost 20 each; the power is that of the six on the pitch.
			Assert.Equal("[a4e800]220[ffffff] / 400 461", Text(panel, "costPanel/costNumLabel") + " " + Text(panel, "totalPowerPanel/powerNumLabel"));
			NoErrors();
		}
	}

	[Fact]
	public void TheLeaderChangesOnlyWhenTheServerAccepts()
	{
		using (Start())
		{
			// The leader button hangs under a detail bot panel, next to a now-leader panel that
			// starts hidden, so the handler can swap the two.
			GameObject bot = new GameObject("playerDetailBotPrefab"), now = Child(bot, "playerDetailNowLeaderPanel"), button = Button("playerDetailLeaderButton", "305");
			button.transform.parent = bot.transform;
			now.SetActive(false);
			// The first request is refused so the leader and the button must stay as they were.
			Answer("user/changeLeaderPlayer", "{\"result\":-1}");
			Send("onLeaderChangeButton", button);
			Assert.Equal("301/True", User("leader_player_unique_id") + "/" + button.activeSelf);
			Answer("user/changeLeaderPlayer", "{}");
			Send("onLeaderChangeButton", button);
			Assert.Equal("305", host.Requests("user/changeLeaderPlayer").Last().Query["leader_player_unique_id"]);
			// Once accepted, 305 becomes leader, the button hides and the now-leader panel shows.
			Assert.Equal("305/False/True", User("leader_player_unique_id") + "/" + button.activeSelf + "/" + now.activeSelf);
			NoErrors();
		}
	}

	[Fact]
	public void OnlyAPlayerWhoIsNeitherLeaderNorInADeckIsDeleted()
	{
		using (Start())
		{
			// 301 is the leader, so popup word 738 shows. 302 is in deck 1, so word 739 shows.
			// Neither reaches the server.
			Send("onPlayerDeleteButton", Button("playerDeleteButton", "301"));
			Assert.Equal("w738", Popup());
			Send("onPlayerDeleteButton", Button("playerDeleteButton", "302"));
			Assert.Equal("w739", Popup());
			Assert.Empty(host.Requests("player/deletePlayer"));

			GameObject delete = Button("playerDeleteButton", "317");
			Send("onPlayerDeleteButton", delete);
			// For a free player, the handler points the button's popup name at the delete
			// confirmation.
			Assert.Equal("mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDelete", delete.GetComponent<transitionInfos>().openPopUp);
			Send("playerDelete", Button("okButton", "317"));
			Assert.Equal("317", host.Requests("player/deletePlayer").Single().Query["player_unique_ids"]);
			Assert.False(DataControlBase.player.ContainsKey("317"));
			// Seventeen players less the one deleted gives 16.
			Assert.Equal(16, dataControlScript.playerCnt);
			// The ticket the release gave is counted in.
			Assert.Equal("2", ((Dictionary<string, object>)DataControlBase.user_item["13"])["item_count"]);
			Assert.Equal(new[] { 0, 2, 2 }, dataControlScript.blackTicketCount.Take(3));
			NoErrors();
		}
	}

	[Fact]
	public void AChosenFormationRecountsItsKeyPositionsAndIsSavedWithTheDeck()
	{
		using (Start())
		{
			Transform perfection = OpenSetting().Find("editSettingCenterPanel/infoPanel/perfectionPanel");
			// Form 1 has no key-position demands, so the count is 0 / 0 with the max icon.
			Assert.Equal("0 / 0 edit_fitMAX_icon", Text(perfection, "countLabel") + " " + Sprite(perfection, "fitIcon"));
			Send("onFormationChangeButton", Button("formBt2"));
			// Form 2 asks its first position for shoot 40 (met) and speed 60 (not met).
			Assert.Equal("1 / 2 edit_fit_icon", Text(perfection, "countLabel") + " " + Sprite(perfection, "fitIcon"));
			// Three parents up from perfectionPanel (infoPanel, then editSettingCenterPanel) is
			// the edit setting, where card 1 now has the effect.
			Assert.NotNull(Card(perfection.parent.parent.parent, 1).transform.Find("characterPanel/parfectionEffect"));
			Send("onEditSettingSaveButton", Button("saveButton"));
			// The chosen formation 2 goes out with the save.
			Assert.Equal("2", host.Requests("deck/updateDeck").Single().Query["form_unique_id"]);
			NoErrors();
		}
	}

	[Fact]
	public void DecksAreCreatedCopiedMadeMainAndDeletedButNeverTheLastOne()
	{
		using (Start())
		{
			OpenSetting();
			// With only deck 1 present, delete sends no request.
			Send("onFormationDeleteButton", Button("deleteButton"));
			Assert.Empty(host.Requests("deck/deleteDeck"));
			Send("onEditTabButton", new GameObject("formationTabBtn2"));
			Transform copyOrNew = UI.editTopPanel.Find("formationTabPanel/formationTabCopyOrNewPanel");
			// Tab 2 has no deck, so the copy-or-new panel shows, its label made from words 753 and
			// 754.
			Assert.Equal("True/w7532w754", copyOrNew.gameObject.activeSelf + "/" + Text(copyOrNew, "infoLabel"));
			// (each new edit setting's bench asks for its retry a second after it is made)
			Send("onFormationNewButton", Button("formNw2"), 1.5f);
			// The new deck 2 uses form 1, sends copy_flg 1 and holds deck 1's sixteen ids.
			Assert.Equal("2/2/1/" + Deck, Q(host.Requests("deck/createDeck").Single(), "deck_id", "form_unique_id", "copy_flg", "set_player_ids"));
			Assert.Equal(2, DataControlBase.deck.Count);
			Send("onFormationCopyButton", Button("copyBt1"), 1.5f);
			// The first 15 characters are "2/1/" plus three ids: the copy takes deck 1 as the
			// reload left it, starting 302,301.
			Assert.Equal("2/1/302,301,303", Q(host.Requests("deck/createDeck").Last(), "deck_id", "form_unique_id", "set_player_ids").Substring(0, 15));
			Send("onFormationToMainButton", Button("toMainButton"));
			// Deck 2, the one on the open tab, becomes main. Deleting it next is allowed because
			// two decks exist.
			Assert.Equal("2", host.Requests("deck/updateDeckMainFlg").Single().Query["deck_id"]);
			Send("onFormationDeleteButton", Button("deleteButton"));
			Assert.Equal("2", host.Requests("deck/deleteDeck").Single().Query["deck_id"]);
			NoErrors();
		}
	}

	[Fact]
	public void ADeckDeleteTheServerAnswersMinusThreeShowsTheMessage()
	{
		using (Start())
		{
			OpenSetting();
			Send("onEditTabButton", new GameObject("formationTabBtn2"));
			Send("onFormationNewButton", Button("formNw2"), 1.5f);
			// Deck 2 exists now, so the delete reaches the server, which answers -3.
			Answer("deck/deleteDeck", "{\"result\":-3}");
			Send("onFormationDeleteButton", Button("deleteButton"));
			Assert.Equal("2", host.Requests("deck/deleteDeck").Single().Query["deck_id"]);
			Assert.True(UI.popUpInfo.gameObject.activeSelf);
			// Result -3 shows word 682.
			Assert.Equal("w682", Popup());
			NoErrors();
		}
	}

	[Fact]
	public void SelectingAComboPlayerDrawsLinesToTheOtherMembers()
	{
		using (Start())
		{
			Transform setting = OpenSetting(), players = setting.Find("editSettingCenterPanel/playersPanel");
			Select(Card(setting, 3), 0);
			// Lines are drawn under a group object that the next selection removes.
			Transform lines = players.Find("comboLineGroupParent");
			// Player 303 stands between 302 and 304 on the pitch: one line to each.
			Assert.Equal("comboLine3to2,comboLine3to4", string.Join(",", lines.Cast<Transform>().Select(t => t.name).OrderBy(n => n)));
			editComboLineScript line = lines.Find("comboLine3to4").GetComponent<editComboLineScript>();
			// The line runs from card 3 (stat) to card 4 (tage) and lists combo 1 between commas.
			Assert.Equal("editSettingCharacterPrefab3>editSettingCharacterPrefab4 ,1,", line.stat.name + ">" + line.tage.name + " " + line.comboIds);
			// The controller's list holds one entry per drawn line, 2 here.
			Assert.Equal(2, lines.GetComponent<comboLineControlScript>().comboLineList.Count);
			// A player in no combo: the lines go and none are drawn.
			Select(Card(setting, 6), 1);
			// The group object itself is gone, not just emptied.
			Assert.DoesNotContain(players.Cast<Transform>(), t => t.name == "comboLineGroupParent");
			NoErrors();
		}
	}

	[Fact]
	public void ALongTapOpensThePlayerDetailAndBlocksSelectionUntilClosed()
	{
		using (Start())
		{
			Transform setting = OpenSetting();
			GameObject card = Button("editSettingCharacterPrefab3", "303");
			card.AddComponent<editPlayerLongTap>();
			// The long tap is sent to the card itself, which carries editPlayerLongTap.
			Send(card, "onTapStart", card, 0.5f);
			// After 0.5 s of holding, the popup is not open yet.
			Assert.False(Edit.longTapPopUpOpening);
			Engine.Run(0.5f);
			// After a further 0.5 s, the detail is open.
			Assert.True(Edit.longTapPopUpOpening);
			Transform popUp = UI.editPanel.Find("editPopUpPanel/editPopUpSettingPlayerDetailiInfo");
			Assert.Same(popUp.gameObject, card.GetComponent<transitionButtonScript>().openPopUp);
			Transform detail = popUp.Find("infoPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab");
			// The popup shows the fixture's 303: name, cost 20 and country.
			Assert.Equal("True/Name303/20/JP", popUp.gameObject.activeSelf + "/" + Text(detail, "playerNamePanel/label") + "/" + Text(detail, "playerListCard/costNumLabel") + "/" + Text(detail, "infomationPanel/countryPanel/label"));
			// While it is open a tap selects no one; after closing it does.
			Send("selectPlayerIcon", Card(setting, 4), 0.1f);
			// Slot 0 of the selection stays empty while the popup flag is set.
			Assert.Null(Edit.selectedPlayer[0]);
			Send("closeLongTapPopUp", Button("closeButton"));
			Send("selectPlayerIcon", Card(setting, 4), 0.1f);
			Assert.Equal("304", Edit.selectedPlayerID[0]);
			// (a blank hex graph has no parameter objects: the scene's holds six)
			NoErrors("PlayerDetailHexControl.parametersReplace");
		}
	}

	[Fact]
	public void TheFormationShopListsTheFormationsNotBoughtAndUnlocksOneForItsPrice()
	{
		using (Start("edit-coach"))
		{
			Send("onFormShopTopButton", Button("formShopButton"));
			// The item object is found by its name among every transform under the list.
			Transform item = UI.editPanel.Find("editFormationShopPanel/editFormShopTopPanel/animPanel/listPanel").GetComponentsInChildren<Transform>().Single(t => t.name == "0476_09_01_24_60_60_0005");
			// Formation 5 is listed as F352 with a very good mark, and its cover shows it is not
			// bought.
			Assert.Equal("5/F352/formation_popup_mark_verygood/True", Num(item) + "/" + Text(item, "formationInfoPrefab/formationNameLabel") + "/" + Sprite(item, "goodMark/mark") + "/" + On(item, "formationInfoPrefab/formationImagePrefab/coverPanel"));

			GameObject unlock = Opens(Info(Button("unlockButton"), 5), "editPopUpFormUnlock");
			Send("onUnlockFormationButton", unlock);
			Transform popUp = unlock.GetComponent<transitionButtonScript>().openPopUp.transform;
			// The confirm popup reads word 759 followed by the price, 40FC, and its OK button
			// carries 5.
			Assert.Equal("w75940FC/5", Text(popUp, "label2") + "/" + Num(popUp.Find("okButton")));
			Send("onUnlockFormOKButton", Info(Button("okButton"), 5));
			Assert.Equal("5", host.Requests("form/unlockFcForm").Single().Query["form_id"]);
			// Formation 5 is released, and 10 FC is left after the payment.
			Assert.Equal("1/10", ((Dictionary<string, object>)dataControlScript.shop_form["5"])["release_flg"] + "/" + User("fb_point"));
			// The new formation's popup stays until it is closed; then it is noted as new.
			GameObject info = UI.editPanel.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject;
			Assert.True(info.activeSelf);
			// Deactivating the popup and running frames is how closing is simulated here.
			info.SetActive(false);
			Engine.Run(0.5f);
			Assert.Equal("5", PlayerPrefs.GetString("newForm_ids"));
			// Sorted, because the stored order of the ids is not checked.
			Assert.Equal("1,2,5", string.Join(",", PlayerPrefs.GetString("form_ids").Split(',').OrderBy(f => f)));
			// 10 FC left: the next unlock is refused without asking the server.
			Send("onUnlockFormOKButton", Info(Button("okButton"), 5));
			Assert.Equal("w184", Popup());
			Assert.Single(host.Requests("form/unlockFcForm"));
			NoErrors();
		}
	}

	// The coach cards' grid, as the scene holds it (a blank one would find every card it probes for).
	Transform CoachGrid() { return UI.editPanel.Find("editManagerPanel/editManagerTopPanel/botWindowPanel/leagueCenterCardPanel/grid"); }

	[Fact]
	public void TheCoachListShowsTheOtherCoachesAndOneIsUnlockedAndSigned()
	{
		using (Start("edit-coach"))
		{
			// Manager mode 1 makes the page ask getAllCoachList; without it the page asks
			// getCoachList, as the next two tests show.
			Admin("{\"managerProcessMode\":1}");
			Transform grid = CoachGrid();
			Send("onManagerPageButton", Button("managerButton"));
			Assert.Single(host.Requests("coach/getAllCoachList"));
			Transform card = grid.Find("0000");
			// One card: coach 2, Mori, cost 420, with formation F352.
			Assert.Equal("1/2/Mori/[a4e800]COST 420/F352", grid.childCount + "/" + Num(card) + "/" + Text(card, "managerInfoPanel/managerNameLabel") + "/" + Text(card, "windowPartsPanel/costLabel") + "/" + Text(card, "managerInfoPanel/formPanel1/formNameLabel"));

			GameObject detail = Info(Button("infoButton"), 2);
			// The info button's first openUI name points at the formation info panel, which the
			// handler opens.
			detail.GetComponent<transitionInfos>().openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerFormInfoPanel";
			Send("onManagerInfoButton2", detail);
			Transform center = UI.editPanel.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel");
			// The coach is locked: the unlock button shows its price, 30 plus word 870, and the
			// set button is hidden.
			Assert.Equal("True/False/[ffd200]30w870", On(center, "managerUnlockButton") + "/" + On(center, "managerSetButton") + "/" + Text(center, "managerUnlockButton/Label"));
			Send("onUnlockManagerButton", Opens(Info(Button("unlockButton"), 2), "editPopUpManagerUnlock"));
			Send("onUnlockManagerOKButton", Info(Button("okButton"), 2));
			// Unlocking coach 2 leaves 10 fb points and shows the set button.
			Assert.Equal("2/10/True", host.Requests("coach/unlockCoach").Single().Query["coach_id"] + "/" + User("fb_point") + "/" + On(center, "managerSetButton"));

			Send("onSetManagerButton", Info(Button("setButton"), 2));
			Send("onChangeNewCoach", Opens(Button("changeButton"), "editPopUpManagerNewChange"));
			Send("onChangeNewCoachOKButton", Info(Button("okButton"), 2));
			Assert.Equal("2", host.Requests("coach/changeNewCoach").Single().Query["coach_id"]);
			// The new coach's id and cost limit are written to dataControlScript.coach.
			Assert.Equal("2/420", dataControlScript.coach["coach_id"] + "/" + dataControlScript.coach["cost_limit"]);
			NoErrors();
		}
	}

	[Fact]
	public void TheCoachListIsReloadedForFiveScoutPointsWhileTheyLast()
	{
		using (Start("edit-coach"))
		{
			Transform grid = CoachGrid(), top = grid.parent.parent.parent;
			Send("onManagerPageButton", Button("managerButton"));
			Assert.Single(host.Requests("coach/getCoachList"));
			// The reload label is built from words 862 and 863 around the count left, 2.
			Assert.Equal("2/w8622w863", Num(grid.Find("0000")) + "/" + Text(top, "topPanel/listReloadButton/Label"));
			Send("onManagerListReloadOKButton", Button("okButton"));
			Assert.Single(host.Requests("coach/changeCoachList"));
			// One reload leaves 2 scout points, replaces coach 2 with coach 3 and drops the count
			// on the label to 1.
			Assert.Equal("2/3/w8621w863", User("scout_point") + "/" + Num(grid.Find("0000")) + "/" + Text(top, "topPanel/listReloadButton/Label"));
			Send("onManagerListReloadOKButton", Button("okButton"));
			// The second reload is refused with word 869, and no new request is made.
			Assert.Equal("w869", Popup());
			Assert.Single(host.Requests("coach/changeCoachList"));
			NoErrors();
		}
	}

	[Fact]
	public void TheCoachListIsFetchedAgainWhenThePageOpensAfterLeavingIt()
	{
		using (Start("edit-coach"))
		{
			Send("onManagerPageButton", Button("managerButton"));
			// Going back to the top is what clears the list.
			Send("onManagerBackTopButton", Button("backButton"));
			Send("onManagerPageButton", Button("managerButton"));
			// Leaving cleared the list, so the page asks for it again and shows its cards.
			Assert.Equal(2, host.Requests("coach/getCoachList").Count);
			Assert.Equal(2, Num(CoachGrid().Find("0000")));
			NoErrors();
		}
	}

	// A card of the awakening list: three levels under the list window that carries the transition.
	static GameObject ListCard(string id)
	{
		// Window, grid and page are built as empty children, with only the window given transition
		// components.
		GameObject card = Child(Child(Child(Button("playerListWindow"), "grid"), "page"), "card");
		Child(card, "playerUniqueID").AddComponent<labelReplaceScript>().id = id;
		return card;
	}

	[Fact]
	public void APlayerIsAwakenedWithAMaterialOfItsRarityAndCanBeAwakenedAgain()
	{
		using (Start("edit-awake"))
		{
			Send("onAwakeButton", Button("awakeButton"));
			Transform pager = UI.editPanel.Find("editAwakePanel/editAwakePlayerNewListPanel/pagerPanelPrefab/animPanel/centerPanel");
			// 316 is at its last awakening and is not listed.
			Assert.Equal("1 - 12/16", Text(pager, "LeftLabel"));
			Send("onAwakePlayerListCard", ListCard("302"));
			Transform select = UI.editPanel.Find("editAwakePanel/editNewAwakeSelectPanel");
			// The awake button stays hidden until a material is chosen.
			Assert.False(On(select, "awakeBotPanel/awakeButton"));
			AwakeSelectPanel upper = select.GetComponent<AwakePlayerSelectControl>().awakeSelectPanel1;
			Transform shown = upper.transform.Find("onButton/editSettingPlayerDetailCardPrefab");
			// Its name, position, awakenings done of the maximum, and those left.
			Assert.Equal("Name302/OMF/1/3/2", Text(shown, "PlayerDetailNamePanel/Label") + "/" + Text(shown, "PlayerDetailNamePanel/pos") + "/" + Text(upper.awakeSelectPanelCardReplace.transform, "starLabel") + "/" + Text(upper.awakeSelectInfoPanel.transform, "AwakeRemaining/Label"));

			Send("onAwakeSelectBotPanel", Button("materialButton"));
			// Only the other SR player can be the material.
			Assert.Equal("1 - 1/1", Text(pager, "LeftLabel"));
			Send("onAwakePlayerListCard", ListCard("317"));
			Assert.True(On(select, "awakeBotPanel/awakeButton"));

			// 12 s lets the awakening effect run to its end.
			Send("awakeEffectInit", Button("awakeExecButton"), 12f);
			Assert.Equal("302/317", Q(host.Requests("player/awakePlayer").Single(), "parent_player_id", "child_player_id"));
			Dictionary<string, object> awoken = (Dictionary<string, object>)DataControlBase.player["302"];
			// 317 is used up, 302 reaches awakening 2 with shoot 60, the player count drops to 16
			// and the success flag is 1.
			Assert.Equal("False/2/60/16/1", DataControlBase.player.ContainsKey("317") + "/" + awoken["awake_cnt"] + "/" + awoken["param_shoot"] + "/" + dataControlScript.playerCnt + "/" + dataControlScript.awakeSuccessFlag);
			// After the effect, the detail offers another awakening: 2 of 3.
			Transform bot = UI.editPanel.Find("editAwakePanel/editNewAwakePlayerdetailPanel/awakeBotPanel");
			Assert.Equal("True/False", On(bot, "awakeAgainButton") + "/" + On(bot, "cantAwakeButton"));

			Send("onAwakeAgainButton", Button("againButton"));
			// Again keeps 302 as the target, clears the material slot and sets the window status
			// to 1.
			Assert.Equal("False/302//1", DataControlBase.player.ContainsKey("awake") + "/" + Awake.selectedAwakePlayer[0] + "/" + Awake.selectedAwakePlayer[1] + "/" + Awake.awakeWindowStatus);
			NoErrors("PlayerDetailHexControl");
		}
	}

	[Fact]
	public void TheAwakeningResetShowsItsPreviewsAndResetsOneOrAll()
	{
		using (Start("edit-awake"))
		{
			Send("onPlayerAwakeReset", Button("awakeResetButton", "302"));
			// Opening the reset asks for both previews: one reset with item 17, then the full one.
			Assert.Equal("302/17", Q(host.Requests("Player/resetOneAwakePlayerAfter").Single(), "player_unique_id", "item_id"));
			Assert.Single(host.Requests("Player/resetFullAwakePlayerAfter"));
			AwakeResetControl reset = UI.editPanel.Find("editAwakeResetPanel").GetComponent<AwakeResetControl>();
			// Now: cost 20, attack 150; one reset: attack 145; all reset: cost 18, no skill change.
			Assert.Equal("Name302/[ffffff]cost20/150/145", reset.playerNameLable.text + "/" + reset.costLabel.text + "/" + reset.atkParam.text + "/" + reset.afterParam["kou"]);
			// The full reset would bring cost to 18. The first two reset flags are set and the
			// third is not.
			Assert.Equal("18/True/True/False", reset.afterCost + "/" + reset.resetFlg01 + "/" + reset.resetFlg02 + "/" + reset.resetFlg03);

			Send(reset.gameObject, "OnExecOneAwakeResetButton", Button("execButton"));
			Assert.Equal("17", host.Requests("Player/resetOneAwakePlayer").Single().Query["item_id"]);
			// After one reset, cost 18 and attack 145 are shown, the after mark is on and the
			// before mark is off.
			Assert.Equal("[ffffff]cost18/145/True/False", reset.costLabel.text + "/" + reset.atkParam.text + "/" + reset.afterMark.activeSelf + "/" + reset.beforeMark.activeSelf);
			// (the panel's prefab holds six status frames; the code makes the panel blank, where the
			// start cannot give them, so the test does)
			reset.statusFrames = Enumerable.Range(0, 6).Select(i => new GameObject("frame" + i).AddComponent<UISprite>()).ToArray();
			Send(reset.gameObject, "OnExecAllResetAwakeCostBonusButton", Button("execButton"));
			// The full reset uses item 16 with type 1.
			Assert.Equal("16/1", Q(host.Requests("Player/resetOneAwakePlayer").Last(), "item_id", "type"));
			// The sixth frame turns green after the full reset.
			Assert.Equal("Status_Frame_02_Green", reset.statusFrames[5].spriteName);
			NoErrors();
		}
	}

	[Fact]
	public void TheFullResetCheckShowsTheCountOfTheFullResetItem()
	{
		using (Start("edit-awake"))
		{
			// 3 full-reset items (16) and 5 one-reset items (17) are held.
			DataControlBase.user_item["16"] = new Dictionary<string, object> { { "item_id", "16" }, { "item_count", "3" } };
			DataControlBase.user_item["17"] = new Dictionary<string, object> { { "item_id", "17" }, { "item_count", "5" } };
			Send("onPlayerAwakeReset", Button("awakeResetButton", "302"));
			AwakeResetControl reset = UI.editPanel.Find("editAwakeResetPanel").GetComponent<AwakeResetControl>();
			GameObject check = Button("execButton");
			// The check button gets an Animation component, which the handler uses.
			check.AddComponent<Animation>();
			Send(reset.gameObject, "OnExecAllResetAwakeCostBonusButtonCheck", check);
			// The label is built from the held full-reset item count, 3.
			Assert.Equal("現在  [ffa800]3[-]個", reset.allResetCostPopUP.GetComponent<AwakeOneResetPopup>().replaceLabel.text);
			NoErrors();
		}
	}

	[Fact]
	public void TheAwakeningResetOpensOnlyWhenBothPreviewsArrive()
	{
		using (Start("edit-awake"))
		{
			// Only the full-reset preview fails; the one-reset preview keeps its normal answer.
			Answer("Player/resetFullAwakePlayerAfter", "{\"result\":-1}");
			Send("onPlayerAwakeReset", Button("awakeResetButton", "302"));
			Assert.Single(host.Requests("Player/resetFullAwakePlayerAfter"));
			// With one preview missing, no reset panel is placed under the edit panel.
			Assert.DoesNotContain(UI.editPanel.Cast<Transform>(), t => t.name == "editAwakeResetPanel");
			NoErrors();
		}
	}
}

// The awakening gauge and its count-up label.
[Collection("engine")]
public class AwakeGaugeTests
{
	/// <summary>
	/// Checks the gauge's sprite colouring and the count-up label, without starting a host.
	/// </summary>
	[Fact]
	public void TheGaugeLightsTheGainedPointsBlueTheRestOfTheCountYellowAndHidesPastTheMaximum()
	{
		// Starts from a fresh engine, with Echo turned off.
		Engine.Reset();
		Engine.Echo = false;
		AwakeCountGauge gauge = new GameObject("gauge").AddComponent<AwakeCountGauge>();
		for (int i = 0; i < 5; i++) gauge.awakeGauge.Add(new GameObject("g" + i, typeof(UISprite)));
		// With five gauges and arguments 4, 3, 5, the first two turn blue, the third yellow and
		// the fourth black, and the fifth is hidden.
		gauge.replaceGauge(4, 3, 5);
		Assert.Equal("Kakusei_Blue,Kakusei_Blue,Kakusei_Yellow,Kakusei_Black", string.Join(",", gauge.awakeGauge.Take(4).Select(g => g.GetComponent<UISprite>().spriteName)));
		Assert.False(gauge.awakeGauge[4].activeSelf);

		AwakeCountUp count = new GameObject("count", typeof(UILabel)).AddComponent<AwakeCountUp>();
		// The count runs as a coroutine: at 0.5 s it shows a digit from 1 to 4, and by 1.5 s it
		// reaches 5.
		count.StartCoroutine(count.doCountUp(5));
		Engine.Run(0.5f);
		// A single-digit count is padded with three spaces after the plus sign.
		Assert.Matches(@"^\+   [1-4]$", count.GetComponent<UILabel>().text);
		Engine.Run(1f);
		Assert.Equal("+   5", count.GetComponent<UILabel>().text);
		count.StartCoroutine(count.doCountUp(12));
		Engine.Run(1.5f);
		// Twelve has two digits, so no spaces are added: "+12".
		Assert.Equal("+12", count.GetComponent<UILabel>().text);
	}
}
