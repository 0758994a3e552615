/*
 * Builds the cup status text for two sliding labels and handles the cup result-card,
 * highlight-watch and highlight-back buttons of the match controller. Status text comes from a
 * first-match-wins chain of scheduleControl checks, with times formatted by getCPInfoLabelString.
 * The button handlers get a schedule index from the card's place in the hierarchy or from
 * objectInfoScript.intNum. They fetch any missing result detail and highlight data through
 * dataControl coroutines and judge each request by the shared dataControlScript.result, read right
 * after it finishes. Watched highlights are kept per cup as PlayerPrefs bitmasks.
 * CPCardButton/CTCardButton and CPHighlightID/CTHighlightID carry the selection from the entry
 * handlers to the matching back handler, which refreshes the player, wipes back and redraws the
 * result screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{

    // 杯赛预选信息转换
    public virtual void CupInfoLabelInit2() {
        // Both label transforms are cached into fields here; CupInfoLabelReplace and
        // CupInfoLabelReplace2 write text only when both fields are non-null, so until this has
        // run they compute a string and drop it.
        cupInfoLabel = CPTop.transform.Find ("CPInfoPanel/infoLabel").transform;
        cupInfoLabel2 = CPTop.transform.Find ("CPInfoPanel/infoLabel2").transform;

        // The two labels start 640 units apart, at x 320 and x -320, and both get the same slide
        // limits of -960 to 320 on their slideAnimationScript.
        int mX = 320;
        Vector3 pos = cupInfoLabel.transform.localPosition;
        pos.x = mX;
        cupInfoLabel.transform.localPosition = pos;
        cupInfoLabel.gameObject.GetComponent<slideAnimationScript>().minX = -960;
        cupInfoLabel.gameObject.GetComponent<slideAnimationScript>().maxX = 320;

        mX = -320;
        pos = cupInfoLabel2.transform.localPosition;
        pos.x = mX;
        cupInfoLabel2.transform.localPosition = pos;
        cupInfoLabel2.gameObject.GetComponent<slideAnimationScript>().minX = -960;
        cupInfoLabel2.gameObject.GetComponent<slideAnimationScript>().maxX = 320;
        // Text is filled only after positions and limits are set, and always through the CP
        // checks, whatever cupMatchMode holds.
        CupInfoLabelReplace2();
    }

    public virtual void CupInfoLabelReplace() {
		// repCheck is always true, so comparing beforeCupPrimary() with it is the same as testing
		// beforeCupPrimary() itself.
		bool repCheck = true;
		string repString = string.Empty;

		// cupMatchMode 0 takes the CP chain and any other value the CT chain. In each chain the
		// branches are tried in order and the first match sets the text.
		if (cupMatchMode == 0) {
			// CP
			if (scheduleControl.checkDuringCP() == -1 && scheduleControl.getCPNextMatchTime() != -1 && scheduleControl.getCPNextMatchTime() != -2 
				&& scheduleControl.checkCPRankingReplaceTime() == -1 && !scheduleControl.beforeCupPrimary()) {
				// getCPNextMatchTime values -1 and -2 skip this branch; any other value is
				// formatted as hours, minutes and seconds after word 851.
				repString = languageControlScript.getWord("851"); // 次の杯赛预选:
				repString += getCPInfoLabelString(scheduleControl.getCPNextMatchTime());
			} else if (scheduleControl.checkDuringCP() != -1 && !scheduleControl.beforeCupPrimary()) {
				// Any value other than -1 from checkDuringCP is formatted as a time after word
				// 852.
				repString = languageControlScript.getWord("852"); // 杯赛预选開催中（残り
				repString += getCPInfoLabelString(scheduleControl.checkDuringCP());
			} else if (scheduleControl.beforeCupPrimary() == repCheck) {
				// 杯赛前
				Dictionary<string, object> scheduleObj = dataControlScript.CPScheduleTime[0] as Dictionary<string, object>;
				// A missing execution_date key in the first CPScheduleTime entry throws here,
				// before any text is set.
				System.DateTime startTime = scheduleControl.strToDate(scheduleObj["execution_date"].ToString());
				repString = languageControlScript.getWord("911"); // 杯赛開催までお待ちください
			} else if (scheduleControl.afterCupPrimary()) {
				// While CPRankingCheck is false the ranking lookup is skipped entirely and word
				// 912 is shown.
				if (!CPRankingCheck) {						
					repString = languageControlScript.getWord("912"); // 积分计算中。請稍後重新登陸查詢，預計需10分鍾
				} else {
					// The player's rank is searched once and cached in primaryResultRank and
					// primaryResultFlag, so later calls skip the loop. If the user ID is not in
					// the group list, the flag stays false, repString stays empty and both labels
					// are cleared.
					if (!primaryResultFlag) {
						string g = dataControlScript.CPMyGroup;
						List<object> DataList = dataControlScript.CPRanking[g] as List<object>;
						// The foreach casts every entry to Dictionary<string, object>. Without a
						// break, a user ID listed twice leaves the last match's rank.
						foreach (Dictionary<string, object> data in DataList) {
							if (dataControlScript.userID == data["user_id"].ToString()) { // 本人のID
								primaryResultRank = int.Parse(data["group_ranking"].ToString());
								primaryResultFlag = true;
							}
						}	
					}
					if (primaryResultFlag) {
						// Rank 1 or 2 gives word 913. Rank 3 and lower give word 912, the same
						// text as the ranking-pending case above.
						if (primaryResultRank <= 2) { // 2位以内
							repString = languageControlScript.getWord("913"); // 恭喜，锦标賽出線！
						} else { // 2位以下
							repString = languageControlScript.getWord("912"); // 积分计算中。請稍後重新登陸查詢，預計需10分鍾
						}
					}
				}
			} else if (!scheduleControl.matchingDayToDay() && !scheduleControl.beforeCupPrimary() && !scheduleControl.afterCupPrimary()) {
				// Reached only when matchingDayToDay() is false and the time is neither before nor
				// after the CP.
				repString = languageControlScript.getWord("914"); // 运营时间外
			} else {
				// Fallback for every state no earlier branch matched.
				repString = languageControlScript.getWord("850"); // 次のイベントをお待ちください
			}
		} else {
			// CT
			if (scheduleControl.checkDuringCT() == -1 && scheduleControl.getCTNextMatchTime() != -1 && scheduleControl.getCTNextMatchTime() != -2 && !scheduleControl.beforeCupTournament()) {
				// The CT chain mirrors the CP one without the ranking-replace check or a
				// before-cup branch. While beforeCupTournament() is true every other branch is
				// excluded, so word 850 from the final else is shown.
				repString = languageControlScript.getWord("851"); // "次の杯赛预选:";
				repString += getCPInfoLabelString(scheduleControl.getCTNextMatchTime());
			} else if (scheduleControl.checkDuringCT() != -1 && !scheduleControl.beforeCupTournament()) {
				repString = languageControlScript.getWord("852"); // "杯赛预选開催中（残り";
				repString += getCPInfoLabelString(scheduleControl.checkDuringCT());
			} else if (scheduleControl.afterCupTournament()) {
				// After the tournament the text is the current cup name followed by word 915.
				repString = dataControlScript.currentCup_Name + languageControlScript.getWord("915");
			} else if (!scheduleControl.matchingDayToDayCT() && !scheduleControl.beforeCupTournament() && !scheduleControl.afterCupTournament()) {
				repString = languageControlScript.getWord("914"); // 運営時間外 開始は10時 終了は24時
			} else {
				repString = languageControlScript.getWord("850"); // 次のイベントをお待ちください
			}
		}

		// Both labels get the same string; with either field still null nothing is written.
		if (cupInfoLabel != null && cupInfoLabel2 != null) {
			cupInfoLabel.gameObject.GetComponent<UILabel>().text = repString;
			cupInfoLabel2.gameObject.GetComponent<UILabel>().text = repString;
		}
	}

    /// <summary>
    /// Same chain as the cupMatchMode 0 path of CupInfoLabelReplace, applied regardless of
    /// cupMatchMode. It shares primaryResultFlag and primaryResultRank with that method, so
    /// whichever runs first caches the rank for both.
    /// </summary>
    public virtual void CupInfoLabelReplace2() {
        bool repCheck = true;
        string repString = string.Empty;

        if (scheduleControl.checkDuringCP() == -1 && scheduleControl.getCPNextMatchTime() != -1 && scheduleControl.getCPNextMatchTime() != -2 
            && scheduleControl.checkCPRankingReplaceTime() == -1 && !scheduleControl.beforeCupPrimary()) {
            repString = languageControlScript.getWord("851"); // 次の杯赛预选:
            repString += getCPInfoLabelString(scheduleControl.getCPNextMatchTime());
        } else if (scheduleControl.checkDuringCP() != -1 && !scheduleControl.beforeCupPrimary()) {
            repString = languageControlScript.getWord("852"); // 杯赛预选開催中（残り
            repString += getCPInfoLabelString(scheduleControl.checkDuringCP());
        } else if (scheduleControl.beforeCupPrimary() == repCheck) {
            // 杯赛前
            Dictionary<string, object> scheduleObj = dataControlScript.CPScheduleTime[0] as Dictionary<string, object>;
            System.DateTime startTime = scheduleControl.strToDate(scheduleObj["execution_date"].ToString());
            repString = languageControlScript.getWord("911"); // 杯赛開催までお待ちください
        } else if (scheduleControl.afterCupPrimary()) {
            if (!CPRankingCheck) {						
                repString = languageControlScript.getWord("912"); // 积分计算中。請稍後重新登陸查詢，預計需10分鍾
            } else {
                if (!primaryResultFlag) {
                    string g = dataControlScript.CPMyGroup;
                    List<object> DataList = dataControlScript.CPRanking[g] as List<object>;
                    foreach (Dictionary<string, object> data in DataList) {
                        if (dataControlScript.userID == data["user_id"].ToString()) { // 本人のID
                            primaryResultRank = int.Parse(data["group_ranking"].ToString());
                            primaryResultFlag = true;
                        }
                    }	
                }
                if (primaryResultFlag) {
                    if (primaryResultRank <= 2) { // 2位以内
                        repString = languageControlScript.getWord("913"); // 恭喜，锦标賽出線！
                    } else { // 2位以下
                        repString = languageControlScript.getWord("912"); // 积分计算中。請稍後重新登陸查詢，預計需10分鍾
                    }
                }
            }
        } else if (!scheduleControl.matchingDayToDay() && !scheduleControl.beforeCupPrimary() && !scheduleControl.afterCupPrimary()) {
            repString = languageControlScript.getWord("914"); // 运营时间外
        } else {
            repString = languageControlScript.getWord("850"); // 次のイベントをお待ちください
        }

        if (cupInfoLabel != null && cupInfoLabel2 != null) {
            cupInfoLabel.gameObject.GetComponent<UILabel>().text = repString;
            cupInfoLabel2.gameObject.GetComponent<UILabel>().text = repString;
        }
    }

	/// <summary>
	/// Formats a second count with the label's bracketed hex colour prefix. For example, 3725 gives
	/// 1 hour (word 429), 2 minutes (word 253) and 5 seconds (word 855). An input of 59 gives only
	/// "59" plus word 855, and 3600 gives 1 hour, 0 minutes and 0 seconds.
	/// </summary>
	public virtual string getCPInfoLabelString(int checkTime) {
		string RString = "[" + "F0A400" + "]";
		// checkTime / 3600 is already integer division, so Floor leaves non-negative values
		// unchanged. Hours appear only when positive, minutes when hours or minutes are positive,
		// and seconds always, even when zero.
		int tmpInt = (int)Mathf.Floor(checkTime / 3600);
		if (tmpInt > 0) RString += tmpInt + languageControlScript.getWord("429");
		int tmpMin = (int)Mathf.Floor((checkTime % 3600) / 60);
		if (tmpInt > 0 || tmpMin > 0) RString += tmpMin + languageControlScript.getWord("253");
		tmpInt = (int)Mathf.Floor((checkTime % 60));
		RString += tmpInt + languageControlScript.getWord("855");
		return RString;
	}

    // 杯赛预选结果选手卡片按钮
    public virtual IEnumerator onCPCardButton(GameObject button) {
        // Looked up with Find; a missing child path makes the chained .transform throw before any
        // button state changes.
        Transform CPResultPanel = userMatch.transform.Find ("cupMatchPanel/CPResultPanel").transform;

        // Each press starts from a one-slot openUI with both close flags cleared; only the card
        // branch below sets them back to true.
        button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[1];
        button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = false;
        button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = false;

        // The id indexes CPSchedule, and id + 1 as a string is the key of the matching
        // CPResultDetail entry; for example, id 3 looks up key "4".
        int id = getIDFromButton(button);

        Dictionary<string, object> scheduleObj = dataControlScript.CPSchedule[id] as Dictionary<string, object>;

        // The enemy-info coroutine is started without waiting, so this handler ends at once in
        // that case.
        if (button.gameObject.GetComponent<objectInfoScript>().stringText == "getEnemyInfoButton") {
            // 选手详细信息
            StartCoroutine(CPEnemyTeamInfoReplace(button, id));
        } else if (button.gameObject.GetComponent<objectInfoScript>().stringText == "goToResultButton") {
            // If the detail is missing it is requested, and success is judged only by
            // dataControlScript.result == 1 right after the request finishes; the third argument
            // is false here, while the highlight paths pass true.
            bool hasDetailData = false;
            // 比赛详情是否获得
            if (dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) {
                hasDetailData = true;
            } else {
                yield return StartCoroutine(dataControl.sendCPResultDetail(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), false));
                if (dataControlScript.result == 1) {
                    hasDetailData = true;
                }
            }

            if (hasDetailData) {
                // The result panel is placed in openUI before doTransition so the transition opens
                // it. CPResultReplace fills it only after the transition has completed, and
                // nothing happens at all when no detail was obtained.
                button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = CPResultPanel.gameObject;
                yield return StartCoroutine(button.transform.gameObject.GetComponent<transitionButtonScript>().doTransition());

                // 杯赛预选结果画面
                CPResultReplace(id);
            }
        } else {
            // 杯赛预选结果选手卡片按钮
            CPCardButton = button;

            // Any other button is the card itself. It is kept in CPCardButton so
            // onCPMatchHighLightBackButton can redraw this card and recover its id on return.
            button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.matchHighlightPanel.gameObject;
            button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
            button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;

            // Started with cache true, so the watched bit for this button is stored once the
            // highlight loads.
            StartCoroutine(startCupPrimaryMatchHighlight(button, id, true));
        }


    }
    // 杯赛预选结果/杯赛结果（ハイライト)观看按钮
    public virtual void onCPResultWatchHighlightButton(GameObject button) {
        // 选手卡片按钮清零
        CPCardButton = null;

        // intNum is used as the schedule index here, and with cache false no watched bit is
        // stored. Clearing CPCardButton makes the back handler take CPHighlightID instead of
        // reading a card.
        CPHighlightID =	button.gameObject.GetComponent<objectInfoScript>().intNum;

        // openUI[0] is written without allocating the array, so openUI must already hold at least
        // one slot.
        button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.matchHighlightPanel.gameObject;
        button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
        button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;

        StartCoroutine(startCupPrimaryMatchHighlight(button, button.gameObject.GetComponent<objectInfoScript>().intNum, false));
    }
    // 杯赛正赛结果（ハイライト)观看按钮
    public virtual void onCTResultWatchHighlightButton(GameObject button) {
        // 选手卡片按钮清零
        CTCardButton = null;

        // CT counterpart: CTHighlightID is kept for onCTMatchHighLightBackButton, and the
        // highlight runs through startCupMatchHighlight with cache false.
        CTHighlightID =	button.gameObject.GetComponent<objectInfoScript>().intNum;

        button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.matchHighlightPanel.gameObject;
        button.gameObject.GetComponent<transitionButtonScript>().closeStatusWindow = true;
        button.gameObject.GetComponent<transitionButtonScript>().closeBotMenu = true;

        StartCoroutine(startCupMatchHighlight(button, button.gameObject.GetComponent<objectInfoScript>().intNum, false));
    }

    // 杯赛正赛结果/桌面赛结果（ハイライト)观看按钮
    public virtual IEnumerator startCupMatchHighlight(GameObject button, int id, bool cache) {
        Dictionary<string, object> scheduleObj;
        int highlightType;

        // cupMatchMode 0 reads CPSchedule and any other value reads CTSchedule. The detail fetch
        // below only happens for modes 0 and 1.
        if (cupMatchMode == 0) {
            scheduleObj = dataControlScript.CPSchedule[id] as Dictionary<string, object>;
            highlightType = 5;
        } else {
            scheduleObj = dataControlScript.CTSchedule[id] as Dictionary<string, object>;
            highlightType = 6;
        }

        if (cupMatchMode == 0) {
            // Detail is fetched only when its id + 1 key is missing. The key test right after
            // decides whether the highlight request is made at all.
            if (!dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) {
                yield return StartCoroutine(dataControl.sendCPResultDetail(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), true));
            }
        }

        if (cupMatchMode == 1) {
            if (!dataControlScript.CTResultDetail.ContainsKey((id + 1).ToString())) {
                yield return StartCoroutine(dataControl.sendCTResultDetail(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), true));
            }
        }

        if ((cupMatchMode == 0 && dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) 
            || (cupMatchMode == 1 && dataControlScript.CTResultDetail.ContainsKey((id + 1).ToString()))) {
            
            // ハイライトブロックデータを取得する
            yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendGetCupMatchHighlight(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), cupMatchMode));
			
            // result is read from the shared static right after sendGetCupMatchHighlight ends. A
            // result of 1 plays the highlight, -10 and -1 show popups, and any other value does
            // nothing.
            if (dataControlScript.result == 1) {
                // cup_number picks the value passed to highlightInit: 5 or more gives 7, and lower
                // gives 6. For example, "5" gives 7 and "4" gives 6.
                int over_semiFinal = int.Parse(scheduleObj["cup_number"].ToString());
                int highlightSound = 0;
                if (over_semiFinal >= 5) {
                    highlightSound = 7;
                } else {
                    highlightSound = 6;
                }

                // highlightInit is started without waiting, so the bookkeeping and player refresh
                // below run while it proceeds.
                StartCoroutine(gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.challengePanel.gameObject, 
                    ((Dictionary<string, object>)DataControlBase.user)["team_name"].ToString(), scheduleObj["enemy_team_name"].ToString(), highlightSound));
					
                // キャッシュ追加
                if (cache) {
                	// 按钮通关信息设定		
                    int highlightNum = 0;
                    // Watched highlights are kept per cup under currentCup_id plus "CPHighlight"
                    // or "CTHighlight" as a bitmask that intNum is ORed into. For example, stored
                    // 5 with intNum 2 becomes 7.
                    if (cupMatchMode == 0) {
                        // 已有信息
                        if (PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CPHighlight")) {
                            highlightNum = PlayerPrefs.GetInt(dataControlScript.currentCup_id + "CPHighlight");
                            highlightNum |= button.gameObject.GetComponent<objectInfoScript>().intNum;
                            PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CPHighlight", highlightNum);
                        } else {
                            // Afterwards CPHighLightButtonNum is ANDed with 63 minus intNum, which
                            // clears exactly intNum's bits when they lie within 63. For example,
                            // 63 with intNum 4 gives 63 & 59 = 59.
                            PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CPHighlight", button.gameObject.GetComponent<objectInfoScript>().intNum);
                        }
                        // 未看按钮比赛按钮
                        dataControlScript.CPHighLightButtonNum &= 63 - button.gameObject.GetComponent<objectInfoScript>().intNum;
                    } else {
                        // 已有信息
                        if (PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTHighlight")) {
                            highlightNum = PlayerPrefs.GetInt(dataControlScript.currentCup_id + "CTHighlight");
                            highlightNum |= button.gameObject.GetComponent<objectInfoScript>().intNum;
                            PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CTHighlight", highlightNum);

                            // 全チェック済みか
                            if (highlightNum == 127) {
                                // 127 has the low seven bits set. The all-checked key is written
                                // only in this branch, when a mask was already stored before the
                                // OR.
                                PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CTHighlightAllChecked", 1);
                            }

                        } else {
                            PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CTHighlight", button.gameObject.GetComponent<objectInfoScript>().intNum);
                        }
                    }
                }
                // プレイヤー状態更新
                dataControlScript.receivedPlayer = false;
                // receivedPlayer is cleared before the refresh and set again only on success. The
                // back handlers test it and keep retrying sendGetPlayer until it succeeds.
                yield return StartCoroutine(dataControl.sendGetPlayer(false));
                if (dataControlScript.result == 1) {
                    dataControlScript.receivedPlayer = true;
                }
            } else if (dataControlScript.result == -10) {
                // Not awaited. With cache true, the detail entry for id + 1 is set to null, but
                // its key remains, so later ContainsKey checks still find it.
                StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("837"))); // イベントが終了しました
                if (cache) {
                    if (cupMatchMode == 0) {
                        dataControlScript.CPResultDetail[(id + 1).ToString()] = null;
                    } else {
                        dataControlScript.CTResultDetail[(id + 1).ToString()] = null;
                    }
                }
            } else if (dataControlScript.result == -1) {
                // Both modes show word 916, and this popup is awaited, unlike the -10 and
                // missing-detail popups.
                if (cupMatchMode == 0) {
                    yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("916")));  // "まだ決勝の情報が届いていません。少しお待ちください"
                } else {
                    yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("916")));  // "まだ決勝の情報が届いていません。少しお待ちください"
                }
            }
        } else {
            // Shown when the detail is still absent after the fetch attempt.
            StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("839"))); // "まだ情報が届いていません。少しお待ちください"
        }
    }

    // 杯赛预选/桌面赛结果（ハイライト)观看按钮
    public virtual IEnumerator startCupPrimaryMatchHighlight(GameObject button, int id, bool cache) {
        // Always reads CPSchedule and the CP detail, asks for the highlight with mode 0 and passes
        // 5 to highlightInit, whatever cupMatchMode holds.
        Dictionary<string, object> scheduleObj = dataControlScript.CPSchedule[id] as Dictionary<string, object>;
        int highlightType = 5;
        if (!dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) {
            yield return StartCoroutine(dataControl.sendCPResultDetail(scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), true));
        }

        // Checked again after the fetch, since the request may have ended without adding the key.
        if (dataControlScript.CPResultDetail.ContainsKey((id + 1).ToString())) {
            // ハイライトブロックデータを取得する
            yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendGetCupMatchHighlight(
            	scheduleObj["cup_id"].ToString(), scheduleObj["cup_number"].ToString(), 0));
            // Same result handling as startCupMatchHighlight: 1 plays and records, -10 and -1 show
            // popups, and any other value does nothing.
            if (dataControlScript.result == 1) {                       
                StartCoroutine(gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.challengePanel.gameObject, 
                	((Dictionary<string, object>)DataControlBase.user)["team_name"].ToString(), scheduleObj["enemy_team_name"].ToString(), highlightType));
                // キャッシュ追加
                if (cache) {
                	// 按钮通关信息设定	
                    int highlightNum = 0;
                    // 已有信息
                    if (PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CPHighlight")) {
                        // Same CP bitmask update as in startCupMatchHighlight: the stored mask is
                        // ORed with intNum, and on first use intNum alone is stored.
                        highlightNum = PlayerPrefs.GetInt(dataControlScript.currentCup_id + "CPHighlight");
                        highlightNum |= button.gameObject.GetComponent<objectInfoScript>().intNum;
                        PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CPHighlight", highlightNum);
                    } else {
                        PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CPHighlight", button.gameObject.GetComponent<objectInfoScript>().intNum);
                    }
                    // 未看按钮比赛按钮
                    dataControlScript.CPHighLightButtonNum &= 63 - button.gameObject.GetComponent<objectInfoScript>().intNum;
                }

                // プレイヤー状態更新
                dataControlScript.receivedPlayer = false;
                // Clearing receivedPlayer first makes onCPMatchHighLightBackButton wait for a
                // successful refresh if this one fails.
                yield return StartCoroutine(dataControl.sendGetPlayer(false));
                if (dataControlScript.result == 1) {
                    dataControlScript.receivedPlayer = true;
                }
            } else if (dataControlScript.result == -10) {
                StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("837"))); // イベントが終了しました
                if (cache) {
                    // Here cupMatchMode decides which detail table is nulled, even though the
                    // detail checked above is always the CP one.
                    if (cupMatchMode == 0) {
                        dataControlScript.CPResultDetail[(id + 1).ToString()] = null;
                    } else {
                        dataControlScript.CTResultDetail[(id + 1).ToString()] = null;
                    }
                }
            } else if (dataControlScript.result == -1) {
                if (cupMatchMode == 0) {
                    yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("916")));  // "まだ決勝の情報が届いていません。少しお待ちください"
                } else {
                    yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("916")));  // "まだ決勝の情報が届いていません。少しお待ちください"
                }
            }
        } else {
            StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("839"))); // "まだ情報が届いていません。少しお待ちください"
        }
    }

    // 杯赛预选/杯赛结果ハイライト画面からの戻るボタン
    public virtual IEnumerator onCPMatchHighLightBackButton(GameObject button) {
        // プレイヤー状態取得
        if (!dataControlScript.receivedPlayer) {
            // プレイヤーデータ受信中か
            while (true) {
                // Retries sendGetPlayer(true) until result is 1, waiting one frame after each
                // failure, with no retry limit.
                yield return StartCoroutine(dataControl.sendGetPlayer(true));
                if (dataControlScript.result == 1) {                                
                    break;
                }
                yield return null;
            }
        }
        int id;
        // UIカードボタンの処理か
        if (CPCardButton != null) {
            // The id is taken before CPCardButton is cleared at the end. The card is the same
            // great-grandparent that getIDFromButton reads, but here its whole name from index 6
            // is parsed as the card number for makeCPCard.
            id = getIDFromButton(CPCardButton);

            // 选手卡片状态更新
            Transform currentCard = CPCardButton.transform.parent.parent.parent;
            StartCoroutine(windowGenerator.makeCPCard(int.Parse(currentCard.gameObject.name.Substring(6)), currentCard, 1));
        } else {
            // Set by onCPResultWatchHighlightButton when the highlight was opened from the result
            // screen.
            id = CPHighlightID;
        }

        Transform nextTransitionPanel = userMatch.transform.Find ("cupMatchPanel/CPResultPanel").transform;

        // openUI is rebuilt with three slots, the result panel plus the status and bottom menu
        // panels that the card and watch handlers asked to close.
        button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[3];
        button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = UIControl.statusPanel.gameObject;
        button.gameObject.GetComponent<transitionButtonScript>().openUI[2] = UIControl.menuBottomPanel.gameObject;
        button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;

        // The wipe is awaited, so the result screen is redrawn only once the transition ends.
        yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, false, 1));

        // リーグ戦結果画面
        CPResultReplace(id);

        // 选手卡片按钮清零
        CPCardButton = null;
    }

    // 杯赛正赛结果/桌面赛结果ハイライト画面からの戻るボタン
    public virtual IEnumerator onCTMatchHighLightBackButton(GameObject button) {
        // プレイヤー状態取得
        if (!dataControlScript.receivedPlayer) {
            // プレイヤーデータ受信中か
            while (true) {
                yield return StartCoroutine(dataControl.sendGetPlayer(true));
                if (dataControlScript.result == 1) {                                
                    break;
                }
                yield return null;
            }
        }

        // 杯赛决赛看回放情况时
        if (isWatchCTFinalMatch) {
            // The flag is reset before the wipe. This path returns to the tournament panel with
            // only the bottom menu reopened.
            isWatchCTFinalMatch = false;
            Transform nextTransitionPanel = userMatch.transform.Find ("cupMatchPanel/CTTournamentPanel").transform;

            button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[2];
            button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;
            button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = UIControl.menuBottomPanel.gameObject;
            yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, false, 1));
        } else { // 杯赛正赛第一次时
            // 按钮状態遷移
            if (CTCardButton != null && cupMatchMode == 1 && !PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTCeremony") && 
                PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTHighlight") && PlayerPrefs.GetInt(dataControlScript.currentCup_id + "CTHighlight") == 127) {	// 全てのハイライトを見たか&初回か
                // Taken only for a card press in mode 1 when the CTHighlight mask is 127 and no
                // CTCeremony key exists. CTDataReady is cleared and CTCeremonyInit is started
                // without waiting, and CTCardButton is left set on this path.
                Transform nextTransitionPanel = userMatch.transform.Find ("cupMatchPanel/CTCeremonyPanel").transform;

                button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[1];
                button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;

                CTDataReady = false;

                // 会話信息取得
                StartCoroutine(CTCeremonyInit(button));
            } else {
                int id;
                // UIカードボタンの処理か
                if (CTCardButton != null) {
                    // Card press: the id is taken from the card, the card is regenerated by
                    // makeCTCard, and CTDataReady is cleared.
                    id = getIDFromButton(CTCardButton);

                    // 杯赛正赛状態更新
                    StartCoroutine(windowGenerator.makeCTCard(CTCardButton.transform.parent.parent.parent.transform));

                    // 桌面状態状態更新
                    CTDataReady = false;
                } else {
                    // Set by onCTResultWatchHighlightButton when the highlight was opened from the
                    // result screen.
                    id = CTHighlightID;
                }

                Transform nextTransitionPanel = userMatch.transform.Find ("cupMatchPanel/CTResultPanel").transform;

                button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[3];
                button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = UIControl.statusPanel.gameObject;
                button.gameObject.GetComponent<transitionButtonScript>().openUI[2] = UIControl.menuBottomPanel.gameObject;
                // Slot 0 is the CT result panel; slots 1 and 2 reopen the status and bottom menu
                // panels.
                button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;

                // CTResultReplace runs after the awaited wipe, and CTCardButton is cleared last so
                // the id is captured first.
                yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, false, 1));

                // 杯赛正赛结果画面
                CTResultReplace(id);

                // 选手卡片按钮清零
                CTCardButton = null;
            }
        }
    }

    // 杯赛预选・杯赛正赛ボタンの場所からデータの数字を取得する
    public virtual int getIDFromButton(GameObject button)
    {
        // Parses the four characters at index 6 of the great-grandparent's name and doubles the
        // number, adding 1 when the parent is named lowerCardPrefab. For example, "0003" gives 6
        // for an upper card and 7 for a lower one. A name shorter than ten characters throws
        // ArgumentOutOfRangeException, and non-digits throw FormatException.
        int retInt = int.Parse(button.transform.parent.parent.parent.gameObject.name.Substring(6,4));
        Debug.Log ("1:" + retInt);
        retInt *= 2;
        Debug.Log ("2:" + retInt);
        if(button.transform.parent.parent.gameObject.name == "lowerCardPrefab") retInt++;
        Debug.Log ("3:" + retInt);
        return retInt;
    }

}
