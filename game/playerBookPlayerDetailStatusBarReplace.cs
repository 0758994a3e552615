/*
 * Drives one of six status bars: the string field key, set from outside, selects a bar colour,
 * three parameter keys, a rank table and a position ratio. setAll must run getColor before
 * setParam, because setParam paints the meters with barColor, and setParam before setRank, because
 * the rank is read from the paramSum it fills. getPosParam returns paramSum times ratio for the
 * caller to total. The coroutine yields only at its end, so all work happens inside the
 * StartCoroutine call itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class playerBookPlayerDetailStatusBarReplace : MonoBehaviour
{
	//3パラメータ
	public GameObject[] paramObjects = new GameObject[3];
	public string key = string.Empty;	
	public string[] keys = new string[3];
	
	public Color barColor;
	public string rank = string.Empty;
	public bool plusFlg;
	public float paramSum;
	public float ratio = 1;

	public UISprite rankPanelSprite;
	public GameObject rankPanelPlus;
	
	
	/**
	 * 全てをセットする
	 */
	public virtual IEnumerator setAll(Dictionary<string,object> m_player){
		getColor();
		setParam(m_player);
		setRank();
		setRatio(m_player);
		yield return null;
	}
	
	/**
	 * パラメータをセットする
	 */
	public virtual void setParam (Dictionary<string, object> m_player)
	{
		
		getKeys(m_player);
		
		// Only the "syu" bar relabels its meters, choosing one set of word ids for position "6"
		// and another for all other positions; the other bars keep the names set on the objects.
		if(key == "syu"){
			string pos = m_player["position_id"].ToString();
			if(pos == "6"){
				((UILabel)paramObjects[0].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("592");
				((UILabel)paramObjects[1].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("591");
				((UILabel)paramObjects[2].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("590");
			}else{
				((UILabel)paramObjects[0].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("589");
				((UILabel)paramObjects[1].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("588");
				((UILabel)paramObjects[2].transform.Find("meterName").gameObject.GetComponent(typeof(UILabel))).text = 
					languageControlScript.getWord("587");
			}
				
		}
		
		//パラメータ配列
		paramSum =0;
		// Each meter shows the raw value, and its slider fills value / 200, so 150 gives 0.75;
		// paramSum adds all three values after being reset to 0, so a repeated call does not
		// accumulate.
		for (int i = 0; i<3; i++) {
			
			((UILabel)paramObjects[i].transform.Find("meterValue").gameObject.GetComponent(typeof(UILabel))).text =
				m_player [keys[i]].ToString();
			((UISprite)paramObjects[i].transform.Find("meterPanel/meter").gameObject.GetComponent(typeof(UISprite))).color =
				barColor;
			((UISlider)paramObjects[i].transform.Find("meterPanel").gameObject.GetComponent(typeof(UISlider))).sliderValue =
				UnityScript.Lang.UnityBuiltins.parseFloat(m_player [keys[i]].ToString()) / 200;
			
			paramSum += UnityScript.Lang.UnityBuiltins.parseFloat(m_player [keys[i]].ToString());
			
		}
		
	}
	
	/**
	 * 算出したステータスからパラメータ部のランクをセットする
	 */
	public virtual void setRank ()
	{
		// Two tables of contiguous bands turn paramSum into a letter and a plus flag, and "sin"
		// uses lower cut-offs near the top. For a sum of 300, other keys give B with plus (290 to
		// 320) while "sin" gives A without plus; any sum below 70 gives G without plus.
		if(key != "sin"){
		if(paramSum >= 450){
			rank = "S";
			plusFlg = true;
		}else if(paramSum < 450 && paramSum >= 400){
			rank = "S";
			plusFlg = false;
		
		}else if(paramSum < 400 && paramSum >= 350){
			rank = "A";
			plusFlg = true;
			
		}else if(paramSum < 350 && paramSum >= 320){
			rank = "A";
			plusFlg = false;
		
		}else if(paramSum < 320 && paramSum >= 290){
			rank = "B";
			plusFlg = true;
			
		}else if(paramSum < 290 && paramSum >= 260){
			rank = "B";
			plusFlg = false;
		
		}else if(paramSum < 260 && paramSum >= 230){
			rank = "C";
			plusFlg = true;
			
		}else if(paramSum < 230 && paramSum >= 210){
			rank = "C";
			plusFlg = false;
		
		}else if(paramSum < 210 && paramSum >= 190){
			rank = "D";
			plusFlg = true;
			
		}else if(paramSum < 190 && paramSum >= 170){
			rank = "D";
			plusFlg = false;
		
		}else if(paramSum < 170 && paramSum >= 150){
			rank = "E";
			plusFlg = true;
			
		}else if(paramSum < 150 && paramSum >= 130){
			rank = "E";
			plusFlg = false;
		
		}else if(paramSum < 130 && paramSum >= 110){
			rank = "F";
			plusFlg = true;
			
		}else if(paramSum < 110 && paramSum >= 90){
			rank = "F";
			plusFlg = false;
		
		}else if(paramSum < 90 && paramSum >= 70){
			rank = "G";
			plusFlg = true;
			
		}else if(paramSum < 70){
			rank = "G";
			plusFlg = false;

		}
		}else{
			if(paramSum >= 400){
			rank = "S";
			plusFlg = true;
		}else if(paramSum < 400 && paramSum >= 350){
			rank = "S";
			plusFlg = false;
		
		}else if(paramSum < 350 && paramSum >= 320){
			rank = "A";
			plusFlg = true;
			
		}else if(paramSum < 320 && paramSum >= 290){
			rank = "A";
			plusFlg = false;
		
		}else if(paramSum < 290 && paramSum >= 270){
			rank = "B";
			plusFlg = true;
			
		}else if(paramSum < 270 && paramSum >= 250){
			rank = "B";
			plusFlg = false;
		
		}else if(paramSum < 250 && paramSum >= 230){
			rank = "C";
			plusFlg = true;
			
		}else if(paramSum < 230 && paramSum >= 210){
			rank = "C";
			plusFlg = false;
		
		}else if(paramSum < 210 && paramSum >= 190){
			rank = "D";
			plusFlg = true;
			
		}else if(paramSum < 190 && paramSum >= 170){
			rank = "D";
			plusFlg = false;
		
		}else if(paramSum < 170 && paramSum >= 150){
			rank = "E";
			plusFlg = true;
			
		}else if(paramSum < 150 && paramSum >= 130){
			rank = "E";
			plusFlg = false;
		
		}else if(paramSum < 130 && paramSum >= 110){
			rank = "F";
			plusFlg = true;
			
		}else if(paramSum < 110 && paramSum >= 90){
			rank = "F";
			plusFlg = false;
		
		}else if(paramSum < 90 && paramSum >= 70){
			rank = "G";
			plusFlg = true;
			
		}else if(paramSum < 70){
			rank = "G";
			plusFlg = false;

		}
		}
		
		((UISprite)transform.Find("paramCategoryPanel/rank").gameObject.GetComponent(typeof(UISprite))).spriteName =
			"evaluation_text_" + rank;
		
		// MakePixelPerfect follows each sprite change so the sprite's size matches the newly named
		// image.
		transform.Find("paramCategoryPanel/plus").gameObject.SetActive(plusFlg);
		((UISprite)transform.Find("paramCategoryPanel/rank").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		
		
		// The same rank and plus are also written to the externally assigned rankPanelSprite and
		// rankPanelPlus, so both must be set before setAll runs.
		rankPanelSprite.spriteName =
			"evaluation_text_" + rank;
		
		rankPanelPlus.gameObject.SetActive(plusFlg);
		rankPanelSprite.MakePixelPerfect();
		
	}
	
	/**
	 * ポジションごとの係数をセットします
	 */
	public virtual void setRatio (Dictionary<string, object> m_player)
	{
		
		// ratio is reset to 1, then taken from the key's six-entry table at position_id - 1, so
		// positions 1 to 6 map to indexes 0 to 5; e.g. "syu" with position "6" gives 6.5.
		ratio = 1;
		
		string pos = m_player["position_id"].ToString();
		float[] ratios = null;
		
		switch(key){
		case "kou":
			 ratios = new float[6]{ 4, 3, 2, 2, 1.5f, 1 };
			break;
		case "syu":
			ratios = new float[]{ 1.5f, 2, 3, 3, 4, 6.5f };
			break;
		case "gi":
			ratios = new float[]{ 3, 3.5f, 3.5f, 3, 2, 1 };
			break;
		case "tai":
			 ratios = new float[]{ 2.5f, 2.5f, 2.5f, 3, 3.5f, 3.5f };
			break;
		case "sin":
			 ratios = new float[]{ 1, 1, 1, 1, 1.5f, 1 };
			break;
		case "toku":
			 ratios = new float[]{ 2, 2, 2, 2, 1.5f, 1 };
			break;
		default:
			break;
		}
		
		ratio = ratios[UnityScript.Lang.UnityBuiltins.parseInt(pos)-1];
		
		
	}
	
	/**
	 *　３つのキーを取得する
	 */
	public virtual void getKeys (Dictionary<string, object> m_player)
	{
		
		// Fills the shared keys array that setParam reads right after; an unmatched key leaves the
		// previous entries in place.
		switch(key){
			//攻撃
			case "kou":
				keys[0] = "param_shoot";
				keys[1] = "param_offtheball";
				keys[2] = "param_heading";
				break;
			
			//守備
			case "syu":
			// For "syu" the keys depend on position: "6" takes the goalkeeper-named fields, and
			// every other position takes the outfield ones.
			string pos = m_player["position_id"].ToString();
			//GKの場合
			if(pos == "6"){
				keys[0] = "param_gk_save";
				keys[1] = "param_gk_run";
				keys[2] = "param_gk_high";	
			}else{
				keys[0] = "param_passcut";
				keys[1] = "param_mark";
				keys[2] = "param_high";
			}
				break;
			
			//技巧
			case "gi":
				keys[0] = "param_pass";
				keys[1] = "param_cross";
				keys[2] = "param_dribble";
				break;
			
			//体力
			case "tai":
				keys[0] = "param_power";
				keys[1] = "param_speed";
				keys[2] = "param_stamina";
				break;

			//メンタル
			case "sin":
				keys[0] = "param_mind";
				keys[1] = "param_offense_cons";
				keys[2] = "param_deffense_cons";
				break;
			
			//特殊
			case "toku":
				keys[0] = "param_corner_kick";
				keys[1] = "param_free_kick";
				keys[2] = "param_penalty_kick";
				break;
		
			default :
				break;
		
		}
		
		
	}
	
	/**
	 * ステータス部分は6つあり、それぞれのバーの色を取得する
	 */
	public virtual void getColor ()
	{
		// An unmatched key leaves barColor at its current value.
		switch (key) {
		//攻撃
		case "kou":
			barColor = PokesakaConstDefine.offensiveBarColor;
			break;
		
		//守備
		case "syu":
			barColor = PokesakaConstDefine.defensiveBarColor;
			break;
		
		//技巧
		case "gi":
			barColor = PokesakaConstDefine.technicBarColor;
			break;
		
		//体力
		case "tai":
			barColor = PokesakaConstDefine.physiqueBarColor;
			break;

		//メンタル
		case "sin":
			barColor = PokesakaConstDefine.mindBarColor;
			break;

		//特殊
		case "toku":
			barColor = PokesakaConstDefine.specialBarColor;
			break;
			
		default :
			break;
		}
	}
	
	/**
	 *　通算のパラメータを取得する
	 */
	public virtual float getPosParam ()
	{
		// This is the weighted score the status panel sums; e.g. a sum of 300 with ratio 2 returns
		// 600.
		return paramSum * ratio;
	}
}
