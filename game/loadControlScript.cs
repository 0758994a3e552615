using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class loadControlScript : LoadControlBase {
	/// <summary>
	/// The load_ instanced_ objects.
	/// key is category, value is Transfor List
	/// </summary>
	[System.NonSerialized]
	public static Dictionary<string, object> load_Instanced_Objects;
	private Transform destroyPanel;
	/// <summary>
	/// Awake replaces the shared static dictionary, so a second instance drops every category
	/// tracked by the first.
	/// </summary>
	public void Awake() {
		load_Instanced_Objects = new Dictionary<string, object>();
		// Throws a NullReferenceException if no object named destroysPanel exists when this
		// component wakes.
		destroyPanel = GameObject.Find ("destroysPanel").transform;
	}

	// The window parts that hold the last loaded images (the scene's object).
	public Transform targetData;

	// The image of that kind (e.g. "player") and id from the resources folder of that kind.
	public UnityEngine.Object Load(string id, string kind)
	{
		ResourceDataSet resData = new ResourceDataSet();
		resData.name = kind + "/" + id;
		resData.texture = Resources.Load (resData.name, typeof(Texture)) as Texture;
		return resData;
	}

	public GameObject LoadPrefab (string resouceName)
	{
		GameObject loadPrefab;
		loadPrefab =  Resources.Load (resouceName, typeof(GameObject)) as GameObject;
		return loadPrefab;
	}
	public Transform LoadTPrefab(string resouceName){
		Transform loadPrefab;
		loadPrefab =  Resources.Load (resouceName, typeof(Transform)) as Transform;
		return loadPrefab;
	}
	
	//========================================================================================================
	// Load And Create Object
	// Usage : If you do not want to specify the position, scale, etc.
	//========================================================================================================
	public IEnumerator LoadAndCreateObjectParamDefault(string resouceName, string instanceName,  Transform parent, string category)
	{ 
		// Zero position and unit scale place the object exactly at its parent's origin.
		yield return StartCoroutine(LoadAndCreateObject(resouceName,instanceName,parent,new Vector3(0,0,0),new Vector3(1,1,1),category));
	}

	//========================================================================================================
	// Load And Create Object
	// Usage : When you do not want to specify a prefab
	//========================================================================================================
	override public IEnumerator LoadAndCreateObject(string resouceName, string instanceName,  Transform parent, Vector3 l_pos , Vector3 l_scale, string category)
	{
		// An existing child with the same name skips loading entirely, so repeated calls neither
		// duplicate nor re-register it.
		if (!parent.transform.Find(instanceName)) {
			/*********** Load & Instantiate ***********/
			GameObject prefab = LoadPrefab (resouceName);
			
			// If the resource is missing or not a GameObject, prefab is null and Instantiate
			// throws here.
			GameObject instancedObject = Instantiate (prefab) as GameObject;
			instancedObject.name = instanceName;
			instancedObject.transform.parent = parent.transform;
			
			instancedObject.transform.localPosition = l_pos;
			instancedObject.transform.localScale = l_scale;

			// Transitions start after position and scale are set, so effects begin from the final
			// placement.
			setObjectTransition (instancedObject);
			
			/*********** Add dictionary *********
			 * key is category. Same category is deleted all together);
			 * 
			 */			
			if(load_Instanced_Objects.ContainsKey(category)){ 
				// Values are stored as object, so the cast assumes every entry was written as a
				// List<Transform> by this class.
				List<Transform> categories_list = load_Instanced_Objects[category] as List<Transform>; 
				categories_list.Add(instancedObject.transform);
				load_Instanced_Objects[category] = categories_list;
			}
			else  {
				List<Transform> new_categories_list = new List<Transform>();
				new_categories_list.Add(instancedObject.transform);
				load_Instanced_Objects[category] = new_categories_list;
			}
				
			foreach ( string key in load_Instanced_Objects.Keys) {
				List<Transform> l = load_Instanced_Objects[key] as List<Transform>; 
			}
		}
		yield return null;
	}

	//===============================================================
	// Set Object Transition
	//===============================================================
	public void setObjectTransition(GameObject instancedObject){
		// Passing true includes inactive children, so their transitions start too.
		Component[] tr_list = instancedObject.gameObject.GetComponentsInChildren(typeof(Transform), true);
		foreach (Transform t in tr_list){
			if(t.gameObject.GetComponent(typeof(transitionInfos)) != null ){
				StartCoroutine( (t.gameObject.GetComponent(typeof(transitionInfos)) as transitionInfos).SetTransitionAll() );
			}
		}
	}

	//===============================================================
	// Destroy Object
	//===============================================================
	public void destroyCheck(string category){
		// An unknown category is ignored.
		if(load_Instanced_Objects.ContainsKey(category)){ // category key check
			List<Transform> categories_list = load_Instanced_Objects[category] as List<Transform>; 
			foreach (Transform delete in categories_list){
				// Skips transforms already destroyed elsewhere.
				if(delete != null){
					// Objects are reparented to the holding panel rather than destroyed.
					delete.transform.parent = destroyPanel.transform;
				}
			}
			categories_list.Clear ();
			// Removing the key lets the same category name start a fresh list later.
			load_Instanced_Objects.Remove(category);
		}
	}

	public override Dictionary<string,object> GetLoadInstancedObjects(){
		return load_Instanced_Objects;
	}
}
