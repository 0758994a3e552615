// The start's part of the main scene for the matches (challenges, league and WT, cups, friend
// matches): the content under mainPanel and in the prefabs that the code looks up by name or reads
// from a serialized field, as the scene and the prefabs hold it; the rest stays unwritten.
using UnityEngine;

public static partial class Boot
{
	static void MatchScene(Transform mainPanel)
	{
		// The challenge panel's pop-ups start hidden; the get-player panel's transition opens one
		// panel; the event list's header (found by name) holds its page-name bar and badge.
		Transform challenge = mainPanel.Find("challengePanel");
		foreach (string p in new[] { "Start", "UseDrink", "UsePoint", "BuyPoint", "Defeat2" }) challenge.Find("challengePopUpPanel/challengePopUp" + p).gameObject.SetActive(false);
		challenge.Find("challengeGetPlayerPanel").GetComponent<transitionInfos>().openUI = new string[1];
		Transform header = new GameObject("challengeTop2Headder").transform, bar = new GameObject("pageNameBarPrefab").transform;
		header.parent = challenge;
		bar.parent = header;
		new GameObject("badge").transform.parent = bar;
		// The list type button carries its handler.
		challenge.Find("challengeTop1Headder/changeChallengeTypeButton").gameObject.AddComponent<changeChallengeTypeScript>();
		// The challenge card: its button opens one panel, its time panel counts down; the victory
		// counter's label.
		Transform card = (Transform)Resources.Load("newChallengeWindowPrefab", typeof(Transform));
		card.Find("animPanel/challengeWindowButton").GetComponent<transitionButtonScript>().openUI = new GameObject[1];
		card.Find("animPanel/timePanel").gameObject.AddComponent<challengeTimeScript>();
		((Transform)Resources.Load("ChallengeVictoryCounterPrefab", typeof(Transform))).Find("Label").GetComponent<UILabel>();
		// The status window's challenge point label.
		labelReplaceScript point = new GameObject("pointLabel", typeof(UILabel), typeof(labelReplaceScript)).GetComponent<labelReplaceScript>();
		point.transform.parent = mainPanel.Find("statusPanel/challengePointLabelPanel");
		point.table = "user";
		point.key = "challenge_point";
	}
}
