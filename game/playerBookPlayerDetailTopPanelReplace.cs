/*
 * Sets the top panel's name label to the player's name from the nested "base" dictionary and tints
 * it with a fixed colour; setAll only forwards to setPlayerName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class playerBookPlayerDetailTopPanelReplace : MonoBehaviour
{

	public virtual void setAll (Dictionary<string, object> m_player){
		setPlayerName(m_player);

	}

	public virtual void setPlayerName (Dictionary<string, object> m_player){
		Dictionary<string,object> tmpDictionary = (Dictionary<string,object>)m_player["base"];
		string name = tmpDictionary["player_name"].ToString();
		((UILabel)transform.Find("nameLabel").gameObject.GetComponent(typeof(UILabel))).text =
			name;
		((UILabel)transform.Find("nameLabel").gameObject.GetComponent(typeof(UILabel))).color = 
			PokesakaConstDefine.playerDetailNameColor;
	}
}
