/// <summary>
/// Decides which popup a challenge match button opens. onChallengeMatchButton caches controllers
/// from the "gameController" object, records the button's name as the selected challenge id, and
/// starts checkChallenge as a coroutine. checkChallenge reads the cost of item "1" and the user's
/// count of it, clears the button's transition targets, then walks a priority chain: maintenance
/// notice, player-limit popup, start popup, use-drink popup, use-point popup, or buy-point popup.
/// Each chosen popup is assigned to the button's transitionButtonScript, the transition coroutine
/// is awaited, and only after that is the popup's text filled.
/// </summary>
[System.Serializable]
public class startChallengeScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Scene object named "gameController" that carries every controller component cached below.
    /// </summary>
    private UnityEngine.GameObject gameController;
    private challengeControlScript challengeControl;
    private dataControlScript dataControl;
    private UIControlScript UIControl;
    private widgetControlScript widgetControl;
    private UnityEngine.Transform challengePanel;
    /// <summary>
    /// Has to run before checkChallenge, which uses UIControl, widgetControl, challengePanel and
    /// gameController; onChallengeMatchButton calls it on every press.
    /// </summary>
    public virtual void setVal()
    {
        this.gameController = UnityEngine.GameObject.Find("gameController");
        this.challengeControl = (challengeControlScript)(object)this.gameController.GetComponent(typeof(challengeControlScript));
        this.dataControl = (dataControlScript)(object)this.gameController.GetComponent(typeof(dataControlScript));
        this.UIControl = (UIControlScript)(object)this.gameController.GetComponent(typeof(UIControlScript));
        this.widgetControl = (widgetControlScript)(object)this.gameController.GetComponent(typeof(widgetControlScript));
        this.challengePanel = this.UIControl.challengePanel;
    }
    public virtual void onChallengeMatchButton(UnityEngine.GameObject button)
    {
        this.setVal();
        // The button's name doubles as the challenge id, used here and as the key into
        // dataControlScript.challenge.
        this.challengeControl.setSelectChallengeID(((UnityEngine.Object)button).name);
        this.StartCoroutine_Auto(this.checkChallenge(button));
    }
    public virtual System.Collections.IEnumerator checkChallenge(UnityEngine.GameObject button)
    {
        object itemData = DataControlBase.item[(object)"1"];
        if (!(itemData is System.Collections.Generic.Dictionary<string, object>))
            itemData = Boo.Lang.Runtime.RuntimeServices.Coerce(itemData, typeof(System.Collections.Generic.Dictionary<string, object>));
        System.Collections.Generic.Dictionary<string, object> item = (System.Collections.Generic.Dictionary<string, object>)itemData;
        // Cost of item "1", compared later with the user's fb_point.
        int itemCost = UnityScript.Lang.UnityBuiltins.parseInt(item["cost"].ToString());
        int itemCount = default(int);
        // The owned count stays 0 when the user has no entry for item "1".
        if (DataControlBase.user_item.ContainsKey((object)"1"))
        {
            object userItemData = DataControlBase.user_item[(object)"1"];
            if (!(userItemData is System.Collections.Generic.Dictionary<string, object>))
                userItemData = Boo.Lang.Runtime.RuntimeServices.Coerce(userItemData, typeof(System.Collections.Generic.Dictionary<string, object>));
            // From here item refers to the user's entry rather than the master item; the cost was
            // already read above.
            item = (System.Collections.Generic.Dictionary<string, object>)userItemData;
            itemCount = UnityScript.Lang.UnityBuiltins.parseInt(item["item_count"].ToString());
        }
        else
            itemCount = 0;
        ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[0];
        ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = null;
        // The openUI and openPopUp resets just above mean only the popup chosen below is opened by
        // the transition.
        object challengeData = dataControlScript.challenge[(object)((UnityEngine.Object)button).name];
        if (!(challengeData is System.Collections.Generic.Dictionary<string, object>))
            challengeData = Boo.Lang.Runtime.RuntimeServices.Coerce(challengeData, typeof(System.Collections.Generic.Dictionary<string, object>));
        System.Collections.Generic.Dictionary<string, object> challengeObj = (System.Collections.Generic.Dictionary<string, object>)challengeData;
        object masterData = challengeObj["master"];
        if (!(masterData is System.Collections.Generic.Dictionary<string, object>))
            masterData = Boo.Lang.Runtime.RuntimeServices.Coerce(masterData, typeof(System.Collections.Generic.Dictionary<string, object>));
        System.Collections.Generic.Dictionary<string, object> challengeMaster = (System.Collections.Generic.Dictionary<string, object>)masterData;
        // Maintenance applies when maintenance_detail is non-null and its "challenge" value equals
        // 1; then only an info popup with word 689 is shown and no transition runs.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)dataControlScript.maintenance_detail, (object)null) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["challenge"], (object)1))
        {
            yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(this.UIControl.openInfoPopUp(languageControlScript.getWord("689")));
        }
        else
            if (dataControlScript.playerCnt >= UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["max_player_cnt"].ToString()))
            {
                ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((scoutControlScript)(object)this.gameController.GetComponent(typeof(scoutControlScript))).scoutPopUpPlayerMax;
                // Reached when playerCnt is at or above the user's max_player_cnt; the scout
                // player-max popup is opened instead of any challenge popup.
                yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
            else
                if (UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["challenge_point"].ToString()) >= UnityScript.Lang.UnityBuiltins.parseInt(challengeMaster["play_cost"].ToString()))
                {
                    ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpStart")).gameObject;
                    // Start popup when challenge_point covers play_cost, for example 5 against 5;
                    // yielding on the coroutine holds the next step until doTransition finishes.
                    yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

                    // The button name is passed so the start popup's children receive this
                    // challenge's id.
                    this.widgetControl.setTextInChildren(((UnityEngine.Object)button).name.ToString(), ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpStart")).gameObject);
                }
                else
                    if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)item, (object)null) && itemCount >= 1)
                    {
                        ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpUseDrink")).gameObject;
                        // Points fall short but at least one item "1" is owned, so the use-drink
                        // popup is chosen.
                        yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

                        // The item id "1" is passed to the popup's children rather than the
                        // challenge id.
                        this.widgetControl.setTextInChildren("1", ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpUseDrink")).gameObject);
                    }
                    else
                        if (UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) >= itemCost)
                        {
                            ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint")).gameObject;
                            // No item owned but fb_point covers itemCost; for example
                            // challenge_point 3, play_cost 5, no item, fb_point 10 and itemCost 8
                            // end here, and the cost label reads "8" followed by word 690.
                            yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

                            ((UILabel)(object)((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint/costLabel")).gameObject.GetComponent(typeof(UILabel))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition((object)itemCost, languageControlScript.getWord("690"));
                            this.widgetControl.setTextInChildren("1", ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpUsePoint")).gameObject);
                        }
                        else
                        {
                            ((transitionButtonScript)(object)button.GetComponent(typeof(transitionButtonScript))).openPopUp = ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpBuyPoint")).gameObject;
                            // Fallback when none of the earlier conditions hold: the buy-point
                            // popup is opened.
                            yield return (UnityEngine.Coroutine)this.StartCoroutine_Auto(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());

                            this.widgetControl.setTextInChildren("1", ((UnityEngine.Component)this.challengePanel.Find("challengePopUpPanel/challengePopUpBuyPoint")).gameObject);
                        }
    }
    public virtual void Main()
    {
    }
}
