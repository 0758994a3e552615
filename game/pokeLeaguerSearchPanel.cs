#pragma warning disable 114

using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityBuiltins = UnityScript.Lang.UnityBuiltins;
using UnityRuntimeServices = UnityScript.Lang.UnityRuntimeServices;

[Serializable]
public class pokeLeaguerSearchPanel : MonoBehaviour
{
	/// <summary>
	/// Free text from the name input, sent unchanged as the first search argument; paramInit and
	/// paramInitFromEvent reset it to empty.
	/// </summary>
	public string holdNameOrPass = string.Empty;
	/// <summary>
	/// Participant count sent to the server: parrticipateButtonReplace only ever sets 0, 4 or 6
	/// here.
	/// </summary>
	public int participate;
	/// <summary>
	/// Button index 0, 1 or 2 that selects the value of participate; onParticipateButton cycles it
	/// and wraps after 2.
	/// </summary>
	public int participateCount;
	/// <summary>
	/// Power, rare and cost hold small limit codes where 0 means no limit; the set* methods map
	/// each code to sprites or labels.
	/// </summary>
	public int playerPower;
	public int playerRare;
	public int playerCost;
	public GameObject participateButton;
	public GameObject pagerLightPanel;
	/// <summary>
	/// One entry per result page, indexed by page number 0 to 9, the same number used in the page's
	/// grid name and its pager light.
	/// </summary>
	public GameObject[] searchedPanelParents = new GameObject[10];
	/// <summary>
	/// Three card slots per page, so page p owns indices 3p, 3p+1 and 3p+2; 10 pages times 3 slots
	/// fills all 30 entries.
	/// </summary>
	public GameObject[] searchedPanels = new GameObject[30];
	public GameObject listPanel;
	public GameObject noMatchPanel;

	/// <summary>
	/// Full reset: paramInit zeroes every filter first, so the three set calls draw the no-limit
	/// state before the result list is rebuilt.
	/// </summary>
	public virtual void Init()
	{
		paramInit();
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
		searchedListReplace();
	}
	
	/// <summary>
	/// Presets the filters from values supplied as strings; the fields are parsed before
	/// paramInitFromEvent runs so the set calls below draw the new values.
	/// </summary>
	public virtual void InitFromEvent(int num, string cost, string rare, string power)
	{
		participate = num;
		playerCost = UnityBuiltins.parseInt(cost);
		playerRare = UnityBuiltins.parseInt(rare);
		playerPower = UnityBuiltins.parseInt(power);
		paramInitFromEvent(num, cost, rare, power);
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
		searchedListReplace();
	}
	
	/// <summary>
	/// Redraws with the current filters (used after a successful search), then jumps every existing
	/// page's window animation to its final frame so results appear at once.
	/// </summary>
	public virtual void Init2()
	{
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
		searchedListReplace();
		// Only slots filled by searchedListReplace are touched; each page is expected to have an
		// animPanel child carrying windowAnimScript.
		for (var panelNumber = 0; (panelNumber < 10); panelNumber++)
		{
			if (searchedPanelParents[panelNumber] != null)
			{
				var animPanel = searchedPanelParents[panelNumber].transform.Find("animPanel").gameObject;
				var windowAnim = (windowAnimScript)animPanel.GetComponent(typeof(windowAnimScript));
				windowAnim.moveToLastFlame();
			}
		}
	}
	
	/// <summary>
	/// Clears the filters to their no-limit values, restores the gray placeholder text in the name
	/// input, and resets each limit popup through Init0.
	/// </summary>
	public virtual void paramInit()
	{
		participateCount = 0;
		parrticipateButtonReplace(0);
		holdNameOrPass = string.Empty;
		var holdNameInputLabel = transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject;
		var holdNameInputText = (UILabel)holdNameInputLabel.GetComponent(typeof(UILabel));
		holdNameInputText.text = languageControlScript.getWord("1190");
		var holdNameInputWidget = (UIWidget)holdNameInputText;
		// Gray tint marks the label as placeholder text rather than user input.
		holdNameInputWidget.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		participate = 0;
		playerPower = 0;
		playerRare = 0;
		playerCost = 0;

		// The popups sit two levels up under userMatchPopUpPanel; each is reset only if Find
		// locates it, so a missing popup is skipped.
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerRareLimit"))
		{
			var rareSearchPopUp = (SettingPopUpPlayerRareSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRareSearch));
			rareSearchPopUp.Init0();
		}
		
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerPowerLimit"))
		{
			var powerSearchPopUp = (SettingPopUpPlayerPowerSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPowerSearch));
			powerSearchPopUp.Init0();
		}
		
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLCostLimit"))
		{
			var costSearchPopUp = (SettingPopUpPlayerCostSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCostSearch));
			costSearchPopUp.Init0();
		}
	}
	
	/// <summary>
	/// Maps a participant count back to a button index: num 4 gives index 1, num 6 gives index 2,
	/// any other value gives index 0 and participate 0.
	/// </summary>
	public virtual void paramInitFromEvent(int num, string cost, string rare, string power)
	{
		participateCount = num;
		
		if (num == 4)
		{
			participateCount = 1;
			parrticipateButtonReplace(1);
		}
		else if (num == 6)
		{
			participateCount = 2;
			parrticipateButtonReplace(2);
		}
		else
		{
			participateCount = 0;
			parrticipateButtonReplace(0);
		}

		holdNameOrPass = string.Empty;
		var holdNameInputLabel = transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject;
		var holdNameInputText = (UILabel)holdNameInputLabel.GetComponent(typeof(UILabel));
		holdNameInputText.text = languageControlScript.getWord("1190");
		var holdNameInputWidget = (UIWidget)holdNameInputText;
		holdNameInputWidget.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerRareLimit"))
		{
			var rareSearchPopUp = (SettingPopUpPlayerRareSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRareSearch));
			// settingNumber is set before Init so the popup opens on the preset value; the same
			// parse-then-Init order repeats for power and cost.
			rareSearchPopUp.settingNumber = UnityBuiltins.parseInt(rare);
			var rareSearchPopUp0 = (SettingPopUpPlayerRareSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRareSearch));
			rareSearchPopUp0.Init();
		}
		
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerPowerLimit"))
		{
			var powerSearchPopUp = (SettingPopUpPlayerPowerSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPowerSearch));
			powerSearchPopUp.settingNumber = UnityBuiltins.parseInt(power);
			var powerSearchPopUp0 = (SettingPopUpPlayerPowerSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPowerSearch));
			powerSearchPopUp0.Init();
		}
		
		if (transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLCostLimit"))
		{
			var costSearchPopUp = (SettingPopUpPlayerCostSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCostSearch));
			costSearchPopUp.settingNumber = UnityBuiltins.parseInt(cost);
			var costSearchPopUp0 = (SettingPopUpPlayerCostSearch)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSearchPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCostSearch));
			costSearchPopUp0.Init();
		}
	}
	
	/// <summary>
	/// Stores the raw input; nothing here trims or checks it before onSearchButton sends it.
	/// </summary>
	public virtual void inputHoldNameOrPss(string inputStr)
	{
		holdNameOrPass = inputStr;
	}
	
	/// <summary>
	/// Cycles the participant filter 0, 1, 2, 0: for example a count of 2 becomes 3, is wrapped to
	/// 0, and the button shows the no-filter sprite.
	/// </summary>
	public virtual void onParticipateButton(GameObject button)
	{
		participateCount++;
		
		if (participateCount > 2)
		{
			participateCount = 0;
		}
		
		parrticipateButtonReplace(participateCount);
	}
	
	/// <summary>
	/// Sets participate and the button's "active" sprite together so the stored value and the
	/// visible state stay in step.
	/// </summary>
	public virtual void parrticipateButtonReplace(int num)
	{
		if (num == 1)
		{
			participate = 4;
			var activeSprite = (UISprite)participateButton.transform.Find("active").gameObject.GetComponent(typeof(UISprite));
			activeSprite.spriteName = "pokeriga_4_button_on";
		}
		else if (num == 2)
		{
			participate = 6;
			var activeSprite = (UISprite)participateButton.transform.Find("active").gameObject.GetComponent(typeof(UISprite));
			activeSprite.spriteName = "pokeriga_6_button_on";
		}
		else
		{
			participate = 0;
			var activeSprite = (UISprite)participateButton.transform.Find("active").gameObject.GetComponent(typeof(UISprite));
			activeSprite.spriteName = "pokeriga_non_button_on";
		}
	}
	
	/// <summary>
	/// Opens the power limit popup: the transition setup runs to completion before openPopUp is
	/// read from the button's transitionButtonScript.
	/// </summary>
	public virtual IEnumerator onRegurationSettingPlayerPower(GameObject button)
	{
		var transitionInfos = (transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos));
		yield return StartCoroutine(transitionInfos.SetTransitionAll());
		var component = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		var openPopUp = component.openPopUp.gameObject;
		var powerSearchPopUp = (SettingPopUpPlayerPowerSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerPowerSearch));
		// This GameObject is handed to the popup as its callback target, and Init runs before the
		// transition that shows it.
		powerSearchPopUp.callBackObject = gameObject;
		var powerSearchPopUp0 = (SettingPopUpPlayerPowerSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerPowerSearch));
		powerSearchPopUp0.Init();
		var transitionButton = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		yield return StartCoroutine(transitionButton.doTransition());
	}
	
	public virtual IEnumerator onRegurationSettingPlayerRare(GameObject button)
	{
		var transitionInfos = (transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos));
		yield return StartCoroutine(transitionInfos.SetTransitionAll());
		var component = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		var openPopUp = component.openPopUp.gameObject;
		var rareSearchPopUp = (SettingPopUpPlayerRareSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerRareSearch));
		rareSearchPopUp.callBackObject = gameObject;
		var rareSearchPopUp0 = (SettingPopUpPlayerRareSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerRareSearch));
		rareSearchPopUp0.Init();
		var transitionButton = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		yield return StartCoroutine(transitionButton.doTransition());
	}
	
	public virtual IEnumerator onRegurationSettingPlayerCost(GameObject button)
	{
		var transitionInfos = (transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos));
		yield return StartCoroutine(transitionInfos.SetTransitionAll());
		var component = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		var openPopUp = component.openPopUp.gameObject;
		var costSearchPopUp = (SettingPopUpPlayerCostSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerCostSearch));
		costSearchPopUp.callBackObject = gameObject;
		var costSearchPopUp0 = (SettingPopUpPlayerCostSearch)openPopUp.GetComponent(typeof(SettingPopUpPlayerCostSearch));
		costSearchPopUp0.Init();
		var transitionButton = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		yield return StartCoroutine(transitionButton.doTransition());
	}
	
	/// <summary>
	/// Public entry that stores a chosen power code and redraws its widget; the rare and cost
	/// variants below follow the same pattern.
	/// </summary>
	public virtual void settingPlayerPower(int power)
	{
		playerPower = power;
		setPower(playerPower);
	}
	
	/// <summary>
	/// Code 0 shows the no-limit panel and hides the rank panel; any other code shows the rank
	/// panel instead.
	/// </summary>
	public virtual void setPower(int power)
	{
		// is no limit
		if (power == 0)
		{
			var targetGameObject = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject;
			targetGameObject.SetActive(true);
			var powerPanel = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject;
			powerPanel.SetActive(false);
		}
		else
		{
			// Codes 1 to 7 map to a rank letter and plus flag: 1 D, 2 C, 3 C plus, 4 B, 5 B plus,
			// 6 A, 7 A plus with the alternate label.
			if (power == 1)
			{
				playerPowerReplace("D", false, false);
			}
			else if (power == 2)
			{
				playerPowerReplace("C", false, false);
			}
			else if (power == 3)
			{
				playerPowerReplace("C", true, false);
			}
			else if (power == 4)
			{
				playerPowerReplace("B", false, false);
			}
			else if (power == 5)
			{
				playerPowerReplace("B", true, false);
			}
			else if (power == 6)
			{
				playerPowerReplace("A", false, false);
			}
			else if (power == 7)
			{
				// Only code 7 passes moreFlg, which picks a different localized word for the
				// summary label.
				playerPowerReplace("A", true, true);
			}
			
			// A code outside 1 to 7 changes no sprite, so the rank panel is shown with whatever it
			// displayed before.
			var targetGameObject0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject;
			targetGameObject0.SetActive(false);
			var powerPanel0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject;
			powerPanel0.SetActive(true);
		}
	}
	
	/// <summary>
	/// Draws a rank: the label word depends on moreFlg, the rank sprite is "edit_" plus the letter,
	/// and a separate plus sprite is toggled.
	/// </summary>
	public virtual void playerPowerReplace(string rank, bool plus, bool moreFlg)
	{
		if (moreFlg)
		{
			var summaryObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject;
			var summaryLabel = (UILabel)summaryObj.GetComponent(typeof(UILabel));
			summaryLabel.text = languageControlScript.getWord("1148");
		}
		else
		{
			var summaryObj0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject;
			var summaryLabel0 = (UILabel)summaryObj0.GetComponent(typeof(UILabel));
			summaryLabel0.text = languageControlScript.getWord("1448");
		}
		
		var summaryObj1 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject;
		var powerSprite = (UISprite)summaryObj1.GetComponent(typeof(UISprite));
		// For rank "C" this gives sprite "edit_C"; MakePixelPerfect then resizes the widget to
		// that sprite's own size, since letters may differ in size.
		powerSprite.spriteName = ("edit_" + rank);
		var powerSprite0 = (UISprite)summaryObj1.GetComponent(typeof(UISprite));
		powerSprite0.MakePixelPerfect();
		
		var powerPlusObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject;
		// The plus object is deactivated for plain ranks, so its stale sprite is never visible;
		// for rank C plus it becomes "edit_Cplus".
		powerPlusObj.SetActive(plus);
		
		if (plus)
		{
			var summaryObj2 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject;
			var plusSprite = (UISprite)summaryObj2.GetComponent(typeof(UISprite));
			plusSprite.spriteName = ("edit_" + rank + "plus");
			var plusSprite0 = (UISprite)summaryObj2.GetComponent(typeof(UISprite));
			plusSprite0.MakePixelPerfect();
		}
	}
	
	public virtual void settingPlayerRare(int rare)
	{
		playerRare = rare;
		setRare(playerRare);
	}
	
	/// <summary>
	/// Same show/hide pairing as setPower: 0 shows the no-limit panel, anything else fills and
	/// shows the rare panel.
	/// </summary>
	public virtual void setRare(int rare)
	{
		// is no limit
		if (rare == 0)
		{
			var rareNottingPanel = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject;
			rareNottingPanel.SetActive(true);
			var rarePanel = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare").gameObject;
			rarePanel.SetActive(false);
		}
		else
		{
			// The sprite and label are drawn from the playerRare field rather than the rare
			// argument.
			playerRareReplace(playerRare);
			var rareNottingPanel0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject;
			rareNottingPanel0.SetActive(false);
			var rarePanel0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare").gameObject;
			rarePanel0.SetActive(true);
		}
	}
	
	/// <summary>
	/// Chooses the stand sprite and label for a rare code; codes 7 and 8 use fixed sprite names and
	/// the same label word as the top power code.
	/// </summary>
	public virtual void playerRareReplace(int rare)
	{
		// Code 7 uses "stand_04" and code 8 uses "stand_05", so they do not follow the "stand_0"
		// plus code pattern below.
		if (rare == 7)
		{
			var standObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject;
			var standSprite = (UISprite)standObj.GetComponent(typeof(UISprite));
			standSprite.spriteName = "stand_04";
			var labelObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject;
			var summaryObj3 = (UILabel)labelObj.GetComponent(typeof(UILabel));
			summaryObj3.text = languageControlScript.getWord("1148");
		}
		else if (rare == 8)
		{
			var standObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject;
			var standSprite = (UISprite)standObj.GetComponent(typeof(UISprite));
			standSprite.spriteName = "stand_05";
			var labelObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject;
			var summaryObj4 = (UILabel)labelObj.GetComponent(typeof(UILabel));
			summaryObj4.text = languageControlScript.getWord("1148");
		}
		else
		{
			var standObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject;
			var standSprite = (UISprite)standObj.GetComponent(typeof(UISprite));
			// Builds the name from the code, for example rare 3 gives "stand_03"; this only yields
			// a two-digit suffix for single-digit codes.
			standSprite.spriteName = ("stand_0" + rare);
			var labelObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject;
			var summaryObj5 = (UILabel)labelObj.GetComponent(typeof(UILabel));
			summaryObj5.text = languageControlScript.getWord("1448");
		}
	}
	
	public virtual void settingPlayerCost(int cost)
	{
		playerCost = cost;
		setCost(playerCost);
	}
	
	/// <summary>
	/// Same show/hide pairing as setPower and setRare for the cost limit.
	/// </summary>
	public virtual void setCost(int cost)
	{
		// is no limit
		if (cost == 0)
		{
			var costNottingPanel = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject;
			costNottingPanel.SetActive(true);
			var costPanel = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost").gameObject;
			costPanel.SetActive(false);
		}
		else
		{
			playerCostReplace(cost);
			var costNottingPanel0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject;
			costNottingPanel0.SetActive(false);
			var costPanel0 = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost").gameObject;
			costPanel0.SetActive(true);
		}
	}
	
	/// <summary>
	/// Codes 1 to 5 show 330, 350, 370, 390 and 410 (step 20); any other code leaves the label
	/// unchanged. onSearchButton keeps an identical table for the value it sends, so both must
	/// change together.
	/// </summary>
	public virtual void playerCostReplace(int costlimit)
	{
		if (costlimit == 1)
		{
			var costObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject;
			var costLabel = (UILabel)costObj.GetComponent(typeof(UILabel));
			costLabel.text = "330";
		}
		else if (costlimit == 2)
		{
			var costObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject;
			var costLabel = (UILabel)costObj.GetComponent(typeof(UILabel));
			costLabel.text = "350";
		}
		else if (costlimit == 3)
		{
			var costObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject;
			var costLabel = (UILabel)costObj.GetComponent(typeof(UILabel));
			costLabel.text = "370";
		}
		else if (costlimit == 4)
		{
			var costObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject;
			var costLabel = (UILabel)costObj.GetComponent(typeof(UILabel));
			costLabel.text = "390";
		}
		else if (costlimit == 5)
		{
			var costObj = transform.Find("holdNameSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject;
			var costLabel = (UILabel)costObj.GetComponent(typeof(UILabel));
			costLabel.text = "410";
		}
	}
	
	/// <summary>
	/// Rebuilds the result pages from the static search list, creating or destroying grid children
	/// so the page count matches the list, then fills card slots in list order.
	/// </summary>
	public virtual void searchedListReplace()
	{
		var gameController = GameObject.Find("gameController").gameObject;
		var searchedList = dataControlScript.searchedUserFriendLeague;
		var searchedListLength = searchedList.Count;
		// Page count is the list length divided by 3, rounded up: 7 results give 7/3 = 2 plus 1
		// for the remainder, so 3 pages.
		var panelNum = (searchedListLength / 3);
		
		if (((searchedListLength % 3) != 0))
		{
			panelNum++;
		}

		// Capped at ten pages to match both arrays; with 31 results the count is 11, capped to 10,
		// and the 31st result gets no slot.
		if (panelNum > 10)
		{
			panelNum = 10;
		}

		if (searchedListLength == 0)
		{
			noMatchPanel.gameObject.SetActive(true);
		}
		else
		{
			noMatchPanel.gameObject.SetActive(false);
		}

		// If the list has a SpringPanel, it is started toward a fixed offset so the list scrolls
		// to a known position before the pages are redrawn.
		if (listPanel.gameObject.GetComponent(typeof(SpringPanel)))
		{
			SpringPanel.Begin(listPanel.gameObject, new Vector3(0, -3000, 0), 1000f);
		}
		
		// Dragging and the pager lights are only useful with more than one page, so both are
		// turned off for zero or one page.
		if (panelNum <= 1)
		{
			var pergerPanel = transform.Find("listPanel").gameObject;
			var draggablePanel = (UIDraggablePanel)pergerPanel.GetComponent(typeof(UIDraggablePanel));
			draggablePanel.enabled = false;
			pagerLightPanel.gameObject.SetActive(false);
		}
		else
		{
			var pergerPanel0 = transform.Find("listPanel").gameObject;
			var draggablePanel0 = (UIDraggablePanel)pergerPanel0.GetComponent(typeof(UIDraggablePanel));
			draggablePanel0.enabled = true;
			pagerLightPanel.gameObject.SetActive(true);
		}
		
		var loadControl = (loadControlScript)gameController.GetComponent(typeof(loadControlScript));
		var friendLeaguePanelPrefab = loadControl.LoadTPrefab("pokeLeagerSerachedPanel");
		var searchedPanelNum = 0;

		// Walks all ten page indices every time so pages past panelNum are destroyed and their
		// slots cleared; searchedPanelNum advances by three each pass and ends at 30.
		for (var panelNumber = 0; (panelNumber < 10); panelNumber++)
		{
			if (panelNumber < panelNum)
			{
				Transform placedPanel;
				
				// Existing pages are found by their zero-padded name and reused; only missing ones
				// are instantiated from the loaded prefab.
				if (!listPanel.transform.Find("grid/" + panelNumber.ToString("000")))
				{
					placedPanel = UnityEngine.Object.Instantiate(friendLeaguePanelPrefab) as Transform;
					// Zero-padded names ("000" to "009") let the sorted UIGrid order pages by name
					// in the same order as their numbers.
					placedPanel.gameObject.name = panelNumber.ToString("000");
					var grid = listPanel.transform.Find("grid");
					placedPanel.transform.parent = grid.transform;
					placedPanel.transform.localScale = new Vector3(1, 1, 1);
					placedPanel.transform.localPosition = new Vector3(0, 0, 0);
				}
				else
				{
					var targetGameObject2 = listPanel.transform.Find("grid/" + panelNumber.ToString("000")).transform;
					placedPanel = targetGameObject2;
				}
				
				var targetGameObject3 = placedPanel.transform.Find("animPanel/01").gameObject;
				// The page's three card children 01, 02, 03 fill three consecutive slots, keeping
				// slot index equal to the result's list index.
				searchedPanels[searchedPanelNum] = targetGameObject3;
				searchedPanelNum++;
				
				var targetGameObject4 = placedPanel.transform.Find("animPanel/02").gameObject;
				searchedPanels[searchedPanelNum] = targetGameObject4;
				searchedPanelNum++;
				
				var targetGameObject5 = placedPanel.transform.Find("animPanel/03").gameObject;
				searchedPanels[searchedPanelNum] = targetGameObject5;
				searchedPanelNum++;
				
				searchedPanelParents[panelNumber] = placedPanel.gameObject;
				
				var targetGameObject6 = pagerLightPanel.transform.Find("pager" + panelNumber).gameObject;
				targetGameObject6.SetActive(true);
			}
			else
			{
				// Pages beyond the needed count are destroyed and their three slots nulled so the
				// fill loop below skips them.
				if (listPanel.transform.Find("grid/" + panelNumber.ToString("000")))
				{
					var removedPanel = listPanel.transform.Find("grid/" + panelNumber.ToString("000")).gameObject;
					UnityEngine.Object.Destroy(removedPanel);
				}

				searchedPanels[searchedPanelNum] = null;
				searchedPanelNum++;
				searchedPanels[searchedPanelNum] = null;
				searchedPanelNum++;
				searchedPanels[searchedPanelNum] = null;
				searchedPanelNum++;

				var targetGameObject7 = pagerLightPanel.transform.Find("pager" + panelNumber).gameObject;
				targetGameObject7.SetActive(false);
			}
		}
		
		// Sorting and Reposition run after all pages are added or removed so the grid lays them
		// out by name.
		var listGrid = (UIGrid)listPanel.transform.Find("grid").gameObject.GetComponent(typeof(UIGrid));
		listGrid.sorted = true;
		var listGrid0 = (UIGrid)listPanel.transform.Find("grid").gameObject.GetComponent(typeof(UIGrid));
		listGrid0.Reposition();

		// Slot i shows result i; slots past the list length are hidden, and null slots belonging
		// to destroyed pages are skipped either way.
		for (var searchPanelNum = 0; (searchPanelNum < 30); searchPanelNum++)
		{
			// Each result dictionary must contain "friend_league_id"; it is copied to both the
			// card and its accepting button so the button can identify its league.
			if (searchPanelNum < searchedListLength)
			{
				if (searchedPanels[searchPanelNum] != null)
				{
					searchedPanels[searchPanelNum].SetActive(true);
					var card = (Dictionary<string, object>)searchedList[searchPanelNum];
					
					var leaguerCard = (PokeLeaguerCard)searchedPanels[searchPanelNum].gameObject.GetComponent(typeof(PokeLeaguerCard));
					leaguerCard.replaceCard(card, false);
					
					var panelDatas = (pokeLeaguerDatas)searchedPanels[searchPanelNum].GetComponent(typeof(pokeLeaguerDatas));
					panelDatas.pokeLeaguerID = card["friend_league_id"].ToString();
					
					var buttonDatas = (pokeLeaguerDatas)searchedPanels[searchPanelNum].transform.Find("animPanel/entryButtonsPanel/acceptingButton").gameObject.GetComponent(typeof(pokeLeaguerDatas));
					buttonDatas.pokeLeaguerID = card["friend_league_id"].ToString();
					
					// The accepting button sends "onParticipatingButton" to this object, which
					// looks the league up again by the ID stored on the button.
					var buttonMessage = (UIButtonMessage)searchedPanels[searchPanelNum].transform.Find("animPanel/entryButtonsPanel/acceptingButton").gameObject.GetComponent(typeof(UIButtonMessage));
					buttonMessage.target = gameObject;
					
					var buttonMessage0 = (UIButtonMessage)searchedPanels[searchPanelNum].transform.Find("animPanel/entryButtonsPanel/acceptingButton").gameObject.GetComponent(typeof(UIButtonMessage));
					buttonMessage0.functionName = "onParticipatingButton";
					
					var buttonTransitionInfos = (transitionInfos)searchedPanels[searchPanelNum].transform.Find("animPanel/entryButtonsPanel/acceptingButton").gameObject.GetComponent(typeof(transitionInfos));
					buttonTransitionInfos.openPopUp = "mainPanel/userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpParticipating";
					
					var targetGameObject8 = searchedPanels[searchPanelNum].transform.Find("animPanel/entryButtonsPanel/acceptingButton").gameObject;
					var buttonTransitionInfos0 = (transitionInfos)targetGameObject8.GetComponent(typeof(transitionInfos));
					buttonTransitionInfos0.useWaitForResponse = true;
					// useWaitForResponse is set before the transition is prepared; the coroutine
					// is started without waiting, so all cards are set up in the same frame.
					StartCoroutine(buttonTransitionInfos0.SetTransitionAll());
				}
			}
			else
			{
				if (searchedPanels[searchPanelNum] != null)
				{
					searchedPanels[searchPanelNum].SetActive(false);
				}
			}
		}
		
		// A first page exists once any results have been placed, so the pager is only positioned
		// when there is something to page through.
		if (searchedPanelParents[0] != null)
		{
			pagerLightPanel.SetActive(true);
			var pagerLight = (pagerLightScript)pagerLightPanel.gameObject.GetComponent(typeof(pagerLightScript));
			// Shifts the pager lights by 15 units per missing page: 3 pages give (11 - 3) * 15 =
			// 120, and 10 pages give 15.
			var pagerPositionX = (11 - panelNum) * 15f;
			var pagerPosition = pagerLightPanel.transform.localPosition;
			pagerPosition.x = pagerPositionX;
			pagerLightPanel.transform.localPosition = pagerPosition;
			// The pager tracks scrolling relative to the grid's grandparent x position, with each
			// page taken as 640 units wide.
			pagerLight.centerPos = searchedPanelParents[0].transform.parent.parent.transform.localPosition.x;
			pagerLight.listSize = 640f;
			pagerLight.pegerLightReplace();
		}
		else
		{
			pagerLightPanel.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sends the current filters to the server and, only when dataControlScript.result is 1,
	/// redraws through Init2 with the new list.
	/// </summary>
	public virtual IEnumerator onSearchButton(GameObject button)
	{
		var gameController = GameObject.Find("gameController").gameObject;
		var playerCostSend = "0";

		// Cost codes map to the same values that playerCostReplace shows; 0 or any code outside 1
		// to 5 sends "0".
		if (playerCost.ToString() == "1")
		{
			playerCostSend = "330";
		}
		else if (playerCost.ToString() == "2")
		{
			playerCostSend = "350";
		}
		else if (playerCost.ToString() == "3")
		{
			playerCostSend = "370";
		}
		else if (playerCost.ToString() == "4")
		{
			playerCostSend = "390";
		}
		else if (playerCost.ToString() == "5")
		{
			playerCostSend = "410";
		}
		
		var dataControl = (dataControlScript)gameController.GetComponent(typeof(dataControlScript));
		// Arguments go in this order: name-or-password text, participant count 0, 4 or 6, cost
		// value, then rare and power codes as strings.
		yield return StartCoroutine(dataControl.sendGetSearchFriendLeague(holdNameOrPass, participate, playerCostSend, playerRare.ToString(), playerPower.ToString()));
		
		if (dataControlScript.result == 1)
		{
			Init2();
		}
	}
	
	/// <summary>
	/// Handles a card's accepting button: looks up the full result by the league ID on the button,
	/// runs the transition, then fills the popup with it.
	/// </summary>
	public virtual IEnumerator onParticipatingButton(GameObject button)
	{
		var pLIDs = (pokeLeaguerDatas)button.gameObject.GetComponent(typeof(pokeLeaguerDatas));
		var id = pLIDs.pokeLeaguerID;

		var gameController = GameObject.Find("gameController").gameObject;
		var searchedList = dataControlScript.searchedUserFriendLeague;
		var cardData = new Dictionary<string, object>();
		// Scans the whole list; if several entries share the ID the last one wins, and with no
		// match the popup gets an empty dictionary.
		var listEnumerator = UnityRuntimeServices.GetEnumerator(searchedList);

		while (listEnumerator.MoveNext())
		{
			var data = (Dictionary<string, object>)listEnumerator.Current;
			
			if (data["friend_league_id"].ToString() == id)
			{
				cardData = data;
				UnityRuntimeServices.Update(listEnumerator, data);
			}
		}

		var transitionButton = (transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript));
		// The popup is initialised only after doTransition finishes, and openPopUp is read from
		// the same button component.
		yield return StartCoroutine(transitionButton.doTransition());
		var openPopUp = transitionButton.openPopUp.gameObject;
		
		var participatingPopUp = (pokeLeaguerParticipatingPopUp)openPopUp.GetComponent(typeof(pokeLeaguerParticipatingPopUp));
		participatingPopUp.Init(cardData);
	}
	
	/// <summary>
	/// Starts the three back-navigation coroutines without waiting on any of them, so they all
	/// begin in the same frame in this order.
	/// </summary>
	public virtual void onBackFriendMatchTop(GameObject button)
	{
		var backTransitionInfos = (transitionInfos)button.GetComponent(typeof(transitionInfos));
		StartCoroutine(backTransitionInfos.SetTransitionAll());
		var activeTransitionButton = (transitionButtonScript)button.GetComponent(typeof(transitionButtonScript));
		StartCoroutine(activeTransitionButton.activeWindow());
		var transitionButton = (transitionButtonScript)button.GetComponent(typeof(transitionButtonScript));
		StartCoroutine(transitionButton.doTransition());
	}
}
