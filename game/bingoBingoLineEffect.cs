/*
 * Plays a bingo line effect on a legacy Animation clip and swaps the sprites of five tiles as it
 * runs. OnEnable rewinds and pauses the clip, startAnim resumes it after animDelay, and endAnim
 * plays it backwards. openFlag records whether the clip is open, so a second start does nothing.
 * changeLineSprite moves through the tiles one per call, and allLineLightOff signals the end
 * through isAnimEnd.
 */
using UnityEngine;
using System.Collections;
using System;

//ビンゴの演出をするスクリプト
[Serializable]
public class bingoBingoLineEffect : MonoBehaviour {

	//animationが開始するまでの時間
	public float animDelay;
	//animationの再生速度
	public float speed = 1;
	//色を付けていくタイルのインデックス
	public int index = 0;
	/// <summary>
	/// Base playback rate, multiplied by speed. With speed 1, a 2.96 s clip plays in 2 s.
	/// </summary>
	private float animSpeed = 1.48f;
	//animationを再生中かどうかの判定用フラグ
	private bool openFlag = false;
	public bool isAnimStart;
	public bool isAnimEnd;
		public virtual void Awake() {
				openFlag = false;
				isAnimEnd = false;
				index = 0;
				isAnimStart = false;
				isAnimEnd = false;
		}
		public virtual void OnEnable() {
			// Rewinding, playing and then setting speed to zero holds the first frame still until
			// startAnim.
			animation[animation.clip.name].time = 0;
			animation.Play();
			animation[animation.clip.name].speed = 0;
		
			Debug.Log(animation.clip.name);
		}

		public virtual IEnumerator startAnim(){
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
				}
		}

		public virtual IEnumerator endAnim() {
				animation [animation.clip.name].speed = animSpeed * speed * -1;
					// If the clip has stopped at its end, its time moves to its length so the
					// reverse pass starts from the last frame.
					if(animation.isPlaying == false)animation[animation.clip.name].time = animation[animation.clip.name].length;
						animation.Play();
						// Waits for the real playback time. speed must be non-zero, or the wait
						// never ends.
						yield return new WaitForSeconds(animation[animation.clip.name].length/(animSpeed*speed));
						openFlag = false;
		}

		public virtual void moveToFirstFlame() {
				animation[animation.clip.name].time = 0;
				openFlag = false;
		}
		
		public virtual void moveToLastFlame() {
				if (!openFlag) {
						animation[animation.clip.name].time = animation[animation.clip.name].length;
						openFlag = true;
				}
		}

		public virtual float getAnimTimeLength() {
				return animation[animation.clip.name].length/(animSpeed*speed);
		}

		public virtual void changeLineSprite() {
				//白い文字から色のついた文字に変化させる
				((UISprite)tiles[index].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).spriteName = "BingoCellBingoEF";
				((UISprite)tiles[index].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				// index is reset only in Awake, so over the object's life the number of calls is
				// limited to the five tiles.
				index++;
		}

		public virtual void allLineLight() {
				for(int i = 0;i < 5;i++) {
						((UISprite)tiles[i].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).spriteName = "BingoCellBingoEF2";
						((UISprite)tiles[i].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				}

		}

		public virtual void allLineLightOff() {
				for(int i = 0;i < 5;i++) {
						((UISprite)tiles[i].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).spriteName = "BingoCellBingo";
						((UISprite)tiles[i].transform.Find("tileImage").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				}
				isAnimEnd = true;
		}

		public GameObject[] tiles = new GameObject[5];
		
	public virtual void Main () {}
}
