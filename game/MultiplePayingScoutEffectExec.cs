/*
 * Activates this object, then destroys every child of its "scoutEventObject" child so that
 * container starts empty.
 */
using UnityEngine;

[System.Serializable]
public class MultiplePayingScoutEffectExec : MultiplePayingScoutEffectExecCS {
	public virtual void InitEffect () {
		base.gameObject.SetActive (true);

		Transform scoutEventObject = base.transform.Find("scoutEventObject");
		Transform obj ;
		foreach ( Transform e in scoutEventObject )
		{
			obj = e.gameObject.transform;
			GameObject.Destroy(obj.gameObject);
		}
	}

}
