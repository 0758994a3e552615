using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class dataControlScript : DataControlBase
{
	internal sealed partial class LeagueHighlightGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Holds the arguments for one highlight fetch in fields, so they survive between
		/// resumptions of `MoveNext`.
		/// </summary>
		[Serializable]
		internal sealed class LeagueHighlightEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal string userId;
			
			internal string leagueId;
			
			internal string leagueNumber;
			
			/// <summary>
			/// A value of 0 selects the `league/` endpoint and any other value selects the `wt/`
			/// endpoint. The same value is passed to `checkLeagheMaintenance`.
			/// </summary>
			internal int leagueMode;
			
			internal dataControlScript self;
			
			public LeagueHighlightEnumerator(string user_id, string leagueID, string leagueNumber, int leagueMode, dataControlScript self_) : base()
			{
				this.userId = user_id;
				this.leagueId = leagueID;
				this.leagueNumber = leagueNumber;
				this.leagueMode = leagueMode;
				this.self = self_;
			}
			
			/// <summary>
			/// State 0 sends the request and yields with state 2. State 2 checks and parses the
			/// reply, and may yield the key check with state 3. State 3 only finishes.
			/// `YieldDefault(1)` followed by `return false` ends the enumerator, and any later call
			/// lands in the default case.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// Cleared before the request, so that a failed or rejected request leaves
						// `highlight` null rather than holding the previous match.
						dataControlScript.highlight = null;
						// For example, with `leagueMode` 0, `userId` "5", `leagueId` "12" and
						// `leagueNumber` "3", the address becomes `serverUrl` +
						// "league/getLeagueHighlight?user_id=5&league_id=12&league_number=3".
						// Values are appended as given, without escaping.
						if (this.leagueMode == 0) this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "league/getLeagueHighlight?user_id="), this.userId), "&league_id="), this.leagueId), "&league_number="), this.leagueNumber); else this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "wt/getLeagueHighlight?user_id="), this.userId), "&league_id="), this.leagueId), "&league_number="), this.leagueNumber);
						// `Yield(2, ...)` records state 2 and hands the Coroutine to Unity. Unity
						// waits for that request to complete before calling `MoveNext` again.
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						// Runs before `result` is tested, and uses the same mode that chose the
						// endpoint.
						this.self.checkLeagheMaintenance(this.leagueMode);
						if (dataControlScript.result == 1)
						{
							// The `as` cast yields null when the reply parses to something other
							// than a JSON object.
							dataControlScript.highlight = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.highlight, null))
							{
								// A reply that is not an object sets `result` to -10 and hides the
								// loading panel. The enumerator then ends without running the key
								// check.
								dataControlScript.result = -10;
								NGUITools.SetActive(((UIControlScript) this.self.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
							}
							else
							{
								// Chains to the key check and yields its Coroutine, so this
								// enumerator resumes in state 3 only after every key has been
								// checked. It then ends at once.
								return this.Yield(3, this.self.StartCoroutine_Auto(this.self.leagueHighlightDataCheck(dataControlScript.highlight)));
							}
						}
						
						// Reached when `result` is not 1 or the parse failed. `highlight` stays
						// null in both cases.
						this.YieldDefault(1);
						return false;
					}
				case 3:
					{
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Checks that a highlight dictionary carries every required key by calling
	/// `highlightKeyCheckOne` once per key. The outcome is reported only through the shared
	/// `result` and the loading panel, not through a return value.
	/// </summary>
	[Serializable]
	internal sealed class LeagueHighlightDataCheckGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal Dictionary<string, object> hlData;
		
		internal dataControlScript self;
		
		public LeagueHighlightDataCheckGenerator(Dictionary<string, object> HLData, dataControlScript self_) : base()
		{
			this.hlData = HLData;
			this.self = self_;
		}
		
		/// <summary>
		/// Each call returns a new enumerator holding the same dictionary and owner, so every run
		/// starts again at state 0.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new dataControlScript.LeagueHighlightDataCheckGenerator.LeagueHighlightDataCheckEnumerator(this.hlData, this.self);
		}
		
		[Serializable]
		internal sealed class LeagueHighlightDataCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// `keys` and `keyArray` refer to the same array. `index` and `keyCount` drive the loop
			/// over it.
			/// </summary>
			internal string[] keys;
			
			internal string key;
			
			internal bool keyFound;
			
			internal int index;
			
			internal string[] keyArray;
			
			internal int keyCount;
			
			internal Dictionary<string, object> hlData;
			
			internal dataControlScript self;
			
			public LeagueHighlightDataCheckEnumerator(Dictionary<string, object> HLData, dataControlScript self_) : base()
			{
				this.hlData = HLData;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// The 12 keys the highlight reply must contain.
						this.keys = new string[]{"league_id", "league_number", "user_id", "enemy_user_id", "user_form_id", "enemy_form_id", "user_player_ids", "enemy_player_ids", "enemy_form_name", "enemy_pos_x_players", "enemy_pos_y_players", "highlight"};
						this.index = 0;
						this.keyArray = this.keys;
						this.keyCount = this.keyArray.Length;
						// The loop does not stop at the first missing key. Each missing key sets
						// `result` to -10 and hides the panel again, and nothing in the loop sets
						// `result` back to 1. For example, if only "highlight" is absent, the
						// check fails at index 11 and `result` ends at -10.
						while (this.index < this.keyCount)
						{
							this.keyFound = this.self.highlightKeyCheckOne(this.hlData, this.keyArray[this.index]);
							if (!this.keyFound)
							{
								dataControlScript.result = -10;
								NGUITools.SetActive(((UIControlScript) this.self.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
							}
							
							this.index++;
						}
						
						// Returns true with a default (null) value, which makes Unity wait one
						// frame. The next call, in state 2, ends the enumerator, so the caller
						// resumes one frame after the check.
						this.YieldDefault(2);
						return true;
					}
				case 2:
					{
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches a league schedule. `week` picks both which league id is asked for and whether the
	/// reply replaces or extends the shared `schedule` list.
	/// </summary>
	[Serializable]
	internal sealed class LeagueScheduleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal int week;
		
		internal dataControlScript self;
		
		public LeagueScheduleGenerator(int week, dataControlScript self_) : base()
		{
			this.week = week;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.LeagueScheduleGenerator.LeagueScheduleEnumerator(this.week, this.self);
		}
		
		[Serializable]
		internal sealed class LeagueScheduleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal int leagueId;
			
			internal List<object> weekRows;
			
			internal Dictionary<string, object> row;
			
			internal System.Collections.IEnumerator rowEnumerator;
			
			internal int padIndex;
			
			internal int week;
			
			internal dataControlScript self;
			
			public LeagueScheduleEnumerator(int week, dataControlScript self_) : base()
			{
				this.week = week;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// The league id is the user's `league_id` minus `week`. For example, with
						// `league_id` "40" and `week` 1, the request asks for league 39.
						this.leagueId = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["league_id"].ToString()) - this.week;
						// The user comes from the static `userID`, not from a parameter.
						this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "getLeagueScheduleWeeks2.php?user_id="), dataControlScript.userID), "&league_id="), this.leagueId);
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						// Mode 0 is passed, the same as the other league, non-WT requests.
						this.self.checkLeagheMaintenance(0);
						if (dataControlScript.result == 1)
						{
							// When `week` is 0, the parsed list replaces `schedule`. When `week`
							// is 1, rows are appended to the existing list, so a week 0 fetch must
							// already have created it. Any other `week` value skips parsing but
							// still reaches the padding step.
							if (this.week == 0) dataControlScript.schedule = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as List<object>; else if (this.week == 1)
							{
								this.weekRows = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as List<object>;
								// An empty reply list sets `result` to -1 and leaves `schedule`
								// unchanged.
								if (this.weekRows.Count != 0)
								{
									this.rowEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.weekRows);
									while (this.rowEnumerator.MoveNext())
									{
										object current = this.rowEnumerator.Current;
										// Each element is coerced to a dictionary before the cast,
										// so a non-dictionary row goes through Boo's coercion
										// instead of failing the cast directly.
										if (!(current is Dictionary<string, object>)) current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
										this.row = (Dictionary<string, object>) current;
										dataControlScript.schedule.Add(this.row);
										UnityScript.Lang.UnityRuntimeServices.Update(this.rowEnumerator, this.row);
									}
								}
								else
								{
									dataControlScript.result = -1;
								}
							}
							
							// If `schedule` is still empty here, 22 empty-string entries are
							// added. For example, an empty week 0 reply yields a list of exactly
							// 22 `string.Empty` items.
							if (dataControlScript.schedule.Count == 0)
							{
								this.padIndex = 0;
								for (; this.padIndex < 22; this.padIndex++)
								{
									dataControlScript.schedule.Add(string.Empty);
								}
							}
						}
						
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the world tournament schedule into the shared `WTschedule` list, which
	/// `WtTournamentEnumerator` later reads.
	/// </summary>
	[Serializable]
	internal sealed class WtScheduleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal dataControlScript self;
		
		public WtScheduleGenerator(dataControlScript self_) : base()
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.WtScheduleGenerator.WtScheduleEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class WtScheduleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal int leagueId;
			
			internal int scheduleCount;
			
			internal int padIndex;
			
			internal dataControlScript self;
			
			public WtScheduleEnumerator(dataControlScript self_) : base()
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// Always asks for the league before the user's current one. For example, a
						// `league_id` of "40" sends 39.
						this.leagueId = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["league_id"].ToString()) - 1;
						this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "getWtScheduleUser.php?user_id="), dataControlScript.userID), "&league_id="), this.leagueId);
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						// Mode 1 is passed here, matching the other WT requests.
						this.self.checkLeagheMaintenance(1);
						if (dataControlScript.result == 1)
						{
							dataControlScript.WTschedule = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as List<object>;
							// An empty list sets `result` to -10, but the list is still padded
							// below.
							if (dataControlScript.WTschedule.Count == 0) dataControlScript.result = -10;
							if (dataControlScript.WTschedule.Count < 5)
							{
								// The count is captured before the loop because adding entries
								// grows `WTschedule.Count`. Without this, the loop bound would
								// shrink while padding. For example, 2 rows get 3 empty strings,
								// giving 5 entries.
								this.scheduleCount = dataControlScript.WTschedule.Count;
								this.padIndex = 0;
								for (; this.padIndex < 5 - this.scheduleCount; this.padIndex++)
								{
									dataControlScript.WTschedule.Add(string.Empty);
								}
							}
						}
						
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the tournament list for the tournament named in the first world tournament schedule
	/// entry. `WtScheduleEnumerator` must therefore have filled `WTschedule` first.
	/// </summary>
	[Serializable]
	internal sealed class WtTournamentGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal dataControlScript self;
		
		public WtTournamentGenerator(dataControlScript self_) : base()
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.WtTournamentGenerator.WtTournamentEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class WtTournamentEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal int leagueId;
			
			internal Dictionary<string, object> firstSchedule;
			
			internal string tournamentId;
			
			internal dataControlScript self;
			
			public WtTournamentEnumerator(dataControlScript self_) : base()
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						this.leagueId = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["league_id"].ToString()) - 1;
						this.firstSchedule = dataControlScript.WTschedule[0] as Dictionary<string, object>;
						// If the first entry has no "tournament_id", the string "0" is sent
						// instead.
						if (this.firstSchedule.ContainsKey("tournament_id")) this.tournamentId = this.firstSchedule["tournament_id"].ToString(); else this.tournamentId = "0";
						// The query order is user_id, tournament_id and then league_id, with the
						// league id again one below the user's current league.
						this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "getWtList.php?user_id="), dataControlScript.userID), "&tournament_id="), this.tournamentId), "&league_id="), this.leagueId);
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						this.self.checkLeagheMaintenance(1);
						// `WTTournament` is only replaced on success. Otherwise it keeps its
						// previous value.
						if (dataControlScript.result == 1) dataControlScript.WTTournament = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the ranking of the user's current league. Unlike the schedule requests, it sends
	/// `league_id` unchanged.
	/// </summary>
	[Serializable]
	internal sealed class LeagueRankingGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal dataControlScript self;
		
		public LeagueRankingGenerator(dataControlScript self_) : base()
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.LeagueRankingGenerator.LeagueRankingEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class LeagueRankingEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal dataControlScript self;
			
			public LeagueRankingEnumerator(dataControlScript self_) : base()
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "league/getLeagueRankingByLeagueId?user_id="), dataControlScript.userID), "&league_id="), ((Dictionary<string, object>) DataControlBase.user)["league_id"].ToString());
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						this.self.checkLeagheMaintenance(0);
						// The parse result is stored even when it is null, which happens if the
						// reply is not a JSON object.
						if (dataControlScript.result == 1) dataControlScript.ranking = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the result of one league or WT match into a slot of `leagueDetail` or `WTDetail`.
	/// `multi` chooses which request coroutine is used and whether the loading panel is hidden on
	/// failure.
	/// </summary>
	[Serializable]
	internal sealed class LeagueResultGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal string leagueId;
		
		internal string leagueNumber;
		
		internal bool multi;
		
		internal int leagueMode;
		
		internal dataControlScript self;
		
		public LeagueResultGenerator(string leagueID, string leagueNumber, bool multi, int leagueMode, dataControlScript self_) : base()
		{
			this.leagueId = leagueID;
			this.leagueNumber = leagueNumber;
			this.multi = multi;
			this.leagueMode = leagueMode;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.LeagueResultGenerator.LeagueResultEnumerator(this.leagueId, this.leagueNumber, this.multi, this.leagueMode, this.self);
		}
		
		[Serializable]
		internal sealed class LeagueResultEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> resultData;
			
			internal string leagueId;
			
			internal string leagueNumber;
			
			internal bool multi;
			
			internal int leagueMode;
			
			internal dataControlScript self;
			
			public LeagueResultEnumerator(string leagueID, string leagueNumber, bool multi, int leagueMode, dataControlScript self_) : base()
			{
				this.leagueId = leagueID;
				this.leagueNumber = leagueNumber;
				this.multi = multi;
				this.leagueMode = leagueMode;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// A `leagueMode` of 0 uses `getLeagueResult.php`, and any other value uses
						// `getLeagueResultWt.php`. Both send the same three parameters.
						if (this.leagueMode == 0) this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "getLeagueResult.php?user_id="), dataControlScript.userID), "&league_id="), this.leagueId), "&league_number="), this.leagueNumber); else this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "getLeagueResultWt.php?user_id="), dataControlScript.userID), "&league_id="), this.leagueId), "&league_number="), this.leagueNumber);
						// The two request coroutines resume in different states (3 and 2), but
						// both states share one case below, so they are handled identically.
						if (!this.multi)
						{
							return this.Yield(3, this.self.StartCoroutine(this.self.sendRequestsToServer()));
						}
						
						return this.Yield(2, this.self.StartCoroutine(this.self.multiSendRequestsToServer()));
					}
				case 2:
				case 3:
					{
						this.self.checkLeagheMaintenance(this.leagueMode);
						if (dataControlScript.result == 1)
						{
							this.resultData = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
							// A reply lacking "user_form_id", or having it null, clears the slot.
							// Otherwise the text is parsed again and stored in the slot. The slot
							// index is `leagueNumber` minus 1, so "3" writes index 2.
							if (!this.resultData.ContainsKey("user_form_id") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(this.resultData["user_form_id"], null))
							{
								if (this.leagueMode == 0) dataControlScript.leagueDetail[UnityScript.Lang.UnityBuiltins.parseInt(this.leagueNumber) - 1] = null; else dataControlScript.WTDetail[UnityScript.Lang.UnityBuiltins.parseInt(this.leagueNumber) - 1] = null;
								// The loading panel is hidden here only in the `multi` path.
								if (this.multi) NGUITools.SetActive(((UIControlScript) this.self.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
							}
							else if (this.leagueMode == 0) dataControlScript.leagueDetail[UnityScript.Lang.UnityBuiltins.parseInt(this.leagueNumber) - 1] = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>; else dataControlScript.WTDetail[UnityScript.Lang.UnityBuiltins.parseInt(this.leagueNumber) - 1] = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
						}
						
						// In the `multi` path, a `result` of -1 also hides the loading panel.
						if (dataControlScript.result == -1 && this.multi)
						{
							NGUITools.SetActive(((UIControlScript) this.self.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
						}
						
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sends a challenge point check through `multiSendRequestsToServer`. The reply and `result`
	/// are not read in this code.
	/// </summary>
	[Serializable]
	internal sealed class ChallengePointGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal dataControlScript self;
		
		public ChallengePointGenerator(dataControlScript self_) : base()
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.ChallengePointGenerator.ChallengePointEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class ChallengePointEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal dataControlScript self;
			
			public ChallengePointEnumerator(dataControlScript self_) : base()
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "user/checkChallengePt?user_id="), dataControlScript.userID);
						return this.Yield(2, this.self.StartCoroutine(this.self.multiSendRequestsToServer()));
					}
				case 2:
					{
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Runs a challenge and folds the reply into the shared `highlight`, `user`, scout-player,
	/// `challenge` and `tips` state.
	/// </summary>
	[Serializable]
	internal sealed class ExecuteChallengeGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal string challengeId;
		
		internal dataControlScript self;
		
		public ExecuteChallengeGenerator(string challengeID, dataControlScript self_) : base()
		{
			this.challengeId = challengeID;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new dataControlScript.ExecuteChallengeGenerator.ExecuteChallengeEnumerator(this.challengeId, this.self);
		}
		
		[Serializable]
		internal sealed class ExecuteChallengeEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> detail;
			
			internal Dictionary<string, object> newPlayer;
			
			internal Dictionary<string, object> masterPlayer;
			
			internal Dictionary<string, object> challengeEntry;
			
			internal Dictionary<string, object> newChallenge;
			
			internal Dictionary<string, object> newChallengeEntry;
			
			internal string challengeId;
			
			internal dataControlScript self;
			
			public ExecuteChallengeEnumerator(string challengeID, dataControlScript self_) : base()
			{
				this.challengeId = challengeID;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				switch (this._state)
				{
				case 0:
					{
						// Reset before the request, so the flag is true only when this run sees
						// the challenge change from unbeaten to beaten.
						dataControlScript.isChallengeDefeat = false;
						// The "executeChallengeFirst" endpoint is used while the PlayerPrefs key
						// "ttrChallenge" is absent. This code never sets that key.
						if (!PlayerPrefs.HasKey("ttrChallenge")) this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "challenge/executeChallengeFirst?user_id="), dataControlScript.userID), "&challenge_id="), this.challengeId); else this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.serverUrl, "challenge/executeChallenge?user_id="), dataControlScript.userID), "&challenge_id="), this.challengeId);
						// Appended only when `challengeDebugMode` is true, as "&debug=" followed
						// by the flag's string form.
						if (dataControlScript.challengeDebugMode) this.self.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(this.self.url, Boo.Lang.Runtime.RuntimeServices.op_Addition("&debug=", dataControlScript.challengeDebugMode));
						return this.Yield(2, this.self.StartCoroutine(this.self.sendRequestsToServer()));
					}
				case 2:
					{
						// Unlike the league requests, no maintenance check runs before `result` is
						// tested.
						if (dataControlScript.result == 1)
						{
							dataControlScript.highlight = MiniJSON_telredor.Json.Deserialize(this.self.www.text) as Dictionary<string, object>;
							object detailValue = dataControlScript.highlight["detail"];
							if (!(detailValue is Dictionary<string, object>)) detailValue = Boo.Lang.Runtime.RuntimeServices.Coerce(detailValue, typeof(Dictionary<string, object>));
							// The "detail" object is coerced to a dictionary. The next two lines
							// then copy "challenge_full_time" and "challenge_point" from the reply
							// into the user dictionary as strings.
							this.detail = (Dictionary<string, object>) detailValue;
							((Dictionary<string, object>) DataControlBase.user)["challenge_full_time"] = dataControlScript.highlight["challenge_full_time"].ToString();
							((Dictionary<string, object>) DataControlBase.user)["challenge_point"] = dataControlScript.highlight["challenge_point"].ToString();
							// When "event" equals 1, the reply carries a player. The player's
							// rarity, master id (placed in `scoutPlayer[0]`) and unique id are
							// copied into the scout fields.
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.highlight["event"], 1))
							{
								object newPlayerValue = this.detail["new_player"];
								if (!(newPlayerValue is Dictionary<string, object>)) newPlayerValue = Boo.Lang.Runtime.RuntimeServices.Coerce(newPlayerValue, typeof(Dictionary<string, object>));
								this.newPlayer = (Dictionary<string, object>) newPlayerValue;
								object masterPlayerValue = this.newPlayer["m_player"];
								if (!(masterPlayerValue is Dictionary<string, object>)) masterPlayerValue = Boo.Lang.Runtime.RuntimeServices.Coerce(masterPlayerValue, typeof(Dictionary<string, object>));
								this.masterPlayer = (Dictionary<string, object>) masterPlayerValue;
								object rareValue = this.masterPlayer["rare"];
								if (!(rareValue is string)) rareValue = Boo.Lang.Runtime.RuntimeServices.Coerce(rareValue, typeof(string));
								dataControlScript.scoutplayerRare = (string) rareValue;
								dataControlScript.scoutPlayer[0] = this.masterPlayer["player_id"].ToString();
								object uniqueIdValue = this.newPlayer["player_unique_id"];
								if (!(uniqueIdValue is string)) uniqueIdValue = Boo.Lang.Runtime.RuntimeServices.Coerce(uniqueIdValue, typeof(string));
								dataControlScript.scoutPlayerUniqueID = (string) uniqueIdValue;
								dataControlScript.challengeGetplayerCheck = false;
								// Set true only when the player entry has "new_player" equal to
								// "1". Otherwise it stays false, as reset just above.
								if (this.newPlayer.ContainsKey("new_player") && this.newPlayer["new_player"].ToString() == "1") dataControlScript.challengeGetplayerCheck = true;
							}
							
							// The local `challenge` dictionary must already contain an entry for
							// `challengeId`.
							object challengeValue = dataControlScript.challenge[this.challengeId];
							if (!(challengeValue is Dictionary<string, object>)) challengeValue = Boo.Lang.Runtime.RuntimeServices.Coerce(challengeValue, typeof(Dictionary<string, object>));
							this.challengeEntry = (Dictionary<string, object>) challengeValue;
							// Only an unbeaten entry (status "0") whose reply reports status "1"
							// counts as a defeat. The entry is then marked "1", and any unlocked
							// challenge that has a "team_name" is added as a new entry with
							// `win_cnt` "0" and status "0", keyed by its own challenge id.
							if (this.challengeEntry["status"].ToString() == "0" && dataControlScript.highlight["status"].ToString() == "1")
							{
								dataControlScript.isChallengeDefeat = true;
								this.challengeEntry["status"] = "1";
								dataControlScript.challenge[this.challengeId] = this.challengeEntry;
								if (this.detail.ContainsKey("new_challenge"))
								{
									object newChallengeValue = this.detail["new_challenge"];
									if (!(newChallengeValue is Dictionary<string, object>)) newChallengeValue = Boo.Lang.Runtime.RuntimeServices.Coerce(newChallengeValue, typeof(Dictionary<string, object>));
									this.newChallenge = (Dictionary<string, object>) newChallengeValue;
									if (this.newChallenge.ContainsKey("team_name"))
									{
										this.newChallengeEntry = new Dictionary<string, object>();
										this.newChallengeEntry["user_id"] = dataControlScript.userID;
										this.newChallengeEntry["challenge_id"] = this.newChallenge["challenge_id"].ToString();
										this.newChallengeEntry["win_cnt"] = "0";
										this.newChallengeEntry["status"] = "0";
										this.newChallengeEntry["master"] = this.newChallenge;
										dataControlScript.challenge[this.newChallenge["challenge_id"].ToString()] = this.newChallengeEntry;
									}
								}
							}
							
							// If "tips" is absent or null, `tips` becomes an empty dictionary. A
							// type_id of "0" also empties it. A type_id of "3" loads a 600x140
							// banner and may set `externalURL`. Type_ids "1" and "2" load the
							// banner only. Any other type keeps the tips as received.
							if (dataControlScript.highlight.ContainsKey("tips")) if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.highlight["tips"], null))
							{
								// Cleared first, so a link from an earlier reply does not carry
								// over when the new tips have none.
								dataControlScript.externalURL = string.Empty;
								object tipsValue = dataControlScript.highlight["tips"];
								if (!(tipsValue is Dictionary<string, object>)) tipsValue = Boo.Lang.Runtime.RuntimeServices.Coerce(tipsValue, typeof(Dictionary<string, object>));
								dataControlScript.tips = (Dictionary<string, object>) tipsValue;
								if (dataControlScript.tips["type_id"].ToString() == "3" && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.tips["image_num"], null))
								{
									if (dataControlScript.tips["image_num"].ToString() != string.Empty && dataControlScript.tips["image_num"].ToString() != "0")
									{
										// The banner coroutine is started but not yielded, so this
										// enumerator ends before the banner finishes loading.
										this.self.StartCoroutine_Auto(this.self.loadBannerTexture5(600, 140, dataControlScript.tips["image_num"].ToString(), true));
										if (dataControlScript.tips.ContainsKey("url") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.tips["url"], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.tips["url"], string.Empty)) dataControlScript.externalURL = dataControlScript.tips["url"].ToString();
									}
								}
								else if ((dataControlScript.tips["type_id"].ToString() == "1" || dataControlScript.tips["type_id"].ToString() == "2") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.tips["image_num"], null))
								{
									// For type_id "1" or "2", a banner loads only when "image_num"
									// is non-empty and not "0". `externalURL` stays empty.
									if (dataControlScript.tips["image_num"].ToString() != string.Empty && dataControlScript.tips["image_num"].ToString() != "0") this.self.StartCoroutine_Auto(this.self.loadBannerTexture5(600, 140, dataControlScript.tips["image_num"].ToString(), true));
								}
								else if (dataControlScript.tips["type_id"].ToString() == "0") dataControlScript.tips = new Dictionary<string, object>();
							}
							else dataControlScript.tips = new Dictionary<string, object>(); else dataControlScript.tips = new Dictionary<string, object>();
						}
						
						// Reached on every path through state 2. When `result` is not 1, no shared
						// state other than `isChallengeDefeat` has changed.
						this.YieldDefault(1);
						return false;
					}
				default:
					{
						return false;
					}
				}
			}
		}
	}
	
}
