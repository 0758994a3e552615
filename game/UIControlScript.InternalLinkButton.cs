/*
 * Routes a tap on an in-app link button to its destination. InterNalLinkButton reads two strings
 * from the button's link_id component. When link_url is empty, the cgy value selects a branch.
 * That branch fills the button's transitionInfos with panel paths, popup names and flags, then
 * either starts the transition coroutines or hands the button to a per-feature controller found on
 * this same GameObject. Any other link_url is opened outside the app. The button's
 * transitionButtonScript targets are cleared before any branch runs, the last button pressed is
 * kept in checkData, and only the friend-match and cup branches wait on a user-match data request
 * before going on.
 */
using UnityEngine;
using System.Collections;

////*************************************************************** 
/// <summary>
/// UIControlScript.
/// - アプリケーションUI基本操作
/// - ページ遷移制御
/// - ログイン・ログアウト処理
/// - ●●Scriptを総括する中枢ともいえるスクリプト
/// </summary>

public partial class UIControlScript : UIControlBase {
	
	// 最後に押されたリンクボタン
	GameObject checkData;

	//*************************************************
    //内部リンクイベントの実装
	///リンクボタン押下時の処理
	public virtual IEnumerator InterNalLinkButton(GameObject button)
	{
		// The button is stored in the checkData field before anything else. Other parts of this
		// partial class can then see which button started the most recent link, even while the
		// friend-match or cup branch is still waiting on its data request, or when the ID matches
		// no branch.
		checkData = button;
		// cgy is the routing key compared against the branch IDs below. Each value comes from its
		// own GetComponent lookup. If the button has no link_id component, the lookup returns null
		// and reading the field throws, which ends the coroutine with only checkData changed.
		string linkID = ((link_id)button.gameObject.GetComponent(typeof(link_id))).cgy;
		// link_url chooses between internal and external navigation. Only a value exactly equal to
		// string.Empty takes the in-app branches. Any other value, including null, is passed to
		// Application.OpenURL at the end of the method.
		string linkURL = ((link_id)button.gameObject.GetComponent(typeof(link_id))).link_url;
		
		//遷移先は下で設定するため初期化
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[1];
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = null;
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closePopUp = null;
		
		// Logs the routing key before dispatch. The transitionButtonScript reset has already run,
		// so an ID that matches no branch leaves the button with a one-slot openUI array holding
		// null and null popup fields, and nothing else happens.
		NDebug.NDebugLog ("call:" + linkID);

		
		
		//内部ページ遷移
		if(linkURL==string.Empty)
		{
			//チャレンメイン
			if(linkID == "0")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[4];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/challengePanel/challengeTop1Panel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				//チャレンメインの場合編成ボタンを表示
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[3]	= "mainPanel/challengePanel/challengeTopHeadder";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// This is started before menuButtonClick. Unity runs a newly started coroutine up
				// to its first yield inside the StartCoroutine call, so the part of
				// SetTransitionAll before its first yield runs before the menu handler begins.
				// Neither coroutine is awaited, so for ID 0 this method finishes in the same frame
				// it was called.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// menuButtonClick receives the same button, whose transitionInfos now holds the
				// four challenge paths with closeStatusWindow false, so the status bar and bottom
				// menu stay listed as open targets.
				StartCoroutine(menuButtonClick(button));
			}
			//編成メイン
			else if(linkID == "1")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerListPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				
				// ID 1 departs from the other bottom-menu routes. It does not start
				// SetTransitionAll here, it writes a single target path, and it sets
				// closeStatusWindow to true. The bottom menu sprite is switched to the edit state
				// before the manager page handler starts.
				menuButtonSpriteChange("edit");
				
				// The button, with the transitionInfos settings written above, is passed to
				// onManagerPageButton on the managerControlScript attached to this GameObject.
				// That coroutine is started but not awaited.
				StartCoroutine(((managerControlScript)this.gameObject.GetComponent(typeof(managerControlScript))).onManagerPageButton(button));
				
			}
			//対戦メイン
			else if(linkID == "2")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[4];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/scoutPanel/scoutTop1Panel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[3]	= "mainPanel/scoutPanel/scoutTop1Headder";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				StartCoroutine(menuButtonClick(button));
				
			}
			//フレンド対戦
			else if(linkID == "3")
			{
				// This is the only waiting point for ID 3. getUserMatch(true) runs to completion
				// before the branch reads the static dataControlScript.result, so the value
				// checked next is whatever that call left behind.
				yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true) );
				// Only a result of exactly 1 continues to the friend-match screens. Any other
				// value goes to the else branch, which hides the loading panel and leaves
				// transitionInfos as the reset left it.
				if( dataControlScript.result == 1 ) 
				{
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/userMatchPanel/friendMatchPanel/friendMatchTopPanel";
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/userMatchPanel/friendMatchPanel/friendMatchHeadderPanel";
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
					
					//遷移できない不具合の修正。割り込みの恐れあり
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
					
					// This call is awaited, unlike the handler start below. menuBattleButtonInit
					// has therefore fully finished before the battle sprite is applied and before
					// the match handler begins.
					yield return StartCoroutine(menuBattleButtonInit());
					
					// The battle sprite is set after menuBattleButtonInit has completed, so it is
					// the last bottom-menu sprite change this method makes before handing off to
					// the match controller.
					menuButtonSpriteChange("battle");
					// Hands the button to the friend-match coroutine on matchControlScript without
					// waiting. The button carries the two friendMatchPanel paths with
					// closeStatusWindow true.
					StartCoroutine(((matchControlScript)this.gameObject.GetComponent(typeof(matchControlScript))).onFrendMatchButton(button)); 
				}
				else
				{
					// Failure path for ID 3. Only the loadingPanel of the UIControlScript on this
					// GameObject is deactivated. No transition, sprite change or match handler is
					// started.
					NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
				}
			}
			
			//カップ
			else if(linkID == "4")
			{
				// Same request as ID 3. The cup branch also continues only after
				// getUserMatch(true) finishes and the static result has been written.
				yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true) );
				
				// A result of 1 leads to the cup screens. Any other value only hides the loading
				// panel in the else below.
				if( dataControlScript.result == 1 ) 
				{
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/userMatchPanel/cupMatchPanel/cupMatchTopPanel";
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/userMatchPanel/cupMatchPanel/cupMatchHedderPanel";
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
					
					//遷移できない不具合の修正。割り込みの恐れあり
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
					((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
					
					// Awaited before the sprite change and the cup handler, keeping the same order
					// as the friend-match branch.
					yield return StartCoroutine(menuBattleButtonInit());
					
					// The cup entry shares the battle sprite state with friend match, so both
					// routes leave the bottom menu looking the same.
					menuButtonSpriteChange("battle");
					// onCupMatchButton is started without waiting. It receives the button carrying
					// the two cupMatchPanel paths.
					StartCoroutine(((matchControlScript)this.gameObject.GetComponent(typeof(matchControlScript))).onCupMatchButton(button)); 
				}
				else
				{
					// As with ID 3, a result other than 1 only turns off the loading panel. The
					// button's transitionInfos keeps whatever it held before this call.
					NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
				}
			}
			//ポケリ大会
			else if(linkID == "5")
			{
			
			}
			//その他：引継ぎ
			else if(linkID == "6")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherInheritPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// IDs 6 to 10 each write their feature panel plus the shared otherHeaderPanel with
				// the status window closed, then delegate to their own otherControlScript
				// coroutine. None of these branches starts SetTransitionAll itself.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherInheritButton(button));
				
			}
			//その他：ヘルプ
			else if(linkID == "7")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherHelpPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				// Help route. It has the same settings shape as ID 6, with only the first path and
				// the handler changed.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherHelpButton(button));
			}
			//その他：キャンペーン
			else if(linkID == "8")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherCampaignPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Campaign route. The otherControlScript handler is started without waiting, so
				// this method returns before the handler's first yield has passed.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherCampaignButton(button));
				
			}
			//その他：オプション設定
			else if(linkID == "9")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherOptionPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Option settings route, using the same two-path layout with otherHeaderPanel as
				// the second entry.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherOptionButton(button));
			}
			//その他：プロフィール編集
			else if(linkID == "10")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherProfileEditPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Profile edit route. The handler receives the button whose transitionInfos was
				// just filled with the profile edit panel and the header.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherProfileEditButton(button));
				
			}
			//その他：図鑑関連（リーダー:☑ローテ:☑ボックス:☑）
			else if(linkID == "11" || linkID == "12" || linkID == "15")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherBookPanel/bookTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// IDs 11, 12 and 15 write identical settings and start the same bookStart. Any
				// difference between these three IDs is therefore left to bookStart, which
				// receives the button itself.
				StartCoroutine (((bookControlScript)this.gameObject.GetComponent(typeof(bookControlScript))).bookStart(button));
				
			}
			//ログアウト
			else if(linkID == "13")
			{
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = null;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/commonPanel/commonPopUpPanel/popUpReward2";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Logout builds a popup-only transition. transitionButtonScript.openUI is set to
				// null, replacing the one-slot array from the reset. transitionInfos.openUI holds
				// a single empty path. closePopUp is not written in this branch, so it keeps
				// whatever value it already had. SetTransitionAll is started first, so its part
				// before the first yield runs before doTransition.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// This branch uses doTransition on the button's own transitionButtonScript instead
				// of a feature controller. It is started without waiting.
				StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition() );
			}
			//その他：コラム
			else if(linkID == "14")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherColumnPanel/otherColumnTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/otherPanel/otherColumnPanel/otherColumnHeaderPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onColumnButton(button);
			}
			//リーグ
			else if(linkID == "16")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/leaguePanel/leagueTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				// League route. It opens the top panel, status bar and bottom menu with
				// closeStatusWindow false, as in IDs 0 and 2, and starts the same SetTransitionAll
				// then menuButtonClick pair.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// Started after SetTransitionAll, the same order used by every branch that starts
				// this pair.
				StartCoroutine(menuButtonClick(button));
				
			}
			//編成ボタンから
			else if(linkID == "17")
			{
				// An extra log line only for ID 17, in addition to the general call log written
				// before dispatch.
				NDebug.NDebugLog ("call::17");
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/editPanel/editTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// IDs 17, 18 and 19 share one layout: a top panel, statusPanel and menuBottomPanel
				// with the status window left open, followed by SetTransitionAll and then
				// menuButtonClick.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// menuButtonClick gets the button after SetTransitionAll has been started with the
				// edit top settings.
				StartCoroutine(menuButtonClick(button));
				
			}
			//対戦ボタンから
			else if(linkID == "18")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/userMatchPanel/userMatchTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Match top route. It matches ID 17 in shape apart from the first path.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// Same pair and order as IDs 17 and 19. The handler sees the userMatchTopPanel
				// settings on the button.
				StartCoroutine(menuButtonClick(button));
				
			}
			//その他ボタンから
			else if(linkID == "19" )
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0]	= "mainPanel/otherPanel/otherTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1]	= "mainPanel/statusPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2]	= "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp 	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp	= string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow	= false;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu	= false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Other-menu top route, the third member of the 17 to 19 group.
				StartCoroutine (((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				// Started last in the branch, so SetTransitionAll has already run up to its first
				// yield.
				StartCoroutine(menuButtonClick(button));
				
			}
			//編成のくんれんタブから○○新規リストへ
			else if(linkID == "20")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editPlayerPanel/editPlayerNewListPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// ID 20 targets one panel with the status window closed and delegates to
				// editControlScript.onPlayerNewListButton. Unlike ID 1, no bottom-menu sprite
				// change is made here.
				StartCoroutine(((editControlScript)this.gameObject.GetComponent(typeof(editControlScript))).onPlayerNewListButton(button));
			}
			//100:ユーザーイベント
			else if(linkID == "100")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/supporterEventPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// IDs of 100 and above are plain string keys like the rest. C# string == is an
				// exact ordinal comparison, so a key such as "0100" or " 100" matches no branch
				// and the call falls through.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onSupporterEventButton(button));
			}
			//101:コラボキャンペーンバナー
			else if(linkID == "101")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeligaCampaignEventPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				
				// This is the only branch that reaches pokeLeaguerControlScript. Its two paths
				// include menuBottomPanel, while closeStatusWindow is true.
				StartCoroutine (((pokeLeaguerControlScript)this.gameObject.GetComponent(typeof(pokeLeaguerControlScript))).onPokeLeaguerCampaignBanner(button));
			}
			//102:ビンゴイベント
			else if(linkID == "102")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/bingoEventPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Bingo route. It has the same two-path shape as ID 101, with the bottom menu
				// listed, but otherControlScript handles it.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onBingoEventButton(button));
			}
			//103:ツイートイベント
			else if(linkID == "103")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherTweetEventPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// Tweet event route, with a single panel path and the status window closed.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onTweetEventButton(button));
			}
			//105:ツイートキャンペーン
			else if(linkID == "105")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherTweetEventPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// ID 105 writes exactly the same settings and starts the same onTweetEventButton
				// as ID 103. Within this method, the two IDs lead to the same screen.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onTweetEventButton(button));
			}
			//その他：アンケートキャンペーン
			else if(linkID == "22")
			{
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/enqueteTopPanel";
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closePopUp = string.Empty;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeStatusWindow = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = false;
				
				//遷移できない不具合の修正。割り込みの恐れあり
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
				((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).keepBlackScreen = false;
				
				// ID 22 comes after the 100-series branches. The order of the else-if chain does
				// not change the result, because each key can equal at most one literal.
				StartCoroutine (((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).onOtherEnqueteButton(button));
			}
		}
		//外部リンク遷移
		else
		{
			// External path. transitionInfos and the feature controllers are not touched, but the
			// transitionButtonScript reset at the top has already been applied to the button. The
			// coroutine ends right after this call, without yielding.
			Application.OpenURL(linkURL);
		}
	}
}
