/*
 * Drives the challenge-match screens: it regenerates challenge points over time, picks which
 * pop-up a challenge button opens, sends the match request and starts its highlight, then leads
 * the player through the get-player and result screens. Most methods are coroutines, and several
 * take the pressed button and drive its transitionButtonScript. They share state through the
 * DataControlBase and dataControlScript dictionaries (user, challenge, highlight, tips) and branch
 * on dataControlScript.result after each server call. setSelectChallengeID must run before
 * checkChallenge, startChallengeHighlight or challengeMatchResultReplace, because all three index
 * dataControlScript.challenge by that ID. After a match, onChallengeHighlightBackButton sends
 * event matches to the get-player flow and other matches to the result screen, then restarts
 * checkChallengePoint.
 */
#pragma warning disable 1591

[System.Serializable]
public partial class challengeControlScript : UnityEngine.MonoBehaviour {
	
	/// <summary>
	/// Pop-ups shown after a defeat: Defeat1 when the match detail's new_challenge names a team,
	/// Defeat2 otherwise.
	/// </summary>
	private UnityEngine.GameObject challengePopUpDefeat1;
	private UnityEngine.GameObject challengePopUpDefeat2;
	private UnityEngine.Transform challengePanel;
	private widgetControlScript widgetControl;
	private dataControlScript dataControl;
	/// <summary>
	/// Key into dataControlScript.challenge. It is a numeric string, because
	/// startChallengeHighlight parses it with parseInt.
	/// </summary>
	private string selectChallengeID;
	private eventControlScript eventControl;
	private scoutControlScript scoutControl;
	private gameControlScript gameControl;
	private UIControlScript UIControl;
	/// <summary>
	/// True while a checkChallengePoint loop runs, so a second start does nothing instead of adding
	/// points twice per frame.
	/// </summary>
	private bool statusCheckLoop;
	/// <summary>
	/// Reset before the present request after a defeat, and set true only when that request returns
	/// result 1.
	/// </summary>
	private bool receivedPresent;
	
	/// <summary>
	/// Cast view of the shared user dictionary, not a copy, so writes to challenge_point and
	/// challenge_full_time change DataControlBase.user for every reader.
	/// </summary>
	private static global::System.Collections.Generic.Dictionary<string, object> user {
		get { return (global::System.Collections.Generic.Dictionary<string, object>)DataControlBase.user; }
	}
	
	/// <summary>
	/// Every component is fetched from this same GameObject. UIControlScript must be there, because
	/// challengePanel is read from it, and both defeat pop-ups must exist at these paths or the
	/// .gameObject access throws.
	/// </summary>
	public virtual void Awake() {
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		gameControl = (gameControlScript)gameObject.GetComponent(typeof(gameControlScript));
		widgetControl = (widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript));
		dataControl = (dataControlScript)gameObject.GetComponent(typeof(dataControlScript));
		scoutControl = (scoutControlScript)gameObject.GetComponent(typeof(scoutControlScript));
		challengePanel = UIControl.challengePanel.transform;
		challengePopUpDefeat1 = challengePanel.transform.Find("challengePopUpPanel/challengePopUpDefeat1").gameObject;
		challengePopUpDefeat2 = challengePanel.transform.Find("challengePopUpPanel/challengePopUpDefeat2").gameObject;
	}
	
	/// <summary>
	/// Recharges challenge points up to a cap of 20, one point per 600 seconds counted back from
	/// the time of day in challenge_full_time. It runs once per frame while the status panel is
	/// active and refreshes the status window each time.
	/// </summary>
	public virtual global::System.Collections.IEnumerator checkChallengePoint() {
		if (dataControlScript.dataReady
		    && !statusCheckLoop) {
			statusCheckLoop = true;
			while (UIControl.statusPanel.gameObject.activeInHierarchy) {
				// Points are stored as a string in user, so they are parsed on every frame.
				var currentPoint = UnityScript.Lang.UnityBuiltins.parseInt((user[("challenge_point")]).ToString());
				if (currentPoint < 20) {
					var currentTime = gameControl.getCurrentSecond();
					int pointMaxTime;
					// An empty full time means no recharge schedule is pending.
					if (!global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(user[("challenge_full_time")], string.Empty)) {
						var pointMaxTimeSpan = global::System.TimeSpan.Parse((user[("challenge_full_time")]).ToString());
						// Time of day in seconds; any day component of the TimeSpan is dropped.
						// For example, "12:00:00" gives 43200.
						pointMaxTime = ((((pointMaxTimeSpan.Hours * 60) * 60) + (pointMaxTimeSpan.Minutes * 60)) + pointMaxTimeSpan.Seconds);
						// When the full time is earlier than now and its recharge window would
						// start before midnight, the full time belongs to the next day. Example:
						// full 00:10:00 (600), 17 points, now 85000: 600-1800 ≤ 0, so pointMaxTime
						// becomes 87000. Without this, the next point would be due at once.
						if ((((pointMaxTime < currentTime)
						      && ((pointMaxTime - (600 * (20 - currentPoint))) <= 0)))) {
							pointMaxTime += 86400;
						}
					} else {
						// With 0 every threshold below is zero or negative, so the loop adds one
						// point per frame until 20. The drink and purchase handlers clear the full
						// time for this reason.
						pointMaxTime = 0;
					}
					// The next point is due 600 seconds per still-missing point before full time.
					// Example: full 43200, 18 points: 43200-600×1=42600, so at or after 42600 the
					// count becomes 19, and at 43200 it becomes 20.
					if (currentTime >= (pointMaxTime - (600 * (20 - (currentPoint + 1))))) {
						user[("challenge_point")] = (currentPoint + 1).ToString();
						// Reaching the cap clears the schedule, so a later drop below 20 starts
						// from the empty-time case.
						if (UnityScript.Lang.UnityBuiltins.parseInt((user[("challenge_point")]).ToString()) >= 20) {
							user[("challenge_full_time")] = string.Empty;
						}
					}
					widgetControl.statusWindowChallengePointInit();
				}
				// At most one point is added per frame, so several overdue points catch up over
				// successive frames.
				yield return null;
			}
			// The guard is released only after the status panel is hidden, which ends the while
			// loop.
			statusCheckLoop = false;
		}
	}
	
	public virtual void setSelectChallengeID(string name) {
		selectChallengeID = name;
	}
	
	/// <summary>
	/// Picks the pop-up for a challenge button in priority order: maintenance notice, roster full,
	/// enough points to start, own a drink item, enough fb_point to buy one, else a buy-points
	/// pop-up. Item "1" is the item used to recharge.
	/// </summary>
	public virtual global::System.Collections.IEnumerator checkChallenge(UnityEngine.GameObject button) {
		var item = (global::System.Collections.Generic.Dictionary<string, object>)DataControlBase.item[("1")];
		// Cost of item "1" from the item master, compared later against fb_point.
		var itemCost = UnityScript.Lang.UnityBuiltins.parseInt((item[("cost")]).ToString());
		int itemCount;
		// If the user owns item "1", item is replaced by the user's entry. Otherwise it stays the
		// master entry, so the later item != null test passes and only itemCount decides.
		if (DataControlBase.user_item.ContainsKey(("1"))) {
			item = (global::System.Collections.Generic.Dictionary<string, object>)DataControlBase.user_item[("1")];
			itemCount = UnityScript.Lang.UnityBuiltins.parseInt((item[("item_count")]).ToString());
		} else {
			itemCount = 0;
		}
		((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[]{};
		((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = null;
		// Throws if selectChallengeID is not a key in dataControlScript.challenge, so
		// setSelectChallengeID must have run first.
		var challengeObj = (global::System.Collections.Generic.Dictionary<string, object>)dataControlScript.challenge[(selectChallengeID)];
		var challengeMaster = (global::System.Collections.Generic.Dictionary<string, object>)challengeObj[("master")];
		// The maintenance flag is checked only when the maintenance detail exists. A value of 1
		// for "challenge" blocks the challenge with an info pop-up.
		if (((dataControlScript.maintenance_detail != null)
		     && global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail[("challenge")], 1))) {
			// No transition runs here, because openPopUp was cleared above.
			yield return StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("689")));
		} else if (dataControlScript.playerCnt >= UnityScript.Lang.UnityBuiltins.parseInt((user[("max_player_cnt")]).ToString())) {
			((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = scoutControl.scoutPopUpPlayerMax;
			// The player count has reached max_player_cnt, so the scout pop-up for a full roster
			// opens instead of the match.
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		} else if (UnityScript.Lang.UnityBuiltins.parseInt((user[("challenge_point")]).ToString()) >= UnityScript.Lang.UnityBuiltins.parseInt((challengeMaster[("play_cost")]).ToString())) {
			((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpStart").gameObject);
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// The start pop-up's labels get the challenge ID only after the transition has opened
			// it.
			widgetControl.setTextInChildren(selectChallengeID.ToString(), ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpStart").gameObject));
		} else if (((item != null)
		            && (itemCount >= 1))) {
			((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpUseDrink").gameObject);
			// Reached only when challenge points are short and itemCount is at least 1.
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			widgetControl.setTextInChildren("1", ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpUseDrink").gameObject));
		} else if (UnityScript.Lang.UnityBuiltins.parseInt((user[("fb_point")]).ToString()) >= itemCost) {
			((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint").gameObject);
			// The cost label reads itemCost followed by word 690. Example: 3 points against a
			// play_cost of 5, no drink, fb_point 120, cost 100 shows "100" plus that word.
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			((UILabel)((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint/costLabel").gameObject).GetComponent(typeof(UILabel))).text = ((itemCost + languageControlScript.getWord("690")));
			widgetControl.setTextInChildren("1", ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint").gameObject));
		} else {
			((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpBuyPoint").gameObject);
			// Fallback when points, drinks and fb_point are all short.
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			widgetControl.setTextInChildren("1", ((UnityEngine.GameObject)challengePanel.Find("challengePopUpPanel/challengePopUpBuyPoint").gameObject));
		}
	}
	
	/// <summary>
	/// Sends the match request. On result 1 it records progress, starts the highlight, and fetches
	/// presents (after a defeat) and the player list. On result -3 it shows a notice and rebuilds
	/// the challenge list.
	/// </summary>
	public virtual global::System.Collections.IEnumerator startChallengeHighlight(UnityEngine.GameObject button) {
		yield return StartCoroutine_Auto(dataControl.sendExecuteChallenge(selectChallengeID));
		if ((dataControlScript.result == 1)) {
			// The tutorial is marked as seen once in PlayerPrefs, and its panel is hidden if
			// present.
			if (!UnityEngine.PlayerPrefs.HasKey("ttrChallenge")) {
				UnityEngine.PlayerPrefs.SetInt("ttrChallenge", 1);
				UnityEngine.Debug.Log("cache the ttrChallenge");
				if (UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel") != null) {
					((UnityEngine.GameObject)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel").gameObject).SetActive(false);
				}
			}
			var challengeObj = (global::System.Collections.Generic.Dictionary<string, object>)dataControlScript.challenge[(selectChallengeID)];
			var challengeMaster = (global::System.Collections.Generic.Dictionary<string, object>)challengeObj[("master")];
			// For non-event challenges, PlayerPrefs keeps the highest challenge ID started.
			// Example: cached 5 with a selected "3" stays 5, while "7" replaces it.
			if (PKSC.EventChallengeFlag.IsNonEvent(challengeMaster)) {
				if (UnityEngine.PlayerPrefs.HasKey("challenge_id")) {
					var cashedChallengeID = UnityEngine.PlayerPrefs.GetInt("challenge_id");
					if ((UnityScript.Lang.UnityBuiltins.parseInt(selectChallengeID) > cashedChallengeID)) {
						UnityEngine.PlayerPrefs.SetInt("challenge_id", UnityScript.Lang.UnityBuiltins.parseInt(selectChallengeID));
					}
				} else {
					UnityEngine.PlayerPrefs.SetInt("challenge_id", UnityScript.Lang.UnityBuiltins.parseInt(selectChallengeID));
				}
			}
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// The highlight is started without waiting, so the requests below run while it plays.
			StartCoroutine_Auto(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(UIControl.challengePanel.gameObject, (user[("team_name")]).ToString(), (challengeMaster[("team_name")]).ToString(), 1));
			// A win raises the local win_cnt, stored back as a string so later parseInt calls
			// still work.
			if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.highlight[("match_result")], 1)) {
				challengeObj[("win_cnt")] = (UnityScript.Lang.UnityBuiltins.parseInt((challengeObj[("win_cnt")]).ToString()) + 1).ToString();
				dataControlScript.challenge[(selectChallengeID)] = challengeObj;
			}
			// After a defeat, presents are requested. receivedPresent records whether the request
			// succeeded.
			if (dataControlScript.isChallengeDefeat) {
				receivedPresent = false;
				yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetPresent(false));
				if ((dataControlScript.result == 1)) {
					receivedPresent = true;
				}
			}
			// Cleared before the request and set only on success. onChallengeHighlightBackButton
			// reads it to decide whether to retry.
			dataControlScript.receivedPlayer = false;
			yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetPlayer(false));
			if ((dataControlScript.result == 1)) {
				dataControlScript.receivedPlayer = true;
			}
			((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).playerForceCalculation();
		}
		else if ((dataControlScript.result == -3)) {
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			yield return StartCoroutine_Auto(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("694")));
			yield return StartCoroutine_Auto(((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeChallengeWindow());
			// Each regenerated window starts its animation in parallel. They are not awaited.
			var wins = challengePanel.transform.Find("challengeTopPanel/challengeWindowPanel/grid").GetComponentsInChildren(typeof(windowAnimScript));
			foreach (UnityEngine.Component win in wins) {
				StartCoroutine_Auto(((windowAnimScript)win.GetComponent(typeof(windowAnimScript))).startAnim());
			}
		}
	}
	
	/// <summary>
	/// Slot 0 gets the next panel in the branch below. Slots 1 and 2 reopen the status and bottom
	/// menu panels.
	/// </summary>
	public virtual global::System.Collections.IEnumerator onChallengeHighlightBackButton(UnityEngine.GameObject button) {
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[3];
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = UIControl.statusPanel.gameObject;
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = UIControl.menuBottomPanel.gameObject;
		// If the player list did not arrive during the highlight, it is requested again until
		// result is 1. This loop has no retry limit.
		if (!dataControlScript.receivedPlayer) {
			while (true) {
				yield return StartCoroutine_Auto(dataControl.sendGetPlayer(true));
				if (dataControlScript.result == 1) {
					break;
				}
				// Waits one frame between failed attempts.
				yield return null;
			}
		}
		// Event matches go to the get-player presentation. Other matches go straight to the result
		// panel.
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.highlight[("event")], 1)) {
			((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((UnityEngine.GameObject)challengePanel.transform.Find("challengeGetPlayerPanel").gameObject);
			yield return StartCoroutine_Auto(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1));
			challengeGetPlayerInit();
		}
		else {
			((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((UnityEngine.GameObject)challengePanel.transform.Find("challengeResultPanel").gameObject);
			yield return StartCoroutine_Auto(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1));
			StartCoroutine_Auto(challengeMatchResultReplace());
		}
		// The status panel reopens here, so the point recharge loop restarts. The statusCheckLoop
		// guard prevents a duplicate loop.
		StartCoroutine_Auto(checkChallengePoint());
	}
	
	/// <summary>
	/// Points eventControlScript's static text label and effect panel at this screen's scout stage,
	/// clears previous effects, and then starts the timed flow.
	/// </summary>
	public virtual void challengeGetPlayerInit() {
		eventControl = ((eventControlScript)gameObject.GetComponent(typeof(eventControlScript)));
		eventControlScript.textLabel = ((UnityEngine.GameObject)challengePanel.Find("challengeGetPlayerPanel/scoutStagePrefab/topPanel/textLabel").gameObject);
		eventControlScript.effectPanel = ((UnityEngine.GameObject)challengePanel.Find("challengeGetPlayerPanel/scoutStagePrefab/botPanel/adjustPanel/effectPanel").gameObject).transform;
		eventControl.clearAll();
		StartCoroutine_Auto(challengeGetPlayerFlow());
	}
	
	/// <summary>
	/// Timed reveal of the obtained player, about 7 seconds in total (2 + 1.8 + 0.8 + 0.4 + 2). It
	/// uses scoutPlayer[0], so the player list must be loaded first.
	/// </summary>
	public virtual global::System.Collections.IEnumerator challengeGetPlayerFlow() {
		StartCoroutine_Auto(eventControl.makeText(string.Empty));
		yield return new UnityEngine.WaitForSeconds(2f);
		eventControl.makePlayer(scoutControl.scoutPlayerPrefab, UnityEngine.Vector3.zero, (dataControlScript.scoutPlayer[0]));
		StartCoroutine_Auto(eventControl.makeText((((languageControlScript.getWord("695") + (user[("team_name")]))) + languageControlScript.getWord("696"))));
		yield return new UnityEngine.WaitForSeconds(1.8f);
		eventControl.makeEffect(scoutControl.scoutEffect1Prefab, UnityEngine.Vector3.zero);
		StartCoroutine_Auto(((effectAnimScript)((UnityEngine.GameObject)challengePanel.transform.Find("challengeGetPlayerPanel/scoutStagePrefab/curtainPanel/curtainAnimPanel").gameObject).GetComponent(typeof(effectAnimScript))).startAnim());
		yield return new UnityEngine.WaitForSeconds(0.8f);
		// The window's textLabel is filled 0.4 seconds later.
		var msWindowObj = eventControl.makeEffect(scoutControl.eventWindowPrefab, new UnityEngine.Vector3(0, 0, 0));
		yield return new UnityEngine.WaitForSeconds(0.4f);
		eventControl.makeTextAnywhere(((UnityEngine.GameObject)msWindowObj.transform.Find("adjustPanel/textLabel").gameObject), languageControlScript.getWord("697"));
		yield return new UnityEngine.WaitForSeconds(2f);
		// The back button's clearScreen child is set to send challengePlayerDetailReplace, which
		// continues the flow when tapped.
		var backButton = eventControl.makeEffect(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).backButton, new UnityEngine.Vector3(-2000, 1700, -460));
		((UIButtonMessage)((UnityEngine.GameObject)backButton.transform.Find("clearScreen").gameObject).GetComponent(typeof(UIButtonMessage))).functionName = ("challengePlayerDetailReplace");
	}
	
	/// <summary>
	/// Shows the detail panel of the obtained player, identified by
	/// dataControlScript.scoutPlayerUniqueID.
	/// </summary>
	public virtual global::System.Collections.IEnumerator challengePlayerDetailReplace() {
		eventControl.clearAll();
		var button = ((UnityEngine.GameObject)challengePanel.transform.Find("challengeGetPlayerPanel").gameObject);
		UnityEngine.GameObject panel;
		// The panel is created from its prefab on first use and renamed, so later calls find and
		// reuse it. Scale and position are reset after parenting.
		if (!(bool)challengePanel.transform.Find("challengePlayerDetailPanel")) {
			var challengePlayerDetailPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("challengePlayerDetailPanelPrefab");
			var challengePlayerDetailPanel = ((UnityEngine.Transform)UnityEngine.Object.Instantiate(challengePlayerDetailPrefab));
			challengePlayerDetailPanel.gameObject.name = ("challengePlayerDetailPanel");
			challengePlayerDetailPanel.transform.parent = (challengePanel.transform);
			challengePlayerDetailPanel.localScale = new UnityEngine.Vector3(1, 1, 1);
			challengePlayerDetailPanel.localPosition = new UnityEngine.Vector3(0, 0, 0);
			panel = challengePlayerDetailPanel.gameObject;
		} else {
			panel = challengePanel.transform.Find("challengePlayerDetailPanel").gameObject;
		}
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = ("mainPanel/challengePanel/challengePlayerDetailPanel");
		// Transition targets are taken from transitionInfos after openUI[0] is pointed at the
		// detail panel path.
		yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// A rejected stamp left from an earlier showing is removed before the panel is filled.
		if (panel.transform.Find("adjustCenterPanel/playerDetailPrefab/rejectedStampPrefab") != null) {
			UnityEngine.Object.Destroy(((UnityEngine.GameObject)panel.transform.Find("adjustCenterPanel/playerDetailPrefab/rejectedStampPrefab").gameObject));
		}
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		// new_player is written into the shared player entry from challengeGetplayerCheck, before
		// editPlayerDetailInit3 reads the player.
		var playerObj = (global::System.Collections.Generic.Dictionary<string, object>)DataControlBase.player[(dataControlScript.scoutPlayerUniqueID)];
		if (dataControlScript.challengeGetplayerCheck) {
			playerObj[("new_player")] = 1;
		} else {
			playerObj[("new_player")] = 0;
		}
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editPlayerDetailInit3(panel.transform, dataControlScript.scoutPlayerUniqueID);
		// The delete button gets the player's unique ID, and its init runs only when the button is
		// active.
		var db = ((UnityEngine.Transform)panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDeleteButton"));
		((labelReplaceScript)((UnityEngine.GameObject)db.transform.Find("playerUniqueID").gameObject).GetComponent(typeof(labelReplaceScript))).id = dataControlScript.scoutPlayerUniqueID;
		if (db.gameObject.activeSelf) {
			((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editDeleteButtonInit2(db);
		}
	}
	
	/// <summary>
	/// Leaves the player detail panel and then shows the match result.
	/// </summary>
	public virtual global::System.Collections.IEnumerator onNextButtonInChallengePlayerDetail(UnityEngine.GameObject button) {
		yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		StartCoroutine_Auto(challengeMatchResultReplace());
	}
	
	/// <summary>
	/// Fills the result window from highlight.detail. It labels WIN, LOSE or DRAW by goal counts,
	/// sets the tips win flag, and after a defeat opens a defeat pop-up.
	/// </summary>
	public virtual global::System.Collections.IEnumerator challengeMatchResultReplace() {
		var resultWindow = ((UnityEngine.GameObject)challengePanel.transform.Find("challengeResultPanel/resultWindowPrefab").gameObject);
		var detailObj = (global::System.Collections.Generic.Dictionary<string, object>)dataControlScript.highlight[("detail")];
		var challengeObj = (global::System.Collections.Generic.Dictionary<string, object>)dataControlScript.challenge[(selectChallengeID)];
		var challengeMaster = (global::System.Collections.Generic.Dictionary<string, object>)challengeObj[("master")];
		var button = ((UnityEngine.GameObject)challengePanel.transform.Find("challengeResultPanel").gameObject);
		widgetControl.setTextInChildren(selectChallengeID, resultWindow);
		// Goals are compared as integers. Example: 2 to 1 gives WIN and win_flg "1", and 1 to 1
		// gives DRAW and win_flg "0".
		if (UnityScript.Lang.UnityBuiltins.parseInt((detailObj[("user_goal_count")]).ToString()) > UnityScript.Lang.UnityBuiltins.parseInt((detailObj[("enemy_goal_count")]).ToString())) {
			((UILabel)((UnityEngine.GameObject)resultWindow.transform.Find("userStateLabel").gameObject).GetComponent(typeof(UILabel))).text = ("[ffa900]WIN");
			// win_flg is written only when tips has no type_id or type_id is "0". Other tip types
			// keep their value.
			if (!dataControlScript.tips.ContainsKey("type_id")) {
				dataControlScript.tips[("win_flg")] = ("1");
			} else if ((dataControlScript.tips[("type_id")]).ToString() == "0") {
				dataControlScript.tips[("win_flg")] = ("1");
			}
		} else if (UnityScript.Lang.UnityBuiltins.parseInt((detailObj[("user_goal_count")]).ToString()) < UnityScript.Lang.UnityBuiltins.parseInt((detailObj[("enemy_goal_count")]).ToString())) {
			((UILabel)((UnityEngine.GameObject)resultWindow.transform.Find("userStateLabel").gameObject).GetComponent(typeof(UILabel))).text = ("[1d7abb]LOSE");
			if (!dataControlScript.tips.ContainsKey("type_id")) {
				dataControlScript.tips[("win_flg")] = ("0");
			} else if ((dataControlScript.tips[("type_id")]).ToString() == "0") {
				dataControlScript.tips[("win_flg")] = ("0");
			}
		} else {
			((UILabel)((UnityEngine.GameObject)resultWindow.transform.Find("userStateLabel").gameObject).GetComponent(typeof(UILabel))).text = ("[ffffff]DRAW");
			// A draw sets win_flg "0", the same as a loss.
			if (!dataControlScript.tips.ContainsKey("type_id")) {
				dataControlScript.tips[("win_flg")] = ("0");
			} else if ((dataControlScript.tips[("type_id")]).ToString() == "0") {
				dataControlScript.tips[("win_flg")] = ("0");
			}
		}
		((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).tipsPanelReplace(((UnityEngine.Transform)resultWindow.transform.Find("tipsPanel")), dataControlScript.tips);
		// Event challenges get the title word 123 instead of the window's default title.
		if (PKSC.EventChallengeFlag.IsEvent(challengeMaster)) {
			((UILabel)((UnityEngine.GameObject)resultWindow.transform.Find("titleLabel").gameObject).GetComponent(typeof(UILabel))).text = ((languageControlScript.getWord("123")));
		}
		// The defeat pop-up waits until the fade screen is gone, then shows the black screen and a
		// 0.2 second pause.
		if (dataControlScript.isChallengeDefeat) {
			while (UIControl.fadeScreen.gameObject.activeInHierarchy) {
				yield return null;
			}
			UIControl.blackScreen.gameObject.SetActive(true);
			yield return new UnityEngine.WaitForSeconds(0.2f);
			// Defeat1 needs new_challenge to contain team_name. A missing new_challenge and one
			// without a team both fall back to Defeat2.
			if (detailObj.ContainsKey("new_challenge")) {
				var newChallengeMaster = (global::System.Collections.Generic.Dictionary<string, object>)detailObj[("new_challenge")];
				if (newChallengeMaster.ContainsKey("team_name")) {
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = challengePopUpDefeat1;
					yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				} else {
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = challengePopUpDefeat2;
					yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}
			} else {
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = challengePopUpDefeat2;
				yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
	}
	
	/// <summary>
	/// Uses drink item "1". On success the cleared full time makes checkChallengePoint refill the
	/// points one per frame.
	/// </summary>
	public virtual global::System.Collections.IEnumerator onUseChallengeDrinkButton(UnityEngine.GameObject button) {
		yield return StartCoroutine_Auto(dataControl.sendUseItem("1"));
		if (dataControlScript.result == 1) {
			user[("challenge_full_time")] = string.Empty;
			yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			StartCoroutine_Auto(checkChallengePoint());
		}
	}
	
	/// <summary>
	/// Buys item "1", then uses it. Both requests report through dataControlScript.result.
	/// </summary>
	public virtual global::System.Collections.IEnumerator onUseFCToChargeCPButton(UnityEngine.GameObject button) {
		yield return StartCoroutine_Auto(dataControl.sendBuyItem("1", true));
		if ((dataControlScript.result == 1)) {
			yield return StartCoroutine_Auto(dataControl.sendUseItem("1"));
			if ((dataControlScript.result == 1)) {
				// The full time is cleared only when the use succeeds, so only then does the
				// refill reach 20.
				user[("challenge_full_time")] = string.Empty;
				yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			// Runs after any successful purchase, even if the use failed, so the status window
			// shows the spent currency.
			widgetControl.statusWindowInit();
			StartCoroutine_Auto(checkChallengePoint());
		}
	}
}

#pragma warning restore 1591
