/*
 * Runs the coach section of the edit screen: opening it, filling the coach grid and pager, showing
 * a coach's details, and sending list reload, change, unlock and set requests through
 * dataControlScript. Most handlers are coroutines that take the pressed button, set up its screen
 * change through transitionInfos and transitionButtonScript, await a request, and branch on the
 * static dataControlScript.result. Coach data is read by string key from static dataControlScript
 * fields such as coachList, coach and shopType. onManagerPageButton chooses between the list page
 * and the top page and sets managerTopPanel, which the later handlers need.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using System;
using Array = System.Array;
/// <summary>
/// Every collaborator is fetched with GetComponent on this same GameObject: UIControlScript,
/// dataControlScript, loadControlScript, windowGeneratorScript, widgetControlScript and
/// gameControlScript. All of them have to sit beside this component, because a missing one makes
/// the call right after the lookup fail.
/// </summary>
[Serializable]
public class managerControlScript : MonoBehaviour
{
    /// <summary>
    /// Instance flag used only by the top-page branch of onManagerPageButton. It is set after
    /// sendGetCoachList succeeds and cleared by onManagerBackTopButton, which also clears
    /// coachList, so it tracks whether this component has loaded the shared coach data.
    /// </summary>
    private bool managerDataReady = false;
    /// <summary>
    /// Cached editManagerPanel/editManagerTopPanel transform, assigned only inside
    /// onManagerPageButton. managerPageInit, managerPageReplace, the tab handlers and the set and
    /// change handlers all call Find on it, so they fail until the page has been opened once.
    /// </summary>
    private Transform managerTopPanel;
    /// <summary>
    /// Coach id taken from an objectInfoScript.intNum by onManagerInfoButton, onManagerInfoButton2
    /// and onManagerChangeButton. onManagerChangeOKButton reads it, so the confirm step relies on
    /// the change popup having been opened first. onSetManagerButton, onChangeNewCoach and
    /// onChangeNewCoachOKButton declare local strings with the same name, and those locals hide
    /// this field.
    /// </summary>
    private int selectedManagerID = -1;
    /// <summary>
    /// Cached in Awake. Several calls below still fetch UIControlScript again through GetComponent,
    /// and those calls reach the same component.
    /// </summary>
    private UIControlScript UIControl;
    /// <summary>
    /// Tab button passed back to onCostTabButton when returning from a detail, unlock, set or shop
    /// screen, so the grid gets rebuilt. onManagerListButton and onCostTabButton reassign it from
    /// shopType: 1 picks coachTabPanel/button, 0 picks formTabPanel/button, and any other value
    /// keeps the previous object.
    /// </summary>
    public GameObject keepLastButton;
    /// <summary>
    /// Static, so other scripts can read it without a reference to this component.
    /// onManagerInfoButton2 stores here the id of each coach whose detail page it opens.
    /// </summary>
    [NonSerialized]
    static public int keepSelectmanagerID = -1;
    virtual public void Awake()
    {
        // Cached once here so the handlers below can use UIControl directly instead of repeating
        // the lookup.
        UIControl = ((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript))));
    }
    /// <summary>
    /// Entry point from the page button. sendAdmin refreshes maintenance_detail first. A
    /// managerProcessMode equal to 1 selects the list page, which is guarded by edit_coach2. Every
    /// other case goes to the top page, which is guarded by edit_coach. When either guard equals 1,
    /// the loading panel is hidden and an info popup is shown instead of the page.
    /// </summary>
    virtual public IEnumerator onManagerPageButton(GameObject button)
    {
        // Becomes true only when sendAdmin succeeded and maintenance_detail holds
        // managerProcessMode equal to 1. The nested else branches only restate the false default.
        bool newManagerProccess = false;
        // The request is awaited so that dataControlScript.result and maintenance_detail are
        // current before the code below reads them.
        yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendAdmin(true));
        if ((dataControlScript.result == 1))
        {
            newManagerProccess = false;
            if (dataControlScript.maintenance_detail.ContainsKey("managerProcessMode"))
            {
                // Compares the stored object with the integer 1 through the Boo runtime's equality
                // operator rather than reference comparison.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["managerProcessMode"], 1))
                {
                    newManagerProccess = true;
                } else
                {
                    newManagerProccess = false;
                }
            } else
            {
                newManagerProccess = false;
            }
        } else
        {
            // A failed sendAdmin only hides the loading panel here. The method still continues to
            // the edit_coach check and the top-page path below, using whatever maintenance_detail
            // already held.
            NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        }
        if ((newManagerProccess == true))
        {
            // List-page guard: when edit_coach2 equals 1 the page is not built. The loading panel
            // is hidden and the info popup is awaited instead.
            if ((dataControlScript.maintenance_detail.ContainsKey("edit_coach2") && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["edit_coach2"], 1)))
            {
                NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
                yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("857")));
            } else
            {
                // This is the static flag on dataControlScript, not this class's managerDataReady
                // field. When it is already true, no request is made and result still holds the
                // sendAdmin outcome.
                if ((dataControlScript.managerDataReady == false))
                {
                    yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendGetAllCoachList());
                }
                // Continues when the fetch has just succeeded or the data was already present. A
                // failed fetch ends the method with nothing built.
                if (((dataControlScript.result == 1) || (dataControlScript.managerDataReady == true)))
                {
                    // Unpurchased formation data is fetched only while shopFormDataReady is false.
                    // When it is already loaded, only the loading panel is hidden here.
                    if ((dataControlScript.shopFormDataReady == false))
                    {
                        yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).getUnpurchasedForm());
                    } else
                    {
                        NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
                    }
                    // Same pattern as the coach list: a failed form fetch stops here, and
                    // otherwise the three panels are loaded.
                    if (((dataControlScript.result == 1) || (dataControlScript.shopFormDataReady == true)))
                    {
                        // Loads the top, list and form-info panels under editManagerPanel one
                        // after another. The Find calls below reach into all three, so each load
                        // is awaited before moving on.
                        yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editManagerNewTopPanel", "editManagerTopPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
                        yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editManagerListPanel", "editManagerListPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
                        yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editManagerInfo2Panel", "editManagerFormInfoPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
                        ((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerListPanel";
                        // The line above points the page button's first transition target at the
                        // list panel. SetTransitionAll is then started and runs alongside the rest
                        // of this method instead of being awaited.
                        StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
                        // Assigned before onManagerListButton is awaited below, because that
                        // handler reads managerTopPanel to find the tab buttons and the grid.
                        managerTopPanel = UIControl.editPanel.transform.Find("editManagerPanel/editManagerTopPanel").transform;
                        ((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).setManagerListPanel(UIControl.editPanel.transform.Find("editManagerPanel/editManagerListPanel/animPanel/listPanel").transform);
                        ((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).setManagerFormInfoPanel2(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/botWindowPanel/managerCenterCardPanel").transform);
                        // shopType 1 records that the coach screens were entered from this page.
                        // onManagerInfoButton2, onManagerListButton, onCostTabButton and
                        // onUnlockManagerOKButton branch on it, with 0 meaning the formation shop
                        // route.
                        dataControlScript.shopType = 1;
                        StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
                        // Builds the first grid by calling the tab handler with the page button
                        // itself. If that button has a UIButton, its collider is switched off
                        // during the rebuild and back on afterwards.
                        yield return StartCoroutine(onManagerListButton(button));
                        // The attention flag is cleared only after the list has been shown:
                        // latestCache("coach") runs, the flag is reset, and the menu badge is
                        // refreshed from the new state.
                        if ((dataControlScript.isManagerAttention == true))
                        {
                            ((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).latestCache("coach");
                            dataControlScript.isManagerAttention = false;
                            ((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).menuButtonBadgeOnOf();
                        }
                    }
                }
            }
        } else if ((dataControlScript.maintenance_detail.ContainsKey("edit_coach") && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["edit_coach"], 1)))
        {
            // Top-page guard: edit_coach equal to 1 blocks this page the same way edit_coach2
            // blocks the list page.
            NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("858")));
        } else
        {
            // This is the instance flag, separate from dataControlScript.managerDataReady. The
            // coach list is fetched on the first open of the old page on this component and
            // again after leaving has cleared it. Other opens reuse the data already loaded.
            if ((managerDataReady == false))
            {
                // Fetches the coach list. On failure nothing else happens and managerDataReady
                // stays false, so the next press retries the request.
                yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendGetCoachList());
                if ((dataControlScript.result == 1))
                {
                    // Order matters here. The top panel is loaded, the transition target is set
                    // and managerTopPanel is cached. managerPageInit then fills the page before
                    // doTransition shows it, and managerPageReplace runs last, after the
                    // transition.
                    yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editManagerTopPanel", "editManagerTopPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
                    ((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerTopPanel";
                    StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
                    managerTopPanel = UIControl.editPanel.transform.Find("editManagerPanel/editManagerTopPanel").transform;
                    managerDataReady = true;
                    StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
                    yield return StartCoroutine(managerPageInit());
                    yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
                    managerPageReplace();
                }
            } else
            {
                // Later opens skip the request and reuse coachList. They still reload the top
                // panel and repeat the same init, transition and replace steps as the first open.
                NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
                yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("editManagerTopPanel", "editManagerTopPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
                ((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerTopPanel";
                StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
                managerTopPanel = UIControl.editPanel.transform.Find("editManagerPanel/editManagerTopPanel").transform;
                StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
                yield return StartCoroutine(managerPageInit());
                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
                managerPageReplace();
            }
        }
    }
    /// <summary>
    /// Fills the top page from dataControlScript.coachList. It shows the one-time tutorial,
    /// rebuilds the card grid, and sizes the pager to the number of coaches other than the current
    /// one. It also sets the reload button from list_change_cnt. Because it reads managerTopPanel,
    /// it runs only after that field is set. It is called on open and after a successful reload or
    /// coach change.
    /// </summary>
    virtual public IEnumerator managerPageInit()
    {
        // The tutorial is tied to the ttrManager PlayerPrefs key. Writing the key straight after
        // loading the panel means later calls skip this block even if the window is closed at
        // once.
        if ((PlayerPrefs.HasKey("ttrManager") == false))
        {
            yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("tutorialManagerPanel", "tutorialManagerPanel", UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL"));
            PlayerPrefs.SetInt("ttrManager", 1);
            // tutrialWindowOn is started without being awaited. The label below is filled straight
            // after, with coach_change_count placed between two localized words.
            StartCoroutine(UIControl.tutrialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialManagerPanel").gameObject));
            ((UILabel)(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialManagerPanel/labePanel/ReplaceLabel").gameObject.GetComponent(typeof(UILabel)))).text = (languageControlScript.getWord("859") + dataControlScript.coach_change_count) + languageControlScript.getWord("860");
        }
        ((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeManagerList(managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel/grid").transform);
        // Counts the coaches other than the current one. The same value is the index of the next
        // pager dot to enable.
        int count = 0;
        pagerLightScript pagerLight = ((pagerLightScript)(managerTopPanel.transform.Find("botWindowPanel/pagerPanel").gameObject.GetComponent(typeof(pagerLightScript))));
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        IEnumerator coachListIterator = coachList.Values.GetEnumerator();
        // Walks the coach_list values. Each entry whose coach_id differs from
        // dataControlScript.coach's enables pager<count> and then increments count. Example: five
        // entries including the current coach enable pager0 to pager3 and leave count at 4.
        while (coachListIterator.MoveNext()) {
            object coachListValue = coachListIterator.Current;
            Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachListValue);
            if ((managerObj["coach_id"].ToString() != dataControlScript.coach["coach_id"].ToString()))
            {
                ((GameObject)(pagerLight.transform.Find(("pager" + count)).gameObject)).SetActive(true);
                count++;
            }
        }

        // Turns off the dots from pager<count> up to pager10. With count 4 the loop runs 7 times,
        // disabling pager4 to pager10. With count 11 or more the loop body does not run.
        for (int i = 0; (i < (11 - count)); ++i)
        {
            ((GameObject)(pagerLight.transform.Find(("pager" + (i + count))).gameObject)).SetActive(false);
        }
        Vector3 localPos;
        // Each hidden dot shifts the pager 15 units to the right. Count 4 gives (11 - 4) * 15 =
        // 105, and count 11 gives 0. The integer product is stored as a float.
        float pagerX = ((11 - count) * 15);
        localPos = pagerLight.transform.localPosition;
        localPos.x = pagerX;
        pagerLight.transform.localPosition = localPos;
        // centerPos and listSize are set before pegerLightReplace is called, so that call sees the
        // grid panel's current x position and a list width of 640.
        pagerLight.centerPos = managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel").transform.localPosition.x;
        pagerLight.listSize = 640;
        pagerLight.pegerLightReplace();
        // Waits one frame before the reload button is updated.
        yield return null;
        // With no reloads left (list_change_cnt at or below 0), the button's collider is switched
        // off and it is drawn with the grey sprite and a grey label. Otherwise it is clickable and
        // white, and shows the remaining count between two localized words.
        if ((UnityBuiltins.parseInt(dataControlScript.coachList["list_change_cnt"].ToString()) <= 0))
        {
            ((GameObject)(managerTopPanel.transform.Find("topPanel/listReloadButton").gameObject)).collider.enabled = false;
            ((UISprite)(managerTopPanel.transform.Find("topPanel/listReloadButton/Background").gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button_ef";
            ((UILabel)(managerTopPanel.transform.Find("topPanel/listReloadButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("861");
            ((UILabel)(managerTopPanel.transform.Find("topPanel/listReloadButton/Label").gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.4f, 0.4f, 0.4f, 1);
        } else
        {
            ((GameObject)(managerTopPanel.transform.Find("topPanel/listReloadButton").gameObject)).collider.enabled = true;
            ((UISprite)(managerTopPanel.transform.Find("topPanel/listReloadButton/Background").gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button";
            ((UILabel)(managerTopPanel.transform.Find("topPanel/listReloadButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = ((languageControlScript.getWord("862") + dataControlScript.coachList["list_change_cnt"].ToString()) + languageControlScript.getWord("863"));
            ((UILabel)(managerTopPanel.transform.Find("topPanel/listReloadButton/Label").gameObject.GetComponent(typeof(UILabel)))).color = new Color(1, 1, 1, 1);
        }
    }
    /// <summary>
    /// Runs the same tutorial step as the start of managerPageInit, with no grid, pager or button
    /// work, and yields one frame at the end.
    /// </summary>
    virtual public IEnumerator managerPageInit2()
    {
        if ((PlayerPrefs.HasKey("ttrManager") == false))
        {
            yield return StartCoroutine(((loadControlScript)(gameObject.GetComponent(typeof(loadControlScript)))).LoadAndCreateObjectParamDefault("tutorialManagerPanel", "tutorialManagerPanel", UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL"));
            PlayerPrefs.SetInt("ttrManager", 1);
            StartCoroutine(UIControl.tutrialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialManagerPanel").gameObject));
        }
        yield return null;
    }
    /// <summary>
    /// Refreshes the top card. It enables UICenterOnChild on the grid, fills topWindowPanel with
    /// the current coach via managerInfoReplaceOld, and stores that coach id as the panel's
    /// objectInfoScript.intNum. The id goes through parseInt, so coach_id is expected to be
    /// numeric.
    /// </summary>
    virtual public void managerPageReplace()
    {
        ((UICenterOnChild)(managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel/grid").gameObject.GetComponent(typeof(UICenterOnChild)))).enabled = true;
        // coach_id must also be a key of coach_list, because managerInfoReplaceOld indexes
        // coach_list with it.
        managerInfoReplaceOld(dataControlScript.coach["coach_id"].ToString(), managerTopPanel.Find("topWindowPanel").transform);
        ((objectInfoScript)(managerTopPanel.Find("topWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(dataControlScript.coach["coach_id"].ToString());
    }
    /// <summary>
    /// List-layout counterpart of managerPageReplace. It fills topWindowPanel with the current
    /// coach via managerInfoReplace. It also resets the bottom window to its empty state, with
    /// SelectPanel shown, managerInfoPanel hidden and intNum -1. onChangeNewCoach treats -1 as
    /// nothing chosen. The bottom intNum is written as -1 both before and after the other steps.
    /// </summary>
    virtual public void managerPageReplace2()
    {
        managerInfoReplace(dataControlScript.coach["coach_id"].ToString(), managerTopPanel.Find("topWindowPanel").transform);
        ((objectInfoScript)(managerTopPanel.Find("bottomWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = -1;
        ((GameObject)(managerTopPanel.Find("bottomWindowPanel/SelectPanel").gameObject)).SetActive(true);
        ((GameObject)(managerTopPanel.Find("bottomWindowPanel/managerInfoPanel").gameObject)).SetActive(false);
        ((objectInfoScript)(managerTopPanel.Find("topWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(dataControlScript.coach["coach_id"].ToString());
        ((objectInfoScript)(managerTopPanel.Find("bottomWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = -1;
    }
    /// <summary>
    /// Closes the tutorial panel opened by managerPageInit or managerPageInit2. The closing
    /// coroutine is started and not awaited.
    /// </summary>
    virtual public void closeTutrialManagerWindow()
    {
        StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialManagerPanel").gameObject));
    }
    /// <summary>
    /// Fills a detail panel for coachID from coachList: stand portrait, cost, series, name, and the
    /// very good and good form rows. coachID must be a key of coach_list, otherwise the indexer
    /// throws before any widget changes. The cost text carries an NGUI colour tag in front of
    /// "COST".
    /// </summary>
    virtual public void managerInfoReplace(string coachID, Transform panel)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplaceWithStand(managerObj["coach_id"].ToString(), panel.Find("windowPartsPanel/managerPanel/manager").gameObject);
        ((UILabel)(panel.Find("windowPartsPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        // Three cases: if the key is absent the series label keeps its old text, if the value is
        // null the label is cleared, and any other value is shown through ToString.
        if (managerObj.ContainsKey("series"))
        {
            if (!object.Equals(managerObj["series"], null))
            {
                ((UILabel)(panel.Find("windowPartsPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["series"].ToString();
            } else
            {
                ((UILabel)(panel.Find("windowPartsPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = string.Empty;
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/managerNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        // Form ids come as a comma-separated string. Only the first id's form_name is shown, and a
        // second id only appends one localized suffix. Example: "12,15" splits into ["12","15"],
        // so the label reads form 12's name plus the suffix. An empty string splits into [""], so
        // formArr[0] always exists. If the first id is missing from formList, the name label keeps
        // its old text while the description is still set.
        string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
        Dictionary<string, object> formObj;
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            // The cast to the aliased System.Array only reads the element count of the split
            // result.
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["very_good_form_desc"].ToString();
        // The good-form row uses the same rule, reusing formArr and formObj from the row above.
        formArr = managerObj["good_form_ids"].ToString().Split(char.Parse(","));
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["good_form_desc"].ToString();
    }
    /// <summary>
    /// Variant for the top page's card. The portrait is set via managerSpriteReplace, without the
    /// stand, under windowPartsPanel/manager, and there is no series label. The form rows follow
    /// the same first-id-plus-suffix rule as managerInfoReplace.
    /// </summary>
    virtual public void managerInfoReplaceOld(string coachID, Transform panel)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplace(managerObj["coach_id"].ToString(), panel.Find("windowPartsPanel/manager").gameObject);
        ((UILabel)(panel.Find("windowPartsPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        ((UILabel)(panel.Find("managerInfoPanel/managerNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
        Dictionary<string, object> formObj;
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["very_good_form_desc"].ToString();
        formArr = managerObj["good_form_ids"].ToString().Split(char.Parse(","));
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["good_form_desc"].ToString();
    }
    /// <summary>
    /// Variant for the list layout's bottomWindowPanel. Portrait, cost and series sit under
    /// managerInfoPanel/managerDisplay, while the name and form rows use the same paths and rules
    /// as managerInfoReplace.
    /// </summary>
    virtual public void managerInfoReplace2(string coachID, Transform panel)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplaceWithStand(managerObj["coach_id"].ToString(), panel.Find("managerInfoPanel/managerDisplay/managerPanel/manager").gameObject);
        ((UILabel)(panel.Find("managerInfoPanel/managerDisplay/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        if (managerObj.ContainsKey("series"))
        {
            if (!object.Equals(managerObj["series"], null))
            {
                ((UILabel)(panel.Find("managerInfoPanel/managerDisplay/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["series"].ToString();
            } else
            {
                ((UILabel)(panel.Find("managerInfoPanel/managerDisplay/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = string.Empty;
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/managerNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
        Dictionary<string, object> formObj;
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["very_good_form_desc"].ToString();
        formArr = managerObj["good_form_ids"].ToString().Split(char.Parse(","));
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["good_form_desc"].ToString();
    }
    /// <summary>
    /// Fills one card in the coach grid and returns the GameObject that should carry a badge, or
    /// null. The current coach's card gets the contract frame and a fixed name. Other cards get the
    /// new mark, the rookie mark or no mark, and a hidden contract frame. Cards whose release_flg
    /// is not "1" show the LockPanel.
    /// </summary>
    virtual public GameObject managerInfoReplace3(string coachID, Transform panel)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplaceWithStand(managerObj["coach_id"].ToString(), panel.Find("animPanel/manager").gameObject);
        ((UILabel)(panel.Find("animPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        ((UILabel)(panel.Find("animPanel/nameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        if (managerObj.ContainsKey("series"))
        {
            if (!object.Equals(managerObj["series"], null))
            {
                ((UILabel)(panel.Find("animPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["series"].ToString();
            } else
            {
                ((UILabel)(panel.Find("animPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = string.Empty;
            }
        }
        // Stays null for the current coach and for cards with neither mark.
        GameObject badgeTarget = null;
        if ((coachID != dataControlScript.coach["coach_id"].ToString()))
        {
            bool isMark = false;
            bool isRookie = false;
            // start_date is expected as "year-month-day hour:minute:second": it is split on the
            // space, then on '-' and ':'. A null start_date leaves isMark false. A value without a
            // space has no tmpArr[1] and fails here.
            if ((object.Equals(managerObj["start_date"], null) == false))
            {
                string str = managerObj["start_date"].ToString();
                string[] tmpArr = str.Split(char.Parse(" "));
                string[] ymdArr = tmpArr[0].Split(char.Parse("-"));
                string[] hmsArr = tmpArr[1].Split(char.Parse(":"));
                DateTime dt = new DateTime(UnityBuiltins.parseInt(ymdArr[0]), UnityBuiltins.parseInt(ymdArr[1]), UnityBuiltins.parseInt(ymdArr[2]), UnityBuiltins.parseInt(hmsArr[0]), UnityBuiltins.parseInt(hmsArr[1]), UnityBuiltins.parseInt(hmsArr[2]));
                // The mark lasts ten days: it shows while start + 10 days is at or after the
                // adjusted current time, including when the start lies in the future.
                DateTime dt2 = dt.AddDays(10);
                // timeShift is added to local time as seconds, so the ten-day window is measured
                // against the shifted clock.
                DateTime dt3 = DateTime.Now.AddSeconds(gameControlScript.timeShift);
                if ((dt2 >= dt3))
                {
                    isMark = true;
                }
            }
            // Rank 0 marks a rookie. The rookie mark takes priority below, so a rookie still
            // inside its ten-day window shows sprite2 rather than sprite.
            if ((UnityBuiltins.parseInt(managerObj["rank"].ToString()) == 0))
            {
                isRookie = true;
            }
            badgeTarget = null;
            // A new coach that is not a rookie shows sprite, a rookie shows sprite2, and a coach
            // with neither hides attentionPanel. In the first two branches only the child sprites
            // are toggled, and attentionPanel itself is returned.
            if (((isMark == true) && (isRookie == false)))
            {
                ((GameObject)(panel.transform.Find("animPanel/attentionPanel/sprite").gameObject)).SetActive(true);
                ((GameObject)(panel.transform.Find("animPanel/attentionPanel/sprite2").gameObject)).SetActive(false);
                badgeTarget = ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject));
            } else if ((isRookie == true))
            {
                ((GameObject)(panel.transform.Find("animPanel/attentionPanel/sprite").gameObject)).SetActive(false);
                ((GameObject)(panel.transform.Find("animPanel/attentionPanel/sprite2").gameObject)).SetActive(true);
                badgeTarget = ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject));
            } else
            {
                ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject)).SetActive(false);
            }
            ((GameObject)(panel.transform.Find("animPanel/contractFlamePanel").gameObject)).SetActive(false);
            ((GameObject)(panel.transform.Find("animPanel/Nameblack").gameObject)).SetActive(true);
        } else
        {
            ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject)).SetActive(false);
            ((GameObject)(panel.transform.Find("animPanel/contractFlamePanel").gameObject)).SetActive(true);
            // The current coach's card is renamed to the fixed 0000_00_00_00_00_00_ prefix
            // followed by its coach_id, replacing its earlier name. Other cards keep their names.
            panel.gameObject.name = ("0000_00_00_00_00_00_" + managerObj["coach_id"]);
            ((GameObject)(panel.transform.Find("animPanel/Nameblack").gameObject)).SetActive(false);
        }
        // The lock state compares release_flg's text with "1". The LockPanel's UIDragCamera is
        // given the card's own draggableCamera, so drags that start on the lock overlay still move
        // the same camera.
        if ((managerObj["release_flg"].ToString() != "1"))
        {
            ((GameObject)(panel.transform.Find("animPanel/LockPanel").gameObject)).SetActive(true);
            ((UIDragCamera)(panel.transform.Find("animPanel/LockPanel").gameObject.GetComponent(typeof(UIDragCamera)))).draggableCamera = ((UIDragCamera)(panel.gameObject.GetComponent(typeof(UIDragCamera)))).draggableCamera;
        } else
        {
            ((GameObject)(panel.transform.Find("animPanel/LockPanel").gameObject)).SetActive(false);
        }
        // Callers receive attentionPanel only when a mark sprite was chosen.
        return badgeTarget;
    }
    /// <summary>
    /// Card filler for the formation shop. It sets the same portrait, cost, name and series as
    /// managerInfoReplace3, with no attention badge. It adds a mark showing whether form_id is
    /// among this coach's very good or good forms. The current coach gets the contract frame, and
    /// Nameblack is shown in both branches.
    /// </summary>
    virtual public void managerInfoReplaceForFormShop(string coachID, Transform panel, string form_id)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplaceWithStand(managerObj["coach_id"].ToString(), panel.Find("animPanel/manager").gameObject);
        ((UILabel)(panel.Find("animPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        ((UILabel)(panel.Find("animPanel/nameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        if (managerObj.ContainsKey("series"))
        {
            if (!object.Equals(managerObj["series"], null))
            {
                ((UILabel)(panel.Find("animPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["series"].ToString();
            } else
            {
                ((UILabel)(panel.Find("animPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = string.Empty;
            }
        }
        // attentionPanel ends up hidden in both branches, because isMark is fixed to false.
        if ((coachID != dataControlScript.coach["coach_id"].ToString()))
        {
            bool isMark = false;
            ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject)).SetActive(isMark);
            ((GameObject)(panel.transform.Find("animPanel/contractFlamePanel").gameObject)).SetActive(false);
            ((GameObject)(panel.transform.Find("animPanel/Nameblack").gameObject)).SetActive(true);
        } else
        {
            ((GameObject)(panel.transform.Find("animPanel/attentionPanel").gameObject)).SetActive(false);
            ((GameObject)(panel.transform.Find("animPanel/contractFlamePanel").gameObject)).SetActive(true);
            ((GameObject)(panel.transform.Find("animPanel/Nameblack").gameObject)).SetActive(true);
        }
        if ((managerObj["release_flg"].ToString() != "1"))
        {
            ((GameObject)(panel.transform.Find("animPanel/LockPanel").gameObject)).SetActive(true);
        } else
        {
            ((GameObject)(panel.transform.Find("animPanel/LockPanel").gameObject)).SetActive(false);
        }
        // flg is -1 for no match, 1 when form_id is in very_good_form_ids, and 2 when it is in
        // good_form_ids. Very good is checked first and wins. Example: form_id "7" with very good
        // "3,7" and good "7" gives 1.
        int flg = -1;
        string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
        foreach (string _form_id in formArr)
        {
            if ((form_id == _form_id))
            {
                flg = 1;
                break;
            }
        }
        if ((flg == -1))
        {
            formArr = managerObj["good_form_ids"].ToString().Split(char.Parse(","));
            foreach (string _form_id in formArr)
            {
                if ((form_id == _form_id))
                {
                    flg = 2;
                    break;
                }
            }
        }
        // A match prefixes the card's current name with "0_" (very good) or "1_" (good) and sets
        // the mark sprite. No match leaves the name and sprite as they were. The prefix is added
        // to whatever name the card already has, so each call adds one more prefix.
        if ((flg == 1))
        {
            string tmpName = panel.gameObject.name;
            panel.gameObject.name = ("0_" + tmpName);
            ((UISprite)(panel.transform.Find("animPanel/goodMark/mark").gameObject.GetComponent(typeof(UISprite)))).spriteName = "formation_popup_mark_verygood";
        } else if ((flg == 2))
        {
            string tmpName = panel.gameObject.name;
            panel.gameObject.name = ("1_" + tmpName);
            ((UISprite)(panel.transform.Find("animPanel/goodMark/mark").gameObject.GetComponent(typeof(UISprite)))).spriteName = "formation_popup_mark_good";
        }
    }
    /// <summary>
    /// Fills the detail page's topWindowPanel. It sets the stand portrait, cost and series, then
    /// the LockPanel, which is hidden only when release_flg is "1". The name and form rows follow,
    /// as in managerInfoReplace. Called from onManagerInfoButton2.
    /// </summary>
    virtual public void managerInfoReplaceForDetail(string coachID, Transform panel)
    {
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> formList = ((Dictionary<string, object>)dataControlScript.coachList["form"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[coachID]);
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).managerSpriteReplaceWithStand(managerObj["coach_id"].ToString(), panel.Find("windowPartsPanel/managerPanel/manager").gameObject);
        ((UILabel)(panel.Find("windowPartsPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))).text = ("[a4e800]COST " + managerObj["cost_limit"].ToString());
        if (managerObj.ContainsKey("series"))
        {
            if (!object.Equals(managerObj["series"], null))
            {
                ((UILabel)(panel.Find("windowPartsPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["series"].ToString();
            } else
            {
                ((UILabel)(panel.Find("windowPartsPanel/seriesLabel").gameObject.GetComponent(typeof(UILabel)))).text = string.Empty;
            }
        }
        if ((managerObj["release_flg"].ToString() == "1"))
        {
            ((GameObject)(panel.Find("windowPartsPanel/LockPanel").gameObject)).SetActive(false);
        } else
        {
            ((GameObject)(panel.Find("windowPartsPanel/LockPanel").gameObject)).SetActive(true);
        }
        ((UILabel)(panel.Find("managerInfoPanel/managerNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["coach_name"].ToString();
        string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
        Dictionary<string, object> formObj;
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel1/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel1/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["very_good_form_desc"].ToString();
        formArr = managerObj["good_form_ids"].ToString().Split(char.Parse(","));
        if (formList.ContainsKey(formArr[0]))
        {
            formObj = ((Dictionary<string, object>)formList[formArr[0]]);
            ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formObj["form_name"].ToString();
            if ((((Array)(formArr)).Length >= 2))
            {
                ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = (((UILabel)(panel.Find("managerInfoPanel/formPanel2/formNameLabel").gameObject.GetComponent(typeof(UILabel)))).text + languageControlScript.getWord("864"));
            }
        }
        ((UILabel)(panel.Find("managerInfoPanel/formPanel2/formDescLabel").gameObject.GetComponent(typeof(UILabel)))).text = managerObj["good_form_desc"].ToString();
    }
    /// <summary>
    /// Opens the list reload popup. checkDate runs first and then the transition plays. The labels
    /// are filled after the popup is shown, with the remaining list_change_cnt and the user's
    /// scout_point from DataControlBase.user.
    /// </summary>
    virtual public IEnumerator onManagerListReloadButton(GameObject button)
    {
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        Transform popUp = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform;
        ((UILabel)(popUp.transform.Find("label1").gameObject.GetComponent(typeof(UILabel)))).text = ((languageControlScript.getWord("865") + dataControlScript.coachList["list_change_cnt"].ToString()) + languageControlScript.getWord("866"));
        ((UILabel)(popUp.transform.Find("label2").gameObject.GetComponent(typeof(UILabel)))).text = ((languageControlScript.getWord("14") + ((Dictionary<string, object>)DataControlBase.user)["scout_point"].ToString()) + " [ffffff]SP");
    }
    /// <summary>
    /// Confirms a list reload. The client first checks for at least 5 scout_point; with fewer, the
    /// same popup as result -3 is shown and nothing is sent. Result 1 rebuilds the page, -2 and -3
    /// show their own popups, and any other result shows nothing.
    /// </summary>
    virtual public IEnumerator onManagerListReloadOKButton(GameObject button)
    {
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        if ((UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["scout_point"].ToString()) >= 5))
        {
            yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendChangeCoachList());
            if ((dataControlScript.result == 1))
            {
                yield return StartCoroutine(managerPageInit());
                managerPageReplace();
                // SpringPanel is looked up each time and may be absent, hence the null check. When
                // it is present, its target x is set to 0 and it is re-enabled, so the grid panel
                // springs back to x 0 after the rebuild.
                if (((SpringPanel)(managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel").gameObject.GetComponent(typeof(SpringPanel)))) != null)
                {
                    ((SpringPanel)(managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel").gameObject.GetComponent(typeof(SpringPanel)))).target.x = 0;
                    ((SpringPanel)(managerTopPanel.Find("botWindowPanel/leagueCenterCardPanel").gameObject.GetComponent(typeof(SpringPanel)))).enabled = true;
                }
                // The popup transition plays only on success. None of the failure branches play
                // it.
                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
            } else if ((dataControlScript.result == -2))
            {
                StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("868")));
            } else if ((dataControlScript.result == -3))
            {
                StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("869")));
            }
        } else
        {
            StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("869")));
        }
    }
    /// <summary>
    /// Opens a coach's info popup from the top page. The id comes from the objectInfoScript two
    /// levels above the button. The popup camera stays hidden while the transition plays and
    /// makeManagerInfoList builds the content. The camera is then moved to y 16 and shown again
    /// after 0.34 seconds.
    /// </summary>
    virtual public IEnumerator onManagerInfoButton(GameObject button)
    {
        selectedManagerID = ((objectInfoScript)(button.transform.parent.parent.gameObject.GetComponent(typeof(objectInfoScript)))).intNum;
        Transform popUp = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform;
        ((GameObject)(popUp.transform.Find("infoListPanel/Camera").gameObject)).SetActive(false);
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        yield return StartCoroutine(((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeManagerInfoList(selectedManagerID));
        Vector3 localPos;
        float targetPos = 16;
        localPos = popUp.transform.Find("infoListPanel/Camera").transform.localPosition;
        localPos.y = targetPos;
        popUp.transform.Find("infoListPanel/Camera").transform.localPosition = localPos;
        yield return new WaitForSeconds(0.34f);
        ((GameObject)(popUp.transform.Find("infoListPanel/Camera").gameObject)).SetActive(true);
    }
    /// <summary>
    /// Opens the detail page from a grid card. SetTransitionAll and activeWindow are awaited first,
    /// then managerInfoReplaceForDetail fills the page and makeManagerInfoList2 is started. The
    /// centre buttons, title, back route and unlock-OK route are then set according to shopType.
    /// One frame passes before the transition plays.
    /// </summary>
    virtual public IEnumerator onManagerInfoButton2(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        // openUI[0] is read only after SetTransitionAll has finished.
        Transform repcaceTarget = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].transform;
        // Here the id sits on the button itself, unlike onManagerInfoButton where it comes from
        // the grandparent.
        selectedManagerID = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum;
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        managerInfoReplaceForDetail(selectedManagerID.ToString(), repcaceTarget.transform.Find("topWindowPanel").transform);
        keepSelectmanagerID = selectedManagerID;
        // makeManagerInfoList2 is started without being awaited, and the centre panel setup below
        // runs while it works.
        StartCoroutine(((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeManagerInfoList2(selectedManagerID));
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[selectedManagerID.ToString()]);
        // The detail page's back button is rewired on each open. From the manager page (shopType
        // 1) it goes to the list panel and menu bar through onManagerBackTopButton2, and the
        // unlock popup's OK button gets no target. From the shop (0) both go back to the three
        // shop panels, and back calls onFormShopDetailBackTopButton.
        GameObject setTarget = ((GameObject)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].transform.Find("topPanel/editManagerTopBackButton").gameObject));
        // From the manager page the current coach shows managerContractDuring. release_flg "0"
        // shows the unlock button with need_fc and the coach id. "1" leads to the change_cnt test
        // below. object.Equals matches only a string value, so a release_flg of another type
        // leaves the centre buttons as they were.
        if ((dataControlScript.shopType == 1))
        {
            if ((dataControlScript.coach["coach_id"].ToString() == selectedManagerID.ToString()))
            {
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(true);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
            } else if (object.Equals(managerObj["release_flg"], "0"))
            {
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(true);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
                ((objectInfoScript)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = selectedManagerID;
                ((UILabel)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = ("[ffd200]" + managerObj["need_fc"].ToString()) + languageControlScript.getWord("870");
            } else if (object.Equals(managerObj["release_flg"], "1"))
            {
                // When change_cnt is above 0, managerSetButton is shown and given the coach id. At
                // 0 or below, managerArleadyChanged is shown instead.
                if ((UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) > 0))
                {
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(true);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
                    ((objectInfoScript)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = selectedManagerID;
                } else
                {
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(true);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                }
            }
            ((UILabel)(repcaceTarget.transform.Find("topPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("328");
            ((transitionButtonScript)(setTarget.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI = new GameObject[2];
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI = new string[2];
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerListPanel";
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI[1] = "mainPanel/menuBottomPanel";
            ((UIButtonMessage)(setTarget.gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onManagerBackTopButton2";
            ((transitionButtonScript)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionButtonScript)))).openUI = new GameObject[0];
            ((transitionInfos)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI = new string[0];
        } else if ((dataControlScript.shopType == 0))
        {
            // From the shop route, release_flg is checked before the current-coach test. A locked
            // coach gets the unlock button. An unlocked coach shows managerContractDuring if it is
            // the current one and manageUnlockedChanged otherwise. managerSetButton stays hidden
            // on this route.
            if (object.Equals(managerObj["release_flg"], "0"))
            {
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(true);
                ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
                ((objectInfoScript)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = selectedManagerID;
                ((UILabel)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = ("[ffd200]" + managerObj["need_fc"].ToString()) + languageControlScript.getWord("870");
            } else if (object.Equals(managerObj["release_flg"], "1"))
            {
                if ((dataControlScript.coach["coach_id"].ToString() == selectedManagerID.ToString()))
                {
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(true);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(false);
                } else
                {
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerContractDuring").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerArleadyChanged").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerSetButton").gameObject)).SetActive(false);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/manageUnlockedChanged").gameObject)).SetActive(true);
                    ((GameObject)(repcaceTarget.transform.Find("centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                }
            }
            ((UILabel)(repcaceTarget.transform.Find("topPanel/titleLabel").gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("871");
            ((transitionButtonScript)(setTarget.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI = new GameObject[3];
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI = new string[3];
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editFormationShopPanel/formShopDetailWindow";
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI[1] = "mainPanel/menuBottomPanel";
            ((transitionInfos)(setTarget.gameObject.GetComponent(typeof(transitionInfos)))).openUI[2] = "mainPanel/editPanel/editFormationShopPanel/formationShopHeadderOriginPanel";
            ((UIButtonMessage)(setTarget.gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onFormShopDetailBackTopButton";
            ((transitionButtonScript)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionButtonScript)))).openUI = new GameObject[3];
            ((transitionInfos)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI = new string[3];
            ((transitionInfos)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editFormationShopPanel/formShopDetailWindow";
            ((transitionInfos)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI[1] = "mainPanel/menuBottomPanel";
            ((transitionInfos)(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpManagerUnlock/okButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI[2] = "mainPanel/editPanel/editFormationShopPanel/formationShopHeadderOriginPanel";
        }
        // One frame passes after the widget changes before the detail transition plays.
        yield return null;
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Back from the info list. The target windows are activated, the grid is rebuilt through
    /// onCostTabButton with keepLastButton without waiting, and then the transition plays.
    /// </summary>
    virtual public IEnumerator onManagerInfoBackButton(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        StartCoroutine(onCostTabButton(keepLastButton));
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Opens the change popup from the top page. checkDate runs first, and the id is stored in
    /// selectedManagerID for onManagerChangeOKButton. The labels are filled after the popup
    /// transition.
    /// </summary>
    virtual public IEnumerator onManagerChangeButton(GameObject button)
    {
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        selectedManagerID = ((objectInfoScript)(button.transform.parent.parent.gameObject.GetComponent(typeof(objectInfoScript)))).intNum;
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[selectedManagerID.ToString()]);
        Transform popUp = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform;
        // need_fc at or below 0 picks the text without a price. Otherwise need_fc is placed
        // between two localized words. label2 shows the user's fb_point, and label3 shows the cost
        // change as "COST old  →  COST new".
        if ((UnityBuiltins.parseInt(managerObj["need_fc"].ToString()) <= 0))
        {
            ((UILabel)(popUp.transform.Find("label1").gameObject.GetComponent(typeof(UILabel)))).text = (("「" + managerObj["coach_name"].ToString()) + languageControlScript.getWord("872"));
        } else
        {
            ((UILabel)(popUp.transform.Find("label1").gameObject.GetComponent(typeof(UILabel)))).text = (((("「" + managerObj["coach_name"].ToString()) + languageControlScript.getWord("873")) + managerObj["need_fc"].ToString()) + languageControlScript.getWord("874"));
        }
        ((UILabel)(popUp.transform.Find("label2").gameObject.GetComponent(typeof(UILabel)))).text = ((languageControlScript.getWord("14") + ((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) + " [ffffff]FC");
        ((UILabel)(popUp.transform.Find("label3").gameObject.GetComponent(typeof(UILabel)))).text = (("[ffffff]COST " + dataControlScript.coach["cost_limit"].ToString()) + "  →  COST " + managerObj["cost_limit"].ToString());
    }
    /// <summary>
    /// Confirms the change using selectedManagerID from onManagerChangeButton. The fb_point check
    /// against need_fc runs before any request; with too little, the -3 popup text is shown and
    /// nothing is sent.
    /// </summary>
    virtual public IEnumerator onManagerChangeOKButton(GameObject button)
    {
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[selectedManagerID.ToString()]);
        if ((UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) >= UnityBuiltins.parseInt(managerObj["need_fc"].ToString())))
        {
            // On success the page is refreshed, the popup closes and an info popup is awaited
            // before the page is left.
            yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendChangeCoach(selectedManagerID));
            if ((dataControlScript.result == 1))
            {
                yield return StartCoroutine(managerPageInit());
                managerPageReplace();
                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
                yield return StartCoroutine(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("875")));
                // Leaves the page by driving the top back button. Its transition is started, its
                // UIButtonSound is muted, and SendMessage calls the OnClick methods on that
                // object's components. The volume is then set back to 1, whatever it was before.
                StartCoroutine(((transitionButtonScript)(managerTopPanel.transform.Find("topPanel/editManagerTopBackButton").gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
                ((UIButtonSound)(managerTopPanel.transform.Find("topPanel/editManagerTopBackButton").gameObject.GetComponent(typeof(UIButtonSound)))).volume = 0;
                managerTopPanel.transform.Find("topPanel/editManagerTopBackButton").gameObject.SendMessage("OnClick");
                ((UIButtonSound)(managerTopPanel.transform.Find("topPanel/editManagerTopBackButton").gameObject.GetComponent(typeof(UIButtonSound)))).volume = 1;
            } else if ((dataControlScript.result == -2))
            {
                // Result -2 shows its popup and starts gameReload(1) at once, without waiting for
                // the popup.
                StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("876")));
                StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).gameReload(1));
            } else if ((dataControlScript.result == -3))
            {
                StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("877")));
            }
        } else
        {
            StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("877")));
        }
    }
    /// <summary>
    /// Plain back handler. SendMessage calls editFormationTabReplace and then statusWindowInit on
    /// this GameObject's components. Unlike onManagerBackTopButton, it keeps coachList and
    /// managerDataReady.
    /// </summary>
    virtual public void onManagerBackButton()
    {
        SendMessage("editFormationTabReplace");
        SendMessage("statusWindowInit");
    }
    /// <summary>
    /// Rebuilds the coach grid for a tab press. The button's collider is off during the rebuild, so
    /// repeated taps cannot start another rebuild, and it is switched back on at the end. checkDate
    /// is awaited before makeManagerList runs. SetTransitionAll is started before the rebuild,
    /// after it, and once per grid child after a frame, each time on the button's own
    /// transitionInfos.
    /// </summary>
    virtual public IEnumerator onManagerListButton(GameObject button)
    {
        StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        // Buttons without a UIButton skip the collider toggling, and the rest of the method still
        // runs.
        UIButton btnTmp = ((UIButton)(button.gameObject.GetComponent(typeof(UIButton))));
        if ((btnTmp != null))
        {
            btnTmp.collider.enabled = false;
        }
        // Set before the rebuild, so a later return through keepLastButton uses the tab that
        // matches shopType.
        if ((dataControlScript.shopType == 1))
        {
            keepLastButton = managerTopPanel.transform.Find("topPanel/coachTabPanel/button").gameObject;
        } else if ((dataControlScript.shopType == 0))
        {
            keepLastButton = managerTopPanel.transform.Find("topPanel/formTabPanel/button").gameObject;
        }
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).tabButtonManagerTransition(managerTopPanel.transform.Find("topPanel/tabPanel/button").gameObject, button);
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        ((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeManagerList(managerTopPanel.transform.Find("botWindowPanel/leagueCenterCardPanel/grid").transform);
        Transform repcaceTarget = managerTopPanel.transform.Find("botWindowPanel/leagueCenterCardPanel/grid").transform;
        StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        yield return null;
        // The loop only counts children: each pass starts SetTransitionAll on the pressed button,
        // not on the child panel.
        foreach (Transform panel in repcaceTarget)
        {
            StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        }
        if ((btnTmp != null))
        {
            btnTmp.collider.enabled = true;
        }
    }
    /// <summary>
    /// Same rebuild as onManagerListButton, but using coachTabPanel/button as the tab reference and
    /// without SetTransitionAll. Returning screens call it with keepLastButton, so that field must
    /// hold a GameObject, because a null button fails at the first GetComponent.
    /// </summary>
    virtual public IEnumerator onCostTabButton(GameObject button)
    {
        UIButton btnTmp = ((UIButton)(button.gameObject.GetComponent(typeof(UIButton))));
        if ((btnTmp != null))
        {
            btnTmp.collider.enabled = false;
        }
        if ((dataControlScript.shopType == 1))
        {
            keepLastButton = managerTopPanel.transform.Find("topPanel/coachTabPanel/button").gameObject;
        } else if ((dataControlScript.shopType == 0))
        {
            keepLastButton = managerTopPanel.transform.Find("topPanel/formTabPanel/button").gameObject;
        }
        ((widgetControlScript)(gameObject.GetComponent(typeof(widgetControlScript)))).tabButtonManagerTransition(managerTopPanel.transform.Find("topPanel/coachTabPanel/button").gameObject, button);
        yield return StartCoroutine(((gameControlScript)(gameObject.GetComponent(typeof(gameControlScript)))).checkDate(true));
        ((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeManagerList(managerTopPanel.transform.Find("botWindowPanel/leagueCenterCardPanel/grid").transform);
        yield return null;
        if ((btnTmp != null))
        {
            btnTmp.collider.enabled = true;
        }
    }
    /// <summary>
    /// Opens the unlock popup from the detail page's unlock button. It fills in the price, the
    /// user's fb_point and the cost line. It copies the coach id to the popup okButton's
    /// objectInfoScript, where onUnlockManagerOKButton reads it.
    /// </summary>
    virtual public IEnumerator onUnlockManagerButton(GameObject button)
    {
        StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        GameObject target = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp;
        string managerID = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[managerID]);
        ((UILabel)(target.transform.Find("label1").gameObject.GetComponent(typeof(UILabel)))).text = (((("「" + managerObj["coach_name"].ToString()) + languageControlScript.getWord("880")) + managerObj["need_fc"].ToString()) + languageControlScript.getWord("881"));
        ((UILabel)(target.transform.Find("label2").gameObject.GetComponent(typeof(UILabel)))).text = ((languageControlScript.getWord("759") + ((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) + "FC");
        ((UILabel)(target.transform.Find("label3").gameObject.GetComponent(typeof(UILabel)))).text = (("[F2A200]" + managerObj["need_fc"].ToString()) + languageControlScript.getWord("760"));
        ((objectInfoScript)(target.transform.Find("okButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(managerID);
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Confirms an unlock. The fb_point check against need_fc comes first; with too little, an info
    /// popup is awaited and then the popup closes. Result 1 updates the detail page's centre
    /// buttons and lock, -8 just closes the popup, and any other result leaves it open.
    /// </summary>
    virtual public IEnumerator onUnlockManagerOKButton(GameObject button)
    {
        string managerID = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
        Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
        Dictionary<string, object> managerObj = ((Dictionary<string, object>)coachList[managerID]);
        int userFC = UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString());
        int needFC = UnityBuiltins.parseInt(managerObj["need_fc"].ToString());
        if ((userFC >= needFC))
        {
            yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendUnlockManager(managerID));
            if ((dataControlScript.result == 1))
            {
                // From the manager page, an unlocked coach can be set at once while change_cnt is
                // above 0, and the set button gets the id. Otherwise managerArleadyChanged is
                // shown. From the shop route, manageUnlockedChanged is shown instead. The lock
                // overlay is hidden in every success branch.
                if ((dataControlScript.shopType == 1))
                {
                    if ((UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) > 0))
                    {
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerSetButton").gameObject)).SetActive(true);
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/topWindowPanel/windowPartsPanel/LockPanel").gameObject)).SetActive(false);
                        ((objectInfoScript)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerSetButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(managerID);
                    } else
                    {
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/topWindowPanel/windowPartsPanel/LockPanel").gameObject)).SetActive(false);
                        ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerArleadyChanged").gameObject)).SetActive(true);
                    }
                } else
                {
                    ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/managerUnlockButton").gameObject)).SetActive(false);
                    ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/topWindowPanel/windowPartsPanel/LockPanel").gameObject)).SetActive(false);
                    ((GameObject)(UIControl.editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/centerPanel/manageUnlockedChanged").gameObject)).SetActive(true);
                }
                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
            }
            if ((dataControlScript.result == -8))
            {
                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
            }
        } else
        {
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("184")));
            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
    }
    /// <summary>
    /// Picks a coach in the list layout, and the local selectedManagerID hides the field.
    /// managerPageReplace2 first resets the bottom window to its empty state. The lines after it
    /// then show managerInfoPanel, store the id as the bottom intNum and fill it via
    /// managerInfoReplace2. The reset must come first, or it would undo the selection.
    /// </summary>
    virtual public IEnumerator onSetManagerButton(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        string selectedManagerID = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        managerPageReplace2();
        ((GameObject)(managerTopPanel.transform.Find("bottomWindowPanel/SelectPanel").gameObject)).SetActive(false);
        ((GameObject)(managerTopPanel.transform.Find("bottomWindowPanel/managerInfoPanel").gameObject)).SetActive(true);
        ((objectInfoScript)(managerTopPanel.transform.Find("bottomWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(selectedManagerID);
        managerInfoReplace2(selectedManagerID.ToString(), managerTopPanel.transform.Find("bottomWindowPanel").transform);
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Opens the confirm popup only when the bottom window holds a chosen id. With intNum -1, as
    /// set by managerPageReplace2, nothing happens. The id is copied to the popup's okButton, and
    /// the labels show the new coach's cost and the current one.
    /// </summary>
    virtual public IEnumerator onChangeNewCoach(GameObject button)
    {
        if ((((objectInfoScript)(managerTopPanel.transform.Find("bottomWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum != -1))
        {
            string selectedManagerID = ((objectInfoScript)(managerTopPanel.transform.Find("bottomWindowPanel").gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
            yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
            Transform target = ((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform;
            ((objectInfoScript)(target.transform.Find("okButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = UnityBuiltins.parseInt(selectedManagerID);
            Dictionary<string, object> coachList = ((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
            Dictionary<string, object> coachObj = ((Dictionary<string, object>)coachList[selectedManagerID]);
            ((UILabel)(target.transform.Find("label1").gameObject.GetComponent(typeof(UILabel)))).text = ((("「" + coachObj["coach_name"].ToString()) + languageControlScript.getWord("882")));
            ((UILabel)(target.transform.Find("label2").gameObject.GetComponent(typeof(UILabel)))).text = ("→  COST [F2A200]" + coachObj["cost_limit"].ToString());
            ((UILabel)(target.transform.Find("label3").gameObject.GetComponent(typeof(UILabel)))).text = (" COST[F2A200]" + dataControlScript.coach["cost_limit"].ToString());
            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
    }
    /// <summary>
    /// Sends the id stored on the okButton. Only result 1 plays the transition and rebuilds the
    /// grid with keepLastButton; other results leave the popup as it is.
    /// </summary>
    virtual public IEnumerator onChangeNewCoachOKButton(GameObject button)
    {
        string selectedManagerID = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
        yield return StartCoroutine(((dataControlScript)(gameObject.GetComponent(typeof(dataControlScript)))).sendChangeNewCoach(selectedManagerID));
        if ((dataControlScript.result == 1))
        {
            yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
            StartCoroutine(onCostTabButton(keepLastButton));
            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
    }
    /// <summary>
    /// Opens the formation shop for the form id stored on the button. After the shop window is
    /// built and SetTransitionAll has run, openUI[1]'s formationShopBackButton is rewired to go
    /// back to editManagerFormInfoPanel through onBackToManagerInfoFromShop. openUI[1] must
    /// therefore be the shop panel that holds that button.
    /// </summary>
    virtual public IEnumerator onToFormShopButton(GameObject button)
    {
        string form_id = ((objectInfoScript)(button.gameObject.GetComponent(typeof(objectInfoScript)))).intNum.ToString();
        yield return StartCoroutine(((windowGeneratorScript)(gameObject.GetComponent(typeof(windowGeneratorScript)))).makeFormShopWindow(form_id));
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        ((transitionInfos)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[1].transform.Find("formationShopBackButton").gameObject.GetComponent(typeof(transitionInfos)))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerFormInfoPanel";
        ((UIButtonMessage)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[1].transform.Find("formationShopBackButton").gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onBackToManagerInfoFromShop";
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Leaves the whole coach section. Tabs and status are refreshed, coachList and shop_form are
    /// cleared, and the instance managerDataReady is reset, so the next top-page open fetches
    /// again. The static dataControlScript.managerDataReady and shopFormDataReady are not changed
    /// here.
    /// </summary>
    virtual public IEnumerator onManagerBackTopButton(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        SendMessage("editFormationTabReplace");
        SendMessage("statusWindowInit");
        dataControlScript.coachList.Clear();
        dataControlScript.shop_form.Clear();
        managerDataReady = false;
        ((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).editTopBadgeOnOff();
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Back from the detail page to the list. The grid is rebuilt through keepLastButton without
    /// waiting, the top badge, tabs and status are refreshed, and then the transition plays. Unlike
    /// onManagerBackTopButton, loaded data is kept.
    /// </summary>
    virtual public IEnumerator onManagerBackTopButton2(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        StartCoroutine(onCostTabButton(keepLastButton));
        ((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).editTopBadgeOnOff();
        SendMessage("editFormationTabReplace");
        SendMessage("statusWindowInit");
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Same steps as onManagerBackTopButton2 minus the badge refresh. Reached from the shop back
    /// button that onToFormShopButton rewires.
    /// </summary>
    virtual public IEnumerator onBackToManagerInfoFromShop(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());
        StartCoroutine(onCostTabButton(keepLastButton));
        SendMessage("editFormationTabReplace");
        SendMessage("statusWindowInit");
        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }
    /// <summary>
    /// Toggles coach_list_sortType between "date" and "rare", sets the sort button label for the
    /// new mode, and rebuilds the grid with keepLastButton. Any other value is left unchanged and
    /// the label stays as it was, but the grid is still rebuilt.
    /// </summary>
    virtual public void onManagerSortButton(GameObject button)
    {
        if ((dataControlScript.coach_list_sortType == "date"))
        {
            dataControlScript.coach_list_sortType = "rare";
            ((UILabel)(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).editPanel.transform.Find("editManagerPanel/editManagerListPanel/topPanel/editManagerSortButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("335");
        } else if ((dataControlScript.coach_list_sortType == "rare"))
        {
            ((UILabel)(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).editPanel.transform.Find("editManagerPanel/editManagerListPanel/topPanel/editManagerSortButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("756");
            dataControlScript.coach_list_sortType = "date";
        }
        StartCoroutine(onCostTabButton(keepLastButton));
    }
    virtual public void Main()
    {
    }
}
