/*
 * Fills an enquete detail screen from two server dictionaries and opens the follow-up answer or
 * result screens. init parses three timestamps and compares them with the shifted clock to choose
 * the label text, date text and visible button. It then builds the reward rows plus a trailing
 * attention row in a table and plays the button's transition. init stores choice_id, choice_type,
 * voteFlg, voteDateOver, enquete_Data and the times in fields that onVoteButton2 and
 * onResultButton2 read later, so init has to run first. Both handlers fetch data through
 * dataControlScript, check its static result flag, replace any existing panel under otherPanel and
 * pass the data into it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

using UnityScript.Lang;
using Uni = UnityEngine;

[System.Serializable]
public class EnqueteDetailPanel : MonoBehaviour
{
	/// <summary>
	/// Scene references set in the inspector; the methods below find children of these by fixed
	/// paths such as animPanel/Label, so renaming those children breaks the lookups.
	/// </summary>
	public GameObject bannerPanel;
	public GameObject gameController;
	public GameObject detailLabel;
	public GameObject resultButtonPanel;
	public GameObject datePanel;
	public GameObject buttonsPanel;
	public GameObject rewardList;
	public GameObject grid;
	/// <summary>
	/// choice_id keys both server fetches; choice_type is passed on to the next panel and also
	/// picks the result prefab, where "1" leads to an enqueteResultRankingPanel prefab and any
	/// other value to enqueteResultCalchoPanel.
	/// </summary>
	public string choice_id;
	public string choice_type;
	/// <summary>
	/// False only when detail vote_flg is the string "0"; any other value sets it true.
	/// </summary>
	public bool voteFlg;
	public bool voteDateOver;
	public DateTime voteEndTime;
	public DateTime nowTime;
	public DateTime resultTime;
	public string attentionText;
	/// <summary>
	/// Holds the list entry passed to init; later only vote_choice_item is read from it.
	/// </summary>
	public Dictionary<string, object> enquete_Data;

	/// <summary>
	/// Starts the string fields as empty and the dictionary as empty, so they are not null before
	/// init runs.
	/// </summary>
	public EnqueteDetailPanel() {
		choice_id = String.Empty;
		choice_type = String.Empty;
		attentionText = String.Empty;
		enquete_Data = ((Dictionary<string, object>)(new Dictionary<string, object>()));
	}

	/// <summary>
	/// Expects enqueteData to hold choice_id, choice_type and three time strings, and detailData to
	/// hold detail_text, vote_flg, attention, banner_id and reward_list; a missing key throws
	/// before anything is shown.
	/// </summary>
	public virtual IEnumerator init(Dictionary<string, object> enqueteData, Dictionary<string, object> detailData, GameObject button)
	{
		// Must be found before the banner call and before createList, which both go through
		// gameController.
		gameController = GameObject.Find("gameController");
		enquete_Data = enqueteData;
		((UILabel)detailLabel.GetComponent<UILabel>()).text = detailData["detail_text"].ToString();
		choice_id = enqueteData["choice_id"].ToString();
		choice_type = enqueteData["choice_type"].ToString();
		if (detailData["vote_flg"].ToString() == "0")
		{
			voteFlg = false;
		}
		else
		{
			voteFlg = true;
		}
		attentionText = detailData["attention"].ToString();
		Dictionary<string, object> prefDic = new Dictionary<string, object>();
		prefDic["image_num"] = detailData["banner_id"].ToString();
		// The banner coroutine is started but not awaited, so the banner may finish loading after
		// the rest of the panel is shown.
		StartCoroutine(((windowGeneratorScript)gameController.GetComponent<windowGeneratorScript>()).bannerReplace(500, 250, prefDic, ((UISprite)((UISprite)((Component)bannerPanel.transform.Find("animPanel/banner")).gameObject.GetComponent<UISprite>())), true));
		// Each time string must be "YYYY-MM-DD HH:MM:SS" with one space; without a time part the
		// [1] index throws, and out-of-range parts make the DateTime constructor throw.
		string voteStrat = enqueteData["vote_start_time"].ToString();
		string[] voteStartAry = voteStrat.Split(new char[] {char.Parse(" ")});
		string[] voteStartDayAry = voteStartAry[0].Split(new char[] {char.Parse("-")});
		string[] voteStartTimeAry = voteStartAry[1].Split(new char[] {char.Parse(":")});
		// Display text uses the month and day pieces as given and zero-pads the hour and minute,
		// so an hour of "9" and minute "5" show as "09:05"; the year and seconds are dropped.
		string startDateStr = voteStartDayAry[1] + "月" + voteStartDayAry[2] + "日 " + UnityBuiltins.parseInt(voteStartTimeAry[0]).ToString("00") + ":" + UnityBuiltins.parseInt(voteStartTimeAry[1]).ToString("00");
		DateTime vstart = new DateTime(UnityBuiltins.parseInt(voteStartDayAry[0]), UnityBuiltins.parseInt(voteStartDayAry[1]), UnityBuiltins.parseInt(voteStartDayAry[2]), UnityBuiltins.parseInt(voteStartTimeAry[0]), UnityBuiltins.parseInt(voteStartTimeAry[1]), UnityBuiltins.parseInt(voteStartTimeAry[2]));
		voteStrat = enqueteData["vote_end_time"].ToString();
		string[] voteEndAry = voteStrat.Split(new char[] {char.Parse(" ")});
		string[] voteEndDayAry = voteEndAry[0].Split(new char[] {char.Parse("-")});
		string[] voteEndTimeAry = voteEndAry[1].Split(new char[] {char.Parse(":")});
		string endDateStr = voteEndDayAry[1] + "月" + voteEndDayAry[2] + "日 " + UnityBuiltins.parseInt(voteEndTimeAry[0]).ToString("00") + ":" + UnityBuiltins.parseInt(voteEndTimeAry[1]).ToString("00");
		DateTime vend = new DateTime(UnityBuiltins.parseInt(voteEndDayAry[0]), UnityBuiltins.parseInt(voteEndDayAry[1]), UnityBuiltins.parseInt(voteEndDayAry[2]), UnityBuiltins.parseInt(voteEndTimeAry[0]), UnityBuiltins.parseInt(voteEndTimeAry[1]), UnityBuiltins.parseInt(voteEndTimeAry[2]));
		voteEndTime = vend;
		voteStrat = enqueteData["announce_result_time"].ToString();
		string[] announceResultAry = voteStrat.Split(new char[] {char.Parse(" ")});
		string[] announceResultDayAry = announceResultAry[0].Split(new char[] {char.Parse("-")});
		string[] announceResultTimeAry = announceResultAry[1].Split(new char[] {char.Parse(":")});
		string resultDateStr = announceResultDayAry[1] + "月" + announceResultDayAry[2] + "日 " + UnityBuiltins.parseInt(announceResultTimeAry[0]).ToString("00") + ":" + UnityBuiltins.parseInt(announceResultTimeAry[1]).ToString("00");
		DateTime announceResult = new DateTime(UnityBuiltins.parseInt(announceResultDayAry[0]), UnityBuiltins.parseInt(announceResultDayAry[1]), UnityBuiltins.parseInt(announceResultDayAry[2]), UnityBuiltins.parseInt(announceResultTimeAry[0]), UnityBuiltins.parseInt(announceResultTimeAry[1]), UnityBuiltins.parseInt(announceResultTimeAry[2]));
		resultTime = announceResult;
		// The current time is shifted by gameControlScript.timeShift seconds, and that shifted
		// value is what every phase check below uses.
		DateTime now = DateTime.Now.AddSeconds(((double)gameControlScript.timeShift));
		nowTime = now;
		// Voting is open on the half-open range from vote start up to vote end; with vote_flg "0"
		// only goToEnqueteButton shows, and with "1" only goToEnqueteCheckButton shows. Before
		// vote start no branch runs, so the labels and buttons keep their prefab state and
		// voteDateOver stays as it was.
		if ((now >= vstart) && (vend > now) && (detailData["vote_flg"].ToString() == "0"))
		{
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/Label")).gameObject.GetComponent<UILabel>())).text = languageControlScript.getWord("1638");
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/date")).gameObject.GetComponent<UILabel>())).text = ((string)startDateStr + "  ~ ") + endDateStr;
			voteDateOver = false;
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/resultCheckButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteButton")).gameObject).SetActive(true);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteCheckButton")).gameObject).SetActive(false);
		}
		else if ((now >= vstart) && (vend > now) && (detailData["vote_flg"].ToString() == "1"))
		{
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/Label")).gameObject.GetComponent<UILabel>())).text = languageControlScript.getWord("1638");
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/date")).gameObject.GetComponent<UILabel>())).text = ((string)startDateStr + "  ~ ") + endDateStr;
			voteDateOver = false;
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/resultCheckButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteCheckButton")).gameObject).SetActive(true);
		}
		else if ((now >= vend) && (announceResult > now))
		{
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/Label")).gameObject.GetComponent<UILabel>())).text = languageControlScript.getWord("1174");
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/date")).gameObject.GetComponent<UILabel>())).text = ((string)resultDateStr + languageControlScript.getWord("1676"));
			// From vote end up to the announce time, the date label shows the announce time
			// followed by an extra word, and only the check button stays visible.
			voteDateOver = true;
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/resultCheckButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteCheckButton")).gameObject).SetActive(true);
		}
		else if (now >= announceResult)
		{
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/Label")).gameObject.GetComponent<UILabel>())).text = languageControlScript.getWord("1174");
			((UILabel)((UILabel)((Component)datePanel.transform.Find("animPanel/date")).gameObject.GetComponent<UILabel>())).text = resultDateStr;
			// Once the announce time is reached, only resultCheckButton is visible.
			voteDateOver = true;
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/resultCheckButton")).gameObject).SetActive(true);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteButton")).gameObject).SetActive(false);
			((GameObject)((Component)buttonsPanel.transform.Find("animPanel/goToEnqueteCheckButton")).gameObject).SetActive(false);
		}
		// Waits for all rows to be created before setting repositionNow, so the table lays out the
		// attention row along with the rewards.
		yield return StartCoroutine(createList(((List<object>)detailData["reward_list"])));
		((UITable)((UITable)grid.GetComponent<UITable>())).repositionNow = true;
		// The opening transition runs last, after the panel content is filled.
		yield return StartCoroutine(((transitionButtonScript)button.GetComponent<transitionButtonScript>()).doTransition());
	}

	/// <summary>
	/// Adds one row per reward and then one attention row under grid; each entry must be a
	/// Dictionary&lt;string, object&gt;, or the foreach cast throws.
	/// </summary>
	public virtual IEnumerator createList(List<object> reward_list)
	{
		Uni.Transform itemPrefab = ((Uni.Transform)((loadControlScript)gameController.GetComponent<loadControlScript>()).LoadTPrefab("EnqueteDetailRewards"));
		int listIndex = 1;
		foreach (Dictionary<string, object> rewardObj in reward_list)
		{
			Uni.Transform instancedItem = ((Uni.Transform)Uni.Object.Instantiate(itemPrefab));
			// Rows are named by a four-digit running index, so three rewards give "0001" to
			// "0003".
			instancedItem.gameObject.name = listIndex.ToString("0000");
			instancedItem.transform.parent = grid.transform;
			// Position and scale are reset after parenting so that the row sits at the grid origin
			// at unit size; the table then places it.
			instancedItem.transform.localPosition = new Vector3(0, 0, 0);
			instancedItem.transform.localScale = new Vector3(1, 1, 1);
			((EnqueteDetailReward)((EnqueteDetailReward)((Component)instancedItem).gameObject.GetComponent<EnqueteDetailReward>())).init(rewardObj);
			listIndex++;
		}
		Uni.Transform attentionPrefab = ((Uni.Transform)((loadControlScript)gameController.GetComponent<loadControlScript>()).LoadTPrefab("cheerEventAttentionPrefab"));
		Uni.Transform instancedAttention = ((Uni.Transform)Uni.Object.Instantiate(attentionPrefab));
		// The attention row takes the next index after the rewards, so with three rewards it is
		// "0004", and with an empty list it is "0001".
		instancedAttention.gameObject.name = listIndex.ToString("0000");
		instancedAttention.transform.parent = grid.transform;
		instancedAttention.transform.localPosition = new Vector3(0, 0, 0);
		instancedAttention.transform.localScale = new Vector3(1, 1, 1);
		enqueteAttentionReplace(instancedAttention);
		yield return null;
	}

	/// <summary>
	/// Fetches the question data for choice_id and, only when dataControlScript.result is 1,
	/// rebuilds enqueteAnswerPanel and hands it the fields stored by init.
	/// </summary>
	public virtual IEnumerator onVoteButton2(GameObject button)
	{
		yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").GetComponent<dataControlScript>()).getEnqueteData(choice_id));
		if (dataControlScript.result == 1)
		{
			if ((bool)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteAnswerPanel")))
			{
				// Destroy takes effect at the end of the frame, so the frame is yielded first so
				// that the new panel's Find lookup does not return the old one.
				Destroy(((Component)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteAnswerPanel")).gameObject));
				yield return null;
			}
			yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").GetComponent<loadControlScript>()).LoadAndCreateObjectParamDefault("enqueteAnswerPanel", "enqueteAnswerPanel", ((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>()).otherPanel, "OTHERENQUETE"));
			((transitionInfos)((transitionInfos)button.GetComponent<transitionInfos>())).openUI[0] = "mainPanel/otherPanel/enqueteAnswerPanel";
			StartCoroutine(((transitionInfos)button.GetComponent<transitionInfos>()).SetTransitionAll());
			StartCoroutine(((transitionButtonScript)button.GetComponent<transitionButtonScript>()).activeWindow());
			// A missing vote_choice_item is replaced with an empty dictionary, so the answer panel
			// never receives a missing entry.
			yield return StartCoroutine(((EnqueteAnswerPanel)((EnqueteAnswerPanel)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteAnswerPanel")).gameObject.GetComponent<EnqueteAnswerPanel>())).Init(dataControlScript.enqueteQuestionData, choice_type, button, voteFlg, voteDateOver, nowTime, voteEndTime, (enquete_Data.ContainsKey("vote_choice_item") ? (Dictionary<string, object>)enquete_Data["vote_choice_item"] : new Dictionary<string, object>()), resultTime));
		}
	}

	/// <summary>
	/// Writes attentionText into the label and then sizes the background and moves the bar to fit
	/// its line count.
	/// </summary>
	public virtual void enqueteAttentionReplace(Uni.Transform target)
	{
		((UILabel)((UILabel)((Component)((Component)target).transform.Find("animPanel/Label")).gameObject.GetComponent<UILabel>())).text = attentionText;
		// Splits on the literal two characters backslash and n rather than a newline; empty text
		// still yields one piece, so it counts as one line.
		string[] lfs = attentionText.Split(new string[] {"\\n"}, StringSplitOptions.None);
		float lineNum = lfs.Length;
		// Height is 94 plus 22 per line: text with two separators has 3 lines, giving 94 + 66 =
		// 160.
		float adjust = 94 + (lineNum * 22);
		Uni.Vector3 lSS = ((Uni.Vector3)((Component)((Component)target).transform.Find("animPanel/back")).transform.localScale);
		lSS.y = adjust;
		((Component)((Component)target).transform.Find("animPanel/back")).transform.localScale = lSS;
		Uni.Vector3 lTS = ((Uni.Vector3)((Component)((Component)target).transform.Find("animPanel/bar")).transform.localPosition);
		// The bar sits 14 below the background's bottom edge, so 3 lines put it at y = -(160 + 14)
		// = -174.
		lTS.y = -(94 + (lineNum * 22) + 14);
		((Component)((Component)target).transform.Find("animPanel/bar")).transform.localPosition = lTS;
	}

	/// <summary>
	/// Fetches result data for choice_id and choice_type and, only when result is 1, rebuilds the
	/// result panel using one of three prefabs.
	/// </summary>
	public virtual IEnumerator onResultButton2(GameObject button)
	{
		yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").GetComponent<dataControlScript>()).getEnqueteResultData(choice_id, choice_type));
		if (dataControlScript.result == 1)
		{
			if ((bool)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteResultRankingPanel")))
			{
				Destroy(((Component)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteResultRankingPanel")).gameObject));
				yield return null;
			}
			// For choice_type "1", the enqueteResultRankingPanel2 prefab is used only when
			// ad_choice_item is present, not null, and of exactly type Dictionary<string, object>;
			// in every other case enqueteResultRankingPanel is used.
			if ((choice_type == "1"))
			{
				if (dataControlScript.enqueteResultData.ContainsKey("ad_choice_item"))
				{
					// The GetType comparison checks for that exact type, so a subclass of
					// Dictionary does not count as a match.
					if ((RuntimeServices.EqualityOperator(dataControlScript.enqueteResultData["ad_choice_item"], null) == false) && (RuntimeServices.EqualityOperator(dataControlScript.enqueteResultData["ad_choice_item"].GetType(), typeof(Dictionary<string, object>))))
					{
						yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").GetComponent<loadControlScript>()).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel2", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>()).otherPanel, "OTHERENQUETE"));
					}
					else
					{
						yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").GetComponent<loadControlScript>()).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>()).otherPanel, "OTHERENQUETE"));
					}
				}
				else
				{
					yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").GetComponent<loadControlScript>()).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>()).otherPanel, "OTHERENQUETE"));
				}
			}
			else
			{
				yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").GetComponent<loadControlScript>()).LoadAndCreateObjectParamDefault("enqueteResultCalchoPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>()).otherPanel, "OTHERENQUETE"));
			}
			((transitionInfos)((transitionInfos)button.GetComponent<transitionInfos>())).openUI = new string[1];
			((transitionInfos)((transitionInfos)button.GetComponent<transitionInfos>())).openUI[0] = "mainPanel/otherPanel/enqueteResultRankingPanel";
			// Each prefab is created under the name enqueteResultRankingPanel, so this openUI path
			// and the Find below work whichever prefab was loaded.
			StartCoroutine(((transitionInfos)button.GetComponent<transitionInfos>()).SetTransitionAll());
			StartCoroutine(((transitionButtonScript)button.GetComponent<transitionButtonScript>()).activeWindow());
			// The result panel takes only the fetched data, choice_type and the button, and none
			// of the vote-time fields used by the answer panel.
			yield return StartCoroutine(((EnqueteResultPanel)((EnqueteResultPanel)((Component)((UIControlScript)((UIControlScript)GameObject.Find("gameController").GetComponent<UIControlScript>())).otherPanel.transform.Find("enqueteResultRankingPanel")).gameObject.GetComponent<EnqueteResultPanel>())).Init(dataControlScript.enqueteResultData, choice_type, button));
		}
	}
}
