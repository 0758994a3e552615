/*
 * Runs the in-app coin store and the reward-offer links. onStoreOpen rebuilds the store popup,
 * checks billing and the server's maintenance flags, then shows a block message, resumes a pending
 * purchase or fills in the product labels. Billing results arrive in static fields on
 * googleIABEventListener. The waiting coroutines poll these once per frame for up to 1000 frames
 * and null them once read, so the next wait starts clean. A purchase runs purchaseProduct, then
 * transactionReceiver, then purchasing, which reports to the server and on success consumes the
 * product through finishTransaction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;


[System.Serializable] 
public class storeControlScript : MonoBehaviour 
{
	//the popUp panel of Store
	GameObject storePopUp;
	/// <summary>
	/// Blocks input during a purchase; it is shown when a purchase starts and hidden on every
	/// outcome that ends one.
	/// </summary>
	GameObject popUpBlocker;
	UIControlScript UIControl;
	
	//Store ProductIdentifiers
	string[] productIdentifiers = new string[] {
		"jp.obnovex.awakereset.01fc",
		"jp.obnovex.awakereset.06fc",
		"jp.obnovex.awakereset.12fc",
		"jp.obnovex.awakereset.30fc",
		"jp.obnovex.awakereset.60fc",
		"jp.obnovex.awakereset.85fc",
		"jp.obnovex.awakereset.100fc"
	};
	
	//reward
	string rewardURL = "";
	/// <summary>
	/// The reward fields hold nothing usable until setRewardInfo fills them, and both reward
	/// buttons call it first.
	/// </summary>
	int site_id = 0;
	int media_id = 0;
	string digest = "";
	string siteKey = "";
	

	
	
	//play
	string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	//For google checkout
	bool canMakePayments = false;
	/// <summary>
	/// Filled by productListReceiver and sorted in place by storeWindowReplace, so buttonN's label
	/// and OnPurchaseButton's skus[N] refer to the same product only after that sort.
	/// </summary>
	List<GoogleSkuInfo> skus;
	List<GooglePurchase> purchases;
	/// <summary>
	/// The purchase being handled, set by transactionReceiver or taken from the pending purchase in
	/// onStoreOpen, and read by purchasing and finishTransaction.
	/// </summary>
	GooglePurchase purchase;
	/// <summary>
	/// Null means the product list arrived; otherwise it holds an error or timeout text that
	/// onStoreOpen checks before showing the store.
	/// </summary>
	string productListError;
	/// <summary>
	/// Set by transactionReceiver; non-null means the purchase failed, was cancelled or timed out.
	/// </summary>
	string errorMessage;
	
	
	//Store the list of product
	Dictionary<string, object> productInfoList = new Dictionary<string, object>();
	
	
	//important FLAG for retry
	bool retryFlag = false;
	
	
	//for other currency
	string currency = "JPY";
	
	/// <summary>
	/// Needs a UIControlScript on the same GameObject and these child paths to exist; if Find
	/// returns null, the .gameObject access throws. storePopUp is repointed to popUpStore2 in
	/// onStoreOpen.
	/// </summary>
	public virtual void Awake()
	{
		UIControl = (UIControlScript) gameObject.GetComponent(typeof(UIControlScript));
		storePopUp = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpStore").gameObject;
		popUpBlocker = UIControl.mainPanel.parent.Find("subPanel/popUpBlocker").gameObject;
	}
	
	/// <summary>
	/// Chooses the sandbox or live base URL and the per-platform ids, then derives the digest that
	/// the reward URLs carry.
	/// </summary>
	public virtual void setRewardInfo()
	{
		
		if(dataControlScript.rewardSandBox == true)
		{
			//SandBox
			rewardURL = "http://sandbox.appdriver.jp/3.1.";
			
			// Android is detected from the OS string, and anything else is treated as iOS.
			if(SystemInfo.operatingSystem.Contains("Android"))
			{
				//android
				site_id = 0;
				media_id = 0;
				siteKey = "YOUR_SANDBOX_ANDROID_SITE_KEY";
			}
			else
			{
				//ios
				site_id = 0;
				media_id = 0;
				siteKey = "YOUR_SANDBOX_IOS_SITE_KEY";
			}
		}
		else
		{
			rewardURL = "http://appdriver.jp/3.1.";
			
			if(SystemInfo.operatingSystem.Contains("Android"))
			{
				//android
				site_id = 0;
				media_id = 0;
				siteKey = "YOUR_ANDROID_SITE_KEY";
			}
			else
			{
				//ios
				site_id = 0;
				media_id = 0;
				siteKey = "YOUR_IOS_SITE_KEY";
			}
		}
		
		// Hashes "userID;media_id;siteKey"; for user 42 and media_id 0, the input is "42;0;"
		// followed by the site key.
		digest = SHA256Encoder.Encode(((dataControlScript.userID + ";") + media_id + ";") + siteKey);
	}
	
	public virtual IEnumerator onRewardButton(GameObject button)
	{
		setRewardInfo();

		// Builds the base URL, then site_id, then
		// "i?identifier=<userID>&media_id=<id>&digest=<digest>", opens it outside the app, then
		// waits for the button's transition.
		Application.OpenURL(((((((rewardURL + site_id) + "i?identifier=") + dataControlScript.userID) + "&media_id=") + media_id) + "&digest=") + digest);
		yield return StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	public virtual void onRewardHelpButton(GameObject button)
	{
		setRewardInfo();
		// Same query as onRewardButton, but with a "q?" path and no transition.
		Application.OpenURL(((((((rewardURL + site_id) + "q?identifier=") + dataControlScript.userID) + "&media_id=") + media_id) + "&digest=") + digest);
	}
	
	public virtual void rewardCheck()
	{
		// This path lies inside popUpStore2, so this must run after onStoreOpen has created that
		// popup.
		GameObject rewardButton = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpStore2/cameraPanel/draggablePanel/grid/rewardButton").gameObject;
		
		if(dataControlScript.specialFlag == 1)
		{
			// The button shows only when specialFlag is 1 and maintenance_detail does not set
			// "reward" to 1; the runtime equality compares the object value with the int.
			if(dataControlScript.maintenance_detail != null && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["reward"], 1))
			{
				rewardButton.SetActive(false);
			}
			else
			{
				rewardButton.SetActive(true);
			}
		}
		else
		{
			// Any specialFlag other than 1 hides the button.
			rewardButton.SetActive(false);
		}
		
	}


	/// <summary>
	/// Runs an early billing check so canMakePayments and the inventory query are ready before the
	/// store opens.
	/// </summary>
	public virtual void Start()
	{
		//initial billing check
		
		StartCoroutine(CheckCanMakePayments());
	}
	
	public virtual void OnApplicationQuit()
	{
		// Releases the billing service binding on exit.
		GoogleIAB.unbindService();
	}

	public virtual IEnumerator CheckCanMakePayments()
	{
		// In the editor there is no billing, so canMakePayments stays false and the store shows
		// its "no payments" message.
		if(Application.isEditor == false)
		{
			//android
			
			GoogleIAB.init(key);
			// Waits until the listener reports billing support or the wait times out; products are
			// queried only if billing is supported.
			yield return StartCoroutine(IABHelperSetupReceiver());
			
			if(this.canMakePayments == true)
			{
				GoogleIAB.enableLogging(dataControlScript.debugMode);
				getProductData();
				
			}
		}
		else
		{
			canMakePayments = false;
		}
	}
	
	
	
	//For Google IAB helper setup and billing check
	public virtual IEnumerator IABHelperSetupReceiver()
	{
		// Frame counter for the timeout; 1000 frames is about 16 seconds at 60 fps.
		int counter = 0;
		
		while(true)
		{
			// The listener reports 1 for supported and 2 for unsupported; any other value keeps
			// the loop waiting.
			if(googleIABEventListener.billingSupportJS == 1)
			{
				this.canMakePayments = true;
				break;
			}
			
			if(googleIABEventListener.billingSupportJS == 2)
			{
				this.canMakePayments = false;
				break;
			}
			
			// No answer within 1000 frames is treated as no billing, and the timeout text goes
			// into productListError.
			if(counter >= 1000)
			{
				this.productListError = languageControlScript.getWord("1004");
				this.canMakePayments = false;
				break;
			}
			
			counter += 1;
			yield return null;
		}
		
		yield return null;
	}
	
	
	
	
	/// <summary>
	/// Only sends the request; the answer comes later through skusJS or errorJS, which
	/// productListReceiver polls.
	/// </summary>
	public virtual void getProductData()
	{
		GoogleIAB.queryInventory(productIdentifiers);
		
	}
	
	
	//try to receive product information
	public virtual IEnumerator onStoreOpen(GameObject button)
	{
		
		//initialise transitionInfos
        transitionInfos TI = (transitionInfos) button.gameObject.GetComponent(typeof(transitionInfos));
        // The transition opens popUpStore2, the popup that is rebuilt below.
        TI.openPopUp = "mainPanel/commonPanel/commonPopUpPanel/popUpStore2";

        // Any earlier store popup is destroyed and its "STORE" entry is removed, so the loader
        // creates a fresh instance instead of reusing the old one.
        if(UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpStore2"))
        {
        	Destroy(UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpStore2").gameObject);
        	
        	//Check if objectName is present in load_Instanced_Objects
			if(loadControlScript.load_Instanced_Objects.ContainsKey("STORE") == true)
			{
				//remove the key
				loadControlScript.load_Instanced_Objects.Remove("STORE");
			}
        	
        	// Destroy takes effect at the end of the frame, so waiting a frame keeps the later
        	// Find from returning the old popup.
        	yield return null;
        }
        
		// The store opens only when the admin request sets result to 1; otherwise only the loading
		// panel is hidden.
		yield return StartCoroutine(((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).sendAdmin());
		
		if(dataControlScript.result == 1)
		{
			//hide the loading panel
            NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			
			//load the panel
			yield return StartCoroutine(
				((loadControlScript) gameObject.GetComponent(typeof(loadControlScript))).
				LoadAndCreateObject(
				"popUpStore2", "popUpStore2", //(assetBundleName, objectName)
				UIControl.commonPanel.transform.Find("commonPopUpPanel").transform,
				new Vector3(-2000f, 2000f, -410f),
				new Vector3(1f, 1f, 1f),
				"STORE")
			);
			
			// Not awaited, so the transitions run alongside the billing steps below.
			StartCoroutine(TI.SetTransitionAll());
			
			
			//set the storePopUp again, due to the re-creation of the popUp
			
			this.storePopUp = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpStore2").gameObject;
			
			
			//check the purchase
			StartCoroutine(CheckCanMakePayments());
			
			// A "purchaseCoin5" maintenance value of 1 blocks buying and shows a message instead
			// of the store.
			if(dataControlScript.maintenance_detail != null &&
				dataControlScript.maintenance_detail.ContainsKey("purchaseCoin5") &&
				Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["purchaseCoin5"], 1))
			{
				//popUp blocker
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("996")));
				
				//hide the loading panel
            	NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
			}
			else if(canMakePayments == true)
			{
				// Waits for the product list and fills productInfoList, which purchasing needs for
				// its coin and price lookup.
				yield return StartCoroutine(productListReceiver());
				
				// An unconsumed purchase from the inventory is resumed first. retryFlag true makes
				// purchasing skip the back-button transition, because the store window was never
				// opened.
				if(googleIABEventListener.purchasesJS != null && googleIABEventListener.purchasesJS.Count >= 1)
				{
					//pop up blocker
					popUpBlocker.gameObject.SetActive(true);
					
					//get the first purchase data
					this.purchase = googleIABEventListener.purchaseJS;
					
					//popUp
					yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("997")));
					
					//start purchasing
					this.retryFlag = true;
					StartCoroutine(purchasing());
				}
				else
				{
					// The store opens only if the product list arrived without error.
					if(this.productListError == null)
					{
						//transition
						yield return StartCoroutine(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

						rewardCheck();
						this.storeWindowReplace();
					}
					else
					{
						yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("1013")));
					}
				}

			}
			else
			{
				//popUp blocker
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("998")));
				
				//hide the loading panel
            	NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
			}
		}
		else
		{
			//hide the loading panel every time
            NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
		}
		
	}
	
	/// <summary>
	/// Writes at most seven products into buyFCButton0 to buyFCButton6, in ascending coin order.
	/// </summary>
	public virtual void storeWindowReplace()
	{
		// With no products, the labels keep whatever the popup was built with.
		if(skus != null && skus.Count >= 1)
		{
			
			Debug.Log("StoreWindowRplace :::" + this.skus.Count);
			
			//sort the ProductList
			this.skus.Sort(productListOrder);

			//replace the labels
			for(int i = 0; i < 7 && i < this.skus.Count; i++)
			{
				GoogleSkuInfo product = this.skus[i];
								
				if(!(product == null))
				{
					// Only the first space-separated word of the title is kept; a title "12 X"
					// gives the label "12FC".
					string[] title = product.title.Split(char.Parse(" "));
					
					//title
					((UILabel)UIControl.commonPanel.transform.Find (
					"commonPopUpPanel/popUpStore2/cameraPanel/draggablePanel/grid/buyFCButton" + i + "/titleLabel").gameObject.GetComponent(typeof(UILabel))).text
					= title[0] + "FC";
					
					//price
					((UILabel)UIControl.commonPanel.transform.Find (
					"commonPopUpPanel/popUpStore2/cameraPanel/draggablePanel/grid/buyFCButton" + i + "/priceLabel").gameObject.GetComponent(typeof(UILabel))).text
					= "価格 :" + product.price;
				}
				
				
			}

		}
	}
	
	/// <summary>
	/// Sorts by the integer before the first 'F' in the title, so "6FC" (6) comes before "12FC"
	/// (12), which is numeric order and not string order.
	/// </summary>
	public virtual int productListOrder(GoogleSkuInfo arg0, GoogleSkuInfo arg1)
	{
		//sort the products
		
		string[] tmpString = arg0.title.Split(char.Parse("F"));
		int v1 = (int) UnityBuiltins.parseInt(tmpString[0]);
		
		tmpString = arg1.title.Split(char.Parse("F"));
		int v2 = (int) UnityBuiltins.parseInt(tmpString[0]);
		
		return v1.CompareTo(v2);
	}
	
	//Fetch the product info from the store, and check the validity of product
	public virtual IEnumerator productListReceiver()
	{
		//show the loading layer
        NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, true);
		
		// The same 1000-frame timeout used by the other waits.
		int counter = 0;
		// Cleared so that an error from an earlier open doesn't block this one.
		productListError = null;
		
		//wait the callback
		while(canMakePayments == true)
		{
			
			//Android
			skus = googleIABEventListener.skusJS;
			// The error is copied each frame, so a successful list leaves productListError as
			// whatever errorJS held, normally null.
			productListError = googleIABEventListener.errorJS;
			
			if(googleIABEventListener.skusJS != null)
			{
				// Each product's entry is keyed by productId so that purchasing can look it up
				// from purchase.productId.
				foreach(GoogleSkuInfo sku in this.skus)
				{
					Dictionary<string, object> skuInfo = new Dictionary<string, object>();
					
					// The coin count is the integer before the first 'F' in the title.
					string[] productTitleSplited = sku.title.Split(char.Parse("F"));
					
					//parse int
					skuInfo["coin"] = UnityBuiltins.parseInt(productTitleSplited[0]);
					
					//parse price
					
					string sku_price_str = sku.price.ToString();
					
					//If price contains 'HK'
					if(sku_price_str.IndexOf("HK") != -1 || sku_price_str.IndexOf("hk") != -1 || sku_price_str.IndexOf("¢") != -1)
					{
						//HKDollers
						currency = "HKD";
					}
					
					
					//only leave digit letters
					sku_price_str = System.Text.RegularExpressions.Regex.Replace(sku.price, "[^0-9]", string.Empty);
					
					// Only digits are kept, so "HK$12.00" is stored as "1200". A price containing
					// "HK", "hk" or "¢" also sets currency to "HKD", and nothing here sets it
					// back.
					skuInfo["price"] = (sku_price_str);
					
					//Save the list by product id key
					productInfoList[sku.productId] = skuInfo;
				}
				
				//Android
				googleIABEventListener.skusJS = null;
				// Clearing the listener fields keeps the next query from reading this result
				// again.
				googleIABEventListener.errorJS = null;
				
				//hide the loading panel
           		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				yield break;
			}
			else if(googleIABEventListener.errorJS != null)
			{
				//Android
				googleIABEventListener.errorJS = null;
				
				//hide the loading panel
           		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				// productListError already holds the error text copied above, which onStoreOpen
				// then shows.
				yield break;
			}

			// On timeout, productListError gets the timeout text and the wait ends.
			if(counter >= 1000)
			{
				productListError = languageControlScript.getWord("1004");
				yield break;
			}
			
			counter += 1;
			yield return null;
		}
		
		yield return null;
	}
	
	
	
	//start to buy
	public virtual IEnumerator OnPurchaseButton(GameObject button)
	{
		// False marks a purchase started by the user, so purchasing runs the back-button
		// transition after success.
		retryFlag = false;
		
		//pop up blocker
		popUpBlocker.gameObject.SetActive(true);
		
		//Set the purchase id to perform the purchase
		int id = (int) UnityBuiltins.parseInt(button.name.Substring("buyFCButton".Length));
		GoogleSkuInfo sku = skus[id];
		
		GoogleIAB.purchaseProduct(sku.productId, dataControlScript.userID);
		
		// Waits until the listener returns a purchase or an error, or the wait times out.
		yield return StartCoroutine(transactionReceiver());
		
		if(errorMessage != null)
		{
			// Only the text before the first '.' is compared; "User canceled. ..." selects the
			// cancel message, and any other error selects the general one.
			string[] errorStrings = errorMessage.Split(char.Parse("."));
			
			if(errorStrings[0] == "User canceled")
			{
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("1017")));
				
			}
			else
			{
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("1015")));
			}
			
			//pop up blocker
			popUpBlocker.gameObject.SetActive(false);
		}
		else
		{
			// Not awaited; purchasing hides the blocker itself when it finishes.
			StartCoroutine(purchasing());
		}
		
	}



	//start to purchase
	public virtual IEnumerator purchasing()
	{

		//get the purchased product info
		Dictionary<string, object> purchasedProduct = productInfoList[purchase.productId] as System.Collections.Generic.Dictionary<string, object>;
		
		// productInfoList must already hold this productId from productListReceiver, or the lookup
		// throws.
		int coin = UnityBuiltins.parseInt(purchasedProduct["coin"].ToString());
		float price = (float) UnityBuiltins.parseFloat(purchasedProduct["price"].ToString());
		double priceDouble = (double) price;

		//coinProduct name for party
		string productName = purchasedProduct["coin"].ToString() + "FC";
		
		// The server report repeats every frame until result is 1, -5 or -6; any other result
		// sends it again.
		while(true)
		{
			//show the loading layer
            NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, true);
			// Sends the coin count with the purchase's signature, order id and original JSON.
			yield return StartCoroutine(((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).sendPurchaseCoin(coin, purchase.signature, purchase.orderId, purchase.originalJson));
			
			//success
			if(dataControlScript.result == 1)
			{
				//hide the loading layer
        		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				// The product is consumed only after the server accepts the purchase.
				yield return StartCoroutine(finishTransaction());
				
				if(!Application.isEditor)
				{
					// The payment event is sent only on device builds, and an exception there is
					// logged so that the success popup still shows.
					if(SystemInfo.operatingSystem.Contains("iPhone") || SystemInfo.operatingSystem.Contains("Android"))
					{
						//Party
						try
						{
							Partytrack.sendPayment(productName, 1, currency, (double)price);
						}
						catch(System.Exception)
						{
							Debug.Log("Party or 5rocks error");
						}
					}
				}
				
				//popUp
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial("    " + coin + languageControlScript.getWord("1006")));
				
				// A resumed purchase (retryFlag true) skips the back-button transition.
				if(retryFlag == false)
				{
					//button transition
					yield return StartCoroutine(((transitionButtonScript) storePopUp.transform.Find("windowPanel/backButton").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}

				// The blocker is hidden only if it is showing.
				if(popUpBlocker.gameObject.activeInHierarchy)
				{
					popUpBlocker.gameObject.SetActive(false);
				}
				
				break;
			}
			else if(dataControlScript.result == -5)
			{
				// For -5 this shows the message and stops without consuming the product.
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("1007")));
				
				//hide the loading layer
        		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				
				popUpBlocker.gameObject.SetActive(false);
				break;
			}
			else if(dataControlScript.result == -6)
			{
				//consume the product
				yield return StartCoroutine(finishTransaction());
				
				// For -6 the product is consumed before the message is shown.
				yield return StartCoroutine(UIControl.openInfoPopUpSpecial(languageControlScript.getWord("1008")));
				
				//hide the loading layer
        		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				
				popUpBlocker.gameObject.SetActive(false);
				break;
			}
			
			
			
			yield return null;
			
		}
		
	}
	
	public virtual void asatSendEvent(int coinValue, string sendCurrency)
	{
		if(coinValue == 1)
		{
		}
		else if(coinValue == 6)
		{
		}
		else if(coinValue == 12)
		{
		}
		else if(coinValue == 30)
		{
		}
		else if(coinValue == 60)
		{
		}
		else if(coinValue == 85)
		{
		}
	}
	
	/// <summary>
	/// Polls purchaseJS and errorJS each frame and keeps the latest values in purchase and
	/// errorMessage. finishTransaction also uses it to wait for the consume reply.
	/// </summary>
	public virtual IEnumerator transactionReceiver()
	{
		//show the loading panel
		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, true);
		
		int counter = 0;
		errorMessage = null;

		//wait until the android responds
		while(true)
		{

			// Copied every frame, so on exit purchase and errorMessage hold what the listener
			// reported last.
			purchase = googleIABEventListener.purchaseJS;
			errorMessage = googleIABEventListener.errorJS;
			
			if(googleIABEventListener.purchaseJS != null)
			{
				// Both fields are cleared so that this result isn't read again by the next wait.
				googleIABEventListener.purchaseJS = null;
				googleIABEventListener.errorJS = null;
				
				//hide the loading panel
           		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				
				break;
			}
			else if(googleIABEventListener.errorJS != null)
			{
				googleIABEventListener.errorJS = null;
				
				//hide the loading panel
           		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				
				break;
			}
			
			// On timeout errorMessage gets the timeout text, so OnPurchaseButton shows the general
			// failure message.
			if(counter >= 1000)
			{
				errorMessage = languageControlScript.getWord("1004");
				
				//hide the loading panel
           		NGUITools.SetActive(((UIControlScript) gameObject.GetComponent(typeof(UIControlScript))).loadingPanelSpecial.gameObject, false);
				
				break;
			}
			
			counter += 1;
			
			//wait one frame
			yield return null;
			
		}
		
		
	}
	
	/// <summary>
	/// Consumes the current purchase and clears the pending-purchase fields so that onStoreOpen
	/// won't resume it, then waits for the listener's reply.
	/// </summary>
	public virtual IEnumerator finishTransaction()
	{
		//Consume and unlock the purchased product
		GoogleIAB.consumeProduct(purchase.productId);
		
		//set null flag
		googleIABEventListener.purchasesJS = null;
		googleIABEventListener.purchaseJS = null;
		
		yield return StartCoroutine(transactionReceiver());
	}


}
