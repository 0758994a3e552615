/*
 * Shows a player's name in "nameLabel", coloured with a shared constant. The id is read in one of
 * two ways: as a key into DataControlBase.player, with the master record nested under "m_player",
 * or directly as a key into DataControlBase.m_player. setPlayerRank has no body, so setAll only
 * updates the name.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerDetailTopPanelReplace : MonoBehaviour
{
	[SerializeField]
	private bool isPlayerUniqueID = false;
	[SerializeField]
	private string playerID = string.Empty;

    public virtual void setAll () {
		setPlayerName ();
		setPlayerRank ();
	}

    public virtual void setAll(string player_id){
        playerID = player_id;
        setAll();
    }

    public virtual void setAll(string player_id, bool isUnique){
        isPlayerUniqueID = isUnique;
        setAll(player_id);
    }

    public virtual void setPlayerName()
    {
        Dictionary<string,object> pl;
        Dictionary<string,object> playerMaster;

        // In both branches playerMaster ends up as a master record, whose "base" dictionary
        // supplies "player_name".
        if(isPlayerUniqueID){
            pl = (Dictionary<string,object>)DataControlBase.player[playerID];
            playerMaster = (Dictionary<string,object>)pl["m_player"];
        }else{
            pl = (Dictionary<string,object>)DataControlBase.m_player[playerID];
            playerMaster = pl;
        }

        Dictionary<string,object> playerData = (Dictionary<string,object>)playerMaster["base"];
        ((UILabel)((Transform)this.transform.Find("nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = playerData["player_name"].ToString();
        ((UIWidget)((UILabel)((Transform)this.transform.Find("nameLabel")).gameObject.GetComponent(typeof(UILabel)))).color = PokesakaConstDefine.playerDetailNameColor;
    }

    public virtual void setPlayerRank()
    {
    }

	
	public virtual void setPlayerID ( string player_id )
	{
		playerID = player_id;
	}

    public virtual string getPlayerID()
    {
        return playerID;
    }
    
    /// <summary>
    /// This also sets the unique flag, so setPlayerName then looks the id up in
    /// DataControlBase.player.
    /// </summary>
    public virtual void setPlayerUniqueID(string player_id)
    {
        isPlayerUniqueID = true;
        playerID = player_id;
    }

    public virtual void setIsUnique(bool isUnique)
    {
        isPlayerUniqueID = isUnique;
    }
    
    public virtual bool getIsUnique()
    {
        return isPlayerUniqueID;
    }

	public virtual void Main () {}
}
