using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the UI atlas textures loaded from asset bundles, by texture name, on the game controller.
/// The texture stays usable after its bundle is unloaded.
/// </summary>
public class TextureHolder : MonoBehaviour {
	public Dictionary<string, Texture2D> UIAtlasTexture = new Dictionary<string, Texture2D>();
}
