/*
 * Animates this object's UILabel from zero to a target over countTime seconds, one update per
 * frame, when doCountUp runs as a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AwakeCountUp : MonoBehaviour
{
	private int count;
	private int maxCount;
	public float countTime ;

	//コンストラクタ
	public AwakeCountUp ()
	{
		countTime = 1;
	}
	public virtual void setMaxCount (int c)
	{
		maxCount = c;
	}
	public virtual void init()
	{
		count = 0;
		maxCount = 0;
	}
	public virtual IEnumerator doCountUp(int c){
		init();
		yield return null;
		Debug.Log (c);
		maxCount = c;
		//tの初期化
		float t = 0;
		while (true) { 
			//最終地点への移動開始
			if (t <= countTime){
				t += Time.deltaTime;
			}else{
				//移動終了時の補正
				t = countTime;
			}
			//移動
			count = (int)(maxCount * (t / countTime));
			if(count < 10){
				((UILabel)gameObject.GetComponent (typeof(UILabel))).text = "+" + "   " + count.ToString();
			}else{
				((UILabel)gameObject.GetComponent (typeof(UILabel))).text = "+" + count.ToString();
			}
			//移動終了
			if (t == countTime){ 
				break; 
			}
			yield return null;
		}
		yield return null;
	}
}
