/*
 * Handles the supporter-sharing buttons: each share handler builds a message from preText,
 * localized words and supporterID, escapes it into a share address chosen by operating system,
 * logs it and opens it with Application.OpenURL. setData supplies the two strings, so it has to
 * run before a button is pressed for the message to contain them. On enable, the static
 * dataControlScript.specialFlag decides whether the store button is shown, and all four buttons
 * get fixed local positions.
 */
using UnityEngine;

[System.Serializable]
public class sharedButtonSupporterEvent : MonoBehaviour{
	public string preText = "";

	public string supporterID = "";
	public GameObject gameController;

    // ライン・ツイッター・フェイスブックボタン
    public GameObject lineButton;
    public GameObject twitterButton;
    public GameObject faceBookButton;
    public GameObject storeButton;


	public virtual void  Start (){
        // Looked up by scene object name; the field is not read anywhere else in this class.
        gameController = GameObject.Find( "gameController" ).gameObject;
	}
	
	
	public virtual void  OnEnable (){
        dataControlScript dataController = (dataControlScript)GameObject.Find( "gameController" ).gameObject.GetComponent(typeof(dataControlScript));
        // Only the store button's visibility depends on the flag; the positions set are identical
        // in both branches.
        if(dataControlScript.specialFlag == 1) {
            lineButton.gameObject.SetActive(true);
            twitterButton.gameObject.SetActive(true);
            faceBookButton.gameObject.SetActive(true);
            storeButton.gameObject.SetActive(true);
            
            lineButton.transform.localPosition = new Vector3(79,-694.8f,-4);
            twitterButton.transform.localPosition = new Vector3(231,-694.8f,-4);
            faceBookButton.transform.localPosition = new Vector3(152,-694.8f,-4);
            storeButton.transform.localPosition = new Vector3(155.8f,-771.6f,-4);

        }else {
            lineButton.gameObject.SetActive(true);
            twitterButton.gameObject.SetActive(true);
            faceBookButton.gameObject.SetActive(true);
            storeButton.gameObject.SetActive(false);

            lineButton.transform.localPosition = new Vector3(79,-694.8f,-4);
            twitterButton.transform.localPosition = new Vector3(231,-694.8f,-4);
            faceBookButton.transform.localPosition = new Vector3(152,-694.8f,-4);
            storeButton.transform.localPosition = new Vector3(155.8f,-771.6f,-4);
        }
    }


	//セッタ
	public virtual void setData ( string supporter_id , string  pre_text ){
		supporterID =supporter_id;
		preText = pre_text;
	}

    public virtual void onAppStoreButton( ){
        // Opens the store address held in the static dataControlScript.storeUrl.
        Application.OpenURL( dataControlScript.storeUrl );
    }


	//ツイッター
	public virtual void  onTwitterButton (){
        string urlStr = "";
        // The platform check is a substring test on the operating system description string.
        if(SystemInfo.operatingSystem.Contains( "Android" )) {
            // The whole message is escaped, not the address, so spaces and symbols survive as the
            // text query parameter.
            urlStr = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(preText + languageControlScript.getWord( "1579" ) + supporterID + languageControlScript.getWord( "1580" )  );
        }else {
            urlStr = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(preText + languageControlScript.getWord( "1579" ) + supporterID + languageControlScript.getWord( "1580" ) );
        }
        NDebug.NDebugLog( urlStr );
		Application.OpenURL(urlStr);
	}

	//フェイスブック
	public virtual void  onFaceBookButton (){
        string urlStr = "";
        if(SystemInfo.operatingSystem.Contains( "Android" )) {
            // The feed dialog takes its title from word 955 and its description from preText, word
            // 1579 and supporterID; link and caption differ between Android and other platforms,
            // and every inserted value is escaped.
            urlStr = "https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https://store.example/android&picture=https://images.example/image/145.png&name=" + WWW.EscapeURL( languageControlScript.getWord( "955" ) ) + 
                     "&caption=" + WWW.EscapeURL( "https://short.example/android" ) +
                     "&description=" + WWW.EscapeURL( preText + languageControlScript.getWord( "1579" ) + supporterID ) +
                     "&redirect_uri=https://www.game.example/&display=touch";
        } else {
            urlStr = "https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https://store.example/ios&picture=https://images.example/image/145.png&name=" + WWW.EscapeURL( languageControlScript.getWord( "955" ) ) + 
                                "&caption=" + WWW.EscapeURL( "https://short.example/ios" ) +
                                "&description=" + WWW.EscapeURL( preText + languageControlScript.getWord( "1579" ) + supporterID ) +
                                "&redirect_uri=https://www.game.example/&display=touch";
        }
        NDebug.NDebugLog( urlStr );
        Application.OpenURL(urlStr);
	}

	//ライン
	public virtual void  onLineButton (){
        string urlStr = "";
        if(SystemInfo.operatingSystem.Contains( "Android" )) {
            urlStr = "http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(preText + languageControlScript.getWord( "1579" ) + supporterID );
        }else {
            urlStr = "line://msg/text/" + WWW.EscapeURL(preText + languageControlScript.getWord( "1579" ) + supporterID );
        }
        NDebug.NDebugLog( urlStr );
		Application.OpenURL(urlStr);
	}
}
