/*
 * Destroys its own GameObject destroyTime seconds after it awakes.
 */
using UnityEngine;

[System.Serializable]
public class autoDestroyScript : MonoBehaviour {
public float destroyTime = 2;

public void Awake (){
	Destroy(gameObject, destroyTime);
}
}
