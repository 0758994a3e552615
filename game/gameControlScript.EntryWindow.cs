/*
 * Coroutine that builds the login entry screen: it picks which entry prefabs to load from
 * dataControlScript.maintenance_detail, loads them through the loadControlScript on the same
 * GameObject, then shows entryPanel and runs its transition. Each step is awaited, so the later
 * lookups under UIControl.commonPanel find the objects the loads created. When
 * dataControlScript.specialFlag and friend_invite_start allow it, an invite-ID input is added
 * under entryPanel/centerPanel, with its input events routed to this GameObject.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{

    /// <summary>
    /// Must be run through StartCoroutine. UIControl.commonPanel must already exist and hold a
    /// child named commonPopUpPanel, because the popup branches look it up before loading.
    /// </summary>
    public virtual IEnumerator firstTimeWindowInit()
    {
        // The entry layout depends on the maintenance key remand_entry. With no key, the newer
        // popup and panel are loaded. With value "0", the popup variant and the plain entryPanel
        // are loaded. Any other value loads the plain entryPanel.
        if (!dataControlScript.maintenance_detail.ContainsKey("remand_entry"))
        {
            // Yielding the started coroutine waits until the load has finished, so the panel load
            // below and the entryPanel lookup after the branches run only once this object exists.
            // The popup goes under commonPopUpPanel at a fixed position with unit scale.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript)))
                                                               .LoadAndCreateObject("popUpNewEntry", "popUpEntry", ((UnityEngine.Component)((UnityEngine.Component)UIControl
                                                                       .commonPanel).transform.Find("commonPopUpPanel")).transform, new UnityEngine.Vector3(-2000f, 1984f, 0f),
                                                                       new UnityEngine.Vector3(1f, 1f, 1f), "LOGIN"));

            // The panel is parented directly to commonPanel, so the later lookup of "entryPanel"
            // directly under commonPanel depends on it.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript)))
                                                               .LoadAndCreateObjectParamDefault("entryNewPanel", "entryPanel", ((UnityEngine.Component)UIControl
                                                                       .commonPanel).transform, "LOGIN"));
        }
        else if (dataControlScript.maintenance_detail.ContainsKey("remand_entry") &&
                 (dataControlScript.maintenance_detail["remand_entry"].ToString() == "0"))
        {
            // Uses the same position, scale and "LOGIN" argument as the popup in the first branch,
            // but loads a different prefab name.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject
                                                                .GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpPanel", "entryPanel",
                                                                        ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel).transform.Find("commonPopUpPanel"))
                                                                        .transform, new UnityEngine.Vector3(-2000f, 1984f, 0f), new UnityEngine.Vector3(1f, 1f, 1f),
                                                                        "LOGIN"));

            // Same call as the default branch below, so the "0" case and the default case differ
            // only by the popup load above.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject
                                                                .GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("entryPanel", "entryPanel",
                                                                        ((UnityEngine.Component)UIControl.commonPanel).transform, "LOGIN"));
        }
        else
        {
            // Only the panel is loaded here, with no popup under commonPopUpPanel.
            yield return (UnityEngine.Coroutine)StartCoroutine(((loadControlScript)((Component)this).gameObject
                                                                .GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("entryPanel", "entryPanel",
                                                                        ((UnityEngine.Component)UIControl.commonPanel).transform, "LOGIN"));
        }

        ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel).transform.Find("entryPanel")).gameObject
        .SetActive(true);
        // The panel is activated first, and the transition is awaited before any invite field is
        // added. The invite field therefore joins a panel that has already finished its
        // transition.
        yield return (UnityEngine.Coroutine)StartCoroutine(((transitionButtonScript)((UnityEngine.Component)((UnityEngine
                                                           .Component)UIControl.commonPanel).transform.Find("entryPanel")).gameObject.GetComponent(typeof(
                                                                   transitionButtonScript))).doTransition());
        // The invite-code field appears only when specialFlag is 1 and friend_invite_start is
        // either missing or set to "0". The same check appears in onEntryStartButton, so the
        // two must stay in step.
        if (dataControlScript.specialFlag == 1)
            if (!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") ||
                dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0")
            {
                // The clone is renamed to drop the "(Clone)" suffix Unity adds, so code that looks
                // it up by name finds "inviteIDPrefab".
                Transform tmpPrefab = (UnityEngine.Transform)UnityEngine.Object.Instantiate(inviteIDPrefab) as UnityEngine.Transform;
                ((UnityEngine.Object)tmpPrefab).name = "inviteIDPrefab";
                ((UnityEngine.Component)tmpPrefab).transform.parent = ((UnityEngine.Component)((UnityEngine.Component)UIControl.commonPanel)
                                                                        .transform.Find("entryPanel/centerPanel")).transform;
                ((UIInput)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("IDInput")).gameObject
                 .GetComponent(typeof(UIInput))).eventReceiver = ((UnityEngine.Component)this).gameObject;
                ((UnityEngine.Component)tmpPrefab).transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
                ((UnityEngine.Component)tmpPrefab).transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

                // The attention text depends on whether the OS description contains "Android".
                // Both texts come from languageControlScript word keys, so changing them means
                // editing the word table, not this code.
                if (UnityEngine.SystemInfo.operatingSystem.Contains("Android"))
                    ((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("attentionLabel")).gameObject
                     .GetComponent(typeof(UILabel))).text = languageControlScript.getWord("770");
                else
                    ((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpPrefab).transform.Find("attentionLabel")).gameObject
                     .GetComponent(typeof(UILabel))).text = languageControlScript.getWord("771");
            }
    }
}
