/*
 * Fades groups of NGUI sprites and labels from one alpha value, re-applied every frame in Update
 * according to animType. Each mode walks the sprite list, the label list or only
 * SelectEnableFrame, and writes either alpha or its complement 1 - alpha. A target with an enabled
 * colorAnimScript gets the value through that component's alpha field instead of a direct color
 * write, so the two never set the same color at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class AwakeResetHexButtonAnim01 : MonoBehaviour {
	public UISprite SelectEnableFrame, SelectDisableFrame;
	public List<UISprite> UIImageList = new List<UISprite>();
	public List<UILabel> UILabelList = new List<UILabel>();
	/// <summary>
	/// Selects the mode. 1 fades everything to alpha and 2 fades everything to 1 - alpha. 3 and 4
	/// fade only SelectEnableFrame. 5 is like 1 but leaves SelectEnableFrame alone. 0 and any other
	/// value do nothing.
	/// </summary>
	public int animType;
	/// <summary>
	/// Expected in 0..1. With alpha 0.25, mode 1 gives opacity 0.25 and mode 2 gives 0.75.
	/// </summary>
	public float alpha = 1.0f;

	public virtual void Update () {
		switch(animType){
		default:
		case 0:
			break;
		case 1:
			ActiveAnim();
			break;
		case 2:
			InActiveAnim();
			break;
		case 3:
			DisableFrameChange();
			break;
		case 4:
			EnableFrameChange();
			break;
		case 5:
			ActivAndDisableAnim();
			break;
		}
	}

	public virtual void ActiveAnim () {
		foreach (UISprite item in UIImageList){
			// An enabled colorAnimScript takes the value itself, while a disabled or missing one
			// falls through to writing the color directly.
			if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
				(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = alpha;
			}else{
				// Color is a struct, so it is copied, edited and assigned back, because assigning
				// item.color.a in place does not compile; only the alpha channel changes.
				Color color = item.color;
				color.a = alpha;
				item.color = color;
			}
			
		}
		foreach (UILabel item in UILabelList){
			if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
				(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = alpha;
			}else{
				Color color = item.color;
				color.a = alpha;
				item.color = color;
			}
			
		}
	}
	
	public virtual void InActiveAnim () {
		foreach (UISprite item in UIImageList){
			if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
				(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = 1-alpha;
			}else{
				Color color = item.color;
				// Complement of alpha, so for the same alpha this mode and ActiveAnim fade in
				// opposite directions.
				color.a = 1-alpha;
				item.color = color;
			}
			
		}
		foreach (UILabel item in UILabelList){
			if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
				(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = 1-alpha;
			}else{
				Color color = item.color;
				color.a = 1-alpha;
				item.color = color;
			}
			
		}
	}

	public virtual void ActivAndDisableAnim () {
		foreach (UISprite item in UIImageList){
			// SelectEnableFrame is skipped so that modes 3 and 4 alone control its opacity. If it
			// is not in UIImageList, this check never matches.
			if (item!=SelectEnableFrame){
				if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
					(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = alpha;
				}else{
					Color color = item.color;
					color.a = alpha;
					item.color = color;
				}
			}
		}
		foreach (UILabel item in UILabelList){
			if (item.gameObject.GetComponent(typeof(colorAnimScript))&&(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
				(item.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = alpha;
			}else{
				Color color = item.color;
				color.a = alpha;
				item.color = color;
			}
		}
	}
	
	public virtual void DisableFrameChange () {
		// SelectEnableFrame must be assigned before animType becomes 3 or 4, because it is read
		// every frame.
		if (SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript))&&(SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
			(SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = 1-alpha;
		}else{
			Color color = SelectEnableFrame.color;
			color.a = 1-alpha;
			SelectEnableFrame.color = color;
		}
	}

	public virtual void EnableFrameChange () {
		if (SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript))&&(SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).enabled){
			(SelectEnableFrame.gameObject.GetComponent(typeof(colorAnimScript)) as colorAnimScript).alpha = alpha;
		}else{
			Color color = SelectEnableFrame.color;
			color.a = alpha;
			SelectEnableFrame.color = color;
		}
	}

	public virtual void Main () {}
}
