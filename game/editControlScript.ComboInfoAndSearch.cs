/*
 * Works out which combos the 11 deck slots trigger and builds the combo info panels and the
 * formation tab header. comboInfoReplace writes a comma-wrapped string of the deck's player ids
 * into m_playerIdsStr, clears deckCombo and deckTeamComboCounter, and calls sarchCombo for each
 * slot. sarchCombo passes each new combo id to teamCombo, which counts matching members against
 * m_playerIdsStr and stores their slot indices and reached tier. setComboInfoList later reads
 * those two dictionaries to make one panel per combo, so comboInfoReplace must run first. The tab
 * methods switch the formation tab and refresh its header.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase
{
	public virtual void setComboInfoList(Transform parentGrid)
	{
		// Builds one info panel per active combo, in the order deckCombo.Keys enumerates them;
		// each value is the list of slot indices made by sortdeckComboList.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(deckCombo.Keys);
		while (enumerator.MoveNext())
		{
			string item = (string)enumerator.Current;
			List<int> comboMemList = (List<int>)deckCombo[item];
			Transform parentGrid2 = createComboInfoPanel(parentGrid, comboMemList, item);
			setInfo(parentGrid2, comboMemList, item);
		}
		// The window sits two levels above the grid's parent. Its BoxCollider is turned on only
		// when two or more combos are listed and turned off for zero or one.
		Transform transform = parentGrid.transform.parent.parent.Find("windowPanel/window").transform;
		if (deckCombo.Count <= 1)
		{
			((BoxCollider)((Component)transform).gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		}
		else
		{
			((BoxCollider)((Component)transform).gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
		}
	}

	/// <summary>
	/// The panel is named "comboInfoPanel" plus the combo id, so each combo gets a name different
	/// from the others under the grid.
	/// </summary>
	public virtual Transform createComboInfoPanel(Transform parentGrid, List<int> comboMemList, string comboId)
	{
		Transform transform = (Transform)Instantiate(comboInfoPrefab);
		((UnityEngine.Object)transform).name = "comboInfoPanel" + comboId;
		((Component)transform).transform.parent = parentGrid.transform;
		((Component)transform).transform.localScale = new Vector3(1f,1f,1f);
		// Scale is set back to 1 after reparenting. The fixed z of -22 places every panel at the
		// same depth under the grid.
		Vector3 localPosition = ((Component)transform).transform.localPosition;
		localPosition.z = -22f;
		((Component)transform).transform.localPosition = localPosition;
		return ((Component)transform).transform;
	}

	/// <summary>
	/// The tier stored by teamCombo chooses the text keys: with a counter of 2 the keys read are
	/// "combo2_name" and "combo2_desc". A combo in deckCombo with no counter entry would fail this
	/// lookup.
	/// </summary>
	public virtual void setInfo(Transform infoPanel, List<int> comboMemList, string comboId)
	{
		Dictionary<string,object> comboData = (Dictionary<string,object>)dataControlScript.combo[comboId];
		string comboMem = string.Empty;
		comboMem=("combo"+deckTeamComboCounter[comboId].ToString());
		((UILabel)((Component)((Component)infoPanel).transform.Find("comboNamePanel")).gameObject.GetComponent(typeof(UILabel))).text="[a4e800]"+comboData[comboMem+"_name"].ToString();
		((UILabel)((Component)((Component)infoPanel).transform.Find("comboDescPanel")).gameObject.GetComponent(typeof(UILabel))).text=comboData[comboMem+"_desc"].ToString();
		// The member icons must be created before comboInfoPlayersReplace runs, because that
		// method finds them by the names given here.
		Transform parentPanel = ((Component)((Component)infoPanel).transform.Find("comboPlayerPanel")).transform;
		createComboInfoPlayers(parentPanel, comboMemList);
		comboInfoPlayersReplace(parentPanel, comboMemList);
	}

	/// <summary>
	/// Lays the icons out in rows of six: x = -254 + column*90, first row at y 10, later rows at y
	/// -117. After it, the "line" child is placed 50 units below the last row used.
	/// </summary>
	public virtual void createComboInfoPlayers(Transform parentPanel, List<int> comboMemList)
	{
		int num = 0;
		int num2 = 10;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(comboMemList);
		while (enumerator.MoveNext())
		{
			// Each entry is a slot index from 0 to 10, and the icon name uses index+1. Slot 0
			// becomes "comboInfoCharacter1".
			int num3 = RuntimeServices.UnboxInt32(enumerator.Current);
			Transform transform = (Transform)(Instantiate(editComboInfoPlayerPrefab) as Transform);
			((UnityEngine.Object)transform).name=("comboInfoCharacter"+(num3+1).ToString());
			((Component)transform).transform.parent = parentPanel.transform;
			((Component)transform).transform.localPosition = new Vector3((float)(-254+num*90), (float)num2, -25f);
			((Component)transform).transform.localScale = new Vector3(1f,1f,1f);
			((Component)transform).gameObject.layer = 0;
			num++;
			// Once six icons are placed, the column goes back to 0 and the row moves down. A
			// seventh member lands at (-254, -117).
			if (num == 6)
			{
				num = 0;
				num2 = -117;
			}
		}
		// When exactly six members fill the first row, the loop has already moved to the empty
		// second row. This step puts the line back under row one: y 10 gives a line at -40, while
		// 8 members give -167.
		if (num == 0 && num2 == -117)
		{
			num2 = 10;
		}
		((Component)((Component)parentPanel).transform.Find("line")).transform.localPosition = new Vector3(-27f, (float)(num2-50), -25f);
	}

	/// <summary>
	/// Fills in the icons made by createComboInfoPlayers. Each gets its player sprite and unique id
	/// text. The icon whose player matches the currently selected card also gets a selectLight
	/// child.
	/// </summary>
	public virtual void comboInfoPlayersReplace(Transform parentPanel, List<int> comboMemList)
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(comboMemList);
		while (enumerator.MoveNext())
		{
			int index = RuntimeServices.UnboxInt32(enumerator.Current);
			Transform transform = ((Component)parentPanel).transform.Find("comboInfoCharacter" + (index+1).ToString());
			// The outer player record supplies the sprite id and the "m_player" sub-record
			// supplies the player_id compared below.
			Dictionary<string,object> dictionary = DataControlBase.player[playerUniqueIDs[index].ToString()] as Dictionary<string,object>;
			Dictionary<string,object> dictionary2 = (Dictionary<string,object>)dictionary["m_player"];
			if (!RuntimeServices.EqualityOperator(dictionary, null))
			{
				widgetControl.spriteReplace(dictionary["player_id"].ToString(), ((Component)transform.Find("characterPanel")).gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[index].ToString(), ((Component)transform).gameObject);
				if (selectedPlayer[selectedCard] != null)
				{
					Transform transform2 = selectedPlayer[selectedCard].transform;
					// The selected card keeps its unique id on a labelReplaceScript under
					// "playerUniqueID". That id is turned into a player id so it can be compared
					// with this member's player_id.
					string text = (string)dataControlScript.playerUniqueIDToID(((labelReplaceScript)((Component)((Component)transform2).transform.Find("playerUniqueID")).gameObject.GetComponent(typeof(labelReplaceScript))).id);
					if (dictionary2["player_id"].ToString()==text)
					{
						Transform transform3 = (Transform)(Instantiate(selectLightPrefab) as Transform);
						((UnityEngine.Object)((Component)transform3).gameObject).name=("selectLight");
						// Every transform in the light prefab is set to layer 0, the same layer
						// the icons were given in createComboInfoPlayers.
						Component[] componentsInChildren = ((Component)transform3).gameObject.GetComponentsInChildren(typeof(Transform));
						for (int i = 0; i < componentsInChildren.Length; i++)
						{
							((Component)(Transform)componentsInChildren[i]).gameObject.layer = 0;
						}
						((Component)transform3).transform.parent = ((Component)((Component)transform).transform.Find("characterPanel")).transform;
						((Component)transform3).transform.localScale = new Vector3(1f, 1f, 1f);
						((Component)transform3).transform.localPosition = new Vector3(0f, 0f, 0f);
					}
				}
			}
			else
			{
				// With no player record the sprite is replaced using an empty id, and the unique
				// id text is still written.
				widgetControl.spriteReplace(string.Empty, ((Component)transform.Find("characterPanel")).gameObject, 1);
				widgetControl.setTextInChildren(playerUniqueIDs[index].ToString(), ((Component)transform).gameObject);
			}
		}
	}

	/// <summary>
	/// Does nothing when comboMainte is 1, when there is no combo data, or when the slot is empty.
	/// Otherwise it checks each combo listed in the slot player's "combo_ids".
	/// </summary>
	public virtual void sarchCombo(int index)
	{
		if (comboMainte != 1 && dataControlScript.combo.Count > 0 && playerUniqueIDs[index] != null)
		{
			Dictionary<string,object> dictionary = DataControlBase.player[playerUniqueIDs[index].ToString()] as Dictionary<string,object>;
			Dictionary<string,object> dictionary2 = (Dictionary<string,object>)dictionary["m_player"];
			// combo_ids is a comma-separated list such as "12,40". A null or empty value means the
			// player belongs to no combo.
			if (!RuntimeServices.EqualityOperator(dictionary2["combo_ids"], null) && dictionary2["combo_ids"].ToString()!=string.Empty)
			{
				string[] array = dictionary2["combo_ids"].ToString().Split(new char[]
				{
					char.Parse(",")
				});
				int i = 0;
				string[] array2 = array;
				int num = array2.Length;
				while (i < num)
				{
					// Combo ids already in deckCombo are skipped, so a combo shared by several
					// deck players is evaluated only once per comboInfoReplace pass. Ids missing
					// from the combo table are ignored.
					if (!deckCombo.ContainsKey(array[i]) && dataControlScript.combo.ContainsKey(array[i]))
					{
						Dictionary<string,object> comboObj = (Dictionary<string,object>)dataControlScript.combo[array[i]];
						teamCombo(comboObj, array[i]);
					}
					i++;
				}
			}
		}
	}

	/// <summary>
	/// Counts like teamCombo but checks only tier 1 and does not write deckTeamComboCounter.
	/// </summary>
	public virtual void normalCombo(Dictionary<string,object> comboObj, string comboId)
	{
		string[] array = comboObj["player_ids"].ToString().Split(new char[]
		{
			char.Parse(",")
		});
		int num = 0;
		UnityScript.Lang.Array array2 = new UnityScript.Lang.Array();
		int i = 0;
		string[] array3 = array;
		int num2 = array3.Length;
		while (i < num2)
		{
			// Each id is wrapped in commas before searching m_playerIdsStr, so "12" matches ",12,"
			// but not ",112,". This needs the leading and trailing comma that comboInfoReplace
			// puts on the string.
			string str = ","+array[i] + ",";
			int num3 = m_playerIdsStr.IndexOf(str);
			if (num3 != -1)
			{
				num++;
				array2.Add(array[i]);
			}
			i++;
		}
		// All three tier-1 fields must be present. The combo is recorded when the number of
		// matched members is at least combo1_cnt.
		if (!RuntimeServices.EqualityOperator(comboObj["combo1_cnt"], null) && !RuntimeServices.EqualityOperator(comboObj["combo1_desc"], null) && !RuntimeServices.EqualityOperator(comboObj["combo1_name"], null))
		{
			int num4 = UnityBuiltins.parseInt(comboObj["combo1_cnt"].ToString());
			if (num >= num4)
			{
				List<int> comboMemList = sortdeckComboList(array2);
				deckCombo[comboId] = comboMemList;
			}
		}
	}

	/// <summary>
	/// Records the combo when the matched member count reaches a usable tier. The tier number goes
	/// into deckTeamComboCounter, which setInfo reads for the name and description keys.
	/// </summary>
	public virtual void teamCombo(Dictionary<string,object> comboObj, string comboId)
	{
		string[] array = comboObj["player_ids"].ToString().Split(new char[]
		{
			char.Parse(",")
		});
		int num = 0;
		UnityScript.Lang.Array array2 = new UnityScript.Lang.Array();
		int i = 0;
		string[] array3 = array;
		int num2 = array3.Length;
		while (i < num2)
		{
			string str = ","+array[i] + ",";
			int num3 = m_playerIdsStr.IndexOf(str);
			if (num3 != -1)
			{
				num++;
				array2.Add(array[i]);
			}
			i++;
		}
		// Tiers are tried from 1 to 3. A tier counts only if its count, name and description are
		// all non-null and non-empty. The loop stops at the first tier whose count is met: with
		// counts 2, 3, 4 and 3 matches, tier 1 is recorded.
		int num5 = 0;
		bool flag = false;
		for (int j = 1; j <= 3; j++)
		{
			string text = "combo" + j.ToString() + "_cnt";
			string text2 = "combo" + j.ToString() + "_name";
			string text3 = "combo" + j.ToString() + "_desc";
			if (!RuntimeServices.EqualityOperator(comboObj[text], null) && !RuntimeServices.EqualityOperator(comboObj[text], string.Empty) && !RuntimeServices.EqualityOperator(comboObj[text2], null) && !RuntimeServices.EqualityOperator(comboObj[text2], string.Empty) && !RuntimeServices.EqualityOperator(comboObj[text3], null) && !RuntimeServices.EqualityOperator(comboObj[text3], string.Empty))
			{
				int num6 = UnityBuiltins.parseInt(comboObj[text].ToString());
				if (num >= num6)
				{
					flag = true;
					num5 = j;
					break;
				}
			}
		}
		if (flag)
		{
			List<int> comboMemList = sortdeckComboList(array2);
			deckCombo[comboId] = comboMemList;
			// An existing tier value is kept. comboInfoReplace clears the dictionary first, so
			// within one pass the first recorded tier stays.
			if (!deckTeamComboCounter.ContainsKey(comboId))
			{
				deckTeamComboCounter[comboId] = num5;
			}
		}
	}

	/// <summary>
	/// Turns player ids into deck slot indices in ascending slot order. For ["7","3"] with player 3
	/// in slot 2 and player 7 in slot 5, the result is [2, 5]. A player id found in two slots adds
	/// both slots, and empty slots add nothing.
	/// </summary>
	public virtual List<int> sortdeckComboList(UnityScript.Lang.Array list)
	{
		List<int> list2 = new List<int>();
		for (int i = 0; i < 11; i++)
		{
			Dictionary<string,object> dictionary = playerUniqueIDs[i] != null ? DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string,object> : null;
			Dictionary<string,object> dictionary2 = dictionary != null ? (Dictionary<string,object>)dictionary["m_player"] : null;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(list);
			while (dictionary2 != null && enumerator.MoveNext())
			{
				string text = (string)enumerator.Current;
				if (dictionary2["player_id"].ToString()==text)
				{
					list2.Add(i);
					break;
				}
			}
		}
		return list2;
	}

	public virtual void setComboCountLabel()
	{
		((UILabel)((Component)((Component)this.editSetting).transform.Find("editSettingCenterPanel/infoPanel/comboCountPanel/comboCountLabel")).gameObject.GetComponent(typeof(UILabel))).text = comboCountColorString(this.deckCombo.Count);
	}

	/// <summary>
	/// Puts a colour tag for the count's range in front of the number, in these bands: 0, 1–2, 3–4,
	/// 5–6, 7–9 and 10 or more. A count of 5 gives "[e3b80f]5". A negative count fits no band and
	/// comes back without a tag.
	/// </summary>
	public virtual string comboCountColorString(int count)
	{
		string text = count.ToString();
		if (count == 0)
		{
			text = "[616161]"+text;
		}
		else
		{
			if (count > 0 && count <= 2)
			{
				text=("[00c1ff]"+text);
			}
			else
			{
				if (count > 2 && count <= 4)
				{
					text=("[8fd000]"+text);
				}
				else
				{
					if (count > 4 && count <= 6)
					{
						text=("[e3b80f]"+text);
					}
					else
					{
						if (count > 6 && count <= 9)
						{
							text=("[ce6c00]"+text);
						}
						else
						{
							if (count >= 10)
							{
								text=("[d70000]"+text);
							}
						}
					}
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Rebuilds all combo state from the current slots and then updates the count label. It must
	/// run after the slots change and before setComboInfoList.
	/// </summary>
	public virtual void comboInfoReplace()
	{
		// Starting with "," and adding "id," for each filled slot gives ",7,3,". Every id is then
		// wrapped in commas for the IndexOf search in teamCombo.
		string text = ",";
		for (int i = 0; i < 11; i++)
		{
			Transform playerSlot = ((Component)editSetting.Find(getFindString(i))).transform;
			Dictionary<string,object> dictionary = playerUniqueIDs[i] != null ? DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string,object> : null;
			Dictionary<string,object> dictionary2 = dictionary != null ? (Dictionary<string,object>)dictionary["m_player"] : null;
			if (i < 11 && dictionary2 != null)
			{
				text=(text+dictionary2["player_id"].ToString()+",");
			}
		}
		this.m_playerIdsStr = text;
		// Each member list is emptied before the dictionary is cleared. Any other holder of those
		// list objects will see them empty.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(deckCombo.Keys);
		while (enumerator.MoveNext())
		{
			string key = (string)enumerator.Current;
			List<int> list = (List<int>)deckCombo[key];
			list.Clear();
		}
		deckCombo.Clear();
		deckTeamComboCounter.Clear();
		if (dataControlScript.combo.Count != 0)
		{
			for (int j = 0; j < 11; j++)
			{
				sarchCombo(j);
			}
		}
		this.setComboCountLabel();
	}
	
	/// <summary>
	/// Clears the combo line group's lists, destroys the group, then waits one frame. When the
	/// group is missing it ends at once without yielding.
	/// </summary>
	public virtual IEnumerator deleteComboLine()
	{
		if ((bool)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent"))
		{
			((comboLineControlScript)((Component)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent")).gameObject.GetComponent(typeof(comboLineControlScript))).allListClear();
			Destroy(((Component)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent")).gameObject);
			yield return null;
		}
	}

	public virtual IEnumerator onPlayerListButton2(GameObject button)
	{
		// The button's transition runs to the end before the player detail panel is opened.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		StartCoroutine(this.onPlayerListButtonFromDelete(((Component)((Component)UIControl.editPanel).transform.Find("editPlayerPanel/editPlayerNewDetailPanel")).gameObject));
	}
	
	/// <summary>
	/// Refreshes the header for currentFormTab. The tab sprite index is the tab number minus 3, so
	/// tabs 4, 5 and 6 use sprites 1, 2 and 3. Only the selected tab label is fully opaque; the
	/// others get alpha 0.6.
	/// </summary>
	public virtual void editFormationTabReplace2()
	{
		((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDITSETTINGPANEL");
		this.editFlag = false;
		Transform userMatchTopPanel = UIControl.userMatchTopPanel;
		int num = UnityBuiltins.parseInt(currentFormTab);
		num -= 3;
		((UISprite)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/edit_formation_tab")).GetComponent(typeof(UISprite))).spriteName=("edit_formation_tab"+num);
		for (int i = 4; i <= 6; i++)
		{
			if (currentFormTab==(i))
			{
				((UIWidget)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/tabName" + (i).ToString() + "Label")).GetComponent(typeof(UIWidget))).alpha = 1f;
			}
			else
			{
				((UIWidget)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/tabName" + (i).ToString() + "Label")).GetComponent(typeof(UIWidget))).alpha = 0.6f;
			}
		}
		// A deck stored under this tab number shows the formation panel. Otherwise the copy-or-new
		// panel is shown with a message built from words 753 and 754 around the tab number.
		if (!RuntimeServices.EqualityOperator(DataControlBase.deck[currentFormTab.ToString()], null))
		{
			// The data load is started but not awaited. Lines after it run with whatever deckData
			// and totalCost hold when the coroutine first yields.
			StartCoroutine(editDataInit());
			NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel")).gameObject, true);
			NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTabCopyOrNewPanel")).gameObject, false);
			formationInfoCardReplace(((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab"), deckData["form_unique_id"].ToString());
			formationDotReplace(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/formationImagePrefab")).gameObject, deckData["form_unique_id"].ToString());
			if (totalCost > UnityBuiltins.parseInt(dataControlScript.coach["cost_limit"].ToString()))
			{
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/costErrorPanel")).gameObject, true);
				// The attention mark moves 204 units per tab step. Tab 5 puts it at x 816.
				int num3 = 204 * (currentFormTab - 1);
				Vector3 markPosition = ((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/costErrorPanel/attentionPanel/attentionMarkPanel")).transform.localPosition;
				markPosition.x = num3;
				((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/costErrorPanel/attentionPanel/attentionMarkPanel")).transform.localPosition = markPosition;
			}
			else
			{
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/costErrorPanel")).gameObject, false);
			}
			// For the main deck the copy button's collider is turned off and its icon and label
			// are greyed to 0.68. For any other deck the collider is turned on and the colours are
			// set to white.
			if (currentFormTab == dataControlScript.mainDeck)
			{
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/mainPanel")).gameObject, true);
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/toMainPanel")).gameObject, false);
				((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton")).gameObject.collider.enabled = false;
				((UISprite)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/Background")).gameObject.GetComponent(typeof(UISprite))).spriteName="delete_button";
				((UILabel)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/deleteLabel")).gameObject.GetComponent(typeof(UILabel))).color=new Color(0.68f, 0.68f, 0.68f, 1f);
				((UISprite)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/delete_icon")).gameObject.GetComponent(typeof(UISprite))).color=new Color(0.68f, 0.68f, 0.68f, 1f);
			}
			else
			{
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/mainPanel")).gameObject, false);
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/toMainPanel")).gameObject, true);
				NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton")).gameObject, true);
				((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton")).gameObject.collider.enabled = true;
				((UISprite)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/Background")).gameObject.GetComponent(typeof(UISprite))).spriteName="delete_button";
				((UILabel)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/deleteLabel")).gameObject.GetComponent(typeof(UILabel))).color=new Color(1f, 1f, 1f, 1f);
				((UISprite)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel/formationTabCopyButton/delete_icon")).gameObject.GetComponent(typeof(UISprite))).color=new Color(1f, 1f, 1f, 1f);
			}
		}
		else
		{
			NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTruePanel")).gameObject, false);
			NGUITools.SetActive(((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTabCopyOrNewPanel")).gameObject, true);
			((UILabel)((Component)((Component)userMatchTopPanel).transform.Find("formationTabPanel/formationTabCopyOrNewPanel/infoLabel")).GetComponent(typeof(UILabel))).text=(languageControlScript.getWord("753")+(currentFormTab)+languageControlScript.getWord("754"));
		}
	}
	
	public virtual void onEditTabButton2(GameObject button)
	{
		// The tab number is everything after the first 15 characters of the button name, so
		// buttons must be named as a fixed 15-character prefix followed by the number.
		currentFormTab=(UnityBuiltins.parseInt(button.name.Substring(15)));
		Debug.Log("currentFormTab:::::::::"+currentFormTab);
		this.editFormationTabReplace2();
	}
}
