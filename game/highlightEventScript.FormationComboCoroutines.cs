/*
 * Plays a team's formation highlight as a chain of timed steps: the formation and its effect, an
 * optional coach effect, then each combo in turn. These are Boo generator enumerators that Unity
 * runs as coroutines. MoveNext switches on _state, runs one step, and returns Yield(nextState,
 * WaitForSeconds) so Unity waits before the next case runs. Begin copies one side's strings from
 * highlightData into fields that later steps read. The formation Transform, effectPlayers,
 * comboLines and the shared counter i carry values across yields. The coach generator makes one
 * effect and yields once, and the formation generator passes isEnemy and owner to its enumerator.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class highlightEventScript : MonoBehaviour {
    internal sealed partial class MakeFormationGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal sealed partial class MakeFormationEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
            /// <summary>
            /// Slot objects are named with this prefix plus a slot string. ShowFormation appends 1
            /// to 11 and "/characterPanel", and PlayerSlot appends the strings taken from the
            /// effect and combo player lists.
            /// </summary>
            private const string PlayerSlotPath = "adjustPanel/playersPanel/editSettingCharacterPrefab";

            /// <summary>
            /// Each call runs one step and sets the state to resume in. Any state not listed,
            /// including the initial one, runs Begin, and state 1 means finished, so later calls
            /// return false.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    return ShowFormation();
                case 3:
                    // A second 1s wait, so the formation name text stays for about 2s before the
                    // formation effect appears.
                    return Yield(4, new WaitForSeconds(1f));
                case 4:
                    return ShowFormationEffect();
                case 5:
                    // Stops the formation's effect animation while the effects play. Finish calls
                    // effectAnimRestart on the same Transform.
                    eventControl.effectAnimStop(formation);
                    // An empty coachEffectPlayers means there is no coach effect, so the sequence skips states 6
                    // and 7 and goes straight to the combos.
                    if (coachEffectPlayers != string.Empty) {
                        return Yield(6, new WaitForSeconds(1.8f));
                    }
                    return ContinueWithCombos();
                case 6:
                    // Uses the same fixed position as the player-change coach effect.
                    // ShowCoachEffect runs 1.4s later, in state 7.
                    eventControl.makeCoachEffect(highlightControl.coachEffect, new Vector3(2000f, 2048f, 0f), coachID, isEnemy);
                    return Yield(7, new WaitForSeconds(1.4f));
                case 7:
                    ShowCoachEffect();
                    return ContinueWithCombos();
                case 8:
                    return StartCombos();
                case 9:
                    // comboIDArray holds the ids StartCombos split, and comboIDCount is the bound
                    // that NextCombo checks before each combo.
                    comboIndex = 0;
                    comboIDArray = comboIDsList;
                    comboIDCount = comboIDArray.Length;
                    return NextCombo();
                case 10:
                    // One line joins each pair of neighbouring combo players, so the array is one
                    // shorter than the player list. For example, "3,7,9" gives two lines: 3 to 7
                    // and 7 to 9.
                    comboLines = new Transform[effectPlayers.Length - 1];
                    // i is a field that NextCombo's loops also use, so it must be reset here
                    // before the lines are pushed one per state.
                    i = 0;
                    return PushComboLine();
                case 11:
                    // Resumes after the 0.0625s wait of the previous line and moves on to the next
                    // pair.
                    i++;
                    return PushComboLine();
                case 12:
                    return ShowComboEffect();
                case 13:
                    return ShowComboLabel();
                case 14:
                    // Resets the shared counter so the lines are pulled back in the order they
                    // were pushed.
                    i = 0;
                    return PullComboLine();
                case 15:
                    i++;
                    return PullComboLine();
                case 16:
                    return Finish();
                case 17:
                    // Records state 1 so that any later MoveNext call returns false.
                    YieldDefault(1);
                    return false;
                default:
                    return Begin();
                }
            }

            /// <summary>
            /// Fills the side's fields, then clears the owner and creates the formation effect.
            /// YieldDefault(2) yields null, so ShowFormation runs on the next frame.
            /// </summary>
            private bool Begin() {
                // isEnemy picks the enemy side's keys. Otherwise the user side is read.
                if (isEnemy) {
                    formationName = highlightData["enemy_form_name"].ToString();
                    posX = highlightData["enemy_pos_x_players"].ToString();
                    posY = highlightData["enemy_pos_y_players"].ToString();
                    teamName = enemyTeamName;
                    teamPlayerIDs = highlightData["enemy_player_ids"].ToString();
                    formEffectPlayers = highlightData["enemy_form_effect_players"].ToString();
                    formEffectDesc = highlightData["enemy_form_effect_desc"].ToString();
                    // These start empty so the checks in state 5 and ContinueWithCombos see no
                    // coach effect or combos unless the keys below are present and filled.
                    coachEffectPlayers = string.Empty;
                    comboIDs = string.Empty;
                    coachEffectDesc = string.Empty;
                    coachID = string.Empty;
                    // The coach fields are set only when the players key exists and is not empty.
                    // For example, "" keeps coachEffectPlayers empty, and state 5 goes straight to
                    // ContinueWithCombos.
                    if (highlightData.ContainsKey("enemy_coach_effect_players") && highlightData["enemy_coach_effect_players"].ToString() != string.Empty) {
                        coachEffectPlayers = highlightData["enemy_coach_effect_players"].ToString();
                        coachEffectDesc = highlightData["enemy_coach_effect_desc"].ToString();
                        coachID = highlightData["enemy_coach_id"].ToString();
                    }
                    // Combos play only when the id list is non-empty and the combo detail list is
                    // present. Otherwise comboIDs stays empty and ContinueWithCombos goes to Finish.
                    if (highlightData.ContainsKey("enemy_combo_ids") && highlightData["enemy_combo_ids"].ToString() != string.Empty && highlightData.ContainsKey("enemy_combo")) {
                        comboData = ToList(highlightData["enemy_combo"]);
                        comboIDs = highlightData["enemy_combo_ids"].ToString();
                    }
                } else {
                    // The user side uses positions stored directly in highlightData when all three
                    // keys exist.
                    if (highlightData.ContainsKey("user_form_name") && highlightData.ContainsKey("user_pos_x_players") && highlightData.ContainsKey("user_pos_y_players")) {
                        formationName = highlightData["user_form_name"].ToString();
                        posX = highlightData["user_pos_x_players"].ToString();
                        posY = highlightData["user_pos_y_players"].ToString();
                    } else {
                        // When the positions are not in highlightData, the formation is looked up
                        // by user_form_id. If no form matches, formationName, posX and posY are left
                        // unassigned here.
                        formEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.form.Values);
                        while (formEnumerator.MoveNext()) {
                            form = ToDictionary(formEnumerator.Current);
                            if (form["form_id"].ToString() == highlightData["user_form_id"].ToString()) {
                                mForm = ToDictionary(form["form"]);
                                UnityScript.Lang.UnityRuntimeServices.Update(formEnumerator, form);
                                formationName = mForm["form_name"].ToString();
                                posX = mForm["pos_x_players"].ToString();
                                posY = mForm["pos_y_players"].ToString();
                                break;
                            }
                        }
                    }
                    // teamName, the player ids and the formation effect fields are read the same
                    // way whichever path supplied the positions.
                    teamName = userTeamName;
                    teamPlayerIDs = highlightData["user_player_ids"].ToString();
                    formEffectPlayers = highlightData["user_form_effect_players"].ToString();
                    formEffectDesc = highlightData["user_form_effect_desc"].ToString();
                    coachEffectPlayers = string.Empty;
                    comboIDs = string.Empty;
                    coachEffectDesc = string.Empty;
                    if (highlightData.ContainsKey("user_coach_effect_players") && highlightData["user_coach_effect_players"].ToString() != string.Empty) {
                        coachEffectPlayers = highlightData["user_coach_effect_players"].ToString();
                        coachEffectDesc = highlightData["user_coach_effect_desc"].ToString();
                        coachID = highlightData["user_coach_id"].ToString();
                    }
                    if (highlightData.ContainsKey("user_combo_ids") && highlightData["user_combo_ids"].ToString() != string.Empty && highlightData.ContainsKey("user_combo")) {
                        comboData = ToList(highlightData["user_combo"]);
                        comboIDs = highlightData["user_combo_ids"].ToString();
                    }
                }
                // The owner is cleared before the new formation effect is made. Every later slot
                // lookup goes through the formation Transform returned below.
                owner.clearAll();
                formation = eventControl.makeEffect(highlightControl.formation, Vector3.zero);
                return YieldDefault(2);
            }

            private bool ShowFormation() {
                // Slots are moved to the positions given by the posX and posY strings before any
                // sprite is set on them.
                highlightControl.GetComponent<editControlScript>().placePlayerToFormationPos(highlightControl.formationCam, posX, posY, formation.Find("adjustPanel/playersPanel").gameObject);
                playerIDs = teamPlayerIDs.Split(',');
                // Exactly 11 slots are filled, so teamPlayerIDs must split into at least 11 ids or playerIDs[i]
                // throws. Slot names are 1-based: editSettingCharacterPrefab1 through
                // editSettingCharacterPrefab11.
                for (i = 0; i < 11; i++) {
                    instancedPlayer = formation.Find(PlayerSlotPath + (i + 1) + "/characterPanel").gameObject;
                    highlightControl.GetComponent<widgetControlScript>().spriteReplace(playerIDs[i], instancedPlayer, 1);
                    instancedPlayer.GetComponent<colorAnimScript>().setObject();
                }
                // The text runs as a separate coroutine, so it does not hold up this sequence. The
                // name stays up for this 1s wait plus state 3's 1s.
                owner.StartCoroutine_Auto(eventControl.makeText(languageControlScript.getWord("1088") + teamName + languageControlScript.getWord("1106") + formationName));
                return Yield(3, new WaitForSeconds(1f));
            }

            private bool ShowFormationEffect() {
                owner.StartCoroutine_Auto(eventControl.makeText("「" + teamName + languageControlScript.getWord("1107") + formEffectDesc));
                formationEffect = eventControl.makeEffect(highlightControl.formationEffect2, Vector3.zero);
                SetEffectName(formationEffect, formEffectDesc);
                // formEffectPlayers is a comma-separated list of slot strings. Each slot named
                // gets a player effect through AttachPlayerEffects.
                effectPlayers = formEffectPlayers.Split(',');
                AttachPlayerEffects(effectPlayers);
                return Yield(5, new WaitForSeconds(0.6f));
            }

            /// <summary>
            /// Follows the same pattern as ShowFormationEffect but with formationEffect4 and the
            /// coach fields. It does not yield, so the caller in state 7 picks the next wait.
            /// </summary>
            private void ShowCoachEffect() {
                owner.StartCoroutine_Auto(eventControl.makeText("「" + teamName + languageControlScript.getWord("1108") + coachEffectDesc));
                formationEffect = eventControl.makeEffect(highlightControl.formationEffect4, Vector3.zero);
                SetEffectName(formationEffect, coachEffectDesc);
                effectPlayers = coachEffectPlayers.Split(',');
                AttachPlayerEffects(effectPlayers);
            }

            /// <summary>
            /// Waits 2.2s before the combos start, or 0.8s before Finish when there are no combos.
            /// </summary>
            private bool ContinueWithCombos() {
                if (comboIDs != string.Empty) {
                    return Yield(8, new WaitForSeconds(2.2f));
                }
                return Yield(16, new WaitForSeconds(0.8f));
            }

            private bool StartCombos() {
                // comboCnt starts at 1 here, and the combo effect plays 1.6s before the first
                // combo in state 9.
                comboIDsList = comboIDs.Split(',');
                comboCnt = 1;
                eventControl.makeEffect(highlightControl.comboEffect, Vector3.zero);
                return Yield(9, new WaitForSeconds(1.6f));
            }

            private bool NextCombo() {
                // This check is reached again after each combo's lines are pulled, so the sequence
                // ends through Finish once every id has been shown.
                if (comboIndex >= comboIDCount) {
                    return Finish();
                }
                // The loop bound is the number of combo ids, so comboData must hold at least that many
                // entries. If none matches, comboObj keeps the last entry inspected.
                for (i = 0; i < comboIDsList.Length; i++) {
                    comboObj = ToDictionary(comboData[i]);
                    if (comboIDArray[comboIndex] == comboObj["combo_id"].ToString()) {
                        break;
                    }
                }
                // These are the players of the matched combo. They are used for the depth change,
                // the connecting lines and the player effects.
                effectPlayers = comboObj["player_ids"].ToString().Split(',');
                for (i = 0; i < effectPlayers.Length; i++) {
                    Debug.Log("comboPlayer:::::" + effectPlayers[i]);
                    // Each slot's z moves by -40 from where it is now. ShowComboEffect adds 40
                    // back, so the slots return to their starting depth.
                    MovePlayerDepth(effectPlayers[i], -40f);
                }
                // The fade plane sits at z -12 and is destroyed at the start of ShowComboEffect.
                blackFadePlane = eventControl.makeEffect(highlightControl.blackFadePlane, new Vector3(0f, 0f, -12f));
                return Yield(10, new WaitForSeconds(0.4f));
            }

            private bool PushComboLine() {
                if (i >= effectPlayers.Length - 1) {
                    return Yield(12, new WaitForSeconds(0.6f));
                }
                comboLines[i] = eventControl.makeEffect(highlightControl.comboLine, Vector3.zero);
                Transform pivot = comboLines[i].Find("linePivot");
                // The line runs from the slot of player i to the slot of player i+1. Both ends are
                // set to local z -20, and ShowComboEffect moves them to 20.
                pivot.position = PlayerSlot(effectPlayers[i]).position;
                SetDepth(pivot, -20f);
                Transform target = comboLines[i].Find("target");
                target.position = PlayerSlot(effectPlayers[i + 1]).position;
                SetDepth(target, -20f);
                comboLineScript line = comboLines[i].GetComponent<comboLineScript>();
                // Only the first line of a combo gets the start ring, and ShowComboEffect clears
                // the rings of every line.
                if (i == 0) line.startRing = true;
                line.speed = 16;
                // pushAnim runs as its own coroutine. The short wait only staggers the start of
                // each line; it does not wait for the animation to finish.
                owner.StartCoroutine_Auto(line.pushAnim());
                return Yield(11, new WaitForSeconds(0.0625f));
            }

            private bool ShowComboEffect() {
                // The combo's highlight ends here: the fade plane goes away, the lines move to z
                // 20 and the combo slots get their 40 back.
                UnityEngine.Object.Destroy(blackFadePlane.gameObject);
                for (i = 0; i < effectPlayers.Length - 1; i++) {
                    SetDepth(comboLines[i].Find("linePivot"), 20f);
                    SetDepth(comboLines[i].Find("target"), 20f);
                    comboLines[i].GetComponent<comboLineScript>().clearRing();
                }
                for (i = 0; i < effectPlayers.Length; i++) {
                    MovePlayerDepth(effectPlayers[i], 40f);
                }
                formationEffect = eventControl.makeEffect(highlightControl.formationEffect3, Vector3.zero);
                // The combo effect is named with combo_desc from the combo matched in NextCombo.
                SetEffectName(formationEffect, comboObj["combo_desc"].ToString());
                effectPlayers = comboObj["player_ids"].ToString().Split(',');
                AttachPlayerEffects(effectPlayers);
                return Yield(13, new WaitForSeconds(0.1f));
            }

            /// <summary>
            /// All three count labels show the same comboCnt, and the text appends word 1109,
            /// combo_desc and word 1110 after the team name.
            /// </summary>
            private bool ShowComboLabel() {
                comboLabel = eventControl.makeEffect(highlightControl.comboLabel, Vector3.zero);
                comboLabel.Find("comboLabelPanel/countLabelPanel/comboCountLabelA").GetComponent<UILabel>().text = comboCnt.ToString();
                comboLabel.Find("comboLabelPanel/countLabelPanel/comboCountLabelB").GetComponent<UILabel>().text = comboCnt.ToString();
                comboLabel.Find("comboLabelPanel/countLabelPanel2/comboCountLabelC").GetComponent<UILabel>().text = comboCnt.ToString();
                owner.StartCoroutine_Auto(eventControl.makeText("「" + teamName + languageControlScript.getWord("1109") + comboObj["combo_desc"].ToString() + languageControlScript.getWord("1110")));
                return Yield(14, new WaitForSeconds(1.6f));
            }

            /// <summary>
            /// Starts one pullAnim per line, 0.0625s apart, through state 15. Once i passes the
            /// last line, it moves on to the next combo.
            /// </summary>
            private bool PullComboLine() {
                if (i < effectPlayers.Length - 1) {
                    comboLineScript line = comboLines[i].GetComponent<comboLineScript>();
                    line.speed = 16;
                    owner.StartCoroutine_Auto(line.pullAnim());
                    return Yield(15, new WaitForSeconds(0.0625f));
                }
                // comboCnt starts at 1 and is shown on the combo label, so successive combos read 1, 2,
                // 3.
                comboCnt++;
                comboIndex++;
                return NextCombo();
            }

            /// <summary>
            /// Restarts the formation animation that state 5 stopped, then waits 1.8s before state
            /// 17 ends the sequence.
            /// </summary>
            private bool Finish() {
                eventControl.effectAnimRestart(formation);
                return Yield(17, new WaitForSeconds(1.8f));
            }

            /// <summary>
            /// The string is appended with no separator, so "3" finds the object ending in
            /// editSettingCharacterPrefab3. Transform.Find returns null when nothing matches, and
            /// callers then fail when they use the result.
            /// </summary>
            private Transform PlayerSlot(string playerIndex) {
                return formation.Find(PlayerSlotPath + playerIndex);
            }

            /// <summary>
            /// The offset is relative to the slot's current local z, so a -40 followed by a +40
            /// restores the slot.
            /// </summary>
            private void MovePlayerDepth(string playerIndex, float offset) {
                Transform slot = PlayerSlot(playerIndex);
                SetDepth(slot, slot.localPosition.z + offset);
            }

            /// <summary>
            /// Each effect is parented to its slot first, so the local offset (0, -5, 0) and scale
            /// of 1 apply relative to that slot.
            /// </summary>
            private void AttachPlayerEffects(string[] playerIndexes) {
                foreach (string playerIndex in playerIndexes) {
                    playerEffect = eventControl.makeEffect(highlightControl.formationPlayerEffect2, Vector3.zero);
                    playerEffect.parent = PlayerSlot(playerIndex);
                    playerEffect.localPosition = new Vector3(0f, -5f, 0f);
                    playerEffect.localScale = new Vector3(1f, 1f, 1f);
                }
            }

            private static void SetEffectName(Transform effect, string text) {
                effect.Find("formationEffectName/animPanel/effectNameLabel").GetComponent<UILabel>().text = text;
            }

            /// <summary>
            /// Vector3 is a struct, so the position is copied, its z changed, and the copy written
            /// back. x and y stay unchanged.
            /// </summary>
            private static void SetDepth(Transform target, float depth) {
                Vector3 position = target.localPosition;
                position.z = depth;
                target.localPosition = position;
            }

            /// <summary>
            /// A value that is already a Dictionary is cast directly; anything else goes through
            /// Boo's runtime coercion first. The cast throws if the result is still not a
            /// Dictionary.
            /// </summary>
            private static Dictionary<string, object> ToDictionary(object value) {
                if (!(value is Dictionary<string, object>)) value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
                return (Dictionary<string, object>)value;
            }

            /// <summary>
            /// Works the same way as ToDictionary but for List&lt;object&gt;. It is used for the
            /// combo detail lists in highlightData.
            /// </summary>
            private static List<object> ToList(object value) {
                if (!(value is List<object>)) value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(List<object>));
                return (List<object>)value;
            }
        }
    }
    [System.Serializable]
    internal sealed class MakePlayerChangeCoachEffectGenerator : Boo.Lang.GenericGenerator<object> {
        /// <summary>
        /// The generator holds the arguments so every enumeration gets them again.
        /// </summary>
        internal string coachID;
        internal bool isEnemy;
        internal string coachComment;
        public MakePlayerChangeCoachEffectGenerator(string coachID, bool isEnemy, string coachComment) {
            this.coachID = coachID;
            this.isEnemy = isEnemy;
            this.coachComment = coachComment;
        }
        /// <summary>
        /// Each call builds a new enumerator from the stored arguments, so each run starts from the
        /// beginning.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new highlightEventScript.MakePlayerChangeCoachEffectGenerator.MakePlayerChangeCoachEffectEnumerator(coachID, isEnemy, coachComment);
        [System.Serializable]
        internal sealed class MakePlayerChangeCoachEffectEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator {
            internal UnityEngine.Transform effect;
            internal string coachID;
            internal bool isEnemy;
            internal string coachComment;
            public MakePlayerChangeCoachEffectEnumerator(string coachID, bool isEnemy, string coachComment) {
                this.coachID = coachID;
                this.isEnemy = isEnemy;
                this.coachComment = coachComment;
            }
            /// <summary>
            /// The first call makes the effect and yields null once. The next call records state 1
            /// and returns false.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    // Uses the same fixed position as the coach effect in the formation sequence.
                    effect = eventControl.makePlayerChangeCoachEffect(highlightControl.changePlayerCoachPrefab, new Vector3(2000f, 2048f, 0f), coachID, isEnemy);
                    // setData receives the comment object found inside the new effect and the
                    // comment text.
                    effect.GetComponent<highlightPlayerChangeEffect1>().setData(effect.Find("coachCommentPanel/comment").gameObject, coachComment);
                    return YieldDefault(2);
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class MakePlayerChangeFormationEffectGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        /// <summary>
        /// isEnemy and owner (the owning script) are passed
        /// to every enumerator this generator creates.
        /// </summary>
        internal bool isEnemy;
        internal highlightEventScript owner;
        public MakePlayerChangeFormationEffectGenerator(bool isEnemy, highlightEventScript self_) {
            this.isEnemy = isEnemy;
            owner = self_;
        }
        /// <summary>
        /// Each call gives a new enumerator with its own state fields, so two runs started from one
        /// generator do not share progress.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new highlightEventScript.MakePlayerChangeFormationEffectGenerator.MakePlayerChangeFormationEffectEnumerator(isEnemy, owner);
        [System.Serializable]
        internal sealed partial class MakePlayerChangeFormationEffectEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
            internal string formationName;
            internal string posX;
            internal string posY;
            internal string teamName;
            internal string teamPlayerIDs;
            internal string comboIDs;
            internal System.Collections.Generic.List<object> comboData;
            internal System.Collections.Generic.Dictionary<string, object> form;
            internal System.Collections.Generic.Dictionary<string, object> mForm;
            internal System.Collections.IEnumerator formEnumerator;
            internal UnityEngine.Transform formation;
            internal System.Collections.Generic.List<object> defaultComboList;
            internal int defaultComboCount;
            internal string[] playerIDs;
            internal int i;
            internal string playerId;
            internal UnityEngine.GameObject instancedPlayer;
            internal string[] comboIDsList;
            internal int comboCnt;
            internal string comboID;
            internal System.Collections.Generic.Dictionary<string, object> comboObj;
            internal string[] effectPlayers;
            internal UnityEngine.Transform blackFadePlane;
            internal UnityEngine.Transform[] comboLines;
            internal string effectPlayer1;
            internal UnityEngine.Transform formationEffect;
            internal string effectPlayer;
            internal UnityEngine.Transform playerEffect;
            internal UnityEngine.Transform comboLabel;
            internal int comboPlayerIndex;
            internal string[] comboPlayerArray;
            internal int comboPlayerCount;
            internal int comboIndex;
            internal string[] comboIDArray;
            internal int comboIDCount;
            internal float zPos;
            internal UnityEngine.Vector3 localPos;
            internal float zPos2;
            internal UnityEngine.Vector3 localPos2;
            internal float zPos3;
            internal UnityEngine.Vector3 localPos3;
            internal float zPos4;
            internal UnityEngine.Vector3 localPos4;
            internal float zPos5;
            internal UnityEngine.Vector3 localPos5;
            internal float zPos6;
            internal UnityEngine.Vector3 localPos6;
            internal bool isEnemy;
            internal highlightEventScript owner;
            /// <summary>
            /// isEnemy is the side flag and owner the owning script. The other fields keep the sequence's
            /// values across yields.
            /// </summary>
            public MakePlayerChangeFormationEffectEnumerator(bool isEnemy, highlightEventScript self_) {
                // Only the side flag and the owner are set here. The other fields are filled as
                // the sequence runs.
                this.isEnemy = isEnemy;
                owner = self_;
            }
        }
    }
}
