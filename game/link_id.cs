/*
 * Unity component holding two public strings, both set to empty rather than null.
 */
using UnityEngine;
using System;

[System.Serializable]
public class link_id : MonoBehaviour {
    public string cgy;
    public string link_url;

    public link_id() {
        cgy = string.Empty;
        link_url = string.Empty;
    }
}
