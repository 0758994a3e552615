/*
 * A coroutine watches the scene objects "tsubaki" and "pakka". The first frame either one's x
 * exceeds checkPos, it starts animationReplase(2) on this object's animationScript once. Each one
 * re-arms when it returns to x <= 320.
 */
using UnityEngine;
using System.Collections;

public class turnAroundScript : MonoBehaviour {
	public float checkPos;
	private float tsubakiPosX;
	private float pakkaPosX;
	private animationScript animCtrl;
	private bool turn1=false;
	private bool turn2=false;

	// Use this for initialization
	IEnumerator Start () {
		animCtrl=(animationScript)this.gameObject.GetComponent(typeof(animationScript));
		GameObject tsubaki=GameObject.Find("tsubaki");
		GameObject pakka=GameObject.Find("pakka");
		while(true){
			if(!turn1){
				if(tsubaki.transform.localPosition.x>checkPos){
					turn1=true;
					StartCoroutine(animCtrl.animationReplase(2));
				}
			}
			if(!turn2){
				if(pakka.transform.localPosition.x>checkPos){
					turn2=true;
					StartCoroutine(animCtrl.animationReplase(2));
				}
			}
			if(turn1){
				// The turn is re-armed only after the object comes back to x <= 320, so a single
				// pass past checkPos triggers once.
				if(tsubaki.transform.localPosition.x <= 320){
					turn1=false;
				}
			}
			if(turn2){
				if(pakka.transform.localPosition.x <= 320){
					turn2=false;
				}
			}
			yield return null;
		}
	}
}
