/*
 * Holds three four-element Vector3 arrays, allocated in the constructor, and a sync-move flag;
 * Start does nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class HexFrameOne : MonoBehaviour {
private MeshFilter mf;

private object Mesh;

public Boolean isUpDatesSyncMove= false;

public Vector3[] vPos;

public Vector3[] maxPos;

public Vector3[] movePos;

public HexFrameOne (  )
{
    this.vPos = new Vector3[4];
    this.maxPos = new Vector3[4];
    this.movePos = new Vector3[4];
}

public void Start (  )
{
}


}
