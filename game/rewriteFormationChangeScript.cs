/*
 * Positions a freshly instanced formation-change window inside a grid and wires its button to the
 * game controller and to the edit settings panel it should open.
 */
using Boo.Lang.Runtime;
using System;
using System.Runtime.CompilerServices;
#pragma warning disable 109, 1591

[Serializable]
public class rewriteFormationChangeScript : UnityEngine.MonoBehaviour {
/// <summary>
/// Index i drives the staggered animation delay (delay * i) and a vertical spacing of 270 units, so
/// i = 2 sits at y = -540. Scale is reset to 1 because the parent setter keeps the world transform
/// and can alter local scale. openUI must already hold at least one slot.
/// </summary>
public virtual void rewrite(int i, float delay, UnityEngine.Transform newGrid, UnityEngine.GameObject objGameController, UnityEngine.GameObject objEditSettingPanel) {
// String plus int concatenates, so i = 0 names the object formationChangeWindowPrefab4.
base.name = RuntimeServices.op_Addition("formationChangeWindowPrefab", i + 4);
((windowAnimScript)((UnityEngine.Component)this).GetComponentInChildren(typeof(windowAnimScript))).animDelay = delay * (float)i;
((UnityEngine.Component)this).transform.parent = ((UnityEngine.Component)newGrid).transform;
((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3((float)0, (float)(i * -270), (float)0);
((UnityEngine.Component)this).transform.localScale = new UnityEngine.Vector3((float)1, (float)1, (float)1);
((UILabel)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationChanegeButton/Label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("621");
((UIButtonMessage)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationChanegeButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).target = objGameController;
((UIButtonMessage)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationChanegeButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onFormationNewButton";
((transitionButtonScript)((UnityEngine.Component)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/formationChanegeButton")).gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[0] = objEditSettingPanel.gameObject;
}
/// <summary>
/// Renames only the given object; this component's own object is untouched.
/// </summary>
public virtual void setName(UnityEngine.GameObject target, string name) {
target.name = name;
}
}
