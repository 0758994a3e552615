/*
 * Coroutine state machines that run server calls for network-error handling, user matches,
 * friends, ratings, recommendations and cup matches. Each Generator keeps its arguments and the
 * owning dataControlScript, and hands out a new Enumerator whose MoveNext moves through numbered
 * states. A state starts a nested request coroutine and yields it, so the next state runs once
 * that request has finished. Requests are set up by assigning owner.url. Outcomes come back
 * through the shared static dataControlScript.result and the owner's www response, which later
 * states read and parse with MiniJSON. Several flows then check the static maintenance_detail map,
 * force result to -1 with an info popup, and toggle the UIControlScript loading panel around the
 * work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class dataControlScript : DataControlBase{
	internal sealed partial class NetworkErrorGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal sealed partial class NetworkErrorEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		/// <summary>
		/// Classifies the latest response and, when popUpFlag is set and no network-error popup is
		/// already open, shows one. The popup coroutine is yielded, so the follow-up work in states
		/// 3, 4, 7 and 8 runs only after the popup finishes.
		/// </summary>
		public override bool MoveNext(){
			// Yield(n, x) records n as the state the next MoveNext resumes at. State 9 is the
			// shared exit, and any state without a case, including 1, returns false.
			switch (_state) {
			case 0:
			// A missing request object or any transport error counts as failure. Result becomes 0
			// and the generic popup is shown without parsing anything.
			if (this.www2 == null || this.www2.error != null) {
				dataControlScript.result = 0;
				if (this.www2 != null) {
					Debug.Log(this.www2.error);
				}
				if (!this.owner.popUpNetworkError.gameObject.activeInHierarchy && this.popUpFlag) {
					return Yield(2, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
				}
				return YieldDefault(9);
			}
			dataControlScript.result = 1;
			if (dataControlScript.debugMode) {
				Debug.Log("www=" + this.www2.text);
			}
			// A body that is not a JSON object, or that has no "result" key, leaves result at 1
			// and exits without a popup.
			this.resultObj = global::MiniJSON_pksc.Json.Deserialize(this.owner.www.text) as Dictionary<string,object>;
			if (this.resultObj == null || !this.resultObj.ContainsKey("result")) {
				return YieldDefault(9);
			}
			// The server's own code replaces the 1 set above; for example, a body {"result":-8}
			// leaves result at -8.
			dataControlScript.result = UnityScript.Lang.UnityBuiltins.parseInt(this.resultObj["result"].ToString());
			// Past this point only the codes -9, -8 and -7 open a popup. Any other code, an
			// already open popup or a cleared popUpFlag ends the run without one.
			if (this.owner.popUpNetworkError.gameObject.activeInHierarchy || !this.popUpFlag) {
				return YieldDefault(9);
			}
			// Each of these codes prefers the server's "message" text and falls back to a
			// localized word. The state number chosen records which code was seen, so the matching
			// follow-up runs after the popup closes.
			if (dataControlScript.result == -9) {
				if (this.resultObj.ContainsKey("message")) {
					return Yield(3, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(this.resultObj["message"].ToString())));
				}
				return Yield(4, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("729"))));
			}
			if (dataControlScript.result == -8) {
				if (this.resultObj.ContainsKey("message")) {
					return Yield(5, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(this.resultObj["message"].ToString())));
				}
				return Yield(6, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
			}
			if (dataControlScript.result == -7) {
				if (this.resultObj.ContainsKey("message")) {
					return Yield(7, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(this.resultObj["message"].ToString())));
				}
				return Yield(8, this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("730"))));
			}
			return YieldDefault(9);
			// After a -9 popup the stored identity is wiped. userID and accountCode are emptied,
			// Unity's cache and every PlayerPrefs entry are cleared, the Android properties file
			// is rewritten with an empty string, and the game is reloaded.
			case 3:
			case 4:
			dataControlScript.userID = string.Empty;
			dataControlScript.accountCode = string.Empty;
			Caching.CleanCache();
			PlayerPrefs.DeleteAll();
			PlayerPrefs.DeleteKey("properties_code");
			// The Android case is detected by looking for the text "Android" inside
			// SystemInfo.operatingSystem.
			if (SystemInfo.operatingSystem.Contains("Android")) {
				GetUserData.saveAndroidUserData("/pokesakaProperties/data", dataControlScript.propertiesFileName, string.Empty);
			}
			this.owner.StartCoroutine_Auto(this.owner.gameControl.gameReload(0));
			return YieldDefault(9);
			// After a -7 popup the game is reloaded, but no stored data is cleared.
			case 7:
			case 8:
			this.owner.StartCoroutine_Auto(this.owner.gameControl.gameReload(0));
			return YieldDefault(9);
			// State 2 (transport error) and states 5 and 6 (code -8) need no follow-up once the
			// popup is done.
			case 2:
			case 5:
			case 6:
			return YieldDefault(9);
			// Parks the enumerator in state 1, which has no case, so any later MoveNext also
			// returns false.
			case 9:
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class UserMatchGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal bool multiFlg;
	internal dataControlScript owner;
	public UserMatchGenerator(bool multiFlg, dataControlScript self_) {
		this.multiFlg = multiFlg;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.UserMatchGenerator.UserMatchEnumerator(multiFlg, owner);
	}
	[System.Serializable]
	internal sealed class UserMatchEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal bool multiFlg;
		internal dataControlScript owner;
		public UserMatchEnumerator(bool multiFlg, dataControlScript self_) {
			this.multiFlg = multiFlg;
			owner = self_;
		}
		/// <summary>
		/// Fetches the user-match data and stores the parsed reply in the static userMatch, but
		/// only when the request succeeds and the feature is not under maintenance.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			// The same endpoint is used either way; multiFlg only chooses which of the owner's
			// sender coroutines runs the request.
			this.owner.url = this.owner.serverUrl + "userMatch/getUserMatchMulti?user_id=" + dataControlScript.userID;
			if (this.multiFlg) {
				return Yield(2, this.owner.StartCoroutine(this.owner.multiSendRequestsToServer()));
			}
			return Yield(3, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
			case 2:
			case 3:
			// A non-zero "userMatch" maintenance entry overrides even a successful request. Result
			// becomes -1, so the parse below is skipped and the info popup is shown instead.
			// EqualityOperator compares the boxed map value with 0 using Boo's runtime rules.
			if (dataControlScript.maintenance_detail != null
						&& dataControlScript.maintenance_detail.ContainsKey("userMatch")
						&& !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["userMatch"], 0)) {
				dataControlScript.result = -1;
				this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("679")));
			}
			if (dataControlScript.result == 1) {
				// The reply is read from owner.www after the sender coroutine has finished. A body
				// that is not a JSON object leaves userMatch null.
				dataControlScript.userMatch = global::MiniJSON_pksc.Json.Deserialize(this.owner.www.text) as Dictionary<string,object>;
			}
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class FriendMatchCheckGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public FriendMatchCheckGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.FriendMatchCheckGenerator.FriendMatchCheckEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class FriendMatchCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal dataControlScript owner;
		public FriendMatchCheckEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Shows the loading panel and runs the admin background step. Only if that step leaves
		/// result at 1 does it run the general request step and then check friend-match
		/// maintenance. Both finished paths hide the panel again.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			return Yield(2, this.owner.StartCoroutine_Auto(this.owner.sendAdminBackGround()));
			case 2:
			if (dataControlScript.result == 1) {
				return Yield(3, this.owner.StartCoroutine_Auto(this.owner.sendRequests()));
			}
			// A failed admin step skips sendRequests and goes straight to hiding the panel.
			break;
			case 3:
			// Only a non-zero "friendMatch" entry counts as maintenance; a value of 0 or a missing
			// key lets the current result stand.
			if (dataControlScript.maintenance_detail != null
						&& dataControlScript.maintenance_detail.ContainsKey("friendMatch")
						&& !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["friendMatch"], 0)) {
				dataControlScript.result = -1;
				this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("732")));
			}
			break;
			default:
			return false;
			}
			NGUITools.SetActive(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			YieldDefault(1);
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class FriendMatchMultiGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public FriendMatchMultiGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.FriendMatchMultiGenerator.FriendMatchMultiEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class FriendMatchMultiEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal dataControlScript owner;
		public FriendMatchMultiEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Hands the whole job to the owner's multi-sender coroutine with true and finishes once it
		/// completes. Result and any response are left as that coroutine sets them.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			return Yield(2, this.owner.StartCoroutine_Auto(this.owner.friendMatchmultiSendRequestsToServer(true)));
			case 2:
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class RequestsGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal bool useAdmin;
	internal dataControlScript owner;
	public RequestsGenerator(bool useAdmin, dataControlScript self_) {
		this.useAdmin = useAdmin;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.RequestsGenerator.RequestsEnumerator(useAdmin, owner);
	}
	[System.Serializable]
	internal sealed class RequestsEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal bool useAdmin;
		internal dataControlScript owner;
		public RequestsEnumerator(bool useAdmin, dataControlScript self_) {
			this.useAdmin = useAdmin;
			owner = self_;
		}
		/// <summary>
		/// Works like the friend-match check, except the admin step is optional. The loading panel
		/// is hidden only on failure or maintenance, so a successful run leaves it visible.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			if (useAdmin) {
				return Yield(2, owner.StartCoroutine_Auto(owner.sendAdminBackGround()));
			}
			// Without the admin step, result is preset to 1, the same value a successful admin
			// step leaves, so state 3 starts from the same point either way.
			dataControlScript.result = 1;
			return Yield(3, owner.StartCoroutine_Auto(owner.sendRequests()));
			case 2:
			if (dataControlScript.result == 1) {
				return Yield(3, owner.StartCoroutine_Auto(owner.sendRequests()));
			}
			// When the admin step fails, the panel is hidden and sendRequests never runs.
			NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			break;
			case 3:
			// Any result other than 1 or -1 is treated as failure and only hides the panel. For 1
			// or -1, the maintenance check decides: result 1 with friendMatch set to 2 becomes -1,
			// shows the popup and hides the panel, while friendMatch 0 keeps result 1 and leaves
			// the panel shown.
			if (dataControlScript.result != 1 && dataControlScript.result != -1) {
				NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			} else if (dataControlScript.maintenance_detail != null
						&& dataControlScript.maintenance_detail.ContainsKey("friendMatch")
						&& !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["friendMatch"], 0)) {
				dataControlScript.result = -1;
				owner.StartCoroutine_Auto(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("732")));
				NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
			break;
			default:
			return false;
			}
			YieldDefault(1);
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class SearchFriendGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal string matchId;
	internal dataControlScript owner;
	public SearchFriendGenerator(string match_id, dataControlScript self_) {
		this.matchId = match_id;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.SearchFriendGenerator.SearchFriendEnumerator(matchId, owner);
	}
	[System.Serializable]
	internal sealed class SearchFriendEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal string matchId;
		internal dataControlScript owner;
		public SearchFriendEnumerator(string match_id, dataControlScript self_) {
			matchId = match_id;
			owner = self_;
		}
		/// <summary>
		/// Looks up a player by match id and stores the parsed reply in the static searchFriend on
		/// success.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "userMatch/getPlayerMulti?user_id=" + dataControlScript.userID + "&user_match_id=" + UnityEngine.WWW.EscapeURL(this.matchId);
			return Yield(2, this.owner.StartCoroutine(this.owner.friendMatchSendRequestsToServer()));
			case 2:
			if (dataControlScript.result == 1) {
				dataControlScript.searchFriend = global::MiniJSON_pksc.Json.Deserialize(this.owner.www.text) as Dictionary<string,object>;
			}
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class AddFriendGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal string friendId;
	internal bool multiFlg;
	internal string friendOsId;
	internal dataControlScript owner;
	public AddFriendGenerator(string friend_id, bool multiFlg, string friend_os_id, dataControlScript self_) {
		this.friendId = friend_id;
		this.multiFlg = multiFlg;
		this.friendOsId = friend_os_id;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.AddFriendGenerator.AddFriendEnumerator(friendId, multiFlg, friendOsId, owner);
	}
	[System.Serializable]
	internal sealed class AddFriendEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal string friendId;
		internal bool multiFlg;
		internal string friendOsId;
		internal dataControlScript owner;
		public AddFriendEnumerator(string friend_id, bool multiFlg, string friend_os_id, dataControlScript self_) {
			friendId = friend_id;
			this.multiFlg = multiFlg;
			friendOsId = friend_os_id;
			owner = self_;
		}
		/// <summary>
		/// Sends an add-friend request with the friend's user and OS ids, with multiFlg choosing
		/// the sender coroutine. Nothing is parsed here; the outcome is left in result.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "UserMatch/addFriend?user_id=" + dataControlScript.userID + "&friend_user_id=" + this.friendId + "&friend_os_id=" + this.friendOsId;
			if (this.multiFlg) {
				return Yield(2, this.owner.StartCoroutine(this.owner.friendMatchMultiSendRequestsToServer()));
			}
			return Yield(3, this.owner.StartCoroutine(this.owner.friendMatchSendRequestsToServer()));
			case 2:
			case 3:
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class DeleteFriendGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal string friendId;
	internal string friendOsId;
	internal dataControlScript owner;
	public DeleteFriendGenerator(string friend_id, string friend_os_id, dataControlScript self_) {
		this.friendId = friend_id;
		this.friendOsId = friend_os_id;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.DeleteFriendGenerator.DeleteFriendEnumerator(friendId, friendOsId, owner);
	}
	[System.Serializable]
	internal sealed class DeleteFriendEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal string friendId;
		internal string friendOsId;
		internal dataControlScript owner;
		public DeleteFriendEnumerator(string friend_id, string friend_os_id, dataControlScript self_) {
			friendId = friend_id;
			friendOsId = friend_os_id;
			owner = self_;
		}
		/// <summary>
		/// Sends a delete-friend request for one user id and OS id pair, then updates the local
		/// list if the server reports success.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "UserMatch/deleteFriend?user_id=" + dataControlScript.userID + "&friend_user_id=" + this.friendId + "&friend_os_id=" + this.friendOsId;
			return Yield(2, this.owner.StartCoroutine(this.owner.friendMatchSendRequestsToServer()));
			case 2:
			if (dataControlScript.result == 1) {
				// On success the deleted id is also removed from the local friendList, so the list
				// matches the server without a refetch.
				dataControlScript.friendList.Remove(this.friendId);
			}
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class FriendListGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public FriendListGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.FriendListGenerator.FriendListEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class FriendListEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		/// <summary>
		/// The parsed reply and the extracted list are fields rather than locals, so they belong to
		/// this enumerator's state.
		/// </summary>
		internal Dictionary<string,object> response;
		internal List<object> friendListData;
		internal dataControlScript owner;
		public FriendListEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Fetches the friend list and its count in one reply. It keeps the whole reply in
		/// friendMatchData and passes the "friend_list" array to friendListParse.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "UserMatch/getFriendListCount?user_id=" + dataControlScript.userID;
			return Yield(2, this.owner.StartCoroutine(this.owner.friendMatchSendRequestsToServer()));
			case 2:
			if (dataControlScript.result == 1) {
				this.response = global::MiniJSON_pksc.Json.Deserialize(this.owner.www.text) as Dictionary<string,object>;
				// A successful reply is read as a JSON object with a "friend_list" key. MiniJSON
				// returns arrays as List<object>, and any other value is converted through Boo's
				// RuntimeServices.Coerce before the cast.
				object friendListValue = this.response["friend_list"];
				if (!(friendListValue is List<object>)) {
					friendListValue = Boo.Lang.Runtime.RuntimeServices.Coerce(friendListValue, typeof(List<object>));
				}
				this.friendListData = (List<object>)friendListValue;
				dataControlScript.friendMatchData = this.response;
				this.owner.friendListParse(this.friendListData);
			}
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class UserMatchRatingGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public UserMatchRatingGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.UserMatchRatingGenerator.UserMatchRatingEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class UserMatchRatingEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal dataControlScript owner;
		public UserMatchRatingEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Requests the user's match rating. Nothing is parsed here, so whoever runs it reads
		/// result and owner.www afterwards.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "UserMatch/getUserMatchRating?user_id=" + dataControlScript.userID;
			return Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
			case 2:
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class RecommendUserGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public RecommendUserGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.RecommendUserGenerator.RecommendUserEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class RecommendUserEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal dataControlScript owner;
		public RecommendUserEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Requests recommended users; like the rating call, it only runs the request and leaves
		/// parsing to whoever started it.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			this.owner.url = this.owner.serverUrl + "UserMatch/recommendUser?user_id=" + dataControlScript.userID;
			return Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
			case 2:
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class ExecuteFriendMatchGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal string friendId;
	internal string friendOsId;
	internal dataControlScript owner;
	public ExecuteFriendMatchGenerator(string friend_id, string friend_os_id, dataControlScript self_) {
		this.friendId = friend_id;
		this.friendOsId = friend_os_id;
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.ExecuteFriendMatchGenerator.ExecuteFriendMatchEnumerator(friendId, friendOsId, owner);
	}
	[System.Serializable]
	internal sealed class ExecuteFriendMatchEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal string friendId;
		internal string friendOsId;
		internal dataControlScript owner;
		public ExecuteFriendMatchEnumerator(string friend_id, string friend_os_id, dataControlScript self_) {
			friendId = friend_id;
			friendOsId = friend_os_id;
			owner = self_;
		}
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			// The chosen friend is sent as the opponent, under enemy_user_id and enemy_os_id.
			this.owner.url = this.owner.serverUrl + "UserMatch/executeFriendMatch?user_id=" + dataControlScript.userID + "&enemy_user_id=" + this.friendId + "&enemy_os_id=" + this.friendOsId;
			return Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
			case 2:
			// On success the parsed reply becomes the static highlight map; a failed request
			// leaves the previous highlight in place.
			if (dataControlScript.result == 1) {
				dataControlScript.highlight = global::MiniJSON_pksc.Json.Deserialize(this.owner.www.text) as Dictionary<string,object>;
			}
			YieldDefault(1);
			return false;
			}
			return false;
		}
	}
	}
	[System.Serializable]
	internal sealed class CupMatchCheckGenerator : Boo.Lang.GenericGenerator<Coroutine> {
	internal dataControlScript owner;
	public CupMatchCheckGenerator(dataControlScript self_) {
		this.owner = self_;
	}
	public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
		return new dataControlScript.CupMatchCheckGenerator.CupMatchCheckEnumerator(owner);
	}
	[System.Serializable]
	internal sealed class CupMatchCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
		internal dataControlScript owner;
		public CupMatchCheckEnumerator(dataControlScript self_) {
			owner = self_;
		}
		/// <summary>
		/// Follows the same flow as the friend-match check, but maintenance counts only when the
		/// "cupMatch" entry equals 1 or 2. For example, a value of 0 or 3 leaves result unchanged
		/// and shows no popup.
		/// </summary>
		public override bool MoveNext(){
			switch (_state) {
			case 0:
			NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, true);
			return Yield(2, this.owner.StartCoroutine_Auto(this.owner.sendAdminBackGround()));
			case 2:
			if (dataControlScript.result == 1) {
				return Yield(3, this.owner.StartCoroutine_Auto(this.owner.sendRequests()));
			}
			break;
			case 3:
			if (dataControlScript.maintenance_detail != null
						&& dataControlScript.maintenance_detail.ContainsKey("cupMatch")
						&& (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 1)
						|| Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 2))) {
				dataControlScript.result = -1;
				this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("733")));
			}
			break;
			default:
			return false;
			}
			// Reached after an admin failure or after the maintenance check, so both finished
			// paths hide the loading panel before the enumerator ends.
			NGUITools.SetActive(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			YieldDefault(1);
			return false;
		}
	}
	}
}
