/*
 * Coroutine that opens the awake-reset edit panel for the player id read from the pressed button's
 * playerUniqueID child. Both data fetches must leave the shared dataControlScript.result at 1, or
 * the coroutine stops before touching any UI.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
#pragma warning disable 109, 1591

public partial class editControlScript : EditControlBase {
public virtual IEnumerator openAwakeResetPanel(UnityEngine.GameObject button) {
string uniqueId = ((labelReplaceScript)button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript))).id;
yield return this.StartCoroutine_Auto(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getPreOneAwakeResetData(uniqueId));
if (dataControlScript.result != 1) {
yield break;
}
yield return this.StartCoroutine_Auto(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getPreAllAwakeResetData(uniqueId));
if (dataControlScript.result != 1) {
yield break;
}
if (((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel")) {
UnityEngine.Object.Destroy(((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel").gameObject);
// Destroy only takes effect at the end of the frame, so waiting one frame keeps the later Find on
// editAwakeResetPanel from returning the old panel instead of the newly loaded one.
yield return null;
}
yield return this.StartCoroutine_Auto(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editAwakeResetPanel", "editAwakeResetPanel", this.UIControl.editPanel, "EDITAWAKERESET"));
this.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
this.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
// The two transitions started above run alongside this call, not before it; doTransition starts
// only after Init has finished.
yield return this.StartCoroutine_Auto(((AwakeResetControl)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel").gameObject.GetComponent(typeof(AwakeResetControl))).Init(this.gameObject, uniqueId));
this.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
}
}
