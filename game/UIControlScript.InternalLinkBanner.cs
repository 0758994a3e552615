/*
 * Reads the link id string from the shared dataControlScript.tips table and branches on the values
 * "0" to "13" to move the UI to the screen a tapped banner points at. Most branches write
 * transition settings onto the tapped button's transitionButtonScript and transitionInfos
 * components: target panels as hierarchy paths, whether the status window and bottom menu close,
 * whether to wait for a response, and whether the black screen stays. They then start a handler
 * coroutine on a sibling component, passing that same button, so the settings must be in place
 * before the handler starts. The two match branches first await getUserMatch and carry on only
 * when dataControlScript.result is 1. Id "2", and any id outside the listed values, ends the
 * coroutine with no UI change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UIControlScript : UIControlBase
{
    // インターナルリンクバナーを開く
    public virtual IEnumerator onInternalLinkBanner ( GameObject button )
    {
        // チャレンジイベントバナー
        if ( dataControlScript.tips [ "link_id" ].ToString () == "0" )
        {
            // The child name is built from challengeType, so a challengeType of 2 looks up
            // "challengeTop2panel" under challengePanel.
            GameObject activeWindow=(GameObject)this.challengePanel.transform.Find ( "challengeTop"+dataControlScript.challengeType+"panel" ).gameObject;
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            // Only this branch fills openUI with live GameObjects rather than path strings in
            // transitionInfos. The three entries are the challenge panel, the status panel and the
            // bottom menu, and the close flags below are false so the last two stay visible.
            transitionButtonScript.openUI=new GameObject[3];
            transitionButtonScript.openUI[0]=activeWindow;
            transitionButtonScript.openUI[1]=(GameObject)this.statusPanel.gameObject;
            transitionButtonScript.openUI[2]=(GameObject)this.menuBottomPanel.gameObject;
            transitionButtonScript.closeStatusWindow = false;
            transitionButtonScript.closeBotMenu = false;
            transitionButtonScript.keepBlackScreen = false;
            this.menuButtonSpriteChange ( "challe" );
            // checkDate is awaited before the window is activated, so the panel only opens after
            // that call completes.
            yield return StartCoroutine ( this.GetComponent<gameControlScript> ().checkDate ( true ) );
            yield return StartCoroutine ( transitionButtonScript.activeWindow () );
            // makeChallengeWindow is started without being awaited, so it runs alongside the
            // doTransition coroutine that follows.
            StartCoroutine ( this.GetComponent<windowGeneratorScript> ().makeChallengeWindow () );
            yield return StartCoroutine ( transitionButtonScript.doTransition () );
            // Sent only after doTransition has finished. SendMessage calls statusWindowInit on
            // every component of this GameObject that defines it.
            this.SendMessage ( "statusWindowInit" );
        }
        // 編成管理内ページ遷移
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "1" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            // The GameObject array gets one slot to match the single path set below, and its
            // element is left null. The actual target is given by the path in transitionInfos.
            transitionButtonScript.openUI=new GameObject[1];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[1];
            transitionInfos.openUI[0]="mainPanel/editPanel/editManagerPanel/editManagerTopPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse=true;
            transitionInfos.keepBlackScreen = false;
            this.menuButtonSpriteChange ( "edit" );
            // Panel type 0 is set before the one-frame wait. The formation tab is set to the main
            // deck after it, and the tab-replace message uses that tab.
            editControlScript.editPanelType=0;
            yield return null;
            editControlScript.currentFormTab = dataControlScript.mainDeck;
            this.SendMessage ( "editFormationTabReplace" );
            this.SendMessage ( "statusWindowInit" );
            // The manager page handler is started but not awaited. This coroutine ends while the
            // handler runs with the transition settings written above.
            StartCoroutine(this.GetComponent<managerControlScript>().onManagerPageButton(button));
        }
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "2" )
        {
            // Id "2" stops the coroutine at once, leaving the current screen and the button's
            // settings untouched.
            yield break;
        }
        // マルチマッチバナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "3" )
        {
            // The fetch is awaited, and its outcome is read from the static
            // dataControlScript.result. Only 1 lets the friend match transition go ahead.
            yield return StartCoroutine ( this.GetComponent<dataControlScript>().getUserMatch(true) );
            if ( dataControlScript.result == 1 )
            {
                transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
                // Both arrays are sized two, matching the top panel and header panel paths written
                // next.
                transitionButtonScript.openUI=new GameObject[2];
                transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
                transitionInfos.openUI=new string[2];
                transitionInfos.openUI[0]="mainPanel/userMatchPanel/friendMatchPanel/friendMatchTopPanel";
                transitionInfos.openUI[1]="mainPanel/userMatchPanel/friendMatchPanel/friendMatchHeadderPanel";
                transitionInfos.closeStatusWindow = true;
                transitionInfos.closeBotMenu = false;
                transitionInfos.useWaitForResponse=true;
                transitionInfos.keepBlackScreen = false;

                // The battle menu button setup is awaited before the sprite change, so the sprite
                // is set on buttons that setup has finished with.
                yield return StartCoroutine ( this.menuBattleButtonInit () );
                this.menuButtonSpriteChange ( "battle" );
                // Started without waiting. The friend match handler takes over the transition
                // using the button's settings.
                StartCoroutine ( this.GetComponent<matchControlScript> ().onFrendMatchButton ( button ) );
            }
            else
            {
                // For any result other than 1, the loading panel is hidden and no transition
                // happens, so the user stays on the current screen.
                NGUITools.SetActive((GameObject)this.loadingPanel.gameObject, false);
            }

        }
        //  カップマッチバナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "4" )
        {
            // Follows the same steps as id "3". Only the cup match panel paths and the
            // onCupMatchButton handler differ.
            yield return StartCoroutine ( this.GetComponent<dataControlScript>().getUserMatch(true) );
            if ( dataControlScript.result == 1 )
            {
                transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
                transitionButtonScript.openUI=new GameObject[2];
                transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
                transitionInfos.openUI=new string[2];
                transitionInfos.openUI[0]="mainPanel/userMatchPanel/cupMatchPanel/cupMatchTopPanel";
                transitionInfos.openUI[1]="mainPanel/userMatchPanel/cupMatchPanel/cupMatchHedderPanel";
                transitionInfos.closeStatusWindow = true;
                transitionInfos.closeBotMenu = false;
                transitionInfos.useWaitForResponse=true;
                transitionInfos.keepBlackScreen = false;

                yield return StartCoroutine ( this.menuBattleButtonInit () );
                this.menuButtonSpriteChange ( "battle" );
                StartCoroutine ( this.GetComponent<matchControlScript> ().onCupMatchButton ( button ) );
            }
            else
            {
                // A failed or non-1 result only hides the loading panel, as in the friend match
                // branch.
                NGUITools.SetActive((GameObject)this.loadingPanel.gameObject, false);
            }


        }
        //  友好度管理バナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "5" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            // Both arrays are sized two, but no paths are written here, so both transitionInfos
            // entries stay null when onOtherInviteButton receives the button.
            transitionInfos.openUI=new string[2];
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            // This branch, like the other menu branches from 5 to 12, calls menuOtherButtonInit
            // directly and makes no menuButtonSpriteChange call.
            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherInviteButton ( button ) );

        }
        //  継承バナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "6" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // Ids 6 to 10 all use the shared other-menu header as the second path. They differ
            // only in the first panel path and the handler started.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherInheritPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherInheritButton ( button ) );
        }
        //  ヘルプバナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "7" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // The help panel opens under the same header as the other menu screens.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherHelpPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherHelpButton ( button ) );
        }
        //  キャンペーンバナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "8" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // The campaign panel path and onOtherCampaignButton are all that set this branch apart
            // from ids 6 and 7.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherCampaignPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherCampaignButton ( button ) );
        }
        //  設定バナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "9" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // The option panel path pairs with the onOtherOptionButton handler.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherOptionPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherOptionButton ( button ) );
        }
        //  プロフィールバナー
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "10" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // The profile edit panel path pairs with the onOtherProfileEditButton handler.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherProfileEditPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine ( this.GetComponent<otherControlScript> ().onOtherProfileEditButton ( button ) );

        }
        //  BOOKページ遷移=ライブラリが全部おいてある
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "11" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // The book top panel sits one level deeper, under otherBookPanel, while the header
            // path matches the other menu branches.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherBookPanel/bookTopPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            // bookStart is started without waiting and gets the button with the book paths already
            // set.
            StartCoroutine (  this.GetComponent<bookControlScript> ().bookStart(button)  );

        }
        //  BOOKページ遷移	=ライブラリ今回のイベントから
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "12" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            transitionButtonScript.openUI=new GameObject[2];
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[2];
            // Ids 11 and 12 write identical settings and both call bookStart with the button.
            // Nothing this method passes tells the two apart.
            transitionInfos.openUI[0]="mainPanel/otherPanel/otherBookPanel/bookTopPanel";
            transitionInfos.openUI[1]="mainPanel/otherPanel/otherHeaderPanel";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            transitionInfos.useWaitForResponse = true;
            transitionInfos.keepBlackScreen = false;

            this.menuOtherButtonInit();
            StartCoroutine (  this.GetComponent<bookControlScript> ().bookStart(button)  );
        }
        //  ポップアップを開く報酬の説明
        else if ( dataControlScript.tips [ "link_id" ].ToString () == "13" )
        {
            transitionButtonScript transitionButtonScript = button.gameObject.GetComponent<transitionButtonScript> ();
            // Id 13 opens a pop-up instead of a panel. The GameObject array is cleared to null,
            // the single path is the empty string, and the target is named through openPopUp.
            transitionButtonScript.openUI=null;
            transitionInfos transitionInfos = button.gameObject.GetComponent<transitionInfos> ();
            transitionInfos.openUI=new string[1];
            transitionInfos.openUI[0]=string.Empty;
            transitionInfos.openPopUp="mainPanel/commonPanel/commonPopUpPanel/popUpReward2";
            transitionInfos.closeStatusWindow = true;
            transitionInfos.closeBotMenu = false;
            // This is the only branch that turns off waiting for a response.
            transitionInfos.useWaitForResponse = false;
            transitionInfos.keepBlackScreen = false;

            // The transition is started on transitionInfos itself rather than through a menu
            // handler, and it is not awaited.
            StartCoroutine ( transitionInfos.SetTransitionAll() );
        }
    }


}
