/*
 * Coroutines driven by button presses open one of two panels reached through the pressed button's
 * transitionButtonScript: a hold-settings panel or a search panel. Each path first awaits the
 * button's transitionInfos.SetTransitionAll, then initializes the panel found on openUI[0], and
 * finally awaits doTransition, so the panel is set up before it is shown. The search paths first
 * await sendGetSearchFriendLeague on the gameController object and go on only when the static
 * dataControlScript.result equals 1. The FromEvent variants also require both host_league and
 * now_league in dataControlScript.userFriendLeague to be null, and record on editControlScript
 * which path was taken.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class PokeLeaguerTopButtons : MonoBehaviour
{
    /// <summary>
    /// Opens the hold-settings panel with no check of league state and no editControlScript flags;
    /// the button must carry transitionInfos and transitionButtonScript, with openUI holding at
    /// least one element whose object has pokeLeaguerHoldSettingPanel.
    /// </summary>
    public virtual IEnumerator onHoldButton(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());   

        ((pokeLeaguerHoldSettingPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel)))).Init();


        yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
    }

    /// <summary>
    /// Searches with an empty first argument, 0 and "0" for the remaining values, then opens the
    /// search panel.
    /// </summary>
    public virtual IEnumerator onParticipationButton(GameObject button)
    {
        // Looked up by name on every call; if no object named gameController exists, the next line
        // fails before any request is sent.
        GameObject gameController = GameObject.Find("gameController").gameObject;

        yield return StartCoroutine(((dataControlScript)(gameController.gameObject.GetComponent(typeof(dataControlScript)))).sendGetSearchFriendLeague(string.Empty, 0, "0", "0", "0"));

        // Any result other than 1 ends the coroutine silently, with no transition and no message.
        if (dataControlScript.result == 1)
        {
            yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

            // Started without waiting, so activeWindow runs alongside the panel initialization and
            // transition below.
            StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());

            ((pokeLeaguerSearchPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerSearchPanel)))).Init();

            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
    }

    /// <summary>
    /// Event variant of the hold path: it only proceeds when the user has neither a host_league nor
    /// a now_league entry.
    /// </summary>
    public virtual IEnumerator onHoldButtonFromEvent(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;

        // Both keys must be null; if either is set, the else branch shows an info popup instead of
        // opening a panel.
        if (dataControlScript.userFriendLeague["host_league"] == null && dataControlScript.userFriendLeague["now_league"] == null)
        {
            ((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).menuButtonSpriteChange("battle");
            yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

            ((pokeLeaguerHoldSettingPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel)))).Init();
            ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerHold = true;
            ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerParticipate = false;
            // The two flags are set as a pair, hold true and participate false; editPanelType is
            // static, so the value 1 is seen by every editControlScript.
            editControlScript.editPanelType = 1;

            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
        else
        {
            // The message text comes from languageControlScript.getWord with key "1305"; the popup
            // coroutine is started without waiting, so this coroutine ends at once.
            StartCoroutine(((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("1305")));
        }
    }

    /// <summary>
    /// Combines both checks: the league-state check runs before the search request, so no request
    /// is sent when either key is set.
    /// </summary>
    public virtual IEnumerator onParticipationButtonFromEvent(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;

        if (dataControlScript.userFriendLeague["host_league"] == null && dataControlScript.userFriendLeague["now_league"] == null)
        {
            yield return StartCoroutine(((dataControlScript)(gameController.gameObject.GetComponent(typeof(dataControlScript)))).sendGetSearchFriendLeague(string.Empty, 0, "0", "0", "0"));

            // A request result other than 1 ends the coroutine with no popup, unlike a failed
            // league-state check.
            if (dataControlScript.result == 1)
            {
                ((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).menuButtonSpriteChange("battle");
                yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

                StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());

                ((pokeLeaguerSearchPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerSearchPanel)))).Init();
                ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerHold = false;
                ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerParticipate = true;
                // Flags are the mirror of the hold path: hold false, participate true.
                editControlScript.editPanelType = 1;

                yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
            }
        }
        else
        {
            StartCoroutine(((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("1305")));
        }
    }
}
