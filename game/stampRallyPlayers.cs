/*
 * Handles taps on stamp-rally player rows and drives the description panel. onSelectedPlayer
 * toggles tapPlayerID and starts the blinking selected coroutine on the matching row's
 * stampRallySelectEffect. It calls nonSelected on every other row, which also ends their blinking.
 * When a row ends up selected, selectedDescReplace fills the name and description labels.
 * Otherwise the panel switches to its nonSelected child.
 */
using UnityEngine;

public class stampRallyPlayers : MonoBehaviour {

	public GameObject[] players = new GameObject[11];
	public GameObject selectedPlayerDesc;
	/// <summary>
	/// An empty value means no row is selected.
	/// </summary>
	public string tapPlayerID = string.Empty;

	public virtual void  onSelectedPlayer( GameObject button  ){
		string currentID = (button.gameObject.name.ToString());
		// Tapping the already selected row clears the selection, and tapping any other row selects
		// it. Example: tapping 1203 twice leaves tapPlayerID empty.
		if (tapPlayerID != string.Empty) {
			if (tapPlayerID == currentID) {
				tapPlayerID = string.Empty;
			} else {
				tapPlayerID = currentID;
			}
		} else {
			tapPlayerID = currentID;
		}

		// Stays true when no row name matches tapPlayerID, such as after a deselect, so the
		// empty-state panel is shown below.
		bool flg = true;
		foreach (GameObject gameobject in players) {
			if ((gameobject.gameObject.name.ToString()) == tapPlayerID) {
				NDebug.NDebugLog(currentID);
				StartCoroutine(((stampRallySelectEffect)((Transform)gameobject.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).selected());
				flg = false;
				NDebug.NDebugLog("SELECTED");
				((Transform)selectedPlayerDesc.transform.Find("nonSelected")).gameObject.SetActive(false);
				((Transform)selectedPlayerDesc.transform.Find("selected")).gameObject.SetActive(true);
				// The row's gotFlg, which stampRallyControl sets from the collected data, decides
				// whether the name gets the collected prefix.
				selectedDescReplace(tapPlayerID,((Transform)selectedPlayerDesc.transform.Find("selected")).gameObject,((stampRallySelectEffect)((Transform)gameobject.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).gotFlg);
			} else {
				((stampRallySelectEffect)((Transform)gameobject.transform.Find("back")).gameObject.GetComponent(typeof(stampRallySelectEffect))).nonSelected();
			}
		}
		if (flg) {
			NDebug.NDebugLog("NONSELECTED");
			((Transform)selectedPlayerDesc.transform.Find("nonSelected")).gameObject.SetActive(true);
			((Transform)selectedPlayerDesc.transform.Find("selected")).gameObject.SetActive(false);
		}

	}

	public virtual void  selectedDescReplace( object playerID, GameObject panel, bool gotFlg ){
		string playerName = string.Empty;
		string playerDesc = string.Empty;
		// Collected players get word 1308 in front of their name, and the matching case below
		// appends the player-specific word.
		if (gotFlg) {
			playerName = languageControlScript.getWord("1308");
		}
		// playerID is matched as a string. A non-string or unknown ID matches no case, which
		// leaves the description empty and the name either empty or just the prefix.
		switch (playerID as string) {
			case "1201":
				playerName += languageControlScript.getWord("1309");
				playerDesc = languageControlScript.getWord("1310");
				break;
			case "1202":
				playerName += languageControlScript.getWord("1311");
				playerDesc = languageControlScript.getWord("1312");
				break;
			case "1211":
				playerName += languageControlScript.getWord("1313");
				playerDesc = languageControlScript.getWord("1314");
				break;
			case "1203":
				playerName += languageControlScript.getWord("1315");
				playerDesc = languageControlScript.getWord("1316");
				break;
			case "1204":
				playerName += languageControlScript.getWord("1317");
				playerDesc = languageControlScript.getWord("1318");
				break;
			case "1205":
				playerName += languageControlScript.getWord("1319");
				playerDesc = languageControlScript.getWord("1320");
				break;
			case "1206":
				playerName += languageControlScript.getWord("1321");
				playerDesc = languageControlScript.getWord("1322");
				break;
			case "1207":
				playerName += languageControlScript.getWord("1323");
				playerDesc = languageControlScript.getWord("1324");
				break;
			case "1208":
				playerName += languageControlScript.getWord("1325");
				playerDesc = languageControlScript.getWord("1326");
				break;
			case "1209":
				playerName += languageControlScript.getWord("1327");
				playerDesc = languageControlScript.getWord("1328");
				break;
			case "1210":
				playerName += languageControlScript.getWord("1329");
				playerDesc = languageControlScript.getWord("1328");
				break;
		}
		((UILabel)((Transform)panel.transform.Find("playerName")).gameObject.GetComponent(typeof(UILabel))).text = playerName;
		((UILabel)((Transform)panel.transform.Find("playerDesc")).gameObject.GetComponent(typeof(UILabel))).text = playerDesc;

	}

}
