/*
 * Lays out one formation-copy window for a deck: names and labels it by deck_id, stacks it in a
 * grid, and points its copy button at the game controller and the edit settings panel.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 109, 1591

[Serializable]
public class rewriteFormationCopyScript : UnityEngine.MonoBehaviour {
/// <summary>
/// deckObj must contain deck_id. Windows are spaced 344 units apart, so i = 2 sits at y = -688,
/// with z = -1 and the animation delay scaled by i.
/// </summary>
public virtual void rewrite(Dictionary<string, object> deckObj, float delay, int i, UnityEngine.Transform newGrid, UnityEngine.GameObject gameController) {
// Names and labels concatenate deck_id, so deck 3 yields formationCopyWindowPrefab3 and later a
// button named Button3. That rename comes last because every earlier lookup finds the button by
// its old name formationCopyButton.
base.name = RuntimeServices.op_Addition("formationCopyWindowPrefab", deckObj["deck_id"]);
((UILabel)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationNoLabel")).gameObject.GetComponent(typeof(UILabel)))).text = RuntimeServices.op_Addition(languageControlScript.getWord("753"), deckObj["deck_id"]);
((windowAnimScript)((UnityEngine.Component)this).GetComponentInChildren(typeof(windowAnimScript))).animDelay = delay * (float)i;
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)newGrid).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)0, (float)(-344 * i), (float)(-1));
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
((UIButtonMessage)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationCopyButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).target = gameController;
((transitionButtonScript)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationCopyButton")).gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0] = ((UnityEngine.Component)((UnityEngine.Component)((UIControlScript)gameController.GetComponent(typeof(UIControlScript))).editPanel).transform.Find("editFormationPanel/editSettingPanel")).gameObject;
((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationCopyButton")).gameObject.name = RuntimeServices.op_Addition("Button", deckObj["deck_id"]);
}
}
