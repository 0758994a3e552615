/*
 * Shows a player's position and name in the name part of a detail view. setPlayerPos maps
 * "position_id" to a short caption and a background tint, and setPlayerName reads the name from
 * the nested "base" dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class playerBookPlayerDetailNameReplace : MonoBehaviour
{
	
	/**
	 * プレイヤー情報をセットする(名前部分)
	 */
	public virtual void setAll(Dictionary<string,object> m_palyer){
		setPlayerPos(m_palyer);
		setPlayerName(m_palyer);
		
	}
	
	/**
	 * プレイヤー情報をセットする(ポジション)
	 */
	public virtual void setPlayerPos (Dictionary<string, object> m_player){
		
		string pos = m_player["position_id"].ToString();
		string posNameWord = "---";
		// The starting colour equals the "2" colour and is kept for unknown ids, which show "---";
		// every tint uses alpha 0.6.
		Color posColor = new Color(0.85f,0.63f,0.10f,0.6f);
		
		switch( pos){
			case "1":
				posNameWord = "FW";
				posColor = new Color(0.85f,0.10f,0.10f,0.6f);
				break;
				
			case "2":
				posNameWord = "OMF";
				posColor = new Color(0.85f,0.63f,0.10f,0.6f);
				break;
				
			case "3":
				posNameWord = "DMF";
				posColor = new Color(0.85f,0.52f,0.10f,0.6f);
				break;
				
			case "4":
				posNameWord = "SDF";
				posColor = new Color(0.10f,0.40f,0.76f,0.6f);
				break;
				
			case "5":
				posNameWord = "CDF";
				posColor = new Color(0.05f,0.27f,0.54f,0.6f);
				break;
				
			case "6":
				posNameWord = "GK";
				posColor = new Color(0.00f,0.00f,0.00f,0.6f);
				break;
				
			default:
				posNameWord = "---";
				break;
		}
		
		((UILabel)transform.Find ("caption").gameObject.GetComponent (typeof(UILabel))).text =
			posNameWord;
		((UISprite)transform.Find ("back").gameObject.GetComponent(typeof(UISprite))).color =
			posColor;
	}
	
	
	/**
	 * プレイヤー情報をセットする(選手名)
	 */
	public virtual void setPlayerName (Dictionary<string, object> m_player){
		Dictionary<string,object> tmpDictionary = (Dictionary<string,object>)m_player["base"];
		// This is a direct cast, so "player_name" must hold a string or null; the top panel
		// converts with ToString instead.
		string name = (string)tmpDictionary["player_name"];
		((UILabel)transform.Find ("label").gameObject.GetComponent (typeof(UILabel))).text =
			name;

	}
}
