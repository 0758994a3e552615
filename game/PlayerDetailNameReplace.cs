/*
 * Fills a player name plate: the position caption and its background colour, the player name, and
 * an optional "New" marker. The player is looked up in DataControlBase the same way as in the
 * detail panel. playerID is either a master id or, with isPlayerUniqueID set, a unique id mapped
 * through dataControlScript. setAll sets position first, then name, then the marker. The setters
 * share only playerID and the mode flag, so they can also run alone.
 */
using Boo.Lang;
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class PlayerDetailNameReplace : MonoBehaviour
{
	[SerializeField]
	private bool isPlayerUniqueID;

	[SerializeField]
	private string playerID;

	public PlayerDetailNameReplace()
	{
		playerID = string.Empty;
	}

	/// <summary>
	/// setNew runs only when a child named "New" exists, so plates without a marker can use this
	/// component safely.
	/// </summary>
	public virtual void setAll()
	{
		setPlayerPos();
		setPlayerName();
		if ((bool)transform.Find("New"))
		{
			setNew();
		}
	}

	public virtual void setAll(string player_id)
	{
		playerID = player_id;
		setAll();
	}

	public virtual void setAll(string player_id, bool isUnique)
	{
		isPlayerUniqueID = isUnique;
		setAll(player_id);
	}

	/// <summary>
	/// Maps position_id "1" to "6" onto the captions FW, OMF, DMF, SDF, CDF and GK, each with its
	/// own tint. Any other id shows "---" with the starting gold tint. Every tint uses alpha 0.6.
	/// </summary>
	public virtual void setPlayerPos()
	{
		string text;
		if (isPlayerUniqueID)
		{
			object obj = dataControlScript.playerUniqueIDToID(playerID);
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			text = (string)obj;
		}
		else
		{
			text = playerID;
		}
		string id = text;
		object obj2 = DataControlBase.m_player[id];
		if (!(obj2 is Dictionary<string, object>))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
		}
		Dictionary<string, object> dictionary = (Dictionary<string, object>)obj2;
		string text2 = dictionary["position_id"].ToString();
		string text3 = "---";
		// This starting colour matches the OMF tint and remains the colour for unknown positions.
		Color color = new Color(0.85f, 0.63f, 0.1f, 0.6f);
		string text4 = text2;
		if (!(text4 == "1"))
		{
			if (!(text4 == "2"))
			{
				if (!(text4 == "3"))
				{
					if (!(text4 == "4"))
					{
						if (!(text4 == "5"))
						{
							if (!(text4 == "6"))
							{
								text3 = "---";
							}
							else
							{
								text3 = "GK";
								color = new Color(0f, 0f, 0f, 0.6f);
							}
						}
						else
						{
							text3 = "CDF";
							color = new Color(0.05f, 0.27f, 0.54f, 0.6f);
						}
					}
					else
					{
						text3 = "SDF";
						color = new Color(0.1f, 0.4f, 0.76f, 0.6f);
					}
				}
				else
				{
					text3 = "DMF";
					color = new Color(0.85f, 0.52f, 0.1f, 0.6f);
				}
			}
			else
			{
				text3 = "OMF";
				color = new Color(0.85f, 0.63f, 0.1f, 0.6f);
			}
		}
		else
		{
			text3 = "FW";
			color = new Color(0.85f, 0.1f, 0.1f, 0.6f);
		}
		((UILabel)((Component)((Component)transform.Find("caption")).gameObject.GetComponent(typeof(UILabel)))).text = text3;
		((UIWidget)((UISprite)((Component)((Component)transform.Find("back")).gameObject.GetComponent(typeof(UISprite))))).color = color;
	}

	/// <summary>
	/// Reads player_name from the nested "base" dictionary of the master record and coerces it to
	/// string before writing it to the "label" child.
	/// </summary>
	public virtual void setPlayerName()
	{
		string text;
		if (isPlayerUniqueID)
		{
			object obj = dataControlScript.playerUniqueIDToID(playerID);
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			text = (string)obj;
		}
		else
		{
			text = playerID;
		}
		string id = text;
		object obj2 = DataControlBase.m_player[id];
		if (!(obj2 is Dictionary<string, object>))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
		}
		Dictionary<string, object> dictionary = (Dictionary<string, object>)obj2;
		object obj3 = dictionary["base"];
		if (!(obj3 is Dictionary<string, object>))
		{
			obj3 = RuntimeServices.Coerce(obj3, typeof(Dictionary<string, object>));
		}
		Dictionary<string, object> dictionary2 = (Dictionary<string, object>)obj3;
		object obj4 = dictionary2["player_name"];
		if (!(obj4 is string))
		{
			obj4 = RuntimeServices.Coerce(obj4, typeof(string));
		}
		string text2 = (string)obj4;
		((UILabel)((Component)((Component)transform.Find("label")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
	}

	/// <summary>
	/// In unique mode, the marker is shown only when the record from DataControlBase.player, keyed
	/// by playerID, has new_player equal to "1". A missing key hides it.
	/// </summary>
	public virtual void setNew()
	{
		if (isPlayerUniqueID)
		{
			object obj = dataControlScript.playerUniqueIDToID(playerID);
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			string id = (string)obj;
			object obj2 = DataControlBase.player[playerID];
			if (!(obj2 is Dictionary<string, object>))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> dictionary = (Dictionary<string, object>)obj2;
			Dictionary<string, object> masterPlayer = dictionary["m_player"] as Dictionary<string, object>;
			bool isActive = false;
			if (dictionary.ContainsKey("new_player"))
			{
				isActive = dictionary["new_player"].ToString() == "1";
			}
			else
			{
				isActive = false;
			}
			((Component)transform.Find("New")).gameObject.SetActive(isActive);
		}
		else
		{
			// Master ids carry no new_player flag here, so this branch reads the record but leaves
			// the marker's active state unchanged.
			string id = playerID;
			object obj4 = DataControlBase.m_player[id];
			if (!(obj4 is Dictionary<string, object>))
			{
				obj4 = RuntimeServices.Coerce(obj4, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> masterPlayer = (Dictionary<string, object>)obj4;
		}
	}

	public virtual void setPlayerID(string player_id)
	{
		playerID = player_id;
	}

	public virtual string getPlayerID()
	{
		return playerID;
	}

	/// <summary>
	/// Sets the id and switches to unique mode in one call. setPlayerID keeps the current mode.
	/// </summary>
	public virtual void setPlayerUniqueID(string player_id)
	{
		isPlayerUniqueID = true;
		playerID = player_id;
	}

	public virtual void setIsUnique(bool isUnique)
	{
		isPlayerUniqueID = isUnique;
	}

	public virtual bool getIsUnique()
	{
		return isPlayerUniqueID;
	}

	public virtual void Main()
	{
	}
}
