/*
 * Handles button callbacks for the edit screen: leaving edit settings, deleting a deck, browsing
 * the formation shop, unlocking formations with FC points, and paging the player list. Most
 * handlers are coroutines that first run a request on dataControlScript and read its static result
 * code, then point transitionInfos or transitionButtonScript at target panels before calling
 * SetTransitionAll and doTransition. Some state links handlers together. keep_form_id is written
 * by onToFormShopButtonOrigin and read by onFormShopDetailBackTopButton.
 * dataControlScript.shopType decides where onBackToFormShopTop returns to. The paging handlers
 * share playerListPageCurrentIndex, currentPlayerListPos, tabName and sortType.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase 
{
	/// <summary>
	/// Chooses the back destination from the two leaguer flags. Hold only goes to the hold setting
	/// panel, participate only goes to the search panel, and neither depends on editFlag. When both
	/// flags are true, no branch matches and the coroutine ends without any transition.
	/// </summary>
	public virtual IEnumerator onEditSettingBackButton2( GameObject button)
	{
		if (isFromLeaguerHold && !isFromLeaguerParticipate) 
		{
			// A new array is assigned so its length matches the number of paths set below and no
			// entries remain from an earlier back press.
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[ 2];
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerHoldSettingPanel";
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
			// SetTransitionAll is started without waiting, so doTransition begins while it is
			// still running. The participate branch instead waits for it to finish before
			// continuing.
			this.StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			yield return  this.StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		else{
		if (!isFromLeaguerHold && isFromLeaguerParticipate) 
		{
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[ 2];
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerSearchPanel";
			button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
			yield return  this.StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			// The participation handler gets the "back" child object and is not awaited, so this
			// coroutine ends as soon as it starts.
			this.StartCoroutine_Auto(gameObject.GetComponent<PokeLeaguerTopButtons>().onParticipationButton(button.transform.Find("back").gameObject));
		}
		else{
		if (!isFromLeaguerHold && !isFromLeaguerParticipate) 
		{
			// With editFlag set, the back button opens its confirmation popup instead of leaving.
			// The popup's OK button is pointed at userMatchTopPanel, and its UIButtonMessage is
			// set to call editFormationTabReplace2, so the tab refresh happens only when OK is
			// pressed.
			if (editFlag) 
			{
				GameObject change1Tag = button.gameObject.GetComponent<transitionButtonScript>().openPopUp;
				Transform change2Tag = change1Tag.transform.Find("editPopUpEditSettingBackOKButton").transform;
				change2Tag.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.userMatchTopPanel.gameObject;
				change2Tag.gameObject.GetComponent<UIButtonMessage>().functionName = "editFormationTabReplace2";
				
				yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			}
			else 
			{
				button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[ 3];
				button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/userMatchTopPanel";
				button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/statusPanel";
				button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[2] = "mainPanel/menuBottomPanel";
				this.StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
				button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.userMatchTopPanel.gameObject;
				yield return  this.StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition());
				// The formation tabs are refreshed only after the transition to the user match top
				// panel has finished.
				editFormationTabReplace2();
			}
		}
		}

		}
	}

	/// <summary>
	/// Deletes the deck of currentFormTab only while more than one deck exists, so the last deck
	/// cannot be removed; with one or zero decks the handler does nothing. After the request,
	/// result 1 refreshes the tabs, and any result other than 1 or -3 is ignored.
	/// </summary>
	public virtual IEnumerator onFormationDeleteButton2( GameObject button)
	{
		if (DataControlBase.deck.Count > 1) 
		{
			yield return  StartCoroutine(GetComponent<dataControlScript>().sendDeleteDeck(currentFormTab));
			if (dataControlScript.result == 1) 
			{
				editFormationTabReplace2();
			}
			// On -3 it shows message 682 and reloads the game.
			else if (dataControlScript.result == -3) 
			{
				yield return  StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
				this.StartCoroutine_Auto(gameControl.gameReload(1));
			}
		}
	}

	
	/// <summary>
	/// Opens the formation shop in order: admin check, maintenance check, coach list if not cached,
	/// unpurchased forms if not cached, panel creation, list filling, then the list tab. Each step
	/// needs result 1 or cached data. When the coach data is already ready, result still holds the
	/// value from sendAdmin.
	/// </summary>
	public virtual IEnumerator onFormShopTopButton( GameObject button)
	{
		yield return  this.StartCoroutine_Auto(base.gameObject.GetComponent<dataControlScript>().sendAdmin(true));
		if (dataControlScript.result == 1) 
		{
			// The maintenance value is object-typed, so it is compared with 1 through the Boo
			// runtime equality operator. A missing key is treated as not under maintenance.
			if (dataControlScript.maintenance_detail.ContainsKey("edit_form_shop") && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["edit_form_shop"], 1)) 
			{
				NGUITools.SetActive(this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
				yield return  this.StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("757")));
			}
			else 
			{
				if (!(dataControlScript.managerDataReady)) 
				{
					yield return  this.StartCoroutine_Auto(this.gameObject.GetComponent<dataControlScript>().sendGetAllCoachList());
				}
				if (dataControlScript.result == 1 || dataControlScript.managerDataReady) 
				{
					if (!(dataControlScript.shopFormDataReady)) 
					{
						yield return  this.StartCoroutine_Auto(base.gameObject.GetComponent<dataControlScript>().getUnpurchasedForm());
					}
					else {
					// When shop data is already cached no request runs, so the loading panel is
					// hidden here.
					NGUITools.SetActive(this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
					}
					if (dataControlScript.result == 1 || dataControlScript.shopFormDataReady) 
					{
						// Both panels must be created before the generator calls below, which look
						// up child paths inside them.
						yield return  this.StartCoroutine_Auto(base.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormShopTopPanel", "editFormShopTopPanel", UIControl.editPanel.transform.Find("editFormationShopPanel").transform, "EDIT"));
						yield return  this.StartCoroutine_Auto(base.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editManagerInfo2Panel", "editManagerFormInfoPanel", UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT"));
						this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
						this.gameObject.GetComponent<windowGeneratorScript>().setFormShopTopList(UIControl.editPanel.transform.Find("editFormationShopPanel/editFormShopTopPanel/animPanel/listPanel").transform);
						this.gameObject.GetComponent<windowGeneratorScript>().setManagerFormInfoPanel2(this.gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/botWindowPanel/managerCenterCardPanel").transform);
						// Shop type 0 marks entry from the shop top. onBackToFormShopTop returns
						// to the manager info panel only when the type is 1.
						dataControlScript.shopType = 0;
						yield return  this.StartCoroutine_Auto(onFormShopTopListButton(button));
						// The attention flag is cleared only after the "form" cache is stored, and
						// then the menu badge is recomputed.
						if (dataControlScript.isFormShopAttention) 
						{
							this.gameObject.GetComponent<dataControlScript>().latestCache("form");
							dataControlScript.isFormShopAttention = false;
							this.gameObject.GetComponent<UIControlScript>().menuButtonBadgeOnOf();
						}
					}
				}
			}
		}
		else{
		// If the admin request fails, the handler only hides the loading panel and stays on the
		// current screen.
		NGUITools.SetActive(this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
		}
	}

	
	/// <summary>
	/// The form id comes from the button's intNum and is kept as a string in keep_form_id, so
	/// onFormShopDetailBackTopButton can rebuild the same shop window later.
	/// </summary>
	public virtual IEnumerator onToFormShopButtonOrigin(GameObject button)
	{
		string form_id =  button.gameObject.GetComponent<objectInfoScript>().intNum.ToString();
		keep_form_id = form_id;
		yield return StartCoroutine(GetComponent<windowGeneratorScript>().makeFormShopWindow(form_id));
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		yield break;
	}

	/// <summary>
	/// With shopType 1, returns to the manager form info panel. It restores the cost tab from
	/// keepLastButton, refreshes formation tabs and status via SendMessage, and rebuilds the
	/// manager list for keepSelectmanagerID. Any other type reopens the shop top on
	/// keepShopLastButton.
	/// </summary>
	public virtual IEnumerator onBackToFormShopTop(GameObject button)
	{
		if (dataControlScript.shopType == 1) 
		{
			button.gameObject.GetComponent<transitionInfos>().openUI = new string[ 2];
			button.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/editPanel/editManagerPanel/editManagerFormInfoPanel";
			button.gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			this.StartCoroutine_Auto(gameObject.GetComponent<managerControlScript>().onCostTabButton(gameObject.GetComponent<managerControlScript>().keepLastButton));
			SendMessage("editFormationTabReplace");
			SendMessage("statusWindowInit");
			StartCoroutine(gameObject.GetComponent<windowGeneratorScript>().makeManagerInfoList2(managerControlScript.keepSelectmanagerID));
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		else 
		{
			// Only the shop top panel is opened here, replacing any targets left from the manager
			// path.
			button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[ 1];
			button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = UIControl.editPanel.transform.Find("editFormationShopPanel/editFormShopTopPanel").gameObject;
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
			this.StartCoroutine_Auto(onFormShopTopListTabButton(keepShopLastButton));
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}

		yield break;
	}

	/// <summary>
	/// Fills the unlock popup labels with the form name, its need_fc cost and the user's fb_point,
	/// each using word keys. It also copies the form id onto the OK button's intNum, so
	/// onUnlockFormOKButton looks up the same shop_form entry.
	/// </summary>
	public virtual IEnumerator onUnlockFormationButton( GameObject button)
	{
		yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		string selectedFormID =  button.gameObject.GetComponent<objectInfoScript>().intNum.ToString();
		Dictionary<string, object> formObj = (Dictionary<string, object>)dataControlScript.shop_form[selectedFormID];
		button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform.Find("label1").gameObject.GetComponent<UILabel>().text = "「" + formObj["form_name"] + "」\n[F2A200]" + formObj["need_fc"] + languageControlScript.getWord("758");
		button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform.Find("label2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("759") + ((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString() + "FC";
		button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform.Find("label3").gameObject.GetComponent<UILabel>().text = "[F2A200]" + formObj["need_fc"].ToString() + languageControlScript.getWord("760");
		button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform.Find("okButton").gameObject.GetComponent<objectInfoScript>().intNum = UnityBuiltins.parseInt(selectedFormID);
		yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		yield break;
	}

	/// <summary>
	/// Compares FC locally before asking the server. For example, 500 FC against a need_fc of 300
	/// sends the unlock, while 200 against 300 shows word 184 and closes without a request. Equal
	/// values are allowed.
	/// </summary>
	public virtual IEnumerator onUnlockFormOKButton( GameObject button)
	{
		string selectedFormID =  button.gameObject.GetComponent<objectInfoScript>().intNum.ToString();
		Dictionary<string, object> formObj = (Dictionary<string, object>)dataControlScript.shop_form[selectedFormID];
		int userFC = UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString());
		int needFC = UnityBuiltins.parseInt(formObj["need_fc"].ToString());
		if (userFC >= needFC) 
		{
			yield return  this.StartCoroutine_Auto(base.gameObject.GetComponent<dataControlScript>().sendUnlockForm(selectedFormID));
			if (dataControlScript.result == 1) 
			{
				// keepBlackScreen is set to true before this transition, and the shortage branch
				// sets it to false.
				button.gameObject.GetComponent<transitionButtonScript>().keepBlackScreen = true;
				yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				// Each purchased id gets its own popup, and the loop waits for it to close before
				// the next one. The popup's form_id is appended to the comma-separated PlayerPrefs
				// "newForm_ids", so "3" plus form 7 becomes "3,7", and cashFormation runs on every
				// pass.
				IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(dataControlScript.shop_form_purchaseIDs.Keys);
				while (enumerator2.MoveNext()) 
				{
					object key = (object)enumerator2.Current;
					string fm_uid =  (string)key;
					Dictionary<string, object> m_fm = (Dictionary<string, object>)dataControlScript.shop_form_purchaseIDs[fm_uid];
					UnityRuntimeServices.Update(enumerator2, (object)fm_uid);
					yield return  this.StartCoroutine_Auto(editOpenNewFormationPopUp(fm_uid));
					if (PlayerPrefs.HasKey("newForm_ids")) 
					{
						string formIDs = PlayerPrefs.GetString("newForm_ids");
						formIDs += "," + (string)m_fm["form_id"].ToString();
						PlayerPrefs.SetString("newForm_ids", formIDs);
					}
					else 
					{
					PlayerPrefs.SetString("newForm_ids", m_fm["form_id"].ToString());
					}
					gameControl.cashFormation();
				}
			}
			// Result -8 only closes the transition and shows no new-formation popups. Results
			// other than 1 and -8 run no transition here.
			if (dataControlScript.result == -8) 
			{
				yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			}

		}
		else 
		{
			button.gameObject.GetComponent<transitionButtonScript>().keepBlackScreen = false;
			yield return  this.StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("184")));
			yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		yield break;
	}

	/// <summary>
	/// Plays the new formation effect at the origin inside the effect panel and shows the info
	/// popup, filled by formationPopUpReplace2 for the given unique id. It then waits one frame at
	/// a time until the popup is no longer active in the hierarchy.
	/// </summary>
	public virtual IEnumerator editOpenNewFormationPopUp( string formUniqueID)
	{
		eventControlScript.effectPanel =  UIControl.editPanel.transform.Find("editNewFormationPanel/effectPanel").transform;
		gameObject.GetComponent<eventControlScript>().makeGoalEffect(gameObject.GetComponent<gameControlScript>().newFormationPrefab, new Vector3(0f, 0f, 0f));
		UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject.SetActive(true);
		this.StartCoroutine_Auto(gameObject.GetComponent<editControlScript>().formationPopUpReplace2(UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject, formUniqueID));
		while (UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject.activeInHierarchy)
		{
			yield return null;			
		}
		yield break;
	}

	/// <summary>
	/// Rebuilds the detail window from keep_form_id, so it shows the form last opened through
	/// onToFormShopButtonOrigin.
	/// </summary>
	public virtual IEnumerator onFormShopDetailBackTopButton( GameObject button)
	{
		yield return  this.StartCoroutine_Auto(gameObject.GetComponent<windowGeneratorScript>().makeFormShopWindow(keep_form_id));
		yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		yield return  this.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		yield break;
	}

	/// <summary>
	/// Every paging handler follows the same steps: set the page index, find the list panel and the
	/// current tab by tabName, let playerListButtonReplace return the new list position, rebuild
	/// the list with sortType and the page, then refresh the pager. This one moves forward by one
	/// page.
	/// </summary>
	public virtual void  onPlayerListNextButton()
	{
		playerListPageCurrentIndex = playerListPageCurrentIndex + 1;
		Transform editPlayerNewListPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		Transform tab = UIControl.editPanel.transform.Find(String.Concat("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName)).transform;
		currentPlayerListPos = playerListButtonReplace(tab.gameObject, editPlayerNewListPanel, currentPlayerListPos);
		gameObject.GetComponent<windowGeneratorScript>().makePlayerNewListWindow(editPlayerNewListPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
	}

	/// <summary>
	/// The last page is the ceiling of the player count divided by 12, with a minimum of 1. For
	/// example, 25 players gives 2 with remainder 1, so 3 pages; 24 gives 2; 0 or 12 give 1.
	/// </summary>
	public virtual void  onPlayerListEndButton()
	{
		int playerCount = targetPlayerCount();
		int maxPage;
		if (playerCount <= 12) 
		{
			maxPage = 1;
		}
		else 
		{
			maxPage = playerCount / 12;
			if (playerCount % 12 != 0) 
			{
				maxPage++;
			}
		}
		playerListPageCurrentIndex = maxPage;
		Transform editPlayerNewListPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		Transform tab = UIControl.editPanel.transform.Find(String.Concat("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName)).transform;
		currentPlayerListPos = playerListButtonReplace(tab.gameObject, editPlayerNewListPanel, currentPlayerListPos);
		gameObject.GetComponent<windowGeneratorScript>().makePlayerNewListWindow(editPlayerNewListPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
	}

	/// <summary>
	/// Moves back by one page, then repeats the shared rebuild steps.
	/// </summary>
	public virtual void  onPlayerListBackButton()
	{
		playerListPageCurrentIndex = playerListPageCurrentIndex - 1;
		Transform editPlayerNewListPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		Transform tab = UIControl.editPanel.transform.Find(String.Concat("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName)).transform;
		currentPlayerListPos = playerListButtonReplace(tab.gameObject, editPlayerNewListPanel, currentPlayerListPos);
		gameObject.GetComponent<windowGeneratorScript>().makePlayerNewListWindow(editPlayerNewListPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
	}

	/// <summary>
	/// Jumps to page 1, the first page, then repeats the shared rebuild steps.
	/// </summary>
	public virtual void  onPlayerListHomeButton()
	{
		playerListPageCurrentIndex = 1;
		Transform editPlayerNewListPanel = UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
		Transform tab = UIControl.editPanel.transform.Find(String.Concat("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", tabName)).transform;
		currentPlayerListPos = playerListButtonReplace(tab.gameObject, editPlayerNewListPanel, currentPlayerListPos);
		gameObject.GetComponent<windowGeneratorScript>().makePlayerNewListWindow(editPlayerNewListPanel, currentPlayerListPos, 0, sortType, playerListPageCurrentIndex);
		playerListPagerReplace();
	}
}
