/*
 * Caches the UI panels this controller drives by looking them up by path under mainPanel and its
 * parent in Awake, then sets their starting visibility. Start loads two shared prefabs through
 * loadControlScript if they are not already there. Update and touchEnable share the static
 * canTouch and disableTime fields to show touchDisableScreen briefly after a touch is released.
 * windowInit chooses the first menu tab from tutorial progress keys in PlayerPrefs. The tutorial
 * coroutines show a dimming screen, run its animation, activate the given panel and then hide the
 * screen again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class UIControlScript: UIControlBase {

	public Transform mainPanel;
	/// <summary>
	/// Awake assigns these fields by path lookup, so only mainPanel needs to be set in the
	/// inspector.
	/// </summary>
	[HideInInspector] public Transform statusPanel;
	[HideInInspector] public Transform menuBottomPanel;
	[HideInInspector] public Transform commonPanel;
	[HideInInspector] public Transform BG;
	[HideInInspector] public Transform loadingPanel;
	[HideInInspector] public Transform blackScreen;
	[HideInInspector] public Transform clearScreen;
	[HideInInspector] public Transform fadeScreen;
	[HideInInspector] public Transform touchDisableScreen;
	[HideInInspector] public Transform popUpBlocker;
	[HideInInspector] public Transform outOfRangePanel;
	[HideInInspector] public Transform popUpInfo;
	[HideInInspector] public Transform popUpNetworkError;
	[HideInInspector] public Transform popUpInfoSpecial;
	[HideInInspector] public Transform loadingPanelSpecial;

	/// <summary>
	/// Awake assigns the menu panels among these only when the loaded scene is not guideScene.
	/// </summary>
	[HideInInspector] public Transform leaguePanel;
	[HideInInspector] public Transform leagueTopPanel;
	[HideInInspector] public Transform challengePanel;
	[HideInInspector] public Transform challengeTopPanel;
	[HideInInspector] public Transform challengeTop1Panel;
	[HideInInspector] public Transform challengeTop2Panel;
	[HideInInspector] public Transform challengeTopHeadder;
	[HideInInspector] public Transform editPanel;
	[HideInInspector] public Transform editTopPanel;
	[HideInInspector] public Transform scoutPanel;
	[HideInInspector] public Transform scoutTopPanel;
	[HideInInspector] public Transform associationPanel;
	[HideInInspector] public Transform assocTopPanel;
	[HideInInspector] public Transform otherPanel;
	[HideInInspector] public Transform otherTopPanel;
	[HideInInspector] public Transform userMatchPanel;
	[HideInInspector] public Transform userMatchTopPanel;
	[HideInInspector] public Transform matchHighlightPanel;
	public Transform supporterEvnetPanel;

	/// <summary>
	/// Static, so it outlives scene loads; Awake resets it to null.
	/// </summary>
	static public GameObject[] closeWindowSet;
	
	/// <summary>
	/// Seconds left before touchDisableScreen is hidden; touchEnable counts it down.
	/// </summary>
	static public float disableTime;
	/// <summary>
	/// Set true only while a touchEnable countdown runs, which stops Update from starting a second
	/// one.
	/// </summary>
	static public bool canTouch;

	private float waitTime = 0.8f;

	public Transform pokeLeaguerPanel;
	public Transform startSceneHub;
	public Transform direct_InheritPageButton;
	public bool isMenuInit;
	public bool isTutorialEnd;

	public GameObject pokeLeaguerButton;
	public GameObject pokeLeaguerDeckTab;

	/// <summary>
	/// Each lookup reads .transform on the result of Find, so a renamed or missing child throws
	/// here instead of leaving a null field.
	/// </summary>
	public virtual void Awake(){
		if(Application.loadedLevelName != "guideScene"){
			leaguePanel = mainPanel.transform.Find("leaguePanel").transform;
			leagueTopPanel = leaguePanel.Find("leagueTopPanel").transform;
			challengePanel = mainPanel.Find("challengePanel").transform;
			editPanel = mainPanel.Find("editPanel").transform;
			editTopPanel = editPanel.Find("editTopPanel").transform;
			scoutPanel = mainPanel.Find("scoutPanel").transform;
			scoutTopPanel = scoutPanel.Find("ScoutTopPanel_v4.0").transform;
			otherPanel = mainPanel.Find("otherPanel").transform;
			otherTopPanel = otherPanel.Find("otherTopPanel").transform;
			matchHighlightPanel = mainPanel.Find("matchHighlightPanel").gameObject.transform;
			userMatchPanel = mainPanel.Find("userMatchPanel").transform;
			userMatchTopPanel = userMatchPanel.Find("userMatchTopPanel").transform;
			pokeLeaguerPanel = userMatchPanel.Find("pokeLeaguerPanel").transform;
		}
		statusPanel = mainPanel.Find("statusPanel").transform;
		menuBottomPanel = mainPanel.Find("menuBottomPanel").transform;
		commonPanel = mainPanel.Find("commonPanel").transform;
		// These paths are relative to mainPanel's parent, so subPanel must be a sibling of
		// mainPanel.
		BG = mainPanel.parent.Find("subPanel/BGPanel/BG").transform;
		loadingPanel = mainPanel.parent.Find("subPanel/loadingPrefab").transform;
		blackScreen = mainPanel.parent.Find("subPanel/blackScreen").transform;
		clearScreen = mainPanel.parent.Find("subPanel/clearScreen").transform;
		fadeScreen = mainPanel.parent.Find("subPanel/fadeScreen").transform;
		touchDisableScreen = mainPanel.parent.Find("subPanel/touchDisableScreen").transform;
		popUpBlocker = mainPanel.parent.Find("subPanel/popUpBlocker").transform;
		outOfRangePanel = mainPanel.parent.Find("subPanel/outOfRangePanel").transform;
		popUpInfo = commonPanel.Find("commonPopUpPanel/popUpInfo").transform;
		popUpNetworkError = commonPanel.Find("commonPopUpPanel/popUpNetworkError").transform;

		// GameObject.Find only finds active objects, so an inactive startSceneHub leaves the field
		// as it was.
		if(GameObject.Find("startSceneHub")){
			startSceneHub = GameObject.Find("startSceneHub").transform;
		}

		// The touch state is static and would carry over from an earlier scene without this reset.
		canTouch = false;
		disableTime = 0;
		closeWindowSet = null;

		// mainPanel goes through NGUITools.SetActive false first and only then has its own
		// GameObject reactivated; swapping the two calls would leave it inactive.
		NGUITools.SetActive(mainPanel.gameObject, false);
		NGUITools.SetActive(loadingPanel.gameObject, false);
		mainPanel.gameObject.SetActive(true);
		blackScreen.gameObject.SetActive(false);
		clearScreen.gameObject.SetActive(false);
		popUpBlocker.gameObject.SetActive(false);
		fadeScreen.gameObject.SetActive(false);
		touchDisableScreen.gameObject.SetActive(false);
		BG.gameObject.SetActive(true);
		NGUITools.SetActive(outOfRangePanel.gameObject, true);

		RenderSettings.fog = false;
	}

	public virtual IEnumerator Start(){
		// The prefab is created only when it is absent, and popUpInfoSpecial is assigned only in
		// that case.
		if(!commonPanel.Find("commonPopUpPanel/popUpInfoSpecial")){
			// Waiting on the load coroutine ensures the new child exists before the following
			// Find.
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpInfoSpecial", "popUpInfoSpecial", commonPanel.Find("commonPopUpPanel").transform, new Vector3(-2000, 1984, -845), new Vector3(1,1,1), "SPCOMMON"));
			popUpInfoSpecial = commonPanel.Find("commonPopUpPanel/popUpInfoSpecial").transform;
		}

		if(!mainPanel.parent.Find("subPanel/loadingPrefabSpecial")){
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("loadingPrefabSpecial", "loadingPrefabSpecial", mainPanel.parent.Find("subPanel").transform, new Vector3(-2000, 2000, -400), new Vector3(1,1,1), "SPCOMMON"));
			loadingPanelSpecial = mainPanel.parent.Find("subPanel/loadingPrefabSpecial").transform;
		}
	}

	/// <summary>
	/// Releasing or cancelling the first touch shows the blocking screen; while no finger is down
	/// and no countdown runs, a countdown starts every frame.
	/// </summary>
	public virtual void Update(){
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled){
				// A fresh 0.04 s is set only when no countdown runs, so releases during a
				// countdown do not extend it.
				if(canTouch == false){
					UIControlScript.disableTime = 0.04f;
				}
				touchDisable();
			}
		}
		else{
			if(canTouch == false){
				// The coroutine's first pass runs inside StartCoroutine, so with disableTime at 0
				// it hides the screen and clears canTouch in this same frame.
				StartCoroutine(touchEnable());
			}
		}
	}

	/// <summary>
	/// Subtracts each frame's deltaTime until disableTime reaches zero or below, then hides the
	/// screen. For example, at about 0.0167 s per frame, 0.04 drops to 0.0233, 0.0067 and -0.01,
	/// and the screen goes away on the fourth pass.
	/// </summary>
	public virtual IEnumerator touchEnable(){
		canTouch = true;
		while(true){
			if(disableTime > 0){
				if(disableTime < 0){
					disableTime = 0;
				}
				else{
					disableTime -= Time.deltaTime;
				}

				// With timeScale at zero, deltaTime is zero and the countdown would stall, so it
				// is ended at once.
				if(Time.timeScale <= 0){
					disableTime = 0;
				}
			}
			else{
				if(touchDisableScreen.gameObject.activeInHierarchy){
					touchDisableScreen.gameObject.SetActive(false);
				}
				canTouch = false;
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Only touchEnable hides the screen again.
	/// </summary>
	public virtual void touchDisable(){
		touchDisableScreen.gameObject.SetActive(true);
	}

	/// <summary>
	/// The four tutorial panels load one after another into commonPanel/tutorialPanel, each waiting
	/// for the one before it.
	/// </summary>
	public virtual IEnumerator tutorialWindowInit(){
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialLeaguePanel", "tutorialLeaguePanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 0), new Vector3(1,1,1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialChallengePanel", "tutorialChallengePanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 46), new Vector3(1,1,1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialScoutPanel", "tutorialScoutPanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 46), new Vector3(1,1,1), "TUTORIAL"));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialEditTopPanel", "tutorialEditTopPanel", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 0), new Vector3(1,1,1), "TUTORIAL"));
	}

	/// <summary>
	/// The first missing key in the order ttrLeague, ttrScout, ttrEdit, ttrChallenge,
	/// ttrAchievement picks the tab to open. For example, with only ttrLeague and ttrScout saved,
	/// the edit button is clicked.
	/// </summary>
	public virtual IEnumerator windowInit(){
		menuButtonBadgeCheck();

		NGUITools.SetActive(menuBottomPanel.gameObject, true);
		if(!PlayerPrefs.HasKey("ttrEnd")){
			// A saved challenge step without the edit step is discarded, so challenge never counts
			// as done before edit.
			if(!PlayerPrefs.HasKey("ttrEdit") && PlayerPrefs.HasKey("ttrChallenge")){
				PlayerPrefs.DeleteKey("ttrChallenge");
			}
			if(!PlayerPrefs.HasKey("ttrLeague")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_leagueButton").gameObject));
			}
			else if(!PlayerPrefs.HasKey("ttrScout")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_scoutButton").gameObject));
			}
			else if(!PlayerPrefs.HasKey("ttrEdit")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_editButton").gameObject));
			}
			else if(!PlayerPrefs.HasKey("ttrChallenge")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
			}
			else if(!PlayerPrefs.HasKey("ttrAchievement")){
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_otherButton").gameObject));
			}
			else{
				StartCoroutine(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).closeTutrialEditSettingWindow(null));
				StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
				isTutorialEnd = true;
			}
		}
		else{
			// ttrAchievement is filled in so later checks see the whole tutorial as done.
			if(!PlayerPrefs.HasKey("ttrAchievement")){
				PlayerPrefs.SetInt("ttrAchievement", 1);
			}
			isTutorialEnd = true;
			StartCoroutine(menuButtonClick(menuBottomPanel.transform.Find("menu_challeButton").gameObject));
		}
		clearScreen.gameObject.SetActive(false);
		
		// menuButtonClick runs as its own coroutine and is not awaited; this fixed wait comes
		// before the LOGIN cleanup and the asset unload.
		yield return new WaitForSeconds(2.0f);

		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("LOGIN");
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Same sequence as tutorialWindowOn, but with a fixed 2-second wait and the animation's
	/// current speed and delay.
	/// </summary>
	public virtual IEnumerator tutrialWindowOn(GameObject panel){
		yield return null;
		commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(true);
		StartCoroutine(((effectAnimScript)commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.GetComponent(typeof(effectAnimScript))).startAnim());
		yield return new WaitForSeconds(2.0f);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
	}

	/// <summary>
	/// The waitTime parameter hides the field of the same name. The animation's speed and delay are
	/// swapped for the given values and put back only if the coroutine runs to its end.
	/// </summary>
	public virtual IEnumerator tutorialWindowOn(GameObject panel, float waitTime, float animSpeedForBlackScreen, float animDelayForBlackScreen){
		GameObject blackScreen75 = commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject;
		effectAnimScript effectAnim = (effectAnimScript)blackScreen75.GetComponent(typeof(effectAnimScript));
		yield return null;
		blackScreen75.SetActive(true);
		float defaultAnimSpeed = effectAnim.animSpeed;
		effectAnim.animSpeed = animSpeedForBlackScreen;
		float defaultAnimDelay = effectAnim.animDelay;
		effectAnim.animDelay = animDelayForBlackScreen;
		StartCoroutine(effectAnim.startAnim());
		yield return new WaitForSeconds(waitTime);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		effectAnim.animSpeed = defaultAnimSpeed;
		effectAnim.animDelay = defaultAnimDelay;
		commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
	}

	public virtual IEnumerator tutorialWindowOnPoupUp(GameObject panel, float waitTime, float animSpeedForBlackScreen, float animDelayForBlackScreen){
		// Destroy takes effect at the end of the frame, so the following yield lets the old screen
		// go before a new object with the same name is created and found.
		if(commonPanel.Find("tutorialPanel/tutorialBlackScreenPopUp")){
			Destroy(commonPanel.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject);
		}
		yield return null;
		// The prefab is loaded under one name and found by another, so the Find calls depend on
		// the second name argument.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorialBlackScreenPopUpTutorial", "tutorialBlackScreenPopUp", commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, -120), new Vector3(1200,1200,0), "PLAYERTUTORIAL"));
		commonPanel.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject.layer = 30;
		GameObject blackScreenPopUp = commonPanel.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject;
		effectAnimScript effectAnim = (effectAnimScript)blackScreenPopUp.GetComponent(typeof(effectAnimScript));
		blackScreenPopUp.SetActive(true);
		float defaultAnimSpeed = effectAnim.animSpeed;
		effectAnim.animSpeed = animSpeedForBlackScreen;
		float defaultAnimDelay = effectAnim.animDelay;
		effectAnim.animDelay = animDelayForBlackScreen;
		StartCoroutine(effectAnim.startAnim());
		yield return new WaitForSeconds(waitTime);
		NGUITools.SetActive(panel.gameObject, true);
		yield return null;
		effectAnim.animSpeed = defaultAnimSpeed;
		effectAnim.animDelay = defaultAnimDelay;
		commonPanel.Find("tutorialPanel/tutorialBlackScreenPopUp").gameObject.SetActive(false);


	}

	/// <summary>
	/// Does nothing but wait one frame if the panel is already inactive; otherwise it covers the
	/// panel, hides it, plays endAnim2 and removes the cover after 0.8 s.
	/// </summary>
	public virtual IEnumerator tutorialWindowOff(GameObject panel){
		if(panel.gameObject.activeInHierarchy){
			commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(true);
			yield return null;
			NGUITools.SetActive(panel.gameObject, false);
			StartCoroutine(((effectAnimScript)commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.GetComponent(typeof(effectAnimScript))).endAnim2());
			yield return new WaitForSeconds(0.8f);
			commonPanel.Find("tutorialPanel/tutorialBlackScreen75").gameObject.SetActive(false);
		}
		yield return null;
	}
}
