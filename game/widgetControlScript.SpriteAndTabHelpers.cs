using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class widgetControlScript : WidgetControlBase
{
	/// <summary>
	/// Puts the team's stadium sprite from its loaded team atlas ("team_" + id padded to three
	/// digits, as uniformSpriteReplace finds it) on obj's sprite. An empty id becomes team "999".
	/// A team whose atlas is not loaded leaves the sprite as it is.
	/// </summary>
	public virtual void stadiumSpriteReplace(string id, GameObject obj, int suffix)
	{
		UISprite stadium = (UISprite)obj.gameObject.GetComponent(typeof(UISprite));
		if (id == string.Empty) id = "999";
		string teamId = id;
		for (; teamId.Length < 3; teamId = ("0" + teamId))
		{
		}
		dataControlScript dataControl = (dataControlScript)gameObject.GetComponent(typeof(dataControlScript));
		Transform atlas = dataControl.resourceManager.transform.Find("team_" + teamId);
		if (atlas == null) atlas = dataControl.resourceManagerBookOnly.transform.Find("team_" + teamId);
		if (atlas == null || stadium == null) return;
		stadium.atlas = (UIAtlas)atlas.gameObject.GetComponent(typeof(UIAtlas));
		stadium.spriteName = "stadium";
	}

	/// <summary>
	/// Marks tabButton as the selected tab of the manager top panel and releases lastButton, the
	/// tab selected before, when it is another one.
	/// </summary>
	public virtual void tabButtonManagerTransition(GameObject tabButton, GameObject lastButton)
	{
		if (lastButton != null && lastButton != tabButton && lastButton.GetComponent<UIButton>() != null)
		{
			lastButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
		}
		if (tabButton.GetComponent<UIButton>() != null)
		{
			tabButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Pressed, true);
		}
	}

	/// <summary>
	/// Shows a reward's icon (getItemSpriteName of its item_type and item_id) on itemSprite. The
	/// attribute sprite shows "attribute_" + the reward's attribute where it names one, and is
	/// hidden otherwise.
	/// </summary>
	public virtual IEnumerator SetItemSpriteAndAttribute(Dictionary<string, object> item, GameObject itemSprite, GameObject attributeSprite)
	{
		spriteReplaceParam(itemSprite, getItemSpriteName(UnityBuiltins.parseInt(item["item_type"].ToString()), UnityBuiltins.parseInt(item["item_id"].ToString())));
		if (item.ContainsKey("attribute") && item["attribute"] != null)
		{
			attributeSprite.SetActive(true);
			spriteReplaceParam(attributeSprite, "attribute_" + item["attribute"].ToString());
		}
		else
		{
			hideWidget(attributeSprite);
		}
		yield return null;
	}

	/// <summary>
	/// Sets obj's sprite to spriteName at the image's own size.
	/// </summary>
	public virtual void spriteReplaceParam(GameObject obj, string spriteName)
	{
		UISprite sprite = (UISprite)obj.GetComponent(typeof(UISprite));
		sprite.spriteName = spriteName;
		sprite.MakePixelPerfect();
	}

	/// <summary>
	/// Hides the widget's object.
	/// </summary>
	public virtual void hideWidget(GameObject obj)
	{
		obj.SetActive(false);
	}
}
