/*
 * Fills a UILabel on the same GameObject with one value read from the game's shared static data,
 * chosen by the inspector fields table, id and key. Awake finds the scene object named
 * gameController. OnEnable calls labelReplace when autoActive is set. labelReplace may first
 * convert id, then calls getData and writes prefixText + value + suffixText to the label. getData
 * branches on table to a dictionary or list on dataControlScript, DataControlBase or
 * presentBoxControlScript, reads key from the record that id picks, and for some keys builds a
 * derived string such as a stat sum, a difference or a localized rank word. Missing data comes
 * back as "failed", an empty string, a placeholder such as "---", or null.
 */
using System.Collections;
using System.Collections.Generic; //Dictionary使用のため

using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Each label is set up through the public fields table, id, key, prefixText, suffixText,
/// useUniqueID and autoActive. The private gameController handle and the labelText cache are filled
/// at runtime.
/// </summary>
[System.Serializable]
public class labelReplaceScript : MonoBehaviour
{
	/// <summary>
	/// Caches the scene object named "gameController" once. getData reads components from it for
	/// three keys: awakeControlScript for the player table's Add keys, gameControlScript for the
	/// present table's remaining_days, and leagueControlScript for the m_league table's
	/// team_ranking.
	/// </summary>
	public virtual void Awake()
	{
		gameController = GameObject.Find("gameController");
	}
	
	
	/// <summary>
	/// Unity runs Awake before the first OnEnable of an active object, so gameController is already
	/// set when this refresh runs. Because the refresh repeats on every re-enable, a label hidden
	/// while its data changed shows the new value when it is shown again.
	/// </summary>
	public virtual void OnEnable()
	{
		if (autoActive)
		{
			labelReplace();
		}
	}
	
	
	/// <summary>
	/// Rebuilds the label text from the current field values. Nothing in this class refreshes the
	/// text on a data change, so call this again after changing table, id or key, or after the data
	/// behind them changes.
	/// </summary>
	public virtual void labelReplace()
	{
		if (useUniqueID)
		{
			// Only the "m_player" and "team" tables take the converted form of a unique id. Every
			// other table uses id exactly as set.
			if (table == "m_player" || table == "team")
			{
				// The result overwrites the id field itself, not a local copy. A second call on
				// the same component passes the already converted value to playerUniqueIDToID
				// again.
				id = (string) RuntimeServices.Coerce(dataControlScript.playerUniqueIDToID(id), typeof(string));
			}
		}
		// labelText keeps the bare value without prefix and suffix. A null result still
		// concatenates, because C# treats a null string operand as empty. With prefix "[" and
		// suffix "]", null shows "[]" and a missing value reported as "failed" shows "[failed]".
		labelText = getData(table, id, key);
		((UILabel) gameObject.GetComponent(typeof(UILabel))).text = prefixText + labelText + suffixText;
	}
	
	
	/// <summary>
	/// The parameters table, id and key shadow the fields of the same names. Assigning id inside
	/// this method, as the m_league branch does, changes only the local copy and leaves the field
	/// alone. The placeholder for missing data depends on the table and key: "failed",
	/// string.Empty, "---", "  --", "0" or null.
	/// </summary>
	public virtual string getData( string table, string id, string key )
	{
		// The two early returns in the m_skill branch are the only exits apart from the final
		// return.
		string returnStr = null;
		// Until dataControlScript.dataReady is set, no table is read. Only the "debug" table can
		// answer, so a build-version label works even while data is loading.
		if (!dataControlScript.dataReady)
		{
			// Nested choice. Table "debug" with key "bundleVersion" formats the number with two
			// decimals, so 1.5 becomes "1.50". "debug" with any other key gives an empty string.
			// Every other table gives "failed".
			returnStr = table == "debug" ? key == "bundleVersion" ? dataControlScript.bundleVersion.ToString("0.00") : string.Empty : "failed";
		}
		else if (table == "user")
		{
			// The user record is one flat dictionary read straight by key, and id is ignored. An
			// absent key and a key holding null both give "failed".
			if (((Dictionary<string,object>) DataControlBase.user).ContainsKey(key))
			{
				if (RuntimeServices.EqualityOperator(((Dictionary<string,object>) DataControlBase.user)[key], null))
				{
					returnStr = "failed";
				}
				else if (key == "invite_cnt")
				{
					var _str = ((Dictionary<string,object>) DataControlBase.user)[key].ToString();
					// Left-pads with zeros to at least three characters: 7 becomes "007", 42
					// becomes "042", and 1234 stays "1234".
					while (_str.Length < 3)
						_str = "0" + _str;
					returnStr = _str;
				}
				else if (key == "season_invite_cnt")
				{
					// Same three-character zero padding as invite_cnt.
					var _str = ((Dictionary<string,object>) DataControlBase.user)[key].ToString();
					while (_str.Length < 3)
						_str = "0" + _str;
					returnStr = _str;
				}
				else if (key == "challenge_full_time")
				{
					// An empty value stays empty, so no word is appended to a blank field. Any
					// other value gets the localized word with id "1121" appended.
					if (((Dictionary<string,object>) DataControlBase.user)[key].ToString() == string.Empty)
					{
						var _str = ((Dictionary<string,object>) DataControlBase.user)[key].ToString();
						returnStr = _str + string.Empty;
					}
					else
					{
						var _str = ((Dictionary<string,object>) DataControlBase.user)[key].ToString();
						returnStr = _str + languageControlScript.getWord("1121");
					}
				}
				else
				{
					// Every other user key shows the stored value's ToString unchanged.
					returnStr = ((Dictionary<string,object>) DataControlBase.user)[key].ToString();
				}
			}
			else
			{
				returnStr = "failed";
			}
		}
		else if (table == "enemy_user")
		{
			// The enemy user record is read by key alone, ignoring id. A missing key or a null
			// value gives "failed"; otherwise the value's ToString is shown.
			returnStr = !dataControlScript.enemyUser.ContainsKey(key) ? "failed" : RuntimeServices.EqualityOperator(dataControlScript.enemyUser[key], null) ? "failed" : dataControlScript.enemyUser[key].ToString();
		}
		else if (table == "cp_enemy_user")
		{
			// Same missing-or-null rule, applied to CPEnemyUser. The ct_enemy_user branch below
			// does the same with CTEnemyUser.
			returnStr = !dataControlScript.CPEnemyUser.ContainsKey(key) ? "failed" : RuntimeServices.EqualityOperator(dataControlScript.CPEnemyUser[key], null) ? "failed" : dataControlScript.CPEnemyUser[key].ToString();
		}
		else if (table == "ct_enemy_user")
		{
			returnStr = !dataControlScript.CTEnemyUser.ContainsKey(key) ? "failed" : RuntimeServices.EqualityOperator(dataControlScript.CTEnemyUser[key], null) ? "failed" : dataControlScript.CTEnemyUser[key].ToString();
		}
		else
		{
			if (table == "present")
			{
				// A non-empty id reads one present record by id. An empty id makes key select a
				// total from presentBoxControlScript.presentResult instead.
				if (id != string.Empty)
				{
					Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.present[id], typeof(Dictionary<string,object>));
					if (targetData.ContainsKey(key))
					{
						// A present key holding null shows as empty, not "failed".
						if (RuntimeServices.EqualityOperator(targetData[key], null))
						{
							returnStr = string.Empty;
						}
						else if (key == "create_date")
						{
							// create_date keeps only the text before the first space. A value with
							// no space is shown whole.
							string[] temp = targetData[key].ToString().Split(char.Parse(" "));
							returnStr = temp[0];
						}
						else 
						{
							returnStr = targetData[key].ToString();
						}
					}
					else   
					{ 
						// Keys not stored on the present record itself are derived here.
						// player_name comes from the nested player.base record, so it works only
						// for presents that carry a player; the Dictionary indexers throw
						// KeyNotFoundException when "player" or "base" is missing.
						if (key == "player_name")
						{
							Dictionary<string,object> targetData2 = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["player"], typeof(Dictionary<string,object>));
							targetData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData2["base"], typeof(Dictionary<string,object>));
							returnStr = targetData[key].ToString();
						}
						else if (key == "remaining_days")
						{
							// The creation text is parsed by gameControlScript.getDateTime. "Now"
							// is the device clock moved by gameControlScript.timeShift seconds, so
							// a shifted game clock changes the count.
							System.DateTime createdDate = ((gameControlScript) gameController.gameObject.GetComponent(typeof(gameControlScript))).getDateTime(targetData["create_date"].ToString());
							System.DateTime nowDate = System.DateTime.Now.AddSeconds(gameControlScript.timeShift);
							// Counts whole calendar days left in a 60-day window that starts on
							// the creation day, ignoring time of day. A present created 58 days
							// ago by date gives 2, one created 60 days ago gives 0, and one
							// created 61 days ago gives -1.
							int remainingDay = (int) createdDate.Date.AddDays(60).Subtract(nowDate.Date).Days;
							// A count of 1 or more shows word 1050, then the number, then word
							// 229, so 2 reads as word 1050 + "2" + word 229. Exactly 0 shows word
							// 1122. A negative count shows word 1035.
							returnStr = remainingDay < 1 ? remainingDay != 0 ? languageControlScript.getWord("1035") : languageControlScript.getWord("1122") : languageControlScript.getWord("1050") + remainingDay + languageControlScript.getWord("229");
						}
						else
						{
							returnStr = string.Empty;
						}
					}
				}
				else if (key == "maxOver")
				{
					// Players held after accepting, minus the cap. 95 owned plus 10 incoming
					// against a max_player_cnt of 100 gives "5". A zero or negative number means
					// the incoming players fit.
					int over = dataControlScript.playerCnt + UnityBuiltins.parseInt(presentBoxControlScript.presentResult["playerCnt"].ToString()) - UnityBuiltins.parseInt(((Dictionary<string,object>) DataControlBase.user)["max_player_cnt"].ToString());
					returnStr = over.ToString();
				}
				else
				{
					// With no id, each of the four keys maps straight to the presentResult total
					// of the same name. Any other key gives an empty string.
					returnStr = key == "itemCnt" ? presentBoxControlScript.presentResult["itemCnt"].ToString() : key == "playerCnt" ? presentBoxControlScript.presentResult["playerCnt"].ToString() : key == "fcCnt" ? presentBoxControlScript.presentResult["fcCnt"].ToString() : key == "spCnt" ? presentBoxControlScript.presentResult["spCnt"].ToString() : string.Empty;
				}
			}
			else if (table == "scout")
			{
				// Scout records are looked up by id. A key stored on the record takes precedence
				// over the derived "short" value, and any other missing key gives "failed".
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(DataControlBase.scout[id], typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else if (key == "short")
				{
					Dictionary<string,object> userData = DataControlBase.user;
					// "short" is cost minus the user's fb_point. A cost of 300 with 120 points
					// gives "180". Having enough points gives zero or a negative number.
					returnStr = (UnityBuiltins.parseInt(targetData["cost"].ToString()) - UnityBuiltins.parseInt(userData["fb_point"].ToString())).ToString();
				}
				else  
				{ 
					returnStr = "failed";
				}
			}
			else if (table == "schedule")
			{
				// The schedule list is indexed by the parsed id, and an entry may be a dictionary
				// or some other value. GetType needs the entry to be non-null. Dictionary entries
				// answer key lookups, where a missing key gives null and a null value gives an
				// empty string.
				if (RuntimeServices.EqualityOperator(dataControlScript.schedule[UnityBuiltins.parseInt(id)].GetType(), typeof(Dictionary<string,object>)))
				{
					var targetData = dataControlScript.schedule[UnityBuiltins.parseInt(id)] as Dictionary<string,object>;
					if (targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else
					{
						returnStr = null;
					}
				}
				else
				{
					if (key == "league_number")
					{
						// A non-dictionary entry has no fields to read, but league_number still
						// shows its one-based position: id "0" gives "1", and any other key gives
						// an empty string.
						returnStr = (UnityBuiltins.parseInt(id) + 1).ToString();
					}
					else  
					{ 
						returnStr = string.Empty;
					}
				}
			}
			else if (table == "cp_schedule")
			{
				// Same rules as schedule, applied to CPSchedule, with cup_number as the one-based
				// position key. The ct_schedule branch below repeats this for CTSchedule.
				if (RuntimeServices.EqualityOperator(dataControlScript.CPSchedule[UnityBuiltins.parseInt(id)].GetType(), typeof(Dictionary<string,object>)))
				{
					var targetData = dataControlScript.CPSchedule[UnityBuiltins.parseInt(id)] as Dictionary<string,object>;
					if (targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else
					{
						returnStr = null;
					}
				}
				else
				{
					if (key == "cup_number")
					{
						returnStr = (UnityBuiltins.parseInt(id) + 1).ToString();
					}
					else  
					{ 
						returnStr = string.Empty;
					}
				}
			}
			else if (table == "ct_schedule")
			{
				if (RuntimeServices.EqualityOperator(dataControlScript.CTSchedule[UnityBuiltins.parseInt(id)].GetType(), typeof(Dictionary<string,object>)))
				{
					var targetData = dataControlScript.CTSchedule[UnityBuiltins.parseInt(id)] as Dictionary<string,object>;
					if (targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else
					{
						returnStr = null;
					}
				}
				else
				{
					if (key == "cup_number")
					{
						returnStr = (UnityBuiltins.parseInt(id) + 1).ToString();
					}
					else  
					{ 
						returnStr = string.Empty;
					}
				}
			}
			else if (table == "enemy_schedule")
			{
				// Enemy schedule entries are coerced to dictionaries with no type check. A missing
				// key gives null and a null value gives an empty string. The cp_ and ct_ enemy
				// schedule branches below follow the same pattern.
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.enemySchedule[UnityBuiltins.parseInt(id)], typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else  
				{ 
					returnStr = null;
				}
			}
			else if (table == "cp_enemy_schedule")
			{
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.CPEnemySchedule[UnityBuiltins.parseInt(id)], typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else  
				{ 
					returnStr = null;
				}
			}
			else if (table == "ct_enemy_schedule")
			{
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.CTEnemySchedule[UnityBuiltins.parseInt(id)], typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else  
				{ 
					returnStr = null;
				}
			}
			else if (table == "league_rank" || table == "goal" || table == "assist" || table == "avg_point")
			{
				// The four ranking tables share one lookup: table names the list inside
				// dataControlScript.ranking, and the parsed id picks the row. A value that is not
				// a List<object> becomes null through "as", and the label then shows "failed".
				List<object> rankingData = dataControlScript.ranking[table] as List<object>;
				if (!RuntimeServices.EqualityOperator(rankingData, null))
				{
					Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(rankingData[UnityBuiltins.parseInt(id)], typeof(Dictionary<string,object>));
					if (targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else if (key == "goal_count")
					{
						// goal_count is the goal difference, with a plus sign added when it is
						// positive. 12 scored and 7 conceded give "+5", 3 and 5 give "-2", and
						// equal counts give "0".
						int subGoalCount = UnityBuiltins.parseInt(targetData["get_goal_count"].ToString()) - UnityBuiltins.parseInt(targetData["lost_goal_count"].ToString());
						returnStr = subGoalCount > 0 ? RuntimeServices.op_Addition("+", subGoalCount.ToString()) : subGoalCount.ToString();
					}
					else
					{ 
						returnStr = string.Empty;
					}
				}
				else  
				{ 
					returnStr = "failed";
				}
			}
			else if (table == "news")
			{
				// News rows are picked by the parsed id. The derived keys date and period are cut
				// from fixed character positions of the stored time strings.
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.news[UnityBuiltins.parseInt(id)], typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else if (key == "date")
				{
					// Joins the two characters at index 5 and the two at index 8 with a slash, so
					// "ABCDE12X34" becomes "12/34". news_date must be at least 10 characters long,
					// or Substring throws ArgumentOutOfRangeException.
					returnStr = targetData["news_date"].ToString().Substring(5, 2) + "/" + targetData["news_date"].ToString().Substring(8, 2);
				}
				else if (key == "period")
				{
					string startTime = ((string) targetData["start_time"].ToString());
					string endTime = ((string) targetData["end_time"].ToString());
					// Each end is built as the number from index 5, word 230, the number from
					// index 8, word 229, then the six characters from index 10 as they are.
					// Parsing the two-character pieces as integers drops a leading zero, so "05"
					// shows as 5. Both strings need at least 16 characters.
					returnStr = UnityBuiltins.parseInt(startTime.Substring(5, 2)) + languageControlScript.getWord("230") + UnityBuiltins.parseInt(startTime.Substring(8, 2)) + languageControlScript.getWord("229") + startTime.Substring(10, 6) + " ~ " + UnityBuiltins.parseInt(endTime.Substring(5, 2)) + languageControlScript.getWord("230") + UnityBuiltins.parseInt(endTime.Substring(8, 2)) + languageControlScript.getWord("229") + endTime.Substring(10, 6);
				}
				else  
				{ 
					returnStr = "failed";
				}
			}
			else if (table == "challenge")
			{
				// A challenge key is looked up in three places in turn: on the record itself, then
				// in its "master" subrecord, then as the derived remaining_win_count. The record
				// must have "master" once the first lookup misses, or the Dictionary indexer
				// throws.
				var targetData = dataControlScript.challenge[id] as Dictionary<string,object>;
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else
				{
					Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["master"], typeof(Dictionary<string,object>));
					if (_targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(_targetData[key], null) ? string.Empty : _targetData[key].ToString();
					}
					else if (key == "remaining_win_count")
					{
						// Wins still needed is need_win_count minus win_cnt. 10 needed and 7 won
						// give 3, shown between words 1126 and 1127.
						int remainingVictory = UnityBuiltins.parseInt(_targetData["need_win_count"].ToString()) - UnityBuiltins.parseInt(targetData["win_cnt"].ToString());
						if (remainingVictory <= 0)
						{
							// Once the target is met or passed,
							// PKSC.EventChallengeFlag.IsShowTotalVictoryNum on the master data
							// chooses between two displays: the total win_cnt wrapped in words
							// 1123 and 1124, or the fixed word 1125.
							if (PKSC.EventChallengeFlag.IsShowTotalVictoryNum(_targetData))
							{
								string _str = languageControlScript.getWord("1123");
								_str += targetData["win_cnt"].ToString();
								returnStr = _str + languageControlScript.getWord("1124");
							}	
							else
							{
								returnStr = languageControlScript.getWord("1125");
							}
						}
						else
						{
							string _str = languageControlScript.getWord("1126");
							_str += remainingVictory.ToString();
							returnStr = _str + languageControlScript.getWord("1127");
						}
					}
					else  
					{ 
						returnStr = "failed";
					}
				}
			}
			else if (table == "highlight")
			{
				// highlight is a single record, so id is ignored. A key not found at the top level
				// is looked up in the "detail" record, and a key still missing gives "failed".
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.highlight, typeof(Dictionary<string,object>));
				if (targetData.ContainsKey(key))
				{
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
				}
				else
				{
					Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["detail"], typeof(Dictionary<string,object>));
					if (_targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(_targetData[key], null) ? string.Empty : _targetData[key].ToString();
					}
					else  
					{ 
						returnStr = "failed";
					}
				}
			}
			else if (table == "user_item")
			{
				if (DataControlBase.user_item.ContainsKey(id))//user_item配列にキーがあるかどうか
				{
					var targetData = DataControlBase.user_item[id] as Dictionary<string, object>;
					if (targetData.ContainsKey(key))
					{
						// A present key with a null value shows empty instead of calling ToString.
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else
					{
						returnStr = string.Empty;
					}
				}
				else  
				{ 
					// A missing item id shows "0" here. The item table below shows an empty string
					// for the same case.
					returnStr = "0";
				}
			}
			else if (table == "item")
			{
				if (DataControlBase.item.ContainsKey(id))//item配列にキーがあるかどうか
				{
					var targetData = DataControlBase.item[id] as Dictionary<string, object>;
					if (targetData.ContainsKey(key))
					{
						returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? string.Empty : targetData[key].ToString();
					}
					else
					{
						returnStr = string.Empty;
					}
				}
				else  
				{ 
					returnStr = string.Empty;
				}
			}
			else if (table == "player")
			{
				// targetData is null when the stored value is not a Dictionary<string,object>.
				// That case leads to the fixed placeholders further down rather than to a lookup.
				var targetData = DataControlBase.player[id] as Dictionary<string, object>;
				if (!RuntimeServices.EqualityOperator(targetData, null) && targetData.ContainsKey(key))//playerデータベースにplayerIDがあるかどうか　＆　keyが存在するかどうか
				{
					// Unlike most tables, a present key holding null shows "failed" here, not an
					// empty string.
					returnStr = RuntimeServices.EqualityOperator(targetData[key], null) ? "failed" : targetData[key].ToString();
				}
				else if (RuntimeServices.EqualityOperator(targetData, null))
				{ 
					// With no player record, awake_cnt shows "0", remaining_awake shows "-- " with
					// a trailing space, and other keys show nothing.
					if (key == "awake_cnt")
					{
						returnStr = "0";
					}
					else if (key == "remaining_awake")
					{
						returnStr = "-- ";
					}
					else
					{
						returnStr = string.Empty;
					}
				}
				else //キーの処理
				{
					// Reads selectedAwakePlayer[0] only for the Add keys, so only those need
					// awakeControlScript on gameController and at least one selected player.
					string _uniqueID = null;
					if (key.EndsWith("Add", System.StringComparison.Ordinal))
					{
						_uniqueID = ((awakeControlScript) gameController.gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0];
					}
					// The short keys each sum three param_ fields of this player. Each Add variant
					// subtracts this player's sum from the same sum on the first selected awake
					// player, so a selected player with 150 against this player's 140 gives "10",
					// and a weaker selected player gives a negative number.
					switch (key)
					{
						case "kou":
							returnStr = (UnityBuiltins.parseInt(targetData["param_shoot"].ToString()) + UnityBuiltins.parseInt(targetData["param_offtheball"].ToString()) + UnityBuiltins.parseInt(targetData["param_heading"].ToString())).ToString();
							break;
						case "syu":
							{
							// syu uses the three goalkeeper params when the nested m_player record
							// has position_id "6", the value the m_player table's pos key shows as
							// "GK". Every other position uses passcut, mark and high.
							Dictionary<string,object> m_playerData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["m_player"], typeof(Dictionary<string,object>));
							if (m_playerData["position_id"].ToString() == "6")
							{
								returnStr = (UnityBuiltins.parseInt(targetData["param_gk_save"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_run"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_high"].ToString())).ToString();
							}
							else
							{
								returnStr = (UnityBuiltins.parseInt(targetData["param_passcut"].ToString()) + UnityBuiltins.parseInt(targetData["param_mark"].ToString()) + UnityBuiltins.parseInt(targetData["param_high"].ToString())).ToString();
							}
							}
							break;
						case "gi":
							returnStr = (UnityBuiltins.parseInt(targetData["param_pass"].ToString()) + UnityBuiltins.parseInt(targetData["param_cross"].ToString()) + UnityBuiltins.parseInt(targetData["param_dribble"].ToString())).ToString();
							break;
						case "tai":
							returnStr = (UnityBuiltins.parseInt(targetData["param_power"].ToString()) + UnityBuiltins.parseInt(targetData["param_speed"].ToString()) + UnityBuiltins.parseInt(targetData["param_stamina"].ToString())).ToString();
							break;
						case "toku":
							returnStr = (UnityBuiltins.parseInt(targetData["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_free_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_penalty_kick"].ToString())).ToString();
							break;
						case "sin":
							returnStr = (UnityBuiltins.parseInt(targetData["param_mind"].ToString()) + UnityBuiltins.parseInt(targetData["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(targetData["param_deffense_cons"].ToString())).ToString();
							break;
						case "kouAdd":
                            {
							Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
							int targetParam = UnityBuiltins.parseInt(targetData["param_shoot"].ToString()) + UnityBuiltins.parseInt(targetData["param_offtheball"].ToString()) + UnityBuiltins.parseInt(targetData["param_heading"].ToString());
							int param = UnityBuiltins.parseInt(_targetData["param_shoot"].ToString()) + UnityBuiltins.parseInt(_targetData["param_offtheball"].ToString()) + UnityBuiltins.parseInt(_targetData["param_heading"].ToString());
							returnStr = (param - targetParam).ToString();
                            }
							break;
						case "syuAdd":
                            {
							Dictionary<string,object> m_playerData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["m_player"], typeof(Dictionary<string,object>));
							// The goalkeeper check reads only this player's position, and both
							// sums use the param group that position selects, even if the selected
							// player has a different position.
							if (m_playerData["position_id"].ToString() == "6")
							{
								Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
								int targetParam = UnityBuiltins.parseInt(targetData["param_gk_save"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_run"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_high"].ToString());
								int param = UnityBuiltins.parseInt(_targetData["param_gk_save"].ToString()) + UnityBuiltins.parseInt(_targetData["param_gk_run"].ToString()) + UnityBuiltins.parseInt(_targetData["param_gk_high"].ToString());
								returnStr = (param - targetParam).ToString();
							}
							else
							{
								Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
								int targetParam = UnityBuiltins.parseInt(targetData["param_passcut"].ToString()) + UnityBuiltins.parseInt(targetData["param_mark"].ToString()) + UnityBuiltins.parseInt(targetData["param_high"].ToString());
								int param = UnityBuiltins.parseInt(_targetData["param_passcut"].ToString()) + UnityBuiltins.parseInt(_targetData["param_mark"].ToString()) + UnityBuiltins.parseInt(_targetData["param_high"].ToString());
								returnStr = (param - targetParam).ToString();
							}
                            }
							break;
						case "giAdd":
                            {
							Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
							int targetParam = UnityBuiltins.parseInt(targetData["param_pass"].ToString()) + UnityBuiltins.parseInt(targetData["param_cross"].ToString()) + UnityBuiltins.parseInt(targetData["param_dribble"].ToString());
							int param = UnityBuiltins.parseInt(_targetData["param_pass"].ToString()) + UnityBuiltins.parseInt(_targetData["param_cross"].ToString()) + UnityBuiltins.parseInt(_targetData["param_dribble"].ToString());
							returnStr = (param - targetParam).ToString();
                            }
							break;
						case "taiAdd":
                            {
							Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
							int targetParam = UnityBuiltins.parseInt(targetData["param_power"].ToString()) + UnityBuiltins.parseInt(targetData["param_speed"].ToString()) + UnityBuiltins.parseInt(targetData["param_stamina"].ToString());
							int param = UnityBuiltins.parseInt(_targetData["param_power"].ToString()) + UnityBuiltins.parseInt(_targetData["param_speed"].ToString()) + UnityBuiltins.parseInt(_targetData["param_stamina"].ToString());
							returnStr = (param - targetParam).ToString();
                            }
							break;
						case "tokuAdd":
                            {
							Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
							int targetParam = UnityBuiltins.parseInt(targetData["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_free_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_penalty_kick"].ToString());
							int param = UnityBuiltins.parseInt(_targetData["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(_targetData["param_free_kick"].ToString()) + UnityBuiltins.parseInt(_targetData["param_penalty_kick"].ToString());
							returnStr = (param - targetParam).ToString();
                            }
							break;
						case "sinAdd":
                            {
							Dictionary<string,object> _targetData = DataControlBase.player[_uniqueID] as Dictionary<string,object>;
							int targetParam = UnityBuiltins.parseInt(targetData["param_mind"].ToString()) + UnityBuiltins.parseInt(targetData["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(targetData["param_deffense_cons"].ToString());
							int param = UnityBuiltins.parseInt(_targetData["param_mind"].ToString()) + UnityBuiltins.parseInt(_targetData["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(_targetData["param_deffense_cons"].ToString());
							returnStr = (param - targetParam).ToString();
                            }
							break;
						case "remaining_awake": //覚醒　残覚醒回数
						{
							Dictionary<string,object> m_player = targetData["m_player"] as Dictionary<string, object>;
							// Awakenings left is max_awake_cnt from the nested m_player record
							// minus awake_cnt, so 5 and 2 give "3".
							returnStr = (UnityBuiltins.parseInt(m_player["max_awake_cnt"].ToString()) - UnityBuiltins.parseInt(targetData["awake_cnt"].ToString())).ToString();
						}
							break;
						case "awake_cnt_and_max_awake_cnt":
						{
							Dictionary<string,object> m_player = targetData["m_player"] as Dictionary<string, object>;
							// Shows the count and the cap with a slash, for example "2/5".
							returnStr = targetData["awake_cnt"].ToString() + "/" + m_player["max_awake_cnt"].ToString();
						}
							break;
						default:
							// An unknown key on an existing player record gives null, so the label
							// shows only its prefix and suffix.
							returnStr = null;
							break;
					}
				}
			}
			else if (table == "form")
			{
				// Form entries hold their fields inside a nested "form" record. formshop entries
				// hold them directly; otherwise the two branches follow the same rules.
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.form[id], typeof(Dictionary<string,object>));
				Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["form"], typeof(Dictionary<string,object>));
				if (_targetData.ContainsKey(key))
				{
					if (!RuntimeServices.EqualityOperator(_targetData[key], null))
					{
						if (key == "form_effect_desc")
						{
							// An empty effect description is replaced by word 736. A null value or
							// a missing key shows nothing.
							returnStr = RuntimeServices.EqualityOperator(_targetData[key], string.Empty) ? languageControlScript.getWord("736") : _targetData[key].ToString();
						}
						else
						{
							returnStr = _targetData[key].ToString();
						}
					}
					else
					{
						returnStr = string.Empty;
					}
				}
				else
				{
					returnStr = string.Empty;
				}
			}
			else if (table == "formshop")
			{
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.shop_form[id], typeof(Dictionary<string,object>));
				Dictionary<string,object> _targetData = targetData;
				if (_targetData.ContainsKey(key))
				{
					if (!RuntimeServices.EqualityOperator(_targetData[key], null))
					{
						if (key == "form_effect_desc")
						{
							returnStr = RuntimeServices.EqualityOperator(_targetData[key], string.Empty) ? languageControlScript.getWord("736") : _targetData[key].ToString();
						}
						else
						{
							returnStr = _targetData[key].ToString();
						}
					}
					else
					{
						returnStr = string.Empty;
					}
				}
				else
				{
					returnStr = string.Empty;
				}
			}
			else if (table == "m_player")
			{
				Dictionary<string,object> targetData = null;
				// While the "ttrScout" PlayerPrefs key is unset and the label's grandparent has a
				// child named "9", m_player is read from scout entry "9" instead of the master
				// table. This reads transform.parent.parent, so the label must sit at least two
				// levels below another transform.
				if (!PlayerPrefs.HasKey("ttrScout") && gameObject.transform.parent.parent.Find("9") != null)
				{
					Dictionary<string,object> targetScoutData0 = (Dictionary<string,object>) RuntimeServices.Coerce(DataControlBase.scout["9"], typeof(Dictionary<string,object>));
					Dictionary<string,object> targetPlayerData0 = (Dictionary<string,object>) RuntimeServices.Coerce(targetScoutData0["player"], typeof(Dictionary<string,object>));
					
					IEnumerator targetELATOR = UnityRuntimeServices.GetEnumerator(targetPlayerData0["m_player"]);
					// Walks the scout player's m_player list and stops at the first entry whose
					// player_id equals id under the Boo runtime equality. If nothing matches,
					// targetData stays null and the label shows an empty string.
					while (targetELATOR.MoveNext())
					{
						Dictionary<string,object> targetMplayerData = (Dictionary<string,object>) RuntimeServices.Coerce(targetELATOR.Current, typeof(Dictionary<string,object>));
						if (RuntimeServices.EqualityOperator(targetMplayerData["player_id"], id))
						{
							targetData = targetMplayerData;
							UnityRuntimeServices.Update(targetELATOR, targetMplayerData);
							break;
						}
					}
				}
				else
				{
					targetData = (Dictionary<string,object>) RuntimeServices.Coerce(DataControlBase.m_player[id], typeof(Dictionary<string,object>));
				}
				
				if (!RuntimeServices.EqualityOperator(targetData, null))
				{
					switch (key)
					{
						// name, player_name and country come from the nested "base" record:
						// display_name, player_name and country respectively.
						case "name":
							Dictionary<string,object> p1 = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["base"], typeof(Dictionary<string,object>));
							returnStr = (string) RuntimeServices.Coerce(p1["display_name"], typeof(string));
							break;
						case "player_name":
							Dictionary<string,object> p2 = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["base"], typeof(Dictionary<string,object>));
							returnStr = (string) RuntimeServices.Coerce(p2["player_name"], typeof(string));
							break;
						case "country":
							Dictionary<string,object> p3 = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["base"], typeof(Dictionary<string,object>));
							returnStr = (string) RuntimeServices.Coerce(p3["country"], typeof(string));
							break;
						case "kou":
							returnStr = (UnityBuiltins.parseInt(targetData["param_shoot"].ToString()) + UnityBuiltins.parseInt(targetData["param_offtheball"].ToString()) + UnityBuiltins.parseInt(targetData["param_heading"].ToString())).ToString();
							break;
						case "syu":
							{
							// Here position_id is on the master record itself, not inside a nested
							// m_player record as in the player table.
							string positionID = targetData["position_id"].ToString();
							if (positionID == "6")
							{
								returnStr = (UnityBuiltins.parseInt(targetData["param_gk_save"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_run"].ToString()) + UnityBuiltins.parseInt(targetData["param_gk_high"].ToString())).ToString();
							}
							else
							{
								returnStr = (UnityBuiltins.parseInt(targetData["param_passcut"].ToString()) + UnityBuiltins.parseInt(targetData["param_mark"].ToString()) + UnityBuiltins.parseInt(targetData["param_high"].ToString())).ToString();
							}
							}
							break;
						case "gi":
							returnStr = (UnityBuiltins.parseInt(targetData["param_pass"].ToString()) + UnityBuiltins.parseInt(targetData["param_cross"].ToString()) + UnityBuiltins.parseInt(targetData["param_dribble"].ToString())).ToString();
							break;
						case "tai":
							returnStr = (UnityBuiltins.parseInt(targetData["param_power"].ToString()) + UnityBuiltins.parseInt(targetData["param_speed"].ToString()) + UnityBuiltins.parseInt(targetData["param_stamina"].ToString())).ToString();
							break;
						case "toku":
							returnStr = (UnityBuiltins.parseInt(targetData["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_free_kick"].ToString()) + UnityBuiltins.parseInt(targetData["param_penalty_kick"].ToString())).ToString();
							break;
						case "sin":
							returnStr = (UnityBuiltins.parseInt(targetData["param_mind"].ToString()) + UnityBuiltins.parseInt(targetData["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(targetData["param_deffense_cons"].ToString())).ToString();
							break;
						case "pos":
							string position = targetData["position_id"].ToString();
							// position_id values 1 to 6 map to fixed abbreviations. Any other
							// value gives null.
							switch (position)
							{
								case "1":
									returnStr = "FW";
									break;
								case "2":
									returnStr = "OMF";
									break;
								case "3":
									returnStr = "DMF";
									break;
								case "4":
									returnStr = "SDF";
									break;
								case "5":
									returnStr = "CDF";
									break;
								case "6":
									returnStr = "GK";
									break;
								default:
									returnStr = null;
									break;
							}
							break;
						case "rare_name":
							string rare = targetData["rare"].ToString();
							// rare values 1 to 8 each map to a localized word. Any other value,
							// including a missing rarity text, falls back to word 1058.
							switch (rare)
							{
								case "1":
									returnStr = languageControlScript.getWord("1059");
									break;
								case "2":
									returnStr = languageControlScript.getWord("1060");
									break;
								case "3":
									returnStr = languageControlScript.getWord("1061");
									break;
								case "4":
									returnStr = languageControlScript.getWord("1062");
									break;
								case "5":
									returnStr = languageControlScript.getWord("346");
									break;
								case "6":
									returnStr = languageControlScript.getWord("1063");
									break;
								case "7":
									returnStr = languageControlScript.getWord("1064");
									break;
								case "8":
									returnStr = languageControlScript.getWord("1065");
									break;
								default:
									returnStr = languageControlScript.getWord("1058");
									break;
							}
							break;
						default:
							// Any other key returns the raw field coerced to string, or null when
							// the key is absent.
							if (targetData.ContainsKey(key))
							{
								returnStr = (string) RuntimeServices.Coerce(targetData[key], typeof(string));
							}
							else
							{
								returnStr = null;
							}
							break;
					}
				}
				else
				{
					returnStr = string.Empty;
				}
			}
			else if (table == "m_league")
			{
				// This table always uses the user's own league_id, whatever id the label passed.
				// Only the local parameter changes, and the change applies to every key below,
				// including team_ranking.
				id = ((Dictionary<string,object>) DataControlBase.user)["league_id"].ToString();
				if (key == "enemy_league_name" || key == "league_name")
				{
					// When the league exists in m_league, the rank comes from the fight_result of
					// the entry in the user's league list with the same league_id, skipping
					// non-dictionary entries. That list is expected to hold such an entry, because
					// the fallback empty dictionary has no league_rank.
					if (dataControlScript.m_league.ContainsKey(id))
					{
						List<object> leagueArray = ((Dictionary<string,object>) DataControlBase.user)["league"] as List<object>;
						var targetData = new Dictionary<string,object>();
						for (int i = 0; i < leagueArray.Count; i++)
						{
							if (RuntimeServices.EqualityOperator(leagueArray[i].GetType(), typeof(Dictionary<string,object>)))
							{
								Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(leagueArray[i], typeof(Dictionary<string,object>));
								if (_targetData["league_id"].ToString() == id)
								{
									targetData = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData["fight_result"], typeof(Dictionary<string,object>));
									break;
								}
							}
						}
						string rank = targetData["league_rank"].ToString();
						// Ranks 1 to 5 map to localized words and any other rank shows nothing. A
						// league id missing from m_league shows word 802, the same word as rank 1.
						switch (rank)
						{
							case "1":
								returnStr = languageControlScript.getWord("802");
								break;
							case "2":
								returnStr = languageControlScript.getWord("1128");
								break;
							case "3":
								returnStr = languageControlScript.getWord("1129");
								break;
							case "4":
								returnStr = languageControlScript.getWord("1130");
								break;
							case "5":
								returnStr = languageControlScript.getWord("1131");
								break;
							default:
								returnStr = string.Empty;
								break;
						}
					}
					else
					{
						returnStr = languageControlScript.getWord("802");
					}
				}
				else if (key == "cp_enemy_league_name")
				{
					// The CP enemy's rank comes from the fight_result of the first entry in its
					// league list. An empty list falls back to the user's own league, resolved the
					// same way as league_name.
					List<object> enemyLeagueArray = dataControlScript.CPEnemyUser["league"] as List<object>;
					if (enemyLeagueArray.Count > 0)
					{
						Dictionary<string,object> enemyLeagueDict = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueArray[0], typeof(Dictionary<string,object>));
						Dictionary<string,object> fightResult = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueDict["fight_result"], typeof(Dictionary<string,object>));
						string rank = fightResult["league_rank"].ToString();
						switch (rank)
						{
							case "1":
								returnStr = languageControlScript.getWord("802");
								break;
							case "2":
								returnStr = languageControlScript.getWord("1128");
								break;
							case "3":
								returnStr = languageControlScript.getWord("1129");
								break;
							case "4":
								returnStr = languageControlScript.getWord("1130");
								break;
							case "5":
								returnStr = languageControlScript.getWord("1131");
								break;
							default:
								returnStr = string.Empty;
								break;
						}
					}
					else
					{
						//一度サーバー通信が行われて見受け手データ上書き後
						id = ((Dictionary<string,object>) DataControlBase.user)["league_id"].ToString();
						if (dataControlScript.m_league.ContainsKey(id))
						{
							List<object> enemyLeagueArray2 = ((Dictionary<string,object>) DataControlBase.user)["league"] as List<object>;
							var targetData = new Dictionary<string,object>();
							for (int i = 0; i < enemyLeagueArray2.Count; i++)
							{
								if (RuntimeServices.EqualityOperator(enemyLeagueArray2[i].GetType(), typeof(Dictionary<string,object>)))
								{
									Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueArray2[i], typeof(Dictionary<string,object>));
									if (_targetData["league_id"].ToString() == id)
									{
										targetData = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData["fight_result"], typeof(Dictionary<string,object>));
										break;
									}
								}
							}
							string rank = targetData["league_rank"].ToString();
							switch (rank)
							{
								case "1":
									returnStr = languageControlScript.getWord("802");
									break;
								case "2":
									returnStr = languageControlScript.getWord("1128");
									break;
								case "3":
									returnStr = languageControlScript.getWord("1129");
									break;
								case "4":
									returnStr = languageControlScript.getWord("1130");
									break;
								case "5":
									returnStr = languageControlScript.getWord("1131");
									break;
								default:
									returnStr = string.Empty;
									break;
							}
						}
						else
						{
							returnStr = languageControlScript.getWord("802");
						}
					}
				}
				else if (key == "ct_enemy_league_name")
				{
					bool isEmptyData = false;
					List<object> enemyLeagueArray = dataControlScript.CTEnemyUser["league"] as List<object>;
					// isEmptyData ends false only when the list has an entry and the first entry
					// is not an empty string. [dict] uses the enemy's rank, while [] and [""] both
					// fall back to the user's own league, as in the CP case.
					if (enemyLeagueArray.Count > 0 && !RuntimeServices.EqualityOperator(enemyLeagueArray[0], string.Empty))
					{
						isEmptyData = false;
					}
					else if (enemyLeagueArray.Count > 1 && RuntimeServices.EqualityOperator(enemyLeagueArray[1], string.Empty))
					{
						isEmptyData = true;
					}
					else
					{
						isEmptyData = true;
					}
					
					if (!isEmptyData)
					{
						Dictionary<string,object> enemyLeagueDict = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueArray[0], typeof(Dictionary<string,object>));
						Dictionary<string,object> fightResult = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueDict["fight_result"], typeof(Dictionary<string,object>));
						string rank = fightResult["league_rank"].ToString();
						switch (rank)
						{
							case "1":
								returnStr = languageControlScript.getWord("802");
								break;
							case "2":
								returnStr = languageControlScript.getWord("1128");
								break;
							case "3":
								returnStr = languageControlScript.getWord("1129");
								break;
							case "4":
								returnStr = languageControlScript.getWord("1130");
								break;
							case "5":
								returnStr = languageControlScript.getWord("1131");
								break;
							default:
								returnStr = string.Empty;
								break;
						}
					}
					else
					{
						//一度サーバー通信が行われて見受け手データ上書き後
						id = ((Dictionary<string,object>) DataControlBase.user)["league_id"].ToString();
						if (dataControlScript.m_league.ContainsKey(id))
						{
							List<object> enemyLeagueArray2 = ((Dictionary<string,object>) DataControlBase.user)["league"] as List<object>;
							var targetData = new Dictionary<string,object>();
							for (int i = 0; i < enemyLeagueArray2.Count; i++)
							{
								if (RuntimeServices.EqualityOperator(enemyLeagueArray2[i].GetType(), typeof(Dictionary<string,object>)))
								{
									Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(enemyLeagueArray2[i], typeof(Dictionary<string,object>));
									if (_targetData["league_id"].ToString() == id)
									{
										targetData = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData["fight_result"], typeof(Dictionary<string,object>));
										break;
									}
								}
							}
							string rank = targetData["league_rank"].ToString();
							switch (rank)
							{
								case "1":
									returnStr = languageControlScript.getWord("802");
									break;
								case "2":
									returnStr = languageControlScript.getWord("1128");
									break;
								case "3":
									returnStr = languageControlScript.getWord("1129");
									break;
								case "4":
									returnStr = languageControlScript.getWord("1130");
									break;
								case "5":
									returnStr = languageControlScript.getWord("1131");
									break;
								default:
									returnStr = string.Empty;
									break;
							}
						}
						else
						{
							returnStr = languageControlScript.getWord("802");
						}
					}
				}
				else if (key == "team_ranking")
				{
					// team_ranking uses the id overwritten above, so it reads the rank from the
					// user's own league entry.
					Dictionary<string,object> targetData = null;
					List<object> leagueArray = ((Dictionary<string,object>) DataControlBase.user)["league"] as List<object>;
					for (int i = 0; i < leagueArray.Count; i++)
					{
						if (RuntimeServices.EqualityOperator(leagueArray[i].GetType(), typeof(Dictionary<string,object>)))
						{
							Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(leagueArray[i], typeof(Dictionary<string,object>));
							if (_targetData["league_id"].ToString() == id)
							{
								targetData = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData["fight_result"], typeof(Dictionary<string,object>));
								break;
							}
						}
					}
					if (!RuntimeServices.EqualityOperator(targetData, null))
					{
						// A stored rank of "0" and a missing league entry both show "---".
						// Otherwise leagueControlScript decides. With the highlight open and the
						// ranking reloaded, the rank is followed by word 788, so 3 shows "3" +
						// word 788. Open but not reloaded shows word 1132. Not open shows word
						// 1133.
						if (targetData[key].ToString() != "0")
						{
							returnStr = ((leagueControlScript) gameController.gameObject.GetComponent(typeof(leagueControlScript))).checkOpenHighlight() ? ((leagueControlScript) gameController.gameObject.GetComponent(typeof(leagueControlScript))).checkRankingReloaded() ? RuntimeServices.op_Addition(targetData[key].ToString(), languageControlScript.getWord("788")) : languageControlScript.getWord("1132") : languageControlScript.getWord("1133");
						}
						else
						{
							returnStr = "---";
						}
					}
					else
					{
						returnStr = "---";
					}
				}
				else  
				{ 
					// Other m_league keys give null.
					returnStr = null;
				}
			}
			else if (table == "m_skill")
			{
				Dictionary<string,object> targetSkillData = null;
				// Skill data comes from the owned player when id finds one. Otherwise it falls
				// back to the new_player record in the highlight detail. It returns an empty
				// string early when there is no highlight detail, and "failed" when the detail
				// value is null.
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(DataControlBase.player[id], typeof(Dictionary<string,object>));
				if (RuntimeServices.EqualityOperator(targetData, null))
				{
					if (!RuntimeServices.EqualityOperator(dataControlScript.highlight, null) && dataControlScript.highlight.ContainsKey("detail"))
					{
						targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.highlight["detail"], typeof(Dictionary<string,object>));
					}
					else
					{
						returnStr = string.Empty;
						return returnStr;
					}
					if (RuntimeServices.EqualityOperator(targetData, null))
					{
						returnStr = "failed";
						return returnStr;
					}
					else
					{
						// Builds a map from skill_id to skill record out of new_player's m_skill
						// list and stores it on new_player's m_player record. This changes the
						// shared highlight data in place, and a repeated skill_id keeps the later
						// record.
						Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(targetData["new_player"], typeof(Dictionary<string,object>));
						targetData = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData["m_player"], typeof(Dictionary<string,object>));
						targetSkillData = new Dictionary<string,object>();
						if (_targetData.ContainsKey("m_skill"))
						{
							IEnumerator targetELATOR = UnityRuntimeServices.GetEnumerator(_targetData["m_skill"]);
							while (targetELATOR.MoveNext())
							{
								Dictionary<string,object> targetMskillData = (Dictionary<string,object>) RuntimeServices.Coerce(targetELATOR.Current, typeof(Dictionary<string,object>));
								targetSkillData[targetMskillData["skill_id"].ToString()] = targetMskillData as Dictionary<string,object>;
								UnityRuntimeServices.Update(targetELATOR, targetMskillData);
							}
							targetData["m_skill"] = targetSkillData;
						}
					}
				}
				
				if (targetData.ContainsKey("m_skill"))
				{
					// skill_ids is comma-separated: "12,34" splits into "12" and "34", and each is
					// looked up in the m_skill map. An empty skill_ids gives one empty entry.
					string[] targetSkillArr = targetData["skill_ids"].ToString().Split(char.Parse(","));
					Dictionary<string,object> _targetData = targetData["m_skill"] as Dictionary<string,object>;
					returnStr = string.Empty;
					switch (key)
					{
						case "skill_name":
						{
							int i = 0;
							string[] @__targetSkillArr = targetSkillArr;
							int __targetSkillArrLength = (int) @__targetSkillArr.Length;
							// skill_name lists every skill's name with a newline after each, so
							// two skills give name, newline, name, newline.
							for (; i < __targetSkillArrLength; i++)
							{
								Dictionary<string,object> p4 = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData[@__targetSkillArr[i]], typeof(Dictionary<string,object>));
								returnStr = returnStr + p4["skill_name"] + "\n";
							}
							break;
						}
						case "skill_name1":
							// An empty first id shows word 736. Otherwise the first id must be
							// present in the map, since the lookup is unchecked.
							if (targetSkillArr[0] != string.Empty && targetSkillArr[0] != (string) null)
							{
								Dictionary<string,object> p5 = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData[targetSkillArr[0]], typeof(Dictionary<string,object>));
								returnStr = returnStr + p5["skill_name"];
							}
							else
							{
								returnStr = languageControlScript.getWord("736");
							}
							break;
						case "skill_name2":
							// skill_name2 shows word 736 when there is no second id or its entry
							// is null or empty, and word 1069 when the second id is absent from
							// the map.
							if (targetSkillArr.Length >= 2)
							{
								if (_targetData.ContainsKey(targetSkillArr[1]))
								{
									if (!RuntimeServices.EqualityOperator(_targetData[targetSkillArr[1]], null) && !RuntimeServices.EqualityOperator(_targetData[targetSkillArr[1]], string.Empty))
									{
										Dictionary<string,object> p6 = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData[targetSkillArr[1]], typeof(Dictionary<string,object>));
										returnStr = returnStr + p6["skill_name"];
									}
									else
									{
										returnStr = languageControlScript.getWord("736");
									}
								}
								else
								{
									returnStr = languageControlScript.getWord("1069");
								}
							}
							else
							{
								returnStr = languageControlScript.getWord("736");
							}
							break;
						case "description1":
						{
							// The description keys read the first and second ids without the
							// checks the name keys make, so those ids must exist in the map.
							Dictionary<string,object> p7 = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData[targetSkillArr[0]], typeof(Dictionary<string,object>));
							returnStr = returnStr + p7["description"];
						}
							break;
						case "description2":
						{
							Dictionary<string,object> p8 = (Dictionary<string,object>) RuntimeServices.Coerce(_targetData[targetSkillArr[1]], typeof(Dictionary<string,object>));
							returnStr = returnStr + p8["description"];
						}
							break;
						default:
							returnStr = null;
							break;
					}
				}
				else
				{
					// Without any skill map, the three name keys show word 736 and other keys show
					// nothing.
					string status = key;
					switch (status)
					{
						case "skill_name":
							returnStr = languageControlScript.getWord("736");
							break;
						case "skill_name1":
							returnStr = languageControlScript.getWord("736");
							break;
						case "skill_name2":
							returnStr = languageControlScript.getWord("736");
							break;
						default:
							returnStr = string.Empty;
							break;
					}
				}
			}
			else if (table == "player_result")
			{
				// player_result shows "  --" (two spaces, then two dashes) for a missing record, a
				// missing key, or a null or empty value.
				var targetPlayerResultData = DataControlBase.player[id] as Dictionary<string, object>;
				if (targetPlayerResultData != null)
				{
					if (targetPlayerResultData.ContainsKey(key))
					{
						if (!RuntimeServices.EqualityOperator(targetPlayerResultData[key], null) && !RuntimeServices.EqualityOperator(targetPlayerResultData[key], string.Empty))
						{
							returnStr = targetPlayerResultData[key].ToString();
						}
						else
						{
							returnStr = "  --";
						}	
					}
					else
					{
						returnStr = "  --";
					}
				}
				else
				{
					returnStr = "  --";
				}
			}
			else if (table == "team")
			{
				// team goes from the master player's team_id to the team table. A known team with
				// a null value shows "failed", and an unknown team_id shows "---".
				Dictionary<string,object> targetData = (Dictionary<string,object>) RuntimeServices.Coerce(DataControlBase.m_player[id], typeof(Dictionary<string,object>));
				if (dataControlScript.team.ContainsKey(targetData["team_id"].ToString()))
				{
					Dictionary<string,object> _targetData = (Dictionary<string,object>) RuntimeServices.Coerce(dataControlScript.team[targetData["team_id"].ToString()], typeof(Dictionary<string,object>));
					if (!RuntimeServices.EqualityOperator(_targetData[key], null))
					{
						returnStr = _targetData[key].ToString();
					}
					else
					{
						returnStr = "failed";
					}
				}
				else  
				{ 
					returnStr = "---";
				}
			}
			else if (table == string.Empty)
			{
				returnStr = string.Empty;
			}
			else  
			{ 
				returnStr = "failed";
			}
		}
		return returnStr;
	}
	
	
	/// <summary>
	/// Last value from getData, without prefix and suffix. It holds "Null" until the first refresh.
	/// </summary>
	private string labelText = "Null";
	/// <summary>
	/// Set by name lookup in Awake, and read only by getData for the three keys that need scene
	/// components.
	/// </summary>
	private GameObject gameController;
	public string prefixText = string.Empty;
	/// <summary>
	/// Selects the data source in getData. An empty string gives an empty label and an unknown name
	/// gives "failed".
	/// </summary>
	public string table = string.Empty;
	/// <summary>
	/// Meaning depends on the table. It is a dictionary key for most tables and a parsed list index
	/// for the schedule, ranking and news tables. The user, enemy user and highlight tables ignore
	/// it, and m_league replaces it with the user's league.
	/// </summary>
	public string id = string.Empty;
	/// <summary>
	/// Names either a stored field or one of the derived values that getData builds for specific
	/// tables.
	/// </summary>
	public string key = string.Empty;
	public string suffixText = string.Empty;
	/// <summary>
	/// Only affects the m_player and team tables, where id is converted before the lookup.
	/// </summary>
	public bool useUniqueID;
	/// <summary>
	/// When set, OnEnable refreshes the label. When clear, labelReplace must be called explicitly.
	/// </summary>
	public bool autoActive;
}
