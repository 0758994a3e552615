/*
 * Deactivates the target object each time this component is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class kindleObjectChanger : MonoBehaviour
{
	public GameObject target;

	public virtual void OnEnable()
	{
		target.gameObject.SetActive(false);
	}
}
