/*
 * Loops forever, once a frame setting this sprite to namePrefix followed by the index from an
 * effect timer on the fifth ancestor. Sprites under that ancestor therefore show the same frame.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class floorLightAnimScript:MonoBehaviour{
public string namePrefix="floorLightA_0000";
public Transform target;
public float currentIndex=1;

public virtual IEnumerator Start(){
target=transform.parent.parent.parent.parent.parent.transform;
while(true){
yield return StartCoroutine(spriteReplase());
}
}
public virtual IEnumerator spriteReplase(){
((UISprite)gameObject.GetComponent(typeof(UISprite))).spriteName=namePrefix+((effectTimerScript)target.gameObject.GetComponent(typeof(effectTimerScript))).index.ToString();
((UISprite)gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
yield return null;
}
}
