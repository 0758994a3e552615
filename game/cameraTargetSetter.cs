/*
 * Rebinds this object's UI viewport to the camera on the object found at path, at Awake, at Start
 * and on each enable.
 */
using UnityEngine;
[System.Serializable]
public class cameraTargetSetter:MonoBehaviour{
public string path=string.Empty;

public virtual void Awake(){
// Rebinding happens only when the viewport already has a source camera; one with none stays unset.
// path must name an existing object that has a camera.
if((UIViewport)gameObject.GetComponent(typeof(UIViewport))) { if(((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera!=null) ((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera=GameObject.Find(path).camera;
}
}
public virtual void Start(){
if((UIViewport)gameObject.GetComponent(typeof(UIViewport))) { if(((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera!=null) ((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera=GameObject.Find(path).camera;
}
}
public virtual void OnEnable(){
if((UIViewport)gameObject.GetComponent(typeof(UIViewport))) { if(((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera!=null) ((UIViewport)gameObject.GetComponent(typeof(UIViewport))).sourceCamera=GameObject.Find(path).camera;
}
}
}
