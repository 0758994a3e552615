/*
 * Fetches a friend league's opening highlights: the opening-highlight request runs only after the
 * last-highlight request sets result to 1, and its JSON lists played schedule numbers. Each number
 * drives a next-game request and each adjacent pair an end-game request, each loop stopping once
 * result isn't 1. Every branch hides the loading panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
	//対リーグの進捗の取得
	public IEnumerator sendGetFriendLeaguerOpeningHighlight(string leaguer_id)
    {
        // Cleared first so a failed request leaves an empty dictionary rather than another
        // league's earlier data.
        friendLeagueOpeningData = new Dictionary<string, object>();
		url = serverUrl + "FriendLeague/getTournamentLastHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id;
        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
		{
			url = serverUrl + "FriendLeague/getTournamentOpHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id;
        	yield return StartCoroutine(multiSendRequestsToServer());
			
			if (result == 1)
			{
				friendLeagueOpeningData = Json.Deserialize(www.text) as Dictionary<string, object>;
                friendLeagueBeforeHighlight = new List<object>();
                friendLeagueAfterHighlight = new List<object>();

				var list_schedule_number = friendLeagueOpeningData["my_schedule_number"] as List<object>; //試合済みスケジュール番号
                foreach (string schedele_num in list_schedule_number)
                {
                    yield return StartCoroutine(sendGetNextGameHighlight(leaguer_id, schedele_num));
                    if (result != 1) break;
                }
                // Pairs adjacent numbers: for [3, 5, 8] this calls with (3, 5) and then (5, 8);
                // one or zero numbers make no calls.
                for(int i = 0; i < list_schedule_number.Count - 1; i++)
                {
                    yield return StartCoroutine(sendGetEndGameHighlight(leaguer_id, list_schedule_number[i].ToString(), list_schedule_number[i + 1].ToString()));
                    if (result != 1) break;
                }
                // Reached even when either loop broke early.
                NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
			}
			else
			{
				NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
			}
		}
		else
		{
			NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
		}

		yield return null;
	}
}
