/*
 * Runs the punch effect on a single bingo tile with the same paused start, delayed play and
 * reverse play on a legacy Animation clip. openFlag blocks a second start until endAnim or
 * moveToFirstFlame clears it. changePunchiedSprite swaps the tile's child sprite and sets
 * isAnimEnd for whatever checks it.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class bingoPunchingAnim : MonoBehaviour {

	public float animDelay;
	public float speed = 1;
	private float animSpeed = 1.48f;
	private bool openFlag = false;
	public bool isAnimStart;
	public bool isAnimEnd;
	public virtual void Awake() {
			openFlag = false;
			isAnimEnd = false;
			isAnimStart = false;
			isAnimEnd = false;
	}
	public virtual void OnEnable() {
		animation[animation.clip.name].time = 0;
		// Clearing openFlag here, and not only in Awake, lets startAnim run again each time the
		// object is re-enabled.
		openFlag = false;
		animation.Play();
		animation[animation.clip.name].speed = 0;
	}

	public virtual IEnumerator startAnim() {
			if (!openFlag) {
					isAnimStart = true;
					//アニメーションを実行して、アニメーションが見える状態にする
					//真っ黒になるので、すぐに一時停止する
					animation.Play ();
					animation [animation.clip.name].speed = 0;
					yield return new WaitForSeconds (animDelay);
					//アニメーションのスピードを通常に戻す
					animation [animation.clip.name].speed = animSpeed * speed;
					openFlag = true;
					};
		}

	public virtual IEnumerator endAnim() {
			animation [animation.clip.name].speed = animSpeed * speed * -1;
			// The if covers only the time reset; Play and the wait below always run.
			if (animation.isPlaying == false)
					animation [animation.clip.name].time = animation [animation.clip.name].length;
					animation.Play ();
					// With speed 1 and a 1.48 s clip, this waits 1 s before openFlag is cleared.
					yield return new WaitForSeconds (animation [animation.clip.name].length / (animSpeed * speed));
					openFlag = false;
	}

	public virtual void moveToFirstFlame() {
			animation [animation.clip.name].time = 0;
			openFlag = false;
	}
	
	public virtual void moveToLastFlame() {
			if (!openFlag) {
					animation [animation.clip.name].time = animation [animation.clip.name].length;
					openFlag = true;
			}
	}

	public virtual float getAnimTimeLength() {
			return animation [animation.clip.name].length / (animSpeed * speed);
	}
	public virtual void changePunchiedSprite() {
			((UISprite)(transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite)))).spriteName = "BingoCellBingo";
			((UISprite)(transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite)))).MakePixelPerfect();
			isAnimEnd = true;
	}
	public virtual void Main () {}
}
