/*
 * Fills a questionnaire result screen from a parsed result dictionary, then starts a screen
 * transition. The Init coroutine writes the result text and fills up to two reward slots in
 * itemObjects. It shows an optional featured item on repTarget and builds one ranking card per
 * question from a prefab chosen by its row count, parenting each card under grid. After yielding
 * one frame it asks the grid's UITable to reposition, initializes each card's
 * EnqueteResultCardRanking in question order, and runs the button's transition coroutine. String
 * helpers strip or re-tint a leading bracketed color tag in titles and map rarity ids to labels.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class EnqueteResultPanel : MonoBehaviour
{
	public GameObject result_text;
	public Dictionary<string, object> resultData;
	public List<object> questionList;
	public GameObject[] resultCardPanels;
	public GameObject grid;
	/// <summary>
	/// Reward slots, indexed in item_list order; each needs type1, type2 and type3 children, and at
	/// least two slots are needed when item_list has two or more entries.
	/// </summary>
	public GameObject[] itemObjects;
	/// <summary>
	/// Number of questions, set in Init; bounds the card initialization loop and sizes
	/// resultCardPanels.
	/// </summary>
	public int maxIndex;
	public int currentIndex;
	/// <summary>
	/// Optional target for the featured item; when null, that whole block in Init is skipped.
	/// </summary>
	public GameObject repTarget;
	public EnqueteResultPanel()
	{
		this.resultData = new Dictionary<string, object>();
		this.questionList = new List<object>();
		// Placeholder only; Init replaces this array with one slot per question.
		this.resultCardPanels = new GameObject[1];
	}
	public virtual IEnumerator Init(Dictionary<string, object> enqueteResult, string enqueteType, GameObject button)
	{
		Dictionary<string, object> adChoiceItem = null;
		bool hasAdChoiceItem;
		this.currentIndex = 0;
		this.resultData = enqueteResult;
		// The featured item is used only when the key exists, is non-null and is exactly a
		// string-to-object dictionary; otherwise hasAdChoiceItem stays false and adChoiceItem
		// stays null.
		if (this.resultData.ContainsKey("ad_choice_item") && this.resultData["ad_choice_item"] != null && this.resultData["ad_choice_item"].GetType() == typeof(Dictionary<string, object>))
		{
			object coercedValue = this.resultData["ad_choice_item"];
			if (!(coercedValue is Dictionary<string, object>))
			{
				coercedValue = RuntimeServices.Coerce(coercedValue, typeof(Dictionary<string, object>));
			}
			adChoiceItem = (Dictionary<string, object>)coercedValue;
			hasAdChoiceItem = true;
		}
		else
		{
			hasAdChoiceItem = false;
		}
		// Unlike the other keys, choice_question_list is read without a ContainsKey check, so a
		// result without it throws KeyNotFoundException.
		object coercedValue1 = this.resultData["choice_question_list"];
		if (!(coercedValue1 is List<object>))
		{
			coercedValue1 = RuntimeServices.Coerce(coercedValue1, typeof(List<object>));
		}
		this.questionList = (List<object>)coercedValue1;
		if (this.resultData.ContainsKey("item_list"))
		{
			object coercedValue2 = this.resultData["item_list"];
			if (!(coercedValue2 is List<object>))
			{
				coercedValue2 = RuntimeServices.Coerce(coercedValue2, typeof(List<object>));
			}
			List<object> itemList = (List<object>)coercedValue2;
			int itemIndex = 0;
			foreach (object entry in itemList)
			{
				object coercedValue3 = entry;
				if (!(coercedValue3 is Dictionary<string, object>))
				{
					coercedValue3 = RuntimeServices.Coerce(coercedValue3, typeof(Dictionary<string, object>));
				}
				Dictionary<string, object> item = (Dictionary<string, object>)coercedValue3;
				// Only the first two entries fill slots; itemIndex stops at 2, so later entries
				// are coerced but otherwise ignored.
				if (itemIndex < 2)
				{
					// Entries whose item_type is "2" use the type1 layout (character portrait,
					// cleaned title, rarity); every other type uses type2 with an item sprite
					// looked up by type and id.
					if (item["item_type"].ToString() != "2")
					{
						this.itemObjects[itemIndex].transform.Find("type1").gameObject.SetActive(false);
						this.itemObjects[itemIndex].transform.Find("type2").gameObject.SetActive(true);
						this.itemObjects[itemIndex].transform.Find("type3").gameObject.SetActive(false);
						string itemTitle = item["title"].ToString();
						string spriteName = ((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityScript.Lang.UnityBuiltins.parseInt(item["item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(item["item_id"].ToString()));
						((UISprite)this.itemObjects[itemIndex].transform.Find("type2/item").gameObject.GetComponent(typeof(UISprite))).spriteName = spriteName;
						((UISprite)this.itemObjects[itemIndex].transform.Find("type2/item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
						((UILabel)this.itemObjects[itemIndex].transform.Find("type2/name").gameObject.GetComponent(typeof(UILabel))).text = itemTitle;
						UILabel prop = ((UILabel)this.itemObjects[itemIndex].transform.Find("type2/countLabel/count").gameObject.GetComponent(typeof(UILabel)));
						// item_count may arrive as a number; the Boo runtime coerces it to a
						// string for the label.
						object rightValue = item["item_count"];
						if (!(rightValue is string))
						{
							rightValue = RuntimeServices.Coerce(rightValue, typeof(string));
						}
						prop.text = (string)rightValue;
					}
					else
					{
						this.itemObjects[itemIndex].transform.Find("type1").gameObject.SetActive(true);
						this.itemObjects[itemIndex].transform.Find("type2").gameObject.SetActive(false);
						this.itemObjects[itemIndex].transform.Find("type3").gameObject.SetActive(false);
						((UILabel)this.itemObjects[itemIndex].transform.Find("type1/name").gameObject.GetComponent(typeof(UILabel))).text = this.parseResultItemName(item["title"].ToString());
						UILabel prop1 = ((UILabel)this.itemObjects[itemIndex].transform.Find("type1/countLabel/count").gameObject.GetComponent(typeof(UILabel)));
						object rightValue1 = item["item_count"];
						if (!(rightValue1 is string))
						{
							rightValue1 = RuntimeServices.Coerce(rightValue1, typeof(string));
						}
						prop1.text = (string)rightValue1;
						((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).playerSpriteReplace(item["item_id"].ToString(), this.itemObjects[itemIndex].transform.Find("type1/characterPanel").gameObject, 0);
						((UILabel)this.itemObjects[itemIndex].transform.Find("type1/rare").gameObject.GetComponent(typeof(UILabel))).text = this.rareIDtoRareStr(item["rare"].ToString());
					}
					itemIndex++;
				}
			}
		}
		// Question count fixes how many cards are built and initialized below.
		this.maxIndex = this.questionList.Count;
		this.resultCardPanels = new GameObject[this.maxIndex];
		((UILabel)this.result_text.gameObject.GetComponent(typeof(UILabel))).text = this.resultData["result_text"].ToString();
		if (hasAdChoiceItem && this.repTarget != null)
		{
			((UILabel)this.repTarget.transform.Find("name").gameObject.GetComponent(typeof(UILabel))).text = this.parseResultItemName2(adChoiceItem["title"].ToString(), "[ffd800]");
			// Only the first two lines of the description are used. With fewer than two lines, the
			// title and desc labels keep whatever text they already had.
			string[] descriptionLines = adChoiceItem["description"].ToString().Split(char.Parse("\n"));
			if (descriptionLines.Length >= 2)
			{
				((UILabel)this.repTarget.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = "[33a6ff]" + descriptionLines[0];
				((UILabel)this.repTarget.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = descriptionLines[1];
			}
			((spriteReplaceScript)this.repTarget.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityScript.Lang.UnityBuiltins.parseInt(adChoiceItem["item_id"].ToString());
			((spriteReplaceScript)this.repTarget.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
			// When link_id is present and non-empty, url is read as well and must then exist.
			if (this.resultData.ContainsKey("link_id") && this.resultData["link_id"].ToString() != System.String.Empty)
			{
				((link_id)this.repTarget.transform.Find("goto").gameObject.GetComponent(typeof(link_id))).cgy = this.resultData["link_id"].ToString();
				((link_id)this.repTarget.transform.Find("goto").gameObject.GetComponent(typeof(link_id))).link_url = this.resultData["url"].ToString();
			}
		}
		int panelIndex = 0;
		foreach (object entry in this.questionList)
		{
			object coercedValue4 = entry;
			if (!(coercedValue4 is Dictionary<string, object>))
			{
				coercedValue4 = RuntimeServices.Coerce(coercedValue4, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> question = (Dictionary<string, object>)coercedValue4;
			object coercedValue5 = question["choice_ranking_list"];
			if (!(coercedValue5 is List<object>))
			{
				coercedValue5 = RuntimeServices.Coerce(coercedValue5, typeof(List<object>));
			}
			List<object> rankingList = (List<object>)coercedValue5;
			int rankingCount = rankingList.Count;
			// Rows are the ranking count divided by two, rounded up. For example, 5 rankings give
			// 2 plus 1 for the remainder, so 3 rows load "questionAnswerPanelPrefab3".
			int rowCount = rankingCount / 2;
			if (rankingCount % 2 != 0)
			{
				rowCount++;
			}
			GameObject prefab = (GameObject)Resources.Load("questionAnswerPanelPrefab" + rowCount.ToString());
			GameObject panel = (GameObject)UnityEngine.Object.Instantiate(prefab);
			// panelIndex matches the question's index in questionList, which the card loop below
			// relies on to pair each panel with its question.
			this.resultCardPanels[panelIndex] = panel;
			// The question number is zero-padded to four digits, so 7 becomes "0007" and 12
			// becomes "0012", and the names compare in numeric order as strings.
			panel.gameObject.name = UnityScript.Lang.UnityBuiltins.parseInt(question["question_no"].ToString()).ToString("0000");
			panel.transform.parent = this.grid.transform;
			panel.transform.localScale = new Vector3(1f, 1f, 1f);
			panel.transform.localPosition = new Vector3(0f, 0f, (-1f));
			panelIndex++;
		}
		// Wait one frame after instantiating the panels before repositioning the table and
		// initializing the cards.
		yield return null;
		((UITable)this.grid.gameObject.GetComponent(typeof(UITable))).repositionNow = true;
		int cardIndex = 0;
		while (cardIndex < this.maxIndex)
		{
			EnqueteResultCardRanking resultCardScript = (EnqueteResultCardRanking)this.resultCardPanels[cardIndex].gameObject.GetComponent(typeof(EnqueteResultCardRanking));
			object o = this.questionList[cardIndex];
			if (!(o is Dictionary<string, object>))
			{
				o = RuntimeServices.Coerce(o, typeof(Dictionary<string, object>));
			}
			resultCardScript.init((Dictionary<string, object>)o, enqueteType);
			cardIndex++;
		}
		// The transition starts only after every card has been initialized.
		this.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		yield return null;
	}
	public virtual string rareIDtoRareStr(string id)
	{
		// Ids "1" to "5" map to N, N+, R, R+ and SR; any other string, including unknown ids,
		// falls through to "SR+".
		return id == "1" ? "N" : id == "2" ? "N+" : id == "3" ? "R" : id == "4" ? "R+" : id == "5" ? "SR" : "SR+";
	}
	public virtual string parseResultItemName(string name)
	{
		// Splitting on ']' puts the text after a leading tag in items[1]. For example,
		// "[ff0000]Name" splits into "[ff0000" and "Name". Anything after a second ']' is dropped.
		string[] items = name.Split(char.Parse("]"));
		return items.Length == 1 ? name : items[1];
	}
	public virtual string parseResultItemName2(string name, string colorCode)
	{
		string[] items = name.Split(char.Parse("]"));
		if (items.Length == 1)
		{
			return name;
		}
		// Keeps the original tag, restores its ']' and inserts colorCode. For example,
		// "[ff0000]Name" with "[ffd800]" becomes "[ff0000][ffd800]Name".
		string s1 = items[0] + "]" + colorCode + items[1];
		return s1;
	}
	public virtual void Main()
	{
	}
}
