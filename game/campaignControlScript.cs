/*
 * Sends the campaign code held by otherControl to the server through dataControl and shows a popup
 * chosen by the request's outcome, or swaps a title label and runs a button transition. setAll has
 * to run before either coroutine, because the three control fields are assigned only there.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class campaignControlScript : MonoBehaviour
{
	private UIControlScript UIControl;

	private dataControlScript dataControl;

	private otherControlScript otherControl;

	public virtual IEnumerator rewriteCampaign(GameObject button, GameObject objTitleLabel)
	{
		((UILabel)objTitleLabel.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("203");
		yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual void setAll(UIControlScript UIControl_temp, dataControlScript dataControl_temp, otherControlScript otherControl_temp)
	{
		UIControl = UIControl_temp;
		dataControl = dataControl_temp;
		otherControl = otherControl_temp;
	}

	public virtual IEnumerator onsSendCampaignButton(GameObject button)
	{
		// An empty code shows a popup and stops without sending any request.
		if (otherControl.getCampaignCode() == string.Empty)
		{
			yield return StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("941")));
			yield break;
		}
		yield return StartCoroutine_Auto(dataControl.sendgGeneralCampaignCode(otherControl.getCampaignCode()));
		// The outcome is read from the static dataControlScript.result only after the send
		// coroutine has finished; 1 means success, and any value other than 1, -1, -2 or -3 shows
		// no popup.
		if (dataControlScript.result == 1)
		{
			otherControl.getOtherInfoCount();
			yield return StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("942")));
			// The stored code is cleared only on success, so a failed code stays in place for
			// another try.
			otherControl.setCampaignCode(string.Empty);
		}
		else if (dataControlScript.result == -1 || dataControlScript.result == -3)
		{
			yield return StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("944")));
		}
		else if (dataControlScript.result == -2)
		{
			yield return StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("945")));
		}
	}
}
