/*
 * Fills a supporter details popup from a data dictionary and sends cooperation requests for that
 * supporter. Init stores the dictionary and controller, then writes the win, lose and draw labels,
 * two ten-slot gauges, the team and player names, the player sprite, the friend star and which of
 * two buttons shows. onCooperate and onCooperateFromFrendList read ids from the stored dictionary,
 * so Init must run first. They differ only in the mode string passed to the request, and on
 * success both refresh the supporter event panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class searchSupporterPopUp : MonoBehaviour
{
	public GameObject gameController;

	public GameObject winCount;

	public GameObject loseCount;

	public GameObject drawCount;

	public GameObject[] fromGauge;

	public GameObject[] toGauge;

	public GameObject userName;

	public GameObject playerPanel;

	public GameObject playerName;

	public GameObject star;

	public GameObject button1;

	public GameObject button2;

	public Dictionary<string, object> supporterData;

	public GameObject anouceLabel;

	public searchSupporterPopUp()
	{
		fromGauge = new GameObject[10];
		toGauge = new GameObject[10];
		supporterData = new Dictionary<string, object>();
	}

	/// <summary>
	/// Every key read here except friend_flg must be present, or the dictionary lookup throws; the
	/// gauges and buttons must also be assigned.
	/// </summary>
	public virtual void Init(GameObject gameControllerInstance, Dictionary<string, object> dic)
	{
		gameController = gameControllerInstance;
		supporterData = dic;
		((UILabel)(UILabel)winCount.gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + dic["win_cnt"].ToString() + languageControlScript.getWord("895");
		((UILabel)(UILabel)loseCount.gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + dic["lose_cnt"] + languageControlScript.getWord("896");
		((UILabel)(UILabel)drawCount.gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + dic["draw_cnt"] + languageControlScript.getWord("897");
		// Counts above 10 are clamped to the ten slots, so 14 lights all ten, while zero or less
		// lights none.
		int fromCount = UnityBuiltins.parseInt(dic["from_count"].ToString());
		if (fromCount > 10)
		{
			fromCount = 10;
		}
		// Slot i gets the lit colour when i is below the count; for example, a count of 3 lights
		// slots 0 to 2 and greys slots 3 to 9.
		for (int i = 0; i < 10; i++)
		{
			if (fromCount > i)
			{
				((UIWidget)(UISprite)fromGauge[i].gameObject.GetComponent(typeof(UISprite))).color = new Color(0.92f, 0.082f, 0.34f, 1f);
			}
			else
			{
				((UIWidget)(UISprite)fromGauge[i].gameObject.GetComponent(typeof(UISprite))).color = new Color(0.3f, 0.3f, 0.3f, 1f);
			}
		}
		// The same clamping and colouring as above, applied to the other gauge.
		int toCount = UnityBuiltins.parseInt(dic["to_count"].ToString());
		if (toCount > 10)
		{
			toCount = 10;
		}
		for (int j = 0; j < 10; j++)
		{
			if (toCount > j)
			{
				((UIWidget)(UISprite)toGauge[j].gameObject.GetComponent(typeof(UISprite))).color = new Color(0.92f, 0.082f, 0.34f, 1f);
			}
			else
			{
				((UIWidget)(UISprite)toGauge[j].gameObject.GetComponent(typeof(UISprite))).color = new Color(0.3f, 0.3f, 0.3f, 1f);
			}
		}
		((UILabel)(UILabel)userName.gameObject.GetComponent(typeof(UILabel))).text = dic["team_name"].ToString();
		// The id is coerced to a string for the sprite swap and parsed separately to an int for
		// the panel's own player_id.
		object playerIdValue = dic["player_id"];
		if (!(playerIdValue is string))
		{
			playerIdValue = RuntimeServices.Coerce(playerIdValue, typeof(string));
		}
		((widgetControlScript)(widgetControlScript)gameController.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace((string)playerIdValue, playerPanel.gameObject, 1);
		((spriteReplaceScript)(spriteReplaceScript)playerPanel.gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(dic["player_id"].ToString());
		((UILabel)(UILabel)playerName.gameObject.GetComponent(typeof(UILabel))).text = dic["player_name"].ToString();
		// The star is optional, and a missing or null friend_flg leaves it in the state it already
		// had; only the string 1 turns it on.
		if ((UnityEngine.Object)star != (UnityEngine.Object)null && dic.ContainsKey("friend_flg") && !RuntimeServices.EqualityOperator(dic["friend_flg"], null))
		{
			if (dic["friend_flg"].ToString() == "1")
			{
				star.gameObject.SetActive(true);
			}
			else
			{
				star.gameObject.SetActive(false);
			}
		}
		// A value of 1 shows the second button and 0 shows the first; any other value leaves both
		// buttons and the label untouched.
		if (dic["cooperation_flg"].ToString() == "1")
		{
			button1.gameObject.SetActive(false);
			button2.gameObject.SetActive(true);
			if ((UnityEngine.Object)anouceLabel != (UnityEngine.Object)null)
			{
				((UILabel)(UILabel)anouceLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1599");
			}
		}
		else if (dic["cooperation_flg"].ToString() == "0")
		{
			button1.gameObject.SetActive(true);
			button2.gameObject.SetActive(false);
			if ((UnityEngine.Object)anouceLabel != (UnityEngine.Object)null)
			{
				((UILabel)(UILabel)anouceLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1424");
			}
		}
	}

	/// <summary>
	/// Runs as a coroutine: it sends the cooperation request with mode 1 and waits for it to finish
	/// before checking the shared static result.
	/// </summary>
	public virtual IEnumerator onCooperate(GameObject button)
	{
		string supporter_event_id = supporterData["supporter_event_id"].ToString();
		string to_os_id = supporterData["os_id"].ToString();
		string to_user_id = supporterData["user_id"].ToString();
		dataControlScript dataControl = (dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript));
		yield return StartCoroutine(dataControl.cooperateExec(supporter_event_id, to_os_id, to_user_id, "1"));
		// Only a result of 1 counts as success; the event panel is then rebuilt from the button
		// and a message is logged, and otherwise nothing happens.
		if (dataControlScript.result == 1)
		{
			UIControlScript uiControl = (UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript));
			supporterEventScript supporterEvent = (supporterEventScript)uiControl.supporterEvnetPanel.gameObject.GetComponent(typeof(supporterEventScript));
			yield return StartCoroutine(supporterEvent.allReplace(button));
			NDebug.NDebugLog(languageControlScript.getWord("1600"));
		}
	}

	/// <summary>
	/// Follows the same flow as onCooperate but sends mode 2.
	/// </summary>
	public virtual IEnumerator onCooperateFromFrendList(GameObject button)
	{
		string supporter_event_id = supporterData["supporter_event_id"].ToString();
		string to_os_id = supporterData["os_id"].ToString();
		string to_user_id = supporterData["user_id"].ToString();
		dataControlScript dataControl = (dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript));
		yield return StartCoroutine(dataControl.cooperateExec(supporter_event_id, to_os_id, to_user_id, "2"));
		if (dataControlScript.result == 1)
		{
			UIControlScript uiControl = (UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript));
			supporterEventScript supporterEvent = (supporterEventScript)uiControl.supporterEvnetPanel.gameObject.GetComponent(typeof(supporterEventScript));
			yield return StartCoroutine(supporterEvent.allReplace(button));
			NDebug.NDebugLog(languageControlScript.getWord("1600"));
		}
	}

	public void Main()
	{
	}
}
