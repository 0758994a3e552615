/*
 * Drives the event buttons of the "other" menu and builds the invite reward list. createItemList
 * makes one card per reward dictionary, plus a closing attention card, under a fresh "grid"
 * object. The button handlers share one pattern: fetch data through dataControlScript, go on only
 * when the static dataControlScript.result equals 1, create the panel under UIControl.otherPanel
 * through loadControlScript, then start the transitionInfos and transitionButtonScript coroutines
 * and initialise the panel's own script. Several handlers destroy a leftover panel of the same
 * name and wait a frame before loading a new one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class otherControlScript : MonoBehaviour {
	
	//ソシャゲMOD 20141217
	//追加
	public virtual IEnumerator createItemList (Transform parent, Dictionary<string, object> eventInvite) {
		// Each element is read as a dictionary holding one reward's fields (get_item_type,
		// get_item_id, counts, title and so on).
		List<object> itemList = eventInvite["item"] as List<object>;
		// Destroy only takes effect at the end of the frame, so the coroutine yields once;
		// otherwise Find("grid") could still return the old grid next to the new one.
		if (parent.transform.Find ("grid")) {
			Destroy (parent.transform.Find ("grid").gameObject);
			yield return null;
		}
		Transform instancedGrid = Instantiate (tweetEventGridPrefab) as Transform;
		instancedGrid.gameObject.name = "grid";
		instancedGrid.transform.parent = parent.transform;
		instancedGrid.transform.localScale = new Vector3 (1, 1, 1);
		// The grid sits 102 units below the parent's origin, whatever the parent's layout.
		instancedGrid.transform.localPosition = new Vector3 (0, -102 ,0);
		
		int index = 0;
		foreach (Dictionary<string, object> itemObj in itemList) {
			Transform InstancedCard = Instantiate (tweetEventItemCardPrefab) as Transform;
			// Cards are named "0", "1", "2" and so on, and the attention card takes the next
			// number after the last card.
			InstancedCard.gameObject.name = index.ToString ();
			InstancedCard.transform.parent = instancedGrid.transform;
			InstancedCard.transform.localScale = new Vector3 (1, 1, 1);
			// The achievement counts passed just below come from the static
			// dataControlScript.eventInvite, not from the eventInvite argument. all_invite_cnt
			// becomes nowInviteCount and invite_cnt becomes myInviteCount.
			InstancedCard.transform.localPosition = new Vector3 (0, 0, 0);
			//InstancedCardつわもの情報更新
			eventInviteItemReplace (InstancedCard, itemObj, int.Parse (dataControlScript.eventInvite["all_invite_cnt"].ToString()), int.Parse (dataControlScript.eventInvite["invite_cnt"].ToString()));
			// Card animations are staggered: index 0 starts at 0.24s and index 3 at 0.36s.
			InstancedCard.transform.Find ("animPanel").gameObject.GetComponent<windowAnimScript> ().animDelay = 0.24f + index * 0.04f;
			index += 1;
		}
		Transform instancedAttention = Instantiate (tweetEventAttentionPrefab) as Transform;
		instancedAttention.gameObject.name = index.ToString ();
		instancedAttention.transform.parent = instancedGrid.transform;
		instancedAttention.transform.localScale = new Vector3 (1, 1, 1);
		instancedAttention.transform.localPosition = new Vector3 (0, 0, 0);
		eventInviteAttentionReplace(instancedAttention.transform, eventInvite["attention"].ToString());
		instancedAttention.transform.Find ("animPanel").gameObject.GetComponent<windowAnimScript> ().animDelay = 0.24f + index * 0.04f;
		yield return null;
	}
	
	/// <summary>
	/// Chooses one of three layouts and returns its code. Code 2 means item type "2", shown in
	/// descPanel1 with a character portrait. Code 1 means descPanel2/item2, and code 0 means
	/// descPanel2/item1. Layouts that are not chosen are deactivated, so a reused card shows only
	/// one layout.
	/// </summary>
	public virtual int eventInviteItemReplace(Transform target, Dictionary<string, object> itemObj, int nowInviteCount, int myInviteCount){
		Transform itemObject = null;
		int itemType = 0;
		if (itemObj["get_item_type"].ToString() != "2"){
			target.transform.Find ("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find ("animPanel/descPanel2").gameObject.SetActive(true);
			// item2 is chosen for item ids 11 to 14, for types 4 or 5, or for type 1 with id 1.
			// Type 4 is tested with object.Equals, so it matches only when the stored value is the
			// string "4", unlike the ToString comparisons around it.
			if (itemObj["get_item_id"].ToString () == "11" || itemObj["get_item_id"].ToString () == "12" ||
			    itemObj["get_item_id"].ToString () == "13" || itemObj["get_item_id"].ToString () == "14" ||
			    object.Equals (itemObj["get_item_type"], "4") || itemObj["get_item_type"].ToString () == "5" ||
			    (itemObj["get_item_type"].ToString () == "1" && itemObj["get_item_id"].ToString () == "1")) {
				target.transform.Find ("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find ("animPanel/descPanel2/item1").gameObject.SetActive(false);
				itemObject = target.transform.Find ("animPanel/descPanel2/item2").transform;
				itemType = 1;
			}else{
				target.transform.Find ("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find ("animPanel/descPanel2/item1").gameObject.SetActive(true);
				itemObject = target.transform.Find ("animPanel/descPanel2/item1").transform;
				itemType = 0;
			}
		}else{
			target.transform.Find ("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find ("animPanel/descPanel2").gameObject.SetActive(false);
			itemObject = target.transform.Find ("animPanel/descPanel1").transform;
			itemType = 2;
		}
		if (itemObj["get_item_type"].ToString () == "2") {
			itemObject.transform.Find ("name").gameObject.GetComponent<UILabel> ().text = itemObj["title"].ToString ();
			// The description is split on single spaces. Only exactly two parts fill the labels:
			// "A B" sets title "A" and desc "B". Any other count leaves both labels unchanged.
			string[] descriptionStr =  itemObj["description"].ToString ().Split(char.Parse(" "));
			if (descriptionStr.Length == 2){
				itemObject.transform.Find ("title").gameObject.GetComponent<UILabel> ().text = descriptionStr[0];
				itemObject.transform.Find ("desc").gameObject.GetComponent<UILabel> ().text = descriptionStr[1];
			}
			// get_item_id is used as the character id here. It must be set before characterReplace
			// runs, which reads player_id.
			itemObject.transform.Find ("characterPanel").gameObject.GetComponent<spriteReplaceScript> ().player_id = int.Parse (itemObj["get_item_id"].ToString ());
			itemObject.transform.Find ("characterPanel").gameObject.GetComponent<spriteReplaceScript> ().characterReplace ();
		}else{
			// Non-character rewards get their name and sprite from widgetControlScript, keyed by
			// numeric type and id. Both fields must parse as integers, or int.Parse throws.
			itemObject.transform.Find ("name").gameObject.GetComponent<UILabel> ().text = (string) gameObject.GetComponent<widgetControlScript> ().getItemName(int.Parse(itemObj["get_item_type"].ToString ()), int.Parse(itemObj["get_item_id"].ToString()));
			itemObject.transform.Find ("item").gameObject.GetComponent<UISprite> ().spriteName = gameObject.GetComponent<widgetControlScript> ().getItemSpriteName(int.Parse(itemObj["get_item_type"].ToString ()), int.Parse(itemObj["get_item_id"].ToString()));
			// Resizes the sprite to its native pixel size, since different items can use sprites
			// of different sizes.
			itemObject.transform.Find ("item").gameObject.GetComponent<UISprite> ().MakePixelPerfect ();
		}
		Debug.Log (itemObj["get_comment"]);
		// The bracketed hex prefixes are NGUI colour markup for the count and the needed-invite
		// figures.
		itemObject.transform.Find ("count").gameObject.GetComponent<UILabel> ().text = "[ffc600]" + itemObj["get_item_count"].ToString();
		itemObject.transform.Find ("tweet").gameObject.GetComponent<UILabel> ().text = "[8dff13]" + itemObj["invite_cnt"].ToString();
		itemObject.transform.Find ("tweetLabel").gameObject.GetComponent<UILabel> ().text = languageControlScript.getWord ("965");
		//今回の届け人が入力ずみだったら達成表示
		int needCount = int.Parse(itemObj["invite_cnt"].ToString ());
		// A reward counts as reached when its required count is no more than the overall count and
		// the user has at least one invite. Example: invite_cnt 5 with nowInviteCount 7 and
		// myInviteCount 1 shows the stamp. With myInviteCount 0 it does not.
		if (needCount <= nowInviteCount && myInviteCount > 0) {
			itemObject.transform.Find ("GetStamp").gameObject.SetActive (true);
			// Each time the stamp is shown its z is reset to -12, while x and y are kept from the
			// prefab.
			Vector3 newLocalPos = itemObject.transform.Find ("GetStamp").transform.localPosition;
			newLocalPos.z = -12;
			itemObject.transform.Find ("GetStamp").transform.localPosition =  newLocalPos;
			// back2 replaces back on reached rewards. The else branch restores the opposite state,
			// so a card never shows both.
			itemObject.transform.Find ("back2").gameObject.SetActive (true);
			itemObject.transform.Find ("back").gameObject.SetActive (false);
		}else{
			itemObject.transform.Find ("GetStamp").gameObject.SetActive (false);
			itemObject.transform.Find ("back2").gameObject.SetActive (false);
			itemObject.transform.Find ("back").gameObject.SetActive (true);
		}
		
		return itemType;
	}

	/// <summary>
	/// Sizes the attention background to the text. Lines are counted by the literal two-character
	/// sequence backslash-n, not by real newlines.
	/// </summary>
	public virtual void eventInviteAttentionReplace(Transform target, string attentionStr){
		target.transform.Find ("animPanel/Label").gameObject.GetComponent<UILabel> ().text = attentionStr;
		string sampleData;
		sampleData = attentionStr;
		String[] sepStrings = sampleData.Split( new String[] { "\\n" }, StringSplitOptions.None );
		Debug.Log ("length::" + sepStrings.Length);
		float lineLength = sepStrings.Length;
		// Height is 94 plus 22 per line. Text with no separator counts as one line and gives 116.
		// Three lines give 160.
		float newY = 94 + lineLength*22;
		Vector3 newScale = target.transform.Find ("animPanel/back").transform.localScale;
		newScale.y = newY;
		target.transform.Find ("animPanel/back").transform.localScale = newScale;
	}
	
	
	
	//ソシャゲMOD 20140128
	public virtual IEnumerator onStampRallyButton (GameObject button) {
		//通信
		Dictionary<string, object> checkStampRallyPlayer = new Dictionary<string, object>();
		// Every key is flagged with 1, and the whole dictionary is sent as the request to
		// sendGetStampRallyPlayer.
		checkStampRallyPlayer["1201"] = 1;
		checkStampRallyPlayer["1202"] = 1;
		checkStampRallyPlayer["1211"] = 1;
		checkStampRallyPlayer["1203"] = 1;
		checkStampRallyPlayer["1204"] = 1;
		checkStampRallyPlayer["1205"] = 1;
		checkStampRallyPlayer["1206"] = 1;
		checkStampRallyPlayer["1207"] = 1;
		checkStampRallyPlayer["1208"] = 1;
		checkStampRallyPlayer["1209"] = 1;
		checkStampRallyPlayer["1210"] = 1;
		
		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendGetStampRallyPlayer(checkStampRallyPlayer));
		// result is static and set by the request just awaited. Any value other than 1 opens
		// nothing.
		if (dataControlScript.result == 1) {
			yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObject ("stampRallyPanel", "stampRallyPanel", UIControl.otherPanel, new Vector3 (0, 0, 0), new Vector3 (1, 1, 1), "OTHER"));
			
			// A new three-entry array replaces whatever the button held, and it is filled before
			// SetTransitionAll is started, so that coroutine reads these paths.
			button.gameObject.GetComponent<transitionInfos> ().openUI = new string[3];
			button.gameObject.GetComponent<transitionInfos> ().openUI [0] = "mainPanel/otherPanel/stampRallyPanel";
			button.gameObject.GetComponent<transitionInfos> ().openUI [1] = "mainPanel/otherPanel/otherHeaderPanel";
			button.gameObject.GetComponent<transitionInfos> ().openUI [2] = "mainPanel/menuBottomPanel";
			
			StartCoroutine (button.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());
			
			UIControl.otherPanel.transform.Find ("otherHeaderPanel/titleLabel").gameObject.GetComponent<UILabel> ().text = languageControlScript.getWord ("1283");
			StartCoroutine (button.gameObject.GetComponent<transitionButtonScript> ().activeWindow ());
			
			//ソシャゲMOD 20131009
			UIControl.otherPanel.transform.Find ("stampRallyPanel").gameObject.GetComponent<stampRallyControl> ().SetAll (this.gameObject);
			
			// The panel is given its owner through SetAll before the transition is awaited.
			yield return StartCoroutine (button.gameObject.GetComponent<transitionButtonScript> ().doTransition ());
		}
	}
	
	public virtual void onOhterFriendInviteLinkButton (GameObject button) {
		Dictionary<string, object> admin = dataControlScript.admin;
		
		// The default target is the game server's invite page. A non-null, non-empty admin value
		// externalWebInvite replaces it.
		string inviteURL = gameObject.GetComponent<dataControlScript> ().getServerURL()+"EventInvite/InviteUserTop";
		if (admin.ContainsKey ("externalWebInvite") && admin ["externalWebInvite"] != null && admin ["externalWebInvite"].ToString () != string.Empty) {
			inviteURL = admin ["externalWebInvite"].ToString ();
		}
		
		Dictionary<string, object> user = DataControlBase.user;
		// invite_id and os_id are appended to the URL as plain strings. user must contain
		// invite_id, or the indexer throws.
		string url = inviteURL+"?invite_id="+user ["invite_id"].ToString () +"&os_id="+dataControlScript.os_id;
		
		Application.OpenURL( url );
	}
	
	public virtual IEnumerator onSupporterEventButton (GameObject button) {
		loadControlScript.load_Instanced_Objects.Remove("OTHERNEWEVENT");
		// Unlike the bingo handlers, the old panel is removed before the fetch, so a failed fetch
		// leaves no supporter panel behind.
		if (UIControl.otherPanel.transform.Find ("supporterEventPanel")) {
			Destroy (UIControl.otherPanel.transform.Find ("supporterEventPanel").gameObject);
			yield return null;
		}
		
		yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().getSupporterEvent());
		if (dataControlScript.result == 1) {
			yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObjectParamDefault ("supporterEventPanel", "supporterEventPanel", UIControl.otherPanel, "OTHERNEWEVENT"));
			
			
			StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
			// Stores the new panel in the static UIControl.supporterEvnetPanel so other scripts
			// can reach it.
			UIControl.supporterEvnetPanel = UIControl.otherPanel.transform.Find ("supporterEventPanel").transform;
			StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
			StartCoroutine (button.GetComponent<transitionButtonScript> ().activeWindow ());
			// Init receives this GameObject so the panel can call back into these components.
			UIControl.otherPanel.transform.Find ("supporterEventPanel").gameObject.GetComponent<supporterEventScript>().Init(gameObject);
			yield return StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());
			
		}
	}
	
	/// <summary>
	/// Waits for the reverse transition to finish before rebuilding the top window, so the rebuild
	/// does not run while the transition is still playing.
	/// </summary>
	public virtual IEnumerator onBackFromSupporterEvnet (GameObject button) {
		yield return StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
		yield return StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());
		// SendMessage reaches components on this same GameObject. Unity's default options log an
		// error when no receiver exists.
		SendMessage ("makeOtherTopWindow");
		
		SendMessage ("statusWindowInit");
		// Refreshes the top-screen counts after returning, since the event screen may have changed
		// them.
		getOtherTopInfoCount ();
	}
	
	//ソシャゲMOD 20141204
	public virtual IEnumerator onRookieBingoEventButton(GameObject button) {
		// Shares the panel name and the OTHERBINGOEVENT key with onBingoEventButton. The two
		// differ only in the data request and in the mode passed to Init: 0 here, 1 there.
		yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().getRookieBingoData ());
		if (dataControlScript.result == 1) {
			
			if (UIControl.otherPanel.transform.Find ("bingoEventPanel")) {
				Destroy (UIControl.otherPanel.transform.Find ("bingoEventPanel").gameObject);
				// The loader entry is removed only when an old panel existed and was destroyed.
				loadControlScript.load_Instanced_Objects.Remove("OTHERBINGOEVENT");
				yield return null;
			}
			
			yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObjectParamDefault ("bingoEventPanel", "bingoEventPanel", UIControl.otherPanel, "OTHERBINGOEVENT"));
			
			StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
			StartCoroutine (button.GetComponent<transitionButtonScript> ().activeWindow ());
			StartCoroutine (UIControl.otherPanel.transform.Find ("bingoEventPanel").gameObject.GetComponent<bingoEventControl> ().Init (gameObject, 0));
			
			// doTransition is started but not awaited, so this coroutine ends while the transition
			// is still running.
			StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());
		}
	}
	
	public virtual IEnumerator onBingoEventButton (GameObject button) {
		yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().getBingoData ());
		if (dataControlScript.result == 1) {
			
			if (UIControl.otherPanel.transform.Find ("bingoEventPanel")) {
				Destroy (UIControl.otherPanel.transform.Find ("bingoEventPanel").gameObject);
				loadControlScript.load_Instanced_Objects.Remove("OTHERBINGOEVENT");
				yield return null;
			}
			
			yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObjectParamDefault ("bingoEventPanel", "bingoEventPanel", UIControl.otherPanel, "OTHERBINGOEVENT"));
			
			StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
			StartCoroutine (button.GetComponent<transitionButtonScript> ().activeWindow ());
			StartCoroutine (UIControl.otherPanel.transform.Find ("bingoEventPanel").gameObject.GetComponent<bingoEventControl> ().Init (gameObject, 1));
			
			StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());
		}
	}
	
	public virtual IEnumerator onOtherEnqueteButton (GameObject button) {
		yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().getEnqueteTopData());
		if (dataControlScript.result == 1) {
			
			if (UIControl.otherPanel.transform.Find ("enqueteTopPanel")) {
				Destroy (UIControl.otherPanel.transform.Find ("enqueteTopPanel").gameObject);
				yield return null;
			}
			
			// Unlike the bingo handlers, this does not remove a loader entry for OTHERENQUETE
			// before loading again.
			yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObjectParamDefault ("enqueteTopPanel", "enqueteTopPanel", UIControl.otherPanel, "OTHERENQUETE"));
			
			StartCoroutine (button.GetComponent<transitionInfos> ().SetTransitionAll ());
			StartCoroutine (button.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());
			StartCoroutine (button.gameObject.GetComponent<transitionButtonScript> ().activeWindow ());
			// Init is awaited, so the enquete content is ready before the transition starts.
			yield return StartCoroutine(UIControl.otherPanel.transform.Find ("enqueteTopPanel").gameObject.GetComponent<EnqueteTopPanel>().Init(gameObject));
			yield return StartCoroutine (button.GetComponent<transitionButtonScript> ().doTransition ());
		}
	}
	
	//ソシャゲMOD 20140114
	public virtual IEnumerator onOtherPresentBoxButton (GameObject button) {
		// No data request or result check comes before this load. The present panel is always
		// created, 160 units above the panel origin.
		yield return StartCoroutine (gameObject.GetComponent<loadControlScript> ().LoadAndCreateObject ("otherPresentPanel", "otherPresentPanel", UIControl.otherPanel, new Vector3 (0, 160, 0), new Vector3 (1, 1, 1), "OTHER"));
		
		StartCoroutine (button.gameObject.GetComponent<transitionInfos> ().SetTransitionAll ());
		
		Transform target = UIControl.otherPanel.transform.Find ("otherPresentPanel");
		rewritePresentManagerScript scriptPresent = target.GetComponent<rewritePresentManagerScript> ();
		// The scroll panel and its draggable camera are handed to the manager by path, so these
		// child names must match the loaded prefab.
		scriptPresent.setPresentWindowPanel (UIControl.otherPanel.transform.Find ("otherPresentPanel/otherPresentWindowPanel/presentWindowPanel").transform);
		scriptPresent.setPresentWindowCamera (UIControl.otherPanel.transform.Find ("otherPresentPanel/otherPresentWindowPanel/presentWindowPanel/Camera").gameObject.GetComponent<UIDraggableCamera> () );
		gameObject.GetComponent<presentBoxControlScript>().setOtherPresentPanel(UIControl.otherPanel.transform.Find ("otherPresentPanel").transform);
		StartCoroutine (button.gameObject.GetComponent<transitionButtonScript>().activeWindow ());
		//ソシャゲMOD 20140128
		dataControlScript scriptData = gameObject.GetComponent<dataControlScript> ();
		// Passes the header label, the calling button, the panel, the pop-up panel and the shared
		// components in one call, so the present manager can drive the other-menu UI itself.
		scriptPresent.setDataForOtherControlScript (UIControl.otherPanel.transform.Find ("otherHeaderPanel/titleLabel").gameObject.GetComponent<UILabel> (), gameObject.GetComponent<presentBoxControlScript> (), button , target , scriptData , gameObject.GetComponent<windowGeneratorScript> (), gameObject.GetComponent<loadControlScript> (), gameObject.GetComponent<otherControlScript> (), UIControl.otherPanel.transform.Find ("otherPopUpPanel"), gameObject.GetComponent<widgetControlScript> ());
		// Waits for the present data to arrive, and only then starts rewriting the panel from it.
		// No result check is made first.
		yield return StartCoroutine (scriptData.sendGetPresent(true));
		
		StartCoroutine (scriptPresent.rewriteOtherPresentPanel ());
	}
}
