/*
 * Opens the window this component sits on by passing it to UIControlScript.startTransition,
 * together with an empty window array and fixed flags.
 */
using UnityEngine;
using System.Collections;

/////////////////////////////////////////////////////////
//
// 付いているウィンドウをポップアップとして開く
//
/////////////////////////////////////////////////////////
[System.Serializable]
public class windowTransitionScript : MonoBehaviour {

	//このウィンドウを開く（閉じている間はこのオブジェクトで StartCoroutine できないので、gameController 側で動かす）
	public virtual IEnumerator transitionInit (){
		// GameObject.Find returns null when no "gameController" exists, and the next member access
		// then throws.
		UIControlScript UIControl = (UIControlScript)GameObject.Find( "gameController" ).gameObject.GetComponent(typeof(UIControlScript));
		// Yielding the coroutine started on UIControl makes a caller that yields transitionInit
		// wait until the transition ends.
		yield return UIControl.StartCoroutine( UIControl.startTransition( new GameObject[0], gameObject, null, false, false, true, false ) );
	}
}
