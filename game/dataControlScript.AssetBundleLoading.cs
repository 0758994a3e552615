/*
 * Coroutines that fetch sound, character, uniform, combo-parameter, scout icon and flag asset
 * bundles, plus event banner images, and hand the loaded clip or texture to the audio controller
 * or to a newly instantiated UIAtlas. Each loader builds a URL from the shared base URL and bundle
 * folder and waits on waitForResponse. On failure, the bundle loaders retry until they succeed,
 * opening the network error popup from the third failure on and waiting for it to close before
 * trying again. The dictionaries characterAssetBundle and characterAssetBundleBookOnly hold a
 * "downloading" marker or the bundle while a load runs, so a repeat call for the same name returns
 * early. The scout icon and flag loaders hand the retry loop to DownloadAssetBundle and get the
 * WWW back through a callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public partial class dataControlScript:DataControlBase {
	/// <summary>
	/// Loads a sound bundle and stores the clip named soundName into slot index of the audio
	/// controller's BGMSource array. It returns at once if characterAssetBundle already has the
	/// key, but this method itself never adds that key.
	/// </summary>
	public IEnumerator loadSoundAssetBundle(string soundName,int version,int index){
		// The query appends the current time, escaped for a URL, so each request URL differs from
		// the previous one.
		string url=assetBundleCharacterUrl+"characters"+bundleUnityVersion+"/"+soundName+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		if (characterAssetBundle.ContainsKey(soundName)){
			yield break;	
		}
		bool successFlg = false;
		int errorCount=0;
		WWW www = null;
		// Counts this load as in progress; after the retry loop succeeds it is decremented, but
		// only while it is above zero.
		nowDownLoadingCount++;
		while(!successFlg){
			
			// LoadFromCacheOrDownload needs the cache system ready, so the coroutine waits one
			// frame at a time until it is.
			while(!Caching.ready){yield return null;}
			www = WWW.LoadFromCacheOrDownload(url,version);
			
			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				if(debugMode){
				Debug.Log("error= "+www.error+" url="+url);
				if(Application.platform==RuntimePlatform.Android||Application.platform==RuntimePlatform.IPhonePlayer){
						rImportExportPlugin.ExportString("error= "+www.error+" url="+url);
					}
				}
				// errorCount is checked before it is incremented, so the first two failures retry
				// silently and the popup appears from the third on. Example: the first failure
				// sees 0, the second sees 1, and the third sees 2 and shows the popup.
				if(errorCount>=2){
					// If another loader already has the popup open, this one does not open a
					// second one; it just waits for the open one to close.
					if(!popUpNetworkError.gameObject.activeInHierarchy){
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}
					
					// The retry resumes only after the popup is no longer active.
					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}
				
				errorCount++;
			}else{
				successFlg = true;
			}
		}
		if(nowDownLoadingCount>0)nowDownLoadingCount--;
		((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).BGMSource [index] = (AudioClip)www.assetBundle.Load (soundName, typeof(AudioClip));

		// Unload(false) frees the bundle's own data but keeps assets already loaded from it, so
		// the clip in BGMSource stays usable.
		AssetBundle bundle = www.assetBundle as AssetBundle;
		if(bundle != null){
			bundle.Unload(false);
			allDownLoadCount--;
		}
	}

	/// <summary>
	/// Book variant of the character loader: it optionally creates an atlas under
	/// resourceManagerBookOnly and records it in bookOnlyResouces. It then downloads the bundle and
	/// sets the atlas material to the texture named textureName, tracking the load in
	/// characterAssetBundleBookOnly. It does not change nowDownLoadingCount or allDownLoadCount.
	/// </summary>
	public IEnumerator loadCharacterAssetBundleBookOnly(string textureName,int version,bool makeUIAtlas){

		Transform instancedObj= null;
		if (makeUIAtlas) {
			instancedObj = (Transform)Instantiate (baseCharacterAtlas) as Transform;
			instancedObj.transform.parent = resourceManagerBookOnly.transform;
			// The atlas object takes the texture name, which is also the bundle file name and the
			// asset name inside the bundle.
			instancedObj.name = textureName;
			bookOnlyResouces.Add(instancedObj.gameObject);

		}


		string url=assetBundleCharacterUrl+"characters"+bundleUnityVersion+"/"+textureName+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		if (characterAssetBundleBookOnly.ContainsKey(textureName)){
			yield break;	
		}
		
		bool successFlg = false;
		int errorCount=0;

		WWW www = null;
		while(!successFlg){
			// The "downloading" marker makes a concurrent call for the same name stop at the
			// ContainsKey check instead of starting a second download.
			characterAssetBundleBookOnly [textureName] = "downloading";

			while(!Caching.ready){yield return null;}
			www = WWW.LoadFromCacheOrDownload(url,version);

			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				if(debugMode)Debug.Log("error= "+www.error+" url="+url);
				if(errorCount>=2){
					if(!popUpNetworkError.gameObject.activeInHierarchy){
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}

					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}

				errorCount++;
			}else{
				successFlg = true;
			}
		}
		
		// Dictionary values are plain objects holding either the marker string or the AssetBundle,
		// which is why the later read uses as AssetBundle.
		characterAssetBundleBookOnly [textureName] = (AssetBundle)www.assetBundle;
		if (makeUIAtlas) {
			// Each atlas gets its own material with the unlit transparent shader and the bundle
			// texture as its main texture.
			Material material=new Material( Shader.Find ("Unlit/Transparent Colored"));			
			material.mainTexture = (Texture)www.assetBundle.Load (textureName, typeof(Texture));
			((UIAtlas)instancedObj.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = material;
		}
		
		AssetBundle bundle = characterAssetBundleBookOnly[textureName] as AssetBundle;
		if(bundle != null){
			bundle.Unload(false);
			// Removing the key after unloading means the dictionary only guards a name while its
			// download runs; a later call for the same name downloads again.
			characterAssetBundleBookOnly.Remove(textureName);
		}
	}

  
	
	/// <summary>
	/// Scout variant: the atlas goes under resourceManager and is not added to bookOnlyResouces.
	/// In-flight state lives in characterAssetBundle, which the sound, scout icon and flag loaders
	/// also use, so the same name in any of these loaders blocks the others.
	/// </summary>
	public IEnumerator loadScoutManAssetBundle(string textureName,int version,bool makeUIAtlas){
	    
		Transform instancedObj= null;
		if (makeUIAtlas) {
			instancedObj = (Transform)Instantiate (baseScoutmanAtlas) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = textureName;

		}


		string url=assetBundleCharacterUrl+"characters"+bundleUnityVersion+"/"+textureName+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		if (characterAssetBundle.ContainsKey(textureName)){
			yield break;	
		}
		
		bool successFlg = false;
		int errorCount=0;
		WWW www = null;
		nowDownLoadingCount++;
		while(!successFlg){
			characterAssetBundle [textureName] = "downloading";

			while(!Caching.ready){yield return null;}
			www = WWW.LoadFromCacheOrDownload(url,version);

			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				if(debugMode)Debug.Log("error= "+www.error+" url="+url);
				if(errorCount>=2){
					if(!popUpNetworkError.gameObject.activeInHierarchy){
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}

					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}

				errorCount++;
			}else{
				successFlg = true;
			}
		}
		if(nowDownLoadingCount>0)nowDownLoadingCount--;
		characterAssetBundle [textureName] = (AssetBundle)www.assetBundle;
		if (makeUIAtlas) {
			Material material=new Material( Shader.Find ("Unlit/Transparent Colored"));			
			material.mainTexture = (Texture)www.assetBundle.Load (textureName, typeof(Texture));
			((UIAtlas)instancedObj.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = material;
		}
		
		AssetBundle bundle = characterAssetBundle[textureName] as AssetBundle;
		if(bundle != null){
			bundle.Unload(false);
			characterAssetBundle.Remove(textureName);
			allDownLoadCount--;
		}
	}

	/// <summary>
	/// Uniform variant of the book loader, instantiating uniformAtlas; on completion it also
	/// decrements allDownLoadCount.
	/// </summary>
	public IEnumerator loadUniformAssetBundle(string textureName,int version,bool makeUIAtlas){

		Transform instancedObj= null;
		if (makeUIAtlas) {
			instancedObj = (Transform)Instantiate (uniformAtlas) as Transform;
			instancedObj.transform.parent = resourceManagerBookOnly.transform;
			instancedObj.name = textureName;
			bookOnlyResouces.Add(instancedObj.gameObject);

		}


		string url=assetBundleCharacterUrl+"characters"+bundleUnityVersion+"/"+textureName+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		if (characterAssetBundleBookOnly.ContainsKey(textureName)){
			yield break;	
		}
		
		bool successFlg = false;
		int errorCount=0;

		WWW www = null;
		while(!successFlg){
			characterAssetBundleBookOnly [textureName] = "downloading";

			while(!Caching.ready){yield return null;}
			www = WWW.LoadFromCacheOrDownload(url,version);

			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				if(debugMode)Debug.Log("error= "+www.error+" url="+url);
				if(errorCount>=2){
					if(!popUpNetworkError.gameObject.activeInHierarchy){
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}

					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}

				errorCount++;
			}else{
				successFlg = true;
			}
		}
		if(nowDownLoadingCount>0)nowDownLoadingCount--;
		characterAssetBundleBookOnly [textureName] = (AssetBundle)www.assetBundle;
		if (makeUIAtlas) {
			Material material=new Material( Shader.Find ("Unlit/Transparent Colored"));			
			material.mainTexture = (Texture)www.assetBundle.Load (textureName, typeof(Texture));
			((UIAtlas)instancedObj.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = material;
		}
		
		AssetBundle bundle = characterAssetBundleBookOnly[textureName] as AssetBundle;
		if(bundle != null){
			bundle.Unload(false);
			characterAssetBundleBookOnly.Remove(textureName);
			allDownLoadCount--;
		}
	}
	/// <summary>
	/// Combo parameter variant with the same flow as the uniform loader, instantiating
	/// comboParamAtlas. Here the key is removed before the bundle is unloaded; both happen in the
	/// same frame.
	/// </summary>
	public IEnumerator loadComboParamAssetBundle(string textureName,int version,bool makeUIAtlas){
		
		Transform instancedObj= null;
		if (makeUIAtlas) {
			instancedObj = (Transform)Instantiate (comboParamAtlas) as Transform;
			instancedObj.transform.parent = resourceManagerBookOnly.transform;
			instancedObj.name = textureName;
			bookOnlyResouces.Add(instancedObj.gameObject);

		}
		string url=assetBundleCharacterUrl+"characters"+bundleUnityVersion+"/"+textureName+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		if (characterAssetBundleBookOnly.ContainsKey(textureName)){
			yield break;	
		}
		
		bool successFlg = false;
		int errorCount=0;
		WWW www = null;
		while(!successFlg){
			characterAssetBundleBookOnly [textureName] = "downloading";
			
			while(!Caching.ready){yield return null;}
			www = WWW.LoadFromCacheOrDownload(url,version);
			
			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				if(debugMode)Debug.Log("error= "+www.error+" url="+url);
				if(errorCount>=2){
					if(!popUpNetworkError.gameObject.activeInHierarchy){
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}
					
					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}
				
				errorCount++;
			}else{
				successFlg = true;
			}
		}
		if(nowDownLoadingCount>0)nowDownLoadingCount--;
		characterAssetBundleBookOnly [textureName] = (AssetBundle)www.assetBundle;
		if (makeUIAtlas) {
			Material material=new Material( Shader.Find ("Unlit/Transparent Colored"));			
			material.mainTexture = (Texture)www.assetBundle.Load (textureName, typeof(Texture));
			((UIAtlas)instancedObj.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = material;
		}
		
		AssetBundle bundle = characterAssetBundleBookOnly[textureName] as AssetBundle;
		if(bundle != null){
			characterAssetBundleBookOnly.Remove(textureName);
			bundle.Unload(false);
			allDownLoadCount--;
		}
	}

	/// <summary>
	/// Scout icon loader that sets the marker once and then hands the retry loop to
	/// DownloadAssetBundle. It applies the texture the same way as the other loaders. mode is
	/// always true, so comparing with it is the same as a plain boolean test.
	/// </summary>
	public IEnumerator loadScoutmanIconAssetBundle(string textureName,int version,bool makeUIAtlas){
		var mode = true;
		Transform instancedObj = null;
		if (makeUIAtlas) {
			instancedObj = (Transform)Instantiate(nationalFlagAtlas) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = textureName;
		}
		if(characterAssetBundle.ContainsKey(textureName)==mode) yield break;
		
		characterAssetBundle[textureName] = "downloading";
		
		var url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		Debug.Log(url);
		
		WWW www = null;
		// Coroutines cannot return values, so the helper passes its WWW back through this
		// delegate. The delegate stores it in the local www before the yield returns.
		yield return StartCoroutine(DownloadAssetBundle(url, version, delegate(WWW w) {
			www = w;
		}));

		if(www == null || www.error != null)
		{
			if(debugMode == mode) Debug.LogError(string.IsNullOrEmpty("[Error] DownloadAssetBundle() >> " + (www==null)) ? www.error : "WWW is null.");
			yield break;
		}
		
		// Replaces the marker with the bundle so the unload step below can find it.
		characterAssetBundle[textureName] = www.assetBundle as AssetBundle;
		if(makeUIAtlas) {
			Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
			material.mainTexture = www.assetBundle.Load(textureName, typeof(Texture)) as Texture;
			instancedObj.gameObject.GetComponent<UIAtlas>().spriteMaterial = material;
		}
		
		AssetBundle bundle = characterAssetBundle[textureName] as AssetBundle;
		if(bundle != null) {
			bundle.Unload(false);
			characterAssetBundle.Remove(textureName);
			allDownLoadCount--;
		}
	}
	
	/// <summary>
	/// Flag loader with the same flow as the scout icon loader, instantiating nationalFlagAtlas
	/// under resourceManager.
	/// </summary>
	public IEnumerator loadNationalFlagAssetBundle(string textureName,int version,bool makeUIAtlas){
		var mode = true;
		Transform instancedObj = null;
		if(makeUIAtlas){
			instancedObj = (Transform)Instantiate(nationalFlagAtlas) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = textureName;
		}
		if(characterAssetBundle.ContainsKey(textureName)==mode) yield break;
		
		characterAssetBundle[textureName] = "downloading";
		
		var url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		Debug.Log(url);
		
		WWW www = null;
		yield return StartCoroutine(DownloadAssetBundle(url, version, delegate(WWW w) {
			www = w;
		}));

		if(www == null || www.error != null)
		{
			if(debugMode==mode) Debug.LogError (string.IsNullOrEmpty("[Error] DownloadAssetBundle() >> " + (www==null)) ? www.error : "WWW is null.");
			yield break;
		}
		
		characterAssetBundle[textureName] = www.assetBundle as AssetBundle;
		if(makeUIAtlas) {
			Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
			material.mainTexture = www.assetBundle.Load(textureName, typeof(Texture)) as Texture;
			instancedObj.gameObject.GetComponent<UIAtlas>().spriteMaterial = material;
		}

		AssetBundle bundle = characterAssetBundle[textureName] as AssetBundle;
		if(bundle != null) {
			bundle.Unload(false);
			characterAssetBundle.Remove(textureName);
			allDownLoadCount--;
		}
	}
	
	/// <summary>
	/// Shared retry loop. It waits for the cache, requests the URL with the given version and
	/// repeats until a response has no error, using the same popup rule as the other loaders. It
	/// then passes the WWW to complete if a callback was given.
	/// </summary>
	private IEnumerator DownloadAssetBundle(string assetBundleUrl, int version, Action<WWW> complete) {
		WWW www = null;
		bool successFlg = false;
		int errorCount = 0;
		// Counts this download as in progress until the loop below succeeds.
		nowDownLoadingCount++;
	
		while(!successFlg)
		{
			while(!Caching.ready) {
				yield return null;
			}
		
			www = WWW.LoadFromCacheOrDownload(assetBundleUrl, version);
			yield return StartCoroutine(waitForResponse(www));
		
			if(www == null || www.error != null)
			{
				if(debugMode) Debug.LogError("error = " + www.error + "\n" +
			                             "url = " + assetBundleUrl + "\n" +
			                             "errorCount = " + errorCount);
			
				if(errorCount >= 2)
				{
					if(!popUpNetworkError.gameObject.activeInHierarchy) {
						yield return StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
					}
				
					while(popUpNetworkError.gameObject.activeInHierarchy){
						yield return null;
					}
				}
			
				errorCount++;
				// continue skips setting successFlg, so the loop requests the URL again.
				continue;
			}
		
			successFlg = true;
		}

		// Decrements the in-flight count but never below zero; for example, 0 stays 0 and 3
		// becomes 2.
		nowDownLoadingCount = nowDownLoadingCount <= 0 ? 0 : nowDownLoadingCount-1; 
		if (complete != null) {
			complete(www);
		}
	}
	/// <summary>
	/// Downloads a plain PNG banner rather than a bundle. When makeUIAtlas is set, it draws the
	/// image into a new texture on a fresh atlas named banner plus id.
	/// </summary>
	public IEnumerator loadBannerTexture(int width,int height ,string id,bool makeUIAtlas){
		Transform instancedObj= null;
		WWW www = null;
		if (makeUIAtlas) {
			// If an atlas for this banner already exists under resourceManager, the method returns
			// without downloading.
			if(resourceManager.transform.Find("banner"+id))yield break;
			instancedObj = (Transform)Instantiate (baseBannerAtlas) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = "banner"+id;
		}
		// Banners come from assetBundleEventUrl rather than the character URL, with the same time
		// query.
		string url =assetBundleEventUrl+"eventBanner/banner"+id+".png"+"?time="+WWW.EscapeURL(DateTime.Now.ToString());
		
		int result = 0;
		int errorCount=0;
		while(result == 0){
			
			// new WWW fetches over the network without the versioned cache used by the bundle
			// loaders.
			www = new WWW(url);
			
			yield return StartCoroutine (waitForResponse (www));
			
			if (www == null || www.error != null) {
				
				// Unlike the bundle loaders, the banner loader gives up. The first two failures
				// retry; the third destroys the atlas created above, logs a localized message and
				// leaves result at 0, so no texture is applied.
				if(errorCount>=2){
					if(makeUIAtlas)Destroy(instancedObj.gameObject);
					if(debugMode)Debug.Log(languageControlScript.getWord("719")+url);else Debug.Log(languageControlScript.getWord("720"));
					
					break;
				}
				
				if(debugMode)Debug.Log("error= "+www.error+" URL= "+url);
				errorCount++;
			}else{
				result = 1;
			}
		}
		if(result == 1){
			
			if(makeUIAtlas){
				Material material=new Material( Shader.Find ("Unlit/Transparent Colored"));
				// The texture uses RGB565 without mipmaps; LoadImageIntoTexture then fills it with
				// the downloaded image.
				Texture2D texture = new Texture2D(width,height, TextureFormat.RGB565, false);
				material.mainTexture = (Texture)texture;				
				
				www.LoadImageIntoTexture((Texture2D)material.mainTexture);
				
				((UIAtlas)instancedObj.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = material;
			}
		}
	}
}
