/*
 * Forces the object onto layer 23 at start and each time it is enabled.
 */
using UnityEngine;

[System.Serializable]
public class rainPanelLayerReplace : MonoBehaviour{
	public virtual void Start () {
		this.gameObject.layer = 23;
	}
	public virtual void OnEnable () {
		this.gameObject.layer = 23;
	}	
}
