/*
 * Shows gauge slots whose visibility and sprite follow a maximum, a current count and a point
 * value; the dictionary overload reads these from player data and passes them to the integer
 * overload, which draws.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class AwakeCountGauge : MonoBehaviour
{
	//スキルゲージ
	public List<GameObject> awakeGauge; 
	//アクティブゲージ最大数
	public int maxAwakeCount;
	//アクティブゲージ数
	public int awakeCount;
	//獲得予定ポイント
	public int awakePoint;


	//コンストラクタ
	public AwakeCountGauge ()
	{		
		awakeGauge = new List<GameObject>();
	}



	/// <summary>
	/// 覚醒ゲージ変更
	/// </summary>
	public virtual void replaceGauge (int max, int count, int point)
	{
		maxAwakeCount = max;
		awakeCount = count;
		awakePoint = point;
		// Slots under point minus count turn blue and other filled slots yellow: max 5, count 3,
		// point 4 gives one blue, two yellow, two black; point at or below count gives no blue.
		int actCnt = awakePoint - awakeCount;

		for (int i = 0; i < awakeGauge.Count; i++) {
			if (i < maxAwakeCount) {
				awakeGauge [i].gameObject.SetActive (true);
				if (i < awakeCount) {
					if (i < actCnt) {
						//黒->黄->青の順に点灯
						((UISprite)awakeGauge [i].gameObject.GetComponent (typeof(UISprite))).spriteName = "Kakusei_Blue";
					} else {
						((UISprite)awakeGauge [i].gameObject.GetComponent (typeof(UISprite))).spriteName = "Kakusei_Yellow";					
					}
				} else {
					((UISprite)awakeGauge [i].gameObject.GetComponent (typeof(UISprite))).spriteName = "Kakusei_Black";
				}
			} else {
				awakeGauge [i].gameObject.SetActive (false);
			}
		}
	}
	public virtual void replaceGauge (Dictionary<string,object> player)
	{	
		Dictionary<string,object> info = (Dictionary<string,object>)player ["m_player"];

		// The maximum comes from the nested m_player entry, while the count and points come from
		// the top level.
		int maxCnt = UnityBuiltins.parseInt (info ["max_awake_cnt"].ToString ());

		//指定した値を切り捨てて返します
		int count = UnityBuiltins.parseInt (player ["awake_cnt"].ToString ());
		int point = UnityBuiltins.parseInt (player ["awake_point"].ToString ());
		replaceGauge (maxCnt, count , point);
	}
}
