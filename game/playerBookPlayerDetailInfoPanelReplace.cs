/*
 * Fills the information tab labels of a player detail view from one player dictionary: team name,
 * country, the "series" value, a rarity word and a combo count. setAll calls each setter in turn.
 * Each setter reads its own keys, turns the value into text and writes it to a UILabel found by a
 * fixed child path under this object. The setters share no state, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class playerBookPlayerDetailInfoPanelReplace : MonoBehaviour
{
	
	/**
	 * プレイヤー情報をセットする(情報タブ)
	 */
	public virtual void setAll(Dictionary<string,object> m_player){
		setTeamName(m_player);
		setCountry(m_player);
		setAge(m_player);
		setRare(m_player);
		setCombo(m_player);
		
	}
	
	
	/**
	 * プレイヤー情報をセットする(情報タブ)
	 */
	public virtual void setTeamName (Dictionary<string, object> m_player){
		string teamName = "failed";
		// Team ids are compared as strings, so "team_id" is converted with ToString before the
		// lookup; when the team is absent or its name is null the label keeps the placeholder
		// text.
		if (dataControlScript.team.ContainsKey(m_player ["team_id"].ToString ())) {
			Dictionary<string, object> team = 
					(Dictionary<string, object>)dataControlScript.team [m_player ["team_id"].ToString ()];
			if(team["team_name"]!=null)teamName = team ["team_name"].ToString ();
		}
		((UILabel)transform.Find ("clubNamePanel/label").gameObject.GetComponent (typeof(UILabel))).text =
			teamName;	
	}
	
	
	/**
	 * プレイヤー情報をセットする(情報タブ)
	 */
	public virtual void setCountry (Dictionary<string, object> m_player){
		// Country sits in the nested "base" dictionary, not at the player's top level.
		Dictionary<string,object> tmpDictionary = (Dictionary<string,object>)m_player["base"];
		string country = tmpDictionary["country"].ToString();
		((UILabel)transform.Find ("countryPanel/label").gameObject.GetComponent (typeof(UILabel))).text =
			country;
	
	}
	
	
	/**
	 * プレイヤー情報をセットする(情報タブ)
	 */
	public virtual void setAge (Dictionary<string, object> m_player){
		string age =m_player["series"].ToString();
		((UILabel)transform.Find ("agePanel/label").gameObject.GetComponent (typeof(UILabel))).text =
			age;
	}
	
	/**
	 * プレイヤー情報をセットする（情報タブ）
	 */
	public virtual void setRare (Dictionary<string, object> m_player){
		
		string rare = languageControlScript.getWord("1058");
		string rareNum = m_player["rare"].ToString();
		
		// Rarity values "1" through "8" each pick their own word id; any other value falls back to
		// the same word as the starting default.
		if(rareNum == "1") {
			rare = languageControlScript.getWord("1059");
		}else if(rareNum == "2"){
			rare = languageControlScript.getWord("1060");
		}else if(rareNum == "3"){
			rare = languageControlScript.getWord("1061");
		}else if(rareNum == "4"){
			rare = languageControlScript.getWord("1062");
		}else if(rareNum == "5"){
			rare = languageControlScript.getWord("346");
		}else if(rareNum == "6"){
			rare = languageControlScript.getWord("1063");
		}else if(rareNum == "7"){
			rare = languageControlScript.getWord("1064");
		}else if(rareNum == "8"){
			rare = languageControlScript.getWord("1065");
		}else{
			rare = languageControlScript.getWord("1058");
		}
		((UILabel)transform.Find ("rarePanel/label").gameObject.GetComponent (typeof(UILabel))).text =
			rare;
	}
	
	/**
	 * プレイヤー情報をセットする（情報タブ)
	 */
	public virtual void setCombo (Dictionary<string, object> m_player){
		string ids = m_player["combo_ids"].ToString();
		// The count is the number of comma-separated entries, e.g. "3,7,12" splits into three
		// parts and the label shows 3.
		string[] idArray = ids.Split(char.Parse(","));
		int comboCount = UnityScript.Lang.UnityBuiltins.parseInt(idArray.Length);
		((UILabel)transform.Find ("comboPanel/comboCount").gameObject.GetComponent (typeof(UILabel))).text =
			comboCount.ToString();
	}
}
