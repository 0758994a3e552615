/*
 * Draws an animated line from linePivot toward target, with optional ring effects at both ends.
 * pushAnim grows the line's x scale each frame until it spans the distance plus 20 units. pullAnim
 * reverses the endpoints and shrinks the line until it vanishes, then destroys the whole object.
 * Awake must find the children and aim the pivot before either animation runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class comboLineScript : MonoBehaviour
{
	public Transform target;
	public float speed;
	public bool startRing;
	public bool endRing;
	private Transform line;
	private Transform linePivot;
	private GameObject startRingPanel;
	private GameObject endRingPanel;

	public comboLineScript()
	{
		this.speed = 2f;
		this.endRing = true;
	}

	public virtual void Awake()
	{
		this.linePivot = this.transform.Find("linePivot").transform;
		this.line = linePivot.transform.Find("line").transform;
		// The line starts at x scale 1, so pushAnim grows it from almost nothing.
		this.line.localScale = new Vector3(1f, this.line.localScale.y, this.line.localScale.z);
		this.startRingPanel = ((GameObject)this.transform.Find("startRing").gameObject);
		this.endRingPanel = ((GameObject)this.transform.Find("endRing").gameObject);
		// Uses target here, so it has to be assigned before Awake.
		this.linePivot.transform.LookAt(this.target);
		this.checkAndFixLineAngle();
	}

	public virtual System.Collections.IEnumerator pushAnim()
	{
		// The rings take their places before both ends drop by 8 units, so they stay at the
		// unshifted positions.
		this.startRingPanel.transform.localPosition = this.linePivot.transform.localPosition;
		this.endRingPanel.transform.localPosition = this.target.transform.localPosition;
		this.linePivot.transform.localPosition = new Vector3(this.linePivot.transform.localPosition.x, this.linePivot.transform.localPosition.y - 8f, this.linePivot.transform.localPosition.z);
		// This moves the target object itself, not a copy of its position.
		this.target.transform.localPosition = new Vector3(this.target.transform.localPosition.x, this.target.transform.localPosition.y - 8f, this.target.transform.localPosition.z);
		this.linePivot.transform.LookAt(this.target);
		this.checkAndFixLineAngle();
		if (this.startRing)
		{
			this.startRingPanel.SetActive(true);
			this.StartCoroutine_Auto(((effectAnimScript)this.startRingPanel.GetComponent(typeof(effectAnimScript))).startAnim());
		}
		while (true)
		{
			// Each frame adds distance × deltaTime × speed, so at speed 2 the full length is
			// reached in about half a second.
			float scaleX = this.line.localScale.x + Vector3.Distance(this.linePivot.transform.localPosition, this.target.transform.localPosition) * Time.deltaTime * this.speed;
			if (!(scaleX < Vector3.Distance(this.linePivot.transform.localPosition, this.target.transform.localPosition) + 20f))
			{
				// The final length overshoots the distance by 20 units.
				float distance = Vector3.Distance(this.linePivot.transform.localPosition, this.target.transform.localPosition) + 20;
				this.line.localScale = new Vector3(distance, this.line.localScale.y, this.line.localScale.z);
				if (this.endRing)
				{
					this.endRingPanel.SetActive(true);
					this.StartCoroutine_Auto(((effectAnimScript)this.endRingPanel.GetComponent(typeof(effectAnimScript))).startAnim());
				}
				yield break;
			}
			this.line.localScale = new Vector3(scaleX, this.line.localScale.y, this.line.localScale.z);
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator pullAnim()
	{
		Vector3 temp = this.linePivot.transform.localPosition;
		// Swapping the ends makes the pivot sit at the old target and point back toward the start.
		this.linePivot.transform.localPosition = this.target.transform.localPosition;
		this.target.transform.localPosition = temp;
		this.linePivot.transform.LookAt(this.target);
		this.checkAndFixLineAngle();
		while (true)
		{
			float scaleX = this.line.localScale.x + Vector3.Distance(this.linePivot.transform.localPosition, this.target.transform.localPosition) * Time.deltaTime * this.speed * -1;
			if (!(scaleX > 0))
			{
				// The whole object is destroyed when the scale reaches zero, including the rings
				// unless clearRing already removed them.
				UnityEngine.Object.Destroy(this.gameObject);
				yield break;
			}
			this.line.localScale = new Vector3(scaleX, this.line.localScale.y, this.line.localScale.z);
			yield return null;
		}
	}

	public virtual void clearRing()
	{
		UnityEngine.Object.Destroy(this.startRingPanel);
		UnityEngine.Object.Destroy(this.endRingPanel);
	}

	public virtual void checkAndFixLineAngle()
	{
		int tempRot;
		// Pitch within 2 degrees of 270 or 90 means the line points almost straight up or down,
		// where the yaw from LookAt is poorly defined, so yaw is pinned to 90.
		if (this.linePivot.transform.eulerAngles.x > 268)
		{
			if (this.linePivot.transform.eulerAngles.x < 272)
			{
				tempRot = 90;
				this.linePivot.transform.eulerAngles = new Vector3(this.linePivot.transform.eulerAngles.x, tempRot, this.linePivot.transform.eulerAngles.z);
				return;
			}
		}
		if (this.linePivot.transform.eulerAngles.x > 88)
		{
			if (this.linePivot.transform.eulerAngles.x < 92)
			{
				int tempRot0;
				tempRot0 = 90;
				this.linePivot.transform.eulerAngles = new Vector3(this.linePivot.transform.eulerAngles.x, tempRot0, this.linePivot.transform.eulerAngles.z);
			}
		}
	}

	public virtual void Main()
	{
	}
}
