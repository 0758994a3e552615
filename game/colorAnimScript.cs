using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public partial class colorAnimScript : MonoBehaviour
{
	public float colR;
	public float colG;
	public float colB;
	public float alpha;
	public bool includeChildren;
	public bool alphaMultiply;
	private Color[] baseColor;
	private Component[] allObjedts;

	public colorAnimScript()
	{
		this.colR = 1f;
		this.colG = 1f;
		this.colB = 1f;
		this.alpha = 1f;
		this.alphaMultiply = true;
		this.baseColor = new Color[1];
	}

	public virtual void Start()
	{
		this.setObject();
	}

	/// <summary>
	/// Records base colours either for this object or for every Transform under it, indexed in the
	/// same order LateUpdate uses.
	/// </summary>
	public virtual void setObject()
	{
		int index;
		if (this.includeChildren)
		{
			// The result includes this object itself, so baseColor has one entry per object
			// including the root.
			this.allObjedts = this.gameObject.GetComponentsInChildren(typeof(Transform));
			index = 0;
			this.baseColor = new Color[UnityScript.Lang.Extensions.get_length((System.Array)this.allObjedts)];
			Component[] tempIt = this.allObjedts;
			int tempIt_i = 0;
			for (; (tempIt_i < ((System.Array)tempIt).Length); tempIt_i++)
			{
				Component tempObj = tempIt[tempIt_i];
				this.getBaseColor(tempObj.gameObject, index);
				index++;
			}
		}
		else
		{
			this.getBaseColor(this.gameObject, 0);
		}
	}

	/// <summary>
	/// Runs after Update so tints apply after any animation has set the colour values this frame.
	/// </summary>
	public virtual void LateUpdate()
	{
		int index;
		if (this.includeChildren)
		{
			index = 0;
			Component[] tempIt = this.allObjedts;
			int tempIt_i = 0;
			for (; (tempIt_i < ((System.Array)tempIt).Length); tempIt_i++)
			{
				Component tempObj = tempIt[tempIt_i];
				this.setNewColor(tempObj.gameObject, index);
				index++;
			}
		}
		else
		{
			this.setNewColor(this.gameObject, 0);
		}
	}

	/// <summary>
	/// Stores the colour of the object's widget (UISprite, UILabel...) as baseColor[index]. An
	/// object without a widget keeps the default entry and is never tinted.
	/// </summary>
	public virtual void getBaseColor(GameObject obj, int index)
	{
		UIWidget widget = (UIWidget)obj.GetComponent(typeof(UIWidget));
		if ((UnityEngine.Object)widget != (UnityEngine.Object)null)
		{
			this.baseColor[index] = widget.color;
		}
	}

	/// <summary>
	/// Gives the widget its base colour with each channel multiplied by colR, colG and colB. The
	/// alpha is the base alpha times alpha, or alpha alone when alphaMultiply is off.
	/// </summary>
	public virtual void setNewColor(GameObject obj, int index)
	{
		UIWidget widget = (UIWidget)obj.GetComponent(typeof(UIWidget));
		if ((UnityEngine.Object)widget != (UnityEngine.Object)null)
		{
			Color color = this.baseColor[index];
			widget.color = new Color(color.r * this.colR, color.g * this.colG, color.b * this.colB, this.alphaMultiply ? (color.a * this.alpha) : this.alpha);
		}
	}

	public virtual void Main()
	{
	}
}
