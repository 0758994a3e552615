/*
 * Drives the cup tournament screens. A button fetches the bracket once, finds which block of eight
 * holds the player's team, and shows that block. Block buttons switch between the two blocks and
 * the best four. Match card buttons open a result, a highlight or the opponent's info. Server
 * requests are dataControl coroutines awaited with yield, after which the static
 * dataControlScript.result (1 on success) and collections such as CTTournament, CTSchedule and
 * CTEnemySchedule are read. CTBlockType is the state the bracket methods share: 0 and 1 select
 * bracket keys 1–8 and 9–16, and 2 the best four.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Coroutine for the tournament table button. It points the button's transition at the ceremony
	/// panel or the tournament panel, loads the bracket if needed, and then transitions to the
	/// player's block.
	/// </summary>
	public IEnumerator onTournamentTable2Button(GameObject button)
	{
		// The ceremony coroutine is started but not awaited, so in this case this coroutine ends
		// at once.
		if (checkCTCeremony())
		{
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel").gameObject;
			StartCoroutine_Auto(CTCeremonyInit(button));
		}
		else
		{
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
			// CTTournamentCheckFlag caches a successful load, so once a request returns result 1
			// later presses skip the request. On failure the flag stays false, no transition runs,
			// and the next press asks again.
			if (!CTTournamentCheckFlag)
			{
				// With noTournament set, the request asks for a dummy tournament for the current
				// cup, identified by noTournamentDummyID.
				if (noTournament)
				{
					yield return StartCoroutine_Auto(dataControl.SendDummyTournament(dataControlScript.currentCup_id, noTournamentDummyID));
				}
				else
				{
					yield return StartCoroutine_Auto(dataControl.sendCTTournament(dataControlScript.currentCup_id));
					Debug.Log(languageControlScript.getWord("658"));
				}
				if (dataControlScript.result == 1)
				{
					CTTournamentCheckFlag = true;
				}
			}
			if (CTTournamentCheckFlag)
			{
				Debug.Log("tournament");
				yield return StartCoroutine_Auto(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				// Block 0 is kept when the player's user_id is found under no key.
				CTBlockType = 0;
				IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.CTTournament.Keys);
				while (enumerator.MoveNext())
				{
					string key = (string)RuntimeServices.Coerce(enumerator.Current, typeof(string));
					// Only dictionary values under CTTournament are bracket slots, so any other
					// value is skipped.
					if (RuntimeServices.EqualityOperator(dataControlScript.CTTournament[key].GetType(), typeof(Dictionary<string, object>)))
					{
						Dictionary<string, object> obj = dataControlScript.CTTournament[key] as Dictionary<string, object>;
						UnityRuntimeServices.Update(enumerator, key);
						if (obj["user_id"].ToString()==dataControlScript.userID)
						{
							// Keys are 1-based bracket positions, so key 5 gives block 0 and key
							// 12 gives block 1, matching the (key - 1) / 8 split in
							// cupTournamentWindowReplace. If the user_id matches more than one
							// key, the last one iterated wins.
							int keyIndex = UnityBuiltins.parseInt(key);
							UnityRuntimeServices.Update(enumerator, key);
							if(keyIndex <=8)
							{
								CTBlockType = 0;
							}
							else
							{
								CTBlockType = 1;
							}
						}
					}
				}
				// The order matters. cupTournamentTableInit2 turns the slot labels on, the button
				// lights follow CTBlockType, and cupTournamentWindowReplace then writes the names
				// and picks the panel for the block.
				cupTournamentTableInit2(CTBlockType);
				CTBlockSelectButtonReplace();
				cupTournamentWindowReplace();
			}
		}
	}
	
	/// <summary>
	/// Readies the eight-slot block panel for team names: it shows AtoBBlockPanel, hides BEST4Panel
	/// and turns each slot's Label on in place of its pre-label. It uses the block panel even for
	/// type 2, and cupTournamentWindowReplace switches panels afterwards.
	/// </summary>
	public virtual void cupTournamentTableInit2(int type)
	{
		CTBlockType = type;
		userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/tournamentPanel/AtoBBlockPanel").gameObject.SetActive(true);
		userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/tournamentPanel/BEST4Panel").gameObject.SetActive(false);
		Transform panel = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/tournamentPanel/AtoBBlockPanel/teamInfoPanel").transform;
		for (int i = 0; i < 8; i++)
		{
			// Slot objects are named team00 to team07, so i is appended after a literal 0.
			panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("team0", i), "/Label")).gameObject.SetActive(true);
			panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("team0", i), "/preLabelPanel")).gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// The bracket before its teams are known: the block of the type (2 is the best four) with the
	/// pre-label of every slot shown in place of a team name.
	/// </summary>
	public virtual void cupTournamentTableInit(int type)
	{
		CTBlockType = type;
		Transform tournamentPanel = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/tournamentPanel").transform;
		// Exactly one of the two panels is active: the best-four panel for type 2, and the block
		// panel for 0, 1 or any other value.
		tournamentPanel.transform.Find("AtoBBlockPanel").gameObject.SetActive(type != 2);
		tournamentPanel.transform.Find("BEST4Panel").gameObject.SetActive(type == 2);
		Transform panel = tournamentPanel.transform.Find((type == 2 ? "BEST4Panel" : "AtoBBlockPanel") + "/teamInfoPanel").transform;
		// The best-four panel has four slots, team00 to team03, and the block panel has eight.
		int slotCount = type == 2 ? 4 : 8;
		for (int i = 0; i < slotCount; i++)
		{
			panel.transform.Find("team0" + i + "/Label").gameObject.SetActive(false);
			panel.transform.Find("team0" + i + "/preLabelPanel").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Lights the select button (select0Button to select2Button) of the block shown.
	/// </summary>
	public virtual void CTBlockSelectButtonReplace()
	{
		Transform selectPanel = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/selectPanel").transform;
		// Only the button whose index equals CTBlockType is lit, so a CTBlockType outside 0 to 2
		// leaves all three dark.
		for (int i = 0; i < 3; i++)
		{
			selectPanel.transform.Find("select" + i + "Button/buttonLightPanel").gameObject.SetActive(i == CTBlockType);
		}
	}

	/// <summary>
	/// Writes the teams of the block shown into the bracket: block 0 holds bracket keys 1 to 8,
	/// block 1 keys 9 to 16, and block 2 the best four (tournament ranks 1 to 4) in bracket order.
	/// </summary>
	public virtual void cupTournamentWindowReplace()
	{
		bool best4 = CTBlockType == 2;
		Transform tournamentPanel = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel/centerPanel/tournamentPanel").transform;
		tournamentPanel.transform.Find("AtoBBlockPanel").gameObject.SetActive(!best4);
		tournamentPanel.transform.Find("BEST4Panel").gameObject.SetActive(best4);
		Transform panel = tournamentPanel.transform.Find((best4 ? "BEST4Panel" : "AtoBBlockPanel") + "/teamInfoPanel").transform;
		int slot = 0;
		// Walks bracket keys 1 to 16 in order, so slots fill in key order. Each key from 1 to 16
		// must be present with tournament_rank and team_name, because each entry is read before
		// the filter.
		for (int key = 1; key <= 16; key++)
		{
			Dictionary<string, object> tournamentObj = dataControlScript.CTTournament[key.ToString()] as Dictionary<string, object>;
			int rank = UnityBuiltins.parseInt(tournamentObj["tournament_rank"].ToString());
			// In block mode, (key - 1) / 8 is 0 for keys 1–8 and 1 for keys 9–16, so block 1 puts
			// key 9 in team00 and key 16 in team07. In best-four mode only ranks 1 to 4 pass, so
			// if those ranks sit at keys 3, 6, 11 and 14 they fill team00 to team03 in that order.
			if (best4 ? (rank < 1 || rank > 4) : ((key - 1) / 8 != CTBlockType))
			{
				continue;
			}
			// Caps the filled slots at the panel's size. Slots left unfilled keep whatever label
			// state they had.
			if (slot >= (best4 ? 4 : 8))
			{
				break;
			}
			Transform team = panel.transform.Find("team0" + slot).transform;
			((UILabel)team.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = tournamentObj["team_name"].ToString();
			team.transform.Find("Label").gameObject.SetActive(true);
			team.transform.Find("preLabelPanel").gameObject.SetActive(false);
			slot++;
		}
	}

	/// <summary>
	/// Switches the bracket view when a block button other than the current one is pressed;
	/// pressing the lit button does nothing.
	/// </summary>
	public virtual void onCTBlockSelectButton(GameObject button)
	{
		// Index 6 of select0Button, select1Button or select2Button holds its block digit, which is
		// compared with the current block.
		if (UnityBuiltins.parseInt(((UnityEngine.Object)button).name.Substring(6, 1)) != CTBlockType)
		{
			if (((UnityEngine.Object)button).name == "select0Button")
			{
				CTBlockType = 0;
			}
			else if (((UnityEngine.Object)button).name == "select1Button")
			{
				CTBlockType = 1;
			}
			else if (((UnityEngine.Object)button).name == "select2Button")
			{
				CTBlockType = 2;
			}
			CTBlockSelectButtonReplace();
			// In cupMatchMode 1 the team names are written in; any other mode shows the bracket
			// with pre-labels.
			if (cupMatchMode == 1)
			{
				cupTournamentWindowReplace();
			}
			else
			{
				cupTournamentTableInit(CTBlockType);
			}
		}
	}
	
	/// <summary>
	/// Coroutine for a match card button. The stringText of the button's objectInfoScript picks
	/// enemy info, the match result or the match highlight.
	/// </summary>
	public IEnumerator onCTCardButton(GameObject button)
	{
		Dictionary<string, object> scheduleObj = default(Dictionary<string, object>);
		// openUI is then replaced with a new one-element array so each branch can set openUI[0].
		// Both close flags start false, and only the highlight branch sets them to true.
		Transform CTResultPanel = userMatch.transform.Find("cupMatchPanel/CTResultPanel").transform;
		((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[1];
		((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = false;
		((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
		int id = getIDFromButton(button);
		// scheduleObj is filled only in cupMatchMode 1, and the result request below reads cup_id
		// and cup_number from it, so that path expects mode 1.
		if (cupMatchMode == 1)
		{
			scheduleObj = dataControlScript.CTSchedule[id] as Dictionary<string, object>;
		}
		if (((objectInfoScript) button.gameObject.GetComponent(typeof(objectInfoScript))).stringText==
			"getEnemyInfoButton")
		{
			// Started without waiting, so this coroutine goes straight on to set
			// CTCurrentListIndex.
			StartCoroutine_Auto(CTEnemyTeamInfoReplace(button, id));
		}
		else if (((objectInfoScript) button.gameObject.GetComponent(typeof(objectInfoScript))).stringText==
			"goToResultButton")
		{
			bool hasDetailData = false;
			// CTResultDetail is keyed by the 1-based match number as a string, so card id 0 looks
			// up "1". A cached entry skips the request.
			if (dataControlScript.CTResultDetail.ContainsKey((id+1).ToString()))
			{
				hasDetailData = true;
			}
			else
			{
				yield return StartCoroutine_Auto(dataControl.sendCTResultDetail(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), false));
			
				if (dataControlScript.result == 1)
				{
					hasDetailData = true;
				}
			}
			
			// The transition is awaited before CTResultReplace(id) runs. If the request failed, no
			// panel opens.
			if (hasDetailData)
			{
				((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = CTResultPanel.gameObject;
				yield return StartCoroutine_Auto(((transitionButtonScript) ((UnityEngine.Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				CTResultReplace(id);
			}
		}
		else
		{
			// The highlight branch stores the pressed card in CTCardButton. It opens
			// matchHighlightPanel with the status window and bottom menu closed, and starts the
			// highlight without waiting.
			CTCardButton = button;
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = UIControl.matchHighlightPanel.gameObject;
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = true;
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = true;
			StartCoroutine_Auto(startCupMatchHighlight(button, id, true));
		}
		// Runs after every branch, and after the awaited transition in the result case. The name
		// of the button's great-grandparent is parsed as the list index, from its seventh
		// character on.
		CTCurrentListIndex = UnityBuiltins.parseInt(((UnityEngine.Object)((UnityEngine.Component)button.transform.parent.parent.parent).gameObject).name.Substring(6));
	}
	
	/// <summary>
	/// Coroutine that requests the opponent's info for schedule entry id, passing false as the
	/// third argument. On result 1 it fills CTEnemyTeamInfoPanel with the leader card, the cup
	/// panel and up to four of the opponent's matches. If it finds no match to show, it hands over
	/// to CTEnemyTeamInfoReplace2, which asks again with true.
	/// </summary>
	public IEnumerator CTEnemyTeamInfoReplace(GameObject button, int id)
	{
		Dictionary<string, object>
				 scheduleObj = dataControlScript.CTSchedule[id]as Dictionary<string, object>;
		yield return StartCoroutine_Auto(((dataControlScript) this.gameObject.GetComponent(typeof(dataControlScript))).sendGetCTEnemyInfo(
scheduleObj["user_enemy_id"].ToString(), scheduleObj["cup_id"].ToString(), false));
		
		if (dataControlScript.result == 1)
		{
			Transform enemyInfoPanel = userMatch.transform.Find("cupMatchPanel/CTEnemyTeamInfoPanel").transform;
			
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = enemyInfoPanel.gameObject;
			// Here activeWindow is awaited first, and doTransition only at the end once the cards
			// exist.
			yield return StartCoroutine_Auto(((transitionButtonScript) ((UnityEngine.Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
			// clipRange and localPosition are struct values, so each is copied, changed and
			// assigned back. Setting clip y to -98 and panel y to 0 resets the drag panel to the
			// same starting position each time it opens.
			Vector4 clipRange = ((UIPanel) ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.y = -98;
			((UIPanel) ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
			Vector3 dragPanelPosition = ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).transform.localPosition;
			dragPanelPosition.y = 0;
			((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).transform.localPosition = dragPanelPosition;
			Dictionary<string, object> enemyUserLeader = (Dictionary<string, object>)RuntimeServices.Coerce(scheduleObj["enemy_user_leader_player"], typeof(Dictionary<string, object>));
			
			// 9999 is used as the leader id whenever player_id is missing, null or empty. It goes
			// to both spriteReplace and setTextInChildren.
			string enemy_userLeader_player_id = "9999";
			
			if (enemyUserLeader.ContainsKey("player_id") &&
					!RuntimeServices.EqualityOperator(enemyUserLeader["player_id"], null) &&
					enemyUserLeader["player_id"].ToString() != string.Empty)
			{
				enemy_userLeader_player_id = enemyUserLeader["player_id"].ToString();
			}

			((widgetControlScript) this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(
			enemy_userLeader_player_id, enemyInfoPanel.gameObject, 1);
			
			Dictionary<string, object> enemyUserLeaderBase = (Dictionary<string, object>)RuntimeServices.Coerce(enemyUserLeader["base"], typeof(Dictionary<string, object>));
			
			// The display name stays empty when base has no display_name or it is null; base
			// itself must be present.
			string enemyUserLeader_displayName = string.Empty;
			
			if (enemyUserLeaderBase.ContainsKey("display_name") &&
					!RuntimeServices.EqualityOperator(enemyUserLeaderBase["display_name"], null)
					)
			{
				enemyUserLeader_displayName = enemyUserLeaderBase["display_name"].ToString();
			}
			
			((widgetControlScript) this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(
enemy_userLeader_player_id, ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel")).gameObject);
			
			
			((UILabel) ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text
= enemyUserLeader_displayName;
			
			((widgetControlScript) this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(
				id.ToString(), ((UnityEngine.Component)enemyInfoPanel.transform.Find("pageNameBarPrefab")).gameObject);
			
			Transform panel = ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel")).transform;
			
			((leagueControlScript) this.gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(
					panel, dataControlScript.CTEnemyUser);
			

			// Old cards are cleared first: each object under matchWindowPanel that carries
			// UIDragPanelContents is destroyed, except one named matchWindowPanel.
			panel = ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel/matchWindowPanel")).transform;
			
			Component[] objects = ((UnityEngine.Component)panel).gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
			
			for (int index = 0; index < objects.Length; index++)
			if ( ((UnityEngine.Object)objects[index]).name!="matchWindowPanel")
			{
				UnityEngine.Object.Destroy(((UnityEngine.Component)objects[index]).gameObject);
			}
			
			int matchCount = 0;
			
			// An entry counts only if it is a dictionary with a non-null user_form_id and
			// checkDuringCTIndex is false for its cup_number - 1, so cup_number 3 checks index 2.
			for (int i=0; i<dataControlScript.CTEnemySchedule.Count;i++)
			if (RuntimeServices.EqualityOperator(dataControlScript.CTEnemySchedule[i].GetType(), typeof(Dictionary<string, object>)))
				{
					Dictionary<string, object> enemyScheduleObj
					 = (((Dictionary<string, object>)dataControlScript.CTEnemySchedule[i])as Dictionary<string, object>);
					if (!RuntimeServices.EqualityOperator(enemyScheduleObj["user_form_id"], null))
					{
						int e_i
						 = UnityBuiltins.parseInt(enemyScheduleObj["cup_number"].ToString()) ;
						
						if(scheduleControl.checkDuringCTIndex(e_i-1))
						{
							continue;
						}
						
						// Cards are named enemyMatchCard0 upward by matchCount. setTextInChildren
						// below receives i, the entry's index in CTEnemySchedule, not the card
						// number.
						Transform instancedWindow
						 =(UnityEngine.Object.Instantiate(cup_enemyMatchCardPrefab2)as Transform);
						
						((UnityEngine.Object)instancedWindow.gameObject).name = RuntimeServices.op_Addition("enemyMatchCard", matchCount);
						((UnityEngine.Component)instancedWindow).transform.parent = panel.transform;
						
						// Cards form a 2-by-2 grid. matchCount 0 to 3 sit at (0, 0), (304, 0), (0,
						// -244) and (304, -244), and the loop stops after the fourth.
						float posY;
						
						if (matchCount<2)
						{
							posY = 0;
						}
						else
						{
							posY = -244;
						}
						((UnityEngine.Component)instancedWindow).transform.localPosition = new Vector3(304*(matchCount%2), posY, 0);
						((UnityEngine.Component)instancedWindow).transform.localScale = new Vector3(1, 1, 1);
						((widgetControlScript) this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(
							i.ToString(), instancedWindow.gameObject);
						
						((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text
						 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("118"),
						 enemyScheduleObj["cup_number"].ToString()), languageControlScript.getWord("119"));
						
						// For example, user_goal_count 2 against enemy_goal_count 1 shows WIN, and
						// equal counts show DRAW. The [rrggbb] prefix is an NGUI colour tag for
						// the label text.
						if (UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) >
						 UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[ffa200]WIN";
						}
						else if (UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) <
						 UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[1778bc]LOSE";
						}
						else
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[ffffff]DRAW";
						}
						
						matchCount++;
						
						if (matchCount>=4)
						{
							break;
						}
					}
			}

			// Dragging is enabled only from three cards on, when the second row is in use.
			if (matchCount>=3)
			{
				((UIDraggablePanel)((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
			}
			else
			{
				((UIDraggablePanel)((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
			}
	
			// With no cards, the second request is started without waiting and dragging is turned
			// off, and this coroutine ends without its own transition. Otherwise the loading panel
			// is hidden and the transition is awaited.
			if (matchCount==0)
			{
				StartCoroutine_Auto(CTEnemyTeamInfoReplace2(button, id));
				((UIDraggablePanel)((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
			}
			else
			{
				 NGUITools.SetActive(((UIControlScript) ((UnityEngine.Component)this).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				
				yield return StartCoroutine_Auto(((transitionButtonScript) ((UnityEngine.Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the cards the same way as CTEnemyTeamInfoReplace, but the request passes true and
	/// the transition is awaited before the cards are built. The leader, page bar and cup panel are
	/// left as they are. It neither hides the loading panel nor asks again when it finds no cards.
	/// </summary>
	public IEnumerator CTEnemyTeamInfoReplace2(GameObject button, int id)
	{
				Dictionary<string, object>
				 scheduleObj = dataControlScript.CTSchedule[id]as Dictionary<string, object>;
				yield return StartCoroutine_Auto(((dataControlScript) this.gameObject.GetComponent(typeof(dataControlScript))).sendGetCTEnemyInfo(
scheduleObj["user_enemy_id"].ToString(), scheduleObj["cup_id"].ToString(), true));
		
		if (dataControlScript.result == 1)
		{
			Transform enemyInfoPanel = userMatch.transform.Find("cupMatchPanel/CTEnemyTeamInfoPanel").transform;
			
			((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = enemyInfoPanel.gameObject;
			// The panel opens here before any card is built, so it is shown even if no card
			// follows.
			yield return StartCoroutine_Auto(((transitionButtonScript) ((UnityEngine.Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			Vector4 clipRange = ((UIPanel) ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.y = -98;
			((UIPanel) ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
			Vector3 dragPanelPosition = ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).transform.localPosition;
			dragPanelPosition.y = 0;
			((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).transform.localPosition = dragPanelPosition;
				Transform panel = ((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel/matchWindowPanel")).transform;
			
			Component[] objects = ((UnityEngine.Component)panel).gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
			
			for (int index = 0; index < objects.Length; index++)
			if ( ((UnityEngine.Object)objects[index]).name!="matchWindowPanel")
			{
				UnityEngine.Object.Destroy(((UnityEngine.Component)objects[index]).gameObject);
			}
			
			int matchCount = 0;
			
			for (int i=0; i<dataControlScript.CTEnemySchedule.Count;i++)
			if (RuntimeServices.EqualityOperator(dataControlScript.CTEnemySchedule[i].GetType(), typeof(Dictionary<string, object>)))
				{
					Dictionary<string, object> enemyScheduleObj
					 = (((Dictionary<string, object>)dataControlScript.CTEnemySchedule[i])as Dictionary<string, object>);
					if (!RuntimeServices.EqualityOperator(enemyScheduleObj["user_form_id"], null))
					{
						int e_i
						 = UnityBuiltins.parseInt(enemyScheduleObj["cup_number"].ToString()) ;
						
						if(scheduleControl.checkDuringCTIndex(e_i-1))
						{
							continue;
						}
						
						Transform instancedWindow
						 =(UnityEngine.Object.Instantiate(cup_enemyMatchCardPrefab2)as Transform);
						
						((UnityEngine.Object)instancedWindow.gameObject).name = RuntimeServices.op_Addition("enemyMatchCard", matchCount);
						((UnityEngine.Component)instancedWindow).transform.parent = panel.transform;
						
						float posY;
						
						if (matchCount<2)
						{
							posY = 0;
						}
						else
						{
							posY = -244;
						}
						((UnityEngine.Component)instancedWindow).transform.localPosition = new Vector3(304*(matchCount%2), posY, 0);
						((UnityEngine.Component)instancedWindow).transform.localScale = new Vector3(1, 1, 1);
						((widgetControlScript) this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(
							i.ToString(), instancedWindow.gameObject);
						
						((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text
						 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("118"),
						 enemyScheduleObj["cup_number"].ToString()), languageControlScript.getWord("119"));
						
						if (UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) >
						 UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[ffa200]WIN";
						}
						else if (UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) <
						 UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[1778bc]LOSE";
						}
						else
						{
							((UILabel) ((UnityEngine.Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text
							 = "[ffffff]DRAW";
						}
						
						matchCount++;
						
						if (matchCount>=4)
						{
							break;
						}
					}
			}

			// With fewer than three cards, including none, dragging stays off.
			if (matchCount>=3)
			{
				((UIDraggablePanel)((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
			}
			else
			{
				((UIDraggablePanel)((UnityEngine.Component)enemyInfoPanel.transform.Find("CTEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
			}
	
		}
	}
}
