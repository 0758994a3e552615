/*
 * Animates a UISprite dribble that a slideAnimationScript on the same object moves: frames 1 to 5
 * cycle, and on reaching turnPoint the slide stops for a turn of frames 6, 7, a pause of
 * stoppingTime, then 6. The turn flag blocks a repeat turn until x returns to 320 or beyond.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dribblingAnimScript : MonoBehaviour {
	//Inspectorで配置した後にこのスクリプトをアタッチするオブジェクトUISpriteを手動で配置する仕様
	
	public float turnPoint;
	public int speed = 30;
	public float stoppingTime = 2;
	public string namePrefix = "dribbling_01_";
	
	slideAnimationScript slideAnim;
	bool turn;
	int currentIndex=1;
	
	public void Awake(){
		slideAnim = (slideAnimationScript)gameObject.GetComponent(typeof(slideAnimationScript));
	}
	
	public IEnumerator Start () {
		while (true) {
			//ターンポジションの端にスプライトが行ったらturnをtrueにして戻す仕組み
			if (!turn && transform.localPosition.x <= turnPoint) {
				// The slide speed is saved and zeroed so the sprite stands still during the turn
				// frames, then restored.
				float tempSlideSpeed = slideAnim.speed;
				slideAnim.speed = 0;
				
				yield return StartCoroutine(spriteReplase(6));
				//6, 7→止め→6
				yield return StartCoroutine(spriteReplase(7));
				yield return new WaitForSeconds(stoppingTime);
				yield return StartCoroutine(spriteReplase(6));
				turn = true;
				slideAnim.speed = tempSlideSpeed;
			}
			
			//Sprite arrenge property
			currentIndex ++;
			//loop sprite form 1 to 5
			if (currentIndex > 5) {
				currentIndex = 1;
			}//endif
			
			if (turn && transform.localPosition.x >= 320) {
				turn = false;;
			}
			
			//change sprite
			yield return StartCoroutine(spriteReplase(currentIndex));
		}//end while
		
	}//end start

	public IEnumerator spriteReplase(int index) {
		
			//change sprite
			((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName = namePrefix + "0" + index;
			//change size
			((UISprite)gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			// Each frame shows for at least 0.08 seconds, counted across frames; index 3 with the
			// default prefix gives the name dribbling_01_03.
			float i = 0;
			while (i < 0.08f) {
				i += Time.deltaTime;
				yield return null;
			}
	}
	
}//end class
