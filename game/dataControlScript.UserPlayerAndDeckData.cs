using System.Collections.Generic;
using System.Collections;
using MiniJSON_telredor;
using UnityEngine;
using System;
using System.Linq;

public partial class dataControlScript : DataControlBase {

	/// <summary>
	/// Whole rows are stored by item_id, so a later row with the same id replaces an earlier one; a
	/// user entry that is null or not a list skips only the user pass.
	/// </summary>
	public IEnumerator itemParse ( Dictionary<string, System.Object> obj ) {
		//user item
		List<System.Object> itemList= obj["user"] as List<System.Object>;
		if ( itemList != null ) {
			foreach ( Dictionary<string, System.Object> i in itemList ) {
				string id = i["item_id"].ToString();
				DataControlBase.user_item[id]= i;
			}
		}
		//master item
		itemList= obj["master"] as List<System.Object>;
		foreach ( Dictionary<string, System.Object> i in itemList ) {
			string id = i["item_id"].ToString();
			DataControlBase.item[id]= i;
		}
		yield  return null;
	}

	/// <summary>
	/// Sends the get player.
	/// </summary>
	/// <returns>The get player.</returns>
	/// <param name="async">If set to <c>true</c> async.</param>
	public IEnumerator sendGetPlayer ( bool async ) {
		// url has to be set right before the send coroutine starts, since that coroutine takes no
		// URL argument.
		url = serverUrl + "player/getPlayer?user_id=" + userID;
		// As in sendGetPresent, true goes through sendRequestsToServer (the callers' retry loops)
		// and false through sendRequestsToServerAsync (the silent fetch while a highlight plays).
		if ( async ) {
			yield return StartCoroutine(sendRequestsToServer());
		}else{
			yield return StartCoroutine(sendRequestsToServerAsync());
		}
		// The response is cast to a list, so a reply that deserializes to anything else reaches
		// playerParse as null.
		if ( result == 1 ) {
			yield return StartCoroutine(playerParse(Json.Deserialize(www.text) as List<System.Object>));
		}
		yield return null;
	}

	/// <summary>
	/// Players the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="list">List.</param>
	public IEnumerator playerParse ( List<System.Object> list ) {
		// playerParseOne increments playerCnt once per row, so after this loop it equals the
		// number of players in the list.
		playerCnt = 0;

		foreach ( Dictionary<string, System.Object> pl in list ) {
			playerParseOne(pl);
		}
		yield return null;
	}

	/// <summary>
	/// Sets the m_player data one.
	/// </summary>
	/// <param name="playerObj">Player object.</param>
	public void setMPlayerDataOne(Dictionary<string, System.Object> playerObj){
		// Copies the nested master record out of an owned-player row so it can be looked up by
		// player_id, while owned rows themselves are keyed by player_unique_id.
		var playerId = playerObj["player_id"].ToString();
		var m_player = playerObj["m_player"] as Dictionary<string, System.Object>;
		DataControlBase.m_player[playerId] =m_player;
	}

	/// <summary>
	/// Players the parse one.
	/// </summary>
	/// <returns>The parse one.</returns>
	/// <param name="playerObj">Player object.</param>
	public void playerParseOne ( Dictionary<string, System.Object> playerObj ) {
		// The cached value is the same dictionary that later receives total_param, so the cache
		// sees that field too; the key is the raw player_unique_id value, not its string form.
		DataControlBase.player[playerObj["player_unique_id"]]=playerObj as Dictionary<string, System.Object>;
		
		var m_player = playerObj["m_player"] as Dictionary<string, System.Object>;
		
		// Sums 13 shared params plus 3 that depend on position, 16 values in all; with every param
		// at 50 the total is 800.
		int total_param = 0;
		total_param = total_param + int.Parse ( playerObj["param_shoot"].ToString() ) + int.Parse ( playerObj["param_offtheball"].ToString() ) + int.Parse ( playerObj["param_heading"].ToString() );//合計点
		total_param = total_param + int.Parse ( playerObj["param_pass"].ToString() ) + int.Parse ( playerObj["param_cross"].ToString() ) + int.Parse ( playerObj["param_dribble"].ToString() );//合計点
		total_param = total_param + int.Parse ( playerObj["param_power"].ToString() ) + int.Parse ( playerObj["param_speed"].ToString() ) + int.Parse ( playerObj["param_stamina"].ToString() );//合計点
		total_param = total_param + int. Parse ( playerObj["param_corner_kick"].ToString() ) + int.Parse ( playerObj["param_free_kick"].ToString() ) + int.Parse ( playerObj["param_penalty_kick"].ToString() );//合計点
		total_param = total_param + int.Parse ( playerObj["param_mind"].ToString() );//合計点
		// Position 6 adds the three goalkeeper params; every other position adds passcut, mark and
		// high instead.
		if ( int.Parse ( m_player["position_id"].ToString() ) == 6 ) {
			total_param = total_param + int.Parse ( playerObj["param_gk_save"].ToString() ) + int.Parse ( playerObj["param_gk_run"].ToString() ) + int.Parse ( playerObj["param_gk_high"].ToString() );//合計点
		} else {
			total_param = total_param + int.Parse ( playerObj["param_passcut"].ToString() ) + int.Parse ( playerObj["param_mark"].ToString() ) + int.Parse ( playerObj["param_high"].ToString() );//合計点
		}
		// Add throws on a duplicate key, so the row must not already hold total_param; freshly
		// deserialized rows meet this, but parsing the same dictionary object twice would not.
		playerObj.Add ( "total_param", total_param );
		
		playerCnt++;

		setMPlayerDataOne ( playerObj );
		playerListFlag = false;
		// Only the create_date of the first player parsed while the key is absent is saved; later
		// players and later parses leave it as it is.
		if ( !PlayerPrefs.HasKey ( "ShowPlayerList" ) ) {
			PlayerPrefs.SetString ( "ShowPlayerList", playerObj["create_date"].ToString() );
		}
	}

	/// <summary>
	/// Coaches the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="list">List.</param>
	public IEnumerator coachParse ( List<System.Object> list ) {
		foreach ( Dictionary<string, System.Object> co in list ) {
			string id = co["coach_id"].ToString();
			
			string stand_rare = string.Empty;
			// The rare value comes from rank through getStandRare2 when a rank is present,
			// otherwise from cost_limit through getStandRare.
			if ( co.ContainsKey ( "rank" ) ) {
				stand_rare = this.getStandRare2(co["rank"].ToString());
			} else {
				stand_rare = this.getStandRare(co["cost_limit"].ToString());
			}
			co["rare"] = stand_rare;
			co["stand_type"] ="0";
				m_coach[id]= co;
		}

		// Picks the user's current coach from the coaches parsed above, using the coach_id held in
		// DataControlBase.user.
		coach = m_coach[( DataControlBase.user as Dictionary<string, System.Object> )["coach_id"].ToString()] as Dictionary<string, System.Object>;
		yield return null;
	}

	/// <summary>
	/// Forms the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="formList">Form list.</param>
	public IEnumerator formParse ( List<System.Object> formList ) {
		// haveFormIDs is rebuilt from scratch as form_id to need_fc; owned forms that share a
		// form_id collapse into one entry, while form keeps one entry per form_unique_id.
		haveFormIDs.Clear();
		foreach ( Dictionary<string, System.Object> fm in formList ) {
			string form_unique_id= fm["form_unique_id"].ToString();
			var	m_form = fm["form"] as Dictionary<string, System.Object>;
			haveFormIDs[ m_form["form_id"].ToString() ] = m_form["need_fc"].ToString();
			form[form_unique_id]= fm;
		}
		yield return null;
	}

	/// <summary>
	/// Comboes the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="list">List.</param>
	public IEnumerator comboParse ( List<System.Object> list ) {
		// comboids is replaced on each call and keeps the input order, while combo entries are
		// overwritten by id.
		comboids = new List<string>();
		foreach ( Dictionary<string, System.Object> cl in list ) {
			string id = cl["combo_id"].ToString();
			
			// Each non-empty name is appended with a trailing comma after a leading one, so every
			// name sits between commas: names "A", empty, "C" give ",A,C,", and no names give ",".
			string comboNames = ",";
			
			if ( cl["combo1_name"] != null && cl["combo1_name"].ToString() != string.Empty ) {
				var comboName1 = cl["combo1_name"].ToString() + ",";
				comboNames += comboName1;
			}
			if ( cl["combo2_name"] != null && cl["combo2_name"].ToString() != string.Empty ) {
				var comboName2 = cl["combo2_name"].ToString() + ",";
				comboNames += comboName2;
			}
			if ( cl["combo3_name"] != null && cl["combo3_name"].ToString() != string.Empty ) {
				var comboName3 = cl["combo3_name"].ToString() + ",";
				comboNames += comboName3;
			}
			cl["combo_book_filltered_names"] = comboNames;
			
			combo[id] = cl as Dictionary<string, System.Object>;
			comboids.Add(id);
		}
		yield return null;
	}

	/// <summary>
	/// Ms the player parse from scout.
	/// </summary>
	/// <returns>The player parse from scout.</returns>
	/// <param name="scoutParsed">Scout parsed.</param>
	public IEnumerator m_playerParseFromScout ( List<System.Object> scoutParsed ) {
		foreach ( Dictionary<string, System.Object> sl in scoutParsed ) {
			// Object.Equals matches only a string "4", so that scout is skipped only when scout_id
			// arrives as that exact string.
			if ( !System.Object.Equals ( sl["scout_id"], "4" ) ) {
				var player = sl["player"] as Dictionary<string, System.Object>;
				
				Dictionary<string, System.Object> displayPlayers = new Dictionary<string, System.Object>();
				// Besides the "m_player" list, every key of player holds one entry whose
				// display_flg is collected into a player_id to flag map for this scout.
				foreach ( string displayPlayerKey in player.Keys ) {
					if ( displayPlayerKey != "m_player" ) {
						var displayPlayer = player[displayPlayerKey] as Dictionary<string, System.Object>;
						if ( displayPlayer["display_flg"] != null ) {
							displayPlayers[displayPlayer["player_id"].ToString()] = displayPlayer["display_flg"].ToString();
						}
					}
				}
				
				scoutDisplayPlayers[sl["scout_id"].ToString()] = displayPlayers;
				
				var scoutPlayerList = player["m_player"] as List<System.Object>;
				foreach ( Dictionary<string, System.Object> pl in scoutPlayerList ) {
					string id = pl["player_id"].ToString();
					
					// A master record not yet cached is stored as-is; an existing one only gains
					// the param fields it lacks, so values already present are never overwritten.
					if ( !DataControlBase.m_player.ContainsKey(id) ) {
						DataControlBase.m_player[id]= pl;
					} else {
						var l_mPlayer = DataControlBase.m_player[id] as Dictionary<string, System.Object>;
						

						if ( !l_mPlayer.ContainsKey("param_shoot") ) {
							l_mPlayer["param_shoot"]= pl["param_shoot"];
						}
						if ( !l_mPlayer.ContainsKey("param_offtheball") ) {
							l_mPlayer["param_offtheball"]= pl["param_offtheball"];
						}
						if ( !l_mPlayer.ContainsKey("param_heading") ) {
							l_mPlayer["param_heading"]= pl["param_heading"];
						}
						if ( !l_mPlayer.ContainsKey("param_gk_save") ) {
							l_mPlayer["param_gk_save"]= pl["param_gk_save"];
						}
						if ( !l_mPlayer.ContainsKey("param_gk_run") ) {
							l_mPlayer["param_gk_run"]= pl["param_gk_run"];
						}
						if ( !l_mPlayer.ContainsKey("param_gk_high") ) {
							l_mPlayer["param_gk_high"]= pl["param_gk_high"];
						}
						if ( !l_mPlayer.ContainsKey("param_passcut") ) {
							l_mPlayer["param_passcut"]= pl["param_passcut"];
						}
						if ( !l_mPlayer.ContainsKey("param_mark") ) {
							l_mPlayer["param_mark"]= pl["param_mark"];
						}
						if ( !l_mPlayer.ContainsKey("param_high") ) {
							l_mPlayer["param_high"]= pl["param_high"];
						}
						if ( !l_mPlayer.ContainsKey("param_pass") ) {
							l_mPlayer["param_pass"]= pl["param_pass"];
						}
						if ( !l_mPlayer.ContainsKey("param_cross") ) {
							l_mPlayer["param_cross"]= pl["param_cross"];
						}
						if ( !l_mPlayer.ContainsKey("param_dribble") ) {
							l_mPlayer["param_dribble"]= pl["param_dribble"];
						}
						if ( !l_mPlayer.ContainsKey("param_power") ) {
							l_mPlayer["param_power"]= pl["param_power"];
						}
						if ( !l_mPlayer.ContainsKey("param_speed") ) {
							l_mPlayer["param_speed"]= pl["param_speed"];
						}
						if ( !l_mPlayer.ContainsKey("param_stamina") ) {
							l_mPlayer["param_stamina"]= pl["param_stamina"];
						}
						if ( !l_mPlayer.ContainsKey("param_corner_kick") ) {
							l_mPlayer["param_corner_kick"]= pl["param_corner_kick"];
						}
						if ( !l_mPlayer.ContainsKey("param_free_kick") ) {
							l_mPlayer["param_free_kick"]= pl["param_free_kick"];
						}
						if ( !l_mPlayer.ContainsKey("param_penalty_kick") ) {
							l_mPlayer["param_penalty_kick"]= pl["param_penalty_kick"];
						}
						if ( !l_mPlayer.ContainsKey("param_mind") ) {
							l_mPlayer["param_mind"]= pl["param_mind"];
						}
						if ( !l_mPlayer.ContainsKey("param_offense_cons") ) {
							l_mPlayer["param_offense_cons"]= pl["param_offense_cons"];
						}
						if ( !l_mPlayer.ContainsKey("param_deffense_cons") ) {
							l_mPlayer["param_deffense_cons"]= pl["param_deffense_cons"]; 
						}
						
						// l_mPlayer is the cached dictionary itself, so this assignment stores the
						// same reference back.
						DataControlBase.m_player[id] = l_mPlayer;
					}
				}
			}
		}
		yield return null;
	}

	/// <summary>
	/// Ms the league parse.
	/// </summary>
	/// <returns>The league parse.</returns>
	/// <param name="list">List.</param>
	public IEnumerator m_leagueParse ( List<System.Object> list ) {
		//リーグデータの解析
		( DataControlBase.user as Dictionary<string, System.Object> )["league_id"] = checkThisWeeksLeagueID ( list );//今週のリーグID
		// Only dictionary elements are cached by league_id; anything else in the list is skipped,
		// as in checkThisWeeksLeagueID, which has already set user league_id above.
		for ( int i = 0; i < list.Count; i++ ) {
			if ( list[i].GetType() == typeof(Dictionary<string, System.Object>) ) {
				var leagueObj = list[i] as Dictionary<string, System.Object>;
				string id = leagueObj["league_id"].ToString();
				m_league[id] = leagueObj;
			}
		}
		yield return null;
	}


	/// <summary>
	/// Checks the leagu ID.
	/// </summary>
	/// <returns>The leagu ID.</returns>
	/// <param name="list">List.</param>
	public string checkThisWeeksLeagueID ( List<System.Object> list ) {
		// Returns the first league whose window holds now plus timeShift seconds, with the start
		// inclusive and the end exclusive; at exactly end_date a league no longer matches.
		for ( int i = 0; i < list.Count; i++ ) {
			if ( list[i].GetType() == typeof(Dictionary<string, System.Object>) ) {
				var leagueObj = list[i] as Dictionary<string, System.Object>;
				DateTime i_dt = DateTime.Parse ( leagueObj["start_date"].ToString() );
				if ( DateTime.Now.AddSeconds ( timeShift ) >= i_dt ) {
					i_dt = DateTime.Parse ( leagueObj["end_date"].ToString() );
					if ( DateTime.Now.AddSeconds ( timeShift ) < i_dt ) {
						return leagueObj["league_id"].ToString();
					}
				}
			}
		}
		// When no window matches, the local user's stored league_id is returned, so that key must
		// already exist.
		return ( DataControlBase.user as Dictionary<string, System.Object> )["league_id"].ToString();//今週のリーグID
	
	}


	/// <summary>
	/// Sends the get user.
	/// </summary>
	/// <returns>The get user.</returns>
	/// <param name="userID">User I.</param>
	/// <param name="multi">If set to <c>true</c> multi.</param>
	public IEnumerator sendGetUser( string userID, bool multi ) {
		// multi picks multiSendRequestsToServer, otherwise sendRequestsToServer; callers read
		// result and www afterwards.
		url = serverUrl + "user/getUser?user_id=" + userID;
		if ( multi ) {
			yield return StartCoroutine(multiSendRequestsToServer());
		} else {
			yield return StartCoroutine(sendRequestsToServer());
		}
	}

	/// <summary>
	/// Sends the get myuserinfo.
	/// </summary>
	/// <returns>The get myuserinfo.</returns>
	public IEnumerator sendGetMyUserinfo() {
		// 戻って来たときに更新する
		yield return StartCoroutine(sendGetUser(userID, false));
		// On failure the cached user is left untouched.
		if ( result == 1 ) {
			Dictionary<string, System.Object> newUserData = Json.Deserialize(www.text) as Dictionary<string, System.Object>;
			setUserInfoWithLeagueId(newUserData);
		}
	}

	/// <summary>
	/// Sets the user info with league identifier.
	/// </summary>
	/// <param name="newUserData">New user data.</param>
	public void setUserInfoWithLeagueId(Dictionary<string, System.Object> newUserData){
		// The whole user record is replaced, but a league_id already held locally is carried over:
		// a local "12" survives even if the new data says "11".
		if ( ( DataControlBase.user as Dictionary<string, System.Object> ).ContainsKey ( "league_id" ) ) {
			var l_uid = ( DataControlBase.user as Dictionary<string, System.Object> )[ "league_id" ].ToString();
			DataControlBase.user = newUserData as Dictionary<string, System.Object>;
			( DataControlBase.user as Dictionary<string, System.Object> )[ "league_id" ] = l_uid;
		} else {
			DataControlBase.user = newUserData as Dictionary<string, System.Object>;
		}
	}

	/// <summary>
	/// Sends the get enemy info.
	/// </summary>
	/// <returns>The get enemy info.</returns>
	/// <param name="enemyUserID">Enemy user I.</param>
	/// <param name="leagueMode">League mode.</param>
	public IEnumerator sendGetEnemyInfo ( string enemyUserID, int leagueMode ) {
		
		yield return StartCoroutine(sendGetUser(enemyUserID, true));
		
		if ( result == 1 ) {
			// The opponent's league_id is recomputed from the league list in their own reply
			// before it is used to build the schedule URL.
			enemyUser = Json.Deserialize(www.text) as Dictionary<string, System.Object>;
		
			enemyUser["league_id"] = checkThisWeeksLeagueID ( enemyUser["league"] as List<System.Object> );//今週のリーグID
			
			int dayIndex = (int)leagueControlScript.dayOfWeek;
			int currentTime = gameControl.getCurrentSecond();
			int week = 0;
			// In mode 0 the previous league is requested on day index 0, or on day index 1 before
			// checkTime[0]: with league_id 20, day 0 asks for 19 and day 3 for 20.
			if ( leagueMode == 0 ) {
				if ( dayIndex == 0 || ( dayIndex == 1 && currentTime < leagueControl.checkTime[0] ) ) {
					week = 1;
				}
				int leagueID = int.Parse ( enemyUser["league_id"].ToString() ) - week;
				url = serverUrl + "getLeagueScheduleWeeks2.php?user_id=" + userID + "&enemy_user_id=" + enemyUserID + "&league_id=" + leagueID;
			} else {
				// The other mode always asks for the previous league; only on day index 0 before
				// WTcheckTime[0] does it use the league schedule endpoint, otherwise the WT
				// endpoint with the opponent as user_id.
				int leagueID = int.Parse ( enemyUser["league_id"].ToString() ) - 1;//対戦相手のスケジュール取る時は-1する
				if ( dayIndex == 0 && currentTime < leagueControl.WTcheckTime[0] ) {
					url = serverUrl + "getLeagueScheduleWeeks2.php?user_id=" + userID + "&enemy_user_id=" + enemyUserID + "&league_id=" + leagueID;
				} else {
					url = serverUrl + "getWtScheduleUser.php?user_id=" + enemyUserID + "&league_id=" + leagueID;
				}
			}
			yield return StartCoroutine(sendRequestsToServer());
		
			// Runs right after the send whatever result holds, before the schedule is parsed.
			checkLeagheMaintenance(leagueMode);
		
			if ( result == 1 ) {
				enemySchedule = Json.Deserialize(www.text) as List<System.Object>;
				// The schedule is kept in the reverse of the order the server sent.
				enemySchedule.Reverse();
			}
		}
	}



	/// <summary>
	/// Decks the parse.
	/// </summary>
	/// <returns>The parse.</returns>
	/// <param name="deckList">Deck list.</param>
	public IEnumerator deckParse(List<System.Object> deckList){
		// The deck cache is cleared first, so decks absent from this reply drop out.
		DataControlBase.deck.Clear();
	
		var ids= new UnityScript.Lang.Array();
		
		foreach ( Dictionary<string, System.Object> dc in deckList ) {
			string deck_id = dc["deck_id"].ToString();
			DataControlBase.deck[deck_id] = dc;
			
			// If several decks have main_flg "1" the last one wins; if none does, mainDeck keeps
			// its old value.
			if(dc["main_flg"].ToString()=="1"){
				mainDeck=int.Parse(deck_id);
			}
			// Player ids from all decks are merged with duplicates dropped and first-seen order
			// kept: "1,2,3" and "3,4" give 1,2,3,4. An empty set_player_ids contributes one empty
			// string.
			var	deckPlayerIDs = dc["set_player_ids"].ToString().Split ( char.Parse ( "," ) );//先発設定
			foreach(string dPid in deckPlayerIDs){
				if(ids.length==0){
					ids.Add(dPid);
				}else{
					bool IDExist = false;
					for(int i=0; i<ids.length; i++){
						if(System.Object.Equals(ids[i], dPid)){
							IDExist = true;
						}
					}
					if(!IDExist){
						ids.Add(dPid);
					}
				}
			}
		}
		usingPlayerUnituqIDs = null;
		// The merged ids are converted into a plain string array.
		usingPlayerUnituqIDs = ids.ToBuiltin(typeof(string)) as string[];
		yield return null;
	}

	/// <summary>
	/// Gets the deck.
	/// </summary>
	/// <returns>The deck.</returns>
	public IEnumerator getDeck () {
		// Same request and parse as getDeckMulti, but sent through sendRequestsToServer.
		url = serverUrl + "deck/getDeck?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if ( result == 1 ) {
			yield return StartCoroutine(deckParse(Json.Deserialize(www.text) as List<System.Object>));
		}
	}

	/// <summary>
	/// Gets the deck multi.
	/// </summary>
	/// <returns>The deck multi.</returns>
	public IEnumerator getDeckMulti () {
		// Same as getDeck except the request goes through multiSendRequestsToServer.
		url = serverUrl + "deck/getDeck?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if ( result == 1 ) {
			yield return StartCoroutine(deckParse(Json.Deserialize(www.text) as List<System.Object>));
		}
	}
}
