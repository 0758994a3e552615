/*
 * Moves this transform along local x at speed units per second. When it passes maxX it jumps to
 * minX, and when it passes below minX it jumps to maxX.
 */
using UnityEngine;

public class slideAnimationScript : MonoBehaviour {
	public float minX;
	public float maxX=640;
	public float speed=1;
	public GameObject target;
	public string callWhenFinished = "";

	// Use this for initialization
	void Start () {
		if(target==null)
			target=this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos=transform.localPosition;
		pos.x+=speed*Time.deltaTime;
		transform.localPosition=pos;

		// With minX 0 and maxX 640, an x of 641 jumps back to 0.
		if(transform.localPosition.x>maxX){
			pos=transform.localPosition;
			pos.x=minX;
			transform.localPosition=pos;
		}else if(transform.localPosition.x<minX){
			pos=transform.localPosition;
			pos.x=maxX;
			transform.localPosition=pos;
		}
	}
}
