/*
 * Fills the player card on the awakening panel with a skill meter, awakening stars with a count
 * label, and the standing character sprite. The two-argument setAll stores the uniqueness flag,
 * the one-argument overload stores the ID, and the parameterless one runs the three steps in
 * order. Each step reads both fields and looks the player up in DataControlBase, going through
 * playerUniqueIDToID for master lookups when the ID is unique.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class AwakeSelectPlayerCardReplace : MonoBehaviour {
/// <summary>
/// Chooses between the per-player record (true) and master data only (false); master-only cards
/// show zero awakenings and an empty skill meter.
/// </summary>
[SerializeField]
private Boolean isPlayerUniqueID= false;

[SerializeField]
private String playerID= String.Empty;

public  void setAll (  )
{
    this.setPlayerSkillMeter(  );
    this.setStarNum(  );
    this.characterReplaceWithStand(  );
}

public void setAll ( String player_id )
{
    this.playerID = player_id;
    this.setAll(  );
}

public void setAll ( String player_id, Boolean isUnique )
{
    this.isPlayerUniqueID = isUnique;
    this.setAll( player_id );
}

/// <summary>
/// The label reads awakenings over maximum, so awake_cnt 2 and max_awake_cnt 5 give "2/5"; the star
/// component receives the raw playerID, not the resolved master ID.
/// </summary>
public void setStarNum (  )
{
    String id= null;
    Dictionary<string, object> player= null;
    Dictionary<string, object> m_player= null;
    String awakeNumStr= null;
    if ( this.isPlayerUniqueID ) {
        id = (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
        player = ((Dictionary<string, object>) ( DataControlBase.player[ this.playerID ] as Dictionary<string, object> ));
        m_player = ((Dictionary<string, object>) ( player["m_player"] as Dictionary<string, object> ));
        awakeNumStr = player["awake_cnt"].ToString(  );
    }
    else {
        id = this.playerID;
        m_player = ((Dictionary<string, object>) ( DataControlBase.m_player[ id ] as Dictionary<string, object> ));
        awakeNumStr = "0";
    }
    ((starReplaceScript)this.transform.Find( "star"  ).gameObject.GetComponent(  typeof( starReplaceScript) )).id = this.playerID;
    ((starReplaceScript)this.transform.Find( "star"  ).gameObject.GetComponent(  typeof( starReplaceScript) )).awakeStarReplace(  );
    ((UILabel)this.transform.Find( "starLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = (awakeNumStr + ( "/" + m_player["max_awake_cnt"].ToString(  ) ));
}

/// <summary>
/// skill_point is divided by 100 for the slider, so 50 gives 0.5; master-only cards get 0.
/// </summary>
public void setPlayerSkillMeter (  )
{
    if ( this.isPlayerUniqueID ) {
        String id= (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
        Dictionary<string, object> player= ((Dictionary<string, object>) ( DataControlBase.player[ this.playerID ] as Dictionary<string, object> ));
        NDebug.NDebugLog( ( float.Parse( player["skill_point"].ToString(  ) ) / 100 ).ToString(  ) );
        ((UISlider)this.transform.Find( "skillMeter"  ).gameObject.GetComponent(  typeof( UISlider) )).sliderValue = ( float.Parse( player["skill_point"].ToString(  ) ) / 100 );
        NDebug.NDebugLog( languageControlScript.getWord(  "1294" ) );
    }
    else {
        NDebug.NDebugLog( languageControlScript.getWord(  "1295" ) );
        ((UISlider)this.transform.Find( "skillMeter"  ).gameObject.GetComponent(  typeof( UISlider) )).sliderValue = 0;
    }
}

/// <summary>
/// Differs from characterReplace only in passing 1 instead of 0 as the last argument of
/// spriteReplace.
/// </summary>
public void characterReplaceWithStand (  )
{
    String id= null;
    if ( this.isPlayerUniqueID ) {
        id = (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
    }
    else {
        id = this.playerID;
    }
    GameObject gameController= GameObject.Find( "gameController"  );
    ((widgetControlScript)gameController.gameObject.GetComponent(  typeof( widgetControlScript) )).spriteReplace( id, this.gameObject, 1 );
}

public void characterReplace (  )
{
    String id= null;
    if ( this.isPlayerUniqueID ) {
        id = (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
    }
    else {
        id = this.playerID;
    }
    GameObject gameController= GameObject.Find( "gameController"  );
    ((widgetControlScript)gameController.gameObject.GetComponent(  typeof( widgetControlScript) )).spriteReplace( id, this.gameObject, 0 );
}


}
