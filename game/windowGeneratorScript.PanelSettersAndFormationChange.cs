using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class windowGeneratorScript : MonoBehaviour
{
	// Fills the two cards of one CP or CT holder. The holder "CPCard0004" shows schedule entries 8
	// (upper card) and 9 (lower card), the numbering getIDFromButton reads back.
	public virtual void fillCardHolder(Transform holder, List<object> schedule, Action<string, GameObject, Dictionary<string, object>> cardReplace)
	{
		int firstNumber = int.Parse(holder.gameObject.name.Substring(6)) * 2;
		string[] cards = { "upperCardPrefab", "lowerCardPrefab" };
		for (int i = 0; i < cards.Length; i++)
		{
			Dictionary<string, object> data = firstNumber + i < schedule.Count ? schedule[firstNumber + i] as Dictionary<string, object> : null;
			if (data != null) cardReplace((firstNumber + i).ToString(), holder.Find(cards[i]).gameObject, data);
		}
	}

	// Panels that are loaded on demand are handed over by their controllers once loaded, because
	// Awake runs before they exist.
	public virtual void setLeftListPanel(Transform panel)
	{
		leftListPanel = panel;
	}

	public virtual void setRightListPanel(Transform panel)
	{
		rightListPanel = panel;
	}

	public virtual void setEditPlayerReplaceListLeftCamera(UIDraggableCamera camera)
	{
		editPlayerReplaceListLeftCamera = camera;
	}

	public virtual void setEditPlayerReplaceListRightCamera(UIDraggableCamera camera)
	{
		editPlayerReplaceListRightCamera = camera;
	}

	public virtual void setFormationChangeWindowPanel(Transform panel)
	{
		formationChangeWindowPanel = panel;
	}

	public virtual void setFormShopTopList(Transform panel)
	{
		formShopTopList = panel;
	}

	public virtual void setManagerFormInfoPanel2(Transform panel)
	{
		managerFormInfoPanel2 = panel;
	}

	public virtual void setManagerListPanel(Transform panel)
	{
		managerListPanel = panel;
	}

	public virtual void setColumnTopList(Transform panel)
	{
		columnTopList = panel;
	}

	public virtual void setColumnMainPanel(Transform panel)
	{
		columnMainPanel = panel;
	}

	public virtual void setColumnBackNumberList(Transform panel)
	{
		columnBackNumberList = panel;
	}

	public virtual void setCPCenterCardPanel(Transform panel)
	{
		CPCenterCardPanel = panel;
	}

	public virtual void setCTCenterCardPanel(Transform panel)
	{
		CTCenterCardPanel = panel;
	}

	/// <summary>
	/// Same pattern as makeCPWindow: the CT list of four cards, built by MakeCTWindowGenerator.
	/// </summary>
	public virtual IEnumerator makeCTWindow()
	{
		return new MakeCTWindowGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// The news list of the other menu, built by makeOtherInfoPanel from dataControlScript.news.
	/// </summary>
	public virtual IEnumerator makeInfoWindow(Transform otherInfoPanel, UIDraggableCamera camera, bool fold)
	{
		return makeOtherInfoPanel(otherInfoPanel, camera, fold);
	}

	/// <summary>
	/// One news row for newsObj at index, built by MakeInfoWindow2Generator.
	/// </summary>
	public virtual IEnumerator makeInfoWindow2(Transform otherInfoPanel, UIDraggableCamera camera, Dictionary<string, object> newsObj, int index, bool fold)
	{
		return new MakeInfoWindow2Generator(otherInfoPanel, camera, newsObj, index, fold, this).GetEnumerator();
	}

	/// <summary>
	/// The event list (news of type "1"), built by MakeEventWindowGenerator.
	/// </summary>
	public virtual IEnumerator makeEventWindow(Transform otherEventWindowPanel, UIDraggableCamera camera)
	{
		return new MakeEventWindowGenerator(otherEventWindowPanel, camera, this).GetEnumerator();
	}

	/// <summary>
	/// The event banner list of the other menu: the same event list as makeEventWindow, built in
	/// the banner panel.
	/// </summary>
	public virtual IEnumerator makeEventBunnerWindow(Transform otherEventWindowPanel, UIDraggableCamera camera)
	{
		return new MakeEventWindowGenerator(otherEventWindowPanel, camera, this).GetEnumerator();
	}

	/// <summary>
	/// Waits one frame so the new anchors and the reposition take effect, then brings the scroll
	/// view back to the start of its content.
	/// </summary>
	public virtual IEnumerator DelayNotifyDestroy(Transform scrollView)
	{
		yield return null;
		if (scrollView != null && scrollView.GetComponent<UIScrollView>() != null)
		{
			scrollView.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	/// <summary>
	/// Places the eleven players of displayPanel on the coach's very good formation at index (its
	/// very_good_form_ids, looked up in coachList["form"]). An id with no entry there leaves the
	/// players where they are.
	/// </summary>
	public virtual void makeFormationPreview(Transform infoPanel, GameObject displayPanel, int coachID, int index)
	{
		Dictionary<string, object> coachList = (Dictionary<string, object>)dataControlScript.coachList["coach_list"];
		Dictionary<string, object> formList = (Dictionary<string, object>)dataControlScript.coachList["form"];
		if (!coachList.ContainsKey(coachID.ToString())) return;
		Dictionary<string, object> managerObj = (Dictionary<string, object>)coachList[coachID.ToString()];
		string[] formArr = managerObj["very_good_form_ids"].ToString().Split(char.Parse(","));
		if (index >= formArr.Length || !formList.ContainsKey(formArr[index])) return;
		Dictionary<string, object> formObj = (Dictionary<string, object>)formList[formArr[index]];
		GetComponent<editControlScript>().placePlayerToFormationPos(Camera.main, formObj["pos_x_players"].ToString(), formObj["pos_y_players"].ToString(), displayPanel);
	}

	/// <summary>
	/// The formation change list: the owned formations whose strategy compStrategyKey accepts for
	/// the pressed button, each with a button named "Button" + form_unique_id that
	/// onFormationChangeButton reads back. Built like makeNewFormationWindow, in the panel given by
	/// setFormationChangeWindowPanel.
	/// </summary>
	public virtual void makeFormationChangeWindow(GameObject button)
	{
		Transform formationChangeWindowPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationChangeWindowPrefab");
		Transform formationInfoPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationInfoPrefab");
		Transform formationStateNormal = GetComponent<loadControlScript>().LoadTPrefab("normalPrefab");
		Transform formationGridPrefab = GetComponent<loadControlScript>().LoadTPrefab("formationGridPrefab");

		Transform newGrid = checkAndMakeGrid(formationGridPrefab, formationChangeWindowPanel, 138);

		// The change list keeps its own last strategy, as the new list keeps oldEditNewStrategy.
		oldStrategy = oldEditChangeStrategy;

		int i = 0;
		List<windowAnimScript> slideInWindows = new List<windowAnimScript>();
		foreach (Dictionary<string, object> formObj in dataControlScript.form.Values)
		{
			string strategy = (string)GetComponent<editControlScript>().getFormData((string)formObj["form_unique_id"]);
			int strategyKey = compStrategyKey(button.name, strategy);
			if (strategyKey == 0) continue;

			Transform instancedWindow = Instantiate(formationChangeWindowPrefab) as Transform;
			instancedWindow.gameObject.GetComponent<rewriteFormationChangeScript>().rewrite(i, delay, newGrid, gameObject, UIControl.editPanel.transform.Find("editFormationPanel/editSettingPanel").gameObject);
			// The window's button changes the deck's formation instead of making a new deck.
			instancedWindow.transform.Find("animPanel/formationChanegeButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onFormationChangeButton";
			Transform instancedFormationInfoPrefab = Instantiate(formationInfoPrefab) as Transform;
			instancedFormationInfoPrefab.GetComponent<rewriteFormationInfoScript>().rewrite(instancedWindow, GetComponent<editControlScript>(), formObj, gameObject);

			// As in makeNewFormationWindow: 1 when the main deck uses the formation, 2 per other
			// deck using it, 0 when no deck does.
			int useStatus = 0;
			List<object> hitID = new List<object>();
			foreach (Dictionary<string, object> deckObj in DataControlBase.deck.Values)
			{
				if (object.Equals(formObj["form_unique_id"], deckObj["form_unique_id"]))
				{
					if (object.Equals(deckObj["main_flg"], "1"))
					{
						useStatus = 1;
						break;
					}
					hitID.Add(deckObj["deck_id"]);
					useStatus += 2;
				}
			}

			rewriteFormationChangeScript rewriteFormationChange = instancedWindow.gameObject.GetComponent<rewriteFormationChangeScript>();
			if (useStatus != 0)
			{
				Transform instancedFormationState = Instantiate(formationStateNormal) as Transform;
				if (useStatus == 1)
				{
					rewriteFormationChange.setName(instancedWindow.gameObject, "formationChangeWindowPrefab" + 0);
					instancedFormationState.GetComponent<rewriteFormationStateScript>().rewrite(instancedFormationInfoPrefab, languageControlScript.getWord("37"));
				}
				else
				{
					rewriteFormationChange.setName(instancedWindow.gameObject, "formationChangeWindowPrefab" + hitID[0]);
					instancedFormationState.GetComponent<rewriteFormationStateScript>().rewrite(instancedFormationInfoPrefab, "0" + hitID[0] + languageControlScript.getWord("1038"));
				}
			}
			else
			{
				instancedFormationInfoPrefab.GetComponent<rewriteFormationInfoScript>().setPositionX(instancedFormationInfoPrefab.transform.Find("formationNameLabel").transform, -115);
			}
			rewriteFormationChange.setName(instancedWindow.transform.Find("animPanel/formationChanegeButton").gameObject, "Button" + formObj["form_unique_id"].ToString());

			if (strategyKey == 2)
			{
				oldEditChangeStrategy = strategy;
				slideInWindows.Add(instancedWindow.transform.Find("animPanel").gameObject.GetComponent<windowAnimScript>());
			}
			i++;
		}

		newGrid.GetComponent<UIGrid>().Reposition();

		foreach (windowAnimScript windowAnim in slideInWindows)
		{
			windowAnim.moveToLastFlame();
		}
	}

	/// <summary>
	/// The back numbers of one column type (dataControlScript.column_content_list, filled by
	/// getColumnContentList): one button per article, newest first, laid out like the column top
	/// list. Each button's intNum holds the article's seq_id for onColumnTypeButton.
	/// </summary>
	public virtual void makeColumnBackNumberList()
	{
		Transform gridPrefab = GetComponent<loadControlScript>().LoadTPrefab("columnTopGrid");
		Transform grid = checkAndMakeGrid(gridPrefab, columnBackNumberList.Find("listPanel"), 220f);
		GameObject buttonPrefab = GetComponent<loadControlScript>().LoadPrefab("columunTopButtonPrefab");
		Dictionary<string, object> contentList = (Dictionary<string, object>)dataControlScript.column_content_list["content_list"];
		foreach (Dictionary<string, object> contentData in contentList.Values)
		{
			string[] dateAndTime = contentData["start_date"].ToString().Split(char.Parse(" "));
			string[] dateParts = dateAndTime[0].Split(char.Parse("-"));
			string[] timeParts = dateAndTime[1].Split(char.Parse(":"));
			// The same inverted-date name as the top list, so the sorted grid shows the newest
			// article first.
			string name = (2500 - UnityBuiltins.parseInt(dateParts[0])).ToString("0000") + "_" + (12 - UnityBuiltins.parseInt(dateParts[1])).ToString("00") + "_" + (31 - UnityBuiltins.parseInt(dateParts[2])).ToString("00") + "_" + (24 - UnityBuiltins.parseInt(timeParts[0])).ToString("00") + "_" + (60 - UnityBuiltins.parseInt(timeParts[1])).ToString("00") + "_" + (60 - UnityBuiltins.parseInt(timeParts[2])).ToString("00") + "_" + UnityBuiltins.parseInt(contentData["seq_id"].ToString()).ToString("00000");
			GameObject button = Instantiate(buttonPrefab) as GameObject;
			button.name = name;
			button.transform.parent = grid.transform;
			button.transform.localPosition = new Vector3(0f, 0f, 0f);
			button.transform.localScale = new Vector3(1f, 1f, 1f);
			button.transform.Find("animPanel/Button").gameObject.GetComponent<objectInfoScript>().intNum = UnityBuiltins.parseInt(contentData["seq_id"].ToString());
			button.transform.Find("animPanel/LabelPanel/TitleLabel").gameObject.GetComponent<UILabel>().text = contentData["title"].ToString();
			button.transform.Find("animPanel/LabelPanel/dateLabel").gameObject.GetComponent<UILabel>().text = "[ffa900]" + UnityBuiltins.parseInt(dateParts[1]).ToString() + languageControlScript.getWord("230") + UnityBuiltins.parseInt(dateParts[2]).ToString() + languageControlScript.getWord("1056") + timeParts[0] + ":" + timeParts[1] + languageControlScript.getWord("1057");
		}
		grid.gameObject.GetComponent<UIGrid>().sorted = true;
		grid.gameObject.GetComponent<UIGrid>().Reposition();
	}
}
