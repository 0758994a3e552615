/*
 * On Awake, points this object's button message, if it has one, at the scene object named
 * targetName.
 */
using UnityEngine;
[System.Serializable]
public class autoSetUIButtonTarget:MonoBehaviour{
public string targetName="gameController";
public UIButtonMessage targetButton;

public virtual void Awake(){
if((UIButtonMessage)gameObject.GetComponent(typeof(UIButtonMessage))!=null) ((UIButtonMessage)gameObject.GetComponent(typeof(UIButtonMessage))).target=GameObject.Find(targetName).gameObject;
}
}
