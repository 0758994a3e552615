/*
 * Coroutine click handlers on the match controller for friend matches and cup matches. Each
 * handler reads or updates shared static data on dataControlScript (userMatch counts, friend
 * lists, cup info, and the result code of the last request), loads panels through
 * loadControlScript, and then runs the button's transitionButtonScript transition. Server calls
 * are awaited as coroutines, and their outcome is read afterwards from dataControlScript.result;
 * only a value of 1 lets a handler go on. The friend flow builds enemy_info before the match
 * request. The receivedPlayer flag, set after a match starts, tells the result handler whether
 * player data must be fetched again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour {
		public IEnumerator OnClickCancelFriendMatch (GameObject button) {
				// Lowers the local friend counter and, when the digit panel exists, shows the new
				// value before the transition runs.
				friend_count -= 1;
				if(userMatch.transform.Find("friendMatchPanel/friendMatchTopPanel/friendListButton/doubleDigitPanelLeft"))
					friendMatchTop.transform.Find("friendListButton/doubleDigitPanelLeft").gameObject.GetComponent<threeDigitReplaceScript>().setNum2(friend_count);

				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		public IEnumerator OnClickFriendMatchStart (GameObject button) {
				Dictionary<string, object> userInfo = dataControlScript.userMatch;
				int userMatchCnt = int.Parse(userInfo["friend_match_cnt"].ToString());
				// The remaining friend-match count is checked locally before any request is sent.
				// int.Parse throws if the stored value is not numeric.
				if(userMatchCnt > 0){
						// When matchStartFlg is set, enemy_info is not rebuilt, and the opponent
						// data built earlier is sent with this request.
						if(!matchStartFlg){
								Dictionary<string, object> mach_userInfo = new Dictionary<string, object>();
								Dictionary<string, object> friend_userInfo;
								Dictionary<string, object> getCoach;
								// A friend in friendList brings their recorded totals. Otherwise
								// the opponent comes from searchFriend, and their win, lose, draw
								// and total counts are filled with "0". In both cases the coach
								// name is looked up in m_coach by the coach_id string.
								if(dataControlScript.friendList.ContainsKey(targetFriendID)){
										friend_userInfo = (Dictionary<string, object>)dataControlScript.friendList[targetFriendID];

										mach_userInfo["user_id"] = friend_userInfo["user_id"];
										mach_userInfo["team_name"] = friend_userInfo["team_name"];
										mach_userInfo["total_cnt"] = friend_userInfo["total_cnt"];
										mach_userInfo["win_cnt"] = friend_userInfo["win_cnt"];
										mach_userInfo["lose_cnt"] = friend_userInfo["lose_cnt"];
										mach_userInfo["draw_cnt"] = friend_userInfo["draw_cnt"];
										mach_userInfo["coach_id"] = friend_userInfo["coach_id"];
										getCoach = (Dictionary<string, object>)dataControlScript.m_coach[mach_userInfo["coach_id"].ToString()];
										mach_userInfo["coach_name"] = getCoach["coach_name"].ToString();
								}else{
										friend_userInfo = dataControlScript.searchFriend;
										mach_userInfo["user_id"] = friend_userInfo["user_id"];
										mach_userInfo["team_name"] = friend_userInfo["team_name"];
										mach_userInfo["total_cnt"] = "0";
										mach_userInfo["win_cnt"] = "0";
										mach_userInfo["lose_cnt"] = "0";
										mach_userInfo["draw_cnt"] = "0";
										mach_userInfo["coach_id"] = friend_userInfo["coach_id"];
										getCoach = (Dictionary<string, object>)dataControlScript.m_coach[mach_userInfo["coach_id"].ToString()];
										mach_userInfo["coach_name"] = getCoach["coach_name"].ToString();
								}
								enemy_info = mach_userInfo;
						}
						yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendExecuteUserMatch(targetFriendID, targetOSID));
						// The local count is only decremented after the server accepts the match.
						// For example, a stored "3" becomes "2".
						if(dataControlScript.result == 1){
								int my_userMatchCnt = int.Parse(dataControlScript.userMatch["friend_match_cnt"].ToString());
								dataControlScript.userMatch["friend_match_cnt"] = (my_userMatchCnt - 1).ToString();
								yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
								StartCoroutine(this.gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.challengePanel.gameObject, ((Dictionary<string, object>)dataControlScript.user)["team_name"].ToString(), targetFriendTeamName, 4));
								// receivedPlayer is cleared first and set again only if
								// sendGetPlayer succeeds. OnClickFriendMatch checks this flag and
								// refetches player data when it is still false.
								dataControlScript.receivedPlayer = false;
								yield return StartCoroutine(dataControl.sendGetPlayer(false));
								if(dataControlScript.result == 1) dataControlScript.receivedPlayer = true;
						}
				}else{
						StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("280")));
				}
		}
		public IEnumerator OnClickFriendMatch (GameObject button) {
				if(!dataControlScript.receivedPlayer){
						// Retries sendGetPlayer one frame apart until result is 1, with no limit,
						// so the result panel is never loaded without player data.
						while(true){
								yield return StartCoroutine(dataControl.sendGetPlayer(true));
								if(dataControlScript.result == 1) break;
								yield return null;
						}
				}
				yield return StartCoroutine(this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("friendMatchResultPanel","friendMatchResultPanel",friendMatchPanel,"USERMATCH"));
				StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
				// Replaces the button's openUI with a new three-slot array, so the transition
				// opens the result panel together with the status and bottom menu panels.
				button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[3];
				button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("friendMatchPanel/friendMatchResultPanel").gameObject;
				button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = UIControl.statusPanel.gameObject;
				button.gameObject.GetComponent<transitionButtonScript>().openUI[2] = UIControl.menuBottomPanel.gameObject;
				yield return StartCoroutine(this.gameObject.GetComponent<highlightControlScript>().wipe(button,false,1));
				// The result panel is filled only after the wipe coroutine has finished.
				friendMatchResultReplace();
		}
		public IEnumerator OnClickChangeToFriendList(GameObject button) {
				friendMatchTop.transform.Find("upperPanel/count").GetComponent<UILabel>().text = dataControlScript.userMatch["friend_match_cnt"].ToString();
				// Removes the old friend list grid. Unity's Destroy takes effect at the end of the
				// frame, which is why the next line waits one frame before the transition starts.
				if(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid")) Destroy(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").gameObject);
				yield return null;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		public IEnumerator OnClickFriendMatchChallenge(GameObject button) {
				Dictionary<string, object> userInfo = dataControlScript.userMatch;
				int userMatchCnt = int.Parse(userInfo["friend_match_cnt"].ToString());
				if(userMatchCnt > 0){
						Transform openPopUp = button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
						// The popup text begins with an NGUI colour tag. It combines the opponent
						// team name, localized word 898, the remaining friend-match count and
						// localized word 677.
						openPopUp.transform.Find("Label2").gameObject.GetComponent<UILabel>().text = "[FFB200]" + enemy_info["team_name"].ToString() + languageControlScript.getWord("898") + dataControlScript.userMatch["friend_match_cnt"].ToString() + languageControlScript.getWord("677");
						yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				}else{
						StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("280")));
				}
		}
		public IEnumerator OnFirstCupMatchClick(GameObject button) {
				yield return StartCoroutine(this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("cupMatchTopPanel","cupMatchTopPanel",cupMatchPanel,"USERMATCH"));
				yield return StartCoroutine(this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("cupMatchHedderPanel","cupMatchHedderPanel",cupMatchPanel,"USERMATCH"));
				StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
				cupMatchTop = userMatch.transform.Find("cupMatchPanel/cupMatchTopPanel").transform;
				bool cup_flg = false;
				// The else here belongs to the inner if. cup_flg becomes true only when
				// maintenance_detail holds a cupMatch value of "1" or "2", and it stays false when
				// the map or the key is absent.
				if(dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch"))
						if(System.Convert.ToString(dataControlScript.maintenance_detail["cupMatch"]) == "1" || System.Convert.ToString(dataControlScript.maintenance_detail["cupMatch"]) == "2")
								cup_flg = true;
						else cup_flg = false;
				// While that flag is set, no cup data is requested, and popup 733 is shown
				// instead.
				if(!cup_flg){
						yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().getCupInfomation());
						// If the request fails, this handler shows nothing and no transition runs.
						if(dataControlScript.result == 1){
								if(dataControlScript.cupInfo.Count != 0){
										cupMatchGridCheck();
										createCupMatchEntryCard(cupMatchTop.transform.Find("draggablePanel/grid").transform);
										cupMatchEntryCardReplace();
										yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
										// The grid is repositioned after the transition, once the
										// entry cards created above are in the hierarchy.
										cupMatchTop.transform.Find("draggablePanel/grid").gameObject.GetComponent<UIGrid>().repositionNow = true;
										// Consuming the cup attention flag updates the cache entry
										// for "cup" and clears the flag before the menu badges are
										// refreshed.
										if(dataControlScript.isCupAttention) {
												this.gameObject.GetComponent<dataControlScript>().latestCache("cup");
												dataControlScript.isCupAttention = false;
												this.gameObject.GetComponent<UIControlScript>().menuButtonBadgeOnOf();
										}
								}else{
										StartCoroutine(this.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("899")));
								}
						}
				}else {
						StartCoroutine(this.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("733")));
				}
		}
		public IEnumerator OnTabCupMatchPrizeClick(GameObject button) {
				// The prizes panel is created at an x offset of 2000, and the header panel is
				// created at its default position.
				yield return StartCoroutine(this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("cupMatchPrizesPanel","cupMatchPrizesPanel",cupMatchPanel,new Vector3(2000,0,0),new Vector3(1,1,1),"USERMATCH"));
				yield return StartCoroutine(this.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("cupMatchPrizesHedderPanel","cupMatchPrizesHedderPanel",cupMatchPanel,"USERMATCH"));
				StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
				// Writes into the first two slots of the button's existing openUI array, so that
				// array must already hold at least two entries.
				button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesHedderPanel").gameObject;
				button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel").gameObject;
				// Resets the scroll panel to the origin and rewrites its NGUI clip range one
				// component at a time. The result is (0, 0, 574, 740): the clip centre goes to the
				// origin and the clip size to 574 by 740.
				userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").transform.localPosition = new Vector3(0,0,0);
				int prizeCrip = 0;
				Vector4 prizeCripVector = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange;
				prizeCripVector.x = prizeCrip;
				userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange = prizeCripVector;
				int prizeCrip2 = 0;
				Vector4 prizeCripVector2 = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange;
				prizeCripVector2.y = prizeCrip2;
				userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange = prizeCripVector2;
				int prizeCrip3 = 574;
				Vector4 prizeCripVector3 = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange;
				prizeCripVector3.z = prizeCrip3;
				userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange = prizeCripVector3;
				int prizeCrip4 = 740;
				Vector4 prizeCripVector4 = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange;
				prizeCripVector4.w = prizeCrip4;
				userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>().clipRange = prizeCripVector4;
				// The prize grid check is awaited after the clip range is set.
				yield return StartCoroutine(prizeGridCheck());
		}
		public IEnumerator OnCupMatchEntryCardClick(GameObject button) {
				// The cup id is the second underscore-separated part of the name of the object
				// three parents above the button. For example, "card_12" gives "12". A name
				// without an underscore throws IndexOutOfRangeException.
				string buttonName = button.transform.parent.parent.parent.gameObject.name;
				string[] split = buttonName.Split(char.Parse("_"));
				string cup_id = split[1];
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
				// The prize list is started without waiting for it to finish. After one frame the
				// transition runs while the list is still being built.
				StartCoroutine(createPrizeList(cup_id));
				yield return null;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
}
