/*
 * Runs the cup-match screen's card paging, schedule refresh, card-button handling and highlight
 * playback as Boo generator coroutines owned by matchControlScript. Each generator class only
 * stores its arguments and builds a fresh enumerator whose MoveNext is a state machine. The
 * default case runs the first step, Yield(n, coroutine) stores the next state and makes Unity wait
 * on a started coroutine, and state 1 ends the run. Steps communicate through static
 * dataControlScript fields: a request coroutine leaves its status in result (1 is success, and -1
 * and -10 are handled as failures here), and caches such as CPResultDetail are keyed by match
 * index plus one. CPCardButton and receivedPlayer are set by the card and highlight generators and
 * read by HighlightReturnGenerator when a highlight is left.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Coroutine that scrolls the center card list to the schedule's current index, then rebuilds
	/// the CP window, plays the button's transition and refreshes ranking and status, with each
	/// step waiting for the one before.
	/// </summary>
	[Serializable]
	internal sealed class CPCardChangeGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal GameObject button;

		internal matchControlScript owner;

		public CPCardChangeGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		/// <summary>
		/// Each call returns a new enumerator that starts at its first step, so one generator can
		/// be run more than once.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.CPCardChangeGenerator.Enumerator(button, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Pager lights under CPCenterPanel, kept in step with the panel offset set in the
			/// first step.
			/// </summary>
			internal pagerLightScript pager;

			internal float centerPos;

			internal Vector3 localPosition;

			internal float clipPos;

			internal Vector4 clipRange;

			internal GameObject button;

			internal matchControlScript owner;

			public Enumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				owner = self_;
			}

			public override bool MoveNext()
			{
				// _state holds the next step. States not listed, including the starting one, fall
				// through to the setup code below the switch.
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Builds the CP window for the index stored in the setup step. The yielded
					// Coroutine makes Unity resume this enumerator only after makeCPWindow has
					// finished.
					return Yield(3, owner.StartCoroutine_Auto(owner.windowGenerator.makeCPWindow(owner.CPCurrentListIndex, 1, true)));
				case 3:
					// The transition runs on the button's transitionButtonScript and starts only
					// after the window has been built.
					return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				case 4:
					owner.CPRankingButtonReplace();
					((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
					return YieldDefault(5);
				case 5:
					// Clears the current value and parks in terminal state 1 before reporting the
					// end.
					YieldDefault(1);
					return false;
				}
				owner.CPCurrentListIndex = owner.scheduleControl.getCPCurrentListIndex();
				pager = (pagerLightScript)owner.CPTop.transform.Find("CPCenterPanel/pagerPanel").gameObject.GetComponent(typeof(pagerLightScript));
				// The panel moves left by one listSize per index while the clip window moves right
				// by the same amount, so the clipped view shows card CPCurrentListIndex. With a
				// listSize of 600 and index 2, the panel sits at x = -1200 and the clip centre at
				// x = 1200.
				centerPos = matchControlScript.listSize * -1 * owner.CPCurrentListIndex;
				localPosition = owner.CPCenterCardPanel.transform.localPosition;
				localPosition.x = centerPos;
				owner.CPCenterCardPanel.transform.localPosition = localPosition;
				clipPos = matchControlScript.listSize * owner.CPCurrentListIndex;
				// clipRange is a Vector4 struct, so it is edited as a copy and written back whole,
				// just as localPosition is above.
				clipRange = ((UIPanel)owner.CPCenterCardPanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
				clipRange.x = clipPos;
				((UIPanel)owner.CPCenterCardPanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				// The pager gets the same index, offset and spacing, so its lights match the
				// position just set before pegerLightReplace redraws them.
				pager.currentListIndex = owner.CPCurrentListIndex;
				pager.centerPos = owner.CPCenterCardPanel.transform.localPosition.x;
				pager.listSize = matchControlScript.listSize;
				pager.pegerLightReplace();
				// Waits one frame before the window is rebuilt in state 2.
				return YieldDefault(2);
			}
		}
	}

	/// <summary>
	/// Refreshes the cup match schedule from the server and reloads the cards. When checkData is
	/// set, the entry at index must carry a user_form_id, and for index 6 the CP ranking is fetched
	/// as well.
	/// </summary>
	[Serializable]
	internal sealed class CPCEnterRequestGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal bool checkData;

		internal int index;

		internal matchControlScript owner;

		public CPCEnterRequestGenerator(bool checkData, int index, matchControlScript self_)
		{
			this.checkData = checkData;
			this.index = index;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.CPCEnterRequestGenerator.Enumerator(checkData, index, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> scheduleInfo;

			internal bool checkData;

			internal int index;

			internal matchControlScript owner;

			public Enumerator(bool checkData, int index, matchControlScript self_)
			{
				this.checkData = checkData;
				this.index = index;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// result is the status left by sendCupMatchScheduleRequest, and 1 means the
					// schedule arrived.
					if (dataControlScript.result == 1)
					{
						// With checkData off, or when the entry is not a dictionary, the cards are
						// reloaded without the user_form_id check.
						if (checkData && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.CPSchedule[index].GetType(), typeof(Dictionary<string, object>)))
						{
							scheduleInfo = (dataControlScript.CPSchedule[index] as Dictionary<string, object>);
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scheduleInfo["user_form_id"], null))
							{
								// A missing user_form_id turns success into result 0 for whoever
								// reads result next, and the cards are not reloaded.
								dataControlScript.result = 0;
							}
							else
							{
								owner.CPCardReload();
								// Only index 6 triggers the ranking request, and its outcome is
								// handled in state 3.
								if (index == 6)
								{
									return Yield(3, owner.StartCoroutine_Auto(owner.dataControl.sendGetCPRanking(dataControlScript.currentCup_id)));
								}
							}
						}
						else
						{
							owner.CPCardReload();
						}
					}
					else if (dataControlScript.result == -1)
					{
						// Result -1 shows the text for key 733 and waits for the popup. Any other
						// code ends quietly.
						return Yield(4, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("733"))));
					}
					return YieldDefault(5);
				case 3:
					if (dataControlScript.result == 1)
					{
						// Flags that ranking data arrived. On failure the loading panel is hidden
						// instead.
						owner.CPRankingCheck = true;
					}
					else
					{
						NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
					}
					return YieldDefault(5);
				case 4:
					return YieldDefault(5);
				case 5:
					YieldDefault(1);
					return false;
				}
				// First step: requests the schedule for the current cup and waits for the reply
				// before state 2 inspects result.
				return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendCupMatchScheduleRequest(dataControlScript.currentCup_id, true)));
			}
		}
	}

	/// <summary>
	/// Handles a tap on a cup-match card button. Enemy-info buttons start the enemy info view,
	/// result buttons open the result panel after fetching its detail if needed, and any other
	/// button opens the match highlight.
	/// </summary>
	[Serializable]
	internal sealed class CPCardButtonMovementGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal GameObject button;

		internal matchControlScript owner;

		public CPCardButtonMovementGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.CPCardButtonMovementGenerator.Enumerator(button, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Result panel that a result button transitions to.
			/// </summary>
			internal Transform nowCPCard;

			internal int matchIndex;

			internal Dictionary<string, object> matchInfo;

			/// <summary>
			/// True once result detail for the match is cached or fetched. While it is false,
			/// showResult ends without a transition.
			/// </summary>
			internal bool resultReady;

			internal GameObject button;

			internal matchControlScript owner;

			public Enumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// Reached after sendCPResultDetail. Only result 1 lets the result panel open.
					if (dataControlScript.result == 1)
					{
						resultReady = true;
					}
					return showResult();
				case 3:
					// Refreshes the shown result for the match after the transition has finished.
					owner.CPResultReplace(matchIndex);
					return finish();
				}
				// openUI is reset to one empty slot with both close flags off, so the enemy-info
				// and result paths keep the status window and bottom menu. Only the highlight path
				// below turns the flags on.
				nowCPCard = owner.userMatch.transform.Find("cupMatchPanel/CPResultPanel").transform;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[1];
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = false;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
				matchIndex = owner.getIDFromButton(button);
				matchInfo = dataControlScript.CPSchedule[matchIndex] as Dictionary<string, object>;
				if (((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).stringText == "getEnemyInfoButton")
				{
					// Started without waiting, so this enumerator ends at once while the enemy
					// info coroutine keeps running.
					owner.StartCoroutine_Auto(owner.CPEnemyTeamInfoReplace(button, matchIndex));
					return finish();
				}
				if (((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).stringText == "goToResultButton")
				{
					resultReady = false;
					// Result details are keyed by match index plus one as a string, so match 0 is
					// looked up under "1".
					if (dataControlScript.CPResultDetail.ContainsKey((matchIndex + 1).ToString()))
					{
						resultReady = true;
						// Cached detail opens the panel in this same step, without any request.
						return showResult();
					}
					// Fetches the detail with the last argument false and waits. State 2 then
					// checks result.
					return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendCPResultDetail(matchInfo["cup_id"].ToString(), matchInfo["cup_number"].ToString(), false)));
				}
				// Remembered so that HighlightReturnGenerator can rebuild this card and find its
				// match when the highlight closes.
				owner.CPCardButton = button;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = owner.UIControl.matchHighlightPanel.gameObject;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = true;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = true;
				// The highlight coroutine is not waited on, and this enumerator ends right after
				// starting it.
				owner.StartCoroutine_Auto(owner.startCupPrimaryMatchHighlight(button, matchIndex, true));
				return finish();
			}

			/// <summary>
			/// Points the button's single openUI slot at the result panel and runs its transition,
			/// waiting for it to finish before state 3.
			/// </summary>
			private bool showResult()
			{
				if (!resultReady)
				{
					return finish();
				}
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = nowCPCard.gameObject;
				return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)button.transform.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
			}

			/// <summary>
			/// Common ending: clears the current value, moves to terminal state 1 and returns false
			/// so the coroutine stops.
			/// </summary>
			private bool finish()
			{
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Plays the highlight of one cup match, CP when cupMatchMode is 0 and CT otherwise. It makes
	/// sure the match's result detail is cached, requests the highlight and starts playback. It can
	/// also record the button as viewed in PlayerPrefs, and it then refreshes player data.
	/// </summary>
	[Serializable]
	internal sealed class MatchHighlightResultGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal GameObject button;

		internal int id;

		internal bool cache;

		internal matchControlScript owner;

		public MatchHighlightResultGenerator(GameObject button, int id, bool cache, matchControlScript self_)
		{
			this.button = button;
			this.id = id;
			this.cache = cache;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.MatchHighlightResultGenerator.Enumerator(button, id, cache, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> highlightInfo;

			internal int defaultHighlightType;

			internal int cupNumber;

			internal int highlightType;

			/// <summary>
			/// Bit set of viewed highlight buttons for the current cup, read from PlayerPrefs and
			/// written back to it.
			/// </summary>
			internal int checkedFlags;

			internal GameObject button;

			internal int id;

			/// <summary>
			/// When true, viewing is recorded in PlayerPrefs and a -10 failure blanks the cached
			/// result detail.
			/// </summary>
			internal bool cache;

			internal matchControlScript owner;

			public Enumerator(GameObject button, int id, bool cache, matchControlScript self_)
			{
				this.button = button;
				this.id = id;
				this.cache = cache;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// After the CP detail request the CT check runs. In CP mode it does nothing
					// and goes straight to requestHighlight.
					return checkCTResultDetail();
				case 3:
					return requestHighlight();
				case 4:
					return showHighlight();
				case 5:
					if (dataControlScript.result == 1)
					{
						// Lets HighlightReturnGenerator skip its own player request on return.
						dataControlScript.receivedPlayer = true;
					}
					return finish();
				case 6:
				case 7:
					return finish();
				}
				// cupMatchMode 0 reads the CP schedule, and any other value reads the CT schedule.
				if (owner.cupMatchMode == 0)
				{
					// The Boo runtime coerces an entry to a dictionary when it is not one already.
					object schedule = dataControlScript.CPSchedule[id];
					if (!(schedule is Dictionary<string, object>))
						schedule = Boo.Lang.Runtime.RuntimeServices.Coerce(schedule, typeof(Dictionary<string, object>));
					highlightInfo = (Dictionary<string, object>)schedule;
					// defaultHighlightType is set here and used below for matches whose
					// cup_number is under 5.
					defaultHighlightType = 5;
				}
				else
				{
					object schedule = dataControlScript.CTSchedule[id];
					if (!(schedule is Dictionary<string, object>))
						schedule = Boo.Lang.Runtime.RuntimeServices.Coerce(schedule, typeof(Dictionary<string, object>));
					highlightInfo = (Dictionary<string, object>)schedule;
					defaultHighlightType = 6;
				}
				if (owner.cupMatchMode == 0 && !dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString()))
				{
					// Missing CP detail is fetched first with the last argument true, and the flow
					// resumes in state 2.
					return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendCPResultDetail(highlightInfo["cup_id"].ToString(), highlightInfo["cup_number"].ToString(), true)));
				}
				return checkCTResultDetail();
			}

			private bool checkCTResultDetail()
			{
				if (owner.cupMatchMode == 1 && !dataControlScript.CTResultDetail.ContainsKey((id + 1).ToString()))
				{
					return Yield(3, owner.StartCoroutine_Auto(owner.dataControl.sendCTResultDetail(highlightInfo["cup_id"].ToString(), highlightInfo["cup_number"].ToString(), true)));
				}
				return requestHighlight();
			}

			private bool requestHighlight()
			{
				// The detail is checked again because the fetch may have failed. Without it, no
				// highlight is requested and popup 839 is shown without waiting.
				if ((owner.cupMatchMode == 0 && dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) || (owner.cupMatchMode == 1 && dataControlScript.CTResultDetail.ContainsKey((id + 1).ToString())))
				{
					// cupMatchMode is passed through, so the server is asked for the CP or the CT
					// highlight.
					return Yield(4, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetCupMatchHighlight(highlightInfo["cup_id"].ToString(), highlightInfo["cup_number"].ToString(), owner.cupMatchMode)));
				}
				owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("839")));
				return finish();
			}

			private bool showHighlight()
			{
				if (dataControlScript.result != 1)
				{
					return handleFailure();
				}
				cupNumber = UnityScript.Lang.UnityBuiltins.parseInt(highlightInfo["cup_number"].ToString());
				// Matches with cup_number 5 or higher use highlight type 7, and all others use
				// the mode's default type.
				if (cupNumber >= 5)
				{
					highlightType = 7;
				}
				else
				{
					highlightType = defaultHighlightType;
				}
				// Playback starts on the challenge panel with the player's and the enemy's team
				// names, and it is not waited on.
				owner.StartCoroutine_Auto(((highlightControlScript)owner.gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(owner.UIControl.challengePanel.gameObject, ((Dictionary<string, object>)DataControlBase.user)["team_name"].ToString(), highlightInfo["enemy_team_name"].ToString(), highlightType));
				if (cache)
				{
					if (owner.cupMatchMode == 0)
					{
						if (UnityEngine.PlayerPrefs.HasKey(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight")))
						{
							checkedFlags = UnityEngine.PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"));
							// intNum is the button's bit, and ORing it keeps the bits saved for
							// earlier buttons. For example, a stored 5 with intNum 2 gives 7.
							checkedFlags |= ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum;
							UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"), checkedFlags);
						}
						else
						{
							UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"), ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum);
						}
						// 63 - intNum is a mask of the low six bits without this button's bit.
						// intNum 4 gives mask 59, which clears bit 2 of CPHighLightButtonNum along
						// with any bit above the sixth.
						dataControlScript.CPHighLightButtonNum &= 63 - ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum;
					}
					else if (UnityEngine.PlayerPrefs.HasKey(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CTHighlight")))
					{
						checkedFlags = UnityEngine.PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CTHighlight"));
						checkedFlags |= ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum;
						UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CTHighlight"), checkedFlags);
						// 127 means all seven low bits are set. This marker is written only when
						// an existing CT key is updated, not when the key is first created.
						if (checkedFlags == 127)
						{
							UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CTHighlightAllChecked"), 1);
						}
					}
					else
					{
						UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CTHighlight"), ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum);
					}
				}
				// receivedPlayer is cleared before the request, so it becomes true only when this
				// fetch succeeds in state 5.
				dataControlScript.receivedPlayer = false;
				return Yield(5, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(false)));
			}

			private bool handleFailure()
			{
				// Result -10 shows popup 837 without waiting. With cache set, the cached detail
				// entry is set to null, which leaves the key present.
				if (dataControlScript.result == -10)
				{
					owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("837")));
					if (cache)
					{
						if (owner.cupMatchMode == 0)
						{
							dataControlScript.CPResultDetail[(id + 1).ToString()] = null;
						}
						else
						{
							dataControlScript.CTResultDetail[(id + 1).ToString()] = null;
						}
					}
					return finish();
				}
				// Codes other than 1, -10 and -1 end silently.
				if (dataControlScript.result != -1)
				{
					return finish();
				}
				if (owner.cupMatchMode == 0)
				{
					// Both branches show popup 916 and wait on it, and states 6 and 7 both just
					// finish.
					return Yield(6, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("916"))));
				}
				return Yield(7, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("916"))));
			}

			private bool finish()
			{
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// CP-only version of the highlight flow. It always reads the CP schedule, uses highlight type
	/// 5 whatever the cup_number, requests the highlight with mode 0 and records viewing under the
	/// CPHighlight key.
	/// </summary>
	[Serializable]
	internal sealed class CupSecondMatchResultGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal GameObject button;

		internal int id;

		internal bool cache;

		internal matchControlScript owner;

		public CupSecondMatchResultGenerator(GameObject button, int id, bool cache, matchControlScript self_)
		{
			this.button = button;
			this.id = id;
			this.cache = cache;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.CupSecondMatchResultGenerator.Enumerator(button, id, cache, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Dictionary<string, object> highlightInfo;

			internal int highlightType;

			internal int checkedFlags;

			internal GameObject button;

			internal int id;

			internal bool cache;

			internal matchControlScript owner;

			public Enumerator(GameObject button, int id, bool cache, matchControlScript self_)
			{
				this.button = button;
				this.id = id;
				this.cache = cache;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return requestHighlight();
				case 3:
					return showHighlight();
				case 4:
					if (dataControlScript.result == 1)
					{
						dataControlScript.receivedPlayer = true;
					}
					return finish();
				case 5:
				case 6:
					return finish();
				}
				object schedule = dataControlScript.CPSchedule[id];
				if (!(schedule is Dictionary<string, object>))
					schedule = Boo.Lang.Runtime.RuntimeServices.Coerce(schedule, typeof(Dictionary<string, object>));
				highlightInfo = (Dictionary<string, object>)schedule;
				highlightType = 5;
				if (!dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString()))
				{
					return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendCPResultDetail(highlightInfo["cup_id"].ToString(), highlightInfo["cup_number"].ToString(), true)));
				}
				return requestHighlight();
			}

			private bool requestHighlight()
			{
				if (!dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString()))
				{
					owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("839")));
					return finish();
				}
				// Mode 0 is passed whatever cupMatchMode holds.
				return Yield(3, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetCupMatchHighlight(highlightInfo["cup_id"].ToString(), highlightInfo["cup_number"].ToString(), 0)));
			}

			private bool showHighlight()
			{
				if (dataControlScript.result != 1)
				{
					return handleFailure();
				}
				owner.StartCoroutine_Auto(((highlightControlScript)owner.gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(owner.UIControl.challengePanel.gameObject, ((Dictionary<string, object>)DataControlBase.user)["team_name"].ToString(), highlightInfo["enemy_team_name"].ToString(), highlightType));
				if (cache)
				{
					if (UnityEngine.PlayerPrefs.HasKey(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight")))
					{
						checkedFlags = UnityEngine.PlayerPrefs.GetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"));
						checkedFlags |= ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum;
						UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"), checkedFlags);
					}
					else
					{
						UnityEngine.PlayerPrefs.SetInt(Boo.Lang.Runtime.RuntimeServices.op_Addition(dataControlScript.currentCup_id, "CPHighlight"), ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum);
					}
					// Same mask as the CP branch of MatchHighlightResultGenerator. No all-viewed
					// marker is written here.
					dataControlScript.CPHighLightButtonNum &= 63 - ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum;
				}
				dataControlScript.receivedPlayer = false;
				return Yield(4, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(false)));
			}

			private bool handleFailure()
			{
				if (dataControlScript.result == -10)
				{
					owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("837")));
					if (cache)
					{
						// Which cache gets blanked follows owner.cupMatchMode.
						if (owner.cupMatchMode == 0)
						{
							dataControlScript.CPResultDetail[(id + 1).ToString()] = null;
						}
						else
						{
							dataControlScript.CTResultDetail[(id + 1).ToString()] = null;
						}
					}
					return finish();
				}
				if (dataControlScript.result != -1)
				{
					return finish();
				}
				if (owner.cupMatchMode == 0)
				{
					return Yield(5, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("916"))));
				}
				return Yield(6, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("916"))));
			}

			private bool finish()
			{
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Leaves a highlight. It makes sure player data has been fetched, rebuilds the card that
	/// started the highlight and wipes back to the result panel with the status and bottom menus.
	/// It then refreshes the result and clears CPCardButton.
	/// </summary>
	[Serializable]
	internal sealed class HighlightReturnGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal GameObject button;

		internal matchControlScript owner;

		public HighlightReturnGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.HighlightReturnGenerator.Enumerator(button, owner);
		}

		[Serializable]
		internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int matchIndex;

			internal Transform cardPanel;

			internal Transform nowCPCard;

			internal GameObject button;

			internal matchControlScript owner;

			public Enumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// On failure it waits one frame in state 3 and then sends the player request
					// again, so this repeats until a request reports result 1.
					if (dataControlScript.result == 1)
					{
						return showResult();
					}
					return YieldDefault(3);
				case 3:
					return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(true)));
				case 4:
					owner.CPResultReplace(matchIndex);
					owner.CPCardButton = null;
					YieldDefault(1);
					return false;
				}
				// Skips the request when the highlight flow has already fetched player data.
				if (dataControlScript.receivedPlayer)
				{
					return showResult();
				}
				return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(true)));
			}

			private bool showResult()
			{
				// With a remembered card button, the match index comes from that button. Otherwise
				// CPHighlightID is used.
				if (owner.CPCardButton != null)
				{
					matchIndex = owner.getIDFromButton(owner.CPCardButton);
					// The card panel is the button's third ancestor. The characters of its name
					// after the first six are parsed as the card number for makeCPCard, which is
					// started without waiting.
					cardPanel = owner.CPCardButton.transform.parent.parent.parent;
					owner.StartCoroutine_Auto(owner.windowGenerator.makeCPCard(UnityScript.Lang.UnityBuiltins.parseInt(cardPanel.gameObject.name.Substring(6)), cardPanel, 1));
				}
				else
				{
					matchIndex = owner.CPHighlightID;
				}
				// openUI is rebuilt with three slots, so the wipe reopens the result panel, the
				// status panel and the bottom menu.
				nowCPCard = owner.userMatch.transform.Find("cupMatchPanel/CPResultPanel").transform;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[3];
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = owner.UIControl.statusPanel.gameObject;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = owner.UIControl.menuBottomPanel.gameObject;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = nowCPCard.gameObject;
				// Waits for the wipe before state 4 refreshes the result and clears CPCardButton,
				// so a later return without a card button falls back to CPHighlightID.
				return Yield(4, owner.StartCoroutine_Auto(((highlightControlScript)owner.gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1)));
			}
		}
	}

	[Serializable]
	internal sealed partial class OnCTMatchHighLightBackButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Back button that GetEnumerator hands, together with owner, to a new enumerator for each
		/// run.
		/// </summary>
		internal GameObject button;

		internal matchControlScript owner;

		public OnCTMatchHighLightBackButtonGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new matchControlScript.OnCTMatchHighLightBackButtonGenerator.OnCTMatchHighLightBackButtonEnumerator(button, owner);
		}

		[Serializable]
		internal sealed partial class OnCTMatchHighLightBackButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal Transform nextTransitionPanel;

			internal int id;

			internal GameObject button;

			internal matchControlScript owner;

			public OnCTMatchHighLightBackButtonEnumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				owner = self_;
			}
		}
	}
}
