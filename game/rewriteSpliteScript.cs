using UnityEngine;

/// <summary>
/// Sits on the parent of a row of tab buttons. Serializable has no effect on this component.
/// </summary>
[System.Serializable]
public class rewriteSpliteScript : MonoBehaviour {
	// The pressed tab's button can't be pressed again; the other tabs' can.
	public void rewrite(GameObject button) {
		foreach (Transform tab in transform) {
			BoxCollider tabCollider = tab.GetComponent<BoxCollider>();
			if (tabCollider != null) tabCollider.enabled = tab.gameObject != button;
		}
	}

	public void Main() {
	}
}
