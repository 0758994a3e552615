/*
 * Runs the default clip of the Animation component as an effect with delayed forward play,
 * backward play, and holds at either end. Being enabled parks the clip paused at time zero;
 * startAnim or startAnim2 wait animDelay and then set the speed to animSpeed, while endAnim and
 * endAnim2 play at negative speed and wait the length divided by animSpeed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class effectAnimScript : MonoBehaviour {
	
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
		animation [ animation.clip.name ].speed = 0;
		//delay
		yield return new WaitForSeconds(animDelay);
		//set animation speed
		if ( this ) animation [ animation.clip.name ].speed = 1 * animSpeed;
	}//end main	
	

	
	public virtual IEnumerator endAnim() {
		
		animation [ animation.clip.name ].speed = animSpeed * -1;
		
		if ( animation.isPlaying == false ) {
			animation [ animation.clip.name ].time = animation [ animation.clip.name ].length;
		}//endif
			
		animation.Play();
		// With length 2 and animSpeed 1 the wait is 2 seconds, though a clip reversed mid-play
		// finishes sooner.
		yield return new WaitForSeconds( animation [ animation.clip.name ].length / animSpeed );

	}//end main
	
	public virtual IEnumerator endAnim2() {
		
		animation [ animation.clip.name ].speed = animSpeed * -1;
		
		
		// endAnim2 always jumps to the end, even mid-play, so the reverse run covers the whole
		// clip.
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
