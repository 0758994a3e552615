/*
 * Coroutine handlers for buttons on a cup-match screen: opening a ranking window, building a
 * schedule table, switching to a tournament tab and moving the tournament card pager. Most
 * handlers ask dataControlScript for data, check its static result for 1, and then run the pushed
 * button's transitionButtonScript to show the window in its openUI[0]. The UI is filled from
 * static data on dataControlScript. The flags CPRankingCheck and CTDataReady record a first
 * successful load, and later pushes then take a shorter path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Loads the CPRankingPanel prefab under cupMatchPanel and waits for it, then starts the
	/// button's transitions without waiting. The ranking is requested only while CPRankingCheck is
	/// false. A failed request opens nothing and leaves the flag false, so the next push asks
	/// again. After one success, every push reuses the stored ranking through the else branch.
	/// </summary>
	public IEnumerator cpRankingShowUpButtonPush(GameObject button)
	{	
		yield return StartCoroutine( ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject( "CPRankingPanel", "CPRankingPanel",  this.cupMatchPanel ,new Vector3( 0,0,-9 ),new Vector3( 1,1,1),"USERMATCH") );
		StartCoroutine ( ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll() );
		GameObject gameObjectCopy;
		string GroupCopy;
		if ( !CPRankingCheck )
		{
			yield return StartCoroutine( this.dataControl.sendGetCPRanking( dataControlScript.currentCup_id ) );
			if ( dataControlScript.result == 1 )
			{
				CPRankingCheck = true;
				// The target window and the player's group are read before waiting on
				// doTransition, and those copies are what fill the window afterwards.
				gameObjectCopy = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
				GroupCopy = dataControlScript.CPMyGroup;
				yield return StartCoroutine( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
				// The center card panel is filled with the player's own group first, and then the
				// group select buttons are set to match that group.
				setCPRankingSelectGroup( GroupCopy,gameObjectCopy.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform );
            	CPRankingSelectGroupButtonReplace( GroupCopy, gameObjectCopy.transform.Find("CPRankingSelectPanel").transform );
			}
		}
		else
		{
				gameObjectCopy = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
				GroupCopy = dataControlScript.CPMyGroup;
				yield return StartCoroutine( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
				setCPRankingSelectGroup( GroupCopy,gameObjectCopy.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform );
            	CPRankingSelectGroupButtonReplace( GroupCopy, gameObjectCopy.transform.Find("CPRankingSelectPanel").transform );
		}
	}
	 
	
	/// <summary>
	/// Builds the cup schedule table. The cup id comes from the first entry of CPSchedule, so that
	/// list must hold at least one entry. Nothing is built or shown unless the table request
	/// returns result 1.
	/// </summary>
	public IEnumerator scheduleTableOpenButtonPush(GameObject button)
	{
		yield return StartCoroutine( ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		Dictionary<string,object> enemyTeamData = dataControlScript.CPSchedule[0] as Dictionary<string,object>;
		string cupId = enemyTeamData ["cup_id"].ToString ();
		yield return StartCoroutine( ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetCPScheduleTable( cupId ) );
		if ( dataControlScript.result == 1 )
		{
			yield return StartCoroutine ( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow() );
			var window = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].transform;
			
			// Moves the scroll area back to y = 0 and resets its clip range, so a reopened table
			// starts at the top.
			var draggablePosition = window.transform.Find("draggable").localPosition;
			draggablePosition.y = 0;
			window.transform.Find("draggable").localPosition = draggablePosition;
			window.transform.Find("draggable").GetComponent<UIPanel>().clipRange = new Vector4 ( 0,-12,596,738);
			
			// Destroy takes effect only at the end of the frame, so one frame is yielded here.
			// Without it, the Find below would still see the old grid. No new grid would then be
			// made, and scheduleREstTable would stay null at the line that reads its transform.
			if (window.transform.Find("draggable/grid"))
			{
				Destroy(window.transform.Find("draggable/grid").gameObject);
				yield return null;
			}
			
			Transform scheduleREstTable = null;
			if ( !window.transform.Find("draggable/grid") )
			{
				scheduleREstTable = Instantiate(CPMatchTableGrid) as Transform;
				scheduleREstTable.gameObject.name = "grid";
				scheduleREstTable.transform.parent = window.transform.Find("draggable").transform;
				scheduleREstTable.transform.localPosition = new Vector3 (0,210,0);
				scheduleREstTable.transform.localScale = new Vector3 (1,1,1);
			}
			var scheduleTableGrid = scheduleREstTable.transform;
			var cupBaseData = new Dictionary<string,object>();
			// Indexes the schedule times by their cup_number string. scheduleTableReplace can then
			// look up the time for each game.
			foreach ( Dictionary<string,object> timeData in dataControlScript.CPScheduleTime )
			{
				NDebug.NDebugLog( (string)timeData["cup_number"] );
				cupBaseData[timeData["cup_number"].ToString()] = timeData;
			}
			
			var index = 0;
			foreach ( Dictionary<string,object> dataSet in dataControlScript.CPScheduleTable)
			{
				// Adds one row per schedule entry, named by its position ("0", "1", ...). UIGrid
				// sorts by name when laying rows out.
				Transform scheduleTablePrefab = Instantiate(CPMatchTablePrefab) as Transform;
				scheduleTablePrefab.gameObject.name = index.ToString();
				scheduleTablePrefab.transform.parent = scheduleTableGrid.transform;
				scheduleTablePrefab.transform.localPosition = new Vector3 (0,0,0);
				scheduleTablePrefab.transform.localScale = new Vector3 (1,1,1);
				var matchTablePrefab = scheduleTablePrefab.transform;
				scheduleTablePrefab.transform.Find("animPanel/UserSidePanel/teamNameLabel").GetComponent<UILabel>().text = dataSet["user_team_name"].ToString();
				scheduleTablePrefab.transform.Find("animPanel/EnemySidePanel/teamNameLabel").GetComponent<UILabel>().text = dataSet["enemy_team_name"].ToString();
				
				// If the leader id is null or empty, spriteReplace is given "9999" instead.
				var enemyLeaderPlayerId = "9999";
				if ( dataSet["enemy_leader_player_id"] != null && !string.IsNullOrEmpty(dataSet["enemy_leader_player_id"].ToString()) )
				{
					enemyLeaderPlayerId = dataSet["enemy_leader_player_id"].ToString();
				}
				
				var userLeaderPlayerId = "9999";
				if ( dataSet["user_leader_player_id"] != null && !string.IsNullOrEmpty(dataSet["user_leader_player_id"].ToString()) )
				{
					userLeaderPlayerId = dataSet["user_leader_player_id"].ToString();
				}
				
				((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace( enemyLeaderPlayerId, matchTablePrefab.transform.Find("animPanel/EnemySidePanel/playerPanel").gameObject, 1);
				((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace( userLeaderPlayerId, matchTablePrefab.transform.Find("animPanel/UserSidePanel/playerPanel").gameObject, 1);
				
				
				// first_game fills the upper center panel and second_game fills the lower one.
				// Both share the same time lookup.
				Dictionary<string,object> cData = dataSet["first_game"] as Dictionary<string,object>;
				var pTable = matchTablePrefab.transform.Find("animPanel/CenterPanel/upperPanel").transform;
				scheduleTableReplace(cData, pTable, cupBaseData);
				
				cData = dataSet["second_game"] as Dictionary<string,object>;
				pTable = matchTablePrefab.transform.Find("animPanel/CenterPanel/lowerPanel").transform;
				scheduleTableReplace(cData, pTable, cupBaseData);
				
				index++;
			}
			
			// Asks UIGrid to lay out the new rows on its next update, before the window transition
			// runs.
			scheduleTableGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;
			
			yield return StartCoroutine ( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
		}
	}
	
	/// <summary>
	/// Starts CPTOPPanelActive without waiting, pauses one second, and then removes any existing
	/// match table grid.
	/// </summary>
	public IEnumerator scheduleTableRefreshButtonPush(GameObject button)
	{	
		StartCoroutine ( CPTOPPanelActive( button ) );
		yield return new WaitForSeconds(1);
		if ( userMatch.transform.Find("cupMatchPanel/CPMatchTablePanel/grid") ) Destroy( userMatch.transform.Find("cupMatchPanel/CPMatchTablePanel/grid").gameObject );
	}
	
	/// <summary>
	/// On the first push, CTDataReady is false: the handler requests the final schedule and then
	/// the tournament, runs CTInit, and sets the flag. If either request fails, it hides the
	/// loading panel. On later pushes it fetches only the tournament, transitions, refreshes the
	/// pages and puts the pager back on page 0.
	/// </summary>
	public IEnumerator machControlTabButtonPush(GameObject button)
	{	 
		if (CTDataReady)
		{
			yield return StartCoroutine( this.dataControl.sendCTTournament( dataControlScript.currentCup_id ) ); 
			if ( dataControlScript.result == 1 )
			{
				yield return StartCoroutine( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
				CTPageReplace();
				pagerLightScript pagerLight = ((pagerLightScript)(userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/pagerPanel")).gameObject.GetComponent(typeof(pagerLightScript)));
				pagerLight.currentListIndex = 0;
			} 
		}
		else
		{
			yield return StartCoroutine( this.dataControl.sendCupMatchFinalScheduleRequest( dataControlScript.currentCup_id, true ));
			if ( dataControlScript.result == 1 )
			{
				yield return StartCoroutine( this.dataControl.sendCTTournament( dataControlScript.currentCup_id ) );  
				if ( dataControlScript.result == 1 )
				{
					CTDataReady = true;
					// The window is activated without waiting, while CTInit is awaited so that
					// CTPageReplace runs after setup.
					StartCoroutine( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow() );
					yield return StartCoroutine ( CTInit ( button ) );
					CTPageReplace();
				}
				else
				{
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				}
			} 				
			else
			{
				NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}
	
	public IEnumerator upPageButtonPushY(GameObject button)
	{	
		pagerLightScript pagerLight = ((pagerLightScript)(userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/pagerPanel")).gameObject.GetComponent(typeof(pagerLightScript)));
		// The card panel moves left by one listSize per page, and the clip range moves right by
		// the same amount. The visible area therefore stays in place over the chosen page. For
		// example, with listSize 600 and index 2, x = -1200 and clip x = 1200.
		float centerX =  listSize *-1*( CTCurrentListIndex );
		var centerPosition = CTCenterCardPanel.transform.localPosition;
		centerPosition.x = centerX;
		CTCenterCardPanel.transform.localPosition = centerPosition;
		float clipposX = listSize  * CTCurrentListIndex;
		var centerClipRange = CTCenterCardPanel.gameObject.GetComponent<UIPanel>().clipRange;
		centerClipRange.x = clipposX;
		CTCenterCardPanel.gameObject.GetComponent<UIPanel>().clipRange = centerClipRange;
		// The pager is given the same index, position and page width, so its lights match the card
		// panel.
		pagerLight.currentListIndex = CTCurrentListIndex;
		pagerLight.centerPos = CTCenterCardPanel.transform.localPosition.x;
		pagerLight.listSize = listSize;
		pagerLight.pegerLightReplace();
		// Waits one frame after the move, then builds the tournament window and finishes the
		// button transition.
		yield return null;
		yield return StartCoroutine ( windowGenerator.makeCTWindow() );
		yield return StartCoroutine ( ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
	}

}
