using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	internal sealed partial class SendCupMatchFinalScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal sealed partial class SendCupMatchFinalScheduleRequestEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// On the first call this starts sendCupMatchFinalScheduleRequest with multi fixed to
			/// false and yields it. The next call ends the enumerator, so a caller waiting on this
			/// coroutine resumes only after that request has finished.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					YieldDefault(1);
					return false;
				default:
					return Yield(2, owner.StartCoroutine_Auto(owner.sendCupMatchFinalScheduleRequest(cupId, false)));
				}
			}
		}
	}

	/// <summary>
	/// Holds the cup id, the multi flag and the owning script. Each GetEnumerator call hands them
	/// to a new Enumerator with its own _state, so the same generator can be run again from the
	/// beginning.
	/// </summary>
	[Serializable]
	internal sealed class CupMatchFinalScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		/// <summary>
		/// Chooses the sender: true yields cupMatchMultiSendRequestsToServer through state 2, false
		/// yields cupMatchSendRequestsToServer through state 3. Both states share the same result
		/// handling.
		/// </summary>
		internal bool multi;

		internal dataControlScript owner;

		public CupMatchFinalScheduleRequestGenerator(string cup_id, bool multi, dataControlScript self_)
		{
			cupId = cup_id;
			this.multi = multi;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(cupId, multi, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> response;

			/// <summary>
			/// Holds the schedule size as it was before padding began, because CTSchedule.Count
			/// grows while empty entries are added.
			/// </summary>
			internal int scheduleCount;

			internal int index;

			internal string cupId;

			internal bool multi;

			internal dataControlScript owner;

			public Enumerator(string cup_id, bool multi, dataControlScript self_)
			{
				cupId = cup_id;
				this.multi = multi;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				// States 2 and 3 differ only in which sender ran, so the parsing after either one
				// is the same.
				case 3:
					// Only a result of 1 leads to parsing. Any other value ends the coroutine
					// without touching CTSchedule.
					if (dataControlScript.result == 1)
					{
						response = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						owner.cupMatchFinalSchedulesParse(response);
						// Pads the parsed schedule to exactly seven entries. For example, with 4
						// parsed entries scheduleCount is 4, the loop runs 7 - 4 = 3 times and
						// CTSchedule ends with 7 entries. A list of 7 or more is left as it is.
						if (dataControlScript.CTSchedule.Count < 7)
						{
							// The count is captured once before the loop. Reading CTSchedule.Count
							// inside the loop condition would shrink the bound on every pass and
							// stop the padding early.
							scheduleCount = dataControlScript.CTSchedule.Count;
							for (index = 0; index < 7 - scheduleCount; index++)
							{
								dataControlScript.CTSchedule.Add(string.Empty);
							}
						}
					}
					YieldDefault(1);
					return false;
				default:
					// Builds serverUrl + "cupLeagueFinal/getSchedule?user_id=" + userID +
					// "&cup_id=" + cupId, with the ids appended as given. The address reaches the
					// sender only through owner.url, so it is written before the send coroutine
					// starts.
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeagueFinal/getSchedule?user_id="), dataControlScript.userID), "&cup_id="), cupId);
					if (multi)
					{
						return Yield(2, owner.StartCoroutine(owner.cupMatchMultiSendRequestsToServer()));
					}
					return Yield(3, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Fetches the tournament list for a cup. It takes the tournament id from the first entry
	/// already in CTSchedule, so a schedule request must have filled that entry first.
	/// </summary>
	[Serializable]
	internal sealed class CupListRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		internal dataControlScript owner;

		public CupListRequestGenerator(string cup_id, dataControlScript self_)
		{
			cupId = cup_id;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(cupId, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> firstSchedule;

			internal string tournamentId;

			internal string cupId;

			internal dataControlScript owner;

			public Enumerator(string cup_id, dataControlScript self_)
			{
				cupId = cup_id;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (dataControlScript.result == 1)
					{
						dataControlScript.CTTournament = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					}
					YieldDefault(1);
					return false;
				default:
					// Expects CTSchedule[0] to be a dictionary from an earlier schedule parse, not
					// one of the empty-string padding entries.
					firstSchedule = (dataControlScript.CTSchedule[0] as Dictionary<string, object>);
					// A missing tournament_id key falls back to "0". A present value is sent as
					// its ToString text.
					tournamentId = ((!firstSchedule.ContainsKey("tournament_id")) ? "0" : firstSchedule["tournament_id"].ToString());
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "getCupList.php?user_id="), dataControlScript.userID), "&cup_id="), cupId), "&tournament_id="), tournamentId);
					// A result of 1 from this request replaces CTTournament in state 2. Any other
					// result leaves the previous CTTournament in place.
					return Yield(2, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Chains two requests made under dummyId instead of the player's userID. The first fetches the
	/// final schedule, and the second fetches the tournament list for the first schedule entry.
	/// </summary>
	[Serializable]
	internal sealed class DummyCupScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		internal string dummyId;

		internal dataControlScript owner;

		public DummyCupScheduleRequestGenerator(string cup_id, string dummy_id, dataControlScript self_)
		{
			cupId = cup_id;
			dummyId = dummy_id;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(cupId, dummyId, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> response;

			internal Dictionary<string, object> firstSchedule;

			internal string tournamentId;

			internal string cupId;

			internal string dummyId;

			internal dataControlScript owner;

			public Enumerator(string cup_id, string dummy_id, dataControlScript self_)
			{
				cupId = cup_id;
				dummyId = dummy_id;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// If the schedule request fails, the coroutine ends here and the tournament
					// list request is never sent.
					if (dataControlScript.result != 1)
					{
						YieldDefault(1);
						return false;
					}
					response = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					// The schedule is parsed into CTSchedule before its first entry is read.
					// Unlike CupMatchFinalScheduleRequestGenerator, no padding to seven entries
					// happens on this path.
					owner.cupMatchFinalSchedulesParse(response);
					firstSchedule = (dataControlScript.CTSchedule[0] as Dictionary<string, object>);
					tournamentId = ((!firstSchedule.ContainsKey("tournament_id")) ? "0" : firstSchedule["tournament_id"].ToString());
					// Overwrites owner.url with the second address. The first request has already
					// finished, so reusing the shared field here does not disturb it.
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "getCupList.php?user_id="), dummyId), "&cup_id="), cupId), "&tournament_id="), tournamentId);
					return Yield(3, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				case 3:
					if (dataControlScript.result == 1)
					{
						dataControlScript.CTTournament = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					}
					YieldDefault(1);
					return false;
				default:
					// The first request always goes through the multi sender, and the tournament
					// list request in state 2 uses the single sender.
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeagueFinal/getSchedule?user_id="), dummyId), "&cup_id="), cupId);
					return Yield(2, owner.StartCoroutine(owner.cupMatchMultiSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Loads another user and then that user's cup schedule. The retry flag chooses between two
	/// paths that are otherwise parallel.
	/// </summary>
	[Serializable]
	internal sealed class EnemyScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string enemyUserId;

		internal string cupId;

		/// <summary>
		/// When true, the run goes through states 4 and 5: cupLeague/getSchedule sent with
		/// cupMatchSendRequestsToServer. When false, it goes through states 2 and 3:
		/// cupLeagueFinal/getSchedule sent with cupMatchMultiSendRequestsToServer.
		/// </summary>
		internal bool retry;

		internal dataControlScript owner;

		public EnemyScheduleRequestGenerator(string enemyUserID, string cup_id, bool retryFlg, dataControlScript self_)
		{
			enemyUserId = enemyUserID;
			cupId = cup_id;
			retry = retryFlg;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(enemyUserId, cupId, retry, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int currentSecond;

			internal Dictionary<string, object> response;

			internal string enemyUserId;

			internal string cupId;

			internal bool retry;

			internal dataControlScript owner;

			public Enumerator(string enemyUserID, string cup_id, bool retryFlg, dataControlScript self_)
			{
				enemyUserId = enemyUserID;
				cupId = cup_id;
				retry = retryFlg;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// A failed user lookup ends the coroutine, so no schedule request is made for
					// that user.
					if (dataControlScript.result != 1)
					{
						YieldDefault(1);
						return false;
					}
					dataControlScript.CTEnemyUser = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					currentSecond = owner.gameControl.getCurrentSecond();
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeagueFinal/getSchedule?user_id="), enemyUserId), "&cup_id="), cupId);
					return Yield(3, owner.StartCoroutine(owner.cupMatchMultiSendRequestsToServer()));
				case 3:
					if (dataControlScript.result == 1)
					{
						response = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						// The schedule list sits under the "schedule" key of the response object.
						object obj = response["schedule"];
						if (!(obj is List<object>))
						{
							// When the value is not already a List<object>, it is converted
							// through the Boo runtime so the cast on the next line can succeed.
							obj = RuntimeServices.Coerce(obj, typeof(List<object>));
						}
						dataControlScript.CTEnemySchedule = (List<object>)obj;
						// Reverse works in place on the stored list, so anything reading
						// CTEnemySchedule afterwards sees the entries in the opposite order from
						// the response.
						dataControlScript.CTEnemySchedule.Reverse();
					}
					YieldDefault(1);
					return false;
				case 4:
					if (dataControlScript.result != 1)
					{
						YieldDefault(1);
						return false;
					}
					dataControlScript.CTEnemyUser = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					currentSecond = owner.gameControl.getCurrentSecond();
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeague/getSchedule?user_id="), enemyUserId), "&cup_id="), cupId);
					// Same steps as state 2 but with the cupLeague endpoint and the single sender.
					// State 5 then stores the reversed list the same way state 3 does.
					return Yield(5, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				case 5:
					if (dataControlScript.result == 1)
					{
						response = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						object obj2 = response["schedule"];
						if (!(obj2 is List<object>))
						{
							obj2 = RuntimeServices.Coerce(obj2, typeof(List<object>));
						}
						dataControlScript.CTEnemySchedule = (List<object>)obj2;
						dataControlScript.CTEnemySchedule.Reverse();
					}
					YieldDefault(1);
					return false;
				default:
					// Both branches first run sendGetUser for the enemy with its second argument
					// true. Only the state to resume in differs.
					if (retry)
					{
						return Yield(4, owner.StartCoroutine_Auto(owner.sendGetUser(enemyUserId, true)));
					}
					return Yield(2, owner.StartCoroutine_Auto(owner.sendGetUser(enemyUserId, true)));
				}
			}
		}
	}

	/// <summary>
	/// Fetches the final result for one cup number and stores it in CTResultDetail under that
	/// number.
	/// </summary>
	[Serializable]
	internal sealed class CupFinalResultRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		internal string cupNumber;

		/// <summary>
		/// Chooses the sender as in the schedule request. It also controls whether this coroutine
		/// hides the loading panel on the paths below.
		/// </summary>
		internal bool multi;

		internal dataControlScript owner;

		public CupFinalResultRequestGenerator(string cup_id, string cup_number, bool multi, dataControlScript self_)
		{
			cupId = cup_id;
			cupNumber = cup_number;
			this.multi = multi;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(cupId, cupNumber, multi, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> response;

			internal string cupId;

			internal string cupNumber;

			internal bool multi;

			internal dataControlScript owner;

			public Enumerator(string cup_id, string cup_number, bool multi, dataControlScript self_)
			{
				cupId = cup_id;
				cupNumber = cup_number;
				this.multi = multi;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				case 3:
					if (dataControlScript.result == 1)
					{
						response = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						// When the response passes this form id check, the entry for cupNumber is
						// cleared to null and, for multi requests, the loading panel is hidden.
						// Otherwise the response text is parsed again and stored under cupNumber.
						if (!response.ContainsKey("user_form_id") && RuntimeServices.EqualityOperator(response["userc_form_id"], null))
						{
							dataControlScript.CTResultDetail[cupNumber] = null;
							if (multi)
							{
								NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
							}
						}
						else
						{
							dataControlScript.CTResultDetail[cupNumber] = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						}
					}
					// A result of -1 hides the loading panel only for multi requests. Other
					// failure values leave the panel as it was.
					if (dataControlScript.result == -1 && multi)
					{
						NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
					}
					YieldDefault(1);
					return false;
				default:
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "getCupFinalResult.php?user_id="), dataControlScript.userID), "&cup_id="), cupId), "&cup_number="), cupNumber);
					if (multi)
					{
						return Yield(2, owner.StartCoroutine(owner.cupMatchMultiSendRequestsToServer()));
					}
					return Yield(3, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Requests the highlight for one user, cup and cup number. The number is sent as the cup_num
	/// parameter.
	/// </summary>
	[Serializable]
	internal sealed class CupFinalHighlightRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string userId;

		internal string cupId;

		internal string cupNumber;

		internal dataControlScript owner;

		public CupFinalHighlightRequestGenerator(string user_id, string cup_id, string cup_number, dataControlScript self_)
		{
			userId = user_id;
			cupId = cup_id;
			cupNumber = cup_number;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(userId, cupId, cupNumber, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal string userId;

			internal string cupId;

			internal string cupNumber;

			internal dataControlScript owner;

			public Enumerator(string user_id, string cup_id, string cup_number, dataControlScript self_)
			{
				userId = user_id;
				cupId = cup_id;
				cupNumber = cup_number;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (dataControlScript.result == 1)
					{
						dataControlScript.highlight = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						// Deserialize yields a null dictionary when the text is not a JSON object.
						// The success result is then turned into -10, so a caller checking result
						// == 1 afterwards treats the request as failed, and the loading panel is
						// hidden.
						if (RuntimeServices.EqualityOperator(dataControlScript.highlight, null))
						{
							dataControlScript.result = -10;
							NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
						}
					}
					YieldDefault(1);
					return false;
				default:
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeagueFinal/getHighlight?user_id="), userId), "&cup_id="), cupId), "&cup_num="), cupNumber);
					return Yield(2, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Fetches the confrontation list for a cup into CPScheduleTable.
	/// </summary>
	[Serializable]
	internal sealed class ConfrontListRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		internal dataControlScript owner;

		public ConfrontListRequestGenerator(string cup_id, dataControlScript self_)
		{
			cupId = cup_id;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(cupId, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal List<object> scheduleTable;

			internal string cupId;

			internal dataControlScript owner;

			public Enumerator(string cup_id, dataControlScript self_)
			{
				cupId = cup_id;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (dataControlScript.result == 1)
					{
						// The response is expected to be a top-level JSON array. An object
						// response makes the as-cast give null, and that null is stored in
						// CPScheduleTable.
						scheduleTable = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as List<object>);
						dataControlScript.CPScheduleTable = scheduleTable;
					}
					YieldDefault(1);
					return false;
				default:
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "cupLeague/getConfrontList?user_id="), dataControlScript.userID), "&cup_id="), cupId);
					return Yield(2, owner.StartCoroutine(owner.cupMatchSendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Uses sendRequestsToServer rather than the cup senders, and the request carries no user id.
	/// </summary>
	[Serializable]
	internal sealed class TweetEventRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public TweetEventRequestGenerator(dataControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal dataControlScript owner;

			public Enumerator(dataControlScript self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (dataControlScript.result == 1)
					{
						dataControlScript.tweetEvent = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
					}
					YieldDefault(1);
					return false;
				default:
					// The address ends with a bare "?" and has no parameters.
					owner.url = RuntimeServices.op_Addition(owner.serverUrl, "TweetEvent/getEvent?");
					return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
				}
			}
		}
	}

	[Serializable]
	internal sealed class TweetEventSetRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public TweetEventSetRequestGenerator(dataControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal dataControlScript owner;

			public Enumerator(dataControlScript self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// The response of the set request is not read. This state only ends the
					// enumerator once the sender finishes.
					YieldDefault(1);
					return false;
				default:
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "TweetEvent/setData?user_id="), dataControlScript.userID);
					return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
				}
			}
		}
	}

	/// <summary>
	/// Fetches the achievement list and then runs achievementParse over it before finishing.
	/// </summary>
	[Serializable]
	internal sealed class AchievementListRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public AchievementListRequestGenerator(dataControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new Enumerator(owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> achievements;

			internal dataControlScript owner;

			public Enumerator(dataControlScript self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					if (dataControlScript.result == 1)
					{
						achievements = (MiniJSON_pksc.Json.Deserialize(owner.www.text) as Dictionary<string, object>);
						// The parse runs as a nested coroutine, and state 3 ends the enumerator
						// only after it completes. A caller waiting on this request therefore
						// resumes after parsing as well.
						return Yield(3, owner.StartCoroutine_Auto(owner.achievementParse(achievements)));
					}
					// A failed request ends here without calling achievementParse.
					YieldDefault(1);
					return false;
				case 3:
					YieldDefault(1);
					return false;
				default:
					owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(owner.serverUrl, "Achievement/getAchievementList?user_id="), dataControlScript.userID);
					return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
				}
			}
		}
	}

}
