/*
 * Button handlers for the edit screen's player list, player detail view, skill pop-up, leader
 * change and player deletion, all working on objects under UIControl.editPanel. Awake caches
 * sibling components and looks up four pop-ups by path, and later handlers rely on them. Each
 * list-opening handler loads the player panel, restores the last tab and sort label, waits for the
 * transition, and then builds the list page and its pager. Deletion is split in two:
 * onPlayerDeleteButton stores the pressed button and opens a confirmation pop-up chosen by rarity,
 * and playerDelete later uses that stored button. Fields marked static are shared by every
 * instance of the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;


[System.Serializable]
public partial class editControlScript : EditControlBase {
	public Transform target;
	private GameObject[] playerDetailCard = new GameObject[4];
	private GameObject areaPanel;
	private Transform editSetting;

	public Transform selectLightPrefab;
	
	private GameObject editPopUpSkillInfo;
	private GameObject editPopUpMainChangeCheck;
	private GameObject editPopUpSaveCheck;
	private GameObject editPopUpReplaceListSaveCheck;

	public Transform playerParfectionEffectPrefab;
	public Transform playerGroupPrefab;
	public Transform bottomCharacterPrefab;
	
	private Dictionary<string,object> deckData;
	private Dictionary<string,object> formData;
	
	private Dictionary<string,object> m_formData;
	
	[NonSerialized]
	public static UnityScript.Lang.Array playerUniqueIDs = new UnityScript.Lang.Array(16);
	[NonSerialized]
	public static int currentFormTab = 1;
	[NonSerialized]
	public static string[] currentFormUniqueIDs = new string[6];
	
	[NonSerialized]
	public static UnityScript.Lang.Array subPlayerUniqueIDs;
	
	public Hashtable keepPlayerIDs = new Hashtable();
	
	[NonSerialized]
	public static DateTime mostNewDate = new DateTime(1900, 1, 1, 0, 0, 0);

	private int totalCost;
	private int totalPower;
	
	private bool nameLabel = false;

	private int oldPlayerCnt = 0;
	private bool firstEditFlg = false;
	
	private int selectedCard = 0;
	public GameObject[] selectedPlayer = new GameObject[2];
	public string[] selectedPlayerID = new string[2];
	public int[] selectedPlayerNum = new int[2];
	private bool editFlag = false;
	private bool subEditFlag = false;
	
	/// <summary>
	/// Passed as the position filter to makePlayerNewListWindow and replaced by the return value of
	/// playerListButtonReplace on each tab change; "ALL" goes with the default tabName.
	/// </summary>
	private string currentPlayerListPos = "ALL";

	/// <summary>
	/// These three are fetched from the same GameObject in Awake; handlers assume the components
	/// exist there.
	/// </summary>
	private widgetControlScript widgetControl;
	private UIControlScript UIControl;
	private gameControlScript gameControl;
	
	/// <summary>
	/// Current list sort mode, starting at 0; changePlayerListSortTypeReplace returns the next
	/// value and every list rebuild passes it on.
	/// </summary>
	private int sortType = 0;
	private int sortTypeSub = 0;

	/// <summary>
	/// Holds 21 player-parameter keys, each prefixed "param_", in a fixed order; the methods in
	/// this file do not read it.
	/// </summary>
	private String[] keyPosRuleArray = {
		"param_shoot", 
		"param_offtheball", 
		"param_heading", 
		"param_pass", 
		"param_cross", 
		"param_dribble", 
		"param_passcut", 
		"param_mark", 
		"param_high", 
		"param_power", 
		"param_speed", 
		"param_stamina", 
		"param_gk_save", 
		"param_gk_run", 
		"param_gk_high", 
		"param_corner_kick", 
		"param_free_kick", 
		"param_penalty_kick", 
		"param_mind", 
		"param_offense_cons", 
		"param_deffense_cons"};
	
	private string m_playerIdsStr = string.Empty;

	/// <summary>
	/// Both combo dictionaries are created in Awake, so after Awake they are empty rather than
	/// null.
	/// </summary>
	private Dictionary<string,object> deckCombo;
	private Dictionary<string,int> deckTeamComboCounter;

	public Transform comboLinePrefab;
	public Transform comboLineGroupParentPrefab;
	public Transform parentGrid;
	public Transform comboInfoPrefab;
	public Transform editComboInfoPlayerPrefab;
	public Transform editDummyPlayer;

	private int comboMainte;

	/// <summary>
	/// Set by onPlayerDeleteButton and read by playerDelete to run the pop-up's closing
	/// transitions, so onPlayerDeleteButton must run before playerDelete in the same flow.
	/// </summary>
	private GameObject deleteButton;

	[NonSerialized]
	public static int editPanelType;

	/// <summary>
	/// Name of the last chosen tab button; list-opening handlers find the child of listButtonPanel
	/// with this name, so the list reopens on the same tab.
	/// </summary>
	private string tabName = "playerListAllButton";

	public Transform formshopDetailPrefab;
	public GameObject keepShopLastButton;
	public string keep_form_id = string.Empty;

	[NonSerialized]
	public static bool isMostNewDateCache;

	public bool isFromLeaguerHold;
	public bool isFromLeaguerParticipate;

	/// <summary>
	/// Page numbers start at 1; the index resets on a tab or sort change and on a fresh open, but
	/// is kept when returning from the detail view or a deletion.
	/// </summary>
	public int playerListPageCurrentIndex = 1;

	public GameObject newBottomPlayers;
	public int newBottomPlayersCurrentIndex;
	public int newBottomPlayersMaxIndex;
	public Transform bottomScrollPanel;
	public bool canTapArrowButton;
	public bool longTapPopUpOpening;
	public bool longTapPlayerChangePopUpOpening;

	public string playerChangeStrategy = string.Empty;
	public Transform playerChangeStrategyButton;
	public Transform playerChangeStrategyEffect;
	public bool isPlayerChangeStrategy;
	
	/// <summary>
	/// The four pop-up paths must exist under editPanel when Awake runs, because Find returns null
	/// for a missing child and reading gameObject from it throws.
	/// </summary>
	public virtual void Awake () {
		currentFormTab = 1;
		widgetControl = (widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript));
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		// UIControl is read in the next lines, so it must be found on this GameObject.
		this.gameControl = (gameControlScript)gameObject.GetComponent(typeof(gameControlScript));
		
		editPopUpSkillInfo = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpSkillInfo").gameObject;
		editPopUpMainChangeCheck = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpMainChangeCheck").gameObject;
		editPopUpSaveCheck = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpSaveCheck").gameObject;
		editPopUpReplaceListSaveCheck = UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpReplaceListSaveCheck").gameObject;
		
		deckCombo = new Dictionary<string, object>();
		deckTeamComboCounter = new Dictionary<string, int>();
	}
	
	public virtual void Update () {
	}

	/// <summary>
	/// Opens the skill info pop-up only when the button's skill label differs from localized word
	/// 736; otherwise the coroutine ends without opening anything.
	/// </summary>
	public virtual IEnumerator onSkillButton(GameObject button) {
		string word = languageControlScript.getWord ("736");
		if(((UILabel)(button.transform.Find("skillNameLabel").gameObject.GetComponent(typeof(UILabel)))).text != word){
			((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp = editPopUpSkillInfo;
			// openPopUp is assigned before the transition so doTransition opens the skill panel,
			// and the panel's text is filled in only after the transition completes.
			yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
			// The skill number is the sixth character of the button name: a button named
			// "skill1Button" gives Substring(5, 1) = "1". Names shorter than six characters make
			// Substring throw.
			skillPopUpReplace(((labelReplaceScript)(button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id, ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.gameObject, button.gameObject.name.Substring(5, 1));
		}
	}

	/// <summary>
	/// "1" selects the slot-1 label keys, and any other value selects slot 2; setTextInChildren
	/// then fills the panel's labels from the player data for id under those keys.
	/// </summary>
	public virtual void skillPopUpReplace (string id, GameObject panel, string skillNO) {
		if(skillNO == "1"){
			((labelReplaceScript)(panel.transform.Find("skillNameLabel").gameObject.GetComponent(typeof(labelReplaceScript)))).key = "skill_name1";
			((labelReplaceScript)(panel.transform.Find("skillDescriptionLabel").gameObject.GetComponent(typeof(labelReplaceScript)))).key = "description1";
		}else{
			((labelReplaceScript)(panel.transform.Find("skillNameLabel").gameObject.GetComponent(typeof(labelReplaceScript)))).key = "skill_name2";
			((labelReplaceScript)(panel.transform.Find("skillDescriptionLabel").gameObject.GetComponent(typeof(labelReplaceScript)))).key = "description2";
		}
		widgetControl.setTextInChildren(id, panel.gameObject);
	}
	
	public virtual void onPlayerListPosButton(GameObject button) {
		// Pressing the tab that is already selected does nothing, so the list is not rebuilt for a
		// repeat tap.
		if (this.tabName != button.name) {
	   		this.tabName = button.name;
			Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
			// playerListButtonReplace updates the tab visuals and returns the new position filter,
			// which is stored for later rebuilds.
			currentPlayerListPos = playerListButtonReplace(button, listPanel, currentPlayerListPos);
			
			// ページャをリセット.
			playerListPageCurrentIndex = 1;
			
			((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
			playerListPagerReplace();
	   	}
	}

	/// <summary>
	/// Unlike a tab change, this always rebuilds, because each press moves sortType on to the value
	/// returned by changePlayerListSortTypeReplace.
	/// </summary>
	public virtual void onPlayerListChangeSortTypeButton(GameObject button) {
		Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		sortType = changePlayerListSortTypeReplace(button.transform.Find("whiteLabel").gameObject, sortType);

		// ページャをリセット.
		playerListPageCurrentIndex = 1;

		((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
	}

	/// <summary>
	/// The order matters: the panel is loaded first, then the sort label and tab are restored, the
	/// transition finishes, and only then is the list built.
	/// </summary>
	public virtual IEnumerator onPlayerListButton(GameObject button){
		yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", UIControl.editPanel, "EDIT"));
		
		// SetTransitionAll is started without a yield, so it runs alongside the steps that follow.
		StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

		playerListSortTypeReplace(UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, sortType);
		
		UIControl.menuButtonSpriteChange("edit");

		Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		
		Transform listTabButton = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + tabName).transform;
		// Uses the stored tabName, so the list reopens on the tab chosen last rather than on a
		// fixed one.
		currentPlayerListPos = playerListButtonReplace(listTabButton.gameObject, listPanel, currentPlayerListPos);

		yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		
		// ページャをリセット.
		playerListPageCurrentIndex = 1;
		
		((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
		
	}

	/// <summary>
	/// Overrides the base handler with the same steps as onPlayerListButton, including the reset to
	/// page 1.
	/// </summary>
	public override IEnumerator onPlayerNewListButton(GameObject button){
		yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", UIControl.editPanel, "EDIT"));
		
		StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

		playerListSortTypeReplace(UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, sortType);
		
		UIControl.menuButtonSpriteChange("edit");

		Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		
		Transform listTabButton = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + tabName).transform;
		currentPlayerListPos = playerListButtonReplace(listTabButton.gameObject, listPanel, currentPlayerListPos);

		yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());

		// ページャをリセット.
		playerListPageCurrentIndex = 1;
		
		((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
		
	}
	/// <summary>
	/// Same as onPlayerListButton except the page index is not reset, so the list reopens on the
	/// page the player was viewing.
	/// </summary>
	public virtual IEnumerator onPlayerListButtonFromDetail(GameObject button){
		yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", UIControl.editPanel, "EDIT"));
		
		StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

		playerListSortTypeReplace(UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, sortType);
		
		UIControl.menuButtonSpriteChange("edit");

		Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		
		Transform listTabButton = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + tabName).transform;
		currentPlayerListPos = playerListButtonReplace(listTabButton.gameObject, listPanel, currentPlayerListPos);
		
		yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());

		((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();

	}

	/// <summary>
	/// Same as onPlayerListButtonFromDetail; playerDelete calls it after the server delete, so the
	/// page is kept and rebuilt from the updated data.
	/// </summary>
	public virtual IEnumerator onPlayerListButtonFromDelete(GameObject button){
		yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", UIControl.editPanel, "EDIT"));
		
		StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

		playerListSortTypeReplace(UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, sortType);
		
		UIControl.menuButtonSpriteChange("edit");

		Transform listPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		
		Transform listTabButton = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + tabName).transform;
		currentPlayerListPos = playerListButtonReplace(listTabButton.gameObject, listPanel, currentPlayerListPos);
		
		yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		
		((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();

	}

	/// <summary>
	/// Builds the text as word 737 followed by playerCnt, " / " and the user's max_player_cnt; with
	/// 40 players and a limit of 100 the text ends in "40 / 100".
	/// </summary>
	public virtual void playerCuntLabelReplace (GameObject countLabel) {
		((UILabel)(countLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("737") + dataControlScript.playerCnt + " / " + ((Dictionary<string,object>)DataControlBase.user)["max_player_cnt"].ToString();
	}
	
	/// <summary>
	/// Older detail flow that targets editPlayerDetailPanel and uses editDeleteButtonInit and
	/// editPlayerDetailInit2; the transition component sits three parents above the tapped card.
	/// </summary>
	public virtual IEnumerator onPlayerListCardOld(GameObject button){
		yield return StartCoroutine(((transitionButtonScript)(button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		Transform panel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerDetailPanel").transform;
		String id = ((labelReplaceScript)(button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript)))).id;
		// object.Equals calls string.Equals here, which is true only when the stored leader value
		// is a string with the same characters; a non-string value never matches.
		if(object.Equals(id, ((Dictionary<string,object>)DataControlBase.user)["leader_player_unique_id"])){
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, false);
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, true);
		}else{
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, true);
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, false);
		}
		Transform db = panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDeleteButton").transform;
		editDeleteButtonInit(db);
		
		
		// Find returns null when there is no stamp, and Unity's object-to-bool test makes Destroy
		// run only when a stamp is present; Destroy takes effect at the end of the frame.
		if(panel.transform.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab")){
			Transform firedStamp = panel.transform.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab").transform;
			UnityEngine.Object.Destroy(firedStamp.gameObject);
		}
		
		editPlayerDetailInit2(panel, id);
    }	

	/// <summary>
	/// Current detail flow: openUI[0] is pointed at the new detail panel before the transition, so
	/// the transition opens that panel.
	/// </summary>
	public virtual IEnumerator onPlayerListCard(GameObject button){
		((transitionButtonScript)(button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0] = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").gameObject;
		yield return StartCoroutine(((transitionButtonScript)(button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		Transform panel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").transform;
		String id = ((labelReplaceScript)(button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript)))).id;
		if(object.Equals(id, ((Dictionary<string,object>)DataControlBase.user)["leader_player_unique_id"])){
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, false);
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, true);
		}else{
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, true);
			NGUITools.SetActive(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, false);
		}
		((labelReplaceScript)(panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton/playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id = id;
		Transform db = panel.transform.Find("adjustPanel/playerDetailBotPrefab/playerDeleteButton").transform;
		((labelReplaceScript)(db.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id = id;
		editDeleteButtonInit2(db);
		
		if(panel.transform.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab")){
			Transform firedStamp = panel.transform.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab").transform;
			UnityEngine.Object.Destroy(firedStamp.gameObject);
		}
		
		editPlayerDetailInit3(panel, id);
		
		// プレイヤー探し.
		GameObject discoveryComboButton = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel/adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;
		((UIButtonMessage)(discoveryComboButton.GetComponent(typeof(UIButtonMessage)))).target = gameObject;
		// The server record is looked up by unique id, and its nested m_player master record
		// supplies player_id for the combo-search button.
		Dictionary<string,object> playerObj = DataControlBase.player[id] as Dictionary<string,object>; // プレイヤーサーバーデータ.
		Dictionary<string,object> m_playerObj = playerObj["m_player"] as Dictionary<string,object>; // プレイヤーマスターデータ.
		((playerBookPlayerID)(discoveryComboButton.GetComponent(typeof(playerBookPlayerID)))).player_id = m_playerObj["player_id"].ToString();
		
    }	
    
    /// <summary>
    /// The leader button swaps for the "now leader" panel only when the server call sets result to
    /// 1; any other result leaves the detail view unchanged.
    /// </summary>
    public virtual IEnumerator onLeaderChangeButton(GameObject button){
		string playerUniqueID = ((labelReplaceScript)(button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id;
		yield return StartCoroutine(((dataControlScript)(GetComponent(typeof(dataControlScript)))).sendChangeLeader(playerUniqueID));
		if(dataControlScript.result == 1){
			yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
			NGUITools.SetActive(button.gameObject, false);
			NGUITools.SetActive(button.transform.parent.Find("playerDetailNowLeaderPanel").gameObject, true);
		}
	}	

	/// <summary>
	/// Leader (status 1) and in-use (status 2) players get an info pop-up with word 738 or 739;
	/// other players get a confirmation pop-up chosen by rarity.
	/// </summary>
	public virtual IEnumerator onPlayerDeleteButton(GameObject button){
		// Stored before any checks so playerDelete can later close this button's pop-up.
		this.deleteButton = button;

		int delStatus = checkCanDeletePlayer(button);

		if (delStatus == 1) {
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("738")));
		}else if (delStatus == 2) {
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("739")));
		}else{
			string playerUniqueID = ((labelReplaceScript)(button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id;
			string id = (string) dataControlScript.playerUniqueIDToID(playerUniqueID);
			Dictionary<string,object> mp = DataControlBase.m_player[id] as Dictionary<string,object>;
			// A rare value below 5 opens the normal confirmation, and 5 or above opens the SRare
			// one: rare 4 gives editPopUpPlayerDelete, and rare 5 gives
			// editPopUpPlayerDeleteSRare.
			if (UnityScript.Lang.UnityBuiltins.parseInt(mp["rare"].ToString()) < 5) {
				((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDelete";
			}else{
				((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDeleteSRare";
			}
			yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
			yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		}
	}	

	/// <summary>
	/// Returns 1 for the leader, 2 for a player found in usingPlayerUnituqIDs, and 0 otherwise. The
	/// leader test runs first, so a leader who is also in use returns 1.
	/// </summary>
	public virtual int checkCanDeletePlayer (GameObject button) {
		string playerUniqueID = ((labelReplaceScript)(button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id;
		if(object.Equals(playerUniqueID, ((Dictionary<string,object>)DataControlBase.user)["leader_player_unique_id"])){
			return 1;
		}
		foreach(string uaa in dataControlScript.usingPlayerUnituqIDs){
			if(playerUniqueID == uaa){
				return 2;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Runs the same checks again before sending, on the button passed in, which must have its own
	/// playerUniqueID child; the closing transitions use the stored deleteButton instead.
	/// </summary>
	public virtual IEnumerator playerDelete (GameObject button) {
		int delStatus = checkCanDeletePlayer(button);

		if (delStatus == 1) {
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("738")));
		}else if (delStatus == 2) {
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("739")));
		}else{
			string playerUniqueID = ((labelReplaceScript)(button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)))).id;
			yield return StartCoroutine(((dataControlScript)(GetComponent(typeof(dataControlScript)))).sendDeletePlayer(playerUniqueID));
			yield return StartCoroutine(((transitionInfos)(deleteButton.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
			yield return StartCoroutine(((transitionButtonScript)(deleteButton.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());

			// The player list is rebuilt only after the server delete and the pop-up close, so it
			// shows the updated data.
			yield return StartCoroutine(onPlayerListButtonFromDelete(UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").gameObject));
		}
	}
	
	/// <summary>
	/// The skill-panel choice follows dataControlScript.scoutplayerRare, not the player passed in;
	/// a value of 6 or more shows spSkillPanel and hides skillPanel, so "6" shows the special panel
	/// and "5" shows the normal one.
	/// </summary>
	public virtual void editPlayerDetailInit (Transform panel, string playerUniqueID) {
		// SR以上は秘伝欄が出る
		int scoutPlayerRare = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.scoutplayerRare);
		if( scoutPlayerRare >= 6 ){
			panel.transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel").gameObject.SetActive(false);
			panel.transform.Find("adjustCenterPanel/playerDetailPrefab/spSkillPanel").gameObject.SetActive(true);
		}else{
			panel.transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel").gameObject.SetActive(true);
			panel.transform.Find("adjustCenterPanel/playerDetailPrefab/spSkillPanel").gameObject.SetActive(false);
		}
		// The labels are filled using the unique id, while the card sprite below uses the master
		// id converted from it, so both kinds of id must resolve for this player.
		widgetControl.setTextInChildren(playerUniqueID, panel.gameObject);
		string id = (string) dataControlScript.playerUniqueIDToID(playerUniqueID);
		widgetControl.spriteReplace(id, panel.transform.Find("adjustCenterPanel/playerDetailPrefab/playerDataPanel/playerListCard").gameObject, 1);
		widgetControl.fitAreaReplace(playerUniqueID, panel.transform.Find("adjustCenterPanel/playerDetailPrefab/playerDataPanel/playerDetailAreaPanel").gameObject);
    }

}
