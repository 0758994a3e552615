/*
 * Runs the scout (player draw) flow, from the cost check through the server request to the
 * on-screen effect, and also handles the screens around it. getScoutType checks the player cap and
 * the scout's cost_type against the user's points and items. For scout points it goes straight
 * into scoutEffectInit; otherwise it sets scoutType and scoutURL and opens a confirmation or
 * shortage popup. scoutEffectInit sends the request and deducts the cost locally. It then builds
 * the 2D or 3D effect panel, passes the text label and controllers to static fields, spawns the
 * scouted player and starts the event driver. The class also handles the player detail windows,
 * release confirmation popups, black and gold ticket popups, and tutorial buttons. Several of
 * these share keepButton, parentType, deleteButton and rootEventObject, so each setter has to run
 * before the method that reads the field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class scoutControlScript : ScoutControlBase {

	/// <summary>
	/// Assigned in scoutEffectInit: it is scoutEffectPanel for scoutType 0 and the loaded
	/// scoutEffect2Panel for any other type. Later lookups for buttons, labels and 3D effects all
	/// go through it.
	/// </summary>
	[HideInInspector]
	public GameObject scoutEffectPanel;
	/// <summary>
	/// Label inside the current effect panel, found at a different path in each branch. It is
	/// passed to eventControlScript.textLabel before the scout event starts.
	/// </summary>
	private GameObject textLabel;
	/// <summary>
	/// Found only in the scoutType 0 branch of scoutEffectInit, so after a 3D scout it still points
	/// at whatever an earlier 2D scout found.
	/// </summary>
	[HideInInspector]
	public GameObject curtainAnimPanel;
	
	/// <summary>
	/// Passed to makePlayer in the 2D branch and to makePlayerWithSetLayerScoutEffect in the 3D
	/// branch to spawn the scouted player.
	/// </summary>
	public Transform			scoutPlayerPrefab;
	public Transform			awakeStartPrefab;
	public Transform			scoutEffect1Prefab;
	public Transform			scoutEventTextPrefab;
	public Transform			scoutEventBGPrefab;
	public Transform			selectMethodPrefab;
	public Transform			selectMessagePrefab;
	public Transform			eventSuccessPrefab;
	public Transform			eventSuccessBGPrefab;
	public Transform			eventFailedPrefab;
	public Transform			eventFailedBGPrefab;
	public Transform			eventWindowPrefab;
	public Transform			scoutAwakeEffect1Prefab;
	public Transform			scoutAwakeEffect2Prefab;
	public Transform			scoutAwakeEffect2gsPrefab;
	public Transform			awakePlayerDetailPrefab;
	/// <summary>
	/// Instantiated by GetChildWindow when a panel has no detail window yet, and passed by
	/// playerDetailPanelReplace to makePlayerDetailWindow.
	/// </summary>
	public Transform			playerDetailPrefab;
	/// <summary>
	/// The three detail panels are looked up in Awake under scoutDetailPanel. The release
	/// confirmation methods read the shown player's master id from the window inside
	/// playerDetail0Panel.
	/// </summary>
	[HideInInspector]
	public GameObject 			playerDetail0Panel;
	[HideInInspector]
	public GameObject 			playerDetail1Panel;
	[HideInInspector]
	public GameObject 			playerDetail2Panel;
	public Transform			firedStampPrefab;
	public Transform			rejectedStampPrefab;
	/// <summary>
	/// Popups looked up once in Awake. getScoutType and onSelectMethodButton assign one of them to
	/// a button's openPopUp before calling doTransition.
	/// </summary>
	private GameObject 			scoutPopUpBuyPoint;
	private GameObject 			scoutPopUpUseFC;
	private GameObject 			scoutPopUpUseTicket;
	private GameObject 			scoutPopUpNoTicket;
	private GameObject 			scoutPopUpNoSP;
	/// <summary>
	/// Opened by getScoutType when the player count has reached max_player_cnt, before any cost is
	/// checked.
	/// </summary>
	[HideInInspector]
	public GameObject 			scoutPopUpPlayerMax;
	private GameObject 			scoutEventPopUseFC;
	/// <summary>
	/// Re-found in each effect branch of scoutEffectInit and hidden right after the opening
	/// transition.
	/// </summary>
	public GameObject	 		scoutSkipButton;
	/// <summary>
	/// Found and hidden only in the 3D branch of scoutEffectInit.
	/// </summary>
	public GameObject	 		scoutNextButton;
	/// <summary>
	/// Either "scoutEventList" for the 2D effect or "scoutEventList2" for the 3D effect. It names
	/// the event list that scoutEffectInit passes to eventStart.
	/// </summary>
	private string eventTypeString;
	/// <summary>
	/// Key into DataControlBase.scout. onScoutCardButton sets it from the button's name, and
	/// onScoutAgainButton reuses the last value.
	/// </summary>
	public string currentScoutID;
	
	/// <summary>
	/// Cached in Awake; scoutEffectInit uses it to clear the stage and spawn the scouted player.
	/// </summary>
	private eventControlScript eventControl;
	private scoutEventScript scoutEvent;
	private scoutNewEventScript scoutNewEvent;
	
	/// <summary>
	/// The scoutEventObject inside the current effect panel. Every eventStart call in this class
	/// goes through it, so scoutEffectInit must have set it before the select-method, event OK or
	/// tutorial buttons are used.
	/// </summary>
	[HideInInspector]
	public GameObject rootEventObject;

	/// <summary>
	/// Reset to false in scoutEffectInit just before it is tested.
	/// </summary>
	public bool awakeFlag;
	/// <summary>
	/// Cleared at the start of every scout. onSoutEventOkButton sets it true on result 1 and false
	/// on result -1.
	/// </summary>
	public bool spScoutSuccessFlag;
	
	/// <summary>
	/// Endpoint prefix passed to sendScout. getScoutType sets "scout/execute" for point costs and
	/// "scout/executeItem" for ticket costs.
	/// </summary>
	private string scoutURL = "scout/execute?user_id=";
	/// <summary>
	/// 0 means scout points (cost_type "1"), 1 means fb_point and 2 means an item ticket. It
	/// selects the effect panel and the local deduction in scoutEffectInit.
	/// </summary>
	private int scoutType;
	/// <summary>
	/// 1 for the FPButton path and 0 for the free path. It is sent as a string to sendScoutEvent.
	/// </summary>
	private int eventType;
	
	/// <summary>
	/// The method and message windows are animated out and in by onMessageCancelButton and
	/// onSoutEventOkButton. playerDetailPanelReplace also lists them in its closeUI slots.
	/// </summary>
	public Transform selecMethodWindow;
	public Transform selectMessageWindow;
	private widgetControlScript widgetControl;
	
	private UIControlScript UIControl;
	
	/// <summary>
	/// The release button stored by onPlayerDeleteButtonInScoutDetail. playerDeleteOkButton reads
	/// the player id through it, so it must be set before the OK button is used.
	/// </summary>
	private GameObject deleteButton;
	/// <summary>
	/// The button whose openPopUp a ticket Init method pointed at a ticket popup. The Term methods
	/// clear that popup through it so the popup does not open again.
	/// </summary>
	private GameObject keepButton;
	
	/// <summary>
	/// The type given to the last ticket Init call, passed on to the popup's init by the Start
	/// methods.
	/// </summary>
	private int parentType;
	/// <summary>
	/// Set false on the scout point path and true when startEventButton is pressed.
	/// </summary>
	private bool selectFC;
	public GameObject scoutEffectPlayer;
	public GameObject spotLightPanel;
	
	/// <summary>
	/// Caches sibling components and finds panels by fixed paths under UIControl.scoutPanel.
	/// UIControl must be on the same GameObject. If any path is missing, Find returns null and the
	/// following .gameObject throws, so renaming a panel in the scene breaks Awake.
	/// </summary>
	public virtual void Awake () {
		
		eventControl = gameObject.GetComponent<eventControlScript>();
		widgetControl = gameObject.GetComponent<widgetControlScript>();
		UIControl = gameObject.GetComponent<UIControlScript>();
		
		playerDetail0Panel = UIControl.scoutPanel.transform.Find("scoutDetailPanel/playerDetail0Panel").gameObject;
		playerDetail1Panel = UIControl.scoutPanel.transform.Find("scoutDetailPanel/playerDetail1Panel").gameObject;
		playerDetail2Panel = UIControl.scoutPanel.transform.Find("scoutDetailPanel/playerDetail2Panel").gameObject;
		
		scoutPopUpBuyPoint = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUpBuyPoint").gameObject;
		scoutPopUpUseFC = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUseFC").gameObject;
		scoutPopUpUseTicket = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUseTicket").gameObject;
		scoutPopUpNoTicket = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUpNoTicket").gameObject;
		scoutPopUpNoSP = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUpNoSP").gameObject;
		scoutPopUpPlayerMax = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopUpPlayerFull").gameObject;
		scoutEventPopUseFC = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutEventPopUseFC").gameObject;
		
	}
	
	/// <summary>
	/// Re-runs the cost check with the currentScoutID from the last card press.
	/// </summary>
	public virtual void onScoutAgainButton(GameObject button){
		StartCoroutine(getScoutType(button));
	}
	
	/// <summary>
	/// The button's name is used directly as the scout id, so card buttons must be named after
	/// DataControlBase.scout keys.
	/// </summary>
	public virtual void onScoutCardButton(GameObject button){
		currentScoutID = button.name;
		StartCoroutine(getScoutType(button));
	}
	
	/// <summary>
	/// Chooses what the button opens from the scout's cost_type. "1" starts the effect at once if
	/// there are enough scout points. "2" checks fb_point. "3" checks tickets first and falls back
	/// to fb_point. "4" accepts tickets only. Every other outcome opens a confirmation or shortage
	/// popup. Example: cost_type "3" with no item_cost key gives itemCost 1, so an item_count of
	/// "0" falls through to the fb_point check against cost.
	/// </summary>
	public virtual IEnumerator getScoutType(GameObject button){
		Dictionary<string, object> scoutObj = DataControlBase.scout[currentScoutID] as Dictionary<string, object>;
		
		GameObject openUI = button.gameObject.GetComponent<transitionButtonScript>().openUI[0];
		
		// Both transition targets are cleared, so each branch below sets exactly the one target
		// that doTransition should open.
		button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = null;
		button.GetComponent<transitionButtonScript>().openPopUp = null;
		
		// The cap check runs before any cost check. With playerCnt 100 and max_player_cnt "100",
		// only the full popup opens and no cost is looked at.
		if (dataControlScript.playerCnt >= int.Parse((DataControlBase.user as Dictionary<string, object>)["max_player_cnt"].ToString())){
			button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpPlayerMax;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		else if (Equals(scoutObj["cost_type"], "1")){
			if (int.Parse((DataControlBase.user as Dictionary<string, object>)["scout_point"].ToString()) >= int.Parse(scoutObj["cost"].ToString())){
				scoutType = 0;
				scoutURL = "scout/execute?user_id=";
				// This branch has no confirmation popup. The effect panel becomes openUI[0], and
				// scoutEffectInit is started without yielding.
				button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.scoutPanel.transform.Find("scoutEffectPanel").gameObject;
				StartCoroutine(scoutEffectInit(button));
				selectFC = false;
			}
			else {
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpNoSP;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				// The popup's text is filled through widgetControl with the scout id after
				// doTransition has opened it.
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpNoSP.gameObject);
			}
		}
		else if (Equals(scoutObj["cost_type"], "2")) {
			// The scout is not sent here. scoutType and scoutURL are prepared, and a confirmation
			// popup is opened for a later step.
			if (int.Parse((DataControlBase.user as Dictionary<string, object>)["fb_point"].ToString()) >= int.Parse(scoutObj["cost"].ToString())){
				scoutType = 1;
				scoutURL = "scout/execute?user_id=";
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpUseFC;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpUseFC.gameObject);
			}
			else {
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpBuyPoint;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpBuyPoint.gameObject);
			}
		}
		else if (Equals(scoutObj["cost_type"], "3")) {
			// A null entry counts as having no tickets, thanks to the null check below.
			Dictionary<string, object> user_item = DataControlBase.user_item[scoutObj["item_id"]] as Dictionary<string, object>;
			int itemCost;
			// item_cost is optional, and a missing key means one ticket. The same default is
			// applied again in scoutEffectInit when the ticket is deducted.
			if(scoutObj.ContainsKey("item_cost")){
				itemCost = int.Parse(scoutObj["item_cost"].ToString());
			}else{
				itemCost = 1;
			}
			if (user_item != null && int.Parse(user_item["item_count"].ToString()) >= itemCost) {
				scoutType = 2;
				scoutURL = "scout/executeItem?user_id=";
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpUseTicket;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(scoutObj["item_id"].ToString(), scoutPopUpUseTicket.gameObject);
			}
			else if (int.Parse((DataControlBase.user as Dictionary<string, object>)["fb_point"].ToString()) >= int.Parse(scoutObj["cost"].ToString())){
				scoutType = 1;
				scoutURL = "scout/execute?user_id=";
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpUseFC;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpUseFC.gameObject);
			}
			else {
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpBuyPoint;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpBuyPoint.gameObject);
			}
		}
		else if (Equals(scoutObj["cost_type"], "4")) {
			// Unlike cost_type "3", there is no fb_point fallback. Without enough tickets the
			// no-ticket popup opens. Both popups fill label3 with the item id and label2 with the
			// scout id separately.
			Dictionary<string, object> user_item = DataControlBase.user_item[scoutObj["item_id"]] as Dictionary<string, object>;
			int itemCost;
			if(scoutObj.ContainsKey("item_cost")){
				itemCost = int.Parse(scoutObj["item_cost"].ToString());
			}else{
				itemCost = 1;
			}
			if (user_item != null && int.Parse(user_item["item_count"].ToString()) >= itemCost) {
				scoutType = 2;
				scoutURL = "scout/executeItem?user_id=";
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpUseTicket;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(scoutObj["item_id"].ToString(), scoutPopUpUseTicket.transform.Find("label3").gameObject);
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpUseTicket.transform.Find("label2").gameObject);
			}else{
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpNoTicket;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(scoutObj["item_id"].ToString(), scoutPopUpNoTicket.transform.Find("label3").gameObject);
				widgetControl.setTextInChildren(currentScoutID, scoutPopUpNoTicket.transform.Find("label2").gameObject);
			}
		}
	}
	
	/// <summary>
	/// Performs one scout. It resets the per-draw state, sends the request and, on result 1, builds
	/// the effect panel and deducts the cost locally. It then runs the opening transition, spawns
	/// the scouted player and starts the event list at index 0. Results -3 and -4 show a message,
	/// and -4 also reloads the game. Any other failure only hides the clear and loading screens.
	/// scoutType, scoutURL and currentScoutID must have been set by getScoutType first.
	/// </summary>
	public virtual IEnumerator scoutEffectInit(GameObject button){
		
		// Cleared before the request so that the scoutPlayer entries read later come only from
		// this scout's response.
		dataControlScript.scoutEvent = 0;
		dataControlScript.scoutPlayer[0] = null;
		dataControlScript.scoutPlayer[1] = null;
		spScoutSuccessFlag = false;
		
		// Blocks input while the request is in flight. The failure branch turns it off again.
		UIControl.clearScreen.gameObject.SetActive(true);
		Dictionary<string, object> obj = DataControlBase.scout[currentScoutID] as Dictionary<string, object>;
		// sendScout sets dataControlScript.result and fills scoutPlayer[0], which everything below
		// reads.
		yield return StartCoroutine(GetComponent<dataControlScript>().sendScout(scoutURL,currentScoutID));
		
		transitionInfos trans;
		if (dataControlScript.result == 1) {
			
			// チュートリアルのtipsウィンドウ
			if(!PlayerPrefs.HasKey("ttrScout")){
				// Setting the key means the tip is shown only on the first successful scout on
				// this device.
				PlayerPrefs.SetInt("ttrScout", 1);
				Debug.Log("cache the ttrScout");
				StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutPanel").gameObject));
			}
			
			
			trans = button.gameObject.GetComponent<transitionInfos>();
			// The 2D effect uses a panel that already exists and keeps the status window and
			// bottom menu open.
			if (scoutType == 0){
				trans.openUI[0] = "mainPanel/scoutPanel/scoutEffectPanel";
				trans.closeStatusWindow = false;
				trans.closeBotMenu = false;
				StartCoroutine(trans.SetTransitionAll());
				scoutEffectPanel = UIControl.scoutPanel.Find("scoutEffectPanel").gameObject;
				textLabel = scoutEffectPanel.transform.Find("stagetPanel/topPanel/textLabel").gameObject;
				curtainAnimPanel = scoutEffectPanel.transform.Find("stagetPanel/curtainPanel/curtainAnimPanel").gameObject;
				scoutSkipButton = scoutEffectPanel.transform.Find("BGPrefab/scoutSkipButton").gameObject;
				scoutEvent = scoutEffectPanel.transform.Find("scoutEventObject").gameObject.GetComponent<scoutEventScript>();
				rootEventObject = scoutEffectPanel.transform.Find("scoutEventObject").gameObject;
				eventTypeString = "scoutEventList";
				eventControlScript.effectPanel = scoutEffectPanel.transform.Find("stagetPanel/botPanel/adjustPanel/effectPanel");
			}
			else{
				// The 3D panel is loaded and created under scoutPanel before it is looked up, so
				// the Find calls below depend on this yield finishing first.
				yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("scoutEffect2Prefab","scoutEffect2Panel",UIControl.scoutPanel,"SCOUT"));
				trans.openUI[0] = "mainPanel/scoutPanel/scoutEffect2Panel";
				trans.closeStatusWindow = true;
				trans.closeBotMenu = true;
				StartCoroutine(trans.SetTransitionAll());
				scoutEffectPanel = UIControl.scoutPanel.Find("scoutEffect2Panel").gameObject;
				textLabel = scoutEffectPanel.transform.Find("frontCamPanel/centerPanel/messageWindow/textLabel").gameObject;
				scoutSkipButton = scoutEffectPanel.transform.Find("frontCamPanel/centerPanel/scoutSkipButton").gameObject;
				scoutNextButton = scoutEffectPanel.transform.Find("frontCamPanel/centerPanel/scoutNextButton").gameObject;
				// The next button starts hidden.
				scoutNextButton.gameObject.SetActive(false);
				
				scoutEvent = scoutEffectPanel.transform.Find("scoutEventObject").gameObject.GetComponent<scoutEventScript>();
				rootEventObject = scoutEffectPanel.transform.Find("scoutEventObject").gameObject;
				eventTypeString = "scoutEventList2";
				
				eventControlScript.effectPanel = scoutEffectPanel.transform.Find("3DPanel/playerPanel/effectPanel");
			}
			// The local balance is deducted to match the server. Type 0 subtracts 1 from
			// scout_point ("10" becomes "9"). Type 1 subtracts the scout's cost from fb_point
			// ("50" with cost "5" becomes "45"). Type 2 subtracts itemCost from the ticket's
			// item_count.
			if (scoutType == 0) {
				(DataControlBase.user as Dictionary<string, object>)["scout_point"] = (int.Parse((DataControlBase.user as Dictionary<string, object>)["scout_point"].ToString()) - 1).ToString();
				
				var sp_ScoutedPlayer = DataControlBase.player[dataControlScript.scoutPlayer[0]] as Dictionary<string, object>;
				var sp_mPlayer = sp_ScoutedPlayer["m_player"] as Dictionary<string, object>;
				long sp_id = int.Parse(sp_mPlayer["player_id"].ToString());
				long sp_cost = 1;
				long sp_rare = int.Parse(sp_mPlayer["rare"].ToString());
				
				
				
			} else if (scoutType == 1) {
				(DataControlBase.user as Dictionary<string, object>)["fb_point"] = (int.Parse((DataControlBase.user as Dictionary<string, object>)["fb_point"].ToString())- int.Parse(obj["cost"].ToString())).ToString();
				
				var sc_ScoutedPlayer = DataControlBase.player[dataControlScript.scoutPlayer[0]] as Dictionary<string, object>;
				var sc_mPlayer = sc_ScoutedPlayer["m_player"] as Dictionary<string, object>;
				long sc_id = int.Parse(sc_mPlayer["player_id"].ToString());
				long sc_cost = 5;
				long sc_rare = int.Parse(sc_mPlayer["rare"].ToString());
				
				
			} else {
				// itemCost must be read while obj is still the scout entry, because the next
				// assignment replaces obj with the user's item entry.
				int itemCost;
				if(obj.ContainsKey("item_cost")){
					itemCost = int.Parse(obj["item_cost"].ToString());
				}else{
					itemCost = 1;
				}
				obj = DataControlBase.user_item[obj["item_id"]] as Dictionary<string, object>;
				// The decremented count is stored back as a string, the same format the int.Parse
				// calls elsewhere expect.
				obj["item_count"] = (int.Parse(obj["item_count"].ToString()) - itemCost).ToString();
				DataControlBase.user_item[obj["item_id"]] = obj; 
				
				var ticket_ScoutedPlayer = DataControlBase.player[dataControlScript.scoutPlayer[0]] as Dictionary<string, object>;
				var ticket_mPlayer = ticket_ScoutedPlayer["m_player"] as Dictionary<string, object>;
				long ticket_id = int.Parse(ticket_mPlayer["player_id"].ToString());
				long ticket_rare = int.Parse(ticket_mPlayer["rare"].ToString());
				
				var item_idStr = obj["item_id"] as string;
				var scoutName = string.Empty;
				var scoutEventKey = string.Empty;
				// Maps the ticket's item id to a localized name and an event key. An unlisted id
				// keeps its raw id as the name and leaves the key empty.
				switch(item_idStr){
					case "2":
						scoutName = languageControlScript.getWord("980");
						scoutEventKey = "scout2";
						break;
					case "4":
						scoutName = languageControlScript.getWord("981");
						scoutEventKey = "scout3";
						break;
					case "11":
						scoutName = languageControlScript.getWord("982");
						scoutEventKey = "scout6";
						break;
					case "12":
						scoutName = languageControlScript.getWord("983");
						scoutEventKey = "scout5";
						break;
					case "13":
						scoutName = languageControlScript.getWord("984");
						scoutEventKey = "scout4";
						break;
					case "14":
						scoutName = languageControlScript.getWord("1288");
						scoutEventKey = "scout7";
						break;
					case "15":
						scoutName = languageControlScript.getWord("city");
						scoutEventKey = "scout11";
						break;
					default:
						scoutName = item_idStr;
						break;
				}
			}
			
			// Refreshes the status window so it shows the balance deducted above.
			SendMessage("statusWindowInit");
			
			var scoutedPlayer = DataControlBase.player[dataControlScript.scoutPlayer[0]] as Dictionary<string, object>;
			var mp = scoutedPlayer["m_player"] as Dictionary<string, object>;
			// Because awakeFlag is set false just before the test, the else branch runs and hides
			// the loading panel.
			awakeFlag = false;
			
			if (awakeFlag) {
				yield return StartCoroutine(GetComponent<dataControlScript>().sendawakePlayer(dataControlScript.scoutPlayer[0],scoutedPlayer["player_unique_id"].ToString()));
				if (dataControlScript.result == 1)
				gameObject.GetComponent<awakeControlScript>().selectedAwakePlayer[0] = dataControlScript.scoutPlayer[0];
			}
			else NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);
			
			// These static fields are set before the transition and before eventStart, so the
			// event scripts started below can reach the label and both controllers.
			eventControlScript.textLabel = textLabel;
			scoutEventScript.eventControl = gameObject.GetComponent<eventControlScript>();
			scoutEventScript.scoutControl = gameObject.GetComponent<scoutControlScript>();
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			
			// The stage is cleared before the scouted player is spawned, and the skip button is
			// hidden once the opening transition has finished.
			eventControl.clearAll();
			scoutSkipButton.SetActive(false);
			
			
			if(scoutType == 0){
				// In 2D the player appears 0.8 s after the transition, and the event starts 0.6 s
				// later.
				yield return new WaitForSeconds(0.8f);
				eventControl.makePlayer(scoutPlayerPrefab, Vector3.zero, dataControlScript.scoutPlayer[0]);
				yield return new WaitForSeconds(0.6f);
			}else{
				//2Dの時と違って、カメラ演出時のキャラを表示しないとならない。。。
				foreach(Transform effects in scoutEffectPanel.transform.Find("3DPanel/Effects").transform){
					effects.gameObject.SetActive(false);
				}
				GameObject animPanel = scoutEffectPanel.transform.Find("3DPanel/camAndLightPanel/fieldCamGrp").gameObject;
				animPanel.animation["scoutEffectCam1"].time = 0;
				animPanel.animation.Play("scoutEffectCam1");
				animPanel.animation["scoutEffectCam1"].speed = 0;
				Transform player = eventControl.makePlayerWithSetLayerScoutEffect(scoutPlayerPrefab,Vector3.zero,dataControlScript.scoutPlayer[0],9);
				player.gameObject.name = "player";
				colorAnimScript col = player.gameObject.AddComponent<colorAnimScript>();
				col.includeChildren = true;
				col.setObject();
				col.colR = 0;
				col.colG = 0;
				col.colB = 0;
			}
			

			
			// Starts the chosen event list at index 0.
			rootEventObject.GetComponent<eventDriverScript>().eventStart("scoutEventScript",eventTypeString,100, 0);

			
		} else {
			// Result -3 shows word 986 and result -4 shows word 987. A scout-point scout
			// (cost_type "1") uses openInfoPopUp, and any other cost type uses
			// openInfoPopUpWithBS. Only -4 then calls gameReload(1).
			UIControl.clearScreen.gameObject.SetActive(false);
			NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);
			if (dataControlScript.result == -3) {
				if (Equals(obj["cost_type"], "1"))
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("986")));
				else 
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("986")));
			} else if (dataControlScript.result == -4) {
				if (Equals(obj["cost_type"], "1"))
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("987")));
				else 
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("987")));
				
				StartCoroutine(gameObject.GetComponent<gameControlScript>().gameReload(1));
			}
		}
	}
	
	/// <summary>
	/// Swaps back from the message window to the method window. The 0.4 s wait lets the end
	/// animation play first, and clearScreen blocks input during the swap.
	/// </summary>
	public virtual IEnumerator onMessageCancelButton(){
		UIControl.clearScreen.gameObject.SetActive(true);
		StartCoroutine(selectMessageWindow.gameObject.GetComponent<effectAnimScript>().endAnim());
		yield return new WaitForSeconds(0.4f);
		StartCoroutine(selecMethodWindow.gameObject.GetComponent<effectAnimScript>().startAnim());
		UIControl.clearScreen.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Moves from the second detail panel to the third and shows scoutPlayer[1] there.
	/// </summary>
	public virtual void onPlayerDetailNextButton(){
		UIControl.clearScreen.gameObject.SetActive(true);
		
		StartCoroutine(playerDetailPanelReplace(playerDetail1Panel, playerDetail2Panel, 1));

	}
	
	//詳細ウィンドウ書きかえ
	public virtual IEnumerator playerDetailPanelReplace (GameObject button, GameObject panel, int no){
		
		// A non-null button fills the panel with the player at scoutPlayer[no]. A null button
		// builds a fresh detail window whose name label shows word 1005. Precondition: the panel
		// must already contain adjustCenterPanel/playerDetailPrefab, because closeUI[1]
		// dereferences it.
		if (button != null) {
			
			UIControl.clearScreen.gameObject.SetActive(true);
			
			
			
		}

			transitionInfos trans = panel.GetComponent<transitionInfos>();
			// selectMethodWindowetc
			trans.closeUI[1] = panel.transform.Find("adjustCenterPanel/playerDetailPrefab").gameObject;
			trans.closeUI[2] = selecMethodWindow.gameObject;
			trans.closeUI[3] = selectMessageWindow.gameObject;
			yield return StartCoroutine(panel.GetComponent<transitionInfos>().SetTransitionAll());
			
			// activeWindow runs before the content is filled in. The closing doTransition is
			// started without waiting.
			yield return StartCoroutine(panel.GetComponent<transitionButtonScript>().activeWindow());
			
			if (button != null) {

				GetChildWindow(dataControlScript.scoutPlayer[no], panel.transform.Find("adjustCenterPanel").transform);
				
			} 
			else {

				yield return StartCoroutine(makePlayerDetailWindow(panel, playerDetailPrefab));
				UILabel label1 = panel.transform.Find("adjustCenterPanel/playerDetailPrefab/playerName/playerNameLabel").gameObject.GetComponent<UILabel>();
				label1.text = languageControlScript.getWord("1005");
			}
			
			StartCoroutine(panel.GetComponent<transitionButtonScript>().doTransition());
			
			yield return null;

	}
	
	/// <summary>
	/// Does nothing if the panel has no detail window.
	/// </summary>
	public virtual void destroyDetailWindow(GameObject panel){
		if(panel.transform.Find("adjustCenterPanel/playerDetailPrefab") != null){
			Destroy(panel.transform.Find("adjustCenterPanel/playerDetailPrefab").gameObject);
		}
	}
	
	
	/// <summary>
	/// Creates a detail window under adjustCenterPanel and names it playerDetailPrefab so the fixed
	/// Find paths used elsewhere match. Z is set to 0 and local scale to 1, because reparenting
	/// keeps the world transform.
	/// </summary>
	public virtual IEnumerator makePlayerDetailWindow(GameObject panel, Transform prefab){
		Transform instancedWindow = Instantiate(prefab) as Transform;
		instancedWindow.name = "playerDetailPrefab";
		instancedWindow.transform.parent = panel.transform.Find("adjustCenterPanel").transform;
		Vector3 position = instancedWindow.transform.position;
		position.z = 0;
		instancedWindow.transform.position = position;
		instancedWindow.transform.localScale = new Vector3(1,1,1);
		yield return null;
	}
	
	//詳細ウィンドウを parent の下に用意して、スカウトした選手の内容に書きかえ
	//（スカウトイベントで獲得できなかった選手は scoutPlayer に player_id が入るので、マスターの内容で書きかえ）
	public virtual void GetChildWindow(string playerID, Transform parent){
		// An existing window is reused, so calling this again rewrites the window instead of
		// adding a second one.
		Transform instancedWindow = parent.Find("playerDetailPrefab");
		if (instancedWindow == null) {
			instancedWindow = Instantiate(playerDetailPrefab) as Transform;
			instancedWindow.name = "playerDetailPrefab";
			instancedWindow.transform.parent = parent;
			Vector3 position = instancedWindow.transform.position;
			position.z = 0;
			instancedWindow.transform.position = position;
			instancedWindow.transform.localScale = new Vector3(1,1,1);
		}
		// A key found in DataControlBase.player is a unique id; otherwise the id is looked up in
		// the master m_player table. The last argument is true for rare 6 or above, so rare 6
		// gives true and rare 5 gives false.
		bool isPlayerUnique = DataControlBase.player.ContainsKey(playerID);
		var mp = isPlayerUnique ? (DataControlBase.player[playerID] as Dictionary<string, object>)["m_player"] as Dictionary<string, object> : DataControlBase.m_player[playerID] as Dictionary<string, object>;
		instancedWindow.gameObject.GetComponent<PlayerDetailControl>().setAll(playerID, isPlayerUnique, int.Parse(mp["rare"].ToString()) >= 6);
	}
	
	/// <summary>
	/// Awakening from the scout detail always targets the first scouted player.
	/// </summary>
	public virtual void onAwakeButtonInScoutDetail(GameObject button){
		gameObject.GetComponent<awakeControlScript>().selectedAwakePlayer[0] = dataControlScript.scoutPlayer[0];
		StartCoroutine(gameObject.GetComponent<awakeControlScript>().onAwakeAgainButton(button));
	}
	
	/// <summary>
	/// Branches on the rarity of the player to be released. Rare 3 or 4 opens the normal release
	/// popup, and rare 5 or more opens the high-rarity popup. Anything lower goes straight to the
	/// warning text. The questStopPanel variant is used only when challengePlayerDetailPanel exists
	/// and is inactive; otherwise, including when it is missing, questStopPanel2 is used.
	/// </summary>
	public virtual IEnumerator onPlayerDeleteButtonInScoutDetail(GameObject button){
		
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		
		// Stored for playerDeleteOkButton, which reads the player id from this button again.
		deleteButton = button;
		
		string id = deleteButton.transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id;		
		// The label's id is a unique id, and it is converted to the master id used as the m_player
		// key.
		id = dataControlScript.playerUniqueIDToID(id) as string;
		var mp = DataControlBase.m_player[id] as Dictionary<string, object>;
		
		if (int.Parse(mp["rare"].ToString()) > 2 && int.Parse(mp["rare"].ToString()) < 5) {
			button.gameObject.GetComponent<transitionInfos>().openPopUp = "mainPanel/scoutPanel/scoutPopUpPanel/scoutPopUpPlayerDelete";
			yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		else if (int.Parse(mp["rare"].ToString()) >= 5) {
			button.gameObject.GetComponent<transitionInfos>().openPopUp = "mainPanel/scoutPanel/scoutPopUpPanel/scoutPopUpPlayerDeleteSRare";
			yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}else{
			if(UIControl.challengePanel.transform.Find("challengePlayerDetailPanel") && !UIControl.challengePanel.transform.Find("challengePlayerDetailPanel").gameObject.activeInHierarchy){
				yield return StartCoroutine(playerDeleteInScoutDetail(button));
			}else{
				yield return StartCoroutine(playerDeleteInScoutDetail2(button));
			}
		}
	}
	
	/// <summary>
	/// Reads the stored deleteButton, so onPlayerDeleteButtonInScoutDetail must have run first. The
	/// black ticket popup is armed only when blackTicketMainte is 0 and rare is 3 or 4. Otherwise
	/// rare 1 is passed, which clears openPopUp. The warning text is then shown, and the button's
	/// transition runs only if the result left by the last request is 1.
	/// </summary>
	public virtual IEnumerator playerDeleteOkButton(GameObject button){
		
		string id = deleteButton.transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id;
		
		id = dataControlScript.playerUniqueIDToID(id) as string;
		var mp = DataControlBase.m_player[id] as Dictionary<string, object>;
		
		// 無条件でブラックチケットINIT
		if(dataControlScript.blackTicketMainte == 0){
			int rare = int.Parse(mp["rare"].ToString());
			// B以下ならブラックチケットINIT
			if(rare > 2 && rare < 5){
				getBlackTicketInit(button, int.Parse(mp["rare"].ToString()), 0);
			} else {
				// スルー
				getBlackTicketInit(button, 1, 0);
			}
		}else{
			// スルー
			getBlackTicketInit(button, 1, 0);
		} 

		// The same panel test as in onPlayerDeleteButtonInScoutDetail decides which stop panel
		// shows the warning.
		if(UIControl.challengePanel.transform.Find("challengePlayerDetailPanel") && !UIControl.challengePanel.transform.Find("challengePlayerDetailPanel").gameObject.activeInHierarchy){				
			yield return StartCoroutine(playerDeleteInScoutDetail(button));
		}else{
			yield return StartCoroutine(playerDeleteInScoutDetail2(button));
		}
		
		if(dataControlScript.result == 1){
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}
	
	/// <summary>
	/// Takes the master id from the rank label of the window in playerDetail0Panel. It fills the
	/// stop panel text by replacing %x with the player's name and %z with career_count, then opens
	/// the stop warning window.
	/// </summary>
	public virtual IEnumerator playerDeleteInScoutDetail(GameObject button) {
		var player = playerDetail0Panel.transform.Find("adjustCenterPanel/playerDetailPrefab").gameObject;
		
		var mPlayerId = player.transform.Find("playerRank/playerRankLabel").gameObject.GetComponent<labelReplaceScript>().id;
		
		var mp = DataControlBase.m_player[mPlayerId] as Dictionary<string, object>;
		
		var textLabel = UIControl.questStopPanel.transform.Find("TextBoxLabel").gameObject;
		textLabel.GetComponent<UILabel>().text = languageControlScript.replaceLanguageCode("0x00008duurv");
		textLabel.GetComponent<UILabel>().text = textLabel.GetComponent<UILabel>().text.Replace("%x", mp["name"].ToString());
		textLabel.GetComponent<UILabel>().text = textLabel.GetComponent<UILabel>().text.Replace("%z", mp["career_count"].ToString());
		yield return StartCoroutine(UIControl.commonPanel.transform.Find("stopWarningPopUpWindow").GetComponent<windowTransitionScript>().transitionInit());
	}
	
	/// <summary>
	/// Same as playerDeleteInScoutDetail, but writes the text into questStopPanel2.
	/// </summary>
	public virtual IEnumerator playerDeleteInScoutDetail2(GameObject button) {
		var player = playerDetail0Panel.transform.Find("adjustCenterPanel/playerDetailPrefab").gameObject;
		
		var mPlayerId = player.transform.Find("playerRank/playerRankLabel").gameObject.GetComponent<labelReplaceScript>().id;
		
		var mp = DataControlBase.m_player[mPlayerId] as Dictionary<string, object>;
		
		var textLabel = UIControl.questStopPanel2.transform.Find("TextBoxLabel").gameObject;
		textLabel.GetComponent<UILabel>().text = languageControlScript.replaceLanguageCode("0x00008duurv");
		textLabel.GetComponent<UILabel>().text = textLabel.GetComponent<UILabel>().text.Replace("%x", mp["name"].ToString());
		textLabel.GetComponent<UILabel>().text = textLabel.GetComponent<UILabel>().text.Replace("%z", mp["career_count"].ToString());
		yield return StartCoroutine(UIControl.commonPanel.transform.Find("stopWarningPopUpWindow").GetComponent<windowTransitionScript>().transitionInit());
	}
	
	/// <summary>
	/// FPButton needs at least 3 fb_point to open the paid event confirmation; otherwise it opens
	/// the buy popup with text id "4". freeButton starts the event at index 23 directly.
	/// startEventButton starts onSoutEventOkButton without waiting and runs its own transition.
	/// clearScreen is switched on here and switched off elsewhere.
	/// </summary>
	public virtual IEnumerator onSelectMethodButton(GameObject button){
		UIControl.clearScreen.gameObject.SetActive(true);
		if(button.name == "FPButton"){
			eventType = 1;
			if(int.Parse((DataControlBase.user as Dictionary<string, object>)["fb_point"].ToString()) >= 3){
				button.GetComponent<transitionButtonScript>().openPopUp = scoutEventPopUseFC;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren(currentScoutID, scoutEventPopUseFC.gameObject);
			}else{
				button.GetComponent<transitionButtonScript>().openPopUp = scoutPopUpBuyPoint;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				widgetControl.setTextInChildren("4", scoutPopUpBuyPoint.gameObject);
			}
		}else if(button.name == "freeButton"){
			eventType = 0;
			rootEventObject.GetComponent<eventDriverScript>().eventStart("scoutEventScript","scoutEventList",100,23);
		}
		
		else if(button.name == "startEventButton"){
			selectFC = true;
			StartCoroutine(onSoutEventOkButton());
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		
	}
	
	/// <summary>
	/// Sends the scout event request for eventType. A result of 1 continues at flow 22 with
	/// success, and -1 continues at flow 24 with failure. Any other result stops here and turns
	/// the clear screen off.
	/// </summary>
	public virtual IEnumerator onSoutEventOkButton(){
		UIControl.clearScreen.gameObject.SetActive(true);
		int flowIndex;
		yield return StartCoroutine(GetComponent<dataControlScript>().sendScoutEvent(eventType.ToString()));
		if(dataControlScript.result == 1 || dataControlScript.result == -1){
			if(dataControlScript.result == 1){
				flowIndex = 22;
				spScoutSuccessFlag = true;
				
				// The paid path deducts the same 3 fb_point checked in onSelectMethodButton, so
				// "10" becomes "7". It then closes the method window, while the free path closes
				// the message window instead.
				if(eventType == 1){
					(DataControlBase.user as Dictionary<string, object>)["fb_point"] = (int.Parse((DataControlBase.user as Dictionary<string, object>)["fb_point"].ToString()) - 3).ToString();
					SendMessage("statusWindowInit");
					StartCoroutine(selecMethodWindow.gameObject.GetComponent<effectAnimScript>().endAnim());
				}else{
					StartCoroutine(selectMessageWindow.gameObject.GetComponent<effectAnimScript>().endAnim());
				}
				
				
			} else {
				StartCoroutine(selectMessageWindow.gameObject.GetComponent<effectAnimScript>().endAnim());
				flowIndex = 24;
				spScoutSuccessFlag = false;
			}
			// The 1 s wait gives the window's end animation time to play before the event
			// continues.
			yield return new WaitForSeconds(1.0f);
			
			rootEventObject.GetComponent<eventDriverScript>().eventStart("scoutEventScript","scoutEventList",100,flowIndex);

		} else {
			UIControl.clearScreen.gameObject.SetActive(false);
		}
	}
	
	/*黒チケット・ブラックチケット系関数*/
	public override void getBlackTicketInit(GameObject button , int rare, int type){
		keepButton = null;
		parentType = type;
		if(rare > 2 && rare < 5){
			//poupwinをinit
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopupGetBlackTicket").gameObject;
			keepButton = button;
		} else {
			// スルー
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = null;
		}
	}
	
	/// <summary>
	/// Uses parentType from the last getBlackTicketInit call, so it must run after that call.
	/// </summary>
	public override void getBlackTicketStart(){
		var win = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopupGetBlackTicket").gameObject;
		win.gameObject.GetComponent<scoutBlackTicketScript>().setCount(dataControlScript.blackTicketCount);
		win.gameObject.GetComponent<scoutBlackTicketScript>().blackTicetPopupInit(parentType);
	}
	public virtual IEnumerator getBlackTicketTerm(GameObject button) {
		// goToScoutButton also sets the scout id that ScoutSceneManager shows at the top of the
		// scout screen.
		if(button.name == "goToScoutButton") SingletonMonoBehaviour<ScoutSceneManager>.instance.showScoutTopCenterScoutId = 7;
	
		// Clearing the armed popup means later presses of that button no longer open the ticket
		// popup.
		if(keepButton != null) keepButton.gameObject.GetComponent<transitionButtonScript>().openPopUp = null;
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		Debug.Log("click!!");
	}
	
	/*黒チケット系関数ここまで*/
	
	/*金チケット系関数*/
	public virtual void getGoldTicketInit(GameObject button , int rare, int type){
		// Same pattern as the black ticket, but it arms only for rare exactly 5.
		keepButton = null;
		parentType = type;
		if(rare == 5){
			//poupwinをinit
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopupGetGoldTicket").gameObject;
			keepButton = button;
		} else {
			// スルー
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = null;
		}
	}

	public virtual void getGoldTicketStart () {
		var win = UIControl.scoutPanel.transform.Find("scoutPopUpPanel/scoutPopupGetGoldTicket").gameObject;
		win.gameObject.GetComponent<scoutGoldTicketScript>().setGoldCount(dataControlScript.goldTicketCount);
		// Unlike the black ticket version, the popup init here is a coroutine, and it is started
		// without waiting.
		StartCoroutine(win.gameObject.GetComponent<scoutGoldTicketScript>().goldTicetPopupInit(parentType));
	}
	
	public virtual IEnumerator getGoldTicketTerm(GameObject button) {
		if(keepButton != null)keepButton.gameObject.GetComponent<transitionButtonScript>().openPopUp = null;
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		Debug.Log("click!!");
	}
	
	/*金チケット*/
	
	// tpでの通常ガチャ、F抽選機会ガチャ切り替え
	public virtual IEnumerator onChangeScoutTypeButton(GameObject button) {
		// Toggles scoutPageType between 1 and 2 and rebuilds the scout window. Any other value
		// leaves everything unchanged. makeScoutWindow is started without waiting, between
		// activeWindow and doTransition.
		if(dataControlScript.scoutPageType == 1){
			dataControlScript.scoutPageType = 2;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			StartCoroutine(gameObject.GetComponent<windowGeneratorScript>().makeScoutWindow());
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}else if(dataControlScript.scoutPageType == 2){
			dataControlScript.scoutPageType = 1;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			StartCoroutine(gameObject.GetComponent<windowGeneratorScript>().makeScoutWindow());
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Returns true if any of items "11" to "14" has an item_count of 10 or more. For example, item
	/// "12" with a count of "10" gives true. The loop checks every key without stopping early.
	/// </summary>
	public virtual bool checkChangeButtonIsLight() {
		var flag = false;
		foreach(string key in DataControlBase.user_item.Keys){
			if(key == "11" ||key == "12" ||key == "13" ||key == "14"){
				Dictionary<string, object> item = DataControlBase.user_item[key] as Dictionary<string, object>;
				if(int.Parse(item["item_count"].ToString()) >= 10){
					flag = true;
				}
			}
		}
		return flag;
	}
	
	/*チュートリアル　ガチャ結果１の閉じるボタン*/
	public virtual IEnumerator onScoutResultPanel1Button(GameObject button) {
		// GameObject.Find only finds active objects, so subPanel must be active here. The clear
		// screen blocks input while the second result panel loads into tutorialPanel, and it is
		// turned off before that panel is shown.
		GameObject.Find("subPanel").transform.Find("clearScreen").gameObject.SetActive(true);
		button.transform.parent.parent.gameObject.SetActive(false);
		yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("dev_tutorialScoutResult2Panel","dev_tutorialScoutResult2Panel",UIControl.commonPanel.transform.Find("tutorialPanel").transform,"TUTORIAL"));
		GameObject.Find("subPanel").transform.Find("clearScreen").gameObject.SetActive(false);
		StartCoroutine(UIControl.tutorialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutResult2Panel").gameObject,1.0f,1.2f,0));
	}
	
	/*チュートリアル ガチャ結果２の二ページ目のNextボタン*/
	public virtual IEnumerator onScoutEvent2NextButton(GameObject button) {
		//ヘッダーのボタンを無効化
		button.collider.enabled = false;
		//ヘッダーアニメーション実行
		var animObj = button.transform.Find("backButtonPrefab").gameObject;
		// Plays skillnameAnim backwards by starting at its end with speed -1. After 0.1 s the
		// event list2 starts at index 2. The method then waits the default clip's length, restores
		// speed 1 for the next forward play, re-enables the collider and hides the button.
		animObj.animation["skillnameAnim"].time = animObj.animation["skillnameAnim"].length;
		animObj.animation["skillnameAnim"].speed = -1;
		animObj.animation.Play();
		yield return new WaitForSeconds(0.1f);
		//ガチャのイベント
		rootEventObject.GetComponent<eventDriverScript>().eventStart("scoutEventScript","scoutEventList2",100,2);
		
		//ヘッダーアニメーションが終わったらヘッダー非表示
		yield return new WaitForSeconds(animObj.animation.clip.length);
		animObj.animation["skillnameAnim"].speed = 1;
		button.collider.enabled = true;
		button.gameObject.SetActive(false);
	}
	
}
