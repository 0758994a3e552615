using System;
using UnityEngine;

/// <summary>
/// The buttons of an edit popup: the guide sprite they show and the flag the popup was opened
/// with (0 very good, 1 good, 2 other, as the manager formation cards set it).
/// </summary>
[Serializable]
public class EditPopUpControlScript : MonoBehaviour
{
	public GameObject guideSprite;

	public int flag;
}
