/*
 * Builds and refreshes the present box screen: it loads row prefabs, lists the shared
 * dataControlScript.present dictionary as player or item rows by item_type, keeps the tab buttons,
 * get-all button and count badges in step, and handles claiming every present at once.
 * setDataForOtherControlScript must run first, and setPresentWindowPanel and
 * setPresentWindowCamera must run before makePresentBox, since the grid is built from those
 * references. rewriteOtherPresentPanel is the entry point: it loads the prefabs, sets the title,
 * then runs presentBoxInit, which refreshes the buttons and badges and draws the current tab.
 * selectMode is shared by the tab buttons and the list builder. The two badge counters are
 * recounted from data after a bulk claim and decremented by onPresentGetButton2 after a single
 * claim.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class rewritePresentManagerScript : MonoBehaviour
{
	private UILabel uiLabelTitle;

	private presentBoxControlScript presentBoxControl;

	private GameObject objPresentBoxButton;

	private otherControlScript otherControl;

	private widgetControlScript widgetControl;

	private bool checkPresentBox;

	private Transform otherPresentPanel;

	private Transform otherPopUpPanel;

	private dataControlScript dataControl;

	/// <summary>
	/// Badge counts: presents whose item_type is "2" go to presentPlayerNum, and all others go to
	/// presentItemNum.
	/// </summary>
	private int presentPlayerNum;

	private int presentItemNum;

	/// <summary>
	/// Current tab: 0 lists player presents, 1 lists every other item type; the constructor starts
	/// on the item tab.
	/// </summary>
	private int selectMode;

	private windowGeneratorScript windowGenerator;

	private Transform presentGrid;

	private Transform presentItem;

	private Transform presentPlayer;

	private Transform noPresent;

	private loadControlScript loadControl;

	private Transform presentWindowPanel;

	private UIDraggableCamera presentWindowCamera;

	private Transform newFormationPresentStamp;

	public rewritePresentManagerScript()
	{
		selectMode = 1;
	}

	/// <summary>
	/// Only stores references; nothing is loaded or drawn until setData or rewriteOtherPresentPanel
	/// runs.
	/// </summary>
	public virtual void setDataForOtherControlScript(UILabel uiLabelTitle_tmp, presentBoxControlScript presentBoxControl_tmp, GameObject objPresentBoxButton_tmp, Transform otherPresentPanel_tmp, dataControlScript dataControl_tmp, windowGeneratorScript windowGenerator_tmp, loadControlScript loadControl_tmp, otherControlScript otherControl_tmp, Transform otherPopUpPanel_tmp, widgetControlScript widgetControl_tmp)
	{
		uiLabelTitle = uiLabelTitle_tmp;
		presentBoxControl = presentBoxControl_tmp;
		objPresentBoxButton = objPresentBoxButton_tmp;
		otherPresentPanel = otherPresentPanel_tmp;
		dataControl = dataControl_tmp;
		windowGenerator = windowGenerator_tmp;
		loadControl = loadControl_tmp;
		otherControl = otherControl_tmp;
		otherPopUpPanel = otherPopUpPanel_tmp;
		widgetControl = widgetControl_tmp;
	}

	public virtual void setData()
	{
		// Each prefab is kept as a template and cloned with Instantiate in makePresentBox; the
		// component on presentItem is also called directly when rows are marked as received after
		// a bulk claim.
		presentGrid = loadControl.LoadTPrefab("presentGridPrefab");
		presentItem = loadControl.LoadTPrefab("presentItemPrefab");
		presentPlayer = loadControl.LoadTPrefab("presentPlayerPrefab");
		noPresent = loadControl.LoadTPrefab("noPresentPrefab");
		newFormationPresentStamp = loadControl.LoadTPrefab("fomationNewStamp");
	}

	public virtual IEnumerator rewriteOtherPresentPanel()
	{
		setData();
		uiLabelTitle.text = languageControlScript.getWord("197");
		// StartCoroutine runs a coroutine up to its first yield at once, so the grid is filled
		// before the transition starts; only the final frame wait of makePresentBox overlaps it.
		StartCoroutine(presentBoxInit());
		yield return StartCoroutine(((transitionButtonScript)objPresentBoxButton.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual IEnumerator presentBoxInit()
	{
		checkPresentBox = true;
		changeSelectButtonStatus();
		changeGetAllButton();
		// Counts are rebuilt from data here, so the badges match the box before the list is drawn.
		presentBadgeCheckAndReplace();
		yield return StartCoroutine(makePresentBox(selectMode));
	}

	public virtual void presentBadgeCheckAndReplace()
	{
		presentPlayerNum = 0;
		presentItemNum = 0;
		// An empty box leaves both counts at zero, which hides both badges.
		if (dataControlScript.present.Count != 0)
		{
			Dictionary<string, object> presentObj = default(Dictionary<string, object>);
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.present.Values);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				presentObj = (current as Dictionary<string, object>) ?? ((Dictionary<string, object>)RuntimeServices.Coerce(current, typeof(Dictionary<string, object>)));
				// Only item_type "2" counts as a player; every other type, including unknown ones,
				// counts as an item, matching the split used in makePresentBox.
				if (presentObj["item_type"].ToString() == "2")
				{
					presentPlayerNum++;
				}
				else
				{
					presentItemNum++;
				}
			}
		}
		presentBadgeReplace();
	}

	public virtual void presentBadgeReplace()
	{
		// A badge is shown only for a count of one or more; at zero it is hidden rather than
		// showing "0".
		if (presentPlayerNum >= 1)
		{
			((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/playerButton/otherInfo")).gameObject.SetActive(true);
			((UILabel)((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/playerButton/otherInfo/Label")).gameObject.GetComponent(typeof(UILabel))).text = presentPlayerNum.ToString();
		}
		else
		{
			((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/playerButton/otherInfo")).gameObject.SetActive(false);
		}
		if (presentItemNum >= 1)
		{
			((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo")).gameObject.SetActive(true);
			((UILabel)((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo/Label")).gameObject.GetComponent(typeof(UILabel))).text = presentItemNum.ToString();
		}
		else
		{
			((Component)((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo")).gameObject.SetActive(false);
		}
	}

	public virtual IEnumerator onPresentSelectButton(GameObject button)
	{
		// Pressing the tab already in view does nothing, so the list is not rebuilt; a button with
		// any other name is ignored too.
		if (button.name == "playerButton" && selectMode != 0)
		{
			selectMode = 0;
			changeSelectButtonStatus();
			yield return StartCoroutine(makePresentBox(selectMode));
		}
		else if (button.name == "otherItemButton" && selectMode != 1)
		{
			selectMode = 1;
			changeSelectButtonStatus();
			yield return StartCoroutine(makePresentBox(selectMode));
		}
	}

	public virtual IEnumerator onAllPresentGetButton(GameObject button)
	{
		// presentResult is static on presentBoxControlScript and is zeroed each time, so totals
		// from an earlier claim don't carry over.
		presentBoxControlScript.presentResult["itemCnt"] = 0;
		presentBoxControlScript.presentResult["playerCnt"] = 0;
		presentBoxControlScript.presentResult["fcCnt"] = 0;
		presentBoxControlScript.presentResult["spCnt"] = 0;
		if (dataControlScript.present.Count > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.present.Values);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				Dictionary<string, object> presentObj = (current as Dictionary<string, object>) ?? ((Dictionary<string, object>)RuntimeServices.Coerce(current, typeof(Dictionary<string, object>)));
				// Types "1" and "6" add one each to itemCnt, "2" adds one player, "4" and "7" add
				// their item_count to fcCnt, and "5" adds its item_count to spCnt; any other type
				// is not tallied. For example, two type "4" presents with counts 100 and 50 give
				// fcCnt 150.
				if (presentObj["item_type"].ToString() == "1" || presentObj["item_type"].ToString() == "6")
				{
					presentBoxControlScript.presentResult["itemCnt"] = UnityBuiltins.parseInt(presentBoxControlScript.presentResult["itemCnt"].ToString()) + 1;
				}
				else if (presentObj["item_type"].ToString() == "2")
				{
					presentBoxControlScript.presentResult["playerCnt"] = UnityBuiltins.parseInt(presentBoxControlScript.presentResult["playerCnt"].ToString()) + 1;
				}
				else if (presentObj["item_type"].ToString() == "4" || presentObj["item_type"].ToString() == "7")
				{
					presentBoxControlScript.presentResult["fcCnt"] = UnityBuiltins.parseInt(presentBoxControlScript.presentResult["fcCnt"].ToString()) + UnityBuiltins.parseInt(presentObj["item_count"].ToString());
					UnityRuntimeServices.Update(enumerator, presentObj);
				}
				else if (presentObj["item_type"].ToString() == "5")
				{
					presentBoxControlScript.presentResult["spCnt"] = UnityBuiltins.parseInt(presentBoxControlScript.presentResult["spCnt"].ToString()) + UnityBuiltins.parseInt(presentObj["item_count"].ToString());
					UnityRuntimeServices.Update(enumerator, presentObj);
				}
			}
			// The claim is refused before any request if the players would overflow the roster:
			// with playerCnt 48, three player presents and max_player_cnt 50, 48 + 3 = 51 > 50, so
			// the player-full popup opens and the coroutine ends. With an empty box this check is
			// skipped and the request is still sent.
			if (dataControlScript.playerCnt + UnityBuiltins.parseInt(presentBoxControlScript.presentResult["playerCnt"].ToString()) > UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["max_player_cnt"].ToString()))
			{
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)((Component)otherPopUpPanel).transform.Find("presentPopUpPlayerFull")).gameObject;
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				yield break;
			}
		}
		// The request coroutine is awaited and dataControlScript.result is read afterwards; only 1
		// leads to the UI update, so on any other value the rows, badges and buttons stay as they
		// were.
		yield return StartCoroutine(dataControl.sendReceivePresentAll());
		if (dataControlScript.result == 1)
		{
			// Every button under the grid is switched to the received state through the component
			// on the presentItem prefab, so the rows on screen are covered whichever tab is
			// showing.
			Component[] buttons = ((Component)((Component)otherPresentPanel).transform.Find("otherPresentWindowPanel/presentWindowPanel/grid")).gameObject.GetComponentsInChildren(typeof(UIButtonMessage));
			for (int i = 0; i < buttons.Length; i++)
			{
				((rewriteItemAndPlayer)((Component)presentItem).gameObject.GetComponent(typeof(rewriteItemAndPlayer))).buttonChangeToReReceived(((Component)(UIButtonMessage)buttons[i]).gameObject);
			}
			((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)((Component)otherPopUpPanel).transform.Find("popUpPresentResult")).gameObject;
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// The badge and get-all refresh run after the result popup transition finishes,
			// recounting from the box as it stands after the request.
			presentBadgeCheckAndReplace();
			changeGetAllButton();
			otherControl.getOtherInfoCount();
		}
	}

	/// <summary>
	/// After one present is claimed the counters are decremented rather than recounted, so they
	/// rely on presentBadgeCheckAndReplace having set them first; the get-all button is checked
	/// against the box itself.
	/// </summary>
	public virtual void onPresentGetButton2(Dictionary<string, object> presentObj)
	{
		otherControl.getOtherInfoCount();
		if (RuntimeServices.EqualityOperator(presentObj["item_type"], "2"))
		{
			presentPlayerNum--;
		}
		else
		{
			presentItemNum--;
		}
		changeGetAllButton();
		presentBadgeReplace();
	}

	public virtual IEnumerator makePresentBox(int selectMode)
	{
		// The grid is made from presentWindowPanel and presentWindowCamera, so both setters must
		// have run before this.
		Transform grid = windowGenerator.checkAndMakeGridWithDragCamera(presentGrid, presentWindowPanel, new Vector3(0, 0, 0), presentWindowCamera);
		List<object> presentListWithSort = new List<object>(dataControlScript.present.Count);
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.present.Values);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			Dictionary<string, object> presentObj = (current as Dictionary<string, object>) ?? ((Dictionary<string, object>)RuntimeServices.Coerce(current, typeof(Dictionary<string, object>)));
			presentListWithSort.Add(presentObj);
			UnityRuntimeServices.Update(enumerator, presentObj);
		}
		// Sorted newest first by seq_id; for example, ids 3, 10 and 7 are drawn as 10, 7, 3.
		presentListWithSort.Sort((left, right) => presentDescendingOrder((Dictionary<string, object>)left, (Dictionary<string, object>)right));
		// index advances for every present, shown or skipped, so each row receives its position in
		// the full sorted list rather than its position within the current tab.
		int index = 0;
		bool isItemEmpty = false;
		Transform presentPrefab = null;
		IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(presentListWithSort);
		while (enumerator2.MoveNext())
		{
			object current2 = enumerator2.Current;
			Dictionary<string, object> presentObj2 = (current2 as Dictionary<string, object>) ?? ((Dictionary<string, object>)RuntimeServices.Coerce(current2, typeof(Dictionary<string, object>)));
			// Tab 0 builds rows only for item_type "2", and tab 1 builds rows for every other
			// type, so each present appears in exactly one tab.
			if (selectMode == 0)
			{
				if (presentObj2["item_type"].ToString() == "2")
				{
					presentPrefab = Instantiate(presentPlayer) as Transform;
					((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).initialize(widgetControl, presentObj2, newFormationPresentStamp, false, index, grid, presentWindowCamera);
					UnityRuntimeServices.Update(enumerator2, presentObj2);
					((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).makePresentPlayerOne(grid, presentObj2, index);
					UnityRuntimeServices.Update(enumerator2, presentObj2);
					((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).replacePlayerLabel();
					isItemEmpty = true;
				}
			}
			else if (presentObj2["item_type"].ToString() != "2")
			{
				presentPrefab = Instantiate(presentItem) as Transform;
				((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).initialize(widgetControl, presentObj2, newFormationPresentStamp, true, index, grid, presentWindowCamera);
				UnityRuntimeServices.Update(enumerator2, presentObj2);
				((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).makePresentItemOne(grid, presentObj2, index);
				UnityRuntimeServices.Update(enumerator2, presentObj2);
				((rewriteItemAndPlayer)((Component)presentPrefab).GetComponent(typeof(rewriteItemAndPlayer))).replaceItemLabel();
				isItemEmpty = true;
			}
			index++;
		}
		// isItemEmpty turns true once any row is made; if the tab made none, a single noPresent
		// row is put in the grid instead.
		if (!isItemEmpty)
		{
			presentPrefab = Instantiate(noPresent) as Transform;
			((rewriteNoPresentScript)((Component)presentPrefab).gameObject.GetComponent(typeof(rewriteNoPresentScript))).rewriteNoPresent(grid);
		}
		((UITable)((Component)grid).GetComponent(typeof(UITable))).Reposition();
		// The UITable is repositioned after all rows are added, then the coroutine waits one
		// frame.
		yield return null;
	}

	public virtual int presentDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// Reverses the integer comparison of seq_id so that larger ids sort first: seq 5 against
		// seq 9 gives 5.CompareTo(9) = -1, times -1 = 1, which places 5 after 9. Both values are
		// parsed from their string form on every comparison.
		return UnityBuiltins.parseInt(arg0["seq_id"].ToString()).CompareTo(UnityBuiltins.parseInt(arg1["seq_id"].ToString())) * -1;
	}

	public virtual void setPresentWindowPanel(Transform panel)
	{
		presentWindowPanel = panel;
	}

	public virtual void setPresentWindowCamera(UIDraggableCamera camera)
	{
		presentWindowCamera = camera;
	}

	public virtual Transform getOtherPopUpPanel()
	{
		return otherPopUpPanel;
	}

	/// <summary>
	/// The tab of the current selectMode (0 players, 1 items) is lit and cannot be pressed again;
	/// the other tab is greyed and can be pressed.
	/// </summary>
	public virtual void changeSelectButtonStatus()
	{
		// The tab in view has its collider off, so the mode check in onPresentSelectButton is a
		// second guard rather than the only one.
		Transform playerButton = ((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/playerButton");
		Transform itemButton = ((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/otherItemButton");
		((Component)playerButton).gameObject.collider.enabled = selectMode != 0;
		((Component)itemButton).gameObject.collider.enabled = selectMode != 1;
		((UIWidget)(UISprite)((Component)playerButton).gameObject.GetComponent(typeof(UISprite))).color = (selectMode == 0) ? new Color(1f, 1f, 1f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f);
		((UIWidget)(UISprite)((Component)itemButton).gameObject.GetComponent(typeof(UISprite))).color = (selectMode == 1) ? new Color(1f, 1f, 1f, 1f) : new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	/// <summary>
	/// The get-all button works only while the box holds presents; with an empty box it is
	/// greyed and its collider is off, as a claimed row is.
	/// </summary>
	public virtual void changeGetAllButton()
	{
		Transform getAllButton = ((Component)otherPresentPanel).transform.Find("otherPresentSelecterPanel/allGetButton");
		// Counts every present regardless of tab, so on the player tab the button stays enabled
		// while only item presents remain.
		bool hasPresent = dataControlScript.present.Count != 0;
		((Component)getAllButton).gameObject.collider.enabled = hasPresent;
		((UIWidget)(UISprite)((Component)getAllButton).gameObject.GetComponent(typeof(UISprite))).color = hasPresent ? new Color(1f, 1f, 1f, 1f) : new Color(0.68f, 0.68f, 0.68f, 1f);
	}

	public virtual void Main()
	{
	}
}
