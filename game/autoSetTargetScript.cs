/*
 * On Awake, points each supported widget on this object at the scene object named targetName, so
 * button messages and event callbacks go there.
 */
using UnityEngine;
[System.Serializable]
public class autoSetTargetScript:MonoBehaviour{
public string targetName="gameController";

public virtual void Awake(){
// Each widget type is checked separately, so an object carrying several has all of them
// redirected. targetName must exist whenever any of these widgets is present.
if((UIButtonMessage)gameObject.GetComponent(typeof(UIButtonMessage))!=null) ((UIButtonMessage)gameObject.GetComponent(typeof(UIButtonMessage))).target=GameObject.Find(targetName).gameObject;
if((UICheckbox)gameObject.GetComponent(typeof(UICheckbox))!=null) ((UICheckbox)gameObject.GetComponent(typeof(UICheckbox))).eventReceiver=GameObject.Find(targetName).gameObject;
if((UIPopupList)gameObject.GetComponent(typeof(UIPopupList))!=null) ((UIPopupList)gameObject.GetComponent(typeof(UIPopupList))).eventReceiver=GameObject.Find(targetName).gameObject;
if((UIInput)gameObject.GetComponent(typeof(UIInput))!=null) ((UIInput)gameObject.GetComponent(typeof(UIInput))).eventReceiver=GameObject.Find(targetName).gameObject;
if((UISlider)gameObject.GetComponent(typeof(UISlider))!=null) ((UISlider)gameObject.GetComponent(typeof(UISlider))).eventReceiver=GameObject.Find(targetName).gameObject;
}
}
