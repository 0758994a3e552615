/*
 * Coroutines on the partial UI controller that show info pop-ups, load shared pop-up and loading
 * prefabs when they are absent, pick the next tutorial step from PlayerPrefs keys at startup, and
 * fade tutorial panels in and out behind a dimming screen. Prefabs are created through the
 * loadControlScript component's LoadAndCreateObject, and the new child is then found by path under
 * commonPanel or subPanel, so each load must be awaited before that lookup. The parameterised
 * tutorial show methods override the dimming screen's effectAnimScript speed and delay for one run
 * and restore them after the panel appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class UIControlScript : UIControlBase{
	public virtual IEnumerator openInfoPopUp(GameObject popUpObject, GameObject callBackObject){
		// Info pop-ups opened this way always go onto layer 0.
		yield return StartCoroutine(makeInfoPopUp(popUpObject.gameObject, 0, callBackObject));
	}
	
	public virtual IEnumerator makeInfoPopUp(GameObject popUp, int UILayer, GameObject callBackObject){
		// Only the root's layer is compared, so children are relayered only when the root differs;
		// the true argument includes inactive children.
		if(popUp.gameObject.layer != UILayer){
	        Component[] objs = popUp.GetComponentsInChildren(typeof(Transform), true);
	        for (var i = 0; i < objs.Length; i++) {
	            objs[i].gameObject.layer = UILayer;
	        }
		}
		popUp.gameObject.SetActive(true);
		// The transition is awaited before the OK button is wired.
		yield return StartCoroutine(((transitionButtonScript)popUp.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		Transform infoWindow = popUp.transform.Find("window").transform;
		// Button messages from OK are sent to callBackObject.
		Transform okButton = popUp.transform.Find("OKButton").transform;
		((UIButtonMessage)okButton.gameObject.GetComponent(typeof(UIButtonMessage))).target = callBackObject;
	}

	// unblock object.
    public override void HideLoadingPanel() 	{ NGUITools.SetActive(loadingPanel.gameObject, false); }
    public override void HideClearScreen() 		{ NGUITools.SetActive(clearScreen.gameObject, false); }
    public override void HideBlackScreen() 		{ NGUITools.SetActive(blackScreen.gameObject, false); }
	
	// popUpInfoSpecial load and create.
	public IEnumerator loadPopUp(){
		// Find returns null when the child is absent, so each prefab is loaded only once.
		if(!commonPanel.Find("commonPopUpPanel/popUpInfoSpecial")){
			// Awaiting the load ensures the Find on the next line resolves the created instance.
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpInfoSpecial", "popUpInfoSpecial", commonPanel.Find("commonPopUpPanel").transform, new Vector3(-2000, 1984, -845), new Vector3(1, 1, 1), "SPCOMMON"));
			popUpInfoSpecial = commonPanel.Find("commonPopUpPanel/popUpInfoSpecial").transform;
		}
		if(!mainPanel.parent.Find("subPanel/loadingPrefabSpecial")){
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("loadingPrefabSpecial", "loadingPrefabSpecial", mainPanel.parent.Find("subPanel").transform, new Vector3(-2000, 2000, -400), new Vector3(1, 1, 1), "SPCOMMON"));
			loadingPanelSpecial = mainPanel.parent.Find("subPanel/loadingPrefabSpecial").transform;
		}
	}
	
	public IEnumerator tutorialLeaguePanel(){
		// Panels load one after another under tutorialPanel; the challenge and scout panels sit at
		// z 46, the others at 0.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialLeaguePanel", "tutorialLeaguePanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 0), new Vector3(1, 1, 1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialChallengePanel", "tutorialChallengePanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 46), new Vector3(1, 1, 1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialScoutPanel", "tutorialScoutPanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 46), new Vector3(1, 1, 1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialEditTopPanel", "tutorialEditTopPanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 0), new Vector3(1, 1, 1), "TUTORIAL"));
	}
	
	public IEnumerator loadAllResource(){
		menuButtonBadgeCheck();
		NGUITools.SetActive(menuBottomPanel.gameObject, true);
		// Without ttrEnd, the first missing key among league, scout, edit, challenge and
		// achievement picks which menu button is clicked. Example: ttrLeague and ttrScout set,
		// ttrEdit absent, so ttrChallenge is deleted if present and the edit button is clicked.
		if(!PlayerPrefs.HasKey("ttrEnd")){
			// The challenge step is cleared whenever the edit step is unfinished, so challenge is
			// repeated after edit.
			if(!PlayerPrefs.HasKey("ttrEdit"))
				if(PlayerPrefs.HasKey("ttrChallenge"))
					PlayerPrefs.DeleteKey("ttrChallenge");
			if(!PlayerPrefs.HasKey("ttrLeague"))
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_leagueButton").gameObject));
			else if(!PlayerPrefs.HasKey("ttrScout"))
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_scoutButton").gameObject));
			else if(!PlayerPrefs.HasKey("ttrEdit"))
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_editButton").gameObject));
			else if(!PlayerPrefs.HasKey("ttrChallenge"))
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
			else if(!PlayerPrefs.HasKey("ttrAchievement")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_otherButton").gameObject));
			}else{
				// All step keys exist but ttrEnd does not: the edit settings window is closed, the
				// challenge menu opens and the tutorial counts as finished.
				StartCoroutine(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).closeTutrialEditSettingWindow(null));
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
				isTutorialEnd = true;
			}
		}else{
			// With ttrEnd present, ttrAchievement is set so the step keys stay complete.
			if(!PlayerPrefs.HasKey("ttrAchievement"))
				PlayerPrefs.SetInt("ttrAchievement", 1);
			isTutorialEnd = true;
			StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
		}
		
		clearScreen.gameObject.SetActive(false);
		// The menu coroutines above run unawaited; this fixed two-second wait starts alongside
		// them.
		yield return new WaitForSeconds(2);
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("LOGIN");
		
		// It is reduce memory size only.
		Resources.UnloadUnusedAssets();
	}
	
	public IEnumerator showTutorialPanel(GameObject panel){
		// One frame passes before the dimming screen is enabled.
		yield return null;
		commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(true);
		StartCoroutine(((effectAnimScript)commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.GetComponent(typeof(effectAnimScript))).startAnim());
		// The panel appears after a fixed two seconds, and the dimming screen is disabled one
		// frame later.
		yield return new WaitForSeconds(2);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
	}
	
	public IEnumerator showTutorialPanel(GameObject panel, float waitTime, float animSpeedForBlackScreen, float animDelayForBlackScreen){
		GameObject blackScreen75 = commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject;
		effectAnimScript blackScreenAnim = (effectAnimScript)blackScreen75.GetComponent(typeof(effectAnimScript));
		yield return null;
		blackScreen75.SetActive(true);
		// The previous speed and delay are kept to be restored once the panel is shown; if this
		// coroutine is stopped earlier, the overrides remain.
		float oldAnimSpeed = blackScreenAnim.animSpeed;
		blackScreenAnim.animSpeed = animSpeedForBlackScreen;
		float oldAnimDelay = blackScreenAnim.animDelay;
		blackScreenAnim.animDelay = animDelayForBlackScreen;
		StartCoroutine(blackScreenAnim.startAnim());
		// waitTime decides when the panel appears, independent of the animation length.
		yield return new WaitForSeconds(waitTime);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		blackScreenAnim.animSpeed = oldAnimSpeed;
		blackScreenAnim.animDelay = oldAnimDelay;
		commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
	}
	
	public IEnumerator showTutorialPopUp(GameObject panel, float waitTime, float animSpeedForBlackScreen, float animDelayForBlackScreen){
		// Destroy takes effect at frame end; the following yield lets the old instance go so the
		// Find after loading matches only the new one.
		if(commonPanel.transform.Find("tutorialPanel/tutorialBlackScreenPopUp"))
			Destroy(commonPanel.transform.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject);
		yield return null;
		// The prefab is created under a different name, tutorialBlackScreenPopUp, which the path
		// lookups below use.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialBlackScreenPopUpTutorial", "tutorialBlackScreenPopUp", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, -120), new Vector3(1200, 1200, 0), "PLAYERTUTORIAL"));
		// The created screen is moved to layer 30.
		commonPanel.transform.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject.layer = 30;
		GameObject blackScreenPopUp = commonPanel.transform.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject;
		effectAnimScript blackScreenAnim = (effectAnimScript)blackScreenPopUp.GetComponent(typeof(effectAnimScript));
		blackScreenPopUp.SetActive(true);
		float oldAnimSpeed = blackScreenAnim.animSpeed;
		blackScreenAnim.animSpeed = animSpeedForBlackScreen;
		float oldAnimDelay = blackScreenAnim.animDelay;
		blackScreenAnim.animDelay = animDelayForBlackScreen;
		StartCoroutine(blackScreenAnim.startAnim());
		yield return new WaitForSeconds(waitTime);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		blackScreenAnim.animSpeed = oldAnimSpeed;
		blackScreenAnim.animDelay = oldAnimDelay;
		// Only the dimming screen is deactivated; the instance stays until the next call destroys
		// it.
		commonPanel.transform.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject.SetActive(false);
	}
	
	public IEnumerator hideTutorialPanel(GameObject panel){
		// An inactive panel is left as is, and the coroutine only waits one frame.
		if(panel.gameObject.activeInHierarchy){
			commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(true);
			yield return null;
			NGUITools.SetActive(panel.gameObject, false);
			// The closing animation starts unawaited; the fixed 0.8 seconds decides when the
			// dimming screen is hidden.
			StartCoroutine(((effectAnimScript)commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.GetComponent(typeof(effectAnimScript))).endAnim2());
			yield return new WaitForSeconds(0.8f);
			commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
		}
		// This yield makes every call last at least one frame, even when nothing is hidden.
		yield return null;
	}
}
