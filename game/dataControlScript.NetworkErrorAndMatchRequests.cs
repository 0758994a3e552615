using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Sets result to 0 on a transport failure or null request, to 1 on success, or to the server's
	/// own "result" value when the JSON body has one. Popups appear only when popUpFlag is true and
	/// the network error popup is not already active, so a failure that arrives while it is showing
	/// stays silent. Each popup coroutine is yielded, so this coroutine waits for it to finish.
	/// </summary>
	public IEnumerator networkError(WWW www2, bool popUpFlag)
	{
		if(www2==null || www2.error!=null)
		{
			result = 0;
			if(www2!=null) Debug.Log(www2.error);
			if(!popUpNetworkError.gameObject.activeInHierarchy)
			{
				if(popUpFlag)
				yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
			}
		}
		else
		{
			result = 1;
			if(debugMode) Debug.Log("www="+www2.text);
			
			// When the body is not a JSON object the cast gives null, and result stays 1.
			Dictionary<string,object> resultObj = Json.Deserialize(www2.text) as Dictionary<string,object>;
			if(resultObj!=null && resultObj.ContainsKey("result"))
			{
				// The value goes through ToString before parsing, so an integer such as -9 parses,
				// but a fractional value like 1.5 makes int.Parse throw.
				result = int.Parse(resultObj["result"].ToString());
				if(!popUpNetworkError.gameObject.activeInHierarchy)
				{
					// Only -9, -8 and -7 get handling here; any other code is just left in result
					// for the caller.
					if(popUpFlag)
					if(result==-9)
					{
						if(resultObj.ContainsKey("message")) yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(resultObj["message"].ToString()));
						else yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("729")));
						
						// After the -9 popup, the in-memory user and account ids, the cache, every
						// PlayerPrefs key and, on Android, the saved properties file are cleared
						// before the reload, so no stored account data survives it.
						userID = string.Empty;
						accountCode = string.Empty;
						Caching.CleanCache();
						PlayerPrefs.DeleteAll();
						PlayerPrefs.DeleteKey("properties_code");
						if(SystemInfo.operatingSystem.Contains("Android")) GetUserData.saveAndroidUserData("/pokesakaProperties/data",propertiesFileName,string.Empty);			
						
						// This reload is started but not yielded, so it runs alongside the rest of
						// this coroutine.
						StartCoroutine(gameControl.gameReload(0));
					}
					else
					if(result==-8)
					{
						// A -8 code only shows a message; nothing is cleared and no reload starts.
						if(resultObj.ContainsKey("message")) yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(resultObj["message"].ToString()));
						else yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}
					else
					if(result==-7)
					{
						if(resultObj.ContainsKey("message")) yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(resultObj["message"].ToString()));
						else yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("730")));
						
						// A -7 code reloads the game like -9 but keeps the stored account data.
						StartCoroutine(gameControl.gameReload(0));
					}
				}
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Gives the same result classification as networkError but never shows a popup, clears data or
	/// reloads, so the caller has to handle every outcome.
	/// </summary>
	public IEnumerator networkErrorStartScene(WWW www2, bool popUpFlag)
	{
		if(www2==null || www2.error!=null)
		{
			result = 0;
			if(www2!=null) Debug.Log(www2.error);
		}
		else
		{
			result = 1;
			if(debugMode) Debug.Log("www="+www2.text);
			
			Dictionary<string,object> resultObj = Json.Deserialize(www2.text) as Dictionary<string,object>;
			if(resultObj!=null && resultObj.ContainsKey("result"))
				result = int.Parse(resultObj["result"].ToString());
		}
		yield return null;
	}
	
	/// <summary>
	/// Polls once per frame until the request finishes or reports an error. A null request returns
	/// at once, and there is no timeout.
	/// </summary>
	public IEnumerator waitForResponse(WWW www2)
	{
		while(www2!=null && !www2.isDone && www2.error==null)
			yield return null;
	}
	
	/// <summary>
	/// Disposes the shared request, which aborts it if it is still downloading. The field is then
	/// nulled so later null checks see no request.
	/// </summary>
	public void cancelRequestToServer()
	{
		if(www!=null)
		{
			Debug.Log(languageControlScript.getWord("731"));
			www.Dispose();
			www = null;
		}
	}
	
	/// <summary>
	/// Returns the stored "player_id" for a known uniqueID and otherwise returns uniqueID itself,
	/// so the caller receives either the stored object or the string. The fallback depends on the
	/// player lookup yielding null for a missing key.
	/// </summary>
	public static object playerUniqueIDToID(string uniqueID)
	{
		if(player[uniqueID]!=null)
		{
			
			// The value of the identifier will be a structure of a Dictionary<string, object>
			Dictionary<string,object> id = (Dictionary<string,object>)player[uniqueID]; // get the player object from the players storage, and cast it to a dictionary
			return id["player_id"];
		}
		else
			return uniqueID;
	}	
	
	public void changeServer(string serverURLString, string FCserverURLString)
	{
		// serverUrl is always set; the asset bundle URLs depend on the platform and the exact
		// server string.
		serverUrl = serverURLString+"/soccer/";
		
		// In the editor, the three iOS hosts select iPhone bundles. Any other string is treated as
		// Android, and unknown Android hosts fall back to the non-dev asset hosts. purchaseUrl is
		// never set on this path.
		if(Application.isEditor)
		{
			if(serverURLString=="http://ios-main.game.example" || serverURLString=="http://ios-dev.game.example" || serverURLString=="http://ios-stage.game.example")
			{
					if(serverURLString=="http://ios-main.game.example" || serverURLString=="http://ios-stage.game.example")
					{
						assetBundleUrl = serverURLString+"/soccer/files/iPhone/";
						assetBundleEventUrl = "http://assets.game.example/";
						assetBundleCharacterUrl = "http://assets.game.example/iPhone/";
					}
					else
					if(serverURLString=="http://ios-dev.game.example")
					{
						assetBundleUrl = serverURLString+"/soccer/files/iPhone/";
						assetBundleEventUrl = "http://dev-assets.game.example/";
						assetBundleCharacterUrl = "http://dev-assets.game.example/iPhone/";
					}
			}
			else
			{
				assetBundleUrl = serverURLString+"/soccer/files/android/";
					if(serverURLString=="http://android-main.game.example")
					{
						assetBundleEventUrl = "http://assets.game.example/";
						assetBundleCharacterUrl = "http://assets.game.example/android/";
					}
					else
					if(serverURLString=="http://android-dev.game.example")
					{
						assetBundleEventUrl = "http://dev-assets.game.example/";
						assetBundleCharacterUrl = "http://dev-assets.game.example/android/";
					}
					else
					{
						assetBundleEventUrl = "http://assets.game.example/";
						assetBundleCharacterUrl = "http://assets.game.example/android/";
					}
			}
		}
		else
		if(SystemInfo.operatingSystem.Contains("Android"))
		{
			assetBundleUrl = serverURLString+"/soccer/files/android/";
			if(serverURLString=="http://android-main.game.example")
			{
				assetBundleEventUrl = "http://assets.game.example/";
				assetBundleCharacterUrl = "http://assets.game.example/android/";
			}
			else
			if(serverURLString=="http://android-dev.game.example")
			{
				assetBundleEventUrl = "http://dev-assets.game.example/";
				assetBundleCharacterUrl = "http://dev-assets.game.example/android/";
				purchaseUrl = FCserverURLString+"/soccer/";
			}
			else
			{
				assetBundleEventUrl = "http://assets.game.example/";
				assetBundleCharacterUrl = "http://assets.game.example/android/";
			}
		}
		else
		{
			if(serverURLString=="http://ios-main.game.example" || serverURLString=="http://ios-dev.game.example" || serverURLString=="http://ios-stage.game.example")
			{
					if(serverURLString=="http://ios-main.game.example" || serverURLString=="http://ios-stage.game.example")
					{
						assetBundleUrl = serverURLString+"/soccer/files/iPhone/";
						assetBundleEventUrl = "http://assets.game.example/";
						assetBundleCharacterUrl = "http://assets.game.example/iPhone/";
					}
					else
					if(serverURLString=="http://ios-dev.game.example")
					{
						assetBundleUrl = serverURLString+"/soccer/files/iPhone/";
						assetBundleEventUrl = "http://dev-assets.game.example/";
						assetBundleCharacterUrl = "http://dev-assets.game.example/iPhone/";
						purchaseUrl = FCserverURLString+"/soccer/";
					}
			}
		}
	}
	
	public void getUserMatch()
	{
		// Starts the single-request variant without yielding, so it can be called where a
		// coroutine cannot be awaited.
		StartCoroutine(getUserMatch(false));
	}
	
	/// <summary>
	/// After the request, a nonzero userMatch maintenance flag forces result to -1 and opens an
	/// info popup even on success, which leaves userMatch unchanged.
	/// </summary>
	public IEnumerator getUserMatch(bool multiFlg)
	{
		url = serverUrl+"userMatch/getUserMatchMulti?user_id="+userID;

		if(multiFlg)
			yield return StartCoroutine(multiSendRequestsToServer());
		else
			yield return StartCoroutine(sendRequestsToServer());
		
		// valueEquals compares numbers by value, so 0, 0L and 0.0 all mean open. A string "0" is
		// not equal to 0 and is therefore read as maintenance.
		if(maintenance_detail!=null && maintenance_detail.ContainsKey("userMatch") && !valueEquals(maintenance_detail["userMatch"], 0))
		{
			result = -1;
			StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("679")));
		}
		
		if(result == 1)
		userMatch = Json.Deserialize(www.text) as Dictionary<string,object>;
		
	}
	
	public IEnumerator friendMatchSendRequestsToServer()
	{
			// The loading panel is shown first and hidden at the end on every path. The real
			// request is sent only when the admin check leaves result at 1.
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			yield return StartCoroutine(sendAdminBackGround());
			if(result == 1)
			{
			yield return StartCoroutine(sendRequests());
			// This maintenance check runs on whatever result sendRequests left, so a closed
			// feature reports -1 even after a failed request.
			if(maintenance_detail!=null && maintenance_detail.ContainsKey("friendMatch") && !valueEquals(maintenance_detail["friendMatch"], 0))
			{
				result = -1;
				StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("732")));
			}
			}
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
	}
	
	public IEnumerator friendMatchMultiSendRequestsToServer()
	{
		yield return StartCoroutine(friendMatchmultiSendRequestsToServer(true));
	}
	
	/// <summary>
	/// When useAdmin is false, the admin check is skipped by setting result to 1. Unlike the
	/// single-request version, the loading panel stays visible when the request ends with 1 or -1
	/// and no maintenance flag is set, so the caller must hide it.
	/// </summary>
	public IEnumerator friendMatchmultiSendRequestsToServer(bool useAdmin)
	{
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			
			if(useAdmin)
				yield return StartCoroutine(sendAdminBackGround());
			else
				result = 1;
			
			if(result == 1)
			{
				yield return StartCoroutine(sendRequests());
				
				// A result other than 1 or -1 hides the panel at once and skips the maintenance
				// check.
				if(result!=1 && result!=-1)
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				else
				if(maintenance_detail!=null && maintenance_detail.ContainsKey("friendMatch") && !valueEquals(maintenance_detail["friendMatch"], 0))
				{
					result = -1;
					StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("732")));
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				}
			}
			else
				NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			
	}


	public IEnumerator getUserMatchPlayer(string match_id)
	{
		// match_id is URL-escaped, while userID and the friend ids in the other requests are
		// concatenated as they are.
		url = serverUrl+"userMatch/getPlayerMulti?user_id="+userID+"&user_match_id="+WWW.EscapeURL(match_id);
		
		yield return StartCoroutine(friendMatchSendRequestsToServer());
		
		if(result == 1)
		searchFriend = Json.Deserialize(www.text) as Dictionary<string,object>;
		
	}

	public IEnumerator addFriendList(string friend_id,bool multiFlg, string friend_os_id)
	{
		url = serverUrl+"UserMatch/addFriend?user_id="+userID+"&friend_user_id="+friend_id+"&friend_os_id="+friend_os_id;
		if(multiFlg)
			yield return StartCoroutine(friendMatchMultiSendRequestsToServer());
		else
			yield return StartCoroutine(friendMatchSendRequestsToServer());
		
		if(result == 1)
		{
		}
	}
	
	public IEnumerator deleteFriendList(string friend_id, string friend_os_id)
	{
		url = serverUrl+"UserMatch/deleteFriend?user_id="+userID+"&friend_user_id="+friend_id+"&friend_os_id="+friend_os_id;

		yield return StartCoroutine(friendMatchSendRequestsToServer());
		
		// The local friendList drops the entry only after the server reports success.
		if(result == 1)
			friendList.Remove(friend_id);
		
	}
	
	public IEnumerator getFriendList()
	{
		url = serverUrl+"UserMatch/getFriendListCount?user_id="+userID;

		yield return StartCoroutine(friendMatchSendRequestsToServer());
		
		if(result == 1)
		{
			// The response must contain "friend_list", otherwise the indexer throws. The whole
			// response is kept in friendMatchData.
			Dictionary<string,object> resultObject = Json.Deserialize(www.text) as Dictionary<string,object>;
			List<object>  friendListResult  = resultObject["friend_list"] as List<object>;
			friendMatchData  = resultObject;
			
			friendListParse(friendListResult);
		}
		
	}
	/// <summary>
	/// Rebuilds friendList keyed by friend_user_id, so a duplicate id keeps the last entry. Every
	/// list element must be a Dictionary&lt;string,object&gt;, or the foreach cast throws.
	/// </summary>
	public void friendListParse(List<object> list)
	{
		friendList.Clear();
		
		foreach(Dictionary<string,object> friend in list)
		{
			string id = friend["friend_user_id"] as string;
			friendList[id] = friend;
		}
	}

	public IEnumerator getUserMatchRating()
	{
		url = serverUrl+"UserMatch/getUserMatchRating?user_id="+userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1)
		{
		}
	}
	
	
	public IEnumerator getRecommendUser()
	{
		url = serverUrl+"UserMatch/recommendUser?user_id="+userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1)
		{
		}
	}
	
	public IEnumerator sendExecuteUserMatch(string friend_id, string friend_os_id)
	{
		
		url = serverUrl+"UserMatch/executeFriendMatch?user_id="+userID+"&enemy_user_id="+friend_id+"&enemy_os_id="+friend_os_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1)
			highlight = Json.Deserialize(www.text) as Dictionary<string,object>;
	}
	
	/// <summary>
	/// Unlike the friend check, cup maintenance applies only when the flag equals 1 or 2; 0 or any
	/// other value leaves the feature open.
	/// </summary>
	public IEnumerator cupMatchSendRequestsToServer()
	{
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			yield return StartCoroutine(sendAdminBackGround());
			if(result == 1)
			{
			yield return StartCoroutine(sendRequests());
			if(maintenance_detail!=null && maintenance_detail.ContainsKey("cupMatch") && (valueEquals(maintenance_detail["cupMatch"], 1) || valueEquals(maintenance_detail["cupMatch"], 2)))
			{
				result = -1;
				StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("733")));
			}
			}
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
	}
	
	public IEnumerator cupMatchMultiSendRequestsToServer()
	{
		yield return StartCoroutine(cupMatchMultiSendRequestsToServer(true));
	}
	
	/// <summary>
	/// Follows the same flow as friendMatchmultiSendRequestsToServer, including leaving the panel
	/// visible on 1 or -1 when no maintenance applies.
	/// </summary>
	public IEnumerator cupMatchMultiSendRequestsToServer(bool useAdmin)
	{
			NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			
			if(useAdmin)
				yield return StartCoroutine(sendAdminBackGround());
			else
				result = 1;
			
			if(result == 1)
			{
				yield return StartCoroutine(sendRequests());
				if(result!=1 && result!=-1)
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				else
				if(maintenance_detail!=null && maintenance_detail.ContainsKey("cupMatch") && (valueEquals(maintenance_detail["cupMatch"], 1) || valueEquals(maintenance_detail["cupMatch"], 2)))
				{
					result = -1;
					StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("733")));
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				}
			}
			else
				NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
	}
	
	public IEnumerator getCupInfomation()
	{
		url = serverUrl+"cup/top?user_id="+userID;

		yield return StartCoroutine(cupMatchSendRequestsToServer());

		if(result == 1)
		{
			// The response must contain the "cup", "cupPrize" and "entry" keys. Each parser clears
			// its dictionary before filling it.
			Dictionary<string,object> buf = Json.Deserialize(www.text) as Dictionary<string,object>;
			cupInfoParse(buf["cup"] as List<object>);
			cupPrizeParse(buf["cupPrize"] as List<object>);
			cupEntryParse(buf["entry"] as List<object>);
		}
	}
	
	public void cupInfoParse(List<object> list)
	{
		cupInfo.Clear();
		
		foreach(Dictionary<string,object> info in list)
		{
			string id = info["cup_id"] as string;
			cupInfo[id] = info;
		}
	}
	
	/// <summary>
	/// Groups prizes as cupPrizes[cup_id][rank] = list. When a rank already has prizes, the new one
	/// is appended and the list is reordered so entries with get_item_type "2" come first, each
	/// group keeping its order. Example: [A item] plus B of type 2 gives [B, A], and then adding C
	/// item gives [B, A, C].
	/// </summary>
	public void cupPrizeParse(List<object> list)
	{
		cupPrizes.Clear();
		
		foreach(Dictionary<string,object> prize in list)
		{
			string id = prize["prize_id"] as string;
			string cup_id = prize["cup_id"] as string;
			string rank = prize["rank"] as string;

			if(cupPrizes.ContainsKey(cup_id))
			{
				Dictionary<string,object> cupPrize = (Dictionary<string,object>) cupPrizes[cup_id];
				if(cupPrize.ContainsKey(rank))
				{
					List<object> allPrize = cupPrize[rank] as List<object>;
					
					var itemList = new List<object>();
					var goldList = new List<object>();
					
					// This appends to the stored list itself before that rank is replaced by the
					// reordered copy.
					allPrize.Add(prize);
					
					foreach(Dictionary<string,object> aPrize in allPrize)
					{
						if(aPrize["get_item_type"].ToString() == "2")
							goldList.Add(aPrize);
						else
							itemList.Add(aPrize);
					}
					goldList.AddRange(itemList);
					
					cupPrize[rank] = goldList;
				}
				else
				{
					List<object> allPrize = new List<object>();
					allPrize.Add(prize);
					cupPrize[rank] = allPrize;
				}
				
				cupPrizes[cup_id] = cupPrize;
			}
			else
			{
				Dictionary<string,object> newPrize = new Dictionary<string,object>();
				List<object> allPrize = new List<object>();
				
				allPrize.Add(prize);
				newPrize[rank] = allPrize;
				
				cupPrizes[cup_id] = newPrize;
			}
		}
	}
	
	/// <summary>
	/// Keyed by cup_id like cupInfo, so a duplicate cup id keeps the last entry.
	/// </summary>
	public void cupEntryParse(List<object> list)
	{
		cupEntry.Clear();
		
		foreach(Dictionary<string,object> info in list)
		{
			string id = info["cup_id"] as string;
			cupEntry[id] = info;
		}
	}
	
	public IEnumerator sendCupMatchEntry(string id)
	{
		url = serverUrl+"cup/entry?user_id="+userID+"&cup_id="+id;

		yield return StartCoroutine(cupMatchSendRequestsToServer());
		
		if(result == 1)
		{
		}
	}
	
	/// <summary>
	/// Null is equal only to null. Two boxed numbers of different types compare as doubles, so 1L
	/// equals 1, and anything else falls back to Equals.
	/// </summary>
	private static bool valueEquals(object left, object right)
	{
		if(left==null || right==null) return left==right;
		if(isNumber(left) && isNumber(right)) return Convert.ToDouble(left)==Convert.ToDouble(right);
		return left.Equals(right);
	}
	
	/// <summary>
	/// Only the listed boxed numeric types count; strings and chars are not numbers, even "1".
	/// </summary>
	private static bool isNumber(object value)
	{
		return value is int || value is long || value is double || value is float || value is short || value is byte
			|| value is sbyte || value is ushort || value is uint || value is ulong || value is decimal;
	}
}
