using System;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Types out the text of the UILabel on its object, charsPerSecond characters a second (a colour
/// tag at once). The component stays on the object when the text is done: each time the object is
/// enabled again it types the label's text anew, so a label can be given new text by turning it off,
/// setting the text and turning it on. Disabling or removing the component while it types shows the
/// whole text at once.
/// </summary>
[Serializable]
public class TypewriterEffect2 : MonoBehaviour
{
	public int charsPerSecond = 40;

	UILabel mLabel;
	string mFullText = "";
	int mOffset = 0;
	float mDue = 0f;
	bool mActive = false;

	// The text is read here, when the object is turned on, so that every TypewriterEffect2 on the
	// label types the same new text.
	void OnEnable ()
	{
		mLabel = GetComponent<UILabel>();
		mFullText = mLabel.text;
		mOffset = 0;
		mDue = 0f;
		mActive = true;
	}

	void OnDisable ()
	{
		Finish();
	}

	void Update ()
	{
		if (!mActive) return;

		// The callers scale charsPerSecond with Time.timeScale themselves, so the typing counts in
		// unscaled time.
		mDue += Time.unscaledDeltaTime * Mathf.Max(1, charsPerSecond);
		for (; mDue >= 1f && mOffset < mFullText.Length; mDue -= 1f)
		{
			Match tag = Regex.Match(mFullText.Substring(mOffset), @"^\[([0-9a-fA-F]{6}|-)\]");
			mOffset += tag.Success ? tag.Length : 1;
		}
		mLabel.text = mFullText.Substring(0, Math.Min(mOffset, mFullText.Length));
		if (mOffset >= mFullText.Length) Finish();
	}

	// Ends the typing and leaves the whole text on the label.
	void Finish ()
	{
		if (!mActive) return;
		mActive = false;
		mOffset = mFullText.Length;
		mLabel.text = mFullText;
	}
}
