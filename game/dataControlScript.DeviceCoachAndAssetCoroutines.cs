using System;
using MiniJSON_telredor;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
public partial class dataControlScript : DataControlBase
{
    internal sealed partial class ResetDeviceGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// Coroutine body for the device reset. On Android it skips the server and only reports
        /// success. Elsewhere it sends device/resetDevice with userID and deviceCode, waits for
        /// sendRequestsToServer to finish and reads no reply itself.
        /// </summary>
        [System.Serializable]
        internal sealed class ResetDeviceEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Set afresh at state 0 on every run, so it reflects the running device; for example,
            /// an OS description containing "Android" gives true and skips the request.
            /// </summary>
            internal bool isAndroid;
            /// <summary>
            /// Script whose serverUrl, url and StartCoroutine the request uses; the enumerator
            /// keeps no reply state of its own.
            /// </summary>
            internal dataControlScript owner;
            public ResetDeviceEnumerator(dataControlScript owner)
            {
                this.owner = owner;
            }
            /// <summary>
            /// State 0 runs on the first call. Yield(2, coroutine) hands Unity the request
            /// coroutine, so the next call happens only after that coroutine has ended. The Android
            /// branch yields a default value into state 3, which costs one frame before the end.
            /// States 2 and 3 both move to state 1 and return false. Any other state, including 1,
            /// just returns false again.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                case 0:
                    this.isAndroid = false;
                    // The test is an ordinal, case-sensitive substring match on the OS description
                    // string.
                    if (SystemInfo.operatingSystem.Contains("Android"))
                    {
                        this.isAndroid = true;
                    }
                    else
                    {
                        this.isAndroid = false;
                    }
                    if (this.isAndroid)
                    {
                        // On Android no reset request is sent; result is forced to 1 so callers
                        // treat the reset as done.
                        dataControlScript.result = 1;
                        return this.YieldDefault(3);
                    }
                    // userID and deviceCode are appended without URL escaping, unlike the transfer
                    // code and password in the restore request.
                    this.owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.serverUrl, "device/resetDevice?user_id="), dataControlScript.userID), "&device_code="), dataControlScript.deviceCode);
                    // Yielding the Coroutine returned by StartCoroutine makes Unity resume this
                    // enumerator only once sendRequestsToServer has completed, so its effects are
                    // in place when the caller continues.
                    return this.Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
                case 2:
                case 3:
                    // The value of YieldDefault is not used here; only the move to state 1
                    // matters, and returning false ends the coroutine.
                    this.YieldDefault(1);
                    return false;
                default:
                    return false;
                }
            }
        }
    }
    /// <summary>
    /// Carries a transfer code and password into a new InheritCodeEnumerator on each GetEnumerator
    /// call.
    /// </summary>
    [System.Serializable]
    internal sealed class InheritCodeGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal string code;
        internal string password;
        internal dataControlScript owner;
        public InheritCodeGenerator(string code, string pass, dataControlScript owner)
        {
            this.code = code;
            this.password = pass;
            this.owner = owner;
        }
        /// <summary>
        /// A new enumerator per call means the generator can be started again, and each run sends
        /// its own request starting from state 0.
        /// </summary>
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new InheritCodeEnumerator(this.code, this.password, this.owner);
        }
        [System.Serializable]
        internal sealed class InheritCodeEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Parsed reply, set only after a successful request; it stays null when result is not
            /// 1.
            /// </summary>
            internal Dictionary<string, object> response;
            internal string code;
            internal string password;
            internal dataControlScript owner;
            public InheritCodeEnumerator(string code, string pass, dataControlScript owner)
            {
                this.code = code;
                this.password = pass;
                this.owner = owner;
            }
            /// <summary>
            /// Two steps. State 0 builds the InheritCode request URL and waits for
            /// sendRequestsToServer. State 2 applies the reply and ends at state 1 in the same
            /// call, so no extra frame follows the update.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                case 0:
                    // The code and password are escaped because they are user typed and may hold
                    // characters that would break the query string.
                    this.owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.serverUrl, "InheritCode/executeInheritCode2?user_id="), dataControlScript.userID), "&inherit_code="), WWW.EscapeURL(this.code)), "&password="), WWW.EscapeURL(this.password)), "&device_code="), dataControlScript.deviceCode);
                    // The URL lives on the shared owner, not on this enumerator, and the reply is
                    // read from owner.www once the request coroutine has ended.
                    return this.Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
                case 2:
                    // Stored values change only when the server reports success; on any other
                    // result, PlayerPrefs and accountCode keep their previous values.
                    if (dataControlScript.result == 1)
                    {
                        // The as cast gives null when the JSON is not an object, and the indexers
                        // below then throw NullReferenceException.
                        this.response = (Json.Deserialize(this.owner.www.text) as Dictionary<string, object>);
                        // Writes both PlayerPrefs and the in-memory accountCode so the restored
                        // account holds for this session and the next start; the response must
                        // hold account_code and user_id or the indexer throws.
                        PlayerPrefs.SetString("account_code", this.response["account_code"].ToString());
                        dataControlScript.accountCode = this.response["account_code"].ToString();
                        // Only PlayerPrefs receives the new user_id. The static userID used to
                        // build later URLs is not changed here, so after a restore it keeps its
                        // old value until something else reloads it.
                        PlayerPrefs.SetString("user_id", this.response["user_id"].ToString());
                        // device_code is saved from the in-memory deviceCode rather than from the
                        // reply, tying the stored account to this device's code.
                        PlayerPrefs.SetString("device_code", dataControlScript.deviceCode);
                    }
                    this.YieldDefault(1);
                    return false;
                default:
                    return false;
                }
            }
        }
    }
    /// <summary>
    /// Carries an int coach id into a ChangeCoachEnumerator; every run sends coach/changeCoach for
    /// that id.
    /// </summary>
    [System.Serializable]
    internal sealed class ChangeCoachGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal int coachId;
        internal dataControlScript owner;
        public ChangeCoachGenerator(int coach_id, dataControlScript owner)
        {
            this.coachId = coach_id;
            this.owner = owner;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new ChangeCoachEnumerator(this.coachId, this.owner);
        }
        [System.Serializable]
        internal sealed class ChangeCoachEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> response;
            internal Dictionary<string, object> coaches;
            internal int coachId;
            internal dataControlScript owner;
            public ChangeCoachEnumerator(int coach_id, dataControlScript owner)
            {
                this.coachId = coach_id;
                this.owner = owner;
            }
            /// <summary>
            /// State 0 sends the request. State 2 applies the change on success and then yields
            /// once more into state 3. The coroutine therefore ends one frame after state 2,
            /// whether or not the request succeeded.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                case 0:
                    // coachId is an int joined through RuntimeServices.op_Addition, which appends
                    // it as text; for example, 15 gives coach_id=15.
                    this.owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.serverUrl, "coach/changeCoach?user_id="), dataControlScript.userID), "&coach_id="), this.coachId);
                    return this.Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
                case 2:
                    if (dataControlScript.result == 1)
                    {
                        this.response = (Json.Deserialize(this.owner.www.text) as Dictionary<string, object>);
                        // change_cnt is parsed from its string form and stored back as an int;
                        // nothing here stops it going below zero.
                        dataControlScript.coachList["change_cnt"] = UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) - 1;
                        // coach_list may come from the JSON as another object type. Coerce
                        // converts it when it is not already a Dictionary, and the explicit cast
                        // below throws InvalidCastException if the value still is not one.
                        object obj = dataControlScript.coachList["coach_list"];
                        if (!(obj is Dictionary<string, object>))
                        {
                            obj = RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
                        }
                        this.coaches = (Dictionary<string, object>)obj;
                        // The coach entry is looked up by the id's string form because the JSON
                        // keys are strings; a missing id throws KeyNotFoundException.
                        object obj2 = this.coaches[this.coachId.ToString()];
                        if (!(obj2 is Dictionary<string, object>))
                        {
                            obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
                        }
                        // coach is assigned before the next line, which reads need_fc from it.
                        // fb_point is parsed, reduced and stored back as a string; for example,
                        // "500" with need_fc 120 becomes "380". A non-numeric value in either
                        // field makes parseInt's result decide the outcome.
                        dataControlScript.coach = (Dictionary<string, object>)obj2;
                        ((Dictionary<string, object>)DataControlBase.user)["fb_point"] = (UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) - UnityBuiltins.parseInt(dataControlScript.coach["need_fc"].ToString())).ToString();
                        // This removes the id from coachList itself, not from its nested
                        // coach_list dictionary where it was looked up.
                        dataControlScript.coachList.Remove(this.coachId.ToString());
                    }
                    return this.YieldDefault(3);
                case 3:
                    this.YieldDefault(1);
                    return false;
                default:
                    return false;
                }
            }
        }
    }
    /// <summary>
    /// Same shape as the plain coach change, but the id is held as a string and the request goes to
    /// coach/changeNewCoach.
    /// </summary>
    [System.Serializable]
    internal sealed class ChangeNewCoachGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal string coachId;
        internal dataControlScript owner;
        public ChangeNewCoachGenerator(string coach_id, dataControlScript owner)
        {
            this.coachId = coach_id;
            this.owner = owner;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new ChangeNewCoachEnumerator(this.coachId, this.owner);
        }
        [System.Serializable]
        internal sealed class ChangeNewCoachEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> response;
            internal Dictionary<string, object> coaches;
            internal string coachId;
            internal dataControlScript owner;
            public ChangeNewCoachEnumerator(string coach_id, dataControlScript owner)
            {
                this.coachId = coach_id;
                this.owner = owner;
            }
            public override bool MoveNext()
            {
                switch (this._state)
                {
                case 0:
                    // The string id is appended as passed in, without URL escaping.
                    this.owner.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.serverUrl, "coach/changeNewCoach?user_id="), dataControlScript.userID), "&coach_id="), this.coachId);
                    return this.Yield(2, this.owner.StartCoroutine(this.owner.sendRequestsToServer()));
                case 2:
                    if (dataControlScript.result == 1)
                    {
                        this.response = (Json.Deserialize(this.owner.www.text) as Dictionary<string, object>);
                        // Unlike the plain coach change, this spends no fb_point and takes the
                        // coach from m_coach, keyed by the string id as passed in.
                        dataControlScript.coachList["change_cnt"] = UnityBuiltins.parseInt(dataControlScript.coachList["change_cnt"].ToString()) - 1;
                        // coaches is filled from coach_list in the same way as the plain change,
                        // though the coach itself is taken from another table below.
                        object obj = dataControlScript.coachList["coach_list"];
                        if (!(obj is Dictionary<string, object>))
                        {
                            obj = RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
                        }
                        this.coaches = (Dictionary<string, object>)obj;
                        // Unlike the plain change, this path removes nothing from coachList
                        // afterwards, and fb_point is not touched.
                        object obj2 = dataControlScript.m_coach[this.coachId];
                        if (!(obj2 is Dictionary<string, object>))
                        {
                            obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
                        }
                        dataControlScript.coach = (Dictionary<string, object>)obj2;
                    }
                    return this.YieldDefault(3);
                case 3:
                    this.YieldDefault(1);
                    return false;
                default:
                    return false;
                }
            }
        }
    }
    /// <summary>
    /// Captures the texture name, cache version and atlas flag. The version is passed to
    /// LoadFromCacheOrDownload, so a higher number makes Unity fetch the bundle again instead of
    /// using the cached copy.
    /// </summary>
    [System.Serializable]
    internal sealed class CharacterTextureGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal string textureName;
        internal int version;
        internal bool makeUIAtlas;
        internal dataControlScript owner;
        public CharacterTextureGenerator(string textureName, int version, bool makeUIAtlas, dataControlScript owner)
        {
            this.textureName = textureName;
            this.version = version;
            this.makeUIAtlas = makeUIAtlas;
            this.owner = owner;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CharacterTextureEnumerator(this.textureName, this.version, this.makeUIAtlas, this.owner);
        }
        [System.Serializable]
        internal sealed class CharacterTextureEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Atlas instance, created only when makeUIAtlas is set; it is parented under
            /// resourceManager and named after the texture.
            /// </summary>
            internal Transform atlas;
            internal string url;
            /// <summary>
            /// Loop flag for the retry loop: set after a successful attempt, or after a single
            /// failed attempt when noImagePlayerAccept is on.
            /// </summary>
            internal bool finished;
            /// <summary>
            /// Counts failed attempts. From 2 onward, each failure waits on the network error popup
            /// before the next try.
            /// </summary>
            internal int retryCount;
            internal WWW www;
            /// <summary>
            /// 1 after a successful attempt and 0 after a failed one; only 1 leads to the bundle
            /// being used.
            /// </summary>
            internal int downloadResult;
            internal Material material;
            internal AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal bool makeUIAtlas;
            internal dataControlScript owner;
            /// <summary>
            /// Iterator built from Run on the first MoveNext. It is marked NonSerialized, so only
            /// the plain fields take part in serialization.
            /// </summary>
            [System.NonSerialized]
            private IEnumerator<UnityEngine.Coroutine> steps;
            public CharacterTextureEnumerator(string textureName, int version, bool makeUIAtlas, dataControlScript owner)
            {
                this.textureName = textureName;
                this.version = version;
                this.makeUIAtlas = makeUIAtlas;
                this.owner = owner;
            }
            /// <summary>
            /// Bridges the C# iterator Run to the Boo-style enumerator. Each call advances Run by
            /// one step and republishes its Current under state 2. When Run finishes, the state
            /// moves to 1 and false ends the coroutine. Later calls keep returning false because
            /// the exhausted iterator stays in steps.
            /// </summary>
            public override bool MoveNext()
            {
                if (this.steps == null)
                {
                    this.steps = this.Run();
                }
                if (this.steps.MoveNext())
                {
                    return this.Yield(2, this.steps.Current);
                }
                this.YieldDefault(1);
                return false;
            }
            /// <summary>
            /// Downloads one character texture bundle, optionally building an NGUI atlas material
            /// from it, and keeps the shared download counters and the characterAssetBundle name
            /// table in step.
            /// </summary>
            private IEnumerator<UnityEngine.Coroutine> Run()
            {
                if (this.makeUIAtlas)
                {
                    // The atlas object is created before the cache check, so it exists even when
                    // the method returns early because the name is already in
                    // characterAssetBundle.
                    this.atlas = UnityEngine.Object.Instantiate(this.owner.baseCharacterAtlas) as Transform;
                    // Instantiate's result is cast with as, so a baseCharacterAtlas that is not a
                    // Transform leaves atlas null and this line throws.
                    this.atlas.transform.parent = this.owner.resourceManager.transform;
                    this.atlas.name = this.textureName;
                }
                this.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.assetBundleCharacterUrl, "characters"), dataControlScript.bundleUnityVersion), "/"), this.textureName), "?time="), WWW.EscapeURL(DateTime.Now.ToString()));
                // Any entry for this name, including the "downloading" marker set below, makes
                // this call return at once, so a second request for the same texture while one is
                // in flight neither waits nor builds its atlas material; the atlas created above
                // stays without a material.
                if (dataControlScript.characterAssetBundle.ContainsKey(this.textureName))
                {
                    yield break;
                }
                this.finished = false;
                this.retryCount = 0;
                // Incremented only after the name check passes, so an early return leaves the
                // count untouched. Success or giving up lowers it again, guarded at zero; for
                // example, two textures downloading together raise it from 0 to 2 and back.
                dataControlScript.nowDownLoadingCount++;
                while (!this.finished)
                {
                    // The "downloading" marker is written before waiting on the cache, so
                    // concurrent callers see the name as taken from the first attempt onward; it
                    // is replaced by the bundle or removed only on success.
                    dataControlScript.characterAssetBundle[this.textureName] = (object)"downloading";
                    // LoadFromCacheOrDownload needs the cache to be ready, so the loop yields one
                    // frame at a time until Caching.ready is true.
                    while (!Caching.ready)
                    {
                        yield return null;
                    }
                    this.www = WWW.LoadFromCacheOrDownload(this.url, this.version);
                    yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(this.www));
                    // Success needs a non-null www and a null error; only then is the bundle read
                    // further down.
                    if (this.www != null && this.www.error == null)
                    {
                        this.downloadResult = 1;
                        this.finished = true;
                    }
                    else
                    {
                        this.downloadResult = 0;
                        // noImagePlayerAccept selects the give-up path: one attempt, a notice
                        // popup and no retry.
                        if (dataControlScript.noImagePlayerAccept)
                        {
                            // The guard keeps the shared in-flight counter from going below zero
                            // when several downloads finish or give up together.
                            if (dataControlScript.nowDownLoadingCount > 0)
                            {
                                dataControlScript.nowDownLoadingCount--;
                            }
                            // allDownLoadCount is lowered here on the give-up path and again below
                            // after a successful unload, so each download lowers it at most once
                            // along either path.
                            dataControlScript.allDownLoadCount--;
                            if (!this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                            {
                                // The popup shows a fixed notice followed by the texture name. It
                                // is opened only when none is showing. This step waits only for
                                // openNetworkErrorPopUp to end, and unlike the retry path no wait
                                // loop on the popup follows.
                                yield return this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(RuntimeServices.op_Addition("未アップですよ\n", this.textureName)));
                            }
                            // With noImagePlayerAccept set, a failed download ends after one
                            // attempt; downloadResult stays 0, so no bundle is stored and the
                            // "downloading" marker remains in characterAssetBundle, blocking later
                            // calls for the same name.
                            this.finished = true;
                        }
                        else
                        {
                            if (dataControlScript.debugMode)
                            {
                                Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("error= ", this.www.error), " url="), this.url));
                            }
                            // Retries are unbounded: the first two failures retry silently, and
                            // from the third failure on (retryCount 2, 3, ...) each attempt waits
                            // for the player to close the network error popup before trying again.
                            if (this.retryCount >= 2)
                            {
                                if (!this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                                {
                                    // Only a coroutine that finds the popup closed opens it, with
                                    // the localized word for key "721" plus the texture name.
                                    // Others go straight to the wait loop below.
                                    yield return this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("721"), "\n"), this.textureName)));
                                }
                                // This wait runs even when another coroutine opened the popup, so
                                // every failing download pauses until the single shared popup is
                                // dismissed.
                                while (this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                                {
                                    yield return null;
                                }
                            }
                            this.retryCount++;
                        }
                    }
                }
                // downloadResult is 0 here only when the give-up path ended the loop, so every
                // successful download reaches this block.
                if (this.downloadResult == 1)
                {
                    // Same zero guard as on the give-up path, so the shared count cannot be driven
                    // negative from here.
                    if (dataControlScript.nowDownLoadingCount > 0)
                    {
                        dataControlScript.nowDownLoadingCount--;
                    }
                    // The bundle is stored briefly so the read-back below goes through the same
                    // dictionary; it is then unloaded and the entry removed, so on success the
                    // name is absent again and a later call downloads afresh.
                    dataControlScript.characterAssetBundle[this.textureName] = (object)(this.www.assetBundle as AssetBundle);
                    // The material is built only for runs that created the atlas at the start,
                    // since both steps depend on makeUIAtlas.
                    if (this.makeUIAtlas)
                    {
                        // Shader.Find only finds shaders included in the build; a null shader here
                        // would make the Material constructor fail.
                        this.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                        // Load must run before Unload(false) below; Unload(false) frees the bundle
                        // but keeps already loaded assets, so the texture stays valid on the
                        // material.
                        this.material.mainTexture = (Texture)this.www.assetBundle.Load(this.textureName, typeof(Texture));
                        ((UIAtlas)this.atlas.gameObject.GetComponent(typeof(UIAtlas))).spriteMaterial = this.material;
                    }
                    this.bundle = (dataControlScript.characterAssetBundle[this.textureName] as AssetBundle);
                    if (this.bundle != null)
                    {
                        this.bundle.Unload(false);
                        dataControlScript.characterAssetBundle.Remove(this.textureName);
                        dataControlScript.allDownLoadCount--;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Downloads one UI atlas texture into TextureHolder.UIAtlasTexture under its name, with
    /// version used as the cache version for LoadFromCacheOrDownload.
    /// </summary>
    [System.Serializable]
    internal sealed class UIAtlasTextureGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal string textureName;
        internal int version;
        internal dataControlScript owner;
        public UIAtlasTextureGenerator(string textureName, int version, dataControlScript owner)
        {
            this.textureName = textureName;
            this.version = version;
            this.owner = owner;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new UIAtlasTextureEnumerator(this.textureName, this.version, this.owner);
        }
        [System.Serializable]
        internal sealed class UIAtlasTextureEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string url;
            internal bool finished;
            internal int retryCount;
            internal WWW www;
            internal int downloadResult;
            internal AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal dataControlScript owner;
            [System.NonSerialized]
            private IEnumerator<UnityEngine.Coroutine> steps;
            public UIAtlasTextureEnumerator(string textureName, int version, dataControlScript owner)
            {
                this.textureName = textureName;
                this.version = version;
                this.owner = owner;
            }
            /// <summary>
            /// Same bridge as the character download: Run advances once per call, its Current is
            /// republished under state 2, and an exhausted Run ends at state 1.
            /// </summary>
            public override bool MoveNext()
            {
                if (this.steps == null)
                {
                    this.steps = this.Run();
                }
                if (this.steps.MoveNext())
                {
                    return this.Yield(2, this.steps.Current);
                }
                this.YieldDefault(1);
                return false;
            }
            /// <summary>
            /// Retries the download without limit. On success, it stores the bundle under the name
            /// in characterAssetBundle and loads the texture into TextureHolder. It then unloads
            /// the bundle, clears the name and lowers nowDownLoadingCount and allDownLoadCount.
            /// </summary>
            private IEnumerator<UnityEngine.Coroutine> Run()
            {
                // Atlas URLs also carry uiAssetBundleVersion in the path, so raising that value
                // points at a new folder regardless of the cache version argument.
                this.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.assetBundleCharacterUrl, "characters"), dataControlScript.bundleUnityVersion), "/Atlases"), dataControlScript.uiAssetBundleVersion.ToString()), "/"), this.textureName), "?time="), WWW.EscapeURL(DateTime.Now.ToString()));
                // Unlike the character download, this has no early return for a name already in
                // characterAssetBundle, so parallel requests for one atlas each download and each
                // overwrite the marker.
                this.finished = false;
                this.retryCount = 0;
                dataControlScript.nowDownLoadingCount++;
                while (!this.finished)
                {
                    // The marker is rewritten on every attempt. A character download for the same
                    // name that starts meanwhile sees the entry and returns at once.
                    dataControlScript.characterAssetBundle[this.textureName] = (object)"downloading";
                    while (!Caching.ready)
                    {
                        yield return null;
                    }
                    this.www = WWW.LoadFromCacheOrDownload(this.url, this.version);
                    yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(this.www));
                    if (this.www != null && this.www.error == null)
                    {
                        this.downloadResult = 1;
                        this.finished = true;
                    }
                    else
                    {
                        this.downloadResult = 0;
                        if (dataControlScript.debugMode)
                        {
                            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("error= ", this.www.error), " url="), this.url));
                        }
                        // Same unbounded retry as the character download: two silent retries, then
                        // a popup wait before every further attempt.
                        if (this.retryCount >= 2)
                        {
                            if (!this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                            {
                                // Unlike the character path, the popup text is only the localized
                                // word, with no texture name appended.
                                yield return this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
                            }
                            while (this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                            {
                                yield return null;
                            }
                        }
                        this.retryCount++;
                    }
                }
                if (this.downloadResult == 1)
                {
                    if (dataControlScript.nowDownLoadingCount > 0)
                    {
                        dataControlScript.nowDownLoadingCount--;
                    }
                    // Storing the bundle and reading it back gives the same null handling as the
                    // character download: a null bundle leaves the name mapped to null and skips
                    // the allDownLoadCount decrement.
                    dataControlScript.characterAssetBundle[this.textureName] = (object)(this.www.assetBundle as AssetBundle);
                    ((TextureHolder)this.owner.gameObject.GetComponent(typeof(TextureHolder))).UIAtlasTexture[this.textureName] = (Texture2D)this.www.assetBundle.Load(this.textureName, typeof(UnityEngine.Texture));
                    this.bundle = (dataControlScript.characterAssetBundle[this.textureName] as AssetBundle);
                    if (this.bundle != null)
                    {
                        this.bundle.Unload(false);
                        dataControlScript.characterAssetBundle.Remove(this.textureName);
                        dataControlScript.allDownLoadCount--;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Downloads one BGM clip bundle and places the clip in audioControlScript.BGMSource at the
    /// given index.
    /// </summary>
    [System.Serializable]
    internal sealed class BGMSoundGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        internal string soundName;
        internal int version;
        /// <summary>
        /// Slot in BGMSource that receives the clip; it must be valid for BGMSource or the
        /// assignment throws.
        /// </summary>
        internal int index;
        internal dataControlScript owner;
        public BGMSoundGenerator(string soundName, int version, int index, dataControlScript owner)
        {
            this.soundName = soundName;
            this.version = version;
            this.index = index;
            this.owner = owner;
        }
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new BGMSoundEnumerator(this.soundName, this.version, this.index, this.owner);
        }
        [System.Serializable]
        internal sealed class BGMSoundEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string url;
            internal bool finished;
            internal int retryCount;
            internal WWW www;
            internal int downloadResult;
            internal AssetBundle bundle;
            internal string soundName;
            internal int version;
            internal int index;
            internal dataControlScript owner;
            [System.NonSerialized]
            private IEnumerator<UnityEngine.Coroutine> steps;
            public BGMSoundEnumerator(string soundName, int version, int index, dataControlScript owner)
            {
                this.soundName = soundName;
                this.version = version;
                this.index = index;
                this.owner = owner;
            }
            public override bool MoveNext()
            {
                if (this.steps == null)
                {
                    this.steps = this.Run();
                }
                if (this.steps.MoveNext())
                {
                    return this.Yield(2, this.steps.Current);
                }
                this.YieldDefault(1);
                return false;
            }
            /// <summary>
            /// Downloads the sound bundle with unbounded retries, loads the AudioClip into
            /// BGMSource and unloads the bundle, keeping the shared counters in step.
            /// </summary>
            private IEnumerator<UnityEngine.Coroutine> Run()
            {
                this.url = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.owner.assetBundleCharacterUrl, "characters"), dataControlScript.bundleUnityVersion), "/"), this.soundName), "?time="), WWW.EscapeURL(DateTime.Now.ToString()));
                // The name is checked against characterAssetBundle, but this method never writes
                // to it, so it only skips sounds that a texture download has claimed under the
                // same name.
                if (dataControlScript.characterAssetBundle.ContainsKey(this.soundName))
                {
                    yield break;
                }
                this.finished = false;
                this.retryCount = 0;
                // Raised only after the name check. This is the same counter the texture downloads
                // use, so BGM and texture downloads add to one in-flight total.
                dataControlScript.nowDownLoadingCount++;
                while (!this.finished)
                {
                    // Waits frame by frame for Caching.ready, as in the texture downloads, before
                    // LoadFromCacheOrDownload is called.
                    while (!Caching.ready)
                    {
                        yield return null;
                    }
                    this.www = WWW.LoadFromCacheOrDownload(this.url, this.version);
                    yield return this.owner.StartCoroutine_Auto(this.owner.waitForResponse(this.www));
                    if (this.www != null && this.www.error == null)
                    {
                        this.downloadResult = 1;
                        this.finished = true;
                    }
                    else
                    {
                        this.downloadResult = 0;
                        if (dataControlScript.debugMode)
                        {
                            Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("error= ", this.www.error), " url="), this.url));
                            // On device builds the error line is also handed to
                            // rImportExportPlugin, since Debug.Log output is not readily visible
                            // there.
                            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
                            {
                                rImportExportPlugin.ExportString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("error= ", this.www.error), " url="), this.url));
                            }
                        }
                        // Same rule as the texture paths: two quiet retries, then a popup wait
                        // before each further attempt. There is no noImagePlayerAccept give-up
                        // here, so a missing sound keeps retrying.
                        if (this.retryCount >= 2)
                        {
                            if (!this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                            {
                                yield return this.owner.StartCoroutine_Auto(((UIControlScript)this.owner.gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(languageControlScript.getWord("721")));
                            }
                            while (this.owner.popUpNetworkError.gameObject.activeInHierarchy)
                            {
                                yield return null;
                            }
                        }
                        this.retryCount++;
                    }
                }
                // On success, the clip is loaded into BGMSource[index] before Unload(false), so it
                // stays usable. The object named "audioController" is looked up by name and must
                // be active, or Find returns null and the assignment throws.
                if (this.downloadResult == 1)
                {
                    if (dataControlScript.nowDownLoadingCount > 0)
                    {
                        dataControlScript.nowDownLoadingCount--;
                    }
                    ((audioControlScript)UnityEngine.GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).BGMSource[this.index] = (UnityEngine.AudioClip)this.www.assetBundle.Load(this.soundName, typeof(UnityEngine.AudioClip));
                    // The bundle is read straight from www here, not through characterAssetBundle,
                    // because this method never stores it there.
                    this.bundle = (this.www.assetBundle as AssetBundle);
                    if (this.bundle != null)
                    {
                        this.bundle.Unload(false);
                        dataControlScript.allDownLoadCount--;
                    }
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class CharacterTextureBundleGenerator : GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// Holds the same inputs as CharacterTextureGenerator: texture name, cache version and
        /// atlas flag.
        /// </summary>
        internal string textureName;
        internal int version;
        internal bool makeUIAtlas;
        internal dataControlScript owner;
        public CharacterTextureBundleGenerator(string textureName, int version, bool makeUIAtlas, dataControlScript owner)
        {
            this.textureName = textureName;
            this.version = version;
            this.makeUIAtlas = makeUIAtlas;
            this.owner = owner;
        }
        /// <summary>
        /// Each call copies the four stored inputs into a new enumerator, so every enumeration
        /// starts from its own state.
        /// </summary>
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CharacterTextureBundleEnumerator(this.textureName, this.version, this.makeUIAtlas, this.owner);
        }
        [System.Serializable]
        internal sealed partial class CharacterTextureBundleEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Per-run state fields; the constructor sets only the four inputs, so the others start
            /// at their defaults of null, false or 0.
            /// </summary>
            internal Transform instancedObj;
            internal string url;
            internal bool successFlg;
            internal int errorCount;
            internal WWW www;
            internal int downloadResult;
            internal Material material;
            internal AssetBundle bundle;
            internal string textureName;
            internal int version;
            internal bool makeUIAtlas;
            internal dataControlScript owner;
            public CharacterTextureBundleEnumerator(string textureName, int version, bool makeUIAtlas, dataControlScript owner)
            {
                this.textureName = textureName;
                this.version = version;
                this.makeUIAtlas = makeUIAtlas;
                this.owner = owner;
            }
        }
    }
}
