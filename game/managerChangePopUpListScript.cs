using System;
using UnityEngine;

/// <summary>
/// A row of the manager change popup list; changeLabel is the label object the list writes to.
/// </summary>
[Serializable]
public class managerChangePopUpListScript : MonoBehaviour
{
	public GameObject changeLabel;
}
