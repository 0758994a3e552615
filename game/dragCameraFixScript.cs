/*
 * Records the object's local x at Start, and in LateUpdate, after the frame's other Update calls,
 * puts x back to that value. y and z are left free, so dragging can only move the object
 * vertically and in depth.
 */
using System;

[Serializable]
public class dragCameraFixScript : UnityEngine.MonoBehaviour
{
	private float posX;

	private float posY;

	public dragCameraFixScript()
	{
	}

	public virtual void Start()
	{
		posX = ((UnityEngine.Component)this).transform.localPosition.x;
		posY = ((UnityEngine.Component)this).transform.localPosition.y;
	}

	public virtual void LateUpdate()
	{
		float num = posX;
		UnityEngine.Vector3 localPosition = ((UnityEngine.Component)this).transform.localPosition;
		float num2;
		localPosition.x = (num2 = num);
		UnityEngine.Vector3 localPosition2;
		((UnityEngine.Component)this).transform.localPosition = (localPosition2 = localPosition);
	}

	public virtual void Main()
	{
	}
}
