public partial class UIControlScript : UIControlBase {
	/// <summary>
	/// Enumerable that yields the coroutine building an info pop-up, so a coroutine iterating it
	/// waits until that pop-up's opening transition has run.
	/// </summary>
	[System.Serializable]
	internal sealed class OpenInfoPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject popUpObject;

		internal UnityEngine.GameObject callBackObject;

		internal UIControlScript self;

		public OpenInfoPopUpGenerator(UnityEngine.GameObject popUpObject, UnityEngine.GameObject callBackObject, UIControlScript self_)
		{
			this.popUpObject = popUpObject;
			this.callBackObject = callBackObject;
			this.self = self_;
		}

		/// <summary>
		/// Each call returns a new enumerator holding the same three references, so enumerating
		/// again starts from the first state instead of resuming.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new UIControlScript.OpenInfoPopUpGenerator.InfoPopUpEnumerator(this.popUpObject, this.callBackObject, this.self);
		}

		[System.Serializable]
		internal sealed class InfoPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.GameObject popUpObject;

			internal UnityEngine.GameObject callBackObject;

			internal UIControlScript self;

			public InfoPopUpEnumerator(UnityEngine.GameObject popUpObject, UnityEngine.GameObject callBackObject, UIControlScript self_)
			{
				this.popUpObject = popUpObject;
				this.callBackObject = callBackObject;
				this.self = self_;
			}

			/// <summary>
			/// State 0 starts makeInfoPopUp on the owning script and yields its Coroutine, moving
			/// to state 2. The next call sets state 1 and returns false, and every later call also
			/// returns false, so exactly one value is yielded.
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
						this.YieldDefault(1);
						return false;
					}
					default:
					{
						// Passing 0 as the layer means the pop-up's hierarchy is moved onto layer
						// 0 unless its root is already there.
						return this.Yield(2, this.self.StartCoroutine_Auto(this.self.makeInfoPopUp(this.popUpObject.gameObject, 0, this.callBackObject)));
					}
				}
			}
		}
	}

	/// <summary>
	/// Enumerable behind makeInfoPopUp. It puts the pop-up on the UI layer, shows it, waits for its
	/// transition, then points its OK button at the callback object.
	/// </summary>
	[System.Serializable]
	internal sealed class MakeInfoPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal UnityEngine.GameObject popUp;

		internal int uiLayer;

		internal UnityEngine.GameObject callBackObject;

		internal UIControlScript self;

		public MakeInfoPopUpGenerator(UnityEngine.GameObject popUp, int UILayer, UnityEngine.GameObject callBackObject, UIControlScript self_)
		{
			this.popUp = popUp;
			this.uiLayer = UILayer;
			this.callBackObject = callBackObject;
			this.self = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new UIControlScript.MakeInfoPopUpGenerator.MakeInfoPopUpEnumerator(this.popUp, this.uiLayer, this.callBackObject, this.self);
		}

		[System.Serializable]
		internal sealed class MakeInfoPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal UnityEngine.Component[] transforms;

			internal UnityEngine.Component component;

			internal UnityEngine.Transform window;

			internal UnityEngine.Transform okButton;

			internal int index;

			internal UnityEngine.Component[] components;

			internal int count;

			internal UnityEngine.GameObject popUp;

			internal int uiLayer;

			internal UnityEngine.GameObject callBackObject;

			internal UIControlScript self;

			public MakeInfoPopUpEnumerator(UnityEngine.GameObject popUp, int UILayer, UnityEngine.GameObject callBackObject, UIControlScript self_)
			{
				this.popUp = popUp;
				this.uiLayer = UILayer;
				this.callBackObject = callBackObject;
				this.self = self_;
			}

			/// <summary>
			/// The first call does the setup and yields the transition coroutine, moving to state
			/// 2. The call after that wires the OK button and finishes in state 1.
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
						// Runs only once the yielded transition has completed. The children are
						// looked up by name directly under the pop-up's root.
						this.window = this.popUp.transform.Find("window").transform;
						this.okButton = this.popUp.transform.Find("OKButton").transform;
						((UIButtonMessage)this.okButton.gameObject.GetComponent(typeof(UIButtonMessage))).target = this.callBackObject;
						this.YieldDefault(1);
						return false;
					}
					default:
					{
						// Only the root's layer is compared. If it already equals uiLayer, the
						// children are left unchanged even where their layers differ.
						if (this.popUp.gameObject.layer != this.uiLayer)
						{
							// Passing true includes inactive children, so parts that are hidden
							// now are still on uiLayer once shown.
							this.transforms = this.popUp.GetComponentsInChildren(typeof(UnityEngine.Transform), true);
							this.index = 0;
							this.components = this.transforms;
							this.count = this.components.Length;
							for (; this.index < this.count; this.index++)
								this.components[this.index].gameObject.layer = this.uiLayer;
						}
						// The pop-up is activated only after relayering, so it is never shown on
						// its old layer.
						this.popUp.gameObject.SetActive(true);
						// Yielding the started Coroutine makes an enclosing Unity coroutine resume
						// only after doTransition ends. The button wiring in state 2 therefore
						// happens after the transition.
						return this.Yield(2, this.self.StartCoroutine_Auto(((transitionButtonScript)this.popUp.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
					}
				}
			}
		}
	}
}
