/*
 * Fills one awakening-selection panel for a single player. When its onButton child is active, it
 * writes skill names, position, name, uniform icon and national flag into labels and sprites under
 * that child. It then passes the same player ID and flag to a card component, an info component
 * and a hex control. Callers enter through either setAll overload, which store playerID and
 * isPlayerUniqueID and start the setAll coroutine, and the display methods read those two fields.
 * Player data comes from the static DataControlBase tables, and sprite work goes to the
 * widgetControlScript on the gameController object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class AwakeSelectPanel : MonoBehaviour {
/// <summary>
/// When true, playerID is a unique ID keyed into DataControlBase.player and is converted with
/// playerUniqueIDToID before master-table lookups; when false, playerID is itself the
/// DataControlBase.m_player key.
/// </summary>
[SerializeField]
private Boolean isPlayerUniqueID= false;

[SerializeField]
private String playerID= String.Empty;

public  AwakeSelectPlayerCardReplace  awakeSelectPanelCardReplace= null;

public  AwakeSelectInfoPanel  awakeSelectInfoPanel= null;

public  PlayerDetailHexControl  hexControl= null;

/// <summary>
/// Area object handed to fitAreaReplace together with playerID.
/// </summary>
public  GameObject  eriaPanel= null;

public  IEnumerator setAll ()
{
    // Everything is skipped when the onButton child is inactive in the hierarchy, so a hidden
    // panel keeps its old contents.
    if ( this.transform.Find( "onButton"  ).gameObject.activeInHierarchy ) {
        this.setSkill(  );
        this.setPlayerPos(  );
        this.setPlayerName(  );
        // Started but not awaited, so the uniform sprite may still be loading while the later
        // steps run.
        StartCoroutine( this.setUniform(  ) );
        ((widgetControlScript)GameObject.Find( "gameController"  ).gameObject.GetComponent(  typeof( widgetControlScript) )).fitAreaReplace( this.playerID, this.eriaPanel.gameObject );
        this.awakeSelectPanelCardReplace.setAll( this.playerID, this.isPlayerUniqueID );
        this.awakeSelectInfoPanel.setAll( this.playerID, this.isPlayerUniqueID );
        this.hexControl.setIsAwake( false );
        StartCoroutine( this.hexControl.setAll( this.playerID, this.isPlayerUniqueID ) );
        // hexControl.setAll is started but not awaited, so this fixed wait is the only spacing
        // before hexMove begins.
        yield return new WaitForSeconds( 0.71428573f );
        StartCoroutine( this.hexControl.hexMove(  ) );
    }
}

/// <summary>
/// Stores the ID and starts the coroutine; the uniqueness flag keeps whatever value it already had.
/// </summary>
public void setAll ( String player_id )
{
    this.playerID = player_id;
    StartCoroutine( this.setAll(  ) );
}

/// <summary>
/// The flag is assigned before delegating because the coroutine's steps read it to choose which
/// table to use.
/// </summary>
public void setAll ( String player_id, Boolean isUnique )
{
    this.isPlayerUniqueID = isUnique;
    this.setAll( player_id );
}

/// <summary>
/// Resolves the master ID, reads position_id and writes a short label; for example "6" becomes
/// "GK", and any code outside 1 to 6 shows "---".
/// </summary>
public void setPlayerPos (  )
{
    String id;
    if ( this.isPlayerUniqueID ) {
        id = (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
    }
    else {
        id = this.playerID;
    }
    Dictionary<string, object> m_player= ((Dictionary<string, object>) ( DataControlBase.m_player[ id ] as Dictionary<string, object> ));
    String pos_id= m_player["position_id"].ToString(  );
    String pos= "---";
    String switchTMP1= pos_id;
    switch ( switchTMP1 ) {
        case "1": {
            pos = "FW";
            break;
        }
        case "2": {
            pos = "OMF";
            break;
        }
        case "3": {
            pos = "DMF";
            break;
        }
        case "4": {
            pos = "SDF";
            break;
        }
        case "5": {
            pos = "CDF";
            break;
        }
        case "6": {
            pos = "GK";
            break;
        }
        default: {
            pos = "---";
            break;
        }
    }
    ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/PlayerDetailNamePanel/pos"  ).gameObject.GetComponent(  typeof( UILabel) )).text = pos;
}

/// <summary>
/// Acts only for unique IDs; with a master ID the skill labels and buttons keep their previous
/// state. The SP label always receives the first skill's name.
/// </summary>
public void setSkill (  )
{
    if ( this.isPlayerUniqueID ) {
        String skill1NameStr= String.Empty;
        String skill2NameStr= String.Empty;
        Dictionary<string, object> player= ((Dictionary<string, object>) ( DataControlBase.player[ this.playerID ] as Dictionary<string, object> ));
        // When the player table yields no record, the detail entry of dataControlScript.highlight
        // is tried; if that also gives nothing, all three labels read "faild" and button
        // visibility is left unchanged.
        if ( RuntimeServices.EqualityOperator( player, null ) ) {
            if ( ( !RuntimeServices.EqualityOperator( dataControlScript.highlight, null ) && dataControlScript.highlight.ContainsKey(  "detail" ) ) ) {
                player = ((Dictionary<string, object>) ( dataControlScript.highlight["detail"] as Dictionary<string, object> ));
            }
            if ( RuntimeServices.EqualityOperator( player, null ) ) {
                skill1NameStr = "faild";
                skill2NameStr = "faild";
                ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill1Button/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill1NameStr;
                ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill2Button/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill2NameStr;
                ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skillSPButton/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill1NameStr;
                return;
            }
        }
        if ( player.ContainsKey( "m_skill" ) ) {
            // skill_ids is a comma-separated list; for example "12,34" gives ["12","34"], and each
            // ID is looked up in the m_skill dictionary for its skill_name.
            String[] skillIds= player["skill_ids"].ToString(  ).Split( char.Parse(  "," ) );
            Dictionary<string, object> m_skills= ( player["m_skill"] as Dictionary<string, object> );
            skill1NameStr = String.Empty;
            skill2NameStr = String.Empty;
            // An empty first ID, as from skill_ids "", leaves the first name empty.
            if ( skillIds[0] != String.Empty && skillIds[0] != null ) {
                Dictionary<string, object> skillOne= ((Dictionary<string, object>) ( m_skills[ skillIds[0] ] as Dictionary<string, object> ));
                skill1NameStr = ( skillOne["skill_name"] as String );
            }
            // The second name has three fallbacks: word 736 when there is no second ID or it maps
            // to a null or empty entry, and word 1069 when the ID is absent from m_skill.
            if ( ((skillIds).Length >= 2) ) {
                if ( m_skills.ContainsKey( skillIds[1] ) ) {
                    if ( !RuntimeServices.EqualityOperator(m_skills[ skillIds[1] ], null) && !RuntimeServices.EqualityOperator(m_skills[ skillIds[1] ], String.Empty) ) {
                        Dictionary<string, object> skillTwo= ((Dictionary<string, object>) ( m_skills[ skillIds[1] ] as Dictionary<string, object> ));
                        skill2NameStr = ( skillTwo["skill_name"] as String );
                    }
                    else {
                        skill2NameStr = languageControlScript.getWord(  "736");
                    }
                }
                else {
                    skill2NameStr = languageControlScript.getWord(  "1069");
                }
            }
            else {
                skill2NameStr = languageControlScript.getWord(  "736");
            }
        }
        else {
            // Without an m_skill entry both slots show word 736.
            skill1NameStr = languageControlScript.getWord(  "736");
            skill2NameStr = languageControlScript.getWord(  "736");
        }
        ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill1Button/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill1NameStr;
        ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill2Button/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill2NameStr;
        ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skillSPButton/skillNameLabel"  ).gameObject.GetComponent(  typeof( UILabel) )).text = skill1NameStr;
        Dictionary<string, object> m_Player = null;
        // Rarity is read from the record's nested m_player entry.
        if ( this.isPlayerUniqueID ) {
            m_Player = ((Dictionary<string, object>)player["m_player"]);
        }
        else {
            m_Player = player;
        }
        // Rarity above 5 swaps the two normal skill buttons for the single SP button; rare 6 shows
        // only skillSPButton, while rare 5 shows skill1Button and skill2Button.
        if ( ( int.Parse( m_Player["rare"].ToString(  ) ) > 5 ) ) {
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill1Button"  ).gameObject.SetActive( false );
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill2Button"  ).gameObject.SetActive( false );
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skillSPButton"  ).gameObject.SetActive( true );
        }
        else {
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill1Button"  ).gameObject.SetActive( true );
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skill2Button"  ).gameObject.SetActive( true );
            this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/skillPanel/skillSPButton"  ).gameObject.SetActive( false );
        }
    }
}

/// <summary>
/// Resolves the team, waits for its uniform sprite to be replaced, then shows or hides the national
/// flag. For unique IDs the master data comes from the player record's m_player, otherwise straight
/// from DataControlBase.m_player.
/// </summary>
public IEnumerator setUniform (  )
{
    Dictionary<string, object> playerSkillMS= this.isPlayerUniqueID ? ((Dictionary<string, object>)( DataControlBase.player[ this.playerID ] as Dictionary<string, object> )) : null;
    Dictionary<string, object> m_Player= this.isPlayerUniqueID ? ((Dictionary<string, object>)playerSkillMS["m_player"]) : ((Dictionary<string, object>)( DataControlBase.m_player[ this.playerID ] as Dictionary<string, object> ));
    String team_id= m_Player["team_id"].ToString(  );
    // Both sides are wrapped in commas so only whole entries match; with uniformIDs "3,15", team
    // "5" searches ",5," in ",3,15,", finds nothing, and uniform 999 is used instead.
    String uniformIDs= ( "," + ( bookControlScript.uniformIDs + "," ) );
    GameObject iconPanel= this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/PlayeDetailInfoPanel/iconPanel"  ).gameObject;
    if (uniformIDs.IndexOf(  ("," + ( team_id + "," )) )!= -1)     {
        yield return StartCoroutine( ((widgetControlScript)GameObject.Find( "gameController"  ).gameObject.GetComponent(  typeof( widgetControlScript) )).uniformSpriteReplace( team_id, iconPanel.transform.Find( "icon"  ).gameObject ) );
    }
    else {
        yield return StartCoroutine( ((widgetControlScript)GameObject.Find( "gameController"  ).gameObject.GetComponent(  typeof( widgetControlScript) )).uniformSpriteReplace( "999", iconPanel.transform.Find( "icon"  ).gameObject ) );
    }
    // An empty result hides the flag; otherwise the sprite name is nationalFlag_ followed by the
    // matching table key.
    String nFlgStr= this.nationalFlagCheck(  team_id );
    if ( nFlgStr != String.Empty ) {
        iconPanel.transform.Find( "nationalFlag"  ).gameObject.SetActive( true );
        ((UISprite)iconPanel.transform.Find( "nationalFlag"  ).gameObject.GetComponent(  typeof( UISprite) )).spriteName = ("nationalFlag_" + nFlgStr);
    }
    else {
        iconPanel.transform.Find( "nationalFlag"  ).gameObject.SetActive( false );
    }
}

/// <summary>
/// Returns the first key of the bookControlScript nationalFlag table whose team_id text contains
/// the comma-wrapped id, or an empty string when none does; keys are tried in the dictionary's
/// enumeration order.
/// </summary>
public String nationalFlagCheck (string id)
{
    Dictionary<string, object> nationalTable= ((bookControlScript)GameObject.Find( "gameController"  ).gameObject.GetComponent(  typeof( bookControlScript) )).nationalFlag;
    String nationalName= String.Empty;
    id = "," + ( id + "," );
    foreach ( String key in nationalTable.Keys ) {
        Dictionary<string, object> nationalContent= ((Dictionary<string, object>) ( nationalTable[ key ] as Dictionary<string, object> ));
        String nationalTeamId= nationalContent["team_id"].ToString(  );
        // Logs once for each table entry examined.
        Debug.Log(  "team_id;" + id );
        if (nationalTeamId.IndexOf( id )!= -1)         {
            nationalName = key;
            break;
        }
    }
    return nationalName;
}

/// <summary>
/// Resolves the master ID the same way as setPlayerPos and copies base.player_name into the name
/// label.
/// </summary>
public void setPlayerName (  )
{
    String player_id= null;
    if ( this.isPlayerUniqueID ) {
        player_id = (( dataControlScript.playerUniqueIDToID( this.playerID )  ) as String);
    }
    else {
        player_id = this.playerID;
    }
    Dictionary<string, object> m_player= ((Dictionary<string, object>) ( DataControlBase.m_player[ player_id ] as Dictionary<string, object> ));
    Dictionary<string, object> m_player_base= ((Dictionary<string, object>)m_player["base"]);
    String player_name= (m_player_base["player_name"] as String);
    ((UILabel)this.transform.Find( "onButton/editSettingPlayerDetailCardPrefab/PlayerDetailNamePanel/Label"  ).gameObject.GetComponent(  typeof( UILabel) )).text = player_name;
}


}
