using UnityEngine;
using System.Collections;

public partial class UIControlScript : UIControlBase {
	/// <summary>
	/// Order matters: the clear screen is raised first and the new windows are activated before any
	/// pop-up or close animation starts, so the old windows close while the new ones are already
	/// present; clearScreen is switched off again by closeWindow or clearScreenOff.
	/// </summary>
	public IEnumerator open(GameObject[] openUI, GameObject openPopUp, GameObject closePopUp, bool closeStatusWindow, bool closeBotMenu, bool keepBlackScreen){
		this.clearScreen.gameObject.SetActive(true);
		yield return StartCoroutine(activeWindow(openUI));
		// The close and open pop-up coroutines run in parallel; startOpenPopUp waits a quarter of
		// waitTime when closePopUp is set, so the new pop-up appears after the old one has started
		// its end animation.
		StartCoroutine(startClosePopUp(openPopUp, closePopUp, keepBlackScreen));
		StartCoroutine(startOpenPopUp(openPopUp, closePopUp));
		// A non-empty array whose first entry is null counts as "no window change", and only the
		// clear screen is turned off.
		if (openUI.Length != 0 && openUI[0] != null) {
			StartCoroutine(closeWindow(openUI, closeStatusWindow, closeBotMenu));
			StartCoroutine(openWindowAnim(openUI, false));
		}
		else StartCoroutine(clearScreenOff());
		
	}
	public IEnumerator switchWindowAnim(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu){
		StartCoroutine(closeWindowAnim(openUI, closeStatusWindow, closeBotMenu, false));
		// Unlike closeWindow, there is no wait here, so the close animation is started and the
		// windows are deactivated in the same frame.
		deactivaWindow(openUI, closeStatusWindow, closeBotMenu);
		StartCoroutine(activeWindow(openUI));
		StartCoroutine(openWindowAnim(openUI, true));
		yield return null;
	}
	public IEnumerator activeWindow(GameObject[] openUI){
		if(openUI.Length != 0){
			foreach(GameObject window in openUI){
				if(window != null) NGUITools.SetActive(window, true);
			}
		}
		yield return null;
	}
	public IEnumerator closeWindowAnim(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu, bool fastTransition){
		if (closeWindowSet != null) {
			Component[] objs;
			foreach (GameObject gameobj in closeWindowSet) {
				objs = gameobj.GetComponentsInChildren(typeof(windowAnimScript));
				foreach (Component obj in objs) {
					// The status and bottom menu panels are skipped here; they close only when
					// their own flags are set.
					if (obj.gameObject != statusPanel.gameObject && 
						obj.gameObject != menuBottomPanel.gameObject
					) {
						if (fastTransition) obj.GetComponent<windowAnimScript>().moveToFirstFlame();
						else StartCoroutine(obj.GetComponent<windowAnimScript>().endAnim());
					}
				}
			}
		}
		if(closeStatusWindow && statusPanel.gameObject.activeInHierarchy) {
			if (fastTransition) statusPanel.GetComponent<windowAnimScript>().moveToFirstFlame();
			else StartCoroutine(statusPanel.GetComponent<windowAnimScript>().endAnim());
		}
		if(closeBotMenu && menuBottomPanel.gameObject.activeInHierarchy) {
			if (fastTransition) menuBottomPanel.GetComponent<windowAnimScript>().moveToFirstFlame();
			else StartCoroutine(menuBottomPanel.GetComponent<windowAnimScript>().endAnim());
		}
		yield return null;
	}
	public IEnumerator openWindowAnim(GameObject[] openUIs, bool fastTransition){
		if(!fastTransition) {
			yield return new WaitForSeconds((float)waitTime/4) ;
		}
		foreach (GameObject window in openUIs) {
			// The targets come from mainPanel, not from the window, so every animated child of
			// mainPanel is run once per entry in openUIs.
			Component[] animTargets = mainPanel.GetComponentsInChildren(typeof(windowAnimScript));
			foreach (Component animTarget in animTargets) {
				if(fastTransition) animTarget.GetComponent<windowAnimScript>().moveToLastFlame();
				else StartCoroutine(animTarget.GetComponent<windowAnimScript>().startAnim());
			}
		}
		yield return null ;
	}
	public IEnumerator startClosePopUp(GameObject openPopUp, GameObject closePopUp, bool keepBlackScreen){
		if (closePopUp != null) {
			// The count is decremented before the wait, so a check of popupCount during the end
			// animation already excludes this pop-up.
			dataControlScript.popupCount--;
			closePopUp.GetComponent<popUpWindowAnimScript>().endAnim();
			yield return new WaitForSeconds((float)waitTime/4);
			NGUITools.SetActive(closePopUp.gameObject, false);
			// The black screen stays up when another pop-up opens in its place or keepBlackScreen
			// is set.
			if(openPopUp == null && keepBlackScreen == false) blackScreen.gameObject.SetActive(false);
		}
	}
	public IEnumerator startOpenPopUp(GameObject openPopUp, GameObject closePopUp){
		if (closePopUp != null) {
			yield return new WaitForSeconds((float)waitTime/4);
		}
		if (openPopUp != null) {
			dataControlScript.popupCount++;
			NGUITools.SetActive(openPopUp, true);
			openPopUp.GetComponent<popUpWindowAnimScript>().startAnim();
			blackScreen.gameObject.SetActive(true);
			yield return new WaitForSeconds((float)waitTime * 0.5f);
		}
	}
	public IEnumerator closeWindow(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu){
		StartCoroutine(closeWindowAnim(openUI, closeStatusWindow, closeBotMenu, false));
		// With waitTime 1.4 this waits 1 second before the windows are deactivated.
		yield return new WaitForSeconds((float)waitTime / 1.4f);
		deactivaWindow(openUI, closeStatusWindow, closeBotMenu);
		this.clearScreen.gameObject.SetActive(false);
		yield return null;
	}
	
	
	
	
	
	public IEnumerator responseStatusInfo(string message) {
		// With a pop-up already open the info pop-up is made with true, otherwise false; the Edd
		// variants always pass true.
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 0));
		else yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, false, 0));
		yield return null;
	}
	public IEnumerator responseStatusInfoMoney(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, true, 12));
		else yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, false, 12));
		yield return null;
	}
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
	
	
	
	public IEnumerator responseNetworkError(string message) {
		if (dataControlScript.popupCount >= 1) yield return StartCoroutine(makeInfoPopUp(popUpNetworkError.gameObject, message, true, 0));
		else yield return StartCoroutine(makeInfoPopUp(popUpNetworkError.gameObject, message, false, 0));
		yield return null;
	}
}
