/*
 * Builds and fills the cup-match screens: the group match table list, each game's HOME/AWAY and
 * score-or-schedule panel, the return to the cup top, and the tournament top and table views. Each
 * coroutine waits on a dataControlScript request and reads the static dataControlScript.result
 * afterwards, going on only when it is 1. It then fills the UI and runs the button's
 * transitionButtonScript transition. The CTDataReady and CPRankingCheck flags make the first call
 * fetch data and later calls reuse or refetch less. onTournamentTableButton in mode 1 looks up
 * CTTop and CTCenterCardPanel, which replaceCTTournamentButton and CTInit then read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class matchControlScript :MonoBehaviour {

	/// <summary>
	/// Waits for the transition setup, fetches the table for the cup of the first schedule entry,
	/// then rebuilds the grid with one card per table row; if the fetch does not return result 1,
	/// nothing further happens.
	/// </summary>
	public IEnumerator onMatchTableList(GameObject button){
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		Transform instancedGrid = null;
		// Only element 0 of CPSchedule is read, so CPSchedule must be non-empty and hold
		// dictionaries, or the index or cast throws.
		Dictionary<string ,object> dummyObj = (Dictionary<string ,object>)dataControlScript.CPSchedule[0];
		string cup_id = dummyObj["cup_id"].ToString();
		//クリック時に
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetCPScheduleTable(cup_id));
		if(dataControlScript.result ==1 ){
			// The window is activated before its contents are built; the transition itself runs
			// only at the end, once the cards exist.
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			Transform target = button.gameObject.GetComponent<transitionButtonScript>().openUI[0].transform;
			Vector3 draggablePos = target.transform.Find("draggable").localPosition;
			// Resetting the draggable's y and the clip range puts a list that was scrolled earlier
			// back at its top.
			draggablePos.y = 0.0f;
			target.transform.Find("draggable").localPosition = draggablePos;
			target.transform.Find("draggable").gameObject.GetComponent<UIPanel>().clipRange = new Vector4(0,-12,596,738); 
			if(target.transform.Find("draggable/grid")){
				// Destroy takes effect at the end of the frame, so the yield lets the old grid
				// vanish before the next Find; otherwise Find would still see it, no grid would be
				// made and instancedGrid would stay null.
				Destroy(target.transform.Find("draggable/grid").gameObject);
			 	yield return null;
			}            
			if(!target.transform.Find("draggable/grid"))
			{
				instancedGrid = Instantiate(CPMatchTableGrid) as Transform;
				instancedGrid.gameObject.name = "grid";
				instancedGrid.transform.parent = target.transform.Find("draggable").transform;
				instancedGrid.transform.localPosition = new Vector3(0,210,0);
				instancedGrid.transform.localScale = new Vector3(1,1,1);
			}
			// instancedGrid is only assigned when a new grid was instantiated above.
			Transform parent = instancedGrid.transform;
			Dictionary<string ,object> scheduleTime = new Dictionary<string ,object>();
			// Times are keyed by the text of cup_number so each game can look up its own slot; a
			// duplicate cup_number overwrites the earlier entry.
			foreach(Dictionary<string ,object> timeObj in dataControlScript.CPScheduleTime){
				NDebug.NDebugLog(timeObj["cup_number"].ToString());
				scheduleTime[timeObj["cup_number"].ToString()] = timeObj;
			}
			int index = 0;
			foreach(Dictionary<string ,object> scheduleObj in dataControlScript.CPScheduleTable){
				Transform replace = null;
				Transform instancedCard = Instantiate(CPMatchTablePrefab) as Transform;
				// Cards are named by their 0-based position in CPScheduleTable, so the third row
				// becomes "2".
				instancedCard.gameObject.name = index.ToString();
				instancedCard.transform.parent = parent.transform;
				// Every card starts at the grid origin; the UIGrid reposition after the loop lays
				// them out.
				instancedCard.transform.localPosition =  new Vector3(0,0,0);
				instancedCard.transform.localScale = new Vector3(1,1,1);
				replace = instancedCard.transform;
				instancedCard.transform.Find("animPanel/UserSidePanel/teamNameLabel").gameObject.GetComponent<UILabel>().text = scheduleObj["user_team_name"].ToString();
				instancedCard.transform.Find("animPanel/EnemySidePanel/teamNameLabel").gameObject.GetComponent<UILabel>().text = scheduleObj["enemy_team_name"].ToString();
				// "9999" is what spriteReplace gets when the leader id is null or empty; the null
				// check comes first so ToString is never called on null.
				string enemy_leader_id = "9999";
				if(scheduleObj["enemy_leader_player_id"] != null && !string.IsNullOrEmpty(scheduleObj["enemy_leader_player_id"].ToString())){
					enemy_leader_id = scheduleObj["enemy_leader_player_id"].ToString();
				}
				string user_leader = "9999";
				if(scheduleObj["user_leader_player_id"] != null && !string.IsNullOrEmpty(scheduleObj["user_leader_player_id"].ToString())){
					user_leader = scheduleObj["user_leader_player_id"].ToString();
				}
				((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(enemy_leader_id,replace.transform.Find("animPanel/EnemySidePanel/playerPanel").gameObject,1);
				((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(user_leader,replace.transform.Find("animPanel/UserSidePanel/playerPanel").gameObject,1);
				// Each row holds two games: first_game fills upperPanel and second_game fills
				// lowerPanel, both using the same time lookup.
				Dictionary<string ,object> gameData = (Dictionary<string ,object>)scheduleObj["first_game"];
				Transform center = replace.transform.Find("animPanel/CenterPanel/upperPanel").transform;
				scheduleTableReplace(gameData,center,scheduleTime);
				gameData = (Dictionary<string ,object>)scheduleObj["second_game"];
				center = replace.transform.Find("animPanel/CenterPanel/lowerPanel").transform;
				scheduleTableReplace(gameData,center,scheduleTime);
				index ++;
			}
			// The grid is repositioned once, after all cards are added, rather than per card.
			parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	
	/// <summary>
	/// Sets HOME/AWAY labels from home_flg, then shows either the final score or the scheduled date
	/// and time for one game.
	/// </summary>
	public void scheduleTableReplace(Dictionary<string ,object> gameData,Transform center,Dictionary<string ,object> scheduleTime){
		// Only the text "0" puts HOME on the user side; any other value swaps the labels, and the
		// bracketed codes set the NGUI label colour.
		if(gameData["home_flg"].ToString() == "0"){
			center.transform.Find("user").gameObject.GetComponent<UILabel>().text = "[ff8a00]HOME"; 
			center.transform.Find("enemy").gameObject.GetComponent<UILabel>().text = "[00baff]AWAY"; 
		
		}else{
			center.transform.Find("user").gameObject.GetComponent<UILabel>().text = "[00baff]AWAY"; 
			center.transform.Find("enemy").gameObject.GetComponent<UILabel>().text = "[ff8a00]HOME"; 
		
		}
		// A non-null user_goal_count marks a played game; enemy_goal_count is then read as well.
		if(gameData["user_goal_count"] != null){
			center.transform.Find("scheduleDayPanel").gameObject.SetActive(false);
			center.transform.Find("scheduleTimePanel").gameObject.SetActive(false);
			center.transform.Find("scorePanel").gameObject.SetActive(true);
			
			//試合後は表示を切り替え
			center.transform.Find("scorePanel/userScoreLabel").gameObject.GetComponent<UILabel>().text = gameData["user_goal_count"].ToString();
			center.transform.Find("scorePanel/enemyScoreLabel").gameObject.GetComponent<UILabel>().text = gameData["enemy_goal_count"].ToString();
		}else{
			center.transform.Find("scheduleDayPanel").gameObject.SetActive(true);
			center.transform.Find("scheduleTimePanel").gameObject.SetActive(true);
			center.transform.Find("scorePanel").gameObject.SetActive(false);
			// The key is the parsed number's decimal text, e.g. 3 becomes "3"; a cup_number with
			// no entry in scheduleTime throws KeyNotFoundException.
			int cup_num = int.Parse(gameData["cup_number"].ToString());
			Dictionary<string ,object> nowScheduleTimePanelObj = (Dictionary<string ,object>)scheduleTime[cup_num.ToString()];
			
			
			System.DateTime dt = ((scheduleControlScript)gameObject.GetComponent(typeof(scheduleControlScript))).strToDate(nowScheduleTimePanelObj["execution_date"].ToString());
			
			string month_space;
			// Single-digit values get two leading spaces, so month 3 becomes "  3" while 12 stays
			// "12"; day and hour follow the same rule.
			if(int.Parse(dt.Month.ToString()) <10){
				month_space = "  " + dt.Month.ToString();
			}else{
				month_space = dt.Month.ToString();
			}
			string day_space;
			if(int.Parse(dt.Day.ToString()) < 10){ 
				day_space = "  " + dt.Day.ToString();
			}else{
				day_space = dt.Day.ToString();
			}
			string hour_space;
			if(int.Parse(dt.Hour.ToString()) < 10){ 
				hour_space = "  " + dt.Hour.ToString();
			}else{
				hour_space = dt.Hour.ToString();
			}
			// Month and day are each followed by a localized word from languageControlScript.
			center.transform.Find("scheduleDayPanel").gameObject.GetComponent<UILabel>().text  = month_space +  languageControlScript.getWord("230") + day_space + languageControlScript.getWord("229");
			// Minutes are zero-padded, so 9:05 shows as "  9 : 05  ~".
			center.transform.Find("scheduleTimePanel").gameObject.GetComponent<UILabel>().text  = hour_space +  " : " + int.Parse(dt.Minute.ToString()).ToString("00") + "  ~";
	
		}
	}	

	/// <summary>
	/// Starts CPTOPPanelActive without waiting, gives it one second, then removes the match table
	/// grid if one is still there.
	/// </summary>
	public IEnumerator onBackToCPTop(GameObject button){
		StartCoroutine(CPTOPPanelActive(button));
		yield return new WaitForSeconds(1); 
		if(userMatch.transform.Find("cupMatchPanel/CPMatchTablePanel/grid")) Destroy(userMatch.transform.Find("cupMatchPanel/CPMatchTablePanel/grid").gameObject);
	}
	

	/// <summary>
	/// The first successful call fetches the final schedule and the tournament, sets CTDataReady
	/// and builds the page through CTInit; a failure at either request hides the loading panel and
	/// leaves CTDataReady false, so the next call retries both requests.
	/// </summary>
	public IEnumerator CTTOPPanelActive(GameObject button){
		if(!CTDataReady){
			yield return StartCoroutine(dataControl.sendCupMatchFinalScheduleRequest(dataControlScript.currentCup_id,true));
			if(dataControlScript.result ==1 ){
				yield return StartCoroutine(dataControl.sendCTTournament(dataControlScript.currentCup_id));
				if(dataControlScript.result ==1  ){
					CTDataReady = true;
					// activeWindow is not awaited and runs alongside CTInit, which performs the
					// transition.
					StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
					yield return StartCoroutine(CTInit(button));
					CTPageReplace();
				}else NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
			}else NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
		}else 
		{
			// Once the data is ready, later calls refetch only the tournament before
			// transitioning.
			yield return StartCoroutine(dataControl.sendCTTournament(dataControlScript.currentCup_id));
			if(dataControlScript.result ==1  ){
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				CTPageReplace();
				
				pagerLightScript pagerLight = (pagerLightScript)userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/pagerPanel").gameObject.GetComponent(typeof(pagerLightScript));
				// On these later visits the pager index is set back to 0.
				pagerLight.currentListIndex = 0;
			}		
		}
	}
	
	public IEnumerator CTInit(GameObject button){
		pagerLightScript pagerLight = (pagerLightScript)userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/pagerPanel").gameObject.GetComponent(typeof(pagerLightScript));

		// Shifts the card panel left by listSize per page and the clip range right by the same
		// amount, so the visible window stays over the current page; e.g. listSize 600 and index 2
		// give x -1200 and clip x 1200.
		float x = listSize * -1 * CTCurrentListIndex;
		
		Vector3 vec = CTCenterCardPanel.transform.localPosition;
		vec.x = x;
		CTCenterCardPanel.transform.localPosition = vec;
		
		float clip_x = listSize  * CTCurrentListIndex;
		Vector4 Vec = CTCenterCardPanel.gameObject.GetComponent<UIPanel>().clipRange;
		Vec.x = clip_x;
		CTCenterCardPanel.gameObject.GetComponent<UIPanel>().clipRange = Vec;;

		// The pager gets the same index, position and page size so its lights match the panel.
		pagerLight.currentListIndex = CTCurrentListIndex;
		pagerLight.centerPos = CTCenterCardPanel.transform.localPosition.x;
		pagerLight.listSize = listSize;
		pagerLight.pegerLightReplace();
		// Waits one frame before makeCTWindow builds the window and the transition runs.
		yield return null;
		yield return StartCoroutine(windowGenerator.makeCTWindow());
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}
	
	/// <summary>
	/// Refreshes the cup labels, re-enables centering on the card grid, then updates the tournament
	/// button.
	/// </summary>
	public void CTPageReplace(){
		CupInfoLabelInit();
		CTCenterCardPanel.transform.Find("grid").gameObject.GetComponent<UICenterOnChild>().enabled = true;	
	    replaceCTTournamentButton();

	}
	
	/// <summary>
	/// A pending ceremony shows the light panel and one localized caption; otherwise the ranking
	/// button and another caption are shown.
	/// </summary>
	public void replaceCTTournamentButton(){
		if(checkCTCeremony()){
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/buttonLightPanel").gameObject.SetActive(true);
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/CT_ranking_button").gameObject.SetActive(false);
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("856");
		}else{
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/buttonLightPanel").gameObject.SetActive(false);
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/CT_ranking_button").gameObject.SetActive(true);
		CTTop.transform.Find("CTBottomPanel/CTTournamentButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("246");
		}
		
	}
	
	/// <summary>
	/// Returns true only when CTFlag or noTournament is set, alreadyCTScheduleIndex is at least 6,
	/// the per-cup highlight key exists, the per-cup ceremony key does not, and the ceremony prefab
	/// is present.
	/// </summary>
	public bool checkCTCeremony(){
		if(CTFlag || noTournament){
			int currentTime = gameControl.getCurrentSecond();
			// PlayerPrefs keys are the cup id followed by a suffix, so cup "12" checks
			// "12CTHighlightAllChecked" and "12CTCeremony".
			if(scheduleControl.alreadyCTScheduleIndex()>=6 &&  PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTHighlightAllChecked") && !PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTCeremony")){
				Debug.Log(languageControlScript.getWord("917"));
				if(userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab") ){ 
					return true;
				}
				// With the conditions met but no prefab present, false is returned without the log
				// on the final path.
				return false;
			}
		}
		Debug.Log(languageControlScript.getWord("918"));
		return false;
	}

	/// <summary>
	/// Mode 0 loads only the tournament panel and shows it; mode 1 loads six cup panels, caches
	/// CTTop and CTCenterCardPanel, and picks a view from the user's group ranking.
	/// </summary>
	public IEnumerator onTournamentTableButton(GameObject button){
		if(cupMatchMode == 0){
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTTournamentPanel","CTTournamentPanel",cupMatchPanel,new Vector3(0,0,-9),new Vector3(1,1,1),"USERMATCH"));
			// SetTransitionAll is started here without waiting for it to finish.
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			button.gameObject.GetComponent<transitionButtonScript>().openUI[0]= userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
			button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
			button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;
		    yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			// The table and block buttons are set up only after the transition completes.
			cupTournamentTableInit(0);
	        CTBlockSelectButtonReplace();
		}else if(cupMatchMode == 1){
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTTopPanel","CTTopPanel",cupMatchPanel,new Vector3(0,0,-9),new Vector3(1,1,1),"USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTCeremonyPanel","CTCeremonyPanel",cupMatchPanel,new Vector3(0,0,-1),new Vector3(1,1,1),"USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTEnemyTeamInfoPanel","CTEnemyTeamInfoPanel",cupMatchPanel,new Vector3(0,0,-1),new Vector3(1,1,1),"USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTFinalResultPanel","CTFinalResultPanel",cupMatchPanel,new Vector3(0,0,-1),new Vector3(1,1,1),"USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTResultPanel","CTResultPanel",cupMatchPanel,new Vector3(0,0,9),new Vector3(1,1,1),"USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CTTournamentPanel","CTTournamentPanel",cupMatchPanel,new Vector3(0,0,-9),new Vector3(1,1,1),"USERMATCH"));
			// These lookups must come after the loads, since the panels exist only once
			// LoadAndCreateObject has created them.
			CTTop = userMatch.transform.Find("cupMatchPanel/CTTopPanel");
			CTCenterCardPanel = userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel");
			((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).setCTCenterCardPanel(userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel"));
			// The ranking is fetched once; CPRankingCheck is set only on success, so a failed
			// fetch is retried next time and later passes reuse CPRanking.
			if(!CPRankingCheck){
				yield return StartCoroutine(dataControl.sendGetCPRanking(dataControlScript.currentCup_id));
				if(dataControlScript.result == 1){
					CPRankingCheck = true;
					string groupName = dataControlScript.CPMyGroup;
					// The as-cast gives null when the group is missing or not a list, and the
					// foreach then throws.
					List<object> cp_rankList=dataControlScript.CPRanking[groupName] as List<object>;
					foreach(Dictionary<string ,object> rankObj in cp_rankList){
						if(dataControlScript.userID == rankObj["user_id"].ToString()){
							// Ranking 1 or 2 opens CTTopPanel and keeps the status window and
							// bottom menu; ranking 3 or lower opens the tournament panel with both
							// closed.
							if(int.Parse(rankObj["group_ranking"].ToString()) <= 2){
								// Only this first pass also initialises the second table, clears
								// noTournament and refreshes the block buttons; the cached pass
								// below only transitions and sets labels.
								cupTournamentTableInit2(0);
								button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/CTTopPanel").gameObject;
								button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = false;
								button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = false;
								yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
								CupInfoLabelInit();
								noTournament = false;
								CTBlockSelectButtonReplace();
							}else{
								button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
								button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
								button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;
								// onTournamentTable2Button is started without waiting, so this
								// coroutine finishes while it runs.
								StartCoroutine(onTournamentTable2Button(button));
							}
						
						}
					}
				}
			}else{
				// The cached path repeats the rank check against the ranking stored by an earlier
				// successful fetch.
				string groupName = dataControlScript.CPMyGroup;
				List<object> cp_rankList=dataControlScript.CPRanking[groupName] as List<object>;
				foreach(Dictionary<string ,object> rankObj in cp_rankList){
					if(dataControlScript.userID == rankObj["user_id"].ToString()){
						Debug.Log(rankObj["user_id"] + "tttttttttttt" + rankObj["group_ranking"].ToString());
						//もしC型優勝トーナメント進出チームであれば、A、B型表示
						if(int.Parse(rankObj["group_ranking"].ToString()) <= 2){
							button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/CTTopPanel").gameObject;
							button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = false;
							button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = false;
							yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
							CupInfoLabelInit();
						}//残りはD,E,F型ツアー表示
						else{
							button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
							button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
							button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;
							StartCoroutine(onTournamentTable2Button(button));
						}
						
					}
				}
			}
			
		}
	}


}
