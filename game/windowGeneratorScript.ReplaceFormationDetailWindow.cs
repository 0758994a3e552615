/*
 * Builds the detail popup for one shop formation as a coroutine. It replaces any existing popup
 * under editFormShopPanel and fills the prefab's labels and lock state from the shop_form entry
 * for formID. It then marks how well the current coach suits the formation and collects every
 * coach in coachList whose very-good or good lists contain formID. That collection is handed to
 * makeManagerListForFormShop, which fills the popup's listPanel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class windowGeneratorScript : MonoBehaviour
{
	public IEnumerator makeReplaceFormationDetailWindow(string formID)
	{
		Transform original = ((loadControlScript) gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("formShopDetailPrefab");
		Dictionary<string, object> formShopData = dataControlScript.shop_form[formID] as Dictionary<string, object>;
		Dictionary<string, object> coachData = dataControlScript.coach;
		// Destroy only takes effect at the end of the frame, so the one-frame yield stops the old
		// popup from still being found by name next to the new one.
		if (editFormShopPanel.transform.Find("formShopDetailWindow"))
		{
			Destroy(editFormShopPanel.transform.Find("formShopDetailWindow").gameObject);
			yield return null;
		}
		Transform instant_data = Instantiate(original) as Transform;
		// The lookup above uses this fixed name to find and remove this popup on the next call.
		instant_data.gameObject.name = "formShopDetailWindow";
		instant_data.transform.parent = editFormShopPanel.transform;
		instant_data.transform.localPosition = new Vector3(0, 0, 0);
		instant_data.transform.localScale = new Vector3(1, 1, 1);
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formShopData["form_name"].ToString();
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/tacticsLabel").gameObject.GetComponent(typeof(UILabel)))).color = new Color(1f, 1f, 1f, 1f);
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/understandLabel").gameObject.GetComponent(typeof(UILabel)))).color = new Color(1f, 1f, 1f, 1f);
		instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/formationDotPanel").gameObject.SetActive(true);
		instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(true);
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/buttonPanel/unlockButton/Label").gameObject.GetComponent(typeof(UILabel)))).text = "[FFD200]" + formShopData["need_fc"].ToString() + languageControlScript.getWord("870");
		// Only the exact string "1" counts as released. Any other value, such as "01" or "true",
		// takes the locked branch, which shows the cover and unlock button and disables the image
		// collider.
		if (formShopData["release_flg"].ToString() == "1")
		{
			instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(false);
			instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/infoMark").gameObject.SetActive(true);
			((Collider) ((BoxCollider) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab").gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
			instant_data.transform.Find("managerFormInfo/buttonPanel/unlockButton").gameObject.SetActive(false);
			instant_data.transform.Find("managerFormInfo/buttonPanel/unlocked").gameObject.SetActive(true);
		}
		else
		{
			instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(true);
			instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/infoMark").gameObject.SetActive(false);
			((Collider) ((BoxCollider) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab").gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			instant_data.transform.Find("managerFormInfo/buttonPanel/unlockButton").gameObject.SetActive(true);
			instant_data.transform.Find("managerFormInfo/buttonPanel/unlocked").gameObject.SetActive(false);
		}
		((editControlScript) gameObject.GetComponent(typeof(editControlScript))).formationDotReplaceForShop(instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab").gameObject, formShopData);
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/tacticsNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = formShopData["strategy"].ToString();
		// The separator is the two characters backslash and n, not a newline. The pieces are
		// rejoined with nothing between them, so "Fast\nPress" becomes "FastPress".
		string[] descSplit = formShopData["description"].ToString().Split(new string[]{"\\n"}, System.StringSplitOptions.None);
		string desc = string.Empty;
		for (int i = 0; i < descSplit.Length; i++)
		{
			desc = desc + descSplit[i];
		}
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/descLabel").gameObject.GetComponent(typeof(UILabel)))).text = desc;
		((objectInfoScript) ((objectInfoScript) instant_data.transform.Find("managerFormInfo/buttonPanel/unlockButton").gameObject.GetComponent(typeof(objectInfoScript)))).intNum = int.Parse(formID);
		((UILabel) ((UILabel) instant_data.transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/formUniqueID").gameObject.GetComponent(typeof(UILabel)))).text = formID;
		// Matching is an exact string comparison and entries are not trimmed, so a list like "3,
		// 5" yields " 5", which will not match formID "5".
		string[] formations = coachData["very_good_form_ids"].ToString().Split("," [0]);
		int match_mark = 0;
		for (int i = 0; i < formations.Length; i++)
		{
			if (formations[i] == formID)
			{
				match_mark = 1;
				break;
			}
		}
		// The good list is checked second and overwrites match_mark, so a formation present in
		// both lists shows the good mark rather than very good.
		formations = coachData["good_form_ids"].ToString().Split("," [0]);
		for (int i = 0; i < formations.Length; i++)
		{
			if (formations[i] == formID)
			{
				match_mark = 2;
				break;
			}
		}
		if (match_mark == 1)
		{
			instant_data.transform.Find("managerFormInfo/goodMark").gameObject.SetActive(true);
			((UISprite) ((UISprite) instant_data.transform.Find("managerFormInfo/goodMark/mark").gameObject.GetComponent(typeof(UISprite)))).spriteName = "formation_popup_mark_verygood";
		}
		else if (match_mark == 2)
		{
			instant_data.transform.Find("managerFormInfo/goodMark").gameObject.SetActive(true);
			((UISprite) ((UISprite) instant_data.transform.Find("managerFormInfo/goodMark/mark").gameObject.GetComponent(typeof(UISprite)))).spriteName = "formation_popup_mark_good";
		}
		else instant_data.transform.Find("managerFormInfo/goodMark").gameObject.SetActive(false);
		Dictionary<string, object> coachList = dataControlScript.coachList["coach_list"] as Dictionary<string, object>;
		// Coaches are keyed by coach_id through indexer assignment, so a coach id seen twice
		// replaces its earlier entry instead of throwing.
		Dictionary<string, object> canUppercutList = new Dictionary<string, object>();
		foreach (string id in coachList.Keys)
		{
			Dictionary<string, object> coachStatus = coachList[id] as Dictionary<string, object>;
			bool isUppercut = false;
			formations = coachStatus["very_good_form_ids"].ToString().Split("," [0]);
			for (int i = 0; i < formations.Length; i++)
			{
				if (formations[i] == formID)
				{
					canUppercutList[coachStatus["coach_id"].ToString()] = coachStatus;
					isUppercut = true;
					break;
				}
			}
			// The good list is only searched when the very-good list had no match, so each coach
			// is added at most once per pass.
			if (!isUppercut)
			{
				formations = coachStatus["good_form_ids"].ToString().Split("," [0]);
				for (int i = 0; i < formations.Length; i++)
				{
					if (formations[i] == formID)
					{
						canUppercutList[coachStatus["coach_id"].ToString()] = coachStatus;
						isUppercut = true;
						break;
					}
				}
			}
		}
		// The target is the new instance's listPanel child, so the list appears inside the popup
		// just built.
		makeManagerListForFormShop(canUppercutList, instant_data.transform.Find("listPanel").transform, formID);
		yield return null;
	}
}
