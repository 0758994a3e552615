/*
 * Runs UI screen transitions as coroutines, with every delay derived from waitTime.
 * startTransition shows the clear screen and activates the next windows. It then runs, in
 * parallel, the close of the current popup, the open of the next popup, the close animation of the
 * previous window set and the open animation of the windows under mainPanel. The static
 * closeWindowSet holds the previous window set: closeWindow animates and deactivates it, then
 * replaces it with the new one. makeInfoPopUp shows a message popup, sizes it by line count and
 * waits until the popup is deactivated.
 */
using System;
using UnityEngine;
using System.Collections;

/**
* トランジション中のオブジェクトの制御をするクラス
* 
* @version 0.01 alpha
*/


/**
* トランジション中のオブジェクトの制御をするクラス
*/
[System.Serializable()]
public class startUIControlScript : MonoBehaviour {

	/// <summary>
	/// Must be assigned in the Inspector, because Awake finds both screen panels through its
	/// parent.
	/// </summary>
	public Transform mainPanel;//メインパネル
	[HideInInspector] public Transform clearScreen;//クリアスクリーンパネル
	[HideInInspector] public Transform blackScreen;//ブラックスクリーンパネル
	/// <summary>
	/// Static, so every instance reads and writes the same previous window set.
	/// </summary>
	[System.NonSerialized]
	public static GameObject[] closeWindowSet;//一つ前のUI

	/// <summary>
	/// Base for all delays: /4 = 0.2 s, /2 = 0.4 s, /1.4 ≈ 0.57 s, /4.2 ≈ 0.19 s.
	/// </summary>
	private float waitTime = 0.8f;//UI画面が開くまでの待ち時間
	public Transform popUpInfo;//infoメッセージポップアップ
	
	/**
	* @virtual
	*/
	public virtual void Start(){
	}
	
	/**
	* @virtual
	*/
	public virtual void Awake(){
		clearScreen = mainPanel.parent.Find("subPanel/clearScreen");
		blackScreen = mainPanel.parent.Find("subPanel/blackScreen");
		// Resets the shared set, so the first closeWindow has nothing to close.
		closeWindowSet = null;
	}
	
	/**
	* @virtual
	*/
	public virtual void Update(){
	}
	
	/**
	 * クリアスクリーンを非表示にする関数
	 * 
	 * @return Coroutine
	 */
	public virtual IEnumerator clearScreenOff(){
		yield return new WaitForSeconds(waitTime/4.2f);
		clearScreen.gameObject.SetActive(false);
	}
	

	
	/**
	 * UIのトランジション全体の大まかな流れを制御する関数
	 * 
	 * @param GameObject[] openUI 次開くUI
	 * @param GameObject openPopUp 次開くポップアップ
	 * @param GameObject closePopUp 前の階層のポップアップ
	 * @return Coroutine
	 */
	public virtual IEnumerator startTransition( GameObject[] openUI, GameObject openPopUp, GameObject closePopUp, bool useWaitForResponse, bool keepBlackScreen ){
		clearScreen.gameObject.SetActive(true);


		// activeWindow yields one frame, so the new windows are active before any animation
		// starts.
		yield return StartCoroutine(activeWindow( openUI ));
		
		// The popup coroutines are not awaited. The black screen is hidden only when a popup
		// closes, no popup opens and keepBlackScreen is false.
		StartCoroutine(startClosePopUp(openPopUp, closePopUp, keepBlackScreen));//close popup
		StartCoroutine(startOpenPopUp(openPopUp, closePopUp));//open popup
			// Only the first entry is checked. An empty array or a null first entry just hides the
			// clear screen after about 0.19 s.
			if(openUI.Length != 0 && openUI[0] != null ){
				StartCoroutine(closeWindow( openUI ));//close window
				StartCoroutine(openWindowAnim(openUI, false));//next window open
			}else{
				StartCoroutine(clearScreenOff());
			}
	}
	
	/**
	 * 次に開くUIを表示する関数
	 * 
	 * @param GameObject[] openUI 次に開くUIオブジェクト
	 * @return Coroutine
	 */
	public virtual IEnumerator activeWindow(GameObject[] openUI){
		if(openUI.Length != 0){
			foreach( GameObject openWin in openUI){
				if(openWin != null){
					NGUITools.SetActive(openWin, true);
				}
			}
		}
		yield return null;
	}

	/**
	 * ポップアップを閉じる関数
	 * 
	 * @param GameObject openPopUp 次に開くポップアップのオブジェクト
	 * @param GameObject closePopUp 今開いているポップアップ
	 * @return Coroutine
	 */
	public virtual IEnumerator startClosePopUp(GameObject openPopUp, GameObject closePopUp, bool keepBlackScreen){
		if(closePopUp != null ){
			closePopUp.GetComponent<popUpWindowAnimScript>().endAnim();
			// Gives endAnim 0.2 s before the popup is deactivated.
			yield return new WaitForSeconds(waitTime/4);
			
			NGUITools.SetActive(closePopUp.gameObject, false);
			if(openPopUp == null && !keepBlackScreen){
				blackScreen.gameObject.SetActive(false);
			}
		}
	}
	
	/**
	 * ポップアップを開く関数
	 * 
	 * @param GameObject openPopUp 次に開くポップアップのオブジェクト
	 * @param GameObject closePopUp 今開いているポップアップ
	 * @return Coroutine
	 */
	public virtual IEnumerator startOpenPopUp(GameObject openPopUp, GameObject closePopUp){
		if( closePopUp != null ){
			// Waits the same 0.2 s as startClosePopUp, so the new popup opens once the old one's
			// close delay is over.
			yield return new WaitForSeconds(waitTime/4);
		}
		if(openPopUp != null ){
			NGUITools.SetActive(openPopUp, true);
			openPopUp.GetComponent<popUpWindowAnimScript>().startAnim();
			blackScreen.gameObject.SetActive(true);
			yield return new WaitForSeconds(waitTime/2);
		}
	}
	
	/**
	 * 前のUIを閉じる関数
	 * 
	 * @param GameObject[] openUI 次に開くUIオブジェクト
	 * @return Coroutine
	 */
	public virtual IEnumerator closeWindow(GameObject[] openUI){
		// Animates closeWindowSet, the previous windows, not openUI.
		closeWindowAnim(openUI, false);
		yield return new WaitForSeconds(waitTime/1.4f);
		// Runs after about 0.57 s, which gives the close animations time to play.
		deactivaWindow(openUI);
		clearScreen.gameObject.SetActive(false);
		

	}
	
	/**
	 * ウィンドウを閉じる関数
	 * 
	 * @param GameObject[] openUI
	 * @return void
	 */
	public virtual void closeWindowAnim(GameObject[] openUI, bool fastTransition){
		if(closeWindowSet != null){
			foreach(GameObject openWin in closeWindowSet){
				if(openWin == null){
					continue;
				}
				// Without the includeInactive flag, inactive children are not found.
				Component[] BUT = openWin.GetComponentsInChildren(typeof(windowAnimScript));
				foreach(Component Am in BUT){
					//close it
					if(fastTransition){
						// The fast path jumps to the first frame instead of playing endAnim.
						Am.GetComponent<windowAnimScript>().moveToFirstFlame();
					}else{
						StartCoroutine(Am.GetComponent<windowAnimScript>().endAnim());
					}
				}
			}
		}
		

	}

	/**
	 * ウィンドウを非アクティブにする関数
	 * 
	 * @param GameObject[] openUI
	 * @return void
	 */
	public virtual void deactivaWindow(GameObject[] openUI){
		if(closeWindowSet != null){
			foreach(GameObject openWin in closeWindowSet){
				if(openWin != null){
					NGUITools.SetActive(openWin, false);
				}
			}
		}
	
		// Must come after the deactivation loop, or the previous set would be lost before it is
		// hidden.
		closeWindowSet = openUI; 
	}
	
	/**
	 * ウィンドウを開く関数
	 * 
	 * @param GameObject[] openIUs
	 * @return Coroutine
	 */
	public virtual IEnumerator openWindowAnim(GameObject[] openUIs, bool fastTransition){
		if(!fastTransition){
			yield return new WaitForSeconds(waitTime/4);
		}
		foreach(GameObject openWinIn in openUIs){
			// Searches all of mainPanel, whatever the current entry is. The search repeats once
			// per element of openUIs.
			Component[] wins = mainPanel.GetComponentsInChildren(typeof(windowAnimScript));
			foreach(Component win in wins){
				if(fastTransition){
					win.GetComponent<windowAnimScript>().moveToLastFlame();
				}else{
					StartCoroutine(win.GetComponent<windowAnimScript>().startAnim());
				}		
			}
		}
	}
	
	/**
	 * Infoを開くためのコルーチン
	 * 
	 * @param string message
	 * @return Coroutine
	 */
	public virtual IEnumerator openInfoPopUp(string message){
		// Passes layer 0 and keepBlackScreen false.
		yield return StartCoroutine(makeInfoPopUp(popUpInfo.gameObject, message, false, 0));
		
		yield return null;
	}
	
	/**
	 * infoポップアップを生成する
	 * 
	 * @param GameObject popUp
	 * @param string message
	 * @param bool keepBlackScreen
	 * @param int UILayer
	 * @return Coroutine
	 */
	public virtual IEnumerator makeInfoPopUp( GameObject popUp, string message, bool keepBlackScreen, int UILayer ){

			// Relayers the popup and all its children, inactive ones included, only when the
			// root's layer differs.
			if(popUp.gameObject.layer != UILayer){
				Component[] child = popUp.GetComponentsInChildren(typeof(Transform), true);
	           
				foreach (Component childIng in child)
				{
					childIng.gameObject.layer = UILayer;
				}
			}
			popUp.gameObject.SetActive(true);
			// Waits for the popup's own doTransition before the label text is set.
			yield return StartCoroutine( ( popUp.gameObject.GetComponent( typeof( startTrantisionButtonScript ) ) as startTrantisionButtonScript ).doTransition() );
			
			((popUp.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel)) as UILabel).text = message;
			
			// The window and OKButton are taken from popUpInfo even when popUp is another object.
			Transform window = popUpInfo.transform.Find("window").transform;
			Transform button = popUpInfo.transform.Find("OKButton").transform;
			string[] sp = message.Split(char.Parse("\n"));

			// Each line beyond three adds 36 to the height and moves the button down 18. For 5
			// lines: height 234 + 2*36 = 306, button y = -54 - 2*18 = -90.
			if(sp.Length >= 4){//大きさを制御しないと変な演出になる
				float largeSizeY = 234 + (sp.Length - 3) * 36;
				window.transform.localScale = new Vector3(window.transform.localScale.x, largeSizeY, window.transform.localScale.z);
				float moveY = - 54 - ((sp.Length - 3) * 18);
				button.transform.localPosition = new Vector3(button.transform.localPosition.x, moveY, button.transform.localPosition.z);
			}else{	
				// Resets to the base size, so a previous long message does not leave the window
				// enlarged.
				float largeSizeY = 234;
				window.transform.localScale = new Vector3(window.transform.localScale.x, largeSizeY, window.transform.localScale.z);
				float moveY = - 54;
				button.transform.localPosition = new Vector3(button.transform.localPosition.x, moveY, button.transform.localPosition.z);				
			}
			
			// The coroutine ends only when the popup is deactivated, so callers that yield on it
			// wait for the popup to be closed.
			while(popUp.gameObject.activeInHierarchy){

				yield return null;
			};
	}



}
