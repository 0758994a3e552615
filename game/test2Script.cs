/*
 * Awake sets the static eventControlScript.effectPanel before any Start runs. Start then waits two
 * seconds and has this object's eventControlScript make comboEffect at the origin.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class test2Script : MonoBehaviour
{
	
	public Transform comboEffect;
	
	public Transform effectPanel;
	
	public virtual void  Awake ()
	{
		//アニメーション用のパネル設定
		
		eventControlScript.effectPanel = (Transform)this.effectPanel;
	}
	
	public virtual void  Start ()
	{
		StartCoroutine_Auto(doAnimation());

	}
	
	public virtual IEnumerator  doAnimation ()
	{

		yield return new WaitForSeconds(2);
		
		((eventControlScript)this.gameObject.GetComponent (typeof(eventControlScript))).makeEffect ((Transform)comboEffect, new Vector3 (0, 0, 0));
	}
}
