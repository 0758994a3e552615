/*
 * Loads banner art into UISprites and builds the help list. The two banner coroutines can first
 * wait for a download coroutine on dataControlScript. They then look for a child named "banner"
 * plus the image number under its resourceManager. If that child exists, they point the sprite at
 * the child's UIAtlas; otherwise they stop. bannerReplaceNew also shows or hides an
 * "almostFinishedPanel" sibling when the news item ends within a day. makeHelpWindow turns
 * dataControlScript.help into category and entry rows named by zero-padded order keys, then
 * repositions the grid's UITable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class windowGeneratorScript : MonoBehaviour
{
	public virtual IEnumerator bannerReplace4(int width, int height, string image_num, UISprite bannerSprite, bool downLoad)
	{
		if (downLoad)
		{
			// When downLoad is true, the atlas lookup below runs only after loadBannerTexture4
			// finishes. When it is false, the lookup relies on an atlas object that is already
			// there.
			yield return StartCoroutine_Auto(((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture4(width, height, image_num, true));
		}
		// The child name is "banner" followed by image_num, so image_num "12" looks for
		// "banner12".
		if ((bool) ((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(RuntimeServices.op_Addition("banner", image_num)))
		{
			bannerSprite.atlas = (UIAtlas) ((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(RuntimeServices.op_Addition("banner", image_num)).gameObject.GetComponent(typeof(UIAtlas));
			// This variant always uses the sprite name "NipponEve_banner", while bannerReplaceNew
			// uses "banner".
			bannerSprite.spriteName = "NipponEve_banner";
		}
		else
		{
			// If the atlas is missing, the coroutine ends and leaves the sprite unchanged.
			yield break;
		}
	}

	public virtual IEnumerator bannerReplaceNew(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad)
	{
		if (downLoad)
		{
			yield return StartCoroutine_Auto(((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).loadBannerTexture5(width, height, newsObj["image_num"].ToString(), true));
		}
		// The image number comes from newsObj["image_num"], so a news object without that key
		// throws here.
		if ((bool) ((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(RuntimeServices.op_Addition("banner", newsObj["image_num"].ToString())))
		{
			bannerSprite.atlas = (UIAtlas) ((dataControlScript) gameObject.GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(RuntimeServices.op_Addition("banner", newsObj["image_num"].ToString())).gameObject.GetComponent(typeof(UIAtlas));
			bannerSprite.spriteName = "banner";
		}
		else
		{
			// Leaving early here also skips the end_time panel check below.
			yield break;
		}
		if (newsObj.ContainsKey("end_time"))
		{
			// The clock is shifted by gameControlScript.timeShift seconds and moved one day ahead.
			// If end_time is 20:00 tomorrow, the check passes from 20:00 today onward.
			// DateTime.Parse throws if end_time is not readable as a date.
			if (DateTime.Now.AddSeconds((double) gameControlScript.timeShift).AddDays(1.0) >= DateTime.Parse(newsObj["end_time"].ToString()))
			{
				// Both branches first check that the optional panel exists, so banners without one
				// are skipped.
				if ((bool) bannerSprite.transform.parent.Find("almostFinishedPanel"))
				{
					bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
				}
			}
			else if ((bool) bannerSprite.transform.parent.Find("almostFinishedPanel"))
			{
				bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
			}
		}
	}

	public virtual void makeHelpWindow(Transform otherHelpListPanel, UIDraggableCamera camera)
	{
		Transform categoryPrefab = ((loadControlScript) gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("helpCategoryPrefab");
		Transform infoPrefab = ((loadControlScript) gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("helpInfoPrefab");
		Transform gridPrefab = ((loadControlScript) gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("helpGridPrefab");
		// The grid is placed under otherHelpListPanel at this fixed local offset and wired to the
		// drag camera.
		Transform grid = checkAndMakeGridWithDragCamera(gridPrefab, otherHelpListPanel, new Vector3(-286.5f, 80f, (float) 0), camera);
		Dictionary<string, object> category;
		string order;
		Transform item;
		List<object> entries;
		Dictionary<string, object> entry;
		System.Collections.IEnumerator categoryEnumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.help);
		while (categoryEnumerator.MoveNext())
		{
			object current = categoryEnumerator.Current;
			if (!(current is Dictionary<string, object>))
			{
				current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
			}
			category = (Dictionary<string, object>) current;
			// category_order is scaled by 1000, so order 3 becomes "3000" and then "03000" after
			// padding. With five digits, string order matches number order for values below
			// 100000.
			order = (UnityScript.Lang.UnityBuiltins.parseInt(category["category_order"].ToString()) * 1000).ToString();
			UnityRuntimeServices.Update(categoryEnumerator, category);
			while (order.Length < 5)
			{
				order = RuntimeServices.op_Addition("0", (string) order);
			}
			// Each row is parented to the grid and reset to zero local position and unit scale. It
			// is then linked to the drag camera and given its title.
			item = UnityEngine.Object.Instantiate(categoryPrefab) as Transform;
			item.gameObject.name = order;
			item.transform.parent = grid.transform;
			item.transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
			item.transform.localScale = new Vector3((float) 1, (float) 1, (float) 1);
			((UIDragCamera) item.gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = camera;
			((UILabel) ((Transform) item.transform.Find("helpListTitleLabel")).gameObject.GetComponent(typeof(UILabel))).text = category["category_name"].ToString();
			UnityRuntimeServices.Update(categoryEnumerator, category);
			// A category without category_data gets only its header row.
			if (category.ContainsKey("category_data"))
			{
				object data = category["category_data"];
				if (!(data is List<object>))
				{
					data = (List<object>) RuntimeServices.Coerce(data, typeof(List<object>));
				}
				entries = (List<object>) data;
				UnityRuntimeServices.Update(categoryEnumerator, category);
				System.Collections.IEnumerator entryEnumerator = UnityRuntimeServices.GetEnumerator(entries);
				while (entryEnumerator.MoveNext())
				{
					object value = entryEnumerator.Current;
					if (!(value is Dictionary<string, object>))
					{
						value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
					}
					entry = (Dictionary<string, object>) value;
					// order is not reset for each entry, so title_order values add up. In category
					// 3, entries with title_order 1 and 2 get "03001" and then "03003".
					order = (UnityScript.Lang.UnityBuiltins.parseInt(order) + UnityScript.Lang.UnityBuiltins.parseInt(entry["title_order"].ToString())).ToString();
					UnityRuntimeServices.Update(entryEnumerator, entry);
					while (order.Length < 5)
					{
						order = RuntimeServices.op_Addition("0", (string) order);
					}
					// Entry rows use infoPrefab and add a description label under
					// togglePanel/helpLabel.
					item = UnityEngine.Object.Instantiate(infoPrefab) as Transform;
					item.gameObject.name = order;
					item.transform.parent = grid.transform;
					item.transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
					item.transform.localScale = new Vector3((float) 1, (float) 1, (float) 1);
					((UIDragCamera) item.gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = camera;
					((UILabel) ((Transform) item.transform.Find("helpListTitleLabel")).gameObject.GetComponent(typeof(UILabel))).text = entry["title"].ToString();
					UnityRuntimeServices.Update(entryEnumerator, entry);
					((UILabel) ((Transform) item.transform.Find("togglePanel/helpLabel")).gameObject.GetComponent(typeof(UILabel))).text = entry["desc"].ToString();
					// setLink runs on the label only after its description text has been assigned.
					UnityRuntimeServices.Update(entryEnumerator, entry);
					((addLinkToLabelScript) ((Transform) item.transform.Find("togglePanel/helpLabel")).gameObject.GetComponent(typeof(addLinkToLabelScript))).setLink();
				}
			}
		}
		((UITable) grid.GetComponent(typeof(UITable))).Reposition();
	}
}
