/*
 * Cross-fades two sets of NGUI sprites and labels. While animType is 1, every frame gives the
 * Enable lists opacity alpha and the Disable lists 1 - alpha, so with alpha 0.3 they sit at 0.3
 * and 0.7.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class AwakeResetHexButtonAnim02 : MonoBehaviour {
	public UISprite SelectEnableFrame, SelectDisableFrame;
	public List<UISprite> EnableUIImageList = new List<UISprite>();
	public List<UILabel> EnableUILabelList = new List<UILabel>();
	public List<UISprite> DisableUIImageList = new List<UISprite>();
	public List<UILabel> DisableUILabelList = new List<UILabel>();

	public int animType;
	public float alpha= 1.0f;

	public virtual void Update () {
		// Any value other than 1 leaves the current opacities as they are.
		switch(animType){
		default:
		case 0:
			break;
		case 1:
			DisableAndEnable();
			break;
		}
	}

	public virtual void DisableAndEnable(){
		foreach (UISprite item in EnableUIImageList){
			// The struct is copied, its alpha changed and the copy written back.
			Color color = item.color;
			color.a = alpha;
			item.color = color;
		}
		foreach (UILabel item in EnableUILabelList){
			Color color = item.color;
			color.a = alpha;
			item.color = color;
		}
		
		foreach (UISprite item in DisableUIImageList){
			Color color = item.color;
			color.a = 1-alpha;
			item.color = color;
		}
		foreach (UILabel item in DisableUILabelList){
			Color color = item.color;
			color.a = 1-alpha;
			item.color = color;
		}
	}
	
	public virtual void Main () {}
}
