/*
 * Plays the object's animation on start and offers chengeCurrentCombo, which starts the effect
 * coroutine of the child comboLineGroupParent when its onEffectFlg and firstCall are both set, and
 * otherwise sets firstCall to true.
 */
using UnityEngine;

[System.Serializable]
public class effectTimerScript : MonoBehaviour {
	
	public float index = 1;
	
	public virtual void Start() {
		((Animation)gameObject.GetComponent(typeof(Animation))).animation.Play();
	}//end main
	
	
	public virtual void chengeCurrentCombo () {
		bool test = true;
		if ( transform.Find("comboLineGroupParent") ) {
			Transform comboLineParent = transform.Find("comboLineGroupParent").transform;
			// The effect coroutine runs on this component, so it stops if this object is disabled
			// or destroyed.
			if ( ((comboLineControlScript)comboLineParent.gameObject.GetComponent(typeof(comboLineControlScript))).onEffectFlg && ((comboLineControlScript)comboLineParent.gameObject.GetComponent(typeof(comboLineControlScript))).firstCall == test ) {
				StartCoroutine (((comboLineControlScript)comboLineParent.gameObject.GetComponent(typeof(comboLineControlScript))).effect());
			} else {
				((comboLineControlScript)comboLineParent.gameObject.GetComponent(typeof(comboLineControlScript))).firstCall = true;
			}//endif
		}//endif
	}//end function
	
	
}//end class
