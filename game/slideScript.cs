/*
 * Moves the object along x while isStart is set. A Start coroutine watches for x passing
 * turnPoint: it then uses turnSpeed, and unless nonStopping is set it plays animation 2, waits
 * stoppingTime, plays animation 1, and restores speed. Passing checkPoint sets isStart on
 * exorTarget's slideScript, so two sliders hand off to each other. Wrapping below minX moves this
 * one back to maxX and stops it.
 */
using UnityEngine;
using System.Collections;

public class slideScript : MonoBehaviour
{
	public float turnPoint;
	public float minX;
	public float maxX = 640;
	public float speed = 1;
	public float turnSpeed;
	public GameObject target;
	public float stoppingTime = 2f;
	public string callWhenFinished = "";
	private float saveSpeed = 1;
	private animationScript anim;
	private bool turn = false;
	public bool nonStopping;
	public bool isStart;
	public float checkPoint = -250;
	public Transform exorTarget;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		if (target == null) {
			target = this.gameObject;
		}
		anim = (animationScript)this.gameObject.GetComponent (typeof(animationScript));
		while (true) {
			//壁に当たったら旋回
			if (!turn && transform.localPosition.x > turnPoint) {
				// The speed is saved so it can be restored after the turn.
				saveSpeed = speed;
				speed = turnSpeed;
				if (!nonStopping) {
					StartCoroutine (anim.animationReplase (2));
					yield return new WaitForSeconds (stoppingTime);
					StartCoroutine (anim.animationReplase (1));
				}
				speed = saveSpeed;
				turn = true;
			}
			//反対に旋回しきったときフラグを戻す
			if (turn && transform.localPosition.x < 320) {
				turn = false;
			}
			
			yield return null;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 pos;
		if (isStart) {
			pos = transform.localPosition;
			pos.x += speed * Time.deltaTime;
			transform.localPosition = pos;
		}
		// At or left of checkPoint, the partner slider starts; the flag is set again every frame
		// while this holds.
		if (transform.localPosition.x <= checkPoint) {
			((slideScript)exorTarget.gameObject.GetComponent (typeof(slideScript))).isStart = true;
		}
		if (transform.localPosition.x > maxX) {
			pos = transform.localPosition;
			pos.x = minX;
			transform.localPosition = pos;
		} else if (transform.localPosition.x < minX) {
			pos = transform.localPosition;
			pos.x = maxX;
			transform.localPosition = pos;
			// Only the left wrap stops this slider; the right wrap keeps it moving.
			isStart=false;
		}
	}
}
