public partial class otherControlScript : UnityEngine.MonoBehaviour
{
	[System.Serializable]
	internal sealed partial class OnOtherInviteButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// The pressed button; its transitionInfos and transitionButtonScript components are read
		/// in several states, so the button must carry both.
		/// </summary>
		internal UnityEngine.GameObject button;
		
		/// <summary>
		/// Component that starts every nested coroutine and supplies UIControl and the sibling
		/// components looked up with GetComponent.
		/// </summary>
		internal otherControlScript owner;
		
		/// <summary>
		/// Only stores the arguments; each GetEnumerator call builds a fresh enumerator from them,
		/// so every enumeration starts again at state 0.
		/// </summary>
		public OnOtherInviteButtonGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new OnOtherInviteButtonEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed partial class OnOtherInviteButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Found in state 5 and kept so state 6 can reach the invite panel's children without
			/// searching otherPanel again.
			/// </summary>
			internal UnityEngine.Transform otherInvitePanel;
			
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			public OnOtherInviteButtonEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
			
			/// <summary>
			/// Boo state machine: state 0 (default) loads the panel, 2 wires the transition and
			/// requests the invited reward, 3 checks the result, 4 fills rewards and requests user
			/// info, 5 runs the transition, 6 sets texts. Each Yield stores the next state and
			/// hands Unity the started Coroutine, so MoveNext resumes only after that coroutine
			/// ends.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
					// Terminal state set by YieldDefault(1); any later MoveNext call reports the
					// end.
					case 1:
					{
						return false;
					}
					
					case 2:
					{
						// SetTransitionAll runs without being waited on. openUI needs at least two
						// slots, and both panels must already exist under otherPanel, which the
						// awaited load in state 0 provides.
						this.owner.StartCoroutine_Auto(((transitionInfos)this.button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
						((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = this.owner.UIControl.otherPanel.transform.Find("otherInvitePanel").gameObject;
						((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = this.owner.UIControl.otherPanel.transform.Find("otherHeaderPanel").gameObject;
						// The outcome of this request is read in state 3 from the static
						// dataControlScript.result, not from the yielded value.
						return this.Yield(3, this.owner.StartCoroutine_Auto(((dataControlScript)this.owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetInvitedReward()));
					}
					
					case 3:
					{
						// Any result other than 1 leaves at once: the window is not activated, no
						// rewards are filled and no transition runs.
						if (dataControlScript.result != 1)
						{
							break;
						}
						// The window is activated and awaited before reward contents are written
						// into it.
						return this.Yield(4, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
					}
					
					case 4:
					{
						// invitedRewardReplace is started without waiting, so it fills the reward
						// table while the user info request below runs. It reads
						// dataControlScript.invitedRewards, filled by the request in state 2.
						this.owner.StartCoroutine_Auto(this.owner.invitedRewardReplace(this.owner.UIControl.otherPanel.transform.Find("otherInvitePanel")
						.Find("inviteWindowPanel/table").transform));
						// The transition only starts after this user info request completes.
						return this.Yield(5, this.owner.StartCoroutine_Auto(((dataControlScript)this.owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetMyUserinfo()));
					}
					
					case 5:
					{
						// Cached here because state 6 needs it after the transition, when the
						// button has changed the visible panels.
						this.otherInvitePanel = this.owner.UIControl.otherPanel.transform.Find("otherInvitePanel").transform;
						// The header title and platform-specific items are set only after this
						// transition finishes.
						return this.Yield(6, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					
					case 6:
					{
						((UILabel)this.owner.UIControl.otherPanel.transform.Find("otherHeaderPanel")
						.Find("titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("938");
						// The check is a substring match on the operating system string. Both
						// branches hide IDPrefab and show IDWithCopyButtonPrefab. They differ only
						// in the app store sprite name and the language key of its label.
						if (UnityEngine.SystemInfo.operatingSystem.Contains("Android"))
						{
							((UISprite)this.otherInvitePanel.Find("inviteWindowPanel/socialLinkPanel/appStoreButton")
							.Find("appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "An_other_friend_app_store_button";
							((UILabel)this.otherInvitePanel.Find("inviteWindowPanel/socialLinkPanel/appStoreButton")
							.Find("appStoreLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("940");
							this.otherInvitePanel.Find("inviteWindowPanel/IDPrefab").gameObject.SetActive(false);
							this.otherInvitePanel.Find("inviteWindowPanel/IDWithCopyButtonPrefab").gameObject.SetActive(true);
						}
						else
						{
							((UISprite)this.otherInvitePanel.Find("inviteWindowPanel/socialLinkPanel/appStoreButton")
							.Find("appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "other_friend_app_store_button";
							((UILabel)this.otherInvitePanel.Find("inviteWindowPanel/socialLinkPanel/appStoreButton")
							.Find("appStoreLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("451");
							this.otherInvitePanel.Find("inviteWindowPanel/IDPrefab").gameObject.SetActive(false);
							this.otherInvitePanel.Find("inviteWindowPanel/IDWithCopyButtonPrefab").gameObject.SetActive(true);
						}
						((widgetControlScript)this.owner.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(string.Empty, this.otherInvitePanel.gameObject);
						((UISprite)this.otherInvitePanel.Find("inviteWindowPanel/socialLinkPanel/appStoreButton")
						.Find("appStoreButton").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
						// Falls through to YieldDefault(1), which ends the coroutine.
						break;
					}
					
					default:
					{
						// First MoveNext: creates otherInvitePanel under otherPanel and waits for
						// it. Every later state finds children by path and relies on this panel
						// existing.
						return this.Yield(2, this.owner.StartCoroutine_Auto(((loadControlScript)this.owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherInvitePanel", "otherInvitePanel", this.owner.UIControl.otherPanel, "OTHER")));
					}
				}
				// Marks the enumerator finished so a repeated MoveNext goes to state 1.
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed class InvitedRewardReplaceGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Reward table transform; it must contain itemWindow3, itemWindow5 and itemWindow7, and
		/// its parent must contain bannerPanel/banner.
		/// </summary>
		internal UnityEngine.Transform panel;
		
		internal otherControlScript owner;
		
		public InvitedRewardReplaceGenerator(UnityEngine.Transform panel, otherControlScript self_)
		{
			this.panel = panel;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new InvitedRewardReplaceEnumerator(this.panel, this.owner);
		}
		
		[System.Serializable]
		internal sealed class InvitedRewardReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Transform banner;
			
			/// <summary>
			/// Static invited reward list read in state 0; indices 0, 2, 4 and 6 are used, so it
			/// needs at least seven entries.
			/// </summary>
			internal System.Collections.Generic.List<object> rewards;
			
			internal int index;
			
			internal UnityEngine.Transform itemWindow;
			
			internal System.Collections.Generic.Dictionary<string, object> reward;
			
			internal string[] descriptionParts;
			
			internal UnityEngine.Transform panel;
			
			internal otherControlScript owner;
			
			public InvitedRewardReplaceEnumerator(UnityEngine.Transform panel, otherControlScript self_)
			{
				this.panel = panel;
				this.owner = self_;
			}
			
			/// <summary>
			/// State 0 fills the banner from rewards[0] and waits. State 2 then sets the banner
			/// sprite and fills three item windows.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
					case 1:
					{
						return false;
					}
					
					case 2:
					{
						((UISprite)this.banner.gameObject.GetComponent(typeof(UISprite))).spriteName = "tips2";
						this.index = 0;
						// The loop runs index 0 through 6 but acts only on 2, 4 and 6. Window
						// names are one-based: index 4 gives itemWindow5 filled from rewards[4].
						// Windows 1, 2, 4 and 6 are not touched here.
						for (; this.index < 7; this.index++)
						{
							if (this.index == 2 || this.index == 4 || this.index == 6)
							{
								// Each reward dictionary must hold item_id, description and title,
								// or the lookups below throw.
								this.itemWindow = this.panel.transform.Find("itemWindow" + (this.index + 1).ToString()).transform;
								this.reward = (System.Collections.Generic.Dictionary<string, object>)this.rewards[this.index];
								((spriteReplaceScript)this.itemWindow.transform.Find("player").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityScript.Lang.UnityBuiltins.parseInt(this.reward["item_id"].ToString());
								((spriteReplaceScript)this.itemWindow.transform.Find("player").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
								// The description is split on single spaces. It needs at least two
								// parts or descriptionParts[1] throws. A third part onward is
								// ignored: "a b c" shows "a" and "b".
								this.descriptionParts = this.reward["description"].ToString().Split(new char[]{char.Parse(" ")});
								((UILabel)this.itemWindow.transform.Find("skillLabel1").gameObject.GetComponent(typeof(UILabel))).text = this.descriptionParts[0];
								((UILabel)this.itemWindow.transform.Find("skillLabel2").gameObject.GetComponent(typeof(UILabel))).text = this.descriptionParts[1];
								((UILabel)this.itemWindow.transform.Find("contentLabel").gameObject.GetComponent(typeof(UILabel))).text = this.reward["title"].ToString();
							}
						}
						break;
					}
					
					default:
					{
						// The banner is reached through panel's parent, not through panel itself.
						this.banner = this.panel.transform.parent.Find("bannerPanel/banner").transform;
						this.rewards = dataControlScript.invitedRewards;
						// Uses the first reward for the banner and waits for it before the item
						// windows are filled.
						return this.Yield(2, this.owner.StartCoroutine_Auto(((windowGeneratorScript)this.owner.gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(606, 150, (System.Collections.Generic.Dictionary<string, object>)this.rewards[0], (UISprite)this.banner.gameObject.GetComponent(typeof(UISprite)), true)));
					}
				}
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed class OnOtherEventButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject button;
		
		internal otherControlScript owner;
		
		public OnOtherEventButtonGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new OnOtherEventButtonEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed class OnOtherEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Set in state 3 and passed to makeEventWindow together with its child Camera's
			/// UIDraggableCamera.
			/// </summary>
			internal UnityEngine.Transform eventListPanel;
			
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			public OnOtherEventButtonEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
			
			/// <summary>
			/// Two routes reach state 3. Most buttons go 0 → 2 (news request) → 3 (transition, then
			/// title and event list). The button named otherBackButton goes from 0 straight into
			/// the transition.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
					case 1:
					{
						return false;
					}
					
					// Called directly, not started as a coroutine, so it returns before the
					// transition begins.
					case 2:
					{
						((gameControlScript)this.owner.gameObject.GetComponent(typeof(gameControlScript))).downloadEventBunner();
						return this.Yield(3, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					
					case 3:
					{
						((UILabel)this.owner.UIControl.otherPanel.transform.Find("otherHeaderPanel")
						.Find("titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("123");
						// Looked up only after the transition so the event panel is in place.
						this.eventListPanel = this.owner.UIControl.otherPanel.transform.Find("otherEventPanel/otherEventListPanel").transform;
						// The list build is started but not awaited; the coroutine ends straight
						// after starting it.
						this.owner.StartCoroutine_Auto(((windowGeneratorScript)this.owner.gameObject.GetComponent(typeof(windowGeneratorScript))).makeEventWindow(this.eventListPanel, (UIDraggableCamera)this.eventListPanel.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera))));
						break;
					}
					
					default:
					{
						// Exact name comparison. The back button skips the news request and the
						// downloadEventBunner call but still gets the title and list in state 3.
						if (this.button.name != "otherBackButton")
						{
							// Waits for the news request; state 2 then continues.
							return this.Yield(2, this.owner.StartCoroutine_Auto(((dataControlScript)this.owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetNews()));
						}
						return this.Yield(3, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
				}
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed class OnOtherEventBunnerGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject button;
		
		internal otherControlScript owner;
		
		public OnOtherEventBunnerGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new OnOtherEventBunnerEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed class OnOtherEventBunnerEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Transform panelTransform;
			
			internal System.Collections.Generic.Dictionary<string, object> entry;
			
			internal string[] textParts;
			
			internal UnityEngine.Transform itemTransform;
			
			internal System.DateTime startDate;
			
			internal System.DateTime endDate;
			
			internal float firstAmount;
			
			internal UnityEngine.Vector3 firstVector;
			
			internal int firstIndex;
			
			internal UnityEngine.Vector3 secondVector;
			
			internal float secondAmount;
			
			internal UnityEngine.Vector3 thirdVector;
			
			internal int secondIndex;
			
			internal UnityEngine.Vector3 fourthVector;
			
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			public OnOtherEventBunnerEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
			
			public override bool MoveNext()
			{
				// The steps of this coroutine are not among the pieces; they are those of its twin
				// onOtherEventBunner: the transition, then the list of the event banner panel.
				switch (this._state)
				{
					case 1:
					{
						return false;
					}
					
					case 2:
					{
						// Needs otherEventBunnerPanel/otherEventListPanel to exist once the
						// transition has finished.
						this.panelTransform = this.owner.UIControl.otherPanel.transform.Find("otherEventBunnerPanel/otherEventListPanel").transform;
						// Started without waiting; the enumerator finishes right after.
						this.owner.StartCoroutine_Auto(((windowGeneratorScript)this.owner.gameObject.GetComponent(typeof(windowGeneratorScript))).makeEventBunnerWindow(this.panelTransform, (UIDraggableCamera)this.panelTransform.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera))));
						break;
					}
					
					default:
					{
						// State 0 always waits for the button's transition before building the
						// list.
						return this.Yield(2, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
				}
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed class OnNameChangePopUpOKButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject button;
		
		internal otherControlScript owner;
		
		public OnNameChangePopUpOKButtonGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new OnNameChangePopUpOKButtonEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed class OnNameChangePopUpOKButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			public OnNameChangePopUpOKButtonEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
			
			/// <summary>
			/// State 0 sends the name change and waits. State 2 branches on the result; each branch
			/// shows one popup, then runs one transition, then ends.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
					case 1:
					{
						return false;
					}
					
					case 2:
					{
						// Result 1 shows one message, -3 and -4 show others through
						// openInfoPopUpWithBS. Any other result ends with no popup and no
						// transition.
						if (dataControlScript.result == 1)
						{
							// The popup is awaited, so the transition in state 3 only runs after
							// it closes.
							return this.Yield(3, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUp(languageControlScript.getWord("948"))));
						}
						if (dataControlScript.result == -3)
						{
							return this.Yield(5, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("773"))));
						}
						if (dataControlScript.result == -4)
						{
							return this.Yield(7, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("774"))));
						}
						break;
					}
					
					case 3:
					{
						// Each popup branch has its own pair of states (3→4, 5→6, 7→8) so that it
						// resumes at its own transition.
						return this.Yield(4, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					
					case 5:
					{
						return this.Yield(6, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					
					case 7:
					{
						return this.Yield(8, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
					
					// All three branches end here once their transition has finished.
					case 4:
					case 6:
					case 8:
					{
						break;
					}
					
					default:
					{
						// Sends the static gameControlScript.teamName. This one uses
						// StartCoroutine and the owner's own GetComponent, while the others use
						// StartCoroutine_Auto on owner.gameObject.
						return this.Yield(2, this.owner.StartCoroutine(((dataControlScript)this.owner.GetComponent(typeof(dataControlScript))).sendChangeName(gameControlScript.teamName)));
					}
				}
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed class OnDataResetButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject button;
		
		internal otherControlScript owner;
		
		public OnDataResetButtonGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new OnDataResetButtonEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed class OnDataResetButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			public OnDataResetButtonEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
			
			/// <summary>
			/// State 0 sends the reset request. On result 1 the local data is cleared, then
			/// transition, popup and reload follow. On -1 come the transition and a different
			/// popup. Other results end at once.
			/// </summary>
			public override bool MoveNext()
			{
				switch (this._state)
				{
					case 1:
					{
						return false;
					}
					
					case 2:
					{
						// Local identity is cleared before anything is shown: userID is emptied,
						// all PlayerPrefs are deleted and the asset cache is cleaned.
						if (dataControlScript.result == 1)
						{
							dataControlScript.userID = string.Empty;
							UnityEngine.PlayerPrefs.DeleteAll();
							UnityEngine.Caching.CleanCache();
							// The same Android substring check; only there is the key deleted and
							// the Android user data file saved with an empty string.
							if (UnityEngine.SystemInfo.operatingSystem.Contains("Android"))
							{
								UnityEngine.PlayerPrefs.DeleteKey("properties_code");
								GetUserData.saveAndroidUserData("/pokesakaProperties/data", dataControlScript.propertiesFileName, string.Empty);
							}
							// The transition runs only after all local data is cleared; state 3
							// then shows the popup.
							return this.Yield(3, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
						}
						// On -1 nothing local is cleared and no reload follows; only the
						// transition and a popup run.
						if (dataControlScript.result == -1)
						{
							return this.Yield(5, this.owner.StartCoroutine_Auto(((transitionButtonScript)this.button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
						}
						break;
					}
					
					case 3:
					{
						// The popup is awaited, so the reload in state 4 starts only after it
						// closes.
						return this.Yield(4, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUp(languageControlScript.getWord("958"))));
					}
					
					case 4:
					{
						// gameReload is started and not awaited; the enumerator finishes right
						// after.
						this.owner.StartCoroutine_Auto(((gameControlScript)this.owner.gameObject.GetComponent(typeof(gameControlScript))).gameReload(0));
						break;
					}
					
					case 5:
					{
						return this.Yield(6, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUp(languageControlScript.getWord("959"))));
					}
					
					case 6:
					{
						break;
					}
					
					default:
					{
						// Waits for the server reset before any local data is touched.
						return this.Yield(2, this.owner.StartCoroutine_Auto(((dataControlScript)this.owner.gameObject.GetComponent(typeof(dataControlScript))).sendResetGameData()));
					}
				}
				this.YieldDefault(1);
				return false;
			}
		}
	}
	
	[System.Serializable]
	internal sealed partial class OnTweetEventButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject button;
		
		internal otherControlScript owner;
		
		/// <summary>
		/// Stores the button and owner only; every other field of the enumerator starts at its
		/// default until set.
		/// </summary>
		public OnTweetEventButtonGenerator(UnityEngine.GameObject button, otherControlScript self_)
		{
			this.button = button;
			this.owner = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Each call gives a new enumerator with fresh fields, so separate runs share no state.
			return new OnTweetEventButtonEnumerator(this.button, this.owner);
		}
		
		[System.Serializable]
		internal sealed partial class OnTweetEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Transform targetPanel;
			
			internal System.Collections.Generic.Dictionary<string, object> tweetEventData;
			
			internal string[] titleParts;
			
			internal System.DateTime now;
			
			internal System.DateTime startTime;
			
			internal System.DateTime endTime;
			
			internal System.DateTime viewEndTime;
			
			internal System.Collections.Generic.List<object> tweetEventItems;
			
			internal System.Collections.Generic.Dictionary<string, object> todaysItem;
			
			internal System.Collections.Generic.Dictionary<string, object> otherItem;
			
			internal System.Collections.Generic.Dictionary<string, object> item;
			
			internal string typeId;
			
			/// <summary>
			/// Non-generic enumerator kept as a field so it keeps its position across yields.
			/// </summary>
			internal System.Collections.IEnumerator iterator;
			
			internal int tweetCount;
			
			internal int todaysLayout;
			
			internal UnityEngine.Transform grid;
			
			internal int index;
			
			internal System.Collections.Generic.Dictionary<string, object> listItem;
			
			internal string listTypeId;
			
			internal UnityEngine.Transform itemCard;
			
			/// <summary>
			/// A separate enumerator field from iterator, so each keeps its own position.
			/// </summary>
			internal System.Collections.IEnumerator listIterator;
			
			internal UnityEngine.Transform attention;
			
			internal int scrollY;
			
			internal UnityEngine.Vector3 panelPosition;
			
			internal int clipY;
			
			internal UnityEngine.Vector4 clipRange;
			
			internal int item2LayoutY;
			
			internal UnityEngine.Vector3 item2LayoutPosition;
			
			internal int characterLayoutY;
			
			internal UnityEngine.Vector3 characterLayoutPosition;
			
			internal int item1LayoutY;
			
			internal UnityEngine.Vector3 item1LayoutPosition;
			
			internal UnityEngine.GameObject button;
			
			internal otherControlScript owner;
			
			/// <summary>
			/// Only the button and owner are set here; everything else keeps its default value.
			/// </summary>
			public OnTweetEventButtonEnumerator(UnityEngine.GameObject button, otherControlScript self_)
			{
				this.button = button;
				this.owner = self_;
			}
		}
	}
}
