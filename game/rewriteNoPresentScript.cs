/*
 * Attaches this message object to the given grid as "noPresentMessage", with zero local position
 * and unit scale.
 */
using UnityEngine;
using System;

[System.Serializable]
public class rewriteNoPresentScript : MonoBehaviour
{


	public virtual void rewriteNoPresent(Transform newGrid) {
		this.transform.parent = ((Transform) newGrid).transform;
		this.transform.localPosition = new Vector3(0, 0, 0);
		this.transform.localScale = new Vector3(1, 1, 1);
		this.gameObject.name = "noPresentMessage";
	}

}
