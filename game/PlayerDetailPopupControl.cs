/*
 * Fills a player detail popup. Each setAll overload stores the player ID and flags, then starts a
 * coroutine. That coroutine hands the ID and the unique-ID flag to the top panel, hex graph and
 * status children, writes the description label, and after a short pause starts the hex graph's
 * hexMove. isPlayerUniqueID picks the data source: when true, the ID indexes
 * DataControlBase.player and the master data is that record's "m_player" entry; when false, the ID
 * indexes DataControlBase.m_player directly. The plain setters only change fields and refresh
 * nothing until setAll runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PlayerDetailPopupControl : MonoBehaviour
{
    [SerializeField]
    private bool isPlayerUniqueID;
    [SerializeField]
    private string playerID;

    /// <summary>
    /// Not serialized, and only the three-argument setAll writes it, so the other overloads reuse
    /// whatever value an earlier call left.
    /// </summary>
    private bool isAwake;

    public PlayerDetailPopupControl()
    {
        playerID = string.Empty;
    }

    public virtual IEnumerator setAll()
    {
		transform.Find("infoPanel/Camera").transform.localPosition = new Vector3(0, -13, 0);
		(transform.Find("infoPanel/topPanel").gameObject.GetComponent(typeof(PlayerDetailTopPanelReplace)) as PlayerDetailTopPanelReplace).setAll(playerID, isPlayerUniqueID);
		StartCoroutine_Auto((transform.Find("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(PlayerDetailHexControl)) as PlayerDetailHexControl).setAll(playerID, isPlayerUniqueID));
		(transform.Find("infoPanel/statuses").gameObject.GetComponent(typeof(PlayerDetailStatusReplace)) as PlayerDetailStatusReplace).setAll(playerID, isPlayerUniqueID);
		(transform.Find("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(PlayerDetailHexControl)) as PlayerDetailHexControl).setIsAwake(isAwake);
		StartCoroutine_Auto((transform.Find("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(PlayerDetailHexControl)) as PlayerDetailHexControl).setAll());
		Dictionary<string,object> player;
		Dictionary<string,object> m_player;
		// Both branches leave m_player holding the record that carries "description"; in the
		// non-unique branch, player and m_player are the same dictionary.
		if (isPlayerUniqueID)
		{
			object tempObject263 = (DataControlBase.player[playerID]);
			// Coerce runs only when the stored value is not already a Dictionary<string,object>,
			// and the cast below still throws if that conversion does not yield one.
			if (!(tempObject263 is Dictionary<string,object>)) tempObject263 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject263, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject263;
			object tempObject264 = (player["m_player"]);
			if (!(tempObject264 is Dictionary<string,object>)) tempObject264 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject264, typeof(Dictionary<string,object>));
			m_player = (Dictionary<string,object>) tempObject264;
		}
		else 
		{
			object tempObject265 = (DataControlBase.m_player[playerID]);
			if (!(tempObject265 is Dictionary<string,object>)) tempObject265 = Boo.Lang.Runtime.RuntimeServices.Coerce(tempObject265, typeof(Dictionary<string,object>));
			player = (Dictionary<string,object>) tempObject265;
			m_player = player;
		}
		(transform.Find("infoPanel/DescriptionPanel/description").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = (m_player)["description"].ToString();
		// 5f / 7 is about 0.714 seconds, so hexMove starts only after that pause, once the earlier
		// hex graph coroutines have been started.
		yield return new WaitForSeconds(5f / 7);
		{
			StartCoroutine_Auto((transform.Find("infoPanel/popUpHexGraphPanel").gameObject.GetComponent(typeof(PlayerDetailHexControl)) as PlayerDetailHexControl).hexMove());
		}
    }


    public virtual void setAll(string player_id)
    {
            // Only the ID is stored here, and the flags keep their current field values, so
            // callers that need the unique lookup must set isPlayerUniqueID before this runs.
            playerID = player_id;
			StartCoroutine_Auto(setAll());
    }

    public virtual void setAll(string player_id, bool isUnique)
    {
        isPlayerUniqueID = isUnique;
        setAll(player_id);
    }

    public virtual void setAll(string player_id,bool isUnique,bool isAwakeFlg){
		isAwake = isAwakeFlg;
		isPlayerUniqueID = isUnique;
	
		setAll(player_id);
	}


    //変数playerIDのsetterメソッド
    public virtual void setPlayerID(string player_id)
    {
        playerID = player_id;
    }

    //変数playerIDのgetterメソッド
    public virtual string getPlayerID()
    {
        return playerID;
    }

    //変数playerUniqueIDのsetterメソッド
    public virtual void setPlayerUniqueID(string player_id)
    {
        // Unlike setPlayerID, this also forces the unique-ID lookup on; like every setter here, it
        // starts no refresh.
        isPlayerUniqueID = true;
        playerID = player_id;
    }

    //変数isUniqueIDのsetterメソッド

    public virtual void setIsUnique(bool isUnique)
    {
        isPlayerUniqueID = isUnique;
    }

    //変数isUniqueIDのgetterメソッド
    public virtual bool getIsUnique()
    {
        return isPlayerUniqueID;
    }
    // Use this for initialization
    public virtual void Main()
    {
    }
}
