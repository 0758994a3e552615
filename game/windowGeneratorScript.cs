/*
 * Sorts player, challenge, present and news records, each held as a string-keyed dictionary, and
 * resolves the UI panels the window builder works with. Awake finds panel transforms through the
 * UIControlScript on the same GameObject, and Start fetches the widgetControlScript.
 * sortPlayerList fills the shared dataControlScript.playerList from DataControlBase.player once,
 * sorts it in place with a comparer chosen by sort type, and records that type in sorted. Player
 * comparers chain: on a tie each defers to another, and every chain ends in player id and then
 * creation date.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class windowGeneratorScript : MonoBehaviour
{
	/// <summary>
	/// Static, so one reference is shared by every instance of this component.
	/// </summary>
	[NonSerialized]
	static public Transform progressBar;

	public virtual void Awake()
	{
		// Every lookup below reads panels from this component, so Awake throws if the GameObject
		// lacks a UIControlScript.
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		leagueCenterCardPanel = (UIControl.leagueTopPanel.transform.Find("leagueCenterPanel/leagueCenterCardPanel") as Transform);
		WTCneterCardPanel = (UIControl.leaguePanel.transform.Find("WTTopPanel/WTCenterPanel/WTCenterCardPanel") as Transform);
		rankingCenterCardPanel = (UIControl.leaguePanel.transform.Find("leagueRankingPanel/leagueRankingWindowPanel/rankingCenterCardPanel") as Transform);
		managerFormInfoPanel = (UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpmanagerListInfo/infoListPanel") as Transform);
		otherTopWindowPanel = (UIControl.otherTopPanel.transform.Find("windowPanel") as Transform);
		// Searched under otherTopWindowPanel, so this must stay after that assignment; if Find
		// returns null there, this line throws.
		otherTopWindowGrid = (otherTopWindowPanel.transform.Find("grid") as Transform);
		editFormShopPanel = (UIControl.editPanel.transform.Find("editFormationShopPanel") as Transform);
	}

	public virtual void Start()
	{
		// Assigned in Start rather than Awake, so it is still unset while Awake runs on any
		// component.
		widgetControl = (widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript));
	}

	public virtual int presentDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// Negating the ascending CompareTo puts larger seq_id values first, so seq_id 7 comes
		// before 3.
		return UnityBuiltins.parseInt(System.Convert.ToString(arg0["seq_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["seq_id"]))) * -1;
	}

	public virtual int eventChallengeDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		var challengeMaster = arg0["challengeMaster"] as Dictionary<string, object>;
		string dateString = System.Convert.ToString(challengeMaster["start_time"]);
		// Rebuilds the text as month/day/year plus everything from index 10 on, reading the year
		// at 0-3, month at 5-6 and day at 8-9, so the invariant culture parses it month-first.
		// Strings shorter than 10 characters make Substring throw.
		DateTime date = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		challengeMaster = arg1["challengeMaster"] as Dictionary<string, object>;
		dateString = System.Convert.ToString(challengeMaster["start_time"]);
		DateTime olddate = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		if (!DateTime.Equals(date, olddate))
		{
			// The later start time sorts first; only exactly equal times fall through to the name
			// comparison.
			return (date > olddate) ? -1 : 1;
		}
		else
		{
			return challengeDescendingOrder(arg0, arg1);
		}
	}

	public virtual int challengeDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// Reads name as an integer and puts larger values first.
		return UnityBuiltins.parseInt(System.Convert.ToString(arg0["name"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["name"]))) * -1;
	}

	public virtual int playerListRareDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		var playerData = (Dictionary<string, object>)arg0["m_player"];
		var oldplayerData = (Dictionary<string, object>)arg1["m_player"];
		// Reads rare from the nested m_player dictionary, higher values first; ties go to
		// playerListPlayerIDOrder.
		return UnityBuiltins.parseInt(System.Convert.ToString(playerData["rare"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["rare"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(playerData["rare"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["rare"]))) * -1 : playerListPlayerIDOrder(arg0, arg1);
	}

	public virtual int playerListCostDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		var playerData = (Dictionary<string, object>)arg0["m_player"];
		var oldplayerData = (Dictionary<string, object>)arg1["m_player"];
		// Higher cost first; ties go to position order, which in turn falls back to player id.
		return UnityBuiltins.parseInt(System.Convert.ToString(playerData["cost"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["cost"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(playerData["cost"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["cost"]))) * -1 : playerListPosDescendingOrder(arg0, arg1);
	}

	public virtual int playerListTeamDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		var playerData = (Dictionary<string, object>)arg0["m_player"];
		var oldplayerData = (Dictionary<string, object>)arg1["m_player"];
		// No negation here, so team_id sorts ascending (team 2 before team 5); ties fall to cost
		// order.
		return UnityBuiltins.parseInt(System.Convert.ToString(playerData["team_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["team_id"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(playerData["team_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["team_id"]))) : playerListCostDescendingOrder(arg0, arg1);
	}

	public virtual int playerListPosDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		var playerData = (Dictionary<string, object>)arg0["m_player"];
		var oldplayerData = (Dictionary<string, object>)arg1["m_player"];
		// position_id is also compared ascending; ties go to player id order.
		return UnityBuiltins.parseInt(System.Convert.ToString(playerData["position_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["position_id"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(playerData["position_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(oldplayerData["position_id"]))) : playerListPlayerIDOrder(arg0, arg1);
	}

	public virtual int playerListTotalParamDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// total_param is read from the top-level record, not from m_player; higher totals come
		// first.
		return UnityBuiltins.parseInt(System.Convert.ToString(arg0["total_param"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["total_param"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(arg0["total_param"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["total_param"]))) * -1 : playerListPlayerIDOrder(arg0, arg1);
	}

	public virtual void InDeckSortInit()
	{
		// Seeds every player with 10, the value kept by players who are in no deck.
		foreach (Dictionary<string, object> player in dataControlScript.playerList)
		{
			player["inDeck_param"] = 10;
		}
		foreach (Dictionary<string, object> player in dataControlScript.playerList)
		{
			// Ends as the lowest deck_id among the decks that hold the player, capped at 10. A
			// player in decks 3 and 1 gets 1; one found only in deck 12 keeps 10.
			int value = 10;
			foreach (Dictionary<string, object> deck in DataControlBase.deck.Values)
			{
				// The membership test is a whole-id search for the unique id inside the deck's
				// set_player_ids string.
				if (containsWholeId(deck["set_player_ids"].ToString(), player["player_unique_id"].ToString()))
				{
					int num = UnityBuiltins.parseInt(System.Convert.ToString(deck["deck_id"]));
					if (value > num)
					{
						value = num;
					}
				}
			}
			player["inDeck_param"] = value;
		}
	}

	public virtual int playerListInDeckDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// Ascending, so players in lower-numbered decks come first and players in no deck come
		// last; ties fall to cost order. The values exist only after InDeckSortInit has run.
		return UnityBuiltins.parseInt(System.Convert.ToString(arg0["inDeck_param"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["inDeck_param"]))) != 0 ? 
			UnityBuiltins.parseInt(System.Convert.ToString(arg0["inDeck_param"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["inDeck_param"]))) : playerListCostDescendingOrder(arg0, arg1);
	}
	
	public virtual int playerListNewestOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// If neither record has create_date, the result is 1.
		if (arg0.ContainsKey("create_date") || arg1.ContainsKey("create_date"))
		{
			string dateString = System.Convert.ToString(arg0["create_date"]);
			DateTime date = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
			dateString = System.Convert.ToString(arg1["create_date"]);
			DateTime olddate = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
			// Newer records come first. Equal dates also return 1, so this step never reports a
			// tie.
			return (date > olddate) ? -1 : 1;
		}
		else
		{
			return 1;
		}
	}
	
	public virtual int playerListPlayerIDOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		// player_id is read from the top-level record and sorts ascending; equal ids go to
		// creation date.
		return UnityBuiltins.parseInt(System.Convert.ToString(arg0["player_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["player_id"]))) != 0 ? UnityBuiltins.parseInt(System.Convert.ToString(arg0["player_id"])).CompareTo(UnityBuiltins.parseInt(System.Convert.ToString(arg1["player_id"]))) : playerListNewestOrder(arg0, arg1);
	}

	public virtual int newsDateDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		string dateString = System.Convert.ToString(arg0["news_date"]);
		DateTime date = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		dateString = System.Convert.ToString(arg1["news_date"]);
		DateTime olddate = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		// Same month-first reparse as the challenge dates; later news comes first, and equal dates
		// return 1.
		return (date > olddate) ? -1 : 1;
	}

	public virtual void sortPlayerList(int sortType)
	{
		// The list is built from DataControlBase.player only while the flag is false. Later calls
		// re-sort the existing list and pick up no new players until the flag is cleared.
		if (!dataControlScript.playerListFlag)
		{
			dataControlScript.playerList = new List<object>();
			foreach (Dictionary<string, object> player in DataControlBase.player.Values)
			{
				dataControlScript.playerList.Add(player);
			}
			dataControlScript.playerListFlag = true;
		}
		// Type 0 sorts by cost, 1 by date, 2 by total, 3 by team, 4 by rarity and 5 by deck
		// membership. Any other value leaves both the list and sorted unchanged.
		if (sortType == 0)
		{
			sorted = sortType;
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListCostDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
		else if (sortType == 4)
		{
			sorted = sortType;
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListRareDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
		else if (sortType == 2)
		{
			sorted = sortType;
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListTotalParamDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
		else if (sortType == 1)
		{
			sorted = sortType;
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListDateSort((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
		else if (sortType == 3)
		{
			sorted = sortType;
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListTeamDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
		else if (sortType == 5)
		{
			sorted = sortType;
			// ソート前に初期化を行う。
			InDeckSortInit();
			dataControlScript.playerList.Sort((object arg0, object arg1) => playerListInDeckDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
		}
	}

	public virtual int playerListDateSort(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
	{
		string dateString = System.Convert.ToString(arg0["create_date"]);
		DateTime date = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		dateString = System.Convert.ToString(arg1["create_date"]);
		DateTime olddate = DateTime.Parse(dateString.Substring(5, 2) + "/" + dateString.Substring(8, 2) + "/" + dateString.Substring(0, 4) + dateString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		// Comparing olddate to date puts newer players first; equal dates go on to cost order.
		return (olddate.CompareTo(date) != 0) ? olddate.CompareTo(date) : playerListCostDescendingOrder(arg0, arg1);
	}

	/// <summary>
	/// Sets the sort type remembered by sortPlayerList; -1 means no sort has been chosen yet.
	/// </summary>
	public virtual void setSorted(int sortType)
	{
		sorted = sortType;
	}

	private string oldEditNewStrategy = "カウンター";

	private string oldEditChangeStrategy = "カウンター";

	private string oldStrategy = "カウンター";

	private Transform leagueCenterCardPanel;

	private Transform WTCneterCardPanel;

	private Transform rankingCenterCardPanel;

	private Transform leftListPanel;

	private Transform rightListPanel;

	private UIDraggableCamera editPlayerReplaceListLeftCamera;

	private UIDraggableCamera editPlayerReplaceListRightCamera;

	private Transform editFormationCopyPanel;

	private Transform editFormationWindowPanel;

	private Transform formationChangeWindowPanel;

	private Transform managerFormInfoPanel;

	private Transform managerFormInfoPanel2;

	private Transform managerListPanel;

	private Transform CPCenterCardPanel;

	private Transform CTCenterCardPanel;

	private Transform formShopTopList;

	private Transform editFormShopPanel;

	private Transform columnTopList;

	private Transform columnMainPanel;

	private Transform columnBackNumberList;

	private Transform otherTopWindowPanel;

	private Transform otherTopWindowGrid;

	private Transform presentWindowPanel;

	private UIDraggableCamera presentWindowCamera;

	public List<GameObject> otherButtons = new List<GameObject>();

	public GameObject presentButton;

	public GameObject achievementButton;

	private float delay = 0.06f;

	private widgetControlScript widgetControl;

	private int playerListWindowStatus;

	/// <summary>
	/// Holds the last sort type that sortPlayerList applied, or whatever setSorted stored.
	/// </summary>
	private int sorted;

	/// <summary>
	/// Set in Awake and read by the panel lookups there.
	/// </summary>
	private UIControlScript UIControl;
}
