/*
 * Plays a pop-up window's in clip after a delay and its out clip at once, both at animSpeed, on
 * the legacy Animation component.
 */
using UnityEngine;
using System.Collections;

/*
 * PopUpWindowのIn/Outアニメーションを遅延付きで再生するスクリプト
 */

[System.Serializable]
public class delayPopUpWindowAnimScript : MonoBehaviour {
	
	public float animSpeed = 1.4f;
	public string animIn =  "popUpWindowInAnim";
	public string animOut = "popUpWindowOutAnim";
	
	//delay animation
	public float animDelay;
	 
	public virtual IEnumerator startAnim() {
		 //昔の癖で、アニメを止める時はこの関数に入る前にする様にしておりました
		
		//アニメーションの数秒フレーム処理
		animation[animIn].time = 0;
		animation.Play(animIn);
		// Setting speed to zero after Play holds the in clip on frame zero for the whole of
		// animDelay.
		animation[animIn].speed = 0;
		//delay
		yield return new WaitForSeconds(animDelay);
		//set animation speed
		animation[animIn].speed = 1 * animSpeed;
	}//end main	
	
	public virtual void endAnim() {
		animation[animOut].time = 0;
		animation[animOut].speed = 1 * animSpeed;
		animation.Play(animOut);
	}//end function

}//end class
