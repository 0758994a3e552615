/*
 * Fills the combo book's team and player list slots and opens and closes the combo detail panel.
 * The arrange methods take a slot's index on the current page, add minIndex to find its key in
 * comboList, and fill that slot's animPanel from dataControlScript.combo with half-transparent
 * labels and a stock icon. The detail coroutines turn a clicked button's name back into that same
 * comboList position, load the detail data and comboInfoPanel, and point its cancel button at
 * onBackComboDetail. returnComboDetail plays the back transition, waits out the slide animation
 * and then destroys the info object. All of them share the fields target, comboList, minIndex,
 * alreadyCombo and comboType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class bookControlScript : MonoBehaviour
{
	/// <summary>
	/// Slot indexes start at 0 but button names start at 1, so index 0 fills teamComboBookButton_1;
	/// with minIndex 20 that slot shows comboList[20].
	/// </summary>
	public IEnumerator arrangeComboTeam(int index)
	{
		Transform animPanel;
		animPanel = target.transform.Find((((("grid/teamComboBookButton_" + (index + 1)) + "/animPanel"))));
		var lPos = animPanel.transform.localPosition;
		var indexMove = 0;
		// Only x is set to 0; y and z of the panel's local position are kept.
		lPos.x = indexMove;
		animPanel.transform.localPosition = lPos;
		var combo = (dataControlScript.combo[comboList[index + minIndex]] as Dictionary<string, object>);
		var title = ((string) (combo["combo3_name"]));
		// Picks the highest non-empty name: combo3_name if set, otherwise combo2_name if set,
		// otherwise combo1_name. For example combo3_name "" and combo2_name "B" gives "B". Each
		// cast throws if a value there is not a string.
		var _title = (string.IsNullOrEmpty(title) ? ((string) (((string.IsNullOrEmpty(((string) (combo["combo2_name"]))) == false) ? combo["combo2_name"] : combo["combo1_name"]))) : ((string) (combo["combo3_name"])));
		(animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>()).text = _title;
		(animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
		(animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>()).text = languageControlScript.getWord("583");
		(animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
		// Each of the three level rows, Level1 to Level3, gets a half-alpha label and an opaque
		// black back.
		for (var i = 1; i <= 3; i++) {
			(animPanel.transform.Find((("Levels/Level" + i) + "/Label")).gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
			(animPanel.transform.Find((("Levels/Level" + i) + "/Back")).gameObject.GetComponent<UISprite>()).color = new Color(0, 0, 0, 1);
		}
		// Waiting here makes the flag hiding and depth change below run only after the icon sprite
		// has been replaced.
		yield return (StartCoroutine(gameObject.GetComponent<widgetControlScript>().uniformSpriteReplace("999", animPanel.transform.Find("iconPanel/icon").gameObject)));
		animPanel.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(false);
		// Sets only the icon's z to -5, keeping its x and y.
		var iconDepth = -5;
		var iconPos = animPanel.transform.Find("iconPanel/icon").transform.localPosition;
		iconPos.z = iconDepth;
		animPanel.transform.Find("iconPanel/icon").transform.localPosition = iconPos;
		(animPanel.transform.parent.gameObject.GetComponent<UIButtonMessage>()).enabled = true;
		(animPanel.transform.parent.gameObject.GetComponent<UIButtonSound>()).enabled = true;
		// The arrow is shown only once the slot is fully set up.
		animPanel.transform.Find("Arrow").gameObject.SetActive(true);
	}

	/// <summary>
	/// Works like arrangeComboTeam for the player grid, with three differences: it uses
	/// comboParamSpriteReplace, it clears the parent's iconReplaceScript parameter string, and it
	/// also moves the icon cover. The slot-to-key mapping is the same: index plus minIndex into
	/// comboList.
	/// </summary>
	public IEnumerator arrangeComboPlayer(int index)
	{
		var combo = (dataControlScript.combo[comboList[index + minIndex]] as Dictionary<string, object>);

		var animPanel = target.transform.Find((((("grid/playerComboBookButton_" + (index + 1)) + "/animPanel"))));
		var lPosV3 = animPanel.transform.localPosition;
		var indexMove = 0;
		lPosV3.x = indexMove;
		animPanel.transform.localPosition = lPosV3;

		var title = ((string) (combo["combo3_name"]));
		var _title = (string.IsNullOrEmpty(title) ? ((string) (((string.IsNullOrEmpty(((string) (combo["combo2_name"]))) == false) ? combo["combo2_name"] : combo["combo1_name"]))) : ((string) (combo["combo3_name"])));
		(animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>()).text = _title;
		(animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
		(animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>()).text = languageControlScript.getWord("583");
		(animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
		for (var i = 1; i <= 3; i++) {
			(animPanel.transform.Find((("Levels/Level" + i) + "/Label")).gameObject.GetComponent<UILabel>()).color = new Color(1, 1, 1, 0.5f);
			(animPanel.transform.Find((("Levels/Level" + i) + "/Back")).gameObject.GetComponent<UISprite>()).color = new Color(0, 0, 0, 1);
		}
		// The yield means the parameter reset, button enabling and depth changes below all happen
		// after the sprite swap ends.
		yield return (StartCoroutine(gameObject.GetComponent<widgetControlScript>().comboParamSpriteReplace("99",animPanel.transform.Find("iconPanel/icon").gameObject)));

		(animPanel.transform.parent.gameObject.GetComponent<iconReplaceScript>()).setParamStr((string) null);
		(animPanel.transform.parent.gameObject.GetComponent<UIButtonMessage>()).enabled = true;
		(animPanel.transform.parent.gameObject.GetComponent<UIButtonSound>()).enabled = true;
		// The arrow is turned on before the depths are set, which differs from the team version's
		// order.
		animPanel.transform.Find("Arrow").gameObject.SetActive(true);
		var iconDepth = -5;
		var iconPos = animPanel.transform.Find("iconPanel/icon").transform.localPosition;
		iconPos.z = iconDepth;
		animPanel.transform.Find("iconPanel/icon").transform.localPosition = iconPos;
		// The cover is set to z -2 and the icon to -5, so the two sit at fixed, different depths.
		var coverDepth = -2;
		var coverPos = animPanel.transform.Find("iconPanel/iconCover").transform.localPosition;
		coverPos.z = coverDepth;
		animPanel.transform.Find("iconPanel/iconCover").transform.localPosition = coverPos;
	}

	/// <summary>
	/// Reverses the slot-to-key mapping: a button named teamComboBookButton_3 gives "3", then 2,
	/// then 2 + minIndex. int.Parse throws if anything other than digits follows the prefix.
	/// </summary>
	public IEnumerator coComboDetailByTeam(GameObject button)
	{
		var comboTitle = button.name.Replace("teamComboBookButton_", string.Empty);
		var comboIndex = (int.Parse((comboTitle)) - 1);
		comboIndex += minIndex;
		// The detail fetch is awaited so that createComboInfo below starts after the data has been
		// requested and loaded.
		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().getComboDetail(comboList[comboIndex]));
		var alreadyFoundMatches = 0;
		// Combos missing from alreadyCombo count as 0 matches; otherwise match_num is read through
		// its string form.
		if (alreadyCombo.ContainsKey(comboList[comboIndex]))
			alreadyFoundMatches = int.Parse((alreadyCombo[comboList[comboIndex]] as Dictionary<string,object>)["match_num"].ToString());
		// Not awaited: building the info runs alongside the panel load that follows.
		StartCoroutine(gameObject.GetComponent<comboDetailControlScript>().createComboInfo(button, comboList[comboIndex], comboType,alreadyFoundMatches));
		// Waits until comboInfoPanel has been loaded and created under otherPanel, since the
		// lookups below search inside it.
		yield return
		StartCoroutine(
		(gameObject.GetComponent<loadControlScript>()	.LoadAndCreateObject(
				"comboInfoPanel",
				"comboInfoPanel",
				(gameObject.gameObject.GetComponent<UIControlScript>()).otherPanel.transform,
				new Vector3(0, 0, 0),
				new Vector3(1, 1, 1),
				"OTHERBOOKDETAIL")));
		
		(button.gameObject.GetComponent<transitionInfos>()).openUI = new string[1]{"mainPanel/otherPanel/comboInfoPanel"};
		// Started without a yield, so the header and cancel-button setup below runs in the same
		// frame.
		StartCoroutine((button.gameObject.GetComponent<transitionInfos>()).SetTransitionAll());
		
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel")).gameObject.GetComponent<UILabel>()).text = languageControlScript.getWord("1584");



		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI = new string[4];
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [0] = "mainPanel/otherPanel/otherBookPanel/teamComboBookPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [1] = "mainPanel/otherPanel/otherBookPanel/comboBookListHeaderPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [2] = "mainPanel/otherPanel/otherBookPanel/pagerPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [3] = "mainPanel/otherPanel/otherBookPanel/fillterPanel";
		// Pressing cancel sends onBackComboDetail to this object. The four openUI entries set
		// above are the list views it reopens.
		UIButtonMessage backButton = ((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<UIButtonMessage>();
		backButton.target = (gameObject);
		backButton.functionName = "onBackComboDetail";
		// Clears the delay on fixed slots 1 to 50, so every one of those buttons must exist; a
		// missing one makes Find return null and this throws.
		for (int i=1; i<=50; i++)
			((target.transform.Find ("grid/teamComboBookButton_" + i + "/animPanel")).gameObject.GetComponent<windowAnimScript> ()).animDelay = 0;
		// The window is activated and fully awaited before the transition runs.
		yield return StartCoroutine((button.gameObject.GetComponent<transitionButtonScript>().activeWindow()));
		yield return StartCoroutine((button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
	}

	/// <summary>
	/// Same flow as coComboDetailByTeam, changed only for the player list: the button name prefix,
	/// header word "1452" and the playerComboBookPanel entry in the cancel button's openUI.
	/// </summary>
	public IEnumerator coComboDetailByPlayer(GameObject button)
	{
		var comboTitle = button.name.Replace("playerComboBookButton_", string.Empty);
		var comboIndex = (int.Parse((comboTitle)) - 1);
		comboIndex += minIndex;
		// The fetch is awaited before createComboInfo starts, as in the team version.
		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().getComboDetail(comboList[comboIndex]));
		var alreadyFoundMatches = 0;
		// A combo not yet in alreadyCombo gets 0 matches.
		if (alreadyCombo.ContainsKey(comboList[comboIndex]))
			alreadyFoundMatches = int.Parse((alreadyCombo[comboList[comboIndex]] as Dictionary<string,object>)["match_num"].ToString());
		// Runs alongside the panel load rather than before it.
		StartCoroutine(gameObject.GetComponent<comboDetailControlScript>().createComboInfo(button, comboList[comboIndex], comboType,alreadyFoundMatches));
		yield return
		StartCoroutine(
		(gameObject.GetComponent<loadControlScript>()	.LoadAndCreateObject(
				"comboInfoPanel",
				"comboInfoPanel",
				(gameObject.gameObject.GetComponent<UIControlScript>()).otherPanel.transform,
				new Vector3(0, 0, 0),
				new Vector3(1, 1, 1),
				"OTHERBOOKDETAIL")));
		
		(button.gameObject.GetComponent<transitionInfos>()).openUI = new string[1]{"mainPanel/otherPanel/comboInfoPanel"};
		// Not awaited; the header and cancel setup continue right away.
		StartCoroutine((button.gameObject.GetComponent<transitionInfos>()).SetTransitionAll());
		
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel")).gameObject.GetComponent<UILabel>()).text = languageControlScript.getWord("1452");
		
		
		
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI = new string[4];
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [0] = "mainPanel/otherPanel/otherBookPanel/playerComboBookPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [1] = "mainPanel/otherPanel/otherBookPanel/comboBookListHeaderPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [2] = "mainPanel/otherPanel/otherBookPanel/pagerPanel";
		(((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<transitionInfos>()).openUI [3] = "mainPanel/otherPanel/otherBookPanel/fillterPanel";
		// The cancel button goes back through onBackComboDetail on this object.
		UIButtonMessage backButton = ((gameObject.GetComponent<UIControlScript>()).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton")).gameObject.GetComponent<UIButtonMessage>();
		backButton.target = (gameObject);
		backButton.functionName = "onBackComboDetail";
		// Assumes player slots 1 to 50 all exist under the grid.
		for (int i=1; i<=50; i++)
			((target.transform.Find ("grid/playerComboBookButton_" + i + "/animPanel")).gameObject.GetComponent<windowAnimScript> ()).animDelay = 0;
		// The window is activated before the transition starts, each awaited in turn.
		yield return StartCoroutine((button.gameObject.GetComponent<transitionButtonScript>().activeWindow()));
		yield return StartCoroutine((button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
		
	}

	/// <summary>
	/// Plays the button's back transition, then removes the detail object only after its slide
	/// animation has had time to finish.
	/// </summary>
	public IEnumerator returnComboDetail(GameObject button)
	{
		// Not awaited; doTransition below is the step that is waited on.
		StartCoroutine((button.gameObject.GetComponent<transitionInfos>().SetTransitionAll()));
		yield return (StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
		// Waits one more frame before looking up the info object.
		yield return 0;
		// The info object is found three parents above the button, under dragPanel/comboInfo; a
		// changed hierarchy makes Find return null.
		GameObject currentInfo = (button.transform.parent.parent.parent.Find("dragPanel/comboInfo").gameObject);
		// Waits the full length of the sideSlideWindowAnim clip so the object is not destroyed
		// mid-slide.
		yield return (new WaitForSeconds((currentInfo.gameObject.GetComponent<Animation>())["sideSlideWindowAnim"].length));
		Destroy(currentInfo.gameObject);
		yield return 0;
		yield break;
	}

	/// <summary>
	/// Adds no steps of its own; it finishes when returnComboDetail finishes, including the
	/// destroy.
	/// </summary>
	public IEnumerator releaseDetail(GameObject button)
	{
		// Runs the enumerator with StartCoroutine, so the nested transition and the
		// WaitForSeconds are awaited before the panel is destroyed.
		var ie = returnComboDetail(button);
		yield return StartCoroutine(ie);

	}


}
