/*
 * Places a state label block at (-49, 68, 0) inside a formation info prefab and sets its
 * statesLabel text, either from the deck's data or from text supplied by the caller.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable 109, 1591

[Serializable]
public class rewriteFormationStateScript : UnityEngine.MonoBehaviour {
/// <summary>
/// deckObj needs main_flg, and also deck_id whenever main_flg is not "1".
/// </summary>
public virtual void rewrite(UnityEngine.Transform instancedFormationInfoPrefab, Dictionary<string, object> deckObj, int i) {
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)instancedFormationInfoPrefab).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)(-49), (float)68, (float)0);
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
// main_flg equal to "1" picks word 37; any other value shows "0" plus deck_id plus word 1038, so
// deck 2 shows "02" followed by that word.
if (RuntimeServices.EqualityOperator(deckObj["main_flg"], "1")) {
((UILabel)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("statesLabel")).GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("37");
}
else {
((UILabel)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("statesLabel")).GetComponent(typeof(UILabel)))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("0", deckObj["deck_id"]), languageControlScript.getWord("1038"));
}
}
/// <summary>
/// Same placement as the deck overload, but the label text comes straight from the caller.
/// </summary>
public virtual void rewrite(UnityEngine.Transform instancedFormationInfoPrefab, string text) {
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)instancedFormationInfoPrefab).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)(-49), (float)68, (float)0);
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
((UILabel)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("statesLabel")).GetComponent(typeof(UILabel)))).text = text;
}
}
