/*
 * Runs a long press on a player button in the edit screen. onTapStart decides whether a press may
 * start; if it may, it shows the gauge and sets tapFlg. While tapFlg is set, Update adds up the
 * held time and lights three gauge segments in 0.2 s steps. Once the time passes 0.7 s it calls
 * fireLongTapEvent on the controller and starts onHexPanel, which rebuilds the player detail popup
 * and moves to it. onTapEnd cancels the press, so seconds and tapFlg are the only state shared
 * between these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class editPlayerLongTap : MonoBehaviour {
	//buttton用
	float seconds ;
	bool tapFlg ;
	public GameObject gauge ;

	/// <summary>
	/// Filled in Start from the gauge's children. If gauge is null, the entries keep whatever was
	/// assigned in the inspector.
	/// </summary>
	public GameObject[] gaugeMaters = new GameObject[3];
	GameObject gameController;
	
	public virtual void  Start ()
	{
		// GameObject.Find returns null when no object has this name, so reading .gameObject here
		// then throws.
		gameController = GameObject.Find ("gameController").gameObject;

		if (gauge != null) {
			this.gaugeMaters [0] = this.gauge.transform.Find ("GaugeMaters/mater1").gameObject;
			this.gaugeMaters [1] = this.gauge.transform.Find ("GaugeMaters/mater2").gameObject;
			this.gaugeMaters [2] = this.gauge.transform.Find ("GaugeMaters/mater3").gameObject;
		}
	}
	
	public virtual void  Update ()
	{
		// Example: held for 0.3 s, only mater1 is shown; at 0.65 s all three segments are shown.
		if (tapFlg) {
			seconds += Time.deltaTime;
			
			

			//0.2
			if (gauge != null) {
			if ((0 <= seconds && seconds < 0.2f)) {
				gaugeMaters[0].gameObject.SetActive(false);
				gaugeMaters[1].gameObject.SetActive(false);
				gaugeMaters[2].gameObject.SetActive(false);
			}
			//0.4
			else if ((0.2f <= seconds && seconds < 0.4f)) {
				gaugeMaters[0].gameObject.SetActive(true);
				gaugeMaters[1].gameObject.SetActive(false);
				gaugeMaters[2].gameObject.SetActive(false);
			} 
			//0.6
			else if ((0.4f <= seconds && seconds < 0.6f)) {
				gaugeMaters[0].gameObject.SetActive(true);
				gaugeMaters[1].gameObject.SetActive(true);
				gaugeMaters[2].gameObject.SetActive(false);
			}//0.6
				if ((0.6f <= seconds)) {
					gaugeMaters[0].gameObject.SetActive(true);
					gaugeMaters[1].gameObject.SetActive(true);
					gaugeMaters[2].gameObject.SetActive(true);
				}
			}
			// Uses a strict greater-than, so the event fires on the first frame after 0.7 s.
			// Clearing tapFlg and seconds makes it fire only once per press.
			if (seconds > 0.7f) {
				Debug.Log("onEvent!!!!!");
				// The coroutine is started first and runs over later frames, while
				// fireLongTapEvent runs right away in this frame.
				StartCoroutine_Auto(onHexPanel(this.gameObject));
				gameController.GetComponent<editControlScript>().fireLongTapEvent();
				if(gauge!=null)gauge.gameObject.SetActive(false);
				tapFlg = false;
				seconds= 0;
			}
		}
	}
	
	
	public virtual void  onTapStart (GameObject button)
	{
		// flg becomes true only when player_change_maintenance is "0" and the current form tab
		// appears in player_change_target_decks. Example: "1,3" becomes ",1,3,", so tab 3 matches
		// ",3,", while tab 13 would not, because of the wrapping commas.
		bool flg = false;
		if(dataControlScript.maintenance_detail!=null && dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance")){
			if(dataControlScript.maintenance_detail["player_change_maintenance"]!=null && object.Equals(dataControlScript.maintenance_detail["player_change_maintenance"], "0")){
				if(dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks")){
					if(dataControlScript.maintenance_detail["player_change_target_decks"]!=null && !object.Equals(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty)){
						string targetFormTabs = "," + dataControlScript.maintenance_detail["player_change_target_decks"] + ",";
						if(targetFormTabs.IndexOf("," + editControlScript.currentFormTab.ToString() + ",")!=(-1)){
							flg = true;
						}
					}
				}
			}	
		}

		// A press starts only if ttrEdit is stored. When flg is true, ttrEdit_PlayerChange must
		// also be stored.
		if(PlayerPrefs.HasKey("ttrEdit")){
			if(PlayerPrefs.HasKey("ttrEdit_PlayerChange") || !flg){
				if(gauge!=null){
					gauge.gameObject.SetActive(true);
				}
				tapFlg = true;
			}
		}
	}
	
	
	/// <summary>
	/// Called on release. It hides the gauge and resets the timer, so the next press starts from
	/// zero.
	/// </summary>
	public virtual void  onTapEnd ()
	{
		
		if(gauge!=null)gauge.gameObject.SetActive(false);
		tapFlg = false;
		seconds= 0;
	}
	
	//hexパネル用
	public virtual IEnumerator  onHexPanel (GameObject button)
	{
		// This local hides the field of the same name.
		GameObject gameController = GameObject.Find ("gameController").gameObject;
		// Drops the cached entry under the same key that LoadAndCreateObject is given below.
		loadControlScript.load_Instanced_Objects.Remove ("EDITPOPUPPLAYERDETAILIINFO");
		if (((Transform)((UIControlScript)gameController.gameObject.GetComponent (typeof(UIControlScript))).editPanel.transform.Find ("editPopUpPanel/editPopUpSettingPlayerDetailiInfo"))) {
			Destroy (((UIControlScript)gameController.gameObject.GetComponent (typeof(UIControlScript))).editPanel.transform.Find ("editPopUpPanel/editPopUpSettingPlayerDetailiInfo").gameObject);
			// Destroy takes effect at the end of the frame, so waiting one frame removes the old
			// popup before the new one with the same name is created.
			yield return (null);
		}
		yield return (StartCoroutine_Auto (((loadControlScript)gameController.gameObject.GetComponent (typeof(loadControlScript))).LoadAndCreateObject ("editPopUpSettingPlayerDetailiInfo", "editPopUpSettingPlayerDetailiInfo", ((UIControlScript)gameController.gameObject.GetComponent (typeof(UIControlScript))).editPanel.transform.Find ("editPopUpPanel"), new Vector3 (0, 0, 0), new Vector3 (0, 0, 0), "EDITPOPUPPLAYERDETAILIINFO")));
		//editPopUpSettingPlayerDetailiInfo
		((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpSettingPlayerDetailiInfo";
		StartCoroutine_Auto (((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).SetTransitionAll ());

		// The player ID comes from the id of the labelReplaceScript on the child playerUniqueID.
		string playerID = ((Component)this.transform.Find("playerUniqueID")).gameObject.GetComponent<labelReplaceScript>().id.ToString();


		Dictionary<string,object> playerObj = (Dictionary<string,object>)DataControlBase.player[playerID];
		Dictionary<string,object> m_PlayerObj = (Dictionary<string,object>)playerObj["m_player"];

		// int.Parse throws if rare is not numeric. A rare of 6 or more counts as special; for
		// example, 5 gives false and 6 gives true.
		int playerRare = int.Parse(m_PlayerObj["rare"].ToString());
		bool isSpecial = false;
		if(playerRare <= 5){
			isSpecial = false;
		}else{
			isSpecial = true;
		}

		((transitionButtonScript)button.gameObject.GetComponent (typeof(transitionButtonScript))).openPopUp.gameObject.SetActive (true);
		((PlayerDetailControl)((transitionButtonScript)button.gameObject.GetComponent (typeof(transitionButtonScript))).openPopUp.transform.Find ("infoPanel/editPlayerNewDetailPanel/adjustCenterPanel/playerDetailPrefab").gameObject.GetComponent (typeof(PlayerDetailControl))).setAll (playerID, true, isSpecial);

		// The coroutine finishes only once the button's transition has completed.
		yield return StartCoroutine_Auto (((transitionButtonScript)button.gameObject.GetComponent (typeof(transitionButtonScript))).doTransition ());
	}
}
