public partial class windowGeneratorScript : UnityEngine.MonoBehaviour
{
	public virtual System.Collections.IEnumerator makeOtherTopWindow()
	{
		System.Collections.IEnumerator _enumerator;
		// The prefab is loaded once here through loadControlScript and shared by the fixed,
		// server-driven and debug buttons below; only the banner at the top uses its own prefab,
		// loaded from Resources.
		UnityEngine.GameObject otherTopButtonPrefab = ((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadPrefab("otherTopButtonPrefab");
		int otherWindowCount = 0;
		UnityEngine.Vector3 panelPosition = this.otherTopWindowPanel.transform.localPosition;
		// Returns the panel's local y and its clip-range y to fixed starting values before the
		// list is rebuilt. panelClippingAdjust at the end sizes the clipping from the new button
		// count.
		panelPosition.y = -120;
		this.otherTopWindowPanel.transform.localPosition = panelPosition;
		UnityEngine.Vector4 panelClipRange = ((UIPanel)this.otherTopWindowPanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
		panelClipRange.y = 0;
		((UIPanel)this.otherTopWindowPanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = panelClipRange;
		// Destroys every button made by the previous call, including the banner, so calling this
		// coroutine again does not stack duplicates.
		for (_enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.otherButtons); _enumerator.MoveNext();)
		{
			UnityEngine.GameObject deleteObject = (UnityEngine.GameObject)_enumerator.Current;
			UnityEngine.Object.Destroy(deleteObject);
			UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, deleteObject);
		}
		// Unity carries out Object.Destroy only after the current frame. Waiting one frame lets
		// the old children leave the grid before new ones with the same names are created and
		// looked up with Find.
		yield return null;
		// The new list collects the buttons in creation order, and that order later sets each
		// button's animation delay.
		this.otherButtons = new System.Collections.Generic.List<UnityEngine.GameObject>();
		// This read runs before the null check on otherTopData in the condition below, so it
		// checks the data and the key itself and falls back to an empty list.
		System.Collections.Generic.List<object> otherButtonData = null;
		if (dataControlScript.otherTopData != null && dataControlScript.otherTopData.ContainsKey("button_order"))
		{
			otherButtonData = (System.Collections.Generic.List<object>)dataControlScript.otherTopData["button_order"];
		}
		if (otherButtonData == null)
		{
			otherButtonData = new System.Collections.Generic.List<object>();
		}
		// The banner appears only when the "ttrEnd" PlayerPrefs key exists and the data is
		// present. In every other case the else branch hides any banner object still in the grid
		// instead of building one.
		if (UnityEngine.PlayerPrefs.HasKey("ttrEnd") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.otherTopData, null))
		{
			if (dataControlScript.otherTopData.ContainsKey("disp") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.otherTopData["disp"], null))
			{
				System.Collections.Generic.List<object> otherDispData = (System.Collections.Generic.List<object>)dataControlScript.otherTopData["disp"];
				// Only the first "disp" entry becomes a banner; any further entries are ignored.
				if (otherDispData.Count > 0)
				{
					// The instance is named with the "0000" suffix so it sorts ahead of the
					// priority-named buttons, and so the Find paths below can reach its children
					// by name.
					UnityEngine.GameObject prefab = (UnityEngine.GameObject)UnityEngine.Resources.Load("otherTopButtonPrefab0");
					UnityEngine.GameObject instancedWindow = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;
					instancedWindow.gameObject.name = "otherTopButtonPrefab0000";
					instancedWindow.transform.parent = this.otherTopWindowGrid.transform;
					instancedWindow.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
					instancedWindow.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
					((windowAnimScript)instancedWindow.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0;
					System.Collections.Generic.Dictionary<string, object> imageObj = (System.Collections.Generic.Dictionary<string, object>)otherDispData[0];
					// bannerReplaceNew is passed this dictionary with "image_num" filled from
					// "banner_id", together with the 550 by 100 banner size and the banner sprite.
					imageObj["image_num"] = imageObj["banner_id"].ToString();
					StartCoroutine(bannerReplaceNew(550, 100, imageObj, (UISprite)otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton/bannerPanel/animPanel/banner").gameObject.GetComponent(typeof(UISprite)), true));
					((UISprite)otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton/bannerPanel/animPanel/banner").gameObject.GetComponent(typeof(UISprite))).spriteName = "banner550";
					((link_id)otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton").gameObject.GetComponent(typeof(link_id))).cgy = imageObj["link_id"].ToString();
					((link_id)otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton").gameObject.GetComponent(typeof(link_id))).link_url = imageObj["url"].ToString();
					// The count is tracked separately from otherButtons and is what
					// panelClippingAdjust receives.
					otherWindowCount++;
					otherButtons.Add(instancedWindow);
				}
			}
		}
		else
		{
			if (this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000"))
			{
				this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000").gameObject.SetActive(false);
			}
		}
		// Without the "ttrEnd" key, nine fixed button ids are built in a set order with suffixes
		// 0001 to 0009. Each Find relies on createOtherButton having named the object
		// "otherTopButtonPrefab" plus that suffix.
		if (!UnityEngine.PlayerPrefs.HasKey("ttrEnd"))
		{
			createOtherButton("23", "0001", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0001").gameObject);
			otherWindowCount++;
			createOtherButton("24", "0002", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0002").gameObject);
			otherWindowCount++;
			createOtherButton("25", "0003", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0003").gameObject);
			otherWindowCount++;
			createOtherButton("26", "0004", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0004").gameObject);
			otherWindowCount++;
			createOtherButton("10", "0005", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0005").gameObject);
			otherWindowCount++;
			createOtherButton("14", "0006", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0006").gameObject);
			otherWindowCount++;
			createOtherButton("6", "0007", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0007").gameObject);
			otherWindowCount++;
			createOtherButton("7", "0008", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0008").gameObject);
			otherWindowCount++;
			createOtherButton("9", "0009", otherTopButtonPrefab, 0);
			otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0009").gameObject);
			otherWindowCount++;
		}
		else
		{
			// With the key set, buttons come from the server's "button_order" list, which is empty
			// if the data or key was missing, giving no buttons here.
			for (_enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(otherButtonData); _enumerator.MoveNext();)
			{
				System.Collections.Generic.Dictionary<string, object> otherButtonDataObj = (System.Collections.Generic.Dictionary<string, object>)_enumerator.Current;
				string button_id = otherButtonDataObj["button_id"].ToString();
				UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, otherButtonDataObj);
				// The priority is padded to four digits for the object name, so priority 12 gives
				// "otherTopButtonPrefab0012". Two entries with the same priority share a name, and
				// Find returns whichever child it meets first.
				string button_priority = UnityScript.Lang.UnityBuiltins.parseInt(otherButtonDataObj["priority"].ToString()).ToString("0000");
				UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, otherButtonDataObj);
				// The delay passed here (12 * 0.02 = 0.24 for priority 12) is replaced in the loop
				// below by a delay based on list position.
				bool created = createOtherButton(button_id, button_priority, otherTopButtonPrefab, UnityScript.Lang.UnityBuiltins.parseInt(otherButtonDataObj["priority"].ToString()) * 0.02f);
				UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, otherButtonDataObj);
				// Only buttons that createOtherButton reports as created are looked up and
				// counted.
				if (created)
				{
					otherButtons.Add(this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab" + button_priority).gameObject);
					otherWindowCount++;
				}
			}
		}
		if (dataControlScript.debugMode)
		{
			// The debug button is built only if no child with this name exists. Its suffix "900"
			// is not zero-padded like the others.
			if ((UnityEngine.Object)this.otherTopWindowGrid.transform.Find("otherTopButtonPrefab900") == (UnityEngine.Object)null)
			{
				UnityEngine.GameObject instancedWindow2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(otherTopButtonPrefab) as UnityEngine.GameObject;
				instancedWindow2.gameObject.name = "otherTopButtonPrefab900";
				instancedWindow2.transform.parent = this.otherTopWindowGrid.transform;
				// The 0.28 delay set on this button is replaced below by its list-position delay.
				transitionButtonScript transitionButton2 = (transitionButtonScript)instancedWindow2.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionButtonScript));
				((windowAnimScript)transitionButton2.gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.28f;
				((UIButtonMessage)instancedWindow2.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onOtherDebugButton";
				((UILabel)instancedWindow2.transform.Find("otherTopEventButton/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("936");
				instancedWindow2.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
				instancedWindow2.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
				otherButtons.Add(instancedWindow2.gameObject);
			}
			// The count goes up whether the debug button was just built or was already present.
			otherWindowCount++;
		}
		// Delays are staggered by list order, 0.02 seconds apart. The banner, when present, comes
		// first and gets 0; the fourth button gets 3 * 0.02 = 0.06.
		int animIndex = 0;
		for (_enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(otherButtons); _enumerator.MoveNext();)
		{
			UnityEngine.GameObject otherButton = (UnityEngine.GameObject)_enumerator.Current;
			((windowAnimScript)otherButton.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(windowAnimScript))).animDelay = animIndex * 0.02f;
			UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, otherButton);
			// The cast to bool uses Unity's object test, so the coroutine starts only on buttons
			// that carry a transitionInfos component.
			if ((bool)(transitionInfos)otherButton.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos)))
			{
				StartCoroutine(((transitionInfos)otherButton.transform.Find("otherTopEventButton").gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				UnityScript.Lang.UnityRuntimeServices.Update(_enumerator, otherButton);
			}
			animIndex++;
		}
		if (dataControlScript.maintenance_detail.ContainsKey("achievement"))
		{
			// The achievement marker is shown only if the "achievement" value is neither null nor
			// 1 and isAttentionAchiveResult is set. Every other case, including a missing key,
			// clears isAMAttention and hides the marker.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["achievement"], null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["achievement"], 1) && dataControlScript.isAttentionAchiveResult)
			{
				dataControlScript.isAMAttention = true;
				// The Find guard skips the marker when the achievement button has no such child.
				if (this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
				{
					this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(true);
				}
			}
			else
			{
				dataControlScript.isAMAttention = false;
				if (this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
				{
					this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
				}
			}
		}
		else
		{
			dataControlScript.isAMAttention = false;
			if (this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
			{
				this.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
			}
		}
		((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).getOtherInfoCount();
		((UIGrid)this.otherTopWindowGrid.GetComponent(typeof(UIGrid))).Reposition();
		// Reposition has already laid out the grid, so the clipping is adjusted against the final
		// layout. It uses otherWindowCount, which includes the banner and debug button when they
		// are counted.
		panelClippingAdjust(this.otherTopWindowPanel, this.otherTopWindowGrid, otherWindowCount);
		((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).presentInfo = this.presentButton.transform.Find("otherTopEventButton/otherInfo").gameObject;
		// The message reaches every component on this GameObject that defines
		// getOtherTopInfoCount, and RequireReceiver makes Unity log an error if none does.
		this.SendMessage("getOtherTopInfoCount", UnityEngine.SendMessageOptions.RequireReceiver);
	}
}
