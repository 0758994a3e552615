/*
 * Fills a team profile screen from the shared user dictionary and then plays the pressed button's
 * transition. rewriteProfile has to run first, because it sets objGameController and user, and
 * every getter and onChangeNameButton reads those fields. Labels are found by child paths under
 * this transform and under the other panel. A count key that is missing or null shows "failed".
 * The league label maps the user's rank in their current league to a word.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class teamProfileScript : MonoBehaviour {
	
	//UIPanel
	/*
	teamInfoDragPanel/
	 └teamNamePanel/
		└nameChangeButtonPrefab/
		   └Input/
			  └labelTeamName1
	*/
	
	private GameObject objGameController;
	private dataControlScript dataControl;
	/// <summary>
	/// Holds the DataControlBase.user dictionary. rewriteProfile sets it, and each getter reads it,
	/// so a getter called before rewriteProfile throws NullReferenceException.
	/// </summary>
	private Dictionary<string,object> user;
	
	/// <summary>
	/// Writes the title, team name, counts, league text, leader name, leader sprite and cup panel,
	/// then waits for the button's doTransition, so the labels are filled before the transition
	/// runs.
	/// </summary>
	public virtual IEnumerator rewriteProfile( GameObject button, Transform otherPanel, string leaderID ) {
		objGameController = GameObject.Find( "gameController" );
		dataControl       = (dataControlScript)objGameController.GetComponent( typeof(dataControlScript) );
		user              = DataControlBase.user;
	
		( (UILabel)otherPanel.transform.Find( "otherHeaderPanel/titleLabel" ).gameObject.GetComponent( typeof(UILabel) ) ).text                         = languageControlScript.getWord( "199" );
		( (UILabel)transform.Find( "teamInfoDragPanel/teamNamePanel/nameChangeButtonPrefab/Input/labelTeamName1" ).gameObject.GetComponent( typeof(UILabel) ) ).text   = this.getLabelTeamName();
		( (UILabel)transform.Find( "teamInfoDragPanel/teamNamePanel/nameChangeButtonPrefab/Input2/labelTeamName2" ).gameObject.GetComponent( typeof(UILabel) ) ).text = this.getLabelTeamName();
		
		( (UILabel)transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/kachiLabel" ).gameObject.GetComponent( typeof(UILabel) ) ).text          = this.getKachiLabel();
		( (UILabel)transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/makeLabel" ).gameObject.GetComponent( typeof(UILabel) ) ).text           = this.getMakeLabel();
		( (UILabel)transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/leagueLabel1" ).gameObject.GetComponent( typeof(UILabel) ) ).text        = this.getLeagueLabel1();
		( (UILabel)transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/wakeLabel" ).gameObject.GetComponent( typeof(UILabel) ) ).text           = this.getWakeLabel();

		( (UILabel)transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/labelLeaderName" ).gameObject.GetComponent( typeof(UILabel) ) ).text = setLabelLeaderName( leaderID );

		( (widgetControlScript)objGameController.GetComponent( typeof(widgetControlScript) ) ).spriteReplace( leaderID, gameObject, 1 );
		Transform cupPanel = transform.Find( "teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel" );
		( (leagueControlScript)objGameController.GetComponent( typeof(leagueControlScript) ) ).cupPanelReplace( cupPanel, (Dictionary<string, object>)DataControlBase.user );
		yield return StartCoroutine( ( (transitionButtonScript)button.gameObject.GetComponent( typeof(transitionButtonScript) ) ).doTransition() );
	}
	
	/// <summary>
	/// Returns "failed" when team_name is absent or null. Otherwise the value is concatenated to a
	/// string, for example 12 becomes "12".
	/// </summary>
	public virtual string getLabelTeamName() {
		const string KEY_TEAM = "team_name";
		if( !user.ContainsKey( KEY_TEAM ) ){
			return "failed";
		} else if( user[KEY_TEAM] == null ){
			return "failed";
		}
		return "" + user[KEY_TEAM];
	}
	public virtual string getKachiLabel() {
		const string KEY_KACHI = "win_cnt";
		if( !user.ContainsKey( KEY_KACHI ) ){
			return "failed";
		} else if( user[KEY_KACHI] == null ){
			return "failed";
		}
		return "" + user[KEY_KACHI];
	}
	public virtual string getMakeLabel() {
		const string KEY_MAKE = "lose_cnt";
		if( !user.ContainsKey( KEY_MAKE ) ){
			return "failed";
		} else if( user[KEY_MAKE] == null ){
			return "failed";
		}
		return "" + user[KEY_MAKE];
	}
	public virtual string getLeagueLabel1() {
		const string KEY_LEAGURE_ID = "league_id";
		// Unlike the count getters, this indexer throws KeyNotFoundException when league_id is
		// absent.
		string leagueID = "" + user[KEY_LEAGURE_ID];
		string result;
		// A league id that is not in m_league falls back to word "802", the same text as rank 1.
		if( dataControlScript.m_league.ContainsKey( leagueID ) ==true ){
			
			Dictionary<string,object> dic = new Dictionary<string, object>();
			Dictionary<string,object> league_fight_result = new Dictionary<string, object>();
			const string KEY_LEAGUE = "league";
			const string KEY_FIGHT_RESULT = "fight_result";
			// Scans the user's league list for the entry whose league_id matches. GetType()
			// compares exact types, so entries of any other type, including subclasses, are
			// skipped.
			for( int i = 0; i < ( (List<object>)user[KEY_LEAGUE] ).Count; i++ ){
				if( ( (List<object>)user[KEY_LEAGUE] )[i].GetType() == typeof( Dictionary<string,object> ) ){
					dic = (Dictionary<string,object>)( (List<object>)user[KEY_LEAGUE] )[i];
					// Both sides are compared as strings, so a stored number 3 matches the id "3".
					if( "" + dic["league_id"] == leagueID ){
						league_fight_result = (Dictionary<string,object>)dic[KEY_FIGHT_RESULT];
						break;
					}
				}
			}
			
			const string KEY_LEAGUE_RANK = "league_rank";
			// If no entry matched, league_fight_result is still the empty dictionary, and this
			// lookup throws KeyNotFoundException.
			string league_rank = "" + league_fight_result[ KEY_LEAGUE_RANK ];
			// Ranks "1" to "5" map to words. For example, rank 3 becomes "3" and yields word
			// "1129", while rank 6 or any non-numeric value yields an empty string.
			switch ( league_rank ) {
			case "1":
				result = languageControlScript.getWord( "802" );
				break;
				
			case "2":
				result = languageControlScript.getWord( "1128" );
				break;
				
			case "3":
				result = languageControlScript.getWord( "1129" );
				break;
				
			case "4":
				result = languageControlScript.getWord( "1130" );
				break;
				
			case "5":
				result = languageControlScript.getWord( "1131" );
				break;
				
			default:
				result = string.Empty;
				break;
			}
		} else {
			result = languageControlScript.getWord( "802" );
		}
		return result;
	}
	public virtual string getWakeLabel() {
		const string KEY_WAKE = "draw_cnt";
		if( !user.ContainsKey( KEY_WAKE ) ){
			return "failed";
		} else if( user[KEY_WAKE] == null ){
			return "failed";
		}
		return "" + user[KEY_WAKE];
	}

	public virtual string setLabelLeaderName( string id ) {
		string result = string.Empty;
		// The cast throws if the stored value is not a Dictionary<string,object>. The null check
		// only catches a key that is stored with a null value.
		Dictionary<string,object> data = (Dictionary<string,object>)DataControlBase.m_player[ id ];
		Dictionary<string,object> baseDic = null;
		if( data != null ){
			baseDic = (Dictionary<string,object>)data["base"];
			result = (string)baseDic["display_name"];
		}
		// Logs player_base_id only when a player entry was found.
		if( baseDic != null ){
			Debug.Log( baseDic["player_base_id"] );
		}
		return result;
	}

	/// <summary>
	/// Uses objGameController, which rewriteProfile sets, so that method must have run on this
	/// instance first.
	/// </summary>
	public virtual IEnumerator onChangeNameButton( GameObject button ) {
		gameControlScript instanceGameControlScript = (gameControlScript)objGameController.gameObject.GetComponent( typeof(gameControlScript) );
		UIControlScript UIControl = (UIControlScript)objGameController.GetComponent( typeof(UIControlScript) );
		// With a non-empty team name, the transition runs first. Its popup label is then set to
		// word "947" followed by the name. With an empty name, an info popup shows word "772"
		// instead.
		if( gameControlScript.teamName != string.Empty ) {
			yield return StartCoroutine( ( (transitionButtonScript)button.transform.gameObject.GetComponent( typeof(transitionButtonScript) ) ).doTransition() );
			// openPopUp is read only after doTransition completes, once the popup is open.
			GameObject otherPopUpChangeName = ( (transitionButtonScript)button.transform.gameObject.GetComponent( typeof(transitionButtonScript) ) ).openPopUp;
			( (UILabel)otherPopUpChangeName.transform.Find( "Label" ).GetComponent( typeof(UILabel) ) ).text = languageControlScript.getWord( "947" ) + gameControlScript.teamName;
		} else {
			yield return StartCoroutine( UIControl.openInfoPopUp( languageControlScript.getWord( "772" ) ) );
		}
	}
}
