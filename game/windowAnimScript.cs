/*
 * Plays the object's default clip as a window that opens and closes. OnEnable rewinds it to the
 * first frame and freezes it. startAnim waits animDelay and then plays forward at 1.48 times
 * speed. endAnim plays it backward and clears openFlag after the clip's scaled length. openFlag
 * keeps an open window from being opened again.
 */
using UnityEngine;
using System.Collections;

public class windowAnimScript : MonoBehaviour {
	public float animDelay;
	public float speed=1;
	private float animSpeed=1.48f;
	private bool openFlag = false;
	
	// Use this for initialization
	void OnEnable () {
		animation[animation.clip.name].time = 0;
		openFlag = false;
		animation.Play();
		animation[animation.clip.name].speed=0;
	}
	
	public IEnumerator startAnim () {
		if(!openFlag){
			animation.Play();
			animation[animation.clip.name].speed=0;
			yield return new WaitForSeconds(animDelay);
			animation[animation.clip.name].speed=animSpeed*speed;
			
			openFlag = true;
		}
	}
	
	public IEnumerator endAnim () {
		// A negative speed plays the clip backward.
		animation[animation.clip.name].speed=animSpeed*speed*-1;
		// When the clip has stopped, it jumps to its end so the reverse starts from the last
		// frame; a clip still playing reverses from its current time.
		if(!animation.isPlaying){
			animation[animation.clip.name].time = animation[animation.clip.name].length;
		}
		animation.Play();
		// The wait is the clip's length at the scaled speed: a 1-second clip at speed 1 waits
		// 1/1.48, about 0.68 seconds.
		yield return new WaitForSeconds(animation[animation.clip.name].length / (animSpeed * speed));
		openFlag = false;
	}
	
	public void moveToFirstFlame(){
		animation[animation.clip.name].time = 0;
		openFlag = false;
	}
	public void moveToLastFlame(){
		if(!openFlag){
			animation[animation.clip.name].time = animation[animation.clip.name].length;
			openFlag = true;
		}
	}
	/// <summary>
	/// Duration of a full play at the current speed, the same value endAnim waits for.
	/// </summary>
	public float getAnimTimeLength(){
		return (animation[animation.clip.name].length / (animSpeed * speed));
	}
}
