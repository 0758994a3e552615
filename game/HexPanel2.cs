/*
 * A single-mesh variant whose hexInit only waits one frame and builds nothing, so mf and mesh stay
 * unassigned here and maxPos holds only what the inspector serialized. setMovePos scales rim
 * points 1 to 6 by ratios[0] to ratios[5] in direct order. DefomeHex only advances and logs a
 * timer up to movingTime, without touching any vertices.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class HexPanel2 : MonoBehaviour {
	MeshFilter mf;
	Mesh mesh;
	public Vector3[] vPos = new Vector3[7];
	public Vector3[] maxPos = new Vector3[7];
	public Vector3[] movePos = new Vector3[7];
	public bool isUpDatesSyncMove = false;
	public float radius = 1f;
	public float movingTime = 1f;
	public virtual void Start () {
		
		StartCoroutine(hexInit());
	}
	public virtual IEnumerator hexInit (){
		yield return null;
	}
	
	
	
	public virtual void Update () {
		if(isUpDatesSyncMove)mesh.vertices = movePos;
	}
	public virtual IEnumerator setMovePos(float[] ratios){
		yield return StartCoroutine(hexInit());
		Vector3[] newMovePos = new Vector3[7];
		newMovePos[0] = new Vector3(0,0,0);
		for(int i = 1;i<7;++i)
		{
			Vector3 v = new Vector3(maxPos[i].x*ratios[i-1],maxPos[i].y*ratios[i-1],maxPos[i].z*ratios[i-1]);
			newMovePos[i] = v;
		}
		movePos = newMovePos;
	}
	
	public virtual IEnumerator DefomeHex()
	{
		float timer = 0;
		while(true)
		{
			if(timer <= movingTime)
			{
				timer += Time.deltaTime;
			}else{
				timer = movingTime;
			}
			NDebug.NDebugLog(timer.ToString());
			if(timer == movingTime)
			{
				break;
			}
			yield return null;
		}
	}
	public virtual void Main () {
		
	}
}
