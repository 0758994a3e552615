/*
 * Routes a tap on a menu button to the screen or action chosen by that button's category code.
 * When the button carries a URL, it opens that link with Application.OpenURL instead. For each
 * code it fills the button's transitionInfos with panel paths and flags. It then either starts the
 * transition and menuButtonClick itself or hands the button to a feature controller on this
 * object. Two codes first wait for a user-match data request and check a shared static result
 * before switching. The Boo runtime import supplies the string concatenation helper used for
 * logging.
 */
using Boo.Lang.Runtime;
using System.Collections;
using UnityEngine;

public partial class UIControlScript : UIControlBase {
    /// <summary>
    /// Coroutine, so it has to be run through StartCoroutine. go must carry link_id,
    /// transitionButtonScript and transitionInfos components, and this object must carry the
    /// controller components the branches fetch. Every branch writes transitionInfos before
    /// launching anything, because StartCoroutine runs the launched routine up to its first yield
    /// at once; settings written after that call would be too late for that first step. Only codes
    /// 3 and 4 suspend this routine before its final yield; the rest launch their work and fall
    /// straight through.
    /// </summary>
    public virtual IEnumerator menuButtonControl(GameObject go) {
        // cgy selects the branch below and is compared as a string, so "1" and "01" are different
        // codes. The lines after this pair reset the button's transitionButtonScript so no earlier
        // GameObject targets or popups carry over. That leaves openUI as a one-slot array whose
        // single element is null.
        string cgy = ((link_id)go.gameObject.GetComponent(typeof(link_id))).cgy;
        // link_url decides the whole path: any value other than the empty string skips every
        // category branch below.
        string linkUrl = ((link_id)go.gameObject.GetComponent(typeof(link_id))).link_url;
        ((transitionButtonScript)go.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[1];
        ((transitionButtonScript)go.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = null;
        ((transitionButtonScript)go.gameObject.GetComponent(typeof(transitionButtonScript))).closePopUp = null;
        // Logs "call:" followed by the code, joined by the Boo runtime's addition helper; for code
        // "7" the text is "call:7".
        NDebug.NDebugLog(RuntimeServices.op_Addition("call:", cgy));
        // With no link, the category code picks the screen. A code that matches no branch does
        // nothing beyond the transitionButtonScript resets above, and the routine ends at the
        // final yield. Code 14 is the only one whose handler, onColumnButton, is called as a plain
        // method rather than passed to StartCoroutine.
        if (linkUrl == string.Empty) {
            // Codes 0, 2, 16, 17, 18 and 19 share one shape. Their openUI list includes the status
            // panel and bottom menu, closeStatusWindow is false, and they start both
            // SetTransitionAll and menuButtonClick here. Every other branch sets closeStatusWindow
            // true and lists no status panel. In all branches closeBotMenu is false,
            // useWaitForResponse true and keepBlackScreen false, so only the panel list, popup
            // fields and closeStatusWindow vary.
            if (cgy == "0") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/challengePanel/challengeTop1Panel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel",
                    "mainPanel/challengePanel/challengeTopHeadder"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // SetTransitionAll and menuButtonClick are both started without yielding on
                // either. Each runs to its first yield and then they proceed independently; this
                // routine does not wait for them.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // menuButtonClick receives the same button, whose transitionInfos was fully
                // written before either coroutine started.
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "1") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/editPanel/editManagerPanel/editManagerListPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Codes 1, 3 and 4 are the only ones here that call menuButtonSpriteChange. They
                // pass "edit" for code 1 and "battle" for the two match codes; other codes do not
                // call it in this method.
                menuButtonSpriteChange("edit");
                // Unlike the code 0 shape, this branch does not start SetTransitionAll itself. It
                // leaves the settings on the button and starts the manager-page handler found on
                // this object, passing the button.
                StartCoroutine(((managerControlScript)gameObject.GetComponent(typeof(managerControlScript))).onManagerPageButton(go));
            } else if (cgy == "2") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/scoutPanel/scoutTop1Panel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel",
                    "mainPanel/scoutPanel/scoutTop1Headder"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "3") {
                // Codes 3 and 4 wait here until getUserMatch(true) has finished, because the next
                // check reads its outcome. Starting it without yielding would test whatever result
                // an earlier request left behind.
                yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true));
                // result is read as a static member of dataControlScript, so it is shared across
                // instances and by any other code that sets it. Only the value 1 leads on to the
                // match screen.
                if (dataControlScript.result == 1) {
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                        "mainPanel/userMatchPanel/friendMatchPanel/friendMatchTopPanel",
                        "mainPanel/userMatchPanel/friendMatchPanel/friendMatchHeadderPanel"};
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                    // menuBattleButtonInit is awaited in full, so its setup is done before the
                    // sprite change and before the friend-match handler is started.
                    yield return StartCoroutine(menuBattleButtonInit());
                    // Set after the awaited setup and before the handler starts, so the "battle"
                    // state is in place when the handler's first step runs.
                    menuButtonSpriteChange("battle");
                    // Started, not awaited: the friend-match handler gets the button whose
                    // transitionInfos now lists the friend match top and header panels, and this
                    // routine moves on to its final yield.
                    StartCoroutine(((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).onFrendMatchButton(go));
                } else {
                    // On any result other than 1, no panels are configured and no handler starts.
                    // The loading panel, reached through this object's own UIControlScript
                    // component, is simply deactivated.
                    NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
                }
            } else if (cgy == "4") {
                // Same request-then-check sequence as code 3, waiting for getUserMatch(true)
                // before reading the static result.
                yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true));
                // As with code 3, only a result of exactly 1 continues; any other value takes the
                // else path below.
                if (dataControlScript.result == 1) {
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                        "mainPanel/userMatchPanel/cupMatchPanel/cupMatchTopPanel",
                        "mainPanel/userMatchPanel/cupMatchPanel/cupMatchHedderPanel"};
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                    ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                    // Awaited for the same reason as in code 3: setup must finish before the
                    // cup-match handler begins.
                    yield return StartCoroutine(menuBattleButtonInit());
                    menuButtonSpriteChange("battle");
                    // The cup-match handler is started with the button and keeps running after
                    // this routine reaches its final yield.
                    StartCoroutine(((matchControlScript)gameObject.GetComponent(typeof(matchControlScript))).onCupMatchButton(go));
                } else {
                    // Failure path identical to code 3: nothing is configured and only the loading
                    // panel is hidden.
                    NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
                }
            } else if (cgy == "5") {
            } else if (cgy == "6") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherInheritPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Codes 6 to 10 each open one panel under the other section together with the
                // shared other header panel. They set closeStatusWindow true and pass the button
                // to a matching otherControlScript handler instead of starting the transition
                // here.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherInheritButton(go));
            } else if (cgy == "7") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherHelpPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Same shape as code 6, pairing the help panel with the shared header and the help
                // handler.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherHelpButton(go));
            } else if (cgy == "8") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherCampaignPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Same shape again, with the campaign panel and its handler on otherControlScript.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherCampaignButton(go));
            } else if (cgy == "9") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherOptionPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Option screen variant of the code 6 shape; the handler gets the button after its
                // settings are written.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherOptionButton(go));
            } else if (cgy == "10") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherProfileEditPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Profile edit variant; like codes 6 to 9 it relies on the handler rather than
                // starting SetTransitionAll here.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherProfileEditButton(go));
            } else if (cgy == "11" || cgy == "12" || cgy == "15") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherBookPanel/bookTopPanel",
                    "mainPanel/otherPanel/otherHeaderPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Codes 11, 12 and 15 write identical settings and call the same bookStart handler
                // with the button. The code itself is not passed along; only go is.
                StartCoroutine(((bookControlScript)gameObject.GetComponent(typeof(bookControlScript))).bookStart(go));
            } else if (cgy == "13") {
                ((transitionButtonScript)go.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = null;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{string.Empty};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/commonPanel/commonPopUpPanel/popUpReward2";
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 13 targets a popup rather than a screen. transitionButtonScript.openUI was
                // set to null just above, and transitionInfos.openUI holds a single empty string,
                // so the reward popup path is the only real target. closePopUp is not written in
                // this branch and keeps whatever value the component already holds.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // doTransition runs on the button's own transitionButtonScript, started alongside
                // SetTransitionAll without waiting on either.
                StartCoroutine(((transitionButtonScript)go.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            } else if (cgy == "14") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherColumnPanel/otherColumnTopPanel",
                    "mainPanel/otherPanel/otherColumnPanel/otherColumnHeaderPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                ((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onColumnButton(go);
            } else if (cgy == "16") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/leaguePanel/leagueTopPanel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 16 follows the code 0 shape with the league top panel, status panel and
                // bottom menu.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // menuButtonClick is again started right after the transition, with neither
                // awaited.
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "17") {
                // Code 17 logs a fixed marker besides the general "call:" line at the top, so two
                // log lines appear for it.
                NDebug.NDebugLog("call::17");
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/editPanel/editTopPanel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 17 then follows the code 0 shape with the edit top panel, starting the
                // transition here.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // Same pairing as code 0: the click handler runs alongside the transition it
                // follows.
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "18") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/userMatchPanel/userMatchTopPanel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 18 uses the code 0 shape for the user-match top panel, with the status
                // panel kept in the list.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // As in the other codes of this shape, menuButtonClick is not awaited.
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "19") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/otherTopPanel",
                    "mainPanel/statusPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 19 uses the code 0 shape for the other top panel.
                StartCoroutine(((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // Last branch of the code 0 shape; after both starts, control goes straight to the
                // final yield.
                StartCoroutine(menuButtonClick(go));
            } else if (cgy == "20") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/editPanel/editPlayerPanel/editPlayerNewListPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 20 opens only the player new-list panel, with closeStatusWindow true, and
                // hands the button to editControlScript rather than starting the transition here.
                StartCoroutine(((editControlScript)gameObject.GetComponent(typeof(editControlScript))).onPlayerNewListButton(go));
            } else if (cgy == "100") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/otherPanel/supporterEventPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 100 opens the supporter event panel alone and passes the button to its
                // otherControlScript handler.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onSupporterEventButton(go));
            } else if (cgy == "101") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeligaCampaignEventPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 101 lists the bottom menu panel alongside the campaign event panel even
                // though closeStatusWindow is true. It hands the button to the handler fetched
                // from this object.
                StartCoroutine(((pokeLeaguerControlScript)gameObject.GetComponent(typeof(pokeLeaguerControlScript))).onPokeLeaguerCampaignBanner(go));
            } else if (cgy == "102") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
                    "mainPanel/otherPanel/bingoEventPanel",
                    "mainPanel/menuBottomPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 102 opens the bingo event panel with the bottom menu and defers to its
                // otherControlScript handler.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onBingoEventButton(go));
            } else if (cgy == "103") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/otherPanel/otherTweetEventPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Codes 103 and 105 write identical fields and start the same onTweetEventButton
                // handler, so the two codes behave the same in this method.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onTweetEventButton(go));
            } else if (cgy == "105") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/otherPanel/otherTweetEventPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Identical to code 103 in every setting and in the handler it starts.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onTweetEventButton(go));
            } else if (cgy == "22") {
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{"mainPanel/otherPanel/enqueteTopPanel"};
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
                ((transitionInfos)go.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
                // Code 22 sits after the 100-range codes in the chain. Every comparison is an
                // exact string match, so the order of branches does not change which one runs.
                StartCoroutine(((otherControlScript)gameObject.GetComponent(typeof(otherControlScript))).onOtherEnqueteButton(go));
            }
        } else {
            // A non-empty link bypasses all category handling: transitionInfos is left untouched,
            // though the transitionButtonScript resets at the top have already been applied.
            Application.OpenURL(linkUrl);
        }
        // Every path ends here, so a caller yielding on this coroutine resumes one frame after the
        // last awaited step. Handlers started above keep running on their own.
        yield return null;
    }
}
