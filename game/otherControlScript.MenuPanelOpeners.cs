/*
 * Coroutines that open each sub-panel under UIControl.otherPanel. Most first load the panel object
 * through loadControlScript and wait for it, because every later Find on otherPanel expects that
 * child to exist. Then they start the pressed button's transitionInfos and transitionButtonScript
 * coroutines, set the shared header title through languageControlScript.getWord, and hand the
 * panel to its own controller. Shared class state used here includes UIControl,
 * instanceRewriteInherit, optionReady and audioController.
 */
using UnityEngine;
using System.Collections;

public partial class otherControlScript : MonoBehaviour
{

	/// <summary>
	/// Loads the inherit panel, then hands it the button, the header title label, this object's
	/// otherControlScript and UIControl. Only the load is awaited; the transition, activation and
	/// rewrite coroutines are started and run side by side.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherInheritPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherInheritPanel", "otherInheritPanel", UIControl.otherPanel, "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// Keeps the inherit controller in the class field instanceRewriteInherit, so other members
		// of this partial class can reach the panel after it opens.
		instanceRewriteInherit = (inheritControlScript) ((UIControl.otherPanel.transform.Find("otherInheritPanel")).gameObject.GetComponent(typeof(inheritControlScript)));
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		StartCoroutine(((inheritControlScript) ((UIControl.otherPanel.transform.Find("otherInheritPanel"))
			.gameObject.GetComponent(typeof(inheritControlScript)))).rewriteInherit(
				button,
				((UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel"))).gameObject,
				(otherControlScript) gameObject.GetComponent(typeof(otherControlScript)),
				UIControl
				));
	}

	/// <summary>
	/// Creates no panel here. It waits for sendGetNews and then for the button transition, so the
	/// news request finishes before the transition starts and the list is built only after both.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherNewsPanel(GameObject button) {
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetNews());
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UILabel)UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("161");
		Transform otherInfoTransform = UIControl.otherPanel.transform.Find("otherInfoPanel/otherInfoListPanel");
		// Builds the info window inside otherInfoListPanel, using the draggable camera found as
		// that panel's child "Camera".
		StartCoroutine(((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript)))
			.makeInfoWindow(otherInfoTransform, (UIDraggableCamera) otherInfoTransform.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera)), true));
	}

	/// <summary>
	/// Opens the option panel. setAll runs synchronously and hands over UIControl, optionReady,
	/// audioController, this gameObject and the data controller before rewriteOption is started.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherOptionPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherOptionPanel", "otherOptionPanel", UIControl.otherPanel, "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		optionControlScript instanceRewriteOption = (optionControlScript)(UIControl.otherPanel.transform.Find("otherOptionPanel"))
			.gameObject.GetComponent(typeof(optionControlScript));
		instanceRewriteOption.setAll(
			UIControl,
			optionReady,
			audioController,
			gameObject,
			(dataControlScript) gameObject.GetComponent(typeof(dataControlScript))
		);
		// rewriteOption gets the header title label, the musicSettingPanel transform inside the
		// new panel, and the button.
		StartCoroutine(instanceRewriteOption.rewriteOption(
			(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel")).gameObject,
			(UIControl.otherPanel.transform.Find("otherOptionPanel/musicSettingPanel")).transform,
			button
			));
	}

	/// <summary>
	/// Loads the debug panel under the "OTHERDEBUG" category rather than "OTHER". Before the
	/// transition runs, it points the button's openUI slots at the debug and header panels.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherDebugPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherDebugPanel", "otherDebugPanel", UIControl.otherPanel, "OTHERDEBUG"));
		// The button's openUI array must already hold at least two elements, or these index writes
		// throw.
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = UIControl.otherPanel.transform.Find("otherDebugPanel").gameObject;
		((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = UIControl.otherPanel.transform.Find("otherHeaderPanel").gameObject;
		// Title and debug setup wait until the transition has finished.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UILabel)UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("936");
		((debugScript)GameObject.Find("debugController").gameObject.GetComponent(typeof(debugScript))).otherDebugPanelInit();
	}

	/// <summary>
	/// Places the help panel at an explicit local position (0, 180, 0) with unit scale, instead of
	/// the default parameters.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherHelpPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("otherHelpPanel", "otherHelpPanel", UIControl.otherPanel, new Vector3(0, 180, 0), new Vector3(1, 1, 1), "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// Waits for the help request and then reads the static dataControlScript.result. Only a
		// result of 1 continues.
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetHelp());
		// On any other result, the coroutine ends after the load and SetTransitionAll. The window
		// is never activated and doTransition is never run.
		if (dataControlScript.result == 1) {
			StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
			((UILabel)UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("201");
			Transform helpWindow = UIControl.otherPanel.transform.Find("otherHelpPanel/otherHelpListPanel");
			((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).makeHelpWindow(helpWindow, (UIDraggableCamera) helpWindow.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera)));
			// After makeHelpWindow builds the list, the camera is moved to this fixed local y.
			// Vector3 is a struct, so the position is copied, changed and assigned back.
			float yPos = -245.7f;
			Vector3 pos = helpWindow.transform.Find("Camera").localPosition;
			pos.y = yPos;
			helpWindow.transform.Find("Camera").localPosition = pos;

			// The transition is awaited last, after the help list and camera are in place.
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}

	/// <summary>
	/// Opens the reservation panel and waits for the transition before setting the title and the
	/// store button sprite.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherReservationPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherReservationPanel", "otherReservationPanel", UIControl.otherPanel, "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		Transform reservationInfoTransform = UIControl.otherPanel.transform.Find("otherReservationPanel").transform;
		((UILabel)UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("202");
		// Picks the store button sprite by checking whether SystemInfo.operatingSystem contains
		// "Android". Every other platform string gets the second sprite name.
		if (SystemInfo.operatingSystem.Contains("Android")) {
			((UISprite)reservationInfoTransform.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "An_other_friend_app_store_button";
		} else {
			((UISprite)reservationInfoTransform.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "other_friend_app_store_button";
		}
		((UISprite)reservationInfoTransform.transform.Find("dragPanel/windowPanel/linkPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
	}

	/// <summary>
	/// Loads the campaign panel at local position (0, 176, 0) with unit scale.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherCampaignPanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("otherCampaignPanel", "otherCampaignPanel", UIControl.otherPanel, new Vector3(0, 176, 0), new Vector3(1, 1, 1), "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		campaignControlScript instanceCampaign = (campaignControlScript) (UIControl.otherPanel.transform.Find("otherCampaignPanel")).gameObject.GetComponent(typeof(campaignControlScript));
		// Wires the campaign controller with UIControl, the data controller and this
		// otherControlScript before rewriteCampaign is started.
		instanceCampaign.setAll(
			UIControl,
			(dataControlScript) gameObject.GetComponent(typeof(dataControlScript)),
			(otherControlScript) gameObject.GetComponent(typeof(otherControlScript))
		);
		StartCoroutine(instanceCampaign.rewriteCampaign(
			button,
			(UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel")).gameObject
		));
	}

	/// <summary>
	/// Opens the profile view for the current user and lets viewProfileScript.rewriteProfile fill
	/// it from the button, otherPanel and the player ID.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> changeOtherProfilePanel(GameObject button) {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherProfileEditPanel", "otherProfileEditPanel", UIControl.otherPanel, "OTHER"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		Transform editProfileTransform = UIControl.otherPanel.transform.Find("otherProfileEditPanel").transform;
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		// The player ID comes from the "leader_player_unique_id" entry of DataControlBase.user,
		// converted to a string and passed through playerUniqueIDToID.
		string playerID = (string) dataControlScript.playerUniqueIDToID((string) DataControlBase.user["leader_player_unique_id"].ToString());
		StartCoroutine(((viewProfileScript) editProfileTransform.gameObject.GetComponent(typeof(viewProfileScript))).rewriteProfile(button, UIControl.otherPanel, playerID));
	}

	/// <summary>
	/// Fills the profile edit panel directly. Unlike changeOtherProfilePanel, it takes no button
	/// and starts no transition or activation coroutine; only the load is awaited before the title,
	/// the texts and sprites for the player ID, and the cup panel are set from
	/// DataControlBase.user.
	/// </summary>
	public System.Collections.Generic.IEnumerator<Coroutine> doEditProfilePanel() {
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherProfileEditPanel", "otherProfileEditPanel", UIControl.otherPanel, "OTHER"));
		Transform editProfileTransform = UIControl.otherPanel.transform.Find("otherProfileEditPanel").transform;
		((UILabel)UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("199");
		// Derives the player ID the same way as changeOtherProfilePanel. The widget text and
		// sprite replacement both use it across every child of the edit panel.
		string playerID = (string) dataControlScript.playerUniqueIDToID((string) DataControlBase.user["leader_player_unique_id"].ToString());
		((widgetControlScript) gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(playerID, editProfileTransform.gameObject);
		((widgetControlScript) gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, editProfileTransform.gameObject, 1);
		((leagueControlScript) gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(editProfileTransform.transform.Find("teamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel"), DataControlBase.user);
	}
}
