/*
 * Once setTarget has run, repaints the target's UISprite every frame as mid grey with the current
 * alpha field, so animating alpha fades it.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class animationAlpha : MonoBehaviour
{
	public float alpha = 0.5F;
	private Color c;
	bool isStart = false;
	private Transform target;
	public void Update ()
	{
		// RGB is fixed at 0.5, so the sprite's own tint is replaced.
		if(isStart){
			(target.gameObject.GetComponent(typeof(UISprite)) as UISprite).color = new Color(0.5F,0.5F,0.5F,alpha);
		}
	}
	public IEnumerator setTarget(Transform t){
		target = t;
		c = (target.gameObject.GetComponent(typeof(UISprite)) as UISprite).color;
		isStart = true;
		yield return null;
	}
	public void Main ()
	{
	}
}
