/*
 * Runs the response to a tap on a main menu button as a yielded sequence of Unity coroutines.
 * MenuButtonClickGenerator holds the tapped button and the owning UIControlScript and builds a
 * fresh MenuButtonClickEnumerator for each enumeration. That enumerator starts runMenuTransition
 * on its first MoveNext and passes each coroutine it yields outward, so the caller waits on each
 * load, server request and transition in turn. runMenuTransition picks one branch by the button's
 * name or by the category string on its link_id component, shows a first-time tutorial tracked by
 * a PlayerPrefs key, prepares the target panel and runs the button's transition. Shared cleanup
 * then runs on every tap, and owner.isMenuInit is set, which changes how later challenge and
 * battle taps behave.
 */
using UnityEngine;
using ValraLix;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityScript.Lang;

public partial class UIControlScript : UIControlBase {
	internal sealed partial class MenuButtonClickGenerator : GenericGenerator<Coroutine> {
		/// <summary>
		/// The tapped menu button; every branch below reads its name, its link_id component and its
		/// transitionButtonScript.
		/// </summary>
		internal GameObject button;

		/// <summary>
		/// The UIControlScript that owns the tap; it starts the nested coroutines and holds the
		/// panels this sequence shows or hides.
		/// </summary>
		internal UIControlScript owner;

		/// <summary>
		/// Only stores both references; nothing runs until the sequence is enumerated.
		/// </summary>
		public MenuButtonClickGenerator(GameObject button, UIControlScript self_){
			this.button = button;
			owner = self_;
		}

		/// <summary>
		/// Each call returns a new enumerator with its own state, so enumerating twice runs the
		/// whole menu transition twice.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator(){
			// Passes the stored button and owner on, so each enumerator works on the same button
			// and owner the generator was given.
			return new MenuButtonClickEnumerator(button, owner);
		}

		internal sealed partial class MenuButtonClickEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {

			/// <summary>
			/// Copy of the generator's button reference for this one run.
			/// </summary>
			internal GameObject button;

			/// <summary>
			/// Copy of the generator's owner reference; all scene lookups and StartCoroutine calls
			/// below go through it.
			/// </summary>
			internal UIControlScript owner;

			/// <summary>
			/// Takes the same two values the generator holds; the work itself waits for the first
			/// MoveNext.
			/// </summary>
			public MenuButtonClickEnumerator(GameObject button, UIControlScript self_){
				this.button = button;
				owner = self_;
			}

			/// <summary>
			/// Stays null until the first MoveNext, so creating the enumerator has no side effects
			/// on the scene or on PlayerPrefs.
			/// </summary>
			private IEnumerator<Coroutine> steps;

			/// <summary>
			/// Forwards the inner iterator one step per call: while runMenuTransition yields, its
			/// Coroutine is handed on through Yield; once it ends, YieldDefault is called and false
			/// is returned to end the sequence.
			/// </summary>
			public override bool MoveNext(){
				// Starting the inner iterator here rather than in the constructor defers every
				// step of the transition to the first MoveNext call.
				if(steps == null) steps = runMenuTransition();
				// The yielded value is either a Coroutine from StartCoroutine or null from the
				// polling loops below.
				if(steps.MoveNext()) return Yield(2, steps.Current);
				// Reached only after runMenuTransition has run past its last line, including the
				// final isMenuInit assignment.
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Each branch condition has the form (name matches &amp;&amp; target panel inactive)
			/// || (link_id present &amp;&amp; cgy matches), because &amp;&amp; binds tighter than
			/// ||. A button named menu_leagueButton is ignored while leagueTopPanel is already
			/// active, but any button whose link_id cgy is "16" enters the league branch even then.
			/// Components used as conditions rely on UnityEngine.Object converting to false when
			/// missing.
			/// </summary>
			private IEnumerator<Coroutine> runMenuTransition(){
				// Started and not awaited, so these two coroutines run alongside the rest of this
				// sequence.
				owner.StartCoroutine_Auto(((bookControlScript) owner.gameObject.GetComponent(typeof(bookControlScript))).getOutPlayerBook());
				owner.StartCoroutine_Auto(((matchControlScript) owner.gameObject.GetComponent(typeof(matchControlScript))).menuButtonUserMatchTerm());
				// comboBook and playerBook are static collections, so clearing them here affects
				// every other reader of dataControlScript.
				dataControlScript.comboBook.Clear();
				dataControlScript.playerBook.Clear();
				// Turned on for every tap; only the final else branch below turns it off again
				// here, so the other branches leave it for later steps to hide.
				owner.clearScreen.gameObject.SetActive(true);
				// League branch. The first-time path, taken while the ttrLeague key is absent,
				// loads the tutorial panel, sets the key and opens the tutorial window; later taps
				// only check the date and send leagueTopPanelActive.
				if(((Object)button.gameObject).name == "menu_leagueButton" && !owner.leagueTopPanel.gameObject.activeInHierarchy || button.gameObject.GetComponent(typeof(link_id)) && ((link_id) button.gameObject.GetComponent(typeof(link_id))).cgy == "16"){
					// Only the key's presence is tested, so any stored value counts as the
					// tutorial having been seen.
					if(!PlayerPrefs.HasKey("ttrLeague")){
						// Waits for the tutorial panel to be created under tutorialPanel before
						// the key is written, so a load that never finishes leaves the tutorial
						// pending for a later tap.
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialLeaguePanel", "dev_tutorialLeaguePanel", (owner.commonPanel.transform.Find("tutorialPanel") as Transform), new Vector3(0, 0, 0), new Vector3(1, 1, 1), "TUTORIAL"));
						//わざとintに変換して書き込んで飛ばす
						owner.menuButtonSpriteChange("league");
						// Writes 1, but later checks use HasKey alone.
						PlayerPrefs.SetInt("ttrLeague",1);
						Debug.Log("cache the ttrLeague");
						// Looks up the first league card so the two player sprites below can be
						// set before the transition shows it.
						Transform leagueCard = owner.leagueTopPanel.transform.Find("leagueCenterPanel/leagueCenterCardPanel/grid/leagueCardPrefab1");
						((spriteReplaceScript) (leagueCard.transform.Find("lowerCardPrefab/cardInfoPrefab/playerPanel/player") as Transform).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = 7233;
						((spriteReplaceScript) (leagueCard.transform.Find("upperCardPrefab/cardInfoPrefab/playerPanel/player") as Transform).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = 9608;
						// The transition runs after the card sprites are set and before the
						// tutorial window opens; tutrialWindowOn then finds the panel loaded at
						// the start of this branch.
						yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
						// Not awaited, so statusWindowInit below is sent while the tutorial window
						// may still be opening.
						owner.StartCoroutine_Auto(owner.tutrialWindowOn(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel").gameObject));
						// With RequireReceiver, Unity logs an error if no component on the owner's
						// object handles the message.
						owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
					}else{
						// checkDate runs to its end before the league panel is activated, and the
						// tapped button is passed along as the message argument.
						yield return owner.StartCoroutine(((gameControlScript) owner.gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
						owner.SendMessage("leagueTopPanelActive", button, SendMessageOptions.RequireReceiver);
					}
				}else if(((Object)button.gameObject).name == "menu_scoutButton" && !owner.scoutTopPanel.gameObject.activeInHierarchy){
					owner.menuButtonSpriteChange("scout");
					// The ttrScout key is only read in this branch; this code never sets it.
					if(!PlayerPrefs.HasKey("ttrScout")){
						// Repeats sendGetTutorialScout until dataControlScript.result equals 1;
						// the loop's only exit is that result.
						do{
							yield return owner.StartCoroutine(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetTutorialScout());
						}while(!(dataControlScript.result == 1));
						// The tutorial panel is placed with a z offset of 960, unlike the league
						// and edit tutorials at the origin.
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialScoutPanel", "dev_tutorialScoutPanel", (owner.commonPanel.transform.Find("tutorialPanel") as Transform), new Vector3(0, 0, 960), new Vector3(1, 1, 1), "TUTORIAL"));
						// Closes the league tutorial window first, if it is still in the scene, so
						// the two tutorials are not shown at once.
						if(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel") != null){
							yield return owner.StartCoroutine(owner.tutorialWindowOff(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialLeaguePanel").gameObject));
						}
						// Started without waiting, directly after the panel it targets was created
						// by the awaited load above.
						owner.StartCoroutine_Auto(owner.tutrialWindowOn(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutPanel").gameObject));
						// Hides the loading panel only on this first-time path.
						NGUITools.SetActive(owner.loadingPanel.gameObject, false);
					}else{
						// On later visits only checkDate runs before the window opens.
						yield return owner.StartCoroutine(((gameControlScript) owner.gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
					}
					// activeWindow is awaited before doTransition, so the target window exists and
					// is active when the transition starts.
					yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
					yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
					// Sent after the transition has finished.
					owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
				}else if(((Object)button.gameObject).name == "menu_editButton" && !owner.editTopPanel.gameObject.activeInHierarchy || button.gameObject.GetComponent(typeof(link_id)) && ((link_id) button.gameObject.GetComponent(typeof(link_id))).cgy == "17"){
					// Edit branch. editPanelType is set to 0 here, while the battle branch sets it
					// to 1, so code that reads it can tell which screen opened the formation
					// editor.
					owner.menuButtonSpriteChange("edit");
					editControlScript.editPanelType = 0;
					// The first-time path loads the edit tutorial and closes the scout result
					// tutorial if it is still present.
					if(!PlayerPrefs.HasKey("ttrEdit")){
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialEditTopPanel", "dev_tutorialEditTopPanel", (owner.commonPanel.transform.Find("tutorialPanel") as Transform), new Vector3(0, 0, 0), new Vector3(1, 1, 1), "TUTORIAL"));
						// A Transform used as a condition is false when Find returns nothing, so
						// the close step is skipped when that panel was never created.
						if(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutResult2Panel")){
							yield return owner.StartCoroutine(owner.tutorialWindowOff(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialScoutResult2Panel").gameObject));
						}
						owner.StartCoroutine_Auto(owner.tutrialWindowOn(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel").gameObject));
					}
					// formShopButton is shown only when managerProcessMode is present and equal to
					// 1; a missing key or any other value hides it. The Boo runtime equality
					// compares the boxed value with 1, not the reference.
					if(dataControlScript.maintenance_detail.ContainsKey("managerProcessMode")){
						if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["managerProcessMode"], 1)){
							(owner.editTopPanel.transform.Find("topPanel/formShopButton") as Transform).gameObject.SetActive(true);
						}else{
							(owner.editTopPanel.transform.Find("topPanel/formShopButton") as Transform).gameObject.SetActive(false);
						}
					}else{
						(owner.editTopPanel.transform.Find("topPanel/formShopButton") as Transform).gameObject.SetActive(false);
					}
					// Badges are refreshed before the transition so the screen opens with the
					// right badge state.
					owner.editTopBadgeOnOff();
					// The formation tab state and the tab replacement message below are set only
					// after the transition has finished.
					yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
					//タブ位置保存
					editControlScript.currentFormTab = dataControlScript.mainDeck;
					//編集画面内の3つの編集タブをアクティブに
					owner.SendMessage("editFormationTabReplace", SendMessageOptions.RequireReceiver);
					//グレー システムメッセージ メールポップアップ
					owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
				}else if(((Object)button.gameObject).name == "menu_challeButton" && !((owner.challengePanel.transform.Find("challengeTop1Panel") != null || owner.challengePanel.transform.Find("challengeTop2Panel") != null) && (owner.challengePanel.transform.Find("challengeTop1Panel").gameObject.activeInHierarchy || owner.challengePanel.transform.Find("challengeTop2Panel").gameObject.activeInHierarchy)) || button.gameObject.GetComponent(typeof(link_id)) && ((link_id) button.gameObject.GetComponent(typeof(link_id))).cgy == "0"){
					// Challenge branch. It starts only when the named button is tapped while
					// neither challenge top panel is active, or when link_id cgy is "0".
					// isMenuStart gates the whole branch.
					bool isMenuStart = false;
					// isMenuInit is false until the first run of this sequence has reached its
					// end, so the first tap skips the request and later taps must fetch challenge
					// data with result 1 before anything opens.
					if(owner.isMenuInit){
						yield return owner.StartCoroutine(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetChallengeData());
						if( dataControlScript.result == 1 ) isMenuStart = true;
					}else{
						isMenuStart = true;
					}
					// When the fetch fails, nothing below runs and the shared cleanup follows
					// directly.
					if(isMenuStart){
						owner.menuButtonSpriteChange("challe");
						// Both top panels and both headers are loaded every time; the panels are
						// placed at an offset position, and the code further down picks which pair
						// becomes active.
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop1Panel", "challengeTop1Panel", owner.challengePanel.transform, new Vector3(5000.0F, -2000.0F, 0F), new Vector3(1, 1, 1), "CHALLENGE"));
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop1Headder", "challengeTop1Headder", owner.challengePanel.transform, new Vector3(0, 0, -20), new Vector3(1, 1, 1), "CHALLENGE"));
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop2Panel", "challengeTop2Panel", owner.challengePanel.transform, new Vector3(5000.0F, -2000.0F, 0F), new Vector3(1, 1, 1), "CHALLENGE"));
						yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("challengeTop2Headder", "challengeTop2Headder", owner.challengePanel.transform, new Vector3(0, 0, -20), new Vector3(1, 1, 1), "CHALLENGE"));
						// The victory counter is added under the type 2 header only for type 2 and
						// only when CheckChallengeData accepts the current challenge data.
						if(dataControlScript.challengeType == 2 && ChallengeVictoryCounter.instance.CheckChallengeData(dataControlScript.challenge)) {
							loadControlScript loader = owner.gameObject.GetComponent(typeof(loadControlScript)) as loadControlScript;
							// The load's parent is found by name, so it relies on
							// challengeTop2Headder having been created by the awaited load above.
							yield return owner.StartCoroutine(loader.LoadAndCreateObject("ChallengeVictoryCounterPrefab", "ChallengeVictoryCounterPrefab", owner.challengePanel.transform.Find("challengeTop2Headder"), new Vector3(0, 90, 0), new Vector3(1, 1, 1), "CHALLENGE"));
						}
						// First-time path: hides the intro tutorial if present, loads the
						// challenge tutorial and forces challenge type 1.
						if(!PlayerPrefs.HasKey("ttrChallenge")){
							if(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel") != null) (owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel")as Transform).gameObject.SetActive(false);
							yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialChallengePanel", "dev_tutorialChallengePanel", (owner.commonPanel.transform.Find("tutorialPanel") as Transform), new Vector3(0, 0, 46), new Vector3(1, 1, 1), "TUTORIAL"));
							while(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel") == null) yield return null;
							owner.StartCoroutine_Auto(owner.tutrialWindowOn(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengePanel").gameObject));
							// Forcing type 1 makes the tutorial always open on the type 1 panel
							// and header.
							dataControlScript.challengeType = 1;
							owner.challengeTopPanel = owner.challengePanel.transform.Find("challengeTop1Panel");
							owner.challengeTopHeadder = owner.challengePanel.transform.Find("challengeTop1Headder");
							(owner.challengePanel.transform.Find("challengeTop1Headder/changeChallengeTypeButton/animPanel/badge") as Transform).gameObject.SetActive(((dataControlScript) owner.gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
						}else{
							yield return owner.StartCoroutine(((gameControlScript) owner.gameObject.GetComponent(typeof(gameControlScript))).checkDate(true));
							// Until first_show_event_challenge exists in PlayerPrefs, type 1 is
							// used whatever challengeType held; this code never sets that key.
							if(!PlayerPrefs.HasKey("first_show_event_challenge")) dataControlScript.challengeType = 1;
							// Type 2 selects the second panel and header, shows its badge and
							// calls latestCache("challenge"); any other value falls back to the
							// first pair.
							if(dataControlScript.challengeType == 2){
								owner.challengeTopPanel = owner.challengePanel.transform.Find("challengeTop2Panel").transform;
								owner.challengeTopHeadder = owner.challengePanel.transform.Find("challengeTop2Headder").transform;
								(owner.challengePanel.transform.Find("challengeTop2Headder/pageNameBarPrefab/badge") as Transform).gameObject.SetActive(((dataControlScript) owner.gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
								(owner.gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).latestCache("challenge");
							}else{
								// Type 1 path: the badge is under changeChallengeTypeButton rather
								// than pageNameBarPrefab.
								owner.challengeTopPanel = owner.challengePanel.transform.Find("challengeTop1Panel").transform;
								owner.challengeTopHeadder = owner.challengePanel.transform.Find("challengeTop1Headder").transform;
								(owner.challengePanel.transform.Find("challengeTop1Headder/changeChallengeTypeButton/animPanel/badge") as Transform).gameObject.SetActive(((dataControlScript) owner.gameObject.gameObject.GetComponent(typeof(dataControlScript))).checkBadge("challenge"));
							}
						}
						//アクティブになるものをいれかえて
						(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[0] = owner.challengeTopPanel.gameObject;
						(button.gameObject.GetComponent(typeof(transitionButtonScript)) as transitionButtonScript).openUI[3] = owner.challengeTopHeadder.gameObject;
						// The panel must be active before makeChallengeWindow fills its
						// challengeWindowPanel.
						yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
						//チャレンジ忘れずに作る
						yield return owner.StartCoroutine(((makeChallengeWindowScript) (owner.challengeTopPanel.transform.Find("challengeWindowPanel") as Transform).gameObject.GetComponent(typeof(makeChallengeWindowScript))).makeChallengeWindow(dataControlScript.challengeType));
						// The transition waits on the filled window, so it never shows an empty
						// challenge panel.
						yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
						owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
					}
				}else if(((Object)button.gameObject).name == "menu_otherButton" && !owner.otherTopPanel.gameObject.activeInHierarchy || button.gameObject.GetComponent(typeof(link_id)) && ((link_id) button.gameObject.GetComponent(typeof(link_id))).cgy == "19"){
					//ロードの前にバッジだ
					yield return owner.StartCoroutine(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).getOtherTopData());
					if(dataControlScript.result == 1){
						owner.menuButtonSpriteChange("other");
						// The first-time path hides the match result tutorial only if it exists
						// and is active, then loads the achievement intro tutorial.
						if(!PlayerPrefs.HasKey("ttrAchievement")){
							if(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel") != null && (owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel") as Transform).gameObject.activeSelf == true) (owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialMatchResultPanel") as Transform).gameObject.SetActive(false);
							yield return owner.StartCoroutine(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialAMIntroPanel", "dev_tutorialAMIntroPanel", owner.commonPanel.transform.Find("tutorialPanel") as Transform, new Vector3(0, 0, 0), new Vector3(1, 1, 1), "TUTORIAL"));
							while(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialAMIntroPanel") == null) yield return null;
							owner.StartCoroutine_Auto(owner.tutrialWindowOn(owner.commonPanel.transform.Find("tutorialPanel/dev_tutorialAMIntroPanel").gameObject));
						}
						//トップ作成
						yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
						// The other top window is built by a message handler on the owner's
						// object; RequireReceiver makes a missing handler an error.
						owner.SendMessage("makeOtherTopWindow", SendMessageOptions.RequireReceiver);

						// The status window is reset last, after the top window has been built.
						owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
					}
				}else if(((Object)button.gameObject).name == "menu_battleButton" && !owner.userMatchTopPanel.gameObject.activeInHierarchy || button.gameObject.GetComponent(typeof(link_id)) && ((link_id) button.gameObject.GetComponent(typeof(link_id))).cgy == "18"){
					//ユーザーマッチ
					//マッチ中なの？
					bool matchBln = false;
					// Guarded against null here, unlike the managerProcessMode check in the edit
					// branch.
					if(dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("userMatch")){
						if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["userMatch"], 0)) matchBln = true;else matchBln = false;
					}
					// getUserMatch runs first; getDeck runs only after it succeeds.
					if(!matchBln){
						// Both requests report through the static dataControlScript.result, so
						// each is read right after its own request.
						yield return owner.StartCoroutine(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true));
						if(dataControlScript.result == 1){
							yield return owner.StartCoroutine(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).getDeck());
							// The screen switch, labels and transition need both requests to
							// succeed; the cup button setup below needs only getUserMatch.
							if(dataControlScript.result == 1){
								owner.menuButtonSpriteChange("battle");
								// The pokeLeaguer button is disabled when maintenance_detail is
								// null, has no pokeleaguerMainte key, or that value reads "2"; in
								// every other case the following else-if condition holds, so
								// exactly one of the two blocks runs.
								if(dataControlScript.maintenance_detail == null || !dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") || dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() == "2") {
									//プレリーグは、pokeleaguerMainte => 2
									(owner.pokeLeaguerButton.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
									// The disabled state hides the count and labels and shows
									// closePanel; the enabled block below reverses each of these
									// six children.
									owner.pokeLeaguerButton.transform.Find("count").gameObject.SetActive(false);
									owner.pokeLeaguerButton.transform.Find("rateMatch").gameObject.SetActive(false);
									owner.pokeLeaguerButton.transform.Find("DescriptionLabel").gameObject.SetActive(false);
									owner.pokeLeaguerButton.transform.Find("nameLabel").gameObject.SetActive(false);
									owner.pokeLeaguerButton.transform.Find("labelPanel").gameObject.SetActive(false);
									owner.pokeLeaguerButton.transform.Find("closePanel").gameObject.SetActive(true);
									//プレリーグデッキタブを押せなくする
									(owner.pokeLeaguerDeckTab.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
									(owner.pokeLeaguerDeckTab.transform.parent.transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = "Coming Soon...";
									(owner.pokeLeaguerDeckTab.transform.parent.transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).color = new Color(1, 1, 1, 0.62f);
								} else 
								if(dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() != "2"){
									(owner.pokeLeaguerButton.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
									// Enabled state: the collider and every child turned off by
									// the disabled block are switched back on.
									owner.pokeLeaguerButton.transform.Find("count").gameObject.SetActive(true);
									owner.pokeLeaguerButton.transform.Find("rateMatch").gameObject.SetActive(true);
									owner.pokeLeaguerButton.transform.Find("DescriptionLabel").gameObject.SetActive(true);
									owner.pokeLeaguerButton.transform.Find("nameLabel").gameObject.SetActive(true);
									owner.pokeLeaguerButton.transform.Find("labelPanel").gameObject.SetActive(true);
									// closePanel is hidden again in the enabled state.
									owner.pokeLeaguerButton.transform.Find("closePanel").gameObject.SetActive(false);
									(owner.pokeLeaguerDeckTab.gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
									(owner.pokeLeaguerDeckTab.transform.parent.transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("1172");
									(owner.pokeLeaguerDeckTab.transform.parent.transform.Find("tabName5Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).color = new Color(1, 1, 1, 1);

									//プレリーグのカウント
									Dictionary<string, object> df = (Dictionary<string, object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.userMatch["user_friend_league"], typeof(Dictionary<string, object>));
									(owner.pokeLeaguerButton.transform.Find("count").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("1269") + df["change_cnt"] + languageControlScript.getWord("677");
								}
								//ランキングマッチのカウント
								var ab = dataControlScript.userMatch;
								// friend_match_cnt is read as a string and parsed into an int for
								// the friendMatchButton count label.
								int ac = UnityBuiltins.parseInt((ab["friend_match_cnt"]).ToString());
								(((owner.userMatchTopPanel.transform.Find("matchPanel/friendMatchButton/count") as Transform).gameObject.GetComponent(typeof(UILabel)) as UILabel)).text = languageControlScript.getWord("676") + ac + languageControlScript.getWord("677");
								// Marks the editor as opened from the battle screen, before the
								// transition and the formation tab message.
								editControlScript.editPanelType = 1;
								//フッター忘れずに作る
								yield return owner.StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
								//タブ位置保存
								editControlScript.currentFormTab = 4;
								//編集画面内の3つの編集タブをアクティブに
								owner.SendMessage("editFormationTabReplace2", SendMessageOptions.RequireReceiver);
								//グレー システムメッセージ メールポップアップ
								owner.SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
							}
							// bln is true only when maintenance_detail has cupMatch equal to 2;
							// that case locks the cup button and shows the "Coming Soon..." texts.
							bool bln = false;
							if(dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch") && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 2)) bln = true;
							// Unlocked state: the labels, sound, message, tab 6 and character
							// panels are reset first, and the cup info or the maintenance value
							// then adjusts them.
							if(bln == false){
								// Hides the lock overlay that the locked branch turns on.
								owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel").gameObject.SetActive(false);
								(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("296");
								(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("294");
								owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
								(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).enabled = true;
								(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent(typeof(UIButtonSound)) as UIButtonSound).enabled = true;
								(owner.userMatchTopPanel.transform.Find("formationTabPanel/formationButton6").gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = true;
								(owner.userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("678");
								owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
								owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
								// Default image state: characterPanel2 on and characterPanel off,
								// until the item type checks below change it.
								owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
								//カップ大会なので
								bool cupItemBln = false;
								Dictionary<string, object> cupInfo = null;
								// cupInfo is used only when userMatch has a non-null cup entry;
								// otherwise the maintenance cupMatch value decides the layout.
								if(dataControlScript.userMatch.ContainsKey("cup") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.userMatch["cup"], null)){
									cupInfo = (Dictionary<string, object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.userMatch["cup"], typeof(Dictionary<string, object>));
									cupItemBln = true;
								}
								// entry_flg "1" shows DescriptionLabel, and start_flg "1" shows
								// DescriptionLabel2 and labelPanel; other values hide them.
								if(cupItemBln == true){
									//カップ大会の場合entry_flgなどを見よう
									if(cupInfo["entry_flg"].ToString() == "1") owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
									else owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
									//開催フラグによってラベルを調整
									if(cupInfo["start_flg"].ToString() == "1"){
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
									}else{
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
									}
									//画像の調整
									int get_item_type = ObdaFen.ArrayUtil.GetValueInt(cupInfo,"get_item_type",0);
									// Type 2 with a non-empty get_item_id shows characterPanel
									// with the sprite named by that id; an empty id shows
									// characterPanel2.
									if(get_item_type == 2){
										if(cupInfo["get_item_id"].ToString() != "" ){
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);
											// The id text itself becomes the sprite name passed to
											// spriteReplace.
											string cupImgName1 = cupInfo["get_item_id"].ToString();
											((widgetControlScript) owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(cupImgName1, owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject, 1);
										}else{
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);
										}
									}else if(get_item_type == 1){
										if(cupInfo["get_item_id"].ToString() != "" ){
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(true);
											// get_item_type is parsed again here from the same
											// entry, so it is 1 in this call.
											string cupItemPaneName = ((widgetControlScript) owner.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(cupInfo["get_item_type"].ToString()), UnityBuiltins.parseInt(cupInfo["get_item_id"].ToString()));
											((owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item") as Transform).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = cupItemPaneName;
											((owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item") as Transform).gameObject.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();
										}else{
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);
										}
									}else if(get_item_type == 6){
										//ここに持っているスペルチケットの画像を表示する
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(true);
										((owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item") as Transform).gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "formation001";
										((owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item") as Transform).gameObject.GetComponent(typeof(UISprite)) as UISprite).MakePixelPerfect();
										// localScale returns a copy of the Vector3, so each change
										// is made on the copy and written back; the x write
										// happens before y is read again, so both values stick.
										Vector3 itemScaleX = owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale;
										// x becomes 70.66 while the other two components keep
										// their pixel-perfect values.
										itemScaleX.x = 70.66F;
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale = itemScaleX;
										Vector3 itemScaleY = owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale;
										// y becomes 104.0 on a fresh copy that already holds the
										// new x.
										itemScaleY.y = 104.0F;
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localScale = itemScaleY;
										Vector3 itemPosition = owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localPosition;
										// Only the y position moves, to 40.50; x and z stay as
										// they were.
										itemPosition.y = 40.50F;
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel/item").localPosition = itemPosition;
									}else{
										// Any other item type uses characterPanel2 and hides the
										// item panel.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/itemPanel").gameObject.SetActive(false);
									}
									// The cup name shows only when it is non-null and non-empty,
									// entry_flg is not "1" and start_flg is "1"; in every other
									// case the label is hidden.
									if(!System.Object.ReferenceEquals(cupInfo["cup_name"],null) && cupInfo["cup_name"].ToString() != "" && cupInfo["entry_flg"].ToString() != "1" && cupInfo["start_flg"].ToString() == "1"){
										(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = cupInfo["cup_name"].ToString();
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(true);

									}else owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
								}else if(dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch")){
									// Without cup info, each cupMatch value has its own layout: 3
									// and 6 try the admin cupDisplay_id image, 4 calls
									// cupDisplaySet, 0 or 1 hide everything, and 5 shows the
									// labels with characterPanel2. Any other value keeps the
									// defaults set above.
									if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 3)){
										//カップ大会受付中(カップ大会中止)
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);

										// A cupDisplay_id that is present, non-null and not the
										// empty string is used as the sprite name for
										// characterPanel; otherwise characterPanel2 is shown.
										if(dataControlScript.admin.ContainsKey("cupDisplay_id")){
											if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty)){
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
												string cupImgName2 = dataControlScript.admin["cupDisplay_id"].ToString();
												((widgetControlScript) owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(cupImgName2, owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject, 1);
											}else{
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
											}
										}else{
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
										}
										// The cup name is hidden for value 3.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);

									}else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 4)){
										// Value 4 shows DescriptionLabel2 and labelPanel and
										// leaves the image to cupDisplaySet.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
										//画像表示
										owner.cupDisplaySet();
									}else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 0) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 1)){
										//まだ大会がありません
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
										// Value 0 or 1 hides all three label elements and falls
										// back to characterPanel2.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
										//画像がない
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
										//四角で囲む奴がない
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
										//名前もない
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
									}else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 5)){
										// Value 5 shows all three label elements but no cup image
										// or name.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);

										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);
									} else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 6)){
										// Value 6 shows the labels and characterPanel first; the
										// cupDisplay_id check below can still switch to
										// characterPanel2.
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);
										owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/cupNameLabel").gameObject.SetActive(false);

										// Same image rule as for value 3.
										if(dataControlScript.admin.ContainsKey("cupDisplay_id")){
											if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty)){
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(true);
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(false);
												string cupImgName = dataControlScript.admin["cupDisplay_id"].ToString();
												((widgetControlScript) owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(cupImgName, owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject, 1);
											}else{
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
												owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
											}
										}else{
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel").gameObject.SetActive(false);
											owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/characterPanel2").gameObject.SetActive(true);
										}
									}
								}
							}else{
									// Locked state for cupMatch 2: it reverses the unlocked setup,
									// disabling the button's message, sound and tab 6 collider.
									owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/lockPanel").gameObject.SetActive(true);
									(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/nameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = "？？？？";
									(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel2").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = "Coming Soon...";
									owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/DescriptionLabel").gameObject.SetActive(false);
									(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent(typeof(UIButtonMessage)) as UIButtonMessage).enabled = false;
									(owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton").gameObject.GetComponent(typeof(UIButtonSound)) as UIButtonSound).enabled = false;
									(owner.userMatchTopPanel.transform.Find("formationTabPanel/formationButton6").gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = false;
									(owner.userMatchTopPanel.transform.Find("formationTabPanel/tabName6Label").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = "Coming Soon...";
									// labelPanel is hidden only in the locked state; the unlocked
									// path sets it according to the cup data.
									owner.userMatchTopPanel.transform.Find("matchPanel/cupMatchButton/labelPanel").gameObject.SetActive(false);
							}
						}
						// Runs whenever the userMatch maintenance check let this branch through,
						// even if a request above failed.
						owner.cupBadgeOnOff();

						// Needs isMenuInit, so the first run of this sequence never clears the
						// attention flag; later taps refresh the challenge cache once and then
						// clear it.
						if(dataControlScript.isChallengeAttention && owner.isMenuInit){
							(owner.gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript).latestCache("challenge");
							// Cleared after latestCache so the refresh happens only once per
							// raised flag.
							dataControlScript.isChallengeAttention = false;
						}
					}else{
						// The popup is started through the UIControlScript component on the
						// owner's object and is not awaited.
						owner.StartCoroutine_Auto((owner.gameObject.GetComponent(typeof(UIControlScript)) as UIControlScript).openInfoPopUp(languageControlScript.getWord("679")));
					}
				}else{
					// No branch matched, for example a tap on a menu button whose panel is already
					// open, so the clear screen turned on at the start is hidden again.
					owner.clearScreen.gameObject.SetActive(false);
				}
				// Shared cleanup that runs after every branch, including failed requests and the
				// no-match case.
				owner.SendMessage("getOtherInfoCount", SendMessageOptions.RequireReceiver);
				// The USERMATCH and EDIT groups are destroyed after any tap except the league
				// button.
				if(((Object)button.gameObject).name != "menu_leagueButton"){
					((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("USERMATCH");
					((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDIT");
				}
				// The league button uses the coroutine destroyAMs2, started without waiting; every
				// other button calls destroyAMs directly.
				if(((Object)button.gameObject).name == "menu_leagueButton") owner.StartCoroutine_Auto(((achievementControlScript) owner.gameObject.GetComponent(typeof(achievementControlScript))).destroyAMs2()); else ((achievementControlScript) owner.gameObject.GetComponent(typeof(achievementControlScript))).destroyAMs();
				((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOK");
				((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDETAIL");
				((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDISCOVER");
				// Badges are refreshed only once isTutorialEnd is set.
				if(owner.isTutorialEnd) owner.menuButtonBadgeOnOf();
				// When a newest date is cached, it is saved to PlayerPrefs once and the flag is
				// cleared.
				if(editControlScript.isMostNewDateCache){
					// Copied into a local so each date part below is read from the same value.
					var asd = editControlScript.mostNewDate;
					// Parts are not zero-padded: a time of 9 hours, 5 minutes and 3 seconds is
					// written as 9:5:3, and a single-digit month or day is written the same way
					// after the year.
					string memo = asd.Year.ToString() + "-" + asd.Month.ToString() + "-" + asd.Day.ToString() + " " + asd.Hour.ToString() + ":" + asd.Minute.ToString() + ":" + asd.Second.ToString();
					// Stored under ShowPlayerList as the text built above.
					PlayerPrefs.SetString("ShowPlayerList", memo);
					NDebug.NDebugLog(memo);
					// Cleared so the same date is not written again on the next tap.
					editControlScript.isMostNewDateCache = false;
				}
				// setSorted(-1) runs after every button except the edit button.
				if(((Object)button.gameObject).name != "menu_editButton") ((windowGeneratorScript) owner.gameObject.GetComponent(typeof(windowGeneratorScript))).setSorted(-1);
				// The awake entry is removed from the shared player dictionary after any tap, if
				// it is present.
				if(DataControlBase.player.ContainsKey("awake")){
					DataControlBase.player.Remove("awake");
					//一応ログに残しとく？
					NDebug.NDebugLog("RemoveAwake");
				}
				// Set at the very end, so if the sequence stops before this line the next tap is
				// still treated as the first for the challenge fetch and the attention check.
				owner.isMenuInit = true;
			}
		}
	}
}
