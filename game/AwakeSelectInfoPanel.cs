/*
 * Fills the text of labels under this panel with one player's cost, series, remaining awake count
 * and team name, read from the player and team dictionaries in DataControlBase and
 * dataControlScript. A caller sets playerID, and optionally isPlayerUniqueID, through a setAll
 * overload, which then runs the four setters in order; each setter reads those two fields. In
 * unique-ID mode the ID is first mapped through playerUniqueIDToID to the key of
 * DataControlBase.m_player; otherwise playerID is that key. Values fetched as object are coerced
 * to string or dictionary through the Boo runtime only when they are not already that type.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class AwakeSelectInfoPanel : MonoBehaviour
{
	[SerializeField]
	private bool isPlayerUniqueID = false;

	[SerializeField]
	private string playerID = string.Empty;

	public virtual void setAll()
	{
		setCost();
		setAge();
		setRemaining();
		setTeamName();
	}

	public virtual void setAll(string player_id)
	{
		playerID = player_id;
		setAll();
	}

	/// <summary>
	/// isPlayerUniqueID is stored before delegating so every setter sees the new mode; the
	/// one-argument overload leaves whatever mode was last set.
	/// </summary>
	public virtual void setAll(string player_id, bool isUnique)
	{
		isPlayerUniqueID = isUnique;
		setAll(player_id);
	}

	public virtual void setCost()
	{
		string key;
		if (!isPlayerUniqueID)
		{
			key = playerID;
		}
		else
		{
			object rawID = dataControlScript.playerUniqueIDToID(playerID);
			key = (string)((!(rawID is string)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawID, typeof(string)) : rawID);
		}
		object rawPlayer = DataControlBase.m_player[key];
		Dictionary<string, object> playerData = (Dictionary<string, object>)((!(rawPlayer is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawPlayer, typeof(Dictionary<string, object>)) : rawPlayer);
		// The child path is relative to this panel's transform, so the panel hierarchy must
		// contain Cost/Label with a UILabel on it.
		UILabel label = (UILabel)(object)((Component)transform.Find("Cost/Label")).gameObject.GetComponent(typeof(UILabel));
		label.text = playerData["cost"].ToString();
	}

	public virtual void setAge()
	{
		string key;
		if (!isPlayerUniqueID)
		{
			key = playerID;
		}
		else
		{
			object rawID = dataControlScript.playerUniqueIDToID(playerID);
			key = (string)((!(rawID is string)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawID, typeof(string)) : rawID);
		}
		object rawPlayer = DataControlBase.m_player[key];
		Dictionary<string, object> playerData = (Dictionary<string, object>)((!(rawPlayer is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawPlayer, typeof(Dictionary<string, object>)) : rawPlayer);
		// This setter fills the Series label from the "series" field.
		string text = playerData["series"].ToString();
		UILabel label = (UILabel)(object)((Component)transform.Find("Series/Label")).gameObject.GetComponent(typeof(UILabel));
		label.text = text;
	}

	public virtual void setRemaining()
	{
		string key;
		Dictionary<string, object> ownedPlayer;
		Dictionary<string, object> masterPlayer;
		if (isPlayerUniqueID)
		{
			object rawID = dataControlScript.playerUniqueIDToID(playerID);
			key = (string)((!(rawID is string)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawID, typeof(string)) : rawID);
			// The owned record is looked up with the unique ID itself, not the mapped key, and its
			// nested "m_player" dictionary supplies the maximum.
			object rawOwned = DataControlBase.player[playerID];
			ownedPlayer = (Dictionary<string, object>)((!(rawOwned is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawOwned, typeof(Dictionary<string, object>)) : rawOwned);
			masterPlayer = ownedPlayer["m_player"] as Dictionary<string, object>;
			UILabel label = (UILabel)(object)((Component)transform.Find("AwakeRemaining/Label")).gameObject.GetComponent(typeof(UILabel));
			// Both counts are parsed from their string form and subtracted, e.g. max_awake_cnt 5
			// and awake_cnt 2 show "3".
			label.text = (UnityBuiltins.parseInt(masterPlayer["max_awake_cnt"].ToString()) - UnityBuiltins.parseInt(ownedPlayer["awake_cnt"].ToString())).ToString();
		}
		else
		{
			key = playerID;
			object rawPlayer = DataControlBase.m_player[key];
			masterPlayer = (Dictionary<string, object>)((!(rawPlayer is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawPlayer, typeof(Dictionary<string, object>)) : rawPlayer);
			UILabel label = (UILabel)(object)((Component)transform.Find("AwakeRemaining/Label")).gameObject.GetComponent(typeof(UILabel));
			// Without a unique ID there is no owned record to count, so a placeholder is shown.
			label.text = "-- ";
		}
	}

	public virtual void setTeamName()
	{
		string key;
		if (!isPlayerUniqueID)
		{
			key = playerID;
		}
		else
		{
			object rawID = dataControlScript.playerUniqueIDToID(playerID);
			key = (string)((!(rawID is string)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawID, typeof(string)) : rawID);
		}
		object rawPlayer = DataControlBase.m_player[key];
		Dictionary<string, object> playerData = (Dictionary<string, object>)((!(rawPlayer is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawPlayer, typeof(Dictionary<string, object>)) : rawPlayer);
		// The label keeps "failed" when team_id is not a key of team or the team's name is null.
		string text = "failed";
		if (dataControlScript.team.ContainsKey(playerData["team_id"].ToString()))
		{
			object rawTeam = dataControlScript.team[playerData["team_id"].ToString()];
			Dictionary<string, object> teamData = (Dictionary<string, object>)((!(rawTeam is Dictionary<string, object>)) ? Boo.Lang.Runtime.RuntimeServices.Coerce(rawTeam, typeof(Dictionary<string, object>)) : rawTeam);
			// The null check uses the Boo runtime's equality operator on the stored object.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(teamData["team_name"], null))
			{
				text = teamData["team_name"].ToString();
			}
		}
		UILabel label = (UILabel)(object)((Component)transform.Find("team/Label")).gameObject.GetComponent(typeof(UILabel));
		label.text = text;
	}

	/// <summary>
	/// Main has an empty body and hides an inherited Main through new.
	/// </summary>
	public new virtual void Main()
	{
	}
}
