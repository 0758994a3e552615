/*
 * Fills one reward row of a league screen and starts the ceremony transition. getItemReplace and
 * getItemReplaceNew take a mission entry whose "item" sub-dictionary describes the reward. They
 * write the mission number, description and remaining count into the row's animPanel, then pick
 * one of three reward panels from item_type and item_id and return a layout code of 0, 1 or 2.
 * getItemReplaceNew also sets up the PokeLigaEventButton on both description panels.
 * getClearItemReplace runs the same panel logic on a bare item dictionary and takes its stamp
 * state from campaign data in dataControlScript. nextCelemonyButton reads the opening data from
 * dataControlScript, sets up the panel transition and waits for the ceremony initialisation
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class pokeLeaguerControlScript : MonoBehaviour
{
	/// <summary>
	/// Fills target for one mission entry and returns the reward layout it used: 2 for a character
	/// (item_type "2") in descPanel1, 1 for the item2 slot of descPanel2 and 0 for its item1 slot.
	/// itemData must hold "item", "get" and either "mission_text" or "attention". The item must
	/// hold item_type, item_id and item_count, plus word and detail where its branch reads them. A
	/// missing key makes the dictionary indexer throw.
	/// </summary>
	public virtual int getItemReplace(GameObject target, Dictionary<string, object> itemData, int index)
	{
		// Coerce turns the boxed "item" value into a dictionary; every reward field below is read
		// from it, while the mission fields come from itemData itself.
		Dictionary<string, object> item = (Dictionary<string, object>)RuntimeServices.Coerce(itemData["item"], typeof(Dictionary<string, object>));
		// itemPanel and layoutType are both assigned by the panel choice below; layoutType is what
		// the method returns.
		Transform itemPanel = null;
		int layoutType = 0;
		UILabel missionNumLabel = (UILabel)target.transform.Find("animPanel/MissionNUM").gameObject.GetComponent(typeof(UILabel));
		string colorTag = "[ffc600]";
		object value = index;
		// The Boo addition joins the colour tag and the boxed index as text, so index 3 becomes
		// "[ffc600]3", which the label renders as a coloured 3.
		missionNumLabel.text = RuntimeServices.op_Addition(colorTag, value);
		// mission_text wins whenever the key exists, even if its value is empty; attention is read
		// only when mission_text is absent.
		if (itemData.ContainsKey("mission_text"))
		{
			UILabel missionDescLabel = (UILabel)target.transform.Find("animPanel/MissionDesc").gameObject.GetComponent(typeof(UILabel));
			value = itemData["mission_text"];
			missionDescLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
		}
		else
		{
			UILabel missionDescLabel = (UILabel)target.transform.Find("animPanel/MissionDesc").gameObject.GetComponent(typeof(UILabel));
			value = itemData["attention"];
			missionDescLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
		}
		// When mission_cnt is missing or null, neither count panel is touched, so both keep the
		// active state they had from earlier use of this row.
		if (itemData.ContainsKey("mission_cnt") && !RuntimeServices.EqualityOperator(itemData["mission_cnt"], null))
		{
			int missionCount = UnityBuiltins.parseInt(itemData["mission_cnt"].ToString());
			// A count of zero swaps in CountPanel2 instead of a number; any other value, e.g. 4,
			// activates CountPanel1 and writes "[ffc600]4" into its Count3 label.
			if (missionCount == 0)
			{
				target.transform.Find("animPanel/CountPanel1").gameObject.SetActive(false);
				target.transform.Find("animPanel/CountPanel2").gameObject.SetActive(true);
			}
			else
			{
				target.transform.Find("animPanel/CountPanel1").gameObject.SetActive(true);
				UILabel countLabel = (UILabel)target.transform.Find("animPanel/CountPanel1/Count3").gameObject.GetComponent(typeof(UILabel));
				string countColorTag = "[ffc600]";
				value = missionCount;
				countLabel.text = RuntimeServices.op_Addition(countColorTag, value);
				target.transform.Find("animPanel/CountPanel2").gameObject.SetActive(false);
			}
		}
		// Every non-character reward uses descPanel2, and only one of its two slots is left
		// active, so a slot shown for a previous entry on this row is hidden again.
		if (item["item_type"].ToString() != "2")
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
			// Worked cases: item_id "11" to "14" of any type, type "4", type "5", or type "1" with
			// id "1" select item2 and return 1. So type "3" with id "12" gives 1, while type "3"
			// with id "7" or type "1" with id "2" gives item1 and 0.
			if (item["item_id"].ToString() == "11" || item["item_id"].ToString() == "12" || item["item_id"].ToString() == "13" || item["item_id"].ToString() == "14" || RuntimeServices.EqualityOperator(item["item_type"], "4") || item["item_type"].ToString() == "5" || (item["item_type"].ToString() == "1" && item["item_id"].ToString() == "1"))
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
				itemPanel = target.transform.Find("animPanel/descPanel2/item2").transform;
				layoutType = 1;
			}
			else
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
				itemPanel = target.transform.Find("animPanel/descPanel2/item1").transform;
				layoutType = 0;
			}
		}
		else
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
			itemPanel = target.transform.Find("animPanel/descPanel1").transform;
			layoutType = 2;
		}
		// A second test of the same item_type fills the panel chosen above; itemPanel is set here
		// because every path of the previous if/else assigned it.
		if (item["item_type"].ToString() == "2")
		{
			// For a character, word becomes the name. The characterPanel's spriteReplaceScript
			// receives item_id as player_id before characterReplace is called, so the new id is in
			// place when the portrait is redrawn.
			UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
			value = item["word"];
			nameLabel.text = value.ToString();
			// detail is split on single spaces, and only exactly two parts fill title and desc.
			// "Title Body" fills both, while "Long title body" gives three parts and leaves both
			// labels as they were.
			string[] detailParts = item["detail"].ToString().Split(char.Parse(" "));
			if (detailParts.Length == 2)
			{
				((UILabel)itemPanel.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = detailParts[0];
				((UILabel)itemPanel.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = detailParts[1];
			}
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(item["item_id"].ToString());
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
		}
		else
		{
			// Type 4 hides the name, x and count children and shows word in the optional fc_name
			// label instead. After either branch, the item sprite is set from getItemSpriteName
			// and MakePixelPerfect resizes it to that sprite's own size.
			if (item["item_type"].ToString() == "4")
			{
				itemPanel.transform.Find("name").gameObject.SetActive(false);
				itemPanel.transform.Find("x").gameObject.SetActive(false);
				itemPanel.transform.Find("count").gameObject.SetActive(false);
				// A Transform tests false when Find found nothing, so rows without an fc_name
				// child skip this step.
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(true);
					UILabel fcNameLabel = (UILabel)itemPanel.transform.Find("fc_name").gameObject.GetComponent(typeof(UILabel));
					value = item["word"];
					fcNameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				}
				Debug.Log("FC!!!");
			}
			else
			{
				// Other types get their name from widgetControlScript.getItemName using the parsed
				// type and id. They re-enable the children that a type 4 entry may have hidden on
				// this reused row.
				UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
				value = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemName(UnityBuiltins.parseInt(item["item_type"].ToString()), UnityBuiltins.parseInt(item["item_id"].ToString()));
				nameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				itemPanel.transform.Find("name").gameObject.SetActive(true);
				itemPanel.transform.Find("x").gameObject.SetActive(true);
				itemPanel.transform.Find("count").gameObject.SetActive(true);
				// fc_name is hidden again for the same reason, and again only if the row has one.
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(false);
				}
			}
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(item["item_type"].ToString()), UnityBuiltins.parseInt(item["item_id"].ToString()));
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
		// The count text is written for every reward type, including type 4 where the count child
		// is hidden. This reads a count child from descPanel1 as well as from the descPanel2
		// slots.
		UILabel itemCountLabel = (UILabel)itemPanel.transform.Find("count").gameObject.GetComponent(typeof(UILabel));
		value = item["item_count"];
		itemCountLabel.text = RuntimeServices.op_Addition("[ffc600]", value.ToString());
		// Only the string "1" in get shows GetStamp; any other value, such as "0", hides it.
		if (itemData["get"].ToString() == "1")
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(true);
		}
		else
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(false);
		}
		return layoutType;
	}

	/// <summary>
	/// Does the same filling as getItemReplace with the same layout codes. Between the count step
	/// and the panel choice, it also copies num, rare, player_power and cost from itemData into the
	/// PokeLigaEventButton under each description panel's buttonsPanel. It then calls buttonsInit
	/// with mission_type, so itemData must carry these five keys too.
	/// </summary>
	public virtual int getItemReplaceNew(GameObject target, Dictionary<string, object> itemData, int index)
	{
		Dictionary<string, object> item = (Dictionary<string, object>)RuntimeServices.Coerce(itemData["item"], typeof(Dictionary<string, object>));
		Transform itemPanel = null;
		int layoutType = 0;
		UILabel missionNumLabel = (UILabel)target.transform.Find("animPanel/MissionNUM").gameObject.GetComponent(typeof(UILabel));
		string colorTag = "[ffc600]";
		object value = index;
		missionNumLabel.text = RuntimeServices.op_Addition(colorTag, value);
		if (itemData.ContainsKey("mission_text"))
		{
			UILabel missionDescLabel = (UILabel)target.transform.Find("animPanel/MissionDesc").gameObject.GetComponent(typeof(UILabel));
			value = itemData["mission_text"];
			missionDescLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
		}
		else
		{
			UILabel missionDescLabel = (UILabel)target.transform.Find("animPanel/MissionDesc").gameObject.GetComponent(typeof(UILabel));
			value = itemData["attention"];
			missionDescLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
		}
		if (itemData.ContainsKey("mission_cnt") && !RuntimeServices.EqualityOperator(itemData["mission_cnt"], null))
		{
			int missionCount = UnityBuiltins.parseInt(itemData["mission_cnt"].ToString());
			if (missionCount == 0)
			{
				target.transform.Find("animPanel/CountPanel1").gameObject.SetActive(false);
				target.transform.Find("animPanel/CountPanel2").gameObject.SetActive(true);
			}
			else
			{
				target.transform.Find("animPanel/CountPanel1").gameObject.SetActive(true);
				UILabel countLabel = (UILabel)target.transform.Find("animPanel/CountPanel1/Count3").gameObject.GetComponent(typeof(UILabel));
				string countColorTag = "[ffc600]";
				value = missionCount;
				countLabel.text = RuntimeServices.op_Addition(countColorTag, value);
				target.transform.Find("animPanel/CountPanel2").gameObject.SetActive(false);
			}
		}
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel1/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).num = UnityBuiltins.parseInt(itemData["num"].ToString());
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel1/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).rare = itemData["rare"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel1/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).power = itemData["player_power"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel1/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).cost = itemData["cost"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel1/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).buttonsInit(itemData["mission_type"].ToString());
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel2/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).num = UnityBuiltins.parseInt(itemData["num"].ToString());
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel2/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).rare = itemData["rare"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel2/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).power = itemData["player_power"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel2/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).cost = itemData["cost"].ToString();
		((PokeLigaEventButton)target.transform.Find("animPanel/descPanel2/buttonsPanel").gameObject.GetComponent(typeof(PokeLigaEventButton))).buttonsInit(itemData["mission_type"].ToString());
		// Both buttonsPanels are configured before either description panel is shown or hidden, so
		// whichever panel becomes active already carries this entry's values.
		if (item["item_type"].ToString() != "2")
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
			if (item["item_id"].ToString() == "11" || item["item_id"].ToString() == "12" || item["item_id"].ToString() == "13" || item["item_id"].ToString() == "14" || RuntimeServices.EqualityOperator(item["item_type"], "4") || item["item_type"].ToString() == "5" || (item["item_type"].ToString() == "1" && item["item_id"].ToString() == "1"))
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
				itemPanel = target.transform.Find("animPanel/descPanel2/item2").transform;
				layoutType = 1;
			}
			else
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
				itemPanel = target.transform.Find("animPanel/descPanel2/item1").transform;
				layoutType = 0;
			}
		}
		else
		{
			// The character layout returns 2 here as well, matching getItemReplace, so callers can
			// treat the two methods' results alike.
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
			itemPanel = target.transform.Find("animPanel/descPanel1").transform;
			layoutType = 2;
		}
		if (item["item_type"].ToString() == "2")
		{
			UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
			value = item["word"];
			nameLabel.text = value.ToString();
			string[] detailParts = item["detail"].ToString().Split(char.Parse(" "));
			if (detailParts.Length == 2)
			{
				((UILabel)itemPanel.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = detailParts[0];
				((UILabel)itemPanel.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = detailParts[1];
			}
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(item["item_id"].ToString());
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
		}
		else
		{
			if (item["item_type"].ToString() == "4")
			{
				itemPanel.transform.Find("name").gameObject.SetActive(false);
				itemPanel.transform.Find("x").gameObject.SetActive(false);
				itemPanel.transform.Find("count").gameObject.SetActive(false);
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(true);
					UILabel fcNameLabel = (UILabel)itemPanel.transform.Find("fc_name").gameObject.GetComponent(typeof(UILabel));
					value = item["word"];
					fcNameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				}
				Debug.Log("FC!!!");
			}
			else
			{
				UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
				value = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemName(UnityBuiltins.parseInt(item["item_type"].ToString()), UnityBuiltins.parseInt(item["item_id"].ToString()));
				nameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				itemPanel.transform.Find("name").gameObject.SetActive(true);
				itemPanel.transform.Find("x").gameObject.SetActive(true);
				itemPanel.transform.Find("count").gameObject.SetActive(true);
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(false);
				}
			}
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(item["item_type"].ToString()), UnityBuiltins.parseInt(item["item_id"].ToString()));
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
		// Count and stamp are written after the type branches, into whichever slot itemPanel
		// points to.
		UILabel itemCountLabel = (UILabel)itemPanel.transform.Find("count").gameObject.GetComponent(typeof(UILabel));
		value = item["item_count"];
		itemCountLabel.text = RuntimeServices.op_Addition("[ffc600]", value.ToString());
		if (itemData["get"].ToString() == "1")
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(true);
		}
		else
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(false);
		}
		return layoutType;
	}

	/// <summary>
	/// Fills only the reward part of target from itemObj, which is the item dictionary itself
	/// rather than a mission entry, and returns the same layout codes. No mission number,
	/// description or count panel is touched.
	/// </summary>
	public virtual int getClearItemReplace(GameObject target, Dictionary<string, object> itemObj)
	{
		Transform itemPanel = null;
		int layoutType = 0;
		if (itemObj["item_type"].ToString() != "2")
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
			// Same selection rule as in getItemReplace: for example, type "5" gives item2 and 1,
			// and type "3" with id "7" gives item1 and 0.
			if (itemObj["item_id"].ToString() == "11" || itemObj["item_id"].ToString() == "12" || itemObj["item_id"].ToString() == "13" || itemObj["item_id"].ToString() == "14" || RuntimeServices.EqualityOperator(itemObj["item_type"], "4") || itemObj["item_type"].ToString() == "5" || (itemObj["item_type"].ToString() == "1" && itemObj["item_id"].ToString() == "1"))
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
				itemPanel = target.transform.Find("animPanel/descPanel2/item2").transform;
				layoutType = 1;
			}
			else
			{
				target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
				target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
				itemPanel = target.transform.Find("animPanel/descPanel2/item1").transform;
				layoutType = 0;
			}
		}
		else
		{
			target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
			target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
			itemPanel = target.transform.Find("animPanel/descPanel1").transform;
			layoutType = 2;
		}
		if (itemObj["item_type"].ToString() == "2")
		{
			UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
			object value = itemObj["word"];
			nameLabel.text = value.ToString();
			string[] detailParts = itemObj["detail"].ToString().Split(char.Parse(" "));
			if (detailParts.Length == 2)
			{
				((UILabel)itemPanel.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = detailParts[0];
				((UILabel)itemPanel.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = detailParts[1];
			}
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(itemObj["item_id"].ToString());
			((spriteReplaceScript)itemPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
		}
		else
		{
			// The type 4 branch here hides name, x and count just as in the entry methods, but
			// writes no log line.
			if (itemObj["item_type"].ToString() == "4")
			{
				itemPanel.transform.Find("name").gameObject.SetActive(false);
				itemPanel.transform.Find("x").gameObject.SetActive(false);
				itemPanel.transform.Find("count").gameObject.SetActive(false);
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(true);
					UILabel fcNameLabel = (UILabel)itemPanel.transform.Find("fc_name").gameObject.GetComponent(typeof(UILabel));
					object value = itemObj["word"];
					fcNameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				}
			}
			else
			{
				UILabel nameLabel = (UILabel)itemPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
				object value = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemName(UnityBuiltins.parseInt(itemObj["item_type"].ToString()), UnityBuiltins.parseInt(itemObj["item_id"].ToString()));
				nameLabel.text = (string)RuntimeServices.Coerce(value, typeof(string));
				itemPanel.transform.Find("name").gameObject.SetActive(true);
				itemPanel.transform.Find("x").gameObject.SetActive(true);
				itemPanel.transform.Find("count").gameObject.SetActive(true);
				if (itemPanel.transform.Find("fc_name"))
				{
					itemPanel.transform.Find("fc_name").gameObject.SetActive(false);
				}
			}
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(itemObj["item_type"].ToString()), UnityBuiltins.parseInt(itemObj["item_id"].ToString()));
			((UISprite)itemPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
		// The count comes from itemObj directly, since there is no wrapping entry.
		UILabel itemCountLabel = (UILabel)itemPanel.transform.Find("count").gameObject.GetComponent(typeof(UILabel));
		object itemCount = itemObj["item_count"];
		itemCountLabel.text = RuntimeServices.op_Addition("[ffc600]", itemCount.ToString());
		// The stamp follows campaign-wide state: clear equal to "1" in
		// dataControlScript.pokeleaguerCampaign shows GetStamp. Every row filled by this method
		// therefore shows the same stamp state for the same campaign data.
		Dictionary<string, object> pokeleaguerCampaign = dataControlScript.pokeleaguerCampaign;
		if (pokeleaguerCampaign["clear"].ToString() == "1")
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(true);
		}
		else
		{
			itemPanel.transform.Find("GetStamp").gameObject.SetActive(false);
		}
		return layoutType;
	}

	/// <summary>
	/// This coroutine logs two values from the friend-league opening data and points the
	/// pokeLeaguerPanel transition at the pokeLeaguerOpening panel. It starts that transition
	/// without waiting for it, then yields until onPokeLeaguerCeremonyInit has finished.
	/// friendLeagueOpeningData must hold the three list keys read below, or the indexer throws.
	/// </summary>
	public virtual IEnumerator nextCelemonyButton(GameObject button)
	{
		Dictionary<string, object> leaguerOpData = dataControlScript.friendLeagueOpeningData;
		List<object> mySchedule = (List<object>)RuntimeServices.Coerce(leaguerOpData["my_schedule_number"], typeof(List<object>));
		List<object> friendnLeaguerSchedule = (List<object>)RuntimeServices.Coerce(leaguerOpData["friend_league_action_schedule"], typeof(List<object>));
		List<object> menberList = (List<object>)RuntimeServices.Coerce(leaguerOpData["friend_league_members"], typeof(List<object>));
		// Logs through NDebug the word looked up for key "1285", joined with highlightCheckCount.
		NDebug.NDebugLog(RuntimeServices.op_Addition(languageControlScript.getWord("1285"), dataControlScript.highlightCheckCount));
		// The member count minus one is logged, so a list of 5 members logs "4", and an empty list
		// would log "-1".
		NDebug.NDebugLog(RuntimeServices.op_Addition(languageControlScript.getWord("1286"), (menberList.Count - 1).ToString()));
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1]
		{
			"mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening"
		};
		// openUI is assigned to a single path before SetTransitionAll is started on the same
		// transitionInfos. That transition then runs alongside this coroutine instead of being
		// awaited.
		StartCoroutine(((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// yield return on StartCoroutine suspends this coroutine until onPokeLeaguerCeremonyInit
		// completes, so a caller yielding on nextCelemonyButton resumes only after the ceremony
		// setup.
		yield return StartCoroutine(onPokeLeaguerCeremonyInit());
	}
}
