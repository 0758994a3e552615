/*
 * Drives the backing sprite of one player row. nonSelected sets a steady colour and stops
 * blinking, and selected blinks the sprite until loop is cleared. gotFlg, set from outside, picks
 * the colours.
 */
using UnityEngine;
using System.Collections;

public class stampRallySelectEffect : MonoBehaviour {

	public bool gotFlg = false;
	public bool loop = false;

	public virtual void  nonSelected(){
		if (this.gotFlg) {
			((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 0);
		} else {
			((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 1);
		}
		// Clearing loop ends a running selected coroutine at its next frame check.
		this.loop = false;
	}

	public virtual IEnumerator  selected(){
		float timer = 0;
		bool onoff = false;

		if (this.gotFlg) {
			((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 1);
		} else {
			((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 0.87f, 0, 1);
		}

		onoff = false;
		loop = true;
		while (loop) {
			timer += Time.deltaTime;
			// The timer must exceed 0.3 seconds and then resets to 0, so colours swap about every
			// 0.3 seconds and the overshoot is dropped. Collected rows blink between opaque and
			// transparent white, and others blink between yellow-orange and white.
			if (timer > 0.3f) {
				if (this.gotFlg) {
					if (onoff) {
						((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 1);
						onoff = false;
					} else {
						((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 0);
						onoff = true;
					}
				} else {
					if (onoff) {
						((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 0.87f, 0, 1);
						onoff = false;
					} else {
						((UIWidget)((UISprite)this.gameObject.GetComponent(typeof(UISprite)))).color = new Color(1, 1, 1, 1);
						onoff = true;
					}
				}
				timer = 0;
			}

			// Resumes once per frame.
			yield return null;
		}
	}

}
