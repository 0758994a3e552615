/*
 * Animates a UI sprite by swapping its sprite name each frame, from a name prefix and the current
 * frame index. It also plays, pauses and resumes clips on the Animation component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class animationScript : MonoBehaviour {
	
public string namePrefix = "dribbling_01_";
public float currentIndex = 1;
public float animStartTime;
public float animStartSpeed = 1;
public void OnEnable (){
	StartCoroutine_Auto(animStart());
}

public IEnumerator animStart (){
	
	// Applies the start speed and offset to the default clip before the per-frame sprite swaps
	// begin.
	animation[animation.clip.name].speed = animStartSpeed;
	animation[animation.clip.name].time = animStartTime;
	
	while(gameObject.activeInHierarchy){
		yield return StartCoroutine_Auto(spriteReplase(currentIndex));
	}
}

public IEnumerator spriteReplase ( float index  ){
	int intIndex = (int)index;
	((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = (namePrefix+"0"+intIndex);
	((UISprite)gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
	yield return null;
}

private int animIndex = 1;
public IEnumerator animationReplase ( int index  ){
	animIndex = index;
	string name = (namePrefix+"0"+index);
	((Animation)gameObject.GetComponent(typeof(Animation))).animation.Rewind();
	((Animation)gameObject.GetComponent(typeof(Animation))).animation.Play(name);
	
	float i = 0;
	// Holds the caller for about 0.08 seconds of frame time after the clip starts.
	while(i < 0.08f){
		i += Time.deltaTime;
		yield return null;
	}
}

public IEnumerator waitAnim ( float second  ){
	string name = (namePrefix+"0"+animIndex);
	((Animation)gameObject.GetComponent(typeof(Animation))).animation.Stop();
	// Play without a name resumes the default clip, not the one chosen by animationReplase.
	yield return new WaitForSeconds(second);
	((Animation)gameObject.GetComponent(typeof(Animation))).animation.Play();
}
}
