/*
 * Drives the opening of the book screen as a coroutine state machine: it fetches book data, then
 * builds the top panel, pager and button wiring under the shared "otherBookPanel", then fills in
 * collected-versus-total counts for combos and for each player position, and finally runs the
 * opening transition. Each MoveNext call advances through numbered states, and the state number
 * passed to Yield or YieldDefault is where the next call resumes. State is shared through static
 * fields of dataControlScript and fields of the owning bookControlScript. The popUpBlocker is
 * shown at the start and hidden in the final state, so input stays blocked for the whole sequence.
 * ComboBookInitGenerator only captures its button and owner and hands them to a fresh enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
//
// * *****************************************
// *図鑑コントローラクラス
// *
// *****************************************
public partial class bookControlScript : MonoBehaviour
{
	internal sealed partial class BookStartGenerator : GenericGenerator<Coroutine>
	{
		internal sealed partial class BookStartEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// Resumes at the stored state. Blocks that finish their work assign the next state to
			/// the local variable and fall through in the same call. Blocks that must wait return
			/// Yield with a coroutine, or YieldDefault to wait one frame.
			/// </summary>
			public override bool MoveNext()
			{
				// State 1 is the finished state. Any value outside 1 to 8, including the starting
				// value, runs the setup block.
				int state = _state;
				if (state == 1)
				{
					return false;
				}
				// Sets the header title, clears the static comboBook and playerBook so the getBook
				// request refills them from empty, and raises the blocker before the request
				// starts. getOutPlayerBook is started without waiting on it. The coroutine resumes
				// in state 2 once getBook completes.
				if (state < 1 || state > 8)
				{
					((UILabel)((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherHeaderPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1437");
					owner.StartCoroutine_Auto(owner.getOutPlayerBook());
					dataControlScript.comboBook.Clear();
					dataControlScript.playerBook.Clear();
					owner.popUpBlocker.gameObject.SetActive(true);
					return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getBook()));
				}
				// Only a result of 1 goes on to build the screen. Any other result drops to state
				// 8, which just lowers the blocker.
				if (state == 2)
				{
					if (dataControlScript.result == 1)
					{
						// The maintenance flag is static. When maintenance_detail is null or has
						// no "book" key, the value from an earlier run is kept.
						if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("book"))
						{
							if (dataControlScript.maintenance_detail["book"].ToString() == "1")
							{
								bookControlScript.bookMaintenanceFlg = true;
							}
							else
							{
								bookControlScript.bookMaintenanceFlg = false;
							}
						}
						// In maintenance, the info popup runs and the coroutine resumes at state
						// 8, skipping all panel setup.
						if (bookControlScript.bookMaintenanceFlg)
						{
							return Yield(8, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("1581"))));
						}
						// Loads the book panel prefab under otherPanel as "otherBookPanel". Every
						// Find in later states depends on that name.
						return Yield(3, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("newOtherBookPanel", "otherBookPanel", owner.UIControl.otherPanel, "OTHERBOOK")));
					}
					state = 8;
				}
				// Runs the transition setup for the button that opened the book without waiting
				// for it. It then caches the combo panels on the owner; otherComboBook and, later,
				// otherPlayerBook both point at otherBookPanel.
				if (state == 3)
				{
					owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					owner.teamComboBook = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherBookPanel/teamComboBookPanel")).transform;
					owner.playerComboBook = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherBookPanel/playerComboBookPanel")).transform;
					owner.otherComboBook = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherBookPanel")).transform;
					topPanelPrefab = (GameObject)Resources.Load("bookTopPanelPrefab", typeof(GameObject));
					// The top panel and pager are created only when absent and reused otherwise.
					// Repeat visits therefore do not stack duplicate panels under the same parent.
					if (!(bool)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel"))
					{
						topPanel = (GameObject)Instantiate(topPanelPrefab);
						topPanel.name = "animPanel";
						topPanel.transform.parent = ((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel")).transform;
						topPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
						topPanel.transform.localScale = new Vector3(1f, 1f, 1f);
					}
					else
					{
						topPanel = ((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel")).gameObject;
					}
					pagerPrefab = (GameObject)Resources.Load("pagerPanelPrefab", typeof(GameObject));
					if (!(bool)((Component)owner.otherComboBook).transform.Find("pagerPanel"))
					{
						pagerPanel = (GameObject)Instantiate(pagerPrefab);
						pagerPanel.name = "pagerPanel";
						pagerPanel.transform.parent = ((Component)owner.otherComboBook).transform;
						// The pager sits at a fixed offset below the book panel and slightly in
						// front of it on z.
						pagerPanel.transform.localPosition = new Vector3(0f, -670f, -35f);
						pagerPanel.transform.localScale = new Vector3(1f, 1f, 1f);
					}
					else
					{
						// Pager and top-panel buttons send their messages to the owner's
						// GameObject. Each transitionButtonScript gets three panels to open in
						// fixed slots: 0 is the list header, 1 is the list panel, 2 is the pager.
						// The list header's cancel button opens bookTopPanel to return.
						pagerPanel = ((Component)((Component)owner.otherComboBook).transform.Find("pagerPanel")).gameObject;
					}
					((UIButtonMessage)((Component)pagerPanel.transform.Find("animPanel/endButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((UIButtonMessage)((Component)pagerPanel.transform.Find("animPanel/homeButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((UIButtonMessage)((Component)pagerPanel.transform.Find("animPanel/leftArrowButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((UIButtonMessage)((Component)pagerPanel.transform.Find("animPanel/rightArrowButtonPanel")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((UIButtonMessage)((Component)topPanel.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)owner.otherComboBook).transform.Find("comboBookListHeaderPanel")).gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)owner.otherComboBook).transform.Find("playerComboBookPanel")).gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("playerComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = pagerPanel.gameObject;
					((UIButtonMessage)((Component)topPanel.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)owner.otherComboBook).transform.Find("comboBookListHeaderPanel")).gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)owner.otherComboBook).transform.Find("teamComboBookPanel")).gameObject;
					((transitionButtonScript)((Component)topPanel.transform.Find("teamComboBookButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = pagerPanel.gameObject;
					((transitionButtonScript)((Component)((Component)owner.otherComboBook).transform.Find("comboBookListHeaderPanel/animPanel/cancelButton")).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel")).gameObject;
					// Waits one frame before counting.
					return YieldDefault(4);
				}
				// The four combo counters are reset each run. The alreadyCombo dictionary is keyed
				// by each entry's combo_id, so a repeated id overwrites the earlier entry.
				if (state == 4)
				{
					owner.teamComboCount = 0;
					owner.playerComboCount = 0;
					owner.alreadyTeamComboCount = 0;
					owner.alreadyPlayerComboCount = 0;
					comboBookIterator = UnityRuntimeServices.GetEnumerator(dataControlScript.comboBook.Keys);
					while (comboBookIterator.MoveNext())
					{
						comboBookKey = (string)RuntimeServices.Coerce(comboBookIterator.Current, typeof(string));
						comboBookEntry = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.comboBook[comboBookKey], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(comboBookIterator, comboBookKey);
						comboId = comboBookEntry["combo_id"].ToString();
						owner.alreadyCombo[comboId] = comboBookEntry;
					}
					comboTotal = dataControlScript.combo.Count;
					alreadyComboTotal = owner.alreadyCombo.Count;
					// A nonzero collection never shows as 0 percent. With 1 collected out of 200,
					// the product falls below 1 and truncates to 0, and the guard raises it to 1.
					comboPercent = (int)(alreadyComboTotal / comboTotal * 100f);
					if (alreadyComboTotal != 0 && comboPercent == 0)
					{
						comboPercent = 1;
					}
					// Each master combo is counted as player (combo_type "1") or team (combo_type
					// "2"). It counts as collected when its key is in alreadyCombo. Combos of any
					// other type count toward neither button.
					masterComboIterator = UnityRuntimeServices.GetEnumerator(dataControlScript.combo.Keys);
					while (masterComboIterator.MoveNext())
					{
						masterComboId = (string)RuntimeServices.Coerce(masterComboIterator.Current, typeof(string));
						masterCombo = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.combo[masterComboId], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(masterComboIterator, masterComboId);
						if (masterCombo["combo_type"].ToString() == "1")
						{
							owner.playerComboCount = owner.playerComboCount + 1;
							if (owner.alreadyCombo.ContainsKey(masterComboId))
							{
								owner.alreadyPlayerComboCount = owner.alreadyPlayerComboCount + 1;
							}
						}
						else if (masterCombo["combo_type"].ToString() == "2")
						{
							owner.teamComboCount = owner.teamComboCount + 1;
							if (owner.alreadyCombo.ContainsKey(masterComboId))
							{
								owner.alreadyTeamComboCount = owner.alreadyTeamComboCount + 1;
							}
						}
					}
					// Per-type percentages. The buttons then show the collected count in the digit
					// panel and "／total" beside it in half-transparent white.
					playerComboPercent = (int)(owner.alreadyPlayerComboCount / owner.playerComboCount * 100);
					teamComboPercent = (int)(owner.alreadyTeamComboCount / owner.teamComboCount * 100);
					((fiveDigitReplaceScript)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)owner.alreadyPlayerComboCount);
					((UILabel)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + owner.playerComboCount.ToString();
					((UIWidget)(UILabel)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/playerComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					((fiveDigitReplaceScript)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)owner.alreadyTeamComboCount);
					((UILabel)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + owner.teamComboCount.ToString();
					((UIWidget)(UILabel)((Component)((Component)owner.otherComboBook).transform.Find("bookTopPanel/animPanel/teamComboBookButton/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					// Continues straight into state 5 in the same call.
					state = 5;
				}
				// Used as a busy flag. While inPlayerBook is set, this state yields one frame and
				// checks again. It claims the flag before tallying player counts.
				if (state == 5)
				{
					if (dataControlScript.inPlayerBook)
					{
						return YieldDefault(5);
					}
					dataControlScript.inPlayerBook = true;
					owner.otherPlayerBook = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherBookPanel")).transform;
					slot = 0;
					playerCounts = owner.alreadyPlayerCount;
					// Zeroes every position slot, however many the owner's array holds, before
					// adding this run's counts.
					slotCount = playerCounts.Length;
					for (; slot < slotCount; slot++)
					{
						playerCounts[slot] = 0;
					}
					owner.alreadyAllPlayerCount = 0;
					playerBookIterator = UnityRuntimeServices.GetEnumerator(dataControlScript.playerBook.Keys);
					while (playerBookIterator.MoveNext())
					{
						parsePosId = (string)RuntimeServices.Coerce(playerBookIterator.Current, typeof(string));
						posPlayers = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.playerBook[parsePosId], typeof(Dictionary<string, object>));
						UnityRuntimeServices.Update(playerBookIterator, parsePosId);
						// Player book keys are converted to numeric position ids. For example, an
						// id of "3" adds that position's player count to slot 2. The same count
						// also goes into the overall total.
						posId = owner.convertParsePosIDtoPosID(parsePosId);
						UnityRuntimeServices.Update(playerBookIterator, parsePosId);
						posNumber = UnityBuiltins.parseInt(posId);
						owner.alreadyPlayerCount[posNumber - 1] = owner.alreadyPlayerCount[posNumber - 1] + posPlayers.Count;
						owner.alreadyAllPlayerCount = owner.alreadyAllPlayerCount + posPlayers.Count;
					}
					// The overall total comes from the "ALL" entry of playerBookPos. The same
					// minimum-of-1 rule as the combo percentage applies.
					allPlayerTotal = RuntimeServices.UnboxSingle(dataControlScript.playerBookPos["ALL"]);
					allPlayerPercent = (int)(owner.alreadyAllPlayerCount / allPlayerTotal * 100f);
					if (owner.alreadyAllPlayerCount != 0 && allPlayerPercent == 0)
					{
						allPlayerPercent = 1;
					}
					// Buttons BookButton01 to BookButton04 match playerBookPos keys "1" to "4" and
					// array slots 0 to 3. Each button opens the player list header, the list panel
					// and the pager, and shows its collected count over its position total.
					buttonNumber = 1;
					for (; buttonNumber <= 4; buttonNumber++)
					{
						((UIButtonMessage)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString())).gameObject.GetComponent(typeof(UIButtonMessage))).target = owner.gameObject;
						((transitionButtonScript)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)owner.otherPlayerBook).transform.Find("playerBookListHeaderPanel")).gameObject;
						((transitionButtonScript)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)owner.otherPlayerBook).transform.Find("playerBookPanel")).gameObject;
						((transitionButtonScript)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString())).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = pagerPanel.gameObject;
						posPlayerTotal = RuntimeServices.UnboxSingle(dataControlScript.playerBookPos[buttonNumber.ToString()]);
						posPlayerPercent = (int)(owner.alreadyPlayerCount[buttonNumber - 1] / posPlayerTotal * 100f);
						((fiveDigitReplaceScript)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString() + "/animPanel/decPanel/fiveDigitPanelLeft")).gameObject.GetComponent(typeof(fiveDigitReplaceScript))).setNum((int)owner.alreadyPlayerCount[buttonNumber - 1]);
						((UILabel)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString() + "/animPanel/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = "／" + posPlayerTotal.ToString();
						((UIWidget)(UILabel)((Component)topPanel.transform.Find("BookButton0" + buttonNumber.ToString() + "/animPanel/decPanel/RightNumLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
					}
					// Waits one frame, then fills the combo update log.
					return YieldDefault(6);
				}
				if (state == 6)
				{
					// Only the first entry of comboLog is shown. When the log has entries, the
					// date, title and image are shown and clicks are routed to onComboUpdateLog.
					comboLog = dataControlScript.comboLog;
					if (comboLog.Count > 0)
					{
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.SetActive(true);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.SetActive(true);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/image")).gameObject.SetActive(true);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/notYetLabel")).gameObject.SetActive(false);
						((UIButtonMessage)((Component)topPanel.transform.Find("ComboUpdateLog")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onComboUpdateLog";
						latestLog = (Dictionary<string, object>)RuntimeServices.Coerce(comboLog[0], typeof(Dictionary<string, object>));
						latestCombo = (Dictionary<string, object>)RuntimeServices.Coerce(latestLog["combo"], typeof(Dictionary<string, object>));
						((UILabel)((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[" + owner.getComboTypeName((string)RuntimeServices.Coerce(latestCombo["combo_type"], typeof(string))) + "] " + latestCombo["combo_name"];
						// Takes the text before the first space of update_date and splits it on
						// '-'. Parts 1 and 2 are shown zero-padded to two digits and joined with
						// '/'. The leading bracketed hex is NGUI colour markup for the label.
						updateDateParts = latestLog["update_date"].ToString().Split(char.Parse(" "));
						dateParts = updateDateParts[0].Split(char.Parse("-"));
						((UILabel)((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa900]" + string.Format("{0:D2}", UnityBuiltins.parseInt(dateParts[1])) + "/" + string.Format("{0:D2}", UnityBuiltins.parseInt(dateParts[2]));
					}
					else
					{
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/dateLabel")).gameObject.SetActive(false);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/titleLabel")).gameObject.SetActive(false);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/image")).gameObject.SetActive(false);
						((Component)topPanel.transform.Find("ComboUpdateLog/comboPanel/notYetLabel")).gameObject.SetActive(true);
						((UIButtonMessage)((Component)topPanel.transform.Find("ComboUpdateLog")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = string.Empty;
					}
					// Runs the opening button's transition and resumes at state 7 when it
					// completes.
					return Yield(7, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				}
				// Moves on to state 8 in the same call.
				if (state == 7)
				{
					state = 8;
				}
				// The common exit for success, maintenance and a failed fetch. It lowers the
				// blocker raised in the setup block.
				if (state == 8)
				{
					owner.popUpBlocker.gameObject.SetActive(false);
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class ComboBookInitGenerator : GenericGenerator<Coroutine>
	{
		/// <summary>
		/// The button and owner are stored here so each enumerator created from this generator
		/// receives the same pair.
		/// </summary>
		internal GameObject button;
		internal bookControlScript self_;

		public ComboBookInitGenerator(GameObject button, bookControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		/// <summary>
		/// Returns a new enumerator on each call, so each enumeration begins from its starting
		/// state with the same captured button and owner.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ComboBookInitEnumerator(button, self_);
		}

		[Serializable]
		internal sealed partial class ComboBookInitEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string comboId;
			internal Dictionary<string, object> comboData;
			internal IEnumerator iterator;
			internal GameObject pagerPanel;
			internal int fillterPanelY;
			internal Vector3 fillterPanelPosition;
			internal GameObject button;
			internal bookControlScript owner;

			/// <summary>
			/// The generator's self_ becomes the enumerator's owner.
			/// </summary>
			public ComboBookInitEnumerator(GameObject button, bookControlScript self_)
			{
				this.button = button;
				owner = self_;
			}
		}
	}
}
