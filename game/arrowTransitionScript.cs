using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A left or right arrow over a row of cards: transList holds the cards in order and
/// maxIndexNumber the last index the arrow may reach.
/// </summary>
[Serializable]
public class arrowTransitionScript : MonoBehaviour
{
	public int maxIndexNumber;

	public List<Transform> transList = new List<Transform>();
}
