/*
 * Fills six status bars for one player and shows a letter rank with an optional plus for their
 * summed values. Each setAll overload stores the id and the unique flag, then runs setStatuses
 * before setTotalParam. That order is required, because setTotalParam reads the totalParam that
 * setStatuses accumulates. Each bar's setAll is started as a coroutine and its getPosParam is read
 * straight afterwards, so the sum reflects what the bar computed before its first yield.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDetailStatusReplace : MonoBehaviour
{
	[SerializeField]
	private bool isPlayerUniqueID = false;
	[SerializeField]
	private string playerID = string.Empty;
	/// <summary>
	/// setStatuses indexes slots 0 to 5, and each slot must carry a PlayerDetailStatusBarReplace.
	/// </summary>
	public GameObject[] statuses = new GameObject[6];
	public GameObject totalParamRank;
	[SerializeField]
	private float totalParam = 0;
	public virtual void setAll ()
	{
		setStatuses ();
		setTotalParam ();
	}

	public virtual void setAll ( string player_id )
	{
		playerID = player_id;
		setAll ();
	}

    public virtual void setAll(string player_id, bool isUnique)
    {
        isPlayerUniqueID = isUnique;
        setAll(player_id);
    }

	public virtual void setStatuses ()
	{
		// Reset first, so calling setAll again does not add onto the previous player's total.
		totalParam = 0;
		for(int cnt =0;cnt < 6;cnt++){
			StartCoroutine(((PlayerDetailStatusBarReplace)statuses[cnt].gameObject.GetComponent(typeof(PlayerDetailStatusBarReplace))).setAll( playerID ,isPlayerUniqueID) );
			totalParam += ((PlayerDetailStatusBarReplace)statuses[cnt].gameObject.GetComponent(typeof(PlayerDetailStatusBarReplace))).getPosParam ();
		}
	}

	public virtual void setTotalParam ()
	{
		string rank;
		bool isPlus;
		// From 3000 up, ranks D to S come in 250-wide steps, alternating plus and plain; below
		// 3000, E to G use 500-wide steps. For example, 5500 gives S plus, 4600 gives A, 2600
		// gives E plus, and anything under 500 gives plain G.
		if(totalParam >= 5500){
			rank = "S";
			isPlus = true;
		}else if(totalParam < 5500 && totalParam >= 5000){
			rank = "S";
			isPlus = false;
		}else if(totalParam < 5000 && totalParam >= 4750){
			rank = "A";
			isPlus = true;
		}else if(totalParam < 4750 && totalParam >= 4500){
			rank = "A";
			isPlus = false;
		}else if(totalParam < 4500 && totalParam >= 4250){
			rank = "B";
			isPlus = true;
		}else if(totalParam < 4250 && totalParam >= 4000){
			rank = "B";
			isPlus = false;
		}else if(totalParam < 4000 && totalParam >= 3750){
			rank = "C";
			isPlus = true;
		}else if(totalParam < 3750 && totalParam >= 3500){
			rank = "C";
			isPlus = false;
		}else if(totalParam < 3500 && totalParam >= 3250){
			rank = "D";
			isPlus = true;
		}else if(totalParam < 3250 && totalParam >= 3000){
			rank = "D";
			isPlus = false;

		}else if(totalParam < 3000 && totalParam >= 2500){
			rank = "E";
			isPlus = true;
		}else if(totalParam < 2500 && totalParam >= 2000){
			rank = "E";
			isPlus = false;
		}else if(totalParam < 2000 && totalParam >= 1500){
			rank = "F";
			isPlus = true;
		}else if(totalParam < 1500 && totalParam >= 1000){
			rank = "F";
			isPlus = false;
		}else if(totalParam < 1000 && totalParam >= 500){
			rank = "G";
			isPlus = true;
		}else{
			rank = "G";
			isPlus = false;
		}

		NDebug.NDebugLog(rank);
		((UISprite)((Transform)totalParamRank.transform.Find("rank")).gameObject.GetComponent(typeof(UISprite))).spriteName = "edit_"+rank;
		((UISprite)((Transform)totalParamRank.transform.Find("rank")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect ();
		((Transform)totalParamRank.transform.Find("plus")).gameObject.SetActive(isPlus);
		((UISprite)((Transform)totalParamRank.transform.Find("plus")).gameObject.GetComponent(typeof(UISprite))).spriteName = "edit_"+rank+"plus";
		((UISprite)((Transform)totalParamRank.transform.Find("plus")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect ();
	}

	public virtual void setPlayerID ( string player_id )
	{
		playerID = player_id;
	}
	
	public virtual string getPlayerID ()
	{
		return playerID;
	}

    /// <summary>
    /// Unlike setPlayerID, this also marks the id as unique, which changes how lookups read it.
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
