using System;
using UnityEngine;

/// <summary>
/// A loaded window resource under the resource manager; atlas holds its materials, the first
/// being the one a banner sprite's atlas draws with.
/// </summary>
[Serializable]
public class windowResourceScript : MonoBehaviour
{
	public UnityEngine.Object[] atlas;
}
