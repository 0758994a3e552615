/*
 * Redraws the squad-edit screen from playerUniqueIDs: entries 0 to 10 fill fixed slots, and later
 * entries are paged five at a time into a bottom scroll strip with current, next and back pages.
 * playerInfoReplace draws the 11 slots and calls newBottomPlayersReplace. It then stores a
 * comma-wrapped id string and empties deckCombo and deckTeamComboCounter before calling sarchCombo
 * for each slot. newBottomPlayersReplace works out the last page index, lets arrotButtonReplace
 * turn the arrows and dragging on or off, fills the three pages, and passes the current page to
 * the scroller's coroutine.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class editControlScript : EditControlBase
{
	public virtual void playerInfoReplace()
	{
		// Starts with a comma and appends "id," for each filled slot, so every id in
		// m_playerIdsStr is wrapped in commas, e.g. ",12,34,", which lets a whole id be matched
		// without partial hits.
		string playerIds = ",";
		for (int i = 0; i < 11; i++)
		{
			Transform slot = editSetting.Find(getFindString(i));
			// A null entry marks an empty slot; it gets an empty sprite and blank text in the else
			// branch.
			Dictionary<string, object> player = playerUniqueIDs[i] != null ? DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string, object> : null;
			Dictionary<string, object> masterPlayer = (player != null) ? (Dictionary<string, object>)player["m_player"] : null;
			if (i < 11 && masterPlayer != null)
			{
				playerIds = playerIds + masterPlayer["player_id"].ToString() + ",";
			}
			if (player != null)
			{
				widgetControl.spriteReplace(player["player_id"].ToString(), slot.Find("characterPanel").gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[i].ToString(), slot.gameObject);
				slot.Find("number").gameObject.GetComponent<labelReplaceScript>().id = i.ToString();
			}
			else
			{
				widgetControl.spriteReplace(string.Empty, slot.Find("characterPanel").gameObject, 1);
				// Concatenating with string.Empty yields an empty string for a null entry, where
				// calling ToString on it would throw.
				widgetControl.setTextInChildren(playerUniqueIDs[i] + string.Empty, slot.gameObject);
			}
		}
		newBottomPlayersReplace();
		m_playerIdsStr = playerIds;
		// Each player list is cleared before the dictionary itself is cleared.
		foreach (string key in deckCombo.Keys)
		{
			List<int> comboPlayers = (List<int>)deckCombo[key];
			comboPlayers.Clear();
		}
		deckCombo.Clear();
		deckTeamComboCounter.Clear();
		// sarchCombo runs only when combo definitions exist; otherwise the counters stay empty and
		// setComboCountLabel shows the cleared state.
		if (dataControlScript.combo.Count != 0)
		{
			for (int j = 0; j < 11; j++)
			{
				sarchCombo(j);
			}
		}
		setComboCountLabel();
	}

	public virtual void arrotButtonReplace(int maxIndex)
	{
		Transform editPanel = UIControl.editPanel.transform;
		string bottomPanelPath = "editFormationPanel/editSettingPanel/editSettingCenterPanel/playersPanel/bottomPanel/";
		Transform leftArrow = editPanel.Find(bottomPanelPath + "leftArrowButton");
		Transform leftArrowSprite = editPanel.Find(bottomPanelPath + "leftArrowButton/sprite");
		Transform rightArrow = editPanel.Find(bottomPanelPath + "rightArrowButton");
		Transform rightArrowSprite = editPanel.Find(bottomPanelPath + "rightArrowButton/sprite");
		// A max index of 0 means a single bench page, so both arrows are greyed, their colliders
		// are disabled and dragging is switched off.
		if (maxIndex == 0)
		{
			leftArrow.gameObject.GetComponent<BoxCollider>().enabled = false;
			UISprite leftSprite = leftArrowSprite.gameObject.GetComponent<UISprite>();
			leftSprite.spriteName = "manager_page_arrow";
			leftSprite.color = new Color(0.8f, 0.8f, 0.8f, 1f);
			leftArrowSprite.localPosition = new Vector3(0f, 0f, 0f);
			leftArrowSprite.localScale = new Vector3(16f, 24f, 1f);
			rightArrow.gameObject.GetComponent<BoxCollider>().enabled = false;
			UISprite rightSprite = rightArrowSprite.gameObject.GetComponent<UISprite>();
			rightSprite.spriteName = "manager_page_arrow";
			rightSprite.color = new Color(0.8f, 0.8f, 0.8f, 1f);
			rightArrowSprite.localPosition = new Vector3(0f, 0f, 0f);
			rightArrowSprite.localScale = new Vector3(16f, 24f, 1f);
			if (bottomScrollPanel != null)
			{
				bottomScrollPanel.gameObject.GetComponent<UIDraggablePanel>().enabled = false;
			}
		}
		else
		{
			leftArrow.gameObject.GetComponent<BoxCollider>().enabled = true;
			UISprite leftSprite = leftArrowSprite.gameObject.GetComponent<UISprite>();
			leftSprite.spriteName = "lighting_panel_arrow";
			leftSprite.color = new Color(1f, 1f, 1f, 1f);
			leftArrowSprite.localPosition = new Vector3(2f, -2f, 0f);
			leftArrowSprite.localScale = new Vector3(21f, 29f, 1f);
			rightArrow.gameObject.GetComponent<BoxCollider>().enabled = true;
			UISprite rightSprite = rightArrowSprite.gameObject.GetComponent<UISprite>();
			rightSprite.spriteName = "lighting_panel_arrow";
			rightSprite.color = new Color(1f, 1f, 1f, 1f);
			rightArrowSprite.localPosition = new Vector3(2f, -2f, 0f);
			rightArrowSprite.localScale = new Vector3(21f, 29f, 1f);
			if (bottomScrollPanel != null)
			{
				bottomScrollPanel.gameObject.GetComponent<UIDraggablePanel>().enabled = true;
			}
		}
	}

	public virtual void newBottomPlayersReplace()
	{
		// Bench players come after the 11 starters, five per page. For example, playerCnt 23 gives
		// 12 bench players: lastIndex 2 and remainder 2, so page 2 shows two slots. With playerCnt
		// 21, 10 / 5 = 2 with remainder 0, so lastIndex drops to 1 below.
		int lastIndex = (dataControlScript.playerCnt - 11) / 5;
		newBottomPlayersMaxIndex = lastIndex;
		Debug.Log(lastIndex);
		bool hasRemainder = false;
		int remainder = (dataControlScript.playerCnt - 11) % 5;
		if (remainder != 0)
		{
			hasRemainder = true;
		}
		else
		{
			lastIndex--;
			newBottomPlayersMaxIndex = lastIndex;
		}
		arrotButtonReplace(lastIndex);

		// The next and back pages wrap around: next from the last page is 0, and back from page 0
		// is lastIndex.
		int nextIndex = newBottomPlayersCurrentIndex;
		if (nextIndex == lastIndex)
		{
			nextIndex = 0;
		}
		else
		{
			nextIndex++;
		}
		int backIndex = newBottomPlayersCurrentIndex;
		if (backIndex == 0)
		{
			backIndex = lastIndex;
		}
		else
		{
			backIndex--;
		}

		string[] pagePaths = { "grid/current", "grid/next", "grid/back" };
		int[] pageIndices = { newBottomPlayersCurrentIndex, nextIndex, backIndex };
		for (int page = 0; page < pagePaths.Length; page++)
		{
			Transform pagePanel = bottomScrollPanel.Find(pagePaths[page]);
			int pageIndex = pageIndices[page];
			// Only the last page can be partial. Slots numbered above count are hidden, and the
			// loop continues without reading playerUniqueIDs for them.
			int count = (pageIndex == lastIndex && hasRemainder) ? remainder : 5;
			// This is the list index of the page's first player; page 1 starts at 11 + 5 = 16.
			int playerIndex = 11 + pageIndex * 5;
			for (int slotNumber = 1; slotNumber <= 5; slotNumber++)
			{
				Transform slot = pagePanel.Find(slotNumber.ToString("00"));
				if (slotNumber > count)
				{
					slot.gameObject.SetActive(false);
					continue;
				}
				slot.gameObject.SetActive(true);
				string uniqueId = playerUniqueIDs[playerIndex].ToString();
				Dictionary<string, object> player = DataControlBase.player[uniqueId] as Dictionary<string, object>;
				widgetControl.spriteReplace(player["player_id"].ToString(), slot.Find("characterPanel").gameObject, 1);
				widgetControl.setTextInChildren(uniqueId, slot.gameObject);
				slot.Find("number").gameObject.GetComponent<labelReplaceScript>().id = playerIndex.ToString();
				// A slot matching either of the two selected ids gets one selectLight child, which
				// is not duplicated if one is already present. The slot object is also recorded in
				// selectedPlayer so it can be found again.
				for (int selected = 0; selected < 2; selected++)
				{
					if (uniqueId == selectedPlayerID[selected])
					{
						if (slot.Find("characterPanel/selectLight") == null)
						{
							Transform selectLight = Object.Instantiate(selectLightPrefab) as Transform;
							selectLight.gameObject.name = "selectLight";
							Component[] children = selectLight.gameObject.GetComponentsInChildren(typeof(Transform));
							for (int c = 0; c < children.Length; c++)
							{
								children[c].gameObject.layer = 13;
							}
							selectLight.parent = slot.Find("characterPanel");
							selectLight.localScale = new Vector3(1f, 1f, 1f);
							selectLight.localPosition = new Vector3(0f, 0f, 0f);
						}
						selectedPlayer[selected] = slot.gameObject;
					}
				}
				// The nameLabel flag shows or hides the name background and the label together.
				slot.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(nameLabel);
				slot.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(nameLabel);
				playerIndex++;
			}
		}

		bottomScrollReplaceer scroller = bottomScrollPanel.gameObject.GetComponent<bottomScrollReplaceer>();
		// The scroller receives the current page index before its fixedReplace coroutine starts.
		scroller.currentNum = newBottomPlayersCurrentIndex;
		StartCoroutine(scroller.fixedReplace());
	}
}
