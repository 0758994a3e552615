/*
 * Builds formation-related UI for the edit and challenge screens as Unity coroutines. One routine
 * fills a single row of a formation list from either the player's own formation data or shop data.
 * Another turns challenge-event start and end strings into localized remaining-time text, and
 * another starts the challenge window for the current challenge type. The last builds the
 * copy-formation panel, with one row for each deck except the one being edited. They share static
 * state on dataControlScript, DataControlBase and editControlScript, and load prefabs through the
 * loadControlScript on the same GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class windowGeneratorScript : MonoBehaviour {

	// フォーメーション購入用ウィンドウ生成の処理その２
	public virtual IEnumerator makeManagerInfoListOne2 (
		Transform newGrid,
		int gcoachID,
		int type,
		int index,
		String[] goodFormIDs,
		bool ownFormation,
		bool shopFormation)
	{
		loadControlScript loadControl = this.gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript;
		Transform managerFormInfoPrefab2 = loadControl.LoadTPrefab ("managerFormInfoPrefab3");
		// One frame passes after the prefab load and before the row is built.
		yield return null;

		// These stay null and false unless one branch below runs; isCreate guards the shared
		// labelling at the end, so nothing is touched when neither flag is set.
		Dictionary<string, object> formObj = null;
		Transform instancedWindow = null;
		bool isCreate = false;

		// Because the shop case is only an else-if, ownFormation wins when both flags are true.
		if (ownFormation)
		{
			formObj = new Dictionary<string, object>();
			// Linear search for goodFormIDs[index]. formObj keeps the last entry visited, so with
			// no match it holds the final entry. With an empty collection it stays the empty
			// dictionary made above, and the key reads below throw KeyNotFoundException.
			foreach (Dictionary<string, object> form in dataControlScript.form.Values)
			{
				formObj = form;
				if (goodFormIDs [index].ToString () == formObj ["form_id"].ToString ())
				{
					break;
				}
			}
			instancedWindow = (Instantiate (managerFormInfoPrefab2) as Transform);
			// The name joins type and index as text, e.g. type 0 and index 3 give "03".
			instancedWindow.name = type.ToString () + index.ToString ();
			instancedWindow.transform.parent = newGrid.transform;
			// Local position and scale are reset after reparenting, so the row sits at the grid's
			// local origin at unit size.
			instancedWindow.transform.localPosition = new Vector3 (0, 0, 0);
			instancedWindow.transform.localScale = new Vector3 (1, 1, 1);
			// Owned rows show the dot panel with the cover hidden; the shop branch shows both.
			instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab/formationDotPanel").gameObject.SetActive(true);
			instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive (false);
			(this.gameObject.GetComponent(typeof(editControlScript)) as editControlScript).formationDotReplace (instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").gameObject, formObj["form_unique_id"].ToString());
			(instancedWindow.transform.Find ("formationInfoPrefab/challengePointMeter").gameObject.GetComponent (typeof(UISlider)) as UISlider).sliderValue = (float.Parse (formObj ["inteli_point"].ToString ()) / 100);
			// The meter above treats inteli_point as a percentage, e.g. 75 gives 0.75. The info
			// button sends onFormationPopUpButton, and the formUniqueID label under it carries the
			// form_unique_id.
			instancedWindow.transform.Find ("infoButton").gameObject.SetActive (true);
			(instancedWindow.transform.Find ("infoButton").gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).functionName = "onFormationPopUpButton";
			(instancedWindow.transform.Find ("infoButton/formUniqueID").gameObject.GetComponent (typeof(UILabel)) as UILabel).text = formObj ["form_unique_id"].ToString ();
			// From here formObj is the nested "form" dictionary, so "strategy" here and
			// "form_name" at the end come from it. In the shop branch both come straight from the
			// shop entry.
			formObj = (Dictionary<string, object>)formObj ["form"];
			(instancedWindow.transform.Find ("formationInfoPrefab/tacticsNameLabel").gameObject.GetComponent (typeof(UILabel)) as UILabel).text = formObj ["strategy"].ToString ();
			(instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab").gameObject.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = false;
			// Owned rows disable the row's own click and sound, leaving the info button as the
			// only control.
			instancedWindow.transform.Find ("toShop").gameObject.SetActive (false);
			(instancedWindow.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).enabled = false;
			(instancedWindow.gameObject.GetComponent (typeof(UIButtonSound)) as UIButtonSound).enabled = false;
			// Marks a row as built so the name label and mark below are filled.
			isCreate = true;
		}
		else if (shopFormation)
		{
			// Shop rows are instantiated before their data is searched.
			instancedWindow = (Instantiate (managerFormInfoPrefab2) as Transform);
			instancedWindow.name = type.ToString () + index.ToString ();
			instancedWindow.transform.parent = newGrid.transform;
			instancedWindow.transform.localPosition = new Vector3 (0, 0, 0);
			instancedWindow.transform.localScale = new Vector3 (1, 1, 1);
			Dictionary<string, object> formList = dataControlScript.shop_form;
			// Same search as the owned branch, but the ids are compared as strings directly. If
			// shop_form is empty, formObj stays null and the "strategy" read below fails.
			foreach (Dictionary<string, object> form in formList.Values)
			{
				formObj = form;
				if (goodFormIDs [index] == form ["form_id"].ToString ())
				{
					break;
				}
			}
			instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab/formationDotPanel").gameObject.SetActive (true);
			// Shop rows keep the cover over the dots and show an empty meter.
			instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive (true);
			(instancedWindow.transform.Find ("formationInfoPrefab/challengePointMeter").gameObject.GetComponent (typeof(UISlider)) as UISlider).sliderValue = 0.0f;
			(instancedWindow.transform.Find ("formationInfoPrefab/tacticsNameLabel").gameObject.GetComponent (typeof(UILabel)) as UILabel).text = formObj ["strategy"].ToString ();
			(instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab").gameObject.GetComponent (typeof(BoxCollider)) as BoxCollider).enabled = false;
			// toShop and the info button are hidden, and the whole row becomes the click target
			// instead.
			instancedWindow.transform.Find ("toShop").gameObject.SetActive (false);
			instancedWindow.transform.Find ("infoButton").gameObject.SetActive (false);
			(this.gameObject.GetComponent (typeof(editControlScript)) as editControlScript).formationDotReplaceForShop (instancedWindow.transform.Find ("formationInfoPrefab/formationImagePrefab").gameObject, formObj);
			(instancedWindow.gameObject.GetComponent (typeof(objectInfoScript)) as objectInfoScript).intNum = int.Parse (formObj ["form_id"].ToString ());
			(instancedWindow.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).enabled = true;
			(instancedWindow.gameObject.GetComponent (typeof(UIButtonSound)) as UIButtonSound).enabled = true;
			// The objectInfoScript above holds form_id parsed as an int, and the row's click and
			// sound are re-enabled.
			isCreate = true;
		}
		if (isCreate)
		{
			(instancedWindow.transform.Find ("formationInfoPrefab/formationNameLabel").gameObject.GetComponent (typeof(UILabel)) as UILabel).text = formObj ["form_name"].ToString ();
			// type 0 gets the "verygood" mark and any other type gets "good".
			if (type == 0)
			{
				(instancedWindow.transform.Find ("goodMark/mark").gameObject.GetComponent (typeof(UISprite)) as UISprite).spriteName = "formation_popup_mark_verygood";
			}
			else
			{
				(instancedWindow.transform.Find ("goodMark/mark").gameObject.GetComponent (typeof(UISprite)) as UISprite).spriteName = "formation_popup_mark_good";
			}
		}
		// A final frame is yielded before the coroutine ends.
		yield return null;
	}

	// チャレンジイベント残り時間の取得
	public virtual String getChallengeEventRemainTime (String startTimeString, String endTimeString) {
		// The local clock is shifted by gameControlScript.timeShift seconds, and every comparison
		// below uses this shifted time.
		DateTime baseTime = DateTime.Now.AddSeconds (gameControlScript.timeShift);
		// The input is read by position: characters 0-3 as year, 5-6 as month, 8-9 as day, and
		// everything from index 10 on is appended unchanged. They are rearranged into
		// month/day/year order and parsed with the invariant culture, which reads
		// that order. A string shorter than 10 characters makes
		// Substring throw.
		DateTime startTime = DateTime.Parse (startTimeString.Substring(5, 2) + "/" + startTimeString.Substring(8, 2) + "/" + startTimeString.Substring(0, 4) + startTimeString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		// The result is always one localized phrase, with a number only for days, hours or
		// minutes.
		String remainTimeString;
		// Before the start the "1035" word is returned, and the end string is never parsed.
		if (baseTime < startTime) {
			remainTimeString = languageControlScript.getWord ("1035");
		} else {
			DateTime endTime = DateTime.Parse (endTimeString.Substring(5, 2) + "/" + endTimeString.Substring(8, 2) + "/" + endTimeString.Substring(0, 4) + endTimeString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
			// A negative span means the end has passed, which makes every component below zero or
			// negative.
			TimeSpan ts = endTime - baseTime;
			// The largest nonzero unit is chosen. Hours and Minutes are components, not totals: 1
			// day 5 hours gives Days 1, and 5 hours 30 minutes gives Hours 5.
			if (ts.Days > 0) {
				remainTimeString = languageControlScript.getWord ("1036") + ts.Days + languageControlScript.getWord ("229");
			} else {
				if (ts.Hours > 0) {
					remainTimeString = languageControlScript.getWord ("1036") + ts.Hours + languageControlScript.getWord ("429");
				} else {
					// Minutes is reached only when the span is under an hour, e.g. 42 minutes 10
					// seconds gives 42.
					if (ts.Minutes > 0) {
						remainTimeString = languageControlScript.getWord ("1036") + ts.Minutes + languageControlScript.getWord ("1337");
					} else {
						// Under a minute but still positive gives the "1037" word with no number.
						// Zero or negative gives "1035", the same word as not started.
						if (ts.Seconds > 0) {
							remainTimeString = languageControlScript.getWord ("1037");
						} else {
							remainTimeString = languageControlScript.getWord ("1035");
						}
					}
				}
			}
		}
		// No branch leaves remainTimeString unassigned, so the return is always set.
		return remainTimeString;
	}

	// チャレンジ大会ウィンドウを生成する
	public virtual IEnumerator makeChallengeWindow () {
		// Stays null for any challengeType other than 1 or 2, so the component lookup below then
		// throws NullReferenceException.
		Transform challengeWindowPanel = null;
		if (dataControlScript.challengeType == 1) {
			Transform challengeWindow1Panel = UIControl.challengePanel.transform.Find ("challengeTop1Panel");
			challengeWindowPanel = challengeWindow1Panel.transform.Find ("challengeWindowPanel");
		} else if (dataControlScript.challengeType == 2) {
			Transform challengeWindow2Panel = UIControl.challengePanel.transform.Find ("challengeTop2Panel");
			challengeWindowPanel = challengeWindow2Panel.transform.Find ("challengeWindowPanel");
		}
		// The child coroutine is started but not awaited; this one ends after a single frame while
		// the child runs on.
		StartCoroutine((challengeWindowPanel.gameObject.GetComponent(typeof(makeChallengeWindowScript)) as makeChallengeWindowScript).makeChallengeWindow(dataControlScript.challengeType));
		yield return null;
	}

	// 編集コピーウィンドウを生成する
	public virtual IEnumerator makeCopyFormationWindow (GameObject button) {
		loadControlScript loadControl = this.gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript;
		// "EDITSETTINGPANEL" is the same key passed when the settings panel is loaded below.
		loadControl.destroyCheck ("EDITSETTINGPANEL");
		Transform formationCopyWindowPrefab = loadControl.LoadTPrefab ("formationCopyWindowPrefab");
		Transform formationInfoPrefab = loadControl.LoadTPrefab ("formationInfoPrefab");
		Transform formationStateNormal = loadControl.LoadTPrefab ("normalPrefab");
		string editSettingPanelPrefabName = "newEditSettingPanel";
		// The default settings panel and flag are used unless all the maintenance conditions below
		// hold.
		bool editSettingStrategyFlg = false;
		// Equals compares as objects, so only a string value exactly "0" passes. An absent, null
		// or empty target list keeps the defaults.
		if (dataControlScript.maintenance_detail.ContainsKey ("player_change_maintenance") &&
			dataControlScript.maintenance_detail ["player_change_maintenance"] != null &&
			Equals (dataControlScript.maintenance_detail ["player_change_maintenance"], "0") &&
			dataControlScript.maintenance_detail.ContainsKey ("player_change_target_decks") &&
			dataControlScript.maintenance_detail ["player_change_target_decks"] != null && 
			!Equals (dataControlScript.maintenance_detail ["player_change_target_decks"], string.Empty)) {
			// The list is wrapped in commas so each entry is bounded by separators. The search
			// below looks for the tab number bounded by those commas.
			string player_change_target_decks = "," + dataControlScript.maintenance_detail ["player_change_target_decks"].ToString () + ",";
			// E.g. a list of "1,3" becomes ",1,3,". Tab 3 finds ",3,", while tab 13 looks for
			// ",13," and is not matched.
			if (player_change_target_decks.IndexOf ("," + editControlScript.currentFormTab.ToString () + ",") != -1) {
				editSettingPanelPrefabName = "new2EditSettingPanel";
				editSettingStrategyFlg = true;
			}
		}
		// Tab 5 first needs a server check of the friend league; every other tab builds the panel
		// at once.
		if (editControlScript.currentFormTab != 5) {
			// The copy panel and then the settings panel are loaded and awaited in turn, so both
			// exist before editSettingPanelCreateInit and the Find calls below.
			yield return StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("editFormationCopyPanel", "editFormationCopyPanel", this.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDIT"));
			yield return StartCoroutine(loadControl.LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", this.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
			(this.gameObject.GetComponent(typeof(editControlScript)) as editControlScript).editSettingPanelCreateInit(editSettingStrategyFlg);
			// Transitions are set up in the background and are not awaited.
			StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll ());

			editFormationCopyPanel = UIControl.editPanel.transform.Find ("editFormationPanel").transform.Find ("editFormationCopyPanel").transform;
			GameObject grid = new GameObject();
			Transform gridTarget = editFormationCopyPanel.transform.Find ("draggablePanel").transform;
			// The transform returned by checkAndMakeGrid is the parent handed to every copy row.
			Transform newGrid = checkAndMakeGrid (grid.transform, gridTarget.transform, 0);
			Transform changeTarget = editFormationCopyPanel.transform.Find ("formationCopyTopPanel/editFormationNewBackButton").transform;
			// The back button returns to the edit top panel or to the user-match top panel,
			// depending on editPanelType. Any other type leaves the button as loaded.
			if (editControlScript.editPanelType == 0) {
				(changeTarget.gameObject.GetComponent (typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = UIControl.editTopPanel.gameObject;
				(changeTarget.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).functionName = "editFormationTabReplace";
			} else if (editControlScript.editPanelType == 1) {
				(changeTarget.gameObject.GetComponent (typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = UIControl.userMatchTopPanel.gameObject;
				(changeTarget.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).functionName = "editFormationTabReplace2";
			}

			// i counts the rows created and is passed to each row as its position index.
			int i = 0;
			foreach (Dictionary<string, object> deckObj in DataControlBase.deck.Values)
			{
				int number = int.Parse (deckObj ["deck_id"].ToString ());
				// The deck being edited is skipped, since a deck is not offered as a copy source
				// for itself.
				if (number != editControlScript.currentFormTab)
				{
					// Each row chains three prefabs: the copy window, a formation info view built
					// into it, and a state view built into that info view.
					Transform instancedWindow = (Instantiate (formationCopyWindowPrefab) as Transform);
					(instancedWindow.GetComponent (typeof(rewriteFormationCopyScript)) as rewriteFormationCopyScript).rewrite (deckObj, delay, i, newGrid, this.gameObject);
					Transform instancedFormationInfoPrefab = (Instantiate (formationInfoPrefab) as Transform);
					(instancedFormationInfoPrefab.GetComponent (typeof(rewriteFormationInfoScript)) as rewriteFormationInfoScript).rewrite (instancedWindow, (this.gameObject.GetComponent (typeof(editControlScript)) as editControlScript), deckObj);
					Transform instancedFormationState = (Instantiate (formationStateNormal) as Transform);
					(instancedFormationState.gameObject.GetComponent (typeof(rewriteFormationStateScript)) as rewriteFormationStateScript).rewrite (instancedFormationInfoPrefab, deckObj, i);
					i++;
				}
			}
			// With two rows or fewer, dragging is disabled. E.g. four decks including the current
			// one give three rows and enable it.
			if (i <= 2) {
				(this.editFormationCopyPanel.transform.Find ("draggablePanel").gameObject.GetComponent (typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = false;
			} else {
				(this.editFormationCopyPanel.transform.Find ("draggablePanel").gameObject.GetComponent (typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = true;
			}
			// The button's transition is started last, after all rows exist.
			StartCoroutine ((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition ());
		} else {
			// The friend-league request is awaited. If result is not 1, nothing further happens.
			yield return StartCoroutine((this.gameObject.GetComponent (typeof(dataControlScript)) as dataControlScript).sendGetUserFriendLeague());
			if (dataControlScript.result == 1) {
				Dictionary<string, object> userFriendLeague = dataControlScript.userFriendLeague;
				// A host league without a current league, or the reverse, shows popup "1290" or
				// "1291" and builds nothing.
				if (userFriendLeague ["host_league"] != null && userFriendLeague ["now_league"] == null)
				{
					yield return StartCoroutine ((this.gameObject.GetComponent (typeof(UIControlScript)) as UIControlScript).openInfoPopUp (languageControlScript.getWord ("1290")));
				}
				else if (userFriendLeague ["host_league"] == null && userFriendLeague ["now_league"] != null)
				{
					yield return StartCoroutine ((this.gameObject.GetComponent (typeof(UIControlScript)) as UIControlScript).openInfoPopUp (languageControlScript.getWord ("1291")));
				}
				else
				{
					// With both leagues set or both absent, the same panel as the non-tab-5 path
					// is built; the two blocks repeat every step.
					yield return StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("editFormationCopyPanel", "editFormationCopyPanel", this.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDIT"));
					yield return StartCoroutine(loadControl.LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", this.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
					(this.gameObject.GetComponent(typeof(editControlScript)) as editControlScript).editSettingPanelCreateInit(editSettingStrategyFlg);
					StartCoroutine((button.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll ());

					editFormationCopyPanel = UIControl.editPanel.transform.Find ("editFormationPanel").transform.Find ("editFormationCopyPanel").transform;
					GameObject grid = new GameObject();
					Transform gridTarget = editFormationCopyPanel.transform.Find ("draggablePanel").transform;
					Transform newGrid = checkAndMakeGrid (grid.transform, gridTarget.transform, 0);
					Transform changeTarget = editFormationCopyPanel.transform.Find ("formationCopyTopPanel/editFormationNewBackButton").transform;
					if (editControlScript.editPanelType == 0) {
						(changeTarget.gameObject.GetComponent (typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = UIControl.editTopPanel.gameObject;
						(changeTarget.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).functionName = "editFormationTabReplace";
					} else if (editControlScript.editPanelType == 1) {
						(changeTarget.gameObject.GetComponent (typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = UIControl.userMatchTopPanel.gameObject;
						(changeTarget.gameObject.GetComponent (typeof(UIButtonMessage)) as UIButtonMessage).functionName = "editFormationTabReplace2";
					}
					// Rows are counted and indexed the same way as in the other path.
					int i = 0;
					foreach (Dictionary<string, object> deckObj in DataControlBase.deck.Values)
					{
						int number = int.Parse (deckObj ["deck_id"].ToString ());
						// The current tab is skipped here as well.
						if (number != editControlScript.currentFormTab)
						{
							Transform instancedWindow = (Instantiate (formationCopyWindowPrefab) as Transform);
							(instancedWindow.GetComponent (typeof(rewriteFormationCopyScript)) as rewriteFormationCopyScript).rewrite (deckObj, delay, i, newGrid, this.gameObject);
							Transform instancedFormationInfoPrefab = (Instantiate (formationInfoPrefab) as Transform);
							(instancedFormationInfoPrefab.GetComponent (typeof(rewriteFormationInfoScript)) as rewriteFormationInfoScript).rewrite (instancedWindow, (this.gameObject.GetComponent (typeof(editControlScript)) as editControlScript), deckObj);
							Transform instancedFormationState = (Instantiate (formationStateNormal) as Transform);
							(instancedFormationState.gameObject.GetComponent (typeof(rewriteFormationStateScript)) as rewriteFormationStateScript).rewrite (instancedFormationInfoPrefab, deckObj, i);
							i++;
						}
					}
					// The same two-row threshold decides whether dragging is enabled.
					if (i <= 2) {
						(this.editFormationCopyPanel.transform.Find ("draggablePanel").gameObject.GetComponent (typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = false;
					} else {
						(this.editFormationCopyPanel.transform.Find ("draggablePanel").gameObject.GetComponent (typeof(UIDraggablePanel)) as UIDraggablePanel).enabled = true;
					}
					// The transition is started only after the rows exist.
					StartCoroutine ((button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).doTransition ());
				}
			}
		}
	}
}
