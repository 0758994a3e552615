/*
 * Each physics step places bottom at top's y minus top's height minus middle's height scaled by
 * middle's parent.
 */
using UnityEngine;
[System.Serializable]
public class amFrameScript:MonoBehaviour{
public Transform top;
public Transform middle;
public Transform bottom;

public virtual void FixedUpdate(){
var size=top.transform.localPosition.y-top.transform.localScale.y;
size-=middle.transform.localScale.y*middle.transform.parent.transform.localScale.y;
var temp=bottom.localPosition;
temp.y=size;
bottom.localPosition=temp;
}
}
