/*
 * Drives two coroutine state machines for UIControlScript. The battle-button routine first checks
 * the userMatch maintenance flag. It then waits on dataControlScript's getUserMatch and getDeck
 * requests in turn, reading the static result field after each to decide whether to go on. Finally
 * it fills the friend-match count, moves the edit panel to its formation tab and lays out the
 * cup-match button. The link-button routine wraps owner.InterNalLinkButton and forwards each value
 * it yields. Both keep their progress in enumerator fields, so each MoveNext resumes where the
 * last call stopped.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

public partial class UIControlScript : UIControlBase
{
    internal sealed partial class MenuBattleButtonInitGenerator : GenericGenerator<Coroutine>
    {
        internal sealed partial class MenuBattleButtonInitEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            /// <summary>
            /// Advances the battle-button routine by one stage; the default case is the entry
            /// stage. Yield(n, coroutine) stores n as the next stage and hands out the started
            /// coroutine, so Unity waits for that request to finish before calling MoveNext again.
            /// YieldDefault(1) followed by return false ends the routine, and stage 1 marks it
            /// done. The path is default, then 2 after getUserMatch, then 3 after getDeck, then 1.
            /// </summary>
            public override bool MoveNext()
            {
                // _state persists between calls, which is why values such as count, cupObj and
                // playerID are enumerator fields and not locals.
                switch (_state)
                {
                    // Stage 1 is the finished state, so any further MoveNext returns false without
                    // touching the UI.
                    case 1:
                        return false;
                    case 2:
                        // Reached once getUserMatch has finished. Any result other than 1 stops
                        // here, so getDeck is never requested and no panel below is changed.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Starts getDeck on the owner's dataControlScript component and resumes at
                        // stage 3 when it completes.
                        return Yield(3, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getDeck()));
                    case 3:
                        // This result check guards only the friend-match and formation setup. The
                        // cup-button layout below runs even when getDeck did not report 1.
                        if (dataControlScript.result == 1)
                        {
                            // menuButtonSpriteChange is told "battle" only when the deck request
                            // reported success.
                            owner.menuButtonSpriteChange("battle");
                            userMatchObj = dataControlScript.userMatch;
                            // friend_match_cnt is read as text and parsed to an int, then placed
                            // between words 676 and 677. For example, a value of 3 gives word 676,
                            // then "3", then word 677.
                            count = (int)UnityBuiltins.parseInt(userMatchObj["friend_match_cnt"].ToString());
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/friendMatchButton/count")).gameObject.GetComponent(typeof(UILabel)))
                                .text = languageControlScript.getWord("676") + count + languageControlScript.getWord("677");
                            // These static edit settings are assigned before the two SendMessage
                            // calls. SendMessage runs the named method on the components of the
                            // owner's GameObject immediately, so those handlers already see panel
                            // type 1 and tab 4.
                            editControlScript.editPanelType = 1;
                            editControlScript.currentFormTab = 4;
                            owner.SendMessage("editFormationTabReplace2");
                            owner.SendMessage("statusWindowInit");
                        }
                        // cupMatchMainte decides whether the cup button is locked. It is true only when
                        // maintenance_detail has a cupMatch entry whose text is exactly "2".
                        cupMatchMainte = false;
                        // The test uses the value's text, so a stored int 2 and a string "2" both
                        // lock the button. The per-value layouts further down compare the raw
                        // value against ints instead.
                        if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("cupMatch") && dataControlScript.maintenance_detail["cupMatch"].ToString() == "2")
                        {
                            cupMatchMainte = true;
                        }
                        // On the unlocked path the button is first reset to its open look: lock
                        // hidden, labels from words 296, 294 and 678, click, sound and tab
                        // collider enabled, characterPanel2 and labelPanel shown, characterPanel
                        // hidden. The cup entry or the maintenance value then adjusts it.
                        if (!cupMatchMainte)
                        {
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/lockPanel")).gameObject.SetActive(false);
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/nameLabel")).gameObject.GetComponent(typeof(UILabel)))
                                .text = languageControlScript.getWord("296");
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.GetComponent(typeof(UILabel)))
                                .text = languageControlScript.getWord("294");
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
                            ((Behaviour)((UIButtonMessage)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).enabled = true;
                            ((Behaviour)((UIButtonSound)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonSound)))).enabled = true;
                            ((Collider)((BoxCollider)((Component)((Component)owner.userMatchTopPanel).transform.Find("formationTabPanel/formationButton6")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("formationTabPanel/tabName6Label")).gameObject.GetComponent(typeof(UILabel)))
                                .text = languageControlScript.getWord("678");
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                            // Cleared before the lookup so the flag reflects only the userMatch
                            // data just loaded.
                            hasCupData = false;
                            // hasCupData is set only when userMatch holds a non-null cup entry. That
                            // entry must convert to Dictionary<string, object>.
                            if (dataControlScript.userMatch.ContainsKey("cup") && !RuntimeServices.EqualityOperator(dataControlScript.userMatch["cup"], null))
                            {
                                // After Coerce, entry_flg, start_flg, get_item_type and cup_name
                                // are always read through the Dictionary indexer. Each must
                                // therefore be present, because that indexer throws
                                // KeyNotFoundException on a missing key.
                                cupObj = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.userMatch["cup"], typeof(Dictionary<string, object>));
                                hasCupData = true;
                            }
                            if (hasCupData)
                            {
                                // entry_flg "1" shows DescriptionLabel and any other text hides
                                // it. start_flg below does the same for DescriptionLabel2 and
                                // labelPanel together.
                                if (cupObj["entry_flg"].ToString() == "1")
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
                                }
                                else
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
                                }
                                if (cupObj["start_flg"].ToString() == "1")
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
                                }
                                else
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
                                }
                                // get_item_type chooses the reward picture: null keeps
                                // characterPanel2, "2" shows a character and "1" shows an item
                                // sprite. Any other value changes none of the three panels, so
                                // they keep the defaults set above and itemPanel keeps whatever
                                // state it already had.
                                if (!RuntimeServices.EqualityOperator(cupObj["get_item_type"], null))
                                {
                                    if (cupObj["get_item_type"].ToString() == "2")
                                    {
                                        // An empty get_item_id falls back to characterPanel2, the
                                        // same look as a null type.
                                        if (cupObj["get_item_id"].ToString() != string.Empty)
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
                                            // The id text is stored in playerID and handed to the
                                            // owner's widgetControlScript with characterPanel as
                                            // the target object.
                                            playerID = cupObj["get_item_id"].ToString();
                                            ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, 1);
                                        }
                                        else
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
                                        }
                                    }
                                    else if (cupObj["get_item_type"].ToString() == "1")
                                    {
                                        // The item path mirrors the character path, but shows
                                        // itemPanel and hides both character panels.
                                        if (cupObj["get_item_id"].ToString() != string.Empty)
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(true);
                                            // Both values are parsed back to ints for
                                            // getItemSpriteName, and the type passed is always 1
                                            // on this path. MakePixelPerfect then resizes the item
                                            // widget to the sprite it now shows.
                                            itemSpriteName = ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName((int)UnityBuiltins.parseInt(cupObj["get_item_type"].ToString()), (int)UnityBuiltins.parseInt(cupObj["get_item_id"].ToString()));
                                            ((UISprite)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite)))
                                                .spriteName = itemSpriteName;
                                            ((UISprite)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel/item")).gameObject.GetComponent(typeof(UISprite)))
                                                .MakePixelPerfect();
                                        }
                                        else
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
                                        }
                                    }
                                }
                                else
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/itemPanel")).gameObject.SetActive(false);
                                }
                                // The cup name is shown only while the cup has started and the
                                // player has not entered. That means cup_name is non-null and
                                // non-empty, entry_flg is not "1" and start_flg is "1". For
                                // example, entry_flg "0" with start_flg "1" shows it, while
                                // entry_flg "1" hides it whatever start_flg says.
                                if (!RuntimeServices.EqualityOperator(cupObj["cup_name"], null) && cupObj["cup_name"].ToString() != string.Empty && cupObj["entry_flg"].ToString() != "1" && cupObj["start_flg"].ToString() == "1")
                                {
                                    ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.GetComponent(typeof(UILabel)))
                                        .text = cupObj["cup_name"].ToString();
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(true);
                                }
                                else
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
                                }
                            }
                            else if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("cupMatch"))
                            {
                                // With no cup entry, the cupMatch maintenance value picks the
                                // layout. The values 3, 4, 0 or 1, 5 and 6 each have a branch, and
                                // any other value keeps the defaults set above. A value whose text
                                // is "2" never gets here, because it took the locked path.
                                if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 3))
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
                                    // For value 3 the character comes from the admin cupDisplay_id
                                    // when that key is present, non-null and non-empty. Otherwise
                                    // characterPanel2 is shown instead.
                                    if (dataControlScript.admin.ContainsKey("cupDisplay_id"))
                                    {
                                        if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null) && !RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty))
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
                                            // This is the same widget call as for a character
                                            // reward, but the id comes from the admin table
                                            // instead of the cup entry.
                                            playerID = dataControlScript.admin["cupDisplay_id"].ToString();
                                            ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, 1);
                                        }
                                        else
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                        }
                                    }
                                    else
                                    {
                                        ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                        ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                    }
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
                                }
                                else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 4))
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
                                    // Value 4 shows both descriptions and labelPanel, then leaves
                                    // the rest of the layout to the owner's cupDisplaySet.
                                    owner.cupDisplaySet();
                                }
                                else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 0) || RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 1))
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
                                }
                                else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 5))
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
                                }
                                else if (RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 6))
                                {
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
                                    ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/cupNameLabel")).gameObject.SetActive(false);
                                    // Value 6 repeats the cupDisplay_id lookup used for value 3,
                                    // but keeps both descriptions and labelPanel visible.
                                    if (dataControlScript.admin.ContainsKey("cupDisplay_id"))
                                    {
                                        if (!RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], null) && !RuntimeServices.EqualityOperator(dataControlScript.admin["cupDisplay_id"], string.Empty))
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(true);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(false);
                                            playerID = dataControlScript.admin["cupDisplay_id"].ToString();
                                            ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerID, ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject, 1);
                                        }
                                        else
                                        {
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                        }
                                    }
                                    else
                                    {
                                        ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel")).gameObject.SetActive(false);
                                        ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/characterPanel2")).gameObject.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/lockPanel")).gameObject.SetActive(true);
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/nameLabel")).gameObject.GetComponent(typeof(UILabel)))
                                .text = "？？？？";
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel2")).gameObject.GetComponent(typeof(UILabel)))
                                .text = "Coming Soon...";
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/DescriptionLabel")).gameObject.SetActive(false);
                            ((Behaviour)((UIButtonMessage)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).enabled = false;
                            ((Behaviour)((UIButtonSound)((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton")).gameObject.GetComponent(typeof(UIButtonSound)))).enabled = false;
                            ((Collider)((BoxCollider)((Component)((Component)owner.userMatchTopPanel).transform.Find("formationTabPanel/formationButton6")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
                            ((UILabel)((Component)((Component)owner.userMatchTopPanel).transform.Find("formationTabPanel/tabName6Label")).gameObject.GetComponent(typeof(UILabel)))
                                .text = "Coming Soon...";
                            ((Component)((Component)owner.userMatchTopPanel).transform.Find("matchPanel/cupMatchButton/labelPanel")).gameObject.SetActive(false);
                        }
                        // Stage 3 is the last stage: whichever branch ran, the routine records
                        // state 1 and ends.
                        YieldDefault(1);
                        return false;
                    default:
                        // Entry stage. The flag is cleared first so only the current
                        // maintenance_detail decides whether loading goes ahead.
                        userMatchMainte = false;
                        // A missing maintenance_detail, or one without a userMatch key, leaves userMatchMainte
                        // false, so the screen loads normally.
                        if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("userMatch"))
                        {
                            // Any value not equal to 0 counts as maintenance. For example, 0 loads
                            // normally, while 1 or 2 opens the notice.
                            if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["userMatch"], 0))
                            {
                                userMatchMainte = true;
                            }
                            else
                            {
                                userMatchMainte = false;
                            }
                        }
                        if (userMatchMainte)
                        {
                            // The notice popup with word 679 is started but not waited on. The
                            // routine ends at once, and no user-match or deck request is made.
                            owner.StartCoroutine_Auto(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript)))
                                .openInfoPopUp(languageControlScript.getWord("679")));
                            YieldDefault(1);
                            return false;
                        }
                        // Requests the user-match data with true as the argument and waits for it.
                        // Stage 2 then checks dataControlScript.result.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.gameObject.GetComponent(typeof(dataControlScript))).getUserMatch(true)));
                }
            }
        }
    }

    [Serializable()]
    internal sealed partial class InterNalLinkButtonGenerator : GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Target button captured at construction and passed to every enumerator this generator
        /// creates.
        /// </summary>
        internal GameObject button;

        /// <summary>
        /// UIControlScript instance whose InterNalLinkButton method the enumerators run.
        /// </summary>
        internal UIControlScript owner;

        /// <summary>
        /// Only stores the two values; no work starts until an enumerator is moved.
        /// </summary>
        public InterNalLinkButtonGenerator(GameObject button, UIControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        /// <summary>
        /// Each enumeration builds a new InterNalLinkButtonEnumerator from the captured values, so enumerating twice starts
        /// the routine over rather than resuming it.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new InterNalLinkButtonEnumerator(button,owner);
        }

        [Serializable()]
        internal sealed partial class InterNalLinkButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal string linkID;

            internal string linkURL;

            /// <summary>
            /// A per-enumerator copy, so reassigning the generator's fields does not change an
            /// enumerator that is already running.
            /// </summary>
            internal GameObject button;

            internal UIControlScript owner;

            public InterNalLinkButtonEnumerator(GameObject button, UIControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// Inner iterator returned by owner.InterNalLinkButton. It stays null until the first
            /// MoveNext creates it, so constructing the enumerator never calls that method.
            /// </summary>
            internal IEnumerator steps;

            /// <summary>
            /// Runs InterNalLinkButton, the method this generator stands for, one step per call.
            /// </summary>
            public override bool MoveNext()
            {
                if (steps == null)
                {
                    steps = owner.InterNalLinkButton(button);
                }
                // Each inner step is forwarded with state 2. The as cast turns any yielded value
                // that is not a Coroutine into null, which Unity treats as a wait of one frame.
                if (steps.MoveNext())
                {
                    return Yield(2, steps.Current as Coroutine);
                }
                // Once the inner iterator reports no more steps, the state becomes 1 and false is
                // returned, ending the routine.
                YieldDefault(1);
                return false;
            }
        }
    }
}
