using UnityEngine;

/// <summary>
/// Serializable has no effect on this component; its only member is an empty Main.
/// </summary>
[System.Serializable]
public class rewriteSpliteScript : MonoBehaviour {
	public void Main() {
	}
}
