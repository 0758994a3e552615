/*
 * Two Unity components back a settings screen: one creates or changes a password for an inherit
 * code, and the other handles the volume sliders, the opening-movie toggle and the game-data
 * reset. The inherit component gets UIControl from rewriteInherit and its three password strings
 * from the setters. onSendInheritPassButton then checks those strings, waits on a
 * dataControlScript request, reads the static dataControlScript.result and refreshes the panel
 * through inheritPanelReplace. The option component needs setAll to run before any other member,
 * because its other methods dereference the references that setAll stores. Both components read
 * their persistent state from the PlayerPrefs keys "inherit_code" and "openingMovie".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[Serializable]
public class otherControlScript_inherit : MonoBehaviour
{
	public UIControlScript UIControl;
	
	[SerializeField]
	public string inheritPass1;
	
	[SerializeField]
	public string inheritPass2;
	
	[SerializeField]
	public string currentInheritPass;
	
	/// <summary>
	/// Starting every field at string.Empty lets the string.Empty checks in onSendInheritPassButton
	/// treat a field that was never set as missing.
	/// </summary>
	public otherControlScript_inherit ()
	{
		inheritPass1 = string.Empty;
		inheritPass2 = string.Empty;
		currentInheritPass = string.Empty;
	}
	
	/// <summary>
	/// Stores UIControl_temp in UIControl, which inheritPanelReplace and onSendInheritPassButton
	/// dereference, so this must run before either of them.
	/// </summary>
	public virtual IEnumerator rewriteInherit (GameObject button, GameObject objTitleLabel, otherControlScript otherControl, UIControlScript UIControl_temp)
	{
		UIControl = UIControl_temp;
		((UILabel)objTitleLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("200");
		// The panel is laid out before the transition coroutine starts, so it already shows the
		// right state when it appears.
		inheritPanelReplace();
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	public virtual void setCurrentInheritPass (System.String pass)
	{
		currentInheritPass = pass;
	}
	
	public virtual void setInheritPass1 (System.String pass)
	{
		inheritPass1 = pass;
	}
	
	public virtual void setInheritPass2 (System.String pass)
	{
		inheritPass2 = pass;
	}
	
	/// <summary>
	/// Picks one of two layouts depending on whether the "inherit_code" key exists. With a code, it
	/// shows inputPanel_02 and the code itself (word 924 plus the code) at scale 56, y -500, in
	/// white. Without a code, it shows inputPanel_01 and word 925 at scale 36, y -496, in grey 0.4.
	/// </summary>
	public virtual void inheritPanelReplace ()
	{
		// The path is relative to UIControl.otherPanel, so UIControl must already be set.
		Transform trans = ((Component)UIControl.otherPanel).transform.Find("otherInheritPanel/dragPanel/windowPanel");
		if ((bool)PlayerPrefs.HasKey("inherit_code")) {
			((Component)((Component)trans).transform.Find("inputPanel/inputPanel_02")).gameObject.SetActive(true);
			((Component)((Component)trans).transform.Find("inputPanel/inputPanel_01")).gameObject.SetActive(false);
			((UILabel)((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).gameObject.GetComponent(typeof(UILabel))).text =
                languageControlScript.getWord("924") + PlayerPrefs.GetString("inherit_code");
			((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localScale = new Vector3(56f, 56f, 1f);
			float tmp_position;
			Vector3 temp_v3_1 = ((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localPosition;
			// Vector3 is a struct, so the position is copied, only y is changed and the copy is
			// assigned back, which keeps x and z.
			temp_v3_1.y = tmp_position = -500f;
			((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localPosition = temp_v3_1;
			((UIWidget)(UILabel)((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
		} else {
			((Component)((Component)trans).transform.Find("inputPanel/inputPanel_02")).gameObject.SetActive(false);
			((Component)((Component)trans).transform.Find("inputPanel/inputPanel_01")).gameObject.SetActive(true);
			((UILabel)((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("925");
			((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localScale = new Vector3(36f, 36f, 1f);
			float tmp_position_0;
			Vector3 temp_v3 = ((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localPosition;
			temp_v3.y = tmp_position_0 = -496f;
			((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).transform.localPosition = temp_v3;
			((UIWidget)(UILabel)((Component)((Component)trans).transform.Find("inheritCodePanel/Label1")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.4f, 0.4f, 0.4f, 1f);
		}
	}
	
	/// <summary>
	/// When a code exists, the checks run in order: current password, first password, second
	/// password, then that the two match; after that it asks for a password change. When no code
	/// exists, it checks the first and second passwords and their match, then asks to make a code.
	/// The first check that fails shows its message and ends the coroutine.
	/// </summary>
	public virtual IEnumerator onSendInheritPassButton (GameObject button)
	{
		if ((bool)PlayerPrefs.HasKey("inherit_code")) {
			if (currentInheritPass == string.Empty)
				StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("926")));
			else {
				if (inheritPass1 == string.Empty)
					StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("927")));
				else {
					if (inheritPass2 == string.Empty)
						StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("928")));
					else {
						if (inheritPass1 != inheritPass2)
							StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("929")));
						else {
							// The static result is read only after the request coroutine has
							// finished, so it holds this request's outcome.
							yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).sendChangeInheritCodePass(currentInheritPass, inheritPass1));
							// 1 refreshes the panel and reports success, while -2 and -3 each show
							// their own message; any other value shows nothing.
							if (dataControlScript.result == 1) {
								inheritPanelReplace();
								StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("930")));
							}
							else {
								if (dataControlScript.result == -2)
									StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("931")));
								else {
									if (dataControlScript.result == -3)
										StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("814")));
								}
							}
						}
					}
				}
			}
		} else {
			if (inheritPass1 == string.Empty)
				StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("932")));
			else {
				if (inheritPass2 == string.Empty)
					StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("928")));
				else {
					if (inheritPass1 != inheritPass2)
						StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("933")));
					else {
						// Word 928 is shared with the change branch for a missing second password,
						// but the mismatch message here is 933 rather than 929.
						yield return StartCoroutine(((dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).sendMakeInheritCode(inheritPass1));
						if (dataControlScript.result == 1) {
							inheritPanelReplace();
							StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("934")));
						}
						else {
							if (dataControlScript.result == -2)
								StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("814")));
							else {
								// Unlike -2, a -3 result also refreshes the panel before showing
								// word 935.
								if (dataControlScript.result == -3) {
									inheritPanelReplace();
									StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("935")));
								}
							}
						}
					}
				}
			}
		}
	}
	
	public void Main ()
	{
	}
}

[Serializable]
public class otherControlScript_option : MonoBehaviour
{
	private UIControlScript UIControl;
	
	private bool optionReady;
	
	private audioControlScript audioController;
	
	private GameObject objGameController;
	
	private dataControlScript dataControl;
	
	/// <summary>
	/// Every later call dereferences these references, so they must be set here first.
	/// </summary>
	public virtual void setAll (UIControlScript UIControl_temp, bool optionReady_temp, audioControlScript audioController_temp, GameObject objGameController_temp, dataControlScript dataControl_temp)
	{
		UIControl = UIControl_temp;
		optionReady = optionReady_temp;
		audioController = audioController_temp;
		objGameController = objGameController_temp;
		dataControl = dataControl_temp;
	}
	
	/// <summary>
	/// optionReady stays false while the sliders are filled in, so any change callbacks fired by
	/// those writes skip changing the volume; it becomes true only after both sliders and the movie
	/// button are updated.
	/// </summary>
	public virtual IEnumerator rewriteOption (GameObject objTitleLabel, Transform musicSettingPanel, GameObject button)
	{
		optionReady = false;
		((UILabel)objTitleLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("204");
		((UISlider)((Component)musicSettingPanel.Find("sliderSetPrefab1/Slider")).gameObject.GetComponent(typeof(UISlider))).sliderValue = audioController.getVolume(0);
		((UISlider)((Component)musicSettingPanel.Find("sliderSetPrefab2/Slider")).gameObject.GetComponent(typeof(UISlider))).sliderValue = audioController.getVolume(1);
		movieSettingButtonReplace();
		optionReady = true;
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	public virtual void movieSettingButtonReplace ()
	{
		// Finds the toggle button's animation under UIControl.otherPanel, so setAll must have
		// supplied UIControl.
		effectAnimScript tempAnim = (effectAnimScript)((Component)((Component)UIControl.otherPanel).transform.Find("otherOptionPanel/movieSettingPanel/adjustPanel/setting/button/button")).gameObject.GetComponent(typeof(effectAnimScript));
		// The toggle counts as on only when the key exists and holds 1; a missing key or any other
		// value runs endAnim.
		if ((bool)PlayerPrefs.HasKey("openingMovie") && PlayerPrefs.GetInt("openingMovie") == 1)
			StartCoroutine(tempAnim.startAnim2());
		else
			StartCoroutine(tempAnim.endAnim());
	}
	
	public virtual void onMovieSettingButton (GameObject button)
	{
		// A stored 1 becomes 0; a missing key, 0 or any other value such as 2 becomes 1.
		if ((bool)PlayerPrefs.HasKey("openingMovie") && PlayerPrefs.GetInt("openingMovie") == 1)
			PlayerPrefs.SetInt("openingMovie", 0);
		else
			PlayerPrefs.SetInt("openingMovie", 1);
		// Redraws the button from the value just stored.
		movieSettingButtonReplace();
	}
	
	public virtual void onBGMSliderChange (System.Single value)
	{
		// Skips changes made while rewriteOption is filling in the sliders.
		if ((bool)optionReady)
			audioController.changeBGMVolume(value);
	}
	
	public virtual void onSESliderChange (System.Single value)
	{
		if ((bool)optionReady)
			audioController.changeSEVolume(value);
	}
	
	/// <summary>
	/// Only results 1 and -1 lead to the button transition; for any other result the coroutine ends
	/// without any visible change.
	/// </summary>
	public virtual IEnumerator onDataResetButton (GameObject button)
	{
		yield return StartCoroutine(dataControl.sendResetGameData());
		// On success, the stored user ID, every PlayerPrefs key and the cache are cleared. On
		// Android, the properties file is also written with an empty string.
		if (dataControlScript.result == 1) {
			dataControlScript.userID = string.Empty;
			PlayerPrefs.DeleteAll();
			Caching.CleanCache();
			if (SystemInfo.operatingSystem.Contains("Android")) {
				PlayerPrefs.DeleteKey("properties_code");
				GetUserData.saveAndroidUserData("/pokesakaProperties/data", dataControlScript.propertiesFileName, string.Empty);
			}
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// Waits for the popup coroutine to finish, so gameReload(0) starts only after that.
			yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("958")));
			StartCoroutine(((gameControlScript)objGameController.gameObject.GetComponent(typeof(gameControlScript))).gameReload(0));
		}
		else {
			if (dataControlScript.result == -1) {
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("959")));
			}
		}
	}
	
	public void Main ()
	{
	}
}
