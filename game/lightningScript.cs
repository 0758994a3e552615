/*
 * Fades this object's UISprite alpha in or out at 4 per second, starting from transparent. lightOn
 * and lightOff each set their own flag and clear the other's, so starting one makes a running
 * opposite fade quit on its next frame. A repeat call while its own flag is still set does
 * nothing. A finished fade-in rewinds and plays the Animation, and lightOff stops that animation
 * before fading out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lightningScript : MonoBehaviour {
	
	public  bool		calledON					= false;
	public  bool		calledOFF					= false;

	void Awake () {	
		gameObject.SetActive(true);
		
		// 본체 조정
		Color color = ((UISprite)gameObject.GetComponent(typeof(UISprite))).color;
		color.a = 0;
		((UISprite)gameObject.GetComponent(typeof(UISprite))).color = color;
	}
	
	
	public IEnumerator lightOn () {

		if (!calledON) {
			
			calledON = true;
			calledOFF = false;
			
			while(true) {
				if (!calledON) yield break;
				Color color = ((UISprite)gameObject.GetComponent(typeof(UISprite))).color;
				// At 4 per second, a fade from 0 to 1 takes about 0.25 s. The check below clamps
				// any overshoot to exactly 1.
				color.a += Time.deltaTime*4;
				((UISprite)gameObject.GetComponent(typeof(UISprite))).color = color;
				if (((UISprite)gameObject.GetComponent(typeof(UISprite))).color.a>=1) {
					color = ((UISprite)gameObject.GetComponent(typeof(UISprite))).color;
					color.a =1;
					((UISprite)gameObject.GetComponent(typeof(UISprite))).color = color;
					break;
				}
				yield return null;
			}
			
			((Animation)gameObject.GetComponent(typeof(Animation))).Rewind();
			((Animation)gameObject.GetComponent(typeof(Animation))).animation.Play();

		}
	}
	
	
	
	
	
	public IEnumerator lightOff () {
		
		if (!calledOFF) {
			
			calledOFF = true;
			calledON = false;
			
			((Animation)gameObject.GetComponent(typeof(Animation))).animation.Stop();
			
			while(true) {
				if (!calledOFF) yield break;
				Color color = ((UISprite)gameObject.GetComponent(typeof(UISprite))).color;
				color.a -= Time.deltaTime*4;
				((UISprite)gameObject.GetComponent(typeof(UISprite))).color = color;
				if (((UISprite)gameObject.GetComponent(typeof(UISprite))).color.a<=0) {
					color = ((UISprite)gameObject.GetComponent(typeof(UISprite))).color;
					color.a = 0;
					((UISprite)gameObject.GetComponent(typeof(UISprite))).color = color;
					break;
				}
				yield return null;
			}
		}
	}
}
