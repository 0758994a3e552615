/*
 * Coroutine handlers for the league screens: each one fills a transitionInfos component's openUI
 * with hierarchy paths, runs SetTransitionAll, and then plays a highlightControlScript wipe or
 * hands control to the controller on the opened panel. That panel is read back from
 * transitionButtonScript.openUI[0] after the transition has been started, so openUI must be
 * assigned before SetTransitionAll runs. The two edit-setting handlers choose which prefab to load
 * from dataControlScript.maintenance_detail, then start the edit initialisation and record where
 * the edit screen was entered from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class pokeLeaguerControlScript : MonoBehaviour
{
    /// <summary>
    /// Opens two panels at once, the league top panel and the bottom menu, then plays wipe mode 1
    /// on the same button.
    /// </summary>
    public IEnumerator button2(GameObject button)
    {
		button.GetComponent<transitionInfos>().openUI = new string[2];
		button.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerTopPanel";
		button.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
		button.GetComponent<transitionInfos>().useWaitForResponse = true;
		
		// This transition is awaited, so the wipe starts only after SetTransitionAll has finished.
		yield return StartCoroutine (button.GetComponent<transitionInfos>().SetTransitionAll());
		yield return StartCoroutine (this.gameObject.GetComponent<highlightControlScript>().wipe(button, true,1));
    }

	/// <summary>
	/// The game speed is reset to 1.0 and the time-scale label refreshed before anything else, so a
	/// sped-up highlight does not carry into the ceremony.
	/// </summary>
	public IEnumerator ceremonyStart(GameObject button)
	{
		this.gameObject.GetComponent<eventControlScript> ().toggleGameQuick (1.0f);
		this.gameObject.GetComponent<highlightControlScript> ().timeScaleTextReplace (this.UIControl.pokeLeaguerPanel.transform.Find ("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		// The dictionary indexer throws if any of these keys is absent, and the casts fail if a
		// value is not a List<object>.
		Dictionary<string, object> pokeLeaguerOpeningData = dataControlScript.friendLeagueOpeningData;
		List<object> my_schedule_number = (List<object>)pokeLeaguerOpeningData ["my_schedule_number"];
		List<object> friend_league_action_schedule = (List<object>)pokeLeaguerOpeningData ["friend_league_action_schedule"];
		List<object> friend_league_members = (List<object>)pokeLeaguerOpeningData ["friend_league_members"];

		NDebug.NDebugLog (languageControlScript.getWord ("1285") + dataControlScript.highlightCheckCount);
		NDebug.NDebugLog (languageControlScript.getWord ("1286") + (friend_league_members.Count - 1));

		// The viewer's own entry is excluded from the count. For example, with 6 members,
		// highlightCheckCount must reach 5; until then the flow goes back to the next highlight
		// and the ceremony does not start.
		if (dataControlScript.highlightCheckCount < friend_league_members.Count - 1) {//まだログ表示が終わってねー
			yield return StartCoroutine (this.callameEndToNextButton (button));
			yield break;
		}

		this.gameObject.GetComponent<UIControlScript> ().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().openUI = new string[1];
		this.gameObject.GetComponent<UIControlScript> ().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";

		// The transition is started without being awaited, so onPokeLeaguerCeremonyInit begins
		// while the opening panel is still transitioning.
		StartCoroutine (this.gameObject.GetComponent<UIControlScript> ().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());
		yield return StartCoroutine (this.onPokeLeaguerCeremonyInit ());
    }

    /// <summary>
    /// The order here matters: afterInit runs on the opening panel before the wipe, and afterGame
    /// runs only once wipe mode 2 has completed.
    /// </summary>
    public IEnumerator button3(GameObject button)
    {
		button.GetComponent<transitionInfos>().openUI = new string[1];
		button.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";
		button.GetComponent<transitionInfos>().useWaitForResponse = true;
		
		yield return StartCoroutine (button.GetComponent<transitionInfos>().SetTransitionAll());
		GameObject pokeLeaguerOpening = button.GetComponent<transitionButtonScript>().openUI[0];
		pokeLeaguerOpening.GetComponent<pokeLeaguerOpControl>().afterInit();
		yield return StartCoroutine (this.gameObject.GetComponent<highlightControlScript>().wipe(button, true,2));
		yield return StartCoroutine (pokeLeaguerOpening.GetComponent<pokeLeaguerOpControl>().afterGame());
    }

	/// <summary>
	/// Always uses formation tab 5. The restricted prefab is used only when tab 5 appears in the
	/// maintenance deck list.
	/// </summary>
	public IEnumerator resultButtonPush(GameObject button) {
		editControlScript.currentFormTab = 5;

		var editPanel = "newEditSettingPanel";

		// Any panel registered under "EDITSETTINGPANEL", the same key used in the load below, is
		// cleared first.
		this.gameObject.GetComponent<loadControlScript> ().destroyCheck ("EDITSETTINGPANEL");

		//デフォは全部に通す
		var has_restricted = false;
		// The check needs the maintenance value to equal the string "0", so a boxed integer 0
		// would not match. A null or empty deck list leaves every tab unrestricted.
		if (dataControlScript.maintenance_detail.ContainsKey ("player_change_maintenance")
			&& dataControlScript.maintenance_detail ["player_change_maintenance"] != null
			&& object.Equals (dataControlScript.maintenance_detail ["player_change_maintenance"], "0")
			&& dataControlScript.maintenance_detail.ContainsKey ("player_change_target_decks")
			&& dataControlScript.maintenance_detail ["player_change_target_decks"] != null
			&& !object.Equals (dataControlScript.maintenance_detail ["player_change_target_decks"], string.Empty)) {
			// Commas are wrapped around both sides so only whole entries match. For example,
			// "3,15" becomes ",3,15," and does not contain ",5,", while "3,5" becomes ",3,5," and
			// does.
			var target_decks = "," + dataControlScript.maintenance_detail ["player_change_target_decks"].ToString () + ",";

			//制限がかかっている場合はnew2EditSettingPanelに差し替える
			if (target_decks.IndexOf ("," + editControlScript.currentFormTab.ToString () + ",") != -1) {
				editPanel = "new2EditSettingPanel";
				has_restricted = true;
			}
		}

		this.gameObject.GetComponent<editControlScript>().editFormationTabReplace2();

		// The load is awaited because editSettingPanelCreateInit below works on the newly created
		// panel.
		yield return StartCoroutine(
			this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(
				editPanel,
				"editSettingPanel",
				this.UIControl.editPanel.transform.Find("editFormationPanel").transform,
				"EDITSETTINGPANEL"
			)
		);

		//各ボタン配置用の味やらここでやる
		StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());

		this.gameObject.GetComponent<editControlScript>().editSettingPanelCreateInit(has_restricted);

		// doTransition and editSettingInit are started without being awaited. Any code they run
		// before their first yield happens before the two flags below are set, so that code still
		// sees the previous values.
		StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());

        StartCoroutine (this.gameObject.GetComponent<editControlScript>().editSettingInit());

        // The result path marks the edit screen as opened from hosting, and participateButtonPush
        // sets the opposite pair.
        this.gameObject.GetComponent<editControlScript>().isFromLeaguerHold = true;
        this.gameObject.GetComponent<editControlScript>().isFromLeaguerParticipate = false;
    }

	/// <summary>
	/// Follows resultButtonPush step for step, except that the leftover panel is destroyed before
	/// the tab is set and the origin flags are reversed.
	/// </summary>
	public IEnumerator participateButtonPush(GameObject button) {
		this.gameObject.GetComponent<loadControlScript> ().destroyCheck ("EDITSETTINGPANEL");
 

		editControlScript.currentFormTab = 5;

		var editPanel = "newEditSettingPanel";
		var has_restricted = false;

		//デフォは全部に通す
		if (dataControlScript.maintenance_detail.ContainsKey ("player_change_maintenance")
			&& dataControlScript.maintenance_detail ["player_change_maintenance"] != null
			&& object.Equals (dataControlScript.maintenance_detail ["player_change_maintenance"], "0")
			&& dataControlScript.maintenance_detail.ContainsKey ("player_change_target_decks")
			&& dataControlScript.maintenance_detail ["player_change_target_decks"] != null
			&& !object.Equals (dataControlScript.maintenance_detail ["player_change_target_decks"], string.Empty)) {
			var target_decks = "," + dataControlScript.maintenance_detail ["player_change_target_decks"].ToString () + ",";

			//制限がかかっている場合はnew2EditSettingPanelに差し替える
			if (target_decks.IndexOf ("," + editControlScript.currentFormTab.ToString () + ",") != -1) {
				editPanel = "new2EditSettingPanel";
				has_restricted = true;
			}
		}

		editControlScript.currentFormTab = 5;
		this.gameObject.GetComponent<editControlScript>().editFormationTabReplace2();


		yield return StartCoroutine(
			this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(
				editPanel,
				"editSettingPanel",
				this.UIControl.editPanel.transform.Find("editFormationPanel").transform,
				"EDITSETTINGPANEL"
			)
		);

		//各ボタン配置用の味やらここでやる
		StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
		this.gameObject.GetComponent<editControlScript>().editSettingPanelCreateInit(has_restricted);
		StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());

        StartCoroutine (this.gameObject.GetComponent<editControlScript>().editSettingInit());

        this.gameObject.GetComponent<editControlScript>().isFromLeaguerHold = false;
        this.gameObject.GetComponent<editControlScript>().isFromLeaguerParticipate = true;
    }

	/// <summary>
	/// A thin wrapper that waits for callResultGraph to finish.
	/// </summary>
	public IEnumerator showResultGraph(){
		yield return StartCoroutine(this.callResultGraph());
	}

	//参加数と自分のスケジュールの人数をもとに4人or6人にせい
	public IEnumerator setPokeLeaguerGraph(){
		// openUI is reset to a single slot on each call. A member count of exactly 4 picks the
		// 4-player graph, and any other count, including 5 or 6, picks the 6-player graph.
		this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().openUI = new string[1];
		Dictionary<string, object> pokeLeaguerOpeningData = dataControlScript.friendLeagueOpeningData;
		List<object> my_schedule_number = (List<object>)pokeLeaguerOpeningData ["my_schedule_number"];
		List<object> friend_league_action_schedule = (List<object>)pokeLeaguerOpeningData ["friend_league_action_schedule"];
		List<object> friend_league_members = (List<object>)pokeLeaguerOpeningData ["friend_league_members"];
		if(friend_league_members.Count == 4){

			this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer4Graph";
			// The transition is not awaited, so openUI[0] is read straight away and Init runs
			// before the wipe.
			StartCoroutine (this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());

			GameObject resultPanel = this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript> ().openUI [0];
			resultPanel.GetComponent<Player4Graph>().Init();
			yield return StartCoroutine (this.gameObject.GetComponent<highlightControlScript> ().wipe (this.UIControl.pokeLeaguerPanel.gameObject, true, 2)); 

			// The graph animation starts only after wipe mode 2 has finished.
			yield return StartCoroutine(resultPanel.GetComponent<Player4Graph>().start());
		}else{
			this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer6Graph";
			StartCoroutine (this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());
			GameObject resultPanel = this.UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript> ().openUI [0];
			resultPanel.GetComponent<Player6Graph>().Init();
			yield return StartCoroutine (this.gameObject.GetComponent<highlightControlScript> ().wipe (this.UIControl.pokeLeaguerPanel.gameObject, true, 2)); 
			yield return StartCoroutine(resultPanel.GetComponent<Player6Graph>().start());

		}
	}

	public IEnumerator gotoPokeLeaguerTop(GameObject button){
		// The collider is disabled first so that repeated taps cannot queue the return more than
		// once, and the speed is then reset as it is in ceremonyStart.
		button.GetComponent<BoxCollider> ().enabled = false;
		this.gameObject.GetComponent<eventControlScript> ().toggleGameQuick (1.0f);
		this.gameObject.GetComponent<highlightControlScript> ().timeScaleTextReplace (this.UIControl.pokeLeaguerPanel.transform.Find ("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		yield return StartCoroutine (this.callReturnToPokeLeaguerHIghlight(button));
    }

	/// <summary>
	/// Hides the animPanel, black and black2 siblings of the button, transitions back to the
	/// opening panel, and after wipe mode 2 passes the button and this object to the opening
	/// panel's Init2.
	/// </summary>
	public IEnumerator returnOpeningScreen(GameObject button){
		button.transform.parent.Find ("animPanel").gameObject.SetActive (false);
		button.transform.parent.Find ("black").gameObject.SetActive (false);
		button.transform.parent.Find ("black2").gameObject.SetActive (false);

		//トップに帰る
		button.GetComponent<transitionInfos> ().openUI = new string[1];
		button.GetComponent<transitionInfos> ().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";
		StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());

		yield return StartCoroutine (this.gameObject.GetComponent<highlightControlScript>().wipe(button, true,2));
		Debug.Log ("wipe!!!!");
		GameObject pokeLeaguerOpening = button.GetComponent<transitionButtonScript>().openUI[0];
		yield return StartCoroutine (pokeLeaguerOpening.GetComponent<pokeLeaguerOpControl> ().Init2 (button, this.gameObject));
    }
}
