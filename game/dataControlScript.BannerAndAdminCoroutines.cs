/*
 * Coroutine generators that load event banner images and admin data from the server into shared
 * state on the owning dataControlScript. The four banner generators each build a URL from an id
 * and fetch the image, retrying up to two times. With makeUIAtlas set, each first clones a
 * template atlas under resourceManager and then puts the image on it as a new material. The admin
 * generators write a request URL or a WWW object onto the owner and run its request coroutines.
 * They continue only when the static result equals 1, and then parse the reply into static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON_telredor;
using UnityEngine;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Fetches "eventBanner/column&lt;id&gt;.png" and, if asked, builds a named atlas for it cloned
	/// from baseBannerAtlas2.
	/// </summary>
	[Serializable]
	internal sealed class LoadBannerTexture2Generator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// width and height only size the Texture2D that is created before the downloaded image is
		/// loaded into it.
		/// </summary>
		internal int width;

		internal int height;

		internal string id;

		internal bool makeUIAtlas;

		/// <summary>
		/// The instance whose resourceManager, atlas templates, URLs and coroutine runner all steps
		/// use.
		/// </summary>
		internal dataControlScript owner;

		public LoadBannerTexture2Generator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
		{
			this.width = width;
			this.height = height;
			this.id = id;
			this.makeUIAtlas = makeUIAtlas;
			this.owner = self_;
		}

		/// <summary>
		/// Each yielded Coroutine is started on owner, so the owner's MonoBehaviour must stay alive
		/// until loading ends.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			Transform atlas = null;
			if (this.makeUIAtlas)
			{
				// The atlas name works as a lock: if "columnbanner<id>" already exists, the
				// generator ends at once, before any download, so one id is never loaded twice.
				if (this.owner.resourceManager.transform.Find("columnbanner" + this.id))
				{
					yield break;
				}
				// The atlas is created and named before the download, so a second call for the
				// same id during the wait finds it and stops.
				atlas = UnityEngine.Object.Instantiate(this.owner.baseBannerAtlas2) as Transform;
				atlas.transform.parent = this.owner.resourceManager.transform;
				atlas.name = "columnbanner" + this.id;
			}
			// The escaped current time is appended as a query value, so each request URL differs
			// from earlier ones.
			string url = this.owner.assetBundleEventUrl + "eventBanner/column" + this.id + ".png?time=" + WWW.EscapeURL(DateTime.Now.ToString());
			int loaded = 0;
			int retry = 0;
			WWW www = null;
			// The loop runs until a response arrives without error or the retry limit is reached.
			while (loaded == 0)
			{
				www = new WWW(url);
				yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(www));
				// A null www or a non-null error counts as a failed try.
				if (www == null || www.error != null)
				{
					// retry counts earlier failures, so there are three requests in all: fail at
					// retry 0, becoming 1; fail at 1, becoming 2; fail at 2, which stops the loop.
					if (retry >= 2)
					{
						if (this.makeUIAtlas)
						{
							// If every try fails, the empty atlas made above is removed so the
							// name check does not block a later attempt.
							UnityEngine.Object.Destroy(atlas.gameObject);
						}
						if (dataControlScript.debugMode)
						{
							Debug.Log(languageControlScript.getWord("719") + url);
						}
						else
						{
							Debug.Log(languageControlScript.getWord("720"));
						}
						// loaded stays 0 here, so the material step below is skipped.
						break;
					}
					if (dataControlScript.debugMode)
					{
						Debug.Log("error= " + www.error + " URL= " + url);
					}
					retry++;
				}
				else
				{
					loaded = 1;
				}
			}
			// The texture is built only after a successful response, and only when an atlas was
			// made to hold it.
			if (loaded == 1 && this.makeUIAtlas)
			{
				Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
				// RGB565 stores no alpha channel, and false turns off mipmaps.
				Texture2D texture = new Texture2D(this.width, this.height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				// The downloaded image data is written into the texture the material already
				// refers to, and the material is then set as the atlas's spriteMaterial.
				www.LoadImageIntoTexture((Texture2D)material.mainTexture);
				(atlas.gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).spriteMaterial = material;
			}
		}
	}

	/// <summary>
	/// Same steps as the column loader, but the path is "eventBanner/writer&lt;id&gt;.png" and the
	/// atlas name is "writerbanner&lt;id&gt;".
	/// </summary>
	[Serializable]
	internal sealed class LoadBannerTexture3Generator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int width;

		internal int height;

		internal string id;

		internal bool makeUIAtlas;

		internal dataControlScript owner;

		public LoadBannerTexture3Generator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
		{
			this.width = width;
			this.height = height;
			this.id = id;
			this.makeUIAtlas = makeUIAtlas;
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			Transform atlas = null;
			if (this.makeUIAtlas)
			{
				// The lock name "writerbanner<id>" keeps these atlases apart from the column ones
				// that have the same id.
				if (this.owner.resourceManager.transform.Find("writerbanner" + this.id))
				{
					yield break;
				}
				atlas = UnityEngine.Object.Instantiate(this.owner.baseBannerAtlas2) as Transform;
				atlas.transform.parent = this.owner.resourceManager.transform;
				atlas.name = "writerbanner" + this.id;
			}
			string url = this.owner.assetBundleEventUrl + "eventBanner/writer" + this.id + ".png?time=" + WWW.EscapeURL(DateTime.Now.ToString());
			int loaded = 0;
			int retry = 0;
			WWW www = null;
			while (loaded == 0)
			{
				www = new WWW(url);
				yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(www));
				if (www == null || www.error != null)
				{
					if (retry >= 2)
					{
						if (this.makeUIAtlas)
						{
							UnityEngine.Object.Destroy(atlas.gameObject);
						}
						if (dataControlScript.debugMode)
						{
							Debug.Log(languageControlScript.getWord("719") + url);
						}
						else
						{
							Debug.Log(languageControlScript.getWord("720"));
						}
						break;
					}
					if (dataControlScript.debugMode)
					{
						Debug.Log("error= " + www.error + " URL= " + url);
					}
					retry++;
				}
				else
				{
					loaded = 1;
				}
			}
			if (loaded == 1 && this.makeUIAtlas)
			{
				Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D(this.width, this.height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture((Texture2D)material.mainTexture);
				(atlas.gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).spriteMaterial = material;
			}
		}
	}

	/// <summary>
	/// Loads "eventBanner/banner&lt;id&gt;.png" into a clone of baseBannerAtlas3, named
	/// "banner&lt;id&gt;".
	/// </summary>
	[Serializable]
	internal sealed class LoadBannerTexture4Generator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int width;

		internal int height;

		internal string id;

		internal bool makeUIAtlas;

		internal dataControlScript owner;

		public LoadBannerTexture4Generator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
		{
			this.width = width;
			this.height = height;
			this.id = id;
			this.makeUIAtlas = makeUIAtlas;
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			Transform atlas = null;
			if (this.makeUIAtlas)
			{
				// The next generator checks this same name, so for a given id, whichever of the
				// two ran first stops the other.
				if (this.owner.resourceManager.transform.Find("banner" + this.id))
				{
					yield break;
				}
				atlas = UnityEngine.Object.Instantiate(this.owner.baseBannerAtlas3) as Transform;
				atlas.transform.parent = this.owner.resourceManager.transform;
				atlas.name = "banner" + this.id;
			}
			string url = this.owner.assetBundleEventUrl + "eventBanner/banner" + this.id + ".png?time=" + WWW.EscapeURL(DateTime.Now.ToString());
			int loaded = 0;
			int retry = 0;
			WWW www = null;
			while (loaded == 0)
			{
				www = new WWW(url);
				yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(www));
				if (www == null || www.error != null)
				{
					if (retry >= 2)
					{
						if (this.makeUIAtlas)
						{
							UnityEngine.Object.Destroy(atlas.gameObject);
						}
						if (dataControlScript.debugMode)
						{
							Debug.Log(languageControlScript.getWord("719") + url);
						}
						else
						{
							Debug.Log(languageControlScript.getWord("720"));
						}
						break;
					}
					if (dataControlScript.debugMode)
					{
						Debug.Log("error= " + www.error + " URL= " + url);
					}
					retry++;
				}
				else
				{
					loaded = 1;
				}
			}
			if (loaded == 1 && this.makeUIAtlas)
			{
				Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D(this.width, this.height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture((Texture2D)material.mainTexture);
				(atlas.gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).spriteMaterial = material;
			}
		}
	}

	/// <summary>
	/// Same path and atlas name as the loader above, but the clone comes from baseBannerAtlas4.
	/// </summary>
	[Serializable]
	internal sealed class LoadBannerTexture5Generator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int width;

		internal int height;

		internal string id;

		internal bool makeUIAtlas;

		internal dataControlScript owner;

		public LoadBannerTexture5Generator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
		{
			this.width = width;
			this.height = height;
			this.id = id;
			this.makeUIAtlas = makeUIAtlas;
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			Transform atlas = null;
			if (this.makeUIAtlas)
			{
				// A "banner<id>" atlas made by either loader makes this one stop without
				// downloading.
				if (this.owner.resourceManager.transform.Find("banner" + this.id))
				{
					yield break;
				}
				atlas = UnityEngine.Object.Instantiate(this.owner.baseBannerAtlas4) as Transform;
				atlas.transform.parent = this.owner.resourceManager.transform;
				atlas.name = "banner" + this.id;
			}
			string url = this.owner.assetBundleEventUrl + "eventBanner/banner" + this.id + ".png?time=" + WWW.EscapeURL(DateTime.Now.ToString());
			int loaded = 0;
			int retry = 0;
			WWW www = null;
			while (loaded == 0)
			{
				www = new WWW(url);
				yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(www));
				if (www == null || www.error != null)
				{
					if (retry >= 2)
					{
						if (this.makeUIAtlas)
						{
							UnityEngine.Object.Destroy(atlas.gameObject);
						}
						if (dataControlScript.debugMode)
						{
							Debug.Log(languageControlScript.getWord("719") + url);
						}
						else
						{
							Debug.Log(languageControlScript.getWord("720"));
						}
						break;
					}
					if (dataControlScript.debugMode)
					{
						Debug.Log("error= " + www.error + " URL= " + url);
					}
					retry++;
				}
				else
				{
					loaded = 1;
				}
			}
			if (loaded == 1 && this.makeUIAtlas)
			{
				Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D(this.width, this.height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture((Texture2D)material.mainTexture);
				(atlas.gameObject.GetComponent(typeof(UIAtlas)) as UIAtlas).spriteMaterial = material;
			}
		}
	}

	/// <summary>
	/// Sends the admin request through the owner's shared url field and parses the reply.
	/// </summary>
	[Serializable]
	internal sealed class SendAdminGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public SendAdminGenerator(dataControlScript self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// owner.url is shared state that multiSendRequestsToServer uses; it is set before the
			// call and must not be changed while the request runs.
			this.owner.url = this.owner.serverUrl + this.owner.adminURL + "?user_id=" + dataControlScript.userID;
			yield return this.owner.StartCoroutine_Auto(this.owner.multiSendRequestsToServer());
			// The static result is read after the request coroutine finishes; adminParse runs only
			// when it is 1.
			if (dataControlScript.result == 1)
			{
				yield return this.owner.StartCoroutine_Auto(this.owner.adminParse());
			}
		}
	}

	/// <summary>
	/// Like SendAdminGenerator, but the caller chooses the request path.
	/// </summary>
	[Serializable]
	internal sealed class SendAdminMultiGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal bool multi;

		internal dataControlScript owner;

		public SendAdminMultiGenerator(bool multi, dataControlScript self_)
		{
			this.multi = multi;
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			this.owner.url = this.owner.serverUrl + this.owner.adminURL + "?user_id=" + dataControlScript.userID;
			// If multi is true, multiSendRequestsToServer is called with false; otherwise the
			// single sendRequestsToServer is used. Both read owner.url.
			if (this.multi)
			{
				yield return this.owner.StartCoroutine_Auto(this.owner.multiSendRequestsToServer(false));
			}
			else
			{
				yield return this.owner.StartCoroutine_Auto(this.owner.sendRequestsToServer());
			}
			if (dataControlScript.result == 1)
			{
				yield return this.owner.StartCoroutine_Auto(this.owner.adminParse());
			}
		}
	}

	/// <summary>
	/// Builds its own WWW request instead of using the owner's request helpers, then checks the
	/// result with networkError in its true mode.
	/// </summary>
	[Serializable]
	internal sealed class SendAdminBackGroundGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public SendAdminBackGroundGenerator(dataControlScript self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Unlike the other admin URLs, this one also carries account_code.
			string url = this.owner.serverUrl + this.owner.adminURL + "?user_id=" + dataControlScript.userID + "&account_code=" + dataControlScript.accountCode;
			if (dataControlScript.inheritDebugMode)
			{
				// The flag is added only when it is true, so the query contains "&inherit_debug="
				// followed by the bool's string form.
				url = url + ("&inherit_debug=" + dataControlScript.inheritDebugMode);
			}
			if (dataControlScript.debugMode)
			{
				// The logged URL leaves out account_code and inherit_debug, so it is not the exact
				// URL that gets requested.
				Debug.Log("url=" + this.owner.serverUrl + this.owner.adminURL + "?user_id=" + dataControlScript.userID);
			}
			// The request is stored in owner.www, so networkError and any later reader see this
			// response.
			this.owner.www = new WWW(url);
			yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(this.owner.www));
			// networkError runs after waitForResponse; result is checked only once it has
			// finished.
			yield return this.owner.StartCoroutine_Auto(this.owner.networkError(this.owner.www, true));
			if (dataControlScript.result == 1)
			{
				yield return this.owner.StartCoroutine_Auto(this.owner.adminParse());
			}
		}
	}

	/// <summary>
	/// Loads the admin data for the start scene without a user id, then sets the maintenance and
	/// special flags directly instead of calling adminParse.
	/// </summary>
	[Serializable]
	internal sealed class SendAdminForStartSceneGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public SendAdminForStartSceneGenerator(dataControlScript self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			string url;
			// Outside debug mode the owner's serverUrl is the base; in debug mode a fixed base URL
			// is used instead.
			if (!dataControlScript.debugMode)
			{
				url = this.owner.serverUrl + this.owner.adminURL;
			}
			else
			{
				url = "http://dev-server.example/api/" + this.owner.adminURL;
			}
			if (dataControlScript.debugMode)
			{
				Debug.Log("url=" + url);
			}
			this.owner.www = new WWW(url);
			yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(this.owner.www));
			// Here networkError is called with false, unlike the background request, which passes
			// true.
			yield return this.owner.StartCoroutine_Auto(this.owner.networkError(this.owner.www, false));
			if (dataControlScript.result == 1)
			{
				// The response body is parsed as a JSON object; if the top level is not an object,
				// admin becomes null.
				Dictionary<string, object> parsed = Json.Deserialize(this.owner.www.text) as Dictionary<string, object>;
				dataControlScript.admin = parsed;
				// The Dictionary indexer throws when "maintenance_detail" is missing, so the reply
				// must have that key.
				dataControlScript.maintenance_detail = dataControlScript.admin["maintenance_detail"] as Dictionary<string, object>;
				dataControlScript.specialFlag = this.owner.specialFlgCheck();
				// specialFlagKindle changes only when its key is present; otherwise it keeps its
				// earlier value. The value is converted with ToString and then parsed as an int.
				if (dataControlScript.admin.ContainsKey(this.owner.specialFlagStringKindle))
				{
					dataControlScript.specialFlagKindle = UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.admin[this.owner.specialFlagStringKindle].ToString());
				}
			}
		}
	}

}
