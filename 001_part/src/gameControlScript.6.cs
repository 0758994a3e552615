using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{

    public virtual IEnumerator Start()
    {
        // The entry layout depends on the maintenance key remand_entry. With no key, the newer
        // popup and panel are loaded. With value "0", only the popup variant is loaded. Any other
        // value loads the plain entryPanel.
        if (!dataControlScript.maintenance_detail.ContainsKey("remand_entry"))
        {
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript)))
                                                               .LoadAndCreateObject("popUpNewEntry", "popUpEntry", ((UnityEngine.Component)((UnityEngine.Component)UIControl
                                                                       .commonPanel).transform.Find("commonPopUpPanel")).transform, new UnityEngine.Vector3(-2000f, 1984f, 0f),
                                                                       new UnityEngine.Vector3(1f, 1f, 1f), "LOGIN"));

            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript)))
                                                               .LoadAndCreateObjectParamDefault("entryNewPanel", "entryPanel", ((UnityEngine.Component)UIControl
                                                                       .commonPanel).transform, "LOGIN"));
        }
        else if (dataControlScript.maintenance_detail.ContainsKey("remand_entry") &&
                 (dataControlScript.maintenance_detail["remand_entry"].ToString() == "0"))
        {
            // This branch loads no object named entryPanel under commonPanel itself. The Find call
            // after the if/else still looks for entryPanel there, so it relies on that object
            // already existing.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject
                                                                .GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpPanel", "entryPanel",
                                                                        ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel).transform.Find("commonPopUpPanel"))
                                                                        .transform, new UnityEngine.Vector3(-2000f, 1984f, 0f), new UnityEngine.Vector3(1f, 1f, 1f),
                                                                        "LOGIN"));
        }
        else
        {
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject
                                                                .GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("entryPanel", "entryPanel",
                                                                        ((UnityEngine.Component)UIControl.commonPanel).transform, "LOGIN"));
        }

        ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel).transform.Find("entryPanel")).gameObject
        .SetActive(true);
        // The entry panel is activated before its transition runs. The transition is awaited, so
        // the invite field is only added once the animation has finished.
        yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)((UnityEngine.Component)((UnityEngine
                                                           .Component)UIControl.commonPanel).transform.Find("entryPanel")).gameObject.GetComponent(typeof(
                                                                   transitionButtonScript))).doTransition());
        // The invite-code field appears only when specialFlag is 1 and friend_invite_start is
        // either missing or set to "0". The same check appears in popUpEntryBtnFunction, so the
        // two must stay in step.
        if (dataControlScript.specialFlag == 1)
            if (!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") ||
                dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0")
            {
                // This is named inviteIDPrefab so it matches the name the confirm popup looks up.
                Transform tmpPrefab = (UnityEngine.Transform)UnityEngine.Object.Instantiate(inviteIDPrefab) as UnityEngine.Transform;
                ((UnityEngine.Object)tmpPrefab).name = "inviteIDPrefab";
                ((UnityEngine.Component)tmpPrefab).transform.parent = ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
                                                                        .transform.Find("entryPanel/centerPanel")).transform;
                ((UIInput)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("IDInput")).gameObject
                 .GetComponent(typeof(UIInput))).eventReceiver = ((UnityEngine.Component)this).gameObject;
                ((UnityEngine.Component)tmpPrefab).transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                ((UnityEngine.Component)tmpPrefab).transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

                // The operating system string decides which attention message is shown. Android
                // gets word 770, and every other platform gets 771.
                if (UnityEngine.SystemInfo.operatingSystem.Contains("Android"))
                    ((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("attentionLabel")).gameObject
                     .GetComponent(typeof(UILabel))).text = languageControlScript.getWord("770");
                else
                    ((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("attentionLabel")).gameObject
                     .GetComponent(typeof(UILabel))).text = languageControlScript.getWord("771");
            }
    }

    /// <summary>
    /// This fills the confirm popup with the chosen team name and invite ID. An empty team name
    /// shows message 772 and opens nothing.
    /// </summary>
    public virtual IEnumerator popUpEntryBtnFunction(UnityEngine.GameObject button)
    {
        if (gameControlScript.teamName != string.Empty)
        {
            yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)((UnityEngine.Component)button.transform).gameObject
                                                               .GetComponent(typeof(transitionButtonScript))).doTransition());
            // The invite popup prefab is added only if an inviteIDPrefab child is not already
            // under popUpEntry. Without this check, opening the popup again would add a duplicate
            // each time.
            if (dataControlScript.specialFlag == 1 && !((bool)(UnityEngine.Object)((UnityEngine.Component)UIControl.commonPanel).transform
                    .Find("commonPopUpPanel/popUpEntry/inviteIDPrefab")))
                if (!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") ||
                    dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0")
                {
                    // The name and parent chosen here have to match the
                    // commonPopUpPanel/popUpEntry/inviteIDPrefab path that is checked above and
                    // that the label lookup below uses.
                    Transform tmpPrefab = (UnityEngine.Transform)UnityEngine.Object.Instantiate(inviteIDPopUpPrefab) as UnityEngine.Transform;
                    ((UnityEngine.Object)tmpPrefab).name = "inviteIDPrefab";
                    ((UnityEngine.Component)tmpPrefab).transform.parent = ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
                                                                           .transform.Find("commonPopUpPanel/popUpEntry")).transform;
                    ((UnityEngine.Component)tmpPrefab).transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                    ((UnityEngine.Component)tmpPrefab).transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
                }

            // When the invite field is shown, an empty invite ID displays placeholder word 736
            // instead of a blank label.
            if (dataControlScript.specialFlag == 1)
                if (!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") ||
                    dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0")
                    if (gameControlScript.inviteID == string.Empty)
                        ((UILabel)((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
                         .transform.Find("commonPopUpPanel/popUpEntry/inviteIDPrefab/inputIDLabel")).gameObject
                         .GetComponent(typeof(UILabel))).text = languageControlScript.getWord("736");
                    else
                        ((UILabel)((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
                         .transform.Find("commonPopUpPanel/popUpEntry/inviteIDPrefab/inputIDLabel")).gameObject
                         .GetComponent(typeof(UILabel))).text = gameControlScript.inviteID;

            ((UILabel)((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
             .transform.Find("commonPopUpPanel/popUpEntry/namePanel/inputNameLabel")).gameObject.GetComponent(typeof(UILabel)))
            .text = gameControlScript.teamName;
        }
        else
        {
            yield return (UnityEngine.Coroutine)StartCoroutine(UIControl
                                                               .openInfoPopUp(languageControlScript.getWord("772")));
        }
    }

    /// <summary>
    /// Registration runs in two steps. sendInit sends the team name and invite ID, then sendInit2
    /// sends the question value.
    /// </summary>
    public virtual IEnumerator intoBtnFunction(UnityEngine.GameObject button)
    {
        ((UnityEngine.Collider)(UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider)))
        .enabled = false;
        yield return (UnityEngine.Coroutine)StartCoroutine(((dataControlScript)((UnityEngine.Component)this).GetComponent(typeof(
                                                               dataControlScript))).sendInit(gameControlScript.teamName, gameControlScript.inviteID));

        // sendInit leaves its outcome in dataControlScript.result. Only 1, -3 and -4 get their own
        // handling here. Any other value just re-enables the button so the player can retry, with
        // no message shown.
        if (dataControlScript.result == 1)
        {
            yield return (UnityEngine.Coroutine)StartCoroutine(((dataControlScript)((UnityEngine.Component)this)
                                                               .GetComponent(typeof(dataControlScript))).sendInit2(gameControlScript.question));
            // This waits on dataControlScript.result, and sendInit2 overwrites that value. The
            // loop retries sendInit2 every frame until it returns 1, and it has no limit on
            // attempts. The player is never told about a failure, and the code only continues once
            // the second step succeeds.
            while (dataControlScript.result != 1)
            {
                // Yielding null puts one frame between retries, so a failing sendInit2 does not
                // retry again in the same frame.
                yield return null;
                yield return (UnityEngine.Coroutine)StartCoroutine(((dataControlScript)((UnityEngine.Component)this)
                                                                   .GetComponent(typeof(dataControlScript))).sendInit2(gameControlScript.question));
            }

            yield return (UnityEngine.Coroutine)StartCoroutine(setDeviceCode());
            // The gameInit preference is set only after the device code has been stored. If setup
            // stops earlier, the flag stays unset.
            UnityEngine.PlayerPrefs.SetInt("gameInit", 1);
            yield return (UnityEngine.Coroutine)StartCoroutine(downloadStartDate());
            // This is started without yield. The tutorial opens while the button transition below
            // runs at the same time.
            StartCoroutine(openTutorialWindow1());
            yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)button.gameObject
                                                               .GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else if (dataControlScript.result == -3)
        {
            // On -3 and -4 the matching message is shown, the button transition runs, and the
            // collider is turned back on so the player can change their input and try again.
            yield return (UnityEngine.Coroutine)StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript
                                                               .getWord("773")));
            yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)button.gameObject
                                                               .GetComponent(typeof(transitionButtonScript))).doTransition());
            ((UnityEngine.Collider)(UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider)))
            .enabled = true;
        }
        else if (dataControlScript.result == -4)
        {
            yield return
                (UnityEngine.Coroutine)StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("774")));
            yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)button.gameObject
                                                               .GetComponent(typeof(transitionButtonScript))).doTransition());
            ((UnityEngine.Collider)(UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider)))
            .enabled = true;
        }
        else
        {
            ((UnityEngine.Collider)(UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider)))
            .enabled = true;
        }
    }
}
