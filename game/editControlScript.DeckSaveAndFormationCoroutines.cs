/*
 * Coroutine bodies for the edit screen's deck buttons: leaving deck settings, saving a deck (with
 * an optional confirmation first), copying, deleting, creating, selecting and promoting
 * formations, and leaving the player replace list. Each generator holds the owning
 * editControlScript, and most also hold the pressed button. Most of them wait on a server-send
 * coroutine from dataControlScript and then branch on the static dataControlScript.result: 1
 * refreshes the edit state and plays the button's transition, while -3 shows a message popup and
 * reloads the game. The PlayerPrefs key "ttrEdit" marks the edit tutorial as finished; while it is
 * missing, several steps load, show or hide panels under commonPanel's tutorialPanel. The static
 * currentFormTab picks the deck being worked on and indexes currentFormUniqueIDs as currentFormTab
 * - 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase
{
	internal sealed partial class OnEditSettingBackButtonGenerator : GenericGenerator<Coroutine>
	{
		internal sealed partial class OnEditSettingBackButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// A hand-written state machine: _state selects where to resume, and Yield(n, value)
			/// records n as the next state and hands value to the caller. Any state without a case
			/// runs the entry step.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				// State 1 is the finished state that finish sets, so any later call ends the
				// enumeration.
				case 1:
					return false;
				// State 2 resumes after the edit-mode transition and moves on to the tutorial
				// intro check.
				case 2:
					return showChallengeIntro();
				// State 3 resumes after SetTransitionAll has prepared the "back" child, then plays
				// that child's transition and resumes at 4.
				case 3:
					return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				// The tab is replaced only after the transition finishes, and then the intro check
				// runs as it does on the edit-mode path.
				case 4:
					owner.editFormationTabReplace();
					return showChallengeIntro();
				// States 5 and 6 both look for the loaded intro panel; state 6 keeps returning
				// here once per frame until the panel exists.
				case 5:
				case 6:
					return openChallengeIntro();
				default:
					UnityEngine.Debug.Log("editFlag = " + owner.editFlag);
					// In edit mode, the confirm popup's OK button is rewired to open editTopPanel
					// and call editFormationTabReplace, so confirming leaves edit mode through the
					// same tab refresh that state 4 uses.
					if (owner.editFlag)
					{
						change1Tag = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp;
						change2Tag = change1Tag.transform.Find("editPopUpEditSettingBackOKButton").transform;
						((transitionButtonScript)change2Tag.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = owner.UIControl.editTopPanel.gameObject;
						((UIButtonMessage)change2Tag.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "editFormationTabReplace";
						// While the tutorial is unfinished, the back-button tutorial panel is
						// hidden before the popup transition plays.
						if (!PlayerPrefs.HasKey("ttrEdit"))
						{
							owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditBackPanel").gameObject.SetActive(false);
						}
						return Yield(2, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					((transitionInfos)button.transform.Find("back").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
					((transitionInfos)button.transform.Find("back").gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editTopPanel";
					((transitionInfos)button.transform.Find("back").gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/statusPanel";
					((transitionInfos)button.transform.Find("back").gameObject.GetComponent(typeof(transitionInfos))).openUI[2] = "mainPanel/menuBottomPanel";
					// Outside edit mode, the back child is given three UI paths to open (edit top
					// panel, status panel, bottom menu) before SetTransitionAll runs. State 3 then
					// plays its transition.
					return Yield(3, owner.StartCoroutine_Auto(((transitionInfos)button.transform.Find("back").gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
				}
			}

			/// <summary>
			/// Ends at once when the tutorial is already finished. Otherwise it hides the back
			/// tutorial panel and starts loading the challenge intro prefab into tutorialPanel,
			/// resuming at state 5.
			/// </summary>
			private bool showChallengeIntro()
			{
				if (PlayerPrefs.HasKey("ttrEdit"))
				{
					return finish();
				}
				if (owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditBackPanel") != null)
				{
					owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditBackPanel").gameObject.SetActive(false);
				}
				return Yield(5, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialChallengeIntroPanel", "dev_tutorialChallengeIntroPanel", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL")));
			}

			/// <summary>
			/// Waits one frame at a time until the intro panel can be found, then opens it and
			/// writes "ttrEdit", so later calls to showChallengeIntro finish immediately and the
			/// intro appears only once.
			/// </summary>
			private bool openChallengeIntro()
			{
				if (owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel") == null)
				{
					return YieldDefault(6);
				}
				owner.StartCoroutine_Auto(owner.UIControl.tutrialWindowOn(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel").gameObject));
				PlayerPrefs.SetInt("ttrEdit", 1);
				UnityEngine.Debug.Log("cache the ttrEdit");
				return finish();
			}

			/// <summary>
			/// YieldDefault only stores state 1; its return value is discarded and false is
			/// returned, so the enumeration ends now instead of yielding once more.
			/// </summary>
			private bool finish()
			{
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed class OnEditSettingSaveButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnEditSettingSaveButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		/// <summary>
		/// During the tutorial, the save tutorial panel is hidden as soon as save is pressed.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			UnityEngine.Debug.Log("pushed saveButton!!!");
			if (!PlayerPrefs.HasKey("ttrEdit") && owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSavePanel") != null)
			{
				owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSavePanel").gameObject.SetActive(false);
			}
			// Saving asks for confirmation first only when the tutorial is finished, a league game
			// is in progress, the main deck's tab is open and editPanelType is 0. In every other
			// case editSettingSave starts without being awaited.
			if (PlayerPrefs.HasKey("ttrEdit") && ((leagueControlScript)owner.gameObject.GetComponent(typeof(leagueControlScript))).checkDuringTheGame() && editControlScript.currentFormTab == dataControlScript.mainDeck && editControlScript.editPanelType == 0)
			{
				owner.editPopUpSaveCheck.gameObject.SetActive(true);
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)owner.editPopUpSaveCheck.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			else
			{
				UnityEngine.Debug.Log("editSettingSave");
				owner.StartCoroutine_Auto(owner.editSettingSave(button));
			}
		}
	}

	[Serializable]
	internal sealed class OnEditSettingSaveConfirmButtonGenerator : GenericGenerator<Coroutine>
	{
		internal editControlScript owner;

		public OnEditSettingSaveConfirmButtonGenerator(editControlScript self_)
		{
			owner = self_;
		}

		/// <summary>
		/// During the tutorial, the back-button tutorial prefab is loaded and awaited before it is
		/// searched for. Without the wait, Find could run before the panel exists.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			UnityEngine.Debug.Log("onEditSettingSaveConfirmButton");
			if (!PlayerPrefs.HasKey("ttrEdit"))
			{
				yield return owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialEditBackPanel", "dev_tutorialEditBackPanel", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL"));
				owner.StartCoroutine_Auto(owner.UIControl.tutrialWindowOn(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditBackPanel").gameObject));
			}
		}
	}

	[Serializable]
	internal sealed class EditSettingSaveGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public EditSettingSaveGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		/// <summary>
		/// The 16 entries of playerUniqueIDs are copied into a string array, and any value that is
		/// not a string is coerced by the Boo runtime, because the send methods take string IDs.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			string[] playerIDs = new string[16];
			for (int i = 0; i < 16; i++)
			{
				object playerID = editControlScript.playerUniqueIDs[i];
				if (!(playerID is string))
				{
					playerID = RuntimeServices.Coerce(playerID, typeof(string));
				}
				playerIDs[i] = (string)playerID;
			}
			bool isChangeTarget = false;
			// A substitution strategy is allowed only when "player_change_maintenance" equals "0"
			// and "player_change_target_decks" is neither null nor empty.
			if (dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], null) && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], null) && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
			{
				// Commas wrap the list so that only whole numbers match. For example, "1,3"
				// becomes ",1,3,": tab 3 finds ",3,", but tab 13 searches for ",13," and is not
				// counted as a target.
				string targetDecks = "," + dataControlScript.maintenance_detail["player_change_target_decks"].ToString() + ",";
				if (targetDecks.IndexOf("," + editControlScript.currentFormTab.ToString() + ",") != -1)
				{
					isChangeTarget = true;
				}
			}
			// With a target deck and a chosen strategy, the save goes through
			// sendDeckuseSubstitution with the strategy converted by SubstitutionStrToType;
			// otherwise sendDeck sends only the formation ID and the players.
			if (isChangeTarget && owner.playerChangeStrategy != string.Empty)
			{
				UnityEngine.Debug.Log("stratetyChange!!!!");
				yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendDeckuseSubstitution(editControlScript.currentFormTab, editControlScript.currentFormUniqueIDs[editControlScript.currentFormTab - 1], playerIDs, owner.SubstitutionStrToType(owner.playerChangeStrategy)));
			}
			else
			{
				UnityEngine.Debug.Log("no_stratetyChange!!!!");
				yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendDeck(editControlScript.currentFormTab, editControlScript.currentFormUniqueIDs[editControlScript.currentFormTab - 1], playerIDs));
			}
			// On success, edit mode ends. editDataInit is started but not awaited, while
			// editSettingInit2 runs synchronously before the transition.
			if (dataControlScript.result == 1)
			{
				owner.editFlag = false;
				owner.StartCoroutine_Auto(owner.editDataInit());
				owner.editSettingInit2();
				// During the tutorial, the save popup is loaded and set as the button's openPopUp
				// before doTransition, so the transition opens that popup. The popup's OK button
				// has its transitions prepared beforehand.
				if (!PlayerPrefs.HasKey("ttrEdit"))
				{
					yield return owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_editPopUpEditSettingSave", "dev_editPopUpEditSettingSave", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL"));
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_editPopUpEditSettingSave").gameObject;
					owner.StartCoroutine_Auto(((transitionInfos)owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_editPopUpEditSettingSave/EditSettingSaveOKButton").gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}
				else
				{
					yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}
			}
			else if (dataControlScript.result == -3)
			{
				// The message popup is awaited before the reload starts, so the message is shown
				// first.
				yield return owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("742")));
				owner.StartCoroutine_Auto(((gameControlScript)owner.gameObject.GetComponent(typeof(gameControlScript))).gameReload(1));
			}
		}
	}

	[Serializable]
	internal sealed class OnFormationCopyButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnFormationCopyButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Button names carry six leading characters before the deck key. For a name ending in
			// "12", deck entry "12" is looked up and 12 is passed as the copy source. A name
			// shorter than six characters makes Substring throw.
			owner.deckData = DataControlBase.deck[button.name.Substring(6)] as Dictionary<string, object>;
			// The copy sends the source deck's formation ID and player list to the current tab.
			yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendCreateDeck(editControlScript.currentFormTab, owner.deckData["form_unique_id"].ToString(), owner.deckData["set_player_ids"].ToString(), true, UnityBuiltins.parseInt(button.name.Substring(6))));
			if (dataControlScript.result == 1)
			{
				// After a successful copy, both league-entry flags are cleared before the edit
				// data and settings are rebuilt.
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				owner.isFromLeaguerParticipate = false;
				owner.isFromLeaguerHold = false;
				owner.StartCoroutine_Auto(owner.editDataInit());
				owner.StartCoroutine_Auto(owner.editSettingInit());
			}
			else if (dataControlScript.result == -3)
			{
				yield return owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
				owner.StartCoroutine_Auto(owner.gameControl.gameReload(1));
			}
		}
	}

	[Serializable]
	internal sealed class OnFormationDeleteButtonGenerator : GenericGenerator<Coroutine>
	{
		internal editControlScript owner;

		public OnFormationDeleteButtonGenerator(editControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The last remaining deck is never deleted.
			if (DataControlBase.deck.Count > 1)
			{
				yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendDeleteDeck(editControlScript.currentFormTab));
				if (dataControlScript.result == 1)
				{
					// A successful delete refreshes the formation tab. No button transition runs
					// here.
					owner.editFormationTabReplace();
				}
				else if (dataControlScript.result == -3)
				{
					yield return owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
					owner.StartCoroutine_Auto(owner.gameControl.gameReload(1));
				}
			}
		}
	}

	[Serializable]
	internal sealed class OnFormationChangeButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnFormationChangeButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The selected formation ID from the button name is stored for the current tab before
			// anything else; for example, tab 1 writes index 0. Setting editFlag afterwards makes
			// the settings back button take its edit-mode path.
			editControlScript.currentFormUniqueIDs[editControlScript.currentFormTab - 1] = button.name.Substring(6);
			yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			owner.editFlag = true;
			owner.StartCoroutine_Auto(owner.editSettingInit());
			owner.StartCoroutine_Auto(owner.deleteComboLine());
		}
	}

	[Serializable]
	internal sealed class OnFormationNewButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnFormationNewButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// A new deck uses the button-name suffix as its formation ID and the player list from
			// owner.deckData, so deckData must already hold the current deck. The -1 marks that no
			// source deck is copied.
			yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendCreateDeck(editControlScript.currentFormTab, button.name.Substring(6), owner.deckData["set_player_ids"].ToString(), true, -1));
			if (dataControlScript.result == 1)
			{
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				owner.StartCoroutine_Auto(owner.editDataInit());
				owner.StartCoroutine_Auto(owner.editSettingInit());
			}
			else if (dataControlScript.result == -3)
			{
				yield return owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
				owner.StartCoroutine_Auto(owner.gameControl.gameReload(1));
			}
		}
	}

	[Serializable]
	internal sealed class OnFormationToMainButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnFormationToMainButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// While a league game is in progress, a confirmation popup is shown instead of
			// changing the main deck right away.
			if (((leagueControlScript)owner.gameObject.GetComponent(typeof(leagueControlScript))).checkDuringTheGame())
			{
				owner.editPopUpMainChangeCheck.gameObject.SetActive(true);
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)owner.editPopUpMainChangeCheck.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			else
			{
				owner.StartCoroutine_Auto(owner.changeMainFormation(button));
			}
		}
	}

	[Serializable]
	internal sealed class ChangeMainFormationGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public ChangeMainFormationGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The current tab is sent as the new main deck.
			yield return owner.StartCoroutine(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendUpdateDeckMainFlg(editControlScript.currentFormTab));
			if (dataControlScript.result == 1)
			{
				owner.editFormationTabReplace();
				// The transition runs only when the button has a transitionButtonScript, so this
				// coroutine also works when called with a button that has none.
				if ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript)) != null)
				{
					yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}
			}
			else if (dataControlScript.result == -3)
			{
				yield return owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
				owner.StartCoroutine_Auto(owner.gameControl.gameReload(1));
			}
		}
	}

	[Serializable]
	internal sealed class OnPlayerReplaceListBackButtonGenerator : GenericGenerator<Coroutine>
	{
		internal GameObject button;

		internal editControlScript owner;

		public OnPlayerReplaceListBackButtonGenerator(GameObject button, editControlScript self_)
		{
			this.button = button;
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// In sub-edit mode only the button's own transition plays. Otherwise the back child's
			// transition is awaited first, and then backToEditSetting runs.
			if (owner.subEditFlag)
			{
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			else
			{
				yield return owner.StartCoroutine_Auto(((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				owner.backToEditSetting();
			}
		}
	}
}
