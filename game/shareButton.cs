/*
 * Lays out the social share buttons and opens a share page or app link for the friend ID and
 * lead-in text given to setData. OnEnable shows and places the buttons each time the panel becomes
 * active, and it adds the store button only when specialFlag is 1. Each share handler joins
 * preText, a localized word and friendID, URL-escapes the result, and passes the finished URL to
 * Application.OpenURL.
 */
using UnityEngine; // Added by script
using System;

[Serializable]
public class shareButton : MonoBehaviour
{
    /// <summary>
    /// Filled in Start. OnEnable runs before Start on first activation, so OnEnable looks up
    /// gameController itself instead of using this field.
    /// </summary>
    public GameObject gameController;

    public string preText;
    public string friendID;

    public GameObject lineButton;
    public GameObject twitterButton; 
    public GameObject faceBookButton;
    public GameObject storeButton;

    public shareButton()
    {
        this.preText = string.Empty;
        this.friendID = string.Empty;
    }

    public virtual void Start()
    {
        this.gameController = GameObject.Find("gameController").gameObject;
    }

    public virtual void OnEnable()
    {
        dataControlScript dataControl = (dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript));
        // With the store button shown, the four buttons spread across x from -220.6 to 158.6.
        // Without it, the three share buttons sit centred at x -101, 0 and 103.
        if (dataControlScript.specialFlag == 1) {
			this.lineButton.gameObject.SetActive(true);
            this.twitterButton.gameObject.SetActive(true);
            this.faceBookButton.gameObject.SetActive(true);
            this.storeButton.gameObject.SetActive(true);
            this.lineButton.transform.localPosition = new Vector3(-220.6f, -205, -4);
            this.twitterButton.transform.localPosition = new Vector3(-16.8f, -205, -4);
            this.faceBookButton.transform.localPosition = new Vector3(-119.6f, -205, -4);
            this.storeButton.transform.localPosition = new Vector3(158.6f, -205.6f, -4);
        }
        else
        {
            this.lineButton.gameObject.SetActive(true);
            this.twitterButton.gameObject.SetActive(true);
            this.faceBookButton.gameObject.SetActive(true);
            this.storeButton.gameObject.SetActive(false);
            this.lineButton.transform.localPosition = new Vector3(-101, -205, -4);
            this.twitterButton.transform.localPosition = new Vector3(103, -205, -4);
            this.faceBookButton.transform.localPosition = new Vector3(0, -205, -4);
            this.storeButton.transform.localPosition = new Vector3(158.6f, -205.6f, -4);

        }
    }

    /// <summary>
    /// Must be called before a share button is tapped. Until then both strings stay empty and the
    /// shared text is the localized word alone.
    /// </summary>
    public virtual void setData(String friend_id, String pre_text)
    {
        this.friendID = friend_id;
        this.preText = pre_text;
    }

    public virtual void onAppStoreButton()
    {
        Application.OpenURL(dataControlScript.storeUrl);
    }

    public virtual void onTwitterButton()
    {
        String fixedStr;
        // The platform is detected by the operating system string containing "Android". Both
        // branches build the same tweet text.
        if (SystemInfo.operatingSystem.Contains("Android"))
        {
            fixedStr = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(preText + languageControlScript.getWord("1571") + this.friendID);
        }
        else
        {
            fixedStr = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(preText + languageControlScript.getWord("1571") + this.friendID);
        }
        NDebug.NDebugLog(fixedStr);
        Application.OpenURL(fixedStr);
    }

    public virtual void onFaceBookButton()
    {
        String fixedStr;
        if (SystemInfo.operatingSystem.Contains("Android"))
        {
            // The dialog's name comes from word 955, and its description from preText, word 1575
            // and friendID, each escaped separately. The Android branch and the other branch
            // differ only in the store link and the caption.
            fixedStr = "https://www.facebook.com/dialog/feed?" + "app_id=YOUR_FACEBOOK_APP_ID&link=https://play.google.com/store/apps/details?id=com.example.soccergame&picture=http://media.example/image/145.png&name=" + WWW.EscapeURL(languageControlScript.getWord("955")) +
            "&caption=" + WWW.EscapeURL("https://goo.gl/PKMzI2") +
            "&description=" + WWW.EscapeURL(preText + languageControlScript.getWord("1575") + this.friendID) + "&redirect_uri=http://www.game-site.example/&display=touch";
        }
        else
        {
            fixedStr = "https://www.facebook.com/dialog/feed?" + "app_id=YOUR_FACEBOOK_APP_ID&link=https://itunes.apple.com/jp/app/soccer-game/id000000000?mt=8&picture=http://media.example/image/145.png&name=" + WWW.EscapeURL(languageControlScript.getWord("955")) +
            "&caption=" + WWW.EscapeURL("goo.gl/3dPuqS") +
            "&description=" + WWW.EscapeURL(preText + languageControlScript.getWord("1575") + this.friendID) + "&redirect_uri=http://www.game-site.example/&display=touch";
        }
        Application.OpenURL(fixedStr);
    }

    public virtual void onLineButton()
    {
        String fixedStr;
        if (SystemInfo.operatingSystem.Contains("Android"))
        {
            // On Android this opens a web message address; other systems use the LINE app's own
            // URL scheme. Both carry the same escaped text as the tweet.
            fixedStr = "http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(preText + languageControlScript.getWord("1571") + this.friendID);
        }
        else
        {
            fixedStr = "line://msg/text/" + WWW.EscapeURL(preText + languageControlScript.getWord("1571") + this.friendID);
        }
        Application.OpenURL(fixedStr);
    }

    public virtual void Main()
    {
    }
}
