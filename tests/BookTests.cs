/*
 * Exercises the book screens, combo details, the hexagon chart and the league graphs by driving
 * the game's own coroutines on the simulated engine. Most facts start a GameHost from named data
 * sets, with book-start always first, and note the log's length so Clean looks only at errors
 * raised afterwards. A click is imitated by readying a placeholder button (empty transition names
 * and slots) and running the handler through Run, which waits for it and then lets what it started
 * settle. Each check reads labels, sprite names, active flags or tints under the placeholder
 * hierarchy and compares one joined string. The xUnit collection "engine" keeps these facts from
 * running in parallel with others in it, as the engine's state is static.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiniJSON_pksc;
using Stubs;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The player book, the combo book, a player's detail with its hexagon chart, the
// league graphs. The prefabs are missing: their objects are the engine's placeholders, with what
// Boot's scene sets on them (start/BookScene.cs: transition slots, the charts' corners, the bars' keys).
[Collection("engine")]
public class BookTests
{
	/// <summary>
	/// Static, so it is shared by every fact in the class; Host overwrites it on each start.
	/// </summary>
	static int mark;   // the log's length once the startup is done
	/// <summary>
	/// The mark is taken after Start returns, so errors logged while the game boots never reach
	/// Clean; e.g. Host("book-open") starts from book-start then book-open.
	/// </summary>
	static GameHost Host(params string[] more) { GameHost h = GameHost.Start(new[] { "book-start" }.Concat(more).ToArray()); mark = Engine.Log.Count; return h; }
	static Transform Other(GameHost h) { return h.Get<UIControlScript>().otherPanel; }
	static Transform Book(GameHost h) { return Other(h).Find("otherBookPanel"); }
	static Transform Top(GameHost h) { return Book(h).Find("bookTopPanel/animPanel"); }
	static Transform Grid(GameHost h) { return Book(h).Find("playerBookPanel/playerList/grid"); }
	/// <summary>
	/// Joins the UILabel text at each path with '|', so T(t, "a", "b") reads like "Aoki|12".
	/// </summary>
	static string T(Transform t, params string[] paths) { return string.Join("|", paths.Select(p => t.Find(p).GetComponent<UILabel>().text)); }
	static string S(Transform t, params string[] paths) { return string.Join("|", paths.Select(p => t.Find(p).GetComponent<UISprite>().spriteName)); }
	/// <summary>
	/// activeSelf, not activeInHierarchy: a child counts as shown even when a parent is hidden.
	/// </summary>
	static bool Shown(Transform t, string path) { return t.Find(path).gameObject.activeSelf; }
	/// <summary>
	/// The indexes 1..n whose prefix+i child is itself active, comma-joined; e.g. areas 7, 9 and 13
	/// give "7,9,13".
	/// </summary>
	static string ShownOf(Transform t, string prefix, int n) { return string.Join(",", Enumerable.Range(1, n).Where(i => Shown(t, prefix + i))); }
	static Color Tint(Transform t, string path) { return t.Find(path).GetComponent<UIWidget>().color; }
	/// <summary>
	/// The six corners' value labels, param0 to param5, space-joined in that order, e.g. "240 60
	/// 150 180 90 60".
	/// </summary>
	static string Six(Transform hexPanel) { return string.Join(" ", Enumerable.Range(0, 6).Select(i => T(hexPanel, "param" + i + "/value"))); }

	/// <summary>
	/// Four empty openUI slots: after a click, openUI[0] staying null is how the refusal facts see
	/// that nothing was opened.
	/// </summary>
	static void Slots(Transform root, params string[] paths) { foreach (string p in paths) root.Find(p).GetComponent<transitionButtonScript>().openUI = new GameObject[4]; }
	/// <summary>
	/// Readies a placeholder child to act as a clicked button and returns its GameObject, which the
	/// handlers take as their sender.
	/// </summary>
	static GameObject Button(Transform parent, string name)
	{
		// An empty name list rather than null: a null list is what makes
		// transitionInfos.setTransitionOpenUI log an error, as the hexagon popup fact shows.
		parent.Find(name).GetComponent<transitionInfos>().openUI = new string[0];
		Slots(parent, name);
		return parent.Find(name).gameObject;
	}
	/// <summary>
	/// True when the job ended within 10 simulated seconds; the extra 1.5 seconds run either way.
	/// </summary>
	static bool Run(MonoBehaviour owner, IEnumerator job)
	{
		bool done = false;
		// done flips only in Wrap, after the yielded job has finished.
		owner.StartCoroutine(Wrap(job, () => done = true));
		bool ended = Engine.RunUntil(() => done, 10f);
		Engine.Run(1.5f);   // what the job started and left running (list fills, the chart's move)
		return ended;
	}
	// The job starts inside a frame, as a click is delivered, so what it destroys is gone by the next.
	static IEnumerator Wrap(IEnumerator job, Action end) { yield return null; yield return job; end(); }
	/// <summary>
	/// Fails with every Error or Exception line logged since mark, one per line in the message;
	/// lines mentioning resetCamera are always skipped, and except names one more text to skip (by
	/// default resetCamera again, so nothing more).
	/// </summary>
	static void Clean(string except = "resetCamera")
	{
		List<string> errors = Engine.Log.Skip(mark).Where(l => (l.StartsWith("Error") || l.StartsWith("Exception")) && !l.Contains("resetCamera") && !l.Contains(except)).ToList();
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}

	/// <summary>
	/// Clicks the book button on the other panel and requires the opening to finish.
	/// </summary>
	static bookControlScript OpenBook(GameHost host)
	{
		bookControlScript book = host.Get<bookControlScript>();
		Assert.True(Run(book, book.bookStart(Button(Other(host), "bookButton"))));
		return book;
	}
	/// <summary>
	/// Opens the book, then one position's button on the top panel, e.g. BookButton01 for the
	/// forwards.
	/// </summary>
	static bookControlScript OpenPosition(GameHost host, string button)
	{
		bookControlScript book = OpenBook(host);
		Assert.True(Run(book, book.playerBookInit(Button(Top(host), button))));
		return book;
	}
	static string Cells(GameHost host, int n)
	{
		// An active cell gives its name, cost and position labels joined by '|', a hidden one '-',
		// cells space-joined; "Doi|[9FE100]9[-]|[FFAA00]GK[-] -" is one filled cell and one
		// hidden.
		return string.Join(" ", Enumerable.Range(1, n).Select(i => Grid(host).Find("player_" + i)).Select(c => c.gameObject.activeSelf ? T(c, "animPanel/nameLabel", "animPanel/costLabel", "animPanel/posLabel") : "-"));
	}
	/// <summary>
	/// Reads the sprite on the object the five-digit display holds as its first digit.
	/// </summary>
	static string FirstDigit(Transform t, string path) { return t.Find(path).GetComponent<fiveDigitReplaceScript>().firstDigit.GetComponent<UISprite>().spriteName; }

	// ---------------------------------------------------------------- player book

	[Fact]
	public void OpeningTheBookCountsTheCollectedCombosAndPlayersOfEachPosition()
	{
		using (GameHost host = Host("book-open"))
		{
			OpenBook(host);
			// Opening the book asks the server for it exactly once.
			Assert.Single(host.Requests("index/getBook"));
			Transform top = Top(host);
			Assert.Equal("combo_book_1", FirstDigit(top, "playerComboBookButton/decPanel/fiveDigitPanelLeft"));
			// The text after '／' is each book's total: 2 player combos, 1 team combo, matching the
			// "1 / 2" and "0 / 1" the combo lists show.
			Assert.Equal("／2|／1", T(top, "playerComboBookButton/decPanel/RightNumLabel", "teamComboBookButton/decPanel/RightNumLabel"));
			// playerBookPos from the start's player_img: 3 forwards, 1 of position 3, none of 4/5, 1 keeper.
			Assert.Equal("／3|／1|／0|／1", T(top, Enumerable.Range(1, 4).Select(i => "BookButton0" + i + "/animPanel/decPanel/RightNumLabel").ToArray()));
			Assert.Equal("combo_book_1", FirstDigit(top, "BookButton04/animPanel/decPanel/fiveDigitPanelLeft"));
			Assert.Equal("[Player combo book] Twin|[ffa900]03/07", T(top, "ComboUpdateLog/comboPanel/titleLabel", "ComboUpdateLog/comboPanel/dateLabel"));
			// With the book open nothing is left blocking the screen.
			Assert.False(host.Get<bookControlScript>().popUpBlocker.activeSelf);
			Clean();
		}
	}

	[Fact]
	public void UnderMaintenanceTheBookShowsTheNoticeAndStaysShut()
	{
		using (GameHost host = Host("book-open", "book-maint"))
		{
			// bookMaintenanceFlg is static, so finally clears it whatever fails, keeping it from
			// carrying into later facts.
			try
			{
				bookControlScript book = host.Get<bookControlScript>();
				// Started without Run, so nothing waits on the job's end; the engine is only
				// stepped a second.
				book.StartCoroutine(book.bookStart(Button(Other(host), "bookButton")));
				Engine.Run(1f);
				Assert.True(bookControlScript.bookMaintenanceFlg);
				GameObject notice = host.Get<UIControlScript>().popUpInfo.gameObject;
				Assert.True(notice.activeSelf && book.popUpBlocker.activeSelf);
				// Closing the notice is what lifts the blocker a second later.
				notice.SetActive(false);
				Engine.Run(1f);
				Assert.False(book.popUpBlocker.activeSelf);
				// The counts are never filled while the book stays shut.
				Assert.Equal("", T(Top(host), "BookButton01/animPanel/decPanel/RightNumLabel"));
			}
			finally { bookControlScript.bookMaintenanceFlg = false; }
		}
	}

	[Fact]
	public void APositionListsItsPlayersByRarityThenAgeAndHidesTheUncollected()
	{
		using (GameHost host = Host("book-open"))
		{
			bookControlScript book = OpenPosition(host, "BookButton01");
			Assert.Equal("1 / 3", T(Book(host), "playerBookListHeaderPanel/animPanel/leftCountLabel"));
			// rare 1 first (player 6 is older than 5), then rare 2: only player 1 is in the book.
			Assert.Equal("？？？？？？|-|- ？？？？？？|-|- Aoki|[9FE100]12[-]|[FFAA00]FW[-] -", Cells(host, 4));
			// First shown index, last shown index, then the total: cells 1 to 3 of 3.
			Assert.Equal("1 - 3 / 3", T(Book(host), "pagerPanel/animPanel/centerPanel/LeftLabel"));

			// The next position (2: player_img position 3), then back past 1 round to the keepers (4).
			Assert.True(Run(book, book.nextPosiToOnClick()));
			Assert.Equal("0 / 1", T(Book(host), "playerBookListHeaderPanel/animPanel/leftCountLabel"));
			Assert.Equal("？？？？？？|-|- -", Cells(host, 2));
			Assert.True(Run(book, book.backPosiToOnClick()));
			Assert.True(Run(book, book.backPosiToOnClick()));
			Assert.Equal("Doi|[9FE100]9[-]|[FFAA00]GK[-] -", Cells(host, 2));
			Clean();
		}
	}

	[Fact]
	public void ThePagerSplitsAPositionIntoPagesOfSixty()
	{
		using (GameHost host = Host("book-open"))
		{
			// Ids "100" to "160": 61 rarity-3 players put into position 3 with its count set to
			// 61, one past a full page of 60.
			List<string> ids = Enumerable.Range(100, 61).Select(i => i.ToString()).ToList();
			foreach (string id in ids) DataControlBase.player_img[id] = new Dictionary<string, object> { { "rare", "3" } };
			dataControlScript.playerAllBook["3"] = ids;
			dataControlScript.playerBookPos["3"] = 61;
			bookControlScript book = OpenPosition(host, "BookButton03");
			Transform pager = Book(host).Find("pagerPanel/animPanel");
			Assert.Equal("1 - 60 / 61", T(pager, "centerPanel/LeftLabel"));
			// On the first page the home sprite carries _ef and the end one does not; on the last
			// page it is the other way round.
			Assert.Equal("combo_list_pager_allback_ef|combo_list_pager_allskip", S(pager, "homeButtonPanel/sprite", "endButtonPanel/sprite"));

			book.playerBookSkip();
			Engine.Run(1f);
			Assert.Equal("61 - 61 / 61", T(pager, "centerPanel/LeftLabel"));
			Assert.Equal("combo_list_pager_allback|combo_list_pager_allskip_ef", S(pager, "homeButtonPanel/sprite", "endButtonPanel/sprite"));
			// The last page holds only player 61, so cell 2 is hidden.
			Assert.Equal("？？？？？？|-|- -", Cells(host, 2));
			book.playerBookSkip();   // already on the last page: nothing moves
			book.playerBookHome();
			Engine.Run(1f);
			Assert.Equal("1 - 60 / 61", T(pager, "centerPanel/LeftLabel"));
		}
	}

	[Fact]
	public void TheFilterButtonsToggleTheBookFlagsAndTheListIsRebuilt()
	{
		using (GameHost host = Host("book-open"))
		{
			bookControlScript book = OpenPosition(host, "BookButton01");
			PlayerBookFillterButton filter = Book(host).Find("fillterPanel").GetComponent<PlayerBookFillterButton>();
			// The filter is bound to the game controller before its buttons are pressed.
			filter.Init(host.GameController);
			filter.onN();
			filter.onSRP();
			// Both flags start on, so one press each turns N and SR+ off.
			Assert.False(book.nFlg || book.srpFlg);
			// An off button hides its light and draws its label white.
			Assert.False(Shown(filter.nButton.transform, "light"));
			Assert.Equal(Color.white, Tint(filter.nButton.transform, "label"));
			// N off: the two rarity-1 players leave the list, Aoki (rarity 2) stays; N on brings them back.
			book.onFillterButton();
			Engine.Run(1f);
			Assert.Equal("1 - 1 / 1", T(Book(host), "pagerPanel/animPanel/centerPanel/LeftLabel"));
			Assert.Equal("Aoki|[9FE100]12[-]|[FFAA00]FW[-] -", Cells(host, 2));
			filter.onN();
			Assert.True(book.nFlg);

			filter.activeFillterButton(2);
			// Sort 2 lights the cost button alone.
			Assert.True(Shown(filter.cost.transform, "lightPanel") && !Shown(filter.team.transform, "lightPanel"));
			filter.activeFillterButton(9);   // no such sort: kept, the highlights left as they are
			Assert.Equal(9, filter.sortType);
			Assert.True(Shown(filter.cost.transform, "lightPanel"));

			// With N back on and the unknown sort kept, the rebuilt list again holds all 3
			// players, Aoki last.
			book.onFillterButton();
			Engine.Run(1f);
			Assert.Equal("1 - 3 / 3", T(Book(host), "pagerPanel/animPanel/centerPanel/LeftLabel"));
			Assert.EndsWith("Aoki|[9FE100]12[-]|[FFAA00]FW[-]", Cells(host, 3));
		}
	}

	[Fact]
	public void APlayerFromTheBookShowsHisDetailAndHexagon()
	{
		using (GameHost host = Host("book-open", "book-detail"))
		{
			bookControlScript book = OpenPosition(host, "BookButton01");
			Transform panel = Book(host).Find("playerBookPlayerDetailPanel/editPlayerNewDetailPanel");
			Transform detail = panel.Find("adjustCenterPanel/playerDetailPrefab"), hexPanel = detail.Find("hexGraphPanel");
			// player_3 is Aoki's cell, so the detail is fetched for player id 1.
			Assert.True(Run(book, book.onPlayerBookDetailButton(Button(Grid(host), "player_3"))));
			Assert.Equal("1", host.Requests("player/getPlayerByPlayerId").Single().Query["player_id"]);
			Assert.Equal("FW|Aoki Ken|0/5|12", T(detail, "playerNamePanel/caption", "playerNamePanel/label", "playerListCard/starNumLabel", "playerListCard/costNumLabel"));
			Assert.Equal("Reds|Japan|2024|2", T(detail.Find("infomationPanel"), "clubNamePanel/label", "countryPanel/label", "agePanel/label", "comboPanel/comboCount"));
			// Each corner sums three params: attack 90+80+70, defence 10+20+30, ...
			Assert.Equal("240 60 150 180 90 60", Six(hexPanel));
			// 240*4 + 60*1.5 + 150*3 + 180*2.5 + 90*1 + 60*2 = 2160 for a forward: E, no plus.
			Assert.Equal("edit_E", S(hexPanel, "rankPanel/rank"));
			Assert.False(Shown(hexPanel, "rankPanel/plus"));
			Vector3[] v = hexPanel.Find("hexPanel/hex").GetComponent<MeshFilter>().mesh.vertices;
			Assert.Equal(0.48f, v[1].y, 3);   // attack 240/500 straight up
			Assert.Equal(-0.36f, v[4].y, 3);  // physique 180/500 straight down
			// fit_area_id 1020009 fills areas 7..13 from its digits; a 0 hides its area.
			Transform area = detail.Find("playerDetailAreaPanel");
			// Areas 7 to 13 take the digits 1,0,2,0,0,0,9; the non-zero ones are 7, 9 and 13.
			Assert.Equal("7,9,13", ShownOf(area, "area", 13));
			GameObject combos = panel.Find("adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;
			// The detail hands its player's id on to the discovery-combo button.
			Assert.Equal("1", combos.GetComponent<playerBookPlayerID>().player_id);

			// The other entry marks the player as discovered first.
			Assert.True(Run(book, book.playerBookPlayerOnClick(Button(Grid(host), "player_3"))));
			// Marking him discovered sends discovery_flg 1 before the detail is fetched again, two
			// fetches in all.
			Assert.Equal("1", host.Requests("PlayerBook/setPlayerDiscovery").Single().Query["discovery_flg"]);
			Assert.Equal(2, host.Requests("player/getPlayerByPlayerId").Count);
			Clean();
		}
	}

	[Fact]
	public void ADetailTheServerRefusesOpensNothing()
	{
		using (GameHost host = Host("book-open", "book-gone"))
		{
			bookControlScript book = OpenPosition(host, "BookButton01");
			// The job still ends; it only stops after the one refused fetch.
			Assert.True(Run(book, book.onPlayerBookDetailButton(Button(Grid(host), "player_3"))));
			Assert.Single(host.Requests("player/getPlayerByPlayerId"));
			// The name label stays empty and no panel goes into the first slot.
			Assert.Equal("", T(Book(host), "playerBookPlayerDetailPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab/playerNamePanel/label"));
			Assert.Null(Grid(host).Find("player_3").GetComponent<transitionButtonScript>().openUI[0]);
		}
	}

	[Fact]
	public void ADiscoveryTheServerRefusesOpensNothing()
	{
		using (GameHost host = Host("book-open", "book-undiscovered"))
		{
			bookControlScript book = OpenPosition(host, "BookButton01");
			Assert.True(Run(book, book.playerBookPlayerOnClick(Button(Grid(host), "player_3"))));
			Assert.Single(host.Requests("PlayerBook/setPlayerDiscovery"));
			// A refused discovery stops the click before any detail is fetched.
			Assert.Empty(host.Requests("player/getPlayerByPlayerId"));
			Assert.Null(Grid(host).Find("player_3").GetComponent<transitionButtonScript>().openUI[0]);
			Clean();
		}
	}

	// ---------------------------------------------------------------- combo book

	static bookControlScript OpenCombos(GameHost host, string kind)
	{
		// Opens the book and then the player or team combo list named by kind.
		bookControlScript book = OpenBook(host);
		Assert.True(Run(book, book.comboBookInit(Button(Top(host), kind + "ComboBookButton"))));
		return book;
	}
	static Transform List(GameHost host, string kind) { return Book(host).Find(kind + "ComboBookPanel/" + kind + "ComboListButton/grid"); }
	static string Combos(Transform list, string kind, int n)
	{
		// A hidden button gives '-'; a shown one its name and description, with (dim) when the
		// name's alpha is below 1, e.g. "Wall|Not found yet(dim)".
		return string.Join(" ", Enumerable.Range(1, n).Select(i => list.Find(kind + "ComboBookButton_" + i)).Select(c => !c.gameObject.activeSelf ? "-"
			: T(c, "animPanel/Labels/comboName", "animPanel/Labels/comboDesc") + (Tint(c, "animPanel/Labels/comboName").a < 1f ? "(dim)" : "")));
	}

	[Fact]
	public void TheComboBookListsTheCombosOfItsKindDimsTheUndiscoveredAndFiltersByName()
	{
		using (GameHost host = Host("book-open"))
		{
			OpenCombos(host, "player");
			// Combo 11 matched 6 times: its first level (tier 2, 5 matches) is reached, the top one (10) not.
			Assert.Equal("Twin|Twin desc Wall|Not found yet(dim) -", Combos(List(host, "player"), "player", 3));
			Transform levels = List(host, "player").Find("playerComboBookButton_1/animPanel/Levels");
			// Level 1 is reached and drawn white; level 2 is not and stays black.
			Assert.Equal(Color.white, Tint(levels, "Level1/Back"));
			Assert.Equal(Color.black, Tint(levels, "Level2/Back"));
			Assert.Equal("1 / 2|1 - 2 / 2", T(Book(host), "comboBookListHeaderPanel/animPanel/leftCountLabel", "pagerPanel/animPanel/centerPanel/LeftLabel"));

			// The name filter narrows the list; cleared, the whole list is back.
			Transform list = List(host, "player");
			comboBookFillter filter = Book(host).Find("fillterPanel").GetComponent<comboBookFillter>();
			// "al" keeps Wall and drops Twin: the filter matches inside names.
			filter.inputFillterComboName("al");
			Engine.Run(0.5f);
			Assert.Equal("Wall|Not found yet(dim) -", Combos(list, "player", 2));
			// While text is typed the delete button shows its ON sprite.
			Assert.Equal("Kensaku Delete Button_ON", S(filter.transform, "animPanel/input/canclPanel/back"));
			// A text no name holds hides every button.
			filter.inputFillterComboName("Zz");
			Engine.Run(0.5f);
			Assert.Equal("-", Combos(list, "player", 1));
			filter.fillterStringInit();
			Engine.Run(0.5f);
			Assert.Equal("Twin|Twin desc", Combos(list, "player", 1));
			Assert.Equal("Kensaku Delete Button_OFF", S(filter.transform, "animPanel/input/canclPanel/back"));
			// activeFillterButton takes a button's name and moves the highlight to it from the all
			// button.
			filter.activeFillterButton(filter.discoverFillterButton.name);
			Assert.True(Shown(filter.discoverFillterButton.transform, "lightPanel") && !Shown(filter.allFillterButton.transform, "lightPanel"));

			// The team book gets its own list and its own counts in the shared header.
			OpenCombos(host, "team");
			Assert.Equal("Red|Not found yet(dim) -", Combos(List(host, "team"), "team", 2));
			Assert.Equal("0 / 1", T(Book(host), "comboBookListHeaderPanel/animPanel/leftCountLabel"));
			Clean();
		}
	}

	[Fact]
	public void AComboDetailUnlocksTheLevelsReachedAndShowsItsConditionsOrItsTeam()
	{
		using (GameHost host = Host("book-open", "book-combo"))
		{
			bookControlScript book = OpenCombos(host, "player");
			Assert.True(Run(book, book.onPlayerComboButton(Button(List(host, "player"), "playerComboBookButton_1"))));
			// The detail is asked for by the combo's id, 11.
			Assert.Equal("11", host.Requests("combo/getComboDetail").Single().Query["combo_id"]);
			Transform table = Other(host).Find("comboInfoPanel/dragPanel/comboInfo/table");
			// The highest filled tier (2) comes first: reached with 6 matches; tier 1 (10) is locked.
			Assert.Equal("Twin|[ffc600]Twin desc[-]|Level up in 5 more|Twin+", T(table, "combo1Panel/NameLabel", "combo1Panel/DescLabel", "combo1Panel/LevelPanel/CountLabel", "combo2Panel/NameLabel"));
			// The reached tier's level back shows level1, the locked one level0.
			Assert.Equal("combo_detail_4px_level1|combo_detail_4px_level0", S(table, "combo1Panel/LevelPanel/Back", "combo2Panel/LevelPanel/Back"));
			// This combo has two tiers, so the third panel stays hidden.
			Assert.False(Shown(table, "combo3Panel"));
			// Tier 2's params 4,1: param 4 lit in group 2, group 1's label for param 1.
			Assert.Equal("combo_detail_level1|combo_detail_lable_level1", S(table.Find("combo1Panel/paramPanel/category"), "2/4/Back", "1/Back"));
			// The conditions: a param, two positions, a team, and a type the panel does not know.
			Transform cond = table.Find("comboConditionPanel");
			Assert.True(Shown(cond, "abilityCondition1/paramIconPanel") && Shown(cond, "abilityCondition2/positionIconPanel") && Shown(cond, "abilityCondition4/NotYetPanel"));
			Assert.Equal("position1|position6", S(cond.Find("abilityCondition2/positionIconPanel/positionName"), "positionPanel0", "positionPanel1"));
			Assert.Equal("1,2,3,13", ShownOf(cond, "abilityCondition2/positionIconPanel/area/playerDetailAreaPanel/area", 13));
			Assert.Equal("Reds", T(cond, "abilityCondition3/teamIconPanel/NameLabel"));
			// Players using the combo are listed; player_5's cost is 7.
			Assert.Equal("Aoki|[9FE100]7[-]", T(table.Find("PlayersPanel"), "player_1/animPanel/nameLabel", "player_5/animPanel/costLabel"));
			Assert.True(Shown(table, "PlayersPanel/player_1/animPanel/contractFlamePanel") && !Shown(table, "PlayersPanel/player_5/animPanel/contractFlamePanel"));

			Object.DestroyImmediate(table.parent.gameObject);   // as the detail's back button does
			book = OpenCombos(host, "team");
			// A team combo never matched: its one level locked, its team shown.
			Assert.True(Run(book, book.onTeamComboButton(Button(List(host, "team"), "teamComboBookButton_1"))));
			table = Other(host).Find("comboInfoPanel/dragPanel/comboInfo/table");
			// The one locked level shows its goal in black: 5 matches.
			Assert.Equal("Reds|[000000]5 times", T(table, "comboConditionPanel/teamCondition/iconPanel/NameLabel", "combo1Panel/LevelPanel/CountLabel"));
			Assert.Equal(200f, table.Find("comboConditionPanel/window").localScale.y);
			// A locked level takes no clicks, its collider off and its dummy child shown.
			Assert.False(table.Find("combo1Panel").GetComponent<BoxCollider>().enabled);
			Assert.True(Shown(table, "combo1Panel/dummy"));
			Clean();
		}
	}

	[Fact]
	public void AComboDetailWithNoConditionsLetsTheNextDetailShowItsConditions()
	{
		using (GameHost host = Host("book-open", "book-combo"))
		{
			string detail = System.IO.Path.Combine(host.Server.DataFolder, "soccer/combo/getComboDetail.json");
			string conditions = System.IO.File.ReadAllText(detail);
			// The first detail gets no conditions; the file is written back before the second
			// opens, so that one reads the real conditions.
			System.IO.File.WriteAllText(detail, "{\"player_book\": [], \"combo_condition\": null}");
			bookControlScript book = OpenCombos(host, "team");
			Assert.True(Run(book, book.onTeamComboButton(Button(List(host, "team"), "teamComboBookButton_1"))));
			// The first detail is taken down before the second is opened.
			Object.DestroyImmediate(Other(host).Find("comboInfoPanel/dragPanel/comboInfo").gameObject);   // as the detail's back button does
			System.IO.File.WriteAllText(detail, conditions);
			book = OpenCombos(host, "player");
			Assert.True(Run(book, book.onPlayerComboButton(Button(List(host, "player"), "playerComboBookButton_1"))));
			Transform cond = Other(host).Find("comboInfoPanel/dragPanel/comboInfo/table/comboConditionPanel");
			Assert.Equal("position1|position6", S(cond.Find("abilityCondition2/positionIconPanel/positionName"), "positionPanel0", "positionPanel1"));
			Clean();
		}
	}

	[Fact]
	public void DiscoveryListsAPlayersTeamCombosThenHisPlayerCombos()
	{
		using (GameHost host = Host("book-open", "book-combo"))
		{
			OpenCombos(host, "player");
			discoveryComboScript discovery = host.Get<discoveryComboScript>();
			GameObject button = Button(Other(host), "discoveryComboButton");
			// The player id is set on the button itself, as the detail would have passed it on.
			button.GetComponent<playerBookPlayerID>().player_id = "1";
			Assert.True(Run(discovery, discovery.onPlayerBookDiscoveryComboButton(button)));
			// The discovery list is fetched by that player's id.
			Assert.Equal("1", host.Requests("combo/getComboWithPlayer").Single().Query["player_id"]);
			Transform drag = Other(host).Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel");
			Transform team = drag.Find("teamCombo/ownTeamComboButton_21"), twin = drag.Find("playerCombo/ownPlayerComboButton_11"), wall = drag.Find("playerCombo/ownPlayerComboButton_12");
			// The titles take 100 each and the buttons 125, from 220 down.
			Assert.Equal("220 120 -5 -105 -230", string.Join(" ", new[] { drag.Find("teamComboTitle"), team, drag.Find("playerComboTitle"), twin, wall }.Select(t => t.localPosition.y)));
			Assert.Equal("Red|Red desc|Twin|Wall", T(team, "animPanel/Labels/comboName", "animPanel/Labels/comboDesc") + "|" + T(twin, "animPanel/Labels/comboName") + "|" + T(wall, "animPanel/Labels/comboName"));
			// Own player combos send onOwnPlayerComboButton when clicked.
			Assert.Equal("onOwnPlayerComboButton", wall.GetComponent<UIButtonMessage>().functionName);
			// 220 down to -355 is short of a screen: the clip keeps its 755 and dragging is off.
			Assert.Equal(755f, drag.GetComponent<UIPanel>().clipRange.w);
			Assert.Equal(0f, drag.GetComponent<UIDraggablePanel>().scale.y);

			// A discovered combo opens its detail with the player's own match count.
			Assert.True(Run(discovery, discovery.onOwnPlayerComboButton(Button(drag.Find("playerCombo"), "ownPlayerComboButton_11"))));
			Assert.Equal("[ffc600]Twin desc[-]", T(Other(host), "comboInfoPanel/dragPanel/comboInfo/table/combo1Panel/DescLabel"));
			Clean();
		}
	}

	// ---------------------------------------------------------------- a team player's detail

	[Fact]
	public void ATeamPlayersDetailShowsNameCardSkillsAndAHexagonWeighedByPosition()
	{
		using (GameHost host = Host())
		{
			Transform panel = host.Get<UIControlScript>().editPanel.Find("editPlayerNewDetailPanel");
			Transform detail = panel.Find("adjustCenterPanel/playerDetailPrefab"), hexPanel = detail.Find("hexGraphPanel");
			// Fills the edit panel's detail for the owned player with unique id 101; two seconds
			// let it finish.
			host.Get<editControlScript>().editPlayerDetailInit3(panel, "101");
			Engine.Run(2f);
			Assert.Equal("FW|Aoki Ken|1/5|12", T(detail, "playerNamePanel/caption", "playerNamePanel/label", "playerListCard/starNumLabel", "playerListCard/costNumLabel"));
			Assert.Equal("Reds|Japan|Goals 12", T(detail.Find("infomationPanel"), "clubNamePanel/label", "countryPanel/label", "performancePanel/goalLabel"));
			Assert.Equal("Dash|Curve", T(detail.Find("skillSelectPanel/skillPanel"), "skill1Button/skillNameLabel", "skill2Button/skillNameLabel"));
			// No special skill, so its panel stays hidden.
			Assert.False(Shown(detail, "skillSelectPanel/spSkillPanel"));
			Assert.Equal("240 60 150 180 90 60", Six(hexPanel));
			Assert.Equal("edit_E", S(hexPanel, "rankPanel/rank"));
			// Same as the book's chart: 240/500 gives 0.48 straight up.
			Assert.Equal(0.48f, hexPanel.Find("hexPanel/hex").GetComponent<MeshFilter>().mesh.vertices[1].y, 3);

			// A keeper defends with his keeper params (200 each) and weighs defence most:
			// 150*1 + 600*6.5 + 150*1 + 150*3.5 + 150*1 + 150*1 = 5025, S; the chart is not clamped.
			PlayerDetailHexControl hex = hexPanel.GetComponent<PlayerDetailHexControl>();
			// Recomputes the whole chart for player 103 and requires the job to end.
			Assert.True(Run(hex, hex.setAll("103", true)));
			Assert.Equal("150 600 150 150 150 150", Six(hexPanel));
			Assert.Equal("edit_S", S(hexPanel, "rankPanel/rank"));
			Assert.False(Shown(hexPanel, "rankPanel/plus"));
			// Corner 6 lies 600/500 = 1.2 from the centre, past where a value of 500 would sit.
			Assert.Equal(1.2f, hexPanel.Find("hexPanel/hex").GetComponent<MeshFilter>().mesh.vertices[6].magnitude, 3);
			Clean();
		}
	}

	[Fact]
	public void TheHexagonPopupRanksEachStatusBarAndTheirWeightedTotal()
	{
		using (GameHost host = Host())
		{
			Transform edit = host.Get<UIControlScript>().editPanel, hexPanel = edit.Find("editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab/hexGraphPanel");
			// The popup is made anew from its prefab (Boot's holds its chart and bars) where the panel
			// holds none: under the unwritten panel every name is there, so the test's panel is empty.
			Object.DestroyImmediate(edit.Find("editPopUpPanel").gameObject);
			new GameObject("editPopUpPanel").transform.parent = edit;
			PlayerDetailHexControl hex = hexPanel.GetComponent<PlayerDetailHexControl>();
			// The hexagon control is given the player whose popup it will open.
			hex.setPlayerUniqueID("101");
			GameObject button = Button(hexPanel, "hexButton");
			// The popup is named by its path from the main panel down to the new empty
			// editPopUpPanel.
			button.GetComponent<transitionInfos>().openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDetailiInfo";
			Assert.True(Run(hex, hex.onHexPanel(button)));
			// The click's handler leaves the opened popup on the button's openPopUp.
			Transform popup = button.GetComponent<transitionButtonScript>().openPopUp.transform.Find("infoPanel");
			Assert.Equal("Aoki Ken|Quick.", T(popup, "topPanel/nameLabel", "DescriptionPanel/description"));
			Transform attack = popup.Find("statuses/kou");
			// The attack bar shows its three params one per meter.
			Assert.Equal("90|80|70", T(attack, "meter0/meterValue", "meter1/meterValue", "meter2/meterValue"));
			// 240 in attack is C+, 60 in defence plain G; the mind table is its own (90: F).
			Assert.Equal("evaluation_text_C|evaluation_text_G|evaluation_text_F", S(popup, "statuses/kou/paramCategoryPanel/rank", "statuses/syu/paramCategoryPanel/rank", "statuses/sin/paramCategoryPanel/rank"));
			// The C of attack carries a plus.
			Assert.True(Shown(attack, "paramCategoryPanel/plus"));
			// The weighted total of the bars and the popup's own chart agree: 2160, E.
			Assert.Equal("edit_E", popup.Find("statuses").GetComponent<PlayerDetailStatusReplace>().totalParamRank.transform.Find("rank").GetComponent<UISprite>().spriteName);
			Assert.Equal("edit_E", S(popup, "popUpHexGraphPanel/rankPanel/rank"));
			// The loader starts the transitions of every part of the new popup; the blank parts of a
			// missing prefab have no transition names (null, where the scene has an empty list).
			Clean("transitionInfos.setTransitionOpenUI");
		}
	}

	// ---------------------------------------------------------------- graphs

	static T0 Scene<T0>() where T0 : Component
	{
		// Clears the engine's objects and log and silences the echo, then loads a scene holding
		// only a gameController and one "graph" object with T0 on it.
		Engine.Reset();
		Engine.Echo = false;
		GameObject go = null;
		Engine.LoadScene("test", () => { new GameObject("gameController"); go = new GameObject("graph", typeof(T0)); });
		return go.GetComponent<T0>();
	}
	static List<object> L(string json) { return (List<object>)Json.Deserialize(json); }
	static Dictionary<string, object> D(string json) { return (Dictionary<string, object>)Json.Deserialize(json); }
	/// <summary>
	/// Members u1..un named T1..Tn, e.g. Members(2) gives u1/T1 and u2/T2.
	/// </summary>
	static string Members(int n) { return "[" + string.Join(",", Enumerable.Range(1, n).Select(i => "{\"user_id\":\"u" + i + "\",\"team_name\":\"T" + i + "\"}")) + "]"; }
	/// <summary>
	/// A game between ua and ub with their goals, ga for a, gb for b.
	/// </summary>
	static string Game(int a, int b, int ga, int gb) { return "{\"user_id1\":\"u" + a + "\",\"user_id2\":\"u" + b + "\",\"user_goal_count1\":\"" + ga + "\",\"user_goal_count2\":\"" + gb + "\"}"; }
	/// <summary>
	/// One team's row in a ranking: its place, goals got and lost, and its win score.
	/// </summary>
	static string Rank(string user, int rank, int got, int lost, int win) { return "{\"team_ranking\":\"" + rank + "\",\"user_id\":\"" + user + "\",\"get_goal_count\":\"" + got + "\",\"lost_goal_count\":\"" + lost + "\",\"win_score\":\"" + win + "\"}"; }
	// The league's graph panels of the started game (Boot's, with their label slots).
	static T0 Graph<T0>(GameHost host, string panel) where T0 : Component { return host.Get<UIControlScript>().pokeLeaguerPanel.Find(panel).GetComponent<T0>(); }
	// A graph's names (graph4Control, on no object of the code's) and a rank's blink (RankAnimReplace,
	// on the rank panels of the result cards that the code builds) stand on blank objects of their own.
	static Transform Holder() { return ((GameObject)Resources.Load("graphParts", typeof(GameObject))).transform; }
	/// <summary>
	/// Fills each slot i with the holder's child name+i; under the blank holder Find makes it if it
	/// is not there.
	/// </summary>
	static void Links(GameObject[] slots, string name) { for (int i = 0; i < slots.Length; i++) slots[i] = Holder().Find(name + i).gameObject; }
	/// <summary>
	/// What an announce panel is saying, read from its texts/01 label.
	/// </summary>
	static string Said(GameObject announce) { return T(announce.transform, "texts/01"); }
	/// <summary>
	/// The function the panel's clear-screen button sends, i.e. which step of the show runs next.
	/// </summary>
	static string Next(GameObject panel) { return panel.transform.Find("backButtonPrefab/clearScreen").GetComponent<UIButtonMessage>().functionName; }

	[Fact]
	public void TheFourTeamGraphMarksEachMatchPlayedAndRanksTheTeams()
	{
		using GameHost host = Host();
		Player4Graph g = Graph<Player4Graph>(host, "pokeLeaguer4Graph");
		// The user is u2, so his team's back (index 1) and card 2 are the highlighted ones.
		dataControlScript.userID = "u2";
		dataControlScript.friendLeagueHighlightCurrentIndex = 0;
		// Three games: u1 beats u2 2-1, u3 and u4 draw 0-0, u3 beats u1 5-0.
		dataControlScript.friendLeagueOpeningData = D("{\"my_schedule_number\":[\"1\"],\"friend_league_members\":" + Members(4) + ",\"friend_league_action_schedule\":[" + Game(1, 2, 2, 1) + "," + Game(3, 4, 0, 0) + "," + Game(1, 3, 0, 5) + "]}");
		dataControlScript.friendLeagueAfterHighlight = L("[{\"game_result\":{\"comment\":\"Full time\"},\"game_ranking\":{\"comment\":\"Table\",\"a\":" + Rank("u2", 2, 1, 2, 0) + ",\"b\":" + Rank("u1", 1, 2, 1, 3) + "}}]");
		g.resetGraph();
		g.Init();
		// Round 0 is the first two games; the third waits for the next round.
		Assert.Equal("pokeriga_result_maru|pokeriga_result_batsu|pokeriga_result_sankaku", S(g.marksPanel.transform, "1_2", "2_1", "4_3"));
		// The third game's mark (1 against 3) is not shown yet.
		Assert.False(Shown(g.marksPanel.transform, "1_3"));
		Assert.True(g.colorBack[1].activeSelf && !g.colorBack[0].activeSelf);
		Transform cards = g.animPanel2.transform.Find("rankingCenterCardPanel/grid");
		// T1's card: win score 3 and goal difference 2-1 = 1.
		Assert.Equal("T1|3|1", T(cards, "1/commonPanel/teamNameLabel", "1/rankingPartsPrefab/kachiNumLabel", "1/rankingPartsPrefab/tokushituNumNumLabel"));
		Assert.Equal(new Color(1f, 0.66f, 0f, 0.2f), Tint(cards, "2/commonPanel/bg"));   // the user's own team
		// Both result panels stay hidden until the show starts.
		Assert.False(g.animPanel1.activeSelf || g.animPanel2.activeSelf);

		g.StartCoroutine(g.start());
		// start waits, then opens the first panel saying the result's comment.
		Assert.True(Engine.RunUntil(() => Said(g.announceText) == "Full time", 3f));
		Assert.True(g.animPanel1.activeSelf);
		Assert.Equal("start2", Next(g.animPanel1));
		// Imitates the first panel's clear-screen click, which runs start2.
		g.StartCoroutine(g.start2(g.animPanel1.transform.Find("backButtonPrefab/clearScreen").gameObject));
		Engine.Run(2.5f);
		// After 2.5 seconds the second panel says the ranking's comment.
		Assert.Equal("Table", Said(g.announceText));
		Assert.Equal("returnToPokeLeaguerHighlight", Next(g.animPanel2));
	}

	[Fact]
	public void TheSixTeamGraphDrawsEveryRoundUpToTheCurrentAndAllFifteenGamesAtTheEnd()
	{
		using GameHost host = Host();
		Player6Graph g = Graph<Player6Graph>(host, "pokeLeaguer6Graph");
		dataControlScript.userID = "u6";
		List<string> games = new List<string>();
		// Every pair of six once, 15 games, goals a%3 to b%3; e.g. 1-2 ends 1-2 and 2-3 ends 2-0.
		for (int a = 1; a <= 6; a++) for (int b = a + 1; b <= 6; b++) games.Add(Game(a, b, a % 3, b % 3));
		dataControlScript.friendLeagueOpeningData = D("{\"my_schedule_number\":[\"1\",\"4\"],\"friend_league_members\":" + Members(6) + ",\"friend_league_action_schedule\":[" + string.Join(",", games) + "]}");
		dataControlScript.friendLeagueAfterHighlight = L("[{},{\"game_ranking\":{\"x\":" + Rank("u6", 6, 0, 4, 0) + "}}]");
		// Current index 1 draws rounds 0 and 1.
		dataControlScript.friendLeagueHighlightCurrentIndex = 1;
		g.resetGraph();
		g.Init();
		Transform marks = g.marksPanel.transform;
		// Rounds 0 and 1 are games 0..5 (1-2 .. 2-3); 2-4 (game 6) waits for the next round.
		Assert.Equal("pokeriga_result_batsu|pokeriga_result_maru|pokeriga_result_maru", S(marks, "1_2", "2_1", "2_3"));
		Assert.False(Shown(marks, "2_4"));
		// u6 lost 4 and got none: -4.
		Assert.Equal("T6|-4", T(g.animPanel2.transform.Find("rankingCenterCardPanel/grid/6"), "commonPanel/teamNameLabel", "rankingPartsPrefab/tokushituNumNumLabel"));
		Assert.True(g.colorBack[5].activeSelf);

		// The final result holds the closing comments and an empty player ranking.
		dataControlScript.pokeLeaguerFinalResult = D("{\"closure\":{\"comment\":\"c0\"},\"closure_result\":{\"comment\":\"c1\"},\"closure_game_ranking\":{\"comment\":\"c2\"},\"player_ranking\":[]}");
		g.resetGraph();
		// lastInit draws all 15 games, not just the rounds up to the current one.
		g.lastInit();
		Assert.Equal("pokeriga_result_sankaku", S(marks, "3_6"));   // 0-0, the last game
		Assert.True(Shown(marks, "2_4"));
		// The three closing comments are taken in order into the final messages.
		Assert.Equal("c0 c1 c2", g.finalStartMessage0 + " " + g.finalStartMessage1 + " " + g.finalStartMessage2);
		g.StartCoroutine(g.finalStart());
		// After 4.5 seconds the show is on its second message, c1.
		Engine.Run(4.5f);
		Assert.Equal("c1", Said(g.announceText));
		Assert.Equal("finalStart2", Next(g.animPanel1));
	}

	[Fact]
	public void TheGraphNamesAndTheRankBlinkFollowTheValuesGiven()
	{
		graph4Control names = Scene<graph4Control>();
		Links(names.playerName1, "a"); Links(names.playerName2, "b");
		// Slot 3 of each name list shows the fourth name, D.
		names.setPlayerName(new[] { "A", "B", "C", "D", "E" });
		Assert.Equal("D|D", T(Holder(), "a3", "b3"));

		Transform r = Holder().Find("rankPanel");
		RankAnimReplace rank = r.gameObject.AddComponent<RankAnimReplace>();
		// Type 2 shows "you" first, then swaps it for numberOne a second later.
		rank.SetAnswerType(2);
		Engine.Run(0.5f);
		Assert.Equal("Answer icon", S(r, "you"));
		Assert.True(Shown(r, "you") && !Shown(r, "numberOne"));
		Engine.Run(1f);
		Assert.True(!Shown(r, "you") && Shown(r, "numberOne"));
		rank.SetAnswerType(3);   // answer and you: the icon and title swap each second
		// A timer of 1.2 is past a second, so the very next frame swaps icon and title.
		rank.timer = 1.2f;
		Engine.Frame();
		Assert.Equal("Answer icon", S(r, "you"));
		Assert.Equal(new Color(0.83f, 0.22f, 0.22f, 1f), Tint(r, "answer_title"));
		rank.SetAnswerType(5);   // no such type: nothing blinks
		rank.timer = 0f;
		Engine.Run(0.5f);
		// An unknown type leaves the timer where it was set, at 0.
		Assert.Equal(0f, rank.timer);
	}
}
