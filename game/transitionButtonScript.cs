/*
 * Lets an NGUI button start a UI transition through the scene's UIControlScript, forwarding its
 * inspector-set UI group, popups and close, wait and black-screen options. OnClick runs the plain
 * transition, doHighlightTransition the highlight variant, and activeWindow turns on the clear
 * screen and opens the UI group directly. Unity adds a transitionInfos component alongside it.
 */
using UnityEngine;
using System.Collections;
/////////////////////////////////////////////////////////
//
// NGUI用ボタン情報
//
/////////////////////////////////////////////////////////
[RequireComponent(typeof (transitionInfos))]
[System.Serializable]
public class transitionButtonScript : MonoBehaviour {
	//オープン、クローズ対象のUIグループ情報
	public GameObject[] openUI;

	//オープンするポップアップ名
	public GameObject openPopUp;
	
	//クローズするポップアップ名
	public GameObject closePopUp;
	
	//ウエイトチェック用
	public bool useWaitForResponse = false;
	public bool keepBlackScreen = false;
	public bool closeStatusWindow = false;
	public bool closeBotMenu = false;

	//実体
	UIControlScript gameController;


    //初期化
    public virtual void Awake() {
		// Resolved once in Awake, so the gameController object has to exist before this component
		// wakes.
		gameController =  (UIControlScript)GameObject.Find( "gameController" ).gameObject.GetComponent(typeof(UIControlScript));
	}



	//ボタンが押された時
	public virtual void OnClick (){
        // Clicks are ignored when useWaitForResponse is set or while the clear screen is active in
        // the hierarchy.
        if (!this.useWaitForResponse && !gameController.clearScreen.gameObject.activeInHierarchy)
            StartCoroutine(doTransition());
	}

	public virtual IEnumerator doTransition (){
		yield return StartCoroutine( gameController.startTransition( openUI , openPopUp , closePopUp , closeStatusWindow ,closeBotMenu, useWaitForResponse  , keepBlackScreen ) );
	}	

	public virtual IEnumerator doHighlightTransition (){
		yield return StartCoroutine( gameController.startHighlightTransition( openUI , openPopUp , closePopUp , closeStatusWindow, closeBotMenu ,useWaitForResponse  , keepBlackScreen ) );
	}


	public virtual IEnumerator activeWindow (){
		
        // The clear screen is switched on before the controller opens the UI group.
        gameController.clearScreen.gameObject.SetActive( true );
		yield return StartCoroutine( gameController.activeWindow( openUI ) );
		
	}

}
