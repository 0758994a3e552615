/*
 * Drives one card in a list of choices. Init reads a choice dictionary, fills the title, number,
 * reward and item preview, then parses three timestamps and compares them with the shifted current
 * time. That comparison picks one of four display states and sets voteFlg and voteDateOver. The
 * three button handlers are coroutines that fetch data through dataControlScript on the
 * gameController object and check its static result. On success they replace any same-named panel
 * under UIControlScript.otherPanel, start the button's transition and initialize the new panel.
 * Init must run before any handler, because the handlers send the ids, flags and times it stores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class EnqueteTopCard : MonoBehaviour {
	[SerializeField]
	public dataControlScript dataControl;
	[SerializeField]
	public GameObject titleLabel;
	[SerializeField]
	public GameObject newsMarck;
	[SerializeField]
	public GameObject numbersMark;
	[SerializeField]
	public GameObject duringLabel;
	[SerializeField]
	public GameObject rewardLabel;
	[SerializeField]
	public GameObject voteButton;
	[SerializeField]
	public GameObject confirmButton;
	[SerializeField]
	public GameObject finalResultButton;
	[SerializeField]
	public GameObject itemDisplayPanel;
	/// <summary>
	/// Filled by Init and sent with every data request; also shown, zero padded, on the number
	/// mark.
	/// </summary>
	public string choice_id = string.Empty;
	public string choice_type = string.Empty;
	/// <summary>
	/// True once the card no longer offers the vote button: already voted in the window, or past
	/// the vote end. It is passed on to the answer panel.
	/// </summary>
	public bool voteFlg;
	public Dictionary<string,object> vote_item = new Dictionary<string,object>();
	public Dictionary<string,object> pokeChoiceData = new Dictionary<string,object>();
	/// <summary>
	/// True only in the two states after the vote end time; stays at its previous value if no state
	/// matches.
	/// </summary>
	public bool voteDateOver;
	public DateTime voteEndTime;
	/// <summary>
	/// Snapshot taken during Init and never refreshed, so the answer panel receives the time of the
	/// last Init, not the time of the click.
	/// </summary>
	public DateTime nowTime;
	public DateTime resultTime;
	public virtual void Init (Dictionary<string,object> choice_data)
	{
		// Indexing throws KeyNotFoundException if choice_id, choice_type, title or any of the
		// three time keys is absent. featured_choice_item and vote_choice_item are checked first.
		// vote_flg is read only when the current time is inside the vote window.
		choice_id = ((object)choice_data["choice_id"]).ToString();
		choice_type = ((object)choice_data["choice_type"]).ToString();
		// Keeps a reference to the caller's dictionary, so later changes to it show up in
		// onEnqueteDetail and onVoteButton.
		pokeChoiceData = choice_data;
		((UILabel)numbersMark.transform.Find("number").gameObject.GetComponent(typeof(UILabel))).text = Convert.ToInt32((choice_id)).ToString("000");
		voteFlg = false;
		((UILabel)titleLabel.gameObject.GetComponent(typeof(UILabel))).text = ((object)choice_data["title"]).ToString();
		string voteStartTime = ((object)choice_data["vote_start_time"]).ToString();
		// Expects "year-month-day hour:minute:second" split on one space, one dash and one colon;
		// a value without a seconds field makes index 2 throw IndexOutOfRangeException.
		string[] voteStartTimeData = voteStartTime.Split(" "[0]);
		string[] voteStartdate = voteStartTimeData[0].Split("-"[0]);
		string[] voteStarttime = voteStartTimeData[1].Split(":"[0]);
		// Month and day are copied as given, year and seconds are dropped, and hour and minute are
		// padded: hour "9" and minute "5" give "09:05".
		string voteStartDateTime = voteStartdate[1] + "月" + voteStartdate[2] + "日 " + Convert.ToInt32((voteStarttime[0])).ToString("00") + ":" + Convert.ToInt32((voteStarttime[1])).ToString("00");
		DateTime voteStartDateTime_ = new DateTime(Convert.ToInt32(voteStartdate[0]), Convert.ToInt32((voteStartdate[1])), Convert.ToInt32((voteStartdate[2])), Convert.ToInt32((voteStarttime[0])), Convert.ToInt32((voteStarttime[1])), Convert.ToInt32(voteStarttime[2]));
		// The start-time variables are reused to parse the end time, and again below for the
		// announce time; only the DateTime results are kept in fields.
		voteStartTime = ((object)choice_data["vote_end_time"]).ToString();
		voteStartTimeData = voteStartTime.Split(" "[0]);
		voteStartdate = voteStartTimeData[0].Split("-"[0]);
		voteStarttime = voteStartTimeData[1].Split(":"[0]);
		string voteEndDateTime = voteStartdate[1] + "月" + voteStartdate[2] + "日 " + Convert.ToInt32((voteStarttime[0])).ToString("00") + ":" + Convert.ToInt32((voteStarttime[1])).ToString("00");
		DateTime voteEndDateTime_ = new DateTime(Convert.ToInt32(voteStartdate[0]), Convert.ToInt32((voteStartdate[1])), Convert.ToInt32((voteStartdate[2])), Convert.ToInt32((voteStarttime[0])), Convert.ToInt32((voteStarttime[1])), Convert.ToInt32(voteStarttime[2]));
		voteEndTime = voteEndDateTime_;
		voteStartTime = ((object)choice_data["announce_result_time"]).ToString();
		voteStartTimeData = voteStartTime.Split(" "[0]);
		voteStartdate = voteStartTimeData[0].Split("-"[0]);
		voteStarttime = voteStartTimeData[1].Split(":"[0]);
		string announceStartDateTime = voteStartdate[1] + "月" + voteStartdate[2] + "日 " + Convert.ToInt32((voteStarttime[0])).ToString("00") + ":" + Convert.ToInt32((voteStarttime[1])).ToString("00");
		DateTime announceStartDateTime_ = new DateTime(Convert.ToInt32(voteStartdate[0]), Convert.ToInt32((voteStartdate[1])), Convert.ToInt32((voteStartdate[2])), Convert.ToInt32((voteStarttime[0])), Convert.ToInt32((voteStarttime[1])), Convert.ToInt32(voteStarttime[2]));
		resultTime = announceStartDateTime_;
		// All state checks use this local clock moved by gameControlScript.timeShift seconds, not
		// the raw device time.
		DateTime nowTime_ = DateTime.Now.AddSeconds(gameControlScript.timeShift);
		nowTime = nowTime_;
		// Without featured_choice_item only the empty panel is shown; with it, one of two item
		// layouts is chosen by item_type.
		if (choice_data.ContainsKey("featured_choice_item")) {
			((GameObject)itemDisplayPanel.transform.Find("nonItemPanel").gameObject).SetActive(false);
			((GameObject)itemDisplayPanel.transform.Find("itemPanel").gameObject).SetActive(true);
		Dictionary<string,object> featured_choice_item = (Dictionary<string,object>)choice_data["featured_choice_item"];
			// Any item_type other than "2" shows a sprite from getItemSpriteName, resized by
			// MakePixelPerfect. Both item_type and item_id must parse as integers.
			if (((object)featured_choice_item["item_type"]).ToString() != "2") {
				((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type1").gameObject).SetActive(false);
				((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type2").gameObject).SetActive(true);
				string itemNameTxt = ((object)featured_choice_item["title"]).ToString();
				string spritename = ((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(Convert.ToInt32((((object)featured_choice_item["item_type"]).ToString())), Convert.ToInt32((((object)featured_choice_item["item_id"]).ToString())));
				((UISprite)(((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type2/item").gameObject).GetComponent(typeof(UISprite)))).spriteName = spritename;
				((UISprite)(((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type2/item").gameObject).GetComponent(typeof(UISprite)))).MakePixelPerfect();
			}
			else {
				((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type1").gameObject).SetActive(true);
				((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type2").gameObject).SetActive(false);
				// activeInHierarchy is true only if every ancestor is active; itemPanel was
				// switched on just above.
				Debug.Log("voteアイテム::::" + ((object)featured_choice_item["item_id"]).ToString() + ":::" + ((GameObject)itemDisplayPanel.transform.Find("itemPanel").transform.Find("type1/characterPanel").gameObject).activeInHierarchy);
				((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).playerSpriteReplace(((object)featured_choice_item["item_id"]).ToString(), itemDisplayPanel.transform.Find("itemPanel").transform.Find("type1/characterPanel").gameObject, 1);
			}
		}
		else {
			((GameObject)itemDisplayPanel.transform.Find("nonItemPanel").gameObject).SetActive(true);
			((GameObject)itemDisplayPanel.transform.Find("itemPanel").gameObject).SetActive(false);
		}
		// Without vote_choice_item, vote_item and the reward label keep whatever an earlier Init
		// or the field initializer left.
		if (choice_data.ContainsKey("vote_choice_item")) {
			// The cast to string for the title throws InvalidCastException if the value has
			// another type.
			vote_item = (Dictionary<string,object>)choice_data["vote_choice_item"];
			((UILabel)rewardLabel.gameObject.GetComponent(typeof(UILabel))).text = ((string)vote_item["title"]);
		}
		// Vote window is start inclusive, end exclusive. Inside it, vote_flg "0" shows the vote
		// button and "1" shows the confirm button. Any other vote_flg inside the window matches no
		// branch, since the later branches need now at or past the end. Before the start no branch
		// runs either, and the UI keeps its prefab state.
		if ((nowTime_ >= voteStartDateTime_) && (voteEndDateTime_ > nowTime_) && ((object)choice_data["vote_flg"]).ToString() == "0") {
			voteFlg = false;
			voteDateOver = false;
			((UILabel)duringLabel.transform.parent.Find("label").gameObject.GetComponent(typeof(UILabel))).text = (languageControlScript.getWord("1638"));
			((UILabel)duringLabel.gameObject.GetComponent(typeof(UILabel))).text = voteStartDateTime + " ~ " + voteEndDateTime;
			((GameObject)voteButton.gameObject).SetActive(true);
			((GameObject)confirmButton.gameObject).SetActive(false);
			((GameObject)finalResultButton.gameObject).SetActive(false);
			((BoxCollider)confirmButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
			((GameObject)newsMarck.gameObject).SetActive(true);
			((GameObject)numbersMark.gameObject).SetActive(false);
		}
		else if ((nowTime_ >= voteStartDateTime_) && (voteEndDateTime_ > nowTime_) && ((object)choice_data["vote_flg"]).ToString() == "1") {
			voteDateOver = false;
			((UILabel)duringLabel.transform.parent.Find("label").gameObject.GetComponent(typeof(UILabel))).text = (languageControlScript.getWord("1638"));
			((UILabel)duringLabel.gameObject.GetComponent(typeof(UILabel))).text = voteStartDateTime + " ~ " + voteEndDateTime;
			voteFlg = true;
			((GameObject)voteButton.gameObject).SetActive(false);
			((GameObject)confirmButton.gameObject).SetActive(true);
			((BoxCollider)confirmButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
			((UILabel)confirmButton.transform.Find("buttonLabel").gameObject.GetComponent(typeof(UILabel))).text = (languageControlScript.getWord("1641"));
			((GameObject)finalResultButton.gameObject).SetActive(false);
			((GameObject)newsMarck.gameObject).SetActive(false);
			((GameObject)numbersMark.gameObject).SetActive(true);
		}
		else if (nowTime_ >= voteEndDateTime_ && announceStartDateTime_ > nowTime_) {
			// Between the vote end and the announce time the confirm button stays, with a
			// different label, and the period text carries an NGUI color tag. If announce is not
			// after end, this branch never runs.
			voteDateOver = true;
			voteFlg = true;
			((UILabel)duringLabel.transform.parent.Find("label").gameObject.GetComponent(typeof(UILabel))).text = ("[33c8ff]" + languageControlScript.getWord("1174"));
			((UILabel)duringLabel.gameObject.GetComponent(typeof(UILabel))).text = ("[33c8ff]" + announceStartDateTime + languageControlScript.getWord("1676"));
			((GameObject)voteButton.gameObject).SetActive(false);
			((GameObject)confirmButton.gameObject).SetActive(true);
			((BoxCollider)confirmButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
			((UILabel)confirmButton.transform.Find("buttonLabel").gameObject.GetComponent(typeof(UILabel))).text = (languageControlScript.getWord("1678"));
			((GameObject)finalResultButton.gameObject).SetActive(false);
			((GameObject)newsMarck.gameObject).SetActive(false);
			((GameObject)numbersMark.gameObject).SetActive(true);
		}
		else if (nowTime_ >= announceStartDateTime_) {
			// From the announce time on, only the final result button is shown.
			voteFlg = true;
			voteDateOver = true;
			((UILabel)duringLabel.transform.parent.Find("label").gameObject.GetComponent(typeof(UILabel))).text = (languageControlScript.getWord("1174"));
			((UILabel)duringLabel.gameObject.GetComponent(typeof(UILabel))).text = (announceStartDateTime);
			((GameObject)voteButton.gameObject).SetActive(false);
			((GameObject)confirmButton.gameObject).SetActive(false);
			((GameObject)finalResultButton.gameObject).SetActive(true);
			((GameObject)newsMarck.gameObject).SetActive(false);
			((GameObject)numbersMark.gameObject).SetActive(true);
		}
	}
	/// <summary>
	/// Nothing happens unless the question request leaves dataControlScript.result at 1.
	/// </summary>
	public virtual IEnumerator onVoteButton (GameObject button)
	{
		yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).getEnqueteData(choice_id));
		if (dataControlScript.result == 1) {
			if (((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteAnswerPanel")) {
				// Unity's Destroy takes effect only after the current frame. Yielding one frame
				// removes the old panel before a new one of the same name is created, so the later
				// Find returns the new instance.
				Destroy(((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteAnswerPanel").gameObject);
				yield return null;
			}
		yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteAnswerPanel", "enqueteAnswerPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/enqueteAnswerPanel";
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		// pokeChoiceData may lack vote_choice_item; an empty dictionary is passed in that case.
		yield return StartCoroutine(((EnqueteAnswerPanel)((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteAnswerPanel").gameObject.GetComponent(typeof(EnqueteAnswerPanel))).Init(dataControlScript.enqueteQuestionData, choice_type, button, voteFlg, voteDateOver, nowTime, voteEndTime, pokeChoiceData.ContainsKey("vote_choice_item") ? (Dictionary<string,object>)pokeChoiceData["vote_choice_item"] : new Dictionary<string,object>(), resultTime));
		}
	}
	/// <summary>
	/// Fetches result data for this card's id and type; the stored result must be 1 to go on.
	/// </summary>
	public virtual IEnumerator onResultButton (GameObject button)
	{
		yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).getEnqueteResultData(choice_id, choice_type));
		if (dataControlScript.result == 1) {
			if (((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteResultRankingPanel")) {
				Destroy(((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteResultRankingPanel").gameObject);
				yield return null;
			}
			// Three prefabs are possible. For choice_type "1", the second variant is used only
			// when ad_choice_item exists and is exactly a Dictionary<string,object>. A null or any
			// other type falls back to the plain ranking prefab. Other choice types use the Calcho
			// prefab.
			if (choice_type == "1") {
				if (dataControlScript.enqueteResultData.ContainsKey("ad_choice_item")) {
					// The null check comes first because GetType on null would throw
					// NullReferenceException; the exact type comparison rejects subclasses.
					if (((object)dataControlScript.enqueteResultData["ad_choice_item"]) != null && dataControlScript.enqueteResultData["ad_choice_item"].GetType() == typeof(Dictionary<string,object>)) {
						yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel2", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
					}
					else {
						yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
					}
				}
				else {
					yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteResultRankingPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
				}
			}
			else {
			// Every variant is created with the same second argument, the name looked up below, so
			// EnqueteResultPanel is found whichever prefab was loaded.
			yield return StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteResultCalchoPanel", "enqueteResultRankingPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
			}
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/enqueteResultRankingPanel";
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		// The result panel gets the fetched result data, the choice type and the button; none of
		// the stored times or flags are passed.
		yield return StartCoroutine(((EnqueteResultPanel)((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("enqueteResultRankingPanel").gameObject.GetComponent(typeof(EnqueteResultPanel))).Init(dataControlScript.enqueteResultData, choice_type, button));
		}
	}
	/// <summary>
	/// Unlike the other handlers this one leaves openUI as configured on the button, so the
	/// transition goes wherever the button already points.
	/// </summary>
	public virtual IEnumerator onEnqueteDetail (GameObject button)
	{
		yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).getEnqueteDetailData(choice_id));
		if (dataControlScript.result == 1) {
			if (((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherEnqueteEventPanel")) {
				Destroy(((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherEnqueteEventPanel").gameObject);
				yield return null;
			}
		StartCoroutine(((loadControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherEnqueteEventPanel", "otherEnqueteEventPanel", ((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel, "OTHERENQUETE"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		// Sends the choice dictionary from Init along with the fetched detail data.
		yield return StartCoroutine(((EnqueteDetailPanel)((UIControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherEnqueteEventPanel").gameObject.GetComponent(typeof(EnqueteDetailPanel))).init(pokeChoiceData, dataControlScript.enqueteDetailData, button));
		}
	}
	/// <summary>
	/// Has no body; all setup happens through Init and the button handlers.
	/// </summary>
	public virtual void Main ()
	{
	}
}
