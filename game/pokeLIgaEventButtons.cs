/*
 * Event-button coroutines like the FromEvent paths of PokeLeaguerTopButtons, but carrying four
 * inspector-settable values, maxNum, cost, rare and power, into the panels and the search request.
 * Both methods require null host_league and now_league in dataControlScript.userFriendLeague, else
 * they show the info popup for key "1305". The hold path awaits SetTransitionAll, calls Init2 with
 * the four values, marks editControlScript as coming from hold, then awaits doTransition. The
 * participation path awaits sendGetSearchFriendLeague with the same values and continues only when
 * dataControlScript.result equals 1, calling InitFromEvent on the search panel.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class pokeLIgaEventButtons : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged as the second argument of the search request and to both panel
    /// initializers; with the default 4 the request gets 4 where PokeLeaguerTopButtons sends 0.
    /// </summary>
    public int maxNum = 4;
    /// <summary>
    /// cost, rare and power are kept and passed as strings; the defaults "0" match the values
    /// PokeLeaguerTopButtons sends.
    /// </summary>
    public string cost = "0";
    public string rare = "0";
    public string power = "0";

    /// <summary>
    /// Requires the button to carry transitionInfos and transitionButtonScript, with openUI[0]
    /// holding a pokeLeaguerHoldSettingPanel.
    /// </summary>
    public virtual IEnumerator onHoldButtonFromEvent2(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;

        if (dataControlScript.userFriendLeague["host_league"] == null && dataControlScript.userFriendLeague["now_league"] == null)
        {
            ((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).menuButtonSpriteChange("battle");
            yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

            ((pokeLeaguerHoldSettingPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel)))).Init2(maxNum, cost, rare, power);
            ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerHold = true;
            ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerParticipate = false;
            // Static value shared by every editControlScript, set to 1 on both paths of this
            // class.
            editControlScript.editPanelType = 1;

            yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
        }
        else
        {
            StartCoroutine(((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("1305")));
        }
    }

    public virtual IEnumerator onParticipationButtonFromEvent2(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;

        if (dataControlScript.userFriendLeague["host_league"] == null && dataControlScript.userFriendLeague["now_league"] == null)
        {
            // Uses the same four values that Init2 and InitFromEvent receive, so the search and
            // the opened panel share one set of settings.
            yield return StartCoroutine(((dataControlScript)(gameController.gameObject.GetComponent(typeof(dataControlScript)))).sendGetSearchFriendLeague(string.Empty, maxNum, cost, rare, power));

            // A result other than 1 ends the coroutine with no transition and no message.
            if (dataControlScript.result == 1)
            {
                ((UIControlScript)(gameController.gameObject.GetComponent(typeof(UIControlScript)))).menuButtonSpriteChange("battle");
                yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

                // Not awaited, so it runs alongside the initialization and transition that follow.
                StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).activeWindow());

                ((pokeLeaguerSearchPanel)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerSearchPanel)))).InitFromEvent(maxNum, cost, rare, power);
                ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerHold = false;
                ((editControlScript)(gameController.gameObject.GetComponent(typeof(editControlScript)))).isFromLeaguerParticipate = true;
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
