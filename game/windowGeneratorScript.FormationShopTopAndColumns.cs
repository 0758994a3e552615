/*
 * Builds three scroll-list screens from server dictionaries: the formation shop list, the column
 * list, and a single column's body page. Each list row gets a child name made from its inverted
 * start date plus its id, so ordinal name order puts the latest start first. That name lets the
 * column list sort itself through its grid, and lets the formation list reuse existing rows on a
 * later call. Banner and profile images load in coroutines started here. The fill code returns
 * before those coroutines finish. "New" markers compare start dates against local time shifted by
 * gameControlScript.timeShift.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class windowGeneratorScript : MonoBehaviour
{
	/// <summary>
	/// Fills the formation shop grid with one row per entry in formList and returns the "new" icon
	/// objects of rows that started within the last 10 days; the icons are only collected, not
	/// switched on here. Every entry needs form_id, form_name, start_date and release_flg keys.
	/// When start_date is non-null it must read "yyyy-mm-dd hh:mm:ss", or the split indexing or the
	/// DateTime constructor throws.
	/// </summary>
	public virtual List<object> makeFormShopTopList(Dictionary<string, object> formList)
	{
		Transform gridPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("formShopTopGrid");
		Transform displayPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("shopTopDisplayPrefab");
		// The grid is shifted to x = -15 and its sibling "Camera" to y = -296 on every call, so
		// repeated calls leave the same layout.
		Transform grid = checkAndMakeGrid(gridPrefab, formShopTopList, 0f);
		Vector3 gridPosition = grid.transform.localPosition;
		gridPosition.x = -15f;
		grid.transform.localPosition = gridPosition;
		Vector3 cameraPosition = grid.transform.parent.Find("Camera").transform.localPosition;
		cameraPosition.y = -296f;
		grid.transform.parent.Find("Camera").transform.localPosition = cameraPosition;
		// Both dictionaries are used only as id sets built from the coach's comma-separated lists;
		// the key and value are the same id.
		Dictionary<string, object> veryGoodForms = new Dictionary<string, object>();
		Dictionary<string, object> goodForms = new Dictionary<string, object>();
		string[] formIds = dataControlScript.coach["very_good_form_ids"].ToString().Split(char.Parse(","));
		foreach (string formId in formIds)
		{
			veryGoodForms[formId] = formId;
		}
		formIds = dataControlScript.coach["good_form_ids"].ToString().Split(char.Parse(","));
		foreach (string formId in formIds)
		{
			goodForms[formId] = formId;
		}
		List<object> newIcons = new List<object>();
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)formList.Values);
		while (enumerator.MoveNext())
		{
			Dictionary<string, object> form = (Dictionary<string, object>)enumerator.Current;
			string[] dateParts = null;
			string[] timeParts = null;
			string name;
			if (!RuntimeServices.EqualityOperator(form["start_date"], null))
			{
				string startDate = form["start_date"].ToString();
				UnityRuntimeServices.Update(enumerator, form);
				string[] dateAndTime = startDate.Split(char.Parse(" "));
				dateParts = dateAndTime[0].Split(char.Parse("-"));
				timeParts = dateAndTime[1].Split(char.Parse(":"));
				// Each date and time part is subtracted from a ceiling and zero-padded, so later
				// dates give smaller strings. For example, "2023-05-10 08:30:00" with form_id 7
				// gives 477, 7, 21, 16, 30, 60 and id 7, which pad to "0477_07_21_16_30_60_0007".
				name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition((2500 - UnityBuiltins.parseInt(dateParts[0])).ToString("0000"), "_"), (12 - UnityBuiltins.parseInt(dateParts[1])).ToString("00")), "_"), (31 - UnityBuiltins.parseInt(dateParts[2])).ToString("00")), "_"), (24 - UnityBuiltins.parseInt(timeParts[0])).ToString("00")), "_"), (60 - UnityBuiltins.parseInt(timeParts[1])).ToString("00")), "_"), (60 - UnityBuiltins.parseInt(timeParts[2])).ToString("00")), "_"), UnityBuiltins.parseInt(form["form_id"].ToString()).ToString("0000"));
				UnityRuntimeServices.Update(enumerator, form);
			}
			else
			{
				// A form without a start date gets the maximum "2500" prefix, so it orders after
				// any dated form whose year is above 500. Its form_id is appended unpadded.
				name = RuntimeServices.op_Addition(RuntimeServices.op_Addition("2500_12_31_24_60_60", "_"), form["form_id"].ToString());
				UnityRuntimeServices.Update(enumerator, form);
			}
			Transform item;
			// A row already under the grid with this name is reused and reactivated rather than
			// duplicated. This relies on the name being unique per form through the form_id
			// suffix.
			if ((bool)grid.transform.Find(name))
			{
				item = grid.transform.Find(name).transform;
				item.gameObject.SetActive(true);
			}
			else
			{
				item = (UnityEngine.Object.Instantiate(displayPrefab) as Transform);
				item.name = name;
				item.transform.parent = grid.transform;
				item.transform.localPosition = new Vector3(0f, 0f, 0f);
				item.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			((UIDragCamera)item.gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = (UIDraggableCamera)grid.parent.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera));
			// The info button is hidden, but its formUniqueID label is still filled below so the
			// id stays on the row.
			item.transform.Find("formationInfoPrefab/infoButton").gameObject.SetActive(false);
			((UILabel)item.transform.Find("formationInfoPrefab/infoButton/formUniqueID").gameObject.GetComponent(typeof(UILabel))).text = form["form_id"].ToString();
			UnityRuntimeServices.Update(enumerator, form);
			((UILabel)item.transform.Find("formationInfoPrefab/formationImagePrefab/formUniqueID").gameObject.GetComponent(typeof(UILabel))).text = form["form_id"].ToString();
			UnityRuntimeServices.Update(enumerator, form);
			((objectInfoScript)item.gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityBuiltins.parseInt(form["form_id"].ToString());
			UnityRuntimeServices.Update(enumerator, form);
			((UILabel)item.transform.Find("formationInfoPrefab/formationNameLabel").gameObject.GetComponent(typeof(UILabel))).text = form["form_name"].ToString();
			UnityRuntimeServices.Update(enumerator, form);
			((editControlScript)gameObject.GetComponent(typeof(editControlScript))).formationDotReplaceForShop(item.transform.Find("formationInfoPrefab/formationImagePrefab").gameObject, form);
			UnityRuntimeServices.Update(enumerator, form);
			// Only a release_flg equal to "1" uncovers the formation image; any other value,
			// including null, keeps the cover panel shown.
			if (RuntimeServices.EqualityOperator(form["release_flg"], "1"))
			{
				item.transform.Find("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(false);
			}
			else
			{
				item.transform.Find("formationInfoPrefab/formationImagePrefab/coverPanel").gameObject.SetActive(true);
			}
			// The very-good mark wins when an id is in both coach lists; ids in neither list hide
			// the mark object entirely.
			if (veryGoodForms.ContainsKey(form["form_id"].ToString()))
			{
				item.transform.Find("goodMark").gameObject.SetActive(true);
				((UISprite)item.transform.Find("goodMark/mark").gameObject.GetComponent(typeof(UISprite))).spriteName = "formation_popup_mark_verygood";
			}
			else if (goodForms.ContainsKey(form["form_id"].ToString()))
			{
				item.transform.Find("goodMark").gameObject.SetActive(true);
				((UISprite)item.transform.Find("goodMark/mark").gameObject.GetComponent(typeof(UISprite))).spriteName = "formation_popup_mark_good";
			}
			else
			{
				item.transform.Find("goodMark").gameObject.SetActive(false);
			}
			// dateParts is non-null only for forms that had a start date, so undated forms never
			// get a new icon.
			if (dateParts != null)
			{
				DateTime startTime = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
				// The row counts as new while start + 10 days is at or after the shifted current
				// time. For example, a start of the 1st at 00:00 stays new until the 11th at
				// 00:00.
				DateTime newUntil = startTime.AddDays(10.0);
				DateTime now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
				if (newUntil >= now)
				{
					newIcons.Add(item.transform.Find("formationInfoPrefab/newFormIconPrefab").gameObject);
				}
			}
		}
		return newIcons;
	}

	/// <summary>
	/// Adds one button per column type to the column grid, then sorts and repositions the grid so
	/// buttons appear newest first by name. Each type must hold a content_data dictionary with
	/// start_date, seq_id and title, plus a banner_id. Its key must parse as an integer. Unlike the
	/// formation list, nothing is reused here: every key instantiates a new button.
	/// </summary>
	public virtual void makeColumnTopList(Dictionary<string, object> column_type_list)
	{
		Transform gridPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("columnTopGrid");
		Dictionary<string, object> columnTypes = column_type_list;
		Transform grid = checkAndMakeGrid(gridPrefab, columnTopList, 220f);
		GameObject buttonPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadPrefab("columunTopButtonPrefab");
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator((IEnumerable)columnTypes.Keys);
		while (enumerator.MoveNext())
		{
			string key = (string)enumerator.Current;
			Dictionary<string, object> columnType = (Dictionary<string, object>)columnTypes[key];
			UnityRuntimeServices.Update(enumerator, key);
			Dictionary<string, object> contentData = (Dictionary<string, object>)columnType["content_data"];
			string startDate = contentData["start_date"].ToString();
			string[] dateAndTime = startDate.Split(char.Parse(" "));
			string[] dateParts = dateAndTime[0].Split(char.Parse("-"));
			string[] timeParts = dateAndTime[1].Split(char.Parse(":"));
			// Same inverted-date naming as the formation rows, but the key is padded to five
			// digits. For example, key "12" becomes suffix "00012"; UIGrid's name sort then orders
			// buttons by start date, newest first.
			string name = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition((2500 - UnityBuiltins.parseInt(dateParts[0])).ToString("0000"), "_"), (12 - UnityBuiltins.parseInt(dateParts[1])).ToString("00")), "_"), (31 - UnityBuiltins.parseInt(dateParts[2])).ToString("00")), "_"), (24 - UnityBuiltins.parseInt(timeParts[0])).ToString("00")), "_"), (60 - UnityBuiltins.parseInt(timeParts[1])).ToString("00")), "_"), (60 - UnityBuiltins.parseInt(timeParts[2])).ToString("00")), "_"), UnityBuiltins.parseInt(key).ToString("00000"));
			UnityRuntimeServices.Update(enumerator, key);
			GameObject button = (UnityEngine.Object.Instantiate(buttonPrefab) as GameObject);
			button.gameObject.name = name;
			button.transform.parent = grid.transform;
			button.transform.localPosition = new Vector3(0f, 0f, 0f);
			button.transform.localScale = new Vector3(1f, 1f, 1f);
			((objectInfoScript)button.transform.Find("animPanel/Button").gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityBuiltins.parseInt(contentData["seq_id"].ToString());
			Dictionary<string, object> bannerData = new Dictionary<string, object>();
			bannerData["image_num"] = columnType["banner_id"].ToString();
			Transform banner = button.transform.Find("animPanel/Button/bannerPanel/banner").transform;
			// The banner image is fetched asynchronously at 559 by 225; the button is laid out
			// before the image arrives.
			StartCoroutine_Auto(bannerReplace2(559, 225, bannerData, (UISprite)banner.gameObject.GetComponent(typeof(UISprite)), true, "bannerTop"));
			DateTime startTime = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
			// Columns use a 7-day new window, against 10 days for formations.
			DateTime newUntil = startTime.AddDays(7.0);
			DateTime now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
			string newMark = string.Empty;
			if (newUntil >= now)
			{
				// NGUI color markup: "[ff0000]" starts red text and "[-]" ends it, so only the NEW
				// tag is red before the title.
				newMark = "[ff0000][NEW][-]";
			}
			else
			{
				newMark = string.Empty;
			}
			((UILabel)button.transform.Find("animPanel/LabelPanel/TitleLabel").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(newMark, contentData["title"].ToString());
			((UILabel)button.transform.Find("animPanel/LabelPanel/dateLabel").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ffa900]", UnityBuiltins.parseInt(dateParts[1]).ToString()), languageControlScript.getWord("230")), UnityBuiltins.parseInt(dateParts[2]).ToString()), languageControlScript.getWord("1056")), timeParts[0]), ":"), timeParts[1]), languageControlScript.getWord("1057"));
		}
		((UIGrid)grid.gameObject.GetComponent(typeof(UIGrid))).sorted = true;
		((UIGrid)grid.gameObject.GetComponent(typeof(UIGrid))).Reposition();
	}

	/// <summary>
	/// Fills the column reading page: body text and its touch area, inline banners, the writer
	/// profile block and the header banner and date. columnData must hold mainStr and an integer
	/// allLine line count. banner_list must be keyed "0" to count-1, since a missing key throws.
	/// content_data supplies column_type_id, start_date and title.
	/// </summary>
	public virtual void makeColumnMain(Dictionary<string, object> columnData, Dictionary<string, object> content_data, Dictionary<string, object> banner_list)
	{
		Transform label = columnMainPanel.transform.Find("listPanel/grid/02/LabelPanel/Label").transform;
		string mainText = (string)columnData["mainStr"];
		// The line count drives every vertical size below at 31.3 units per line.
		int lineCount = RuntimeServices.UnboxInt32(columnData["allLine"]);
		((UILabel)label.gameObject.GetComponent(typeof(UILabel))).text = mainText;
		((BoxCollider)columnMainPanel.transform.Find("listPanel/grid/02/LabelPanel").gameObject.GetComponent(typeof(BoxCollider))).center = new Vector3(0f, -((float)lineCount * 31.3f) / 2f, -5f);
		((BoxCollider)columnMainPanel.transform.Find("listPanel/grid/02/LabelPanel").gameObject.GetComponent(typeof(BoxCollider))).size = new Vector3(590f, (float)lineCount * 31.3f, 1f);
		// The collider above spans the text height and is centred at minus half of it so it
		// extends downward from the top. For example, 10 lines give a height of 313 and centre y
		// -156.5.
		GameObject bannerPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadPrefab("columnBannerPrefab");
		int count = banner_list.Count;
		for (int i = 0; i < count; i++)
		{
			Dictionary<string, object> bannerInfo = (Dictionary<string, object>)banner_list[i.ToString()];
			GameObject bannerObject = (UnityEngine.Object.Instantiate(bannerPrefab) as GameObject);
			bannerObject.gameObject.name = i.ToString();
			bannerObject.transform.parent = columnMainPanel.transform.Find("listPanel/grid/02/LabelPanel/BannerPanel").transform;
			// Banners of width 500 sit at x 250, and all other widths at x 280. The y position
			// comes straight from banner_pos, so banner_list must already hold laid-out offsets.
			if (UnityBuiltins.parseInt(bannerInfo["width"].ToString()) == 500)
			{
				bannerObject.transform.localPosition = new Vector3(250f, RuntimeServices.UnboxSingle(bannerInfo["banner_pos"]), -2f);
			}
			else
			{
				bannerObject.transform.localPosition = new Vector3(280f, RuntimeServices.UnboxSingle(bannerInfo["banner_pos"]), -2f);
			}
			bannerObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// The banner sprite and its loading base are both scaled to the banner's pixel size.
			// The loading circle is offset by half the width with integer division.
			bannerObject.transform.Find("banner").transform.localScale = new Vector3(RuntimeServices.UnboxSingle(bannerInfo["width"]), RuntimeServices.UnboxSingle(bannerInfo["height"]), 1f);
			bannerObject.transform.Find("loadingPrefab/base").transform.localScale = new Vector3(RuntimeServices.UnboxSingle(bannerInfo["width"]), RuntimeServices.UnboxSingle(bannerInfo["height"]), 1f);
			bannerObject.transform.Find("loadingPrefab/circlePanel").transform.localPosition = new Vector3((float)(-(UnityBuiltins.parseInt(bannerInfo["width"].ToString()) / 2)), -120f, 1f);
			Transform banner = bannerObject.transform.Find("banner").transform;
			Dictionary<string, object> bannerData = new Dictionary<string, object>();
			bannerData["image_num"] = bannerInfo["image_num"].ToString();
			// Each banner loads in its own coroutine at its own size and sprite name. The loop
			// does not wait, so the images may appear in any order.
			StartCoroutine_Auto(bannerReplace2(RuntimeServices.UnboxInt32(bannerInfo["width"]), RuntimeServices.UnboxInt32(bannerInfo["height"]), bannerData, (UISprite)banner.gameObject.GetComponent(typeof(UISprite)), true, bannerInfo["spriteName"].ToString()));
		}
		Dictionary<string, object> columnTypes = dataControlScript.column_type_list;
		object columnTypeId = content_data["column_type_id"];
		// column_type_id may arrive as a non-string, such as a number, so it is coerced to string
		// to match the string keys of dataControlScript.column_type_list.
		if (!(columnTypeId is string))
		{
			columnTypeId = RuntimeServices.Coerce(columnTypeId, typeof(string));
		}
		// An unknown type id throws here, before the profile or header is touched.
		Dictionary<string, object> columnType = (Dictionary<string, object>)columnTypes[(string)columnTypeId];
		Transform profile = columnMainPanel.transform.Find("listPanel/grid/03").transform;
		Transform profileBanner = profile.transform.Find("animPanel/bannerPanel/banner").transform;
		Dictionary<string, object> profileData = new Dictionary<string, object>();
		profileData["image_num"] = columnType["image_num"].ToString();
		// The profile image uses bannerReplace3 at 132 by 241. The header below reuses the list's
		// 559 by 225 bannerReplace2 call with the type's banner_id, so it matches that column's
		// list button.
		StartCoroutine_Auto(bannerReplace3(132, 241, profileData, (UISprite)profileBanner.gameObject.GetComponent(typeof(UISprite)), true, "bannerProfile"));
		Transform header = columnMainPanel.transform.Find("listPanel/grid/01").transform;
		Transform headerBanner = header.transform.Find("animPanel/Button/bannerPanel/banner").transform;
		Dictionary<string, object> headerData = new Dictionary<string, object>();
		headerData["image_num"] = columnType["banner_id"].ToString();
		StartCoroutine_Auto(bannerReplace2(559, 225, headerData, (UISprite)headerBanner.gameObject.GetComponent(typeof(UISprite)), true, "bannerTop"));
		string startDate = content_data["start_date"].ToString();
		string[] dateAndTime = startDate.Split(char.Parse(" "));
		string[] dateParts = dateAndTime[0].Split(char.Parse("-"));
		string[] timeParts = dateAndTime[1].Split(char.Parse(":"));
		DateTime startTime = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
		// The same 7-day new window and date parsing as makeColumnTopList, so the page header and
		// its list button agree on the NEW tag.
		DateTime newUntil = startTime.AddDays(7.0);
		DateTime now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
		string newMark = string.Empty;
		if (newUntil >= now)
		{
			newMark = "[ff0000][NEW][-]";
		}
		else
		{
			newMark = string.Empty;
		}
		((UILabel)header.transform.Find("animPanel/LabelPanel/dateLabel").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ffa900]", UnityBuiltins.parseInt(dateParts[1]).ToString()), languageControlScript.getWord("230")), UnityBuiltins.parseInt(dateParts[2]).ToString()), languageControlScript.getWord("1056")), timeParts[0]), ":"), timeParts[1]), languageControlScript.getWord("1057"));
		((UILabel)header.transform.Find("animPanel/LabelPanel/TitleLabel").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(newMark, content_data["title"]);
		// The profile block is moved to 10 units below the end of the body text. For example, 10
		// lines give y = -(313 + 10) = -323.
		float profileY = -((float)lineCount * 31.3f + 10f);
		Vector3 profilePosition = profile.localPosition;
		profilePosition.y = profileY;
		profile.localPosition = profilePosition;
		((UILabel)profile.transform.Find("animPanel/LabelPanel/desc").gameObject.GetComponent(typeof(UILabel))).text = columnType["writer_description"].ToString();
		((UILabel)profile.transform.Find("animPanel/LabelPanel/name").gameObject.GetComponent(typeof(UILabel))).text = columnType["writer_name"].ToString();
		((objectInfoScript)profile.transform.Find("animPanel/BackNumberButton").gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityBuiltins.parseInt(columnType["column_type_id"].ToString());
	}
}
