// The start's part of the main scene for the matches (challenges, league and WT, cups, friend
// matches): the content under mainPanel and in the prefabs that the code looks up by name or reads
// from a serialized field, as the scene and the prefabs hold it; the rest stays unwritten.
using System;
using UnityEngine;

public static partial class Boot
{
	static void MatchScene(Transform mainPanel)
	{
		// The challenge panel's pop-ups start hidden; the get-player panel's transition opens one
		// panel; the event list's header (found by name) holds its page-name bar and badge.
		Transform challenge = mainPanel.Find("challengePanel");
		foreach (string p in new[] { "Start", "UseDrink", "UsePoint", "BuyPoint", "Defeat2" }) challenge.Find("challengePopUpPanel/challengePopUp" + p).gameObject.SetActive(false);
		challenge.Find("challengeGetPlayerPanel").GetComponent<transitionInfos>().openUI = new string[1];
		Transform header = new GameObject("challengeTop2Headder").transform, bar = new GameObject("pageNameBarPrefab").transform;
		header.parent = challenge;
		bar.parent = header;
		new GameObject("badge").transform.parent = bar;
		// The list type button carries its handler and opens the event list's top and header.
		Transform change = challenge.Find("challengeTop1Headder/changeChallengeTypeButton");
		change.gameObject.AddComponent<changeChallengeTypeScript>();
		change.GetComponent<transitionInfos>().openUI = new[] { "mainPanel/challengePanel/challengeTop2Panel", "mainPanel/challengePanel/challengeTop2Headder" };
		// The challenge card: its button opens one panel, its time panel counts down; the victory
		// counter's label.
		Prefab("newChallengeWindowPrefab", card =>
		{
			card.Find("animPanel/challengeWindowButton").GetComponent<transitionButtonScript>().openUI = new GameObject[1];
			card.Find("animPanel/timePanel").gameObject.AddComponent<challengeTimeScript>();
		});
		Prefab("ChallengeVictoryCounterPrefab", counter => counter.Find("Label").GetComponent<UILabel>());
		// The result window's plain tips: a line after a win, another after a loss.
		foreach (string[] l in new[] { new[] { "winTipsLabel", "Well played!", "A fine win for the team.", "Keep this team winning." },
			new[] { "loseTipsLabel", "Train your players and try again.", "Try another formation.", "So close! Try again." } })
		{
			randomMessageScript lines = new GameObject(l[0], typeof(UILabel), typeof(randomMessageScript)).GetComponent<randomMessageScript>();
			lines.transform.parent = challenge.Find("challengeResultPanel/resultWindowPrefab/tipsPanel/oldTips");
			lines.messageObj = new[] { lines.gameObject };
			lines.messageList = l[1..];
		}
		// The status window's challenge point label.
		labelReplaceScript point = new GameObject("pointLabel", typeof(UILabel), typeof(labelReplaceScript)).GetComponent<labelReplaceScript>();
		point.transform.parent = mainPanel.Find("statusPanel/challengePointLabelPanel");
		point.table = "user";
		point.key = "challenge_point";

		// The league top with its progress bar and calendar, and the WT's calendar: their digit
		// blocks and the calendar's spring panel.
		Transform league = mainPanel.Find("leaguePanel/leagueTopPanel"), calendar = league.Find("leagueCalendar"), wt = mainPanel.Find("leaguePanel/WTTopPanel/WTCalendar");
		new GameObject("progressBar", typeof(UISlider), typeof(leagueProgressBarScript)).transform.parent = league;
		calendarScript days = calendar.gameObject.AddComponent<calendarScript>();
		days.springPanel = calendar.Find("spring").gameObject;
		days.calendarBlocks = Blocks(calendar);
		wt.gameObject.AddComponent<wtCalendarScript>().calendarBlocks = Blocks(wt);

		// The cup panels: the CP top (hidden until opened) with its progress bar, the grid the cup
		// cards go in, the entry card's detail button that opens three panels, the ceremony's
		// fireworks (hidden until lit).
		Transform userMatch = mainPanel.Find("userMatchPanel"), cp = userMatch.Find("cupMatchPanel/CPTopPanel");
		cp.Find("CPProgressBar").gameObject.AddComponent<CPProgressBarScript>();
		cp.gameObject.SetActive(false);
		Grid(userMatch.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel"));
		matchControlScript match = GameObject.Find("gameController").GetComponent<matchControlScript>();
		// The league list's drag camera, which the league window finds under gameController.
		Transform root = new GameObject("UI Root (2D)").transform;
		root.parent = match.transform;
		new GameObject("Camera", typeof(UIDraggableCamera)).transform.parent = root;
		match.entryCardPrefab = Prefab("entryCardPrefab", card => card.Find("animPanel/titlePanel/cupMatchDetailButton").gameObject.AddComponent<transitionButtonScript>().openUI = new GameObject[3]);
		userMatch.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/3DPanel/fireWorks").gameObject.SetActive(false);

		// The friend match: the search button opens the found team's pop-up (hidden), its back
		// button the error pop-up; the friend list's grid; the friend card's coach icon, which the
		// list sets itself (its id and sprite), so it does not replace itself on enable.
		Transform search = userMatch.Find("friendMatchPanel/friendMatchTopPanel/mainPanel/tabPanel/tab1Panel/searchID/searchButton");
		search.GetComponent<transitionButtonScript>().openPopUp = userMatch.Find("userMatchPopUpPanel/userMatchPopUpSearch").gameObject;
		search.GetComponent<transitionButtonScript>().openPopUp.SetActive(false);
		search.Find("back").GetComponent<transitionButtonScript>().openPopUp = userMatch.Find("userMatchPopUpPanel/userMatchPopUpError").gameObject;
		Grid(userMatch.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel"));
		match.frendCardPrefab = Prefab("frendCardPrefab", card => card.Find("animPanel/display/manager").gameObject.AddComponent<managerSpriteReplaceScript>().autoActive = false);
	}

	// A calendar's four digit blocks.
	static GameObject[] Blocks(Transform calendar)
	{
		GameObject[] blocks = new GameObject[4];
		for (int i = 0; i < 4; i++) blocks[i] = calendar.Find("b" + i).gameObject;
		return blocks;
	}

	// The empty grid that a list's cards go in (the code looks for the cards in it by name).
	static void Grid(Transform parent)
	{
		new GameObject("grid", typeof(UIGrid)).transform.parent = parent;
	}

	// The prefab of that name (the code's Resources name, or the serialized field's), blank as the
	// engine gives it, with the content the code reads; an asset, kept across scene loads, so its
	// content is given once.
	static Transform Prefab(string name, Action<Transform> content)
	{
		Transform prefab = (Transform)Resources.Load(name, typeof(Transform));
		if (prefab.childCount == 0) content(prefab);
		return prefab;
	}
}
