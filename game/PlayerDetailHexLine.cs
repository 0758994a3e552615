/*
 * Draws an animated line from a "start" child toward a "target" child. Init finds the pivot and
 * two line children and collapses them to zero width. The pushAnim coroutine then moves the pivot
 * to start, turns it toward target in the XY plane and stretches both lines over maxTime seconds.
 * The called and animEnd flags mark when the animation begins and ends. If a child named
 * linePivot, line1, line2, start or target is missing, Init throws on the null transform.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

[Serializable]
public class PlayerDetailHexLine : MonoBehaviour
{
	public Transform target;

	public Transform start;

	public float speed;

	private Transform line1;

	private Transform line2;

	private Transform linePivot;

	public bool animEnd;

	public bool called;

	public int vec;

	public float maxTime;

	public PlayerDetailHexLine()
	{
		speed = 2f;
		vec = 1;
		maxTime = 1;
	}

	public virtual void Awake()
	{
		Init();
	}

	/// <summary>
	/// Runs from Awake and again from test. Setting the x scale to zero hides both lines, so
	/// pushAnim grows them from nothing.
	/// </summary>
	public virtual void Init()
	{
		linePivot = transform.Find("linePivot").transform;
		line1 = linePivot.transform.Find("line1").transform;
		line2 = linePivot.transform.Find("line2").transform;
		Vector3 val = line1.localScale;
		val.x = 0f;
		line1.localScale = val;
		Vector3 val2 = line2.localScale;
		val2.x = 0f;
		line2.localScale = val2;
		start = transform.Find("start").transform;
		target = transform.Find("target").transform;
	}

	public virtual IEnumerator pushAnim()
	{
		called = true;
		// Z is cleared on both the pivot and the target, so the angle and distance below are
		// measured in the XY plane only.
		linePivot.transform.localPosition = start.transform.localPosition;
		Vector3 val = linePivot.transform.localPosition;
		val.z = 0f;
		linePivot.transform.localPosition = val;
		Vector3 val2 = target.transform.localPosition;
		val2.z = 0f;
		target.transform.localPosition = val2;
		float ang = GetAng(linePivot.transform.localPosition, target.localPosition);
		Vector3 val3 = linePivot.transform.eulerAngles;
		val3.x = 0f;
		linePivot.transform.eulerAngles = val3;
		Vector3 val4 = linePivot.transform.eulerAngles;
		val4.y = 0f;
		linePivot.transform.eulerAngles = val4;
		Debug.Log((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition(gameObject.name, ":"), (object)ang));
		Vector3 val5 = linePivot.transform.eulerAngles;
		val5.z = ang;
		linePivot.transform.eulerAngles = val5;
		float timer = 0f;
		while (true)
		{
			if (!(timer > maxTime))
			{
				timer += Time.deltaTime;
			}
			else
			{
				timer = maxTime;
			}
			// Length grows in proportion to elapsed time. For example, a distance of 4 with
			// maxTime 1 at timer 0.5 gives an x scale of 2.
			float num = Vector3.Distance(linePivot.transform.localPosition, target.transform.localPosition) * (timer / maxTime);
			Vector3 val6 = line1.localScale;
			val6.x = num;
			line1.localScale = val6;
			float num2 = Vector3.Distance(linePivot.transform.localPosition, target.transform.localPosition) * (timer / maxTime);
			Vector3 val7 = line2.localScale;
			val7.x = num2;
			line2.localScale = val7;
			if (!(timer >= maxTime))
			{
				timer += Time.deltaTime;
			}
			else
			{
				// Once timer reaches maxTime, both lines snap to the full distance, so the final
				// length does not depend on frame timing.
				float num3 = Vector3.Distance(linePivot.transform.localPosition, target.transform.localPosition);
				Vector3 val8 = line1.localScale;
				val8.x = num3;
				line1.localScale = val8;
				float num4 = Vector3.Distance(linePivot.transform.localPosition, target.transform.localPosition);
				Vector3 val9 = line2.localScale;
				val9.x = num4;
				line2.localScale = val9;
				break;
			}
			yield return null;
		}
		animEnd = true;
		yield break;
	}

	[ContextMenu("RUN")]
	public virtual void test()
	{
		Init();
		StartCoroutine_Auto(pushAnim());
	}

	/// <summary>
	/// Returns the direction from p1 to p2 in degrees using Atan2. For example, p1 (0,0) and p2
	/// (1,1) give 0.785 rad, which times 57.29578 is about 45.
	/// </summary>
	public virtual float GetAng(Vector3 p1, Vector3 p2)
	{
		float num = p2.x - p1.x;
		float num2 = p2.y - p1.y;
		float num3 = Mathf.Atan2(num2, num);
		return num3 * 57.29578f;
	}

	public virtual void Main()
	{
	}
}
