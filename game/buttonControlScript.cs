using System;
using UnityEngine;

/// <summary>
/// Holds what a button acts on: the object (dataObj) and a number (intNum, e.g. a form id).
/// </summary>
[Serializable]
public class buttonControlScript : MonoBehaviour
{
	public GameObject dataObj;

	public int intNum;
}
