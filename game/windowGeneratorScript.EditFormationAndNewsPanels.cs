/*
 * Two coroutines build UI panels: an edit-formation screen and a news list. makeEditFormationPanel
 * picks a settings-panel variant from maintenance data and the current form tab, loads two panels
 * one after the other, then creates one window per formation whose strategy key matches the
 * pressed button, labels it with the decks that use it, and repositions the grid.
 * makeOtherInfoPanel sorts the shared news list in place, filters it by type, time window and
 * hidden ids, and creates list entries, optionally clicking each one to fold it. Both methods read
 * shared state in dataControlScript, editControlScript and UIControl.
 */
using UnityEngine;
using System.Collections;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang;
using System.Collections.Generic;

public partial class windowGeneratorScript : MonoBehaviour
{
    #region Methods

    /// <summary>
    /// Copies oldEditNewStrategy into oldStrategy, then overwrites oldEditNewStrategy with the
    /// strategy of the last listed formation whose compStrategyKey is 2.
    /// </summary>
    public IEnumerator makeEditFormationPanel(GameObject button)
    {
        string panelPath = "newEditSettingPanel";
        bool spokoFlag = false;

        // The alternate panel is used only when player_change_maintenance equals the string "0"
        // and player_change_target_decks is a non-empty value. object.Equals with "0" does not
        // match a boxed integer 0.
        if (dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && !(dataControlScript.maintenance_detail["player_change_maintenance"] == null) && object.Equals(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && !(dataControlScript.maintenance_detail["player_change_target_decks"] == null) && !object.Equals(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty)) {
            // Wrapping the list in commas makes IndexOf match whole ids only. For "3,12", tab 1
            // searches ",1," in ",3,12," and finds nothing, even though "1" appears inside "12".
            string targetList = "," + dataControlScript.maintenance_detail["player_change_target_decks"].ToString() + ",";
            if (targetList.IndexOf("," + editControlScript.currentFormTab.ToString() + ",") != -1) {
                panelPath = "new2EditSettingPanel";
                spokoFlag = true;
            }
        }
        // Each load is awaited before the next one starts. The settings panel and the Find paths
        // used later depend on editFormationNewPanel already existing under editFormationPanel.
        Coroutine coroutine0 = StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormationNewPanel", "editFormationNewPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDIT"));
        yield return coroutine0;
        Coroutine coroutine1 = StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(panelPath, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
        yield return coroutine1;

        // Runs only after the settings panel has been created, and passes on whether the alternate
        // variant was chosen.
        gameObject.GetComponent<editControlScript>().editSettingPanelCreateInit(spokoFlag);

        // Only the new-tab button runs SetTransitionAll before the content is built. The matching
        // doTransition call comes at the end of the method.
        if (button.name.ToString() == "formationTabNewButton") {
            Coroutine coroutine2 = StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
            yield return coroutine2;
        }

        Transform formWindow = gameObject.GetComponent<loadControlScript>().LoadTPrefab("formationChangeWindowPrefab");
        Transform formInfo = gameObject.GetComponent<loadControlScript>().LoadTPrefab("formationInfoPrefab");
        Transform normalPrefab = gameObject.GetComponent<loadControlScript>().LoadTPrefab("normalPrefab");
        Transform grid = gameObject.GetComponent<loadControlScript>().LoadTPrefab("formationGridPrefab");

        editFormationWindowPanel = UIControl.editPanel.transform.Find("editFormationPanel/editFormationNewPanel/editFormationWindowPanel").transform;
        Transform gridObj = this.checkAndMakeGrid(grid, editFormationWindowPanel, 138);

        // Resets the window's y position and clip-range y to fixed values each time, so an earlier
        // scroll offset does not carry over.
        var defLocalY1 = -49.5f;//default stayPosY
        var defLocalPos = editFormationWindowPanel.transform.localPosition;
        defLocalPos.y = defLocalY1;
        editFormationWindowPanel.transform.localPosition = defLocalPos;
        
        var defLocalY2 = -33.5f;//default stayPosY
        var defClpRange = editFormationWindowPanel.GetComponent<UIPanel>().clipRange;
        defClpRange.y = defLocalY2;
        editFormationWindowPanel.GetComponent<UIPanel>().clipRange = defClpRange;

        Transform backButton = editFormationWindowPanel.transform.parent.transform.Find("formationChangeTopPanel/editFormationNewBackButton").transform;
        // Only editPanelType 0 or 1 rewires where the back button leads and which message it
        // sends. Any other value leaves the button as loaded.
        if (editControlScript.editPanelType == 0) {
            backButton.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.editTopPanel.gameObject;
            backButton.gameObject.GetComponent<UIButtonMessage>().functionName = "editFormationTabReplace";
        }
        else if (editControlScript.editPanelType == 1) {
            backButton.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.userMatchTopPanel.gameObject;
            backButton.gameObject.GetComponent<UIButtonMessage>().functionName = "editFormationTabReplace2";
        }

        oldStrategy = oldEditNewStrategy;
        var i = 0;
        var animArr = new Array();
        // i counts only the formations that are shown, so windows receive consecutive indices with
        // the same delay.
        foreach (Dictionary<string, object> dataObj in dataControlScript.form.Values) {
            if (compStrategyKey(button.name, gameObject.GetComponent<editControlScript>().getFormData(dataObj["form_unique_id"] as string) as string) != 0) {
                Transform formWindow2 = (Instantiate(formWindow) as Transform);
                formWindow2.gameObject.GetComponent<rewriteFormationChangeScript>().rewrite(i,delay,gridObj,gameObject,gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editFormationPanel/editSettingPanel").gameObject);
                Transform formInfo2 = (Instantiate(formInfo) as Transform);
                formInfo2.GetComponent<rewriteFormationInfoScript>().rewrite(formWindow2,(editControlScript)gameObject.GetComponent(typeof(editControlScript)),dataObj,gameObject);
                Dictionary<string, object> formObj = dataObj;
                var flag = 0;
                var keyArr = new Array();
                // Scans every deck that uses this formation. A deck with main_flg "1" sets flag to
                // 1 and stops the scan, overriding any 2s added before it. Each other deck adds 2
                // and records its deck_id. For example, two non-main decks 2 and 5 give flag 4 and
                // keyArr [2,5].
                foreach (Dictionary<string, object> roomObj in DataControlBase.deck.Values) {
                    if (object.Equals(formObj["form_unique_id"], roomObj["form_unique_id"])) {
                        Dictionary<string, object> formTabObj = DataControlBase.deck[editControlScript.currentFormTab.ToString()] as Dictionary<string, object>;
                        if (object.Equals(roomObj["main_flg"], "1")) {
                            flag = 1;
                            break;
                        }
                        keyArr.Add(roomObj["deck_id"]);
                        flag += 2;
                    }
                }
                rewriteFormationChangeScript rfcs = (rewriteFormationChangeScript)formWindow2.gameObject.GetComponent(typeof(rewriteFormationChangeScript));
                // A flag of 0 means no deck uses the formation. In that case no state badge is
                // created and the name label shifts to x = -115.
                if (flag != 0) {
                    Transform normalPrefab2 = (Instantiate(normalPrefab) as Transform);
                    if (flag == 1) {
                        // For a main deck the window name always ends in 0 and the badge shows
                        // word "37".
                        rfcs.setName(formWindow2.gameObject,"formationChangeWindowPrefab" + 0);
                        rfcs.setName(formWindow2.transform.Find("animPanel/formationChanegeButton").gameObject,"Button" + formObj["form_unique_id"].ToString());
                        normalPrefab2.GetComponent<rewriteFormationStateScript>().rewrite(formInfo2,languageControlScript.getWord("37"));
                    }
                    else if (flag >= 2) {
                        // When several decks share the formation, only the first deck id in the
                        // deck dictionary's enumeration order names the window and fills the
                        // badge. Deck 3 gives "03" followed by word "1038".
                        rfcs.setName(formWindow2.gameObject,"formationChangeWindowPrefab" + keyArr[0]);
                        rfcs.setName(formWindow2.transform.Find("animPanel/formationChanegeButton").gameObject,"Button" + formObj["form_unique_id"].ToString());
                        normalPrefab2.GetComponent<rewriteFormationStateScript>().rewrite(formInfo2,"0" + keyArr[0] + languageControlScript.getWord("1038"));
                    }
                }
                else {
                    formInfo2.GetComponent<rewriteFormationInfoScript>().setPositionX(formInfo2.transform.Find("formationNameLabel").transform,-115);
                    rfcs.setName(formWindow2.transform.Find("animPanel/formationChanegeButton").gameObject,"Button" + formObj["form_unique_id"].ToString());
                }

                // Formations with key 2 are remembered as the latest strategy, and their window
                // animations are jumped to the last frame after the grid is repositioned.
                if (compStrategyKey(button.name,gameObject.GetComponent<editControlScript>().getFormData(dataObj["form_unique_id"] as string) as string) == 2) {
                    oldEditNewStrategy = gameObject.GetComponent<editControlScript>().getFormData(dataObj["form_unique_id"] as string) as string;

                    animArr.Add(formWindow2.transform.Find("animPanel").gameObject.GetComponent<windowAnimScript>());
                }

                i++;
            }
        }

        // For tab buttons other than the new-tab button, the parent's rewriteSpliteScript is
        // rewritten with the pressed button.
        if (button.name != "formationTabNewButton") {
            button.transform.parent.gameObject.GetComponent<rewriteSpliteScript>().rewrite(button);
        }
        
        // Repositions the grid after every window has been created and parented to it.
        gridObj.GetComponent<UIGrid>().Reposition();

        foreach (windowAnimScript item in animArr) {
            windowAnimScript animScript = item;
            animScript.moveToLastFlame();
        }
        if (button.name.ToString() == "formationTabNewButton") {
            Coroutine coroutine = StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            yield return coroutine;
        }
        yield break;
    }

    /// <summary>
    /// When fold is false, at most three entries are created. When fold is true, every entry that
    /// passes the filters is created and then clicked once.
    /// </summary>
    public IEnumerator makeOtherInfoPanel(Transform otherInfoPanel, UIDraggableCamera camera, bool fold)
    {
        Transform grid = gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherInfoGridPrefab");
        Transform listPrefab = gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherInfoListPrefab");
        
        Transform gridObj = this.checkAndMakeGridWithDragCamera(grid, otherInfoPanel, new Vector3(-286.5f,132,0), camera);

        var infoCnt = 0;
        var insCnt = 0;

        // sort news by start time desc
        dataControlScript.news.Sort((object arg0, object arg1) => newsDateDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));

        // hide_news_ids
        string hideNewsIdList = string.Empty;
        // With no hide_news_ids key the list becomes ",,", which matches no non-empty id.
        // Otherwise the comma wrapping gives whole-id matching, as in the edit panel.
        if (dataControlScript.maintenance_detail.ContainsKey("hide_news_ids")) {
            hideNewsIdList = dataControlScript.maintenance_detail["hide_news_ids"].ToString();
        }
        hideNewsIdList = "," + hideNewsIdList + ",";

        foreach (Dictionary<string,object>newsObj in dataControlScript.news) {
            // Entries of news_type "1" are skipped, but infoCnt still advances past them, so names
            // and text indices follow each item's position in the sorted list.
            if (newsObj["news_type"].ToString() != "1") {
                bool okFlag;
                // An all-zero start or end time means there is no window and the entry is always
                // shown. Otherwise timeCheck decides.
                if (newsObj["start_time"].ToString() != "0000-00-00 00:00:00" && newsObj["end_time"].ToString() != "0000-00-00 00:00:00") {
                    if (timeCheck(newsObj["start_time"].ToString(),newsObj["end_time"].ToString())) 
                        okFlag = true; 
                    else 
                        okFlag = false;
                } else 
                    okFlag = true;

                // A specialFlag of "1" shows hidden ids anyway.
                if (dataControlScript.specialFlag.ToString() != "1" && hideNewsIdList.IndexOf("," + newsObj["news_id"].ToString() + ",") != -1) 
                    okFlag = false;

                if (okFlag) {
                    Transform newsList2 = (Instantiate(listPrefab) as Transform);
                    // The name is a fixed prefix plus the list position, so infoCnt 12 gives
                    // "infoWindow00012".
                    newsList2.gameObject.name = "infoWindow000" + infoCnt;
                    newsList2.transform.parent = gridObj.transform;
                    UIDragCamera uiDragCam = newsList2.gameObject.GetComponent<UIDragCamera>();
                    uiDragCam.draggableCamera = camera;
                    newsList2.transform.localPosition = new Vector3(0,0,0);
                    newsList2.transform.localScale = new Vector3(1,1,1);
                    widgetControl.setTextInChildren(infoCnt.ToString(),newsList2.gameObject);
                    newsList2.Find("togglePanel/halpLabel").gameObject.GetComponent<addLinkToLabelScript>().setLink();
                    
                    // update title with new icon
                    if (newsObj["start_time"].ToString() != "0000-00-00 00:00:00") {
                        // The clock is offset by gameControlScript.timeShift seconds. The NEW tag
                        // shows for two days after the start, so a start at 10:00 on day 1 keeps
                        // it until just before 10:00 on day 3.
                        System.DateTime currentDateTime = System.DateTime.Now.AddSeconds(gameControlScript.timeShift);
                        System.DateTime startTimeDateTime = gameObject.GetComponent<gameControlScript>().getDateTime(newsObj["start_time"].ToString());
                        if (currentDateTime < startTimeDateTime.AddDays(2))
                            newsList2.Find("titleLabel").gameObject.GetComponent<UILabel>().text = "[ff0000][NEW][-]" + newsList2.Find("titleLabel").gameObject.GetComponent<UILabel>().text;
                    }

                    insCnt++;
                    // The break happens before infoCnt is incremented, but no later code reads it.
                    if (fold == false) {
                        if (insCnt >= 3) break;
                    }
                }
            }
            infoCnt ++;
        }

        // Waits one frame after creating the entries, before the fold clicks and the table layout
        // run.
        yield return null;

        if (fold == true) {
            // GetComponentInChildren<Transform>() returns gridObj's own transform, and iterating a
            // Transform visits its direct children, so each list entry is visited once.
            foreach (Transform nList in gridObj.gameObject.GetComponentInChildren<Transform>()) {
                // Sound is muted only for the simulated click and is then set back to volume 1.
                nList.gameObject.GetComponent<UIButtonSound>().volume = 0;
                nList.gameObject.SendMessage("OnClick");
                nList.gameObject.GetComponent<UIButtonSound>().volume = 1;
            }
        }
        // The table is laid out after the fold clicks, so that the new entry sizes are used.
        gridObj.gameObject.GetComponent<UITable>().Reposition();
        yield break;
    }
    #endregion
}
