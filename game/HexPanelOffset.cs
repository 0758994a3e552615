/*
 * A component with empty Start, Update and Main methods and no state.
 */
using System;
using UnityEngine;

[Serializable]
public class HexPanelOffset : MonoBehaviour {
	
	public virtual void Start () {

	}
	
	
	
	public virtual void Update () {
		
	}
	public virtual void Main () {
		
	}
}
