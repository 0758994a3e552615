/*
 * Polls "destroysPanel" without end, handling one child per frame: inactive children are
 * destroyed, active ones whose own children are all inactive are switched off, and children named
 * "lateDestroy" move to "destroysPanel2" and are destroyed about two seconds later. Once a pass
 * finds the panel empty after some deletion, unused assets are unloaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class destroyControlScript : MonoBehaviour {
	private Transform destroyPanel;
	private Transform destroyPanel2;

	private bool deleted;

	public void  Awake (){
		destroyPanel = GameObject.Find("destroysPanel").transform;
		destroyPanel2 = GameObject.Find("destroysPanel2").transform;
	}
	
	public IEnumerator  Start (){
		while(true){
			int count = 0;

			// GetComponentInChildren finds the panel's own Transform first, so the loop walks its
			// direct children.
			foreach (Transform tag in destroyPanel.gameObject.GetComponentInChildren(typeof(Transform)) as Transform){
				if(tag.gameObject.name != "lateDestroy"){
					
					if(!tag.gameObject.activeInHierarchy){
						Destroy(tag.gameObject);
						deleted = true;
					}else {
						// A child with no children of its own leaves check false, so it is
						// switched off here and then destroyed on the next pass because it is now
						// inactive.
						Transform objects =  tag.gameObject.GetComponentInChildren(typeof(Transform)) as Transform;
						bool check = false;
						
						foreach (Transform objectTest in objects){
							if(objectTest.gameObject.activeInHierarchy){
								check = true;
								break;
							}
						}
						
						if(!check){
							tag.gameObject.SetActive(false);
						}
					}
					
				}else {
					tag.transform.parent = destroyPanel2.transform;
					StartCoroutine(lateDestroy(tag.gameObject));
				}
				count ++;
				
				yield return null;
			}
			// count is zero only when the panel had no children during this pass, so unloading
			// waits until everything under it is gone.
			if(deleted && count == 0){
				Resources.UnloadUnusedAssets();
				deleted = false;
			}
			yield return null;
		}
		
	}

	/// <summary>
	/// Waits one frame, then adds deltaTime each frame and destroys the object once the total goes
	/// past 2 seconds.
	/// </summary>
	public IEnumerator  lateDestroy ( GameObject lateDestroyObj  ){
		yield return null;
		
		float timer = 0;
		while(true){
			timer += Time.deltaTime;
			if(timer <= 2){
				yield return null;
			}else {
				Destroy(lateDestroyObj.gameObject);
				break;
			}
		}
	}
	
	public void  Main (){
	}
}
