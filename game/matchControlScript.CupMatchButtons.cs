/*
 * Opens a cup competition screen when the player taps a cup. CupMatchButton takes the cup id from
 * the name of the button's great-grandparent object and looks up that cup. It loads the
 * group-stage (CP) panels when the schedule check returns 1 or 2. Otherwise it fetches the group
 * ranking and loads the tournament (CT) panels for a player ranked 1 or 2 in their group, or the
 * CP panels with noTournament set. CPTopButton and CPTopLoad set up the CP match-table button from
 * the maintenance data and fetch the cup schedule once, guarded by CPDataReady, before running
 * CPInit.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
	public virtual IEnumerator CupMatchButton(GameObject button)
	{
		// Waits for the date check to finish before anything else. The flags cleared next make the
		// data for a newly tapped cup be fetched again instead of reusing the previous cup's
		// state.
		yield return StartCoroutine_Auto(GetComponent<gameControlScript>().checkDate(true));
		CTDataReady = false;
		CPDataReady = false;
		CPRankingCheck = false;
		CTTournamentCheckFlag = false;
		// The cup id is the second underscore-separated part of the object's name, so an object
		// named "cup_12" gives "12". A name without an underscore makes index 1 throw.
		string cupObjectName = button.transform.parent.parent.parent.gameObject.name;
		string[] cupObjectNameParts = cupObjectName.Split(char.Parse("_"));
		dataControlScript.currentCup_id = cupObjectNameParts[1];
		object cupEntry = dataControlScript.cupInfo[dataControlScript.currentCup_id];
		// Ranking and cup entries may arrive as loosely typed objects, so they are coerced to a
		// dictionary through the Boo runtime unless they already are one.
		Dictionary<string, object> cup = (Dictionary<string, object>)((!(cupEntry is Dictionary<string, object>)) ? RuntimeServices.Coerce(cupEntry, typeof(Dictionary<string, object>)) : cupEntry);
		string cupName = cup["cup_name"].ToString();
		// Replaces the localized word for key "907" with a space and splits on spaces. Only a name
		// that yields two or more words updates currentCup_Name, to the first word; for example "A
		// B" gives "A". Otherwise the previous value stays.
		string cupNameSpaced = cupName.Replace(languageControlScript.getWord("907"), " ");
		string[] cupNameWords = cupNameSpaced.Split(char.Parse(" "));
		if (cupNameWords.Length > 1)
		{
			dataControlScript.currentCup_Name = cupNameWords[0];
		}
		loadControlScript loader = GetComponent<loadControlScript>();
		windowGeneratorScript windowGenerator = GetComponent<windowGeneratorScript>();
		transitionButtonScript transition = button.GetComponent<transitionButtonScript>();
		// The schedule check runs twice, once for each value compared. A result of 1 or 2 takes
		// the group-stage path and ends the coroutine without consulting the ranking.
		if (scheduleControl.duringCupMatchCheck(cup) == 1 || scheduleControl.duringCupMatchCheck(cup) == 2)
		{
			// The panels are loaded and awaited one by one under cupMatchPanel at z offsets of -9,
			// -1 and 9. They have to exist before the Find calls below, which would otherwise
			// return null.
			yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPTopPanel", "CPTopPanel", cupMatchPanel, new Vector3(0f, 0f, -9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
			yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPEnemyTeamInfoPanel", "CPEnemyTeamInfoPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
			yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTableHedderPanel", "CPMatchTableHedderPanel", cupMatchPanel, "USERMATCH"));
			yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTablePanel", "CPMatchTablePanel", cupMatchPanel, "USERMATCH"));
			yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPResultPanel", "CPResultPanel", cupMatchPanel, new Vector3(0f, 0f, 9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
			CPTop = userMatch.transform.Find("cupMatchPanel/CPTopPanel");
			CPCenterCardPanel = CPTop.Find("CPCenterPanel/CPCenterCardPanel");
			windowGenerator.setCPCenterCardPanel(userMatch.transform.Find("cupMatchPanel/CPTopPanel/CPCenterPanel/CPCenterCardPanel"));
			cupMatchMode = 0;
			// The three openUI slots name the objects the transition shows: the top panel, the
			// status panel and the bottom menu.
			transition.openUI[0] = CPTop.gameObject;
			transition.openUI[1] = UIControl.statusPanel.gameObject;
			transition.openUI[2] = UIControl.menuBottomPanel.gameObject;
			// Started without waiting, so the flags below are set while the panel activation is
			// still running.
			StartCoroutine_Auto(CPTOPPanelActive(button));
			noTournament = false;
			yield break;
		}
		// Mode 1 marks the ranking-based path, in contrast to mode 0 set on the schedule path
		// above.
		cupMatchMode = 1;
		if (!CPRankingCheck)
		{
			// If the ranking request does not report result 1, the coroutine stops here and no
			// panels are loaded.
			yield return StartCoroutine_Auto(dataControl.sendGetCPRanking(dataControlScript.currentCup_id, true));
			if (dataControlScript.result != 1)
			{
				yield break;
			}
			CPRankingCheck = true;
			string myGroup = dataControlScript.CPMyGroup;
			List<object> groupRanking = dataControlScript.CPRanking[myGroup] as List<object>;
			// Holds the user_id of the group's rank-1 entry. It is filled only when that entry is
			// reached, so the value copied into noTournamentDummyID is the leader only if the
			// leader's entry came before the player's own entry in the list.
			string topUserId = null;
			IEnumerator rankingEnumerator = UnityRuntimeServices.GetEnumerator(groupRanking);
			while (rankingEnumerator.MoveNext())
			{
				object rankingItem = rankingEnumerator.Current;
				Dictionary<string, object> rankingEntry = (Dictionary<string, object>)((!(rankingItem is Dictionary<string, object>)) ? RuntimeServices.Coerce(rankingItem, typeof(Dictionary<string, object>)) : rankingItem);
				if (1 == UnityBuiltins.parseInt(rankingEntry["group_ranking"].ToString()))
				{
					object topUserIdValue = rankingEntry["user_id"];
					topUserId = (string)((!(topUserIdValue is string)) ? RuntimeServices.Coerce(topUserIdValue, typeof(string)) : topUserIdValue);
					UnityRuntimeServices.Update(rankingEnumerator, rankingEntry);
				}
				// Entries of other users are only examined for the rank-1 id. Panels are built
				// only when the loop reaches the current user's entry.
				if (!(dataControlScript.userID == rankingEntry["user_id"].ToString()))
				{
					continue;
				}
				// A group_ranking of 1 or 2 opens the tournament screens, and for example "3"
				// falls to the group-stage branch. The comparison parses the string, so "02" also
				// counts as 2.
				if (UnityBuiltins.parseInt(rankingEntry["group_ranking"].ToString()) <= 2)
				{
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTTopPanel", "CTTopPanel", cupMatchPanel, new Vector3(0f, 0f, -9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTCeremonyPanel", "CTCeremonyPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTEnemyTeamInfoPanel", "CTEnemyTeamInfoPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTFinalResultPanel", "CTFinalResultPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTResultPanel", "CTResultPanel", cupMatchPanel, new Vector3(0f, 0f, 9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CTTournamentPanel", "CTTournamentPanel", cupMatchPanel, new Vector3(0f, 0f, -9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					// The CT top panel and its card panel are found by fixed hierarchy paths. They
					// depend on the prefab names loaded just above.
					CTTop = userMatch.transform.Find("cupMatchPanel/CTTopPanel");
					CTCenterCardPanel = userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel");
					windowGenerator.setCTCenterCardPanel(userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel"));
					transition.openUI[0] = CTTop.gameObject;
					transition.openUI[1] = UIControl.statusPanel.gameObject;
					transition.openUI[2] = UIControl.menuBottomPanel.gameObject;
					StartCoroutine_Auto(CTTOPPanelActive(button));
					CTFlag = true;
					noTournament = false;
				}
				else
				{
					// The player did not reach the tournament, so noTournament is set and the CP
					// panels are shown in its place. CTFlag false tells later code that the CT
					// panels were not loaded.
					noTournament = true;
					noTournamentDummyID = topUserId;
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPTopPanel", "CPTopPanel", cupMatchPanel, new Vector3(0f, 0f, -9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPEnemyTeamInfoPanel", "CPEnemyTeamInfoPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTableHedderPanel", "CPMatchTableHedderPanel", cupMatchPanel, "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTablePanel", "CPMatchTablePanel", cupMatchPanel, "USERMATCH"));
					yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPResultPanel", "CPResultPanel", cupMatchPanel, new Vector3(0f, 0f, 9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
					CPTop = userMatch.transform.Find("cupMatchPanel/CPTopPanel");
					CPCenterCardPanel = CPTop.Find("CPCenterPanel/CPCenterCardPanel");
					windowGenerator.setCPCenterCardPanel(userMatch.transform.Find("cupMatchPanel/CPTopPanel/CPCenterPanel/CPCenterCardPanel"));
					transition.openUI[0] = CPTop.gameObject;
					transition.openUI[1] = UIControl.statusPanel.gameObject;
					transition.openUI[2] = UIControl.menuBottomPanel.gameObject;
					StartCoroutine_Auto(CPTOPPanelActive(button));
					CTFlag = false;
				}
			}
		}
		else
		{
			// Reuses the ranking already held in CPRanking and the CTTop or CPTop transforms found
			// earlier. It loads nothing and only sets slot 0 of openUI, leaving slots 1 and 2 as
			// they were.
			string myGroup = dataControlScript.CPMyGroup;
			List<object> groupRanking = dataControlScript.CPRanking[myGroup] as List<object>;
			IEnumerator rankingEnumerator = UnityRuntimeServices.GetEnumerator(groupRanking);
			while (rankingEnumerator.MoveNext())
			{
				object rankingItem = rankingEnumerator.Current;
				Dictionary<string, object> rankingEntry = (Dictionary<string, object>)((!(rankingItem is Dictionary<string, object>)) ? RuntimeServices.Coerce(rankingItem, typeof(Dictionary<string, object>)) : rankingItem);
				if (dataControlScript.userID == rankingEntry["user_id"].ToString())
				{
					if (UnityBuiltins.parseInt(rankingEntry["group_ranking"].ToString()) <= 2)
					{
						transition.openUI[0] = CTTop.gameObject;
						StartCoroutine_Auto(CTTOPPanelActive(button));
						CTFlag = true;
						noTournament = false;
					}
					else
					{
						transition.openUI[0] = CPTop.gameObject;
						StartCoroutine_Auto(CPTOPPanelActive(button));
						CTFlag = false;
					}
				}
			}
		}
	}

	public virtual IEnumerator CPTopButton(GameObject button)
	{
		// CPTop must already have been found by CupMatchButton or CPTopLoad, since these lookups
		// run on it directly.
		Transform matchTableButton = CPTop.Find("CPBottomPanel/CPMatchTableButton");
		Transform blackScreen = CPTop.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen");
		Transform label = CPTop.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label");
		// The match-table button is enabled only when maintenance_detail exists, has a
		// cupMatch_list key, and that value is not "1". A missing dictionary or key, or a value of
		// "1", disables the collider and shows the greyed "Coming Soon..." label.
		if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch_list") && dataControlScript.maintenance_detail["cupMatch_list"].ToString() != "1")
		{
			matchTableButton.GetComponent<BoxCollider>().enabled = true;
			blackScreen.gameObject.SetActive(false);
			label.GetComponent<UILabel>().text = languageControlScript.getWord("557");
			label.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			matchTableButton.GetComponent<BoxCollider>().enabled = false;
			blackScreen.gameObject.SetActive(true);
			blackScreen.GetComponent<UISprite>().color = new Color(0.26f, 0.26f, 0.26f, 0.5f);
			label.GetComponent<UILabel>().text = "Coming Soon...";
			label.GetComponent<UILabel>().color = new Color(0.65f, 0.65f, 0.65f, 1f);
		}
		transitionButtonScript transition = button.GetComponent<transitionButtonScript>();
		// On the first open after a cup tap, it takes the cup id from the button hierarchy again
		// and requests the schedule. Only a result of 1 marks the data ready, so a failed request
		// leaves CPDataReady false and the next tap tries again.
		if (!CPDataReady)
		{
			string cupObjectName = button.transform.parent.parent.parent.gameObject.name;
			string[] cupObjectNameParts = cupObjectName.Split(char.Parse("_"));
			string cupId = cupObjectNameParts[1];
			dataControlScript.currentCup_id = cupId;
			yield return StartCoroutine_Auto(dataControl.sendCupMatchScheduleRequest(cupId));
			if (dataControlScript.result == 1)
			{
				CPDataReady = true;
				// The window is activated without waiting. CPInit is awaited, so CPPageReplace
				// runs only after initialization has finished.
				StartCoroutine_Auto(transition.activeWindow());
				yield return StartCoroutine_Auto(CPInit(button));
				CPPageReplace();
			}
		}
		else
		{
			// Once the schedule is loaded, later taps only run the transition, with no new
			// request.
			yield return StartCoroutine_Auto(transition.doTransition());
		}
	}

	/// <summary>
	/// Builds the CP panel set itself instead of relying on CupMatchButton. It then applies the
	/// same maintenance-based button state and the same one-time schedule fetch as CPTopButton.
	/// </summary>
	public virtual IEnumerator CPTopLoad(GameObject button)
	{
		loadControlScript loader = GetComponent<loadControlScript>();
		yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPTopPanel", "CPTopPanel", cupMatchPanel, new Vector3(0f, 0f, -9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
		yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPEnemyTeamInfoPanel", "CPEnemyTeamInfoPanel", cupMatchPanel, new Vector3(0f, 0f, -1f), new Vector3(1f, 1f, 1f), "USERMATCH"));
		yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTableHedderPanel", "CPMatchTableHedderPanel", cupMatchPanel, "USERMATCH"));
		yield return StartCoroutine_Auto(loader.LoadAndCreateObjectParamDefault("CPMatchTablePanel", "CPMatchTablePanel", cupMatchPanel, "USERMATCH"));
		yield return StartCoroutine_Auto(loader.LoadAndCreateObject("CPResultPanel", "CPResultPanel", cupMatchPanel, new Vector3(0f, 0f, 9f), new Vector3(1f, 1f, 1f), "USERMATCH"));
		// The transition setup is started without waiting, while the panel lookups continue.
		StartCoroutine_Auto(button.GetComponent<transitionInfos>().SetTransitionAll());
		CPTop = userMatch.transform.Find("cupMatchPanel/CPTopPanel");
		CPCenterCardPanel = CPTop.Find("CPCenterPanel/CPCenterCardPanel");
		GetComponent<windowGeneratorScript>().setCPCenterCardPanel(userMatch.transform.Find("cupMatchPanel/CPTopPanel/CPCenterPanel/CPCenterCardPanel"));
		Transform matchTableButton = CPTop.Find("CPBottomPanel/CPMatchTableButton");
		Transform blackScreen = CPTop.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen");
		Transform label = CPTop.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label");
		if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch_list") && dataControlScript.maintenance_detail["cupMatch_list"].ToString() != "1")
		{
			matchTableButton.GetComponent<BoxCollider>().enabled = true;
			blackScreen.gameObject.SetActive(false);
			label.GetComponent<UILabel>().text = languageControlScript.getWord("557");
			label.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			matchTableButton.GetComponent<BoxCollider>().enabled = false;
			blackScreen.gameObject.SetActive(true);
			blackScreen.GetComponent<UISprite>().color = new Color(0.26f, 0.26f, 0.26f, 0.5f);
			label.GetComponent<UILabel>().text = "Coming Soon...";
			label.GetComponent<UILabel>().color = new Color(0.65f, 0.65f, 0.65f, 1f);
		}
		transitionButtonScript transition = button.GetComponent<transitionButtonScript>();
		if (!CPDataReady)
		{
			// Uses the currentCup_id already stored rather than parsing the button's hierarchy.
			// This sends the schedule request with the extra true argument.
			string cupId = dataControlScript.currentCup_id;
			yield return StartCoroutine_Auto(dataControl.sendCupMatchScheduleRequest(cupId, true));
			if (dataControlScript.result == 1)
			{
				CPDataReady = true;
				StartCoroutine_Auto(transition.activeWindow());
				yield return StartCoroutine_Auto(CPInit(button));
				// Centering on the grid is switched on only after CPInit has finished, since it
				// operates on the card panel's grid child.
				CPCenterCardPanel.Find("grid").GetComponent<UICenterOnChild>().enabled = true;
				CupInfoLabelInit2();
			}
		}
		else
		{
			yield return StartCoroutine_Auto(transition.doTransition());
			// The cup info labels are refreshed on both paths, including when the data was already
			// loaded.
			CupInfoLabelInit2();
		}
	}
}
