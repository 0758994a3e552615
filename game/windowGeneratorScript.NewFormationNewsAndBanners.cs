/*
 * Builds the NGUI windows for the formation-edit screen and the older main-screen news and event
 * lists, and swaps banner atlases into sprites. makeNewFormationWindow loads the edit panels and
 * fills a grid with one window per formation whose strategy compStrategyKey accepts. It carries
 * the last matched strategy between calls through oldEditNewStrategy and oldStrategy.
 * makeReplaceListWindow and makePlayerInfo rebuild the deck list and the reserve list of players.
 * makeEventWindowOld uses timeCheck to list only running events, and the bannerReplace coroutines
 * load a texture, then set the atlas and an almost-finished marker.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Array = UnityScript.Lang.Array;

public partial class windowGeneratorScript : MonoBehaviour
{
	//独立したデッキを開くときの親ボタンの初期化
	public virtual IEnumerator makeNewFormationWindow(GameObject button){

		// Defaults used unless the maintenance data enables player change for the current deck
		// tab.
		string editSettingPanelPrefabName = "newEditSettingPanel";
		bool editSettingStrategyFlg = false;

		// The switch applies only when "player_change_maintenance" is the string "0" and
		// "player_change_target_decks" is present and non-empty.
		if(dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") &&
		   dataControlScript.maintenance_detail["player_change_maintenance"] != null &&
		   object.Equals(dataControlScript.maintenance_detail["player_change_maintenance"], "0") &&
		   dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") &&
		   dataControlScript.maintenance_detail["player_change_target_decks"] != null &&
		   !object.Equals(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty)
		){
			// Wrapping the list in commas makes the search match whole entries: with "1,3" the
			// text is ",1,3,", so tab 3 finds ",3," while tab 13 does not.
			string player_change_target_decks = "," + dataControlScript.maintenance_detail["player_change_target_decks"] + ",";
			if(player_change_target_decks.IndexOf("," + editControlScript.currentFormTab.ToString() + ",") != -1){
				// Picks the alternate settings prefab and tells editSettingPanelCreateInit to use
				// the strategy variant.
				editSettingPanelPrefabName = "new2EditSettingPanel";
				editSettingStrategyFlg = true;
			}
		}

		// Both panels must exist under editFormationPanel before editSettingPanelCreateInit and
		// the Find calls below run, so each load is awaited.
		yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormationNewPanel", "editFormationNewPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform , "EDIT"));
		yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));

		GetComponent<editControlScript>().editSettingPanelCreateInit(editSettingStrategyFlg);
				
		// Only the new-formation tab button runs its transition before the list is built; other
		// buttons skip it.
		if(button.name.ToString() == "formationTabNewButton")yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());


		Transform formationChangeWindowPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationChangeWindowPrefab");
		Transform formationInfoPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationInfoPrefab");
		Transform formationStateNormal = GetComponent<loadControlScript>().LoadTPrefab("normalPrefab");
		Transform formationGridPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationGridPrefab");

		// Stored in the editFormationWindowPanel field; the grid is found or created under it
		// next.
		editFormationWindowPanel = UIControl.editPanel.transform.Find("editFormationPanel/editFormationNewPanel/editFormationWindowPanel").transform;

		Transform newGrid = checkAndMakeGrid(formationGridPrefab , editFormationWindowPanel , 138);
		// Y is pinned to -49.5 and the clip centre y to -33.5, while x, z and the clip size are
		// kept.
		editFormationWindowPanel.transform.localPosition = new Vector3(editFormationWindowPanel.transform.localPosition.x,-49.5f,editFormationWindowPanel.transform.localPosition.z );
		((UIPanel)editFormationWindowPanel.GetComponent(typeof(UIPanel))).clipRange = new Vector4( ((UIPanel)editFormationWindowPanel.GetComponent(typeof(UIPanel))).clipRange.x , -33.5f ,  ((UIPanel)editFormationWindowPanel.GetComponent(typeof(UIPanel))).clipRange.z , ((UIPanel)editFormationWindowPanel.GetComponent(typeof(UIPanel))).clipRange.w );


		// The back button's target and message are set from editPanelType; any value other than 0
		// or 1 leaves the button as the prefab set it.
		Transform changeTarget = editFormationWindowPanel.transform.parent.transform.Find("formationChangeTopPanel/editFormationNewBackButton").transform;


		if (editControlScript.editPanelType == 0) {
			((transitionButtonScript)(changeTarget).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = UIControl.editTopPanel.gameObject;
			((UIButtonMessage)(changeTarget).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "editFormationTabReplace";
		}

		else if(editControlScript.editPanelType == 1){
			((transitionButtonScript)(changeTarget).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = UIControl.userMatchTopPanel.gameObject;
			((UIButtonMessage)(changeTarget).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "editFormationTabReplace2";
		}
		
		// compStrategyKey compares against oldStrategy, so the strategy matched on the previous
		// call is the one that returns 1 on this call.
		oldStrategy = oldEditNewStrategy;


		// Advances only for windows actually created, so skipped forms leave no gaps in the index
		// passed to rewrite.
		int i=0;
		var slideInWindows= new Array(); //新規作成に表示位置を変更する必要があるウィンドウ	
		foreach (System.Collections.Generic.Dictionary<string,System.Object> formObj in dataControlScript.form.Values) {


			// Forms whose strategy returns 0 from compStrategyKey get no window at all.
			if (compStrategyKey(button.name , (string)GetComponent<editControlScript>().getFormData((string)formObj["form_unique_id"]) ) != 0) { //戦略が新規のもの以外を入れる

				// ウィンドウ格納変数の作成
				Transform instancedWindow = Instantiate(formationChangeWindowPrefab) as Transform;
				// The window receives its index, the shared delay, the grid to join and the
				// editSettingPanel object.
				instancedWindow.gameObject.GetComponent<rewriteFormationChangeScript>().rewrite( i ,delay,newGrid,gameObject , gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editFormationPanel/editSettingPanel").gameObject);
				Transform instancedFormationInfoPrefab = Instantiate(formationInfoPrefab) as Transform;
				instancedFormationInfoPrefab.GetComponent<rewriteFormationInfoScript>().rewrite( instancedWindow ,gameObject.GetComponent<editControlScript>() ,formObj  , gameObject );
								
				// 0 means the form is in no deck, 1 means it is in a deck whose main_flg is "1",
				// and 2 is added per other deck; two non-main decks give 4 with both ids in hitID.
				int useStatus = 0;
				Array hitID = new Array();
				
				foreach (System.Collections.Generic.Dictionary<string,System.Object> deckObj in DataControlBase.deck.Values) {
						
					if(object.Equals(formObj["form_unique_id"], deckObj["form_unique_id"])){
						Dictionary<string, object> currentDeckObj = DataControlBase.deck[editControlScript.currentFormTab.ToString()] as Dictionary<string, object>;
						// A main deck overwrites any count built so far with 1 and ends the scan.
						if (object.Equals(deckObj["main_flg"], "1")){
							useStatus = 1;
							break;
						}
						hitID.Add(deckObj["deck_id"]);
						useStatus +=2;
					}
								
				}
				
				rewriteFormationChangeScript rewriteFormationChange = instancedWindow.gameObject.GetComponent(typeof(rewriteFormationChangeScript)) as rewriteFormationChangeScript;
				
				//使用上限に到達している場合の処理
				if(useStatus != 0){
					// Any used form gets a state badge filled by rewriteFormationStateScript.
					Transform instancedFormationState = Instantiate(formationStateNormal) as Transform;
					
					if(useStatus == 1){
						// A main-deck form's window name ends in 0, and its badge text is word
						// "37".
						rewriteFormationChange.setName(instancedWindow.gameObject , "formationChangeWindowPrefab" +  0);
						rewriteFormationChange.setName(instancedWindow.transform.Find("animPanel/formationChanegeButton").gameObject , "Button" + formObj["form_unique_id"].ToString());
												
						((rewriteFormationStateScript)instancedFormationState.GetComponent(typeof(rewriteFormationStateScript))).rewrite(instancedFormationInfoPrefab , languageControlScript.getWord("37"));
					}
					
					else if(useStatus >= 2){				
						// The window name and badge use the first deck id found; deck id 2 gives
						// "02" followed by word "1038".
						rewriteFormationChange.setName(instancedWindow.gameObject , "formationChangeWindowPrefab" + hitID[0]);
						rewriteFormationChange.setName(instancedWindow.transform.Find("animPanel/formationChanegeButton").gameObject , "Button" + formObj["form_unique_id"].ToString());
								
						((rewriteFormationStateScript)instancedFormationState.GetComponent(typeof(rewriteFormationStateScript))).rewrite(instancedFormationInfoPrefab , "0" + hitID[0] + languageControlScript.getWord("1038"));
					}
				}
				else{
					((rewriteFormationInfoScript)instancedFormationInfoPrefab.GetComponent(typeof(rewriteFormationInfoScript))).setPositionX(instancedFormationInfoPrefab.transform.Find("formationNameLabel").transform , -115);
					rewriteFormationChange.setName(instancedWindow.transform.Find("animPanel/formationChanegeButton").gameObject , "Button" + formObj["form_unique_id"].ToString());
				}
								
				// A result of 2 means the form's strategy matches the pressed button's strategy.
				int cnt = 2;
				if(cnt == compStrategyKey(button.name , (string)GetComponent<editControlScript>().getFormData((string)formObj["form_unique_id"]) ) ){
					oldEditNewStrategy = (string)GetComponent<editControlScript>().getFormData((string)formObj["form_unique_id"]);
					slideInWindows.Add((windowAnimScript)instancedWindow.transform.Find("animPanel").gameObject.GetComponent(typeof(windowAnimScript)));
				}
												
				i++;
				
			}
			
			
		}
				
		
		// For strategy buttons, the parent's rewriteSpliteScript is updated with the pressed
		// button.
		if(button.name != "formationTabNewButton") ((rewriteSpliteScript)button.transform.parent.gameObject.GetComponent(typeof(rewriteSpliteScript))).rewrite(button);
			
		((UIGrid)newGrid.GetComponent(typeof(UIGrid))).Reposition();
			
		// Runs after Reposition, so each queued window jumps to its last animation frame at its
		// final grid slot.
		foreach (windowAnimScript windowAnim in slideInWindows ) {
			windowAnim.moveToLastFlame();
	    }


		// The new-formation tab button finishes with its transition once the list is built.
		if(button.name.ToString() == "formationTabNewButton")yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
		
		
	//新規デッキが見つかったら赤再生アイコンを表示
	public virtual void checkNewFormation(string form_id , Transform newFormIconPrefab){

		// "newForm_ids" holds comma-separated ids; a matching id shows the icon and is removed, so
		// the icon appears only once per id.
		if(PlayerPrefs.HasKey("newForm_ids")){

			string getStr = PlayerPrefs.GetString("newForm_ids");
			// Each entry is compared as a whole string, so "1" does not match "12".
			string[] ids = getStr.Split(char.Parse(","));

			for(int j=0;j<ids.Length;j++){
				if(form_id == ids[j]){
					newFormIconPrefab.gameObject.SetActive(true);

					if (ids.Length > 1){
						getStr = string.Empty;
						// The list is rebuilt without every copy of form_id: "5,8,9" with id "8"
						// becomes "5,9,".
						for (var p=0; p<ids.Length; p++) {
							if(form_id != ids[p]){
								getStr += ids[p] + ",";
							}
						}

						if(getStr != string.Empty){
							// Drops the trailing comma; if nothing is left, the key is deleted.
							getStr = getStr.Remove(getStr.Length - 1);
							PlayerPrefs.SetString("newForm_ids", getStr);
						}
						else PlayerPrefs.DeleteKey("newForm_ids");
					}
					else PlayerPrefs.DeleteKey("newForm_ids");

					break;
				}
			}
		}
	}
		
	
		
	
	/// <summary>
	/// Returns 2 when the strategy equals the localized word for the button's strategy (319, 41 or
	/// 318). It returns 1 when the strategy equals oldStrategy and the button is the new-tab or
	/// change button, and 0 otherwise; the 2 check comes first, so it wins when both hold.
	/// </summary>
	public virtual int compStrategyKey(string buttonName , string strategy){
		if (strategy == languageControlScript.getWord("319") && buttonName == "breakthroughButton" ||
		    strategy == languageControlScript.getWord("41") && buttonName == "sideAttackButton" ||
		    strategy == languageControlScript.getWord("318") && buttonName == "counterButton") return 2;
		
		if (strategy == oldStrategy && buttonName == "formationTabNewButton"|| strategy == oldStrategy && buttonName == "formationChangeButton") return 1;
		
		return 0;
	}
	
	/// <summary>
	/// Yields one frame and does nothing else.
	/// </summary>
	public virtual IEnumerator makeScoutWindow(){
		yield return null;
	}
	
	
	public virtual void makeReplaceListWindow(int sortType)
	{
				
		// Only the left panel is checked; when it has a grid, the grids of both panels are
		// destroyed before being rebuilt.
		if(leftListPanel.transform.Find("grid") != null)
		{
			Destroy(leftListPanel.transform.Find("grid").gameObject);
			Destroy(rightListPanel.transform.Find("grid").gameObject);
		}
				
		Dictionary<string, object> player = null;
		
		// Sorting first means playerList is read below in the chosen order.
		sortPlayerList(sortType); //並び順を適応する
		string [] playerUniqueIDs = new string[DataControlBase.player.Count];
		
		// The first 16 entries of editControlScript.playerUniqueIDs are the deck slots shown on
		// the left.
		Array deckUniqueIDs = new Array(16);
		for (var i2=0;i2<16;i2++) {
			deckUniqueIDs[i2]=editControlScript.playerUniqueIDs[i2];
		}
		
		
		
		for (var i=0; i<dataControlScript.playerList.Count; i++) {

			player=dataControlScript.playerList[i] as Dictionary<string, object>;
			// The right list gets every player from the sorted playerList.
			playerUniqueIDs[i]= player["player_unique_id"].ToString();
		}
		
		
		makePlayerInfo(leftListPanel , deckUniqueIDs , editPlayerReplaceListLeftCamera);
		
		
		//予備リスト
		makePlayerInfo(rightListPanel , playerUniqueIDs , editPlayerReplaceListRightCamera);

	}
	
	
	//選手リストの作成
	public virtual void makePlayerInfo(Transform panel , Array playerUniqueIDs , UIDraggableCamera camera){
		// Each call adds a new child named "grid", which makeReplaceListWindow finds and destroys
		// on the next rebuild.
		Transform playerReplaceListPrefab = GetComponent<loadControlScript>().LoadTPrefab("editPlayerReplaceListPrefab");
		
		Transform replaceListGridPrefab = GetComponent<loadControlScript>().LoadTPrefab("replaceListGridPrefab");
		Transform grid = Instantiate(replaceListGridPrefab) as Transform;
		grid.gameObject.name = "grid";
		grid.transform.parent = panel.transform;
		grid.transform.localPosition = new Vector3(0,0,0);
		grid.transform.localScale = new Vector3(1,1,1);
		
		//selectedゲットとか、パフォーマンス削減用
		Array deckUniqueIDs = new Array(16);
		for (var i=0; i<16; i++) {
			deckUniqueIDs[i]=editControlScript.playerUniqueIDs[i];
		}
		
		float defaultZ = 0;
		int keyValue = 0;
		
		bool canHaveFlg = false;
		
		foreach (var playerUniqueID in playerUniqueIDs) {
			
			// On the right panel, a player who is already among the 16 deck ids sets canHaveFlg
			// and gets no row, so the reserve list shows only players outside the deck.
			if(panel.gameObject.name == "rightListPanel"){
				canHaveFlg = false;
				foreach (var deckPlayerUniqueID in deckUniqueIDs){
				
					if(object.Equals(deckPlayerUniqueID, playerUniqueID))
					{
						canHaveFlg = true;
						break;
					}
				}
			}
			
			if(panel.gameObject.name == "leftListPanel" || !canHaveFlg)
			{
				Transform formationButton = Instantiate(playerReplaceListPrefab) as Transform;
				((UIButtonMessage)formationButton.gameObject.GetComponent(typeof(UIButtonMessage))).target = gameObject;
				
				formationButton.transform.parent = grid.transform;
				((UIDragCamera)formationButton.GetComponent(typeof(UIDragCamera))).draggableCamera = camera;
				
				// Only the world z is forced to 0; x and y stay as the parent gave them.
				formationButton.transform.position = new Vector3(formationButton.transform.position.x , 
				                                                 formationButton.transform.position.y ,
				                                                 defaultZ);
								
				formationButton.transform.localScale = new Vector3(1,1,1);
				// The player unique id is passed to each child's text before
				// playerReplaceListReplace fills in the row.
				widgetControl.setTextInChildren((string)playerUniqueID, formationButton.gameObject);
				
				
				//スタメンテキストの生成		
				GetComponent<editControlScript>().playerReplaceListReplace(formationButton);		
				
				if(panel.gameObject.name == "leftListPanel"){
					// The first 11 left rows move posLabel to y -10 and show the starting-member
					// word "218".
					if(keyValue < 11){
						formationButton.transform.Find("posLabel").transform.localPosition = new Vector3(formationButton.transform.Find("posLabel").transform.localPosition.x , -10f , formationButton.transform.Find("posLabel").transform.localPosition.z);
						((UILabel)formationButton.transform.Find("startingMemberLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("218"); //ローカライズ対応済み
					}
					// D4 pads the count to four digits, so keyValue 7 gives "L0007"; right rows
					// get "R" names.
					formationButton.gameObject.name = "L" + keyValue.ToString("D4");
				}
				else formationButton.gameObject.name = "R" + keyValue.ToString("D4");
				
				// Only created rows count, so the right names stay contiguous even when deck
				// players are skipped.
				keyValue ++;
			}
		}
		
		

		((UITable)grid.GetComponent(typeof(UITable))).Reposition();
		
	}

	
	
	/*	MAIN WINDOW	起動時に1度だけ表示	*/
	// The older main-screen form; makeInfoWindow (windowGeneratorScript.PanelSettersAndFormationChange.cs) builds the list.
	public virtual IEnumerator makeInfoWindowOld (Transform otherInfoPanel , UIDraggableCamera camera , bool fold){
				
		// A fresh grid from mainInfoGridPrefab is placed at the origin of otherInfoPanel.
		Transform otherInfoTemplatePanel = GetComponent<loadControlScript>().LoadTPrefab("mainInfoGridPrefab");
		Transform grid = Instantiate(otherInfoTemplatePanel) as Transform;
		grid.transform.parent = otherInfoPanel;
		grid.transform.localPosition = new Vector3(0,0,0);
		object surveyFlg = PlayerPrefs.GetInt("surveyFlg"); //アンケートアンロックフラグ
		var evel = new Array(dataControlScript.news); //運営からのお知らせ


		//新着の_に番号を振っていき、一致した場合はウィンドウを開く
		if (dataControlScript.news.Count == 0)  evel.Clear();


		// News is built only when a first news entry exists. Otherwise the default banner is shown
		// with an empty news object and download set to true.
		if(evel.Count > 0){
			// Only the first news entry is built, at index 0, and its coroutine is started without
			// being awaited.
			StartCoroutine(makeInfoWindow2Old(grid, camera , (Dictionary<string, object>) dataControlScript.news[0], 0 , fold));
		}else{
			StartCoroutine(bannerReplace(760,170 , new Dictionary<string, object>() , otherInfoPanel.transform.Find("defaultBaner").GetComponent(typeof(UISprite)) as UISprite , true));
		}

		// Yields a single frame after starting the child coroutine.
		yield return null;
		
	}
	
	

	
	/*	運営からのお知らせ	*/
	// The older form; makeInfoWindow2 (windowGeneratorScript.PanelSettersAndFormationChange.cs) builds the row with MakeInfoWindow2Generator.
	public virtual IEnumerator makeInfoWindow2Old (Transform otherInfoPanel , UIDraggableCamera camera , Dictionary<string, object> newsObj , int index , bool fold){
		
		// A row from mainInfoUnderPanelPrefab is placed at the grid origin.
		Transform otherInfoTemplatePanel = GetComponent<loadControlScript>().LoadTPrefab("mainInfoUnderPanelPrefab");
		Transform infoPanel = Instantiate(otherInfoTemplatePanel) as Transform;
		infoPanel.transform.parent = otherInfoPanel;
		infoPanel.transform.localPosition = new Vector3(0,0,0);
		bool flg = false;
		// Any index other than 0 passes true to rewriteInfosScript.rewrite, along with the "new"
		// tag.
		if(index != 0) flg = true;
		yield return StartCoroutine(((rewriteInfosScript)infoPanel.GetComponent(typeof(rewriteInfosScript))).rewrite(infoPanel , index , newsObj , "new" , flg , fold));
		
	}


	/// <summary>
	/// True only when start &lt;= now &lt; end, where now is the device time shifted by timeShift
	/// seconds. With a start of 10:00 and an end of 12:00, 11:00 gives true and 12:00 gives false;
	/// any exception while parsing gives false.
	/// </summary>
	public virtual bool timeCheck(string startTimeString, string endTimeString )
	{
		try{
			DateTime nowTime = System.DateTime.Now.AddSeconds(gameControlScript.timeShift);
			DateTime currentTime = GetComponent<gameControlScript>().getDateTime(startTimeString);
			
			if(nowTime < currentTime) return false; //現在時刻よりも前だったらスルー
			
			currentTime = GetComponent<gameControlScript>().getDateTime(endTimeString);
			
			if(nowTime < currentTime) return true;
			return false;
		}
		catch(Exception){
			return false;
		}
	}
	
	
	
	// The older form over DataControlBase.events; makeEventWindow (windowGeneratorScript.PanelSettersAndFormationChange.cs)
	// builds the list from dataControlScript.news with MakeEventWindowGenerator.
	public virtual IEnumerator makeEventWindowOld(Transform otherEventWindowPanel , UIDraggableCamera camera)
	{		
		
		// Event keys are sorted so rows are added in key order.
		Array dateArray=new Array(DataControlBase.events.Keys);
		dateArray.Sort();
		
		foreach (string key in dateArray){
			
			System.Collections.Generic.Dictionary<string, System.Object> eventsData = DataControlBase.events[key] as System.Collections.Generic.Dictionary<string, System.Object>;
			
			// Events outside their start/end window get no row.
			if(timeCheck(eventsData["start_time"].ToString() , eventsData["end_time"].ToString()) ) {
				
				Transform eventInfoPrefab = GetComponent<loadControlScript>().LoadTPrefab("eventInfoGridPrefab");
				
				Transform grid = null;
				
				//二個目以降なら今までのグリッドを格納
				if(otherEventWindowPanel.transform.childCount > 0) grid = otherEventWindowPanel.transform.GetChild(otherEventWindowPanel.transform.childCount - 1);
				//一つ目ならグリッドを作成
				if(grid == null || !gameControlScript.timeRangeCheck(eventInfoPrefab.transform.localScale.y + grid.localPosition.y , gameObject , true )) {
					eventInfoPrefab = GetComponent<loadControlScript>().LoadTPrefab("eventInfoGridPrefab");
					grid = Instantiate(eventInfoPrefab) as Transform;
					grid.transform.parent = otherEventWindowPanel;
					grid.transform.localPosition = new Vector3(0,0,0);
					grid.transform.localScale = new Vector3(1,1,1);
				}
				
				
				// Random.Range with ints excludes the upper bound, so this yields 1 or 2 and picks
				// one of the two tags.
				int category= UnityEngine.Random.Range(1,3); //1:選手 2:監督
				string categoryText = string.Empty;
				switch(category){
				case 1:
					categoryText = "events_0005"; //ローカライズ対応用タグ
					break;
				case 2:
					categoryText = "events_0004";
					break;
				}

				Transform prefab = GetComponent<loadControlScript>().LoadTPrefab("eventInfoInGridPrefab");
				Transform childGrid = Instantiate(prefab) as Transform;
				// The static instantiateNumber counter keeps row names distinct across calls.
				childGrid.name = "eventInfoInfo" + gameControlScript.instantiateNumber;
				gameControlScript.instantiateNumber ++;
				childGrid.parent = grid.transform;
				childGrid.transform.localPosition = new Vector3(0,0,0);
				childGrid.transform.localScale = new Vector3(1,1,1);
				
				
				Transform timerLabel = childGrid.transform.Find("timerLabel").transform;
				Transform LabelTitle = childGrid.transform.Find("titleLabel").transform;
				Transform timeBar = childGrid.transform.Find("timeBar").transform;
				Transform eventInfo = childGrid.transform.Find("eventInfo").transform;
				Transform labelType = eventInfo.transform.Find("labelType").transform;
				
				((UISprite)labelType.transform.Find("card").gameObject.GetComponent(typeof(UISprite))).enabled = false;
				((UILabel)LabelTitle.gameObject.GetComponent(typeof(UILabel))).text = eventsData["title"].ToString();
				((UILabel)labelType.FindChild("typeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord(categoryText); ; 
				
				//残り時間テキスト
				((noticeTimerScript)childGrid.gameObject.GetComponent(typeof(noticeTimerScript))).targetTimeString = eventsData["end_time"].ToString(); //タイマーの対象時間
				((noticeTimerScript)childGrid.gameObject.GetComponent(typeof(noticeTimerScript))).init();

				object text = GetComponent<dataControlScript>().replaceMasterData("events" , eventsData["image_num"].ToString() , "image" );

				//event_informations
				Transform sprite = eventInfo.Find("eventBanner").gameObject.transform.Find("spriteBanner");
				((UISprite)sprite.gameObject.GetComponent(typeof(UISprite))).spriteName = "banner";
				// The banner key is image_num with "1" appended, so image 7 loads "71"; this row
				// waits for the load before reading the resource below.
				yield return StartCoroutine(GetComponent<dataControlScript>().loadBannerTexture(200 , 200 , System.String.Concat(eventsData["image_num"].ToString(),"1"),false));
				
				text = GetComponent<dataControlScript>().replaceMasterData("banner" , System.String.Concat(eventsData["image_num"].ToString(),"1"));
				// The loaded banner is looked up under resourceManager as "banner" plus that key,
				// and its first atlas entry is used as the material.
				windowResourceScript banner = GetComponent<dataControlScript>().resourceManager.transform.Find(System.String.Concat("banner" , eventsData["image_num"].ToString() , "1")).gameObject.GetComponent(typeof(windowResourceScript)) as windowResourceScript;
				((UIAtlas)sprite.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial  = banner.atlas[0] as Material;



				
			}
		}
		
	}

	
	/* ウィンドウの処理		*/
	public virtual IEnumerator bannerReplace(int width , int height , Dictionary<string, object> newsObj , UISprite bannerSprite , bool downLoad){

		//ダウンロード
		if(downLoad)yield return StartCoroutine(GetComponent<dataControlScript>().loadBannerTexture(width , height , newsObj["image_num"].ToString() , true));
		
		
		// If the resource child is missing, the coroutine stops and the almost-finished marker is
		// left as it was.
		if((bool)GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"])){
			bannerSprite.atlas = ((UIAtlas)GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"]).gameObject.GetComponent(typeof(UIAtlas)));
			bannerSprite.spriteName = "banner";
		}else{ yield break;}
			
			
		// The marker shows when end_time is within one day of shifted now: an end 20 hours away
		// shows it, 30 hours away hides it. Without end_time it is left unchanged.
		if(((Dictionary<string, object>)newsObj).ContainsKey("end_time")){
			if(System.DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1)>=System.DateTime.Parse(newsObj["end_time"].ToString()))
			{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
			}else{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
			}
		}

	}
	
	/// <summary>
	/// Same flow as bannerReplace, but it uses loadBannerTexture2, the "columnbanner" prefix and
	/// the sprite name the caller supplies.
	/// </summary>
	public virtual IEnumerator bannerReplace2(int width , int height , Dictionary<string, object> newsObj , UISprite bannerSprite , bool downLoad , string bannerName){

			
		//ダウンロード
		if(downLoad)yield return StartCoroutine(GetComponent<dataControlScript>().loadBannerTexture2(width , height , newsObj["image_num"].ToString() , true));
		
		
		if((bool)GetComponent<dataControlScript>().resourceManager.transform.Find("columnbanner" + newsObj["image_num"])){
			bannerSprite.atlas = ((UIAtlas)GetComponent<dataControlScript>().resourceManager.transform.Find("columnbanner" + newsObj["image_num"]).gameObject.GetComponent(typeof(UIAtlas)));
			bannerSprite.spriteName = bannerName;
		}else{ yield break;}
			
		
		if(((Dictionary<string, object>)newsObj).ContainsKey("end_time")){
			if(System.DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1)>=System.DateTime.Parse(newsObj["end_time"].ToString()))
			{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
			}else{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
			}
		}
		
	}
	
	/// <summary>
	/// Same flow as bannerReplace2, using loadBannerTexture3 and the "writerbanner" prefix.
	/// </summary>
	public virtual IEnumerator bannerReplace3(int width , int height , Dictionary<string, object> newsObj , UISprite bannerSprite , bool downLoad , string bannerName){
		
		
		//ダウンロード
		if(downLoad)yield return StartCoroutine(GetComponent<dataControlScript>().loadBannerTexture3(width , height , newsObj["image_num"].ToString() , true));
		
		
		if((bool)GetComponent<dataControlScript>().resourceManager.transform.Find("writerbanner" + newsObj["image_num"])){
			bannerSprite.atlas = ((UIAtlas)GetComponent<dataControlScript>().resourceManager.transform.Find("writerbanner" + newsObj["image_num"]).gameObject.GetComponent(typeof(UIAtlas)));
			bannerSprite.spriteName = bannerName;
		}else{ yield break;}
		
		
		if(((Dictionary<string, object>)newsObj).ContainsKey("end_time")){
			if(System.DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1)>=System.DateTime.Parse(newsObj["end_time"].ToString()))
			{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
			}else{
				if((bool)bannerSprite.transform.parent.Find("almostFinishedPanel")) bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
			}
		}
		
	}

}
