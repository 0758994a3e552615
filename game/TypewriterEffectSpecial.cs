using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Types out the text of the UILabel on its object, charsPerSecond characters a second (a colour
/// tag at once). The text being typed is mText, read from the label when the component wakes; text
/// appended to mText later (eventControlScript.makeTextSecond) is typed on after it, even when the
/// first part is already done, so the component stays on the object until it is destroyed.
/// </summary>
[Serializable]
public class TypewriterEffectSpecial : MonoBehaviour
{
	public int charsPerSecond = 40;
	public string mText = "";

	UILabel mLabel;
	int mOffset = 0;
	float mDue = 0f;

	void Awake ()
	{
		mLabel = GetComponent<UILabel>();
		mText = mLabel.text;
	}

	void Update ()
	{
		if (mOffset >= mText.Length) return;

		// The caller scales charsPerSecond with Time.timeScale itself, so the typing counts in
		// unscaled time.
		mDue += Time.unscaledDeltaTime * Mathf.Max(1, charsPerSecond);
		for (; mDue >= 1f && mOffset < mText.Length; mDue -= 1f)
		{
			Match tag = Regex.Match(mText.Substring(mOffset), @"^\[([0-9a-fA-F]{6}|-)\]");
			mOffset += tag.Success ? tag.Length : 1;
		}
		if (mOffset >= mText.Length) mDue = 0f;
		mLabel.text = mText.Substring(0, Math.Min(mOffset, mText.Length));
	}
}
