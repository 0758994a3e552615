/*
 * Handles the present box: claiming single presents, the count badges on the player and item tabs,
 * the state of the get-all button, and storing a seq_id in PlayerPrefs. It also covers the check
 * and request for raising the maximum player count. Awake caches sibling components and the other
 * pop-up panel. setOtherPresentPanel must be called before the badge or get-all methods run,
 * because they look up children of that panel. A successful claim decrements presentPlayerNum or
 * presentItemNum and then refreshes the button and the badges.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public partial class presentBoxControlScript : MonoBehaviour
{
	/// <summary>
	/// Static, so all instances share it; a claim of item type "2" writes playerCnt = 1 into it.
	/// </summary>
	[System.NonSerialized]
	public static Hashtable presentResult = new Hashtable();

	private Transform otherPresentPanel;
	private Transform otherPopUpPanel;
	private int selectMode = 1;
	private windowGeneratorScript windowGenerator;
	private eventControlScript eventControl;
	private UIControlScript UIControl;
	/// <summary>
	/// setSeqIDToPlayerPrefs does nothing while this is false.
	/// </summary>
	private bool checkPresentBox;
	/// <summary>
	/// Number of slots one expansion adds; it is used both in the limit check and in the success
	/// message.
	/// </summary>
	private int expandMaxPlayerNum = 4;
	/// <summary>
	/// Badge counts, lowered by one for each successful claim of the matching kind.
	/// </summary>
	private int presentPlayerNum;
	private int presentItemNum;

	public void Awake()
	{
		windowGenerator = gameObject.GetComponent<windowGeneratorScript>();
		eventControl = gameObject.GetComponent<eventControlScript>();
		UIControl = gameObject.GetComponent<UIControlScript>();
		// Parent of the roster-full and buy-point pop-ups that the claim and expansion handlers
		// open.
		otherPopUpPanel = gameObject.GetComponent<UIControlScript>().otherPanel.transform.Find("otherPopUpPanel");
	}

	/// <summary>
	/// Each badge is shown with its count when that count is at least 1, and hidden otherwise.
	/// </summary>
	public void presentBadgeReplace()
	{
		if (presentPlayerNum >= 1)
		{
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/playerButton/otherInfo").gameObject.SetActive(true);
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/playerButton/otherInfo/Label").gameObject.GetComponent<UILabel>().text = presentPlayerNum.ToString();
		}
		else
		{
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/playerButton/otherInfo").gameObject.SetActive(false);
		}

		if (presentItemNum >= 1)
		{
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo").gameObject.SetActive(true);
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo/Label").gameObject.GetComponent<UILabel>().text = presentItemNum.ToString();
		}
		else
		{
			otherPresentPanel.transform.Find("otherPresentSelecterPanel/otherItemButton/otherInfo").gameObject.SetActive(false);
		}
	}

	public void setSeqIDToPlayerPrefs()
	{
		// The non-empty check guarantees that presentList[0] exists after sorting.
		if (dataControlScript.dataReady && checkPresentBox && dataControlScript.present.Count != 0)
		{
			List<Dictionary<string, object>> presentList = new List<Dictionary<string, object>>(dataControlScript.present.Count);
			foreach (Dictionary<string, object> i in dataControlScript.present.Values)
			{
				presentList.Add(i);
			}

			// The list is sorted with windowGeneratorScript.presentDescendingOrder, and the first
			// element's seq_id is stored.
			presentList.Sort(
				delegate(Dictionary<string, object> a, Dictionary<string, object> b)
				{
					return gameObject.GetComponent<windowGeneratorScript>().presentDescendingOrder(a, b);
				}
			);

			Dictionary<string, object> maxPresent = presentList[0];

			PlayerPrefs.SetInt("seq_id", UnityBuiltins.parseInt(maxPresent["seq_id"].ToString()));
		}
	}

	public IEnumerator onPresentGetButton(GameObject button)
	{
		// The button's name is the key of its present in dataControlScript.present.
		Dictionary<string, object> presentObj = (Dictionary<string, object>)dataControlScript.present[button.name];

		if (object.Equals(presentObj["item_type"], "2"))
		{
			presentResult["playerCnt"] = 1;
			// If playerCnt has already reached max_player_cnt, the roster-full pop-up opens and
			// the claim request is never sent.
			if (dataControlScript.playerCnt >= UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["max_player_cnt"].ToString()))
			{
				button.gameObject.GetComponent<transitionButtonScript>().openPopUp = otherPopUpPanel.transform.Find("presentPopUpPlayerFull").gameObject;
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				yield break;
			}
		}

		yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendReceivePresent(button.name));

		if (dataControlScript.result == 1)
		{
			// The row is greyed only after the server returns result 1, so a failed request leaves
			// it claimable.
			buttonChangeToReReceived(button);
			gameObject.GetComponent<otherControlScript>().getOtherInfoCount();
			if (object.Equals(presentObj["item_type"], "2"))
			{
				presentPlayerNum--;
			}
			else
			{
				presentItemNum--;
			}
			changeGetAllButton();
			presentBadgeReplace();
		}
	}

	/// <summary>
	/// Removes the sibling "new" marker, restyles the row and turns off its collider, so the same
	/// present cannot be claimed twice.
	/// </summary>
	public void buttonChangeToReReceived(GameObject button)
	{
		if (button.transform.parent.Find("new"))
			Destroy(button.transform.parent.Find("new").gameObject);
		button.transform.Find("button").gameObject.GetComponent<UISprite>().spriteName = "alfawhite_list_bg_ef2";
		button.transform.Find("button").transform.localPosition = new Vector3(0, 1.5f, 0);
		button.transform.Find("button").transform.localScale = new Vector3(186, 62, 1);
		button.transform.Find("Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("970");
		button.transform.Find("Label").transform.localScale = new Vector3(44, 44, 1);
		button.transform.Find("Label").gameObject.GetComponent<UILabel>().color = new Color(0.68f, 0.68f, 0.68f, 1);
		button.collider.enabled = false;
	}

	public IEnumerator onExpandMaxPlayerCheckButton(GameObject button)
	{
		// For example, with max_player_cnt 20, an expansion of 4 and max_player_cnt_limit 22, 24 >
		// 22, so the refusal pop-up opens instead of the transition.
		if (UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["max_player_cnt"].ToString()) + expandMaxPlayerNum > UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["max_player_cnt_limit"].ToString()))
		{
			StartCoroutine(gameObject.GetComponent<UIControlScript>().openInfoPopUpWithBS(languageControlScript.getWord("973")));
		}
		else
		{
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	public IEnumerator onExpandMaxPlayerButton(GameObject button)
	{
		// At least one fb_point is required; otherwise the buy-point pop-up is opened through the
		// button's transition.
		if (UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) >= 1)
		{
			yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendExpandMaxPlayer());
			if (dataControlScript.result == 1)
			{
				// SendMessage calls statusWindowInit on each component of this GameObject that
				// defines it.
				SendMessage("statusWindowInit");
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				yield return StartCoroutine(gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("974") + expandMaxPlayerNum + languageControlScript.getWord("975")));
			}
		}
		else
		{
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = otherPopUpPanel.transform.Find("presentPopUpBuyPoint").gameObject;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	public IEnumerator presentOpenNewFormationPopUp(string formUniqueID)
	{
		// The static effectPanel is set before makeGoalEffect is called, so the effect appears in
		// the present's formation panel.
		eventControlScript.effectPanel = UIControl.otherPanel.transform.Find("otherPresentNewFormationPanel/effectPanel");
		eventControl.makeGoalEffect(gameObject.GetComponent<gameControlScript>().newFormationPrefab, new Vector3(0, 0, 0));
		UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject.SetActive(true);
		StartCoroutine(gameObject.GetComponent<editControlScript>().formationPopUpReplace(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject, formUniqueID));
		// The coroutine waits until the formation info pop-up has been closed.
		while (UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject.activeInHierarchy)
		{
			yield return null;
		}
	}

	public void setOtherPresentPanel(Transform panel)
	{
		otherPresentPanel = panel;
	}

	/// <summary>
	/// The get-all button works only while the box holds presents; with an empty box it is
	/// greyed and its collider is off, as a claimed row is.
	/// </summary>
	public void changeGetAllButton()
	{
		Transform getAllButton = otherPresentPanel.transform.Find("otherPresentSelecterPanel/allGetButton");
		bool hasPresent = dataControlScript.present.Count != 0;
		getAllButton.gameObject.collider.enabled = hasPresent;
		getAllButton.gameObject.GetComponent<UISprite>().color = hasPresent ? new Color(1, 1, 1, 1) : new Color(0.68f, 0.68f, 0.68f, 1);
	}
}
