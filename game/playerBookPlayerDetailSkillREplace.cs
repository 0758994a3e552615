using System;
using UnityEngine;

/// <summary>
/// This component has no behaviour. Its Start and Update are empty.
/// </summary>
[Serializable]
public class playerBookPlayerDetailSkillREplace : MonoBehaviour
{
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
