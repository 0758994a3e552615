/*
 * Stretches this particle object along z to fit the line's length and centers it.
 */
using UnityEngine;
[System.Serializable]
public class particleSetting:MonoBehaviour{
public Transform line;

/// <summary>
/// A line x scale of 10 gives z scale 6 and z position 5. A parent x rotation within 2 degrees of
/// 90 or 270 then gets its y rotation set to 90.
/// </summary>
public virtual void setParticle(){
var calc=line.transform.localScale.x*.6f;
var temp=transform.localScale;
temp.z=calc;
transform.localScale=temp;
calc=line.transform.localScale.x/2;
var temp2=transform.localPosition;
temp2.z=calc;
transform.localPosition=temp2;
if(transform.parent.transform.eulerAngles.x>268) { if(transform.parent.transform.eulerAngles.x<272) {
var temp3=90;
var temp4=transform.parent.transform.eulerAngles;
temp4.y=temp3;
transform.parent.transform.eulerAngles=temp4;
return;
}}
if(transform.parent.transform.eulerAngles.x>88) { if(transform.parent.transform.eulerAngles.x<92) {
var temp5=90;
var temp6=transform.parent.transform.eulerAngles;
temp6.y=temp5;
transform.parent.transform.eulerAngles=temp6;
}}
}
}
