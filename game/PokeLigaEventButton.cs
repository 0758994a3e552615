/*
 * Sets up and handles the two buttons of one league event entry. buttonsInit chooses which button
 * is usable from a mission type string by setting each button's back sprite, label colour and
 * collider. The two coroutines run when a button is pressed. Both first require that the user's
 * friend league data has neither a hosted nor a current league, and otherwise show an info popup.
 * Holding opens a settings panel directly, while participating first sends a search request and
 * continues only when the shared result is 1; either way the event's num, cost, rare and power go
 * to the opened panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PokeLigaEventButton : MonoBehaviour
{
    /// <summary>
    /// num, rare, power and cost are passed unchanged to the panels' InitFromEvent and to the
    /// search request; nothing in this class assigns them.
    /// </summary>
    public int num;
    public String rare = string.Empty;
    public String power = string.Empty;
    public String cost = string.Empty;
    /// <summary>
    /// Each button needs child objects named "Back" (with a UISprite) and "Label" (with a UILabel)
    /// and a BoxCollider on itself, or the lookups below throw.
    /// </summary>
    public GameObject holdButton;
    public GameObject participationButton;
    /// <summary>
    /// An enabled button gets the "alfa_mini_button" sprite, a white label and an active collider,
    /// and a disabled one gets "alfawhite_list_bg_ef", a grey label (0.63) and no collider. "0"
    /// enables only hold, "1" only participation and "2" both; any other value, null included,
    /// leaves both buttons as they were.
    /// </summary>
    public virtual void buttonsInit(String missionType)
    {
        if (missionType == "0")
        {
            ((UISprite)holdButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite))).spriteName = "alfa_mini_button";
            ((UIWidget)((UILabel)holdButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(1)), ((float)(1)), ((float)(1)), ((float)(1)));
            ((BoxCollider)holdButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
            ((UISprite)participationButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite)))
                .spriteName = "alfawhite_list_bg_ef";
            ((UIWidget)((UILabel)participationButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(0.63)), ((float)(0.63)), ((float)(0.63)), ((float)(1)));
            ((BoxCollider)participationButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
        }
        else if (missionType == "1")
        {
            ((UISprite)holdButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite)))
                .spriteName = "alfawhite_list_bg_ef";
            ((UIWidget)((UILabel)holdButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(0.63)), ((float)(0.63)), ((float)(0.63)), ((float)(1)));
            ((BoxCollider)holdButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
            ((UISprite)participationButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite)))
                .spriteName = "alfa_mini_button";
            ((UIWidget)((UILabel)participationButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(1)), ((float)(1)), ((float)(1)), ((float)(1)));
            ((BoxCollider)participationButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
        }
        else if (missionType == "2")
        {
            ((UISprite)holdButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite)))
                .spriteName = "alfa_mini_button";
            ((UIWidget)((UILabel)holdButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(1)), ((float)(1)), ((float)(1)), ((float)(1)));
            ((BoxCollider)holdButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
            ((UISprite)participationButton.transform.Find("Back").gameObject.GetComponent(typeof(UISprite)))
                .spriteName = "alfa_mini_button";
            ((UIWidget)((UILabel)participationButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))))
                .color = new Color(((float)(1)), ((float)(1)), ((float)(1)), ((float)(1)));
            ((BoxCollider)participationButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
        }
    }

    /// <summary>
    /// The button must carry transitionInfos and transitionButtonScript, and the first openUI entry
    /// must have a pokeLeaguerHoldSettingPanel.
    /// </summary>
    public virtual IEnumerator onInstantHoldButton(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;
        // Both "host_league" and "now_league" must compare equal to null under Boo runtime
        // equality; if either holds a value, only the popup for word "1305" is shown.
        if (RuntimeServices.EqualityOperator(dataControlScript.userFriendLeague["host_league"], null)
                && RuntimeServices.EqualityOperator(dataControlScript.userFriendLeague["now_league"], null))
        {
            ((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).menuButtonSpriteChange("battle");
            // The panel is initialized and the edit flags are set only after SetTransitionAll
            // completes, and before doTransition runs.
            yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            ((pokeLeaguerHoldSettingPanel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerHoldSettingPanel))).InitFromEvent(num, cost, rare, power);
            ((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerHold = true;
            ((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerParticipate = false;
            // editPanelType is static, so this value is seen by every user of editControlScript,
            // not just this controller's instance; the participation path sets the same value with
            // the opposite pair of flags.
            editControlScript.editPanelType = 1;
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
            StartCoroutine_Auto(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1305")));
    }

    public virtual IEnumerator onInstantParticipationButton(GameObject button)
    {
        GameObject gameController = GameObject.Find("gameController").gameObject;
        if (RuntimeServices.EqualityOperator(dataControlScript.userFriendLeague["host_league"], null)
                && RuntimeServices.EqualityOperator(dataControlScript.userFriendLeague["now_league"], null))
        {
            // The request is sent with an empty first argument and this event's values, and the
            // outcome is read afterwards from the static dataControlScript.result.
            yield return StartCoroutine_Auto(((dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript)))
                .sendGetSearchFriendLeague(string.Empty, num, cost, rare, power));
            // Any result other than 1 ends the coroutine silently, with no popup and no
            // transition.
            if (dataControlScript.result == 1)
            {
                ((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).menuButtonSpriteChange("battle");
                yield return StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // activeWindow is not waited on, so it runs alongside the panel setup and
                // doTransition that follow.
                StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                ((pokeLeaguerSearchPanel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].gameObject.GetComponent(typeof(pokeLeaguerSearchPanel))).InitFromEvent(num, cost, rare, power);
                ((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerHold = false;
                ((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerParticipate = true;
                editControlScript.editPanelType = 1;
                yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
        }
        else
            StartCoroutine_Auto(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1305")));
    }

    public virtual void Main()
    {
    }
}
