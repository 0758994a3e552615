// Stand-in for the NGUI UI plug-in (widgets and atlases); no renderer. A widget holds the state the
// code sets and reads (text, sprite, atlas, colour, alpha, pivot, fill, texture); its size is its
// transform's localScale, as the code's own layout helpers read it.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] Color mColor = Color.white;
	[SerializeField] Pivot mPivot = Pivot.Center;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	// Sizes a widget to its image's pixels: there are no pixels here, so the size stays as set.
	public virtual void MakePixelPerfect() { }

	// The widget's extent in its own transform's units: a unit square placed by the pivot.
	internal virtual Vector2 extent { get { return Vector2.one; } }
	internal Rect LocalRect()
	{
		Vector2 e = extent;
		float x = mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft ? 0f : mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight ? -1f : -0.5f;
		float y = mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight ? -1f : mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight ? 0f : -0.5f;
		return new Rect(x * e.x, y * e.y, e.x, e.y);
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow }

	[SerializeField] string mText = "";
	public Effect effectStyle;

	public string text { get { return mText; } set { mText = value ?? ""; } }

	// The printed size of the text in font heights (x: widest line, y: lines). Without a font, a
	// full-width character counts one font height and any other half; colour tags take no room.
	public Vector2 relativeSize
	{
		get
		{
			string[] lines = Regex.Replace(mText, @"\[([0-9a-fA-F]{6}|-)\]", "").Split('\n');
			float width = 0f;
			foreach (string line in lines)
			{
				float w = 0f;
				foreach (char c in line) w += c >= 0x1100 && !(c >= 0xff61 && c <= 0xff9f) ? 1f : 0.5f;
				width = Math.Max(width, w);
			}
			return new Vector2(width, lines.Length);
		}
	}
	internal override Vector2 extent { get { return relativeSize; } }
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Material material;
}

// A sprite sheet: its material and the named rectangles of its sprites.
public class UIAtlas : MonoBehaviour
{
	[Serializable]
	public class Sprite
	{
		public string name;
		public Rect inner;
		public float paddingLeft, paddingRight, paddingTop, paddingBottom;
	}

	public Material spriteMaterial;
	public List<Sprite> spriteList = new List<Sprite>();

	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }

	// The sprite of that name, or null where the atlas holds none.
	public Sprite GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (Sprite s in spriteList) if (s != null && s.name == name) return s;
		return null;
	}
	public BetterList<string> GetListOfSprites()
	{
		BetterList<string> names = new BetterList<string>();
		foreach (Sprite s in spriteList) if (s != null && !string.IsNullOrEmpty(s.name)) names.Add(s.name);
		return names;
	}
}

// The plug-in's list type, as far as the code uses it.
public class BetterList<T>
{
	readonly List<T> items = new List<T>();

	public void Add(T item) { items.Add(item); }
	public bool Contains(T item) { return items.Contains(item); }
}

// Types the text of the label on its object: from the first frame it runs, the label shows the
// text charsPerSecond characters a second (a colour tag at once), then the effect removes itself.
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;

	UILabel label;
	string full;
	int shown;
	float due;

	void Update()
	{
		if (label == null)
		{
			label = NGUITools.Find<UILabel>(gameObject);
			if (label == null) { Destroy(this); return; }
			full = label.text;
		}
		due += Time.deltaTime * Mathf.Max(1, charsPerSecond);
		for (; due >= 1f && shown < full.Length; due -= 1f)
		{
			Match tag = Regex.Match(full.Substring(shown), @"^\[([0-9a-fA-F]{6}|-)\]");
			shown += tag.Success ? tag.Length : 1;
		}
		label.text = full.Substring(0, Math.Min(shown, full.Length));
		if (shown >= full.Length) Destroy(this);
	}
}
