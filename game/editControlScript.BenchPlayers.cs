/*
 * Builds and maintains the bench section of the team-edit screen, meaning every player index from
 * 11 up to playerCnt - 1, which is shown in pages of five. createBottomPlayers makes any missing
 * character objects plus blank dummy fillers, createBottomGroup makes one group per page, and
 * setBottomPlayersToGroup moves the characters and dummies into those groups, so these three are
 * meant to run in that order. For the scrolling variant, newCreateBottomPlayers replaces the
 * bottomScrollPanel, and newBottomPlayersRetryReplace then fills its back/current/next pages from
 * playerUniqueIDs. createSubPlayerUniqueIDs and createMargePlayerUniqueIDs rebuild playerUniqueIDs
 * so that the first 16 entries are kept and the remaining players follow in sorted order.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class editControlScript : EditControlBase
{
	/// <summary>
	/// Fills the three pages of the scroll panel: the current page, the page after it and the page
	/// before it. Wrap-around keeps the carousel continuous. A slot that holds no player is hidden.
	/// </summary>
	public virtual void newBottomPlayersRetryReplace(){
		// Bench players are grouped five per page. Example: playerCnt 23 gives 12 bench players,
		// so 12 / 5 = 2 and the remainder is 2. There are three pages, 0 to 2, and page 2 holds
		// two players.
		int retryNum = (dataControlScript.playerCnt - 11) / 5;
		newBottomPlayersMaxIndex = retryNum;
		Debug.Log(retryNum);
		bool flag = false;
		int nokori = (dataControlScript.playerCnt - 11) % 5;
		if ((dataControlScript.playerCnt - 11) % 5 != 0) {
			flag = true;
		} else {
			// When the remainder is zero, the last page is full and its index is one lower.
			// Example: playerCnt 21 gives 10 / 5 = 2 with remainder 0, so the pages are 0 and 1.
			retryNum--;
			newBottomPlayersMaxIndex = retryNum;
		}
		int switchState;
		if (newBottomPlayersCurrentIndex != retryNum) {
			switchState = 11 + newBottomPlayersCurrentIndex * 5 + 5;
		} else {
			if (flag) {
				switchState = 11 + newBottomPlayersCurrentIndex * 5 + nokori;
			} else {
				switchState = 11 + newBottomPlayersCurrentIndex * 5 + 5;
			}
		}
		
		Transform currentPanel = bottomScrollPanel.Find("grid/current").transform;
		int processEnd = 0;
		// processEnd is the number of real players on this page. Only the last page of a partial
		// split has fewer than five.
		if (newBottomPlayersCurrentIndex != retryNum) {
			processEnd = 5;
		} else {
			if (flag) {
				processEnd = nokori;
			} else {
				processEnd = 5;
			}
		}
		// j is the playerUniqueIDs index of the first player on the page. Page p starts at 11 + p
		// * 5. It advances only for filled slots.
		int j = 11 + newBottomPlayersCurrentIndex * 5;
		for(int i = 1; i <= 5; i++){
			// The slot children are named "01" to "05", which is why the format is zero-padded.
			Transform t = currentPanel.transform.Find(i.ToString("00")).transform;
			
			if(i <= processEnd){
				t.gameObject.SetActive(true);
				Dictionary<string, object> d = DataControlBase.player[playerUniqueIDs[j].ToString()] as Dictionary<string, object>;
				// The sprite key is the player's player_id field looked up in
				// DataControlBase.player, not the unique ID. The unique ID is the value written
				// into the slot's text.
				widgetControl.spriteReplace(d["player_id"].ToString(), t.transform.Find("characterPanel").gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[j].ToString(), t.gameObject);
				t.transform.Find("number").gameObject.GetComponent< labelReplaceScript >().id = j.ToString();
				// Each of the two selected IDs is checked. A matching slot gets one selectLight
				// child, created only if none exists yet, and becomes selectedPlayer[k]. A later
				// page holding the same player takes over that reference.
				for(int k = 0; k < 2; k++){
					if(playerUniqueIDs[j].ToString() == selectedPlayerID[k]){
						if(t.transform.Find("characterPanel/selectLight") == false){
							Transform tmp2 = (Transform)Instantiate(selectLightPrefab);
							tmp2.gameObject.name = "selectLight";
							// The prefab and all of its descendants are put on layer 13, the layer
							// the bench characters use in setBottomPlayersToGroup.
							foreach (Transform tr in tmp2.gameObject.GetComponentsInChildren(typeof(Transform))) {
								tr.gameObject.layer = 13;
							}
							tmp2.transform.parent = t.transform.Find("characterPanel").transform;
							tmp2.transform.localScale = new Vector3(1, 1, 1);
							tmp2.transform.localPosition = new Vector3(0 ,0, 0);
						}
						selectedPlayer[k] = t.gameObject;
					}
				}
				if(nameLabel){
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
				}else{
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
				}
				
				j++;
			}else{
				t.gameObject.SetActive(false);
			}
		}
		
		Transform nextPanel = bottomScrollPanel.Find("grid/next").transform;
		// The next page wraps from the last page back to page 0.
		int jjj = newBottomPlayersCurrentIndex;
		if (jjj == retryNum) {
			jjj = 0;
		} else {
			jjj++;
		}
		
		if (jjj != retryNum) {
			processEnd = 5;
		} else {
			if (flag) {
				processEnd = nokori;
			} else {
				processEnd = 5;
			}
		}
		j = 11 + jjj * 5;
		for(int i = 1; i <= 5; i++){
			Transform t = nextPanel.transform.Find(i.ToString("00")).transform;
			
			if(i <= processEnd){
				t.gameObject.SetActive(true);
				Dictionary<string, object> d = DataControlBase.player[playerUniqueIDs[j].ToString()] as Dictionary<string, object>;
				widgetControl.spriteReplace(d["player_id"].ToString(), t.transform.Find("characterPanel").gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[j].ToString(), t.gameObject);
				t.transform.Find("number").gameObject.GetComponent< labelReplaceScript >().id = j.ToString();
				for(int k = 0; k < 2; k++){
					if(playerUniqueIDs[j].ToString() == selectedPlayerID[k]){
						if(t.transform.Find("characterPanel/selectLight") == false){
							Transform tmp2 = (Transform)Instantiate(selectLightPrefab);
							tmp2.gameObject.name = "selectLight";
							foreach (Transform tr in tmp2.gameObject.GetComponentsInChildren(typeof(Transform))) {
								tr.gameObject.layer = 13;
							}
							tmp2.transform.parent = t.transform.Find("characterPanel").transform;
							tmp2.transform.localScale = new Vector3(1, 1, 1);
							tmp2.transform.localPosition = new Vector3(0 ,0, 0);
						}
						selectedPlayer[k] = t.gameObject;
					}
				}
				
				if(nameLabel){
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
				}else{
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
				}
				j++;
			}else{
				t.gameObject.SetActive(false);
			}
		}
		
		Transform backPanel = bottomScrollPanel.Find("grid/back").transform;
		// The previous page wraps from page 0 to the last page. With a single page, back, current
		// and next all show the same players.
		int kkk = newBottomPlayersCurrentIndex;
		if (kkk == 0) {
			kkk = retryNum;
		} else {
			kkk--;
		}
		if (kkk != retryNum) {
			processEnd = 5;
		} else {
			if (flag) {
				processEnd = nokori;
			} else {
				processEnd = 5;
			}
		}
		j = 11 + kkk * 5;
		for(int i = 1; i <= 5; i++){
			Transform t = backPanel.transform.Find(i.ToString("00")).transform;
			
			if(i <= processEnd){
				t.gameObject.SetActive(true);
				Dictionary<string, object> d = DataControlBase.player[playerUniqueIDs[j].ToString()] as Dictionary<string, object>;
				widgetControl.spriteReplace(d["player_id"].ToString(), t.transform.Find("characterPanel").gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[j].ToString(), t.gameObject);
				t.transform.Find("number").gameObject.GetComponent< labelReplaceScript >().id = j.ToString();
				for(int k = 0; k < 2; k++){
					if(playerUniqueIDs[j].ToString() == selectedPlayerID[k]){
						if(t.transform.Find("characterPanel/selectLight") == false){
							Transform tmp2 = (Transform)Instantiate(selectLightPrefab);
							tmp2.gameObject.name = "selectLight";
							foreach (Transform tr in tmp2.gameObject.GetComponentsInChildren(typeof(Transform))) {
								tr.gameObject.layer = 13;
							}
							tmp2.transform.parent = t.transform.Find("characterPanel").transform;
							tmp2.transform.localScale = new Vector3(1, 1, 1);
							tmp2.transform.localPosition = new Vector3(0 ,0, 0);
						}
						selectedPlayer[k] = t.gameObject;
					}
				}
				
				if(nameLabel){
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
				}else{
					t.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
					t.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
				}
				j++;
			}else{
				t.gameObject.SetActive(false);
			}
		}
	}

	// 下部リスト内のみのプレイヤーIDを作成
	public virtual void createSubPlayerUniqueIDs () {
		// Builds the list of players that are not in the first 16 entries of playerUniqueIDs.
		// Those players keep the sorted order of playerList.
		Dictionary<string, object> d = null;
		string[] allPlayerUniqueIDs = new string[DataControlBase.player.Count];
		((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).sortPlayerList(0);
		for (int i = 0; i < DataControlBase.player.Count; i++) {
			d = (Dictionary<string, object>)dataControlScript.playerList[i];
			allPlayerUniqueIDs[i] = d["player_unique_id"].ToString();
		}
		
		// The size is playerCnt - 16. This assumes each of the first 16 IDs appears among the
		// players being scanned, so that exactly that many remain.
		subPlayerUniqueIDs = new UnityScript.Lang.Array(dataControlScript.playerCnt - 16);
		int cnt = 0;
		for(int i = 0; i < dataControlScript.playerCnt; i++){
			bool flag = false;
			for(int j = 0; j < 16; j++){
				// A plain linear scan over the 16 kept IDs. object.Equals compares the string
				// values.
				if(object.Equals(allPlayerUniqueIDs[i], playerUniqueIDs[j]))flag = true;
			}
			if(!flag){
				subPlayerUniqueIDs[cnt] = allPlayerUniqueIDs[i];
				cnt++;
			}
		}
	}

	
	// 結合
	public virtual void createMargePlayerUniqueIDs () {
		// Call this after createSubPlayerUniqueIDs. It keeps entries 0 to 15 and appends
		// subPlayerUniqueIDs after them.
		UnityScript.Lang.Array tmpPlayerIDs = new UnityScript.Lang.Array(16);
		for(int i = 0; i < 16; i++){
			tmpPlayerIDs[i] = playerUniqueIDs[i];
		}

		// Reallocating the array discards its contents, which is why the first 16 entries are
		// copied out beforehand.
		playerUniqueIDs = new UnityScript.Lang.Array(dataControlScript.playerCnt);

		for(int i = 0; i < 16; i++){
			playerUniqueIDs[i] = tmpPlayerIDs[i];
		}

		for(int i = 0; i < dataControlScript.playerCnt-16; i++){
			playerUniqueIDs[i+16] = subPlayerUniqueIDs[i];
		}
	}

	/// <summary>
	/// Removes every dummy filler under the grid, then removes the bench characters whose index is
	/// no longer below playerCnt.
	/// </summary>
	public virtual void deleteBottomPlayer () {

		Transform blayerGroup = editSetting.transform.FindChild ("editSettingCenterPanel/playersPanel/bottomScrollPanel/grid").transform;
		List<Transform> dummyList = new List<Transform>();
		// The matches are collected first and destroyed in a second pass, so nothing is destroyed
		// while the children are being enumerated.
		foreach (Transform tc in blayerGroup.gameObject.GetComponentsInChildren(typeof(Transform))) {
			string tn = tc.name;
			if(tn.IndexOf("dummy") != -1){
				dummyList.Add(tc);
			}
		}
		foreach (Transform tc in dummyList) {
			Destroy(tc.gameObject);
		}

		// Only indices from the new playerCnt up to oldPlayerCnt - 1 are removed. getFindString
		// gives each one's path inside its group.
		for (int i = dataControlScript.playerCnt ; i < oldPlayerCnt; i++) {
			if(editSetting.Find(getFindString(i)) != null){
				Destroy(editSetting.Find(getFindString(i)).gameObject, 0.0f);
			}

		}
	}

	public virtual void deleteGroup () {
		Transform blayerGroup = editSetting.transform.FindChild ("editSettingCenterPanel/playersPanel/bottomScrollPanel/grid").transform;
		// The group count is the ceiling of benchCount / 5. Example: 12 bench players gives 2 + 1
		// = 3 groups.
		int groupCnt = (dataControlScript.playerCnt-11) / 5;
		if ((dataControlScript.playerCnt - 11) % 5 != 0) {
			groupCnt++;
		}
		// The loop walks BottomGroupPrefab1, 2, and so on, and stops at the first number that does
		// not exist. Every group after groupCnt is destroyed.
		for (int i = 1; blayerGroup.transform.Find("BottomGroupPrefab" + i); i++) {
			if (i > groupCnt) {
				Destroy (blayerGroup.transform.Find ("BottomGroupPrefab" + i).gameObject);
			}
		}
	}

	/// <summary>
	/// Creates bench characters directly under playersPanel. setBottomPlayersToGroup later moves
	/// them into their groups.
	/// </summary>
	public virtual void createBottomPlayers () {
		Transform blayerPanel = editSetting.transform.Find ("editSettingCenterPanel/playersPanel").transform;
		List<Transform> dummyList = new List<Transform>();
		foreach (Transform tc in blayerPanel.gameObject.GetComponentsInChildren(typeof(Transform))) {
			string tn = tc.name;
			if(tn.IndexOf("dummy") != -1){
				dummyList.Add(tc);
			}
		}
		foreach (Transform tc in dummyList) {
			Destroy(tc.gameObject);
		}
		// A character already present at its grouped path is skipped. The object name is the index
		// plus one, so index 11 becomes editSettingCharacterPrefab12.
		for (int i = 11; i < dataControlScript.playerCnt; i++) {
			if (editSetting.Find (getFindString (i)) == null) {
				Transform tt = (Transform)Instantiate (bottomCharacterPrefab);
				tt.name = "editSettingCharacterPrefab" + (i + 1);
				tt.transform.parent = blayerPanel.transform;
				((UIButtonMessage)tt.GetComponent (typeof(UIButtonMessage))).target = gameObject;
			}
		}

		// Dummies pad the last group to five slots. Example: a remainder of 2 needs 3 dummies,
		// named dummy1 to dummy3.
		if((dataControlScript.playerCnt-11) % 5 != 0){
			int dummyPlayerCnt = 5 - (dataControlScript.playerCnt-11) % 5;
			for (int i = 0; i < dummyPlayerCnt; i++) {
				if (editSetting.Find ("editSettingCenterPanel/playersPanel/dummy" + (i+1)) == null) {
					Transform tt = (Transform)Instantiate (editDummyPlayer);
					tt.name = "dummy"+(i+1);
					tt.transform.parent = blayerPanel.transform;
				}
			}
		}
	}
	/// <summary>
	/// Replaces the whole scroll panel with a fresh instance. newBottomPlayersRetryReplace later
	/// reads the instance through the bottomScrollPanel field.
	/// </summary>
	public virtual void newCreateBottomPlayers () {
		if (editSetting.transform.Find ("editSettingCenterPanel/playersPanel/bottomScrollPanel") != null) {
			Destroy(editSetting.transform.Find("editSettingCenterPanel/playersPanel/bottomScrollPanel").gameObject);
		}
		GameObject newPanel = (GameObject)Instantiate (newBottomPlayers);
		newPanel.name = "bottomScrollPanel";
		newPanel.transform.parent = editSetting.transform.Find ("editSettingCenterPanel/playersPanel").transform;
		bottomScrollPanel = newPanel.transform;
		newPanel.transform.localScale = new Vector3(1, 1, 1);
		// The panel is placed at y = -1000 in playersPanel's local space.
		newPanel.transform.localPosition = new Vector3(0 ,-1000, 0);
		newPanel.SetActive(true);
		((bottomScrollReplaceer)newPanel.gameObject.GetComponent (typeof(bottomScrollReplaceer))).substitution = editSetting.transform.Find ("editSettingBotSubPanel/substitutionPanel").transform;
		((bottomScrollReplaceer)newPanel.gameObject.GetComponent (typeof(bottomScrollReplaceer))).targetPanel1 = editSetting.transform.Find ("editSettingBottomNamePanel/bottomNamePanel1").transform;
		((bottomScrollReplaceer)newPanel.gameObject.GetComponent (typeof(bottomScrollReplaceer))).targetPanel2 = editSetting.transform.Find ("editSettingBottomNamePanel/bottomNamePanel2").transform;
		((bottomScrollReplaceer)newPanel.gameObject.GetComponent (typeof(bottomScrollReplaceer))).targetSetter ();
		((bottomScrollReplaceer)newPanel.gameObject.GetComponent (typeof(bottomScrollReplaceer))).currentNum = newBottomPlayersCurrentIndex;
		// The arrow buttons are re-enabled only after the panel has been wired up. Its component
		// receives its target panels before targetSetter runs, and then receives the current page
		// index.
		canTapArrowButton = true;
	}
	/// <summary>
	/// Creates any missing group objects, numbered from 1. Each group's drag contents are pointed
	/// at the draggable panel on the grid's parent, so that dragging any group scrolls the whole
	/// list.
	/// </summary>
	public virtual void createBottomGroup () {
		Transform blayerGroup = editSetting.transform.Find ("editSettingCenterPanel/playersPanel/bottomScrollPanel/grid").transform;
		int groupCnt = (dataControlScript.playerCnt-11) / 5;
		if ((dataControlScript.playerCnt - 11) % 5 != 0) {
			groupCnt++;
		}

		for (int i = 1; i <= groupCnt; i++) {
			if (editSetting.transform.FindChild ("editSettingCenterPanel/playersPanel/bottomScrollPanel/grid/BottomGroupPrefab" + i) == null) {
				Transform tt = (Transform)Instantiate (playerGroupPrefab);
				tt.name = "BottomGroupPrefab" + i;
				tt.transform.parent = blayerGroup.transform;
				tt.transform.localPosition = new Vector3(0 ,0, 0);
				tt.transform.localScale = new Vector3(1, 1, 1);
				((UIDragPanelContents)tt.GetComponent (typeof(UIDragPanelContents))).draggablePanel = ((UIDraggablePanel)((Transform)blayerGroup.transform.parent).GetComponent (typeof(UIDraggablePanel)));
			}
		}
	}
	
	public virtual void setBottomPlayersToGroup () {
		// k is a character's name number, which is the index plus one. The first bench player,
		// index 11, is editSettingCharacterPrefab12.
		int k = 12;
		int groupCnt = (dataControlScript.playerCnt-11) / 5;
		Transform newTT = null;
		int useKazuCount = 0;
		if ((dataControlScript.playerCnt - 11) % 5 != 0) {
			groupCnt++;
		}
		for(int i = 1; i <= groupCnt; i++) {
			Transform tgrid = editSetting.Find ("editSettingCenterPanel/playersPanel/bottomScrollPanel/grid/BottomGroupPrefab" + i).transform;
			newTT = tgrid.transform;
			// The inner loop fills at most five slots and stops after the last player, named
			// playerCnt. k still advances when a character is not directly under playersPanel, for
			// example when it is already grouped.
			for(int j = 0; j < 5 && k <= dataControlScript.playerCnt; j++){
				if (editSetting.Find ("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (k)) != null) {
					Transform ttt = editSetting.Find ("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (k)).transform;
					ttt.transform.parent = tgrid.transform;
					// The slots are spaced 116 apart from -232, which gives x positions of -232,
					// -116, 0, 116 and 232.
					ttt.transform.localPosition = new Vector3(-232 + (j*116) ,- 352, 0);
					ttt.transform.localScale = new Vector3(0.88f, 0.88f, 1);
					
					((UIDragPanelContents)ttt.GetComponent (typeof(UIDragPanelContents))).draggablePanel = ((UIDraggablePanel)((Transform)newTT.transform.parent.parent).GetComponent (typeof(UIDraggablePanel)));
					ttt.gameObject.layer = 13;
				}
				k += 1;
				// After the loop, useKazuCount holds the number of slots used in the last group.
				// Example: 12 bench players gives 2.
				useKazuCount = j + 1;
			}
		}
		if ((dataControlScript.playerCnt - 11) % 5 != 0) {
			int dummyPlayerNokori = 5 - ((dataControlScript.playerCnt - 11) % 5);
			int FFFFF = 1;
			// Dummies go into the remaining slots of the last group, newTT. Example: useKazuCount
			// 2 places dummy1 to dummy3 in slots 2, 3 and 4.
			for (int j = useKazuCount; j < 5; j++) {
				if(editSetting.Find ("editSettingCenterPanel/playersPanel/dummy" + (FFFFF)) != null){
					Transform G = editSetting.Find ("editSettingCenterPanel/playersPanel/dummy" + (FFFFF)).transform;
					G.transform.parent = newTT.transform;
					G.transform.localPosition = new Vector3(-232 + (j*116) ,- 352, 0);
					G.transform.localScale = new Vector3(0.88f, 0.88f, 1);
					
					((UIDragPanelContents)G.GetComponent (typeof(UIDragPanelContents))).draggablePanel = ((UIDraggablePanel)((Transform)newTT.transform.parent.parent).GetComponent (typeof(UIDraggablePanel)));

				}
				FFFFF++;
			}
		}
	}

	/// <summary>
	/// Indices 0 to 10 resolve directly under playersPanel. Index 11 and above resolve inside group
	/// 1 + (index - 11) / 5. Example: index 17 gives
	/// BottomGroupPrefab2/editSettingCharacterPrefab18.
	/// </summary>
	public virtual string getFindString (int index) {
		string will_find_string = string.Empty;
		if (index <= 10) {
			will_find_string = "editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (index + 1);
		} else if (index >= 11) {
			will_find_string = "editSettingCenterPanel/playersPanel/bottomScrollPanel/grid/BottomGroupPrefab" + (1+ (index-11) / 5) + 
				"/editSettingCharacterPrefab" + (index + 1);
		}
		return will_find_string;
	}
	/// <summary>
	/// Sets the name-toggle animation to match nameLabel without changing the flag. When the label
	/// is on, the clip plays forward from its end. When the label is off, the clip plays backward
	/// from time 0.
	/// </summary>
	public virtual void nameLabelInit () {
		Debug.Log("nameLabelInit");
		Transform obj = editSetting.Find ("editSettingTopPanel/editSettingTopNameButton/animObj").transform;
		if(nameLabel){
			obj.animation[obj.animation.clip.name].speed = 1;
			obj.animation[obj.animation.clip.name].time = obj.animation[obj.animation.clip.name].length;
			obj.animation.Play();
		}else{
			obj.animation[obj.animation.clip.name].speed = -1f;
			obj.animation[obj.animation.clip.name].time = 0;
			obj.animation.Play();
		}
	}
	/// <summary>
	/// Toggles nameLabel. The clip plays in reverse from its end to switch the label off, or
	/// forward from 0 to switch it on. nameLabelOnOff is called after the flag has been flipped, so
	/// it sees the new value.
	/// </summary>
	public virtual void nameLabelChange () {
		Transform obj = editSetting.Find ("editSettingTopPanel/editSettingTopNameButton/animObj").transform;
		if(nameLabel){
			obj.animation[obj.animation.clip.name].speed = -1f;
			obj.animation[obj.animation.clip.name].time = obj.animation[obj.animation.clip.name].length;
			obj.animation.Play();
			nameLabel = false;
		}else{
			obj.animation[obj.animation.clip.name].speed = +1.0f;
			obj.animation[obj.animation.clip.name].time = 0;
			obj.animation.Play();
			nameLabel = true;
		}
		nameLabelOnOff();
	}
}
