/*
 * Builds and refreshes a supporter-event screen from the dictionary held in
 * dataControlScript.japanNationalSupportEvent. Init fills the banner, the player's own supporter
 * ID, the share buttons, two gauges and the period labels. It then instantiates reward cells for
 * two lists and starts the gauge animations. allReplace fetches the event again and rewrites the
 * cells Init created, matching them by position, so Init must have run first. The remaining
 * handlers open search and friend-list popups after a server call succeeds, and copy the player's
 * supporter ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Globalization;

[Serializable]
public class supporterEventScript : MonoBehaviour
{
	/// <summary>
	/// Set by Init; every component lookup here (data, loading, UI, widgets, banners) goes through
	/// this object.
	/// </summary>
	public GameObject gameController;
	public GameObject draggablePanel;
	public GameObject bannerPanel;
	public GameObject itemListPanel;
	public GameObject seconditemListPanel;
	public GameObject duringDatePanel;
	public GameObject attentionPanel;
	public GameObject totalGauge;
	public GameObject circleGauge;
	public GameObject sendSupportPanel;
	public GameObject recieveSupportPanel;
	/// <summary>
	/// Filled by Init from supporter_id; read by onSupportIDCopy.
	/// </summary>
	private string mySupporterID = String.Empty;
	public GameObject sharedButtons;
	/// <summary>
	/// Largest supporter_point among type_id "2" items, found in createAndReplaceItemList1 and used
	/// as the divisor of the total gauge ratio; allReplace reuses the value from the last Init
	/// without recomputing it.
	/// </summary>
	private int totalMaxMemNum = 0;
	/// <summary>
	/// Search text stored by setSupporterID and sent by onSupporterSearchButton.
	/// </summary>
	public string seachSupporterIDKeep = String.Empty;
	/// <summary>
	/// Cells created for type_id "1" items, in creation order; allReplace rewrites them by index.
	/// </summary>
	public List<GameObject> itemList1 = new List<GameObject>();
	/// <summary>
	/// Cells created for type_id "2" items, in creation order; allReplace rewrites them by index.
	/// </summary>
	public List<GameObject> itemList2 = new List<GameObject>();

	public virtual void Init(GameObject gameControllerInstance)
	{
		gameController = gameControllerInstance;
		// Puts the draggable panel back at local y 0 before the cells are rebuilt.
		Vector3 trah2 = draggablePanel.transform.localPosition;
		trah2.y = 0;
		draggablePanel.transform.localPosition = trah2;
		// Resets the running maximum and both cell lists so values and cells from an earlier Init
		// are not carried over.
		totalMaxMemNum = 0;
		itemList1 = new List<GameObject>();
		itemList2 = new List<GameObject>();
		Dictionary<string, object> supportEvent = dataControlScript.japanNationalSupportEvent;
		Dictionary<string, object> eventObj = supportEvent["event"] as Dictionary<string, object>;
		string imageNum = eventObj["image_num"].ToString();
		bannerReplace(imageNum);
		string supporterID = supportEvent["supporter_id"].ToString();
		setMySupporterID(supporterID);
		// Kept in a field because onSupportIDCopy needs the ID after Init returns.
		mySupporterID = supporterID;
		sharedButtons.gameObject.GetComponent<sharedButtonSupporterEvent>().setData(mySupporterID, eventObj["spread_text"].ToString());
		// Each side's count is capped at 10 because each half circle holds ten; for example a
		// to_count of 14 is treated as 10.
		int to_count = (int.Parse(supportEvent["to_count"].ToString()));
		if (to_count > 10) to_count = 10;
		int from_count = (int.Parse(supportEvent["from_count"].ToString()));
		if (from_count > 10) from_count = 10;
		int total_count = int.Parse(supportEvent["total_count"].ToString());
		gaugeInit(from_count, to_count, total_count);
		duringPanelReplace(eventObj);
		List<object> eventItemList = supportEvent["event_item"] as List<object>;
		// This call must come before the ratio below, because it is what sets totalMaxMemNum.
		createAndReplaceItemList1(eventItemList, from_count + to_count, total_count, eventObj);

		float f_total_count = (float)(total_count);
		float f_totalMaxMemNum = (float)(totalMaxMemNum);

		// Scales total_count against the largest member threshold onto a 0–10 scale and truncates
		// it; for example 30 / 120 * 10 = 2.5 gives 2.
		int totalGaugeMax = (int)(f_total_count / f_totalMaxMemNum * 10.0f);
		NDebug.NDebugLog("totalCount::" + f_total_count);
		NDebug.NDebugLog("totalGaugeMax::" + f_totalMaxMemNum);
		NDebug.NDebugLog("totalGaugeMax::" + totalGaugeMax);
		gaugeStart(totalGaugeMax);
	}
	#region methids
	/// <summary>
	/// Coroutine for a refresh button. It waits for dataControlScript to reload the event and
	/// updates labels, gauges and existing cells in place without creating new ones. Nothing
	/// changes and no transition runs unless result is 1.
	/// </summary>
	public virtual IEnumerator allReplace(GameObject button)
	{
		// Waits for the request to finish so the static event dictionary and result read below are
		// current.
		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript> ().getSupporterEvent());
		NDebug.NDebugLog("result:::" + dataControlScript.result);
		if (dataControlScript.result == 1)
		{
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			Dictionary<string, object> supportEvent = dataControlScript.japanNationalSupportEvent;
			Dictionary<string, object> eventObj = supportEvent["event"] as Dictionary<string, object>;
			List<object> eventItemList = supportEvent["event_item"] as List<object>;
			int to_count = (int.Parse(supportEvent["to_count"].ToString()));
			// Same cap of 10 as in Init, so the labels below never go negative.
			if (to_count > 10) to_count = 10;
			int from_count = (int.Parse(supportEvent["from_count"].ToString()));
			if (from_count > 10) from_count = 10;
			int total_count = int.Parse(supportEvent["total_count"].ToString());
			float f_total_count = (float)(total_count);
			float f_totalMaxMemNum = (float)(totalMaxMemNum);

			// Divides by the totalMaxMemNum kept from Init, so a change in the largest threshold
			// only takes effect after a new Init.
			int totalGaugeMax = (int)(f_total_count / f_totalMaxMemNum * 10.0f);

			totalGauge.gameObject.GetComponent<totalGaugeUp>().upCount = totalGaugeMax;
			totalGauge.gameObject.GetComponent<totalGaugeUp>().totalCountUpdate(total_count);

			circleGauge.transform.Find("circleBases/circleCount").gameObject.GetComponent<UILabel>().text = (from_count + to_count).ToString();

			Debug.Log("form_count" + from_count);
			circleGauge.transform.Find("innnerCircles/leftHalfCircle").gameObject.GetComponent<CircleGaugeUp>().upCount = from_count;
			circleGauge.transform.Find("innnerCircles/rightHalfCircle").gameObject.GetComponent<CircleGaugeUp>().upCount = to_count;
			// Shows how many are still needed on each side; for example a from_count of 3 shows
			// "7".
			circleGauge.transform.Find("leftCountLabel").gameObject.GetComponent<UILabel>().text = (10 - from_count).ToString();
			circleGauge.transform.Find("rightCountLabel").gameObject.GetComponent<UILabel>().text = (10 - to_count).ToString();

			List<object> eventItemListSupportCount = new List<object>();
			List<object> eventItemListCompCircleMemNum = new List<object>();
			// Splits the items by type_id exactly as createAndReplaceItemList1 does, so the order
			// here lines up with the order of the cells in itemList1 and itemList2.
			foreach (Dictionary<string, object> eventItemObj in eventItemList)
			{
				if (eventItemObj["type_id"].ToString() == "1")
				{
					eventItemListSupportCount.Add(eventItemObj);
				}
				else if (eventItemObj["type_id"].ToString() == "2")
				{
					eventItemListCompCircleMemNum.Add(eventItemObj);
				}
			}

			int fromAndToCountSum = from_count + to_count;
			int index = 0;
			//處理ITEMLIST1
			foreach (Dictionary<string, object> evnetItem in eventItemListSupportCount)
			{
				// Cells are matched by position, so the refreshed data must hold no more type_id
				// "1" items than Init created cells for.
				list1ItemReplace(itemList1[index].gameObject, evnetItem, fromAndToCountSum);
				index++;
			}

			//處理ITEMLIST2
			index = 0;
			foreach (object evnetItem in eventItemListCompCircleMemNum)
			{
				// Type 2 cells are judged against total_count, as in createAndReplaceItemList1,
				// and not against the from/to sum.
				list2ItemReplace(itemList2[index].gameObject, evnetItem as Dictionary<string, object>, total_count);
				index++;
			}
			// The button's transition runs only after every label and cell has been rewritten.
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Sets the starting values of the total gauge, both half circles and their effect copies, and
	/// the labels. It does not animate them; gaugeStart does that afterwards.
	/// </summary>
	public virtual void gaugeInit(int from_count, int to_count, int total_count)
	{
		totalGauge.gameObject.GetComponent<totalGaugeUp>().Init(total_count);
		circleGauge.transform.Find("circleBases/circleCount").gameObject.GetComponent<UILabel>().text = (from_count + to_count).ToString();

		circleGauge.transform.Find("innnerCircles/leftHalfCircle").gameObject.GetComponent<CircleGaugeUp>().Init(from_count);
		circleGauge.transform.Find("innnerCircles/rightHalfCircle").gameObject.GetComponent<CircleGaugeUp>().Init(to_count);

		//特效gauge
		circleGauge.transform.Find("innnerCircles/leftHalfCircleEffect").gameObject.GetComponent<CircleGaugeUp>().Init(from_count);
		circleGauge.transform.Find("innnerCircles/rightHalfCircleEffect").gameObject.GetComponent<CircleGaugeUp>().Init(to_count);


		// Remaining count per side out of 10; callers cap the counts at 10 first.
		circleGauge.transform.Find("leftCountLabel").gameObject.GetComponent<UILabel>().text = (10 - from_count).ToString();
		circleGauge.transform.Find("rightCountLabel").gameObject.GetComponent<UILabel>().text = (10 - to_count).ToString();
	}

	/// <summary>
	/// Starts each gauge animation with the same first argument of 1f. Only the total gauge gets
	/// the 0–10 target; the half circles use the counts passed to their Init in gaugeInit.
	/// </summary>
	public virtual void gaugeStart(int totalGaugeMax)
	{
		totalGauge.gameObject.GetComponent<totalGaugeUp>().startGaugeUp(1f, totalGaugeMax);

		circleGauge.transform.Find("innnerCircles/leftHalfCircle").gameObject.GetComponent<CircleGaugeUp>().startGaugeUp(1f);
		circleGauge.transform.Find("innnerCircles/rightHalfCircle").gameObject.GetComponent<CircleGaugeUp>().startGaugeUp(1f);

		circleGauge.transform.Find("innnerCircles/leftHalfCircleEffect").gameObject.GetComponent<CircleGaugeUp>().startGaugeUp(1f);
		circleGauge.transform.Find("innnerCircles/rightHalfCircleEffect").gameObject.GetComponent<CircleGaugeUp>().startGaugeUp(1f);
	}

	public virtual void bannerReplace(string id)
	{
		// Runs the banner loader as a coroutine on this component, giving it the fixed size 640 by
		// 206, the event's image_num and the banner sprite to replace.
		StartCoroutine(gameController.GetComponent<windowGeneratorScript>().bannerReplace4(640, 206, id, bannerPanel.transform.Find("animPanel/banner").gameObject.GetComponent<UISprite>(), true));
	}

	public virtual void setMySupporterID(string id)
	{
		recieveSupportPanel.transform.Find("mySupporterID/myID").gameObject.GetComponent<UILabel>().text = id;
	}

	/// <summary>
	/// Chooses the text of the two period labels, depending on whether the event's end_time is
	/// already past.
	/// </summary>
	public virtual void duringPanelReplace(Dictionary<string, object> eventObj)
	{
		string endTime = eventObj["end_time"].ToString();
		// Expects end_time in the form "yyyy-MM-dd" followed by a time. It rearranges this to
		// "MM/dd/yyyy" plus everything from index 10 on, and parses it with the invariant culture,
		// which reads month/day/year.
		DateTime nowDate = DateTime.Parse(endTime.Substring(5, 2) + "/" + endTime.Substring(8, 2) + "/" + endTime.Substring(0, 4) + endTime.Substring(10), CultureInfo.InvariantCulture);
		// Applies gameControlScript.timeShift in seconds to the local clock before comparing.
		DateTime today = DateTime.Now.AddSeconds(gameControlScript.timeShift);

		if (today > nowDate)
		{
			// After the end time, both labels show fixed words 1601 and 1602.
			duringDatePanel.transform.Find("matchTimePanel/Label1").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1601");
			duringDatePanel.transform.Find("matchTimePanel/Label2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1602");
		}
		else
		{
			// Splits on the two characters backslash and n, not on a real newline.
			string[] collectionEndTime = eventObj["title"].ToString().Split(new string[] { "\\n" }, StringSplitOptions.None);

			// If the title yields fewer than two parts, the labels keep whatever text they already
			// had.
			if (collectionEndTime.Length >= 2)
			{
				duringDatePanel.transform.Find("matchTimePanel/Label1").gameObject.GetComponent<UILabel>().text = collectionEndTime[0] as string;
				duringDatePanel.transform.Find("matchTimePanel/Label2").gameObject.GetComponent<UILabel>().text = collectionEndTime[1] as string;
			}
		}

	}

	/// <summary>
	/// Splits the items by type_id, records the largest type_id "2" threshold, and builds the first
	/// grid. That grid holds one cell per type_id "1" item, then a panel that contains the second
	/// grid of type_id "2" cards followed by the attention block. Items with any other type_id are
	/// ignored.
	/// </summary>
	public virtual void createAndReplaceItemList1(List<object> list, int fromAndToCount, int total_count, Dictionary<string, object> eventObj)
	{
		//seperate list
		//total support item list
		//item list
		List<object> eventItemListSupportCount = new List<object>();
		List<object> eventItemListCompCircleMemNum = new List<object>();
		foreach (Dictionary<string, object> eventItemObj in list)
		{
			if (eventItemObj["type_id"].ToString() == "1")
			{
				eventItemListSupportCount.Add(eventItemObj);
			}
			else if (eventItemObj["type_id"].ToString() == "2")
			{
				eventItemListCompCircleMemNum.Add(eventItemObj);
			}
		}

		// Keeps the largest supporter_point; equal values simply overwrite it with the same
		// number.
		foreach (Dictionary<string, object> itemObj in eventItemListCompCircleMemNum)
		{
			int supporterPoint = int.Parse(itemObj["supporter_point"].ToString());
			if (totalMaxMemNum <= supporterPoint) totalMaxMemNum = supporterPoint;
		}

		Transform templete = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("supportEventItem");
		int count = 0;

		foreach (Dictionary<string, object> itemObj in eventItemListSupportCount)
		{
			Transform trah = (Transform)UnityEngine.Object.Instantiate(templete);
			// Names are the running count padded to three digits, for example 0 becomes "000" and
			// 12 becomes "012", so name order follows creation order.
			trah.gameObject.name = count.ToString("000");
			trah.transform.parent = itemListPanel.transform.Find("grid").transform;
			trah.transform.localPosition = new Vector3(0, 0, 0);
			trah.transform.localScale = new Vector3(1, 1, 1);
			list1ItemReplace(trah.gameObject, itemObj, fromAndToCount);
			itemList1.Add(trah.gameObject);
			count++;
		}

		Transform secondTempleteTo = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("totalIitemListPanel");
		Transform totalItemListPanel = (Transform)UnityEngine.Object.Instantiate(secondTempleteTo);
		// Takes the next number after the last type 1 cell, so this panel follows them in name
		// order.
		totalItemListPanel.gameObject.name = count.ToString("000");
		totalItemListPanel.transform.parent = itemListPanel.transform.Find("grid").transform;
		totalItemListPanel.transform.localPosition = new Vector3(0, 0, 0);
		totalItemListPanel.transform.localScale = new Vector3(1, 1, 1);
		// Replaces the serialized reference with the new panel's inner list, which the type 2
		// cards and the attention block are parented to.
		seconditemListPanel = totalItemListPanel.transform.Find("itemListPanel").gameObject;
		count++;

		Transform secondTemplete = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("totalItemCardPreafab");
		int seconditemListPanelCount = 0;
		List<Transform> seconditemListPanelCountList = new List<Transform>();
		foreach (Dictionary<string, object> itemObj in eventItemListCompCircleMemNum)
		{
			Transform trah = (Transform)UnityEngine.Object.Instantiate(secondTemplete);
			trah.gameObject.name = seconditemListPanelCount.ToString("000");
			trah.transform.parent = seconditemListPanel.transform.Find("grid").transform;
			trah.transform.localPosition = new Vector3(0, 0, 0);
			trah.transform.localScale = new Vector3(1, 1, 1);
			// The received state of type 2 cards compares their supporter_point with total_count.
			list2ItemReplace(trah.gameObject, itemObj as Dictionary<string, object>, total_count);
			seconditemListPanelCountList.Add(trah);
			itemList2.Add(trah.gameObject);
			seconditemListPanelCount++;
		}

		Transform thred = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("cheerEventAttentionPrefab");
		Transform thred2 = (Transform)UnityEngine.Object.Instantiate(thred);
		// Takes the number after the last card, so the attention block comes last in the inner
		// grid.
		thred2.gameObject.name = seconditemListPanelCount.ToString("000");
		thred2.transform.parent = seconditemListPanel.transform.Find("grid").transform;
		thred2.transform.localPosition = new Vector3(0, 0, 0);
		thred2.transform.localScale = new Vector3(1, 1, 1);
		// Replaces the serialized reference with the newly created attention block.
		attentionPanel = thred2.gameObject;

		attentionReplace(attentionPanel.transform, eventObj);

		// Asks the inner table to lay out its children; afterwards each card's local x is set back
		// to 0.
		seconditemListPanel.transform.Find("grid").gameObject.GetComponent<UITable>().repositionNow = true;

		foreach (Transform childItem in seconditemListPanelCountList)
		{
			int trah = 0;
			Vector3 trah2 = childItem.transform.localPosition;
			trah2.x = trah;
			childItem.transform.localPosition = trah2;
		}
		//cell repos
		itemListPanel.transform.Find("grid").gameObject.GetComponent<UITable>().repositionNow = true;
	}

	/// <summary>
	/// Fills a type 1 cell and returns a layout code. It returns 2 for a character reward
	/// (get_item_type "2", descPanel1), 1 for the item2 layout and 0 for the item1 layout.
	/// </summary>
	public virtual int list1ItemReplace(GameObject target, Dictionary<string, object> itemObj, int fromAndToCount)
	{
		Transform trah = null;
		int itemType = 0;
		if (itemObj["get_item_type"].ToString() != "2")
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
			// The item2 layout is used for get_item_id 11–14, get_item_type "4" or "5", or type
			// "1" with id "1". The "4" test uses object.Equals, so it matches only when the stored
			// value is the string "4".
			if (itemObj["get_item_id"].ToString() == "11" || itemObj["get_item_id"].ToString() == "12" || itemObj["get_item_id"].ToString() == "13" || itemObj["get_item_id"].ToString() == "14" || object.Equals(itemObj["get_item_type"], "4") || itemObj["get_item_type"].ToString() == "5" || (itemObj["get_item_type"].ToString() == "1" && itemObj["get_item_id"].ToString() == "1"))
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
				trah = target.transform.Find("animPanel/descPanel2/item2").transform;
				itemType = 1;
			}
			else
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
				trah = target.transform.Find("animPanel/descPanel2/item1").transform;
				itemType = 0;
			}

		}
		else
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
			trah = target.transform.Find("animPanel/descPanel1").transform;
			itemType = 2;
		}

		// Character rewards show a character sprite chosen by get_item_id; all other rewards get
		// an item sprite looked up from their type and id.
		if (itemObj["get_item_type"].ToString() == "2")
		{
			trah.transform.Find("name").gameObject.GetComponent<UILabel>().text = itemObj["title"].ToString();
			// The description is split on single spaces; title and desc are filled only when there
			// are exactly two parts.
			string[] descArray = itemObj["description"].ToString().Split(char.Parse(" "));

			if (descArray.Length == 2)
			{
				trah.transform.Find("title").gameObject.GetComponent<UILabel>().text = descArray[0] as string;
				trah.transform.Find("desc").gameObject.GetComponent<UILabel>().text = descArray[1] as string;
			}
			trah.transform.Find("characterPanel").gameObject.GetComponent<spriteReplaceScript>().player_id = int.Parse(itemObj["get_item_id"].ToString());
			trah.transform.Find("characterPanel").gameObject.GetComponent<spriteReplaceScript>().characterReplace();
		}
		else
		{
			trah.transform.Find("name").gameObject.GetComponent<UILabel>().text = itemObj["title"].ToString();
			trah.transform.Find("item").gameObject.GetComponent<UISprite>().spriteName = gameController.gameObject.GetComponent<widgetControlScript>().getItemSpriteName(int.Parse(itemObj["get_item_type"].ToString()), int.Parse(itemObj["get_item_id"].ToString()));
			trah.transform.Find("item").gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}

		// The prefix is an NGUI color tag placed before the raw value.
		trah.transform.Find("count").gameObject.GetComponent<UILabel>().text = "[ffc600]" + itemObj["get_item_count"];
		trah.transform.Find("supportCount").gameObject.GetComponent<UILabel>().text = "[ee1f80]" + itemObj["supporter_point"];

		bool reveive = false;
		// The reward counts as received once supporter_point is at or below the given count; for
		// example a point of 5 with a count of 7 shows the stamp and back2 and hides back.
		if (int.Parse(itemObj["supporter_point"].ToString()) <= fromAndToCount) reveive = true;
		else reveive = false;

		if (reveive)
		{
			trah.transform.Find("GetStamp").gameObject.SetActive(true);
			trah.transform.Find("back2").gameObject.SetActive(true);
			trah.transform.Find("back").gameObject.SetActive(false);
		}
		else
		{
			trah.transform.Find("GetStamp").gameObject.SetActive(false);
			trah.transform.Find("back2").gameObject.SetActive(false);
			trah.transform.Find("back").gameObject.SetActive(true);
		}
		return itemType;
	}

	/// <summary>
	/// Same layout choice and return codes as list1ItemReplace, but it writes to the
	/// supportCountMemNum label with word 1603 appended. Its callers pass total_count as the
	/// threshold to compare against.
	/// </summary>
	public virtual int list2ItemReplace(GameObject target, Dictionary<string, object> itemObj, int fromAndToCount)
	{
		Transform trah = null; int itemType = 0;
		if (itemObj["get_item_type"].ToString() != "2")
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
			if (itemObj["get_item_id"].ToString() == "11" || itemObj["get_item_id"].ToString() == "12" || itemObj["get_item_id"].ToString() == "13" || itemObj["get_item_id"].ToString() == "14" || object.Equals(itemObj["get_item_type"], "4") || itemObj["get_item_type"].ToString() == "5" || (itemObj["get_item_type"].ToString() == "1" && itemObj["get_item_id"].ToString() == "1"))
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
				trah = target.transform.Find("animPanel/descPanel2/item2").transform;
				itemType = 1;
			}
			else
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
				trah = target.transform.Find("animPanel/descPanel2/item1").transform;
				itemType = 0;
			}

		}
		else
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
			trah = target.transform.Find("animPanel/descPanel1").transform;
			itemType = 2;
		}

		if (itemObj["get_item_type"].ToString() == "2")
		{
			trah.transform.Find("name").gameObject.GetComponent<UILabel>().text = itemObj["title"].ToString();
			string[] descArray = itemObj["description"].ToString().Split(char.Parse(" "));

			if (descArray.Length == 2)
			{
				trah.transform.Find("title").gameObject.GetComponent<UILabel>().text = descArray[0] as string;
				trah.transform.Find("desc").gameObject.GetComponent<UILabel>().text = descArray[1] as string;
			}
			trah.transform.Find("characterPanel").gameObject.GetComponent<spriteReplaceScript>().player_id = int.Parse(itemObj["get_item_id"].ToString());
			trah.transform.Find("characterPanel").gameObject.GetComponent<spriteReplaceScript>().characterReplace();
		}
		else
		{
			// The title is read with as string, so a value that is not a string leaves the label
			// text null, unlike the ToString used in list1ItemReplace.
			trah.transform.Find("name").gameObject.GetComponent<UILabel>().text = itemObj["title"] as string;
			trah.transform.Find("item").gameObject.GetComponent<UISprite>().spriteName = gameController.gameObject.GetComponent<widgetControlScript>().getItemSpriteName(int.Parse(itemObj["get_item_type"].ToString()), int.Parse(itemObj["get_item_id"].ToString()));
			trah.transform.Find("item").gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}

		trah.transform.Find("count").gameObject.GetComponent<UILabel>().text = "[ffc600]" + itemObj["get_item_count"];
		trah.transform.Find("supportCountMemNum").gameObject.GetComponent<UILabel>().text = "[ee1f80]" + itemObj["supporter_point"] + languageControlScript.getWord("1603");

		bool reveive = false;
		// The same rule as for type 1 cells: received when supporter_point is at or below the
		// count passed in.
		if (int.Parse(itemObj["supporter_point"].ToString()) <= fromAndToCount) reveive = true;
		else reveive = false;

		if (reveive)
		{
			trah.transform.Find("GetStamp").gameObject.SetActive(true);
			trah.transform.Find("back2").gameObject.SetActive(true);
			trah.transform.Find("back").gameObject.SetActive(false);
		}
		else
		{
			trah.transform.Find("GetStamp").gameObject.SetActive(false);
			trah.transform.Find("back2").gameObject.SetActive(false);
			trah.transform.Find("back").gameObject.SetActive(true);
		}

		return itemType;
	}

	/// <summary>
	/// Puts the whole attention text in the label and sizes the background from the number of parts
	/// the text splits into.
	/// </summary>
	public virtual void attentionReplace(Transform target, Dictionary<string, object> eventObj)
	{
		target.transform.Find("animPanel/Label").gameObject.GetComponent<UILabel>().text = eventObj["attention"].ToString();
		string desc = eventObj["attention"].ToString();
		// As in duringPanelReplace, the split is on the two characters backslash and n.
		string[] collectionEndTime = desc.Split(new string[] { "\\n" }, StringSplitOptions.None);
		float length = collectionEndTime.Length;
		// The background height is 94 plus 22 per part; for example 3 parts give 160.
		float baseHeight = 94 + (length * 22);
		Vector3 targetScale = target.transform.Find("animPanel/back").transform.localScale;
		targetScale.y = baseHeight;
		target.transform.Find("animPanel/back").transform.localScale = targetScale;

		// The bar sits 14 below the bottom of the background; for 3 parts that puts it at y =
		// -174.
		float barY = (94 + (length * 22) + 14) * -1;
		Vector3 targetPostion = target.transform.Find("animPanel/bar").transform.localPosition;
		targetPostion.y = barY;
		target.transform.Find("animPanel/bar").transform.localPosition = targetPostion;
	}

	/// <summary>
	/// Stores the entered search text for the next onSupporterSearchButton call.
	/// </summary>
	public virtual void setSupporterID(string value)
	{
		seachSupporterIDKeep = value;
	}

	/// <summary>
	/// Coroutine that removes any open search popup, asks the server about seachSupporterIDKeep for
	/// this event, and builds a new popup only if result is 1.
	/// </summary>
	public virtual IEnumerator onSupporterSearchButton(GameObject button)
	{
		Dictionary<string, object> supportEvent = dataControlScript.japanNationalSupportEvent;
		Dictionary<string, object> eventObj = supportEvent["event"] as Dictionary<string, object>;

		// The old popup is destroyed first because the new one is created under the same path.
		if (gameController.gameObject.GetComponent<UIControlScript> ().otherPanel.transform.Find ("otherPopUpPanel/searchSupporterPopUp")) Destroy (gameController.gameObject.GetComponent<UIControlScript> ().otherPanel.transform.Find ("otherPopUpPanel/searchSupporterPopUp").gameObject);

		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().searchSuppoorterID(eventObj["supporter_event_id"].ToString(), seachSupporterIDKeep));
		if (dataControlScript.result == 1)
		{
			// The popup must finish loading before it is found by path and initialized below.
			yield return StartCoroutine(gameController.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("searchSupporterPopUp", "searchSupporterPopUp", gameController.gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERPOPUP"));

			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			button.gameObject.GetComponent<transitionButtonScript>().openPopUp.gameObject.SetActive(true);
			// Passes on the search result that dataControlScript stored during the request above.
			gameController.gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherPopUpPanel/searchSupporterPopUp/supporterPrefab").gameObject.GetComponent<searchSupporterPopUp>().Init(gameController, dataControlScript.searchedSuppoorterID);
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Coroutine that removes any open friend-list popup, loads this event's supporter friend list,
	/// and shows a new popup only if result is 1.
	/// </summary>
	public virtual IEnumerator onSupporterFriendList(GameObject button)
	{
		Dictionary<string, object> supportEvent = dataControlScript.japanNationalSupportEvent;
		Dictionary<string, object> eventObj = supportEvent["event"] as Dictionary<string, object>;

		if (gameController.gameObject.GetComponent<UIControlScript> ().otherPanel.transform.Find ("otherPopUpPanel/friednListSupporterPopUp"))
		{
			Destroy (gameController.gameObject.GetComponent<UIControlScript> ().otherPanel.transform.Find ("otherPopUpPanel/friednListSupporterPopUp").gameObject);
			// Waits one frame after Destroy so the old popup is gone before a new one with the
			// same path is created and looked up.
			yield return null;
		}

		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().getSupporterFriendList(eventObj["supporter_event_id"].ToString()));
		if (dataControlScript.result == 1)
		{
			// Loading must finish before the popup is found by path and initialized.
			yield return StartCoroutine(gameController.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("friednListSupporterPopUp", "friednListSupporterPopUp", gameController.gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERPOPUP"));

			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			gameController.gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherPopUpPanel/friednListSupporterPopUp").gameObject.GetComponent<supporterFriendList>().Init(gameController);
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Exports the stored ID through rImportExportPlugin only on iPhone or Android, then shows word
	/// 1604. On any other platform it only shows word 884.
	/// </summary>
	public virtual void onSupportIDCopy()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			rImportExportPlugin.ExportString(mySupporterID);
			StartCoroutine (gameController.gameObject.GetComponent<UIControlScript> ().openInfoPopUp (languageControlScript.getWord("1604")));
		}
		else StartCoroutine (gameController.gameObject.GetComponent<UIControlScript> ().openInfoPopUp (languageControlScript.getWord("884")));
	}
	#endregion
}
