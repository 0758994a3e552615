/*
 * Shows the login-time popups (the debug settings, info and event lists, the daily login bonus,
 * the event login bonus and the comeback login bonus) as Unity coroutines. Each coroutine is a
 * generator whose enumerator's MoveNext is a state machine on _state. State 0 loads or activates a
 * panel and yields the Coroutine returned by StartCoroutine_Auto, so Unity resumes only after that
 * work ends. Later states fill the panel from dataControlScript dictionaries, and most of them
 * then yield null in state 4 on each frame while the panel stays active. State 1 is terminal: it
 * falls to the default case, so every later MoveNext returns false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{
    internal sealed partial class OpenDebugSettingPopUpGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Opens the debug-setting panel and keeps this coroutine running until the player closes
        /// the panel. The panel is loaded into UIControl.commonPanel, then it plays its transition.
        /// </summary>
        [Serializable]
        internal sealed class OpenDebugSettingPopUpEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// The controller that supplies the components, the UIControl panels and
            /// StartCoroutine_Auto for every state; it is set once in the constructor.
            /// </summary>
            internal gameControlScript self;

            public OpenDebugSettingPopUpEnumerator(gameControlScript self_)
            {
                self = self_;
            }

            /// <summary>
            /// State 0 waits for the load, state 2 waits for the transition, and states 3 and 4
            /// poll the panel each frame until it is inactive.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The load coroutine is yielded rather than just started, so state 2 runs
                        // only after the panel object exists under commonPanel.
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("debugSettingPanel", "debugSettingPanel", self.UIControl.commonPanel.transform, "LOGIN")));
                    case 2:
                        // The panel is looked up by name each time, not cached; if the load did
                        // not create a child named debugSettingPanel, Find returns null and this
                        // line throws.
                        self.UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(self.UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                    // State 3 comes right after the transition and state 4 comes on every later
                    // frame; both drop to the same active check below.
                    case 4:
                        break;
                    default:
                        return false;
                }
                // Yielding null through YieldDefault(4) waits one frame, so the caller's wait
                // lasts exactly as long as the panel is shown.
                if (self.UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                // Setting state 1 before returning false means any further MoveNext call hits the
                // default case and also returns false.
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Opens the infoPanel that already exists under commonPanel, with no load step, and builds its
    /// info list window. It then waits until the panel is deactivated.
    /// </summary>
    [Serializable]
    internal sealed class OpenInfoPopUpGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public OpenInfoPopUpGenerator(gameControlScript self_)
        {
            self = self_;
        }

        /// <summary>
        /// Each call gives a new Enumerator starting at state 0, so enumerating again replays the
        /// whole popup sequence.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// This is set in state 2 to otherInfoListPanel; its child named Camera supplies the
            /// UIDraggableCamera for the list window.
            /// </summary>
            internal Transform listPanel;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The panel is activated before its transition starts, so the transition
                        // runs on a visible object.
                        self.UIControl.commonPanel.transform.Find("infoPanel").gameObject.SetActive(true);
                        return Yield(2, self.StartCoroutine_Auto(self.UIControl.commonPanel.transform.Find("infoPanel").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 2:
                        listPanel = self.UIControl.commonPanel.transform.Find("infoPanel/otherInfoListPanel").transform;
                        // makeInfoWindow is started but not yielded, so the list builds while this
                        // coroutine already begins polling the panel's active state.
                        self.StartCoroutine_Auto(self.gameObject.GetComponent<windowGeneratorScript>().makeInfoWindow(listPanel, listPanel.transform.Find("Camera").gameObject.GetComponent<UIDraggableCamera>(), false));
                        break;
                    case 3:
                        break;
                    default:
                        return false;
                }
                // The coroutine stays alive, one null yield per frame, until something deactivates
                // infoPanel.
                if (self.UIControl.commonPanel.transform.Find("infoPanel").gameObject.activeInHierarchy)
                {
                    return YieldDefault(3);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Plays the passed button's transition, then builds the event list window in eventPanel.
    /// Unlike the other popups, it does not wait for any panel to close.
    /// </summary>
    [Serializable]
    internal sealed class OpneEventPopUpGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// The button whose transitionButtonScript supplies the animation that state 0 waits on;
        /// this coroutine activates no panel itself.
        /// </summary>
        internal GameObject button;

        internal gameControlScript self;

        public OpneEventPopUpGenerator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(button, self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Transform listPanel;

            internal GameObject button;

            internal gameControlScript self;

            public Enumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The state-2 work waits until the button's transition coroutine has
                        // finished.
                        return Yield(2, self.StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 2:
                        listPanel = self.UIControl.commonPanel.transform.Find("eventPanel/otherEventListPanel").transform;
                        // The list window is built from eventPanel/otherEventListPanel and the
                        // UIDraggableCamera on its Camera child.
                        self.StartCoroutine_Auto(self.gameObject.GetComponent<windowGeneratorScript>().makeEventWindow(listPanel, listPanel.transform.Find("Camera").gameObject.GetComponent<UIDraggableCamera>()));
                        // The coroutine finishes in this same call, as soon as makeEventWindow has
                        // been started, not when the window is done or closed.
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Shows the daily login-bonus popup. It loads the popup under commonPopUpPanel and stores it
    /// in the controller's popUpLoginBonus. Then it fills in the stamp and reward labels from
    /// dataControlScript.loginBonus and waits until the popup is closed.
    /// </summary>
    [Serializable]
    internal sealed class LoginBonusInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public LoginBonusInitGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// This holds the "login_bonus" entry of dataControlScript.loginBonus; its "day_count"
            /// drives both the stamp and the label choice.
            /// </summary>
            internal Dictionary<string, object> loginBonus;

            /// <summary>
            /// The stamp position in the 1–7 range, derived from day_count in state 3.
            /// </summary>
            internal int stampDay;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The popup is created under commonPopUpPanel at the given position and
                        // unit scale; state 2 runs only after this load coroutine ends.
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("popUpLoginBonus", "popUpLoginBonus", self.UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN")));
                    case 2:
                        // The Find path must match the name created in state 0. The Transform is
                        // kept on the controller, so the helper methods and other code can reach
                        // the same popup.
                        self.popUpLoginBonus = self.UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpLoginBonus").transform;
                        self.popUpLoginBonus.gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(self.popUpLoginBonus.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        object loginBonusValue = dataControlScript.loginBonus["login_bonus"];
                        // The value is used directly when it already is a Dictionary<string,
                        // object>; otherwise RuntimeServices.Coerce converts it.
                        loginBonus = loginBonusValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(loginBonusValue, typeof(Dictionary<string, object>));
                        // The day count wraps into a 7-day cycle where a remainder of 0 means day
                        // 7: day_count 14 gives 0, then 7; day_count 15 gives 1; day_count 3 gives
                        // 3.
                        stampDay = UnityBuiltins.parseInt(loginBonus["day_count"].ToString()) % 7;
                        if (stampDay == 0)
                        {
                            stampDay = 7;
                        }
                        // Day counts up to 7 take one pair of word keys and later days take
                        // another; both bonusLabel1 texts put stampDay between two words.
                        if (UnityBuiltins.parseInt(loginBonus["day_count"].ToString()) <= 7)
                        {
                            self.popUpLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("780") + stampDay + languageControlScript.getWord("781");
                            self.popUpLoginBonus.transform.Find("topPanel/bonusLabel2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("782");
                        }
                        else
                        {
                            self.popUpLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("783") + stampDay + languageControlScript.getWord("781");
                            self.popUpLoginBonus.transform.Find("topPanel/bonusLabel2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("784");
                        }
                        object bonusListValue = dataControlScript.loginBonus["login_bonus_list"];
                        // The whole bonus list is passed with 0 and 0, while the event and
                        // comeback popups pass a ten-entry page with 1 and the page number.
                        self.loginBonusListReplace(bonusListValue as List<object> ?? (List<object>)RuntimeServices.Coerce(bonusListValue, typeof(List<object>)), self.popUpLoginBonus, 0, 0);
                        // makeLoginBonusGetStamp gets the wrapped 1–7 stampDay here, not the raw
                        // day_count.
                        self.makeLoginBonusGetStamp(stampDay, self.popUpLoginBonus);
                        self.loginBonusGotItemReplace(loginBonus, self.popUpLoginBonus);
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                // The coroutine waits one frame per poll while popUpLoginBonus is active, and ends
                // once it is hidden.
                if (self.popUpLoginBonus.gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Shows the event login-bonus popup. The bonus list is paged ten days at a time, so the popup
    /// shows only the page that holds the current day_count.
    /// </summary>
    [Serializable]
    internal sealed class EventLoginBonusInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public EventLoginBonusInitGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Dictionary<string, object> loginBonus;

            internal int dayCount;

            internal List<object> bonusList;

            internal int bonusCount;

            /// <summary>
            /// These are the zero-based page index and the inclusive index range of the bonus-list
            /// entries shown on that page.
            /// </summary>
            internal int page;

            internal int firstIndex;

            internal int lastIndex;

            internal object[] bonusArray;

            internal List<object> pageBonusList;

            internal int bonusIndex;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("popUpEventLoginBonus", "popUpEventLoginBonus", self.UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN")));
                    case 2:
                        self.popUpEventLoginBonus = self.UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEventLoginBonus").transform;
                        self.popUpEventLoginBonus.gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(self.popUpEventLoginBonus.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        object loginBonusValue = dataControlScript.eventLoginBonus["login_bonus"];
                        loginBonus = loginBonusValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(loginBonusValue, typeof(Dictionary<string, object>));
                        // Unlike the daily popup, this day count is not wrapped; it is used raw
                        // for paging and for the stamp.
                        dayCount = UnityBuiltins.parseInt(loginBonus["day_count"].ToString());
                        object bonusListValue = dataControlScript.eventLoginBonus["login_bonus_list"];
                        bonusList = bonusListValue as List<object> ?? (List<object>)RuntimeServices.Coerce(bonusListValue, typeof(List<object>));
                        bonusCount = bonusList.Count;
                        // Integer division puts days 1–10 on page 0 and days 11–20 on page 1. For
                        // example, dayCount 23 gives page 2, firstIndex 20 and lastIndex 29.
                        page = (dayCount - 1) / 10;
                        firstIndex = 10 * page;
                        lastIndex = firstIndex + 9;
                        // The last page is clipped to the list length. With 25 entries and
                        // dayCount 23, lastIndex drops from 29 to 24, so the page holds entries
                        // 20–24.
                        if (lastIndex > bonusCount - 1)
                        {
                            lastIndex = bonusCount - 1;
                        }
                        bonusArray = bonusList.ToArray();
                        pageBonusList = new List<object>();
                        // If firstIndex is past lastIndex, as with a list shorter than the page
                        // start, the loop adds nothing and the page list stays empty.
                        for (bonusIndex = firstIndex; bonusIndex < lastIndex + 1; bonusIndex++)
                        {
                            pageBonusList.Add(bonusArray[bonusIndex]);
                        }
                        UILabel uILabel = self.popUpEventLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>();
                        object titleValue = dataControlScript.eventLoginBonus["title"];
                        // The title comes from the event data itself rather than from
                        // languageControlScript word keys.
                        uILabel.text = titleValue as string ?? (string)RuntimeServices.Coerce(titleValue, typeof(string));
                        // Only the page list goes to the align and replace helpers, so at most ten
                        // entries are laid out; the page number lets loginBonusListReplace know
                        // which days the page covers.
                        self.loginBonusListAlign(pageBonusList, self.popUpEventLoginBonus);
                        self.loginBonusListReplace(pageBonusList, self.popUpEventLoginBonus, 1, page);
                        // The raw dayCount, not a wrapped value, goes to the stamp helper here.
                        self.makeLoginBonusGetStamp(dayCount, self.popUpEventLoginBonus);
                        self.loginBonusGotItemReplace(loginBonus, self.popUpEventLoginBonus);
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                // This is the same per-frame wait as the other popups, keyed to
                // popUpEventLoginBonus.
                if (self.popUpEventLoginBonus.gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Plays the comeback-login start animation. It loads the camebackLoginStart panel and shows an
    /// optional message from the comeback bonus log. Then it starts every effect animation on the
    /// panel and waits until the panel closes.
    /// </summary>
    [Serializable]
    internal sealed class ComeBackLoginBonusStartGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public ComeBackLoginBonusStartGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// The panel is kept only on this enumerator, not on the controller, because only this
            /// coroutine's states use it.
            /// </summary>
            internal Transform panel;

            internal Dictionary<string, object> bonusLog;

            internal Component[] effectAnims;

            internal effectAnimScript effectAnim;

            internal int animIndex;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("camebackLoginStart", "camebackLoginStart", self.UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN")));
                    case 2:
                        panel = self.UIControl.commonPanel.transform.Find("commonPopUpPanel/camebackLoginStart").transform;
                        panel.gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(panel.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        // The log is read only when the key exists, the value is not null and its
                        // string form is not empty; an empty log leaves the label as loaded.
                        if (dataControlScript.comeBackLoginBonus.ContainsKey("login_bonus_log") && !RuntimeServices.EqualityOperator(dataControlScript.comeBackLoginBonus["login_bonus_log"], null) && dataControlScript.comeBackLoginBonus["login_bonus_log"].ToString() != string.Empty)
                        {
                            object bonusLogValue = dataControlScript.comeBackLoginBonus["login_bonus_log"];
                            bonusLog = bonusLogValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(bonusLogValue, typeof(Dictionary<string, object>));
                            // The same three checks guard fast_message, so a missing or blank
                            // message leaves the label's text unchanged.
                            if (bonusLog.ContainsKey("fast_message") && !RuntimeServices.EqualityOperator(bonusLog["fast_message"], null) && bonusLog["fast_message"].ToString() != string.Empty)
                            {
                                panel.transform.Find("animPanel/labelPanel/Label").gameObject.GetComponent<UILabel>().text = bonusLog["fast_message"].ToString();
                            }
                        }
                        // GetComponentsInChildren without includeInactive finds only the
                        // effectAnimScript components on active objects under the panel.
                        effectAnims = panel.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
                        for (animIndex = 0; animIndex < effectAnims.Length; animIndex++)
                        {
                            effectAnim = (effectAnimScript)effectAnims[animIndex];
                            // Each animation is started but not yielded, so they all run together
                            // while this coroutine moves on to polling.
                            self.StartCoroutine_Auto(effectAnim.startAnim());
                        }
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                // The coroutine waits one frame per poll while the panel is active, and stops once
                // it is deactivated.
                if (panel.gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Plays the comeback-login end animation. Sprites for the scouted players in the comeback
    /// bonus log fill numbered slots on the panel. Then the panel's effect animations start, and
    /// the coroutine waits for the panel to close.
    /// </summary>
    [Serializable]
    internal sealed class ComeBackLoginBonusEndGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public ComeBackLoginBonusEndGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Transform panel;

            internal Dictionary<string, object> bonusLog;

            internal List<object> scoutPlayers;

            /// <summary>
            /// The 1-based slot number; it names the child under animPanel/playersPanel that each
            /// scouted player's sprite goes to.
            /// </summary>
            internal int playerNumber;

            internal Dictionary<string, object> scoutPlayer;

            internal Dictionary<string, object> player;

            internal IEnumerator scoutEnumerator;

            internal Component[] effectAnims;

            internal effectAnimScript effectAnim;

            internal int animIndex;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("camebackLoginEnd", "camebackLoginEnd", self.UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN")));
                    case 2:
                        panel = self.UIControl.commonPanel.transform.Find("commonPopUpPanel/camebackLoginEnd").transform;
                        panel.gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(panel.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        if (dataControlScript.comeBackLoginBonus.ContainsKey("login_bonus_log") && !RuntimeServices.EqualityOperator(dataControlScript.comeBackLoginBonus["login_bonus_log"], null) && dataControlScript.comeBackLoginBonus["login_bonus_log"].ToString() != string.Empty)
                        {
                            object bonusLogValue = dataControlScript.comeBackLoginBonus["login_bonus_log"];
                            bonusLog = bonusLogValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(bonusLogValue, typeof(Dictionary<string, object>));
                            // scout_player is checked for presence and null only, not for an empty
                            // string; a list with no entries simply fills no slots.
                            if (bonusLog.ContainsKey("scout_player") && !RuntimeServices.EqualityOperator(bonusLog["scout_player"], null))
                            {
                                object scoutPlayersValue = bonusLog["scout_player"];
                                scoutPlayers = scoutPlayersValue as List<object> ?? (List<object>)RuntimeServices.Coerce(scoutPlayersValue, typeof(List<object>));
                                playerNumber = 1;
                                scoutEnumerator = UnityRuntimeServices.GetEnumerator(scoutPlayers);
                                // Each list item is coerced to a dictionary, and its m_player
                                // dictionary supplies the player_id for the sprite.
                                while (scoutEnumerator.MoveNext())
                                {
                                    object scoutPlayerValue = scoutEnumerator.Current;
                                    scoutPlayer = scoutPlayerValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(scoutPlayerValue, typeof(Dictionary<string, object>));
                                    object playerValue = scoutPlayer["m_player"];
                                    player = playerValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(playerValue, typeof(Dictionary<string, object>));
                                    UnityRuntimeServices.Update(scoutEnumerator, scoutPlayer);
                                    // The slot name is "0" plus the counter: players 1 and 2 go to
                                    // children 01 and 02, and a tenth player would look up 010.
                                    self.gameObject.GetComponent<widgetControlScript>().spriteReplace(player["player_id"].ToString(), panel.transform.Find("animPanel/playersPanel/0" + playerNumber.ToString()).gameObject, 1);
                                    playerNumber++;
                                }
                            }
                        }
                        // The effect animations start whether or not the log had any players, just
                        // as in the start popup.
                        effectAnims = panel.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
                        for (animIndex = 0; animIndex < effectAnims.Length; animIndex++)
                        {
                            effectAnim = (effectAnimScript)effectAnims[animIndex];
                            self.StartCoroutine_Auto(effectAnim.startAnim());
                        }
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                if (panel.gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Shows the comeback login-bonus popup with the same ten-day paging as the event popup. Its
    /// data comes from dataControlScript.comeBackLoginBonus and its Transform is stored in the
    /// controller's popUpComeBackLoginBonus.
    /// </summary>
    [Serializable]
    internal sealed class ComeBackLoginBonusInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        public ComeBackLoginBonusInitGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(self);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Dictionary<string, object> loginBonus;

            internal int dayCount;

            internal List<object> bonusList;

            internal int bonusCount;

            internal int page;

            internal int firstIndex;

            internal int lastIndex;

            internal object[] bonusArray;

            internal List<object> pageBonusList;

            internal int bonusIndex;

            internal gameControlScript self;

            public Enumerator(gameControlScript self_)
            {
                self = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The name loaded here is the one that the Find in state 2 must match
                        // character for character.
                        return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("popUpComeBacktLoginBonus", "popUpComeBacktLoginBonus", self.UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN")));
                    case 2:
                        self.popUpComeBackLoginBonus = self.UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpComeBacktLoginBonus").transform;
                        self.popUpComeBackLoginBonus.gameObject.SetActive(true);
                        return Yield(3, self.StartCoroutine_Auto(self.popUpComeBackLoginBonus.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                    case 3:
                        object loginBonusValue = dataControlScript.comeBackLoginBonus["login_bonus"];
                        loginBonus = loginBonusValue as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(loginBonusValue, typeof(Dictionary<string, object>));
                        dayCount = UnityBuiltins.parseInt(loginBonus["day_count"].ToString());
                        object bonusListValue = dataControlScript.comeBackLoginBonus["login_bonus_list"];
                        bonusList = bonusListValue as List<object> ?? (List<object>)RuntimeServices.Coerce(bonusListValue, typeof(List<object>));
                        bonusCount = bonusList.Count;
                        // This paging is the same as in the event popup: dayCount 11 gives page 1
                        // with indices 10–19, clipped to the list length.
                        page = (dayCount - 1) / 10;
                        firstIndex = 10 * page;
                        lastIndex = firstIndex + 9;
                        if (lastIndex > bonusCount - 1)
                        {
                            lastIndex = bonusCount - 1;
                        }
                        bonusArray = bonusList.ToArray();
                        pageBonusList = new List<object>();
                        for (bonusIndex = firstIndex; bonusIndex < lastIndex + 1; bonusIndex++)
                        {
                            pageBonusList.Add(bonusArray[bonusIndex]);
                        }
                        UILabel uILabel = self.popUpComeBackLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>();
                        object titleValue = dataControlScript.comeBackLoginBonus["title"];
                        // The title text comes from the comeback data's "title" entry.
                        uILabel.text = titleValue as string ?? (string)RuntimeServices.Coerce(titleValue, typeof(string));
                        self.loginBonusListAlign(pageBonusList, self.popUpComeBackLoginBonus);
                        self.loginBonusListReplace(pageBonusList, self.popUpComeBackLoginBonus, 1, page);
                        self.makeLoginBonusGetStamp(dayCount, self.popUpComeBackLoginBonus);
                        self.loginBonusGotItemReplace(loginBonus, self.popUpComeBackLoginBonus);
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                // The coroutine polls once per frame until popUpComeBackLoginBonus is hidden.
                if (self.popUpComeBackLoginBonus.gameObject.activeInHierarchy)
                {
                    return YieldDefault(4);
                }
                YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed partial class LeagueRankCheckGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal gameControlScript self;

        /// <summary>
        /// The constructor keeps the controller so that each enumerator built by GetEnumerator can
        /// reach its panels and components.
        /// </summary>
        public LeagueRankCheckGenerator(gameControlScript self_)
        {
            self = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            // The enumeration work is done in LeagueRankCheckEnumerator, which receives the controller.
            return new LeagueRankCheckEnumerator(self);
        }
    }
}
