/*
 * Coroutines for the cup-match screens write a server address into the shared url field, yield on
 * one of the shared sender coroutines, and then read the shared result and www fields those
 * senders leave behind. Only when result is 1 is a response body parsed with MiniJSON into shared
 * state such as CPResultDetail, CPEnemyUser, CPEnemySchedule and highlight, or handed to the cup,
 * prize, entry, schedule and ranking parse methods. Because url, result and www are fields on the
 * component, each coroutine reads them straight after its own yield. The code relies on one
 * request at a time, since the next url assignment replaces the previous one. Some paths hide the
 * loading panel themselves and others leave that to the caller.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Sets no url itself and only waits on the multi sender with its flag set to true.
	/// </summary>
	public IEnumerator cupMatchMultiCoroutine()
    {
        yield return StartCoroutine(cupMatchMultiSendRequestsToServer(true));
    }

    /// <summary>
    /// Shows the loading panel first, and every branch that ends in failure before or after
    /// sendRequests hides it again. On the path where sendRequests returns 1 or -1 with no cupMatch
    /// maintenance entry, the panel is left showing for the caller to close.
    /// </summary>
    public IEnumerator cupMatchCoroutine(bool useAdmin)
    {
        NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, true);
        if (useAdmin)
        {
            yield return StartCoroutine(sendAdminBackGround());
        }
        else
        {
            // Forcing result to 1 lets the non-admin path pass the same check as a successful
            // admin step and go on to sendRequests.
            result = 1;
        }
        if (result == 1)
        {
            yield return StartCoroutine(sendRequests());
            // For example, result 0 hides the panel and skips the maintenance check, while result
            // 1 or -1 falls through to it.
            if (result != 1 && result != -1)
            {
                NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
            }
            else if (!(maintenance_detail == null) && maintenance_detail.ContainsKey("cupMatch") && (RuntimeServices.EqualityOperator(maintenance_detail["cupMatch"], 1) || RuntimeServices.EqualityOperator(maintenance_detail["cupMatch"], 2)))
            {
                // Reached when maintenance_detail holds cupMatch equal to 1 or 2, compared with
                // Boo equality on the boxed value. result becomes -1 even if the send returned 1,
                // so callers treat the cup as unavailable after popup text 733 is shown.
                result = -1;
                StartCoroutine(GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("733")));
                NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
        }
    }
    
    public IEnumerator getCupMatchListCoroutine()
    {
        // RuntimeServices.op_Addition is the Boo runtime's dynamic concatenation and builds the
        // query string from serverUrl and userID.
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cup/top?user_id="), userID);
        yield return StartCoroutine(cupMatchSendRequestsToServer());
        if (result == 1)
        {
            // Indexing dic with a key the response lacks throws KeyNotFoundException, so this
            // block expects all three keys cup, cupPrize and entry.
            Dictionary<string, object> dic = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            object obj = dic["cup"];

            // A value that is already a List<object> is cast directly; any other value goes
            // through RuntimeServices.Coerce first.
            cupInfoParse((List<object>)(obj is List<object> ? obj : RuntimeServices.Coerce(obj, typeof(List<object>))));
            object obj2 = dic["cupPrize"];
            cupPrizeParse((List<object>)(obj2 is List<object> ? obj2 : RuntimeServices.Coerce(obj2, typeof(List<object>))));
            object obj3 = dic["entry"];
            cupEntryParse((List<object>)(obj3 is List<object> ? obj3 : RuntimeServices.Coerce(obj3, typeof(List<object>))));
        }
    }


    /// <summary>
    /// The response is not parsed here; callers read result after the yield.
    /// </summary>
    public IEnumerator cupMatchEntry(string id)
    {
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cup/entry?user_id="), userID), "&cup_id="), id);
        yield return StartCoroutine(cupMatchSendRequestsToServer());
        if (result == 1)
        {
        }
    }
    
    public IEnumerator cupMatchEntryCancel(string id)
    {
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cup/cancel?user_id="), userID), "&cup_id="), id);
        yield return StartCoroutine(cupMatchSendRequestsToServer());
        if (result == 1)
        {
        }
    }
    
    public IEnumerator cupMatchPrimaryScheduleCoroutine(string id)
    {
        // Delegates to sendCupMatchScheduleRequest with its flag false.
        yield return StartCoroutine(sendCupMatchScheduleRequest(id, false));
    }
    
    public IEnumerator getCupMatchPrimarySchedules(string id, bool multi)
    {
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cupLeague/getSchedule?user_id="), userID), "&cup_id="), id);
        // multi only chooses which sender runs; the url is the same either way.
        if (multi)
        {
            yield return StartCoroutine(cupMatchMultiSendRequestsToServer());
        }
        else
        {
            yield return StartCoroutine(cupMatchSendRequestsToServer());
        }
        if (result == 1)
        {
            Dictionary<string, object> dic = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            // The whole response object goes to the parser rather than one key of it.
            cupMatchPrimarySchedulesParse(dic);
        }
    }
    
    public IEnumerator getCupMatchResult(string cup_id, string cup_number, bool multi)
    {
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "getCupResult.php?user_id="), userID), "&cup_id="), cup_id), "&cup_number="), cup_number);
        if (multi)
        {
            yield return StartCoroutine(cupMatchMultiSendRequestsToServer());
        }
        else
        {
            yield return StartCoroutine(cupMatchSendRequestsToServer());
        }
        if (result == 1)
        {
            Dictionary<string, object> dic = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            // A response without user_form_id, or with it null, stores null for this cup_number
            // instead of the parsed object.
            if (!dic.ContainsKey("user_form_id") || RuntimeServices.EqualityOperator(dic["user_form_id"], null))
            {
                CPResultDetail[cup_number] = null;
                if (multi)
                {
                    // Only the multi path hides the panel here, both in this branch and when
                    // result is -1 below.
                    NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                }
            }
            else
            {
                CPResultDetail[cup_number] = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            }
        }
        if (result == -1 && multi)
        {
            NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
        }
    }

    public IEnumerator getCupMatchEnemyData(string enemyUserID, string cup_id, bool retryFlg)
    {
        // Both branches fetch the opponent with sendGetUser. They differ in where the schedule
        // comes from and in how the response is shaped: a schedule key inside an object in the
        // first branch, a top-level list in the second.
        if (!retryFlg)
        {
            yield return StartCoroutine(sendGetUser(enemyUserID, true));
            if (result == 1)
            {
                CPEnemyUser = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
                int currentSecond = gameControl.getCurrentSecond();
                url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cupLeague/getSchedule?user_id="), enemyUserID), "&cup_id="), cup_id);
                yield return StartCoroutine(cupMatchMultiSendRequestsToServer());
                if (result == 1)
                {
                    Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
                    object obj = dict["schedule"];
                    CPEnemySchedule = (List<object>)(obj is List<object> ? obj : RuntimeServices.Coerce(obj, typeof(List<object>)));
                    // Reverse works in place, so CPEnemySchedule holds entries in the opposite
                    // order to the server's.
                    CPEnemySchedule.Reverse();
                }
            }
        }
        else
        {
            yield return StartCoroutine(sendGetUser(enemyUserID, true));
            if (result == 1)
            {
                CPEnemyUser = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
                // The computed league id is written back into CPEnemyUser so the lines below and
                // later readers use the same value.
                CPEnemyUser["league_id"] = checkThisWeeksLeagueID((List<object>)(CPEnemyUser["league"] is List<object> ? CPEnemyUser["league"] : RuntimeServices.Coerce(CPEnemyUser["league"], typeof(List<object>))));
                int levelInt = UnityBuiltins.parseInt((int)leagueControlScript.dayOfWeek);
                int now2 = gameControl.getCurrentSecond();
                int counter2 = 0;
                // When levelInt is 0, or is 1 with now2 before checkTime[0], one is taken from the
                // league id. For example, league_id 42 gives fsdf 41 in those cases and 42
                // otherwise.
                if (levelInt == 0 || (levelInt == 1 && now2 < leagueControl.checkTime[0]))
                {
                    counter2 = 1;
                }
                int fsdf = UnityBuiltins.parseInt(CPEnemyUser["league_id"].ToString()) - counter2;
                // op_Addition turns the int fsdf into text as it joins it to the query string.
                url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "getLeagueScheduleWeeks2.php?user_id="), enemyUserID), "&league_id="), fsdf);
                yield return StartCoroutine(cupMatchSendRequestsToServer());
                if (result == 1)
                {
                    CPEnemySchedule = (MiniJSON_pksc.Json.Deserialize(www.text) as List<object>);
                    CPEnemySchedule.Reverse();
                }
            }
        }
    }
    
    public IEnumerator getCupMatchHighlight(string cup_id, string cup_number, int cupMode)
    {
        // cupMode 0 selects the cupLeague path and any other value selects cupLeagueFinal; the
        // query parameters are the same.
        url = (cupMode == 0 ? RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cupLeague/getHighlight?user_id="), userID), "&cup_id="), cup_id), "&cup_num="), cup_number) : RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cupLeagueFinal/getHighlight?user_id="), userID), "&cup_id="), cup_id), "&cup_num="), cup_number));
        yield return StartCoroutine(cupMatchSendRequestsToServer());
        if (result == 1)
        {
            highlight = (MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
            // A body that is not a JSON object leaves highlight null. result then becomes -10, a
            // code distinct from the sender's own values, and the panel is hidden.
            if (RuntimeServices.EqualityOperator(highlight, null))
            {
                result = -10;
                NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
            }
        }
    }
    
    public IEnumerator getCupRanking(string cup_id)
    {
        // Delegates to sendGetCPRanking with its flag false.
        yield return StartCoroutine(sendGetCPRanking(cup_id, false));
    }
    
    public IEnumerator getCupLeagueRanking(string cup_id, bool multi)
    {
        url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(serverUrl, "cupLeague/getRanking?user_id="), userID), "&cup_id="), cup_id);
        if (multi)
        {
            yield return StartCoroutine(cupMatchMultiSendRequestsToServer());
        }
        else
        {
            yield return StartCoroutine(cupMatchSendRequestsToServer());
        }
        if (result == 1)
        {
            Dictionary<string, object> dic = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            // Only league_rank is read from the response; like the other keys here, it must be
            // present.
            object obj = dic["league_rank"];
            CPRankingParse((List<object>)(obj is List<object> ? obj : RuntimeServices.Coerce(obj, typeof(List<object>))));
        }
    }
    
    
    public IEnumerator cupMatchEnd(string cup_id)
    {
        yield break;
    }

}
