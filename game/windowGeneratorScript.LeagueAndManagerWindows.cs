/*
 * Builds and fills NGUI widgets for a player list card, the league schedule window and its match
 * card, a transfer window, two manager lists and rows of formation info. Values come from the
 * DataControlBase and dataControlScript dictionaries, and from label texts and textures already
 * shown on UI objects that UIControlScript holds; these are copied into the new widgets. Most
 * builders are coroutines that yield a frame between steps. makeLeagueWindow starts
 * makeLeagueCard, makeWTWindow starts makeWTCard, and both formation list builders wait on
 * makeManagerInfoListOne for each row. In makeLeagueWindow, makeManagerList and makeManagerList2,
 * rows are named by zero-padded numbers or sort keys, and a child that already has the name is
 * reactivated and refilled instead of being instantiated again.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

public partial class windowGeneratorScript : MonoBehaviour {
	/// <summary>
	/// Sets up one player card: where its click goes, which deck markers show, the leader and lock
	/// overlays, its id text and its sprite. The card must already contain the upperPanel children
	/// looked up below, because each Find result is dereferenced without a check.
	/// </summary>
	public virtual void makePlayerNewListWindowOne(Transform instancedWindow, Dictionary<string, System.Object> playerObj){
		((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).target = gameObject;
		// The button sends its message to a method on this game object. Status 0 routes the click
		// to onPlayerListCard, and any other status routes it to onAwakePlayerListCard.
		if(playerListWindowStatus == 0){
			((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onPlayerListCard";
		}else{
			((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onAwakePlayerListCard";
		}		
		Dictionary<string, System.Object> playerDatas = (Dictionary<string, System.Object>)playerObj["m_player"];
		
		// Becomes true when the player is in at least one deck or is the team leader, and later
		// decides whether the lock overlay shows in status 2.
		bool showFlag = false;
		int deckNum = 0;
		
		// All six deck markers (indices 0 to 5) are hidden first, so a card that is reused does
		// not keep markers left over from the player it showed before.
		for(int i =0; i < 6; i++){
			Transform infoPanel = instancedWindow.transform.Find("upperPanel/" + "playerListDeckInfoPrefab" + i.ToString()).transform;		
			infoPanel.gameObject.SetActive(false);
		}

		bool showRelationDeck = false;
		
		foreach (Dictionary<string, System.Object> deckData in DataControlBase.deck.Values){
			
			// This is a whole-id match on the id list, so an id contained inside a longer id does
			// not count as a match.
			if(containsWholeId(deckData["set_player_ids"].ToString(), playerObj["player_unique_id"].ToString())){
				// deck_id is 1-based while the marker names are 0-based: a deck_id of "3" becomes
				// 2 and selects playerListDeckInfoPrefab2.
				int deckNo = UnityBuiltins.parseInt(deckData["deck_id"].ToString());
				deckNo--;
				
				// The marker index comes from the deck's own id, not from the order of the loop,
				// so decks can be enumerated in any order.
				Transform infoPanel = instancedWindow.transform.Find("upperPanel/" + "playerListDeckInfoPrefab" +deckNo).transform;
						
				infoPanel.gameObject.SetActive(true);
				showFlag = true;
				deckNum = deckNum + 1;
				showRelationDeck = true;
			}else{
				// The same 1-based to 0-based mapping as the matching branch, used here to hide
				// the marker of a deck that does not contain this player.
				int deckNo = UnityBuiltins.parseInt(deckData["deck_id"].ToString());
				deckNo--;
				
				Transform infoPanel = instancedWindow.transform.Find("upperPanel/" + "playerListDeckInfoPrefab" +deckNo).transform;
						
				infoPanel.gameObject.SetActive(false);
			}
		}

		// The back panel is shown only when at least one deck contains the player; a player in no
		// deck leaves it hidden, even if the player is the leader.
		if(showRelationDeck){

			instancedWindow.transform.Find("upperPanel/back").gameObject.SetActive(true);
		}else{

			instancedWindow.transform.Find("upperPanel/back").gameObject.SetActive(false);
		}
		
		
		Transform leaderPanel = instancedWindow.transform.Find("upperPanel/LEADER").transform;
		
		// System.Object.Equals compares the two boxed values through the first value's Equals, so
		// the ids must have the same type as well as the same value to count as a match.
		if(System.Object.Equals(playerObj["player_unique_id"], ((Dictionary<string, System.Object>)DataControlBase.user)["leader_player_unique_id"])){
			leaderPanel.gameObject.SetActive(true);
			showFlag = true;
		}else{
			leaderPanel.gameObject.SetActive(false);
		}
		
		Transform lockPanel = instancedWindow.transform.Find("upperPanel/playerListLockPrefab").transform;
		
		// The lock appears only in status 2, and only for a player who is in a deck or is the
		// leader. Position and scale are reset so the overlay sits exactly over the card whatever
		// prefab values it had.
		if(playerListWindowStatus == 2 && showFlag){
			lockPanel.gameObject.SetActive(true);
			lockPanel.transform.localPosition = new Vector3(0,0,0);
			lockPanel.transform.localScale = new Vector3(1,1,1);
		}else{
			lockPanel.gameObject.SetActive(false);
		}
		
		// Both casts need the dictionary values to be strings; a value of any other type throws
		// InvalidCastException here.
		widgetControl.setTextInChildren((string)playerObj["player_unique_id"],instancedWindow.gameObject);
		widgetControl.spriteReplace((string)playerObj["player_id"],instancedWindow.gameObject,1);
		
	}
		

	/// <summary>
	/// Fills the schedule list panel: it hooks a layout callback on the grid, gets or creates the
	/// grid, hides earlier rows, builds or refreshes row "0000" unless remake is set, and then
	/// copies the current manager's formation, tactics, FC and player icons into the league label.
	/// </summary>
	public virtual IEnumerator makeLeagueWindow(int currentListIndex, int scheduleNum, bool remake){
		Transform scheduleListPanel = GetComponent<UIControlScript>().mainPanel.Find("scheduleListPanel");
		
		Transform leagueText = scheduleListPanel.Find("title/toptext");
		
		GameObject leagueListLabel = leagueText.Find("scroll/text").gameObject;	
		
		Transform prefab = GetComponent<loadControlScript>().LoadTPrefab("leagueMatchPrefab");
		
	
		// Waits one frame after loading the prefab, before the grid callback is registered and the
		// grid is built.
		yield return null;
		Transform newGrid;
		
		// EventDelegate.Add attaches this closure to the grid's onReposition list. It runs on
		// every later reposition, and nothing in this method removes it.
		EventDelegate.Add(GetComponent<UIControlScript>().playerListGrid.GetComponent<UIGrid>().onReposition, delegate{
			Debug.Log("reposition!!!!");
			Transform scrollView = GetComponent<UIControlScript>().playerListGrid.parent.Find("scheduleListWindow");
			
			scrollView.GetComponent<UIScrollView>().restrictWithinPanel = true;
			
			leagueText.GetComponent<UIPanel>().SetAnchor(leagueText.gameObject);
			
			// The scroll view's left anchor is retargeted only if it already has a target; when it
			// has none, the anchors are left alone.
			if(!scrollView.GetComponent<UIPanel>().leftAnchor.target){

			}else{
				scrollView.GetComponent<UIPanel>().leftAnchor.target = leagueText.parent.parent.Find("match");
				scrollView.GetComponent<UIPanel>().leftAnchor.absolute = 0;
				// Relative 1 on the left anchor pins the left edge of the scroll view to the right
				// edge of "match". Relative 0 with absolute 0 on the right anchor pins its right
				// edge to the left edge of "stageList", so the scroll view fills the gap between
				// them.
				scrollView.GetComponent<UIPanel>().leftAnchor.relative = 1f;

				scrollView.GetComponent<UIPanel>().rightAnchor.target = leagueText.parent.parent.Find("stageList");

				scrollView.GetComponent<UIPanel>().rightAnchor.absolute = 0;
				scrollView.GetComponent<UIPanel>().rightAnchor.relative = 0;
			}
			
			
			// Passes the scroll view to DelayNotifyDestroy as its own coroutine, so this callback
			// returns at once.
			StartCoroutine(DelayNotifyDestroy(scrollView));
			
			
		});
		// checkAndMakeGrid supplies the grid under scheduleListPanel that holds the rows. The
		// callback above is registered before this call, so any reposition triggered while
		// building is already caught.
		newGrid = checkAndMakeGrid(GetComponent<UIControlScript>().playerListGrid, scheduleListPanel, 0);
		yield return null;
		
		if(newGrid.transform.childCount != 0){
			
				// Hides the children at indices 0 through currentListIndex inclusive. For example,
				// 2 hides three children. The grid must have more than currentListIndex children
				// or GetChild throws, and a negative index hides nothing.
				for(int q = 0; q <= currentListIndex; q++){
					newGrid.transform.GetChild(q).gameObject.SetActive(false);
				}

			yield return null;
			
		}
		
		yield return null;
		
		// With remake set, row creation and the change-button check are skipped, and only the
		// manager details below are copied again.
		if(!remake){
			// The bool cast uses Unity's object truth test, which is false for a missing or
			// destroyed child, so an existing row "0000" is reused.
			if((bool)newGrid.transform.Find("0000")){
				Transform instancedWindow = newGrid.transform.Find("0000").Find("match").transform;
				
				// makeLeagueCard is started and not awaited, so it fills the card over the next
				// frames while this coroutine goes on.
				StartCoroutine(makeLeagueCard(0, instancedWindow, scheduleNum));
				
				instancedWindow.gameObject.SetActive(true);		
				
				yield return null;
				
					
				// Links the card's drag handler to the 2D UI camera, so that dragging the card
				// scrolls that camera.
				UIDragCamera leavesScrerminDragCam = (UIDragCamera)instancedWindow.gameObject.GetComponent(typeof(UIDragCamera));
				
				leavesScrerminDragCam.draggableCamera = (UIDraggableCamera)transform.Find("UI Root (2D)/Camera").GetComponent(typeof(UIDraggableCamera));
				
				yield return null;
				
				
				
			}else{
				Transform instancedWindow;
			
				// The new row is named "0000" so that the next call finds it in the branch above
				// and does not add a second row.
				instancedWindow = (Transform)Instantiate (prefab);
				instancedWindow.name = "0000";
				instancedWindow.transform.parent = newGrid;
				instancedWindow.transform.localPosition = new Vector3(0,0,0);
				instancedWindow.transform.localScale = new Vector3(1,1,1);
				
				
				StartCoroutine(makeLeagueCard(0, instancedWindow.transform.Find("match").transform, scheduleNum));
				
				yield return null;
				// The table is repositioned a frame after instantiation so that the new row is
				// laid out with the others.
				newGrid.gameObject.GetComponent<UITable>().Reposition();
			}
			
			leagueListLabel.SetActive(true);
			Transform changeButton = leagueListLabel.transform.Find("change");
			
			// When no manager changes are left, the change button's collider is disabled so it
			// ignores taps. A positive count leaves the collider as it was, because nothing here
			// enables it.
			if(UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) <= 0){
				changeButton.GetComponent<Collider>().enabled = false;
			}
			
			yield return null;
			
		}else{
			
			
		}
		
		int itemNum = 0;
		
		// Read from the UIControlScript on scheduleListPanel, which is a different component from
		// the UIControlScript on this object used above.
		GameObject managerObj = (GameObject)scheduleListPanel.GetComponent<UIControlScript>().currentLeagueInfoSetObj;
		
		// Without a manager object the coroutine ends here and the league label keeps its previous
		// contents.
		if(!managerObj){			
		}else{			
			
			// Each copy checks that the target exists on the league label, so a label layout that
			// lacks a part simply skips that field.
			if(leagueListLabel.transform.Find("formation/formationImage/verygood")){
				leagueListLabel.transform.Find("formation/formationImage/verygood").GetComponent<UISprite>().spriteName = managerObj.GetComponent<UIControlScript>().formationMarkObj.GetComponent<UISprite>().spriteName;
			}
			
			if(managerObj.transform.Find("tactics/tacticName").gameObject.GetComponent<UILabel>()){
				if(leagueListLabel.transform.Find("formation/tactics_name"))
					leagueListLabel.transform.Find("formation/tactics_name").GetComponent<UILabel>().text = managerObj.transform.Find("tactics/tacticName").gameObject.GetComponent<UILabel>().text;
			}
			
			if(managerObj.transform.Find("formationName").GetComponent<UILabel>()){
				if(leagueListLabel.transform.Find("formation/stadium_name"))
					leagueListLabel.transform.Find("formation/stadium_name").GetComponent<UILabel>().text = managerObj.transform.Find("formationName").gameObject.GetComponent<UILabel>().text;
			}
			
			yield return null;
			
			if(managerObj.transform.Find("informationList2/officialFC").gameObject.GetComponent<UILabel>()){
				if(leagueListLabel.transform.Find("FC/NumPanel/NUM"))
					leagueListLabel.transform.Find("FC/NumPanel/NUM").GetComponent<UILabel>().text = managerObj.transform.Find("informationList2/officialFC").gameObject.GetComponent<UILabel>().text;
			}
			
			// Copies six slots (0 to 5) and yields once per slot, so this stage takes six frames.
			int i = 0;
			
			while(i < 6){
				// Where the manager has a player case for the slot, its texture is copied;
				// otherwise the matching icon prefab on the label is hidden.
				if(managerObj.transform.Find("playerCases").Find("playerCase" + i.ToString())){
					if(leagueListLabel.transform.Find("condition/playerIconPanel/playerIconPrefab" + i.ToString() + "/playerIcon")){
						leagueListLabel.transform.Find("condition/playerIconPanel/playerIconPrefab" + i.ToString() + "/playerIcon").GetComponent<UITexture>().mainTexture = managerObj.transform.Find("playerCases").Find("playerCase" + i.ToString()).gameObject.GetComponent<UITexture>().mainTexture;
					}
					
				}else{
					if(leagueListLabel.transform.Find("condition/playerIconPanel/playerIconPrefab" + i.ToString() + "/playerIcon")){
						leagueListLabel.transform.Find("condition/playerIconPanel/playerIconPrefab" + i.ToString()).gameObject.SetActive(false);
					}
				}
				
				if(managerObj.transform.Find("starCases").Find("starCase" + i.ToString())){
					if(leagueListLabel.transform.Find("condition/playerInfoPanel/playerInfoPrefab" + i.ToString() + "/starPanel1/starPanel2")){
						// The star count is parsed with int.Parse from the star label's text, so
						// text that is not numeric throws FormatException and ends the coroutine
						// at this slot.
						leagueListLabel.transform.Find("condition/playerInfoPanel/playerInfoPrefab" + i.ToString() + "/starPanel1/starPanel2").GetComponent<StarWidgetsScript>().setStarSprite(int.Parse(managerObj.transform.Find("starCases").Find("starCase" + i.ToString()).Find("starLabel").GetComponent<UILabel>().text));
						itemNum += 3;
					}
				}else{
					// When the manager has no star case for this slot, the whole info prefab of
					// that slot is hidden.
					if(leagueListLabel.transform.Find("condition/playerInfoPanel/playerInfoPrefab" + i.ToString()))
						leagueListLabel.transform.Find("condition/playerInfoPanel/playerInfoPrefab" + i.ToString()).gameObject.SetActive(false);

				}
				yield return null;
				i++;
			}
			
		}
		
		
	}
	/// <summary>
	/// Fills one match card with the player's team on the left and the opponent on the right,
	/// reading from the league and opponent info objects on scheduleListPanel. A card without
	/// MatchInfoPrefab/infoButton is left untouched.
	/// </summary>
	public virtual IEnumerator makeLeagueCard(int currentListIndex, Transform instancedWindow, int scheduleNum){
		Transform scheduleListPanel = GetComponent<UIControlScript>().mainPanel.Find("scheduleListPanel");
		
		Transform prefab = GetComponent<loadControlScript>().LoadTPrefab("leagueMatchCardPrefab");

		if((bool)instancedWindow.transform.Find("MatchInfoPrefab/infoButton")){
			yield return null;
			
			GameObject opposingData = scheduleListPanel.GetComponent<UIControlScript>().currentOpposingInfoSetObj; 
			GameObject managerData = scheduleListPanel.GetComponent<UIControlScript>().currentLeagueInfoSetObj; 
			
			
			// Without league info the card is hidden and nothing else is filled, including the
			// opponent side.
			if(!managerData){
				instancedWindow.gameObject.SetActive(false);
				yield break;
				
				
			}else
			{
				
				instancedWindow.gameObject.SetActive(true);
				yield return null;

				// Each left-team field is copied only when the source label exists and the target
				// exists on the card.
				if(managerData.transform.Find("formationName").GetComponent<UILabel>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formationLabel"))
						instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formationLabel").GetComponent<UILabel>().text = managerData.transform.Find("formationName").gameObject.GetComponent<UILabel>().text;
				}
				
				if(managerData.transform.Find("tactics/tacticName").GetComponent<UILabel>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/tacticsLabel"))
						instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/tacticsLabel").GetComponent<UILabel>().text = managerData.transform.Find("tactics/tacticName").gameObject.GetComponent<UILabel>().text;
				}
				
				if(managerData.transform.Find("formationBalancePanel/gamen/basePoint/informationList").Find("informationList0").Find("stageName").GetComponent<UILabel>()){
						// When the stage name label exists, the card's local position is reset to
						// the origin; no text is copied in this step.
						instancedWindow.localPosition = new Vector3(0,0,0);
				}
				
				if(managerData.transform.Find("formationBalancePanel/gamen/basePoint/informationList").Find("informationList0").Find("point").GetComponent<UILabel>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/companyPoint/point"))
						instancedWindow.transform.Find("MatchInfoPrefab/companyPoint/point").GetComponent<UILabel>().text = managerData.transform.Find("formationBalancePanel/gamen/basePoint/informationList").Find("informationList0").Find("point").GetComponent<UILabel>().text;
				}
				
				if(managerData.transform.Find("formationBalancePanel/gamen/plusPoint/informationList").Find("informationList0").Find("stageName").GetComponent<UILabel>()){
					// The target text is set on the changeLabel held by
					// managerChangePopUpListScript, not on a UILabel at this path.
					if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formation/formationImage/formation_edit_point/point"))
						instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formation/formationImage/formation_edit_point/point").GetComponent<managerChangePopUpListScript>().changeLabel.GetComponent<UILabel>().text = managerData.transform.Find("formationBalancePanel/gamen/plusPoint/informationList").Find("informationList0").Find("stageName").GetComponent<UILabel>().text;
				}
				
				if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formation/formationImage/verygood"))
					instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/formation/formationImage/verygood").GetComponent<UISprite>().spriteName = scheduleListPanel.GetComponent<UIControlScript>().formationMarkObj.GetComponent<UISprite>().spriteName;	
				

				// This is the managerData field of UIControlScript, which is a different object
				// from the local managerData taken from currentLeagueInfoSetObj.
				if(scheduleListPanel.GetComponent<UIControlScript>().managerData.transform.Find("FC").Find("officialFC").GetComponent<UILabel>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/FC/NUM"))
						instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/FC/NUM").GetComponent<UILabel>().text = scheduleListPanel.GetComponent<UIControlScript>().managerData.transform.Find("FC").Find("officialFC").GetComponent<UILabel>().text;
				}
				
				if(scheduleListPanel.GetComponent<UIControlScript>().managerListData.transform.Find("playerIconPanel0").gameObject.GetComponent<UITexture>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/condition/playerIconPanel/playerIconPrefab0/playerIcon"))
						instancedWindow.transform.Find("MatchInfoPrefab/condition/playerIconPanel/playerIconPrefab0/playerIcon").GetComponent<UITexture>().mainTexture = scheduleListPanel.GetComponent<UIControlScript>().managerListData.transform.Find("playerIconPanel0").gameObject.GetComponent<UITexture>().mainTexture;
				}
				
				yield return null;
				
				// Loads the resource set of the three-star player under the "player" category. A
				// null result leaves the icon unchanged.
				ResourceDataSet playerResData = (ResourceDataSet)GetComponent<loadControlScript>().Load(managerData.transform.Find("playerCases/playerCase0/info").GetComponent<editControlScript>().threeStarPlayerId,"player");	
				yield return null;
				
				if(playerResData){
					if(instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerIcon"))
						instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerIcon").GetComponent<UITexture>().mainTexture = playerResData.texture;
				}
				
				// Keeps the screen awake while the name is copied, then restores the system
				// setting after the next frame; the same pairing is repeated for the second player
				// below.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
				yield return null;
				
				if(instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerName"))
					instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerName").GetComponent<UILabel>().text = managerData.transform.Find("playerCases/playerCase0/info").GetComponent<editControlScript>().threeStarPlayerData["short_name"].ToString();
				
				yield return null;
				
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
				
				// Same steps as the first player, using the "good" player's id and the second icon
				// and name slots.
				ResourceDataSet playerResData2 = (ResourceDataSet)GetComponent<loadControlScript>().Load(managerData.transform.Find("playerCases/playerCase0/info").GetComponent<editControlScript>().goodPlayerId,"player");	
				yield return null;
				if(playerResData2){
					if(instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerIcon 2"))
						instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerIcon 2").GetComponent<UITexture>().mainTexture = playerResData2.texture;
				}
				
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
				yield return null;
				
				if(instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerName 2"))
					instancedWindow.transform.Find("MatchInfoPrefab/condition/playerInfoPanel/playerInfoPrefab0/playerInfo/playerName 2").GetComponent<UILabel>().text = managerData.transform.Find("playerCases/playerCase0/info").GetComponent<editControlScript>().goodPlayerData["short_name"].ToString();
						
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
				
				yield return null;
				
				// The flag sprite is named after the team's country id, and the stadium sprite
				// after its team id, both from DataControlBase.user.
				if(instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamIcon")){
					if(instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamIcon/flagFreame"))
						instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamIcon/flagFreame").GetComponent<UISprite>().spriteName = DataControlBase.user["team_country_id"].ToString();
					
					GetComponent<widgetControlScript>().stadiumSpriteReplace(DataControlBase.user["team_id"].ToString(),instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamIcon").gameObject,1);
				}
				
				// The stadium name label supplies both the left team name and the name under the
				// mini team icon.
				if(scheduleListPanel.GetComponent<UIControlScript>().managerData.transform.Find("informationList1/stadiumName").GetComponent<UILabel>()){
					if(instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/teamNameLabel"))
						instancedWindow.transform.Find("MatchInfoPrefab/leftTeam/teamNameLabel").GetComponent<UILabel>().text = scheduleListPanel.GetComponent<UIControlScript>().managerData.transform.Find("informationList1/stadiumName").GetComponent<UILabel>().text;
					
					if(instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamNameLabel"))
						instancedWindow.transform.Find("MatchInfoPrefab/result/result0myResultIcon/miniTeamIcon/teamNameLabel").GetComponent<UILabel>().text = scheduleListPanel.GetComponent<UIControlScript>().managerData.transform.Find("informationList1/stadiumName").GetComponent<UILabel>().text;
					
				}
			}
			
			yield return null;
			
			// The opponent side is optional: without opposing info, the right half of the card
			// keeps the prefab's defaults.
			if(opposingData){
				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/formation/formationLabel"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/formation/formationLabel").GetComponent<UILabel>().text = opposingData.transform.Find("formationName").gameObject.GetComponent<UILabel>().text;
				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/tactics/tacticsLabel"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/tactics/tacticsLabel").GetComponent<UILabel>().text = opposingData.transform.Find("tactics/tacticName").gameObject.GetComponent<UILabel>().text;
				
				// Three logo layers are copied one by one; each is skipped only when the target on
				// the card is missing.
				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo0"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo0").gameObject.GetComponent<UITexture>().mainTexture = opposingData.transform.Find("logo/logo0").GetComponent<UITexture>().mainTexture;
				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo1"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo1").gameObject.GetComponent<UITexture>().mainTexture = opposingData.transform.Find("logo/logo1").GetComponent<UITexture>().mainTexture;

				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo2"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/logo/logo2").gameObject.GetComponent<UITexture>().mainTexture = opposingData.transform.Find("logo/logo2").GetComponent<UITexture>().mainTexture;				
							
				if(instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/teamName"))
					instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/teamName").GetComponent<UILabel>().text = opposingData.transform.Find("informationList0/nickName").GetComponent<UILabel>().text;
				
				if(instancedWindow.transform.Find("MatchInfoPrefab/companyPoint/aiPoint"))
					instancedWindow.transform.Find("MatchInfoPrefab/companyPoint/aiPoint").GetComponent<UILabel>().text = opposingData.transform.Find("informationList0/stageName").GetComponent<UILabel>().text;
						
				if(instancedWindow.transform.Find("MatchInfoPrefab/info/playerName"))
					instancedWindow.transform.Find("MatchInfoPrefab/info/playerName").GetComponent<UILabel>().text = opposingData.transform.Find("informationList0/congratulationMessage").GetComponent<UILabel>().text;
				
				// The trainer icon is copied only when the opponent manager object exists and its
				// texture is not null.
				if(scheduleListPanel.GetComponent<UIControlScript>().currentOpponentManagerInfoSetObj){
					if(instancedWindow.Find("MatchInfoPrefab/rightTeam/trainerIconPrefab")){
						if(scheduleListPanel.GetComponent<UIControlScript>().currentOpponentManagerInfoSetObj.transform.Find("informationManagerIcon").gameObject.GetComponent<UITexture>().mainTexture)
							instancedWindow.transform.Find("MatchInfoPrefab/rightTeam/trainerIconPrefab").gameObject.GetComponent<UITexture>().mainTexture = scheduleListPanel.GetComponent<UIControlScript>().currentOpponentManagerInfoSetObj.transform.Find("informationManagerIcon").gameObject.GetComponent<UITexture>().mainTexture;
					}
				}
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Sets up the transfer window: it hooks a layout callback on the player list grid, gets or
	/// creates the grid under stageListPanel, and starts makeWTCard on the panel's
	/// managerListLabel.
	/// </summary>
	public virtual IEnumerator makeWTWindow(){
		
		Transform managerListPanel = GetComponent<UIControlScript>().mainPanel.Find("stageListPanel");
		
		Transform prefab = GetComponent<loadControlScript>().LoadTPrefab("winterTransferPrefab");
		yield return null;
		
		// The callback body sits in a try block, and any exception (for example a missing child)
		// is swallowed, which skips the rest of the anchoring for that reposition.
		EventDelegate.Add(GetComponent<UIControlScript>().playerListGrid.GetComponent<UIGrid>().onReposition, delegate{
			Debug.Log("reposition11!!!!");
			
			try{
				Transform scrollView = GetComponent<UIControlScript>().currentManagerListInfo.parent.Find("managerListWindow");
				
				scrollView.GetComponent<UIScrollView>().restrictWithinPanel = false;	

				// The anchors are set only when the toptext panel's left anchor has no target;
				// otherwise the scroll view keeps its current anchors.
				if(managerListPanel.Find("window").parent.parent.Find("managerList/title/toptext").GetComponent<UIPanel>().leftAnchor.target){
					
				}else{
					scrollView.GetComponent<UIPanel>().leftAnchor.target = managerListPanel.Find("window").parent.parent.Find("managerList/title/toptext").Find("scroll/text/numberPanel");
					// Relative 0 measures from the left edge of numberPanel, so the scroll view's
					// left edge sits 1428 units to the right of it. Its right edge is pinned to
					// the left edge of AtoZ.
					scrollView.GetComponent<UIPanel>().leftAnchor.absolute = 1428;
					scrollView.GetComponent<UIPanel>().leftAnchor.relative =0;

					scrollView.GetComponent<UIPanel>().rightAnchor.target = managerListPanel.Find("window").parent.parent.Find("managerList/title/toptext").Find("scroll/text/AtoZ");
					
					scrollView.GetComponent<UIPanel>().rightAnchor.absolute =0;
					scrollView.GetComponent<UIPanel>().rightAnchor.relative =0;
				}
				
				StartCoroutine(DelayNotifyDestroy(scrollView));
				
			}catch(System.Exception e){
				
			}
		
		});
		
		Transform newGrid = checkAndMakeGrid(GetComponent<UIControlScript>().playerListGrid, managerListPanel,0);
		yield return null;

		// makeWTCard is started and not awaited, and it yields a frame before reading any data.
		StartCoroutine(makeWTCard(managerListPanel.Find("managerListLabel")));
		
		yield return null;
	}
	/// <summary>
	/// Copies page numbers, the stage name and team logos from the first team info of resultData
	/// into the transfer window's labels.
	/// </summary>
	public virtual IEnumerator makeWTCard(Transform instancedWindow){
		
		yield return null;	
		GameObject teamObj = GetComponent<UIControlScript>().resultData.transform.Find("teamInfos/teamInfo0").gameObject;
		if(!teamObj)yield break;
		
		// The current page text goes to both "now" and "now2", and the "maxAmount" target gets the
		// pageMax text.
		if(GetComponent<UIControlScript>().resultData.transform.Find("playerList/list").Find("item0").Find("pageNum").GetComponent<UILabel>()){
			if(instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/now"))
				instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/now").GetComponent<UILabel>().text = GetComponent<UIControlScript>().resultData.transform.Find("playerList/list").Find("item0").Find("pageNum").GetComponent<UILabel>().text;
			if(instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/now2"))
				instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/now2").GetComponent<UILabel>().text = GetComponent<UIControlScript>().resultData.transform.Find("playerList/list").Find("item0").Find("pageNum").GetComponent<UILabel>().text;
		}

		if(GetComponent<UIControlScript>().resultData.transform.Find("playerList/list").Find("item0").Find("pageNum").GetComponent<UILabel>()){
			if(instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/maxAmount"))
				instancedWindow.transform.Find("playerListLabel/scroll/text/numberPanel/page/maxAmount").GetComponent<UILabel>().text = GetComponent<UIControlScript>().resultData.transform.Find("playerList/list").Find("item0").Find("pageMax").GetComponent<UILabel>().text;
		}
		
		if(teamObj.transform.Find("stage_name").GetComponent<UILabel>()){
			if(instancedWindow.transform.Find("playerListLabel/scroll/text/AZ/num"))
				instancedWindow.transform.Find("playerListLabel/scroll/text/AZ/num").GetComponent<UILabel>().text = teamObj.transform.Find("stage_name").GetComponent<UILabel>().text;
		}
		
		// The logos are copied only when ManagerIconPanel0 exists and the team has logo0 and
		// logo1; logo2 is copied when both its target and its source exist.
		if(instancedWindow.transform.Find("managerListLabel/ManagerIconPanel0") && teamObj.transform.Find("logo0") && teamObj.transform.Find("logo1")){
			if(instancedWindow.transform.Find("managerListLabel/ManagerIconPanel2"))
				if(teamObj.transform.Find("logo2"))
					instancedWindow.transform.Find("managerListLabel/ManagerIconPanel2").gameObject.GetComponent<UITexture>().mainTexture = teamObj.transform.Find("logo2").gameObject.GetComponent<UITexture>().mainTexture;
			
			if(instancedWindow.Find("managerListLabel/ManagerIconPanel0"))
				instancedWindow.transform.Find("managerListLabel/ManagerIconPanel0").gameObject.GetComponent<UITexture>().mainTexture = teamObj.transform.Find("logo0").gameObject.GetComponent<UITexture>().mainTexture;
			if(instancedWindow.Find("managerListLabel/ManagerIconPanel1"))
				instancedWindow.transform.Find("managerListLabel/ManagerIconPanel1").gameObject.GetComponent<UITexture>().mainTexture = teamObj.transform.Find("logo1").gameObject.GetComponent<UITexture>().mainTexture;	
		}
	}

	/// <summary>
	/// Fills a grid with one row for each coach in coach_list except the current coach. Each row
	/// gets the coach's id and rank, its info popup, a change button state and a price flag. Rows
	/// left over from a longer earlier list are then hidden, and the grid is repositioned.
	/// </summary>
	public virtual void makeManagerList(Transform newGrid){
		
		
		Transform managerListPrefab = GetComponent<loadControlScript>().LoadTPrefab("managerListPrefab");
		int itemCnt=0;
		Dictionary<string, System.Object> listData= (Dictionary<string, System.Object>)dataControlScript.coachList["coach_list"];	
		// itemCnt counts only the coaches that are shown, so the skipped current coach leaves no
		// gap in the row names.
		foreach (Dictionary<string, System.Object> item in listData.Values) {
			if(item["coach_id"].ToString() != dataControlScript.coach["coach_id"].ToString()){
				
				// Rows are named with a four-digit number, "0000", "0001" and so on, so a rebuild
				// finds and reuses the row at the same position.
				string windowName = itemCnt.ToString("0000");
				
				Transform instancedWindow;
				if(!newGrid.transform.Find(windowName)){	
					instancedWindow = (Transform)Instantiate (managerListPrefab);			
					instancedWindow.name= windowName;	
	
					instancedWindow.transform.parent = newGrid.transform;
					instancedWindow.transform.localPosition = new Vector3(0,0,0);
					instancedWindow.transform.localScale = new Vector3(1,1,1);
					
				}else{
					instancedWindow = (Transform)newGrid.transform.Find(windowName).transform;
					instancedWindow.gameObject.SetActive(true);

				}
				
				((objectInfoScript)instancedWindow.gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityBuiltins.parseInt(item["coach_id"].ToString());
				((objectInfoScript)instancedWindow.gameObject.GetComponent(typeof(objectInfoScript))).stringText = item["rank"].ToString();
				
				((managerControlScript)GetComponent<managerControlScript>()).managerInfoReplaceOld(item["coach_id"].ToString(),instancedWindow.transform);
				
				((transitionButtonScript)instancedWindow.transform.Find("windowPartsPanel/infoButton").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerListInfo").gameObject;

				Transform changeButton = instancedWindow.transform.Find("windowPartsPanel/changeButton").transform;
				
				
				// When no changes remain, each row's change button is disabled, greyed with word
				// 1028 and given the "_ef" sprite. Otherwise it is enabled, opens the change popup
				// and shows word 1029 for no cost, or need_fc followed by word 1030.
				if(UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) <= 0){
					changeButton.gameObject.collider.enabled = false;
					
					((UISprite)changeButton.transform.Find("changeButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "alfawhite_list_bg_ef";
					
					((UILabel)changeButton.transform.Find("changeLabel").gameObject.GetComponent(typeof(UILabel))).text =  languageControlScript.getWord("1028");
					((UILabel)changeButton.transform.Find("changeLabel").gameObject.GetComponent(typeof(UILabel))).color = new Color((float)0.4,(float)0.4, (float)0.4, (float)1);
				}else{
					changeButton.gameObject.collider.enabled = true;
					((transitionButtonScript)changeButton.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpManagerChange").gameObject;
					
					((UISprite)changeButton.transform.Find("changeButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "alfawhite_list_bg";
					
					// A need_fc of zero or below counts as free.
					if(UnityBuiltins.parseInt(item["need_fc"].ToString()) <= 0){
						((UILabel)changeButton.transform.Find("changeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1029");
					}else{
						((UILabel)changeButton.transform.Find("changeLabel").gameObject.GetComponent(typeof(UILabel))).text = item["need_fc"] + languageControlScript.getWord("1030");
					}
					
					((UILabel)changeButton.transform.Find("changeLabel").gameObject.GetComponent(typeof(UILabel))).color = new Color((float)1,(float)1, (float)1, (float)1);
				}
				
				// Rank 0 gets the limited flag, 1 the free flag and 2 or more the pay flag. A
				// negative rank matches no branch, and a reused row keeps its previous flag.
				if(UnityBuiltins.parseInt(item["rank"].ToString()) == 0){
						((UISprite)instancedWindow.transform.Find("flagPanel/flag").gameObject.GetComponent(typeof(UISprite))).spriteName = "manager_price_flag_limited";
						((UILabel)instancedWindow.transform.Find("flagPanel/flagLabel").gameObject.GetComponent(typeof(UILabel))).text = "LIMITED";
				}else if(UnityBuiltins.parseInt(item["rank"].ToString()) == 1){
						((UISprite)instancedWindow.transform.Find("flagPanel/flag").gameObject.GetComponent(typeof(UISprite))).spriteName = "manager_price_flag_free";
						((UILabel)instancedWindow.transform.Find("flagPanel/flagLabel").gameObject.GetComponent(typeof(UILabel))).text = item["need_fc"] + " FC";
				}else if(UnityBuiltins.parseInt(item["rank"].ToString()) >= 2){
						((UISprite)instancedWindow.transform.Find("flagPanel/flag").gameObject.GetComponent(typeof(UISprite))).spriteName = "manager_price_flag_pay";
						((UILabel)instancedWindow.transform.Find("flagPanel/flagLabel").gameObject.GetComponent(typeof(UILabel))).text = item["need_fc"] + " FC";
				}
				
				itemCnt=itemCnt+1;

			}
			
		}
		
		// Hides rows named from itemCnt upward. For example, with 5 children and 3 coaches shown,
		// i runs from 0 to 2 and checks "0003", "0004" and "0005"; the missing "0005" is skipped.
		for(int i = 0; i <= newGrid.transform.childCount - itemCnt;i++){					
			if( (bool)newGrid.transform.Find((itemCnt + i).ToString("0000"))){
				newGrid.transform.Find((itemCnt + i).ToString("0000")).gameObject.SetActive(false);
			}
		}
		
		((UIGrid)newGrid.GetComponent(typeof(UIGrid))).Reposition();		
		
		
	}

	/// <summary>
	/// Builds a table of coach rows whose names act as sort keys for sortType "rare" or "date". The
	/// UITable is then sorted by name and repositioned, and the manager objects returned for each
	/// row are activated a frame later.
	/// </summary>
	public virtual IEnumerator makeManagerList2(Dictionary<string, System.Object> coachList, bool isAnimation, string sortType ){
		Transform managerListGrid = GetComponent<loadControlScript>().LoadTPrefab("managerListGrid2");
		Transform managerListPrefab2 = GetComponent<loadControlScript>().LoadTPrefab("managerNewListPrefab2");
		yield return null;

		// managerListPanel is a field of this class. The grid's local x is then set to -18
		// directly while y and z are kept.
		Transform newGrid = checkAndMakeGrid(managerListGrid, managerListPanel,-18);
		newGrid.transform.localPosition = new Vector3(- 18,newGrid.transform.localPosition.y,newGrid.transform.localPosition.z);
		
		List<object> newManagerList = new List<object>();
		int count = 0;
		
		foreach (Dictionary<string, System.Object> managerObj in coachList.Values) {
			string windowName = "";
			if(sortType == "rare"){
				// Cost is stored inverted as 500 minus cost_limit with three digits, so higher
				// costs give smaller names and sort first. For example, cost_limit 120 and
				// coach_id 7 give "380_0007".
				windowName = (500 - UnityBuiltins.parseInt(managerObj["cost_limit"].ToString())).ToString("000") + "_" + UnityBuiltins.parseInt(managerObj["coach_id"].ToString()).ToString("0000");
			}else if(sortType == "date"){
				if(managerObj["start_date"] != null){
					string dateStr = managerObj["start_date"].ToString();
					// start_date is split on a space into date and time, then on "-" and ":" into
					// year, month, day, hour, minute and second.
					string[] dates0 = dateStr.Split(" ".ToCharArray()[0]);
					string[] dates1 = dates0[0].Split("-".ToCharArray()[0]);
					string[] dates2 = dates0[1].Split(":".ToCharArray()[0]);
					
					// Each part is subtracted from a fixed top value (2500, 12, 31, 24, 60, 60)
					// and zero-padded, so newer dates give smaller strings and sort earlier. The
					// padded coach id at the end keeps the names unique.
					windowName = (2500 - UnityBuiltins.parseInt(dates1[0])).ToString("0000") + "_" +(12 - UnityBuiltins.parseInt(dates1[1])).ToString("00")+ "_" + (31 - UnityBuiltins.parseInt(dates1[2])).ToString("00") + "_" +(24 - UnityBuiltins.parseInt(dates2[0])).ToString("00")+ "_" + (60- UnityBuiltins.parseInt(dates2[1])).ToString("00")+ "_" + (60-UnityBuiltins.parseInt(dates2[2])).ToString("00") + "_" + UnityBuiltins.parseInt(managerObj["coach_id"].ToString()).ToString("0000");
				}else{
					
					// With no start date the top values are used as they are, which sorts after
					// every dated row; the coach id is appended without padding.
					windowName = "2500" + "_" +(12).ToString("00")+ "_" + (31).ToString("00") + "_" +(24 ).ToString("00")+ "_" + (60).ToString("00")+ "_" + (60).ToString("00") + "_" + (managerObj["coach_id"]).ToString();
				}
			}
			
			
			Transform instancedWindow;
			
			// The sort key includes the coach id, so each coach maps to its own row, and a rebuild
			// with the same sort reuses it.
			if(!newGrid.transform.Find(windowName)){	
				instancedWindow = (Transform)Instantiate (managerListPrefab2);			
				instancedWindow.name= windowName;	
				
				instancedWindow.transform.parent = newGrid.transform;
				instancedWindow.transform.localPosition = new Vector3(0,0,0);
				instancedWindow.transform.localScale = new Vector3(1,1,1);
				
			}else{
				instancedWindow = (Transform)newGrid.transform.Find(windowName).transform;
				instancedWindow.gameObject.SetActive(true);
				
			}
			((UIDragCamera)instancedWindow.gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = (UIDraggableCamera)newGrid.parent.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera));
			((objectInfoScript)instancedWindow.gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityBuiltins.parseInt(managerObj["coach_id"].ToString());
			((objectInfoScript)instancedWindow.gameObject.GetComponent(typeof(objectInfoScript))).stringText = managerObj["rank"].ToString();

			// managerInfoReplace3 fills the row and returns an object to show; null returns are
			// not collected.
			GameObject newManager = GetComponent<managerControlScript>().managerInfoReplace3(managerObj["coach_id"].ToString(),instancedWindow.transform);
			
			if(newManager != null)newManagerList.Add(newManager);
			
			count ++;
		}

		((UITable)newGrid.GetComponent(typeof(UITable))).sorted = true;
		((UITable)newGrid.GetComponent(typeof(UITable))).Reposition();
		// The returned objects are activated only after the table has sorted and repositioned and
		// one frame has passed.
		yield return null;
		foreach(GameObject mobj in newManagerList){
			Debug.Log("aaa");
			mobj.gameObject.SetActive(true);

		}
		
	}

	
	
	/// <summary>
	/// Builds one row for each form id in set_form_ids, waiting on makeManagerInfoListOne each
	/// time, and also starts a second row per index from clear_form_ids. It wires each row's change
	/// button to fill the formation change popup, then sets up the arrow navigation lists and
	/// offsets every row except the goodForm one. Runs only when opponent info exists and
	/// formation_list is not null.
	/// </summary>
	public virtual IEnumerator makeManagerInfoList(int coachID){
		GameObject opposingData = GetComponent<UIControlScript>().currentOpposingInfoSetObj; 
		
		if(!opposingData)yield break;
		
		if(dataControlScript.coachList["formation_list"] != null){
			
			Transform mainPanel = GetComponent<UIControlScript>().mainPanel;	
			
			Transform managerListInfoPanel = mainPanel.Find("managerListInfoPanel");
			
			Transform managerListInfoPanel2 = mainPanel.Find("managerListInfoPanel2");
			
			Dictionary<string, System.Object> formIDList = 	(Dictionary<string, System.Object>)dataControlScript.coachList["set_form_ids"];

			// The keys are copied into an array in the dictionary's enumeration order, and the row
			// index i later looks its id up here.
			string[] formIDArray = new string[formIDList.Keys.Count];
			
			int fCount = 0;
			
			foreach (string formID in formIDList.Keys) {
				formIDArray[fCount] = formID;
				fCount ++;
			}
			
			// The arrows are reset before building and again after, with the maximum index being
			// the last row (count minus one).
			managerListInfoPanel2.Find("leftArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			managerListInfoPanel2.Find("rightArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			
			managerListInfoPanel2.Find("leftArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			managerListInfoPanel2.Find("rightArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			
			Transform newGrid = managerListInfoPanel2.Find("scrollView").transform;
			
			int i = 0;
			
			while(i < formIDList.Count){
				
				// The type 0 row is awaited, so row i exists when it is looked up below. The type
				// 1 row is started without waiting, and the cast requires clear_form_ids to hold a
				// string array.
				yield return StartCoroutine(makeManagerInfoListOne(newGrid,coachID,0,i,formIDArray));
				StartCoroutine(makeManagerInfoListOne(newGrid,coachID,1,i,(string[])dataControlScript.coachList["clear_form_ids"]));
				
				Transform formationInfoPrefab = newGrid.transform.Find(i.ToString("0000")).transform.Find("formationInfoPrefab");
				
				// A copy of i for the closure: capturing i itself would give every button the
				// final value of the loop.
				int formIndex = i;
				
				EventDelegate.Add(formationInfoPrefab.Find("changeFormationButton").GetComponent<UIButton>().onClick, delegate{
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/message2/NUM").GetComponent<UILabel>().text = formationInfoPrefab.transform.Find("formationNameLabel").GetComponent<UILabel>().text;
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpMessage/title").GetComponent<editControlScript>().label.GetComponent<UILabel>().text = formationInfoPrefab.transform.Find("tacticsNameLabel").GetComponent<UILabel>().text;
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpButton").GetComponent<EditPopUpControlScript>().guideSprite.SetActive(false);
					

					// The flag starts at 0. A "verygood" mark keeps 0, a "good" mark sets 1 only
					// when the coach's form list is not null, and no mark or another sprite sets
					// 2.
					int flag = 0;
					
					if(formationInfoPrefab.parent.Find("goodMark") != null &&
					 	formationInfoPrefab.parent.Find("goodMark").Find("mark").GetComponent<UISprite>().spriteName == "formation_popup_mark_verygood"){
						if(dataControlScript.coachList["form"] != null)flag = 0;
					}else if(formationInfoPrefab.parent.Find("goodMark") != null &&
					 	formationInfoPrefab.parent.Find("goodMark").Find("mark").GetComponent<UISprite>().spriteName == "formation_popup_mark_good"){
						if(dataControlScript.coachList["form"] != null)flag = 1;
					}else{
						flag = 2;
					}

					// A meter below 60 percent forces flag 2. For example, a slider value of 0.594
					// rounds to 59 and gives 2.
					if(Mathf.Round(UnityBuiltins.parseFloat(formationInfoPrefab.Find("challengePointMeter").GetComponent<UISlider>().sliderValue.ToString()) *100) < 60){
						flag = 2;
					}

					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpButton").GetComponent<EditPopUpControlScript>().flag = flag; 
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/ManagerIconPanel").Find("editPortrait").GetComponent<UITexture>().mainTexture = GetComponent<loadControlScript>().targetData.Find("windowPartsPanel2/portraitcop1").GetComponent<UITexture>().mainTexture;
					
					// Any formation dot panels shown before are hidden, this row's panel is shown,
					// and it is stored as myFormationDotObj so the next click can hide it.
					if(GetComponent<UIControlScript>().formationDotObj)GetComponent<UIControlScript>().formationDotObj.active = false;
					
					if(GetComponent<UIControlScript>().myFormationDotObj)GetComponent<UIControlScript>().myFormationDotObj.active = false;
					
					
					if(formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject)formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject.SetActive(true);
					
					GetComponent<UIControlScript>().myFormationDotObj = formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject;
					
					Transform edit_formationPrefab = mainPanel.GetComponent<UIControlScript>().managerData.transform.Find("Prefab/edit_formationPrefab").transform;
					edit_formationPrefab.Find("edit_formation_button").GetComponent<buttonControlScript>().dataObj = mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform").gameObject;
					// The edit button receives the popup object and the numeric form id of the
					// clicked row.
					edit_formationPrefab.Find("edit_formation_button").GetComponent<buttonControlScript>().intNum = UnityBuiltins.parseInt(formIDArray[formIndex]);
					

					// The balloon panel shows only when the coach's balloon value contains
					// "balloon_form". Any exception from the lookup is swallowed, and the panel is
					// left as it was.
					try{
						Transform baloonPanel = mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpMessage/managerTitle/top-text/baloonPanel2/baloonPanel");
						if(!(baloonPanel == null)){
							if(dataControlScript.coachList["balloon"].ToString().Contains("balloon_form"))
								baloonPanel.gameObject.SetActive(true);
							else
								baloonPanel.gameObject.SetActive(false);
						}
					}catch(System.Exception e){
						
					}
					
					// The edit formation button is forced into its hover state so it looks
					// highlighted while the popup is open.
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("title/bottom-text/edit_formation_button").GetComponent<UIButton>().SetState(UIButtonColor.State.Hover,true);
					
				});
				
				
				
				
				i += 1;
			}
			
			
			// Waits a frame before repositioning so the rows just added are included in the
			// layout.
			yield return null;
			
			((UIGrid)newGrid.GetComponent(typeof(UIGrid))).Reposition();		
			
			yield return null;
			
			// Builds the formation preview for the coach with the last argument 0, after the grid
			// is laid out.
			makeFormationPreview(managerListInfoPanel,managerListInfoPanel2.Find("upperPanel/playerDisplayPanel").gameObject, coachID, 0);
			
			yield return null;
			
			managerListInfoPanel2.Find("leftArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			managerListInfoPanel2.Find("rightArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			
			managerListInfoPanel2.Find("leftArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			managerListInfoPanel2.Find("rightArrow").GetComponent<arrowTransitionScript>().transList.Clear(); 
			
			int count = 0;
			
			// Only the first formIDList.Count children in sibling order are added to both arrows'
			// navigation lists; the count also decides the offsets below.
			foreach (Transform item in newGrid.transform) {
				if(count < formIDList.Count){
						managerListInfoPanel2.Find("leftArrow").GetComponent<arrowTransitionScript>().transList.Add(item);
						managerListInfoPanel2.Find("rightArrow").GetComponent<arrowTransitionScript>().transList.Add(item);
					
					// The row whose position matches goodForm stays in place. Every other row has
					// formationChangePanel moved down 130, claer moved down 410 and the row itself
					// moved right 100, all in world space.
					if(count == UnityBuiltins.parseInt(dataControlScript.coachList["goodForm"].ToString())){
						
					}else{
						item.Find("formationChangePanel").transform.position = new Vector3(item.Find("formationChangePanel").transform.position.x,item.Find("formationChangePanel").transform.position.y - 130, item.Find("formationChangePanel").transform.position.z);
						item.Find("claer").transform.position = new Vector3(item.Find("claer").transform.position.x,item.Find("claer").transform.position.y - 410, item.Find("claer").transform.position.z);
						
						item.transform.position = new Vector3(item.transform.position.x + 100,item.transform.position.y,item.transform.position.z);
					}
				}
				
				count = count+1;
			}
			
			yield return null;

		}
	}
	
	/// <summary>
	/// Builds only type 0 rows from the keys of the coach's "form" dictionary and wires the same
	/// change popup as makeManagerInfoList, with its own panel paths. The flag comes from the meter
	/// alone, and no row is offset.
	/// </summary>
	public virtual IEnumerator makeManagerInfoList2(int coachID){
		GameObject opposingData = GetComponent<UIControlScript>().currentOpposingInfoSetObj; 
		
		if(!opposingData)yield break;
		
			Transform mainPanel = GetComponent<UIControlScript>().mainPanel;	
			
			Transform managerListInfoPanel = mainPanel.Find("managerListInfoPanel2");
			

			
			// Keys are copied into an array in enumeration order, so row index i maps to
			// formIDArray[i] inside the click closure.
			Dictionary<string, System.Object> formIDList = 	(Dictionary<string, System.Object>)dataControlScript.coachList["form"];	

			string[] formIDArray = new string[formIDList.Keys.Count];
			
			int fCount = 0;
			
			foreach (string formID in formIDList.Keys) {
				formIDArray[fCount] = formID;
				fCount ++;
			}
			
			managerListInfoPanel.Find("upperPanel/leftArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			managerListInfoPanel.Find("upperPanel/rightArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			
			managerListInfoPanel.Find("upperPanel/leftArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			managerListInfoPanel.Find("upperPanel/rightArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			
			Transform newGrid = managerListInfoPanel.Find("upperPanel/scrollView").transform;

			int i = 0;

			while(i < formIDList.Count){
				
				// Awaited so that row i exists before it is looked up and wired.
				yield return StartCoroutine(makeManagerInfoListOne(newGrid,coachID,0,i,formIDArray));

				
				Transform formationInfoPrefab = newGrid.transform.Find(i.ToString("0000")).transform.Find("formationInfoPrefab");
				
				// A copy of i for the closure, so each button keeps its own row's form id.
				int formIndex = i;
				
				EventDelegate.Add(formationInfoPrefab.Find("changeFormationButton").GetComponent<UIButton>().onClick, delegate{
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/message2/NUM").GetComponent<UILabel>().text = formationInfoPrefab.transform.Find("formationNameLabel").GetComponent<UILabel>().text;
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpMessage/title").GetComponent<editControlScript>().label.GetComponent<UILabel>().text = formationInfoPrefab.transform.Find("tacticsNameLabel").GetComponent<UILabel>().text;
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpButton").GetComponent<EditPopUpControlScript>().guideSprite.SetActive(false);
					
					
					// Rounded meter percent of 60 or more gives 0, 20 to 59 gives 1, and anything
					// lower stays 2. For example, 0.45 becomes 45 and gives flag 1.
					int flag = 2;
					if(Mathf.Round(UnityBuiltins.parseFloat(formationInfoPrefab.Find("challengePointMeter").GetComponent<UISlider>().sliderValue.ToString()) *100) >= 60){
						
						flag = 0;
					}else if(Mathf.Round(UnityBuiltins.parseFloat(formationInfoPrefab.Find("challengePointMeter").GetComponent<UISlider>().sliderValue.ToString()) *100) >= 20){
						
						flag = 1;
					}
					
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpButton").GetComponent<EditPopUpControlScript>().flag = flag; 
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPortraitPanel/leagueIconPanel/editPortrait").GetComponent<UITexture>().mainTexture = GetComponent<loadControlScript>().targetData.Find("windowPartsPanel2/portraitcop1").GetComponent<UITexture>().mainTexture;
					
					// As in makeManagerInfoList, the previous dot panels are hidden and this row's
					// panel becomes the current one.
					if(GetComponent<UIControlScript>().formationDotObj)GetComponent<UIControlScript>().formationDotObj.active = false;
					
					if(GetComponent<UIControlScript>().myFormationDotObj)GetComponent<UIControlScript>().myFormationDotObj.active = false;
					
					
					if(formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject)formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject.SetActive(true);
					
					GetComponent<UIControlScript>().myFormationDotObj = formationInfoPrefab.Find("formationImagePrefab/formationDotPanel").gameObject;
					
					// The edit formation prefab is found under "3dResource/Prefab" here, unlike
					// the path in makeManagerInfoList.
					Transform edit_formationPrefab = mainPanel.GetComponent<UIControlScript>().managerData.transform.Find("3dResource/Prefab/edit_formationPrefab").transform;
					edit_formationPrefab.Find("edit_formation_button").GetComponent<buttonControlScript>().dataObj = mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform").gameObject;
					edit_formationPrefab.Find("edit_formation_button").GetComponent<buttonControlScript>().intNum = UnityBuiltins.parseInt(formIDArray[formIndex]);
					
					
					// An exception from the balloon lookup is swallowed, and the panel keeps its
					// previous state.
					try{
						Transform baloonPanel = mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("editPopUpPanel/editPopUpmanagerTransform/editPopUpMessage/managerTitle/top-text/baloonPanel2/baloonPanel");
						if(!(baloonPanel == null)){
							if(dataControlScript.coachList["balloon"].ToString().Contains("balloon_form"))
								baloonPanel.gameObject.SetActive(true);
							else
								baloonPanel.gameObject.SetActive(false);
						}
					}catch(System.Exception e){
						
					}
					
					
					mainPanel.GetComponent<UIControlScript>().editPanel.transform.Find("title/bottom-text/edit_formation_button").GetComponent<UIButton>().SetState(UIButtonColor.State.Hover,true);
					
				});
				
				
				
				
				i += 1;
			}
			
			
			yield return null;
			
			((UIGrid)newGrid.GetComponent(typeof(UIGrid))).Reposition();		
			
			yield return null;
			
			// The preview uses upperPanel and the player display inside menuPanel's detail panel.
			makeFormationPreview(managerListInfoPanel.Find("upperPanel"),managerListInfoPanel.Find("menuPanel/detailPanel/informationListPanel/upperPanel/playerDisplayPanel").gameObject, coachID, 0);
			
			yield return null;
			
			managerListInfoPanel.Find("upperPanel/leftArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			managerListInfoPanel.Find("upperPanel/rightArrow").GetComponent<arrowTransitionScript>().maxIndexNumber = formIDList.Count - 1;
			
			managerListInfoPanel.Find("upperPanel/leftArrow").GetComponent<arrowTransitionScript>().transList.Clear();
			managerListInfoPanel.Find("upperPanel/rightArrow").GetComponent<arrowTransitionScript>().transList.Clear(); 
			
			int count = 0;
			
			// The first formIDList.Count children become the targets of both arrows, in sibling
			// order.
			foreach (Transform item in newGrid.transform) {
				if(count < formIDList.Count){
					managerListInfoPanel.Find("upperPanel/leftArrow").GetComponent<arrowTransitionScript>().transList.Add(item);
					managerListInfoPanel.Find("upperPanel/rightArrow").GetComponent<arrowTransitionScript>().transList.Add(item);
					

				}
				
				count = count+1;
			}
			

			
			yield return null;
			
	}
	
	
	
	/// <summary>
	/// Instantiates one formation row under newGrid, every time and with no reuse, and fills it
	/// from the formation whose form_id matches goodFormIDs[index]. An owned formation shows its
	/// dots, its meter and its strategy; one that is not owned is greyed and covered. type 0 marks
	/// the row very good, any other type marks it good.
	/// </summary>
	public virtual IEnumerator makeManagerInfoListOne(Transform newGrid, int gcoachID, int type, int index, string[] goodFormIDs){
		Transform managerFormInfoPrefab = GetComponent<loadControlScript>().LoadTPrefab("managerFormInfoPrefab");
		
		yield return null;
		
		Transform instancedWindow;
		
		instancedWindow = (Transform)Instantiate (managerFormInfoPrefab);
		
		// The name is index plus 1000 times type, zero-padded. For example, index 3 gives "0003"
		// for type 0 and "1003" for type 1, so both rows can share one grid.
		instancedWindow.name= (index + 1000 * type).ToString("0000");
		
		instancedWindow.transform.parent = newGrid.transform;
		instancedWindow.transform.localPosition = new Vector3(0,0,0);
		instancedWindow.transform.localScale = new Vector3(1,1,1);
		
		Dictionary<string, System.Object> formObj = new Dictionary<string, System.Object>();
		
		bool ownFormation = false;
		
		// A match in the player's own formations marks the row as owned. The match is by numeric
		// value, so ids that differ only in formatting still match.
		foreach (Dictionary<string, System.Object> form in dataControlScript.form.Values) {
			formObj = form;
			if(UnityBuiltins.parseInt(goodFormIDs[index]) == UnityBuiltins.parseInt(formObj["form_id"].ToString())){
				ownFormation = true;
				break;
			}
		}

		if(ownFormation){
			
			instancedWindow.transform.Find("formationInfoPrefab/tacticsLabel").GetComponent<UILabel>().color = new Color(1f ,1f ,1f ,1f);
			
			instancedWindow.transform.Find("formationInfoPrefab/understandLabel").GetComponent<UILabel>().color = new Color(1f ,1f ,1f ,1f);
			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").Find("formationDotPanel").gameObject.SetActive(true);
			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(false);
			
			GetComponent<editControlScript>().formationDotReplace(instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").gameObject, formObj["form_unique_id"].ToString());
			
			// inteli_point is stored as a percent, so 75 becomes a slider value of 0.75.
			instancedWindow.transform.Find("formationInfoPrefab/challengePointMeter").GetComponent<UISlider>().sliderValue = UnityBuiltins.parseFloat(formObj["inteli_point"].ToString()) / 100;
			
			// From here formObj is the nested "form" dictionary, which supplies both the strategy
			// and the form_name read below.
			formObj = (Dictionary<string, System.Object>)formObj["form"];

			instancedWindow.transform.Find("formationInfoPrefab/tacticsNameLabel").GetComponent<UILabel>().text = formObj["strategy"].ToString();

			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").gameObject.GetComponent<BoxCollider>().enabled = true;
		}else{
			Dictionary<string, System.Object> formList = 	(Dictionary<string, System.Object>)dataControlScript.coachList["form"];
			
			// When no entry matches, formObj keeps the last entry visited, and that entry's name
			// is shown.
			foreach (Dictionary<string, System.Object> form in formList.Values) {
				formObj = form;
				if(UnityBuiltins.parseInt(goodFormIDs[index]) == UnityBuiltins.parseInt(form["form_id"].ToString())){
					break;
				}
			}
			
			instancedWindow.transform.Find("formationInfoPrefab/tacticsLabel").GetComponent<UILabel>().color = new Color(.68f,.68f ,.68f ,1f);
			
			instancedWindow.transform.Find("formationInfoPrefab/understandLabel").GetComponent<UILabel>().color = new Color(.68f ,.68f ,.68f ,1f);
			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").Find("formationDotPanel").gameObject.SetActive(false);
			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(true);
			
			
			instancedWindow.transform.Find("formationInfoPrefab/challengePointMeter").GetComponent<UISlider>().sliderValue = 0;
			
			// A formation that is not owned hides its strategy behind a placeholder and disables
			// the image collider so it cannot be tapped.
			instancedWindow.transform.Find("formationInfoPrefab/tacticsNameLabel").GetComponent<UILabel>().text =  "？ ？ ？ ？";
			
			instancedWindow.transform.Find("formationInfoPrefab/formationImagePrefab").gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		
		// For an owned formation the name comes from the nested form, and otherwise from the
		// coach's form entry.
		instancedWindow.transform.Find("formationInfoPrefab/formationNameLabel").GetComponent<UILabel>().text = formObj["form_name"].ToString();
		

		
		// The goodMark sprite set here is what the click handler in makeManagerInfoList reads to
		// choose flag 0 or 1.
		if(type == 0){
			instancedWindow.transform.Find("formationInfoPrefab/edit_compatibility").GetComponent<UISprite>().spriteName = "manager_formation_mark_verygood";
			
			instancedWindow.transform.Find("goodMark/mark").GetComponent<UISprite>().spriteName = "formation_popup_mark_verygood";
		}else{
			instancedWindow.transform.Find("formationInfoPrefab/edit_compatibility").GetComponent<UISprite>().spriteName = "manager_formation_mark_good";
			instancedWindow.transform.Find("goodMark/mark").GetComponent<UISprite>().spriteName = "formation_popup_mark_good";
		}
		
		
		
		
		yield return null;		
		
	}
	
	
}
