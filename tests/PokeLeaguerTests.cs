/*
 * Exercises the friend league end to end through a started GameHost: each test calls Open, which
 * starts the game with the "poke-league" server data and any extra folders, swaps in a copy of the
 * language table in which chosen word ids read as "<id>", and clears the log. The test then drives
 * the scene by sending the handlers' messages with buttons built by Button, and waits on frames
 * with Until. It checks the outcome through compact strings: T joins label texts, S joins sprite
 * names, A gives one digit per object's activeSelf, Q joins a request's query values, and Rules
 * and Rank build on T, S and A. Serve rewrites or deletes a server answer during a test. Dispose
 * gives the kept language table back, and NoErrors fails the test on any logged error that does
 * not come from the highlight playback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// The friend league (pokeLeaguer) run from the start against the test's server data
// (tests/data/poke-*): its top, holding, searching, joining, members, missions, matches and ceremony.
[Collection("engine")]
public class PokeLeaguerTests : IDisposable
{
	/// <summary>
	/// Scene paths under Anchor: PL leads to the league's panels, POP to the popups that the
	/// setting buttons open.
	/// </summary>
	const string PL = "mainPanel/userMatchPanel/pokeLeaguerPanel/", POP = "mainPanel/userMatchPanel/userMatchPopUpPanel/";
	/// <summary>
	/// The language table in place before Open swapped it; it is null when no test has opened a
	/// host since the last Dispose.
	/// </summary>
	static Dictionary<string, object> words;
	/// <summary>
	/// xUnit calls this after each test, so every test starts from the real table. It does nothing
	/// when Open was never reached.
	/// </summary>
	public void Dispose() { if (words != null) languageControlScript.csvDict = words; words = null; }

	// The started game (Boot's scene holds the league's panels and popups, start/PokeLeaguerScene.cs).
	// The words the checks read come back as "<id>" (the table is given back after the test).
	static GameHost Open(params string[] folders)
	{
		// The "poke-league" data always comes first; extra folders such as "poke-mission" are
		// added after it.
		GameHost host = GameHost.Start(new[] { "poke-league" }.Concat(folders).ToArray());
		words = languageControlScript.csvDict;
		// The copy is the one edited below, so the kept table is left as it was. A missing table
		// starts the copy empty.
		languageControlScript.csvDict = new Dictionary<string, object>(words ?? new Dictionary<string, object>());
		// Each listed id now shows as "<id>", so an expected "<1304>3<309>" reads as word 1304,
		// the number 3, then word 309. Ids not listed keep their real text.
		foreach (string w in "1284 1296 1297 1298 1299 1300 1304 309 1305 1148 1448 1189 230 1287 1149 837 839 116 117 253 788".Split(' ')) languageControlScript.csvDict[w] = "<" + w + ">";
		// Clearing here leaves only what the test itself sets off in the log.
		Engine.Log.Clear();
		return host;
	}

	// A button of the scene: the transition it carries opens these panels (paths under Anchor).
	static GameObject Button(string name, params string[] openUI)
	{
		// The transition components carry what the handler opens, and the collider is there
		// because some handlers (endPokeLeaguer) read or turn it off.
		GameObject b = new GameObject(name, typeof(BoxCollider), typeof(transitionInfos), typeof(transitionButtonScript));
		transitionInfos t = b.GetComponent<transitionInfos>();
		t.openUI = openUI;
		// Popups stay blank unless a caller sets openPopUp afterwards, as Choose and the hold test
		// do.
		t.openPopUp = t.closePopUp = "";
		// An empty array, so the script has no panels of its own to open beyond the paths in
		// transitionInfos.
		b.GetComponent<transitionButtonScript>().openUI = new GameObject[0];
		return b;
	}

	/// <summary>
	/// Joins the UILabel text found under each path with commas. A path that is not found makes
	/// Find return null and the test fails with an exception instead of comparing text.
	/// </summary>
	static string T(Transform t, params string[] paths) { return string.Join(",", paths.Select(p => t.Find(p).GetComponent<UILabel>().text)); }
	static string S(Transform t, params string[] paths) { return string.Join(",", paths.Select(p => t.Find(p).GetComponent<UISprite>().spriteName)); }
	static string A(Transform t, params string[] paths) { return A(paths.Select(p => t.Find(p).gameObject).ToArray()); }
	/// <summary>
	/// Uses activeSelf, not activeInHierarchy, so a child counts as shown even when its parent is
	/// hidden. For example, "101" means the first and third are active.
	/// </summary>
	static string A(params GameObject[] g) { return string.Concat(g.Select(o => o.activeSelf ? "1" : "0")); }
	/// <summary>
	/// Reads the i-th recorded request to "FriendLeague/"+path. With keys "user_id
	/// friend_league_id" it gives "1,82". A key the request lacks throws rather than giving an
	/// empty value.
	/// </summary>
	static string Q(GameHost host, string path, string keys, int i = 0) { return string.Join(",", keys.Split(' ').Select(k => host.Requests("FriendLeague/" + path)[i].Query[k])); }
	// The buttons a setting popup lights.
	static string Lit(GameObject pop)
	{
		// The popup's setting script is found by the start of its type name, so one helper serves
		// the cost, power and rarity popups whatever their exact type.
		MonoBehaviour c = pop.GetComponents<MonoBehaviour>().First(m => m.GetType().Name.StartsWith("SettingPopUp"));
		// The public "buttons" field is read by reflection. A button counts as lit when its
		// "window" sprite name ends in "_on".
		return string.Join(",", ((GameObject[])c.GetType().GetField("buttons").GetValue(c)).Where(b => S(b.transform, "window").EndsWith("_on")).Select(b => b.name));
	}
	static string Rules(PokeLeaguerRegulations r)
	{
		// Builds one string from the three rules. For example,
		// "edit_B,edit_Bplus,10<1448>,stand_04<1148>0,3500" gives the power sprites, plus shown
		// and the "none" icon hidden followed by the label, the rarity sprite and label with its
		// "none" label hidden, then cost 350 with its icon hidden. Unset rules give ",,01,1,1".
		return S(r.playerPower.transform, "playerPower", "playerPowerPlus") + "," + A(r.playerPower.transform, "playerPowerPlus", "nottingIcon") + T(r.playerPower.transform, "playerPowerLabel") + ","
			+ S(r.rare.transform, "stand") + T(r.rare.transform, "rareLabel") + A(r.rare.transform, "nottngLabel") + "," + T(r.cost.transform, "costLimit") + A(r.cost.transform, "nottingIcon");
	}
	/// <summary>
	/// Text of the info popup's Label. Tests clear it by hand when they need to see a later
	/// message.
	/// </summary>
	static string InfoPopUp(GameHost host) { return T(host.Get<UIControlScript>().popUpInfo, "Label"); }
	static void Serve(GameHost host, string path, string json)
	{
		// Answers are files under DataFolder/soccer named by path plus ".json", so writing one
		// changes what the next request for that path receives.
		string file = Path.Combine(host.Server.DataFolder, "soccer", path + ".json");
		// A null json removes the file. The match test expects the network error popup after this.
		if (json == null) File.Delete(file); else File.WriteAllText(file, json);
	}
	// No error logged, but those of the match playback (another part's, which the league only starts)
	// that the test's minimal highlight leaves short of its keys.
	static void NoErrors()
	{
		// Any log line holding the frame "at highlightEventScript." is dropped. The message of a
		// failed assertion lists every other error line.
		List<string> e = GameHost.Errors().Where(l => !l.Contains("at highlightEventScript.")).ToList();
		Assert.True(e.Count == 0, string.Join("\n", e));
	}
	// Runs frames until the step has done its part (answers take real time), then its trailing frames.
	static void Until(Func<bool> done, float after = 1f)
	{
		// RunUntil gets a limit of 60, and a false result fails the test, so a step that never
		// finishes cannot hang the run.
		Assert.True(Engine.RunUntil(done, 60f));
		// Callers pass 0 when the state they check lasts only briefly, such as the skip button's
		// handler name, which changes with each stage of the opening.
		Engine.Run(after);
	}

	// Opens a setting popup from the panel's button, picks the value and confirms it: the popup.
	static GameObject Choose(Component panel, string open, string popup, string value)
	{
		GameObject b = Button(open);
		// The popup path is set on the button, not in Button, because it depends on which setting
		// is chosen.
		b.GetComponent<transitionInfos>().openPopUp = POP + popup;
		panel.gameObject.SendMessage(open, b);
		Engine.Run(0.5f);
		// The handler stores the popup it opened in the button's transitionButtonScript; that
		// popup is where the value and OK are sent next.
		GameObject pop = b.GetComponent<transitionButtonScript>().openPopUp;
		// The message name is derived from the panel's one. "onRegurationSettingPlayerCost"
		// becomes "onSettingNumberPlayerCostButton", and the value travels as the name of a fresh
		// GameObject, so "3" is sent as an object named "3".
		pop.SendMessage(open.Replace("onRegurationSetting", "onSettingNumber") + "Button", new GameObject(value));
		// OK must follow the number button; the value is applied to the panel on confirming, and
		// Engine.Run gives it time to show.
		pop.SendMessage("onSettingButtonOK", Button("okButton"));
		Engine.Run(0.5f);
		return pop;
	}

	// The league top, opened from its button: the top panel.
	static Transform Top(GameHost host)
	{
		UIControlScript ui = host.Get<UIControlScript>();
		// Sent to the game controller, as the real league button would, with a transition to the
		// top panel.
		host.GameController.SendMessage("onPokeLeaguerButton", Button("pokeLeaguerButton", PL + "pokeLeaguerTopPanel"));
		// Waits until a child named pokeLeaguerTopPanel has a PokeLeaguerTop. The name alone is
		// not enough, because the panel may exist before its script is in place.
		Until(() => ui.pokeLeaguerPanel.Cast<Transform>().Any(t => t.name == "pokeLeaguerTopPanel" && t.GetComponents<PokeLeaguerTop>().Length > 0));
		return ui.pokeLeaguerPanel.Find("pokeLeaguerTopPanel");
	}
	static pokeLeaguerSearchPanel Search(UIControlScript ui) { return ui.pokeLeaguerPanel.Find("pokeLeaguerSearchPanel").GetComponent<pokeLeaguerSearchPanel>(); }
	// A past league's match popup, opened from its card: the card, the popup and the opening panel.
	static pokeLeaguerOpControl Opening(GameHost host, out PokeLeaguerCard old, out Transform popUp)
	{
		// The past league's card. Its results button is the one that starts the opening.
		old = Top(host).Find("oldPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>();
		transitionButtonScript result = old.pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").GetComponent<transitionButtonScript>();
		// The button is passed so the handler can set the popup it opens on that button's
		// transitionButtonScript.
		old.gameObject.SendMessage("pokeLeaguerOpeningStart", result.gameObject);
		// Only the start of the name is checked, because the name ends with the team count, as in
		// "pokeLeaguerPopUpStartCheck4".
		Until(() => result.openPopUp.name.StartsWith("pokeLeaguerPopUpStartCheck"));
		popUp = result.openPopUp.transform;
		pokeLeaguerOpControl op = host.Get<UIControlScript>().pokeLeaguerPanel.Find("pokeLeaguerOpening").GetComponent<pokeLeaguerOpControl>();
		return op;
	}
	static Player4Graph Graph(UIControlScript ui)
	{
		return ui.pokeLeaguerPanel.Find("pokeLeaguer4Graph").GetComponent<Player4Graph>();
	}
	/// <summary>
	/// Sprite names of the given mark cells with "pokeriga_result_" cut off, so "1_2 2_1" can read
	/// "maru,batsu".
	/// </summary>
	static string Marks(Player4Graph graph, string cells) { return S(graph.marksPanel.transform, cells.Split(' ')).Replace("pokeriga_result_", ""); }
	static string Rank(Player4Graph graph, int rank)
	{
		// Six labels of the ranking card named by its rank under the grid: rank number, team name,
		// then the four number labels in the order listed.
		return T(graph.animPanel2.transform.Find("rankingCenterCardPanel/grid/" + rank), "commonPanel/rankNumLabel", "commonPanel/teamNameLabel", "rankingPartsPrefab/tokutenNumLabel",
			"rankingPartsPrefab/kachiNumLabel", "rankingPartsPrefab/tokushituNumNumLabel", "rankingPartsPrefab/shittenNumLabel");
	}

	/// <summary>
	/// The top shows one request for the user's league, the limit label, the hosted league's card
	/// with its password and rules, and the past league's card.
	/// </summary>
	[Fact]
	public void TheLeagueButtonOpensTheTopWithTheHostedAndThePastLeague()
	{
		using (GameHost host = Open())
		{
			Transform top = Top(host);
			Assert.Single(host.Requests("FriendLeague/getUserFriendLeague"));
			// "00011": the buttons, banner and empty past-card panel are hidden, and both cards
			// are shown.
			Assert.Equal("<1304>3<309>|00011", T(top, "buttonsPanel/animPanel/limitPanel/label") + "|" + A(top, "buttonsPanel", "bannerPanel", "oldNoneCardPanel", "oldPokeLeaguerCardPanel", "newPokeLeaguerCardPanel"));
			PokeLeaguerCard now = top.Find("newPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>(), old = top.Find("oldPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>();
			Assert.True(now.isHost && now.isUpperPanel);
			// The hosted league's password makes its card taller: the panels below move down.
			Assert.Equal("Kanto<1298>,<1299>Reds,pw42|10|-120", now.leagueName.text + "," + T(now.transform, "animPanel/hostName", "animPanel/passWord/Label") + "|" + A(now.transform, "animPanel/windowWithPass", "animPanel/window") + "|" + top.Find("oldPokeLeaguerCardPanel").localPosition.y);
			Transform buttons = now.pokeLeaguerCardButtons.transform;
			// "101": the accepting button and its label are shown and the results button is
			// hidden. The date label is built from words around the numbers 04, 03 and 18:30.
			Assert.Equal("101|<1300>04<230>03<1287>18:30<1149>", A(buttons, "acceptingButton", "resultAnnounceButton", "acceptingButton/buttonLabel") + "|" + T(buttons, "acceptingButton/descLabel"));
			// Denominator 2 and numerator 6, then the rules string in the form Rules builds.
			Assert.Equal("2,6|edit_B,edit_Bplus,10<1448>,stand_04<1148>0,3500", T(now.regulations.numberOfParticipants.transform, "participantsDenominator", "participantsNumerator") + "|" + Rules(now.regulations));
			// The past league, its results announced: its unset rules show "none".
			Assert.Equal("60|03<230>08<1287>21:15|,,01,1,1", old.pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").GetComponent<pokeLeaguerDatas>().pokeLeaguerID + "|" + T(old.pokeLeaguerCardButtons.transform, "resultAnnounceButton/descLabel") + "|" + Rules(old.regulations));
			NoErrors();
		}
	}

	/// <summary>
	/// The same card labels as in the first test must come out under a culture that writes the day
	/// before the month.
	/// </summary>
	[Fact]
	public void TheCardsShowTheirDatesAlikeOnADeviceWhoseDatesPutTheDayFirst()
	{
		System.Globalization.CultureInfo kept = System.Globalization.CultureInfo.CurrentCulture;
		// en-GB orders dates day first, so any parsing or formatting that follows the current
		// culture would change the labels.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
		try
		{
			using (GameHost host = Open())
			{
				Transform top = Top(host);
				PokeLeaguerCard now = top.Find("newPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>(), old = top.Find("oldPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>();
				// Expected strings are the same as in the first test, which ran under the default
				// culture.
				Assert.Equal("<1300>04<230>03<1287>18:30<1149>|03<230>08<1287>21:15", T(now.pokeLeaguerCardButtons.transform, "acceptingButton/descLabel") + "|" + T(old.pokeLeaguerCardButtons.transform, "resultAnnounceButton/descLabel"));
				NoErrors();
			}
		}
		finally { System.Globalization.CultureInfo.CurrentCulture = kept; }
	}

	/// <summary>
	/// Holding needs a name; with one, the player count, invitation and three rules chosen in
	/// popups are sent to createFriendLeague.
	/// </summary>
	[Fact]
	public void HoldingALeagueSendsTheNameAndTheRegulationsChosenInThePopups()
	{
		using (GameHost host = Open())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Transform top = Top(host);
			top.GetComponent<PokeLeaguerTopButtons>();
			top.gameObject.SendMessage("onHoldButton", Button("holdButton", PL + "pokeLeaguerHoldSettingPanel"));
			Engine.Run(1f);
			pokeLeaguerHoldSettingPanel hold = ui.pokeLeaguerPanel.Find("pokeLeaguerHoldSettingPanel").GetComponent<pokeLeaguerHoldSettingPanel>();
			Transform sel = hold.transform.Find("regulationSettingPanel/animPanel/selectPanel");
			// Before any choice: the name field shows word 1189, all three "none" markers show,
			// the 4-player button is lit and the password is off.
			Assert.Equal("<1189>|11111", T(hold.transform, "holdNameSettingPanel/animPanel/userIDInput/Label") + "|" + A(sel, "ragulationCostNotting", "ragulationPlayerPowerNotting", "ragulationRareNotting") + A(hold.player4Button.transform, "active") + A(hold.offPass.transform, "active"));
			GameObject check = Button("holdCheckButton");
			// The check button opens the hold-check popup only when the panel lets it.
			check.GetComponent<transitionInfos>().openPopUp = POP + "pokeLeaguerPopUpHoldCheck";
			// No name yet: told so, nothing to confirm.
			hold.gameObject.SendMessage("onHoldCheckButton", check);
			Engine.Run(0.5f);
			Assert.Equal("<1297>", InfoPopUp(host));
			// No popup was opened, so the button's openPopUp is still null.
			Assert.Null(check.GetComponent<transitionButtonScript>().openPopUp);

			hold.setHoldNameInput("Sinnoh");
			// As in Choose, the choice is the name of the object sent: six players, then
			// invitation "on".
			hold.gameObject.SendMessage("onSettingPlayerNumButton", new GameObject("6"));
			hold.gameObject.SendMessage("onSettingInvitePassButton", new GameObject("on"));
			GameObject cost = Choose(hold, "onRegurationSettingPlayerCost", "userMatchPopUpSetPLCostLimit", "3");
			GameObject power = Choose(hold, "onRegurationSettingPlayerPower", "userMatchPopUpSetPLPlayerPowerLimit", "5");
			Choose(hold, "onRegurationSettingPlayerRare", "userMatchPopUpSetPLPlayerRareLimit", "8");
			// The cost popup lights its button by place, the power popup by name.
			Assert.Equal("3|5|110", Lit(cost) + "|" + Lit(power) + "|" + A(hold.player6Button.transform, "active") + A(hold.onPass.transform, "active") + A(hold.player4Button.transform, "active"));
			// Picking "3" for cost shows 370, which is the cost the request later sends. Power "5"
			// shows the edit_B and edit_Bplus sprites.
			Assert.Equal("370,<1148>|edit_B,edit_Bplus,stand_05", T(sel, "ragulationCost/Cost", "ragulationRare/label") + "|" + S(sel, "ragulationPlayerPower/playerPower", "ragulationPlayerPower/playerPowerPlus", "ragulationRare/stand"));

			hold.gameObject.SendMessage("onHoldCheckButton", check);
			Engine.Run(0.5f);
			Transform confirm = check.GetComponent<transitionButtonScript>().openPopUp.transform;
			Assert.Equal("Sinnoh<1296>", T(confirm, "Label"));
			// The confirm popup's OK button targets the hold panel, so the panel's onHoldButton
			// receives it.
			Assert.Same(hold.gameObject, confirm.Find("okButton").GetComponent<UIButtonMessage>().target);
			hold.gameObject.SendMessage("onHoldButton", Button("okButton", PL + "pokeLeaguerTopPanel"));
			// The static flag is set once the hold request has been answered.
			Until(() => dataControlScript.friendCupHoldFlg);
			// The rarity and power values sent are the picked numbers 8 and 5, and invitation is
			// True because "on" was chosen.
			Assert.Equal("Sinnoh,6,370,8,5,True", Q(host, "createFriendLeague", "league_name max_num cost rare player_power invitation"));
			NoErrors();
		}
	}

	/// <summary>
	/// The first search asks with blank filters and fills pages of cards; a filtered search that
	/// finds nothing clears them, and joining from the popup sends the league id.
	/// </summary>
	[Fact]
	public void SearchingListsTheLeaguesThreeToAPageThenJoiningOneSendsItsId()
	{
		using (GameHost host = Open())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Transform top = Top(host);
			pokeLeaguerSearchPanel search = Search(ui);
			top.GetComponent<PokeLeaguerTopButtons>();
			top.gameObject.SendMessage("onParticipationButton", Button("participationButton", PL + "pokeLeaguerSearchPanel"));
			// The first searched card slot is filled once the list answer has been applied.
			Until(() => search.searchedPanels[0] != null);
			const string keys = "league_name max_num cost rare player_power password";
			// The first list request carries blank name and password and zero limits.
			Assert.Equal(",,0,0,0,", Q(host, "getFriendLeagueList", keys));
			// Two page objects "000" and "001", four of the first six card slots shown, two pager
			// lights on, the no-match panel hidden, and the pager moved to x 135.
			Assert.Equal("000,001|111100|1100|135", string.Join(",", search.listPanel.transform.Find("grid").Cast<Transform>().Select(t => t.name)) + "|" + A(search.searchedPanels.Take(6).ToArray())
				+ "|" + A(search.pagerLightPanel.transform, "pager0", "pager1", "pager2") + A(search.noMatchPanel) + "|" + search.pagerLightPanel.transform.localPosition.x);
			PokeLeaguerCard unova = search.searchedPanels[1].GetComponent<PokeLeaguerCard>();
			Transform accept = unova.transform.Find("animPanel/entryButtonsPanel/acceptingButton");
			// The card's accept button carries league id 82 and sends onParticipatingButton.
			Assert.Equal("Unova<1298>|82|onParticipatingButton", unova.leagueName.text + "|" + accept.GetComponent<pokeLeaguerDatas>().pokeLeaguerID + "|" + accept.GetComponent<UIButtonMessage>().functionName);
			Assert.Equal("edit_A,edit_Aplus,10<1148>,stand_03<1448>0,4100", Rules(unova.regulations));

			search.gameObject.SendMessage("onParticipatingButton", accept.gameObject);
			Engine.Run(1f);
			pokeLeaguerParticipatingPopUp popUp = accept.GetComponent<transitionButtonScript>().openPopUp.GetComponent<pokeLeaguerParticipatingPopUp>();
			Transform sel = popUp.transform.Find("regulationSettingPanel/animPanel/selectPanel");
			// The join popup repeats the league's settings: six players, invitation on, power A
			// and A+, rarity 03 and cost 410.
			Assert.Equal("Unova<1298>|11|edit_A,edit_Aplus,stand_03|<1148>,410", popUp.holdName.GetComponent<UILabel>().text + "|" + A(popUp.participatingNum.transform, "animPanel/selectPanel/6/active") + A(popUp.inviteSetting.transform, "animPanel/selectPanel/on/active")
				+ "|" + S(sel, "ragulationPlayerPower/playerPower", "ragulationPlayerPower/playerPowerPlus", "ragulationRare/stand") + "|" + T(sel, "ragulationPlayerPower/label", "ragulationCost/Cost"));
			// While the popup is open, a search for a name or password, six players, cost 390, power A+, rarity 3: none found.
			search.inputHoldNameOrPss("sec");
			// Two presses of the participate button; the next request carries max_num 6.
			search.onParticipateButton(null);
			search.onParticipateButton(null);
			Choose(search, "onRegurationSettingPlayerCost", "userMatchPopUpSearchPLCostLimit", "4");
			Choose(search, "onRegurationSettingPlayerPower", "userMatchPopUpSearchPLPlayerPowerLimit", "7");
			Choose(search, "onRegurationSettingPlayerRare", "userMatchPopUpSearchPLPlayerRareLimit", "3");
			// An empty list answer, so the search that follows finds nothing.
			Serve(host, "FriendLeague/getFriendLeagueList", "[]");
			search.gameObject.SendMessage("onSearchButton", Button("searchButton"));
			Until(() => search.noMatchPanel.activeSelf);
			// The second list request uses "sec" for both league_name and password, since one
			// field searches either.
			Assert.Equal("sec,6,390,3,7,sec|pokeriga_6_button_on", Q(host, "getFriendLeagueList", keys, 1) + "|" + S(search.participateButton.transform, "active"));
			Assert.Empty(search.listPanel.transform.Find("grid").Cast<Transform>());
			// Every card slot is cleared and the first pager light is off, so no card from the
			// first search remains.
			Assert.True(search.searchedPanels.All(p => p == null) && A(search.pagerLightPanel.transform, "pager0") == "0");
			GameObject member = ui.pokeLeaguerPanel.Find("pokeLeaguerMemberPanel").gameObject;
			// Hidden first so that the wait below can tell when joining opens it.
			member.SetActive(false);
			popUp.gameObject.SendMessage("onParticipating", Button("joinButton", PL + "pokeLeaguerMemberPanel"));
			Until(() => member.activeSelf);
			// Sent as user 1 and the league id 82 carried by the card's accept button.
			Assert.Equal("1,82", Q(host, "joiningFriendLeague", "user_id friend_league_id"));
			NoErrors();
		}
	}

	/// <summary>
	/// The hosted league's member list shows each member's wins and cup icons, with the unused
	/// profile slots hidden.
	/// </summary>
	[Fact]
	public void TheMemberListShowsEachTeamWithItsCupsAndHidesTheEmptySlots()
	{
		using (GameHost host = Open())
		{
			PokeLeaguerCard card = Top(host).Find("newPokeLeaguerCardPanel").GetComponent<PokeLeaguerCard>();
			pokeLeaguerMemberPanel members = host.Get<UIControlScript>().pokeLeaguerPanel.Find("pokeLeaguerMemberPanel").GetComponent<pokeLeaguerMemberPanel>();
			card.gameObject.SendMessage("onCheckMemberButton", Button("memberButton", PL + "pokeLeaguerMemberPanel"));
			// The third profile being hidden marks the list as filled, since only two members come
			// back.
			Until(() => !members.memberProfs[2].activeSelf);
			// The member list is asked for with the hosted league's id 70.
			Assert.Equal("70", Q(host, "getFriendLeagueMemberList", "friend_league_id"));
			Transform reds = members.memberProfs[0].transform, blues = members.memberProfs[1].transform;
			Assert.Equal("Reds,5,1,2,Aki", T(reds, "animPanel/InfoPanel/leagueLabel1", "animPanel/InfoPanel/kachiLabel", "animPanel/InfoPanel/wakeLabel", "animPanel/InfoPanel/makeLabel", "animPanel/playerListCardPrefab/labelLeaderName"));
			// 67 league wins: one 50, one 10, one 5 and two 1 cups; 3 tournament wins, 10 for the other team.
			Func<Transform, string, string> cups = (m, p) => string.Join(",", m.Find("animPanel/InfoPanel/cupPanel/" + p).Cast<Transform>().Select(c => c.name.Replace("cup_", "").Replace("_icon", "") + "@" + c.localPosition.x));
			// Cup icons are placed 36 apart from x 0, the largest first.
			Assert.Equal("50@0,10@36,05@72,01@108,01@144|01@0,01@36,01@72", cups(reds, "leagueCupPanel") + "|" + cups(reds, "worldCupPanel"));
			// Blues have no league cups, one 10 tournament cup, and an empty leader name.
			Assert.Equal("|10@0|", cups(blues, "leagueCupPanel") + "|" + cups(blues, "worldCupPanel") + "|" + T(blues, "animPanel/playerListCardPrefab/labelLeaderName"));
			// Two of the six profile slots are shown.
			Assert.Equal("110000", A(members.memberProfs));
			Assert.False(members.transform.Find("list").GetComponent<UIDraggablePanel>().enabled);
			NoErrors();
		}
	}

	/// <summary>
	/// With mission data and no league of one's own, the banner fills the campaign list, and each
	/// mission row's event button opens hold or search with that row's settings.
	/// </summary>
	[Fact]
	public void TheMissionBannerListsTheMissionsAndTheirEventButtonsOpenTheLeagueWithTheirRules()
	{
		using (GameHost host = Open("poke-mission"))
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Transform top = Top(host);
			// No league of one's own: the buttons, the banner, and no past card (its results not announced yet).
			Assert.Equal("11100|41", A(top, "buttonsPanel", "bannerPanel", "oldNoneCardPanel", "oldPokeLeaguerCardPanel", "newPokeLeaguerCardPanel") + "|" + top.Find("bannerPanel").localPosition.y);
			pokeLeaguerSearchPanel search = Search(ui);
			host.GameController.SendMessage("onPokeLeaguerCampaignBanner", Button("banner"));
			// The campaign data is in once it holds a "terms" key.
			Until(() => dataControlScript.pokeleaguerCampaign.ContainsKey("terms"));
			Transform grid = ui.pokeLeaguerPanel.Find("pokeligaCampaignEventPanel/draggablePanel/grid");
			// Titles of rows 03 and 04, the period line of row 02 with its colour code, and the
			// scaled height of row 05's back.
			Assert.Equal("Spring,Missions,[ffc600]03<230>05<1287>18:30 ~ 04<230>10<1287>09:00|160", T(grid, "03/titlePanel/label", "04/titlePanel/label", "02/animPanel/days2Label") + "|" + grid.Find("05/animPanel/back").localScale.y);
			Transform clear = grid.Find("04/todaysItemPanel/itemCardPreafab/animPanel/descPanel2");
			// Both items of the cleared row are shown, the first stamped as got, with a count of
			// 2.
			Assert.Equal("101|One_Reset_Item|[ffc600]2", A(clear, "item1", "item2", "item1/GetStamp") + "|" + S(clear, "item1/item") + "|" + T(clear, "item1/count"));
			Transform first = grid.Find("03/itemListPanel/grid/0000/animPanel"), second = grid.Find("03/itemListPanel/grid/0001/animPanel");
			Assert.Equal("[ffc600]1,Hold a league,Doi,Keeper,Saves|10101", T(first, "MissionNUM", "MissionDesc", "descPanel1/name", "descPanel1/title", "descPanel1/desc") + "|" + A(first, "descPanel1", "descPanel2", "CountPanel2", "CountPanel1", "descPanel1/GetStamp"));
			Assert.Equal("[ffc600]2,Join one,[ffc600]3,FC Blue|100", T(second, "MissionNUM", "MissionDesc", "CountPanel1/Count3", "descPanel2/item2/fc_name") + "|" + A(second, "descPanel2/item2", "descPanel2/item2/name", "descPanel2/item2/GetStamp"));
			PokeLigaEventButton hold = first.Find("descPanel1/buttonsPanel").GetComponent<PokeLigaEventButton>(), join = second.Find("descPanel2/buttonsPanel").GetComponent<PokeLigaEventButton>();
			Func<PokeLigaEventButton, string> live = b => (b.holdButton.GetComponent<BoxCollider>().enabled ? "1" : "0") + (b.participationButton.GetComponent<BoxCollider>().enabled ? "1" : "0");
			// The first row holds with 6 players, rarity 3, power 2 and cost 2. Only its hold
			// button's collider is on, while the second row leaves only participation on.
			Assert.Equal("6,3,2,2|alfa_mini_button,alfawhite_list_bg_ef|10,01", hold.num + "," + hold.rare + "," + hold.power + "," + hold.cost + "|" + S(hold.holdButton.transform, "Back") + "," + S(hold.participationButton.transform, "Back") + "|" + live(hold) + "," + live(join));

			hold.gameObject.SendMessage("onInstantHoldButton", Button("holdButton", PL + "pokeLeaguerHoldSettingPanel"));
			Engine.Run(1f);
			pokeLeaguerHoldSettingPanel panel = ui.pokeLeaguerPanel.Find("pokeLeaguerHoldSettingPanel").GetComponent<pokeLeaguerHoldSettingPanel>();
			Transform sel = panel.transform.Find("regulationSettingPanel/animPanel/selectPanel");
			// The hold panel opens with 6 players. The row's cost 2 shows as 350 and lights button
			// "2" in the cost popup, rarity as stand_03 and power as edit_C.
			Assert.Equal("6,350,stand_03,edit_C|2", panel.participate + "," + T(sel, "ragulationCost/Cost") + "," + S(sel, "ragulationRare/stand", "ragulationPlayerPower/playerPower") + "|" + Lit(ui.userMatchPanel.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit").gameObject));
			// The edit screen is told the hold came from the league, with panel type 1.
			Assert.True(host.Get<editControlScript>().isFromLeaguerHold && editControlScript.editPanelType == 1);

			join.gameObject.SendMessage("onInstantParticipationButton", Button("participationButton", PL + "pokeLeaguerSearchPanel"));
			// The search panel takes the row's player count before the request is sent.
			Until(() => search.participate == 4);
			// Only max_num is set from the row; name and the other limits stay blank and zero.
			Assert.Equal(",4,0,0,0|pokeriga_4_button_on", Q(host, "getFriendLeagueList", "league_name max_num cost rare player_power") + "|" + S(search.participateButton.transform, "active"));
			// Participating replaces the hold mark, so only one of the two flags is set at a time.
			Assert.True(host.Get<editControlScript>().isFromLeaguerParticipate && !host.Get<editControlScript>().isFromLeaguerHold);
			NoErrors();
		}
	}

	/// <summary>
	/// The same numbers as the first mission row (cost 2, rarity 3, power 2) must give the same
	/// settings here, with every "none" marker hidden.
	/// </summary>
	[Fact]
	public void AnEventButtonWithItsOwnRulesOpensTheHoldPanelWithThem()
	{
		using (GameHost host = Open("poke-mission"))
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Top(host);
			pokeLIgaEventButtons rules = new GameObject("eventButton", typeof(pokeLIgaEventButtons)).GetComponent<pokeLIgaEventButtons>();
			// Rules are strings on this script, as the mission rows carry them.
			rules.cost = "2";
			rules.rare = "3";
			rules.power = "2";
			rules.gameObject.SendMessage("onHoldButtonFromEvent2", Button("holdButton", PL + "pokeLeaguerHoldSettingPanel"));
			Engine.Run(1f);
			Transform sel = ui.pokeLeaguerPanel.Find("pokeLeaguerHoldSettingPanel/regulationSettingPanel/animPanel/selectPanel");
			Assert.Equal("350,stand_03,edit_C|000", T(sel, "ragulationCost/Cost") + "," + S(sel, "ragulationRare/stand", "ragulationPlayerPower/playerPower") + "|" + A(sel, "ragulationCostNotting", "ragulationPlayerPowerNotting", "ragulationRareNotting"));
			NoErrors();
		}
	}

	/// <summary>
	/// Opening a past league asks for its highlights and lists the player's own matches; one chosen
	/// plays its highlight, while a record that is not a match, or a failed answer, shows a
	/// message.
	/// </summary>
	[Fact]
	public void APastLeagueOffersEachOfItsMatchesAndPlaysTheOneChosen()
	{
		using (GameHost host = Open())
		{
			Opening(host, out PokeLeaguerCard old, out Transform popUp);
			Assert.Equal("60,60", Q(host, "getTournamentOpHighlight", "friend_league_id") + "," + Q(host, "getTournamentLastHighlight", "friend_league_id"));
			// Next-game highlights for league numbers 1, 3 and 5, and finish highlights pairing
			// each with the next: 1>3 and 3>5.
			Assert.Equal("1,3,5|1>3,3>5", string.Join(",", host.Requests("FriendLeague/getTournamentNextGameHighlight").Select(r => r.Query["league_number"]))
				+ "|" + string.Join(",", host.Requests("FriendLeague/getTournamentFinishGameHighlight").Select(r => r.Query["league_number"] + ">" + r.Query["next_league_number"])));
			// Three matches of one's own: the popup of a four-team league, a button for each.
			Transform second = popUp.Find("2");
			pokeLeaguerDatas datas = second.GetComponent<pokeLeaguerDatas>();
			// Button "2" carries league 60, schedule 3 and index 1, and its label is the
			// opponent's name in colour.
			Assert.Equal("pokeLeaguerPopUpStartCheck4,60,3,1,[FFDE00]Blues,IndividualHighlightButton", popUp.name + "," + datas.pokeLeaguerID + "," + datas.scheduleNum + "," + datas.scheduleIndex + "," + T(second, "Label") + "," + second.GetComponent<UIButtonMessage>().functionName);
			Assert.Same(old.gameObject, popUp.Find("allCheckButton").GetComponent<UIButtonMessage>().target);

			host.GameController.SendMessage("IndividualHighlightButton", second.gameObject);
			// The chosen match's highlight leads to one player refresh, so the wait also needs
			// receivedPlayer.
			Until(() => host.Requests("player/getPlayer").Count == 1 && dataControlScript.receivedPlayer, 2f);
			// The third match: the player is its second team, so the first is the opponent.
			Assert.Equal("1,60,3,3|9", Q(host, "getFriendLeagueHighlight", "user_id league_id league_number enemy_user_id") + "|" + highlightEventScript.highlightType);
			NoErrors();
			// A highlight that is no match record, then none at all: told so, no player refresh.
			Serve(host, "FriendLeague/getFriendLeagueHighlight", "[]");
			host.GameController.SendMessage("IndividualHighlightButton", second.gameObject);
			Until(() => host.Requests("FriendLeague/getFriendLeagueHighlight").Count == 2);
			Assert.Equal("<837>", InfoPopUp(host));
			Serve(host, "FriendLeague/getFriendLeagueHighlight", null);
			host.GameController.SendMessage("IndividualHighlightButton", second.gameObject);
			Until(() => host.Requests("FriendLeague/getFriendLeagueHighlight").Count == 3);
			// Confirms the network error popup; the info popup that follows shows word 839 and no
			// second player refresh is made.
			DataUi.Ok(host, host.Get<UIControlScript>().popUpNetworkError);
			Assert.Equal("<839>|1", InfoPopUp(host) + "|" + host.Requests("player/getPlayer").Count);
		}
	}

	/// <summary>
	/// After the opening, the first match's announcement is skipped into its highlight; coming back
	/// shows its score sheet, then the full-time result and the league graph.
	/// </summary>
	[Fact]
	public void TheOpeningLeadsToTheFirstMatchThenItsResultScoreAndTheLeagueGraph()
	{
		using (GameHost host = Open())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			pokeLeaguerOpControl op = Opening(host, out PokeLeaguerCard old, out Transform popUp);
			Player4Graph graph = Graph(ui);
			UIButtonMessage skip = op.skipButton.GetComponent<UIButtonMessage>();
			old.gameObject.SendMessage("allCheck", popUp.Find("allCheckButton").gameObject);
			// The skip button's handler name shows which stage the opening is in: first
			// pokeLeaguerSkipOpeningInit, then pokeLeaguerSkipBeforeGame.
			Until(() => skip.functionName == "pokeLeaguerSkipOpeningInit", 10f);
			// Four of the six player slots are shown for the four teams.
			Assert.Equal("Welcome|111100", T(op.topWindow.transform, "texts/01") + "|" + A(op.players));
			// The announcement of the first match, skipped: its highlight at once.
			Until(() => skip.functionName == "pokeLeaguerSkipBeforeGame", 0f);
			Assert.Equal("Reds,Blues", T(op.announceHighlightTeam.transform, "teamNamePanels/user1/label", "teamNamePanels/user2/label"));
			// No highlight is asked for before the skip, so the skip itself starts the request.
			Assert.Empty(host.Requests("FriendLeague/getFriendLeagueHighlight"));
			op.gameObject.SendMessage("pokeLeaguerSkipBeforeGame", op.skipButton);
			Until(() => host.Requests("FriendLeague/getFriendLeagueHighlight").Count == 1 && dataControlScript.highlightCheckCount == 1, 2f);
			// The opening's highlight uses league 70 and league number 1 against user 2.
			Assert.Equal("70,1,2|8", Q(host, "getFriendLeagueHighlight", "league_id league_number enemy_user_id") + "|" + highlightEventScript.highlightType);

			host.GameController.SendMessage("onPokeLigaHighlightBack", Button("backButton"));
			// Three seconds let the result panel fill in after returning from the highlight.
			Engine.Run(3f);
			// The goals are the scored shots (action types 0-2) of each side, by minute (second half from 46).
			pokeLeaguerResultPanel result = ui.pokeLeaguerPanel.Find("pokeLeaguerResultPanel").GetComponent<pokeLeaguerResultPanel>();
			Assert.Equal("[ffa200]WIN,Reds,Blues,2,1", string.Join(",", new[] { result.result, result.userTeamName1, result.enemyTeamName2, result.userGoal, result.enemyGoal }.Select(g => g.GetComponent<UILabel>().text)));
			// Rows are named by minute, Reds at x 0 and Blues at x 300, with rows stacked by y.
			// Minute 80 reads 34 (80 less 46), and minute 60 reads 14 under the second-half word
			// 116. Blues' goal has no assist.
			Assert.Equal("12@0/100:<117>12<253>,Aki,(Ben)|80@0/30:<116>34<253>,Aki,|60@300/100:<116>14<253>,Cid,", string.Join("|", result.listPanel.transform.Find("grid").Cast<Transform>().Select(g =>
				g.name + "@" + g.localPosition.x + "/" + g.localPosition.y + ":" + T(g, "timeLabel", "goalnPlayerNameLabel", "assistPlayerNameLabel"))));

			host.GameController.SendMessage("onGameEndToNextButton", Button("nextButton"));
			// The win mark appears once the full-time window is up.
			Until(() => op.win.activeSelf, 0f);
			Assert.Equal("Full time,2,1|00", T(op.topWindow.transform, "texts/01") + "," + T(op.goalCount.transform, "text/team1PointLabel", "text/team2PointLabel") + "|" + A(op.lose, op.draw));
			UIButtonMessage graphNext = graph.animPanel1.transform.Find("backButtonPrefab/clearScreen").GetComponent<UIButtonMessage>();
			// The graph's next button turns to start2 when the first graph step is done.
			Until(() => graphNext.functionName == "start2");
			// The marks of the two matches played so far (won, lost, drawn), and the ranking after them.
			Assert.Equal("Reds,Golds|1000|maru,batsu,sankaku,sankaku|0", graph.topPlayers[0].GetComponent<UILabel>().text + "," + graph.sidePlayers[3].GetComponent<UILabel>().text + "|" + A(graph.colorBack)
				+ "|" + Marks(graph, "1_2 2_1 3_4 4_3") + "|" + A(graph.marksPanel.transform, "1_3"));
			// Second rank is Reds with its four numbers, and the ranking comment is "Table".
			Assert.Equal("2<788>,Reds,5,4,-1,6|Table,Result", Rank(graph, 2) + "|" + graph.rankingComment + "," + T(graph.announceText.transform, "texts/01"));
			NoErrors();
		}
	}

	/// <summary>
	/// The final part asks for the last highlights, runs the ceremony with three ranked teams and
	/// late fireworks, then shows the final graph, whose end button asks for the top again.
	/// </summary>
	[Fact]
	public void TheFinalCeremonyRanksTheTeamsThenTheFinalGraphLeadsBackToTheTop()
	{
		using (GameHost host = Open())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			pokeLeaguerOpControl op = Opening(host, out PokeLeaguerCard old, out Transform popUp);
			Player4Graph graph = Graph(ui);
			old.gameObject.SendMessage("lastCheck", popUp.Find("lastCheckButton").gameObject);
			Until(() => T(op.topWindow.transform, "texts/01") == "Final table", 0f);
			// The skip button and match announcement are hidden during the final part.
			Assert.Equal("00", A(op.skipButton, op.announceHighlightTeam));
			Transform ceremony = null;
			// The ceremony is ready once its prefab exists and its rank info panel has been hidden
			// again.
			Until(() => (ceremony = ui.pokeLeaguerPanel.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab")) != null && !ceremony.parent.Find("rankInfoPanel").gameObject.activeSelf, 0f);
			// The last highlight is asked for with league 60 twice, then with 70 twice.
			Assert.Equal("60,60,70,70", string.Join(",", host.Requests("FriendLeague/getTournamentLastHighlight").Select(r => r.Query["friend_league_id"])));
			// Places one to three are Blues, Reds and Greens, four player models are shown, and
			// the fireworks are still off.
			Assert.Equal("Blues,Reds,Greens|111100|0", T(ceremony.Find("frontCamPanel/centerPanel/effectPanel"), "rankText1/teamNamePanel/Label", "rankText2/teamNamePanel/Label", "rankText3/teamNamePanel/Label")
				+ "|" + A(ceremony.Find("3DPanel/playerPanel"), "playerPrefab01 playerPrefab02 playerPrefab03 playerPrefab04 playerPrefab05 playerPrefab06".Split(' ')) + "|" + A(ceremony, "3DPanel/fireWorks"));
			// The fireworks come on only after the ceremony has run for a while, 20.5 seconds
			// here.
			Engine.Run(20.5f);
			Assert.Equal("1", A(ceremony, "3DPanel/fireWorks"));
			UIButtonMessage graphNext = graph.animPanel1.transform.Find("backButtonPrefab/clearScreen").GetComponent<UIButtonMessage>();
			Until(() => graphNext.functionName == "finalStart2");
			// All six matches of the league, and the final ranking.
			Assert.Equal("maru,batsu,sankaku,batsu,maru,sankaku,sankaku,batsu,maru", Marks(graph, "1_2 2_1 3_4 1_3 3_1 2_4 1_4 2_3 3_2"));
			Assert.Equal("1<788>,Blues,3,4,2,1|c1", Rank(graph, 1) + "|" + T(graph.announceText.transform, "texts/01"));

			// finalStart2 moves the graph to its last text and gives its back button the end
			// handler.
			graph.gameObject.SendMessage("finalStart2", Button("clearScreen"));
			Engine.Run(3f);
			Assert.Equal("c2,endPokeLeaguer", T(graph.announceText.transform, "texts/01") + "," + graph.animPanel2.transform.Find("backButtonPrefab/clearScreen").GetComponent<UIButtonMessage>().functionName);
			GameObject end = Button("clearScreen");
			// Placed under the graph's backButtonPrefab, where the panel's own end button sits.
			end.transform.parent = graph.animPanel2.transform.Find("backButtonPrefab");
			host.GameController.SendMessage("endPokeLeaguer", end);
			// A second request for the user's league shows the top being fetched again.
			Until(() => host.Requests("FriendLeague/getUserFriendLeague").Count == 2, 3f);
			// The end button's collider and the clear screen are both off once the league is left.
			Assert.False(end.GetComponent<BoxCollider>().enabled || ui.clearScreen.gameObject.activeSelf);
			NoErrors();
		}
	}

	/// <summary>
	/// While hosting, both event routes only show message 1305 and search nothing. Once the admin
	/// answer changes, the league button and the campaign banner stop short of their data.
	/// </summary>
	[Fact]
	public void AHostCannotTakeUpAnEventLeagueAndAClosedLeagueStaysShut()
	{
		using (GameHost host = Open())
		{
			UIControlScript ui = host.Get<UIControlScript>();
			Top(host);
			// Hosting already: the event buttons are turned away without a search. Their scripts stand on
			// objects of the test's own: the code's carriers are mission rows built from missions this
			// league's data has none of, and no object of the code's carries the event banner's script.
			new GameObject("buttonsPanel", typeof(PokeLigaEventButton)).SendMessage("onInstantParticipationButton", Button("participationButton", PL + "pokeLeaguerSearchPanel"));
			Engine.Run(1f);
			Assert.Equal("<1305>", InfoPopUp(host));
			// Cleared so that the next assertion sees the message set by the second route, not the
			// first one.
			ui.popUpInfo.Find("Label").GetComponent<UILabel>().text = "";
			new GameObject("eventButton", typeof(pokeLIgaEventButtons)).SendMessage("onParticipationButtonFromEvent2", Button("participationButton", PL + "pokeLeaguerSearchPanel"));
			Engine.Run(1f);
			Assert.Equal("<1305>", InfoPopUp(host));
			// Neither route reached the list request.
			Assert.Empty(host.Requests("FriendLeague/getFriendLeagueList"));
			// The league closes while its data is asked for: the top is not opened again.
			Serve(host, "files/admin_json.php", "{\"maintenance_flg\": \"0\", \"maintenance_detail\": {}, \"app_version\": \"4.0\", \"server_time\": \"2024-04-01 12:00:00\"}");
			ui.popUpInfo.Find("Label").GetComponent<UILabel>().text = "";
			host.GameController.SendMessage("onPokeLeaguerButton", Button("pokeLeaguerButton", PL + "pokeLeaguerTopPanel"));
			Until(() => InfoPopUp(host) == "<1284>");
			// The user's league was still asked for, the second time overall, before message 1284
			// was shown.
			Assert.Equal(2, host.Requests("FriendLeague/getUserFriendLeague").Count);
			// Closed: the missions are not asked for.
			host.GameController.SendMessage("onPokeLeaguerCampaignBanner", Button("banner"));
			Engine.Run(1f);
			// No mission request is made once the league is closed.
			Assert.Empty(host.Requests("FriendLeague/getUserMission"));
			NoErrors();
		}
	}
}
