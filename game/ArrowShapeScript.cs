/*
 * Cycles two pairs of arrow objects on a repeating frame timer: all hidden, then the first pair
 * shown, then both pairs shown, then the timer restarts.
 */
using UnityEngine;
[System.Serializable]
public class ArrowShapeScript:MonoBehaviour{
public GameObject[] left=new GameObject [2];
public GameObject[] right=new GameObject [2];
public float timer;
public float first=.5f;
public float second=1f;
public float third=1.5f;

/// <summary>
/// With the defaults, a timer of 0.7 falls in [0.5, 1) and shows only index 0 of each side.
/// Reaching 1.5 resets the timer to 0 without changing visibility that frame.
/// </summary>
public virtual void Update(){
timer+=Time.deltaTime;
if(!(timer>=first)) {
left[0].gameObject.SetActive(false);
right[0].gameObject.SetActive(false);
left[1].gameObject.SetActive(false);
right[1].gameObject.SetActive(false);
} else if(!(first>timer) && !(timer>=second)) {
left[0].gameObject.SetActive(true);
right[0].gameObject.SetActive(true);
left[1].gameObject.SetActive(false);
right[1].gameObject.SetActive(false);
} else if(!(second>timer) && !(timer>=third)) {
left[0].gameObject.SetActive(true);
right[0].gameObject.SetActive(true);
left[1].gameObject.SetActive(true);
right[1].gameObject.SetActive(true);
} else if(!(third>timer)) {
timer=0;
}
}
}
