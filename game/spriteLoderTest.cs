using UnityEngine;
using System.Collections;

[System.Serializable]
public class spriteLoderTest : MonoBehaviour
{
	
	public Transform atlas;
	WWW www;
	public UIAtlas eventAtlas;
	
	public virtual void  Start ()
	{
		StartCoroutine_Auto(testLoad());
	}
	
	public virtual IEnumerator  spriteLoder (GameObject button)
	{
		UIAtlas charaAtlas ;
		// A child named after the button means this atlas was built before, so no bundle is loaded
		// again.
		if ((((Transform)this.transform.Find (((Object)button).name)))) {
			charaAtlas = (UIAtlas)((Component)this.transform.Find (((Object)button).name)).gameObject.GetComponent (typeof(UIAtlas));
		} else {
			Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
			
			yield return (StartCoroutine_Auto (loadAssetBundle (((Object)button).name)));
			material.mainTexture = (Texture)www.assetBundle.Load ((string)((Object)button).name, typeof(Texture));
			// Unload(false) frees the bundle but keeps the texture already loaded from it.
			www.assetBundle.Unload (false);
			
			
			Transform instancedAtlasObj = ((Transform)Instantiate (atlas)) as Transform;
			
			((Object)instancedAtlasObj.gameObject).name = ((Object)button).name;
			instancedAtlasObj.parent = (Transform)this.transform;
			((UIAtlas)instancedAtlasObj.gameObject.GetComponent (typeof(UIAtlas))).spriteMaterial = material;
			
			charaAtlas = (UIAtlas)instancedAtlasObj.gameObject.GetComponent (typeof(UIAtlas));
			
		}
		
		((UISprite)button.GetComponent (typeof(UISprite))).atlas = charaAtlas;
		((UISprite)button.GetComponent (typeof(UISprite))).spriteName = "0001_01";
		((UISprite)button.GetComponent (typeof(UISprite))).MakePixelPerfect ();
	}
	
	
	public virtual IEnumerator  loadAssetBundle (string assetName)
	{
		www = WWW.LoadFromCacheOrDownload (((("file://" + Application.dataPath) + "/../AssetBundles/testAndroid/") + assetName) + "_unity3d", 1);

		// The wait ends when the download completes or reports an error.
		while ((www != null && (!www.isDone && www.error == null))) {
			yield return (null);
		}
	}
	
	
	public virtual IEnumerator  testLoad ()
	{
		
		
		// Emptying the cache makes the next LoadFromCacheOrDownload read the file again.
		Caching.CleanCache ();
		
		www = WWW.LoadFromCacheOrDownload (("file://" + Application.dataPath) + "/../AssetBundles/android/eventAtlas42_unity3d", 3);


		while ((www != null && (!www.isDone && www.error == null))) {
			yield return (null);
		}
		eventAtlas = (UIAtlas)www.assetBundle.Load ("eventBannar1", typeof(UIAtlas));
		www.assetBundle.Unload (false);
	}
}
