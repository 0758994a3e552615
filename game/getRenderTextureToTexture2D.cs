/*
 * Each frame, renders renderCam into rt and copies the pixels into a new Texture2D. It shows that
 * texture through the atlas material of this object's UISprite. Awake creates the material that
 * the Start loop then uses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class getRenderTextureToTexture2D : MonoBehaviour
{	
	public RenderTexture rt;
	private Material l_material;	
	public Camera renderCam;
	

	public  getRenderTextureToTexture2D()
	{
	}
	public void Awake ()
	{
		l_material = new Material(Shader.Find("Unlit/Transparent Colored"));
	}
	public IEnumerator Start ()
	{
Texture2D previous = null;
for(; ; ){
			Texture2D next = this.createTextrue();
			l_material.mainTexture = next;
			// The previous frame's texture is destroyed once it is replaced, so only one copy
			// stays alive.
			if (previous != null) Destroy(previous);
			previous = next;
			(gameObject.GetComponent(typeof(UISprite)) as UISprite).atlas.spriteMaterial = l_material;
			(gameObject.GetComponent(typeof(UISprite)) as UISprite).spriteName = "test";
			yield return null;
		}
	}
	public void Update ()
	{
	}
	public  Texture2D createTextrue ()
	{
		Texture2D texture2d = new Texture2D(rt.width,rt.height,TextureFormat.ARGB32,false);
		renderCam.targetTexture = rt;
		renderCam.Render();
		// ReadPixels reads from the active render texture, so rt is made active first. Both
		// bindings are cleared afterwards.
		RenderTexture.active = rt;
		
		texture2d.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
		texture2d.Apply();
		renderCam.targetTexture = null;
		RenderTexture.active = null;
		return texture2d;
	}
	public void Main ()
	{
	}
}
