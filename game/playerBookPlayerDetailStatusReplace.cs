/*
 * Builds the overall rating of a player from six status bars. setStatuses starts each bar's setAll
 * coroutine and at once adds that bar's getPosParam to totalParam. This works because each bar
 * finishes its work before its first yield, inside StartCoroutine. setTotalParam then maps the
 * total to a rank letter and plus flag and shows them as sprites.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class playerBookPlayerDetailStatusReplace : MonoBehaviour
{
	//6項目
	public GameObject[] statuses = new GameObject[6];
	
	public GameObject totalParamRank;
	
	[SerializeField]
	private float totalParam;

	
	
	/**
	 * ステータスをセットする
	 */
	public virtual void setAll(Dictionary<string,object> m_player){
		setStatuses(m_player);
		setTotalParam();
	}
	
	/**
	 * ステータスをセットする
	 */
	public virtual void setStatuses (Dictionary<string, object> m_player)
	{
		// Reset so that showing another player does not add to the previous total.
		totalParam = 0;
		for (int i = 0; i<6; i++) {
			StartCoroutine(((playerBookPlayerDetailStatusBarReplace)statuses[i].gameObject.GetComponent (typeof(playerBookPlayerDetailStatusBarReplace)))
				.setAll(m_player));
			
			totalParam += 
				((playerBookPlayerDetailStatusBarReplace)statuses[i].gameObject.GetComponent (typeof(playerBookPlayerDetailStatusBarReplace)))
				.getPosParam();
		}
	}
	
	
	/**
	 *　ステータス総合をセットする
	 */
	public virtual void setTotalParam ()
	{

		float total = totalParam;
		string rank = null;
		bool plusFlg = false;
		
		// Bands run from 5500 and above down to below 500. For example, a total of 4600 falls in
		// 4500 to 4750 and gives A without plus, and 5500 or more gives S with plus.
		if(total >= 5500){
			rank = "S";
			plusFlg = true;
		}else if(total <5500 && total >= 5000){
			rank = "S";
			plusFlg = false;
		
		}else if(total <5000 && total >= 4750){
			rank = "A";
			plusFlg = true;
			
		}else if(total <4750 && total >= 4500){
			rank = "A";
			plusFlg = false;
		
		}else if(total <4500 && total >= 4250){
			rank = "B";
			plusFlg = true;
			
		}else if(total <4250 && total >= 4000){
			rank = "B";
			plusFlg = false;
		
		}else if(total <4000 && total >= 3750){
			rank = "C";
			plusFlg = true;
			
		}else if(total <3750 && total >= 3500){
			rank = "C";
			plusFlg = false;
		
		}else if(total <3500 && total >= 3250){
			rank = "D";
			plusFlg = true;
			
		}else if(total <3250 && total >= 3000){
			rank = "D";
			plusFlg = false;
		
		}else if(total <3000 && total >= 2500){
			rank = "E";
			plusFlg = true;
			
		}else if(total <2500 && total >= 2000){
			rank = "E";
			plusFlg = false;
		
		}else if(total <2000 && total >= 1500){
			rank = "F";
			plusFlg = true;
			
		}else if(total <1500 && total >= 1000){
			rank = "F";
			plusFlg = false;
		
		}else if(total <1000 && total >= 500){
			rank = "G";
			plusFlg = true;
			
		}else if(total <500){
			rank = "G";
			plusFlg = false;

		}
		
		NDebug.NDebugLog(rank);
		
		((UISprite)totalParamRank.transform.Find ("rank").gameObject.GetComponent (typeof(UISprite))).spriteName = "edit_" + rank;
		((UISprite)totalParamRank.transform.Find ("rank").gameObject.GetComponent (typeof(UISprite))).MakePixelPerfect();
		
		// The plus object's sprite name is still set when it is hidden; the rank sprite is "edit_"
		// plus the letter, and the plus sprite adds "plus" after it.
		totalParamRank.transform.Find ("plus").gameObject.SetActive(plusFlg);
		((UISprite)totalParamRank.transform.Find ("plus").gameObject.GetComponent (typeof(UISprite))).spriteName = "edit_" + rank + "plus";
		((UISprite)totalParamRank.transform.Find ("plus").gameObject.GetComponent (typeof(UISprite))).MakePixelPerfect();
	}
}
