/*
 * Fills one league card from a server dictionary and handles the card's buttons. replaceCard
 * stores the league id and writes the labels and leader sprite. On the upper panel it also
 * switches between the password and no-password layouts and moves sibling panels to match. It then
 * calls entryButtonsPanelReplace, which shows one of three entry buttons chosen by status or seat
 * counts, and finally regulations.Init. The coroutine handlers use the stored pokeLeaguerID or a
 * button's pokeLeaguerDatas id to request data through dataControlScript, and continue only when
 * the static dataControlScript.result is 1. replaceCard must therefore run before the member and
 * check buttons are used.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

public class PokeLeaguerCard : MonoBehaviour {
	public UILabel leagueName;
	public GameObject playerCard;
	/// <summary>
	/// Receives the same card dictionary through Init as the last step of replaceCard.
	/// </summary>
	public PokeLeaguerRegulations regulations;

	/// <summary>
	/// Parent of the resultAnnounceButton, duringTheGameButton and acceptingButton children, which
	/// are looked up by name each time the card is refilled.
	/// </summary>
	public GameObject pokeLeaguerCardButtons;

	/// <summary>
	/// Set only by the two- and three-argument replaceCard overloads; the one-argument overload
	/// keeps whatever value it already had.
	/// </summary>
	public bool isHost;
	/// <summary>
	/// Only when true does replaceCard show or hide the password parts and move the sibling panels
	/// under the same parent.
	/// </summary>
	public bool isUpperPanel;
	/// <summary>
	/// Overwritten from friend_league_id on every replaceCard; onCheckMemberButton, allCheck and
	/// lastCheck send this value to the server.
	/// </summary>
	public string pokeLeaguerID = string.Empty;
	/// <summary>
	/// Written only when the upper panel gets a non-empty password; the other layouts leave it
	/// unchanged, so it can still hold an earlier card's password.
	/// </summary>
	public string pokeLeaguerPassWord = string.Empty;

	/// <summary>
	/// friend_league_id and league_name are read with the indexer, so a missing key throws
	/// KeyNotFoundException and a null value throws on ToString. The other keys are checked before
	/// use.
	/// </summary>
	public void replaceCard(Dictionary<string, object> cardData) {
		pokeLeaguerID = cardData["friend_league_id"].ToString();

		// The localized word 1298 is appended after the league name.
		leagueName.text = cardData["league_name"].ToString() + languageControlScript.getWord("1298");

		// The leader sprite is only replaced when the key exists and is non-null; otherwise the
		// previous sprite stays.
		if (cardData.ContainsKey("leader_player_id") && cardData["leader_player_id"] != null) playerCardReplace(cardData["leader_player_id"].ToString());

		// The team name goes after the localized prefix 1299 in the hostName label.
		if (cardData.ContainsKey("team_name") && cardData["team_name"] != null) transform.Find("animPanel/hostName").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1299") + cardData["team_name"];

		if (isUpperPanel) {
			if (cardData.ContainsKey("password")) {
				// A password counts only when it is non-null and not the empty string. A present
				// key holding null or "" gets the same layout as a missing key.
				if ((cardData["password"] != null) && (cardData["password"].ToString() != string.Empty)) {
					transform.Find("animPanel/window").gameObject.SetActive(false);

					transform.Find("animPanel/windowWithPass").gameObject.SetActive(true);
					transform.Find("animPanel/passWord").gameObject.SetActive(true);
					transform.Find("animPanel/copyButton").gameObject.SetActive(true);
					transform.Find("animPanel/lockIcon").gameObject.SetActive(true);

					// The sibling panels keep their x and z. The old card panels move to y=-120
					// and the banner to y=8. The no-password layout uses -57 and 41, so the
					// password layout places them 63 and 33 units lower to make room for the
					// password row.
					transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.x, -120, transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.z);
					transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.x, -120, transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.z);
					transform.parent.transform.Find("bannerPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("bannerPanel").transform.localPosition.x, 8, transform.parent.transform.Find("bannerPanel").transform.localPosition.z);

					// Kept for onPassCopyButton and shown in the passWord label.
					pokeLeaguerPassWord = cardData["password"].ToString();
					transform.Find("animPanel/passWord/Label").gameObject.GetComponent<UILabel>().text = pokeLeaguerPassWord;
				}else {
					// Same layout as when the key is missing; the password text field is not
					// cleared here.
					transform.Find("animPanel/window").gameObject.SetActive(true);

					transform.Find("animPanel/windowWithPass").gameObject.SetActive(false);
					transform.Find("animPanel/passWord").gameObject.SetActive(false);
					transform.Find("animPanel/copyButton").gameObject.SetActive(false);
					transform.Find("animPanel/lockIcon").gameObject.SetActive(false);

					transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.x, -57, transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.z);
					transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.x, -57, transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.z);
					transform.parent.transform.Find("bannerPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("bannerPanel").transform.localPosition.x, 41, transform.parent.transform.Find("bannerPanel").transform.localPosition.z);
				}
			}else {
				transform.Find("animPanel/window").gameObject.SetActive(true);

				transform.Find("animPanel/windowWithPass").gameObject.SetActive(false);
				transform.Find("animPanel/passWord").gameObject.SetActive(false);
				transform.Find("animPanel/copyButton").gameObject.SetActive(false);
				transform.Find("animPanel/lockIcon").gameObject.SetActive(false);

				transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.x, -57, transform.parent.transform.Find("oldPokeLeaguerCardPanel").transform.localPosition.z);
				transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.x, -57, transform.parent.transform.Find("oldNoneCardPanel").transform.localPosition.z);
				transform.parent.transform.Find("bannerPanel").transform.localPosition = new Vector3(transform.parent.transform.Find("bannerPanel").transform.localPosition.x, 41, transform.parent.transform.Find("bannerPanel").transform.localPosition.z);
			}
		}else {
			// The lower panel has no password layout. The other password parts are hidden only if
			// windowWithPass exists, because Find returns null otherwise. lockIcon is not touched
			// on this path.
			transform.Find("animPanel/window").gameObject.SetActive(true);
			if (transform.Find("animPanel/windowWithPass")) {
				transform.Find("animPanel/windowWithPass").gameObject.SetActive(false);
				transform.Find("animPanel/passWord").gameObject.SetActive(false);
				transform.Find("animPanel/copyButton").gameObject.SetActive(false);
			}
		}

		// The buttons and regulations are filled after the layout, with the same dictionary.
		entryButtonsPanelReplace(cardData);

		regulations.Init(cardData);
	}

	/// <summary>
	/// Sets isHost and delegates to replaceCard; isUpperPanel keeps its current value.
	/// </summary>
	public void replaceCard(Dictionary<string, object> cardData, bool isHostCheck) {
		isHost = isHostCheck;

		replaceCard(cardData);
	}

	/// <summary>
	/// Sets both flags before delegating, so the upper or lower layout is chosen by this call.
	/// </summary>
	public void replaceCard(Dictionary<string, object> cardData, bool isHostCheck, bool isUpper) {
		isHost = isHostCheck;
		isUpperPanel = isUpper;

		replaceCard(cardData);
	}

	/// <summary>
	/// Looks up gameController by name on each call and lets its widgetControlScript draw the
	/// leader's sprite for this id into playerCard.
	/// </summary>
	public virtual void playerCardReplace(string id) {
		widgetControlScript widgetControl = GameObject.Find("gameController").gameObject.GetComponent<widgetControlScript>();

		widgetControl.spriteReplace(id, playerCard, 1);
	}

	/// <summary>
	/// max_num, num and start_date are read first, so all three keys must exist in every case, and
	/// int.Parse throws on a non-integer count. Each branch that needs a date then reads its own
	/// date key instead.
	/// </summary>
	public virtual void entryButtonsPanelReplace(Dictionary<string, object> cardData) {
		int max_num = int.Parse(cardData["max_num"].ToString());
		int num = int.Parse(cardData["num"].ToString());
		string scheduleData = cardData["start_date"].ToString();
		DateTime acceptingDeadlineDate;
		DateTime startAndEndDate;


		// When status is present it decides which button shows; without it, only the seat counts
		// decide.
		if (cardData.ContainsKey("status")) {
			// Status "0" shows only the accepting button, with the limit_date deadline.
			if (cardData["status"].ToString() == "0") {
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("duringTheGameButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("acceptingButton").gameObject.SetActive(true);

				scheduleData = cardData["limit_date"].ToString();

				// Reorders a "YYYY?MM?DD…" string into "MM/DD/YYYY" plus everything from index 10
				// onward, for example a time with its leading space. The result is parsed with the
				// invariant culture, which reads month first. A string shorter than 10 characters
				// throws ArgumentOutOfRangeException.
				acceptingDeadlineDate = DateTime.Parse("" + scheduleData.Substring(5, 2) + "/" + scheduleData.Substring(8, 2) + "/" + scheduleData.Substring(0, 4) + scheduleData.Substring(10), CultureInfo.InvariantCulture);

				startAndEndDate = acceptingDeadlineDate;

				// If num differs from max_num, seats remain and buttonLabel shows with the
				// deadline text. If the league is full, buttonLabel2 shows and the description is
				// cleared.
				if (max_num != num) {
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel").gameObject.SetActive(true);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel2").gameObject.SetActive(false);

					// Built as word 1300, the two-digit month, word 230, the two-digit day, word
					// 1287, then hh:mm and word 1149; a month of 5 becomes "05".
					pokeLeaguerCardButtons.transform.Find("acceptingButton/descLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1300") + startAndEndDate.Month.ToString("00") + languageControlScript.getWord("230") + startAndEndDate.Day.ToString("00") + languageControlScript.getWord("1287") + startAndEndDate.Hour.ToString("00") + ":" + startAndEndDate.Minute.ToString("00") + languageControlScript.getWord("1149");
				}else {
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel").gameObject.SetActive(false);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel2").gameObject.SetActive(true);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/descLabel").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
			}else if (cardData["status"].ToString() == "1") {
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("duringTheGameButton").gameObject.SetActive(true);
				pokeLeaguerCardButtons.transform.Find("acceptingButton").gameObject.SetActive(false);

				scheduleData = cardData["end_date"].ToString();
				startAndEndDate = DateTime.Parse("" + scheduleData.Substring(5, 2) + "/" + scheduleData.Substring(8, 2) + "/" + scheduleData.Substring(0, 4) + scheduleData.Substring(10), CultureInfo.InvariantCulture);
				// Same date pattern as the accepting text, but with prefix 1301 and suffix 1302.
				pokeLeaguerCardButtons.transform.Find("duringTheGameButton/descLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1301") + startAndEndDate.Month.ToString("00") + languageControlScript.getWord("230") + startAndEndDate.Day.ToString("00") + languageControlScript.getWord("1287") + startAndEndDate.Hour.ToString("00") + ":" + startAndEndDate.Minute.ToString("00") + languageControlScript.getWord("1302");
			}else if (cardData["status"].ToString() == "2" || cardData["status"].ToString() == "4") {
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").gameObject.SetActive(true);
				pokeLeaguerCardButtons.transform.Find("duringTheGameButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("acceptingButton").gameObject.SetActive(false);

				scheduleData = cardData["end_date"].ToString();
				startAndEndDate = DateTime.Parse("" + scheduleData.Substring(5, 2) + "/" + scheduleData.Substring(8, 2) + "/" + scheduleData.Substring(0, 4) + scheduleData.Substring(10), CultureInfo.InvariantCulture);
				// The result time carries no prefix or suffix word, only the month, day and hh:mm.
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton/descLabel").gameObject.GetComponent<UILabel>().text = startAndEndDate.Month.ToString("00") + languageControlScript.getWord("230") + startAndEndDate.Day.ToString("00") + languageControlScript.getWord("1287") + startAndEndDate.Hour.ToString("00") + ":" + startAndEndDate.Minute.ToString("00");

				// The league id is copied onto the result button's pokeLeaguerDatas, so that
				// button's handler knows which league to use.
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID = cardData["friend_league_id"].ToString();
			}
		}else {
			// Without a status, the accepting button shows only while max_num exceeds num. When
			// the league is full or over, none of the three buttons has its active state changed.
			if (max_num > num) {
				pokeLeaguerCardButtons.transform.Find("resultAnnounceButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("duringTheGameButton").gameObject.SetActive(false);
				pokeLeaguerCardButtons.transform.Find("acceptingButton").gameObject.SetActive(true);

				scheduleData = cardData["limit_date"].ToString();

				acceptingDeadlineDate = DateTime.Parse("" + scheduleData.Substring(5, 2) + "/" + scheduleData.Substring(8, 2) + "/" + scheduleData.Substring(0, 4) + scheduleData.Substring(10), CultureInfo.InvariantCulture);

				startAndEndDate = acceptingDeadlineDate;

				if (max_num != num) {
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel").gameObject.SetActive(true);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel2").gameObject.SetActive(false);

					pokeLeaguerCardButtons.transform.Find("acceptingButton/descLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1300") + startAndEndDate.Month.ToString("00") + languageControlScript.getWord("230") + startAndEndDate.Day.ToString("00") + languageControlScript.getWord("1287") + startAndEndDate.Hour.ToString("00") + ":" + startAndEndDate.Minute.ToString("00") + languageControlScript.getWord("1149");
				}else {
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel").gameObject.SetActive(false);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/buttonLabel2").gameObject.SetActive(true);
					pokeLeaguerCardButtons.transform.Find("acceptingButton/descLabel").gameObject.GetComponent<UILabel>().text = string.Empty;
				}
			}
		}
	}

	/// <summary>
	/// Order matters: transitions are set up first, then the member list for pokeLeaguerID is
	/// requested. The member panel on openUI[0] is filled and the transition run only when result
	/// is 1. On failure the prepared transition is never run.
	/// </summary>
	public virtual System.Collections.IEnumerator onCheckMemberButton(GameObject button) {
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

		var gameController = GameObject.Find("gameController").gameObject;
		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().sendGetFriendLeagueMember(pokeLeaguerID));
		if (dataControlScript.result == 1) {
			
			// activeWindow is started but not awaited, so Init runs right after the window starts
			// opening.
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			button.gameObject.GetComponent<transitionButtonScript>().openUI[0].gameObject.GetComponent<pokeLeaguerMemberPanel>().Init(dataControlScript.friendLeagueMemberList);
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// The popup path is written into transitionInfos.openPopUp before SetTransitionAll so that the
	/// member-list popup is the one set up. Unlike onCheckMemberButton, the panel is filled with
	/// Init2.
	/// </summary>
	public virtual System.Collections.IEnumerator onCheckMemberButtonPoppUp(GameObject button) {
		button.gameObject.GetComponent<transitionInfos>().openPopUp = "mainPanel/userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpMenberList";
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

		var gameController = GameObject.Find("gameController").gameObject;
		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().sendGetFriendLeagueMember(pokeLeaguerID));
		if (dataControlScript.result == 1) {
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp.gameObject.SetActive(true);
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp.gameObject.GetComponent<pokeLeaguerMemberPanel>().Init2(dataControlScript.friendLeagueMemberList);
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Only on iOS and Android is the stored password exported through the plugin and message 1272
	/// shown. Other platforms copy nothing and show message 884.
	/// </summary>
	public void onPassCopyButton(GameObject button) {
		if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) {
			rImportExportPlugin.ExportString(pokeLeaguerPassWord);

			StartCoroutine(GameObject.Find("gameController").gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("1272")));
		}else {
			StartCoroutine(GameObject.Find("gameController").gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("884")));
		}
	}

	/// <summary>
	/// Two paths: the server-backed highlight popup runs only when maintenance_detail's
	/// pokeligaVersion is "2" and this object is named oldPokeLeaguerCardPanel. Every other case
	/// reuses the fixed pokeLeaguerPopUpStartCheck popup without a request.
	/// </summary>
	public virtual System.Collections.IEnumerator pokeLeaguerOpeningStart(GameObject button) {
		var gameController = GameObject.Find("gameController").gameObject;
		var mainPanel = GameObject.Find("UImainRoot/Camera/Anchor/mainPanel").gameObject;

		Transform targetPopup;

		if ((dataControlScript.maintenance_detail.ContainsKey("pokeligaVersion")) && (dataControlScript.maintenance_detail["pokeligaVersion"].ToString() == "2") && (gameObject.name == "oldPokeLeaguerCardPanel")) {
			// This request uses the id from the pressed button's pokeLeaguerDatas, not this card's
			// pokeLeaguerID field.
			yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().sendGetFriendLeaguerOpeningHighlight(button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID));
			if (dataControlScript.result == 1) {
				// The number of schedule entries picks the popup: a count of 3 uses
				// pokeLeaguerPopUpStartCheck4, and any other count uses
				// pokeLeaguerPopUpStartCheck6.
				List<object> scheduleData = (List<object>)dataControlScript.friendLeagueOpeningData["my_schedule_number"];
				List<object> memberData = (List<object>)dataControlScript.friendLeagueOpeningData["friend_league_members"];
				int memberNum = scheduleData.Count;

				Transform popUpPrefab;
				Transform instancedPopUp;

				if (memberNum == 3) {
					// The popup is instantiated from its prefab only the first time. Naming it
					// lets the following Find and later calls reuse the same instance, and it is
					// placed under userMatchPopUpPanel at zero local position and unit scale.
					if (!mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpStartCheck4")) {
						popUpPrefab = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("pokeLeaguerPopUpStartCheck4");
						instancedPopUp = (Transform)Instantiate(popUpPrefab);
						instancedPopUp.gameObject.name = "pokeLeaguerPopUpStartCheck4";
						instancedPopUp.transform.parent = mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel").transform;
						instancedPopUp.transform.localPosition = new Vector3(0, 0, 0);
						instancedPopUp.transform.localScale = new Vector3(1, 1, 1);
					}
					targetPopup = mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpStartCheck4").transform;

					button.gameObject.GetComponent<transitionButtonScript>().openPopUp = targetPopup.gameObject;
				}else {
					if (!mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpStartCheck6")) {
						popUpPrefab = gameController.gameObject.GetComponent<loadControlScript>().LoadTPrefab("pokeLeaguerPopUpStartCheck6");
						instancedPopUp = (Transform)Instantiate(popUpPrefab);
						instancedPopUp.gameObject.name = "pokeLeaguerPopUpStartCheck6";
						instancedPopUp.transform.parent = mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel").transform;
						instancedPopUp.transform.localPosition = new Vector3(0, 0, 0);
						instancedPopUp.transform.localScale = new Vector3(1, 1, 1);
					}
					targetPopup = mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpStartCheck6").transform;

					button.gameObject.GetComponent<transitionButtonScript>().openPopUp = targetPopup.gameObject;
				}
				// Both check buttons get the league id and send their messages to this card, so
				// allCheck and lastCheck run on this component.
				targetPopup.transform.Find("allCheckButton").gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
				targetPopup.transform.Find("allCheckButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;
				targetPopup.transform.Find("lastCheckButton").gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID= button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
				targetPopup.transform.Find("lastCheckButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;

				// One button per schedule entry, named by 1-based index: three entries fill
				// buttons "1", "2" and "3". This needs friendLeagueBeforeHighlight to hold at
				// least as many entries, each with an "enemy" dictionary that has team_name.
				for (int i = 0; i < scheduleData.Count; i++) {
					Dictionary<string, object> enemyData = (Dictionary<string, object>)dataControlScript.friendLeagueBeforeHighlight[i];
					Dictionary<string, object> enemyObj = (Dictionary<string, object>)enemyData["enemy"];
					Transform targetButton = targetPopup.transform.Find((i + 1).ToString()).transform;

					targetButton.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
					// Each button records its schedule number and its 0-based position for the
					// IndividualHighlightButton handler.
					targetButton.gameObject.GetComponent<pokeLeaguerDatas>().scheduleNum= scheduleData[i].ToString();
					targetButton.gameObject.GetComponent<pokeLeaguerDatas>().scheduleIndex = i.ToString();
					targetButton.transform.Find("Label").gameObject.GetComponent<UILabel>().text = "[FFDE00]" + enemyObj["team_name"].ToString();
					// Only the function name is changed here; the button's message target stays
					// whatever the popup already had.
					targetButton.gameObject.GetComponent<UIButtonMessage>().functionName = ("IndividualHighlightButton");
				}

				// The transition to the popup runs only when the highlight request succeeded.
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			}
		}else {
			// The fixed popup must already exist under userMatchPopUpPanel, because Find returning
			// null would throw here.
			targetPopup = mainPanel.transform.Find("userMatchPanel/userMatchPopUpPanel/pokeLeaguerPopUpStartCheck").transform;

			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = targetPopup.gameObject;
			targetPopup.transform.Find("allCheckButton").gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
			targetPopup.transform.Find("allCheckButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;
			targetPopup.transform.Find("lastCheckButton").gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
			targetPopup.transform.Find("lastCheckButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;

			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// The highlight request is sent with this card's pokeLeaguerID, which replaceCard set. On
	/// success the transition completes before opHighlightInit is started for this card, and that
	/// call is not awaited.
	/// </summary>
	public virtual System.Collections.IEnumerator allCheck(GameObject button) {
		string id = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
		var gameController = GameObject.Find("gameController").gameObject;

		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().sendGetFriendLeaguerOpeningHighlight(pokeLeaguerID));
		if (dataControlScript.result == 1) {
			yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

			StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().opHighlightInit(gameObject));
		}
	}

	/// <summary>
	/// After the same request and transition, the league panel is pointed at pokeLeaguerOpening.
	/// The opening then skips its ceremony setup, and the next ceremony step is awaited.
	/// </summary>
	public virtual System.Collections.IEnumerator lastCheck(GameObject button) {
		string id = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
		var gameController = GameObject.Find("gameController").gameObject;

		yield return StartCoroutine(gameController.gameObject.GetComponent<dataControlScript>().sendGetFriendLeaguerOpeningHighlight(pokeLeaguerID));
		if (dataControlScript.result == 1) {
			yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

			// A new one-element array replaces any earlier openUI entries, so the transition opens
			// only the opening panel.
			gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
			gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";

			// SetTransitionAll is started but not awaited, so the lines below run while it is
			// still in progress.
			StartCoroutine(gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

			gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript>().openUI[0].gameObject.GetComponent<pokeLeaguerOpControl>().skipCelemonyInit();
			yield return StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().nextCelemonyButton(gameObject));
		}
	}
}
