/*
 * Handles the share, store, data-reset, tweet-event and team-invite buttons of the other-menu
 * screen. The share handlers build a message from a localized word plus the user's invite_id, pick
 * an Android or non-Android URL form, store it in the shared linkURL field and pass it to
 * Application.OpenURL. The coroutine handlers first await a dataControlScript request, then branch
 * on the static dataControlScript.result and build UI only for the values they test.
 * tweetItemReplace and onTweetEventCampaignButton share the PlayerPrefs key tweetEventIDs2: a
 * successful campaign post appends today's event id to it, and tweetItemReplace reads it to decide
 * whether a reward row shows as claimed.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Random=UnityEngine.Random;

public partial class otherControlScript : MonoBehaviour
{
    public virtual void onSendToLineButton()
    {
        // Platform detection here and below is a substring test on the OS description, so any
        // system whose string lacks "Android" takes the second branch.
        if(SystemInfo.operatingSystem.Contains("Android"))
            linkURL = "http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(languageControlScript.getWord("951") + ((Dictionary<string, object>)DataControlBase.user)["invite_id"].ToString());
        else
            linkURL = "line://msg/text/" + WWW.EscapeURL(languageControlScript.getWord("952") + ((Dictionary<string, object>)DataControlBase.user)["invite_id"].ToString());

        Application.OpenURL(linkURL);
    }

    /// <summary>
    /// Both branches use the same tweet-intent URL; only the localized prefix differs by platform
    /// (951 on Android, 952 elsewhere).
    /// </summary>
    public virtual void onSendToTwitterButton()
    {
        if(SystemInfo.operatingSystem.Contains("Android"))
            linkURL = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(languageControlScript.getWord("951") + ((Dictionary<string, object>)DataControlBase.user)["invite_id"].ToString());
        else
            linkURL = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(languageControlScript.getWord("952") + ((Dictionary<string, object>)DataControlBase.user)["invite_id"].ToString());

        Application.OpenURL(linkURL);
    }

    /// <summary>
    /// Builds a feed-dialog URL from fixed query parameters. Only the name, caption and description
    /// values pass through EscapeURL, with name and description taken from localized words 955 and
    /// 956. The branches differ only in the store link and the caption link.
    /// </summary>
    public virtual void onSendToFacebookButton()
    {
        if(SystemInfo.operatingSystem.Contains("Android"))
            linkURL = "https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID"
                +"&link=https://play.google.com/store/apps/details?id=jp.obnovex.pocketsoccerclub"
                +"&picture=http://www.site.example/image/144.png"
                +"&name=" + WWW.EscapeURL(languageControlScript.getWord("955"))
                +"&caption=" + WWW.EscapeURL("http://goo.gl/ZQporo")
                +"&description=" + WWW.EscapeURL(languageControlScript.getWord("956"))
                +"&redirect_uri=http://apps.facebook.com/pocketsoccerclub"
                +"&display=touch" ;
        else
            linkURL = "https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID"
                +"&link=https://itunes.apple.com/jp/app/yu-chengsakkagemu-pokettosakkakurabu/id572515596?mt=8"
                +"&picture=http://www.site.example/image/144.png"
                +"&name=" + WWW.EscapeURL(languageControlScript.getWord("955"))
                +"&caption=" + WWW.EscapeURL("http://itun.es/i6J43QM")
                +"&description=" + WWW.EscapeURL(languageControlScript.getWord("956"))
                +"&redirect_uri=http://apps.facebook.com/pocketsoccerclub"
                +"&display=touch" ;

        Application.OpenURL(linkURL);
    }

    /// <summary>
    /// Opens the URL held in dataControlScript.storeUrl on every platform.
    /// </summary>
    public virtual void onSendToAppStoreButton()
    {
        string storeName = string.Empty;

        if(SystemInfo.operatingSystem.Contains("Android"))
            storeName = "GooglePlay";
        else
            storeName = "AppStore";

        Application.OpenURL(dataControlScript.storeUrl);
    }

    /// <summary>
    /// Opens a fixed store page for a separate app: a Google Play listing on Android and an App
    /// Store review page elsewhere.
    /// </summary>
    public virtual void onDMorningAppStoreButton()
    {
        if(SystemInfo.operatingSystem.Contains("Android"))
            linkURL = "https://play.google.com/store/apps/details?id=jp.co.excite.kodansha.morning.weekly";
        else
            linkURL = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=608757493&mt=8&type=Purple+Software";

        Application.OpenURL(linkURL);
    }

    /// <summary>
    /// Asks the server to reset the game data and acts only on result 1 or -1. Any other value
    /// returns without touching the UI, and the button's transition does not run.
    /// </summary>
    public virtual IEnumerator onDataResetButton(GameObject button)
    {
        yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendResetGameData());
        if(dataControlScript.result == 1)
        {
            // The stored id, every PlayerPrefs key and the cached downloads are cleared before the
            // reload at the end, so the game restarts without them.
            dataControlScript.userID = string.Empty;
            PlayerPrefs.DeleteAll();
            Caching.CleanCache();

            if(SystemInfo.operatingSystem.Contains("Android"))
            {
                PlayerPrefs.DeleteKey("properties_code");
                // On Android, the properties file at the given path is also handed an empty string
                // through saveAndroidUserData.
                GetUserData.saveAndroidUserData("/pokesakaProperties/data", dataControlScript.propertiesFileName, string.Empty);
            }

            // The transition and the popup are awaited, so word 958 is shown before gameReload(0)
            // starts. The reload itself is not awaited.
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("958")));
            StartCoroutine(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).gameReload(0));
        }
        else if(dataControlScript.result == -1)
        {
            // On -1 nothing local is cleared: the screen transitions and word 959 is shown.
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("959")));
        }
    }

    /// <summary>
    /// Opens the tweet event panel: its banner, title, counts, today's reward and the list of the
    /// others (the generator OnTweetEventButtonGenerator); the panel's own button posts the tweet
    /// (onTweetEventCampaignButton).
    /// </summary>
    public virtual IEnumerator onTweetEventButton(GameObject button)
    {
        return new OnTweetEventButtonGenerator(button, this).GetEnumerator();
    }
    
    /// <summary>
    /// Fills one reward row from itemObj and returns the layout it used. It returns 2 for
    /// get_item_type "2" (descPanel1), 1 for descPanel2/item2 and 0 for descPanel2/item1.
    /// nowTweetCount decides, together with the saved event ids, whether the row is stamped as
    /// claimed.
    /// </summary>
    public virtual int tweetItemReplace(Transform target, Dictionary<string, object> itemObj, int nowTweetCount, bool onlydrag)
    {
        Transform targetPanel = null;
        int trueOrFalse = 0;

        if(itemObj["get_item_type"].ToString() != "2")
        {
            target.transform.Find("animPanel/descPanel1").gameObject.SetActive(false);
            target.transform.Find("animPanel/descPanel2").gameObject.SetActive(true);
            
            // item2 is chosen for ids 11 to 14, for types 4 and 5, and for type 1 with id 1.
            // Example: type 3 with id 12 gives item2 and returns 1, while type 3 with id 2 gives
            // item1 and returns 0.
            if(itemObj["get_item_id"].ToString() == "11" || itemObj["get_item_id"].ToString() == "12" || itemObj["get_item_id"].ToString() == "13" || itemObj["get_item_id"].ToString() == "14" || itemObj["get_item_type"].ToString() == "4" || itemObj["get_item_type"].ToString() == "5" || (itemObj["get_item_type"].ToString() == "1" && itemObj["get_item_id"].ToString() == "1"))
            {
                target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(true);
                target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(false);
                targetPanel = target.transform.Find("animPanel/descPanel2/item2").transform;
                trueOrFalse = 1;
            }
            else
            {
                target.transform.Find("animPanel/descPanel2/item2").gameObject.SetActive(false);
                target.transform.Find("animPanel/descPanel2/item1").gameObject.SetActive(true);
                targetPanel = target.transform.Find("animPanel/descPanel2/item1").transform;
                trueOrFalse = 0;
            }
        }
        else
        {
            target.transform.Find("animPanel/descPanel1").gameObject.SetActive(true);
            target.transform.Find("animPanel/descPanel2").gameObject.SetActive(false);
            targetPanel = target.transform.Find("animPanel/descPanel1").transform;
            trueOrFalse = 2;
        }
        // The description fills the title and desc labels only when splitting on spaces gives
        // exactly two parts. "A B" sets A and B, while "A B C" leaves both labels as they were.
        // player_id is set before characterReplace so the replacement uses this row's id.
        if(itemObj["get_item_type"].ToString() == "2")
        {
            ((UILabel)targetPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel))).text = itemObj["title"].ToString();
            string[] words = itemObj["description"].ToString().Split(' ');
            if(words.Length == 2)
            {
                ((UILabel)targetPanel.transform.Find("title").gameObject.GetComponent(typeof(UILabel))).text = words[0];
                ((UILabel)targetPanel.transform.Find("desc").gameObject.GetComponent(typeof(UILabel))).text = words[1];
            }
            ((spriteReplaceScript)targetPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = int.Parse(itemObj["get_item_id"].ToString());
            ((spriteReplaceScript)targetPanel.transform.Find("characterPanel").gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
        }
        else
        {
            // Name and sprite come from widgetControlScript keyed by the (type, id) pair.
            // MakePixelPerfect then sizes the sprite to the newly set image.
            UILabel uiLabel = (UILabel)targetPanel.transform.Find("name").gameObject.GetComponent(typeof(UILabel));
            uiLabel.text = (string)((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).getItemName(int.Parse(itemObj["get_item_type"].ToString()), int.Parse(itemObj["get_item_id"].ToString()));
            ((UISprite)targetPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(int.Parse(itemObj["get_item_type"].ToString()), int.Parse(itemObj["get_item_id"].ToString()));
            ((UISprite)targetPanel.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
        }
        // The count and tweet labels get NGUI colour-tag prefixes, so the bracketed hex is a
        // colour and not visible text.
        Debug.Log(itemObj["get_comment"]);
        ((UILabel)targetPanel.transform.Find("count").gameObject.GetComponent(typeof(UILabel))).text = "[ffc600]"+itemObj["get_item_count"].ToString();
        ((UILabel)targetPanel.transform.Find("tweet").gameObject.GetComponent(typeof(UILabel))).text = "[8dff13]"+itemObj["tweet_count"].ToString();

        // Becomes true when any id saved in tweetEventIDs2 equals any id in the row's
        // comma-separated event_ids. For example, saved "3,7" and row "5,7" match on 7. Without
        // the key the row is never marked claimed.
        bool trueOrFalse2 = false;
        if(PlayerPrefs.HasKey("tweetEventIDs2"))
        {
            string event_id_str = PlayerPrefs.GetString("tweetEventIDs2");
            string[] event_ids = event_id_str.Split(',');
            
            foreach(string str in event_ids)
            {
                string[] s = itemObj["event_ids"].ToString().Split(',');
                foreach(string sa in s)
                {
                    if(str == sa)
                        trueOrFalse2 = true;
                }
                if(trueOrFalse2)
                    break;
            }
        }

        int tweet_count = int.Parse(itemObj["tweet_count"].ToString());
        // Both conditions are required. For example, tweet_count 3 with nowTweetCount 5 and a
        // matching id shows GetStamp and back2, but tweet_count 6 with the same inputs shows back
        // and hides the stamp.
        if((tweet_count <= nowTweetCount) && trueOrFalse2 != false)
        {
            targetPanel.transform.Find("GetStamp").gameObject.SetActive(true);
            // Keeps the stamp's x and y and sets only its local z to -12.
            int temp = -12;
            Vector3 pos2;
            Vector3 pos = targetPanel.transform.Find("GetStamp").transform.localPosition;
            pos.z = pos2.z = temp;
            targetPanel.transform.Find("GetStamp").transform.localPosition = pos2 = pos;
            targetPanel.transform.Find("back2").gameObject.SetActive(true);
            targetPanel.transform.Find("back").gameObject.SetActive(false);
        }
        else
        {
            targetPanel.transform.Find("GetStamp").gameObject.SetActive(false);
            targetPanel.transform.Find("back2").gameObject.SetActive(false);
            targetPanel.transform.Find("back").gameObject.SetActive(true);
        }

        return trueOrFalse;
    }

    /// <summary>
    /// Sets the attention text and stretches the back sprite's y scale to fit it. The text is split
    /// on the literal two-character sequence backslash-n, not on a real newline, and the height is
    /// 94 plus 22 per part. Two escaped breaks give 3 parts and 94 + 66 = 160.
    /// </summary>
    public virtual void tweetAttentionReplace(Transform target, Dictionary<string, object> eventObj)
    {
        ((UILabel)target.transform.Find("animPanel/Label").gameObject.GetComponent(typeof(UILabel))).text = eventObj["attention"].ToString();
        string temp = eventObj["attention"].ToString();
        string[] words = temp.Split(new string[]{"\\n"}, StringSplitOptions.None);
        Debug.Log("length::" + words.Length);
        float length = words.Length;

        float height = 94 + length*22;
        Vector3 size;
        Vector3 size2 = target.transform.Find("animPanel/back").transform.localScale;
        size2.y = size.y = height;
        target.transform.Find("animPanel/back").transform.localScale = size = size2;
    }

    /// <summary>
    /// Registers the tweet with the server, and only on result 1 records today's event id, opens
    /// the tweet intent and raises the two shown counts.
    /// </summary>
    public virtual IEnumerator onTweetEventCampaignButton(GameObject button)
    {
        Debug.Log("OnTweet!!!!");
        // The button must sit four levels below the panel that holds the count labels.
        Transform targetPanel = button.transform.parent.parent.parent.parent;
        
        yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendOnTweetEventButton());
        
        // The saved event list below feeds the claimed-reward check of tweetItemReplace.
        if(dataControlScript.result == 1)
        {
            // Today's id is appended only if it is not already in the comma list, so repeated
            // posts add no duplicates. For example, saved "3,7" with today 9 becomes "3,7,9",
            // while today 7 leaves it unchanged.
            if(PlayerPrefs.HasKey("tweetEventIDs2"))
            {
                string event_id_str = PlayerPrefs.GetString("tweetEventIDs2");
                string[] event_ids = event_id_str.Split(',');
                bool search_flg = false;
                for(int i=0;i<event_ids.Length;i++)
                    if(event_ids[i]==dataControlScript.todaysTweetEventID)
                        search_flg = true;
                if(!search_flg)
                    event_id_str = event_id_str + "," + dataControlScript.todaysTweetEventID;

                PlayerPrefs.SetString("tweetEventIDs2", event_id_str);
            }
            else
                PlayerPrefs.SetString("tweetEventIDs2", dataControlScript.todaysTweetEventID);
            
            // The built-in text is used only when tweet_pre_text is absent, null or empty;
            // otherwise the server's text is tweeted.
            Dictionary<string, object> tweetEvent = dataControlScript.tweetEvent["tweet_event"] as Dictionary<string, object>;
            string preText = "ポケサカRTキャンペーン！\n【6/24迄】RTで10名様に10,000円分のiTunes/Google Playギフトコードが当たる！\n新人応援キャンペーン開催中！\n \nサッカーゲーム #ポケサカ\nhttp://www.site.example/";
            if(tweetEvent.ContainsKey("tweet_pre_text") && tweetEvent["tweet_pre_text"] != null && tweetEvent["tweet_pre_text"].ToString() != string.Empty)
                preText = tweetEvent["tweet_pre_text"].ToString();
            this.linkURL = "https://twitter.com/intent/tweet?text=" + WWW.EscapeURL(preText);
            
            Application.OpenURL(this.linkURL);
            
            // The labels show the stored counts plus one and are not refreshed from the server
            // here. A stored tweet_cnt of 4 displays 5.
            int count = int.Parse(dataControlScript.tweetEvent["tweet_cnt"].ToString());
            count ++;
            ((UILabel)targetPanel.transform.Find("todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = count.ToString();
            count = int.Parse(dataControlScript.tweetEvent["total_tweet_cnt"].ToString());
            count ++;
            ((UILabel)targetPanel.transform.Find("totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount").gameObject.GetComponent(typeof(UILabel))).text = count.ToString();
        }
    }

    /// <summary>
    /// Both menu handlers start the target screen's init coroutine without awaiting it and pass the
    /// pressed button along.
    /// </summary>
    public virtual void onOtherAMButton(GameObject button)
    {
        StartCoroutine(((achievementControlScript)gameObject.GetComponent(typeof(achievementControlScript))).achievementInit(button));
    }

    public virtual void onColumnButton(GameObject button)
    {
        StartCoroutine(((columnControlScript)gameObject.GetComponent(typeof(columnControlScript))).columnInit(button));
    }

    /// <summary>
    /// Fetches invite-event data, and on result 1 builds the invite panel under otherPanel. It then
    /// sets the panel and the header as the button's openUI targets, opens the window and fills the
    /// description, dates, banner, store button, counts and item list before the final transition.
    /// </summary>
    public virtual IEnumerator onTeamInviteButton(GameObject button)
    {
        yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetEventInvite());

        if(dataControlScript.result == 1)
        {
            // The panel must exist before the Find calls below, which return null for a missing
            // child.
            yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherTeamInvitePanel", "otherTeamInvitePanel", this.UIControl.otherPanel, "OTHER"));

            StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = this.UIControl.otherPanel.transform.Find("otherTeamInvitePanel").gameObject;
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = this.UIControl.otherPanel.transform.Find("otherHeaderPanel").gameObject;
            Transform otherTeamInvitePanel = this.UIControl.otherPanel.transform.Find("otherTeamInvitePanel").transform;
            ((UILabel)this.UIControl.otherPanel.transform.Find("otherHeaderPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = string.Empty;

            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());

            // Resets the scroll view to local y 0 and a clip-range centre y of -18. Each opening
            // then starts from the same offset instead of where it was left.
            Vector3 pos;
            Vector3 pos2 = pos = otherTeamInvitePanel.transform.Find("draggablePanel").transform.localPosition;
            int temp = 0;
            pos.y = pos2.y = temp;
            int temp2;
            otherTeamInvitePanel.transform.Find("draggablePanel").transform.localPosition = pos2 = pos;
            Vector4 cRange;
            Vector4 cRange2 = cRange = ((UIPanel)otherTeamInvitePanel.transform.Find("draggablePanel").gameObject.GetComponent(typeof(UIPanel))).clipRange;
            temp2 = -18;
            cRange.y = cRange2.y = temp2;
            ((UIPanel)otherTeamInvitePanel.transform.Find("draggablePanel").gameObject.GetComponent(typeof(UIPanel))).clipRange = cRange2 = cRange;

            Transform targetPanel = otherTeamInvitePanel.transform.Find("draggablePanel/grid").transform;
            Dictionary<string, object> eventInvite = dataControlScript.eventInvite;
            string dateStr;
            string[] dates0;
            string[] dates1;
            string[] dates2;
            string dateStr1;
            string dateStr2;

            ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/hedderAttentionPanel/animPanel/reviewLabel").gameObject.GetComponent(typeof(UILabel))).text = eventInvite["description"].ToString();
            
            // Each date is expected as a date part and a time part separated by a space, split on
            // '-' and ':'. A value Y-M-D h:m:s becomes M, word 230, D, word 229, a space and
            // "h:m". A value without a space throws IndexOutOfRangeException at dates0[1].
            dateStr = eventInvite["start_date"].ToString();
            dates0 = dateStr.Split(' ');
            dates1 = dates0[0].Split('-');
            dates2 = dates0[1].Split(':');
            
            dateStr1 = dates1[1]+languageControlScript.getWord("230")+dates1[2]+languageControlScript.getWord("229")+" "+dates2[0]+":"+dates2[1];
            
            dateStr = eventInvite["end_date"].ToString();
            dates0 = dateStr.Split(' ');
            dates1 = dates0[0].Split('-');
            dates2 = dates0[1].Split(':');
            
            dateStr2 = dates1[1]+languageControlScript.getWord("230")+dates1[2]+languageControlScript.getWord("229")+" "+dates2[0]+":"+dates2[1];
            
            ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/hedderAttentionPanel/animPanel/daysLabel").gameObject.GetComponent(typeof(UILabel))).text = "[00172d]"+dateStr1+"~"+dateStr2;

            // img_num is copied under the image_num key in the shared eventInvite dictionary
            // before bannerReplace gets it. bannerReplace is started without being awaited.
            eventInvite["image_num"] = eventInvite["img_num"];
            StartCoroutine(((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(500, 250, eventInvite, (UISprite)otherTeamInvitePanel.transform.Find("draggablePanel/grid/bannerPanel/animPanel/banner").gameObject.GetComponent(typeof(UISprite)), true));

            // Android gets its own store-button sprite and word 940; other systems get the default
            // sprite and word 451.
            if(SystemInfo.operatingSystem.Contains("Android"))
            {
                ((UISprite)otherTeamInvitePanel.transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "An_other_friend_app_store_button";
                ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("940");
            }
            else
            {
                ((UISprite)otherTeamInvitePanel.transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreButton").gameObject.GetComponent(typeof(UISprite))).spriteName = "other_friend_app_store_button";
                ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("451");
            }

            ((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(string.Empty, otherTeamInvitePanel.gameObject);

            ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/ownInvitePanel/ownInviteCountPanel/Count").gameObject.GetComponent(typeof(UILabel))).text = eventInvite["invite_cnt"].ToString();
            ((UILabel)otherTeamInvitePanel.transform.Find("draggablePanel/grid/totalInvitePanel/totalInviteCountPanel/Count").gameObject.GetComponent(typeof(UILabel))).text = eventInvite["all_invite_cnt"].ToString();
            // The item list is awaited, so it is complete before doTransition shows the panel.
            Transform itemPanel = otherTeamInvitePanel.transform.Find("draggablePanel/grid/totalInvitePanel/itemListPanel").transform;
            
            yield return StartCoroutine(createItemList(itemPanel, eventInvite));

            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
    }
}
