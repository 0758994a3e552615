/*
 * Controls the Animation component's default clip as an effect that can be held at either end,
 * played forward after a delay, or played backward. OnEnable parks it paused on the first frame,
 * so startAnim or startAnim2 unfreeze it by setting the speed after animDelay. endAnim and
 * endAnim2 reverse it and wait the clip length divided by animSpeed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class editSettingPlayerChangeEffect : MonoBehaviour {
	
	public float animSpeed = 1;
	//delay animation
	public float animDelay;
	
	public virtual void  OnEnable (){
		stopAnimAtStart();
	}
	
	public virtual IEnumerator startAnim() {
		 //昔の癖で、アニメを止める時はこの関数に入る前にする様にしておりました
		
		//アニメーションの数秒フレーム処理
		animation[ animation.clip.name ].time = 0;
		animation.Play();
		animation [ animation.clip.name ].speed = 0;
		//delay
		yield return new WaitForSeconds(animDelay);
		//set animation speed
		if ( this ) animation [ animation.clip.name ].speed = 1 * animSpeed;
	}//end main	
		
	
	public virtual IEnumerator startAnim2() {
		 //昔の癖で、アニメを止める時はこの関数に入る前にする様にしておりました
		
		//アニメーションの数秒フレーム処理
		animation.Play();
		// Unlike startAnim, the state's time is not reset to zero here.
		animation [ animation.clip.name ].speed = 0;
		//delay
		yield return new WaitForSeconds(animDelay);
		//set animation speed
		if ( this ) animation [ animation.clip.name ].speed = 1 * animSpeed;
	}//end main	
	

	
	public virtual IEnumerator endAnim() {
		
		animation [ animation.clip.name ].speed = animSpeed * -1;
		
		// A stopped clip is first moved to its end, while a playing one reverses from where it is;
		// a length of 1 at animSpeed 2 waits 0.5 seconds.
		if ( animation.isPlaying == false ) {
			animation [ animation.clip.name ].time = animation [ animation.clip.name ].length;
		}//endif
			
		animation.Play();
		yield return new WaitForSeconds( animation [ animation.clip.name ].length / animSpeed );

	}//end main
	
	public virtual IEnumerator endAnim2() {
		
		animation [ animation.clip.name ].speed = animSpeed * -1;
		
		
		animation [ animation.clip.name ].time = animation [ animation.clip.name ].length;

			
		animation.Play();
		yield return new WaitForSeconds( animation [ animation.clip.name ].length / animSpeed );

	}//end main
	
	public virtual void stopAnimAtStart() {
		animation[ animation.clip.name ].time = 0;
		animation.Play();
		animation [ animation.clip.name ].speed = 0;
	}//end function
	
	public virtual void stopAnimAtEnd() {
		animation[ animation.clip.name ].time = animation [ animation.clip.name ].length;
		animation.Play();
		animation [ animation.clip.name ].speed = 0;
	}//end function

	public virtual void stopAnim() {
		animation [ animation.clip.name ].speed = 0;
	}//end function
	
	public virtual void restartAnim() {
		animation [ animation.clip.name ].speed = 1 * animSpeed;
	}//end function	
	
}//end class
