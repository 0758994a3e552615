/*
 * Runs the match controller's cup-tournament screens as generator state machines. Each
 * enumerator's MoveNext switches on _state to run one step, starts a request or UI coroutine on
 * the owning MonoBehaviour, and resumes in the next state when that coroutine finishes. Steps that
 * follow a server request read the static dataControlScript.result first: 1 lets the flow
 * continue, and other codes end the chain, sometimes after an info popup. The shared data sits in
 * static dataControlScript collections (CTSchedule, CTEnemySchedule, CTTournament,
 * CTScheduleTime), which are read after the requests complete to build the enemy match cards, the
 * final-match highlight and the ceremony. Case 1 returns false in every enumerator here, so steps
 * that finish call YieldDefault(1) and return false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
	internal sealed partial class CTEnemyTeamInfoReplaceGenerator : GenericGenerator<Coroutine>
	{
		internal sealed partial class CTEnemyTeamInfoReplaceEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// There are four steps. The default state requests the opponent's data, state 2 opens
			/// the panel if the request succeeded, state 3 fills the panel and starts the
			/// transition, and state 4 ends once that transition finishes.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return OpenEnemyTeamInfo();
				case 3:
					return FillEnemyTeamInfo();
				case 4:
					YieldDefault(1);
					return false;
				default:
					return RequestEnemyInfo();
				}
			}

			private bool RequestEnemyInfo()
			{
				// id indexes CTSchedule. The entry supplies the opponent's user_enemy_id and
				// cup_id, and scheduleObj is kept because FillEnemyTeamInfo later reads its
				// enemy_user_leader_player block.
				scheduleObj = dataControlScript.CTSchedule[id] as Dictionary<string, object>;
				dataControlScript data = (dataControlScript)owner.GetComponent(typeof(dataControlScript));
				// The trailing false is the one argument that differs from the reload path, which
				// passes true to the same request.
				return Yield(2, owner.StartCoroutine_Auto(data.sendGetCTEnemyInfo(scheduleObj["user_enemy_id"].ToString(), scheduleObj["cup_id"].ToString(), false)));
			}

			private bool OpenEnemyTeamInfo()
			{
				// Any result other than 1 ends the coroutine without a popup, leaving the panel
				// closed and the button's transition unchanged.
				if (dataControlScript.result != 1)
				{
					YieldDefault(1);
					return false;
				}
				enemyInfoPanel = owner.userMatch.transform.Find("cupMatchPanel/CTEnemyTeamInfoPanel").transform;
				transitionButtonScript transition = (transitionButtonScript)button.GetComponent(typeof(transitionButtonScript));
				// The transition's first target is set to the enemy panel before activeWindow
				// runs, so this button opens this panel whatever target it held before.
				transition.openUI[0] = enemyInfoPanel.gameObject;
				return Yield(3, owner.StartCoroutine_Auto(transition.activeWindow()));
			}

			private bool FillEnemyTeamInfo()
			{
				Transform dragPanel = enemyInfoPanel.Find("CTEnemyTeamInfoDragPanel");
				// Resets scrolling to the top: the clip centre goes back to y = -98 and the drag
				// panel to y = 0, so a list scrolled on an earlier visit starts at its first row.
				// Vector4 is a struct, so the modified clipRange must be assigned back to the
				// UIPanel.
				clipY = -98;
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange.y = clipY;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				dragPanelY = 0;
				dragPanelPosition = dragPanel.localPosition;
				dragPanelPosition.y = dragPanelY;
				dragPanel.localPosition = dragPanelPosition;

				widgetControlScript widget = (widgetControlScript)owner.GetComponent(typeof(widgetControlScript));
				enemyUserLeader = (Dictionary<string, object>)scheduleObj["enemy_user_leader_player"];
				// The leader id falls back to the fixed "9999" when the key is missing, null or
				// empty, so spriteReplace and setTextInChildren always get a non-empty id.
				enemy_userLeader_player_id = "9999";
				if (enemyUserLeader.ContainsKey("player_id") && enemyUserLeader["player_id"] != null && enemyUserLeader["player_id"].ToString() != string.Empty)
				{
					enemy_userLeader_player_id = enemyUserLeader["player_id"].ToString();
				}
				widget.spriteReplace(enemy_userLeader_player_id, enemyInfoPanel.gameObject, 1);
				enemyUserLeaderBase = (Dictionary<string, object>)enemyUserLeader["base"];
				enemyUserLeader_displayName = string.Empty;
				// A missing or null display_name leaves the name label empty instead of throwing.
				if (enemyUserLeaderBase.ContainsKey("display_name") && enemyUserLeaderBase["display_name"] != null)
				{
					enemyUserLeader_displayName = enemyUserLeaderBase["display_name"].ToString();
				}
				widget.setTextInChildren(enemy_userLeader_player_id, enemyInfoPanel.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel").gameObject);
				((UILabel)enemyInfoPanel.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel").GetComponent(typeof(UILabel))).text = enemyUserLeader_displayName;
				// The page bar receives id, the schedule index this coroutine started with, not a
				// value from the server reply.
				widget.setTextInChildren(id.ToString(), enemyInfoPanel.Find("pageNameBarPrefab").gameObject);
				panel = enemyInfoPanel.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel");
				((leagueControlScript)owner.GetComponent(typeof(leagueControlScript))).cupPanelReplace(panel, dataControlScript.CTEnemyUser);

				panel = enemyInfoPanel.Find("CTEnemyTeamInfoDragPanel/matchWindowPanel");
				// Clears cards from an earlier visit. Every UIDragPanelContents under
				// matchWindowPanel is destroyed except one on the panel itself, which
				// GetComponentsInChildren also returns. Unity destroys objects at the end of the
				// frame, so the old cards still exist while the new ones are built below.
				objects = panel.gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
				loopObjects = objects;
				loopLength = loopObjects.Length;
				for (index = 0; index < loopLength; index++)
				{
					if (loopObjects[index].name != "matchWindowPanel")
					{
						UnityEngine.Object.Destroy(loopObjects[index].gameObject);
					}
				}

				matchCount = 0;
				// Builds enemy match cards from CTEnemySchedule in list order. Non-dictionary
				// entries, entries without a form id, and entries for which checkDuringCTIndex
				// returns true produce no card.
				for (i = 0; i < dataControlScript.CTEnemySchedule.Count; i++)
				{
					if (dataControlScript.CTEnemySchedule[i].GetType() != typeof(Dictionary<string, object>))
					{
						continue;
					}
					enemyScheduleObj = (Dictionary<string, object>)dataControlScript.CTEnemySchedule[i];
					// Entries without a user_form_id are skipped, as are entries that are not
					// dictionaries, so matchCount counts only cards actually created.
					if (enemyScheduleObj["user_form_id"] == null)
					{
						continue;
					}
					// cup_number is treated as 1-based, so cup 3 is checked as index 2.
					e_i = UnityBuiltins.parseInt(enemyScheduleObj["cup_number"].ToString());
					if (owner.scheduleControl.checkDuringCTIndex(e_i - 1))
					{
						continue;
					}
					instancedWindow = UnityEngine.Object.Instantiate(owner.cup_enemyMatchCardPrefab2) as Transform;
					instancedWindow.gameObject.name = "enemyMatchCard" + matchCount;
					instancedWindow.parent = panel;
					// Cards fill a two-by-two grid in creation order: matchCount 0 at (0, 0), 1 at
					// (304, 0), 2 at (0, -244) and 3 at (304, -244).
					posY = (matchCount < 2) ? 0f : -244f;
					instancedWindow.localPosition = new Vector3(304 * (matchCount % 2), posY, 0f);
					instancedWindow.localScale = new Vector3(1f, 1f, 1f);
					// Each card is passed i, its index in CTEnemySchedule, not matchCount. If
					// entry 0 is skipped, card 0 receives "1".
					widget.setTextInChildren(i.ToString(), instancedWindow.gameObject);
					((UILabel)instancedWindow.Find("titleLabel").GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + enemyScheduleObj["cup_number"].ToString() + languageControlScript.getWord("119");
					UILabel resultLabel = (UILabel)instancedWindow.Find("resultLabel").GetComponent(typeof(UILabel));
					// Both goal counts come from the user's side of the entry, so 2 and 1 gives
					// WIN and 1 and 1 gives DRAW. The bracketed hex prefix is NGUI colour markup.
					int userGoals = UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString());
					int enemyGoals = UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString());
					if (userGoals > enemyGoals)
					{
						resultLabel.text = "[ffa200]WIN";
					}
					else if (userGoals < enemyGoals)
					{
						resultLabel.text = "[1778bc]LOSE";
					}
					else
					{
						resultLabel.text = "[ffffff]DRAW";
					}
					matchCount++;
					// The grid has four slots, so the loop stops after the fourth card even if
					// more entries qualify.
					if (matchCount >= 4)
					{
						break;
					}
				}

				UIDraggablePanel draggable = (UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel));
				// Dragging is enabled only with three or more cards, which is when a second row
				// exists.
				draggable.enabled = matchCount >= 3;
				// With no cards, control passes to CTEnemyTeamInfoReplace2 with the same button
				// and id, started without waiting. This coroutine then ends without hiding the
				// loading panel or running the transition.
				if (matchCount == 0)
				{
					owner.StartCoroutine_Auto(owner.CTEnemyTeamInfoReplace2(button, id));
					draggable.enabled = false;
					YieldDefault(1);
					return false;
				}
				// Only the non-empty path hides the loading panel, before the transition that
				// state 4 waits on.
				NGUITools.SetActive(((UIControlScript)owner.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).doTransition()));
			}
		}
	}

	/// <summary>
	/// Refreshes the enemy team panel in place. It uses the same request and card list as the
	/// replace coroutine, but passes true to the request, opens with doTransition, and leaves the
	/// leader sprite, name, page bar and cup panel untouched.
	/// </summary>
	[System.Serializable]
	internal sealed class EnemyTeamInfoReloadGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;
		internal int index;
		internal matchControlScript self_;

		/// <summary>
		/// id is stored as index and passed unchanged to each new enumerator, so every enumeration
		/// works on the same schedule entry.
		/// </summary>
		public EnemyTeamInfoReloadGenerator(GameObject button, int id, matchControlScript self_)
		{
			this.button = button;
			this.index = id;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new EnemyTeamInfoReloadEnumerator(button, index, self_);
		}

		[System.Serializable]
		internal sealed class EnemyTeamInfoReloadEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// Working values for FillEnemyTeamInfo. Each enumeration builds a new enumerator, so
			/// none of them carry over between runs.
			/// </summary>
			internal Dictionary<string, object> scheduleTmp;
			internal Transform enemyTeamInfo;
			internal Transform cupPanel;
			internal Component[] collArr;
			internal int matchCount;
			internal int scheduleIndex;
			internal Dictionary<string, object> schedule;
			internal int cupNumber;
			internal Transform enemyMatchCard;
			internal float yIndex;
			internal int contentIndex;
			internal Component[] contents;
			internal int contentCount;
			internal int clipY;
			internal Vector4 clipRange;
			internal int positionY;
			internal Vector3 position;
			internal GameObject button;
			internal int index;
			internal matchControlScript self_;

			public EnemyTeamInfoReloadEnumerator(GameObject button, int id, matchControlScript self_)
			{
				this.button = button;
				this.index = id;
				this.self_ = self_;
			}

			/// <summary>
			/// There are three steps: the request runs in the default state, the panel opens in
			/// state 2, and the cards are filled in state 3, which then finishes at once.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return OpenEnemyTeamInfo();
				case 3:
					FillEnemyTeamInfo();
					YieldDefault(1);
					return false;
				default:
					return RequestEnemyInfo();
				}
			}

			private bool RequestEnemyInfo()
			{
				scheduleTmp = dataControlScript.CTSchedule[index] as Dictionary<string, object>;
				dataControlScript data = (dataControlScript)self_.GetComponent(typeof(dataControlScript));
				return Yield(2, self_.StartCoroutine_Auto(data.sendGetCTEnemyInfo(scheduleTmp["user_enemy_id"].ToString(), scheduleTmp["cup_id"].ToString(), true)));
			}

			private bool OpenEnemyTeamInfo()
			{
				// A failed request ends the reload and leaves the panel as it was.
				if (dataControlScript.result != 1)
				{
					YieldDefault(1);
					return false;
				}
				enemyTeamInfo = self_.userMatch.transform.Find("cupMatchPanel/CTEnemyTeamInfoPanel").transform;
				transitionButtonScript transition = (transitionButtonScript)button.GetComponent(typeof(transitionButtonScript));
				transition.openUI[0] = enemyTeamInfo.gameObject;
				return Yield(3, self_.StartCoroutine_Auto(transition.doTransition()));
			}

			private void FillEnemyTeamInfo()
			{
				Transform dragPanel = enemyTeamInfo.Find("CTEnemyTeamInfoDragPanel");
				clipY = -98;
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange.y = clipY;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				positionY = 0;
				position = dragPanel.localPosition;
				position.y = positionY;
				dragPanel.localPosition = position;

				cupPanel = enemyTeamInfo.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel");
				// cupPanel ends up referring to matchWindowPanel, the container the cards are
				// rebuilt under.
				cupPanel = enemyTeamInfo.Find("CTEnemyTeamInfoDragPanel/matchWindowPanel");
				collArr = cupPanel.gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
				contents = collArr;
				contentCount = contents.Length;
				for (contentIndex = 0; contentIndex < contentCount; contentIndex++)
				{
					if (contents[contentIndex].name != "matchWindowPanel")
					{
						UnityEngine.Object.Destroy(contents[contentIndex].gameObject);
					}
				}

				widgetControlScript widget = (widgetControlScript)self_.GetComponent(typeof(widgetControlScript));
				matchCount = 0;
				// Uses the same filter, four-card cap and grid as the replace path. Unlike that
				// path, an empty result simply stays empty with dragging turned off.
				for (scheduleIndex = 0; scheduleIndex < dataControlScript.CTEnemySchedule.Count; scheduleIndex++)
				{
					if (dataControlScript.CTEnemySchedule[scheduleIndex].GetType() != typeof(Dictionary<string, object>))
					{
						continue;
					}
					schedule = (Dictionary<string, object>)dataControlScript.CTEnemySchedule[scheduleIndex];
					if (schedule["user_form_id"] == null)
					{
						continue;
					}
					cupNumber = UnityBuiltins.parseInt(schedule["cup_number"].ToString());
					if (self_.scheduleControl.checkDuringCTIndex(cupNumber - 1))
					{
						continue;
					}
					enemyMatchCard = UnityEngine.Object.Instantiate(self_.cup_enemyMatchCardPrefab2) as Transform;
					enemyMatchCard.gameObject.name = "enemyMatchCard" + matchCount;
					enemyMatchCard.parent = cupPanel;
					yIndex = (matchCount < 2) ? 0f : -244f;
					enemyMatchCard.localPosition = new Vector3(304 * (matchCount % 2), yIndex, 0f);
					enemyMatchCard.localScale = new Vector3(1f, 1f, 1f);
					// The card receives the schedule index, not the card number.
					widget.setTextInChildren(scheduleIndex.ToString(), enemyMatchCard.gameObject);
					((UILabel)enemyMatchCard.Find("titleLabel").GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + schedule["cup_number"].ToString() + languageControlScript.getWord("119");
					UILabel resultLabel = (UILabel)enemyMatchCard.Find("resultLabel").GetComponent(typeof(UILabel));
					int userGoals = UnityBuiltins.parseInt(schedule["user_goal_count"].ToString());
					int enemyGoals = UnityBuiltins.parseInt(schedule["enemy_goal_count"].ToString());
					if (userGoals > enemyGoals)
					{
						resultLabel.text = "[ffa200]WIN";
					}
					else if (userGoals < enemyGoals)
					{
						resultLabel.text = "[1778bc]LOSE";
					}
					else
					{
						resultLabel.text = "[ffffff]DRAW";
					}
					matchCount++;
					if (matchCount >= 4)
					{
						break;
					}
				}

				((UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel))).enabled = matchCount >= 3;
			}
		}
	}

	/// <summary>
	/// Plays the button's transition first and, once it finishes, fills the final-result rank panel
	/// through CTFinalResultReplace.
	/// </summary>
	[System.Serializable]
	internal sealed class FinalResultGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;
		internal matchControlScript self_;

		public FinalResultGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new FinalResultEnumerator(button, self_);
		}

		[System.Serializable]
		internal sealed class FinalResultEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal GameObject button;
			internal matchControlScript self_;

			public FinalResultEnumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				this.self_ = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					self_.CTFinalResultReplace(self_.userMatch.transform.Find("cupMatchPanel/CTFinalResultPanel/rankInfoPanel").transform);
					YieldDefault(1);
					return false;
				default:
					return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).doTransition()));
				}
			}
		}
	}

	/// <summary>
	/// Starts the button's SetTransitionAll coroutine without waiting for it, then waits only for
	/// doTransition before ending, so the two run side by side.
	/// </summary>
	[System.Serializable]
	internal sealed class TransitionAllGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;
		internal matchControlScript self_;

		public TransitionAllGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new TransitionAllEnumerator(button, self_);
		}

		[System.Serializable]
		internal sealed class TransitionAllEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal GameObject button;
			internal matchControlScript self_;

			public TransitionAllEnumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				this.self_ = self_;
			}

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
					self_.StartCoroutine_Auto(((transitionInfos)button.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.GetComponent(typeof(transitionButtonScript))).doTransition()));
				}
			}
		}
	}

	/// <summary>
	/// Requests the final schedule and then decides whether the cards are reloaded for CTSchedule
	/// entry index.
	/// </summary>
	[System.Serializable]
	internal sealed class FinalScheduleCheckGenerator : GenericGenerator<Coroutine>
	{
		internal int index;
		internal matchControlScript self_;

		public FinalScheduleCheckGenerator(int index, matchControlScript self_)
		{
			this.index = index;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new FinalScheduleCheckEnumerator(index, self_);
		}

		[System.Serializable]
		internal sealed class FinalScheduleCheckEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal Dictionary<string, object> scheduleTmp;
			internal int index;
			internal matchControlScript self_;

			public FinalScheduleCheckEnumerator(int index, matchControlScript self_)
			{
				this.index = index;
				this.self_ = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return CheckSchedule();
				case 3:
					YieldDefault(1);
					return false;
				default:
					// The request always uses dataControlScript.currentCup_id. index only selects
					// the CTSchedule entry checked afterwards.
					return Yield(2, self_.StartCoroutine_Auto(self_.dataControl.sendCupMatchFinalScheduleRequest(dataControlScript.currentCup_id)));
				}
			}

			private bool CheckSchedule()
			{
				// With result 1, a dictionary entry whose user_form_id is null sets result to 0
				// instead of reloading, and that code stays in the shared static for the next
				// reader. A non-dictionary entry, or one with a form id, calls CTCardReload.
				if (dataControlScript.result == 1)
				{
					if (dataControlScript.CTSchedule[index].GetType() == typeof(Dictionary<string, object>))
					{
						scheduleTmp = dataControlScript.CTSchedule[index] as Dictionary<string, object>;
						if (scheduleTmp["user_form_id"] == null)
						{
							dataControlScript.result = 0;
						}
						else
						{
							self_.CTCardReload();
						}
					}
					else
					{
						self_.CTCardReload();
					}
				}
				else if (dataControlScript.result == -1)
				{
					// Result -1 opens popup 920 and waits for that coroutine in state 3. Any other
					// code ends here with no popup.
					return Yield(3, self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("920"))));
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Finds the two finalists in the tournament data, requests the highlight of the final, and
	/// plays it on the challenge panel if the request succeeds.
	/// </summary>
	[System.Serializable]
	internal sealed class TournamentFinalMatchGenerator : GenericGenerator<Coroutine>
	{
		internal matchControlScript self_;

		public TournamentFinalMatchGenerator(matchControlScript self_)
		{
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new TournamentFinalMatchEnumerator(self_);
		}

		[System.Serializable]
		internal sealed class TournamentFinalMatchEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal bool myCupFinal;
			internal int rankIndex;
			internal Dictionary<string, object> rankData;
			internal Dictionary<string, object> first;
			internal Dictionary<string, object> second;
			internal Dictionary<string, object> match;
			internal Dictionary<string, object> opponent;
			internal Dictionary<string, object> finalSchedule;
			internal string matchIndex;
			internal matchControlScript self_;

			public TournamentFinalMatchEnumerator(matchControlScript self_)
			{
				this.self_ = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					return ShowHighlight();
				case 3:
					YieldDefault(1);
					return false;
				default:
					return RequestHighlight();
				}
			}

			private bool RequestHighlight()
			{
				myCupFinal = false;
				rankIndex = 0;
				// Scans the 16 entries keyed "1" to "16". Rank 1 is stored as first and rank 2 as
				// second; if several entries share a rank, the last one scanned is kept.
				while (rankIndex < 16)
				{
					rankData = dataControlScript.CTTournament[(rankIndex + 1).ToString()] as Dictionary<string, object>;
					if (rankData["tournament_rank"].ToString() == "1")
					{
						first = rankData;
					}
					else if (rankData["tournament_rank"].ToString() == "2")
					{
						// myCupFinal is set only when the current user holds rank 2. A rank 1 user
						// goes down the else path below, which gives the same pairing as any other
						// viewer.
						if (rankData["user_id"].ToString() == dataControlScript.userID)
						{
							myCupFinal = true;
						}
						second = rankData;
					}
					rankIndex++;
				}
				// match is the side whose user_id the highlight request uses and whose team name
				// is passed first: the current user when they are runner-up, otherwise the winner.
				if (myCupFinal)
				{
					match = second;
					opponent = first;
				}
				else
				{
					match = first;
					opponent = second;
				}
				// The seventh entry of CTScheduleTime is read as the final's schedule, and its
				// cup_number selects the match in the highlight request.
				finalSchedule = (Dictionary<string, object>)dataControlScript.CTScheduleTime[6];
				matchIndex = finalSchedule["cup_number"].ToString();
				dataControlScript data = (dataControlScript)self_.GetComponent(typeof(dataControlScript));
				return Yield(2, self_.StartCoroutine_Auto(data.sendGetCTHighlight(match["user_id"].ToString(), dataControlScript.CTTournament["cup_id"].ToString(), matchIndex)));
			}

			private bool ShowHighlight()
			{
				// On success the highlight is started without waiting, and both flags are set
				// right away. Result -10 opens popup 837 without waiting, and -1 opens popup 921
				// and waits for it in state 3.
				if (dataControlScript.result == 1)
				{
					highlightControlScript highlight = (highlightControlScript)self_.GetComponent(typeof(highlightControlScript));
					self_.StartCoroutine_Auto(highlight.highlightInit(self_.UIControl.challengePanel.gameObject, (string)match["team_name"], opponent["team_name"].ToString(), 7));
					dataControlScript.receivedPlayer = true;
					self_.isWatchCTFinalMatch = true;
				}
				else if (dataControlScript.result == -10)
				{
					self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("837")));
				}
				else if (dataControlScript.result == -1)
				{
					return Yield(3, self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("921"))));
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class CTCeremonyInitGenerator : GenericGenerator<YieldInstruction>
	{
		/// <summary>
		/// Holds the button used by the wipe and the owning controller. Each enumeration gets a
		/// fresh CTCeremonyInitEnumerator built from both.
		/// </summary>
		internal GameObject button;
		internal matchControlScript self_;

		public CTCeremonyInitGenerator(GameObject button, matchControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new CTCeremonyInitEnumerator(button, self_);
		}

		[System.Serializable]
		internal sealed partial class CTCeremonyInitEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			/// <summary>
			/// These panels are looked up in state 2 and reused in state 3: rankInfoPanel, the
			/// effectPanel that holds the rank labels, and the playerPanel under 3DPanel.
			/// </summary>
			internal Transform exchangeBackPanel;
			internal Transform backPanel;
			internal Transform exchangePanel;
			internal int loopIndex;
			internal int rankIndex;
			internal Dictionary<string, object> rankData;
			/// <summary>
			/// number counts the entries ranked 5 to 8 seen so far and picks the slot for the next
			/// one.
			/// </summary>
			internal int number;
			internal eventControlScript eventControl;
			internal GameObject button;
			internal matchControlScript self_;

			public CTCeremonyInitEnumerator(GameObject button, matchControlScript self_)
			{
				this.button = button;
				this.self_ = self_;
			}

			/// <summary>
			/// The generator form of CTCeremonyInit: fetches the tournament, wipes into the
			/// ceremony, places the top eight leaders and the rank board, starts the effect and
			/// turns on the fireworks 20 seconds later.
			/// </summary>
			public override bool MoveNext()
			{
				// The default state requests the tournament, state 2 checks the result, state 3
				// fills the ceremony after the wipe, and state 4 runs after the wait. State 5 only
				// ends the coroutine after the -1 popup.
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						if (dataControlScript.result == 1)
						{
							// The check flag and the PlayerPrefs key (the cup id followed by
							// "CTCeremony") are written as soon as the data arrives, before the
							// wipe starts.
							self_.CTTournamentCheckFlag = true;
							PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CTCeremony", 1);
							exchangeBackPanel = self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel").transform;
							backPanel = self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel").transform;
							exchangePanel = self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/3DPanel/playerPanel").transform;
							return Yield(3, self_.StartCoroutine_Auto(((highlightControlScript)self_.gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 4)));
						}
						if (dataControlScript.result == -1)
						{
							return Yield(5, self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("921"))));
						}
						// Result codes other than 1 and -1 end the coroutine with no popup.
						break;
					case 3:
						// The rank board is hidden here, but CTFinalResultReplace still fills it
						// below.
						self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel").gameObject.SetActive(false);
						((highlightControlScript)self_.gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace(backPanel.transform.parent.Find("info/timeScale").gameObject);
						number = 0;
						for (loopIndex = 0; loopIndex < 16; loopIndex++)
						{
							rankData = dataControlScript.CTTournament[(loopIndex + 1).ToString()] as Dictionary<string, object>;
							rankIndex = int.Parse(rankData["tournament_rank"].ToString());
							// Ranks 1 to 4 go to playerPrefab01 to 04 by rank. Ranks 1 to 3 also
							// write the team name under rankText1 to rankText3.
							if (rankIndex >= 1 && rankIndex <= 4)
							{
								((widgetControlScript)self_.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(rankData["user_leader_player_id"].ToString(), exchangePanel.transform.Find("playerPrefab0" + rankIndex).gameObject, 1);
								if (rankIndex <= 3)
								{
									((UILabel)backPanel.transform.Find("rankText" + rankIndex + "/teamNamePanel/Label").gameObject.GetComponent(typeof(UILabel))).text = rankData["team_name"].ToString();
								}
							}
							else if (rankIndex >= 5 && rankIndex <= 8)
							{
								((widgetControlScript)self_.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(rankData["user_leader_player_id"].ToString(), exchangePanel.transform.Find("playerPrefab0" + (number + 5)).gameObject, 1);
								// Ranks 5 to 8 fill playerPrefab05 onward in scan order, not rank
								// order. If rank 7 is scanned before rank 5, rank 7 takes 05 and
								// rank 5 takes 06.
								number++;
							}
						}
						self_.CTFinalResultReplace(exchangeBackPanel);
						eventControl = (eventControlScript)self_.gameObject.GetComponent(typeof(eventControlScript));
						eventControl.effectAnimStart(self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab").transform);
						// WaitForSeconds runs on scaled time, so state 4 resumes after 20 scaled
						// seconds.
						return Yield(4, new WaitForSeconds(20f));
					case 4:
						self_.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/3DPanel/fireWorks").gameObject.SetActive(true);
						break;
					case 5:
						break;
					default:
						// First step: sendCTTournament for the current cup is awaited before state
						// 2 reads the result.
						return Yield(2, self_.StartCoroutine_Auto(self_.dataControl.sendCTTournament(dataControlScript.currentCup_id)));
				}
				YieldDefault(1);
				return false;
			}
		}
	}
}
