using System;
using UnityEngine;

/// <summary>
/// One loaded resource: the texture of a player (or other) image, as loadControlScript hands it
/// out. Like every engine object it counts as false once it is gone.
/// </summary>
[Serializable]
public class ResourceDataSet : UnityEngine.Object
{
	public Texture texture;
}
