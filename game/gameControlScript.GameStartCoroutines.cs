/*
 * Runs the start-up sequence of gameControlScript as coroutine generators. Each generator class
 * only builds a fresh enumerator, and that enumerator's run() iterator holds the actual steps.
 * GameStart repeats device-code and data-init requests until dataControlScript.result is 1, then
 * awaits downloadCharaAssetBundle. ExecDownlaod starts one bundle load per downloadData key while
 * dataControlScript.nowDownLoadingCount stays below ten, and DownloadProgress copies the shared
 * download counters onto the download panel. LoginBonusRequest sends three bonus requests in turn,
 * and LoginFlow shows the bonus screens, resets weekly keys, checks formations and opens the first
 * window. Most state is shared through static dataControlScript fields and PlayerPrefs keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

public partial class gameControlScript : UnityEngine.MonoBehaviour
{
	internal sealed partial class ExecDownlaodGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// Map handed to each enumerator this generator creates. Keys choose the loader, and for
		/// most loaders the values are parsed as ints.
		/// </summary>
		internal System.Collections.Generic.Dictionary<string, object> downloadData;
		internal gameControlScript self;
		
		/// <summary>
		/// Only stores its arguments. No work starts until an enumerator is taken and advanced.
		/// </summary>
		public ExecDownlaodGenerator(System.Collections.Generic.Dictionary<string, object> downloadData, gameControlScript self_)
		{
			this.downloadData = downloadData;
			this.self = self_;
		}
		
		/// <summary>
		/// Each call builds a new enumerator over the same downloadData and owner, so iterating the
		/// generator twice restarts the whole pass over the keys.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new gameControlScript.ExecDownlaodGenerator.AssetBundleLoadEnumerator(this.downloadData, this.self);
		}
		
		[Serializable]
		internal sealed class AssetBundleLoadEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Key now being handled. It is kept as a field, so the branch that runs after a
			/// throttling wait still sees it.
			/// </summary>
			internal string assetName;
			/// <summary>
			/// assetName with the UIATLS_ prefix removed. It is set only in the atlas branch.
			/// </summary>
			internal string atlasName;
			/// <summary>
			/// One-character string taken from the second character of a short key. It is parsed
			/// into the sound loader's third argument.
			/// </summary>
			internal string soundType;
			/// <summary>
			/// Enumerator over downloadData.Keys, kept across yields so the pass resumes at the
			/// next key after each wait.
			/// </summary>
			internal System.Collections.IEnumerator keyEnumerator;
			internal System.Collections.Generic.Dictionary<string, object> downloadData;
			internal gameControlScript self;
			/// <summary>
			/// Inner iterator from run(). MoveNext creates it on its first call, and it stays null
			/// until then.
			/// </summary>
			internal System.Collections.Generic.IEnumerator<object> steps;
			
			public AssetBundleLoadEnumerator(System.Collections.Generic.Dictionary<string, object> downloadData, gameControlScript self_)
			{
				this.downloadData = downloadData;
				this.self = self_;
			}
			
			/// <summary>
			/// Advances run() one step per call. The first call creates it, and each step's value
			/// is passed on through Yield with state 2 so Current carries it to the coroutine
			/// scheduler. Once run() is exhausted, YieldDefault(1) resets Current and returning
			/// false ends the coroutine.
			/// </summary>
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<object> run()
			{
				// Yields once before touching the dictionary, so the first step only starts the
				// coroutine and no load begins in it.
				yield return null;
				this.keyEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object) this.downloadData.Keys);
				while (this.keyEnumerator.MoveNext())
				{
					object key = this.keyEnumerator.Current;
					// Keys are coerced to string before use. A non-string key either converts here
					// or fails here rather than inside a loader call.
					if (!(key is string))
					{
						key = Boo.Lang.Runtime.RuntimeServices.Coerce(key, typeof(string));
					}
					this.assetName = (string) key;
					// Throttle: while dataControlScript.nowDownLoadingCount is 10 or more, the
					// pass waits a frame at a time. The next load starts only once the counter
					// reads 9 or less.
					while (dataControlScript.nowDownLoadingCount >= 10)
					{
						yield return null;
					}
					// The tests run in order and only the first match is taken, so a key
					// containing both "team_" and "param_" goes to the team loader. IndexOf
					// matches the text anywhere in the key, not only as a prefix.
					if (this.assetName.IndexOf("team_") != -1)
					{
						// Loads are started without being awaited. Several run at once, and the
						// loop moves to the next key at once, bounded only by the counter check
						// above.
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadUniformAssetBundle(this.assetName, UnityScript.Lang.UnityBuiltins.parseInt(this.downloadData[this.assetName].ToString()), false));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
					else if (this.assetName.IndexOf("param_") != -1)
					{
						// Unlike the other branches, the combo-param loader gets a fixed 1 as its
						// second argument instead of the entry's parsed value.
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadComboParamAssetBundle(this.assetName, 1, false));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
					else if (this.assetName.IndexOf("9000_01_scout") != -1)
					{
						// Of all the loaders here, only the scout loader gets true as its third
						// argument.
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadScoutManAssetBundle(this.assetName, UnityScript.Lang.UnityBuiltins.parseInt(this.downloadData[this.assetName].ToString()), true));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
					else if (this.assetName.IndexOf("UIATLS_") != -1)
					{
						// Example: key "UIATLS_main" gives atlasName "main". The dictionary is
						// still read with the full key.
						this.atlasName = this.assetName.Replace("UIATLS_", string.Empty);
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadUIAtlasAssetBundle(this.atlasName, UnityScript.Lang.UnityBuiltins.parseInt(this.downloadData[this.assetName].ToString())));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
					else if (this.assetName.Length <= 2)
					{
						// Keys of at most two characters are taken as sound bundles. For key "s3",
						// soundType is "3" and the loader receives 3 as its third argument.
						this.soundType = this.assetName.Substring(1, 1);
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadSoundAssetBundle(this.assetName, UnityScript.Lang.UnityBuiltins.parseInt(this.downloadData[this.assetName].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(this.soundType)));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
					else
					{
						// Any key that matched none of the tests above goes to the character
						// loader.
						this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(this.assetName, UnityScript.Lang.UnityBuiltins.parseInt(this.downloadData[this.assetName].ToString()), false));
						UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object) this.assetName);
					}
				}
			}
		}
	}
	
	[Serializable]
	internal sealed class DownloadProgressGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Number of assets expected. A value below 1 makes the enumerator finish at once without
		/// showing the panel.
		/// </summary>
		internal int downloadSize;
		internal gameControlScript self;
		
		public DownloadProgressGenerator(int downloadSize, gameControlScript self_)
		{
			this.downloadSize = downloadSize;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.DownloadProgressGenerator.DownloadProgressEnumerator(this.downloadSize, this.self);
		}
		
		[Serializable]
		internal sealed class DownloadProgressEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// downloadPanel transform under the common panel. It is looked up once and reused on
			/// every frame of the loop.
			/// </summary>
			internal UnityEngine.Transform panel;
			/// <summary>
			/// Copy of downloadSize, used as the slider's denominator and as the right side of the
			/// "done / total" label.
			/// </summary>
			internal int total;
			internal int downloadSize;
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public DownloadProgressEnumerator(int downloadSize, gameControlScript self_)
			{
				this.downloadSize = downloadSize;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				// With nothing to download, the panel is never activated and nothing on it
				// changes.
				if (this.downloadSize < 1)
				{
					yield break;
				}
				this.panel = ((UnityEngine.Component) ((UnityEngine.Component) this.self.UIControl.commonPanel).transform.Find("downloadPanel")).transform;
				this.total = this.downloadSize;
				((UnityEngine.Component) this.panel).gameObject.SetActive(true);
				((UILabel) ((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = "0 / " + this.total;
				((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text2")).gameObject.SetActive(false);
				((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text3")).gameObject.SetActive(false);
				((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text1")).gameObject.SetActive(true);
				// Polls dataControlScript.allDownLoadCount once a frame and leaves when it drops
				// below 1. Example: total 40 with a count of 10 shows "30 / 40" and sets the
				// slider to 1 - 10/40 = 0.75.
				while (dataControlScript.allDownLoadCount >= 1)
				{
					// Swaps text1 for text2 once at least one asset is done. Checking that text2
					// is still inactive keeps the swap from repeating every frame.
					if (this.total - dataControlScript.allDownLoadCount > 0 && !((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text2")).gameObject.activeInHierarchy)
					{
						((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text1")).gameObject.SetActive(false);
						((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text2")).gameObject.SetActive(true);
					}
					((UILabel) ((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = (this.total - dataControlScript.allDownLoadCount) + " / " + this.total;
					((UISlider) ((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("progressBar")).gameObject.GetComponent(typeof(UISlider))).sliderValue = 1f - (float) dataControlScript.allDownLoadCount / (float) UnityScript.Lang.UnityBuiltins.parseFloat(this.total);
					// A download error shows an info popup and waits for it to finish, then starts
					// gameReload(0) without waiting. The loop keeps polling afterward.
					if (dataControlScript.errorNum >= 1)
					{
						yield return this.self.StartCoroutine_Auto(this.self.UIControl.openInfoPopUp(languageControlScript.getWord("776")));
						this.self.StartCoroutine_Auto(this.self.gameReload(0));
					}
					// One poll per frame; the label and slider are rewritten on each pass.
					yield return null;
				}
				((UISlider) ((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("progressBar")).gameObject.GetComponent(typeof(UISlider))).sliderValue = 1f;
				((UILabel) ((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = this.total + " / " + this.total;
				((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text2")).gameObject.SetActive(false);
				((UnityEngine.Component) ((UnityEngine.Component) this.panel).transform.Find("text3")).gameObject.SetActive(true);
				// After the loop, the bar is set full, the label reads "total / total" and text3
				// replaces text2. One more frame is yielded before the coroutine ends.
				yield return null;
			}
		}
	}
	
	[Serializable]
	internal sealed class LoginBonusRequestGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public LoginBonusRequestGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.LoginBonusRequestGenerator.LoginBonusRequestEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class LoginBonusRequestEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public LoginBonusRequestEnumerator(gameControlScript self_)
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				while (true)
				{
					// Each stage repeats its request once per frame until dataControlScript.result
					// is 1 or -1. Any other value sends the same request again.
					yield return this.self.StartCoroutine(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).sendComeBackLoginBonus());
					if (dataControlScript.result == 1 || dataControlScript.result == -1)
					{
						break;
					}
					yield return null;
				}
				while (true)
				{
					// The regular login bonus is requested only after the comeback request has
					// ended with 1 or -1.
					yield return this.self.StartCoroutine(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).sendLoginBonus());
					if (dataControlScript.result == 1 || dataControlScript.result == -1)
					{
						break;
					}
					yield return null;
				}
				while (true)
				{
					// The event bonus comes last. The three stages always run in this order, and
					// none of them has a retry limit.
					yield return this.self.StartCoroutine(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).sendEventLoginBonus());
					if (dataControlScript.result == 1 || dataControlScript.result == -1)
					{
						break;
					}
					yield return null;
				}
			}
		}
	}
	
	[Serializable]
	internal sealed class GameStartGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public GameStartGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.GameStartGenerator.GameStartEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class GameStartEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public GameStartEnumerator(gameControlScript self_)
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				// checkLoginBonus runs only when the ttrEnd key exists and loginBonusDebugMode is
				// off.
				if (UnityEngine.PlayerPrefs.HasKey("ttrEnd") && !dataControlScript.loginBonusDebugMode)
				{
					yield return this.self.StartCoroutine_Auto(this.self.checkLoginBonus());
				}
				if (!dataControlScript.loginBonusDebugMode)
				{
					// The device code is sent again when none was saved, or when the saved one
					// differs from dataControlScript.deviceCode. Debug mode skips both cases.
					if (!UnityEngine.PlayerPrefs.HasKey("device_code"))
					{
						yield return this.self.StartCoroutine_Auto(this.self.setDeviceCode());
					}
					else if (UnityEngine.PlayerPrefs.GetString("device_code") != dataControlScript.deviceCode)
					{
						yield return this.self.StartCoroutine_Auto(this.self.setDeviceCode());
					}
				}
				// Repeats until dataControlScript.result is 1. While result is -9, no request is
				// sent and the loop only waits a frame at a time.
				while (true)
				{
					if (dataControlScript.result != -9)
					{
						// On Android the inherit code is fetched when dataControlScript knows
						// none, when none is saved under properties_code, or when the saved one
						// differs.
						if (UnityEngine.SystemInfo.operatingSystem.Contains("Android") && (dataControlScript.existsUserInheritCode == string.Empty || !UnityEngine.PlayerPrefs.HasKey("properties_code") || UnityEngine.PlayerPrefs.GetString("properties_code") != dataControlScript.existsUserInheritCode))
						{
							yield return this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).sendGetInheritCode());
						}
						yield return this.self.StartCoroutine_Auto(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).sendGetQRCampaign());
						// dataInit is awaited last, and its result decides below whether the loop
						// ends.
						yield return this.self.StartCoroutine(((dataControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(dataControlScript))).dataInit());
						UnityEngine.Debug.Log(languageControlScript.getWord("1282"));
					}
					// The check comes after the requests, so any value other than 1, including -9,
					// repeats the whole block on the next frame.
					if (dataControlScript.result == 1)
					{
						break;
					}
					yield return null;
				}
				// Reached only after a successful data init. downloadEventBunner is called
				// directly, then downloadCharaAssetBundle is awaited.
				this.self.downloadEventBunner();
				yield return this.self.StartCoroutine_Auto(this.self.downloadCharaAssetBundle());
			}
		}
	}
	
	[Serializable]
	internal sealed class DeviceCodeGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public DeviceCodeGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.DeviceCodeGenerator.DeviceCodeEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class DeviceCodeEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public DeviceCodeEnumerator(gameControlScript self_)
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				// On Android the coroutine ends at once, so GameStart's device-code step does
				// nothing there.
				if (UnityEngine.SystemInfo.operatingSystem.Contains("Android"))
				{
					yield break;
				}
				// Repeats sendDeviceCode(true) once per frame until dataControlScript.result is 1.
				// No other value ends the loop.
				while (true)
				{
					yield return this.self.StartCoroutine(((dataControlScript) ((UnityEngine.Component) this.self).GetComponent(typeof(dataControlScript))).sendDeviceCode(true));
					if (dataControlScript.result == 1)
					{
						break;
					}
					yield return null;
				}
			}
		}
	}
	
	[Serializable]
	internal sealed class LoginFlowGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public LoginFlowGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.LoginFlowGenerator.LoginFlowEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class LoginFlowEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// login_bonus entry of dataControlScript.comeBackLoginBonus, read for its day_count.
			/// </summary>
			internal System.Collections.Generic.Dictionary<string, object> comeBackBonus;
			/// <summary>
			/// Midnight of the Sunday after the date saved under chashedDateTime2.
			/// </summary>
			internal System.DateTime weekResetDate;
			internal int userLevel;
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public LoginFlowEnumerator(gameControlScript self_)
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				// stop_flg "1" halts the flow. A non-empty message is shown in a network error
				// popup, then gameReload(0) is awaited and the coroutine ends before any bonus or
				// window step.
				if (((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user).ContainsKey("stop_flg") && ((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["stop_flg"].ToString() == "1")
				{
					if (((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user).ContainsKey("message") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"], null) && ((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"].ToString() != string.Empty)
					{
						yield return this.self.StartCoroutine_Auto(((UIControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"].ToString()));
					}
					yield return this.self.StartCoroutine_Auto(this.self.gameReload(0));
					yield break;
				}
				// stop_flg "2" or "3" only shows the message, and the flow then continues.
				if (((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user).ContainsKey("stop_flg") && (((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["stop_flg"].ToString() == "2" || ((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["stop_flg"].ToString() == "3"))
				{
					if (((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user).ContainsKey("message") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"], null) && ((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"].ToString() != string.Empty)
					{
						yield return this.self.StartCoroutine_Auto(((UIControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(UIControlScript))).openNetworkErrorPopUp(((System.Collections.Generic.Dictionary<string, object>) DataControlBase.user)["message"].ToString()));
					}
				}
				// The comeback bonus runs only when its data is present. On day_count "1" the init
				// is wrapped by start and end screens; any other count runs only the init.
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object) dataControlScript.comeBackLoginBonus, null))
				{
					object bonus = dataControlScript.comeBackLoginBonus["login_bonus"];
					if (!(bonus is System.Collections.Generic.Dictionary<string, object>))
					{
						bonus = Boo.Lang.Runtime.RuntimeServices.Coerce(bonus, typeof(System.Collections.Generic.Dictionary<string, object>));
					}
					this.comeBackBonus = (System.Collections.Generic.Dictionary<string, object>) bonus;
					if (this.comeBackBonus["day_count"].ToString() == "1")
					{
						yield return this.self.StartCoroutine_Auto(this.self.comeBackLoginBonusStart());
					}
					yield return this.self.StartCoroutine_Auto(this.self.comeBackLoginBonusInit());
					if (this.comeBackBonus["day_count"].ToString() == "1")
					{
						yield return this.self.StartCoroutine_Auto(this.self.comeBackLoginBonusEnd());
					}
				}
				// Regular and then event bonus screens follow, each only when its data is not
				// null.
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object) dataControlScript.loginBonus, null))
				{
					yield return this.self.StartCoroutine_Auto(this.self.loginBonusInit());
				}
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object) dataControlScript.eventLoginBonus, null))
				{
					yield return this.self.StartCoroutine_Auto(this.self.eventLoginBonusInit());
				}
				// The weekly reset depends on the date saved under chashedDateTime2; without it,
				// the else branch only saves the date.
				if (UnityEngine.PlayerPrefs.HasKey("chashedDateTime2"))
				{
					this.weekResetDate = System.DateTime.Parse(UnityEngine.PlayerPrefs.GetString("chashedDateTime2")).Date;
					// Steps back DayOfWeek days to Sunday, then forward 7. Example: a saved
					// Wednesday (DayOfWeek 3) minus 3 days is Sunday, plus 7 gives the next Sunday
					// at 00:00.
					this.weekResetDate = this.weekResetDate.AddDays((double) (UnityScript.Lang.UnityBuiltins.parseInt((int) this.weekResetDate.DayOfWeek) * -1)).AddDays((double) 7);
					// Once the current time shifted by timeShift seconds reaches that Sunday,
					// three weekly keys are deleted and the saved date moves to now.
					// leagueRankCheck is then awaited, and the next reset is computed from the new
					// date.
					if (System.DateTime.Now.AddSeconds((double) gameControlScript.timeShift) >= this.weekResetDate)
					{
						UnityEngine.PlayerPrefs.DeleteKey("WTHighlight");
						UnityEngine.PlayerPrefs.DeleteKey("WTCeremony");
						UnityEngine.PlayerPrefs.DeleteKey("WTHighlightAllChecked");
						UnityEngine.PlayerPrefs.SetString("chashedDateTime2", System.DateTime.Now.AddSeconds((double) gameControlScript.timeShift).ToString());
						yield return this.self.StartCoroutine_Auto(this.self.leagueRankCheck());
					}
					// Runs whenever a saved date exists, reset or not. getUserLevel reads
					// dataControlScript.playerForce after playerForceCalculation has run.
					this.self.playerForceCalculation();
					this.userLevel = this.self.getUserLevel(dataControlScript.playerForce);
				}
				else
				{
					// The first time, only the shifted current time is saved, so the reset and
					// level steps wait for a later run of this flow.
					UnityEngine.PlayerPrefs.SetString("chashedDateTime2", System.DateTime.Now.AddSeconds((double) gameControlScript.timeShift).ToString());
				}
				// The formation check is skipped when running in the editor.
				if (!UnityEngine.Application.isEditor)
				{
					yield return this.self.StartCoroutine_Auto(this.self.checkFormation());
				}
				// checkDate is started but not awaited.
				this.self.StartCoroutine_Auto(this.self.checkDate(false));
				// On a first launch without ttrGameInfo, the key is set to 1 and the tutorial
				// popup opens without waiting. The inherit and info branches are skipped.
				if (!UnityEngine.PlayerPrefs.HasKey("ttrGameInfo"))
				{
					UnityEngine.PlayerPrefs.SetInt("ttrGameInfo", 1);
					this.self.StartCoroutine_Auto(this.self.openStartTutrialPopUp());
				}
				else if (this.self.UIControl.startSceneHub != null)
				{
					// When directInherit is set, the menu switches to "other" and the inherit page
					// opens. The flag is then cleared, so this happens only once.
					if (startSceneHubScript.directInherit)
					{
						this.self.UIControl.menuButtonSpriteChange("other");
						this.self.StartCoroutine_Auto(((otherControlScript) ((UnityEngine.Component) this.self).gameObject.GetComponent(typeof(otherControlScript))).onOtherInheritButton(((UnityEngine.Component) this.self.UIControl.direct_InheritPageButton).gameObject));
						startSceneHubScript.directInherit = false;
					}
					else
					{
						// Otherwise, players with ttrEnd get the info popup (awaited), and others
						// get callWindowInit.
						if (UnityEngine.PlayerPrefs.HasKey("ttrEnd"))
						{
							yield return this.self.StartCoroutine_Auto(this.self.openInfoPopUp());
						}
						else
						{
							this.self.callWindowInit();
						}
					}
				}
				else
				{
					// Same choice as above when no startSceneHub is set.
					if (UnityEngine.PlayerPrefs.HasKey("ttrEnd"))
					{
						yield return this.self.StartCoroutine_Auto(this.self.openInfoPopUp());
					}
					else
					{
						this.self.callWindowInit();
					}
				}
			}
		}
	}
	
	[Serializable]
	internal sealed class FormationCheckGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public FormationCheckGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.FormationCheckGenerator.FormationCheckEnumerator(this.self);
		}
		
		[Serializable]
		internal sealed class FormationCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Raw comma-separated form ids saved under form_ids.
			/// </summary>
			internal string formIdsText;
			internal string[] formIds;
			/// <summary>
			/// Set when any form is missing from the saved list. It triggers cashFormation after
			/// the pass.
			/// </summary>
			internal bool hasNewForm;
			internal System.Collections.Generic.Dictionary<string, object> form;
			internal string formId;
			/// <summary>
			/// Result of the linear search for formId in formIds.
			/// </summary>
			internal bool known;
			internal int index;
			/// <summary>
			/// Comma-joined list saved under newForm_ids, with each unseen form id appended.
			/// </summary>
			internal string newFormIds;
			internal System.Collections.IEnumerator formEnumerator;
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> steps;
			
			public FormationCheckEnumerator(gameControlScript self_)
			{
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> run()
			{
				// Without a saved list no popups are shown, and cashFormation is called directly.
				if (UnityEngine.PlayerPrefs.HasKey("form_ids"))
				{
					this.formIdsText = UnityEngine.PlayerPrefs.GetString("form_ids");
					this.formIds = this.formIdsText.Split(new char[] { ',' });
					this.hasNewForm = false;
					// Each value of dataControlScript.form is coerced to a dictionary, and its
					// form_id is compared with the saved ids.
					this.formEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object) dataControlScript.form.Values);
					while (this.formEnumerator.MoveNext())
					{
						object current = this.formEnumerator.Current;
						if (!(current is System.Collections.Generic.Dictionary<string, object>))
						{
							current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(System.Collections.Generic.Dictionary<string, object>));
						}
						this.form = (System.Collections.Generic.Dictionary<string, object>) current;
						this.formId = this.form["form_id"].ToString();
						UnityScript.Lang.UnityRuntimeServices.Update(this.formEnumerator, (object) this.form);
						this.known = false;
						this.index = 0;
						// Linear search that stops at the first matching id.
						while (this.index < this.formIds.Length)
						{
							if (this.formId == this.formIds[this.index])
							{
								this.known = true;
								break;
							}
							this.index++;
						}
						// Each unknown form's popup is awaited, so popups appear one after
						// another. Example: form_ids "1,2" with forms 1, 2 and 5 gives a popup
						// only for 5. newForm_ids "3" then becomes "3,5", or is set to "5" when
						// the key is absent.
						if (!this.known)
						{
							yield return this.self.StartCoroutine_Auto(this.self.openNewFormationPopUp(this.form["form_unique_id"].ToString()));
							this.hasNewForm = true;
							if (UnityEngine.PlayerPrefs.HasKey("newForm_ids"))
							{
								this.newFormIds = UnityEngine.PlayerPrefs.GetString("newForm_ids");
								this.newFormIds = this.newFormIds + "," + this.form["form_id"].ToString();
								UnityScript.Lang.UnityRuntimeServices.Update(this.formEnumerator, (object) this.form);
								UnityEngine.PlayerPrefs.SetString("newForm_ids", this.newFormIds);
							}
							else
							{
								UnityEngine.PlayerPrefs.SetString("newForm_ids", this.form["form_id"].ToString());
								UnityScript.Lang.UnityRuntimeServices.Update(this.formEnumerator, (object) this.form);
							}
						}
					}
					// cashFormation runs once after the pass, and only if at least one form was
					// new.
					if (this.hasNewForm)
					{
						this.self.cashFormation();
					}
				}
				else
				{
					this.self.cashFormation();
				}
				// Yields one frame at the end on every path.
				yield return null;
			}
		}
	}
	
	[Serializable]
	internal sealed class NewFormationPopUpGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal string formUniqueID;
		internal gameControlScript self;
		
		public NewFormationPopUpGenerator(string formUniqueID, gameControlScript self_)
		{
			this.formUniqueID = formUniqueID;
			this.self = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new gameControlScript.NewFormationPopUpGenerator.NewFormationPopUpEnumerator(this.formUniqueID, this.self);
		}
		
		[Serializable]
		internal sealed class NewFormationPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal string formUniqueID;
			internal gameControlScript self;
			internal System.Collections.Generic.IEnumerator<object> steps;
			
			public NewFormationPopUpEnumerator(string formUniqueID, gameControlScript self_)
			{
				this.formUniqueID = formUniqueID;
				this.self = self_;
			}
			
			public override bool MoveNext()
			{
				if (this.steps == null)
				{
					this.steps = this.run();
				}
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				this.YieldDefault(1);
				return false;
			}
			
			private System.Collections.Generic.IEnumerator<object> run()
			{
				// Points the shared eventControlScript.effectPanel at newFormationPanel's
				// effectPanel before makeGoalEffect runs at the origin.
				eventControlScript.effectPanel = ((UnityEngine.Component) ((UnityEngine.Component) this.self.UIControl.commonPanel).transform.Find("newFormationPanel/effectPanel")).transform;
				this.self.eventControl.makeGoalEffect(this.self.newFormationPrefab, new UnityEngine.Vector3((float) 0, (float) 0, (float) 0));
				((UnityEngine.Component) ((UnityEngine.Component) this.self.UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpFormationInfo")).gameObject.SetActive(true);
				// The replace coroutine fills the info panel and is not awaited.
				this.self.StartCoroutine_Auto(this.self.editControl.formationPopUpReplace(((UnityEngine.Component) ((UnityEngine.Component) this.self.UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpFormationInfo")).gameObject, this.formUniqueID));
				// Waits until the info panel becomes inactive. This is what makes FormationCheck's
				// yield wait for each popup to close.
				while (((UnityEngine.Component) ((UnityEngine.Component) this.self.UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpFormationInfo")).gameObject.activeInHierarchy)
				{
					yield return null;
				}
			}
		}
	}
	
	[Serializable]
	internal sealed partial class OpenDebugSettingPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal gameControlScript self;
		
		public OpenDebugSettingPopUpGenerator(gameControlScript self_)
		{
			this.self = self_;
		}
		
		/// <summary>
		/// Each call returns a new enumerator bound to the same gameControlScript.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new gameControlScript.OpenDebugSettingPopUpGenerator.OpenDebugSettingPopUpEnumerator(this.self);
		}
	}
}
