/*
 * Builds one row of the present list, either an item present or a player present, and handles its
 * claim button. initialize must run first: it stores the present dictionary, prefab, camera and
 * widget helper, and finds the controllers on the "gameController" object. makePresentItemOne or
 * makePresentPlayerOne then attach the row to the grid through makePresentWindow. replaceItemLabel
 * or replacePlayerLabel fill its text from the stored dictionary. onPresentGetButton sends the
 * receive request and, only on success, greys out the button and hands the present to
 * rewritePresentManager.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class rewriteItemAndPlayer: MonoBehaviour
{

	private GameObject gameController;
	private widgetControlScript widgetControl;
	/// <summary>
	/// Present record stored by initialize; replaceItemLabel, replacePlayerLabel and
	/// onPresentGetButton read this field, not the parameters passed to the make methods, so
	/// initialize must come before them.
	/// </summary>
	private Dictionary<string, object> presentObj;
	private int index;
	private Transform newFormationPresentStamp;
	private Transform grid;
	private UIDraggableCamera presentWindowCamera;
	private dataControlScript dataControl;
	private presentBoxControlScript presentBoxControl;
	private otherControlScript otherControl;
	private rewritePresentManagerScript rewritePresentManager;

	/// <summary>
	/// Set to the present's seq_id by whichever make method built the row.
	/// </summary>
	private string id = string.Empty;

	/// <summary>
	/// Every controller is found through GameObject.Find("gameController"); if no such object
	/// exists, the first GetComponent call throws a NullReferenceException.
	/// </summary>
	public virtual void initialize(widgetControlScript widgetControl_tmp, Dictionary<string, object> presentObj_tmp, Transform newFormationPresentStamp_tmp, bool isItem, int index_tmp, Transform grid_tmp, UIDraggableCamera presentWindowCamera_tmp) {
		this.widgetControl = widgetControl_tmp;
		this.presentObj = presentObj_tmp;
		this.newFormationPresentStamp = newFormationPresentStamp_tmp;
		this.index = index_tmp;
		this.grid = grid_tmp;
		this.presentWindowCamera = presentWindowCamera_tmp;
		this.gameController = GameObject.Find("gameController");
		this.dataControl = (dataControlScript) gameController.GetComponent(typeof(dataControlScript));
		this.presentBoxControl = (presentBoxControlScript) gameController.GetComponent(typeof(presentBoxControlScript));
		this.otherControl = (otherControlScript) gameController.GetComponent(typeof(otherControlScript));
		// The manager sits on the "otherPresentPanel" child of UIControlScript.otherPanel, not on
		// gameController itself.
		this.rewritePresentManager = (rewritePresentManagerScript) ((UIControlScript) gameController.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPresentPanel").gameObject.GetComponent(typeof(rewritePresentManagerScript));
	}

	public virtual void makePresentItemOne(Transform grid, Dictionary<string, object> presentObj, int index) {
		makePresentWindow(grid, presentObj, index);
		this.id = (string) presentObj["seq_id"];
		// Values are parsed via ToString, so item_type and item_id may arrive as numbers or
		// strings.
		int itemType = UnityBuiltins.parseInt(presentObj["item_type"].ToString());
		((UISprite) this.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = this.widgetControl.getItemSpriteName(itemType, UnityBuiltins.parseInt(presentObj["item_id"].ToString()));
		((UILabel) this.transform.Find("itemLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) this.widgetControl.getItemName(itemType, UnityBuiltins.parseInt(presentObj["item_id"].ToString()));
		// Item type 6 gets a fixed sprite size instead of MakePixelPerfect, hides the cross and
		// count labels, and gets a stamp clone.
		if (itemType == 6) {
			this.transform.Find("item").transform.localScale = new Vector3(88, 129, 1);
			this.transform.Find("item").transform.localPosition = new Vector3(- 240, - 5, 0);
			this.transform.Find("crossLabel").gameObject.SetActive(false);
			this.transform.Find("itemCountLabel").gameObject.SetActive(false);
			
			// A new clone of the stamp prefab is made on every call, parented to this row.
			Transform newStamp = (UnityEngine.Transform) (UnityEngine.Object.Instantiate(this.newFormationPresentStamp) as UnityEngine.Transform);
			
			newStamp.gameObject.name = "newStamp";
			newStamp.transform.parent = this.transform;
			newStamp.transform.localScale = new Vector3(1, 1, 1);
			newStamp.transform.localPosition = new Vector3(- 242, - 5, - 1);
			
			// When "form" is present, its form_name replaces the name set above; if "form" is not
			// a dictionary, formObj is null and the next line throws.
			if (presentObj.ContainsKey("form")){
				var formObj = presentObj["form"] as Dictionary<string, object>;
				((UILabel) this.transform.Find("itemLabel").gameObject.GetComponent(typeof(UILabel))).text = formObj["form_name"].ToString();
			}
		}
		else{
			((UISprite) this.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
	}

	public virtual void makePresentPlayerOne(Transform grid, Dictionary<string, object> presentObj, int index) {
		makePresentWindow(grid, presentObj, index);
		this.id = (string) presentObj["seq_id"];
		// The player's id comes from item_id and is drawn into the playerPanel child.
		this.widgetControl.spriteReplace((string) presentObj["item_id"].ToString(), ((Transform) this.transform.Find("playerPanel")).gameObject, 1);
	}

	/// <summary>
	/// Row names pad the index with "00" without width control: index 3 gives "003", index 12 gives
	/// "0012". The get button is renamed to seq_id, which onPresentGetButton later sends as the
	/// present id. Linking the button to the drag camera lets drags that start on it still scroll
	/// the list.
	/// </summary>
	public virtual Transform makePresentWindow(Transform grid, Dictionary<string, object> presentObj, int index) {
		this.gameObject.name = "00" + index;
		this.transform.parent = ((Transform) grid).transform;
		((UIDragCamera) ((Transform) this.transform.Find("getButton")).gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = this.presentWindowCamera;
		GameObject go_tmp = ((Transform) this.transform.Find("getButton")).gameObject;
		go_tmp.name = (string) presentObj["seq_id"];
		this.transform.localPosition = new Vector3(0, 0, 0);
		this.transform.localScale = new Vector3(1, 1, 1);
		// The "new" marker is removed when this seq_id is at or below the stored one: stored 120
		// and present 118 give -1, so it is destroyed; present 121 keeps it. Without the key,
		// every row keeps its marker.
		if (PlayerPrefs.HasKey("seq_id")) {
			int seqCompare = UnityBuiltins.parseInt(presentObj["seq_id"].ToString()).CompareTo(PlayerPrefs.GetInt("seq_id"));
			if (seqCompare <= 0) {
				Destroy(((Transform) this.transform.Find("new")).gameObject);
			}
		}

		return null;
	}

	public virtual void replaceItemLabel() {
		// A nested "item" dictionary supplies the name directly; otherwise it is looked up by type
		// and id.
		if (presentObj.ContainsKey("item")) {
			Dictionary<string, object> item;
			item = presentObj["item"] as Dictionary<string, object>;
			((UILabel) this.transform.Find("itemLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) item["item_name"];
		}
		else {
			((UILabel) this.transform.Find("itemLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) this.widgetControl.getItemName(UnityBuiltins.parseInt(presentObj["item_type"].ToString()), UnityBuiltins.parseInt(presentObj["item_id"].ToString()));
		}

		((UILabel) this.transform.Find("remainingDateLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("647") + this.getRemainingDays((string) presentObj["create_date"]);
		((UILabel) this.transform.Find("itemCountLabel").gameObject.GetComponent(typeof(UILabel))).text = presentObj["item_count"].ToString();
		// Only the text before the first space is shown; a value with no space is shown whole.
		string[] dates = presentObj["create_date"].ToString().Split(char.Parse(" "));
		((UILabel) this.transform.Find("dateLabel").gameObject.GetComponent(typeof(UILabel))).text = dates[0];
		((UILabel) this.transform.Find("commentLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) presentObj["comment"];
	}

	public virtual void replacePlayerLabel() {
		// Both nested dictionaries, "player" and its "base", must exist or the lookups below
		// throw.
		var presentObj_tmp = presentObj["player"] as Dictionary<string, object>;
		var presentObjBase_tmp = presentObj_tmp["base"] as Dictionary<string, object>;
		((UILabel) this.transform.Find("presentPanel/commentLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) presentObj["comment"];
		string[] dates = presentObj["create_date"].ToString().Split(char.Parse(" "));
		((UILabel) this.transform.Find("presentPanel/dateLabel").gameObject.GetComponent(typeof(UILabel))).text = dates[0];
		((UILabel) this.transform.Find("presentPanel/nameLabel").gameObject.GetComponent(typeof(UILabel))).text = (string) presentObjBase_tmp["player_name"];
		((UILabel) this.transform.Find("presentPanel/remainingDateLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("647") + this.getRemainingDays((string) presentObj["create_date"]);
	}

	/// <summary>
	/// The expiry is the creation day plus 60 days, counted in whole calendar days against the
	/// current time shifted by timeShift seconds. Created 10 days ago gives 50, returned as word
	/// 1050 + "50" + word 229.
	/// </summary>
	public virtual string getRemainingDays(string date) {
		DateTime now = ((gameControlScript) this.gameController.gameObject.GetComponent(typeof(gameControlScript))).getDateTime(date.ToString());
		DateTime nowTime = System.DateTime.Now.AddSeconds(gameControlScript.timeShift);
		int days = now.Date.AddDays(60).Subtract(nowTime.Date).Days;
		// Zero days returns word 1122; a negative count returns word 1035.
		if (days < 1) {
			return days != 0 ? languageControlScript.getWord("1035") : languageControlScript.getWord("1122");
		}

		return languageControlScript.getWord("1050") + days.ToString() + languageControlScript.getWord("229");
	}

	/// <summary>
	/// The sibling "new" marker is removed if still there.
	/// </summary>
	public virtual void buttonChangeToReReceived(GameObject button) {
		if (button.transform.parent.Find("new")) {
			Destroy(((Transform) button.transform.parent.Find("new")).gameObject);
		}

		((UISprite) ((Transform) button.transform.Find("button")).gameObject.GetComponent(typeof(UISprite))).spriteName = "alfawhite_list_bg_ef2";
		((Transform) button.transform.Find("button")).transform.localPosition = new Vector3(0, 1.5f, 0);
		((Transform) button.transform.Find("button")).transform.localScale = new Vector3(186f, 62f, 1f);
		((UILabel) button.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("970");
		((Transform) button.transform.Find("Label")).transform.localScale = new Vector3(44f, 44f, 1f);
		((UIWidget) button.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new Color(0.68f, 0.68f, 0.68f, 1f);
		// Turning off the collider keeps the button from being pressed again.
		button.collider.enabled = false;
	}

	public virtual IEnumerator onPresentGetButton(GameObject button) {
		// object.Equals matches only the string "2", so a numeric item_type skips this check.
		if (object.Equals(this.presentObj["item_type"], "2")) {
			presentBoxControlScript.presentResult["playerCnt"] = 1;
			// At or above the user's max_player_cnt, the full popup opens through the button's
			// transition and no request is sent.
			if (dataControlScript.playerCnt >= UnityBuiltins.parseInt(((Dictionary<string, object>) DataControlBase.user)["max_player_cnt"].ToString())) {
				Transform otherPopUpPanel_tmp = this.rewritePresentManager.getOtherPopUpPanel();
				((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Transform) otherPopUpPanel_tmp.transform.Find("presentPopUpPlayerFull")).gameObject;
				yield return this.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				yield break;
			}
		}

		// button.name holds the seq_id set in makePresentWindow; the static result is read only
		// after this coroutine finishes.
		yield return this.StartCoroutine(this.dataControl.sendReceivePresent(button.name));
		// Only a result of 1 changes the button and notifies the manager; any other value leaves
		// the row as it was.
		if (dataControlScript.result == 1) {
			buttonChangeToReReceived(button);
			this.rewritePresentManager.onPresentGetButton2(this.presentObj);
		}
	}
}
