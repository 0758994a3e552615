/*
 * Handles a tap on one of the main menu buttons as a single coroutine. It clears shared book
 * caches, picks at most one screen branch by the button's name or by the cgy value of an attached
 * link_id, and for that screen fetches server data, shows a tutorial when its PlayerPrefs key is
 * missing, fills panel widgets and waits for the button's transitionButtonScript to finish its
 * transition. Server requests are coroutines on dataControlScript that report through the static
 * dataControlScript.result, which each branch reads right after yielding to the request, so that
 * order must be kept. Other scripts are reached through GetComponent on the same GameObject or
 * through SendMessage by method name. After the branch, a common tail calls destroyCheck on
 * leftover loaded groups, refreshes badges, caches a date string and sets isMenuInit, which the
 * challenge branch reads on later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class UIControlScript : UIControlBase
	{


/// <summary>
/// Runs as a Unity coroutine. Each yield return of StartCoroutine_Auto suspends it until that
/// nested coroutine finishes, while StartCoroutine_Auto without yield starts work that runs
/// alongside it. If no branch matches the button, only clearScreen is hidden, and the common tail
/// still runs.
/// </summary>
public virtual IEnumerator menuButtonClick(UnityEngine.GameObject button)
{
// Stays null unless the battle branch finds a non-null "cup" entry in dataControlScript.userMatch;
// every read of it sits inside the hasCupData check.
var cupObj = (Dictionary<string, object>) null;
// Always true. It is compared with the activeSelf of the match result tutorial panel in the
// other-screen branch, so that panel is hidden only when it is active.
var mjt = true;
// Both coroutines are started without yield, so this method does not wait for them before choosing
// a branch.
StartCoroutine_Auto(((bookControlScript)gameObject.GetComponent(typeof(bookControlScript))).getOutPlayerBook());
StartCoroutine_Auto(((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).menuButtonUserMatchTerm());
// Both book collections are static on dataControlScript and are emptied on every menu tap, before
// any branch runs.
dataControlScript.comboBook.Clear();
dataControlScript.playerBook.Clear();
((UnityEngine.Component)clearScreen).gameObject.SetActive(true);
// League branch. Because && binds tighter than ||, it runs when the button is named
// menu_leagueButton and the league panel is not active in the hierarchy, or when the button
// carries a link_id whose cgy is "16", whatever its name or the panel state. The edit, challenge,
// other and battle branches follow the same pattern with cgy "17", "0", "19" and "18". The scout
// branch has no link_id alternative.
if (button.gameObject.name == "menu_leagueButton" && !leagueTopPanel.gameObject.activeInHierarchy || (bool) (UnityEngine.Object)button.gameObject.GetComponent(typeof(link_id)) && ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy == "16")
	{
	// On the first league visit the tutorial is loaded and ttrLeague is written before the
	// tutorial window is opened. Every later tap takes the else path, whether or not the tutorial
	// was finished.
	if (!UnityEngine.PlayerPrefs.HasKey("ttrLeague"))
		{
		// The load is yielded so the panel exists under commonPanel/tutorialPanel before
		// tutrialWindowOn looks it up by that path further down.
		yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialLeaguePanel", "dev_tutorialLeaguePanel", ((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel")).transform, new UnityEngine.Vector3(0, 0, 0), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
		menuButtonSpriteChange("league");
		UnityEngine.PlayerPrefs.SetInt("ttrLeague", 1);
		UnityEngine.Debug.Log("cache the ttrLeague");
		// On this tutorial path only, the lower and upper player sprites of the first league card
		// get fixed player_id values. Find returns null when the hierarchy path does not match,
		// and the member access on it then throws.
		var leagueCardPrefab1 = (UnityEngine.Transform) ((UnityEngine.Component)leagueTopPanel.transform.Find("leagueCenterPanel/leagueCenterCardPanel/grid/leagueCardPrefab1")).transform;
		((spriteReplaceScript)((UnityEngine.Component)leagueCardPrefab1.transform.Find("lowerCardPrefab/cardInfoPrefab/playerPanel/player")).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = (int) 7233;
		((spriteReplaceScript)((UnityEngine.Component)leagueCardPrefab1.transform.Find("upperCardPrefab/cardInfoPrefab/playerPanel/player")).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = (int) 9608;
		// The button's transition is awaited before the tutorial window is started.
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		// tutrialWindowOn is not awaited, so statusWindowInit is sent right after the window
		// coroutine starts.
		StartCoroutine_Auto(tutrialWindowOn(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel")).gameObject));
		((UnityEngine.Component)this).SendMessage("statusWindowInit");
		}
	else
		{
		// Later visits await checkDate(true) and then pass the button to leagueTopPanelActive by
		// SendMessage. This path calls neither doTransition nor statusWindowInit here.
		yield return StartCoroutine_Auto(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
		((UnityEngine.Component)this).SendMessage("leagueTopPanelActive", button);
		}
	}
	else if (button.gameObject.name == "menu_scoutButton" && !scoutTopPanel.gameObject.activeInHierarchy)
		{
		// Scout branch, entered only by button name while the scout panel is not active. The menu
		// sprite changes before any server call. The challenge, other and battle branches change
		// it only after their data request succeeds.
		menuButtonSpriteChange("scout");
		if (!UnityEngine.PlayerPrefs.HasKey("ttrScout"))
			{
			// The tutorial scout request is repeated until dataControlScript.result equals 1, and
			// each attempt is awaited. If the server keeps failing, this loop never exits and the
			// tutorial never appears.
			var isGetTutorialScoutData = false;
			while (!isGetTutorialScoutData)
				{
				yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetTutorialScout());
				isGetTutorialScoutData = RuntimeServices.EqualityOperator(dataControlScript.result, 1);
				}
			yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialScoutPanel", "dev_tutorialScoutPanel", ((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel")).transform, new UnityEngine.Vector3(0, 0, 960), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
			// If the league tutorial panel is still in the hierarchy, it is closed and that close
			// is awaited before the scout tutorial is opened, so the two are not shown together.
			if (((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel")!=null))
				{
				yield return StartCoroutine_Auto(tutorialWindowOff(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel")).gameObject));
				}
			// The scout tutorial window opens without waiting, and the loading panel is hidden
			// directly through NGUITools.
			StartCoroutine_Auto(tutrialWindowOn(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutPanel")).gameObject));
			NGUITools.SetActive(((UnityEngine.Component)loadingPanel).gameObject, false);
			}
		else
			{
			// checkDate(true) runs only for players who already have the ttrScout key.
			yield return StartCoroutine_Auto(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
			}
		// Both scout paths end here. activeWindow is awaited before doTransition, and
		// statusWindowInit is sent only after both finish.
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UnityEngine.Component)this).SendMessage("statusWindowInit");
		}
		else if (button.gameObject.name == "menu_editButton" && !editTopPanel.gameObject.activeInHierarchy || (bool) (UnityEngine.Object)button.gameObject.GetComponent(typeof(link_id)) && ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy == "17")
			{
			// Edit branch. editPanelType is set to 0 here and to 1 by the battle branch, so any
			// reader sees the value from whichever of the two screens opened last.
			menuButtonSpriteChange("edit");
			editControlScript.editPanelType = (int) 0;
			// On the first edit visit the edit tutorial is loaded. If the second scout result
			// tutorial panel is still present, its close is awaited before the edit tutorial
			// opens. This method does not write ttrEdit.
			if (!UnityEngine.PlayerPrefs.HasKey("ttrEdit"))
				{
				yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialEditTopPanel", "dev_tutorialEditTopPanel", ((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel")).transform, new UnityEngine.Vector3(0, 0, 0), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
				// Casting to UnityEngine.Object and then to bool uses Unity's existence test,
				// which is false for a missing or destroyed object.
				if ((bool) (UnityEngine.Object)((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutResult2Panel")))
					{
					yield return StartCoroutine_Auto(tutorialWindowOff(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutResult2Panel")).gameObject));
					}
				StartCoroutine_Auto(tutrialWindowOn(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel")).gameObject));
				}
				// formShopButton is shown only when maintenance_detail has a managerProcessMode
				// key whose value equals 1. A missing key or any other value, for example 0, hides
				// it.
				if (dataControlScript.maintenance_detail.ContainsKey("managerProcessMode"))
					{
					if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["managerProcessMode"], 1))
						{
						((UnityEngine.Component)editTopPanel.transform.Find("topPanel/formShopButton")).gameObject.SetActive(true);
						}
					else
						{
						((UnityEngine.Component)editTopPanel.transform.Find("topPanel/formShopButton")).gameObject.SetActive(false);
						}
					}
					else
						{
						((UnityEngine.Component)editTopPanel.transform.Find("topPanel/formShopButton")).gameObject.SetActive(false);
						}
				// Edit badges are refreshed before the transition starts.
				editTopBadgeOnOff();
				yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				// currentFormTab is taken from dataControlScript.mainDeck only after the
				// transition has finished. editFormationTabReplace is sent after that assignment.
				editControlScript.currentFormTab = dataControlScript.mainDeck;
				((UnityEngine.Component)this).SendMessage("editFormationTabReplace");
				((UnityEngine.Component)this).SendMessage("statusWindowInit");
			}
			else if (button.gameObject.name == "menu_challeButton" && (((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Panel") == null) && ((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Panel") == null) || !((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Panel")).gameObject.activeInHierarchy && !((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Panel")).gameObject.activeInHierarchy) || (bool) (UnityEngine.Object)button.gameObject.GetComponent(typeof(link_id)) && ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy == "0")
				{
				// Challenge branch. Its name test holds when neither challenge top panel exists
				// yet, or when both exist and are inactive; a link_id with cgy "0" also enters it.
				// challengeInitFlg gates the rest: no part of the challenge screen is built unless
				// it becomes true.
				var challengeInitFlg = false;
				// When isMenuInit is true, sendGetChallengeData is awaited and must leave result
				// at 1. When it is false, the fetch is skipped and the flag is set directly. This
				// method sets isMenuInit to true at its very end.
				if (isMenuInit)
					{
					yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetChallengeData());
					if (RuntimeServices.EqualityOperator(dataControlScript.result, 1))
						{
						challengeInitFlg = true;
						}
					}
				else
				{
				challengeInitFlg = true;
				}
				if (challengeInitFlg)
					{
					menuButtonSpriteChange("challe");
					// The four challenge prefabs are loaded one after another, and each load is
					// awaited. Both top panels are placed at (5000, -2000, 0) and both headers at
					// z -20. The code below picks one panel and one header by challengeType.
					yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop1Panel", "challengeTop1Panel", challengePanel.transform, new UnityEngine.Vector3(5000, -2000, 0), new UnityEngine.Vector3(1, 1, 1), "CHALLENGE"));
					yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop1Headder", "challengeTop1Headder", challengePanel.transform, new UnityEngine.Vector3(0, 0, -20), new UnityEngine.Vector3(1, 1, 1), "CHALLENGE"));
					yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop2Panel", "challengeTop2Panel", challengePanel.transform, new UnityEngine.Vector3(5000, -2000, 0), new UnityEngine.Vector3(1, 1, 1), "CHALLENGE"));
					yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop2Headder", "challengeTop2Headder", challengePanel.transform, new UnityEngine.Vector3(0, 0, -20), new UnityEngine.Vector3(1, 1, 1), "CHALLENGE"));
					// When challengeType is 2 and ChallengeVictoryCounter.CheckChallengeData
					// accepts dataControlScript.challenge, a victory counter prefab is loaded
					// under challengeTop2Headder. This happens before the tutorial check, so the
					// counter is created even when the tutorial then forces challengeType to 1.
					if (RuntimeServices.EqualityOperator(dataControlScript.challengeType, 2))
						{
						if (ChallengeVictoryCounter.instance.CheckChallengeData(dataControlScript.challenge))
							{
							// The as-cast gives null instead of throwing when the component is
							// absent.
							var loadCtrl = this.gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript;
							yield return StartCoroutine_Auto(loadCtrl.LoadAndCreateObject("ChallengeVictoryCounterPrefab",
								"ChallengeVictoryCounterPrefab",
								((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Headder")).transform,
								new UnityEngine.Vector3(0, 90, 0),
								new UnityEngine.Vector3(1, 1, 1),
								"CHALLENGE"));
							}
						}
					// First challenge visit: the intro tutorial panel is hidden if present, and
					// the challenge tutorial is loaded. The method then polls each frame until
					// Find sees the tutorial before opening it. challengeType is forced to 1, so
					// the first top panel and header are used, with their badge set from
					// checkBadge("challenge").
					if (!UnityEngine.PlayerPrefs.HasKey("ttrChallenge"))
						{
						if (((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel") != null))
							{
							((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel")).gameObject.SetActive(false);
							}
						yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialChallengePanel", "dev_tutorialChallengePanel", ((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel")).transform, new UnityEngine.Vector3(0, 0, 46), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
						// yield return null resumes this loop on the next frame. If the panel
						// never appears, the loop never ends.
						while ((((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel") == null)))
							{
							yield return  null;
							}
						StartCoroutine_Auto(tutrialWindowOn(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel")).gameObject));
						dataControlScript.challengeType = (int) 1;
						challengeTopPanel = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Panel")).transform;
						challengeTopHeadder = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Headder")).transform;
						((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Headder/changeChallengeTypeButton/animPanel/badge")).gameObject.SetActive(((dataControlScript)((UnityEngine.Component)this).gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
						}
					else
					{
					// Later visits await checkDate(true) first. While PlayerPrefs has no
					// first_show_event_challenge key, challengeType is forced to 1 before the
					// choice below, so a stored 2 is ignored until that key exists.
					yield return StartCoroutine_Auto(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
						if (!UnityEngine.PlayerPrefs.HasKey("first_show_event_challenge"))
							{
							dataControlScript.challengeType = (int) 1;
							}
						// A challengeType of 2 selects the second panel and header, sets the badge
						// on its page name bar and calls latestCache("challenge"). Any other value
						// selects the first pair and sets the badge on the change-type button. For
						// example, challengeType 3 takes the first pair.
						if (RuntimeServices.EqualityOperator(dataControlScript.challengeType, 2))
							{
							challengeTopPanel = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Panel")).transform;
							challengeTopHeadder = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Headder")).transform;
							((UnityEngine.Component)challengePanel.transform.Find("challengeTop2Headder/pageNameBarPrefab/badge")).gameObject.SetActive(((dataControlScript)((UnityEngine.Component)this).gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
							((dataControlScript)((UnityEngine.Component)this).gameObject.GetComponent(typeof(dataControlScript))).latestCache("challenge");
							}
							else
							{
							challengeTopPanel = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Panel")).transform;
							challengeTopHeadder = ((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Headder")).transform;
							((UnityEngine.Component)challengePanel.transform.Find("challengeTop1Headder/changeChallengeTypeButton/animPanel/badge")).gameObject.SetActive(((dataControlScript)((UnityEngine.Component)this).gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
							}
					}
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[(int) 0] = challengeTopPanel.gameObject;
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[(int) 3] = challengeTopHeadder.gameObject;
					// The chosen panel and header were just written into slots 0 and 3 of the
					// button's openUI, ahead of activeWindow and doTransition. makeChallengeWindow
					// on the chosen panel's challengeWindowPanel is awaited between those two
					// calls, using the same challengeType that picked the panel.
					yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
					yield return StartCoroutine_Auto(((makeChallengeWindowScript)((UnityEngine.Component)challengeTopPanel.transform.Find("challengeWindowPanel")).gameObject.GetComponent(typeof(makeChallengeWindowScript))).makeChallengeWindow(dataControlScript.challengeType));
					yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
					((UnityEngine.Component)this).SendMessage("statusWindowInit");
				}
			}
			else if (button.gameObject.name == "menu_otherButton" && !otherTopPanel.gameObject.activeInHierarchy || (bool) (UnityEngine.Object)button.gameObject.GetComponent(typeof(link_id)) && ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy == "19")
				{
				// Other branch. getOtherTopData is awaited, and the rest of the branch runs only
				// if it leaves result at 1. On failure, the menu sprite, tutorial and transition
				// are all skipped.
				yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getOtherTopData());
				if (RuntimeServices.EqualityOperator(dataControlScript.result, 1))
					{
					menuButtonSpriteChange("other");
					// While ttrAchievement is unset, an active match result tutorial panel is
					// hidden, and the intro tutorial is loaded. The method polls each frame until
					// the intro panel is found, then opens it without waiting. This method does
					// not write ttrAchievement.
					if (!UnityEngine.PlayerPrefs.HasKey("ttrAchievement"))
						{
						// The Find null check comes first, so activeSelf is read only when the
						// panel exists.
						if (((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel")!=null) && RuntimeServices.EqualityOperator(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel")).gameObject.activeSelf, mjt))
							{
							((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel")).gameObject.SetActive(false);
							}
						yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialAMIntroPanel", "dev_tutorialAMIntroPanel", ((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel")).transform, new UnityEngine.Vector3(0, 0, 0), new UnityEngine.Vector3(1, 1, 1), "TUTORIAL"));
						while (((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialAMIntroPanel")==null))
							{
							yield return  null;
							}
						StartCoroutine_Auto(tutrialWindowOn(((UnityEngine.Component)commonPanel.transform.Find("tutorialPanel/dev_tutorialAMIntroPanel")).gameObject));
						}
						// Runs whether or not the tutorial was shown. makeOtherTopWindow is sent
						// only after the transition finishes.
						yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
						((UnityEngine.Component)this).SendMessage("makeOtherTopWindow");
						((UnityEngine.Component)this).SendMessage("statusWindowInit");
						}
			}
			else if (button.gameObject.name == "menu_battleButton" && !userMatchTopPanel.gameObject.activeInHierarchy || (bool) (UnityEngine.Object)button.gameObject.GetComponent(typeof(link_id)) && ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy == "18")
			{
			// Battle branch. userMatchMainte becomes true only when maintenance_detail is
			// non-null, has a userMatch key, and that value is not 0. A null dictionary or a
			// missing key leaves it false, so the data requests go ahead.
			var userMatchMainte = false;
			if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("userMatch"))
				{
				if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["userMatch"], 0))
					{
					userMatchMainte = true;
					}
					else
					{
					userMatchMainte = false;
					}
				}
			if (!userMatchMainte)
				{
				// getUserMatch(true) and then getDeck are awaited in order, and each is checked
				// through result. If getUserMatch fails, only the cup badge and challenge
				// attention steps below run. If only getDeck fails, the match panel setup and the
				// transition are skipped, but the cup button is still configured.
				yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true));
				if (RuntimeServices.EqualityOperator(dataControlScript.result, 1))
					{
					yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getDeck());
						if (RuntimeServices.EqualityOperator(dataControlScript.result, 1))
							{
							menuButtonSpriteChange("battle");
								// The pokeLeaguerButton widgets and pokeLeaguerDeckTab are
								// disabled when maintenance_detail is null, has no
								// pokeleaguerMainte key, or that value's text is "2"; in that case
								// the tab label reads "Coming Soon..." at alpha 0.62. Because the
								// value is compared through ToString, a number 2 and a string "2"
								// both disable them. Otherwise they are enabled, and the tab label
								// gets word "1172" at full alpha.
								if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) || !dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") || RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString(), "2"))
									{
									((UnityEngine.Collider) (UnityEngine.BoxCollider)pokeLeaguerButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("count")).gameObject.SetActive(false);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("rateMatch")).gameObject.SetActive(false);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("DescriptionLabel")).gameObject.SetActive(false);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("nameLabel")).gameObject.SetActive(false);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("labelPanel")).gameObject.SetActive(false);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("closePanel")).gameObject.SetActive(true);
									((UnityEngine.Collider) (UnityEngine.BoxCollider)pokeLeaguerDeckTab.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
									((UILabel)((UnityEngine.Component)pokeLeaguerDeckTab.transform.parent).transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel))).text = "Coming Soon...";
									((UIWidget) (UILabel) ((UnityEngine.Component)pokeLeaguerDeckTab.transform.parent).transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(1, 1, 1, 0.62f);
									}
								else if (dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString(), "2"))
									{
									((UnityEngine.Collider) (UnityEngine.BoxCollider)pokeLeaguerButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("count")).gameObject.SetActive(true);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("rateMatch")).gameObject.SetActive(true);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("DescriptionLabel")).gameObject.SetActive(true);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("nameLabel")).gameObject.SetActive(true);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("labelPanel")).gameObject.SetActive(true);
									((UnityEngine.Component)pokeLeaguerButton.transform.Find("closePanel")).gameObject.SetActive(false);
									((UnityEngine.Collider) (UnityEngine.BoxCollider)pokeLeaguerDeckTab.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
									((UILabel)((UnityEngine.Component)pokeLeaguerDeckTab.transform.parent).transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1172");
									((UIWidget) (UILabel) ((UnityEngine.Component)pokeLeaguerDeckTab.transform.parent).transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(1, 1, 1, 1);
									// The count label text is word "1269", then change_cnt from
									// the user_friend_league entry, then word "677", joined into
									// one string.
									var pokeLeaguerInitData = (Dictionary<string, object>) dataControlScript.userMatch["user_friend_league"];
									((UILabel)((UnityEngine.Component)pokeLeaguerButton.transform.Find("count")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1269") + pokeLeaguerInitData["change_cnt"] + languageControlScript.getWord("677");
									}
								var userMatchObj = (Dictionary<string, object>) dataControlScript.userMatch;
								// friend_match_cnt is converted with ToString and then parseInt.
								// The friend match label becomes word "676", the count, then word
								// "677".
								var count = (int) UnityScript.Lang.UnityBuiltins.parseInt(userMatchObj["friend_match_cnt"].ToString());
								((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/friendMatchButton/count")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("676") + count + languageControlScript.getWord("677");
								// editPanelType is set to 1 before the transition and
								// currentFormTab to 4 after it, then editFormationTabReplace2 is
								// sent. The edit branch does the same with 0, mainDeck and
								// editFormationTabReplace.
								editControlScript.editPanelType = (int) 1;
								yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
								editControlScript.currentFormTab = 4;
								((UnityEngine.Component)this).SendMessage("editFormationTabReplace2");
								((UnityEngine.Component)this).SendMessage("statusWindowInit");
							}
						// The cup button is set up whenever getUserMatch succeeded, independent of
						// getDeck. cupMatchMainte is true only when cupMatch equals 2. In that
						// case the else path shows lockPanel, sets "？？？？" and "Coming Soon..."
						// texts, and disables the button's UIButtonMessage, its UIButtonSound and
						// the formationButton6 collider.
						var cupMatchMainte = false;
						if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("cupMatch") && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 2))
							{
							cupMatchMainte = true;
							}
						// Unlocked path. The button is first reset to a default look: lock hidden,
						// words "296", "294" and "678" set, components and collider enabled,
						// characterPanel2 and labelPanel shown, characterPanel hidden. The cup
						// data, or the cupMatch state below, then adjusts that look.
						if (!cupMatchMainte)
							{
								((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel")).gameObject.SetActive(false);
								((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("296");
								((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("294");
								((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
								((UnityEngine.Behaviour) (UIButtonMessage) ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
								((UnityEngine.Behaviour) (UIButtonSound) ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonSound))).enabled = true;
								((UnityEngine.Collider) (UnityEngine.BoxCollider)((UnityEngine.Component)userMatchTopPanel.transform.Find("formationTabPanel/formationButton6")).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
								((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("678");
								((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
								((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
								((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
								var hasCupData = false;
								// hasCupData needs both a "cup" key and a non-null value there,
								// and only then is cupObj assigned.
								if (dataControlScript.userMatch.ContainsKey("cup")&&!RuntimeServices.EqualityOperator(dataControlScript.userMatch["cup"], null))
									{
									cupObj = (Dictionary<string, object>) dataControlScript.userMatch["cup"];
										hasCupData = true;
									}
								if (hasCupData)
									{
										// entry_flg and start_flg are compared as text with "1",
										// so a number 1 and a string "1" both count. entry_flg
										// drives DescriptionLabel, and start_flg drives
										// DescriptionLabel2 and labelPanel together.
										if (cupObj["entry_flg"].ToString() == "1")
											{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
											}
											else
											{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
											}
										if (cupObj["start_flg"].ToString() == "1")
											{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
											}
											else
											{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
											}
											// The value 0 passed to GetValueInt, or any type other
											// than 2, 1 and 6, lands in the final else, which
											// shows only characterPanel2.
											var itemType = (int) ObdaFen.ArrayUtil.GetValueInt(cupObj, "get_item_type", (int) 0);
											// Types 2 and 1 both fall back to characterPanel2 when
											// get_item_id is empty. With an id, type 2 draws that
											// id on characterPanel through spriteReplace, and type
											// 1 shows itemPanel with a sprite name from
											// getItemSpriteName.
											if (itemType == 2)
											{
												if (cupObj["get_item_id"].ToString() != string.Empty)
												{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
													var playerID = (string) cupObj["get_item_id"].ToString();
													((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, (int) 1);
												}
												else
												{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
												}
											}
											else if (itemType == 1)
											{
												if (cupObj["get_item_id"].ToString() != string.Empty)
												{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(true);
													// Both arguments are parsed again from text.
													// get_item_type is 1 on this path, so the call
													// receives 1 and the parsed id.
													var itemSpriteName = (string) ((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityScript.Lang.UnityBuiltins.parseInt(cupObj["get_item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(cupObj["get_item_id"].ToString()));
													((UISprite)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite))).spriteName = itemSpriteName;
													((UISprite)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
												}
												else
												{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
												}
											}
											else if (itemType == 6)
											{
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(true);
												((UISprite)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite))).spriteName = "formation001";
												((UISprite)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
													{
													// Type 6 uses the fixed sprite formation001.
													// localScale and localPosition are Vector3 structs,
													// so each override copies the vector, changes one
													// component and writes it back; assigning a
													// component through the property directly does not
													// compile. These writes come after MakePixelPerfect,
													// so they are the last values set on the item.
													UnityEngine.Vector3 itemScale = userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale;
													itemScale.x = 70.66f;
													userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale = itemScale;
													}
													{
													// The scale is read again here, so x keeps the 70.66
													// just written and only y changes.
													UnityEngine.Vector3 itemScale = userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale;
													itemScale.y = 104f;
													userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale = itemScale;
													}
													{
													// Only the y position changes; x and z keep their
													// current values.
													UnityEngine.Vector3 itemPosition = userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localPosition;
													itemPosition.y = 40.5f;
													userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localPosition = itemPosition;
													}
											}
											else
											{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
											}
									// The cup name label is shown only when cup_name is non-null
									// and non-empty, entry_flg is not "1", and start_flg is "1".
									// For example, entry_flg "0" with start_flg "1" shows the
									// name, while entry_flg "1" hides it whatever the name.
									if (!RuntimeServices.EqualityOperator(cupObj["cup_name"], null)&&cupObj["cup_name"].ToString() != string.Empty&&cupObj["entry_flg"].ToString() != "1"&&cupObj["start_flg"].ToString() == "1")
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.GetComponent<UILabel>().text = (string) cupObj["cup_name"].ToString();
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(true);
										}
										else
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
										}
									}
								else if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("cupMatch"))
									{
									// Without cup data, the look comes from
									// maintenance_detail["cupMatch"], matched against 3, 4, 0 or
									// 1, 5, and 6. A value of 2 never reaches here because it
									// locks the button. Any other value, or a null dictionary or
									// missing key, keeps the default look set above.
									if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 3))
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
											// State 3 shows only DescriptionLabel. It shows a
											// character from admin["cupDisplay_id"] when that
											// value is neither null nor an empty string; a missing
											// key, null or empty value shows characterPanel2
											// instead. The cup name is hidden.
											if (dataControlScript.admin.ContainsKey("cupDisplay_id"))
												{
												if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null)&&!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty))
													{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
													var playerID = (string) dataControlScript.admin["cupDisplay_id"].ToString();
													((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, (int) 1);
													}
													else
													{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
													}
												}
												else
												{
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
												}
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
										}
										else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 4))
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
											// State 4 shows DescriptionLabel2 and labelPanel and
											// leaves the rest to cupDisplaySet. States 0 and 1
											// hide every label and show characterPanel2. State 5
											// shows all labels with characterPanel2.
											cupDisplaySet();
										}
										else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 0)||RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 1))
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
										}
										else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 5))
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
										}
										else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 6))
										{
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
											((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
											// State 6 shows both description labels, labelPanel
											// and characterPanel. It then applies the same
											// cupDisplay_id rule as state 3, falling back to
											// characterPanel2.
											if (dataControlScript.admin.ContainsKey("cupDisplay_id"))
												{
												if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null)&&!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty))
													{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
													var playerID = (string) dataControlScript.admin["cupDisplay_id"].ToString();
													((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, (int) 1);
													}
													else
													{
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
													((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
													}
												}
												else
												{
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
												((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
												}
										}
									}
							}
						else
							{
									((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel")).gameObject.SetActive(true);
									((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = "？？？？";
									((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.GetComponent(typeof(UILabel))).text = "Coming Soon...";
									((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
									((UnityEngine.Behaviour) (UIButtonMessage) ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonMessage))).enabled = false;
									((UnityEngine.Behaviour) (UIButtonSound) ((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonSound))).enabled = false;
									((UnityEngine.Collider) (UnityEngine.BoxCollider)((UnityEngine.Component)userMatchTopPanel.transform.Find("formationTabPanel/formationButton6")).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
									((UILabel)((UnityEngine.Component)userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label")).gameObject.GetComponent(typeof(UILabel))).text = "Coming Soon...";
									((UnityEngine.Component)userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
							}
					}
				// cupBadgeOnOff runs whenever the user match is not under maintenance, even if
				// getUserMatch failed.
				cupBadgeOnOff();
				// The attention flag is cleared after latestCache("challenge"), so the cache call
				// happens once per raised flag. While isMenuInit is still false, the flag is kept
				// for a later call.
				if (dataControlScript.isChallengeAttention && isMenuInit)
					{
					((dataControlScript)((UnityEngine.Component)this).gameObject.GetComponent(typeof(dataControlScript))).latestCache("challenge");
					dataControlScript.isChallengeAttention = false;
					}
				}
			else
				{
				// Under user match maintenance no request is made. An info popup with word "679"
				// is started without waiting, through the UIControlScript component on this
				// GameObject.
				StartCoroutine_Auto(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("679")));
				}
			}
			else
				{
				((UnityEngine.Component)clearScreen).gameObject.SetActive(false);
				}
		((UnityEngine.Component)this).SendMessage("getOtherInfoCount");
		// The tail runs after every branch, including the no-match case that hid clearScreen;
		// matched branches leave clearScreen active. Every button except league calls destroyCheck
		// for USERMATCH and EDIT. For the battle and edit buttons, this happens after their own
		// transition has finished.
		if (button.gameObject.name != "menu_leagueButton")
			{
			((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("USERMATCH");
			((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDIT");
			}
			// The league button starts destroyAMs2 as a coroutine without waiting, and every other
			// button calls destroyAMs directly. The three OTHERBOOK destroyCheck calls then run
			// for every button.
			if (button.gameObject.name == "menu_leagueButton")
				{
				StartCoroutine_Auto(((achievementControlScript)gameObject.GetComponent(typeof(achievementControlScript))).destroyAMs2());
				}
				else
				{
				((achievementControlScript)gameObject.GetComponent(typeof(achievementControlScript))).destroyAMs();
				}
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOK");
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDETAIL");
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDISCOVER");
		// menuButtonBadgeOnOf runs only once isTutorialEnd is true.
		if (isTutorialEnd)
			{
			menuButtonBadgeOnOf();
			}
		// When isMostNewDateCache is set, mostNewDate is saved under ShowPlayerList as
		// year-month-day hour:minute:second with no zero padding, so a month of 3 and a minute of
		// 5 appear as "3" and "5". The flag is then cleared, so the write happens once per raised
		// flag.
		if (editControlScript.isMostNewDateCache)
			{
			var mostNewDate = (DateTime) editControlScript.mostNewDate;
			var cacheDateStr = (string) mostNewDate.Year.ToString() + "-" + mostNewDate.Month.ToString() + "-" + mostNewDate.Day.ToString() + " " + mostNewDate.Hour.ToString() + ":" + mostNewDate.Minute.ToString() + ":" + mostNewDate.Second.ToString();
			UnityEngine.PlayerPrefs.SetString("ShowPlayerList", (string) cacheDateStr);
			NDebug.NDebugLog(cacheDateStr);
			editControlScript.isMostNewDateCache = false;
			}
		// Every button except edit calls setSorted(-1) on the window generator.
		if (button.gameObject.name != "menu_editButton")
			{
			((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).setSorted( -1);
			}
		// The "awake" entry, if present, is removed from the static player dictionary on the first
		// menu tap after it was added.
		if (DataControlBase.player.ContainsKey("awake"))
			{
			DataControlBase.player.Remove("awake");
			NDebug.NDebugLog("RemoveAwake");
			}
		// Set last, so during this call the challenge fetch and the attention check above still
		// see the value isMenuInit had on entry.
		isMenuInit = true;
}
	}
