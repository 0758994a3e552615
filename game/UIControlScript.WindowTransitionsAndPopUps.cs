/*
 * Switches the UI between screens: it highlights the selected bottom-menu button, plays close and
 * open animations on window sets, and opens and closes popups over a black backdrop.
 * closeWindowSet holds the windows opened last. closeWindowAnim and deactivaWindow act on that
 * set, and deactivaWindow then replaces it with the new openUI, so the close animation has to
 * start before deactivaWindow runs. dataControlScript.popupCount tracks open popups:
 * startOpenPopUp raises it, startClosePopUp lowers it, and the info-popup openers read it to
 * decide whether the black screen stays. The file also fills the cup match button from admin data
 * and routes banner taps, by tips type_id, to an external URL, a news page or an internal link.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class UIControlScript : UIControlBase
{
	/// <summary>
	/// First resets all six bottom buttons to their plain sprites, then gives the button named by
	/// menuName its "_ef" sprite; the reset has to come first so the highlight is not overwritten.
	/// For example, "other" finds "menu_otherButton/Background" and sets "menu_other_ef". menuName
	/// must match a child named menu_&lt;name&gt;Button under menuBottomPanel.
	/// </summary>
	public override void menuButtonSpriteChange(string menuName)
	{
		UISprite component = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_leagueButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component != null) ? component : throw new NullReferenceException()).spriteName = "menu_league";
		UISprite component2 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_challeButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component2 != null) ? component2 : throw new NullReferenceException()).spriteName = "menu_challe";
		UISprite component3 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_editButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component3 != null) ? component3 : throw new NullReferenceException()).spriteName = "menu_edit";
		UISprite component4 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_scoutButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component4 != null) ? component4 : throw new NullReferenceException()).spriteName = "menu_scout";
		UISprite component5 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_otherButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component5 != null) ? component5 : throw new NullReferenceException()).spriteName = "menu_other";
		UISprite component6 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find("menu_battleButton/Background")).gameObject.GetComponent(typeof(UISprite));
		((component6 != null) ? component6 : throw new NullReferenceException()).spriteName = "menu_battle";
		UISprite component7 = (UISprite)((Component)((Component)menuBottomPanel).transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu_", menuName), "Button/Background"))).gameObject.GetComponent(typeof(UISprite));
		((component7 != null) ? component7 : throw new NullReferenceException()).spriteName = RuntimeServices.op_Addition(RuntimeServices.op_Addition("menu_", menuName), "_ef");
	}

	/// <summary>
	/// Waits waitTime/4.2 seconds, then hides clearScreen.
	/// </summary>
	public virtual IEnumerator clearScreenOff()
	{
		yield return (object)new WaitForSeconds(waitTime / 4.2f);
		((Component)clearScreen).gameObject.SetActive(false);
	}

	/// <summary>
	/// Swaps screens at once: the old windows start their end animations and are deactivated in the
	/// same frame, then the new set is activated and snapped to its last animation frame instead of
	/// animating in.
	/// </summary>
	public virtual IEnumerator startHighlightTransition(GameObject[] openUI, GameObject openPopUp, GameObject closePopUp, bool closeStatusWindow, bool closeBotMenu, bool useWaitForResponse, bool keepBlackScreen)
	{
		// closeWindowAnim runs synchronously up to its first yield, so it reads the old
		// closeWindowSet before deactivaWindow on the next line replaces it with openUI.
		this.StartCoroutine(closeWindowAnim(openUI, closeStatusWindow, closeBotMenu, fastTransition: false));
		deactivaWindow(openUI, closeStatusWindow, closeBotMenu);
		this.StartCoroutine(activeWindow(openUI));
		this.StartCoroutine(openWindowAnim(openUI, fastTransition: true));
		yield return null;
	}

	/// <summary>
	/// Unlike startHighlightTransition, this only closes. It waits waitTime/1.4 seconds after
	/// starting the end animations, so they have that long to play before the windows are
	/// deactivated and clearScreen is hidden.
	/// </summary>
	public virtual IEnumerator closeWindow(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu)
	{
		this.StartCoroutine(closeWindowAnim(openUI, closeStatusWindow, closeBotMenu, fastTransition: false));
		yield return (object)new WaitForSeconds(waitTime / 1.4f);
		deactivaWindow(openUI, closeStatusWindow, closeBotMenu);
		((Component)clearScreen).gameObject.SetActive(false);
		yield return null;
	}

	/// <summary>
	/// Hides every window in closeWindowSet except statusPanel and menuBottomPanel, which are
	/// hidden only when their own flag is set and they are active in the hierarchy. It then records
	/// openUI as the set the next close will act on. Passing null leaves nothing to close next
	/// time.
	/// </summary>
	public virtual void deactivaWindow(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu)
	{
		if (!RuntimeServices.EqualityOperator(closeWindowSet, null))
		{
			for (int i = 0; i < closeWindowSet.Length; i++)
			{
				if (closeWindowSet[i].gameObject != ((Component)statusPanel).gameObject && closeWindowSet[i].gameObject != ((Component)menuBottomPanel).gameObject && closeWindowSet[i] != (UnityEngine.Object)null)
				{
					NGUITools.SetActive(closeWindowSet[i], false);
				}
			}
		}
		if (closeStatusWindow && ((Component)statusPanel).gameObject.activeInHierarchy)
		{
			NGUITools.SetActive(((Component)statusPanel).gameObject, false);
		}
		if (closeBotMenu && ((Component)menuBottomPanel).gameObject.activeInHierarchy)
		{
			NGUITools.SetActive(((Component)menuBottomPanel).gameObject, false);
		}
		closeWindowSet = openUI;
	}

	/// <summary>
	/// For each window in closeWindowSet, finds the windowAnimScripts among its children; with the
	/// non-generic GetComponentsInChildren, only active ones are returned. With fastTransition each
	/// one jumps to its first frame, otherwise its endAnim coroutine is started. This coroutine
	/// does not wait for those animations to finish.
	/// </summary>
	public virtual IEnumerator closeWindowAnim(GameObject[] openUI, bool closeStatusWindow, bool closeBotMenu, bool fastTransition)
	{
		if (!RuntimeServices.EqualityOperator(closeWindowSet, null))
		{
			int num = 0;
			GameObject[] array = closeWindowSet;
			while (num < array.Length)
			{
				Component[] componentsInChildren = array[num].GetComponentsInChildren(typeof(windowAnimScript));
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					// statusPanel and menuBottomPanel are skipped here and handled below, where
					// their own flags decide whether they close.
					if (componentsInChildren[i].gameObject != ((Component)statusPanel).gameObject && componentsInChildren[i].gameObject != ((Component)menuBottomPanel).gameObject)
					{
						if (fastTransition)
						{
							((windowAnimScript)componentsInChildren[i].GetComponent(typeof(windowAnimScript))).moveToFirstFlame();
						}
						else
						{
							this.StartCoroutine(((windowAnimScript)componentsInChildren[i].GetComponent(typeof(windowAnimScript))).endAnim());
						}
					}
				}
				num++;
			}
		}
		// The shared panels are animated only when their flag is set and they are active in the
		// hierarchy, the same test deactivaWindow uses before hiding them.
		if (closeStatusWindow && ((Component)statusPanel).gameObject.activeInHierarchy)
		{
			if (fastTransition)
			{
				((windowAnimScript)((Component)statusPanel).GetComponent(typeof(windowAnimScript))).moveToFirstFlame();
			}
			else
			{
				this.StartCoroutine(((windowAnimScript)((Component)statusPanel).GetComponent(typeof(windowAnimScript))).endAnim());
			}
		}
		if (closeBotMenu && ((Component)menuBottomPanel).gameObject.activeInHierarchy)
		{
			if (fastTransition)
			{
				((windowAnimScript)((Component)menuBottomPanel).GetComponent(typeof(windowAnimScript))).moveToFirstFlame();
			}
			else
			{
				this.StartCoroutine(((windowAnimScript)((Component)menuBottomPanel).GetComponent(typeof(windowAnimScript))).endAnim());
			}
		}
		yield return null;
	}

	/// <summary>
	/// Opens each window in openUIs either by snapping its animations to the last frame (fast) or
	/// by starting startAnim on each after a waitTime/4 delay.
	/// </summary>
	public virtual IEnumerator openWindowAnim(GameObject[] openUIs, bool fastTransition)
	{
		if (!fastTransition)
		{
			// This delay is skipped on the fast path, so startHighlightTransition shows its new
			// windows in the same frame.
			yield return (object)new WaitForSeconds(waitTime / 4f);
		}
		int num = 0;
		GameObject[] array = openUIs;
		while (num < array.Length)
		{
			// This walks the windowAnimScripts under each entry of openUIs, so only the opened
			// windows animate. A null slot animates nothing, nor does an empty array.
			Component[] componentsInChildren = (array[num] != (UnityEngine.Object)null) ? array[num].GetComponentsInChildren(typeof(windowAnimScript)) : new Component[0];
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (fastTransition)
				{
					((windowAnimScript)componentsInChildren[i].GetComponent(typeof(windowAnimScript))).moveToLastFlame();
				}
				else
				{
					this.StartCoroutine(((windowAnimScript)componentsInChildren[i].GetComponent(typeof(windowAnimScript))).startAnim());
				}
			}
			num++;
		}
		yield return null;
	}

	/// <summary>
	/// Does nothing when closePopUp is null, and that includes leaving popupCount unchanged.
	/// Otherwise it decrements the count, starts the popup's end animation, waits waitTime/4 and
	/// then deactivates the popup.
	/// </summary>
	public virtual IEnumerator startClosePopUp(GameObject openPopUp, GameObject closePopUp, bool keepBlackScreen)
	{
		if (closePopUp != (UnityEngine.Object)null)
		{
			dataControlScript.popupCount--;
			((popUpWindowAnimScript)closePopUp.GetComponent(typeof(popUpWindowAnimScript))).endAnim();
			yield return (object)new WaitForSeconds(waitTime / 4f);
			NGUITools.SetActive(closePopUp.gameObject, false);
			// The black screen stays when another popup is opening in its place or when the caller
			// asks to keep it. It is hidden only when both are absent.
			if (openPopUp == (UnityEngine.Object)null && !keepBlackScreen)
			{
				((Component)blackScreen).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// When a popup is also closing, this waits waitTime/4, the same delay startClosePopUp uses
	/// before deactivating. If both coroutines start together, the new popup therefore appears as
	/// the old one goes away.
	/// </summary>
	public virtual IEnumerator startOpenPopUp(GameObject openPopUp, GameObject closePopUp)
	{
		if (closePopUp != (UnityEngine.Object)null)
		{
			yield return (object)new WaitForSeconds(waitTime / 4f);
		}
		if (!(openPopUp == (UnityEngine.Object)null))
		{
			// Counted before activation. startClosePopUp undoes this decrement when the popup is
			// later closed.
			dataControlScript.popupCount++;
			NGUITools.SetActive(openPopUp, true);
			((popUpWindowAnimScript)openPopUp.GetComponent(typeof(popUpWindowAnimScript))).startAnim();
			((Component)blackScreen).gameObject.SetActive(true);
			// A caller that yields on this coroutine resumes only after a further waitTime/2
			// seconds.
			yield return (object)new WaitForSeconds(waitTime / 2f);
		}
	}

	/// <summary>
	/// If a popup is already open (popupCount of 1 or more), the info popup is made with
	/// keepBlackScreen true so that closing it does not uncover the popup beneath. This variant
	/// passes 0 as the last argument, where the InSPLayer variants pass 12.
	/// </summary>
	public override IEnumerator openInfoPopUp(string message)
	{
		if (dataControlScript.popupCount >= 1)
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: true, 0));
		}
		else
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: false, 0));
		}
		yield return null;
	}

	/// <summary>
	/// Same decision as openInfoPopUp, but passes 12 as the last argument to makeInfoPopUp.
	/// </summary>
	public virtual IEnumerator openInfoPopUpInSPLayer(string message)
	{
		if (dataControlScript.popupCount >= 1)
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: true, 12));
		}
		else
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: false, 12));
		}
		yield return null;
	}

	/// <summary>
	/// Always keeps the black screen, whatever popupCount is.
	/// </summary>
	public override IEnumerator openInfoPopUpWithBS(string message)
	{
		yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: true, 0));
		yield return null;
	}

	/// <summary>
	/// Always keeps the black screen and passes 12.
	/// </summary>
	public virtual IEnumerator openInfoPopUpWithBSInSPLayer(string message)
	{
		yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfo).gameObject, message, keepBlackScreen: true, 12));
		yield return null;
	}

	/// <summary>
	/// Same popupCount rule as openInfoPopUp, but uses popUpInfoSpecial and passes 12.
	/// </summary>
	public virtual IEnumerator openInfoPopUpSpecial(string message)
	{
		if (dataControlScript.popupCount >= 1)
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfoSpecial).gameObject, message, keepBlackScreen: true, 12));
		}
		else
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfoSpecial).gameObject, message, keepBlackScreen: false, 12));
		}
		yield return null;
	}

	/// <summary>
	/// popUpInfoSpecial with the black screen always kept.
	/// </summary>
	public virtual IEnumerator openInfoPopUpSpecialWithBS(string message)
	{
		yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpInfoSpecial).gameObject, message, keepBlackScreen: true, 12));
		yield return null;
	}

	/// <summary>
	/// Same popupCount rule as openInfoPopUp, applied to popUpNetworkError.
	/// </summary>
	public virtual IEnumerator openNetworkErrorPopUp(string message)
	{
		if (dataControlScript.popupCount >= 1)
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpNetworkError).gameObject, message, keepBlackScreen: true, 0));
		}
		else
		{
			yield return this.StartCoroutine(makeInfoPopUp(((Component)popUpNetworkError).gameObject, message, keepBlackScreen: false, 0));
		}
		yield return null;
	}

	/// <summary>
	/// Configures the cup match button from admin. If "cupDisplay_name" is missing, the name label
	/// is hidden. If it is present with a non-empty value, the label is shown and set to that text.
	/// If it is present but null or empty, the label is left as it was.
	/// </summary>
	public virtual void cupDisplaySet()
	{
		if (dataControlScript.admin.ContainsKey("cupDisplay_name"))
		{
			if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_name"], null) && !RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_name"], string.Empty))
			{
				string arg = dataControlScript.admin["cupDisplay_name"].ToString();
				((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(true);
				UILabel component = (UILabel)((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.GetComponent(typeof(UILabel));
				((component != null) ? component : throw new NullReferenceException()).text = arg;
			}
		}
		else
		{
			((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
		}
		// The character panels follow a different rule: a non-empty "cupDisplay_id" shows
		// characterPanel and replaces its sprite using the id as key, while a missing, null or
		// empty id shows characterPanel2 instead.
		if (dataControlScript.admin.ContainsKey("cupDisplay_id"))
		{
			if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null) && !RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty))
			{
				((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
				((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
				string key = dataControlScript.admin["cupDisplay_id"].ToString();
				((widgetControlScript)((Component)this).gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(key, ((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, 1);
			}
			else
			{
				((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
				((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
			}
		}
		else
		{
			((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
			((Component)((Component)userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Routes a banner tap by the string in tips["type_id"]. "3" opens externalURL when it is not
	/// empty, "2" opens the news entry matching tips["link_id"], "1" starts the internal link, and
	/// any other value does nothing.
	/// </summary>
	public virtual void onBannerTips(GameObject button)
	{
		if (dataControlScript.tips["type_id"].ToString() == "3")
		{
			if (dataControlScript.externalURL != string.Empty)
			{
				Application.OpenURL(dataControlScript.externalURL);
			}
			return;
		}
		if (dataControlScript.tips["type_id"].ToString() == "2")
		{
			menuButtonSpriteChange("other");
			// num counts the entries skipped before the match, so it ends as the matched entry's
			// position in news. For example, a match at the third entry leaves num at 2.
			int num = 0;
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((object)dataControlScript.news);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is Dictionary<string, object>))
				{
					// Entries that are not already a Dictionary<string, object> are coerced to one
					// before the news_id comparison.
					current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
				}
				Dictionary<string, object> dictionary2 = (Dictionary<string, object>)current;
				if (dictionary2["news_id"].ToString() == dataControlScript.tips["link_id"].ToString())
				{
					dictionary = dictionary2;
					UnityRuntimeServices.Update(enumerator, dictionary2);
					break;
				}
				num++;
			}
			// Needs a match in the loop above: if no news_id equals link_id, dictionary stays
			// empty and reading "news_type" throws KeyNotFoundException. News type "1"
			// reconfigures the tapped button's transitionButtonScript to open the event detail and
			// header panels plus menuBottomPanel. Any other type opens the info and header panels
			// instead.
			if (dictionary["news_type"].ToString() == "1")
			{
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[3]
				{
					((Component)((Component)otherPanel).transform.Find("otherEventDetailPanel")).gameObject,
					((Component)((Component)otherPanel).transform.Find("otherEventHeaderPanel")).gameObject,
					GameObject.Find("menuBottomPanel").gameObject
				};
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = true;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = false;
				// The transition is not run here. onBannerTipsTypeEvent calls doTransition on the
				// button after it has been reconfigured above.
				this.StartCoroutine(onBannerTipsTypeEvent(button, dictionary, num));
			}
			else
			{
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[2]
				{
					((Component)((Component)otherPanel).transform.Find("otherInfoPanel")).gameObject,
					((Component)((Component)otherPanel).transform.Find("otherHeaderPanel")).gameObject
				};
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeStatusWindow = true;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).closeBotMenu = false;
				((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = false;
				this.StartCoroutine(onBannerTipsTypeInfo(button, dictionary, num));
			}
		}
		else if (dataControlScript.tips["type_id"].ToString() == "1")
		{
			this.StartCoroutine(onInternalLinkBanner(button));
		}
	}

	/// <summary>
	/// Sets the eventPanel on page 0 to fade to opaque and every other page to fade out over 0.1
	/// seconds, then starts the transition without waiting for it. Next it sets the header title,
	/// builds the event list and waits for that to finish.
	/// </summary>
	public virtual IEnumerator onBannerTipsTypeEvent(GameObject button, Dictionary<string, object> newsObj, int id)
	{
		UIPageManagement component = (UIPageManagement)((Component)otherPanel).transform.Find("otherEventDetailPanel/detailPanel").GetComponent(typeof(UIPageManagement));
		for (int i = 0; i < component.pageList.Count; i++)
		{
			if (i == 0)
			{
				TweenAlpha.Begin(((UIWidget)component.pageList[i].transform.Find("eventPanel").gameObject.GetComponent(typeof(UIWidget))).gameObject, 0.1f, 1f);
			}
			else
			{
				TweenAlpha.Begin(((UIWidget)component.pageList[i].transform.Find("eventPanel").gameObject.GetComponent(typeof(UIWidget))).gameObject, 0.1f, 0f);
			}
		}
		this.StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UILabel)((Component)((Component)otherPanel).transform.Find("otherEventHeaderPanel/detailTitleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("161");
		yield return this.StartCoroutine(((windowGeneratorScript)this.gameObject.GetComponent(typeof(windowGeneratorScript))).makeEventWindow(((Component)otherPanel).transform.Find("otherEventListPanel/Camera/ClippingObj"), (UIDraggableCamera)((Component)((Component)otherPanel).transform.Find("otherEventListPanel/Camera")).gameObject.GetComponent(typeof(UIDraggableCamera))));
		// The page move waits until makeEventWindow finishes, so the target page exists; id is
		// the news position found in onBannerTips.
		component.moveToPage(id);
	}

	/// <summary>
	/// Steps run strictly in order: fetch news and wait, run the button's transition and wait, set
	/// the header title, then build the info window for newsObj at index with fold false. That last
	/// step is started but not waited on.
	/// </summary>
	public virtual IEnumerator onBannerTipsTypeInfo(GameObject button, Dictionary<string, object> newsObj, int index)
	{
		yield return this.StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).sendGetNews());
		yield return this.StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UILabel)((Component)((Component)otherPanel).transform.Find("otherHeaderPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("161");
		Transform infoPanel = ((Component)((Component)otherPanel).transform.Find("otherInfoPanel/otherInfoListPanel")).transform;
		this.StartCoroutine(((windowGeneratorScript)this.gameObject.GetComponent(typeof(windowGeneratorScript))).makeInfoWindow2(infoPanel, (UIDraggableCamera)((Component)((Component)infoPanel).transform.Find("Camera")).gameObject.GetComponent(typeof(UIDraggableCamera)), newsObj, index, fold: false));
	}
}
