/*
 * Switches the challenge screen between the standard list (type 1) and the event list (type 2) by
 * flipping the static dataControlScript.challengeType, then rebuilds the list for the new type.
 * The button coroutine starts the transition effect, picks the matching top panel under its
 * grandparent, refreshes two attention badges, and then waits on the button's activeWindow, the
 * window build and doTransition, in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class changeChallengeTypeScript :	MonoBehaviour {

	public IEnumerator onChangeChallengeTypeButton(GameObject button){
		StartCoroutine(GetComponent<transitionInfos>().SetTransitionAll());
		dataControlScript dataControl = (dataControlScript)GameObject.Find("gameController").GetComponent(typeof(dataControlScript));
		Transform target=transform.parent.parent;

		// Going to the event tab also stores a PlayerPrefs flag and calls latestCache before the
		// list is built from the challenge data. If challengeType is neither 1 nor 2, target stays
		// the grandparent and challengeWindowPanel is looked up directly under it.
		if(dataControlScript.challengeType==1){
			PlayerPrefs.SetInt("first_show_event_challenge",1);	
			dataControlScript.challengeType=2;
			target = target.Find("challengeTop2Panel");
			dataControl.latestCache("challenge");

		}else if(dataControlScript.challengeType==2){
			dataControlScript.challengeType=1;
			target = target.Find("challengeTop1Panel");
		}

		transform.parent.parent.Find("challengeTop1Headder/changeChallengeTypeButton/animPanel/badge").gameObject.SetActive(dataControlScript.isChallengeAttention);
		transform.parent.parent.Find("challengeTop2Headder/pageNameBarPrefab/badge").gameObject.SetActive(dataControlScript.isChallengeAttention);

		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
		yield return StartCoroutine(target.Find("challengeWindowPanel").gameObject.GetComponent<makeChallengeWindowScript>().makeChallengeWindow(dataControlScript.challengeType));
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}


    public virtual void Main () {}
    
}
