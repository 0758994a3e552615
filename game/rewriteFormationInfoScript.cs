/*
 * Attaches a formation info block to a window's animPanel child and has editControlScript fill its
 * cards and dot image from a form_unique_id taken from the deck or formation data.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 109, 1591

[Serializable]
public class rewriteFormationInfoScript : UnityEngine.MonoBehaviour {
/// <summary>
/// Deck variant: sits 175 units up inside animPanel; deckObj needs form_unique_id.
/// </summary>
public virtual void rewrite(UnityEngine.Transform instancedWindow, editControlScript editControl, Dictionary<string, object> deckObj) {
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)((UnityEngine.Component)instancedWindow).transform.Find("animPanel")).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)0, (float)175, (float)0);
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
editControl.formationInfoCardReplace(((UnityEngine.Component)this).transform, deckObj["form_unique_id"].ToString());
// The dot image is this block's own formationImagePrefab child, so that child must exist.
editControl.formationDotReplace(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("formationImagePrefab")).gameObject, deckObj["form_unique_id"].ToString());
}
/// <summary>
/// Formation variant: sits at the animPanel origin with z = -1, and also passes form_id and the
/// newFormIconPrefab child to windowGeneratorScript.checkNewFormation on the game controller.
/// </summary>
public virtual void rewrite(UnityEngine.Transform instancedWindow, editControlScript editControl, Dictionary<string, object> formObj, UnityEngine.GameObject objGameController) {
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)((UnityEngine.Component)instancedWindow).transform.Find("animPanel")).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)0, (float)0, (float)(-1));
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
editControl.formationInfoCardReplace(((UnityEngine.Component)this).transform, formObj["form_unique_id"].ToString());
editControl.formationDotReplace(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("formationImagePrefab")).gameObject, formObj["form_unique_id"].ToString());
((windowGeneratorScript)objGameController.GetComponent(typeof(windowGeneratorScript))).checkNewFormation(formObj["form_id"].ToString(), ((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("newFormIconPrefab")).transform);
}
/// <summary>
/// Only x changes: Vector3 is a struct, so the position is copied, edited and assigned back, since
/// writing localPosition.x directly does not compile; val = 120 moves the target to x = 120 with y
/// and z kept.
/// </summary>
public virtual void setPositionX(UnityEngine.Transform target, int val) {
UnityEngine.Vector3 position = target.localPosition;
position.x = (float)val;
target.localPosition = position;
}
}
