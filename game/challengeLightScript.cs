/*
 * Stretches the object along x to the fraction of its starting width given by the slider value.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class challengeLightScript : MonoBehaviour
{
	public Vector3 size;

	public challengeLightScript()
	{
	}

	public virtual void Start()
	{
		this.size = this.transform.localScale;
	}

	public virtual void OnSliderChange(float input)
	{
		// Scales from the width recorded in Start, so 0.5 always gives half the original width.
		float tempLength = this.size.x * input;
		Vector3 expressionResult;
		float expressionResult0;
		Vector3 rhs = this.transform.localScale;
		expressionResult0 = tempLength;
		rhs.x = expressionResult0;
		this.transform.localScale = expressionResult = rhs;
	}

	public virtual void Main()
	{
	}
}
