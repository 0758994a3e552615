/*
 * Sends message to the object named target, found once in Awake, on enable and/or on disable
 * depending on two flags.
 */
using UnityEngine;
[System.Serializable]
public class autoSendMessageScript:MonoBehaviour{
GameObject gameController;
public string target="gameController";
public string message;
public GameObject sendGameObject;
public bool autoActive=true;
public bool autoActiveOnDisable;

public virtual void Awake(){
gameController=GameObject.Find(target);
}
public virtual void OnEnable(){
if(autoActive) sendToGameController();
}
public virtual void OnDisable(){
if(autoActiveOnDisable) sendToGameController();
}
public virtual void sendToGameController(){
if(sendGameObject==null) sendGameObject=gameObject;
// sendGameObject defaults to this object. Nothing is sent if the target was not found, and a
// receiver lacking the method is ignored.
if(gameController) gameController.gameObject.SendMessage(message,sendGameObject,SendMessageOptions.DontRequireReceiver);
}
}
