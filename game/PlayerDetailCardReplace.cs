/*
 * Fills a player card with a skill slider, an awakening star label, a cost label and a character
 * sprite. playerID holds either a per-player unique ID, looked up in DataControlBase.player, or a
 * master ID, looked up in DataControlBase.m_player. isPlayerUniqueID picks which, and each setter
 * converts the ID or reads the record to match. The setAll overloads store the flag and ID, then
 * call the four setters in a fixed order, so the ID must be set before any setter runs on its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityScript.Lang;

[Serializable]
public class PlayerDetailCardReplace : MonoBehaviour {
	
	/// <summary>
	/// When true, playerID is a unique ID and the player's own record (skill points, awakening
	/// count) is read; when false only master data is used.
	/// </summary>
	[SerializeField]
	private bool isPlayerUniqueID;
	[SerializeField]
	private string playerID;
	
	public PlayerDetailCardReplace (){
		playerID = string.Empty;
	}
	public virtual void setAll (){
		setPlayerSkillMeter();
		setStarNum ();
		setCostNum();
		characterReplaceWithStand();
	}
	public virtual void setAll (string player_id){
		playerID = player_id;
		setAll();
	}
	public virtual void setAll (string player_id, bool isUnique){
		isPlayerUniqueID = isUnique;
		setAll(player_id);
	}
	
	/// <summary>
	/// Editor context-menu action that sets the skillMeter slider to 0.5 regardless of data.
	/// </summary>
	[ContextMenu ("RUN")]
	public virtual void testSetMeter (){
		((UISlider)transform.Find("skillMeter").gameObject.GetComponent(typeof(UISlider))).sliderValue = 0.5f;
	}
	
	/// <summary>
	/// skill_point is read as a string, parsed and divided by 100, so 50 points gives a slider
	/// value of 0.5. Master-only cards show an empty meter.
	/// </summary>
	public virtual void setPlayerSkillMeter (){
		if(isPlayerUniqueID)
		{
			var player_id = dataControlScript.playerUniqueIDToID(playerID) as string;
			var _player = DataControlBase.player[playerID] as System.Collections.Generic.Dictionary<string, object>;
			NDebug.NDebugLog(((System.Single)(UnityBuiltins.parseFloat(_player["skill_point"].ToString()))/100).ToString());
			((UISlider)transform.Find("skillMeter").gameObject.GetComponent(typeof(UISlider))).sliderValue = ((System.Single)(UnityBuiltins.parseFloat(_player["skill_point"].ToString())))/100;
			NDebug.NDebugLog(languageControlScript.getWord("1294"));
			
			
		}else{
			NDebug.NDebugLog(languageControlScript.getWord("1295"));
			((UISlider)transform.Find("skillMeter").gameObject.GetComponent(typeof(UISlider))).sliderValue = 0f;
		}
	}
	
	/// <summary>
	/// The star component receives playerID as stored, not the converted ID. The label reads
	/// awake_cnt/max_awake_cnt, e.g. "2/5"; master-only cards always show 0 awakened.
	/// </summary>
	public virtual void setStarNum (){
		string player_id;
		System.Collections.Generic.Dictionary<string, object> _player;
		System.Collections.Generic.Dictionary<string, object> _m_player;
		string awake_cnt;
		if(isPlayerUniqueID)
		{
			player_id = dataControlScript.playerUniqueIDToID(playerID) as string;
			_player = DataControlBase.player[playerID] as System.Collections.Generic.Dictionary<string, object>;
			_m_player = _player["m_player"] as System.Collections.Generic.Dictionary<string, object>;
			awake_cnt = _player["awake_cnt"].ToString();
		}else{
			player_id = playerID;
			_m_player = DataControlBase.m_player[player_id] as System.Collections.Generic.Dictionary<string, object>;
			awake_cnt = "0";
		}
		((starReplaceScript)transform.Find("star").gameObject.GetComponent(typeof(starReplaceScript))).id = playerID;
		((starReplaceScript)transform.Find("star").gameObject.GetComponent(typeof(starReplaceScript))).awakeStarReplace();
		((UILabel)transform.Find("starNumLabel").gameObject.GetComponent(typeof(UILabel))).text = (((awake_cnt + "/")) + _m_player["max_awake_cnt"].ToString());
	}
	
	/// <summary>
	/// Cost always comes from master data, reached through the player's embedded m_player entry
	/// when the ID is unique.
	/// </summary>
	public virtual void setCostNum (){
		string player_id;
		System.Collections.Generic.Dictionary<string, object> _player;
		System.Collections.Generic.Dictionary<string, object> _m_player;
		if(isPlayerUniqueID)
		{
			player_id = dataControlScript.playerUniqueIDToID(playerID) as string;
			_player = DataControlBase.player[playerID] as System.Collections.Generic.Dictionary<string, object>;
			_m_player = _player["m_player"] as System.Collections.Generic.Dictionary<string, object>;
		}else{
			player_id = playerID;
			_m_player = DataControlBase.m_player[player_id] as System.Collections.Generic.Dictionary<string, object>;
		}
		
		((UILabel)transform.Find("costNumLabel").gameObject.GetComponent(typeof(UILabel))).text = _m_player["cost"].ToString();
	}
	
	/// <summary>
	/// Sprites are keyed by the converted master ID. This passes 1 to spriteReplace where
	/// characterReplace passes 0.
	/// </summary>
	public virtual void characterReplaceWithStand (){
		string player_id;
		if(isPlayerUniqueID)
		{
			player_id = dataControlScript.playerUniqueIDToID(playerID) as string;
		}else{
			player_id = playerID;
		}
		
		// gameController is found by name on each call, so it must exist in the scene.
		GameObject w = GameObject.Find("gameController");
		((widgetControlScript)w.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(player_id,gameObject,1);
	}
	public virtual void characterReplace (){
		string player_id;
		if(isPlayerUniqueID)
		{
			player_id = dataControlScript.playerUniqueIDToID(playerID) as string;
		}else{
			player_id = playerID;
		}
		
		GameObject w = GameObject.Find("gameController");
		((widgetControlScript)w.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(player_id,gameObject,0);
	}
	
	
	public virtual void setPlayerID (string player_id){
		playerID = player_id;
	}
	
	public virtual string getPlayerID (){
		return playerID;
	}
	
	/// <summary>
	/// Also turns on unique-ID mode, whereas setPlayerID leaves the flag unchanged.
	/// </summary>
	public virtual void setPlayerUniqueID (string player_id){
		isPlayerUniqueID = true;
		playerID = player_id;
	}
	
	public virtual void setIsUnique (bool isUnique){
		isPlayerUniqueID = isUnique;
	}
	
	public virtual bool getIsUnique (){
		return isPlayerUniqueID;
	}
	
	public virtual void Main (){
	}
}
