/*
 * Keeps the object still on screen while the curtain moves, by offsetting it against the curtain's
 * movement.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class curtainRefScript : MonoBehaviour
{
	public Transform curtain;
	public float transAmount;

	public curtainRefScript()
	{
	}

	public virtual void Update()
	{
		this.transAmount = 0;
		this.transAmount = curtain.transform.localPosition.y;
		this.transAmount += curtain.transform.Find("curtainAnimPanel").localPosition.y;
		// The offset is the curtain's local y plus its curtainAnimPanel child's y, negated.
		this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transAmount * -1, this.transform.localPosition.z);
	}

	public virtual void Main()
	{
	}
}
