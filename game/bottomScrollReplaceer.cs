/*
 * Drives a horizontally scrolling strip holding two bottom name panels. Dragging it past ±638 on x
 * tells the edit controller to step to the next or previous item. Settling within ±320 after a
 * second asks the controller to retry the replacement. fixedReplace sets the lighting and group
 * number from currentNum, then initialises both panels and sets startFlg. After that, every
 * physics step refreshes both panels.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class bottomScrollReplaceer:MonoBehaviour{
bool isReplaced;
GameObject gameController;
int groupNum=1;
public Transform substitution;
public Transform targetPanel1;
public Transform targetPanel2;
public bool onoff;
public bool deleteFlg;
public int currentNum;
public bool startFlg;
float timer;
bool isTimeout;

public virtual void Start(){
gameController=GameObject.Find("gameController").gameObject;
onoff=false;
isTimeout=false;
}
/// <summary>
/// Gives both panels this strip's transform as their scroll panel.
/// </summary>
public virtual void targetSetter(){
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).scrollPanel=transform;
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).scrollPanel=transform;
}
public virtual int getGroupNum(){
return groupNum;
}
/// <summary>
/// currentNum 0 selects group 1 and starts the light-on coroutine without waiting. Any other value
/// waits for light-off to finish before selecting group 2. onoff lets the lighting run at most
/// once.
/// </summary>
public virtual IEnumerator fixedReplace(){
Debug.Log(currentNum);
if(currentNum==0) {
if(!onoff) {
onoff=true;
StartCoroutine(((lightningScript)substitution.gameObject.GetComponent(typeof(lightningScript))).lightOn());
}
groupNum=1;
Debug.Log("lightON");
} else if(currentNum!=0) {
if(!onoff) {
onoff=true;
yield return StartCoroutine(((lightningScript)substitution.gameObject.GetComponent(typeof(lightningScript))).lightOff());
}
groupNum=2;
Debug.Log("lightOFF");
}
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).init();
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).init();
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateGroupNum(groupNum);
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateGroupNum(groupNum);
startFlg=true;
}
public virtual void FixedUpdate(){
// isReplaced is shared by both edges, so only the first crossing, left or right, triggers a step.
// deleteFlg is set with it.
if(!(transform.localPosition.x>-638)) { if(!isReplaced) {
isReplaced=true;
((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).currentIncrement();
deleteFlg=true;
}}
if(!(transform.localPosition.x<638)) { if(!isReplaced) {
isReplaced=true;
((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).currentDecrement();
deleteFlg=true;
}}
// The timer stops growing once it reaches one second.
if(!(timer>=1f)) timer+=Time.deltaTime;
// Fires only after a second while x is strictly between -320 and 320, and isTimeout limits it to
// once.
if(!(transform.localPosition.x>=320)) { if(!(transform.localPosition.x<=-320)) { if(timer>=1f) { if(!isTimeout) {
isTimeout=true;
((editControlScript)gameController.gameObject.GetComponent(typeof(editControlScript))).newBottomPlayersRetryReplace();
}}}}
// Runs the panel updates in this fixed order on both panels every step once started.
if(startFlg) {
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelActive();
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelActive();
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelInactive();
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelInactive();
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelHidding();
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).panelHidding();
((bottomNamePanelScript)targetPanel1.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateOldPos();
((bottomNamePanelScript)targetPanel2.gameObject.GetComponent(typeof(bottomNamePanelScript))).updateOldPos();
}
}
}
