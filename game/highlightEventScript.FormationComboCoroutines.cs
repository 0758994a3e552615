using System;
using System.Collections.Generic;
using UnityEngine;

public partial class highlightEventScript : MonoBehaviour {
    internal sealed partial class MakeFormationGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        internal sealed partial class MakeFormationEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
            private const string PlayerSlotPath = "adjustPanel/playersPanel/editSettingCharacterPrefab";

            /// <summary>
            /// Each state runs one step and schedules the next through Yield. States 11 and 15
            /// repeat until every combo line is pushed or pulled. State 1 means finished.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    return ShowFormation();
                // State 3 waits another second, so the formation title stays up 2s before the
                // formation effect.
                case 3:
                    return Yield(4, new WaitForSeconds(1f));
                case 4:
                    return ShowFormationEffect();
                case 5:
                    eventControl.effectAnimStop(lwi);
                    // An empty lwa means there is no coach effect, so the sequence skips states 6
                    // and 7 and goes straight to the combos.
                    if (lwa != string.Empty) {
                        return Yield(6, new WaitForSeconds(1.8f));
                    }
                    return ContinueWithCombos();
                case 6:
                    // The coach effect appears 1.8s after the formation effect stops. Its
                    // narration and player markers follow 1.4s later in state 7.
                    eventControl.makeCoachEffect(highlightControl.coachEffect, new Vector3(2000f, 2048f, 0f), lwd, lxy);
                    return Yield(7, new WaitForSeconds(1.4f));
                case 7:
                    ShowCoachEffect();
                    return ContinueWithCombos();
                case 8:
                    return StartCombos();
                case 9:
                    lxj = 0;
                    lxk = lwr;
                    lxl = lxk.Length;
                    return NextCombo();
                case 10:
                    // One line joins each consecutive pair of combo players. For example, 4
                    // players give 3 lines: 1→2, 2→3, 3→4. Split always returns at least one
                    // element, so the length is never negative.
                    lww = new Transform[lwn.Length - 1];
                    lwk = 0;
                    return PushComboLine();
                case 11:
                    lwk++;
                    return PushComboLine();
                case 12:
                    return ShowComboEffect();
                case 13:
                    return ShowComboLabel();
                case 14:
                    lwk = 0;
                    return PullComboLine();
                case 15:
                    lwk++;
                    return PullComboLine();
                case 16:
                    return Finish();
                case 17:
                    YieldDefault(1);
                    return false;
                default:
                    return Begin();
                }
            }

            private bool Begin() {
                // lxy picks the enemy side's keys. Otherwise the user side is read.
                if (lxy) {
                    lvt = highlightData["enemy_form_name"].ToString();
                    lvu = highlightData["enemy_pos_x_players"].ToString();
                    lvv = highlightData["enemy_pos_y_players"].ToString();
                    lvw = enemyTeamName;
                    lvx = highlightData["enemy_player_ids"].ToString();
                    lvy = highlightData["enemy_form_effect_players"].ToString();
                    lvz = highlightData["enemy_form_effect_desc"].ToString();
                    // Optional parts are reset to empty first. Later steps treat an empty string
                    // as "skip this part".
                    lwa = string.Empty;
                    lwb = string.Empty;
                    lwc = string.Empty;
                    lwd = string.Empty;
                    if (highlightData.ContainsKey("enemy_coach_effect_players") && highlightData["enemy_coach_effect_players"].ToString() != string.Empty) {
                        lwa = highlightData["enemy_coach_effect_players"].ToString();
                        lwc = highlightData["enemy_coach_effect_desc"].ToString();
                        lwd = highlightData["enemy_coach_id"].ToString();
                    }
                    // Combos play only when the id list is non-empty and the combo detail list is
                    // present. Otherwise lwb stays empty and ContinueWithCombos goes to Finish.
                    if (highlightData.ContainsKey("enemy_combo_ids") && highlightData["enemy_combo_ids"].ToString() != string.Empty && highlightData.ContainsKey("enemy_combo")) {
                        lwe = ToList(highlightData["enemy_combo"]);
                        lwb = highlightData["enemy_combo_ids"].ToString();
                    }
                } else {
                    if (highlightData.ContainsKey("user_form_name") && highlightData.ContainsKey("user_pos_x_players") && highlightData.ContainsKey("user_pos_y_players")) {
                        lvt = highlightData["user_form_name"].ToString();
                        lvu = highlightData["user_pos_x_players"].ToString();
                        lvv = highlightData["user_pos_y_players"].ToString();
                    } else {
                        // When the positions are not in highlightData, the formation is looked up
                        // by user_form_id. If no form matches, lvt, lvu and lvv are left
                        // unassigned here.
                        lwh = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.form.Values);
                        while (lwh.MoveNext()) {
                            lwf = ToDictionary(lwh.Current);
                            if (lwf["form_id"].ToString() == highlightData["user_form_id"].ToString()) {
                                lwg = ToDictionary(lwf["form"]);
                                UnityScript.Lang.UnityRuntimeServices.Update(lwh, lwf);
                                lvt = lwg["form_name"].ToString();
                                lvu = lwg["pos_x_players"].ToString();
                                lvv = lwg["pos_y_players"].ToString();
                                break;
                            }
                        }
                    }
                    lvw = userTeamName;
                    lvx = highlightData["user_player_ids"].ToString();
                    lvy = highlightData["user_form_effect_players"].ToString();
                    lvz = highlightData["user_form_effect_desc"].ToString();
                    lwa = string.Empty;
                    lwb = string.Empty;
                    lwc = string.Empty;
                    if (highlightData.ContainsKey("user_coach_effect_players") && highlightData["user_coach_effect_players"].ToString() != string.Empty) {
                        lwa = highlightData["user_coach_effect_players"].ToString();
                        lwc = highlightData["user_coach_effect_desc"].ToString();
                        lwd = highlightData["user_coach_id"].ToString();
                    }
                    if (highlightData.ContainsKey("user_combo_ids") && highlightData["user_combo_ids"].ToString() != string.Empty && highlightData.ContainsKey("user_combo")) {
                        lwe = ToList(highlightData["user_combo"]);
                        lwb = highlightData["user_combo_ids"].ToString();
                    }
                }
                lxz.clearAll();
                lwi = eventControl.makeEffect(highlightControl.formation, Vector3.zero);
                // Yields null, which Unity treats as a one-frame wait. ShowFormation then runs on
                // the next frame, after the formation effect created above.
                return YieldDefault(2);
            }

            private bool ShowFormation() {
                highlightControl.GetComponent<editControlScript>().placePlayerToFormationPos(highlightControl.formationCam, lvu, lvv, lwi.Find("adjustPanel/playersPanel").gameObject);
                lwj = lvx.Split(',');
                // Exactly 11 slots are filled, so lvx must split into at least 11 ids or lwj[lwk]
                // throws. Slot names are 1-based: editSettingCharacterPrefab1 through
                // editSettingCharacterPrefab11.
                for (lwk = 0; lwk < 11; lwk++) {
                    lwl = lwi.Find(PlayerSlotPath + (lwk + 1) + "/characterPanel").gameObject;
                    highlightControl.GetComponent<widgetControlScript>().spriteReplace(lwj[lwk], lwl, 1);
                    lwl.GetComponent<colorAnimScript>().setObject();
                }
                lxz.StartCoroutine_Auto(eventControl.makeText(languageControlScript.getWord("1088") + lvw + languageControlScript.getWord("1106") + lvt));
                return Yield(3, new WaitForSeconds(1f));
            }

            private bool ShowFormationEffect() {
                lxz.StartCoroutine_Auto(eventControl.makeText("「" + lvw + languageControlScript.getWord("1107") + lvz));
                lwm = eventControl.makeEffect(highlightControl.formationEffect2, Vector3.zero);
                SetEffectName(lwm, lvz);
                lwn = lvy.Split(',');
                AttachPlayerEffects(lwn);
                return Yield(5, new WaitForSeconds(0.6f));
            }

            private void ShowCoachEffect() {
                lxz.StartCoroutine_Auto(eventControl.makeText("「" + lvw + languageControlScript.getWord("1108") + lwc));
                lwm = eventControl.makeEffect(highlightControl.formationEffect4, Vector3.zero);
                SetEffectName(lwm, lwc);
                lwn = lwa.Split(',');
                AttachPlayerEffects(lwn);
            }

            private bool ContinueWithCombos() {
                if (lwb != string.Empty) {
                    // With combos, there is 2.2s here and 1.6s in StartCombos before the first
                    // combo. Without combos, only 0.8s passes before Finish.
                    return Yield(8, new WaitForSeconds(2.2f));
                }
                return Yield(16, new WaitForSeconds(0.8f));
            }

            private bool StartCombos() {
                lwr = lwb.Split(',');
                lws = 1;
                eventControl.makeEffect(highlightControl.comboEffect, Vector3.zero);
                return Yield(9, new WaitForSeconds(1.6f));
            }

            private bool NextCombo() {
                if (lxj >= lxl) {
                    // Finish is called without a wait, so after the last combo's lines are pulled
                    // the formation animation restarts at once. The 1.8s wait follows.
                    return Finish();
                }
                // The loop bound is the number of combo ids, so lwe must hold at least that many
                // entries. If none matches, lwu keeps the last entry inspected.
                for (lwk = 0; lwk < lwr.Length; lwk++) {
                    lwu = ToDictionary(lwe[lwk]);
                    if (lxk[lxj] == lwu["combo_id"].ToString()) {
                        break;
                    }
                }
                lwn = lwu["player_ids"].ToString().Split(',');
                for (lwk = 0; lwk < lwn.Length; lwk++) {
                    Debug.Log("comboPlayer:::::" + lwn[lwk]);
                    // Combo players are pulled 40 units along z and the fade plane sits at z -12,
                    // so the effect separates them from the rest of the formation. ShowComboEffect
                    // adds the 40 back.
                    MovePlayerDepth(lwn[lwk], -40f);
                }
                lwv = eventControl.makeEffect(highlightControl.blackFadePlane, new Vector3(0f, 0f, -12f));
                // The timing per combo with n players is 0.4 + (n-1)·0.0625 + 0.6 + 0.1 + 1.6 +
                // (n-1)·0.0625 seconds. For n = 3 that is 2.95s.
                return Yield(10, new WaitForSeconds(0.4f));
            }

            private bool PushComboLine() {
                if (lwk >= lwn.Length - 1) {
                    return Yield(12, new WaitForSeconds(0.6f));
                }
                lww[lwk] = eventControl.makeEffect(highlightControl.comboLine, Vector3.zero);
                Transform pivot = lww[lwk].Find("linePivot");
                pivot.position = PlayerSlot(lwn[lwk]).position;
                // Lines are drawn at z -20 while the fade plane is up. ShowComboEffect pushes them
                // to 20 once the plane is destroyed.
                SetDepth(pivot, -20f);
                Transform target = lww[lwk].Find("target");
                target.position = PlayerSlot(lwn[lwk + 1]).position;
                SetDepth(target, -20f);
                comboLineScript line = lww[lwk].GetComponent<comboLineScript>();
                // Only the first line of a combo gets the start ring. ShowComboEffect clears the
                // rings afterwards.
                if (lwk == 0) line.startRing = true;
                line.speed = 16;
                lxz.StartCoroutine_Auto(line.pushAnim());
                return Yield(11, new WaitForSeconds(0.0625f));
            }

            private bool ShowComboEffect() {
                UnityEngine.Object.Destroy(lwv.gameObject);
                for (lwk = 0; lwk < lwn.Length - 1; lwk++) {
                    SetDepth(lww[lwk].Find("linePivot"), 20f);
                    SetDepth(lww[lwk].Find("target"), 20f);
                    lww[lwk].GetComponent<comboLineScript>().clearRing();
                }
                for (lwk = 0; lwk < lwn.Length; lwk++) {
                    MovePlayerDepth(lwn[lwk], 40f);
                }
                lwm = eventControl.makeEffect(highlightControl.formationEffect3, Vector3.zero);
                SetEffectName(lwm, lwu["combo_desc"].ToString());
                // This split gives the same list as NextCombo's, so PullComboLine walks the same
                // number of lines that PushComboLine created.
                lwn = lwu["player_ids"].ToString().Split(',');
                AttachPlayerEffects(lwn);
                return Yield(13, new WaitForSeconds(0.1f));
            }

            private bool ShowComboLabel() {
                lwz = eventControl.makeEffect(highlightControl.comboLabel, Vector3.zero);
                // All three count labels get the same number.
                lwz.Find("comboLabelPanel/countLabelPanel/comboCountLabelA").GetComponent<UILabel>().text = lws.ToString();
                lwz.Find("comboLabelPanel/countLabelPanel/comboCountLabelB").GetComponent<UILabel>().text = lws.ToString();
                lwz.Find("comboLabelPanel/countLabelPanel2/comboCountLabelC").GetComponent<UILabel>().text = lws.ToString();
                lxz.StartCoroutine_Auto(eventControl.makeText("「" + lvw + languageControlScript.getWord("1109") + lwu["combo_desc"].ToString() + languageControlScript.getWord("1110")));
                return Yield(14, new WaitForSeconds(1.6f));
            }

            private bool PullComboLine() {
                if (lwk < lwn.Length - 1) {
                    comboLineScript line = lww[lwk].GetComponent<comboLineScript>();
                    line.speed = 16;
                    lxz.StartCoroutine_Auto(line.pullAnim());
                    return Yield(15, new WaitForSeconds(0.0625f));
                }
                // lws starts at 1 and is shown on the combo label, so successive combos read 1, 2,
                // 3.
                lws++;
                lxj++;
                return NextCombo();
            }

            private bool Finish() {
                eventControl.effectAnimRestart(lwi);
                return Yield(17, new WaitForSeconds(1.8f));
            }

            private Transform PlayerSlot(string playerIndex) {
                // playerIndex is a slot number appended to the prefab path, not a player id. A
                // value outside the formation's slots makes Find return null, and the caller's
                // next access throws.
                return lwi.Find(PlayerSlotPath + playerIndex);
            }

            private void MovePlayerDepth(string playerIndex, float offset) {
                Transform slot = PlayerSlot(playerIndex);
                // The offset is relative, so the -40 then +40 pair restores the original depth.
                // For example, z 5 goes to -35 and back to 5.
                SetDepth(slot, slot.localPosition.z + offset);
            }

            private void AttachPlayerEffects(string[] playerIndexes) {
                foreach (string playerIndex in playerIndexes) {
                    lwp = eventControl.makeEffect(highlightControl.formationPlayerEffect2, Vector3.zero);
                    lwp.parent = PlayerSlot(playerIndex);
                    // Each marker is parented to its player slot, so it follows that slot's later
                    // depth changes.
                    lwp.localPosition = new Vector3(0f, -5f, 0f);
                    lwp.localScale = new Vector3(1f, 1f, 1f);
                }
            }

            private static void SetEffectName(Transform effect, string text) {
                effect.Find("formationEffectName/animPanel/effectNameLabel").GetComponent<UILabel>().text = text;
            }

            private static void SetDepth(Transform target, float depth) {
                // localPosition returns a copy of the struct. Only assigning the whole vector back
                // moves the transform.
                Vector3 position = target.localPosition;
                position.z = depth;
                target.localPosition = position;
            }

            private static Dictionary<string, object> ToDictionary(object value) {
                // Values read from highlightData are untyped objects. Non-dictionary values are
                // converted with Boo's Coerce before the cast.
                if (!(value is Dictionary<string, object>)) value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
                return (Dictionary<string, object>)value;
            }

            private static List<object> ToList(object value) {
                if (!(value is List<object>)) value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(List<object>));
                return (List<object>)value;
            }
        }
    }
    /// <summary>
    /// This generator shows a coach's comment during a substitution. Each enumeration creates a
    /// fresh enumerator with the same arguments.
    /// </summary>
    [System.Serializable]
    internal sealed class MakePlayerChangeCoachEffectGenerator : Boo.Lang.GenericGenerator<object> {
        internal string coachID;
        internal bool isEnemy;
        internal string coachComment;
        public MakePlayerChangeCoachEffectGenerator(string coachID, bool isEnemy, string coachComment) {
            this.coachID = coachID;
            this.isEnemy = isEnemy;
            this.coachComment = coachComment;
        }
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
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    YieldDefault(1);
                    return false;
                default:
                    // This uses the same position as the coach effect in the highlight sequence.
                    // isEnemy is passed through to select the side.
                    effect = eventControl.makePlayerChangeCoachEffect(highlightControl.changePlayerCoachPrefab, new Vector3(2000f, 2048f, 0f), coachID, isEnemy);
                    effect.GetComponent<highlightPlayerChangeEffect1>().setData(effect.Find("coachCommentPanel/comment").gameObject, coachComment);
                    // The enumerator yields once, which is a one-frame wait, and then ends on the
                    // next MoveNext.
                    return YieldDefault(2);
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class MakePlayerChangeFormationEffectGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds> {
        /// <summary>
        /// mab holds isEnemy and mac the owning script. Both are passed to every enumerator this
        /// generator creates.
        /// </summary>
        internal bool mab;
        internal highlightEventScript mac;
        public MakePlayerChangeFormationEffectGenerator(bool isEnemy, highlightEventScript self_) {
            mab = isEnemy;
            mac = self_;
        }
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator() => new highlightEventScript.MakePlayerChangeFormationEffectGenerator.MakePlayerChangeFormationEffectEnumerator(mab, mac);
        [System.Serializable]
        internal sealed partial class MakePlayerChangeFormationEffectEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator {
            internal string mad;
            internal string mae;
            internal string maf;
            internal string mag;
            internal string mah;
            internal string mai;
            internal System.Collections.Generic.List<object> maj;
            internal System.Collections.Generic.Dictionary<string, object> mak;
            internal System.Collections.Generic.Dictionary<string, object> mal;
            internal System.Collections.IEnumerator mam;
            internal UnityEngine.Transform man;
            internal System.Collections.Generic.List<object> mao;
            internal int map;
            internal string[] maq;
            internal int mar;
            internal string mas;
            internal UnityEngine.GameObject mat;
            internal string[] mau;
            internal int mav;
            internal string maw;
            internal System.Collections.Generic.Dictionary<string, object> may;
            internal string[] maz;
            internal UnityEngine.Transform mba;
            internal UnityEngine.Transform[] mbb;
            internal string mbc;
            internal UnityEngine.Transform mbd;
            internal string mbe;
            internal UnityEngine.Transform mbf;
            internal UnityEngine.Transform mbg;
            internal int mbh;
            internal string[] mbi;
            internal int mbj;
            internal int mbk;
            internal string[] mbl;
            internal int mbm;
            internal float mbn;
            internal UnityEngine.Vector3 mbo;
            internal float mbp;
            internal UnityEngine.Vector3 mbq;
            internal float mbr;
            internal UnityEngine.Vector3 mbs;
            internal float mbt;
            internal UnityEngine.Vector3 mbu;
            internal float mbv;
            internal UnityEngine.Vector3 mbw;
            internal float mbx;
            internal UnityEngine.Vector3 mby;
            internal bool mbz;
            internal highlightEventScript mca;
            /// <summary>
            /// mbz is the side flag and mca the owning script. The other fields keep the sequence's
            /// values across yields.
            /// </summary>
            public MakePlayerChangeFormationEffectEnumerator(bool isEnemy, highlightEventScript self_) {
                mbz = isEnemy;
                mca = self_;
            }
        }
    }
}
