/*
 * Routes a press on an in-game link banner to a screen inside UIControlScript, using a resumable
 * state machine that branches on the link_id string in dataControlScript.tips. The banner
 * enumerator's MoveNext starts in its default branch. That branch sets up the button's
 * transitionButtonScript and transitionInfos: which panels to open, and the status window, bottom
 * menu, black screen and wait-for-response flags. It then either starts a screen's own coroutine
 * and ends, or yields a Coroutine and records the state to resume at. The numbered states finish
 * the work after such a wait: challenge goes through 2, 3 and 4, edit through 5, friend match
 * through 6 and 7, and cup match through 8 and 9. Both match paths wait on
 * owner.menuBattleButtonInit, whose generator builds a fresh enumerator bound to the same
 * UIControlScript for each run, while shared values live in static fields of dataControlScript and
 * editControlScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;

public partial class UIControlScript : UIControlBase {
	
	
	internal sealed partial class OnInternalLinkBannerGenerator : Boo.Lang.GenericGenerator<object> {
		internal sealed partial class OnInternalLinkBannerEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {

			/// <summary>
			/// Resumes at _state. Yield(n, value) stores n as the next state and hands value out as
			/// the current item, so when Unity drives this as a coroutine, the next call comes only
			/// after a yielded Coroutine has finished. Reaching the end records state 1 and returns
			/// false, which ends the run.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				// State 1 is the finished state recorded by YieldDefault(1) at the end, so any
				// later MoveNext call stops at once.
				case 1:
					return false;
				case 2:
					// Challenge path, resumed after checkDate finished: opens the window through
					// the transitionButtonScript set up in the default branch, and waits for it
					// before state 3.
					return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
				case 3:
					// makeChallengeWindow is started but not waited on, so it runs alongside the
					// doTransition coroutine yielded next.
					owner.StartCoroutine_Auto(((windowGeneratorScript)((Component)owner).gameObject.GetComponent(typeof(windowGeneratorScript))).makeChallengeWindow());
					return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				// Last challenge step. statusWindowInit is sent with RequireReceiver, so Unity
				// logs an error if no component on the owner's GameObject has that method; the
				// break then ends the run.
				case 4:
					((Component)owner).SendMessage("statusWindowInit", UnityEngine.SendMessageOptions.RequireReceiver);
					break;
				case 5:
					// Edit path, resumed after link 1's yield: the formation tab is set to the
					// main deck before editFormationTabReplace and statusWindowInit are sent, then
					// the manager page coroutine is started without waiting.
					editControlScript.currentFormTab = dataControlScript.mainDeck;
					((Component)owner).SendMessage("editFormationTabReplace", UnityEngine.SendMessageOptions.RequireReceiver);
					((Component)owner).SendMessage("statusWindowInit", UnityEngine.SendMessageOptions.RequireReceiver);
					owner.StartCoroutine_Auto(((managerControlScript)((Component)owner).gameObject.GetComponent(typeof(managerControlScript))).onManagerPageButton(button));
					break;
				case 6:
					// Friend match path, resumed after getUserMatch(true). When result is 1, the
					// button gets the two friend-match panel paths and a GameObject array of the
					// same length, and the run waits on menuBattleButtonInit before state 7.
					if (dataControlScript.result == 1)
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/friendMatchPanel/friendMatchTopPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/userMatchPanel/friendMatchPanel/friendMatchHeadderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						return Yield(7, owner.StartCoroutine_Auto(owner.menuBattleButtonInit()));
					}
					// Any result other than 1 turns off the loading panel, found through the
					// UIControlScript component on the owner's GameObject, and ends the run.
					NGUITools.SetActive(((Component)((UIControlScript)((Component)owner).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
					break;
				case 7:
					// Runs once menuBattleButtonInit has finished: the menu sprite is set to
					// battle, and the friend match handler is started with the button but not
					// waited on.
					owner.menuButtonSpriteChange("battle");
					owner.StartCoroutine_Auto(((matchControlScript)((Component)owner).gameObject.GetComponent(typeof(matchControlScript))).onFrendMatchButton(button));
					break;
				case 8:
					// Cup match path: works like state 6, but with the cup-match panel paths, and
					// resumes at state 9.
					if (dataControlScript.result == 1)
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/cupMatchPanel/cupMatchTopPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/userMatchPanel/cupMatchPanel/cupMatchHedderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						return Yield(9, owner.StartCoroutine_Auto(owner.menuBattleButtonInit()));
					}
					// As in state 6, a failed request only hides the loading panel.
					NGUITools.SetActive(((Component)((UIControlScript)((Component)owner).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
					break;
				case 9:
					// Works like state 7, but starts the cup match handler.
					owner.menuButtonSpriteChange("battle");
					owner.StartCoroutine_Auto(((matchControlScript)((Component)owner).gameObject.GetComponent(typeof(matchControlScript))).onCupMatchButton(button));
					break;
				default:
					// Any state without a case lands here, which is where a run begins. Each test
					// calls ToString on link_id, so a stored number 3 and the string "3" both
					// match. An id outside 0 to 13 matches nothing and ends the run without a
					// transition.
					if (dataControlScript.tips["link_id"].ToString() == "0")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[3];
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((UnityEngine.Component)owner.challengePanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("challengeTop", dataControlScript.challengeType), "panel"))).gameObject;
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)owner.statusPanel).gameObject;
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = ((Component)owner.menuBottomPanel).gameObject;
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = false;
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = false;
						// Link 0 (challenge): the three GameObjects to open are the challenge
						// panel child named challengeTop + challengeType + panel, the status panel
						// and the bottom menu panel. Here closeStatusWindow is false, while every
						// later link sets it true.
						owner.menuButtonSpriteChange("challe");
						// checkDate(true) runs first and is waited on, and state 2 opens the
						// challenge window only after it finishes.
						return Yield(2, owner.StartCoroutine_Auto(((gameControlScript)((Component)owner).gameObject.GetComponent(typeof(gameControlScript))).checkDate(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "1")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[1];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerTopPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 1 (edit manager): transitionInfos names one panel path, and
						// editPanelType is set to 0 before the yield.
						owner.menuButtonSpriteChange("edit");
						editControlScript.editPanelType = 0;
						// Unlike the other waits, this yields the activeWindow method as a Func
						// delegate, not a started Coroutine; state 5 finishes the edit setup on
						// the next call.
						return Yield(5, new System.Func<System.Collections.IEnumerator>(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow));
					}
					if (dataControlScript.tips["link_id"].ToString() == "2")
					{
						// Link 2 has no action, and the break goes straight to the end of the run.
						break;
					}
					if (dataControlScript.tips["link_id"].ToString() == "3")
					{
						// Link 3 (friend match) requests match data with getUserMatch(true) and
						// waits; state 6 then reads dataControlScript.result.
						return Yield(6, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "4")
					{
						// Link 4 (cup match) makes the same request and continues in state 8.
						return Yield(8, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "5")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Links 5 to 12 follow one pattern: set the button's transitionInfos, call
						// menuOtherButtonInit, then start the target screen's coroutine with the
						// button and end without waiting.
						owner.menuOtherButtonInit();
						// The invite handler receives the button whose transitionInfos was just
						// set above.
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherInviteButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "6")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherInheritPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 6 opens the inherit panel under the shared other-panel header.
						owner.menuOtherButtonInit();
						// Started without waiting, like every handler in links 5 to 12.
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherInheritButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "7")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherHelpPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 7 opens the help panel under the same header.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherHelpButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "8")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherCampaignPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 8 opens the campaign panel under the same header.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherCampaignButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "9")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherOptionPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 9 opens the option panel under the same header.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherOptionButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "10")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherProfileEditPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 10 opens the profile edit panel under the same header.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((otherControlScript)((Component)owner).gameObject.GetComponent(typeof(otherControlScript))).onOtherProfileEditButton(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "11")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/bookTopPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Links 11 and 12 set the same book top panel and header and both start
						// bookStart, so they lead to the same screen.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((bookControlScript)((Component)owner).gameObject.GetComponent(typeof(bookControlScript))).bookStart(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "12")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/bookTopPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Same settings and handler as link 11.
						owner.menuOtherButtonInit();
						owner.StartCoroutine_Auto(((bookControlScript)((Component)owner).gameObject.GetComponent(typeof(bookControlScript))).bookStart(button));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "13")
					{
						((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = null;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
							String.Empty
						};
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/commonPanel/commonPopUpPanel/popUpReward2";
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = false;
						((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link 13 opens a popup, not panels. The GameObject list is set to null,
						// transitionInfos gets a single empty path plus the reward popup path, and
						// useWaitForResponse is false; SetTransitionAll is then started without
						// waiting.
						owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					}
					// Links 5 to 13 and unknown ids all leave through this break.
					break;
				}
				// Records the finished state before the final false, so any later call stops in
				// case 1.
				YieldDefault(1);
				return false;
			}
		}

	}

	[System.Serializable]
	internal sealed partial class MenuBattleButtonInitGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine> {
		
		/// <summary>
		/// The UIControlScript that this coroutine works on; each new enumerator gets it.
		/// </summary>
		internal UIControlScript owner;
		
		/// <summary>
		/// Binds the generator to its owner, and GetEnumerator reads this field each time it runs.
		/// </summary>
		public MenuBattleButtonInitGenerator(UIControlScript self_) {
			this.owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Each call to GetEnumerator returns a new MenuBattleButtonInitEnumerator with its own fields, so two runs of the
			// coroutine share no state.
			return new MenuBattleButtonInitEnumerator(owner);
		}

		[System.Serializable]
		internal sealed partial class MenuBattleButtonInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator {
			
			/// <summary>
			/// These are fields of the enumerator object, not locals in a method frame, so their
			/// values carry over from one MoveNext call to the next.
			/// </summary>
			internal bool userMatchMainte;
			
			internal System.Collections.Generic.Dictionary<string, object> userMatchObj;
			
			internal int count;
			
			internal bool cupMatchMainte;
			
			internal bool hasCupData;
			
			internal System.Collections.Generic.Dictionary<string, object> cupObj;
			
			internal string playerID;
			
			internal string itemSpriteName;
			
			/// <summary>
			/// Copied from the generator's owner when the enumerator is built.
			/// </summary>
			internal UIControlScript owner;
			
			/// <summary>
			/// Takes the owner from the generator's GetEnumerator, so every run works against the
			/// same UIControlScript.
			/// </summary>
			public MenuBattleButtonInitEnumerator(UIControlScript self_) {
				this.owner = self_;
			}
		}
	}
}
