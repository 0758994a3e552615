using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
	internal sealed partial class SendGetEnemyInfoGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal sealed partial class SendGetEnemyInfoEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// Works in three steps: load the enemy user, pick and request the right schedule, then
			/// store that schedule. Each yield resumes MoveNext with the next state number.
			/// </summary>
			public override bool MoveNext()
			{
				// A new enumerator reaches the default branch first. State 1 marks a finished run.
				switch (_state)
				{
				case 1:
					// YieldDefault(1) puts the enumerator here, so any call after completion
					// reports the end.
					return false;
				case 2:
					// The enemy is only parsed when result is 1. Any other value skips the
					// schedule request entirely and leaves enemySchedule untouched.
					if (result == 1)
					{
						enemyUser = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						// This week's league id is written back into the enemy dictionary, so the
						// lines below read it under league_id.
						enemyUser["league_id"] = owner.checkThisWeeksLeagueID(enemyUser["league"] as List<object>);
						dayIndex = UnityBuiltins.parseInt((int)leagueControlScript.dayOfWeek);
						currentTime = owner.gameControl.getCurrentSecond();
						// week is reset on every run, so an earlier run cannot shift this run's
						// league id.
						week = 0;
						// When leagueMode is 0 the league schedule is requested. Any other value takes
						// the tournament path below.
						if (leagueMode == 0)
						{
							// On day 0, or on day 1 before checkTime[0], this week's league has
							// not started yet, so the previous league id is used. For example,
							// league_id 12 at that time gives leagueID 11, and at any later time it
							// gives 12.
							if (dayIndex == 0 || (dayIndex == 1 && currentTime < owner.leagueControl.checkTime[0]))
							{
								week = 1;
							}
							// week is 0 or 1, so leagueID is either this week's id or the one
							// before it.
							leagueID = UnityBuiltins.parseInt(enemyUser["league_id"].ToString()) - week;
							owner.url = owner.serverUrl + "getLeagueScheduleWeeks2.php?user_id=" + userID + "&enemy_user_id=" + enemyUserID + "&league_id=" + leagueID;
						}
						else
						{
							// The tournament path always uses the previous league id, whatever the
							// day. For example, league_id 12 gives leagueID 11.
							leagueID = UnityBuiltins.parseInt(enemyUser["league_id"].ToString()) - 1;
							// Only day 0 before WTcheckTime[0] still reads the league schedule.
							// After that point, the tournament schedule is fetched with the
							// enemy's id passed as user_id.
							if (dayIndex == 0 && currentTime < owner.leagueControl.WTcheckTime[0])
							{
								owner.url = owner.serverUrl + "getLeagueScheduleWeeks2.php?user_id=" + userID + "&enemy_user_id=" + enemyUserID + "&league_id=" + leagueID;
							}
							else
							{
								owner.url = owner.serverUrl + "getWtScheduleUser.php?user_id=" + enemyUserID + "&league_id=" + leagueID;
							}
						}
						return Yield(3, ((MonoBehaviour)owner).StartCoroutine(owner.sendRequestsToServer()));
					}
					break;
				case 3:
					// This runs before result is checked, so it also runs when the schedule
					// request fails.
					owner.checkLeagheMaintenance(leagueMode);
					if (result == 1)
					{
						enemySchedule = (Json.Deserialize(owner.www.text) as List<object>);
						// The list is reversed in place, so callers see the entries in the
						// opposite order to the server's.
						enemySchedule.Reverse();
					}
					break;
				default:
					// The enemy user is loaded first. Its reply in owner.www is what state 2
					// parses.
					return Yield(2, owner.StartCoroutine_Auto(owner.sendGetUser(enemyUserID, true)));
				}
				// Every path that does not yield again ends here, so the next MoveNext returns
				// false.
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Reloads the player's decks. It requests deck/getDeck for userID and, on success, waits for
	/// deckParse to finish before completing.
	/// </summary>
	[Serializable]
	internal sealed class GetDeckGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class GetDeckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal dataControlScript self;

			public GetDeckEnumerator(dataControlScript self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						// The as cast yields null if the reply is not a JSON array, and deckParse
						// receives that null as is.
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.deckParse(Json.Deserialize(self.www.text) as List<object>)));
					}
					break;
				case 3:
					// deckParse has finished, so nothing is left to do.
					break;
				default:
					// userID is the shared id that SendInit stores after account creation.
					self.url = self.serverUrl + "deck/getDeck?user_id=" + userID;
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.sendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal dataControlScript self;

		public GetDeckGenerator(dataControlScript self_)
		{
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new GetDeckEnumerator(self);
		}
	}

	/// <summary>
	/// Same flow as GetDeckGenerator. The only difference is that the request goes through
	/// multiSendRequestsToServer instead of sendRequestsToServer.
	/// </summary>
	[Serializable]
	internal sealed class GetDeckMultiGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class GetDeckMultiEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal dataControlScript self;

			public GetDeckMultiEnumerator(dataControlScript self_)
			{
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.deckParse(Json.Deserialize(self.www.text) as List<object>)));
					}
					break;
				case 3:
					break;
				default:
					self.url = self.serverUrl + "deck/getDeck?user_id=" + userID;
					// The reply of this request is what state 2 hands to deckParse.
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal dataControlScript self;

		public GetDeckMultiGenerator(dataControlScript self_)
		{
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new GetDeckMultiEnumerator(self);
		}
	}

	/// <summary>
	/// Saves a deck's formation and player list to the server. On success it reloads all decks
	/// through getDeck, so local deck data matches the server.
	/// </summary>
	[Serializable]
	internal sealed class SendDeckGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendDeckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// This is filled in MoveNext and is not passed in, so the generator holds no copy of
			/// it.
			/// </summary>
			internal string playerIDs;

			internal int deckID;

			internal string formUniqueId;

			internal string[] playerUniqueIDs;

			internal dataControlScript self;

			public SendDeckEnumerator(int deckID, string formUniqueId, string[] playerUniqueIDs, dataControlScript self_)
			{
				this.deckID = deckID;
				this.formUniqueId = formUniqueId;
				this.playerUniqueIDs = playerUniqueIDs;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.getDeck()));
					}
					// On failure the deck data is not reloaded, and local decks keep their
					// previous contents.
					break;
				case 3:
					break;
				default:
					// The ids are joined with commas, for example {"a","b"} becomes "a,b". An
					// empty array gives an empty set_player_ids value.
					playerIDs = String.Join(",", playerUniqueIDs);
					self.url = self.serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + playerIDs;
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal string formUniqueId;

		internal string[] playerUniqueIDs;

		internal dataControlScript self;

		public SendDeckGenerator(int deckID, string formUniqueId, string[] playerUniqueIDs, dataControlScript self_)
		{
			this.deckID = deckID;
			this.formUniqueId = formUniqueId;
			this.playerUniqueIDs = playerUniqueIDs;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendDeckEnumerator(deckID, formUniqueId, playerUniqueIDs, self);
		}
	}

	/// <summary>
	/// Like SendDeckGenerator, but also sends substitution_type when the deck is among those listed
	/// in maintenance_detail for player changes.
	/// </summary>
	[Serializable]
	internal sealed class SendDeckuseSubstitutionGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendDeckuseSubstitutionEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string targetDecks;

			/// <summary>
			/// This stays false unless the target-deck check below finds deckID. Every request then
			/// falls back to the URL without substitution_type.
			/// </summary>
			internal bool isTargetDeck;

			internal string playerIDs;

			internal int deckID;

			internal string formUniqueId;

			internal string[] playerUniqueIDs;

			internal string substitutionType;

			internal dataControlScript self;

			public SendDeckuseSubstitutionEnumerator(int deckID, string formUniqueId, string[] playerUniqueIDs, string substitution_type, dataControlScript self_)
			{
				this.deckID = deckID;
				this.formUniqueId = formUniqueId;
				this.playerUniqueIDs = playerUniqueIDs;
				substitutionType = substitution_type;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						// A successful update is followed by a full deck reload, as in
						// SendDeckGenerator.
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.getDeck()));
					}
					break;
				case 3:
					break;
				default:
					// All of these must hold: the player_change_maintenance key is present, not
					// null, and equal to the string "0", and the target-deck list is present, not
					// null, and not empty. If any check fails, the deck is not treated as a
					// target.
					if (maintenance_detail.ContainsKey("player_change_maintenance") && maintenance_detail["player_change_maintenance"] != null && object.Equals(maintenance_detail["player_change_maintenance"], "0") && maintenance_detail.ContainsKey("player_change_target_decks") && maintenance_detail["player_change_target_decks"] != null && !object.Equals(maintenance_detail["player_change_target_decks"], string.Empty))
					{
						// The list is wrapped in commas so that whole ids are matched. For
						// example, "3,17" becomes ",3,17,". Searching for ",7," then fails, while
						// ",17," succeeds.
						targetDecks = "," + maintenance_detail["player_change_target_decks"].ToString() + ",";
						if (targetDecks.IndexOf("," + deckID + ",") != -1)
						{
							isTargetDeck = true;
						}
					}
					playerIDs = String.Join(",", playerUniqueIDs);
					if (isTargetDeck)
					{
						// Only target decks carry substitution_type. Otherwise the URL is the same
						// as in SendDeckGenerator.
						self.url = self.serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + playerIDs + "&substitution_type=" + substitutionType;
					}
					else
					{
						self.url = self.serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + playerIDs;
					}
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal string formUniqueId;

		internal string[] playerUniqueIDs;

		internal string substitutionType;

		internal dataControlScript self;

		public SendDeckuseSubstitutionGenerator(int deckID, string formUniqueId, string[] playerUniqueIDs, string substitution_type, dataControlScript self_)
		{
			this.deckID = deckID;
			this.formUniqueId = formUniqueId;
			this.playerUniqueIDs = playerUniqueIDs;
			substitutionType = substitution_type;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendDeckuseSubstitutionEnumerator(deckID, formUniqueId, playerUniqueIDs, substitutionType, self);
		}
	}

	/// <summary>
	/// Creates a deck by waiting on sendCreateDeck with copying turned off.
	/// </summary>
	[Serializable]
	internal sealed class SendCreateDeckGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendCreateDeckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int deckID;

			internal string formUniqueId;

			internal string playerUniqueIDs;

			internal dataControlScript self;

			public SendCreateDeckEnumerator(int deckID, string formUniqueId, string playerUniqueIDs, dataControlScript self_)
			{
				this.deckID = deckID;
				this.formUniqueId = formUniqueId;
				this.playerUniqueIDs = playerUniqueIDs;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					break;
				default:
					// false and -1 are passed for the copy flag and the source deck, so no copy
					// options are sent. Any result handling or reload happens inside
					// sendCreateDeck, which is why state 2 just ends.
					return Yield(2, self.StartCoroutine_Auto(self.sendCreateDeck(deckID, formUniqueId, playerUniqueIDs, false, -1)));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal string formUniqueId;

		internal string playerUniqueIDs;

		internal dataControlScript self;

		public SendCreateDeckGenerator(int deckID, string formUniqueId, string playerUniqueIDs, dataControlScript self_)
		{
			this.deckID = deckID;
			this.formUniqueId = formUniqueId;
			this.playerUniqueIDs = playerUniqueIDs;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendCreateDeckEnumerator(deckID, formUniqueId, playerUniqueIDs, self);
		}
	}

	/// <summary>
	/// Creates a deck on the server, optionally as a copy, and reloads all decks through getDeck
	/// when result is 1.
	/// </summary>
	[Serializable]
	internal sealed class SendCreateDeckCopyGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendCreateDeckCopyEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string targetDecks;

			internal Dictionary<string, object> copyDeck;

			internal int deckID;

			internal string formUniqueId;

			/// <summary>
			/// Unlike the update generators, this is one string that is already joined, and it goes
			/// into set_player_ids unchanged.
			/// </summary>
			internal string playerUniqueIDs;

			internal bool isCopy;

			internal int copyDeckID;

			internal dataControlScript self;

			public SendCreateDeckCopyEnumerator(int deckID, string formUniqueId, string playerUniqueIDs, bool isCopy, int copyDeckID, dataControlScript self_)
			{
				this.deckID = deckID;
				this.formUniqueId = formUniqueId;
				this.playerUniqueIDs = playerUniqueIDs;
				this.isCopy = isCopy;
				this.copyDeckID = copyDeckID;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.getDeck()));
					}
					break;
				case 3:
					break;
				default:
					// The base URL is always sent. The copy options below are only added after it.
					self.url = self.serverUrl + "deck/createDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + playerUniqueIDs;
					if (isCopy)
					{
						// copy_flg=1 is added for every copy, even when no source deck id is
						// given.
						self.url += "&copy_flg=1";
						// A copyDeckID of -1 skips the substitution lookup, and so do the same
						// maintenance conditions used in SendDeckuseSubstitutionEnumerator.
						if (copyDeckID != -1 && maintenance_detail.ContainsKey("player_change_maintenance") && maintenance_detail["player_change_maintenance"] != null && object.Equals(maintenance_detail["player_change_maintenance"], "0") && maintenance_detail.ContainsKey("player_change_target_decks") && maintenance_detail["player_change_target_decks"] != null && !object.Equals(maintenance_detail["player_change_target_decks"], string.Empty))
						{
							targetDecks = "," + maintenance_detail["player_change_target_decks"].ToString() + ",";
							// The check uses the new deck's id, deckID, and not copyDeckID. So a
							// target deck gets the substitution of the deck it is copied from.
							if (targetDecks.IndexOf("," + deckID + ",") != -1)
							{
								// The source deck is looked up in deck by its id as a string, for
								// example copyDeckID 4 reads deck["4"].
								copyDeck = (deck[copyDeckID.ToString()] as Dictionary<string, object>);
								Debug.Log("copy::::" + copyDeckID);
								if (copyDeck.ContainsKey("substitution_type") && copyDeck["substitution_type"] != null && copyDeck["substitution_type"].ToString() != string.Empty)
								{
									self.url += "&substitution_type=" + copyDeck["substitution_type"].ToString();
								}
								else
								{
									// When the source deck has no substitution_type, or it is null
									// or empty, the value 1 is sent instead.
									self.url += "&substitution_type=1";
								}
							}
						}
					}
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal string formUniqueId;

		internal string playerUniqueIDs;

		internal bool isCopy;

		internal int copyDeckID;

		internal dataControlScript self;

		public SendCreateDeckCopyGenerator(int deckID, string formUniqueId, string playerUniqueIDs, bool isCopy, int copyDeckID, dataControlScript self_)
		{
			this.deckID = deckID;
			this.formUniqueId = formUniqueId;
			this.playerUniqueIDs = playerUniqueIDs;
			this.isCopy = isCopy;
			this.copyDeckID = copyDeckID;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendCreateDeckCopyEnumerator(deckID, formUniqueId, playerUniqueIDs, isCopy, copyDeckID, self);
		}
	}

	/// <summary>
	/// Deletes one deck by id and, on success, reloads all decks through getDeck so the deleted
	/// deck disappears locally.
	/// </summary>
	[Serializable]
	internal sealed class SendDeleteDeckGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendDeleteDeckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int deckID;

			internal dataControlScript self;

			public SendDeleteDeckEnumerator(int deckID, dataControlScript self_)
			{
				this.deckID = deckID;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.getDeck()));
					}
					break;
				case 3:
					break;
				default:
					self.url = self.serverUrl + "deck/deleteDeck?user_id=" + userID + "&deck_id=" + deckID;
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal dataControlScript self;

		public SendDeleteDeckGenerator(int deckID, dataControlScript self_)
		{
			this.deckID = deckID;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendDeleteDeckEnumerator(deckID, self);
		}
	}

	/// <summary>
	/// Sends the main-deck choice for one deck id and, on success, reloads all decks so every
	/// deck's flag reflects the server's view.
	/// </summary>
	[Serializable]
	internal sealed class SendUpdateDeckMainFlgGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendUpdateDeckMainFlgEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int deckID;

			internal dataControlScript self;

			public SendUpdateDeckMainFlgEnumerator(int deckID, dataControlScript self_)
			{
				this.deckID = deckID;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						return Yield(3, ((MonoBehaviour)self).StartCoroutine(self.getDeck()));
					}
					break;
				case 3:
					break;
				default:
					self.url = self.serverUrl + "deck/updateDeckMainFlg?user_id=" + userID + "&deck_id=" + deckID;
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal int deckID;

		internal dataControlScript self;

		public SendUpdateDeckMainFlgGenerator(int deckID, dataControlScript self_)
		{
			this.deckID = deckID;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendUpdateDeckMainFlgEnumerator(deckID, self);
		}
	}

	/// <summary>
	/// Creates or re-registers the account under a team name. On success it saves the returned
	/// user_id to PlayerPrefs, and later requests read it through userID.
	/// </summary>
	[Serializable]
	internal sealed class SendInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// This keeps the parsed reply and is only set when result is 1.
			/// </summary>
			internal Dictionary<string, object> response;

			internal Dictionary<string, object> user;

			internal string teamName;

			internal string inviteID;

			internal dataControlScript self;

			public SendInitEnumerator(string teamName, string inviteID, dataControlScript self_)
			{
				this.teamName = teamName;
				this.inviteID = inviteID;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (result == 1)
					{
						response = (Json.Deserialize(self.www.text) as Dictionary<string, object>);
						user = (response["user"] as Dictionary<string, object>);
						// The id is written to PlayerPrefs first and then read back, so userID
						// holds exactly the stored string.
						PlayerPrefs.SetString("user_id", user["user_id"].ToString());
						userID = PlayerPrefs.GetString("user_id");
					}
					// On failure userID and PlayerPrefs are left as they were.
					break;
				default:
					// re_flg is 0 when existsUserFiles is false and 1 when it is true. Only this
					// flag differs between the two URLs.
					if (!existsUserFiles)
					{
						// The team name is URL-escaped, so spaces or symbols in it do not break
						// the query string.
						self.url = self.serverUrl + "index/init?team_name=" + WWW.EscapeURL(teamName) + "&re_flg=0";
					}
					else
					{
						self.url = self.serverUrl + "index/init?team_name=" + WWW.EscapeURL(teamName) + "&re_flg=1";
					}
					// invite_id is only added for a non-empty invite id, and it is escaped like
					// the team name.
					if (inviteID != string.Empty)
					{
						self.url = self.url + "&invite_id=" + WWW.EscapeURL(inviteID);
					}
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal string teamName;

		internal string inviteID;

		internal dataControlScript self;

		public SendInitGenerator(string teamName, string inviteID, dataControlScript self_)
		{
			this.teamName = teamName;
			this.inviteID = inviteID;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendInitEnumerator(teamName, inviteID, self);
		}
	}

	/// <summary>
	/// Sends the follow-up init request for the current userID, with an optional question value,
	/// and finishes once the request coroutine ends.
	/// </summary>
	[Serializable]
	internal sealed class SendInit2Generator : Boo.Lang.GenericGenerator<Coroutine>
	{
		[Serializable]
		internal sealed class SendInit2Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string question;

			internal dataControlScript self;

			public SendInit2Enumerator(string question, dataControlScript self_)
			{
				this.question = question;
				self = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The reply is neither checked nor parsed here. Reaching state 2 only means
					// the request coroutine ended.
					break;
				default:
					self.url = self.serverUrl + "index/init2?user_id=" + userID;
					// An empty question leaves the parameter out entirely.
					if (question != string.Empty)
					{
						self.url = self.url + "&question=" + question;
					}
					return Yield(2, ((MonoBehaviour)self).StartCoroutine(self.multiSendRequestsToServer()));
				}
				YieldDefault(1);
				return false;
			}
		}

		internal string question;

		internal dataControlScript self;

		public SendInit2Generator(string question, dataControlScript self_)
		{
			this.question = question;
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendInit2Enumerator(question, self);
		}
	}

}
