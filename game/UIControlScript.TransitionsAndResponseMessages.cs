/*
 * Drives UI window and popup transitions and routes status messages into info popups. Windows are
 * activated first, then the close and open animations start side by side without waiting on each
 * other.
 */
using UnityEngine;
using System.Collections;

public partial class UIControlScript : UIControlBase {
	/// <summary>
	/// Waits only on activeWindow, which yields one frame. The popup and window coroutines after it
	/// run concurrently, and this coroutine ends without waiting for them. An empty openUI, or a
	/// null first entry, starts clearScreenOff instead of the window animations.
	/// </summary>
	public override IEnumerator startTransition(GameObject[] openUI, GameObject openPopUp, GameObject closePopUp, bool closeStatusWindow, bool closeBotMenu, bool useWaitForResponse, bool keepBlackScreen){
		this.clearScreen.gameObject.SetActive(true);
		yield return StartCoroutine(activeWindow(openUI));
		StartCoroutine(startClosePopUp(openPopUp, closePopUp, keepBlackScreen));
		StartCoroutine(startOpenPopUp(openPopUp, closePopUp));
		if (openUI.Length != 0 && openUI[0] != null) {
			StartCoroutine(closeWindow(openUI, closeStatusWindow, closeBotMenu));
			StartCoroutine(openWindowAnim(openUI, false));
		}
		else StartCoroutine(clearScreenOff());
		
	}
	/// <summary>
	/// StartCoroutine runs each coroutine up to its first yield at once. So the windows are
	/// deactivated and reactivated in this same frame before openWindowAnim starts.
	/// </summary>
	public IEnumerator switchWindowAnim(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu){
		StartCoroutine(closeWindowAnim(openUI, closeStatusWindow, closeBotMenu, false));
		deactivaWindow(openUI, closeStatusWindow, closeBotMenu);
		StartCoroutine(activeWindow(openUI));
		StartCoroutine(openWindowAnim(openUI, true));
		yield return null;
	}
	/// <summary>
	/// Null entries are skipped. A caller waiting on this resumes one frame after activation.
	/// </summary>
	public IEnumerator activeWindow(GameObject[] openUI){
		if(openUI.Length != 0){
			foreach(GameObject window in openUI){
				if(window != null) NGUITools.SetActive(window, true);
			}
		}
		yield return null;
	}
	
	
	
	
	
	/// <summary>
	/// A popupCount of 1 or more passes true to makeInfoPopUp, otherwise false. The responders
	/// below differ only in popup object, this rule, and the last argument, 0 or 12.
	/// </summary>
	public IEnumerator responseStatusInfo(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 0));
		else yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, false, 0));
		yield return null;
	}
	public IEnumerator responseStatusInfoMoney(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 12));
		else yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, false, 12));
		yield return null;
	}
	/// <summary>
	/// Passes true whatever popupCount is.
	/// </summary>
	public IEnumerator responseEddInfo(string message) {
		yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 0));
		yield return null;
	}
	public IEnumerator responseEddInfoMoney(string message) {
		yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 12));
		yield return null;
	}
	
	public IEnumerator responseSpecialStatusInfo(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpInfoSpecial.gameObject, message, true, 12));
		else yield return StartCoroutine(makeInfoPopUp(popUpInfoSpecial.gameObject, message, false, 12));
		yield return null;
	}
	public IEnumerator responseEddSpecialInfo(string message) {
		yield return StartCoroutine(makeInfoPopUp(popUpInfoSpecial.gameObject, message, true, 12));
		yield return null;
	}
	
	
	
	/// <summary>
	/// Applies the popupCount rule to the network error popup.
	/// </summary>
	public IEnumerator responseNetworkError(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpNetworkError.gameObject, message, true, 0));
		else yield return StartCoroutine(makeInfoPopUp(popUpNetworkError.gameObject, message, false, 0));
		yield return null;
	}
}
