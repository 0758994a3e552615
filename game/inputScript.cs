/*
 * Holds inspector settings for a text-input button: the input object, its text, callback names and
 * targets, dialog title, hint, size limit and keyboard type. It requires a UIButtonMessage on the
 * same object.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(UIButtonMessage))]
public class inputScript : MonoBehaviour
{
	public GameObject input;

	public string inputStr;

	public string funcName;

	public string secondFuncName;

	public string dialogName;

	public GameObject target;

	public GameObject secondTarget;

	public string hintStr;

	public int maxSize;

	public int keyBoradType;

	private string preInput;

	public inputScript()
	{
		inputStr = string.Empty;
		funcName = string.Empty;
		secondFuncName = "getNativeInput";
		// The dialog title defaults to language word 1111, and the keyboard type defaults to -1.
		dialogName = languageControlScript.getWord("1111");
		hintStr = string.Empty;
		keyBoradType = -1;
	}
}
