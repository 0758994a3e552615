/*
 * Adds _rot to the local Euler angles every frame, so the object keeps turning by that amount each
 * frame.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

    public Vector3 _rot;

    void Start() {
    }

    void Update() {
        Vector3 localEulerAngles = this.transform.localEulerAngles;
        localEulerAngles += _rot;
        this.transform.localEulerAngles = localEulerAngles;
    }
}
