/*
 * Coroutines for the replace-list (substitute) panel of the deck editor: opening and closing it,
 * swapping two selected players, saving the deck, and loading and checking deck data. They share
 * partial-class state: playerUniqueIDs, whose first 16 entries are the deck's player slots, plus
 * deckData, currentFormTab, selectedPlayer and subEditFlag. openReplaceList builds the panel and
 * its lists, and playerReplaceSwap edits playerUniqueIDs and sets subEditFlag. On close, a set
 * subEditFlag makes replaceListClose reload the IDs from DataControlBase.deck, so swaps that were
 * never saved are dropped. The save path sends the 16 IDs through dataControlScript.sendDeck and
 * moves on only if the server result is 1.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Chooses the popup that the button's transition will open. During a game on the main deck, it
    /// shows a confirmation check and sends nothing. Otherwise it shows the save popup and hands
    /// off to sendDeckData.
    /// </summary>
    public virtual IEnumerator replaceListSaveButton(GameObject button){
        leagueControlScript leagueControl  = (leagueControlScript)((Component)this).gameObject.GetComponent(typeof(leagueControlScript));
        if (leagueControl.checkDuringTheGame() && currentFormTab == dataControlScript.mainDeck)
        {
            transitionButtonScript transitionButton  = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
            transitionButton.openPopUp = ((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpReplaceListSaveCheck")).gameObject;
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            transitionButtonScript transitionButton  = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
            transitionButton.openPopUp = ((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpEditReplaceListSave")).gameObject;
            // This call is not awaited, so this coroutine ends at once. The popup set on the line
            // above is the one that doTransition inside sendDeckData opens, and only after a
            // successful send.
            StartCoroutine_Auto(sendDeckData(button));
        }
    }

    public virtual IEnumerator sendDeckData(GameObject button){
        // Copies exactly slots 0 to 15, so playerUniqueIDs must hold at least 16 entries.
        // int.Parse(Convert.ToString(i)) just yields i.
        string[] list = new string[16];
        for(int i = 0, last = (16 - 1); i <= last; i++)
        {
            list[int.Parse((System.Convert.ToString(i)))] = ((string)RuntimeServices.Coerce(playerUniqueIDs[int.Parse((System.Convert.ToString(i)))], typeof(string)));
        }
        // The deck's form_unique_id is sent together with the tab and the 16 IDs.
        string result = ((string)RuntimeServices.Coerce(deckData["form_unique_id"], typeof(string)));
        yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendDeck(currentFormTab, result, list));
        // dataControlScript.result is read only after sendDeck has finished. A result of 1 opens
        // the save popup, and -3 shows text 682 and then reloads the game. Any other value leaves
        // the screen unchanged.
        if (dataControlScript.result == (int)(1))
        {
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            if (dataControlScript.result == (int)(-3))
            {
                yield return StartCoroutine_Auto(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
                StartCoroutine_Auto(gameControl.gameReload(1));
            }
        }
    }

    public virtual IEnumerator replaceListBack(GameObject button){
        // Both steps act on the "back" child of the button, not on the button itself.
        // backToEditSetting runs only after both have been awaited.
        yield return StartCoroutine_Auto(((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        yield return StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        backToEditSetting();
    }

    public virtual IEnumerator replaceListClose(GameObject button){
        yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        // subEditFlag is true only after a swap that was allowed. In that case deckData and the
        // IDs are reloaded from the stored deck for the current tab. The comma split turns "a,b,c"
        // into three slots.
        if (subEditFlag)
        {
            deckData = ((Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.deck[((object)(currentFormTab)).ToString()], typeof(Dictionary<string, object>)));
            playerUniqueIDs = (UnityScript.Lang.Array)(System.Array)deckData[((object)("set_player_ids")).ToString()].ToString().Split(new char[] { char.Parse(",") });
        }
        // The flag is cleared before subPanelSwap and editSettingInit2, so the editor redraws from
        // the deck that was just restored.
        subEditFlag = false;
        subPanelSwap();
        editSettingInit2();
    }

    public virtual IEnumerator openReplaceList(GameObject button){
        // Awaited so the panel exists before the Find calls below, which look up paths under
        // editFormationPanel/editPlayerReplaceListPanel.
        yield return StartCoroutine_Auto(((loadControlScript)((Component)gameObject).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerReplaceListPanel", "editPlayerReplaceListPanel", ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel")).transform, "EDIT"));
        // Not awaited, so the transition setup runs alongside the rest of this method.
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setLeftListPanel(((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListLeftPanel/leftListPanel")).transform);
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setRightListPanel(((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/rightListPanel")).transform);
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setEditPlayerReplaceListLeftCamera((UIDraggableCamera)((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListLeftPanel/leftListPanel/Camera")).gameObject.GetComponent(typeof(UIDraggableCamera)));
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setEditPlayerReplaceListRightCamera((UIDraggableCamera)((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/rightListPanel/Camera")).gameObject.GetComponent(typeof(UIDraggableCamera)));
        // Slots 2 and 3 of playerDetailCard are pointed at this panel's two detail cards, which
        // playerCardInit later fills.
        playerDetailCard[2] = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editSettingTopSubPanel/editSettingPlayerDetailCardPrefab1")).gameObject;
        playerDetailCard[3] = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editSettingTopSubPanel/editSettingPlayerDetailCardPrefab2")).gameObject;
        // The list opens only when the player owns more than 16 players, that is, more than the
        // deck slots. With exactly 16, there is nobody to bring in, so message 743 is shown
        // instead.
        if (dataControlScript.playerCnt > 16)
        {
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            // The sub-change tutorial is shown once. The PlayerPrefs key is written before the
            // window opens, so it stays skipped even if the window is left early.
            if (!PlayerPrefs.HasKey("ttrEditSubChange"))
            {
                yield return StartCoroutine_Auto(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("tutorialSubChangePanel", "tutorialSubChangePanel", ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel")).transform, "TUTORIAL"));
                PlayerPrefs.SetInt("ttrEditSubChange", (int)(1));
                StartCoroutine_Auto(UIControl.tutrialWindowOn(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/tutorialSubChangePanel")).gameObject));
            }
            // A newly opened list starts with no pending swaps.
            subEditFlag = false;
            subPanelSwap();
            subChangeInfoReplace();
            GameObject sortLabelObject = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/sortLabel")).gameObject;
            // The sort label and makeReplaceListWindow both use sortTypeSub, so the label matches
            // the order in which the list is built.
            playerListSortTypeReplace(sortLabelObject.gameObject, sortTypeSub);
            playerCardInit();
            ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).makeReplaceListWindow(sortTypeSub);
        }
        else
        {
            StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("743")));
        }
        // Runs in both branches, whether or not the list opened.
        StartCoroutine_Auto(deleteComboLine());
    }

    /// <summary>
    /// Acts only when both slots are selected; otherwise it returns without doing anything.
    /// selectedPlayer[0] is the deck slot being replaced and selectedPlayer[1] is the incoming
    /// player.
    /// </summary>
    public virtual IEnumerator playerReplaceSwap(GameObject button){
        if (selectedPlayer[0] != null && selectedPlayer[1] != null)
        {
            Dictionary<string, object> playerInfo1 = ((Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.player[((object)(((labelReplaceScript)((Component)selectedPlayer[0].transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id)).ToString()], typeof(Dictionary<string, object>)));
            Dictionary<string, object> mPlayer1 = ((Dictionary<string, object>)RuntimeServices.Coerce(playerInfo1["m_player"], typeof(Dictionary<string, object>)));
            Dictionary<string, object> playerInfo2 = ((Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.player[((object)(((labelReplaceScript)((Component)selectedPlayer[1].transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id)).ToString()], typeof(Dictionary<string, object>)));
            Dictionary<string, object> mPlayer2 = ((Dictionary<string, object>)RuntimeServices.Coerce(playerInfo2["m_player"], typeof(Dictionary<string, object>)));
            // Blocks the swap if any of the 16 deck players has the incoming player's
            // player_base_id. The exception is when the outgoing player has that base id too.
            // Example: the deck holds base 7 in another slot and the incoming player is base 7; an
            // outgoing base 9 is blocked, while an outgoing base 7 is allowed.
            var isSameBaseId = false;
            for(int i = 0, last = (16 - 1); i <= last; i++)
            {
                string uniqueId = ((string)RuntimeServices.Coerce(playerUniqueIDs[int.Parse((System.Convert.ToString(i)))], typeof(string)));
                Dictionary<string, object> uniqueIdPlayerInfo = ((Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.player[uniqueId], typeof(Dictionary<string, object>)));
                Dictionary<string, object> mPlayer = ((Dictionary<string, object>)RuntimeServices.Coerce(uniqueIdPlayerInfo["m_player"], typeof(Dictionary<string, object>)));
                if (RuntimeServices.EqualityOperator(mPlayer["player_base_id"], mPlayer2["player_base_id"]) && !RuntimeServices.EqualityOperator(mPlayer1["player_base_id"], mPlayer2["player_base_id"]))
                {
                    isSameBaseId = true;
                    break;
                }
            }
            if (!isSameBaseId)
            {
                // The slot index comes from the selected object's name with its first character
                // dropped, so a name like X5 writes slot 5.
                playerUniqueIDs[UnityBuiltins.parseInt(((UnityEngine.Object)selectedPlayer[0]).name.Substring(1))] = ((object)(((labelReplaceScript)((Component)selectedPlayer[1].transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id));
                string uniqueId1;
                string uniqueId2;
                // Both IDs are read before either label is rewritten. This keeps
                // selectedPlayer[1]'s new text equal to the first object's original ID.
                uniqueId1 = ((labelReplaceScript)((Component)selectedPlayer[0].transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString();
                uniqueId2 = ((labelReplaceScript)((Component)selectedPlayer[1].transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString();
                widgetControl.setTextInChildren(uniqueId2, selectedPlayer[0]);
                playerReplaceListReplace(selectedPlayer[0].transform);
                widgetControl.setTextInChildren(uniqueId1, selectedPlayer[1]);
                playerReplaceListReplace(selectedPlayer[1].transform);
                playerCardInit();
                subChangeInfoReplace();
                // Marks an unsaved change. replaceListClose uses it to roll back, and the save
                // button persists it.
                subEditFlag = true;
            }
            else
            {
                // A duplicate base id opens the button's transition target instead of swapping.
                yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
        }
    }

    /// <summary>
    /// Loads the current tab's deck and splits its comma-separated player IDs into playerUniqueIDs.
    /// It fills currentFormUniqueIDs by deck_id - 1, so deck_id 1 goes to index 0. It then
    /// recomputes the cost and awaits checkDeck.
    /// </summary>
    public virtual IEnumerator deckDataInit(){
        deckData = ((Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.deck[((object)(currentFormTab)).ToString()], typeof(Dictionary<string, object>)));
        playerUniqueIDs = (UnityScript.Lang.Array)(System.Array)deckData[((object)("set_player_ids")).ToString()].ToString().Split(new char[] { char.Parse(",") });
        foreach (Dictionary<string, object> deckInfo in DataControlBase.deck.Values)
        {
            int deckId = UnityBuiltins.parseInt((deckInfo["deck_id"].ToString()));
            currentFormUniqueIDs[deckId - 1] = ((string)RuntimeServices.Coerce(deckInfo["form_unique_id"], typeof(string)));
        }
        getTotalCost();
        yield return StartCoroutine_Auto(checkDeck());
    }

    /// <summary>
    /// Flags the deck if any of the 16 IDs has no entry in DataControlBase.player. The "as" cast
    /// gives null for a missing or non-dictionary value.
    /// </summary>
    public virtual IEnumerator checkDeckPlayers(){
        bool didNotBuy = false;
        for(int i = 0, last = (16 - 1); i <= last; i++)
        {
            Dictionary<string, object> playerInfo = ((Dictionary<string, object>)(DataControlBase.player[((object)(((string)RuntimeServices.Coerce(playerUniqueIDs[int.Parse((System.Convert.ToString(i)))], typeof(string))))).ToString()] as Dictionary<string, object>));
            if (RuntimeServices.EqualityOperator(playerInfo, null))
            {
                didNotBuy = true;
            }
        }
        if (didNotBuy)
        {
            // Message 745 is shown first. Then the formation for the current tab is reloaded;
            // currentFormTab - 1 matches the deck_id - 1 indexing used in deckDataInit.
            yield return (StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("745"))));
            getFormationData(currentFormUniqueIDs[editControlScript.currentFormTab - 1]);
            // The generator is started but not awaited. getTotalCost therefore runs right after it
            // starts, not after it finishes.
            StartCoroutine_Auto(new AutoReplaceDeckGenerator(this).GetEnumerator());
            getTotalCost();
        }
        yield return null;
    }

    /// <summary>
    /// Unlike checkDeckPlayers, this awaits the auto-replace generator, so the cost and editor
    /// refresh reflect the finished deck. editFlag is then set to mark the edit.
    /// </summary>
    public virtual IEnumerator autoReplaceButton(GameObject button){
        yield return StartCoroutine_Auto(new AutoReplaceDeckGenerator(this).GetEnumerator());
        getTotalCost();
        editSettingReplace();
        editFlag = true;
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        // Runs only while the "ttrEdit" key is absent, and this method never sets it. If the
        // edit-setting tutorial panel exists, it is closed first, and then the save tutorial panel
        // is loaded and opened.
        if (!PlayerPrefs.HasKey("ttrEdit"))
        {
            Debug.Log("ttrEditAutoChange");
            if (((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditSettingPanel") != null)
            {
                yield return StartCoroutine_Auto(UIControl.tutorialWindowOff(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditSettingPanel")).gameObject));
            }
            yield return StartCoroutine_Auto(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialEditSavePanel", "dev_tutorialEditSavePanel", ((Component)UIControl.commonPanel).transform.Find("tutorialPanel"), "EDIT"));
            StartCoroutine_Auto(UIControl.tutorialWindowOn(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditSavePanel")).gameObject, (float)(1), (float)(0.88), System.Convert.ToSingle(0)));
        }
    }
}
