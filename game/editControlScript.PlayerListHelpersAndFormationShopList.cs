using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class editControlScript : EditControlBase
{
	/// <summary>
	/// Turns the tapped position tab into the filter that makePlayerNewListWindow reads. The tab
	/// names are "playerList" + ALL/FW/MF/DF/GK + "Button" (any case), so "playerListAllButton"
	/// gives "ALL". A button named otherwise keeps the current filter.
	/// </summary>
	public virtual string playerListButtonReplace(GameObject button, Transform listPanel, string currentPos)
	{
		string name = button.name;
		if (!name.StartsWith("playerList") || !name.EndsWith("Button"))
		{
			return currentPos;
		}
		string pos = name.Substring(10, name.Length - 16).ToUpper();
		if (pos == "ALL" || pos == "FW" || pos == "MF" || pos == "DF" || pos == "GK")
		{
			return pos;
		}
		return currentPos;
	}

	/// <summary>
	/// Points the detail card's delete button at this controller, so a tap reaches
	/// onPlayerDeleteButton with the button itself.
	/// </summary>
	public virtual void editDeleteButtonInit(Transform deleteButton)
	{
		UIButtonMessage message = (UIButtonMessage)deleteButton.gameObject.GetComponent(typeof(UIButtonMessage));
		message.target = gameObject;
		message.functionName = "onPlayerDeleteButton";
	}

	/// <summary>
	/// Same wiring for the new detail card, whose delete button already carries the player's
	/// unique id.
	/// </summary>
	public virtual void editDeleteButtonInit2(Transform deleteButton)
	{
		editDeleteButtonInit(deleteButton);
	}

	/// <summary>
	/// Colours a player row's position label after its text is set, one colour per position
	/// (the colours of the player detail caption). Any other text is left white.
	/// </summary>
	public virtual void playerReplaceListReplace(Transform playerPanel)
	{
		UILabel posLabel = (UILabel)playerPanel.Find("posLabel").gameObject.GetComponent(typeof(UILabel));
		Color color = new Color(1f, 1f, 1f, 1f);
		if (posLabel.text == "FW")
		{
			color = new Color(0.85f, 0.1f, 0.1f, 1f);
		}
		else if (posLabel.text == "OMF")
		{
			color = new Color(0.85f, 0.63f, 0.1f, 1f);
		}
		else if (posLabel.text == "DMF")
		{
			color = new Color(0.85f, 0.52f, 0.1f, 1f);
		}
		else if (posLabel.text == "SDF")
		{
			color = new Color(0.1f, 0.4f, 0.76f, 1f);
		}
		else if (posLabel.text == "CDF")
		{
			color = new Color(0.05f, 0.27f, 0.54f, 1f);
		}
		else if (posLabel.text == "GK")
		{
			color = new Color(0f, 0f, 0f, 1f);
		}
		posLabel.color = color;
	}

	/// <summary>
	/// The candidates for autoReplaceDeck: one entry per owned player, holding the player's own
	/// data plus its master player_base_id and cost, which checkAlreadyExistInList and the cost
	/// sort read at the top level. Entries that are not players (such as "awake") are skipped.
	/// </summary>
	public virtual List<object> checkPlayerList()
	{
		List<object> playerList = new List<object>();
		foreach (object value in DataControlBase.player.Values)
		{
			Dictionary<string, object> playerObj = value as Dictionary<string, object>;
			if (playerObj == null || !playerObj.ContainsKey("m_player"))
			{
				continue;
			}
			Dictionary<string, object> m_playerObj = (Dictionary<string, object>)playerObj["m_player"];
			Dictionary<string, object> candidate = new Dictionary<string, object>(playerObj);
			candidate["player_base_id"] = m_playerObj["player_base_id"];
			candidate["cost"] = m_playerObj["cost"];
			playerList.Add(candidate);
		}
		return playerList;
	}

	/// <summary>
	/// Shows the formation shop list from the shop top: the list is built first, then the
	/// button's transition opens it.
	/// </summary>
	public virtual IEnumerator onFormShopTopListButton(GameObject button)
	{
		yield return StartCoroutine(onFormShopTopListTabButton(button));
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	/// <summary>
	/// Rebuilds the shop list from shop_form. The button is kept so onBackToFormShopTop can
	/// rebuild the same list; the "new" icons that makeFormShopTopList returns are shown one frame
	/// later, once the list is laid out.
	/// </summary>
	public virtual IEnumerator onFormShopTopListTabButton(GameObject button)
	{
		keepShopLastButton = button;
		List<object> newIcons = ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeFormShopTopList(dataControlScript.shop_form);
		yield return null;
		foreach (object newIcon in newIcons)
		{
			((GameObject)newIcon).SetActive(true);
		}
	}
}
