/*
 * Runs a timed radial fill on the "selected/maru" sprite. fillStart resets it and sets
 * isFillStart, then each Update frame grows the fill until timer passes fillTime, where it pins
 * the fill at 1 and clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class maruFillScript : MonoBehaviour {
	public float timer = 0;
	public float fillTime = 0.5f;
	public float fillNum = 0;
	
	public bool isFillStart = false;
	
	public virtual void fillStart(){
		// Resetting timer here means a call during a running fill restarts it from zero.
		timer = 0;
		
		transform.Find ("selected/maru").gameObject.GetComponent<UISprite> ().fillAmount = 0;
		
		isFillStart = true;
		
		transform.Find ("itemPanel/type1/characterPanel/shadow").gameObject.SetActive (false);
		
		transform.Find ("conerPanel/conerLabel").gameObject.GetComponent<UILabel> ().color = new Color (0.19f, 0.75f, 0.92f, 0.85f);
	}
	
	public virtual void Update(){
		if(isFillStart){
			
			timer += Time.deltaTime;
			
			// The 1.2 factor fills the sprite early: with fillTime 0.5 it reaches 1 at about 0.42
			// s.
			transform.Find ("selected/maru").gameObject.GetComponent<UISprite> ().fillAmount = timer/fillTime * 1.2f;
			
			if(timer/fillTime > 1){
				float shadowAlpha = 1 - timer/fillTime * 5;
				
				var shadowColor = transform.Find ("itemPanel/type1/characterPanel/shadow").gameObject.GetComponent<UISprite> ().color;
				shadowColor.a = shadowAlpha;
				
				transform.Find ("itemPanel/type1/characterPanel/shadow").gameObject.GetComponent<UISprite> ().color = shadowColor;
				
				transform.Find ("selected/maru").gameObject.GetComponent<UISprite> ().fillAmount = 1;
				
				// Once cleared, Update leaves the sprites alone until the next fillStart.
				isFillStart = false;
			}
		} 
	}

	public virtual void Main () {
	}
}
