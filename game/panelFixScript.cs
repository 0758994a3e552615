/*
 * Every LateUpdate sets the local x position and the x of the UIPanel's clipRange to 0. The panel
 * can still scroll vertically, but any horizontal offset is undone at the end of each frame.
 */
using System;

[Serializable]
public class panelFixScript : UnityEngine.MonoBehaviour
{
	public panelFixScript()
	{
	}

	public virtual void LateUpdate()
	{
		int num = 0;
		UnityEngine.Vector3 localPosition = ((UnityEngine.Component)this).transform.localPosition;
		int num2;
		UnityEngine.Vector4 clipRange;
		float num3;
		localPosition.x = (num3 = num);
		UnityEngine.Vector3 localPosition2;
		((UnityEngine.Component)this).transform.localPosition = (localPosition2 = localPosition);
		num2 = 0;
		clipRange = ((UIPanel)((UnityEngine.Component)this).gameObject.GetComponent(typeof(UIPanel))).clipRange;
		float num4;
		clipRange.x = (num4 = num2);
		clipRange = (((UIPanel)((UnityEngine.Component)this).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange);
	}

	public virtual void Main()
	{
	}
}
