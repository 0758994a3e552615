/*
 * Drives the game's match features end to end: each test starts the game through GameHost on the
 * "match" data plus its own overlays, clears the engine log, then fires the game's handlers by
 * SendMessage or by starting its coroutines. It runs frames until a request reaches the server or
 * a UI state appears, and asserts on labels, sprites, static game data and the recorded requests.
 * Call counts a path's requests before acting and waits for a new one, Answer rewrites the JSON a
 * path returns mid-test, and Clock moves the game's second of day. NoErrors ends most tests,
 * failing on any logged error or exception not excused by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// Part I: challenge matches, highlight playback, weekly league and WT, schedule and calendars, cup,
// friend match, each run from its own entry after the startup, against the test's server data.
[Collection("engine")]
public class MatchTests : IDisposable
{
	// The game's statics these tests move live as long as the process: a fresh game has them so.
	public MatchTests() { gameControlScript.timeShift = 0; }
	/// <summary>
	/// Clock moves gameControlScript.timeShift and the challenge type toggle moves
	/// dataControlScript.challengeType; both are statics, so putting them back here keeps the next
	/// test in the "engine" collection from starting on a moved clock or type.
	/// </summary>
	public void Dispose() { gameControlScript.timeShift = 0; dataControlScript.challengeType = 2; }

	/// <summary>
	/// The cast throws InvalidCastException when the value is not a string-keyed dictionary, so
	/// JSON of the wrong shape fails the test at the cast.
	/// </summary>
	static Dictionary<string, object> D(object o) { return (Dictionary<string, object>)o; }
	/// <summary>
	/// The cast hands back the same object DataControlBase.user holds, so writes through User, as
	/// the tap tests make, change the game's live user data.
	/// </summary>
	static Dictionary<string, object> User { get { return D(DataControlBase.user); } }
	static string Text(Transform t) { return t.GetComponent<UILabel>().text; }
	/// <summary>
	/// A named sender with the two transition components the handlers are sent; its arrays start
	/// empty and its pop-up names blank rather than null.
	/// </summary>
	static GameObject Button(string name)
	{
		GameObject button = new GameObject(name, typeof(transitionInfos), typeof(transitionButtonScript));
		button.GetComponent<transitionButtonScript>().openUI = new GameObject[0];
		transitionInfos infos = button.GetComponent<transitionInfos>();
		infos.openUI = new string[0];
		// One chained assignment blanks both the pop-up to open and the pop-up to close.
		infos.openPopUp = infos.closePopUp = "";
		return button;
	}

	// The startup on the test's data; then a log that holds only what the job writes.
	static GameHost Start(params string[] overlays)
	{
		// "match" is laid over the start's data first and the test's overlays after it in order;
		// GameHost's Copy overwrites, so a later overlay's file replaces an earlier one at the
		// same path.
		GameHost host = GameHost.Start(new[] { "match" }.Concat(overlays).ToArray());
		// With the startup's lines gone, NoErrors and Until's failure dump cover only what the
		// test itself causes.
		Engine.Log.Clear();
		return host;
	}
	// The server's answer for /soccer/<path> from now on.
	static void Answer(GameHost host, string path, string json)
	{
		// For example, Answer(host, "challenge/executeChallenge", json) writes
		// soccer/challenge/executeChallenge.json under the server's data folder.
		string file = System.IO.Path.Combine(host.Server.DataFolder, "soccer", path + ".json");
		// Nested paths such as item/useItem need their folder before the write.
		System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
		System.IO.File.WriteAllText(file, json);
	}
	// No error or exception but those of the named methods (of other parts' files, see the report).
	static void NoErrors(params string[] outside)
	{
		// An error line is excused when it contains any of the given names; with none given Any is
		// false for every line, so every error counts.
		List<string> errors = GameHost.Errors().Where(e => !outside.Any(e.Contains)).ToList();
		// The message lists the remaining lines, so a failure names them.
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}
	// The league cards' build (makeLeagueWindow, makeLeagueCard) fails only on content never
	// written: the star labels and player data of UIControlScript's currentLeagueInfoSetObj (blank
	// scene content), and the coach list's change count, which only the coach screens load.
	const string LeagueWindow = "windowGeneratorScript.makeLeague";
	/// <summary>
	/// On timeout the assertion's message is the last 40 engine log lines.
	/// </summary>
	static void Until(Func<bool> done, float seconds) { Assert.True(Engine.RunUntil(done, seconds), string.Join("\n", Engine.Log.TakeLast(40))); }
	// Starts a step, runs until its request to /soccer/<path> has gone out, then half a second on.
	static void Call(GameHost host, string path, Action start)
	{
		// Counting before the step lets Call wait for a new request even when earlier steps
		// already reached the same path.
		int sent = host.Requests(path).Count;
		start();
		// The request must go out within 5 seconds; the half second after runs frames past it
		// before the test reads any result.
		Until(() => host.Requests(path).Count > sent, 5f);
		Engine.Run(0.5f);
	}
	/// <summary>
	/// The common form: the step is a message sent to the game controller with one argument.
	/// </summary>
	static void Call(GameHost host, string path, string message, object arg) { Call(host, path, () => Send(host, message, arg)); }
	static void Send(GameHost host, string message, object arg) { host.GameController.SendMessage(message, arg); }
	/// <summary>
	/// The i-th request to that path, oldest first; an index past the request count throws.
	/// </summary>
	static string Q(GameHost host, string path, string key, int i = 0) { return host.Requests(path)[i].Query[key]; }
	static string Sprite(Transform t) { return t.GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// The function name a button's UIButtonMessage calls, which the tests read to tell what a
	/// button now does.
	/// </summary>
	static string Handler(Transform t) { return t.GetComponent<UIButtonMessage>().functionName; }

	[Fact]
	public void ChallengeMatchOpensTheStartPopUpPlaysTheMatchShowsTheWinAndThePointsRefillThenALoss()
	{
		using (GameHost host = Start())
		{
			// The status bar's point label, read later as the points refill.
			Transform status = host.Get<UIControlScript>().statusPanel, label = status.Find("challengePointLabelPanel/pointLabel");
			Transform popUps = host.Get<UIControlScript>().challengePanel.Find("challengePopUpPanel");
			// The name "3" is the challenge the tap starts, as the later check of the challenge_id
			// query shows.
			GameObject button = Button("3");
			button.AddComponent<startChallengeScript>().SendMessage("onChallengeMatchButton", button);
			Until(() => popUps.Find("challengePopUpStart").gameObject.activeInHierarchy, 5f);

			Send(host, "startChallengeHighlight", Button("start"));
			highlightControlScript highlight = host.Get<highlightControlScript>();
			// Waits for the driver to reach the list's last event with the user's score at 1; a
			// full playback is given 200 seconds.
			Until(() => highlightEventScript.highlightList != null && eventDriverScript.currentIndex == highlightEventScript.highlightList.Count - 1 && Text(highlight.team1PointLabel) == "1", 200f);
			Engine.Run(3f);
			Assert.Equal("3", Q(host, "challenge/executeChallenge", "challenge_id"));
			// The win counts, the challenge is cleared (its presents fetched) and the points refill by 13:20:05.
			Assert.Equal("0/1/1/3/13:20:05", Text(highlight.team2PointLabel) + "/" + D(dataControlScript.challenge["3"])["win_cnt"] + "/"
				+ D(dataControlScript.challenge["3"])["status"] + "/" + PlayerPrefs.GetInt("challenge_id") + "/" + User["challenge_full_time"]);
			// The rain flag is set, the player data was received, and one present fetch went out.
			Assert.True(highlight.rainFlg && dataControlScript.receivedPlayer && host.Requests("present/getPresent").Count == 1);

			// Back from the highlight at 11:45: the result window shows the win, and the first clear
			// of the challenge opens the defeat pop-up (no new challenger came with it).
			Clock(host, 42300);
			Send(host, "onChallengeHighlightBackButton", Button("back"));
			Transform result = host.Get<UIControlScript>().challengePanel.Find("challengeResultPanel/resultWindowPrefab");
			// The back handler leads through the result window to the second defeat pop-up.
			Until(() => popUps.Find("challengePopUpDefeat2").gameObject.activeInHierarchy, 10f);
			// The user state label keeps its colour code, so the expected text includes it.
			Assert.Equal("[ffa900]WIN/Pass more", Text(result.Find("userStateLabel")) + "/" + Text(result.Find("tipsPanel/textTips/tipsLabel")));
			// The win flag entry is gone from the tips after the win tips are shown.
			Assert.False(dataControlScript.tips.ContainsKey("win_flg"));
			// With the status window back, the points catch up with the full time (0 after the match,
			// 20 at 13:20:05): 10 at 11:45, then the 11th at 11:50:05.
			Until(() => Text(label) == "10", 2f);
			// 42610 is 11:50:10, five seconds past the 11th point's time, so the label reaches 11
			// within Until's 2 seconds.
			Clock(host, 42610);
			Until(() => Text(label) == "11", 2f);
			// 11 of 20 points puts the meter at 11 / 20 = 0.55.
			Assert.Equal("11/0.55", User["challenge_point"] + "/" + status.Find("challengePointMeter").GetComponent<UISlider>().sliderValue);

			// A lost match with plain tips: the lose label shows one of its lines, the win label hides.
			Answer(host, "challenge/executeChallenge", System.IO.File.ReadAllText(System.IO.Path.Combine(host.Server.DataFolder, "soccer/challenge/lost.json")));
			// Call waits for the second executeChallenge request, the first being the won match.
			Call(host, "challenge/executeChallenge", "startChallengeHighlight", Button("start"));
			// The enemy's 1 and a back button with a handler mark the end of the lost match's
			// playback.
			Until(() => Text(highlight.team2PointLabel) == "1" && BackHandler(highlight) != "", 120f);
			Send(host, "onChallengeHighlightBackButton", Button("back"));
			Transform lose = result.Find("tipsPanel/oldTips/loseTipsLabel");
			// The win tips label switching off marks the result window's lose state.
			Until(() => !result.Find("tipsPanel/oldTips/winTipsLabel").gameObject.activeSelf, 10f);
			Assert.True(lose.gameObject.activeInHierarchy && Text(result.Find("userStateLabel")) == "[1d7abb]LOSE");
			// The lose label must show one of the lines of its randomMessageScript's messageList,
			// not a fixed text.
			Assert.Contains(Text(lose), lose.GetComponent<randomMessageScript>().messageList);
			NoErrors();
		}
	}

	[Fact]
	public void AChallengeWonWithANewPlayerPresentsThePlayerThenItsDetail()
	{
		using (GameHost host = Start("match-reward"))
		{
			// The challenge is chosen by id here instead of by a tapped button.
			host.Get<challengeControlScript>().setSelectChallengeID("3");
			Call(host, "challenge/executeChallenge", "startChallengeHighlight", Button("start"));
			// Right after the match request the scout fields hold the reward: unique id 212,
			// player 4, rarity 3, and the get-player flag set.
			Assert.Equal("212/4/3/True", dataControlScript.scoutPlayerUniqueID + "/" + dataControlScript.scoutPlayer[0] + "/" + dataControlScript.scoutplayerRare + "/" + dataControlScript.challengeGetplayerCheck);
			highlightControlScript highlight = host.Get<highlightControlScript>();
			Until(() => BackHandler(highlight) != "", 120f);
			Send(host, "onChallengeHighlightBackButton", Button("back"));
			// The new player is shown on the scout stage; its back button leads to the detail.
			Transform stage = host.Get<UIControlScript>().challengePanel.Find("challengeGetPlayerPanel/scoutStagePrefab/botPanel/adjustPanel/effectPanel");
			// Inactive children are searched too, so the detail button counts once it exists.
			Until(() => stage.GetComponentsInChildren<UIButtonMessage>(true).Any(b => b.functionName == "challengePlayerDetailReplace"), 20f);
			// The detail handler is sent with a null argument.
			Send(host, "challengePlayerDetailReplace", null);
			Engine.Run(2f);
			// The presented player is marked new with 1.
			Assert.Equal(1, D(DataControlBase.player["212"])["new_player"]);
			// The player detail view needs the full master player, which this data leaves out.
			NoErrors("editControlScript.editPlayerDetailInit3");
		}
	}

	[Fact]
	public void ChallengeListsShowTheStandardCardsNewestFirstAndTheEventCardsWithTheirTimeLeft()
	{
		using (GameHost host = Start())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			// The bottom menu's challenge button, sent to menuButtonClick, opens the challenge
			// lists.
			Send(host, "menuButtonClick", ui.menuBottomPanel.Find("menu_challeButton").gameObject);
			Engine.Run(2f);
			// Each list panel keeps its cards in challengeWindowPanel/grid.
			Func<string, Transform> grid = panel => ui.challengePanel.Find(panel + "/challengeWindowPanel/grid");
			// Sorted by card name, card 000000 holds challenge 5 and 000001 challenge 3.
			Assert.Equal("000000:5,000001:3", string.Join(",", grid("challengeTop1Panel").Cast<Transform>().OrderBy(c => c.name).Select(c => c.name + ":" + c.GetComponent<setChallengeWindowScript>().challenge_id)));

			Transform change = ui.challengePanel.Find("challengeTop1Headder/changeChallengeTypeButton");
			// The type button's own handler is sent the button itself.
			change.SendMessage("onChangeChallengeTypeButton", change.gameObject);
			Engine.Run(1f);
			// The toggle moves the list to type 2 and sets the first_show_event_challenge pref to
			// 1.
			Assert.True(dataControlScript.challengeType == 2 && PlayerPrefs.GetInt("first_show_event_challenge") == 1);
			// The event counts its wins: the list moves down for the counter, which shows 4.
			Transform card = grid("challengeTop2Panel").Cast<Transform>().Single();
			// The event grid stands at y = -30, moved down to make room for the win counter.
			Assert.Equal("b00000_000000:9/-30", card.name + ":" + card.GetComponent<setChallengeWindowScript>().challenge_id + "/" + grid("challengeTop2Panel").localPosition.y);
			Assert.Equal("4", Text(ui.challengePanel.Find("challengeTop2Headder/ChallengeVictoryCounterPrefab/Label")));
			// 2 days 1 hour left; once the event is over the label moves up and stops.
			Transform time = card.Find("animPanel/timePanel");
			// The time label shows 2d for 2 days and 1 hour, and the card's needed-wins label
			// shows 6 more.
			Assert.Equal("Left: 2d/Wins needed: 6 more", Text(time.Find("Label")) + "/" + Text(card.Find("animPanel/9/atoLabel")));
			// An end time that has already passed; the object is switched off and on and 0.2
			// seconds are run before the label is read.
			time.GetComponent<challengeTimeScript>().endTimeString = "2024-04-01 11:00:00";
			time.gameObject.SetActive(false);
			time.gameObject.SetActive(true);
			Engine.Run(0.2f);
			// The ended state shows Ended with the label at y = 137.
			Assert.Equal("Ended/137", Text(time.Find("Label")) + "/" + time.Find("Label").localPosition.y);
			NoErrors();
		}
	}

	/// <summary>
	/// Each pop-up is a digit of the result in array order, so "010000" means only the second
	/// pop-up opened.
	/// </summary>
	static string Tap(GameObject[] popUps, Action change)
	{
		// Hiding every pop-up first makes the result show only what this tap opened.
		foreach (GameObject p in popUps) p.SetActive(false);
		change();
		GameObject button = Button("3");
		// The tap is the same as the first challenge test's: challenge 3 through
		// startChallengeScript.
		button.AddComponent<startChallengeScript>().SendMessage("onChallengeMatchButton", button);
		Engine.Run(2f);
		return string.Concat(popUps.Select(p => p.activeSelf ? "1" : "0"));
	}

	[Fact]
	public void ChallengeTapOpensOnePopUpByMaintenanceRosterPointsDrinkAndCoins()
	{
		using (GameHost host = Start())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Transform panel = ui.challengePanel.Find("challengePopUpPanel");
			// Six pop-ups: start, drink, points, buy, then the scout player-max pop-up and the
			// info pop-up; the Tap digits follow this order.
			GameObject[] popUps = new[] { "Start", "UseDrink", "UsePoint", "BuyPoint" }.Select(n => panel.Find("challengePopUp" + n).gameObject)
				.Concat(new[] { host.Get<scoutControlScript>().scoutPopUpPlayerMax, ui.popUpInfo.gameObject }).ToArray();

			// No change made: only the start pop-up opens.
			Assert.Equal("100000", Tap(popUps, () => { }));
			// No change is undone between taps, so each case below runs with every earlier one
			// still in place; 4 points opens the drink pop-up.
			Assert.Equal("010000", Tap(popUps, () => User["challenge_point"] = "4"));
			// With no drinks left the points pop-up opens instead.
			Assert.Equal("001000", Tap(popUps, () => D(DataControlBase.user_item["1"])["item_count"] = "0"));
			// The points pop-up's cost label shows 10 FC, which the next case's 9 coins fall short
			// of.
			Assert.Equal("10 FC", Text(panel.Find("challengePopUpUsePoint/costLabel")));
			// With 9 coins under that cost, the buy pop-up opens.
			Assert.Equal("000100", Tap(popUps, () => User["fb_point"] = "9"));
			// A max_player_cnt of 11 opens the player-max pop-up.
			Assert.Equal("000010", Tap(popUps, () => User["max_player_cnt"] = "11"));
			// A challenge maintenance flag opens the info pop-up, though every earlier change
			// still holds.
			Assert.Equal("000001", Tap(popUps, () => dataControlScript.maintenance_detail["challenge"] = 1L));
			NoErrors();
		}
	}

	[Fact]
	public void DrinkRefillsThePointsAndCoinsBuyOneFirst()
	{
		using (GameHost host = Start())
		{
			// Both item calls get an empty JSON object as their answer.
			Answer(host, "item/useItem", "{}");
			Answer(host, "item/buyItem", "{}");
			var drinks = D(DataControlBase.user_item["1"]);
			// A full time set before the drink, to be read back after it.
			User["challenge_full_time"] = "10:00:00";
			Call(host, "item/useItem", "onUseChallengeDrinkButton", Button("use"));
			// "1/1/" is item id 1 sent, one drink left, and an empty full time after the use.
			Assert.Equal("1/1/", Q(host, "item/useItem", "item_id") + "/" + drinks["item_count"] + "/" + User["challenge_full_time"]);
			// With no full time the points refill to 20.
			Until(() => (string)User["challenge_point"] == "20", 2f);

			// Coins buy a drink (10 of 100) and the drink is used at once.
			Call(host, "item/useItem", "onUseFCToChargeCPButton", Button("buy"));
			// The count stays at 1 because the bought drink was used at once, and coins fall from
			// 100 to 90.
			Assert.Equal("1/90", drinks["item_count"] + "/" + User["fb_point"]);

			// A purchase the server refuses uses nothing.
			Answer(host, "item/buyItem", "{\"result\":-1}");
			Call(host, "item/buyItem", "onUseFCToChargeCPButton", Button("buy"));
			// useItem still has its two earlier requests and the coins stay at 90.
			Assert.True(host.Requests("item/useItem").Count == 2 && (string)User["fb_point"] == "90");
			NoErrors();
		}
	}

	// The match of the server's highlight (challenge/getChallengeHighlight) played as the given type.
	static highlightControlScript PlayHighlight(GameHost host, int type)
	{
		// Asks for the highlight with the arguments "1" and "3"; the wait below needs both the
		// request and the stored highlight.
		dataControlScript data = host.Get<dataControlScript>();
		data.StartCoroutine(data.sendGetChallengeHighlight("1", "3"));
		Until(() => host.Requests("challenge/getChallengeHighlight").Count == 1 && dataControlScript.highlight != null, 3f);
		highlightControlScript highlight = host.Get<highlightControlScript>();
		// Team names "Tigers" and "Rivals" and the given type go to highlightInit.
		highlight.StartCoroutine(highlight.highlightInit(Button("watch"), "Tigers", "Rivals", type));
		// Index 4 is the first match event, minute 10, after startGame, the two formations and
		// kickOff.
		Until(() => highlightEventScript.highlightList != null && eventDriverScript.currentIndex == 4, 60f);
		return highlight;
	}
	static string BackHandler(highlightControlScript highlight)
	{
		// Inactive buttons count too and blank names are dropped, so an empty result means no back
		// button has a handler yet; tests wait for it to be non-empty.
		return string.Join(",", highlight.effectPanel.GetComponentsInChildren<UIButtonMessage>(true).Select(b => b.functionName).Where(f => !string.IsNullOrEmpty(f)));
	}

	[Fact]
	public void HighlightReplaysTheEventListWithSubstitutionsToTheFinalScore()
	{
		using (GameHost host = Start())
		{
			// Played as type 4, the type whose back button the test checks at the end.
			highlightControlScript highlight = PlayHighlight(host, 4);
			List<object> list = highlightEventScript.highlightList;
			// Type 3 events drop out, substitutions go before the first event of their minute or
			// later, the half-time markers before minute 46, and each event holds the score after it.
			Assert.Equal("startGame,userForm,enemyForm,kickOff,10,20,45,endFirstHalf,startSecondHalf,50,60,92,endGame",
				string.Join(",", list.Select(e => e as string ?? D(e)["action_time"].ToString())));
			// The six event dictionaries (minutes 10, 20, 45, 50, 60 and 92) carry the running
			// score: 1-0 from minute 10 until 60 makes it 2-0 and 92 makes it 2-1.
			Assert.Equal("1-0,1-0,1-0,1-0,2-0,2-1", string.Join(",", list.OfType<Dictionary<string, object>>().Select(e => e["userCurrentPoint"] + "-" + e["enemyCurrentPoint"])));
			// Indexes 6 and 11 are minutes 45 and 92, the last event of each half.
			Assert.Equal(new[] { 6, 11 }, new[] { highlightEventScript.lossTimeIndex1, highlightEventScript.lossTimeIndex2 });
			// list[10] is the minute 60 event; its attack_side_changed dictionary has the single
			// key "7".
			Assert.Equal(new[] { "7" }, D(D(list[10])["attack_side_changed"]).Keys);
			// list[9] is the minute 50 event.
			Assert.Equal(1, D(list[9])["already_add_combo_count"]);
			// The highlight's detail holds the same 2-1 as the event list's last score.
			Assert.Equal("2-1", D(dataControlScript.highlight["detail"])["user_goal_count"] + "-" + D(dataControlScript.highlight["detail"])["enemy_goal_count"]);

			// At index 6, the minute 45 event, the user's label shows 1.
			Until(() => eventDriverScript.currentIndex == 6, 120f);
			Assert.Equal("1", Text(highlight.team1PointLabel));
			// Index 12 is endGame; the three seconds after let the final score and back button
			// show.
			Until(() => eventDriverScript.currentIndex == 12, 300f);
			Engine.Run(3f);
			Assert.Equal("2-1", Text(highlight.team1PointLabel) + "-" + Text(highlight.team2PointLabel));
			// This data brings no rain, unlike the challenge match.
			Assert.False(highlight.rainFlg);
			// Type 4 gets the friend match's back handler.
			Assert.Equal("onFriendMatchHighLightBackButton", BackHandler(highlight));
			NoErrors();
		}
	}

	[Fact]
	public void HighlightQuickStopAndSkipButtons()
	{
		using (GameHost host = Start())
		{
			// Played as type 5, the type whose back handler is the CP match's.
			highlightControlScript highlight = PlayHighlight(host, 5);
			Transform buttons = highlight.matchHighlightPanel.Find("matchHighlightPrefab/frontCamPanel/centerPanel");
			GameObject quick = buttons.Find("quickButton").gameObject;
			Send(host, "onHighlightQuickButton", quick);
			// Holding quick sets the time scale to 2 and the speed label to 2x speed.
			Assert.Equal("2/2x speed", Time.timeScale + "/" + Text(buttons.Find("info/timeScale/timeScale")));
			Send(host, "onReleaseHighlightQuickButton", quick);
			// Release puts the scale back to 1 and hides the speed info.
			Assert.True(Time.timeScale == 1f && !buttons.Find("info/timeScale").gameObject.activeSelf);

			GameObject stop = buttons.Find("stopButton").gameObject;
			Send(host, "onHighlightStopButton", stop);
			// A first stop press sets the scale to 0 and swaps its icon to the playback triangle.
			Assert.Equal("0/highlight_playback_triangle_icon", Time.timeScale + "/" + Sprite(stop.transform.Find("stopIcon1")));
			Send(host, "onHighlightStopButton", stop);
			// A second press resumes at scale 1.
			Assert.Equal(1f, Time.timeScale);

			// Skip goes straight to the end: the final score and the back button of a CP match.
			Send(host, "onSkipButton", stop);
			// Skip reaches endGame, index 12, within 5 seconds rather than a full playback.
			Until(() => eventDriverScript.currentIndex == 12, 5f);
			Engine.Run(2f);
			Assert.Equal("2-1", Text(highlight.team1PointLabel) + "-" + Text(highlight.team2PointLabel));
			Assert.Equal("onCPMatchHighLightBackButton", BackHandler(highlight));
			NoErrors();
		}
	}

	// The game clock moved on to that second of the day.
	static void Clock(GameHost host, int second)
	{
		// Adds the gap between the target second and the game's current one: from 12:00:00
		// (43200), Clock(host, 44105) adds 905 and the game reads 12:15:05. The shift accumulates
		// and may go negative, so each call sets the clock to the given second rather than moving
		// it by that much.
		gameControlScript.timeShift += second - host.Get<gameControlScript>().getCurrentSecond();
	}

	[Fact]
	public void LeagueTimesComeFromAdminAndSetTheDaysStatus()
	{
		using (GameHost host = Start("match-league"))
		{
			leagueControlScript league = host.Get<leagueControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			// From admin: match checks at 11:00, 14:00, 18:00 and 21:00 (39600 to 75600), a result
			// 600 s and a ranking 300 s after each, WT rounds at 10:00 to 14:00 (36000 to 50400)
			// and WT results 900 s after.
			Assert.Equal(new[] { 39600, 50400, 64800, 75600, 600, 300, 36000, 39600, 43200, 46800, 50400, 900 },
				league.checkTime.Concat(new[] { league.matchResultTime, league.rankingReloadTime }).Concat(league.WTcheckTime).Append(league.WTmatchResultTime));
			// Monday 12:00: the 11:00 match has its result and its ranking; the next starts at 14:00.
			Assert.Equal(DayOfWeek.Monday, leagueControlScript.dayOfWeek);
			// Index 1 points past the first match, 11:00, whose highlight and ranking are out.
			Assert.Equal(new[] { 1, 1 }, new[] { league.openHighlightIndex, league.reloadedRankingIndex });
			Assert.True(!league.checkDuringTheGame() && league.checkOpenHighlight() && league.checkRankingReloaded());
			league.leagueInfoLabelReplace();
			// 14:00 is 7200 s off; the pattern accepts 0 or 1 seconds, as a frame may pass.
			Assert.Matches(@"^\[F0A400\]2h0min[01]s$", Text(ui.leagueTopPanel.Find("leagueInfoPanel/infoLabel")));

			// 14:00:05: the second match is on, without its result or ranking yet.
			Clock(host, 50405);
			league.leagueRankingButtonReplace();
			Assert.True(league.checkDuringTheGame() && !league.checkOpenHighlight() && !league.checkRankingReloaded());
			// During a match the ranking button's black screen is on.
			Assert.True(ui.leagueTopPanel.Find("leagueBottomPanel/leagueRankingButton/blackScreen").gameObject.activeSelf);
			league.leagueInfoLabelReplace();
			// The result is due at 14:10:00 (50400 + 600), about 9 minutes 55 seconds after
			// 14:00:05; the pattern leaves the last digit free.
			Assert.Matches(@"^\[F0A400\]9min5\ds$", Text(ui.leagueTopPanel.Find("leagueInfoPanel/infoLabel")));
			// Sunday is the WT's: its 14:00 round runs 15 minutes.
			leagueControlScript.dayOfWeek = DayOfWeek.Sunday;
			// The WT's 14:00 round lasts its 900 seconds, so 14:00:05 is still during it.
			Assert.True(league.checkDuringTheGame());
			NoErrors();
		}
	}

	[Fact]
	public void LeagueTimesMissingFromAdminKeepTheirDefaults()
	{
		using (GameHost host = Start("match-league", "match-badtimes"))
		{
			leagueControlScript league = host.Get<leagueControlScript>();
			// The values follow the Append order: WTcheckTime, then WTmatchResultTime, then
			// openHighlightIndex.
			Assert.Equal(new[] { 36000, 39600, 43200, 0, 0, 0, 1 }, league.WTcheckTime.Append(league.WTmatchResultTime).Append(league.openHighlightIndex));
			NoErrors();
		}
	}

	[Fact]
	public void LeagueTopLoadsTheWeekOnceAndAPullAddsLastWeek()
	{
		using (GameHost host = Start("match-league"))
		{
			leagueControlScript league = host.Get<leagueControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			Transform bar = ui.leagueTopPanel.Find("progressBar");
			GameObject menu = ui.menuBottomPanel.Find("menu_leagueButton").gameObject;
			// Call waits for the user/getUser request the league top sends.
			Call(host, "user/getUser", "leagueTopPanelActive", menu);
			// The week's schedule asked with league_id 1 holds 2 matches, and the pager starts at
			// index 0.
			Assert.Equal("1/2/0", Q(host, "getLeagueScheduleWeeks2.php", "league_id") + "/" + dataControlScript.schedule.Count
				+ "/" + ui.leagueTopPanel.Find("leagueCenterPanel/pagerPanel").GetComponent<pagerLightScript>().currentListIndex);
			// 12:00 lies 3/9 of the way from the 11:00 to the 14:00 match: 0.14 + 0.228 / 3.
			Assert.Equal(0.216f, bar.GetComponent<UISlider>().sliderValue, 2);

			// A second opening of the top must not ask for the schedule again.
			Send(host, "leagueTopPanelActive", menu);
			Engine.Run(1f);
			Assert.Single(host.Requests("getLeagueScheduleWeeks2.php"));

			// The pull asks with league_id 0, the second schedule request.
			Call(host, "getLeagueScheduleWeeks2.php", () => league.StartCoroutine(league.getPreviousSchedule()));
			// Last week adds its matches: the schedule grows from 2 to 4 and scheduleNum is 2.
			Assert.Equal("0/4/2", Q(host, "getLeagueScheduleWeeks2.php", "league_id", 1) + "/" + dataControlScript.schedule.Count + "/" + leagueControlScript.scheduleNum);
			NoErrors(LeagueWindow);
		}
	}

	[Fact]
	public void LeagueProgressBarReloadsAtTheMatchTimesUntilTheResultIsOut()
	{
		using (GameHost host = Start("match-league"))
		{
			leagueControlScript league = host.Get<leagueControlScript>();
			// The league top is open.
			Transform top = host.Get<UIControlScript>().leagueTopPanel;
			// The bar's loop needs the league top active.
			top.gameObject.SetActive(true);
			leagueProgressBarScript bar = top.Find("progressBar").GetComponent<leagueProgressBarScript>();
			bar.startProgressBarLoop();
			Func<int> schedules = () => host.Requests("getLeagueScheduleWeeks2.php").Count;
			// The loop's first user/getUser marks it running before the clock moves.
			Until(() => host.Requests("user/getUser").Count == 1, 3f);

			// 14:00: the match starts and the cards reload.
			Clock(host, 50405);
			Until(() => schedules() == 1, 3f);
			// 14:10: the result is due, but the match of this time has no formation yet.
			Clock(host, 51005);
			Until(() => schedules() == 2, 3f);
			Engine.Run(1f);
			Assert.Equal(1, league.openHighlightIndex);
			// 70 seconds later the loop asks again, still without a formation.
			Clock(host, 51075);
			Until(() => schedules() == 3, 3f);
			// From now on both matches carry a user_form_id.
			Answer(host, "getLeagueScheduleWeeks2.php", "[{\"user_form_id\":\"1\"},{\"user_form_id\":\"1\"}]");
			// With formations in, the next reload moves openHighlightIndex to 2.
			Clock(host, 51145);
			Until(() => league.openHighlightIndex == 2, 3f);
			// 14:15: the ranking of the match.
			Clock(host, 51305);
			Until(() => league.reloadedRankingIndex == 2, 3f);
			Engine.Run(1f);
			// The ranking reload brings the second user/getUser request.
			Assert.Equal(2, host.Requests("user/getUser").Count);
			// The bar stands 905 s (51305 − 50400) into the 14400 s from 14:00 to 18:00, a stretch
			// worth 0.274 that starts at 0.368: about 0.385.
			Assert.Equal(0.368f + 0.274f * 905 / 14400, bar.GetComponent<UISlider>().sliderValue, 2);
			NoErrors(LeagueWindow);
		}
	}

	[Fact]
	public void WTScheduleLoadsTheTournamentOnceAndItsBarReloadsAfterEachRound()
	{
		using (GameHost host = Start("match-league"))
		{
			leagueControlScript league = host.Get<leagueControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			// The day is set by hand; the WT checks read this static.
			leagueControlScript.dayOfWeek = DayOfWeek.Sunday;
			// The WT's bar on an object of its own: the code never looks it up.
			UISlider bar = new GameObject("WTProgressBar", typeof(UISlider), typeof(WTProgressBarScript)).GetComponent<UISlider>();
			Engine.Run(1f);
			// At the start time the WT bar reads 0.428.
			Assert.Equal(0.428f, bar.sliderValue, 2);
			// No WT schedule is asked before a round's result.
			Assert.Empty(host.Requests("getWtScheduleUser.php"));

			// 12:15: the result of the 12:00 round.
			Clock(host, 44105);
			Until(() => host.Requests("getWtList.php").Count == 1, 3f);
			Engine.Run(1f);
			// The schedule is asked with league_id 0, the bracket with tournament 9; 5 rows arrive
			// and the tournament flag is set.
			Assert.Equal("0/9/5/True", Q(host, "getWtScheduleUser.php", "league_id") + "/" + Q(host, "getWtList.php", "tournament_id")
				+ "/" + dataControlScript.WTschedule.Count + "/" + league.WTTournamentCheckFlag);
			// After the round the bar reads 0.466.
			Assert.Equal(0.466f, bar.sliderValue, 2);

			// Round 2 holds no formation of the user: no result, and the bracket is not asked again.
			Call(host, "getWtScheduleUser.php", () => league.StartCoroutine(league.WTScheduleDataReload(1)));
			Assert.True(dataControlScript.result == 0 && host.Requests("getWtList.php").Count == 1);

			Transform button = ui.leaguePanel.Find("WTTopPanel/WTBottomPanel/WTTournamentButton");
			// The ranking button and the light panel swap with the WTHighlightAllChecked pref.
			league.replaceTournamentButton();
			Assert.True(button.Find("WT_ranking_button").gameObject.activeSelf && !button.Find("buttonLightPanel").gameObject.activeSelf);
			PlayerPrefs.SetInt("WTHighlightAllChecked", 1);
			league.replaceTournamentButton();
			Assert.True(!button.Find("WT_ranking_button").gameObject.activeSelf && button.Find("buttonLightPanel").gameObject.activeSelf);
			NoErrors();
		}
	}

	// A button of the league card of the schedule's third match: the page "league0001", its upper card.
	static GameObject LeagueCard(string button)
	{
		GameObject card = Button(button);
		// objectInfoScript carries the button's name as stringText.
		card.AddComponent<objectInfoScript>().stringText = button;
		// The parents league0001, upperCardPrefab and cardInfoPrefab make the card the third
		// match's, as the league_number 3 the requests carry below shows.
		card.transform.parent = new GameObject("cardInfoPrefab").transform;
		card.transform.parent.parent = new GameObject("upperCardPrefab").transform;
		card.transform.parent.parent.parent = new GameObject("league0001").transform;
		return card;
	}

	[Fact]
	public void LeagueRankingResultAndHighlightLoadFromTheirButtonsAndTheHighlightGoesBackToTheLeagueTop()
	{
		using (GameHost host = Start("match-league"))
		{
			UIControlScript ui = host.Get<UIControlScript>();
			// Three matches, each with a formation; the third names the enemy Rivals.
			Answer(host, "getLeagueScheduleWeeks2.php", "[{\"user_form_id\":\"1\"},{\"user_form_id\":\"1\"},{\"user_form_id\":\"1\",\"enemy_team_name\":\"Rivals\"}]");
			Call(host, "getLeagueScheduleWeeks2.php", "leagueTopPanelActive", ui.menuBottomPanel.Find("menu_leagueButton").gameObject);
			// The ranking is loaded once, until new results make it stale.
			Call(host, "league/getLeagueRankingByLeagueId", "onLeagueRankingButton", Button("leagueRankingButton"));
			// A second tap while the ranking is fresh sends no request.
			Send(host, "onLeagueRankingButton", Button("leagueRankingButton"));
			Engine.Run(1f);
			Assert.Single(host.Requests("league/getLeagueRankingByLeagueId"));
			Call(host, "getLeagueResult.php", "onLeagueCardButton", LeagueCard("goToResultButton"));
			Call(host, "league/getLeagueHighlight", "onLeagueCardButton", LeagueCard("highlightButton"));
			// The ranking's top row has 12 points and rankingCheckFlag is set; result and
			// highlight are both asked for league 1, match 3, and leagueDetail[2], the third
			// match, holds 2 user goals.
			Assert.Equal("12/True/1-3/2/1-3", D(((List<object>)dataControlScript.ranking["rank"])[0])["point"] + "/" + leagueControlScript.rankingCheckFlag
				+ "/" + Q(host, "getLeagueResult.php", "league_id") + "-" + Q(host, "getLeagueResult.php", "league_number") + "/" + D(dataControlScript.leagueDetail[2])["user_goal_count"]
				+ "/" + Q(host, "league/getLeagueHighlight", "league_id") + "-" + Q(host, "league/getLeagueHighlight", "league_number"));
			highlightControlScript highlight = host.Get<highlightControlScript>();
			Until(() => eventDriverScript.currentIndex == 4, 60f);
			Transform info = highlight.matchHighlightPanel.Find("matchHighlightPrefab/frontCamPanel/centerPanel/info");
			// The card's enemy name reaches the highlight, played as type 2.
			Assert.Equal("Tigers/Rivals/2", Text(info.Find("team1NameLabel")) + "/" + Text(info.Find("team2NameLabel")) + "/" + highlightEventScript.highlightType);
			Send(host, "onSkipButton", Button("skip"));
			Until(() => BackHandler(highlight) != "", 10f);
			Assert.Equal("onLeagueHighlightBackButton", BackHandler(highlight));
			// Hidden first, so the back handler must open the league top itself.
			ui.leagueTopPanel.gameObject.SetActive(false);
			Send(host, "onLeagueHighlightBackButton", Button("back"));
			Until(() => ui.leagueTopPanel.gameObject.activeSelf, 5f);
			Engine.Run(1f);
			// Coming back clears rankingCheckFlag, set by the ranking load above.
			Assert.False(leagueControlScript.rankingCheckFlag);
			// The back path fetches the players once.
			Assert.Single(host.Requests("player/getPlayer"));

			// A highlight without its teams' data is refused.
			Answer(host, "league/getLeagueHighlight", "{\"league_id\":\"1\"}");
			Call(host, "league/getLeagueHighlight", "onLeagueCardButton", LeagueCard("highlightButton"));
			// The refusal shows as result -10.
			Assert.Equal(-10, dataControlScript.result);
			NoErrors(LeagueWindow);
		}
	}

	/// <summary>
	/// The first direct child with that name, or null, so Until can poll for a card before it
	/// exists.
	/// </summary>
	static Transform Child(Transform parent, string name) { return parent.Cast<Transform>().FirstOrDefault(c => c.name == name); }

	[Fact]
	public void ScheduleChecksPlaceTheClockInTheCupMatchesAndTheCalendarsShowTheWeek()
	{
		using (GameHost host = Start("match-cup"))
		{
			dataControlScript data = host.Get<dataControlScript>();
			scheduleControlScript schedule = host.Get<scheduleControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			// Cup B's CP and CT schedules, each awaited through its time field.
			data.StartCoroutine(data.sendCupMatchScheduleRequest("B"));
			Until(() => dataControlScript.CPScheduleTime != null, 3f);
			data.StartCoroutine(data.sendCupMatchFinalScheduleRequest("B"));
			Until(() => dataControlScript.CTScheduleTime != null, 3f);
			// 12:00: the 11:50 matches run until 12:20; the next CP match is at 14:00.
			Assert.True(schedule.checkDuringCP() / 10 == 120 && schedule.checkDuringCT() / 10 == 120 && schedule.getCPNextMatchTime() / 10 == 720);
			// Row 1, the 11:50 match, is running and row 0 is not.
			Assert.True(schedule.checkDuringCPIndex(1) && !schedule.checkDuringCPIndex(0));
			// Row 1's status is 1, row 0's 0, and no ranking wait is pending (-1).
			Assert.Equal(new[] { 1, 0, 1, 0, -1 }, new[] { schedule.getCPSCheduleCurrentIndex(), schedule.getCPCurrentListIndex(),
				schedule.getCPCurrentStatus(1), schedule.getCPCurrentStatus(0), schedule.checkCPRankingReplaceTime() });
			// The CP top opens: its bar stands 10 of the 130 minutes into its second stretch (378 + 286 px).
			Transform bar = ui.userMatchPanel.Find("cupMatchPanel/CPTopPanel/CPProgressBar");
			bar.parent.gameObject.SetActive(true);
			Engine.Run(0.5f);
			// 378 px plus 10/130 of 286 px is 378 + 22 = 400 px, within the range's frame of
			// drift.
			Assert.InRange(bar.Find("Foreground").localScale.x, 399f, 402f);

			// The calendars: the WT's shows the Sunday of the game's week; the league's, today's
			// week from the device clock.
			Transform wt = ui.leaguePanel.Find("WTTopPanel/WTCalendar");
			wt.GetComponent<wtCalendarScript>().getCalendar(host.GameController);
			Engine.Run(0.1f);
			string sunday = new DateTime(2024, 3, 31).ToShortDateString();
			// Characters 0, 1, 3 and 4 of the Sunday's short date string, in the current culture's
			// format, fill the WT calendar's first four blocks.
			Assert.Equal("" + sunday[0] + sunday[1] + sunday[3] + sunday[4], string.Concat(Enumerable.Range(0, 4).Select(i => Text(wt.Find("b" + i + "/cBlock2" + i)))));
			Transform league = ui.leagueTopPanel.Find("leagueCalendar");
			calendarScript calendar = league.GetComponent<calendarScript>();
			// The date-ready flag is cleared so getDateForTwoWeeks fills the league calendar anew.
			host.Get<leagueControlScript>().changeLeagueDateReadyToFalse();
			host.Get<leagueControlScript>().getDateForTwoWeeks();
			// The league top opens.
			ui.leagueTopPanel.gameObject.SetActive(true);
			Engine.Run(0.1f);
			// The league calendar's first day is yesterday, or today when today is a Sunday.
			string yesterday = DateTime.Now.AddDays(DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 0 : -1).ToShortDateString();
			Assert.Equal(yesterday + "/  " + yesterday[3], calendar.calendarBase[0] + "/" + string.Concat(new[] { 0, 1, 2 }.Select(k => Text(league.Find("b2/cBlock" + k + "2")))));

			// 12:25: ranking time of the 11:50 match; 13:30: the list moves on to the 14:00 row;
			// 21:00: no match is left today.
			Clock(host, 44700);
			Assert.Equal(new[] { 2, -1 }, new[] { schedule.getCPCurrentStatus(1), schedule.checkDuringCP() });
			// The ranking replace time is near 300 s; the range allows for frames run.
			Assert.InRange(schedule.checkCPRankingReplaceTime(), 290, 301);
			// 48600 is 13:30:00, when the list's current row moves to 1, the 14:00 match.
			Clock(host, 48600);
			Assert.Equal(1, schedule.getCPCurrentListIndex());
			// 75600 is 21:00:00; -2 means no match is left today.
			Clock(host, 75600);
			Assert.Equal(-2, schedule.getCPNextMatchTime());
			NoErrors();
		}
	}

	[Fact]
	public void CupTopShowsEachCupByEntryAndDatesAndEntryAndCancelToggleItsCard()
	{
		using (GameHost host = Start("match-cup"))
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Transform grid = ui.userMatchPanel.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid");
			Send(host, "onCupMatchButton", Button("cupMatchButton"));
			// 3_C is the last card filled; the half second after lets the rest settle.
			Until(() => Child(grid, "3_C") != null, 5f);
			Engine.Run(0.5f);
			// A: entry open; B: entered and in its group stage; C: entry closed without the user.
			Assert.Equal("0_B,1_A,3_C", string.Join(",", grid.Cast<Transform>().Select(c => c.name).OrderBy(n => n)));
			Transform a = Child(grid, "1_A").Find("animPanel"), b = Child(grid, "0_B").Find("animPanel"), c = Child(grid, "3_C").Find("animPanel");
			Assert.Equal("A Cup/Gold/ribbon_ongoing", Text(a.Find("titlePanel/label")) + "/" + Text(a.Find("descPanel/prizes/label")) + "/" + Sprite(b.Find("titlePanel/libon")));
			Assert.True(!b.Find("titlePanel/entryButton").gameObject.activeSelf && b.Find("titlePanel/cupMatchDetailButton").gameObject.activeSelf);
			// C shows no ribbon and its entry button has no handler; the cup mode is still 0.
			Assert.True(!c.Find("titlePanel/libon").gameObject.activeSelf && Handler(c.Find("titlePanel/entryButton")) == "" && host.Get<matchControlScript>().cupMatchMode == 0);

			GameObject entry = a.Find("titlePanel/entryButton").gameObject;
			// The entry asks for cup A; its ribbon turns to matching and the button's handler to
			// the cancel step.
			Call(host, "cup/entry", "onCupMatchEntry", entry);
			Assert.Equal("A", Q(host, "cup/entry", "cup_id"));
			Assert.Equal("ribbon_matching/onCupMatchEntryCancelInit", Sprite(a.Find("titlePanel/libon")) + "/" + Handler(entry.transform));
			// The cancel is two steps: init opens the confirmation, then OK sends cup/cancel.
			Send(host, "onCupMatchEntryCancelInit", entry);
			Engine.Run(1f);
			Call(host, "cup/cancel", "onCupMatchEntryCancel", Button("ok"));
			// A cancel brings back the accepting ribbon and the entry handler.
			Assert.Equal("ribbon_accepting/onCupMatchEntry", Sprite(a.Find("titlePanel/libon")) + "/" + Handler(entry.transform));

			// B's entry has closed: its cancel is refused on the device.
			ui.popUpInfo.gameObject.SetActive(false);
			Send(host, "onCupMatchEntryCancelInit", b.Find("titlePanel/entryButton").gameObject);
			Engine.Run(1f);
			// The pop-up shows and cup/cancel still has its single request from A.
			Assert.True(ui.popUpInfo.gameObject.activeSelf && host.Requests("cup/cancel").Count == 1);
			NoErrors();
		}
	}

	// The cards are reused: A shows its cancel button after the entry, and when the server's list
	// no longer holds A's entry (it lists B's alone), the refill gives A its entry button back.
	[Fact]
	public void ACupCardThatShowedAnEntryOffersTheEntryAgainWhenTheRefilledListNoLongerHoldsIt()
	{
		using (GameHost host = Start("match-cup"))
		{
			Transform grid = host.Get<UIControlScript>().userMatchPanel.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid");
			Send(host, "onCupMatchButton", Button("cupMatchButton"));
			Until(() => Child(grid, "3_C") != null, 5f);
			Engine.Run(0.5f);
			Transform a = Child(grid, "1_A").Find("animPanel");
			Call(host, "cup/entry", "onCupMatchEntry", a.Find("titlePanel/entryButton").gameObject);
			Assert.Equal("ribbon_matching/onCupMatchEntryCancelInit", Sprite(a.Find("titlePanel/libon")) + "/" + Handler(a.Find("titlePanel/entryButton")));

			// Reopening the cup top sends cup/top and refills the same cards.
			Call(host, "cup/top", "onCupMatchButton", Button("cupMatchButton"));
			// Card A, reused, has its accepting ribbon and entry handler back.
			Assert.Equal("ribbon_accepting/onCupMatchEntry", Sprite(a.Find("titlePanel/libon")) + "/" + Handler(a.Find("titlePanel/entryButton")));
			NoErrors();
		}
	}

	// B's detail button opens its group stage through the start's word table: word 907
	// cuts "B" out of "B Cup", the CP panels load and B's schedule is asked for.
	[Fact]
	public void ACupInItsGroupStageOpensTheCPTopThroughTheStartsWords()
	{
		using (GameHost host = Start("match-cup"))
		{
			// Clearing isLoaded makes loadLocalizeCSV load the word table again.
			languageControlScript.isLoaded = false;
			GameObject.Find("languageController").GetComponent<languageControlScript>().loadLocalizeCSV();
			Transform grid = host.Get<UIControlScript>().userMatchPanel.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid");
			Send(host, "onCupMatchButton", Button("cupMatchButton"));
			Until(() => Child(grid, "0_B") != null, 5f);
			GameObject detail = Child(grid, "0_B").Find("animPanel/titlePanel/cupMatchDetailButton").gameObject;
			Call(host, "cupLeague/getSchedule", "CupMatchButton", detail);
			matchControlScript match = host.Get<matchControlScript>();
			// The cup's id and name both read "B", and the cup mode stays 0.
			Assert.Equal("B/B/0", dataControlScript.currentCup_id + "/" + dataControlScript.currentCup_Name + "/" + match.cupMatchMode);
			Assert.Equal("B", Q(host, "cupLeague/getSchedule", "cup_id"));
			// The detail button's first openUI slot is set to the CP top panel.
			Assert.Same(host.Get<UIControlScript>().userMatchPanel.Find("cupMatchPanel/CPTopPanel").gameObject, detail.GetComponent<transitionButtonScript>().openUI[0]);
			NoErrors();
		}
	}

	// A group stage of fewer than 32 teams: group 1 has two, group 2 one, the others none.
	[Fact]
	public void TheCPRankingOrdersEachGroupByRankThoughAGroupHasFewerThanFourTeams()
	{
		using (GameHost host = Start("match-cup"))
		{
			// Three ranking rows: the user's is listed second though ranked 1 in group 1, u3 ranks
			// 2 there, and u5 is alone in group 2.
			Answer(host, "cupLeague/getRanking", "{\"league_rank\":[{\"group_id\":\"1\",\"user_id\":\"u3\",\"group_ranking\":\"2\"},{\"group_id\":\"1\",\"user_id\":\"" + dataControlScript.userID + "\",\"group_ranking\":\"1\"},{\"group_id\":\"2\",\"user_id\":\"u5\",\"group_ranking\":\"1\"}]}");
			dataControlScript data = host.Get<dataControlScript>();
			data.StartCoroutine(data.sendGetCPRanking("B"));
			// Group "8" existing shows every group up to 8 gets a list, empty ones included.
			Until(() => dataControlScript.CPRanking.ContainsKey("8"), 3f);
			Func<string, string> users = g => string.Join(",", ((List<object>)dataControlScript.CPRanking[g]).Select(r => D(r)["user_id"]));
			// Group 1 ordered by rank puts the user before u3, group 8 is empty, and the user's
			// group is 1.
			Assert.Equal(dataControlScript.userID + ",u3|u5||1", users("1") + "|" + users("2") + "|" + users("8") + "|" + dataControlScript.CPMyGroup);
			NoErrors();
		}
	}

	[Fact]
	public void CupFinalHighlightPlaysOnceItsResultIsInAndTheCeremonyShowsTheTopTeams()
	{
		using (GameHost host = Start("match-cup"))
		{
			dataControlScript data = host.Get<dataControlScript>();
			matchControlScript match = host.Get<matchControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			data.StartCoroutine(data.sendCupMatchFinalScheduleRequest("B"));
			Until(() => dataControlScript.CTSchedule != null, 3f);
			// The current cup and final mode are set by hand, not through the cup top.
			dataControlScript.currentCup_id = "B";
			match.cupMatchMode = 1;
			GameObject watch = Button("watch");
			// intNum 0 picks the final's first match.
			watch.AddComponent<objectInfoScript>().intNum = 0;
			// openUI holds one slot, left null.
			watch.GetComponent<transitionButtonScript>().openUI = new GameObject[1];
			Call(host, "cupLeagueFinal/getHighlight", "onCTResultWatchHighlightButton", watch);
			// The first match is asked as cup_number 1.
			Assert.Equal("1", Q(host, "getCupFinalResult.php", "cup_number"));
			highlightControlScript highlight = host.Get<highlightControlScript>();
			Until(() => BackHandler(highlight) != "", 120f);
			// The final's highlight ends 0-1 with the CT back handler.
			Assert.Equal("onCTMatchHighLightBackButton 0-1", BackHandler(highlight) + " " + Text(highlight.team1PointLabel) + "-" + Text(highlight.team2PointLabel));

			// The result of the second match cannot be had: no highlight.
			Answer(host, "getCupFinalResult.php", "{\"result\":-1}");
			// intNum 1, the second match, whose result is refused.
			watch.GetComponent<objectInfoScript>().intNum = 1;
			ui.popUpInfo.gameObject.SetActive(false);
			Call(host, "getCupFinalResult.php", "onCTResultWatchHighlightButton", watch);
			// The info pop-up shows and no second highlight is asked for.
			Assert.True(ui.popUpInfo.gameObject.activeSelf && host.Requests("cupLeagueFinal/getHighlight").Count == 1);

			Send(host, "CTCeremonyInit", Button("ceremony"));
			Transform ceremony = ui.userMatchPanel.Find("cupMatchPanel/CTCeremonyPanel");
			// Fireworks on mark the ceremony running; it is given up to 30 seconds.
			Until(() => ceremony.Find("CTCeremonyPrefab/3DPanel/fireWorks").gameObject.activeSelf, 30f);
			// The cup list is asked for tournament 4, and the BCTCeremony pref is set to 1.
			Assert.True(Q(host, "getCupList.php", "tournament_id") == "4" && PlayerPrefs.GetInt("BCTCeremony") == 1);
			// The four best by rank, the first on the podium, the quarter-finalists paired.
			Func<string, string> name = path => Text(ceremony.Find(path));
			// Windows 1 to 4 show T1 to T4, the podium shows T1, and window 5_6 pairs T9 with T10.
			Assert.Equal("T1,T2,T3,T4 T1 T9/T10", string.Join(",", Enumerable.Range(1, 4).Select(r => name("rankInfoPanel/infoWindow" + r + "/animPanel/nameLabel")))
				+ " " + name("CTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel/rankText1/teamNamePanel/Label")
				+ " " + name("rankInfoPanel/infoWindow5_6/animPanel/nameLabel1") + "/" + name("rankInfoPanel/infoWindow5_6/animPanel/nameLabel2"));
			NoErrors();
		}
	}

	[Fact]
	public void FriendMatchTopSearchRegisterStartAndDelete()
	{
		using (GameHost host = Start("match-friend"))
		{
			dataControlScript data = host.Get<dataControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			// The user match data must be in before the friend match top opens.
			data.StartCoroutine(data.getUserMatch(false));
			Until(() => dataControlScript.userMatch.ContainsKey("user_match_id"), 3f);
			Transform top = ui.userMatchPanel.Find("friendMatchPanel/friendMatchTopPanel");
			Call(host, "UserMatch/getFriendListCount", "onFrendMatchButton", Button("friendMatchButton"));
			// The top shows 5 as the coloured win count, digits 1 and 30, the user's id MY1 and 4
			// followers.
			Assert.Equal("[5bdeff]5[-]/1/30/MY1/4", string.Join("/", new[] { "folowPanel/winLabel", "folowPanel/leftDigit", "folowPanel/rightDigit", "mainPanel/tabPanel/tab2Panel/MyFriendID/myID", "folowerPanel/folowerCount" }.Select(l => Text(top.Find(l)))));

			// Search: no id and the user's own id are refused without a request; a found team fills
			// the pop-up with a follow button.
			GameObject search = top.Find("mainPanel/tabPanel/tab1Panel/searchID/searchButton").gameObject;
			Transform found = ui.userMatchPanel.Find("userMatchPopUpPanel/userMatchPopUpSearch");
			// An empty id and the user's own MY1 are refused; only LN9 is looked up.
			foreach (string id in new[] { "", "MY1", "LN9" })
			{
				Send(host, "setFrendID", id);
				Send(host, "onFriendSearchButton", search);
				Engine.Run(1f);
			}
			// One lookup went out, and its pop-up's follow button is enabled.
			Assert.True(host.Requests("userMatch/getPlayerMulti").Count == 1 && found.Find("friendPanel/bookMarkButton").GetComponent<UIButtonMessage>().enabled);
			// The request asked for LN9, and the label shows the found team's coloured name.
			Assert.Equal("LN9 [ffb200]Lions[-]", Q(host, "userMatch/getPlayerMulti", "user_match_id") + " " + Text(found.Find("friendPanel/label")));
			Call(host, "UserMatch/addFriend", "onRegisterFriendButton", Button("follow"));
			// The follow sends the found team's user id 9 and os id 2.
			Assert.Equal("9/2", Q(host, "UserMatch/addFriend", "friend_user_id") + "/" + Q(host, "UserMatch/addFriend", "friend_os_id"));

			// A match against the found team: one of the day's three matches.
			Call(host, "UserMatch/executeFriendMatch", "onStartFriendMatch", Button("start"));
			highlightControlScript highlight = host.Get<highlightControlScript>();
			Until(() => BackHandler(highlight) != "", 120f);
			// The match is against user 9, friend_match_cnt is 2, and the friend match back
			// handler shows.
			Assert.Equal("9 2 onFriendMatchHighLightBackButton", Q(host, "UserMatch/executeFriendMatch", "enemy_user_id") + " " + dataControlScript.userMatch["friend_match_cnt"] + " " + BackHandler(highlight));

			// The friend list, and a friend deleted from it.
			Transform grid = ui.userMatchPanel.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid");
			Send(host, "onFriendListButton", Button("list"));
			// Card "7" is the friend whose user id the delete sends.
			Until(() => Child(grid, "7") != null, 3f);
			Transform card = Child(grid, "7");
			Assert.Equal("Owls/Ito", Text(card.Find("animPanel/descPanel/namePanel/name")) + "/" + Text(card.Find("animPanel/display/nameLabel")));
			// The card's rescission button opens the confirmation; the delete button then sends
			// the request.
			Send(host, "onRescissionButton", card.Find("animPanel/rescissionButton").gameObject);
			Engine.Run(1f);
			Call(host, "UserMatch/deleteFriend", "onDeleteFriendButton", Button("delete"));
			// The card is hidden and the friend list emptied.
			Assert.True(Q(host, "UserMatch/deleteFriend", "friend_user_id") == "7" && !card.gameObject.activeSelf && dataControlScript.friendList.Count == 0);
			NoErrors();
		}
	}

	[Fact]
	public void AFriendDeletedAndFollowedAgainShowsInTheListOnItsNextOpening()
	{
		using (GameHost host = Start("match-friend"))
		{
			dataControlScript data = host.Get<dataControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			data.StartCoroutine(data.getUserMatch(false));
			Until(() => dataControlScript.userMatch.ContainsKey("user_match_id"), 3f);
			Transform grid = ui.userMatchPanel.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid");
			Send(host, "onFriendListButton", Button("list"));
			Until(() => Child(grid, "7") != null, 3f);
			Transform card = Child(grid, "7");
			Send(host, "onRescissionButton", card.Find("animPanel/rescissionButton").gameObject);
			Engine.Run(1f);
			Call(host, "UserMatch/deleteFriend", "onDeleteFriendButton", Button("delete"));
			// The follow sends the found team's ids again, as in the test above.
			Call(host, "UserMatch/addFriend", "onRegisterFriendButton", Button("follow"));
			Call(host, "UserMatch/getFriendListCount", "onFriendListButton", Button("list"));
			// On the next opening card "7" is shown again as the same object.
			Assert.True(card.gameObject.activeSelf && Child(grid, "7") == card);
			NoErrors();
		}
	}

	[Fact]
	public void FriendMatchTopOpensWhenTheServerSendsNoMaintenanceDetails()
	{
		// The match-friend-open overlay serves the user match answer without maintenance details.
		using (GameHost host = Start("match-friend", "match-friend-open"))
		{
			dataControlScript data = host.Get<dataControlScript>();
			UIControlScript ui = host.Get<UIControlScript>();
			data.StartCoroutine(data.getUserMatch(false));
			Until(() => dataControlScript.userMatch.ContainsKey("user_match_id"), 3f);
			Transform top = ui.userMatchPanel.Find("friendMatchPanel/friendMatchTopPanel");
			Call(host, "UserMatch/getFriendListCount", "onFrendMatchButton", Button("friendMatchButton"));
			// The caution panel's third label must show this exact line.
			Assert.Equal("・フォローフレンドに試合を挑めるのは1日5回までです。", Text(top.Find("mainPanel/tabPanel/tab1Panel/searchID/cautionPanel/Label3")));
			NoErrors();
		}
	}
}
