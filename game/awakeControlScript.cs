/*
 * Runs the awakening screen of the edit menu: a player list where the user picks a base player and
 * then a partner, a selection panel showing the pair, a confirmation pop-up, the server request
 * with its effect sequence, and the detail panel shown afterwards. awakeWindowStatus holds the
 * step: 1 while the base player is picked, 2 while the partner is picked, and 0 once the screen is
 * left. The list filter in awakeTargetPlayerCount, the list builder calls and the selection panel
 * all branch on that step. selectedAwakePlayer carries the two chosen unique IDs from the list
 * handlers through to awakeEffectInit. Paging is kept in editControl.playerListPageCurrentIndex,
 * with 12 players per page in the pager arithmetic; every list handler rebuilds the list first and
 * then calls awakePlayerListPagerReplace so the arrows match the new page. The sibling controllers
 * are looked up on this same GameObject, so they must be attached beside this script.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class awakeControlScript : MonoBehaviour
{
	
    /// <summary>
    /// Step of the awakening flow: 1 while the base player is chosen, 2 while the partner is
    /// chosen, 0 after leaving. It is public because awakeTargetPlayerCount and the pager handlers
    /// read it back through GetComponent, and the list builder receives it as an argument.
    /// </summary>
    public int awakeWindowStatus = (int)(0);

    /// <summary>
    /// Position filter key returned by playerListButtonReplace. awakeTargetPlayerCount recognises
    /// "ALL", "FW", "MF", "DF" and "GK"; any other value makes it count no player.
    /// </summary>
    private string currentPlayerListPos = "ALL";

    private widgetControlScript widgetControl;

    private editControlScript editControl;

    private UIControlScript UIControl;

    private gameControlScript gameControl;

    /// <summary>
    /// Set only by onCancelButtoninSelect when the user backs out of a complete pair, and cleared
    /// whenever the selection panel is redrawn. While it is true, cancelling in the list leaves the
    /// awakening screen instead of returning to the selection panel.
    /// </summary>
    private bool canselFlag = (bool)(false);

    /// <summary>
    /// Sort mode handed to makePlayerNewListWindow. changePlayerListSortTypeReplace replaces it,
    /// and playerListSortTypeReplace restores its label when the screen opens.
    /// </summary>
    private int sortType = (int)(0);

    /// <summary>
    /// Unique IDs of the chosen pair: slot 0 is the base player and slot 1 the partner. Both are
    /// sent to sendawakePlayer. The array is recreated empty on entry, and slot 1 is nulled
    /// whenever the partner step starts again.
    /// </summary>
    public string[] selectedAwakePlayer = (string[])(new string[2]);

    /// <summary>
    /// The two character panels of the effect screen. After a successful request they receive the
    /// sprites of slot 0 and slot 1, in that order.
    /// </summary>
    private GameObject[] player = new GameObject[2];

    /// <summary>
    /// Text label of the effect screen. awakeEffectInit hands it to the static
    /// eventControlScript.textLabel before the event sequence starts.
    /// </summary>
    private GameObject textLabel;

    /// <summary>
    /// Root of the effect screen, found after the panel prefab loads in onAwakeButton or
    /// onAwakeButton2. awakeEffectInit searches under it, so one of those two methods must have run
    /// first.
    /// </summary>
    [HideInInspector()]
    public Transform awakePanel;

    public Transform textFramePrefab;

    public Transform awakeStartPrefab;

    public Transform awakeEffect1Prefab;

    public Transform successEffectPrefab;

    public Transform gSuccessEffectPrefab;

    public Transform successPrefab;

    public Transform gSuccessPrefab;

    /// <summary>
    /// Public so it shows in the Inspector, but Awake replaces any assigned value with the
    /// component on this GameObject.
    /// </summary>
    public eventControlScript eventControl;

    /// <summary>
    /// The prefab that newSkillEffect spawns through makeGoalEffect.
    /// </summary>
    public Transform newSkillTextPrefab;

    /// <summary>
    /// Name of the active position tab button. It is used in two ways: to ignore repeated clicks on
    /// the same tab, and to build the tab's path so the last chosen tab is restored on the next
    /// visit.
    /// </summary>
    private string tabName = (string)("playerListAllButton");

    /// <summary>
    /// Event script found under awakeEventObject of the effect panel when the panel is loaded.
    /// </summary>
    private awakeEventScript awakeEvent;

    /// <summary>
    /// Same awakeEventObject as awakeEvent, kept as a GameObject. awakeEffectInit starts the
    /// awakening event list through its eventDriverScript.
    /// </summary>
    private GameObject rootEventObject;

    /// <summary>
    /// Caches the sibling controllers. GetComponent searches only this GameObject, so a controller
    /// that is missing there leaves its field null and the first handler that uses it throws.
    /// </summary>
    public virtual void Awake()
    {
        eventControl = (eventControlScript)gameObject.GetComponent(typeof(eventControlScript));
        editControl = (editControlScript)gameObject.GetComponent(typeof(editControlScript));
        UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
        widgetControl = (widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript));
        gameControl = (gameControlScript)gameObject.GetComponent(typeof(gameControlScript));
    }

    /// <summary>
    /// Position tab handler. A click on the tab that is already active does nothing, which keeps
    /// the current page. A new tab resets the page to 1, because the old page number may lie beyond
    /// the page count under the new filter.
    /// </summary>
    public virtual void onAwakePlayerListPosButton(GameObject button)
    {
        if (tabName != button.name)
        {
            tabName = (string)button.name;
            Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
            // playerListButtonReplace receives the clicked button and the old key and returns the
            // new position key, which the list builder and awakeTargetPlayerCount then use.
            currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(button, listPanel, currentPlayerListPos);
            editControl.playerListPageCurrentIndex = (int)(1);
            ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
            // The pager runs after the list because its count depends on the currentPlayerListPos
            // and page index that were just set.
            awakePlayerListPagerReplace();
        }
    }

    /// <summary>
    /// Sort button handler. It passes the current sortType and the sort label to
    /// changePlayerListSortTypeReplace and takes back the next sort mode. It then rebuilds the list
    /// from page 1 and refreshes the pager.
    /// </summary>
    public virtual void onAwakePlayerListChangeSortTypeButton(GameObject button)
    {
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        sortType = (int)(int)editControl.changePlayerListSortTypeReplace(((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel")).gameObject, sortType);
        editControl.playerListPageCurrentIndex = (int)(1);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace(  );
    }

    /// <summary>
    /// Cancel on the selection panel. In step 1 only a base player is shown, so the code returns to
    /// the base list through onAwakeButton2, which also clears both picks. Otherwise it returns to
    /// the partner list through onAwakeSelectBotPanel2 and raises canselFlag, so a further cancel
    /// in that list leaves the screen.
    /// </summary>
    public virtual void onCancelButtoninSelect(GameObject button)
    {
        if (awakeWindowStatus == 1)
        {
            StartCoroutine_Auto(onAwakeButton2(button));
        }
        else
        {
            StartCoroutine_Auto(onAwakeSelectBotPanel2(button));
            // The flag is set after StartCoroutine_Auto returns. By then the coroutine has already
            // run up to its first yield, so the step is already 2.
            canselFlag = (bool)(true);
        }
    }

    /// <summary>
    /// Cancel in the player list. In step 1, or after backing out of a complete pair, it leaves the
    /// awakening screen. Otherwise it abandons the partner step and goes back to the selection
    /// panel with only the base player. In both branches the button's openUI is rewritten before
    /// doTransition, so the transition target depends on the branch taken and not on how the button
    /// was set up.
    /// </summary>
    public virtual IEnumerator onCancelButtoninPlayerList(GameObject button)
    {
        if (awakeWindowStatus == 1 || canselFlag)
        {
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = (GameObject[])(new GameObject[2]);
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = (GameObject)((Component)UIControl.editTopPanel).gameObject;
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = (GameObject)((Component)UIControl.statusPanel).gameObject;
            // The step is reset before the transition is awaited, so anything running during the
            // transition already sees the screen as left.
            awakeWindowStatus = (int)(0);
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            // Back on the formation screen, the main deck tab is selected. SendMessage then calls
            // editFormationTabReplace on every script on this GameObject; with the default
            // options, Unity logs an error if no script has that method.
            editControlScript.currentFormTab = dataControlScript.mainDeck;
            SendMessage("editFormationTabReplace");
        }
        else
        {
            // Going back from the partner step makes the flow a base pick again.
            // awakeSelectReplaceNew then redraws the panel in step 1 with the lower panel hidden
            // and the awake button off.
            awakeWindowStatus = (int)(1);
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = (GameObject[])(new GameObject[1]);
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = (GameObject)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editNewAwakeSelectPanel")).gameObject;
            yield return StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            awakeSelectReplaceNew(selectedAwakePlayer[0]);
        }
    }

    /// <summary>
    /// Entry into the awakening screen. It waits until the panel prefab is loaded under editPanel,
    /// then looks up the child references, because they exist only after that load. Next it clears
    /// the awake result, restores the sort label, sets step 1 and empties the picks. Finally it
    /// restores the last tab, waits for the transition, and builds page 1 of the list.
    /// </summary>
    public virtual IEnumerator onAwakeButton(GameObject button)
    {
        yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editAwakePanel2", "editAwakePanel", UIControl.editPanel, "EDIT"));
        // The transition setup is started without waiting for it; the lookups below use objects
        // that the load above has already created.
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        player[0] = (GameObject)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel/centerPanel/player1Panel")).gameObject;
        player[1] = (GameObject)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel/centerPanel/player2Panel")).gameObject;
        awakePanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel")).transform;
        textLabel = (GameObject)((Component)((Component)awakePanel).transform.Find("centerPanel/textPanel/textLabel")).gameObject;
        awakeEvent = (awakeEventScript)((Component)((Component)awakePanel).transform.Find("awakeEventObject")).gameObject.GetComponent(typeof(awakeEventScript));
        rootEventObject = (GameObject)((Component)((Component)awakePanel).transform.Find("awakeEventObject")).gameObject;
        // awakeDetailInitOld and awakeDetailInit read the "awake" entry of the player data.
        // Removing it on entry means that, from here on, the key exists only if it is written
        // again.
        if (DataControlBase.player.ContainsKey("awake"))
        {
            DataControlBase.player.Remove("awake");
            NDebug.NDebugLog("RemoveAwake");
        }
        editControl.playerListSortTypeReplace(((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel")).gameObject, sortType);
        UIControl.menuButtonSpriteChange("edit");
        awakeWindowStatus = (int)(1);
        // A new two-slot array drops both earlier picks, so the flow always starts with slot 0.
        selectedAwakePlayer = (string[])(new string[2]);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        // The tab path is built from tabName, so the tab that was active on the last visit is
        // selected again.
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        // The page is reset to 1 only after the transition. The list is then built with step 1
        // written as a literal, which matches the status set above.
        editControl.playerListPageCurrentIndex = (int)(1);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 1, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
    }

    /// <summary>
    /// Same entry sequence as onAwakeButton, except that editControl.playerListPageCurrentIndex is
    /// kept. Returning from the selection panel therefore reopens the list on the same page. Both
    /// picks are still cleared.
    /// </summary>
    public virtual IEnumerator onAwakeButton2(GameObject button)
    {
        yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editAwakePanel2", "editAwakePanel", UIControl.editPanel, "EDIT"));
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        player[0] = (GameObject)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel/centerPanel/player1Panel")).gameObject;
        player[1] = (GameObject)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel/centerPanel/player2Panel")).gameObject;
        awakePanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeEffectPanel")).transform;
        textLabel = (GameObject)((Component)((Component)awakePanel).transform.Find("centerPanel/textPanel/textLabel")).gameObject;
        awakeEvent = (awakeEventScript)((Component)((Component)awakePanel).transform.Find("awakeEventObject")).gameObject.GetComponent(typeof(awakeEventScript));
        rootEventObject = (GameObject)((Component)((Component)awakePanel).transform.Find("awakeEventObject")).gameObject;
        if (DataControlBase.player.ContainsKey("awake"))
        {
            DataControlBase.player.Remove("awake");
            NDebug.NDebugLog("RemoveAwake");
        }
        editControl.playerListSortTypeReplace(((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel")).gameObject, sortType);
        UIControl.menuButtonSpriteChange("edit");
        awakeWindowStatus = (int)(1);
        // Clearing both slots here means that cancelling from a one-player selection discards that
        // player as well.
        selectedAwakePlayer = (string[])(new string[2]);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 1, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
    }

    /// <summary>
    /// Awaken-again button on the detail panel. The same base player is kept for another awakening:
    /// the awake result is dropped, the partner slot is cleared, and the selection panel is
    /// reopened in step 1 showing selectedAwakePlayer[0].
    /// </summary>
    public virtual IEnumerator onAwakeAgainButton(GameObject button)
    {
        if (DataControlBase.player.ContainsKey("awake"))
        {
            DataControlBase.player.Remove("awake");
            NDebug.NDebugLog("RemoveAwake");
        }
        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = (string)("mainPanel/editPanel/editAwakePanel/editNewAwakeSelectPanel");
        yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        awakeWindowStatus = (int)(1);
        // The partner from the finished awakening is forgotten, so the awake button stays hidden
        // until a new partner is picked.
        selectedAwakePlayer[1] = null;
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        awakeSelectReplaceNew(selectedAwakePlayer[0]);
    }

    /// <summary>
    /// Card handler for the two-window selection layout. The transition components sit on the
    /// card's great-grandparent. The unique ID comes from the id of the labelReplaceScript on the
    /// card's playerUniqueID child.
    /// </summary>
    public virtual IEnumerator onAwakePlayerListCardOld(GameObject button)
    {
        yield return StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform.parent.parent.parent).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        string playerUniqueID = (string)((labelReplaceScript)((Component)button.transform.Find("playerUniqueID")).GetComponent(typeof(labelReplaceScript))).id;
        awakeSelectReplace(playerUniqueID);
    }

    /// <summary>
    /// Card handler for the current selection panel. The great-grandparent's transition is pointed
    /// at editNewAwakeSelectPanel and run first. The ID is then read and sent to
    /// awakeSelectReplaceNew, which decides from the step whether it is the base player or the
    /// partner.
    /// </summary>
    public virtual IEnumerator onAwakePlayerListCard(GameObject button)
    {
        ((transitionInfos)((Component)button.transform.parent.parent.parent).gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = (string)("mainPanel/editPanel/editAwakePanel/editNewAwakeSelectPanel");
        yield return StartCoroutine_Auto(((transitionInfos)((Component)button.transform.parent.parent.parent).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        yield return StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform.parent.parent.parent).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        string playerUniqueID = (string)((labelReplaceScript)((Component)button.transform.Find("playerUniqueID")).GetComponent(typeof(labelReplaceScript))).id;
        awakeSelectReplaceNew(playerUniqueID);
    }

    /// <summary>
    /// Fills the two-window selection layout. In step 1 the ID becomes the base player: window one
    /// shows it, window two shows its empty (offButton) state, and only the cant-awake button is
    /// shown. In any other step the ID becomes the partner: both windows show their players and the
    /// awake button is enabled. In both cases window one is redrawn from slot 0.
    /// </summary>
    public virtual void awakeSelectReplace(string playerUniqueID)
    {
        // Any card choice clears canselFlag, so afterwards the cancel behaviour in the list
        // follows the step alone.
        canselFlag = (bool)(false);
        Transform firstWindow = (Transform)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakeSelectPanel/awakeCenterPanel/editAwakeSlectWindowPrefab1");
        Transform secondWindow = (Transform)((Component)firstWindow).transform.parent.Find("editAwakeSlectWindowPrefab2");
        string id = (string)null;
        if (awakeWindowStatus == 1)
        {
            selectedAwakePlayer[0] = (string)playerUniqueID;
            NGUITools.SetActive(((Component)((Component)secondWindow).transform.Find("onButton")).gameObject, false);
            NGUITools.SetActive(((Component)((Component)secondWindow).transform.Find("offButton")).gameObject, true);
            widgetControl.setTextInChildren(selectedAwakePlayer[0], ((Component)firstWindow).gameObject);
            // playerUniqueIDToID turns the owned player's unique ID into the id that spriteReplace
            // uses to pick the character image.
            id = (string)(string)dataControlScript.playerUniqueIDToID(selectedAwakePlayer[0]);
            widgetControl.spriteReplace(id, ((Component)((Component)firstWindow).transform.Find("onButton/editSettingPlayerDetailCardPrefab/onCharacterPanel")).gameObject, 1);
            NGUITools.SetActive(((Component)((Component)firstWindow).transform.parent.parent.Find("awakeBotPanel/awakeButton")).gameObject, false);
            NGUITools.SetActive(((Component)((Component)firstWindow).transform.parent.parent.Find("awakeBotPanel/cantAwakeButton")).gameObject, true);
        }
        else
        {
            selectedAwakePlayer[1] = (string)playerUniqueID;
            NGUITools.SetActive(((Component)((Component)secondWindow).transform.Find("onButton")).gameObject, true);
            NGUITools.SetActive(((Component)((Component)secondWindow).transform.Find("offButton")).gameObject, false);
            widgetControl.setTextInChildren(selectedAwakePlayer[0], ((Component)firstWindow).gameObject);
            id = (string)(string)dataControlScript.playerUniqueIDToID(selectedAwakePlayer[0]);
            widgetControl.spriteReplace(id, ((Component)((Component)firstWindow).transform.Find("onButton/editSettingPlayerDetailCardPrefab/onCharacterPanel")).gameObject, 1);
            widgetControl.setTextInChildren(selectedAwakePlayer[1], ((Component)secondWindow).gameObject);
            id = (string)(string)dataControlScript.playerUniqueIDToID(selectedAwakePlayer[1]);
            widgetControl.spriteReplace(id, ((Component)((Component)secondWindow).transform.Find("onButton/editSettingPlayerDetailCardPrefab/onCharacterPanel")).gameObject, 1);
            NGUITools.SetActive(((Component)((Component)firstWindow).transform.parent.parent.Find("awakeBotPanel/awakeButton")).gameObject, true);
            NGUITools.SetActive(((Component)((Component)firstWindow).transform.parent.parent.Find("awakeBotPanel/cantAwakeButton")).gameObject, false);
        }
    }

    /// <summary>
    /// Fills the current selection panel through its AwakePlayerSelectControl. In step 1 it stores
    /// the base player, shows only the upper panel and hides the awake button. Otherwise it stores
    /// the partner, shows both panels and enables the awake button. So the awake button appears
    /// only once a partner has been chosen through this method.
    /// </summary>
    public virtual void awakeSelectReplaceNew(string playerUniqueID)
    {
        canselFlag = (bool)(false);
        Transform selectPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editNewAwakeSelectPanel")).transform;
        string id = (string)null;
        if (awakeWindowStatus == 1)
        {
            selectedAwakePlayer[0] = (string)playerUniqueID;
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).upperPanelOnOff(true);
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).lowerPanelOnOff(false);
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).set1Panel(playerUniqueID, true);
            id = (string)(string)dataControlScript.playerUniqueIDToID(selectedAwakePlayer[0]);
            NGUITools.SetActive(((Component)((Component)selectPanel).transform.Find("awakeBotPanel/awakeButton")).gameObject, false);
            NGUITools.SetActive(((Component)((Component)selectPanel).transform.Find("awakeBotPanel/cantAwakeButton")).gameObject, true);
        }
        else
        {
            // Slot 0 is not touched in this branch, so the base player chosen earlier stays paired
            // with the new partner.
            selectedAwakePlayer[1] = (string)playerUniqueID;
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).upperPanelOnOff(true);
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).lowerPanelOnOff(true);
            ((AwakePlayerSelectControl)((Component)selectPanel).gameObject.GetComponent(typeof(AwakePlayerSelectControl))).set2Panel(playerUniqueID, true);
            NGUITools.SetActive(((Component)((Component)selectPanel).transform.Find("awakeBotPanel/awakeButton")).gameObject, true);
            NGUITools.SetActive(((Component)((Component)selectPanel).transform.Find("awakeBotPanel/cantAwakeButton")).gameObject, false);
        }
    }

    /// <summary>
    /// Bottom-panel button that starts the partner step. Step 2 is set and slot 1 is cleared before
    /// the list is built, because awakeTargetPlayerCount and the list builder filter by step: they
    /// drop the base player and anyone whose rare_name differs from it. The list is built from page
    /// 1 between activeWindow and doTransition, so it is ready when the window appears.
    /// </summary>
    public virtual IEnumerator onAwakeSelectBotPanel(GameObject button)
    {
        awakeWindowStatus = (int)(2);
        selectedAwakePlayer[1] = null;
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
        editControl.playerListPageCurrentIndex = (int)(1);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 2, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    /// <summary>
    /// Same partner-step entry as onAwakeSelectBotPanel, but the current page index is kept.
    /// Cancelling from the selection panel uses this path.
    /// </summary>
    public virtual IEnumerator onAwakeSelectBotPanel2(GameObject button)
    {
        awakeWindowStatus = (int)(2);
        selectedAwakePlayer[1] = null;
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, 2, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    /// <summary>
    /// Opens the awakening confirmation pop-up. Any existing instance is destroyed first. Destroy
    /// takes effect only after the current frame, so the one-frame yield keeps the old and the new
    /// pop-up, which share a name, from existing together under editPopUpPanel.
    /// </summary>
    public virtual IEnumerator onAwakeAttentionPopUp(GameObject button)
    {
        if (((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel")).transform.Find("editPopUpExecuteAwake"))
        {
            Destroy(((Component)((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel")).transform.Find("editPopUpExecuteAwake")).gameObject);
            yield return (object)(null);
        }
        yield return StartCoroutine_Auto(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPopUpExecuteAwake", "editPopUpExecuteAwake", ((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel")).transform, "AWAKE"));
        // The transition setup and the transition are both started without waiting, so the
        // coroutine ends as soon as they are started.
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }

    /// <summary>
    /// Runs the awakening. It clears awakeSuccessFlag and captures the image ids of both players,
    /// then waits for sendawakePlayer with slot 0 and slot 1. If result is 1, it shows the effect
    /// screen and starts the event sequence. If result is -3, it shows a pop-up and reloads the
    /// game. Any other result ends the coroutine with no change on screen.
    /// </summary>
    public virtual IEnumerator awakeEffectInit(GameObject button)
    {
        dataControlScript.awakeSuccessFlag = (int)(0);
        string[] id = (string[])(new string[2]);
        int i = (int)(0);
        i = (int)(0);
        // The loop runs over selectedAwakePlayer.Length entries. That array is always created with
        // two slots here, which matches the two-slot id array.
        string[] players = selectedAwakePlayer;
        int playerCount = ((System.Array)players).Length;
        while (i < playerCount)
        {
            id[i] = (string)(string)dataControlScript.playerUniqueIDToID(players[i]);
            i++;
        }
        // The request runs as a coroutine and is waited for, so dataControlScript.result is read
        // only after it has finished.
        yield return (UnityEngine.YieldInstruction)StartCoroutine((IEnumerator)((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendawakePlayer(selectedAwakePlayer[0], selectedAwakePlayer[1]));
        if (dataControlScript.result == (int)(1))
        {
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            i = (int)(0);
            i = (int)(0);
            while (i < 2)
            {
                // Each player panel gets the sprite of its slot, so the order of the panels
                // follows the order of the selection.
                widgetControl.spriteReplace(id[i], player[i].gameObject, 1);
                i++;
            }
            // The event scripts use static fields. Every reference below is set before the event
            // list starts, and clearAll runs next, before the new sequence.
            eventControlScript.textLabel = (GameObject)textLabel;
            eventControlScript.effectPanel = (Transform)((Component)awakePanel).transform.Find("centerPanel/effectPanel");
            awakeEventScript.eventControl = (eventControlScript)gameObject.GetComponent(typeof(eventControlScript));
            awakeEventScript.awakeControl = (awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript));
            eventControl.clearAll();
            ((Component)((Component)awakePanel).transform.Find("BGPanel/awakeSkipButton")).gameObject.SetActive(false);
            // The skip button is hidden before the one-second wait and the eventStart call.
            yield return (UnityEngine.YieldInstruction)new UnityEngine.WaitForSeconds(1);
            ((eventDriverScript)rootEventObject.GetComponent(typeof(eventDriverScript))).eventStart("awakeEventScript", "awakeEventList", 100, 0);
        }
        else
        {
            // On result -3 the pop-up with word 682 is awaited before gameReload(1) starts, so the
            // reload begins only after the pop-up has been handled.
            if (dataControlScript.result == -3)
            {
                yield return StartCoroutine_Auto(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
                StartCoroutine_Auto(gameControl.gameReload(1));
            }
        }
    }

    /// <summary>
    /// Detail panel after an awakening, for the layout with two skill slots and one sp skill slot.
    /// It clears every skill highlight, then lights each skill whose skill_id is not listed in the
    /// awake result. It plays the new-skill effect if any skill was lit. After one frame it colours
    /// each stat label by its added amount, and last it removes the "awake" entry so the result is
    /// used only once.
    /// </summary>
    public virtual IEnumerator awakeDetailInitOld(Transform panel, string playerUniqueID) {
        editControl.editPlayerDetailInit(panel, playerUniqueID);
        widgetControl.setTextInChildren("awake", ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/awakeStatusPanel")).gameObject);
        GameObject giAddPanel = (GameObject)((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/awakeStatusPanel/labelPanel")).gameObject;
        Dictionary<string, System.Object> awakePlayerData = DataControlBase.player["awake"] as Dictionary<string, System.Object>;
        Dictionary<string, System.Object> playerObj = DataControlBase.player[playerUniqueID] as Dictionary<string, System.Object>;
        bool getSkillFlag = (bool)(false);
        ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel/skill1Button/buttonLightPanel")).gameObject.SetActive(false);
        ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel/skill2Button/buttonLightPanel")).gameObject.SetActive(false);
        ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/spSkillPanel/skill1Button/buttonLightPanel")).gameObject.SetActive(false);
        if (playerObj.ContainsKey("m_skill"))
        {
            Dictionary<string, System.Object> m_skill = playerObj["m_skill"] as Dictionary<string, System.Object>;
            // skill_ids is a comma-separated list of ids. A skill counts as new when no entry
            // matches it exactly as a string.
            string[] awakeSkillIds = awakePlayerData["skill_ids"].ToString().Split(char.Parse(","));
            // i is the 1-based position of the skill in the order m_skill.Values returns. For
            // example, with skill_ids "10,12" and skills 10 then 11, only skill 11 is new, so
            // skill2Button is lit and getSkillFlag becomes true.
            int i = (int)1;
            foreach (Dictionary<string, System.Object> skill in m_skill.Values)
            {
                bool newSkillFlag = (bool)(true);
                for (int ii = 0; ii < awakeSkillIds.Length; ii++)
                {
                    if (awakeSkillIds[ii] == skill["skill_id"].ToString())
                    {
                        newSkillFlag = (bool)(false);
                        break;
                    }
                }
                if (newSkillFlag)
                {
                    ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel/skill" + i + "Button/buttonLightPanel")).gameObject.SetActive(true);
                    getSkillFlag = (bool)(true);
                }
                i++;
            }
        }
        if (getSkillFlag)
            newSkillEffect();
        // The label colours are set one frame after the detail text above.
        yield return (object)(null);
        GameObject giNumPanel = (GameObject)((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/statusPanel/labelPanel")).gameObject;
        // Each stat is handled the same way: a positive added value in the add panel turns the
        // matching number label green, and zero or less turns it white. For example, "3" gives
        // green and "0" gives white.
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("giAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("giNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("giNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("kouAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("kouNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("kouNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("sinAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("sinNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("sinNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("syuAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("syuNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("syuNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("taiAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("taiNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("taiNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        if (UnityBuiltins.parseInt(((UILabel)((Component)giAddPanel.transform.Find("tokuAddNumLabel")).gameObject.GetComponent(typeof(UILabel))).text) > (int)(0))
            ((UILabel)((Component)giNumPanel.transform.Find("tokuNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.67f, 0.91f, 0.09f, 1.00f);
        else
            ((UILabel)((Component)giNumPanel.transform.Find("tokuNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1.00f, 1.00f, 1.00f, 1.00f);
        // Removing the entry here means a later call finds no "awake" key, which the lookup at the
        // top of this method needs.
        DataControlBase.player.Remove("awake");
    }

    /// <summary>
    /// Detail panel after an awakening, for the current layout. The awake result is kept in
    /// dataControlScript.awakePlayerData, the two skill highlights are cleared, and the hex graph
    /// is put into awake mode. New skills are found as in awakeDetailInitOld, and the rest of the
    /// panel is left to awakePlayerDetailInit. The "awake" entry is not removed here;
    /// onAwakeButton, onAwakeButton2 and onAwakeAgainButton remove it on the next entry.
    /// </summary>
    public virtual IEnumerator awakeDetailInit(Transform panel, string playerUniqueID) {
        dataControlScript.awakePlayerData = DataControlBase.player["awake"] as Dictionary<string, System.Object>;
        Dictionary<string, System.Object> awakePlayerData = dataControlScript.awakePlayerData;
        Dictionary<string, System.Object> playerObj = DataControlBase.player[playerUniqueID] as Dictionary<string, System.Object>;
        bool getSkillFlag = (bool)(false);
        ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillSelectPanel/skillPanel/skill1Button/buttonLightPanel")).gameObject.SetActive(false);
        ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillSelectPanel/skillPanel/skill2Button/buttonLightPanel")).gameObject.SetActive(false);
        ((PlayerDetailHexControl)((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/hexGraphPanel")).gameObject.GetComponent(typeof(PlayerDetailHexControl))).setIsAwake(true);
        if (playerObj.ContainsKey("m_skill"))
        {
            Dictionary<string, System.Object> m_skill = playerObj["m_skill"] as Dictionary<string, System.Object>;
            // Same membership test as the other layout: each skill whose id is absent from the
            // comma-separated skill_ids lights skill{i}Button, with i counted from 1.
            string[] awakeSkillIds = awakePlayerData["skill_ids"].ToString().Split(char.Parse(","));
            int i = (int)1;
            foreach (Dictionary<string, System.Object> skill in m_skill.Values)
            {
                bool newSkillFlag = (bool)(true);
                for (int ii = 0; ii < awakeSkillIds.Length; ii++)
                {
                    if (awakeSkillIds[ii] == skill["skill_id"].ToString())
                    {
                        // A skill found in the awake result is logged with a localised prefix and
                        // is not highlighted.
                        Debug.Log(languageControlScript.getWord("1270") + skill["skill_id"].ToString());
                        newSkillFlag = (bool)(false);
                        break;
                    }
                }
                if (newSkillFlag)
                {
                    ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillSelectPanel/skillPanel/skill" + i + "Button/buttonLightPanel")).gameObject.SetActive(true);
                    getSkillFlag = (bool)(true);
                }
                i++;
            }
        }
        // The flag is passed on so that the new-skill effect runs only after setAll has filled the
        // panel.
        yield return this.StartCoroutine_Auto(this.awakePlayerDetailInit(panel, playerUniqueID, getSkillFlag));
    }

    /// <summary>
    /// Fills the detail prefab through PlayerDetailControl.setAll, marking the player as awakened.
    /// A master rare of 6 or more counts as special: rare 6 passes true, rare 5 passes false. The
    /// new-skill effect runs only when the caller found a new skill, and one frame is yielded at
    /// the end.
    /// </summary>
    public virtual IEnumerator awakePlayerDetailInit(Transform panel, string playerUniqueID, bool isGetSkill) {
        Dictionary<string, System.Object> playerObj = DataControlBase.player[playerUniqueID] as Dictionary<string, System.Object>;
        Dictionary<string, System.Object> mPlayerObj = playerObj["m_player"] as Dictionary<string, System.Object>;
        int rare = UnityBuiltins.parseInt(mPlayerObj["rare"].ToString());
        bool isSpecial = (bool)(bool)(rare >= 6);
        ((PlayerDetailControl)((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab")).gameObject.GetComponent(typeof(PlayerDetailControl))).setAll(playerUniqueID, true, isSpecial);
        if (isGetSkill)
            newSkillEffect();
        yield return (object)(null);
    }

    /// <summary>
    /// Sets the bottom buttons of the detail panel after an awakening. The awaken-again button
    /// shows while awake_cnt is below the master max_awake_cnt; at the maximum the can't-awaken
    /// button shows in its place.
    /// </summary>
    public virtual void botAwakeButtonReplace(Transform panel, string playerUniqueID)
    {
        // Counts are converted through ToString and parseInt. For example, awake_cnt 2 with max 3
        // shows the again button, while 3 with 3 shows the cant-awake button.
        Dictionary<string, System.Object> playerObj = DataControlBase.player[playerUniqueID] as Dictionary<string, System.Object>;
        Dictionary<string, System.Object> mPlayerObj = playerObj["m_player"] as Dictionary<string, System.Object>;
        bool canAwake = UnityBuiltins.parseInt(playerObj["awake_cnt"].ToString()) < UnityBuiltins.parseInt(mPlayerObj["max_awake_cnt"].ToString());
        NGUITools.SetActive(((Component)((Component)panel).transform.Find("awakeBotPanel/awakeAgainButton")).gameObject, canAwake);
        NGUITools.SetActive(((Component)((Component)panel).transform.Find("awakeBotPanel/cantAwakeButton")).gameObject, !canAwake);
    }

    /// <summary>
    /// eventControlScript.effectPanel is a static that awakeEffectInit points at the effect screen.
    /// It is pointed at the detail panel's effectPanel right before makeGoalEffect, so the
    /// new-skill text appears on the detail panel and not on the effect screen.
    /// </summary>
    public virtual void newSkillEffect()
    {
        eventControlScript.effectPanel = (Transform)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editNewAwakePlayerdetailPanel/adjustCenterPanel/effectPanel");
        eventControl.makeGoalEffect(newSkillTextPrefab, new Vector3((int)0, (int)0, (int)0));
    }

    /// <summary>
    /// Close button of the new-skill text. After one frame it destroys the button's parent, which
    /// removes the whole effect object and not just the button.
    /// </summary>
    public virtual IEnumerator onNewSkillEffectButton(GameObject button)
    {
        yield return (object)(null);
        Destroy(((Component)button.transform.parent).gameObject);
    }

    /// <summary>
    /// Next page. The index is incremented without a bound check here; the pager disables the right
    /// arrow's collider on the last page, so that arrow cannot be pressed there. The tab is applied
    /// again, the list is rebuilt for the new page with the current step, and the pager is
    /// refreshed.
    /// </summary>
    public virtual void onAwakePlayerListNextButton()
    {
        editControl.playerListPageCurrentIndex = (int)(editControl.playerListPageCurrentIndex + 1);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
    }

    /// <summary>
    /// Last page, computed as the ceiling of the target count divided by 12, and never below 1. For
    /// example, 25 players give 25/12 = 2 with remainder 1, so page 3; 24 players give page 2; 0
    /// players give page 1.
    /// </summary>
    public virtual void onAwakePlayerListEndButton()
    {
        int targetPlayerCount = (int)(int)awakeTargetPlayerCount();
        int tmpPageCnt = (int)0;
        if (targetPlayerCount <= (int)(12))
        {
            tmpPageCnt = (int)(1);
        }
        else
        {
            tmpPageCnt = (int)(int)(targetPlayerCount / (int)(12));
            if (targetPlayerCount % 12 != (int)(0))
                tmpPageCnt = (int)(tmpPageCnt + 1);
        }
        editControl.playerListPageCurrentIndex = (int)(tmpPageCnt);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace(  );
    }

    /// <summary>
    /// Previous page. There is no lower bound check here; on page 1 the pager disables the left
    /// arrow's collider.
    /// </summary>
    public virtual void onAwakePlayerListBackButton()
    {
        editControl.playerListPageCurrentIndex = (int)(editControl.playerListPageCurrentIndex - 1);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
    }

    /// <summary>
    /// First page: the index is set to 1 and the list and pager are rebuilt for it.
    /// </summary>
    public virtual void onAwakePlayerListHomeButton()
    {
        editControl.playerListPageCurrentIndex = (int)(1);
        Transform listPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
        Transform listTabButton = (Transform)((Component)((Component)UIControl.editPanel).transform.Find(RuntimeServices.op_Addition("editAwakePanel/editAwakePlayerListPanel/playerListCenterPrefab/listButtonPanel/", tabName))).transform;
        currentPlayerListPos = (string)((editControlScript)gameObject.GetComponent(typeof(editControlScript))).playerListButtonReplace(((Component)listTabButton).gameObject, listPanel, currentPlayerListPos);
        ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, currentPlayerListPos, ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus, sortType, editControl.playerListPageCurrentIndex);
        awakePlayerListPagerReplace();
    }

    /// <summary>
    /// Redraws the pager for the current page and filter. The page count is computed as in
    /// onAwakePlayerListEndButton. The centre label shows "start - stop/total", with stop cut down
    /// to the total on the last page. Each arrow then gets a sprite and a collider state chosen
    /// from four cases: a single page, the first of several, the last of several, or one in the
    /// middle.
    /// </summary>
    public virtual void awakePlayerListPagerReplace(  )
    {
        Transform pagerPanel = (Transform)((Component)((Component)UIControl.editPanel).transform.Find("editAwakePanel/editAwakePlayerNewListPanel/pagerPanelPrefab")).transform;
        Transform centerPanel = (Transform)((Component)((Component)pagerPanel).transform.Find("animPanel/centerPanel")).transform;
        Transform rightPanel = (Transform)((Component)((Component)pagerPanel).transform.Find("animPanel/rightArrowButtonPanel")).transform;
        Transform leftPanel = (Transform)((Component)((Component)pagerPanel).transform.Find("animPanel/leftArrowButtonPanel")).transform;
        Transform endPanel = (Transform)((Component)((Component)pagerPanel).transform.Find("animPanel/endButtonPanel")).transform;
        Transform homePanel = (Transform)((Component)((Component)pagerPanel).transform.Find("animPanel/homeButtonPanel")).transform;
        int targetPlayerCount = (int)(int)awakeTargetPlayerCount();
        int tmpPageCnt = (int)0;
        if (targetPlayerCount <= (int)(12))
        {
            tmpPageCnt = (int)(1);
        }
        else
        {
            tmpPageCnt = (int)(int)(targetPlayerCount / (int)(12));
            if (targetPlayerCount % 12 != (int)(0))
                tmpPageCnt = (int)(tmpPageCnt + 1);
        }
        // Example: page 3 with 25 players gives start 25 and stop 36. Since 36 exceeds 25, the
        // label reads "25 - 25/25". With 0 players, page 1 reads "1 - 0/0".
        int start = (int)(1 + ((editControl.playerListPageCurrentIndex - 1) * 12));
        int stop = (int)(editControl.playerListPageCurrentIndex * 12);
        if (stop > targetPlayerCount)
            ((UILabel)((Component)((Component)centerPanel).transform.Find("LeftLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(start.ToString(), " - "), targetPlayerCount.ToString()), "/"), targetPlayerCount.ToString());
        else
            ((UILabel)((Component)((Component)centerPanel).transform.Find("LeftLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(start.ToString(), " - "), stop.ToString()), "/"), targetPlayerCount.ToString());
        // A single page: all four buttons get their "_ef" sprites and lose their colliders, so
        // none of them can be pressed.
        if (editControl.playerListPageCurrentIndex == 1 && tmpPageCnt == 1)
        {
            ((UISprite)((Component)((Component)rightPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip_ef";
            ((BoxCollider)((Component)rightPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
            ((UISprite)((Component)((Component)leftPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back_ef";
            ((BoxCollider)((Component)leftPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
            ((UISprite)((Component)((Component)homePanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback_ef";
            ((BoxCollider)((Component)homePanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
            ((UISprite)((Component)((Component)endPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip_ef";
            ((BoxCollider)((Component)endPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
        }
        else
        {
            // First of several pages: next and last are active, while back and first keep "_ef"
            // sprites with their colliders off.
            if (editControl.playerListPageCurrentIndex == 1 && tmpPageCnt > 1)
            {
                ((UISprite)((Component)((Component)rightPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip";
                ((BoxCollider)((Component)rightPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                ((UISprite)((Component)((Component)leftPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back_ef";
                ((BoxCollider)((Component)leftPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
                ((UISprite)((Component)((Component)homePanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback_ef";
                ((BoxCollider)((Component)homePanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
                ((UISprite)((Component)((Component)endPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip";
                ((BoxCollider)((Component)endPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
            }
            else
            {
                // Last of several pages: back and first are active, while next and last are
                // disabled.
                if (editControl.playerListPageCurrentIndex > 1 && tmpPageCnt == editControl.playerListPageCurrentIndex)
                {
                    ((UISprite)((Component)((Component)rightPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip_ef";
                    ((BoxCollider)((Component)rightPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
                    ((UISprite)((Component)((Component)leftPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back";
                    ((BoxCollider)((Component)leftPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                    ((UISprite)((Component)((Component)homePanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback";
                    ((BoxCollider)((Component)homePanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                    ((UISprite)((Component)((Component)endPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip_ef";
                    ((BoxCollider)((Component)endPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)false;
                }
                else
                {
                    // Middle page: all four buttons are active. A page index of 0 or below matches
                    // none of the four cases and leaves the buttons as they were.
                    if (editControl.playerListPageCurrentIndex > 1 && tmpPageCnt > 1 && tmpPageCnt != editControl.playerListPageCurrentIndex)
                    {
                        ((UISprite)((Component)((Component)rightPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip";
                        ((BoxCollider)((Component)rightPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                        ((UISprite)((Component)((Component)leftPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back";
                        ((BoxCollider)((Component)leftPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                        ((UISprite)((Component)((Component)homePanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback";
                        ((BoxCollider)((Component)homePanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                        ((UISprite)((Component)((Component)endPanel).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip";
                        ((BoxCollider)((Component)endPanel).gameObject.GetComponent(typeof(BoxCollider))).enabled = (bool)true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts the players in dataControlScript.playerList that pass the current filter, and the
    /// pager takes its totals from this count. The position key selects by master position_id: "1"
    /// for FW, "2" or "3" for MF, "4" or "5" for DF, "6" for GK, and every player for ALL. Step 1
    /// then drops players whose awake_cnt has reached max_awake_cnt. Step 2 drops the base player
    /// and anyone whose rare_name differs from the base player's. Step 0 adds no further filter.
    /// </summary>
    public virtual int awakeTargetPlayerCount()
    {
        int result = (int)0, s = (int)0;
        for (s = 0; s < (int)dataControlScript.playerList.Count; s++)
        {
            Dictionary<string, System.Object> playerObj = (Dictionary<string, System.Object>)dataControlScript.playerList[s];
            Dictionary<string, System.Object> mPlayerObj = (Dictionary<string, System.Object>)playerObj["m_player"];
            bool flag = (bool)(bool)false;
            if (currentPlayerListPos == "ALL")
            {
                flag = (bool)(bool)true;
            }
            else
            {
                if (currentPlayerListPos == "FW")
                {
                    // Equality goes through the Boo runtime on the stored object, so position_id
                    // must match the string "1" for this test to pass.
                    if (RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "1"))
                    {
                        flag = (bool)(bool)true;
                    }
                }
                else
                {
                    if (currentPlayerListPos == "MF")
                    {
                        if (RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "2") || RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "3"))
                        {
                            flag = (bool)(bool)true;
                        }
                    }
                    else
                    {
                        if (currentPlayerListPos == "DF")
                        {
                            if (RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "4") || RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "5"))
                            {
                                flag = (bool)(bool)true;
                            }
                        }
                        else
                        {
                            if (currentPlayerListPos == "GK")
                            {
                                if (RuntimeServices.EqualityOperator(mPlayerObj["position_id"], "6"))
                                {
                                    flag = (bool)(bool)true;
                                }
                            }
                        }
                    }
                }
            }
            if (((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus == 1)
            {
                // Example: awake_cnt 3 with max_awake_cnt 3 excludes the player from the base
                // list, while awake_cnt 2 keeps it.
                if (UnityBuiltins.parseInt(playerObj["awake_cnt"].ToString()) >= UnityBuiltins.parseInt(mPlayerObj["max_awake_cnt"].ToString()))
                {
                    flag = (bool)(bool)false;
                }
            }
            else
            {
                if (((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).awakeWindowStatus == 2)
                {
                    // The base player cannot be its own partner, so its unique ID is excluded
                    // before the rarity comparison.
                    if (RuntimeServices.EqualityOperator(playerObj["player_unique_id"], ((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]))
                    {
                        flag = (bool)(bool)false;
                    }
                    else
                    {
                        // This lookup needs slot 0 to hold a key of DataControlBase.player while
                        // the step is 2; the partner-step entries keep slot 0 and clear only slot
                        // 1.
                        Dictionary<string, System.Object> playerObjSelected = (Dictionary<string, System.Object>)DataControlBase.player[((awakeControlScript)gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]];
                        Dictionary<string, System.Object> mPlayerObjSelected = (Dictionary<string, System.Object>)playerObjSelected["m_player"];
                        // Only partners whose master rare_name equals the base player's are
                        // counted.
                        if (!(RuntimeServices.EqualityOperator(mPlayerObj["rare_name"], mPlayerObjSelected["rare_name"])))
                        {
                            flag = (bool)(bool)false;
                        }
                    }
                }
            }
            if (flag)
                result = (int)(int)(result + 1);
        }
        return result;
    }
}
