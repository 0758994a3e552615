/*
 * Coroutine loaders fetch character asset bundles and event banner images over WWW, optionally put
 * the loaded texture into a newly instantiated UI atlas, and keep shared download bookkeeping in
 * dataControlScript's static members. Each loader is a generator whose enumerator is a
 * hand-written state machine: MoveNext dispatches on _state, and the helper methods record the
 * next state through Yield or YieldDefault before handing Unity a value to wait on. A bundle load
 * runs setup, then RequestBundle, the owner's waitForResponse coroutine and CheckResponse, which
 * either finishes through NextAttempt or retries; repeated failures wait on the shared
 * network-error pop-up before trying again. Static dictionaries keyed by texture name hold a
 * "downloading" marker while a fetch runs, so a second request for the same name ends at once;
 * after a successful load the entry is removed once the bundle is unloaded. The banner loader uses
 * a plain WWW request with a capped number of tries and no pop-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class dataControlScript : DataControlBase
{
    internal sealed partial class CharacterTextureBundleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal sealed partial class CharacterTextureBundleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Resumes at the step recorded by the last Yield: 1 is finished, 2 means the cache was
            /// not ready, 3 means waitForResponse has completed, and 4 or 5 mean the error pop-up
            /// was opened or is being watched. Any other state, in practice the first call, falls
            /// through to the setup below.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return RequestBundle();
                    case 3:
                        return CheckResponse();
                    case 4:
                    case 5:
                        return WaitForErrorPopUp();
                }
                // With makeUIAtlas set, a copy of the base character atlas is parented under the
                // book-only resource manager, named after the texture and recorded in
                // bookOnlyResouces; NextAttempt later assigns its material.
                if (makeUIAtlas)
                {
                    instancedObj = UnityEngine.Object.Instantiate(owner.baseCharacterAtlas) as UnityEngine.Transform;
                    instancedObj.transform.parent = owner.resourceManagerBookOnly.transform;
                    instancedObj.name = textureName;
                    dataControlScript.bookOnlyResouces.Add(instancedObj.gameObject);
                }
                // The current time is escaped because DateTime text contains spaces and
                // separators, and it makes the URL different on every call. Example: textureName
                // "c1" gives assetBundleCharacterUrl + "characters" + bundleUnityVersion +
                // "/c1?time=" + the escaped time.
                url = owner.assetBundleCharacterUrl + "characters" + dataControlScript.bundleUnityVersion + "/" + textureName + "?time=" + UnityEngine.WWW.EscapeURL(System.DateTime.Now.ToString());
                // Any entry for this name, including the "downloading" marker written by another
                // running loader, ends this one at once: YieldDefault(1) parks the state at
                // finished, and returning false stops the coroutine without waiting for the other
                // download.
                if (dataControlScript.characterAssetBundleBookOnly.ContainsKey(textureName))
                {
                    YieldDefault(1);
                    return false;
                }
                // Reset on every run; errorCount counts failed attempts and decides between a
                // quiet retry and the pop-up.
                successFlg = false;
                errorCount = 0;
                return NextAttempt();
            }

            /// <summary>
            /// Branch point reached after setup and after every response. Before success it marks
            /// the name as in flight and requests again. After success it publishes the bundle,
            /// optionally builds the atlas material, then releases the bundle and ends the
            /// coroutine.
            /// </summary>
            private bool NextAttempt()
            {
                if (!successFlg)
                {
                    // The marker is written before each request, so a concurrent call for the same
                    // name sees the key and stops in MoveNext.
                    dataControlScript.characterAssetBundleBookOnly[textureName] = "downloading";
                    return RequestBundle();
                }
                if (downloadResult == 1)
                {
                    // The bundle is stored under the name and read back below as an AssetBundle; a
                    // value of any other type would give null and skip the unload.
                    dataControlScript.characterAssetBundleBookOnly[textureName] = www.assetBundle;
                    if (makeUIAtlas)
                    {
                        // The texture loaded by the same name from the bundle becomes the main
                        // texture of an Unlit/Transparent Colored material, which is handed to the
                        // atlas created in MoveNext; that instance exists only when makeUIAtlas is
                        // set, so the same flag guards both steps.
                        material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                        material.mainTexture = (UnityEngine.Texture)www.assetBundle.Load(textureName, typeof(UnityEngine.Texture));
                        instancedObj.GetComponent<UIAtlas>().spriteMaterial = material;
                    }
                    bundle = dataControlScript.characterAssetBundleBookOnly[textureName] as UnityEngine.AssetBundle;
                    if (bundle != null)
                    {
                        // Unload(false) drops the bundle's compressed data but keeps objects
                        // already loaded from it, such as the texture above, so the atlas keeps
                        // its image; removing the key lets a later call for this name download
                        // again.
                        bundle.Unload(false);
                        dataControlScript.characterAssetBundleBookOnly.Remove(textureName);
                    }
                }
                YieldDefault(1);
                return false;
            }

            /// <summary>
            /// Until Unity's cache is ready it yields null and re-enters here through state 2 on
            /// the next frame. Yield(3, ...) then makes Unity wait for the owner's waitForResponse
            /// coroutine on the new request before CheckResponse runs.
            /// </summary>
            private bool RequestBundle()
            {
                if (!UnityEngine.Caching.ready)
                {
                    return YieldDefault(2);
                }
                www = UnityEngine.WWW.LoadFromCacheOrDownload(url, version);
                return Yield(3, owner.StartCoroutine_Auto(owner.waitForResponse(www)));
            }

            private bool CheckResponse()
            {
                // Success needs a request object with no error text; anything else counts as a
                // failed attempt.
                if (www != null && www.error == null)
                {
                    downloadResult = 1;
                    successFlg = true;
                    return NextAttempt();
                }
                downloadResult = 0;
                if (dataControlScript.debugMode)
                    UnityEngine.Debug.Log("error= " + www.error + " url=" + url);
                // errorCount starts at 0, so the first two failures (0 to 1, then 1 to 2) retry
                // quietly and the third, finding 2, goes to the pop-up: three attempts before the
                // user sees anything.
                if (errorCount < 2)
                {
                    errorCount++;
                    return NextAttempt();
                }
                // If another loader already has the pop-up open, this one does not open a second
                // one and only waits for it to close.
                if (!owner.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return Yield(4, owner.StartCoroutine_Auto(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
                }
                return WaitForErrorPopUp();
            }

            /// <summary>
            /// Polls once per frame through state 5 while the pop-up is active. When it closes,
            /// errorCount rises above 2, so every later failure skips the quiet retries and shows
            /// the pop-up again; the loop has no upper bound and repeats until a download succeeds.
            /// </summary>
            private bool WaitForErrorPopUp()
            {
                if (owner.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return YieldDefault(5);
                }
                errorCount++;
                return NextAttempt();
            }
        }
    }
    /// <summary>
    /// Holds the arguments of a scout-man bundle load; GetEnumerator builds a fresh enumerator from
    /// them, so every enumeration starts the state machine from its first state.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadScoutManAssetBundleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string textureName;
        internal int version;
        internal bool makeUIAtlas;
        /// <summary>
        /// The dataControlScript whose prefabs, URLs, pop-up and StartCoroutine the enumerator
        /// uses.
        /// </summary>
        internal dataControlScript self;
        public LoadScoutManAssetBundleGenerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
        {
            this.textureName = textureName;
            this.version = version;
            this.makeUIAtlas = makeUIAtlas;
            this.self = self_;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.LoadScoutManAssetBundleGenerator.LoadScoutManAssetBundleEnumerator(textureName, version, makeUIAtlas, self);
        }
        [System.Serializable]
        internal sealed class LoadScoutManAssetBundleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Atlas instance made in MoveNext when makeUIAtlas is set; otherwise it stays null and
            /// is never touched.
            /// </summary>
            internal UnityEngine.Transform atlas;
            internal string url;
            /// <summary>
            /// downloaded and result are set together in CheckResponse on success, and NextAttempt
            /// reads both to choose between requesting again and finishing.
            /// </summary>
            internal bool downloaded;
            internal int errorCount;
            internal UnityEngine.WWW www;
            internal int result;
            internal UnityEngine.Material material;
            internal UnityEngine.AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal bool makeUIAtlas;
            internal dataControlScript self;
            public LoadScoutManAssetBundleEnumerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
            {
                this.textureName = textureName;
                this.version = version;
                this.makeUIAtlas = makeUIAtlas;
                this.self = self_;
            }
            public override bool MoveNext()
            {
                // Same state numbering as the character loader: 1 finished, 2 cache wait, 3
                // response ready, 4 and 5 pop-up.
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return RequestBundle();
                    case 3:
                        return CheckResponse();
                    case 4:
                    case 5:
                        return WaitForErrorPopUp();
                }
                // Unlike the book-only loaders, the scout-man atlas goes under the regular
                // resource manager, is not added to bookOnlyResouces, and the bundle is tracked in
                // characterAssetBundle.
                if (makeUIAtlas)
                {
                    atlas = UnityEngine.Object.Instantiate(self.baseScoutmanAtlas) as UnityEngine.Transform;
                    atlas.transform.parent = self.resourceManager.transform;
                    atlas.name = textureName;
                }
                url = self.assetBundleCharacterUrl + "characters" + dataControlScript.bundleUnityVersion + "/" + textureName + "?time=" + UnityEngine.WWW.EscapeURL(System.DateTime.Now.ToString());
                if (dataControlScript.characterAssetBundle.ContainsKey(textureName))
                {
                    YieldDefault(1);
                    return false;
                }
                downloaded = false;
                errorCount = 0;
                // Counted only after the duplicate check, so a call that ends early leaves
                // nowDownLoadingCount unchanged; NextAttempt takes it back on success.
                dataControlScript.nowDownLoadingCount++;
                return NextAttempt();
            }

            private bool NextAttempt()
            {
                if (!downloaded)
                {
                    dataControlScript.characterAssetBundle[textureName] = "downloading";
                    return RequestBundle();
                }
                if (result == 1)
                {
                    // Lowered only while positive, so the shared count never drops below zero.
                    if (dataControlScript.nowDownLoadingCount > 0)
                        dataControlScript.nowDownLoadingCount--;
                    dataControlScript.characterAssetBundle[textureName] = www.assetBundle;
                    if (makeUIAtlas)
                    {
                        material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                        material.mainTexture = (UnityEngine.Texture)www.assetBundle.Load(textureName, typeof(UnityEngine.Texture));
                        atlas.GetComponent<UIAtlas>().spriteMaterial = material;
                    }
                    bundle = dataControlScript.characterAssetBundle[textureName] as UnityEngine.AssetBundle;
                    if (bundle != null)
                    {
                        bundle.Unload(false);
                        dataControlScript.characterAssetBundle.Remove(textureName);
                        // allDownLoadCount falls only when a real AssetBundle was read back and
                        // unloaded; a null bundle leaves it as it was.
                        dataControlScript.allDownLoadCount--;
                    }
                }
                YieldDefault(1);
                return false;
            }

            private bool RequestBundle()
            {
                if (!UnityEngine.Caching.ready)
                {
                    return YieldDefault(2);
                }
                www = UnityEngine.WWW.LoadFromCacheOrDownload(url, version);
                return Yield(3, self.StartCoroutine_Auto(self.waitForResponse(www)));
            }

            /// <summary>
            /// Same rule as the character loader: result 0 and a quiet retry while errorCount is
            /// below 2, then the shared network-error pop-up.
            /// </summary>
            private bool CheckResponse()
            {
                if (www != null && www.error == null)
                {
                    result = 1;
                    downloaded = true;
                    return NextAttempt();
                }
                result = 0;
                if (dataControlScript.debugMode)
                    UnityEngine.Debug.Log("error= " + www.error + " url=" + url);
                if (errorCount < 2)
                {
                    errorCount++;
                    return NextAttempt();
                }
                if (!self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return Yield(4, self.StartCoroutine_Auto(((UIControlScript)self.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
                }
                return WaitForErrorPopUp();
            }

            /// <summary>
            /// Keeps re-entering through state 5 until the pop-up is closed, then counts one more
            /// failure and requests again.
            /// </summary>
            private bool WaitForErrorPopUp()
            {
                if (self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return YieldDefault(5);
                }
                errorCount++;
                return NextAttempt();
            }
        }
    }
    /// <summary>
    /// Book-only loader for uniform bundles: the scout-man flow, but with the uniform atlas prefab,
    /// the book-only resource manager, bookOnlyResouces and characterAssetBundleBookOnly.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadUniformAssetBundleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string textureName;
        internal int version;
        internal bool makeUIAtlas;
        internal dataControlScript self;
        public LoadUniformAssetBundleGenerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
        {
            this.textureName = textureName;
            this.version = version;
            this.makeUIAtlas = makeUIAtlas;
            this.self = self_;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.LoadUniformAssetBundleGenerator.LoadUniformAssetBundleEnumerator(textureName, version, makeUIAtlas, self);
        }
        [System.Serializable]
        internal sealed class LoadUniformAssetBundleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UnityEngine.Transform atlas;
            internal string url;
            internal bool downloaded;
            internal int errorCount;
            internal UnityEngine.WWW www;
            internal int result;
            internal UnityEngine.Material material;
            internal UnityEngine.AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal bool makeUIAtlas;
            internal dataControlScript self;
            public LoadUniformAssetBundleEnumerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
            {
                this.textureName = textureName;
                this.version = version;
                this.makeUIAtlas = makeUIAtlas;
                this.self = self_;
            }
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return RequestBundle();
                    case 3:
                        return CheckResponse();
                    case 4:
                    case 5:
                        return WaitForErrorPopUp();
                }
                if (makeUIAtlas)
                {
                    // The instance is recorded in bookOnlyResouces as well as parented under
                    // resourceManagerBookOnly.
                    atlas = UnityEngine.Object.Instantiate(self.uniformAtlas) as UnityEngine.Transform;
                    atlas.transform.parent = self.resourceManagerBookOnly.transform;
                    atlas.name = textureName;
                    dataControlScript.bookOnlyResouces.Add(atlas.gameObject);
                }
                url = self.assetBundleCharacterUrl + "characters" + dataControlScript.bundleUnityVersion + "/" + textureName + "?time=" + UnityEngine.WWW.EscapeURL(System.DateTime.Now.ToString());
                // The duplicate check uses the book-only dictionary, so a scout-man load of the
                // same name does not block this one.
                if (dataControlScript.characterAssetBundleBookOnly.ContainsKey(textureName))
                {
                    YieldDefault(1);
                    return false;
                }
                // This enumerator leaves nowDownLoadingCount as it is when it starts.
                downloaded = false;
                errorCount = 0;
                return NextAttempt();
            }

            private bool NextAttempt()
            {
                if (!downloaded)
                {
                    dataControlScript.characterAssetBundleBookOnly[textureName] = "downloading";
                    return RequestBundle();
                }
                if (result == 1)
                {
                    // Decrement floored at zero; with no increment in this enumerator, the floor
                    // keeps the shared value at zero or above.
                    if (dataControlScript.nowDownLoadingCount > 0)
                        dataControlScript.nowDownLoadingCount--;
                    dataControlScript.characterAssetBundleBookOnly[textureName] = www.assetBundle;
                    if (makeUIAtlas)
                    {
                        material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                        material.mainTexture = (UnityEngine.Texture)www.assetBundle.Load(textureName, typeof(UnityEngine.Texture));
                        atlas.GetComponent<UIAtlas>().spriteMaterial = material;
                    }
                    bundle = dataControlScript.characterAssetBundleBookOnly[textureName] as UnityEngine.AssetBundle;
                    if (bundle != null)
                    {
                        bundle.Unload(false);
                        dataControlScript.characterAssetBundleBookOnly.Remove(textureName);
                        // Falls by one for each bundle that was unloaded here.
                        dataControlScript.allDownLoadCount--;
                    }
                }
                YieldDefault(1);
                return false;
            }

            private bool RequestBundle()
            {
                if (!UnityEngine.Caching.ready)
                {
                    return YieldDefault(2);
                }
                www = UnityEngine.WWW.LoadFromCacheOrDownload(url, version);
                return Yield(3, self.StartCoroutine_Auto(self.waitForResponse(www)));
            }

            /// <summary>
            /// A failed response sets result to 0 and either retries quietly or moves on to the
            /// pop-up once two quiet retries are used up.
            /// </summary>
            private bool CheckResponse()
            {
                if (www != null && www.error == null)
                {
                    result = 1;
                    downloaded = true;
                    return NextAttempt();
                }
                result = 0;
                if (dataControlScript.debugMode)
                    UnityEngine.Debug.Log("error= " + www.error + " url=" + url);
                if (errorCount < 2)
                {
                    errorCount++;
                    return NextAttempt();
                }
                if (!self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return Yield(4, self.StartCoroutine_Auto(((UIControlScript)self.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
                }
                return WaitForErrorPopUp();
            }

            /// <summary>
            /// Closing the pop-up is what restarts the request; until then state 5 keeps the
            /// coroutine waiting one frame at a time.
            /// </summary>
            private bool WaitForErrorPopUp()
            {
                if (self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return YieldDefault(5);
                }
                errorCount++;
                return NextAttempt();
            }
        }
    }
    /// <summary>
    /// Book-only loader for combo-parameter bundles, identical to the uniform loader apart from the
    /// comboParamAtlas prefab and the order of the final clean-up.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadComboParamAssetBundleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string textureName;
        internal int version;
        internal bool makeUIAtlas;
        internal dataControlScript self;
        public LoadComboParamAssetBundleGenerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
        {
            this.textureName = textureName;
            this.version = version;
            this.makeUIAtlas = makeUIAtlas;
            this.self = self_;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.LoadComboParamAssetBundleGenerator.LoadComboParamAssetBundleEnumerator(textureName, version, makeUIAtlas, self);
        }
        [System.Serializable]
        internal sealed class LoadComboParamAssetBundleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UnityEngine.Transform atlas;
            internal string url;
            internal bool downloaded;
            internal int errorCount;
            internal UnityEngine.WWW www;
            internal int result;
            internal UnityEngine.Material material;
            internal UnityEngine.AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal bool makeUIAtlas;
            internal dataControlScript self;
            public LoadComboParamAssetBundleEnumerator(string textureName, int version, bool makeUIAtlas, dataControlScript self_)
            {
                this.textureName = textureName;
                this.version = version;
                this.makeUIAtlas = makeUIAtlas;
                this.self = self_;
            }
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return RequestBundle();
                    case 3:
                        return CheckResponse();
                    case 4:
                    case 5:
                        return WaitForErrorPopUp();
                }
                if (makeUIAtlas)
                {
                    // Built from comboParamAtlas and tracked in bookOnlyResouces like the uniform
                    // atlas.
                    atlas = UnityEngine.Object.Instantiate(self.comboParamAtlas) as UnityEngine.Transform;
                    atlas.transform.parent = self.resourceManagerBookOnly.transform;
                    atlas.name = textureName;
                    dataControlScript.bookOnlyResouces.Add(atlas.gameObject);
                }
                url = self.assetBundleCharacterUrl + "characters" + dataControlScript.bundleUnityVersion + "/" + textureName + "?time=" + UnityEngine.WWW.EscapeURL(System.DateTime.Now.ToString());
                if (dataControlScript.characterAssetBundleBookOnly.ContainsKey(textureName))
                {
                    YieldDefault(1);
                    return false;
                }
                downloaded = false;
                errorCount = 0;
                return NextAttempt();
            }

            private bool NextAttempt()
            {
                if (!downloaded)
                {
                    dataControlScript.characterAssetBundleBookOnly[textureName] = "downloading";
                    return RequestBundle();
                }
                if (result == 1)
                {
                    if (dataControlScript.nowDownLoadingCount > 0)
                        dataControlScript.nowDownLoadingCount--;
                    dataControlScript.characterAssetBundleBookOnly[textureName] = www.assetBundle;
                    if (makeUIAtlas)
                    {
                        material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                        material.mainTexture = (UnityEngine.Texture)www.assetBundle.Load(textureName, typeof(UnityEngine.Texture));
                        atlas.GetComponent<UIAtlas>().spriteMaterial = material;
                    }
                    bundle = dataControlScript.characterAssetBundleBookOnly[textureName] as UnityEngine.AssetBundle;
                    if (bundle != null)
                    {
                        // Here the key is removed before the bundle is unloaded; nothing runs
                        // between the two calls, so the end state matches the other loaders.
                        dataControlScript.characterAssetBundleBookOnly.Remove(textureName);
                        bundle.Unload(false);
                        dataControlScript.allDownLoadCount--;
                    }
                }
                YieldDefault(1);
                return false;
            }

            private bool RequestBundle()
            {
                if (!UnityEngine.Caching.ready)
                {
                    return YieldDefault(2);
                }
                www = UnityEngine.WWW.LoadFromCacheOrDownload(url, version);
                return Yield(3, self.StartCoroutine_Auto(self.waitForResponse(www)));
            }

            private bool CheckResponse()
            {
                if (www != null && www.error == null)
                {
                    result = 1;
                    downloaded = true;
                    return NextAttempt();
                }
                result = 0;
                if (dataControlScript.debugMode)
                    UnityEngine.Debug.Log("error= " + www.error + " url=" + url);
                if (errorCount < 2)
                {
                    errorCount++;
                    return NextAttempt();
                }
                if (!self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    // Pop-up text comes from languageControlScript word "721", the same key every
                    // loader here uses.
                    return Yield(4, self.StartCoroutine_Auto(((UIControlScript)self.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
                }
                return WaitForErrorPopUp();
            }

            private bool WaitForErrorPopUp()
            {
                if (self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return YieldDefault(5);
                }
                errorCount++;
                return NextAttempt();
            }
        }
    }
    /// <summary>
    /// General loader for a caller-supplied URL: no atlas work, no per-name marker, and the
    /// finished WWW goes to the complete callback.
    /// </summary>
    [System.Serializable]
    internal sealed class DownloadAssetBundleGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string assetBundleUrl;
        internal int version;
        /// <summary>
        /// Called with a one-element argument array holding the WWW; when null, the load simply
        /// ends after updating the counter.
        /// </summary>
        internal Boo.Lang.ICallable complete;
        internal dataControlScript self;
        public DownloadAssetBundleGenerator(string assetBundleUrl, int version, Boo.Lang.ICallable complete, dataControlScript self_)
        {
            this.assetBundleUrl = assetBundleUrl;
            this.version = version;
            this.complete = complete;
            this.self = self_;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.DownloadAssetBundleGenerator.DownloadAssetBundleEnumerator(assetBundleUrl, version, complete, self);
        }
        [System.Serializable]
        internal sealed class DownloadAssetBundleEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal bool downloaded;
            internal int errorCount;
            internal UnityEngine.WWW www;
            internal string assetBundleUrl;
            internal int version;
            internal Boo.Lang.ICallable complete;
            internal dataControlScript self;
            public DownloadAssetBundleEnumerator(string assetBundleUrl, int version, Boo.Lang.ICallable complete, dataControlScript self_)
            {
                this.assetBundleUrl = assetBundleUrl;
                this.version = version;
                this.complete = complete;
                this.self = self_;
            }
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return RequestBundle();
                    case 3:
                        return CheckResponse();
                    case 4:
                    case 5:
                        return WaitForErrorPopUp();
                }
                // There is no duplicate check, so two calls with the same URL both download; the
                // in-progress count rises before the first request.
                downloaded = false;
                errorCount = 0;
                dataControlScript.nowDownLoadingCount++;
                return NextAttempt();
            }

            private bool NextAttempt()
            {
                if (!downloaded)
                {
                    return RequestBundle();
                }
                // Floored decrement: a count of 3 becomes 2, while 0 stays 0.
                dataControlScript.nowDownLoadingCount = dataControlScript.nowDownLoadingCount <= 0 ? 0 : dataControlScript.nowDownLoadingCount - 1;
                // The WWW itself is passed rather than its assetBundle, and nothing in this
                // enumerator unloads the bundle.
                if (complete != null)
                    complete.Call(new object[] { www });
                YieldDefault(1);
                return false;
            }

            private bool RequestBundle()
            {
                if (!UnityEngine.Caching.ready)
                {
                    return YieldDefault(2);
                }
                www = UnityEngine.WWW.LoadFromCacheOrDownload(assetBundleUrl, version);
                return Yield(3, self.StartCoroutine_Auto(self.waitForResponse(www)));
            }

            private bool CheckResponse()
            {
                if (www != null && www.error == null)
                {
                    downloaded = true;
                    return NextAttempt();
                }
                // In debug mode the failure is logged as an error with the URL and the current
                // errorCount, which helps tell a first failure from a later one.
                if (dataControlScript.debugMode)
                    UnityEngine.Debug.LogError("error = " + www.error + "\n" + "url = " + assetBundleUrl + "\n" + "errorCount = " + errorCount);
                if (errorCount < 2)
                {
                    errorCount++;
                    return NextAttempt();
                }
                if (!self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return Yield(4, self.StartCoroutine_Auto(((UIControlScript)self.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721"))));
                }
                return WaitForErrorPopUp();
            }

            private bool WaitForErrorPopUp()
            {
                if (self.popUpNetworkError.gameObject.activeInHierarchy)
                {
                    return YieldDefault(5);
                }
                errorCount++;
                return NextAttempt();
            }
        }
    }
    /// <summary>
    /// Loads one event banner PNG by id and, with makeUIAtlas set, places it as the material of a
    /// banner atlas named "banner" + id under the resource manager.
    /// </summary>
    [System.Serializable]
    internal sealed class LoadBannerTextureGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int width;
        internal int height;
        internal string id;
        internal bool makeUIAtlas;
        internal dataControlScript self;
        public LoadBannerTextureGenerator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
        {
            this.width = width;
            this.height = height;
            this.id = id;
            this.makeUIAtlas = makeUIAtlas;
            this.self = self_;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.LoadBannerTextureGenerator.LoadBannerTextureEnumerator(width, height, id, makeUIAtlas, self);
        }
        [System.Serializable]
        internal sealed class LoadBannerTextureEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal UnityEngine.Transform atlas;
            internal string url;
            /// <summary>
            /// 0 until a response arrives without error, then 1; Finish builds the material only at
            /// 1.
            /// </summary>
            internal int loaded;
            internal int errorCount;
            internal UnityEngine.WWW www;
            internal UnityEngine.Material material;
            internal UnityEngine.Texture2D texture;
            internal int width;
            internal int height;
            internal string id;
            internal bool makeUIAtlas;
            internal dataControlScript self;
            public LoadBannerTextureEnumerator(int width, int height, string id, bool makeUIAtlas, dataControlScript self_)
            {
                this.width = width;
                this.height = height;
                this.id = id;
                this.makeUIAtlas = makeUIAtlas;
                this.self = self_;
            }
            /// <summary>
            /// Only two resume points here: 1 finished and 2 response ready; there is no cache wait
            /// and no pop-up state.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return CheckResponse();
                }
                if (makeUIAtlas)
                {
                    // An existing child named "banner" + id means this banner was set up before,
                    // so the coroutine returns false at once without building or downloading; the
                    // check runs only when makeUIAtlas is set.
                    if (self.resourceManager.transform.Find("banner" + id))
                        return false;
                    atlas = UnityEngine.Object.Instantiate(self.baseBannerAtlas) as UnityEngine.Transform;
                    atlas.transform.parent = self.resourceManager.transform;
                    atlas.name = "banner" + id;
                }
                // Example: id "7" gives assetBundleEventUrl + "eventBanner/banner7.png?time=" +
                // the escaped current time, so each call requests a distinct URL.
                url = self.assetBundleEventUrl + "eventBanner/banner" + id + ".png?time=" + UnityEngine.WWW.EscapeURL(System.DateTime.Now.ToString());
                loaded = 0;
                errorCount = 0;
                return NextRequest();
            }

            /// <summary>
            /// Uses a plain WWW request instead of the asset-bundle cache; state 2 routes the
            /// result to CheckResponse once waitForResponse finishes.
            /// </summary>
            private bool NextRequest()
            {
                if (loaded == 0)
                {
                    www = new UnityEngine.WWW(url);
                    return Yield(2, self.StartCoroutine_Auto(self.waitForResponse(www)));
                }
                return Finish();
            }

            private bool CheckResponse()
            {
                if (www == null || www.error != null)
                {
                    // Tries are capped: failures at errorCount 0 and 1 retry, and the third, at 2,
                    // gives up, so at most three requests are made and no pop-up appears.
                    if (errorCount >= 2)
                    {
                        // The atlas made in MoveNext is destroyed, so a later call no longer finds
                        // "banner" + id and can try again.
                        if (makeUIAtlas)
                            UnityEngine.Object.Destroy(atlas.gameObject);
                        // Words "719" and "720" are looked up through languageControlScript; only
                        // the debug message includes the URL.
                        if (dataControlScript.debugMode)
                            UnityEngine.Debug.Log(languageControlScript.getWord("719") + url);
                        else
                            UnityEngine.Debug.Log(languageControlScript.getWord("720"));
                        // loaded is still 0, so Finish builds nothing and only ends the coroutine.
                        return Finish();
                    }
                    if (dataControlScript.debugMode)
                        UnityEngine.Debug.Log("error= " + www.error + " URL= " + url);
                    errorCount++;
                }
                else
                    loaded = 1;
                return NextRequest();
            }

            /// <summary>
            /// Last step on both success and give-up; it does the texture work only when the banner
            /// loaded and an atlas exists.
            /// </summary>
            private bool Finish()
            {
                if (loaded == 1 && makeUIAtlas)
                {
                    material = new UnityEngine.Material(UnityEngine.Shader.Find("Unlit/Transparent Colored"));
                    // RGB565 is a 16-bit format with no alpha channel; mipmaps are off, and the
                    // caller's width and height give the texture its starting size before
                    // LoadImageIntoTexture fills it with the downloaded image.
                    texture = new UnityEngine.Texture2D(width, height, UnityEngine.TextureFormat.RGB565, false);
                    material.mainTexture = texture;
                    www.LoadImageIntoTexture((UnityEngine.Texture2D)material.mainTexture);
                    atlas.GetComponent<UIAtlas>().spriteMaterial = material;
                }
                YieldDefault(1);
                return false;
            }
        }
    }
}
