using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using MiniJSON_telredor;

public partial class dataControlScript : DataControlBase
{
	public IEnumerator sendGetChallengeHighlight(string challengeUniqueID, string challengeID)
	{
		string user_id = "00000000000";
		this.url = ((this.serverUrl + "challenge/getChallengeHighlight?user_id=") + user_id + "&challenge_unique_id=" + challengeUniqueID + "&challenge_id=" + challengeID);
		
		yield return base.StartCoroutine(base.sendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			// The whole parsed response is kept in highlight; the following cast and indexing
			// throw if "detail" is missing or is not a JSON object.
			dataControlScript.highlight = (Json.Deserialize(this.www.text) as Dictionary<string, object>);
			Dictionary<string, object> detailHighlight = (Dictionary<string, object>)dataControlScript.highlight["detail"];
		}
	}

	public IEnumerator sendGetLoginBonus()
	{
		// Clearing first means a failed request leaves loginBonus null rather than holding an
		// earlier response; the event and comeback variants below follow the same pattern.
		dataControlScript.loginBonus = null;
		this.url = this.serverUrl + "login_bonus/receiveLoginBonus?user_id=" + dataControlScript.userID;
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			dataControlScript.loginBonus = (Json.Deserialize(this.www.text) as Dictionary<string, object>);
		}
	}

	public IEnumerator sendGetEventLoginBonus()
	{
		dataControlScript.eventLoginBonus = null;
		this.url = this.serverUrl + "EventLoginBonus/receiveLoginBonus?user_id=" + dataControlScript.userID;
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			dataControlScript.eventLoginBonus = (Json.Deserialize(this.www.text) as Dictionary<string, object>);
		}
	}

	public IEnumerator sendGetComeBackLoginBonus()
	{
		dataControlScript.comeBackLoginBonus = null;
		this.url = this.serverUrl + "ComebackLoginBonus/receiveLoginBonus?user_id=" + dataControlScript.userID;
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			dataControlScript.comeBackLoginBonus = (Json.Deserialize(this.www.text) as Dictionary<string, object>);
		}
	}

	public IEnumerator sendGetPresentCampaign(string campaignCode)
	{
		this.url = string.Concat(new object[]
		{
			this.serverUrl,
			"present/giveIncentiveByCampaignCode?user_id=",
			dataControlScript.userID,
			"&campaign_code=",
			campaignCode
		});
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		
		// The present-campaign endpoint returns JSON, and a "present" key marks success. Without
		// it, result is forced to -3 so callers see a failure, and the loading panel is hidden.
		if (dataControlScript.result == 1.0)
		{
			Dictionary<string, object> dictionary = Json.Deserialize(this.www.text) as Dictionary<string, object>;
			if (dictionary.ContainsKey("present"))
			{
				// Retries sendGetPresent(true) with no limit, waiting one frame between attempts,
				// until it leaves result at 1.
				while (true)
				{
					yield return base.StartCoroutine(this.sendGetPresent(true));
					if (dataControlScript.result == 1.0)
					{
						break;
					}
					yield return null;
				}
			}
			else
			{
				dataControlScript.result = -3;
				NGUITools.SetActive(((UIControlScript)base.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}

	public IEnumerator campaignCodeExecute(string campaignCode)
	{
		this.url = string.Concat(new object[]
		{
			this.serverUrl,
			"campaign/dmornig201310?user_id=",
			dataControlScript.userID,
			"&code=",
			WWW.EscapeURL(campaignCode)
		});
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			// The body is a bare integer status that overwrites the transport result. A body of
			// "1" leads to a present refresh, "-2" only hides the panel, and any other value does
			// neither.
			dataControlScript.result = UnityBuiltins.parseInt(this.www.text);
			if (dataControlScript.result == 1.0)
			{
				while (true)
				{
					yield return base.StartCoroutine(this.sendGetPresent(true));
					if (dataControlScript.result == 1.0)
					{
						break;
					}
					yield return null;
				}
			}
			else if ((dataControlScript.result == -1.0 || dataControlScript.result == -2.0) || dataControlScript.result == -3.0)
			{
				NGUITools.SetActive(((UIControlScript)base.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}

	public IEnumerator itemCodeExecute(string campaignCode)
	{
		this.url = string.Concat(new object[]
		{
			this.serverUrl,
			"campaign/checkItemCode?user_id=",
			dataControlScript.userID,
			"&code=",
			WWW.EscapeURL(campaignCode)
		});
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			// Same status handling as campaignCodeExecute, but against the item-code endpoint.
			dataControlScript.result = UnityBuiltins.parseInt(this.www.text);
			if (dataControlScript.result == 1.0)
			{
				while (true)
				{
					yield return base.StartCoroutine(this.sendGetPresent(true));
					if (dataControlScript.result == 1.0)
					{
						break;
					}
					yield return null;
				}
			}
			else if ((dataControlScript.result == -1.0 || dataControlScript.result == -2.0) || dataControlScript.result == -3.0)
			{
				NGUITools.SetActive(((UIControlScript)base.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}

	public IEnumerator sendUseItem(string itemID)
	{
		this.url = string.Concat(new object[]
		{
			this.serverUrl,
			"item/useItem?user_id=",
			dataControlScript.userID,
			"&item_id=",
			itemID
		});
		yield return base.StartCoroutine(base.sendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			// Counts are stored as strings, so the value is parsed, decremented and written back;
			// for example, "3" becomes "2". This assumes itemID is already present in user_item.
			Dictionary<string, object> userItem = (Dictionary<string, object>)DataControlBase.user_item[itemID];
			userItem["item_count"] = (UnityBuiltins.parseInt(userItem["item_count"].ToString()) - 1).ToString();
			DataControlBase.user_item[itemID] = userItem;
		}
	}

	public IEnumerator sendBuyItem(string itemID, bool multi)
	{
		this.url = string.Concat(new object[]
		{
			this.serverUrl,
			"item/buyItem?user_id=",
			dataControlScript.userID,
			"&item_id=",
			itemID
		});
		// The multi flag only chooses which base request coroutine carries the call; the
		// bookkeeping after it is the same either way.
		if (multi)
		{	
			yield return base.StartCoroutine(base.multiSendRequestsToServer());
		}
		else
		{	
			yield return base.StartCoroutine(base.sendRequestsToServer());
		}
		if (dataControlScript.result == 1.0)
		{
			// An owned item has its string count raised by one, for example "2" to "3". A first
			// purchase adds a new entry with item_count "1".
			if (DataControlBase.user_item.ContainsKey(itemID))
			{
				Dictionary<string, object> userItem = (Dictionary<string, object>)DataControlBase.user_item[itemID];
				userItem["item_count"] = (UnityBuiltins.parseInt(userItem["item_count"].ToString()) + 1).ToString();
				DataControlBase.user_item[itemID] = userItem;
			}
			else
			{
				Dictionary<string, object> value = new Dictionary<string, object>
				{
					{
						"item_id",
						itemID
					},
					{
						"item_count",
						"1"
					}
				};
				DataControlBase.user_item.Add(itemID, value);
			}
			// The price comes from the item catalog, not from the server response. For example,
			// fb_point "500" minus a cost of "120" gives "380", stored back as a string.
			Dictionary<string, object> item = (Dictionary<string, object>)DataControlBase.item[itemID];
			((Dictionary<string, object>)DataControlBase.user)["fb_point"] = (UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) - UnityBuiltins.parseInt(item["cost"].ToString())).ToString();
		}
	}

	public IEnumerator sendChangeTeamName(string teamName)
	{
		this.url = string.Concat(new string[]
		{
			this.serverUrl,
			"user/updateTeamName?user_id=",
			dataControlScript.userID,
			"&team_name=",
			WWW.EscapeURL(teamName)
		});
		yield return base.StartCoroutine(base.multiSendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			yield return base.StartCoroutine(sendGetUser(dataControlScript.userID,false));
			if (dataControlScript.result == 1.0)
			{
				Dictionary<string, object> dictionary = Json.Deserialize(this.www.text) as Dictionary<string, object>;
				setUserInfoWithLeagueId(dictionary);
			}
		}
		else
		{
			// Only a failed rename hides the loading panel here; the success path leaves it alone.
			NGUITools.SetActive(((UIControlScript)base.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
		}
	}

	public IEnumerator sendGetNews()
	{
		this.url = this.serverUrl + "index/getNews?user_id=" + dataControlScript.userID;
		yield return base.StartCoroutine(base.sendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			// The as-cast yields null if the response is not a JSON array, so news can become null
			// even when result is 1.
			DataControlBase.news = (Json.Deserialize(this.www.text) as List<object>);
		}
	}

	public IEnumerator sendGetHelp()
	{
		this.url = this.serverUrl + "index/getHelp?user_id=" + dataControlScript.userID;
		yield return base.StartCoroutine(base.sendRequestsToServer());
		if (dataControlScript.result == 1.0)
		{
			DataControlBase.help = (Json.Deserialize(this.www.text) as List<object>);
		}
	}

	public IEnumerator sendGetInheritCode(string pass)
	{
		this.url = string.Concat(new string[]
		{
			this.serverUrl,
			"InheritCode/getInheritCode?user_id=",
			dataControlScript.userID,
			"&password=",
			WWW.EscapeURL(pass)
		});
		yield return base.StartCoroutine(base.sendRequestsToServer());
		// A result of -3 is also treated as carrying an inherit_code in the body. The code is
		// saved in PlayerPrefs, and Save flushes it to storage at once.
		if (dataControlScript.result == 1.0 || dataControlScript.result == -3.0)
		{
			Dictionary<string, object> dictionary = Json.Deserialize(this.www.text) as Dictionary<string, object>;
			PlayerPrefs.SetString("inherit_code", dictionary["inherit_code"].ToString());
			PlayerPrefs.Save();
		}
	}

	public IEnumerator sendRalationBraveChasePass(string oldPass, string newPass)
	{
		this.url = string.Concat(new string[]
		{
			this.serverUrl,
			"InheritCode/getInheritCode?user_id=",
			dataControlScript.userID,
			"&password=",
			WWW.EscapeURL(oldPass),
			"&newpassword=",
			WWW.EscapeURL(newPass)
		});
		// This request skips the base helpers: it builds a WWW directly and yields until the
		// download finishes. Neither result nor this.www is updated, and the response is not read.
		var rBCAwww = new WWW(this.url);
    	yield return rBCAwww;
	}
}
