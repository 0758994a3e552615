/*
 * Starts a screen transition through the scene's startUIControlScript when clicked, passing its
 * inspector-set UI group, popups and wait and black-screen options; activeWindow instead turns on
 * the clear screen and opens the UI group directly.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startTrantisionButtonScript : MonoBehaviour {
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
	public startUIControlScript gameController;



    public virtual void Awake(){
		gameController =  (startUIControlScript)GameObject.Find( "gameController" ).gameObject.GetComponent(typeof(startUIControlScript));

	}


    //ボタンが押された時
	public virtual void OnClick ()
    {
        // Clicks are ignored when useWaitForResponse is set or while the clear screen is active in
        // the hierarchy.
        if (!this.useWaitForResponse && !gameController.clearScreen.gameObject.activeInHierarchy)
            StartCoroutine(doTransition());
	}

	public virtual IEnumerator doTransition (){
		// Waits on the controller's coroutine; closeStatusWindow and closeBotMenu are not passed
		// to this controller.
		yield return StartCoroutine( gameController.startTransition( openUI , openPopUp , closePopUp , useWaitForResponse, keepBlackScreen) );

	}



	public virtual IEnumerator activeWindow (){
        gameController.clearScreen.gameObject.SetActive( true );
		yield return StartCoroutine( gameController.activeWindow( openUI ) );
		
	}

}
