/*
 * Once setTarget has run, scales the target every frame relative to the localScale captured then,
 * so the scale fields act as multipliers.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class animationScale : MonoBehaviour
{
	public float scaleX;
	public float scaleY;
	public float scaleZ;
	public Transform target;
	 private Vector3 preV;
	bool isStart = false;
	public  animationScale()
	{
		// Defaults of 1 leave the captured scale unchanged.
		this.scaleX = 1;
		this.scaleY = 1;
		this.scaleZ = 1;
	}
	public void Update ()
	{
		if(isStart){
			// For example, a captured y of 2 with scaleY 1.5 gives 3.
			target.transform.localScale = new Vector3(this.preV.x*scaleX,this.preV.y*scaleY,this.preV.z*scaleZ);
		}
	}
	public IEnumerator setTarget(Transform t){
		target = t;
		preV = target.transform.localScale;
		isStart = true;
		yield return null;
	}
	public void Main ()
	{
	}
}
