public partial class editControlScript : EditControlBase {
	public virtual void playerListPagerReplace()
	{
		// Everything the pager touches is found by path under the edit panel, and each lookup is
		// done again on every call. The page label sits in centerPanel. The four arrow panels each
		// hold a "sprite" child and a BoxCollider on the panel itself.
		UnityEngine.Transform transform = ((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editPlayerPanel/editPlayerNewListPanel/pagerPanelPrefab")).transform;
		UnityEngine.Transform transform2 = ((UnityEngine.Component)((UnityEngine.Component)transform).transform.Find("animPanel/centerPanel")).transform;
		UnityEngine.Transform transform3 = ((UnityEngine.Component)((UnityEngine.Component)transform).transform.Find("animPanel/rightArrowButtonPanel")).transform;
		UnityEngine.Transform transform4 = ((UnityEngine.Component)((UnityEngine.Component)transform).transform.Find("animPanel/leftArrowButtonPanel")).transform;
		UnityEngine.Transform transform5 = ((UnityEngine.Component)((UnityEngine.Component)transform).transform.Find("animPanel/endButtonPanel")).transform;
		UnityEngine.Transform transform6 = ((UnityEngine.Component)((UnityEngine.Component)transform).transform.Find("animPanel/homeButtonPanel")).transform;
		// Pages are 12 players long. The total is the number of players passing the current
		// position filter, not the full list size.
		int num = this.targetPlayerCount();
		int num2;
		// The page count is a ceiling division with a floor of one page. For example, 30 players
		// gives 30 / 12 = 2 with a remainder of 6, so 3 pages. Exactly 24 gives 2 pages.
		if (num <= 12)
		{
			num2 = 1;
		}
		else
		{
			num2 = num / 12;
			if (num % 12 != 0)
			{
				num2++;
			}
		}
		// These are 1-based first and last positions on the current page. For page 3 they are 25
		// and 36.
		int num3 = 1 + (this.playerListPageCurrentIndex - 1) * 12;
		int num4 = this.playerListPageCurrentIndex * 12;
		// The last shown number is clamped to the total on a short final page. With 30 players on
		// page 3 the label reads "25 - 30/30".
		if (num4 > num)
		{
			((UILabel)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform2).transform.Find("LeftLabel")).gameObject.GetComponent(typeof(UILabel))).text = num3.ToString() + " - " + num.ToString() + "/" + num.ToString();
		}
		else
		{
			((UILabel)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform2).transform.Find("LeftLabel")).gameObject.GetComponent(typeof(UILabel))).text = num3.ToString() + " - " + num4.ToString() + "/" + num.ToString();
		}
		// Each button's sprite and collider are switched together: an "_ef" sprite name always
		// goes with a disabled collider. On a single page all four are off. On the first of
		// several pages only the forward pair (right and end) is on. On the last page only the
		// back pair (left and home) is on. On a middle page all are on. Any other combination of
		// index and page count leaves the buttons as they were.
		if (this.playerListPageCurrentIndex == 1 && num2 == 1)
		{
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform3).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform3).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform4).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform4).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform6).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform6).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform5).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform5).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
		}
		else if (this.playerListPageCurrentIndex == 1 && num2 > 1)
		{
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform3).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip";
			((UnityEngine.Collider)((UnityEngine.Component)transform3).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform4).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform4).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform6).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform6).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform5).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip";
			((UnityEngine.Collider)((UnityEngine.Component)transform5).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
		}
		else if (this.playerListPageCurrentIndex > 1 && num2 == this.playerListPageCurrentIndex)
		{
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform3).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform3).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform4).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back";
			((UnityEngine.Collider)((UnityEngine.Component)transform4).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform6).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback";
			((UnityEngine.Collider)((UnityEngine.Component)transform6).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform5).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip_ef";
			((UnityEngine.Collider)((UnityEngine.Component)transform5).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
		}
		else if (this.playerListPageCurrentIndex > 1 && num2 > 1 && num2 != this.playerListPageCurrentIndex)
		{
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform3).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_skip";
			((UnityEngine.Collider)((UnityEngine.Component)transform3).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform4).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_back";
			((UnityEngine.Collider)((UnityEngine.Component)transform4).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform6).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allback";
			((UnityEngine.Collider)((UnityEngine.Component)transform6).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
			((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)transform5).transform.Find("sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_list_pager_allskip";
			((UnityEngine.Collider)((UnityEngine.Component)transform5).gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
		}
	}

	/// <summary>
	/// Counts entries in dataControlScript.playerList that match the currentPlayerListPos filter.
	/// playerListPagerReplace uses this count to size its pages.
	/// </summary>
	public virtual int targetPlayerCount()
	{
		int num = 0;
		int num2 = 0;
		// Every entry must be a dictionary holding an "m_player" dictionary, even under "ALL". A
		// missing key throws KeyNotFoundException and a wrong type throws InvalidCastException.
		while (num2 < dataControlScript.playerList.Count)
		{
			object obj = dataControlScript.playerList[num2];
			System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)obj;
			object obj3 = dictionary["m_player"];
			System.Collections.Generic.Dictionary<string, object> dictionary2 = (System.Collections.Generic.Dictionary<string, object>)obj3;
			bool flag = false;
			// position_id is compared with object.Equals against strings, so only string values
			// match. A boxed integer 1 would not equal "1". MF covers ids 2 and 3, DF covers 4 and
			// 5. A filter value outside these five matches no player and yields zero.
			if (this.currentPlayerListPos == "ALL")
			{
				flag = true;
			}
			else if (this.currentPlayerListPos == "FW")
			{
				if (object.Equals(dictionary2["position_id"], "1"))
				{
					flag = true;
				}
			}
			else if (this.currentPlayerListPos == "MF")
			{
				if (object.Equals(dictionary2["position_id"], "2") || object.Equals(dictionary2["position_id"], "3"))
				{
					flag = true;
				}
			}
			else if (this.currentPlayerListPos == "DF")
			{
				if (object.Equals(dictionary2["position_id"], "4") || object.Equals(dictionary2["position_id"], "5"))
				{
					flag = true;
				}
			}
			else if (this.currentPlayerListPos == "GK" && object.Equals(dictionary2["position_id"], "6"))
			{
				flag = true;
			}
			if (flag)
			{
				num++;
			}
			num2++;
		}
		return num;
	}

	/// <summary>
	/// The tap is only honoured while canTapArrowButton is true. Clearing it here ignores further
	/// arrow taps until something sets it back.
	/// </summary>
	public virtual void onBottomPlayerArrowButtonL(UnityEngine.GameObject button)
	{
		if (this.canTapArrowButton)
		{
			this.canTapArrowButton = false;
			// A SpringPanel with strength 8 is attached to the bottom scroll panel if none is
			// present yet, before the spring starts.
			if (!(bool)(UnityEngine.Object)((UnityEngine.Component)this.bottomScrollPanel).gameObject.GetComponent(typeof(SpringPanel)))
			{
				((UnityEngine.Component)this.bottomScrollPanel).gameObject.AddComponent(typeof(SpringPanel));
				((SpringPanel)(System.Object)((UnityEngine.Component)this.bottomScrollPanel).gameObject.GetComponent(typeof(SpringPanel))).strength = 8f;
			}
			// Springs the bottom panel toward x = 640. The right-arrow handler uses the mirror
			// position x = -640, and both keep y at -1000.
			SpringPanel.Begin(((UnityEngine.Component)this.bottomScrollPanel).gameObject, new UnityEngine.Vector3(640f, -1000f, 0f), 8f);
		}
	}

	/// <summary>
	/// Mirror of onBottomPlayerArrowButtonL with the opposite target x and the same tap guard.
	/// </summary>
	public virtual void onBottomPlayerArrowButtonR(UnityEngine.GameObject button)
	{
		if (this.canTapArrowButton)
		{
			this.canTapArrowButton = false;
			if (!(bool)(UnityEngine.Object)((UnityEngine.Component)this.bottomScrollPanel).gameObject.GetComponent(typeof(SpringPanel)))
			{
				((UnityEngine.Component)this.bottomScrollPanel).gameObject.AddComponent(typeof(SpringPanel));
				((SpringPanel)(System.Object)((UnityEngine.Component)this.bottomScrollPanel).gameObject.GetComponent(typeof(SpringPanel))).strength = 8f;
			}
			SpringPanel.Begin(((UnityEngine.Component)this.bottomScrollPanel).gameObject, new UnityEngine.Vector3(-640f, -1000f, 0f), 8f);
		}
	}

	/// <summary>
	/// Moves the bottom player page forward by one and wraps to 0 after the last page, then
	/// rebuilds and re-lays-out the bottom players in that order.
	/// </summary>
	public virtual void currentIncrement()
	{
		// The last page index comes from the players beyond the first 11, five per page. For
		// playerCnt 21: (21 - 11) / 5 = 2 with remainder 0, so the last index is 1 and pages are 0
		// and 1. For 23: 12 / 5 = 2 with remainder 2, so the last index stays 2.
		int num = (dataControlScript.playerCnt - 11) / 5;
		if ((dataControlScript.playerCnt - 11) % 5 == 0)
		{
			num--;
		}
		UnityEngine.Debug.Log(num + "::::::" + this.newBottomPlayersCurrentIndex);
		if (this.newBottomPlayersCurrentIndex == num)
		{
			this.newBottomPlayersCurrentIndex = 0;
		}
		else
		{
			this.newBottomPlayersCurrentIndex++;
		}
		this.newCreateBottomPlayers();
		this.newBottomPlayersReplace();
	}

	/// <summary>
	/// Moves the bottom page back by one, wrapping from page 0 to the last index. The last index is
	/// computed exactly as in currentIncrement, and the same two rebuild calls follow.
	/// </summary>
	public virtual void currentDecrement()
	{
		int num = (dataControlScript.playerCnt - 11) / 5;
		if ((dataControlScript.playerCnt - 11) % 5 == 0)
		{
			num--;
		}
		if (this.newBottomPlayersCurrentIndex == 0)
		{
			this.newBottomPlayersCurrentIndex = num;
		}
		else
		{
			this.newBottomPlayersCurrentIndex--;
		}
		this.newCreateBottomPlayers();
		this.newBottomPlayersReplace();
	}

	/// <summary>
	/// Marks the long-tap popup as open. closeLongTapPopUp clears the mark again.
	/// </summary>
	public virtual void fireLongTapEvent()
	{
		this.longTapPopUpOpening = true;
	}

	/// <summary>
	/// Marks the player-change long-tap popup as open. While it is set, onEditPlayerChangeStrategy
	/// ignores taps.
	/// </summary>
	public virtual void firePlayerChangeLongTapEvent()
	{
		this.longTapPlayerChangePopUpOpening = true;
	}

	/// <summary>
	/// The flag is cleared before waiting on the button's transition, so it is already false while
	/// the close transition plays.
	/// </summary>
	public virtual System.Collections.IEnumerator closeLongTapPopUp(UnityEngine.GameObject button)
	{
		this.longTapPopUpOpening = false;
		yield return this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual System.Collections.IEnumerator closeLongTapPlayerChangePopUp(UnityEngine.GameObject button)
	{
		this.longTapPlayerChangePopUpOpening = false;
		yield return this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	/// <summary>
	/// Cycles the substitution strategy BL -&gt; AT -&gt; DF -&gt; BL. This only happens when both
	/// tutorial PlayerPrefs keys exist and the player-change long-tap popup is not open.
	/// </summary>
	public virtual void onEditPlayerChangeStrategy(UnityEngine.GameObject button)
	{
		if (UnityEngine.PlayerPrefs.HasKey("ttrEdit") && UnityEngine.PlayerPrefs.HasKey("ttrEdit_PlayerChange") && !this.longTapPlayerChangePopUpOpening)
		{
			((editSettingPlayerChangeEffect)(System.Object)((UnityEngine.Component)this.playerChangeStrategyEffect).gameObject.GetComponent(typeof(editSettingPlayerChangeEffect))).stopAnimAtStart();
			// Each branch updates the field, the effect's "mark" sprite (resized to the new sprite
			// by MakePixelPerfect) and the button, with the same code. If the field holds none of
			// the three codes, for example null, nothing changes, but editFlag is still set and
			// the animation still replays.
			if (this.playerChangeStrategy == "BL")
			{
				this.playerChangeStrategy = "AT";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Effect_AT";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((editSettingPlayerChangeButton)(System.Object)((UnityEngine.Component)this.playerChangeStrategyButton).gameObject.GetComponent(typeof(editSettingPlayerChangeButton))).Init("AT");
			}
			else if (this.playerChangeStrategy == "AT")
			{
				this.playerChangeStrategy = "DF";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Effect_DF";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((editSettingPlayerChangeButton)(System.Object)((UnityEngine.Component)this.playerChangeStrategyButton).gameObject.GetComponent(typeof(editSettingPlayerChangeButton))).Init("DF");
			}
			else if (this.playerChangeStrategy == "DF")
			{
				this.playerChangeStrategy = "BL";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).spriteName = "Edit_Effect_BL";
				((UISprite)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.playerChangeStrategyEffect).transform.Find("mark")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((editSettingPlayerChangeButton)(System.Object)((UnityEngine.Component)this.playerChangeStrategyButton).gameObject.GetComponent(typeof(editSettingPlayerChangeButton))).Init("BL");
			}
			// Marks the deck as edited. The effect animation is stopped before the switch and
			// restarted only after the new mark is in place.
			this.editFlag = true;
			this.StartCoroutine(((editSettingPlayerChangeEffect)(System.Object)((UnityEngine.Component)this.playerChangeStrategyEffect).gameObject.GetComponent(typeof(editSettingPlayerChangeEffect))).startAnim());
		}
	}

	/// <summary>
	/// Loads the saved strategy from deckData's "substitution_type", converted from its numeric
	/// code with substitutionTypeToStr. Without that key the field and button are left untouched.
	/// </summary>
	public virtual void editSettingPlayerChangeInit()
	{
		if (this.deckData.ContainsKey("substitution_type"))
		{
			// An unrecognised type maps to null, and that null is stored and passed to the
			// button's Init.
			this.playerChangeStrategy = this.substitutionTypeToStr(this.deckData["substitution_type"].ToString());
			((editSettingPlayerChangeButton)(System.Object)((UnityEngine.Component)this.playerChangeStrategyButton).gameObject.GetComponent(typeof(editSettingPlayerChangeButton))).Init(this.playerChangeStrategy);
		}
	}

	/// <summary>
	/// Maps the stored type "1"/"2"/"3" to BL/AT/DF. This is the exact inverse of
	/// SubstitutionStrToType, and any other input returns null.
	/// </summary>
	public virtual string substitutionTypeToStr(string type)
	{
		if (type == "1")
		{
			return "BL";
		}
		if (type == "2")
		{
			return "AT";
		}
		if (type == "3")
		{
			return "DF";
		}
		return null;
	}

	/// <summary>
	/// Maps BL/AT/DF back to "1"/"2"/"3", returning null for any other string.
	/// </summary>
	public virtual string SubstitutionStrToType(string str)
	{
		if (str == "BL")
		{
			return "1";
		}
		if (str == "AT")
		{
			return "2";
		}
		if (str == "DF")
		{
			return "3";
		}
		return null;
	}

	/// <summary>
	/// Closes the second player-change tutorial window if it exists, waiting for it to close. The
	/// key that records it as shown is then set in every case.
	/// </summary>
	public virtual System.Collections.IEnumerator closeTutorialPlayrchangePopUp()
	{
		if ((bool)(UnityEngine.Object)((UnityEngine.Component)((UnityEngine.Component)this.UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditPlayerChange2")).gameObject)
		{
			yield return this.StartCoroutine(this.UIControl.tutorialWindowOff(((UnityEngine.Component)((UnityEngine.Component)this.UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditPlayerChange2")).gameObject));
		}
		UnityEngine.PlayerPrefs.SetInt("ttrEdit_PlayerChange2", 1);
	}

	/// <summary>
	/// Both coroutines are started without waiting, so the transition setup and the button
	/// transition run side by side.
	/// </summary>
	public virtual void onCancelAwakeReset(UnityEngine.GameObject button)
	{
		this.StartCoroutine(((transitionInfos)(System.Object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	/// <summary>
	/// Returns from the awake-reset screen to the player list. Player data is fetched again first,
	/// and everything after it runs only when dataControlScript.result is 1. Otherwise nothing else
	/// happens, including the button transition.
	/// </summary>
	public virtual System.Collections.IEnumerator onBackPlayerListFromAwakeReset(UnityEngine.GameObject button)
	{
		UnityEngine.Transform transform = null;
		UnityEngine.Transform transform2 = null;
		yield return this.StartCoroutine(((dataControlScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(dataControlScript))).sendGetPlayer(true));
		if (dataControlScript.result == 1)
		{
			// The player panel is reloaded before any lookup below, since all the paths search
			// under it.
			yield return this.StartCoroutine(((loadControlScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerPanel2", "editPlayerPanel", this.UIControl.editPanel, "EDIT"));
			this.StartCoroutine(((transitionInfos)(System.Object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			this.playerListSortTypeReplace(((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel")).gameObject, this.sortType);
			this.UIControl.menuButtonSpriteChange("edit");
			transform = ((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel")).transform;
			transform2 = ((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + this.tabName)).transform;
			// currentPlayerListPos is refreshed here, before the pager runs, because
			// targetPlayerCount filters on it.
			this.currentPlayerListPos = this.playerListButtonReplace(((UnityEngine.Component)transform2).gameObject, transform, this.currentPlayerListPos);
			yield return this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// The page is reset to 1 before the list window is built, and the pager reads the same
			// index afterwards. The window and the pager therefore agree on the first page.
			this.playerListPageCurrentIndex = 1;
			((windowGeneratorScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(transform, this.currentPlayerListPos, 0, this.sortType, this.playerListPageCurrentIndex);
			this.playerListPagerReplace();
		}
	}

	/// <summary>
	/// Opens the awake-reset panel for the player whose id is read from the button's
	/// "playerUniqueID" child. Both data fetches must set result to 1 in turn, or nothing is shown.
	/// </summary>
	public virtual System.Collections.IEnumerator onPlayerAwakeReset(UnityEngine.GameObject button)
	{
		string id = ((labelReplaceScript)(System.Object)((UnityEngine.Component)button.transform.Find("playerUniqueID")).GetComponent(typeof(labelReplaceScript))).id;
		yield return this.StartCoroutine(((dataControlScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(dataControlScript))).getPreOneAwakeResetData(id));
		if (dataControlScript.result == 1)
		{
			yield return this.StartCoroutine(((dataControlScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(dataControlScript))).getPreAllAwakeResetData(id));
			if (dataControlScript.result == 1)
			{
				// An existing panel is destroyed and one frame is yielded. Unity defers
				// Object.Destroy to the end of the frame, and without the wait the later Find
				// could return the old panel instead of the newly loaded one.
				if ((bool)(UnityEngine.Object)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel"))
				{
					UnityEngine.Object.Destroy(((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel")).gameObject);
					yield return null;
				}
				yield return this.StartCoroutine(((loadControlScript)(System.Object)((UnityEngine.Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editAwakeResetPanel", "editAwakeResetPanel", this.UIControl.editPanel, "EDITAWAKERESET"));
				this.StartCoroutine(((transitionInfos)(System.Object)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
				// The panel's AwakeResetControl is initialised with this controller's GameObject
				// and the player id. It is awaited before the final button transition starts.
				yield return this.StartCoroutine(((AwakeResetControl)(System.Object)((UnityEngine.Component)((UnityEngine.Component)this.UIControl.editPanel).transform.Find("editAwakeResetPanel")).gameObject.GetComponent(typeof(AwakeResetControl))).Init(((UnityEngine.Component)this).gameObject, id));
				this.StartCoroutine(((transitionButtonScript)(System.Object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
	}
}
