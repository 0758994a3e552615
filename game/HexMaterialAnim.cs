/*
 * Copies matColor onto the renderer's material at start and every frame, so changes show
 * immediately; it begins white with zero alpha.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class HexMaterialAnim : MonoBehaviour {
public Color matColor;

public HexMaterialAnim (  )
{
    this.matColor = new Color( 1, 1, 1, 0 );
}

public void Start (  )
{
    this.renderer.material.color = this.matColor;
}

public void Update (  )
{
    this.renderer.material.color = this.matColor;
}


}
