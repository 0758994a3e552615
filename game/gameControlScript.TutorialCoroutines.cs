/*
 * Runs the tutorial window sequences, the steps after the tutorial ends and the inherit-code
 * button as resumable state machines. Each generator holds the pressed button and the owning
 * gameControlScript, and hands a fresh enumerator with the same two references to whoever
 * enumerates it. Each MoveNext call switches on _state, does one step and returns through Yield
 * with the case number to resume at. When Unity runs the enumerator, a yielded Coroutine holds the
 * sequence until that nested routine finishes. Panels are created under commonPanel's
 * tutorialPanel child by loadControlScript and found again by path, so any step that uses Find
 * depends on an earlier load or on the scene already holding that object.
 */
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{
    internal sealed partial class DevOpenTutorialWindow2Generator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal sealed partial class DevOpenTutorialWindow2Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Advances the second dev tutorial window by one step per call. Cases 2 to 5 each pick
            /// up where the previous Yield left off, and the final step marks the enumerator
            /// finished.
            /// </summary>
            public override bool MoveNext()
            {
                // _state is 0 before the first call. Yield stores the case to resume at, and state
                // 1 means finished, so it falls to default and returns false.
                switch (_state)
                {
                    case 0:
                        Debug.Log("dev_tutorial2");
                        // Turns the button's collider off so it takes no further touches while the
                        // sequence runs. Nothing in this sequence turns it back on.
                        button.gameObject.collider.enabled = false;
                        // Later steps find the panel at tutorialPanel/dev_tutorial2Panel, so its
                        // load is yielded and case 2 runs only after that coroutine ends.
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorial2Panel", "dev_tutorial2Panel", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -6), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 2:
                        // This SetTransitionAll is awaited before the form loop, unlike the end
                        // popup sequence, which starts it without waiting.
                        return Yield(3, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll()));
                    case 3:
                        // Walks every value of the static dataControlScript.form table. Each value
                        // is expected to be a dictionary that holds at least "form_id" and, for
                        // the chosen ids, "form".
                        formEnumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.form.Values);
                        while (formEnumerator.MoveNext())
                        {
                            object entry = formEnumerator.Current;
                            // A plain cast of a value of another type would throw
                            // InvalidCastException, so values not already typed as a dictionary go
                            // through Coerce first.
                            if (!(entry is Dictionary<string, object>))
                                entry = RuntimeServices.Coerce(entry, typeof(Dictionary<string, object>));
                            f = (Dictionary<string, object>)entry;
                            // Indexing throws KeyNotFoundException if an entry has no "form_id".
                            // ToString lets a numeric id such as 6 compare equal to the string
                            // "6".
                            formID = f["form_id"].ToString();
                            // Only forms with id 1, 6 or 8 get their image filled in. Entries with
                            // any other id, and an empty form table, leave the panel as loaded.
                            if (formID == "1" || formID == "6" || formID == "8")
                            {
                                // The child is found by appending the form id to
                                // "formationImagePrefab", so id "6" looks up
                                // "formationImagePrefab6". The prefab must hold one such child for
                                // each of the three ids, or Find returns null and target.gameObject
                                // throws.
                                target = owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial2Panel/adjustPanel/tacticsPanel/animPanel/formationImagePrefab" + f["form_id"].ToString());
                                // The "form" value is coerced the same way before
                                // editControl.formationDotReplaceForShop draws it onto the child
                                // found above.
                                object formation = f["form"];
                                if (!(formation is Dictionary<string, object>))
                                    formation = RuntimeServices.Coerce(formation, typeof(Dictionary<string, object>));
                                owner.editControl.formationDotReplaceForShop(target.gameObject, (Dictionary<string, object>)formation);
                            }
                        }
                        // The button's transition plays only after all chosen formation images are
                        // filled in.
                        return Yield(4, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 4:
                        // A 0.2-second pause separates the transition from the panel's opening
                        // animation.
                        return Yield(5, new WaitForSeconds(0.2f));
                    case 5:
                        // Starts the panel's effect animation without waiting for it.
                        // YieldDefault(1) then marks the sequence finished, so the false return
                        // ends the coroutine.
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial2Panel"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Opens the third dev tutorial window in the same order as the second one, minus the formation
    /// images: load, transition setup, button transition, short pause, animation.
    /// </summary>
    [System.Serializable]
    internal sealed class DevOpenTutorialWindow3Generator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        /// <summary>
        /// The pressed button. Its collider, transitionInfos and transitionButtonScript are all
        /// used, so it must carry those components.
        /// </summary>
        internal GameObject button;

        /// <summary>
        /// The gameControlScript whose components, UIControl and coroutine runner every step goes
        /// through.
        /// </summary>
        internal gameControlScript owner;

        public DevOpenTutorialWindow3Generator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        /// <summary>
        /// Each call builds a new enumerator starting at state 0 with the same button and owner, so
        /// enumerating twice runs the whole sequence twice.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.DevOpenTutorialWindow3Generator.DevOpenTutorialWindow3Enumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed class DevOpenTutorialWindow3Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public DevOpenTutorialWindow3Enumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// Same step order as the second window, but case 3 goes straight to the button
            /// transition because this panel has no data to fill in.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        Debug.Log("dev_tutorial3");
                        button.collider.enabled = false;
                        // The panel is placed under tutorialPanel with the name that case 5 later
                        // looks up.
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorial3Panel", "dev_tutorial3Panel", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -6), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 2:
                        return Yield(3, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll()));
                    case 3:
                        return Yield(4, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 4:
                        return Yield(5, new WaitForSeconds(0.2f));
                    case 5:
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial3Panel"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Loads the tutorialStartPopUp under tutorialPanel, switches it on, pauses briefly and starts
    /// its opening animation. No button is involved.
    /// </summary>
    [System.Serializable]
    internal sealed class OpenStartTutrialPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal gameControlScript owner;

        public OpenStartTutrialPopUpGenerator(gameControlScript self_)
        {
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.OpenStartTutrialPopUpGenerator.OpenStartTutrialPopUpEnumerator(this.owner);
        }

        [System.Serializable]
        internal sealed class OpenStartTutrialPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal gameControlScript owner;

            public OpenStartTutrialPopUpEnumerator(gameControlScript self_)
            {
                this.owner = self_;
            }

            /// <summary>
            /// Three steps: load, activate then pause, animate. Any later call returns false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("tutorialStartPopUp", "tutorialStartPopUp", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 2:
                        // Find relies on the load in case 0 having created the popup under this
                        // exact path. Otherwise Find returns null and .gameObject throws.
                        NGUITools.SetActive(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp").gameObject, true);
                        // The popup is activated before the pause, so it is visible for 0.2
                        // seconds before effectAnimStart runs.
                        return Yield(3, new WaitForSeconds(0.2f));
                    case 3:
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Dev counterpart of the start popup: the same three steps for dev_tutorialStartPopUp, placed
    /// at a different depth offset.
    /// </summary>
    [System.Serializable]
    internal sealed class DevOpenStartTutrialPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal gameControlScript owner;

        public DevOpenStartTutrialPopUpGenerator(gameControlScript self_)
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.DevOpenStartTutrialPopUpGenerator.DevOpenStartTutrialPopUpEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class DevOpenStartTutrialPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal gameControlScript owner;

            public DevOpenStartTutrialPopUpEnumerator(gameControlScript self_)
            {
                this.owner = self_;
            }

            /// <summary>
            /// Load, then activate and wait 0.2 seconds, then start the animation. The path used in
            /// cases 2 and 3 must match the name given to the load.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorialStartPopUp", "dev_tutorialStartPopUp", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -730), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 2:
                        NGUITools.SetActive(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp").gameObject, true);
                        return Yield(3, new WaitForSeconds(0.2f));
                    case 3:
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Closes the start tutorial: plays the button transition, ends the popup and the
    /// tutorial2Panel back-button screen, fades out the black screen and then asks the owner to
    /// rebuild its window.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseTutorialWindowGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal GameObject button;

        internal gameControlScript owner;

        public CloseTutorialWindowGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.CloseTutorialWindowGenerator.CloseTutorialWindowEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed class CloseTutorialWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public CloseTutorialWindowEnumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// The popup's endAnim2 and the black screen's endAnim are started without waiting.
            /// Only the two transitions and the one-second pause hold the sequence back.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The close button's own transition finishes before anything else is torn
                        // down.
                        return Yield(2, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 2:
                        owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialStartPopUp/animPanel").gameObject.GetComponent<effectAnimScript>().endAnim2());
                        // Relies on tutorialStartPopUp/animPanel and
                        // tutorial2Panel/adjustPanel/backButtonPrefab/clearScreen existing under
                        // tutorialPanel. If either is missing, Find returns null and the step
                        // throws.
                        return Yield(3, owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorial2Panel/adjustPanel/backButtonPrefab/clearScreen").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent<effectAnimScript>().endAnim());
                        // endAnim is not awaited. The one-second pause gives it time before the
                        // black screen is switched off, so a longer animation would be cut short.
                        return Yield(4, new WaitForSeconds(1f));
                    case 4:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(false);
                        // With RequireReceiver, Unity reports an error if no component on the
                        // owner's GameObject has a windowInit method.
                        owner.SendMessage("windowInit", SendMessageOptions.RequireReceiver);
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Dev counterpart of the close sequence. It ends dev_tutorialStartPopUp and uses the
    /// clearScreen under dev_tutorial3Panel, which sits one level deeper under animPanel than the
    /// tutorial2Panel path.
    /// </summary>
    [System.Serializable]
    internal sealed class DevCloseTutorialWindowGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal GameObject button;

        internal gameControlScript owner;

        public DevCloseTutorialWindowGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.DevCloseTutorialWindowGenerator.DevCloseTutorialWindowEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed class DevCloseTutorialWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public DevCloseTutorialWindowEnumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// Same four steps as the normal close: button transition, popup end plus clearScreen
            /// transition, black screen fade with a one-second pause, then hide and windowInit.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 2:
                        owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialStartPopUp/animPanel").gameObject.GetComponent<effectAnimScript>().endAnim2());
                        // Needs dev_tutorial3Panel to still be loaded, so this close follows the
                        // third dev window rather than the second.
                        return Yield(3, owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial3Panel/animPanel/adjustPanel/backButtonPrefab/clearScreen").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent<effectAnimScript>().endAnim());
                        return Yield(4, new WaitForSeconds(1f));
                    case 4:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(false);
                        owner.SendMessage("windowInit", SendMessageOptions.RequireReceiver);
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Loads tutorialEndPopUp, runs the button's transition setup and transition, pauses briefly
    /// and starts the popup animation.
    /// </summary>
    [System.Serializable]
    internal sealed class OpenEndTutrialPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal GameObject button;

        internal gameControlScript owner;

        public OpenEndTutrialPopUpGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.OpenEndTutrialPopUpGenerator.OpenEndTutrialPopUpEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed class OpenEndTutrialPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public OpenEndTutrialPopUpEnumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("tutorialEndPopUp", "tutorialEndPopUp", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 2:
                        // SetTransitionAll is started but not awaited, so it runs alongside
                        // doTransition instead of before it.
                        owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                        return Yield(3, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        return Yield(4, new WaitForSeconds(0.2f));
                    case 4:
                        // The popup is animated at the path it was loaded to in case 0.
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialEndPopUp"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    /// <summary>
    /// Prepares the dev end popup: hides subPanel's blackScreen, waits, loads the popup, hides
    /// clearScreen and then shows and animates the popup.
    /// </summary>
    [System.Serializable]
    internal sealed class DevOpenEndTutrialPopUpGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        internal gameControlScript owner;

        public DevOpenEndTutrialPopUpGenerator(gameControlScript self_)
        {
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.DevOpenEndTutrialPopUpGenerator.DevOpenEndTutrialPopUpEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class DevOpenEndTutrialPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal gameControlScript owner;

            public DevOpenEndTutrialPopUpEnumerator(gameControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // GameObject.Find only finds active objects, so subPanel must be active at
                        // this point or this line throws on the null result.
                        GameObject.Find("subPanel").transform.Find("blackScreen").gameObject.SetActive(false);
                        // Half a second passes between hiding blackScreen and starting the popup
                        // load.
                        return Yield(2, new WaitForSeconds(0.5f));
                    case 2:
                        return Yield(3, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorialEndPopUp", "dev_tutorialEndPopUp", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIAL")));
                    case 3:
                        // clearScreen stays up through the load and is only hidden once the popup
                        // exists.
                        GameObject.Find("subPanel").transform.Find("clearScreen").gameObject.SetActive(false);
                        // The loaded popup is switched on explicitly before its animation starts.
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp").gameObject.SetActive(true);
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp"));
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Finishes the tutorial after the end popup: optional login bonus check, repeated end report
    /// until it succeeds, the campaign requests, closing the popup and opening any login bonus
    /// windows.
    /// </summary>
    [System.Serializable]
    internal sealed class CloseTutrialEditSettingWindowGenerator : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
    {
        /// <summary>
        /// May be null. In that case the transition and the end popup's endAnim2 are skipped, and
        /// the sequence goes straight to the pause.
        /// </summary>
        internal GameObject button;

        internal gameControlScript owner;

        public CloseTutrialEditSettingWindowGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new gameControlScript.CloseTutrialEditSettingWindowGenerator.CloseTutrialEditSettingWindowEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed class CloseTutrialEditSettingWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public CloseTutrialEditSettingWindowEnumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// Uses if-blocks instead of a switch so that a skipped step can set the local state
            /// and fall into the next block on the same call. For example, with loginBonusDebugMode
            /// on, a call at state 0 moves on to 2 and yields sendEndTtr at once.
            /// </summary>
            public override bool MoveNext()
            {
                int state = this._state;

                if (state == 0)
                {
                    // The login bonus check runs only when debug mode is off. Otherwise no request
                    // is made and the end report starts immediately.
                    if (!dataControlScript.loginBonusDebugMode)
                        return Yield(2, owner.StartCoroutine_Auto(owner.checkLoginBonus()));
                    state = 2;
                }

                if (state == 2)
                    return Yield(3, owner.StartCoroutine_Auto(owner.GetComponent<dataControlScript>().sendEndTtr()));

                // State 4 is a resend of the end report. Each pass where result is not 1 sends
                // again and returns here, so the sequence cannot move on until a send reports 1.
                // For example, with results 2 then 1, the states go 3, 4, then 5.
                if (state == 3 || state == 4)
                {
                    if (dataControlScript.result != 1)
                        return Yield(4, owner.StartCoroutine_Auto(owner.GetComponent<dataControlScript>().sendEndTtr()));

                    // ttrEnd is written to PlayerPrefs only after the server has reported success
                    // for the end report.
                    PlayerPrefs.SetInt("ttrEnd", 1);
                    return Yield(5, owner.StartCoroutine_Auto(owner.GetComponent<dataControlScript>().sendGetQRCampaign()));
                }

                if (state == 5)
                {
                    // The web invite request is made only when all three keys are stored.
                    // Otherwise result is forced to 1, which makes the state 6 block hide the
                    // loading panel.
                    if (PlayerPrefs.HasKey("customURLLunch") && PlayerPrefs.HasKey("source_invite_id") && PlayerPrefs.HasKey("source_os_id"))
                        return Yield(6, owner.StartCoroutine_Auto(owner.GetComponent<dataControlScript>().sendGetWebInvitedCampaign()));

                    dataControlScript.result = 1;
                    state = 6;
                }

                if (state == 6)
                {
                    // After the invite request, result is whatever that request left, and the
                    // loading panel is hidden only when it is 1.
                    if (dataControlScript.result == 1)
                    {
                        NGUITools.SetActive(owner.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                    }

                    Debug.Log("cache the ttrEnd");
                    try
                    {
                        // The tracking event and the LeagueRank pref are set only outside the
                        // editor, and only when the OS string names iPhone or Android. Any
                        // exception here is swallowed so the close still goes ahead.
                        if (!Application.isEditor)
                            if (SystemInfo.operatingSystem.Contains("iPhone") || SystemInfo.operatingSystem.Contains("Android"))
                            {
                                Partytrack.sendEvent(507);
                                PlayerPrefs.SetInt("LeagueRank", 1);
                            }
                    }
                    catch (System.Exception)
                    {
                    }

                    // Without a button this block yields nothing. Execution falls past the state 7
                    // check to the 0.4-second wait with state still 6.
                    if (button != null)
                        return Yield(7, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                }

                // Starts the end popup's endAnim2 without waiting. This only happens after the
                // button's transition, at state 7.
                if (state == 7)
                    owner.StartCoroutine_Auto(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp/animPanel").gameObject.GetComponent<effectAnimScript>().endAnim2());

                // Both paths, with or without a button, meet at this 0.4-second pause before the
                // login bonus windows.
                if (state == 6 || state == 7)
                    return Yield(8, new WaitForSeconds(0.4f));

                if (state == 8)
                {
                    // Each login bonus window opens only if its static data is present. The
                    // regular one finishes before the event one starts.
                    if (dataControlScript.loginBonus != null)
                        return Yield(9, owner.StartCoroutine_Auto(owner.loginBonusInit()));
                    state = 9;
                }

                if (state == 9)
                {
                    if (dataControlScript.eventLoginBonus != null)
                        return Yield(10, owner.StartCoroutine_Auto(owner.eventLoginBonusInit()));
                    state = 10;
                }

                // Reaching state 10 marks the sequence finished. Any other state that gets this
                // far returns false without changing _state.
                if (state == 10)
                    YieldDefault(1);

                return false;
            }
        }

    }

    /// <summary>
    /// Opens the inherit code entry panel, then checks server maintenance status before letting the
    /// button's transition run.
    /// </summary>
    [System.Serializable]
    internal sealed class OnInheritCodeButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// Its transitionInfos and transitionButtonScript are used, so the button must carry both.
        /// </summary>
        internal GameObject button;

        internal gameControlScript owner;

        public OnInheritCodeButtonGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new gameControlScript.OnInheritCodeButtonGenerator.OnInheritCodeButtonEnumerator(button, owner);
        }

        [System.Serializable]
        internal sealed class OnInheritCodeButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal gameControlScript owner;

            public OnInheritCodeButtonEnumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The panel is created directly under commonPanel rather than under
                        // tutorialPanel, using the default placement of
                        // LoadAndCreateObjectParamDefault.
                        return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("enterInheritCodePanel", "enterInheritCodePanel", owner.UIControl.commonPanel.transform, "LOGIN")));
                    case 2:
                        // Transition setup is started but not awaited. The sendAdmin request is
                        // what holds the sequence at this step.
                        owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                        return Yield(3, owner.StartCoroutine_Auto(owner.GetComponent<dataControlScript>().sendAdmin(false)));
                    case 3:
                        // If sendAdmin did not report 1, the sequence ends here with the panel
                        // loaded but no transition and no popup.
                        if (dataControlScript.result == 1)
                        {
                            // The value is compared with Boo's runtime equality because == between
                            // an object and an int would compare a boxed reference and never
                            // match. When inherit_code is 1, an info popup with the word under key
                            // "810" replaces the transition.
                            if (dataControlScript.maintenance_detail.ContainsKey("inherit_code") && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["inherit_code"], 1))
                                return Yield(4, owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("810"))));

                            return Yield(5, owner.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                        }

                        YieldDefault(1);
                        return false;
                    // Both the popup and the transition branches end the sequence on the call
                    // after their coroutine finishes.
                    case 4:
                    case 5:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }

    }

    [System.Serializable]
    internal sealed partial class InheritTransferStartGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// The gameControlScript whose inheritTransferStart routine this generator runs.
        /// </summary>
        internal gameControlScript owner;

        public InheritTransferStartGenerator(gameControlScript self_)
        {
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new gameControlScript.InheritTransferStartGenerator.InheritTransferStartEnumerator(owner);
        }

        [System.Serializable]
        internal sealed class InheritTransferStartEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal gameControlScript owner;

            /// <summary>
            /// The inner enumerator from owner.inheritTransferStart. It stays null until the first
            /// MoveNext and is then reused for every later step.
            /// </summary>
            internal System.Collections.IEnumerator steps;

            public InheritTransferStartEnumerator(gameControlScript self_)
            {
                this.owner = self_;
            }

            /// <summary>
            /// Runs inheritTransferStart, the method this generator stands for, one step per call.
            /// </summary>
            public override bool MoveNext()
            {
                // The inner routine is created lazily, so nothing in inheritTransferStart runs
                // until the first MoveNext.
                if (this.steps == null)
                {
                    this.steps = this.owner.inheritTransferStart();
                }
                if (this.steps.MoveNext())
                {
                    // Passes on each inner step with an as cast, so a step value that is not a
                    // Coroutine, such as a WaitForSeconds, is handed on as null.
                    return this.Yield(2, this.steps.Current as UnityEngine.Coroutine);
                }
                // When the inner routine ends, this enumerator is marked finished and returns
                // false.
                this.YieldDefault(1);
                return false;
            }
        }
    }
}
