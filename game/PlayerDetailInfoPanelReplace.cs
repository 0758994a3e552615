/*
 * Fills the club, country, age, rarity and performance labels of a player detail panel from the
 * player tables in DataControlBase. The id in playerID is read either as a master player id or,
 * when isPlayerUniqueID is set, as a unique id. Each setter resolves that id on its own, so any
 * one can be called alone once the id and mode are set. setAll runs all five setters in a fixed
 * order. Text comes either from the player record or from languageControlScript words, and is
 * written to UILabel components found by child path.
 */
using Boo.Lang;
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using System.Collections.Generic;

[Serializable]
public class PlayerDetailInfoPanelReplace : MonoBehaviour
{
	/// <summary>
	/// When true, playerID holds a unique id that must be mapped to a master id before reading
	/// m_player.
	/// </summary>
	[SerializeField]
	private bool isPlayerUniqueID;

	[SerializeField]
	private string playerID;

	public PlayerDetailInfoPanelReplace()
	{
		playerID = string.Empty;
	}

	public virtual void setAll()
	{
		setTeamName();
		setCountry();
		setAge();
		setRare();
		setPerformance();
	}

	public virtual void setAll(string player_id)
	{
		playerID = player_id;
		setAll();
	}

	/// <summary>
	/// The mode flag is stored before the id, so every setter reached through setAll already sees
	/// the new mode.
	/// </summary>
	public virtual void setAll(string player_id, bool isUnique)
	{
		isPlayerUniqueID = isUnique;
		setAll(player_id);
	}

	/// <summary>
	/// Writes the club name. The text stays "failed" when the player's team_id is not a key in
	/// dataControlScript.team or when that team's team_name is null.
	/// </summary>
	public virtual void setTeamName()
	{
		string text;
		// In unique mode, the id is mapped by playerUniqueIDToID and coerced to string. Otherwise
		// playerID is used directly as the m_player key.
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
		string text2 = "failed";
		// team_id is read with the Dictionary indexer, so a player record without that key throws
		// instead of falling back to "failed".
		if (dataControlScript.team.ContainsKey(dictionary["team_id"].ToString()))
		{
			object obj3 = dataControlScript.team[dictionary["team_id"].ToString()];
			if (!(obj3 is Dictionary<string, object>))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)obj3;
			if (!RuntimeServices.EqualityOperator(dictionary2["team_name"], null))
			{
				text2 = dictionary2["team_name"].ToString();
			}
		}
		((UILabel)((Component)((Component)transform.Find("clubNamePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
	}

	/// <summary>
	/// Reads the country from the nested "base" dictionary of the master record. Both lookups throw
	/// if a key is absent.
	/// </summary>
	public virtual void setCountry()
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
		string text2 = dictionary2["country"].ToString();
		((UILabel)((Component)((Component)transform.Find("countryPanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
	}

	/// <summary>
	/// The age label is filled from the record's "series" value, unchanged.
	/// </summary>
	public virtual void setAge()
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
		string text2 = dictionary["series"].ToString();
		((UILabel)((Component)((Component)transform.Find("agePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
	}

	/// <summary>
	/// Maps the rare value "1" to "8" onto a distinct localized word. Any other value, including
	/// one with extra characters, falls back to the same word as the initial default.
	/// </summary>
	public virtual void setRare()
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
		string text2 = languageControlScript.getWord("1058");
		string text3 = dictionary["rare"].ToString();
		if (text3 == "1")
		{
			text2 = languageControlScript.getWord("1059");
		}
		else if (text3 == "2")
		{
			text2 = languageControlScript.getWord("1060");
		}
		else if (text3 == "3")
		{
			text2 = languageControlScript.getWord("1061");
		}
		else if (text3 == "4")
		{
			text2 = languageControlScript.getWord("1062");
		}
		else if (text3 == "5")
		{
			text2 = languageControlScript.getWord("346");
		}
		else if (text3 == "6")
		{
			text2 = languageControlScript.getWord("1063");
		}
		else if (text3 == "7")
		{
			text2 = languageControlScript.getWord("1064");
		}
		else if (text3 == "8")
		{
			text2 = languageControlScript.getWord("1065");
		}
		else
		{
			text2 = languageControlScript.getWord("1058");
		}
		((UILabel)((Component)((Component)transform.Find("rarePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
	}

	/// <summary>
	/// Only unique mode reads stats, and it takes them from DataControlBase.player keyed by
	/// playerID itself rather than by the mapped master id. In master mode, all three labels get
	/// the fallback words.
	/// </summary>
	public virtual void setPerformance()
	{
		if (isPlayerUniqueID)
		{
			object obj = dataControlScript.playerUniqueIDToID(playerID);
			if (!(obj is string))
			{
				obj = RuntimeServices.Coerce(obj, typeof(string));
			}
			string id = (string)obj;
			object obj3 = DataControlBase.player[playerID];
			if (!(obj3 is Dictionary<string, object>))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> dictionary2 = (Dictionary<string, object>)obj3;
			// These start as null. A stat key missing from the record leaves its label text set to
			// null rather than to a fallback word.
			string text = default(string);
			string text2 = default(string);
			string text3 = default(string);
			if (dictionary2.ContainsKey("goal_count"))
			{
				// A null or empty stat shows a fallback word. Otherwise a localized prefix is
				// joined to the value, for example the prefix word followed by "3" for goal_count
				// 3.
				if (!RuntimeServices.EqualityOperator(dictionary2["goal_count"], null) && !RuntimeServices.EqualityOperator(dictionary2["goal_count"], string.Empty))
				{
					text = RuntimeServices.op_Addition(languageControlScript.getWord("142"), dictionary2["goal_count"].ToString());
				}
				else
				{
					text = languageControlScript.getWord("1066");
				}
			}
			if (dictionary2.ContainsKey("assist_count"))
			{
				if (!RuntimeServices.EqualityOperator(dictionary2["assist_count"], null) && !RuntimeServices.EqualityOperator(dictionary2["assist_count"], string.Empty))
				{
					text2 = RuntimeServices.op_Addition(languageControlScript.getWord("141"), dictionary2["assist_count"].ToString());
				}
				else
				{
					text2 = languageControlScript.getWord("1067");
				}
			}
			if (dictionary2.ContainsKey("avg_point"))
			{
				if (!RuntimeServices.EqualityOperator(dictionary2["avg_point"], null) && !RuntimeServices.EqualityOperator(dictionary2["avg_point"], string.Empty))
				{
					text3 = RuntimeServices.op_Addition(languageControlScript.getWord("347"), dictionary2["avg_point"].ToString());
				}
				else
				{
					text3 = languageControlScript.getWord("1068");
				}
			}
			((UILabel)((Component)((Component)transform.Find("performancePanel/goalLabel")).gameObject.GetComponent(typeof(UILabel)))).text = text;
			((UILabel)((Component)((Component)transform.Find("performancePanel/assistLabel")).gameObject.GetComponent(typeof(UILabel)))).text = text2;
			((UILabel)((Component)((Component)transform.Find("performancePanel/evaluationLabel")).gameObject.GetComponent(typeof(UILabel)))).text = text3;
		}
		else
		{
			((UILabel)((Component)((Component)transform.Find("performancePanel/goalLabel")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1066");
			((UILabel)((Component)((Component)transform.Find("performancePanel/assistLabel")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1067");
			((UILabel)((Component)((Component)transform.Find("performancePanel/evaluationLabel")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1068");
		}
	}

	/// <summary>
	/// Changes only the id. The unique flag keeps its previous value, so the id must match the
	/// current mode.
	/// </summary>
	public virtual void setPlayerID(string player_id)
	{
		playerID = player_id;
	}

	public virtual string getPlayerID()
	{
		return playerID;
	}

	/// <summary>
	/// Sets the id and switches to unique mode together. Use setIsUnique(false) to return to master
	/// ids.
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
