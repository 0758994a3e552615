using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using UnityEngine;

public partial class UIControlScript : UIControlBase {
	
	
	internal sealed partial class OnInternalLinkBannerGenerator : Boo.Lang.GenericGenerator<object> {
		internal sealed partial class OnInternalLinkBannerEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					// State 2 resumes after checkDate has completed, so the challenge window is
					// activated only after the date check returns.
					return Yield(3, dzd.StartCoroutine_Auto(((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
				case 3:
					// The challenge window is generated without being waited on; only the
					// transition that follows is awaited before state 4 runs.
					dzd.StartCoroutine_Auto(((windowGeneratorScript)((Component)dzd).gameObject.GetComponent(typeof(windowGeneratorScript))).makeChallengeWindow());
					return Yield(4, dzd.StartCoroutine_Auto(((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
				case 4:
					((Component)dzd).SendMessage("statusWindowInit", UnityEngine.SendMessageOptions.RequireReceiver);
					// State 4 ends here after the transition coroutine has finished, so the status
					// window is rebuilt only once the challenge screen is showing.
					break;
				case 5:
					// The main deck is set as the current formation tab before
					// editFormationTabReplace is sent, because that handler reads the tab.
					editControlScript.currentFormTab = dataControlScript.mainDeck;
					((Component)dzd).SendMessage("editFormationTabReplace", UnityEngine.SendMessageOptions.RequireReceiver);
					((Component)dzd).SendMessage("statusWindowInit", UnityEngine.SendMessageOptions.RequireReceiver);
					// The manager page is opened last, after the formation tab and status window
					// are ready.
					dzd.StartCoroutine_Auto(((managerControlScript)((Component)dzd).gameObject.GetComponent(typeof(managerControlScript))).onManagerPageButton(dzc));
					break;
				case 6:
					// A result of 1 from getUserMatch is the only value that leads on to the
					// friend-match screen; any other value hides the loading panel and ends the
					// generator without navigating.
					if (dataControlScript.result == 1)
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/friendMatchPanel/friendMatchTopPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/userMatchPanel/friendMatchPanel/friendMatchHeadderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// The bottom battle menu is prepared before the friend-match screen opens;
						// state 7 then switches the menu sprite and starts the match controller.
						return Yield(7, dzd.StartCoroutine_Auto(dzd.menuBattleButtonInit()));
					}
					NGUITools.SetActive(((Component)((UIControlScript)((Component)dzd).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
					break;
				case 7:
					dzd.menuButtonSpriteChange("battle");
					dzd.StartCoroutine_Auto(((matchControlScript)((Component)dzd).gameObject.GetComponent(typeof(matchControlScript))).onFrendMatchButton(dzc));
					break;
				case 8:
					// Same rule as the friend-match branch: only a result of 1 proceeds, and
					// anything else just hides the loading panel and stops.
					if (dataControlScript.result == 1)
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/cupMatchPanel/cupMatchTopPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/userMatchPanel/cupMatchPanel/cupMatchHedderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// The battle menu is initialised first here as well; state 9 continues
						// into the cup-match controller once this coroutine has finished.
						return Yield(9, dzd.StartCoroutine_Auto(dzd.menuBattleButtonInit()));
					}
					NGUITools.SetActive(((Component)((UIControlScript)((Component)dzd).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
					break;
				case 9:
					dzd.menuButtonSpriteChange("battle");
					dzd.StartCoroutine_Auto(((matchControlScript)((Component)dzd).gameObject.GetComponent(typeof(matchControlScript))).onCupMatchButton(dzc));
					break;
				default:
					// The default case is the first entry into the generator: link_id from the
					// current tip picks the target screen. Each comparison calls ToString on the
					// value, so a missing link_id key throws before any branch runs.
					if (dataControlScript.tips["link_id"].ToString() == "0")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[3];
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((UnityEngine.Component)dzd.challengePanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("challengeTop", dataControlScript.challengeType), "panel"))).gameObject;
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)dzd.statusPanel).gameObject;
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[2] = ((Component)dzd.menuBottomPanel).gameObject;
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = false;
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = false;
						dzd.menuButtonSpriteChange("challe");
						// This branch sets up the GameObject list on transitionButtonScript
						// directly, while the other branches give path strings to transitionInfos.
						// checkDate(true) is awaited before state 2 activates the window.
						return Yield(2, dzd.StartCoroutine_Auto(((gameControlScript)((Component)dzd).gameObject.GetComponent(typeof(gameControlScript))).checkDate(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "1")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[1];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerTopPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuButtonSpriteChange("edit");
						// editPanelType 0 is set before the window opens, so the edit screen opens
						// in its first mode.
						editControlScript.editPanelType = 0;
						// Unlike the other branches this yields a delegate to activeWindow rather
						// than a started coroutine, and state 5 runs once the generator is
						// resumed.
						return Yield(5, new System.Func<System.Collections.IEnumerator>(((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow));
					}
					// Link id 2 leads nowhere: the generator ends without any transition.
					if (dataControlScript.tips["link_id"].ToString() == "2")
					{
						break;
					}
					if (dataControlScript.tips["link_id"].ToString() == "3")
					{
						// Link ids 3 and 4 both fetch user match data first and differ only in the
						// state they resume in: 6 for friend matches and 8 for cup matches.
						return Yield(6, dzd.StartCoroutine_Auto(((dataControlScript)((Component)dzd).gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "4")
					{
						return Yield(8, dzd.StartCoroutine_Auto(((dataControlScript)((Component)dzd).gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true)));
					}
					if (dataControlScript.tips["link_id"].ToString() == "5")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link id 5 sizes openUI at two entries but fills in no paths, so which
						// panels open is left to onOtherInviteButton.
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherInviteButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "6")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherInheritPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherInheritButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "7")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherHelpPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherHelpButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "8")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherCampaignPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherCampaignButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "9")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherOptionPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherOptionButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "10")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherProfileEditPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((otherControlScript)((Component)dzd).gameObject.GetComponent(typeof(otherControlScript))).onOtherProfileEditButton(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "11")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/bookTopPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((bookControlScript)((Component)dzd).gameObject.GetComponent(typeof(bookControlScript))).bookStart(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "12")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/bookTopPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// Link ids 11 and 12 set up exactly the same transition and both call
						// bookStart.
						dzd.menuOtherButtonInit();
						dzd.StartCoroutine_Auto(((bookControlScript)((Component)dzd).gameObject.GetComponent(typeof(bookControlScript))).bookStart(dzc));
					}
					else if (dataControlScript.tips["link_id"].ToString() == "13")
					{
						((transitionButtonScript)dzc.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = null;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{
							String.Empty
						};
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/commonPanel/commonPopUpPanel/popUpReward2";
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = false;
						((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
						// This is the only branch that sets useWaitForResponse to false, because
						// no server response follows the popup.
						dzd.StartCoroutine_Auto(((transitionInfos)dzc.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
					}
					// Every branch that does not return a Yield comes here and finishes the
					// generator.
					break;
				}
				// YieldDefault(1) moves the generator to state 1, so any later MoveNext call
				// returns false at once.
				YieldDefault(1);
				return false;
			}
		}

	}

	[System.Serializable]
	internal sealed partial class MenuBattleButtonInitGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine> {
		
		/// <summary>
		/// The UIControlScript that owns this generator; it is handed to every enumerator that
		/// GetEnumerator creates.
		/// </summary>
		internal UIControlScript dze;
		
		public MenuBattleButtonInitGenerator(UIControlScript self_) {
			this.dze = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Each call to GetEnumerator returns a new MenuBattleButtonInitEnumerator with its own fields, so two runs of the
			// coroutine share no state.
			return new MenuBattleButtonInitEnumerator(dze);
		}

		[System.Serializable]
		internal sealed partial class MenuBattleButtonInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator {
			
			internal bool dzf;
			
			internal System.Collections.Generic.Dictionary<string, object> dzg;
			
			internal int dzh;
			
			internal bool dzi;
			
			internal bool dzj;
			
			internal System.Collections.Generic.Dictionary<string, object> dzk;
			
			internal string dzl;
			
			internal string dzm;
			
			internal UIControlScript dzn;
			
			public MenuBattleButtonInitEnumerator(UIControlScript self_) {
				this.dzn = self_;
			}
		}
	}
}
