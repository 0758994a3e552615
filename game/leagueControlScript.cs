using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The weekly league and the World Tournament (WT). The league plays Monday to Saturday at the
/// check times of the day (four a day, two on Saturday, 22 matches a week); Sunday is the WT day
/// with its five rounds. The progress bars, the edit screens and the data layer read the times and
/// the state kept here.
/// </summary>
[Serializable]
public class leagueControlScript : MonoBehaviour {

	public Transform	scorersPrefab;						// scorer row of a match result
	public Transform	cupPrefab;							// trophy icon of cupPanelReplace

	public int[]		checkTime = new int[4];				// league match times, seconds from midnight (admin league_start_time)
	public int			matchResultTime;					// seconds from a match time until its result is out (league_game_time)
	public int			rankingReloadTime;					// seconds from the result until the ranking is out (league_rank_time)
	public int[]		WTcheckTime = new int[5];			// WT round times on Sunday (admin wt_start_time)
	public int			WTmatchResultTime;					// seconds from a WT round until its result is out (wt_game_time)
	public int			reCheckTime = 60;					// seconds before a failed reload is tried again

	public int			openHighlightIndex;					// today's match times whose results are loaded
	public int			reloadedRankingIndex;				// today's match times whose ranking is loaded
	public bool			WTTournamentCheckFlag;				// the WT bracket is loaded

	[NonSerialized] public static DayOfWeek	dayOfWeek;		// league day (server clock)
	[NonSerialized] public static float		listSize = 520f;	// width of one card page
	[NonSerialized] public static int		scheduleNum = 1;	// weeks on the card list (2 after getPreviousSchedule)
	[NonSerialized] public static bool		rankingCheckFlag;	// dataControlScript.ranking holds the current ranking

	private int			currentListIndex;					// card page shown on the league top
	private bool		leagueDataReady;					// this week's schedule is loaded and the top is built
	private bool		leagueDateReady;					// the calendar holds the current two weeks

	private UIControlScript			UIControl;
	private dataControlScript		dataControl;
	private windowGeneratorScript	windowGenerator;
	private gameControlScript		gameControl;

	void Awake () {
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		dataControl = (dataControlScript)gameObject.GetComponent(typeof(dataControlScript));
		windowGenerator = (windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript));
		gameControl = (gameControlScript)gameObject.GetComponent(typeof(gameControlScript));
	}


	/* 리그 탑 (메뉴 버튼) */
	public IEnumerator leagueTopPanelActive (GameObject button) {
		transitionButtonScript transition = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));

		// The week's schedule is loaded once; later opens only run the transition.
		if (!leagueDataReady) {
			yield return StartCoroutine(dataControl.sendScheduleWeeks(0));
			if (dataControlScript.result != 1) yield break;
			leagueDataReady = true;
			scheduleNum = 1;

			StartCoroutine(transition.activeWindow());

			// The card list is moved to today's page, and the pager follows it.
			currentListIndex = todaysListIndex();
			Transform leagueCenterCardPanel = UIControl.leagueTopPanel.Find("leagueCenterPanel/leagueCenterCardPanel");
			Vector3 cardPanelPosition = leagueCenterCardPanel.localPosition;
			cardPanelPosition.x = listSize * -1 * currentListIndex;
			leagueCenterCardPanel.localPosition = cardPanelPosition;
			UIPanel cardPanel = (UIPanel)leagueCenterCardPanel.gameObject.GetComponent(typeof(UIPanel));
			Vector4 clipRange = cardPanel.clipRange;
			clipRange.x = listSize * currentListIndex;
			cardPanel.clipRange = clipRange;

			pagerLightScript pagerLight = (pagerLightScript)UIControl.leagueTopPanel.Find("leagueCenterPanel/pagerPanel").gameObject.GetComponent(typeof(pagerLightScript));
			pagerLight.currentListIndex = currentListIndex;
			pagerLight.centerPos = leagueCenterCardPanel.localPosition.x;
			pagerLight.listSize = listSize;
			pagerLight.pegerLightReplace();

			yield return null;
			yield return StartCoroutine(windowGenerator.makeLeagueWindow(currentListIndex, scheduleNum, false));
			yield return StartCoroutine(transition.doTransition());

			leagueRankingButtonReplace();
			((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();

			// The progress bar of the top starts its loop (and reloads at the check times).
			foreach (leagueProgressBarScript progressBar in UIControl.leagueTopPanel.GetComponentsInChildren(typeof(leagueProgressBarScript), true)) {
				progressBar.startProgressBarLoop();
			}
		}
		else {
			yield return StartCoroutine(transition.doTransition());
		}

		leagueInfoLabelReplace();
	}


	/* 리그 카드 버튼 (결과 / 하이라이트) */
	public IEnumerator onLeagueCardButton (GameObject button) {
		// The card's match is read as the cup cards read theirs; its league number counts from 1.
		int id = ((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).getIDFromButton(button);
		string leagueID = DataControlBase.user["league_id"].ToString();

		// The result button opens the match's result; the card's other button plays its highlight.
		if (((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).stringText == "goToResultButton") {
			yield return StartCoroutine(dataControl.sendLeagueDetail(leagueID, (id + 1).ToString(), false, 0));
			if (dataControlScript.result == 1) yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
		else {
			yield return StartCoroutine(dataControl.sendGetLeagueHighlight(dataControlScript.userID, leagueID, (id + 1).ToString(), 0));
			if (dataControlScript.result != 1) yield break;
			// The back button loads the player list again.
			dataControlScript.receivedPlayer = false;
			StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(button, DataControlBase.user["team_name"].ToString(),
				((Dictionary<string, object>)dataControlScript.schedule[id])["enemy_team_name"].ToString(), 2));
		}
	}


	/* 리그 하이라이트에서 돌아가기 (highlightType 2: 리그, 3: WT) */
	public IEnumerator onLeagueHighlightBackButton (GameObject button) {
		// The player list may have changed with the match.
		if (!dataControlScript.receivedPlayer) {
			while (true) {
				yield return StartCoroutine(dataControl.sendGetPlayer(true));
				if (dataControlScript.result == 1) break;
				yield return null;
			}
		}

		bool isWT = highlightEventScript.highlightType == 3;
		Transform nextTransitionPanel = isWT ? UIControl.leaguePanel.Find("WTTopPanel") : UIControl.leagueTopPanel;

		transitionButtonScript transition = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		transition.openUI = new GameObject[3];
		transition.openUI[0] = nextTransitionPanel.gameObject;
		transition.openUI[1] = UIControl.statusPanel.gameObject;
		transition.openUI[2] = UIControl.menuBottomPanel.gameObject;
		yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1));

		// The cards show the watched match.
		if (isWT) WTScheduleCardReload();
		else scheduleCardReload();
	}


	/* 리그 스케줄 갱신 (프로그레스바) */
	public IEnumerator scheduleDataReload (bool checkData, int index) {
		yield return StartCoroutine(dataControl.sendScheduleWeeks(0));

		if (dataControlScript.result == 1) {
			// The list now holds this week only.
			scheduleNum = 1;

			// With checkData the match of this check time must have its result: a match without
			// the user's formation is not played yet, and result 0 makes the caller try again.
			int number = todaysMatchNumber(index);
			if (checkData && number >= 0 && number < dataControlScript.schedule.Count && dataControlScript.schedule[number] is Dictionary<string, object>
					&& ((Dictionary<string, object>)dataControlScript.schedule[number])["user_form_id"] == null) {
				dataControlScript.result = 0;
			}
			else {
				scheduleCardReload();
			}
		}
	}


	/* 리그 카드 갱신 */
	public void scheduleCardReload () {
		StartCoroutine(windowGenerator.makeLeagueWindow(currentListIndex, scheduleNum, true));
		// New results make the stored ranking stale.
		rankingCheckFlag = false;
	}


	/* 지난 주 스케줄 (당겨서 갱신) */
	public IEnumerator getPreviousSchedule () {
		yield return StartCoroutine(dataControl.sendScheduleWeeks(1));

		// Last week's matches are added after this week's on the card list.
		if (dataControlScript.result == 1) {
			scheduleNum = 2;
			yield return StartCoroutine(windowGenerator.makeLeagueWindow(currentListIndex, scheduleNum, true));
		}
	}


	/* 랭킹 버튼 */
	public void leagueRankingButtonReplace () {
		// The ranking button stays dimmed until the ranking of the latest match time is out.
		UIControl.leagueTopPanel.Find("leagueBottomPanel/leagueRankingButton/blackScreen").gameObject.SetActive(!checkRankingReloaded());
	}


	/* 랭킹 화면 (랭킹 버튼) */
	public IEnumerator onLeagueRankingButton (GameObject button) {
		// The ranking is loaded again only after new results have made it stale.
		if (!rankingCheckFlag) {
			yield return StartCoroutine(dataControl.sendLeagueRanking());
			if (dataControlScript.result != 1) yield break;
			rankingCheckFlag = true;
		}
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}


	/* 리그 정보 라벨 (1초마다) */
	public void leagueInfoLabelReplace () {
		int currentSecond = gameControl.getCurrentSecond();
		int[] times = checkTime;
		int resultTime = matchResultTime;
		int count = matchCountOfDay();
		Transform infoPanel = UIControl.leagueTopPanel.Find("leagueInfoPanel");
		if (dayOfWeek == DayOfWeek.Sunday) {
			times = WTcheckTime;
			resultTime = WTmatchResultTime;
			count = WTcheckTime.Length;
			infoPanel = UIControl.leaguePanel.Find("WTTopPanel/WTInfoPanel");
		}

		// Time left until the next match, or until the result of the match being played.
		string repString = string.Empty;
		for (int i = 0; i < count; i++) {
			if (currentSecond < times[i]) {
				repString = ((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).getCPInfoLabelString(times[i] - currentSecond);
				break;
			}
			if (currentSecond < times[i] + resultTime) {
				repString = ((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).getCPInfoLabelString(times[i] + resultTime - currentSecond);
				break;
			}
		}

		((UILabel)infoPanel.Find("infoLabel").gameObject.GetComponent(typeof(UILabel))).text = repString;
		((UILabel)infoPanel.Find("infoLabel2").gameObject.GetComponent(typeof(UILabel))).text = repString;
	}


	/* WT 스케줄 갱신 (프로그레스바) */
	public IEnumerator WTScheduleDataReload (int index) {
		yield return StartCoroutine(dataControl.sendWTScheduleWeeks());

		if (dataControlScript.result == 1) {
			// A round without the user's formation has no result yet.
			if (index >= 0 && index < dataControlScript.WTschedule.Count && dataControlScript.WTschedule[index] is Dictionary<string, object>
					&& ((Dictionary<string, object>)dataControlScript.WTschedule[index])["user_form_id"] == null) {
				dataControlScript.result = 0;
			}
			else {
				if (!WTTournamentCheckFlag) {
					yield return StartCoroutine(dataControl.sendWTTournament());
					if (dataControlScript.result != 1) yield break;
					WTTournamentCheckFlag = true;
				}
				WTScheduleCardReload();
			}
		}
	}


	/* WT 카드 갱신 */
	public void WTScheduleCardReload () {
		StartCoroutine(windowGenerator.makeWTWindow());
		replaceTournamentButton();
	}


	/* WT 토너먼트 버튼 */
	public void replaceTournamentButton () {
		Transform tournamentButton = UIControl.leaguePanel.Find("WTTopPanel/WTBottomPanel/WTTournamentButton");
		// Once every WT highlight is watched and the ceremony is not shown yet, the button leads
		// to the ceremony; otherwise to the bracket.
		if (PlayerPrefs.HasKey("WTHighlightAllChecked") && !PlayerPrefs.HasKey("WTCeremony")) {
			tournamentButton.Find("buttonLightPanel").gameObject.SetActive(true);
			tournamentButton.Find("WT_ranking_button").gameObject.SetActive(false);
			((UILabel)tournamentButton.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("856");
		}
		else {
			tournamentButton.Find("buttonLightPanel").gameObject.SetActive(false);
			tournamentButton.Find("WT_ranking_button").gameObject.SetActive(true);
			((UILabel)tournamentButton.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("246");
		}
	}


	/* 리그 상태 초기화 (게임 시작) */
	public void curentLeagueStatusInit () {
		int currentSecond = gameControl.getCurrentSecond();
		openHighlightIndex = 0;
		reloadedRankingIndex = 0;
		for (int i = 0; i < matchCountOfDay(); i++) {
			if (currentSecond >= checkTime[i] + matchResultTime) openHighlightIndex = i + 1;
			if (currentSecond >= checkTime[i] + matchResultTime + rankingReloadTime) reloadedRankingIndex = i + 1;
		}
		WTTournamentCheckFlag = false;
		rankingCheckFlag = false;
	}


	/* 경기 중인가 */
	public bool checkDuringTheGame () {
		int currentSecond = gameControl.getCurrentSecond();
		if (dayOfWeek == DayOfWeek.Sunday) {
			for (int i = 0; i < WTcheckTime.Length; i++) {
				if (currentSecond >= WTcheckTime[i] && currentSecond < WTcheckTime[i] + WTmatchResultTime) return true;
			}
			return false;
		}
		for (int i = 0; i < matchCountOfDay(); i++) {
			if (currentSecond >= checkTime[i] && currentSecond < checkTime[i] + matchResultTime) return true;
		}
		return false;
	}


	/* 시작한 경기의 결과가 나왔는가 */
	public bool checkOpenHighlight () {
		return passedMatchCount() <= openHighlightIndex;
	}


	/* 시작한 경기의 랭킹이 나왔는가 */
	public bool checkRankingReloaded () {
		return passedMatchCount() <= reloadedRankingIndex;
	}


	/* 직근 2주간의 날짜 */
	public void getDateForTwoWeeks () {
		// Computed once; changeLeagueDateReadyToFalse makes the next call compute it again.
		if (leagueDateReady) return;

		// The calendar of the league top counts the week from Monday (0); Sunday (6) is the WT day.
		foreach (calendarScript calendar in UIControl.leagueTopPanel.GetComponentsInChildren(typeof(calendarScript), true)) {
			calendar.dateIndex = ((int)dayOfWeek + 6) % 7;
			calendar.getCalendar();
		}
		leagueDateReady = true;
	}


	public void changeLeagueDateReadyToFalse () {
		leagueDateReady = false;
	}


	/* 우승 컵 (리그 / WT 우승 횟수) */
	public void cupPanelReplace (Transform cupPanel, Dictionary<string, object> userData) {
		// Icons of an earlier call are removed so that counts do not pile up.
		Component[] cups = cupPanel.gameObject.GetComponentsInChildren(typeof(UISprite));
		foreach (UISprite item in cups) {
			Destroy(item.gameObject);
		}

		// Mode 0 draws the league wins under leagueCupPanel, mode 1 the WT wins under worldCupPanel.
		for (int mode = 0; mode < 2; mode++) {
			int cupCountAll;
			Transform parentLocalTransform;
			if (mode == 0) {
				cupCountAll = Convert.ToInt32(userData["league_vict_cnt"].ToString());
				parentLocalTransform = cupPanel.transform.Find("leagueCupPanel").transform;
			}
			else {
				cupCountAll = Convert.ToInt32(userData["tour_vict_cnt"].ToString());
				parentLocalTransform = cupPanel.transform.Find("worldCupPanel").transform;
			}
			// 67 wins give one 50, one 10, one 5 and two 1 icons, 36 apart, largest first.
			int fiftyCount = cupCountAll / 50;
			int tenCount = (cupCountAll % 50) / 10;
			int fiveCount = (cupCountAll % 10) / 5;
			int oneCount = cupCountAll % 5;
			int moveX = 0;
			for (int i = 0; i < fiftyCount; i++) {
				makeCup(parentLocalTransform, "cup_50_icon", moveX);
				moveX += 36;
			}
			for (int i = 0; i < tenCount; i++) {
				makeCup(parentLocalTransform, "cup_10_icon", moveX);
				moveX += 36;
			}
			for (int i = 0; i < fiveCount; i++) {
				makeCup(parentLocalTransform, "cup_05_icon", moveX);
				moveX += 36;
			}
			for (int i = 0; i < oneCount; i++) {
				Transform cupObj = makeCup(parentLocalTransform, "cup_01_icon", moveX);
				((UISprite)cupObj.gameObject.GetComponent(typeof(UISprite))).color = new Color(0.12f, 0.4f, 0.64f);
				moveX += 36;
			}
		}
	}


	private Transform makeCup (Transform cupPanel, string spriteName, float posX) {
		Transform cupObj = (Transform)Instantiate(cupPrefab);
		cupObj.gameObject.name = spriteName;
		cupObj.transform.parent = cupPanel.transform;
		cupObj.transform.localPosition = new Vector3(posX, 0, 0);
		cupObj.transform.localScale = new Vector3(1, 1, 1);
		((UISprite)cupObj.gameObject.GetComponent(typeof(UISprite))).spriteName = spriteName;
		((UISprite)cupObj.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		return cupObj;
	}


	/* 오늘의 경기 수 */
	private int matchCountOfDay () {
		if (dayOfWeek == DayOfWeek.Sunday) return 0;
		if (dayOfWeek == DayOfWeek.Saturday) return 2;
		return checkTime.Length;
	}


	/* 오늘 시작한 경기 수 */
	private int passedMatchCount () {
		int currentSecond = gameControl.getCurrentSecond();
		int count = 0;
		for (int i = 0; i < matchCountOfDay(); i++) {
			if (currentSecond >= checkTime[i]) count = i + 1;
		}
		return count;
	}


	/* 오늘 index번째 경기의 스케줄 위치 (월요일 0 ~ 토요일 21) */
	private int todaysMatchNumber (int index) {
		return ((int)dayOfWeek - 1) * 4 + index;
	}


	/* 오늘(의 최근 경기) 카드 페이지. 한 페이지에 두 경기, 일요일은 마지막 페이지 */
	private int todaysListIndex () {
		if (dayOfWeek == DayOfWeek.Sunday) return 10;
		return todaysMatchNumber(Mathf.Max(passedMatchCount() - 1, 0)) / 2;
	}
}
