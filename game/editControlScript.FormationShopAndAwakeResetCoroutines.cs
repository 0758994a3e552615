/*
 * Runs the formation-shop, formation-unlock, long-tap popup and awakening-reset flows of
 * editControlScript as Unity coroutines, each a Boo generator whose enumerator steps through a
 * switch on _state. Yield(n, coroutine) stores the next state and hands Unity a Coroutine, so the
 * next MoveNext runs only once that coroutine has finished. YieldDefault yields null, which waits
 * one frame. The flows pass data through shared fields: keepShopLastButton and keep_form_id are
 * stored by one flow and read by a later one, and the unlock popup writes the form id into its
 * okButton for the OK handler. Server calls report their outcome through the static
 * dataControlScript.result, which each flow checks after the call completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class editControlScript : EditControlBase
{
    internal sealed partial class OnFormShopTopListTabButtonGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// Enumerator for the shop top-list tab coroutine. It builds the list in the first step and
        /// turns the returned icons on one frame later.
        /// </summary>
        [System.Serializable]
        internal sealed class OnFormShopTopListTabButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal string text;

            internal System.Collections.Generic.Dictionary<string, object> data;

            internal System.Collections.Generic.Dictionary<string, object> data2;

            internal System.Collections.Generic.Dictionary<string, object> data3;

            internal string text2;

            internal System.Collections.Generic.Dictionary<string, object> data4;

            internal string text3;

            internal string[] parts;

            internal string[] parts2;

            internal string[] parts3;

            internal System.DateTime time;

            internal System.DateTime time2;

            internal System.DateTime time3;

            internal System.Collections.IEnumerator iterator;

            /// <summary>
            /// Holds the list returned by makeFormShopTopList across the frame wait, so state 2 can
            /// still reach the icons after the yield.
            /// </summary>
            internal System.Collections.Generic.List<object> newIcons;

            internal GameObject newIcon;

            internal System.Collections.IEnumerator newIconEnumerator;

            internal int index;

            internal Vector3 position;

            internal GameObject button;

            /// <summary>
            /// The editControlScript whose keepShopLastButton is written and whose GameObject
            /// supplies the windowGeneratorScript.
            /// </summary>
            internal editControlScript owner;

            public OnFormShopTopListTabButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// States: default keeps the button and builds the list from shop_form, 2 shows the
            /// returned "new" icons a frame later, and 1 is done.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Runs one frame after the list was built and activates every element of
                        // newIcons. Each element is cast to GameObject, so the list must hold only
                        // GameObjects.
                        newIconEnumerator = newIcons.GetEnumerator();
                        while (newIconEnumerator.MoveNext())
                        {
                            newIcon = (GameObject)newIconEnumerator.Current;
                            newIcon.SetActive(true);
                        }
                        // YieldDefault(1) followed by return false ends the coroutine now. State 1
                        // also makes any later MoveNext return false at once.
                        YieldDefault(1);
                        return false;

                    default:
                        // Stored before the list is rebuilt so that OnBackToFormShopTop can replay
                        // this same tab through keepShopLastButton.
                        owner.keepShopLastButton = button;
                        newIcons = ((windowGeneratorScript)owner.gameObject.GetComponent(typeof(windowGeneratorScript))).makeFormShopTopList(dataControlScript.shop_form);
                        // Yielding null here delays activating the icons until the next frame.
                        return YieldDefault(2);
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that opens a formation's shop window. GetEnumerator copies
    /// button and owner into a new enumerator that starts at state 0, so every enumeration runs the
    /// full sequence.
    /// </summary>
    [System.Serializable]
    internal sealed class OnToFormShopButtonOriginGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnToFormShopButtonOriginGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnToFormShopButtonOriginEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnToFormShopButtonOriginEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Decimal string form of the button's intNum. It is kept in a field because Unity
            /// resumes MoveNext across several calls.
            /// </summary>
            internal string formId;

            internal GameObject button;

            internal editControlScript self_;

            public OnToFormShopButtonOriginEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Runs in this order: build the shop window for the form, wait for SetTransitionAll on
            /// the button's transitionInfos, wait for doTransition, then end.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Reached only after makeFormShopWindow has finished, so the transition
                        // starts with the window already built.
                        return Yield(3, self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                    case 3:
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        YieldDefault(1);
                        return false;
                    default:
                        // The button's objectInfoScript.intNum identifies the form. For example,
                        // intNum 12 becomes the key "12".
                        formId = ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum.ToString();
                        // Saved on the owner so that OnFormShopDetailBackTopButton can rebuild
                        // this same window later without access to the button.
                        self_.keep_form_id = formId;
                        return Yield(2, self_.StartCoroutine_Auto(((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makeFormShopWindow(formId)));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that returns from the formation shop. The path it takes depends
    /// on dataControlScript.shopType.
    /// </summary>
    [System.Serializable]
    internal sealed class OnBackToFormShopTopGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnBackToFormShopTopGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnBackToFormShopTopEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnBackToFormShopTopEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript self_;

            public OnBackToFormShopTopEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // shopType 1 path: after SetTransitionAll finishes, this waits for
                        // activeWindow on the same button.
                        return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
                    case 3:
                        // Restarts the cost tab with the managerControlScript's own keepLastButton
                        // and refreshes the edit tab and status window through SendMessage. None
                        // of these is waited on.
                        self_.StartCoroutine_Auto(((managerControlScript)self_.gameObject.GetComponent(typeof(managerControlScript))).onCostTabButton(((managerControlScript)self_.gameObject.GetComponent(typeof(managerControlScript))).keepLastButton));
                        self_.SendMessage("editFormationTabReplace");
                        self_.SendMessage("statusWindowInit");
                        // The manager info list is rebuilt for keepSelectmanagerID without
                        // waiting. Only the doTransition that follows is awaited before the
                        // coroutine ends.
                        self_.StartCoroutine_Auto(((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makeManagerInfoList2(managerControlScript.keepSelectmanagerID));
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    // State 4 ends the shopType 1 path and state 6 ends the other path.
                    case 4:
                    case 6:
                        YieldDefault(1);
                        return false;
                    case 5:
                        // Rebuilds the shop top list with the tab button kept by the last
                        // onFormShopTopListTabButton run, without waiting for it. The list is
                        // built and the transition runs together.
                        self_.StartCoroutine_Auto(self_.onFormShopTopListTabButton(self_.keepShopLastButton));
                        return Yield(6, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    default:
                        // For shopType 1, the target panels go into transitionInfos.openUI as path
                        // strings. For any other value, a single GameObject goes into
                        // transitionButtonScript.openUI.
                        if (dataControlScript.shopType == 1)
                        {
                            ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2]
                            {
                                "mainPanel/editPanel/editManagerPanel/editManagerFormInfoPanel",
                                "mainPanel/menuBottomPanel"
                            };
                            // openUI is assigned first, so the new paths are already in place when
                            // SetTransitionAll runs.
                            return Yield(2, self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                        }
                        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new GameObject[1]
                        {
                            self_.UIControl.editPanel.transform.Find("editFormationShopPanel/editFormShopTopPanel").gameObject
                        };
                        // Non-1 path: waits for activeWindow on the shop top panel, then continues
                        // in state 5.
                        return Yield(5, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that fills and opens the confirmation popup for unlocking a
    /// formation.
    /// </summary>
    [System.Serializable]
    internal sealed class OnUnlockFormationButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnUnlockFormationButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnUnlockFormationButtonEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnUnlockFormationButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string formId;

            internal System.Collections.Generic.Dictionary<string, object> formData;

            internal GameObject button;

            internal editControlScript self_;

            public OnUnlockFormationButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Order: SetTransitionAll first, then the popup labels are filled, then doTransition
            /// opens the popup, then the coroutine ends.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Form id as a string key. For example, intNum 7 becomes "7", which is
                        // used to look up shop_form.
                        formId = ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum.ToString();
                        object formValue = dataControlScript.shop_form[formId];
                        // Boo's RuntimeServices.Coerce converts the entry only when it is not
                        // already a dictionary. The cast below then needs the result to be a
                        // Dictionary<string, object>.
                        if (!(formValue is Dictionary<string, object>))
                        {
                            formValue = Boo.Lang.Runtime.RuntimeServices.Coerce(formValue, typeof(Dictionary<string, object>));
                        }
                        // formData supplies form_name and need_fc for the three labels. The
                        // bracketed hex tags are NGUI colour markup. The okButton's intNum gets
                        // the same id parsed back to an int ("7" becomes 7), which is where the OK
                        // handler reads its form id.
                        formData = (Dictionary<string, object>)formValue;
                        ((UILabel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("label1").gameObject.GetComponent(typeof(UILabel))).text = "「" + formData["form_name"] + "」\n[F2A200]" + formData["need_fc"] + languageControlScript.getWord("758");
                        ((UILabel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("label2").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("759") + ((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString() + "FC";
                        ((UILabel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("label3").gameObject.GetComponent(typeof(UILabel))).text = "[F2A200]" + formData["need_fc"].ToString() + languageControlScript.getWord("760");
                        ((objectInfoScript)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("okButton").gameObject.GetComponent(typeof(objectInfoScript))).intNum = UnityScript.Lang.UnityBuiltins.parseInt(formId);
                        // The labels are set before doTransition, so the popup already shows them
                        // when it opens.
                        return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 3:
                        YieldDefault(1);
                        return false;
                    default:
                        // Entry step: prepares the transition before any label is written.
                        return Yield(2, self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the OK step of the unlock popup. It checks the point balance, sends the
    /// unlock, shows a popup for each entry in shop_form_purchaseIDs, and records the new form ids.
    /// </summary>
    [System.Serializable]
    internal sealed class OnUnlockFormOKButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnUnlockFormOKButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnUnlockFormOKButtonEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnUnlockFormOKButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string formId;

            internal System.Collections.Generic.Dictionary<string, object> formData;

            /// <summary>
            /// userPoint and needPoint hold the parsed user fb_point and the form's need_fc,
            /// compared once in the entry step.
            /// </summary>
            internal int userPoint;

            internal int needPoint;

            internal string purchaseKey;

            internal System.Collections.Generic.Dictionary<string, object> purchaseData;

            internal string newFormIds;

            /// <summary>
            /// Kept in a field so the loop over shop_form_purchaseIDs.Keys can resume in state 4
            /// after each popup coroutine finishes.
            /// </summary>
            internal System.Collections.IEnumerator purchaseIdEnumerator;

            internal GameObject button;

            internal editControlScript self_;

            public OnUnlockFormOKButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Paths: not enough points goes to states 6 and 7 (info popup, then transition). A
            /// successful unlock goes to states 2, 3 and 4 (transition, then one popup per purchase
            /// id). Any result other than 1 falls to the shared tail.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // result is the outcome that sendUnlockForm left in the static field. Only
                        // 1 continues to the popup loop.
                        if (dataControlScript.result == 1)
                        {
                            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = true;
                            // keepBlackScreen is set to true before this transition, the opposite
                            // of the insufficient-points path.
                            return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                        }
                        // An unlock result other than 1 goes to the tail check for -8.
                        break;
                    case 3:
                    case 4:
                        // State 3 starts enumerating the purchase ids. State 4, reached after a
                        // popup closes, first records the form id of the entry just shown and then
                        // moves to the next key.
                        if (_state == 3)
                        {
                            purchaseIdEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.shop_form_purchaseIDs.Keys);
                        }
                        else
                        {
                            // Appends to a comma-separated list, for example "3,5" with form_id 7
                            // becomes "3,5,7". When the key does not exist yet, the id alone is
                            // stored. The id is appended as is, even if the list already holds it.
                            if (PlayerPrefs.HasKey("newForm_ids"))
                            {
                                newFormIds = PlayerPrefs.GetString("newForm_ids");
                                newFormIds = newFormIds + "," + purchaseData["form_id"].ToString();
                                PlayerPrefs.SetString("newForm_ids", newFormIds);
                            }
                            else
                            {
                                PlayerPrefs.SetString("newForm_ids", purchaseData["form_id"].ToString());
                            }
                            // cashFormation is called once for each recorded entry, right after
                            // that entry's id is saved.
                            self_.gameControl.cashFormation();
                        }
                        // When no keys remain, control falls to the tail below. There, result is
                        // checked again for -8.
                        if (purchaseIdEnumerator.MoveNext())
                        {
                            object keyValue = purchaseIdEnumerator.Current;
                            // Keys and values are coerced only when they are not already string
                            // and Dictionary<string, object>. The casts then depend on the
                            // coercion producing those types.
                            if (!(keyValue is string))
                            {
                                keyValue = Boo.Lang.Runtime.RuntimeServices.Coerce(keyValue, typeof(string));
                            }
                            purchaseKey = (string)keyValue;
                            object purchaseValue = dataControlScript.shop_form_purchaseIDs[purchaseKey];
                            if (!(purchaseValue is Dictionary<string, object>))
                            {
                                purchaseValue = Boo.Lang.Runtime.RuntimeServices.Coerce(purchaseValue, typeof(Dictionary<string, object>));
                            }
                            purchaseData = (Dictionary<string, object>)purchaseValue;
                            UnityScript.Lang.UnityRuntimeServices.Update(purchaseIdEnumerator, purchaseKey);
                            // Waits for editOpenNewFormationPopUp, which itself polls until the
                            // popup closes. This makes each purchase's popup finish before the
                            // next key is read.
                            return Yield(4, self_.StartCoroutine_Auto(self_.editOpenNewFormationPopUp(purchaseKey)));
                        }
                        break;
                    case 5:
                    case 7:
                        // State 5 ends after the -8 transition and state 7 ends after the
                        // insufficient-points transition.
                        YieldDefault(1);
                        return false;
                    case 6:
                        // Runs after the info popup coroutine has finished.
                        return Yield(7, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    default:
                        // The form id comes from this button's intNum, which the unlock popup set
                        // on its okButton.
                        formId = ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum.ToString();
                        object formValue = dataControlScript.shop_form[formId];
                        if (!(formValue is Dictionary<string, object>))
                        {
                            formValue = Boo.Lang.Runtime.RuntimeServices.Coerce(formValue, typeof(Dictionary<string, object>));
                        }
                        formData = (Dictionary<string, object>)formValue;
                        // Both values go through parseInt on their string forms, so the fields may
                        // hold numbers or numeric strings.
                        userPoint = UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString());
                        needPoint = UnityScript.Lang.UnityBuiltins.parseInt(formData["need_fc"].ToString());
                        // Strict comparison: equal points are enough. For example, 50 against a
                        // need of 100 shows word 184, while 100 against 100 sends the unlock.
                        if (userPoint < needPoint)
                        {
                            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).keepBlackScreen = false;
                            // keepBlackScreen is set to false before the info popup. The
                            // transition then runs in state 6.
                            return Yield(6, self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("184"))));
                        }
                        // Waits for the server call. Its outcome is read from
                        // dataControlScript.result in state 2.
                        return Yield(2, self_.StartCoroutine_Auto(((dataControlScript)self_.gameObject.GetComponent(typeof(dataControlScript))).sendUnlockForm(formId)));
                }
                // Reached when the unlock result was not 1 or after the last purchase popup. A
                // result of -8 still runs doTransition before ending, and any other value ends at
                // once.
                if (dataControlScript.result == -8)
                {
                    return Yield(5, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that plays the new-formation effect, opens the formation info
    /// popup for formUniqueID, and waits until that popup is no longer active in the hierarchy.
    /// </summary>
    [System.Serializable]
    internal sealed class EditOpenNewFormationPopUpGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal string formUniqueID;

        internal editControlScript self_;

        public EditOpenNewFormationPopUpGenerator(string formUniqueID, editControlScript self_)
        {
            this.formUniqueID = formUniqueID;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new EditOpenNewFormationPopUpEnumerator(formUniqueID, self_);
        }

        [System.Serializable]
        internal sealed class EditOpenNewFormationPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal string formUniqueID;

            internal editControlScript self_;

            public EditOpenNewFormationPopUpEnumerator(string formUniqueID, editControlScript self_)
            {
                this.formUniqueID = formUniqueID;
                this.self_ = self_;
            }

            /// <summary>
            /// The first step sets everything up. Each later step only rechecks the popup, one
            /// frame apart, until it is inactive.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // The static effectPanel is set before makeGoalEffect, placing the effect
                        // built from newFormationPrefab at the local origin under this panel.
                        eventControlScript.effectPanel = self_.UIControl.editPanel.transform.Find("editNewFormationPanel/effectPanel").transform;
                        ((eventControlScript)self_.gameObject.GetComponent(typeof(eventControlScript))).makeGoalEffect(((gameControlScript)self_.gameObject.GetComponent(typeof(gameControlScript))).newFormationPrefab, new Vector3(0f, 0f, 0f));
                        // The popup is activated before its contents are filled and before the
                        // check below. Otherwise the wait loop would end on its first pass.
                        self_.UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject.SetActive(true);
                        // The fill coroutine is started without waiting. The popup's contents may
                        // complete over the frames that the check below waits through.
                        self_.StartCoroutine_Auto(((editControlScript)self_.gameObject.GetComponent(typeof(editControlScript))).formationPopUpReplace2(self_.UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject, formUniqueID));
                        break;
                }
                // activeInHierarchy is also false when a parent is inactive, so hiding either the
                // popup or its panel ends the wait.
                if (self_.UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject.activeInHierarchy)
                {
                    return YieldDefault(2);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that goes back from a form's detail to its shop window.
    /// </summary>
    [System.Serializable]
    internal sealed class OnFormShopDetailBackTopButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnFormShopDetailBackTopButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnFormShopDetailBackTopButtonEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnFormShopDetailBackTopButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript self_;

            public OnFormShopDetailBackTopButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return Yield(3, self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                    case 3:
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        YieldDefault(1);
                        return false;
                    default:
                        // Rebuilds the window for keep_form_id, the id that
                        // OnToFormShopButtonOrigin last stored. The transition steps then run in
                        // the same order as in that coroutine.
                        return Yield(2, self_.StartCoroutine_Auto(((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makeFormShopWindow(self_.keep_form_id)));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that closes the long-tap popup.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseLongTapPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public CloseLongTapPopUpGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CloseLongTapPopUpEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class CloseLongTapPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript self_;

            public CloseLongTapPopUpEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        YieldDefault(1);
                        return false;
                    default:
                        // The opening flag is cleared before the transition starts, so it already
                        // reads false while the popup is still closing.
                        self_.longTapPopUpOpening = false;
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that closes the long-tap player-change popup. Its steps match
    /// CloseLongTapPopUp but clear a separate flag.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseLongTapPlayerChangePopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public CloseLongTapPlayerChangePopUpGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CloseLongTapPlayerChangePopUpEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class CloseLongTapPlayerChangePopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript self_;

            public CloseLongTapPlayerChangePopUpEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        YieldDefault(1);
                        return false;
                    default:
                        // Cleared before doTransition, for the same ordering reason as
                        // longTapPopUpOpening.
                        self_.longTapPlayerChangePopUpOpening = false;
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that hides the player-change tutorial window and saves the
    /// tutorial flag.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseTutorialPlayrchangePopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal editControlScript self_;

        public CloseTutorialPlayrchangePopUpGenerator(editControlScript self_)
        {
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CloseTutorialPlayrchangePopUpEnumerator(self_);
        }

        [System.Serializable]
        internal sealed class CloseTutorialPlayrchangePopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal editControlScript self_;

            public CloseTutorialPlayrchangePopUpEnumerator(editControlScript self_)
            {
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        break;
                    default:
                        // Uses Unity's bool test on the GameObject, which fails for a destroyed
                        // object. When it passes, the flag is saved only after tutorialWindowOff
                        // has finished.
                        if (self_.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange2").gameObject)
                        {
                            return Yield(2, self_.StartCoroutine_Auto(self_.UIControl.tutorialWindowOff(self_.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange2").gameObject)));
                        }
                        break;
                }
                // Written on both paths, after the window-off coroutine or straight away when the
                // object test fails.
                PlayerPrefs.SetInt("ttrEdit_PlayerChange2", 1);
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator for the coroutine that reloads the player list on the way back from the
    /// awakening-reset screen.
    /// </summary>
    [System.Serializable]
    internal sealed class OnBackPlayerListFromAwakeResetGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;

        internal editControlScript self_;

        public OnBackPlayerListFromAwakeResetGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnBackPlayerListFromAwakeResetEnumerator(button, self_);
        }

        [System.Serializable]
        internal sealed class OnBackPlayerListFromAwakeResetEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// listPanel is kept in a field because it is found in state 3 and used again in state
            /// 4, after a yield.
            /// </summary>
            internal Transform listPanel;

            internal Transform listButton;

            internal GameObject button;

            internal editControlScript self_;

            public OnBackPlayerListFromAwakeResetEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // sendGetPlayer(true) reports success as result 1. Any other value ends
                        // the coroutine without loading the panel.
                        if (dataControlScript.result == 1)
                        {
                            // Waits until the editPlayerPanel prefab is loaded under editPanel.
                            // The following Finds depend on it existing.
                            return Yield(3, self_.StartCoroutine_Auto(((loadControlScript)self_.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerPanel2", "editPlayerPanel", self_.UIControl.editPanel, "EDIT")));
                        }
                        break;
                    case 3:
                        // SetTransitionAll is started without waiting. The list controls are set
                        // up in the same frame.
                        self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        self_.playerListSortTypeReplace(self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, self_.sortType);
                        self_.UIControl.menuButtonSpriteChange("edit");
                        listPanel = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
                        // The list button is looked up under the child named by tabName, so
                        // tabName must match a child of listButtonPanel.
                        listButton = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/" + self_.tabName).transform;
                        // playerListButtonReplace receives the current list position and returns
                        // the value stored back for the list build.
                        self_.currentPlayerListPos = self_.playerListButtonReplace(listButton.gameObject, listPanel, self_.currentPlayerListPos);
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        // The page is reset to 1 before the list is rebuilt, so returning always
                        // starts on the first page.
                        self_.playerListPageCurrentIndex = 1;
                        ((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, self_.currentPlayerListPos, 0, self_.sortType, self_.playerListPageCurrentIndex);
                        self_.playerListPagerReplace();
                        break;
                    default:
                        // Entry step: refreshes the player data from the server before any panel
                        // is loaded.
                        return Yield(2, self_.StartCoroutine_Auto(((dataControlScript)self_.gameObject.GetComponent(typeof(dataControlScript))).sendGetPlayer(true)));
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed partial class OnPlayerAwakeResetGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// The button whose child "playerUniqueID" carries the player id.
        /// </summary>
        internal GameObject button;

        /// <summary>
        /// The editControlScript that runs every nested coroutine and whose GameObject supplies the
        /// dataControlScript and loadControlScript.
        /// </summary>
        internal editControlScript owner;

        /// <summary>
        /// Stores the button and owner. Each call to GetEnumerator passes them to a new enumerator.
        /// </summary>
        public OnPlayerAwakeResetGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnPlayerAwakeResetEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed partial class OnPlayerAwakeResetEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Player id read once in the entry step and passed to both data requests and to Init.
            /// </summary>
            internal string id;

            internal GameObject button;

            internal editControlScript owner;

            public OnPlayerAwakeResetEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// States: default requests the one-player reset data, 2 the all-player data, 3 drops
            /// an old reset panel, 4 loads the panel, 5 runs Init, 6 starts the transition, and 1
            /// is done. A result other than 1 ends it with nothing opened.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;

                    case 2:
                        if (dataControlScript.result != 1)
                        {
                            break;
                        }
                        return Yield(3, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getPreAllAwakeResetData(id)));

                    case 3:
                        if (dataControlScript.result != 1)
                        {
                            break;
                        }
                        // Uses Unity's bool conversion on the Transform, so a missing panel skips
                        // the destroy step.
                        if ((bool)owner.UIControl.editPanel.transform.Find("editAwakeResetPanel"))
                        {
                            // Object.Destroy takes effect at the end of the frame. Waiting one
                            // frame keeps the Find in state 5 from returning the old panel instead
                            // of the new one.
                            UnityEngine.Object.Destroy(owner.UIControl.editPanel.transform.Find("editAwakeResetPanel").gameObject);
                            return YieldDefault(4);
                        }
                        // With no old panel present, this goes straight to loading in the same
                        // MoveNext, with no frame wait.
                        goto case 4;

                    case 4:
                        return Yield(5, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editAwakeResetPanel", "editAwakeResetPanel", owner.UIControl.editPanel, "EDITAWAKERESET")));

                    case 5:
                        // Both transition steps are started without waiting, so they run alongside
                        // Init.
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                        // Init is waited on and receives the owner's GameObject and the player id.
                        return Yield(6, owner.StartCoroutine_Auto(((AwakeResetControl)owner.UIControl.editPanel.transform.Find("editAwakeResetPanel").gameObject.GetComponent(typeof(AwakeResetControl))).Init(owner.gameObject, id)));

                    case 6:
                        // doTransition is started without waiting. The coroutine ends in this same
                        // step.
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        break;

                    default:
                        // The id is read from the labelReplaceScript on the button's
                        // "playerUniqueID" child.
                        id = ((labelReplaceScript)button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript))).id;
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getPreOneAwakeResetData(id)));
                }
                YieldDefault(1);
                return false;
            }
        }
    }
}
