/*
 * Plays the formation-change highlight as a Unity coroutine. It reads the formation layout, player
 * ID list and combo data for the enemy or the user from highlightData and highlightObj. If there
 * are no combo IDs, it clears the screen and waits 1.8 s. Otherwise it builds a formation effect,
 * places eleven players on it, and animates each listed combo in turn: it moves the players
 * forward, links them with lines, shows the combo name, a running combo count and a message, then
 * pulls the lines back. Every yield hands control back to Unity for one frame or for a timed wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class highlightEventScript : MonoBehaviour
{
        /// <summary>
        /// isEnemy picks the "enemy_" keys and enemyTeamName, or else the "user_" keys and
        /// userTeamName. In both cases player_ids and the combo fields come from highlightObj.
        /// </summary>
        public virtual IEnumerator makePlayerChangeFormationEffect (bool isEnemy)
        {
            // posX and posY start as null because the user branch below assigns them only inside a
            // loop, when a form_id matches.
            string posX = default(string);
            string posY = default(string);
            // comboData is set only when the combo condition below holds. It is read only inside
            // the comboIDs branch, which needs that same condition.
            List<object> comboData = default(List<object>);
            Dictionary<string, object> comboObj = default(Dictionary<string, object>);
            string formationName;
            string teamName;
            string teamPlayerIDs;
            string comboIDs;

            if (isEnemy) {
                formationName = highlightData["enemy_form_name"].ToString();
                posX = highlightData["enemy_pos_x_players"].ToString();
                posY = highlightData["enemy_pos_y_players"].ToString();
                teamName = highlightEventScript.enemyTeamName;
                teamPlayerIDs = this.highlightObj["player_ids"].ToString();
                comboIDs = string.Empty;

                // All three checks must pass: a "combo_ids" key, a non-empty value for it, and a
                // "combo" key. Otherwise comboIDs stays empty and the plain-wait branch runs.
                if (highlightObj.ContainsKey("combo_ids") && this.highlightObj["combo_ids"].ToString() != string.Empty && highlightObj.ContainsKey("combo")) {
                    comboData = ((List<object>)this.highlightObj["combo"]);
                    comboIDs = this.highlightObj["combo_ids"].ToString();
                }

            }
            else {

                // The user layout is taken directly from highlightData only when all three user
                // keys are present. Otherwise it is looked up by user_form_id.
                if (highlightData.ContainsKey("user_form_name") && highlightData.ContainsKey("user_pos_x_players") && highlightData.ContainsKey("user_pos_y_players")) {
                    formationName = highlightData["user_form_name"].ToString();
                    posX = highlightData["user_pos_x_players"].ToString();
                    posY = highlightData["user_pos_y_players"].ToString();
                }
                else {
                    // Each value of dataControlScript.form is a dictionary with a "form_id" and a
                    // nested "form". The first entry whose form_id string equals user_form_id
                    // supplies the name and positions, and then the loop breaks.
                    System.Collections.IEnumerator iterator0 = UnityRuntimeServices.GetEnumerator((object)dataControlScript.form.Values);
                    while (iterator0.MoveNext()) {
                        Dictionary<string, object> form = ((Dictionary<string, object>)iterator0.Current);
                        if (form["form_id"].ToString() == highlightData["user_form_id"].ToString()) {
                            Dictionary<string, object> m_form = ((Dictionary<string, object>)form["form"]);
                            UnityRuntimeServices.Update(iterator0, (object)form);
                            formationName = m_form["form_name"].ToString();
                            posX = m_form["pos_x_players"].ToString();
                            posY = m_form["pos_y_players"].ToString();
                            break;
                        }
                    }
                }

                teamName = highlightEventScript.userTeamName;
                teamPlayerIDs = this.highlightObj["player_ids"].ToString();
                comboIDs = string.Empty;

                if (highlightObj.ContainsKey("combo_ids") && this.highlightObj["combo_ids"].ToString() != string.Empty && highlightObj.ContainsKey("combo")) {
                    comboData = ((List<object>)this.highlightObj["combo"]);
                    comboIDs = this.highlightObj["combo_ids"].ToString();
                }

            }

            // clearAll runs before any new effect is created, whichever branch follows.
            this.clearAll();

            if (comboIDs != string.Empty) {
                // The formation prefab is created at the origin. The one-frame yield sits between
                // creating it and looking up the children under adjustPanel/playersPanel.
                Transform formation = eventControl.makeEffect(highlightControl.changePlayerFormationPrefab, new Vector3(((float)0), ((float)0), ((float)0)));
                yield return (object)null;
                List<object> default_combo_list;
                int default_combo_count;

                // default_combo_count is the length of enemy_combo or user_combo, or 0 when that
                // key is missing.
                if (isEnemy) {

                    if (highlightData.ContainsKey("enemy_combo")) {
                        default_combo_list = ((List<object>)highlightData["enemy_combo"]);
                        default_combo_count = default_combo_list.Count;
                    }
                    else {
                        default_combo_count = 0;
                    }

                }
                else {

                    if (highlightData.ContainsKey("user_combo")) {
                        default_combo_list = ((List<object>)highlightData["user_combo"]);
                        default_combo_count = default_combo_list.Count;
                    }
                    else {
                        default_combo_count = 0;
                    }

                }

                ((editControlScript)highlightControl.gameObject.GetComponent(typeof(editControlScript))).placePlayerToFormationPos(highlightControl.formationCam, posX, posY, formation.transform.Find("adjustPanel/playersPanel").gameObject);
                // The loop reads exactly eleven entries, so player_ids must hold at least eleven
                // comma-separated IDs. Entry i goes to slot i+1: for example, the first ID fills
                // editSettingCharacterPrefab1/characterPanel.
                string[] playerIDs = teamPlayerIDs.Split(char.Parse(","));
                int i = 0;

                while (i < 11) {
                    string player_id = playerIDs[i];
                    GameObject instancedPlayer = formation.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", (object)(i + 1)), "/characterPanel")).gameObject;
                    ((widgetControlScript)highlightControl.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(player_id, instancedPlayer.gameObject, 1);
                    ((colorAnimScript)instancedPlayer.GetComponent(typeof(colorAnimScript))).setObject();
                    // Every player except in_player_id gets stopAnimAtEnd, so only the incoming
                    // player's animation keeps running.
                    if (player_id != this.highlightObj["in_player_id"].ToString()) ((effectAnimScript)instancedPlayer.GetComponent(typeof(effectAnimScript))).stopAnimAtEnd();
                    ++i;
                }

                // After 2.6 s the formation animation is paused. effectAnimRestart resumes it once
                // every combo has played.
                yield return (object)new WaitForSeconds(2.6f);
                eventControl.effectAnimStop(formation);
                string[] comboIDsList = comboIDs.Split(char.Parse(","));
                // The counter starts one past already_add_combo_count and goes up by one per
                // combo. With 2 already added, successive combos show 3, 4 and so on.
                int comboCnt = UnityBuiltins.parseInt(this.highlightObj["already_add_combo_count"].ToString()) + 1;
                eventControl.makeEffect(highlightControl.comboEffect, new Vector3(((float)0), ((float)0), ((float)0)));
                yield return (object)new WaitForSeconds(1.6f);
                int k = 0;
                string[] iterator1 = comboIDsList;
                int iterator1Length = iterator1.Length;

                // The outer loop walks the combos in combo_ids order. The inner loop searches
                // comboData for the entry with the matching combo_id, and comboObj keeps the last
                // entry it examined.
                while (k < iterator1Length) {
                    i = 0;

                    while (i < comboIDsList.Length) {
                        comboObj = ((Dictionary<string, object>)comboData[i]);

                        if (iterator1[k] == comboObj["combo_id"].ToString()) {
                            break;
                        }

                        ++i;
                    }

                    // These values are appended straight to "editSettingCharacterPrefab", so each
                    // one must name a slot; for example, "3" selects editSettingCharacterPrefab3.
                    string[] effectPlayers = comboObj["player_ids"].ToString().Split(char.Parse(","));
                    i = 0;

                    while (i < effectPlayers.Length) {
                        // Each combo player's local z is lowered by 40, and the loop after the
                        // fade plane is removed adds the 40 back. For example, a z of 0 becomes
                        // -40 and then returns to 0.
                        float zPos = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition.z - 40;
                        Vector3 localPos = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition;
                        localPos.z = zPos;
                        formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition = localPos;
                        ++i;
                    }

                    // The fade plane at z -12 is created after the players move and destroyed
                    // after the lines are drawn and a further 0.6 s wait.
                    Transform blackFadePlane = eventControl.makeEffect(highlightControl.blackFadePlane, new Vector3(((float)0), ((float)0), ((float)-12)));
                    yield return (object)new WaitForSeconds(0.4f);
                    Transform[] comboLine = new Transform[effectPlayers.Length - 1];
                    i = 0;

                    while (i < effectPlayers.Length - 1) {
                        string effectPlayer1 = effectPlayers[i];
                        comboLine[i] = eventControl.makeEffect(highlightControl.comboLine, new Vector3(((float)0), ((float)0), ((float)0)));
                        // linePivot is moved to player i's world position and target to player
                        // i+1's, then both get a local z of -20.
                        comboLine[i].transform.Find("linePivot").transform.position = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.position;
                        float zPos2 = -20f;
                        Vector3 localPos2 = comboLine[i].transform.Find("linePivot").transform.localPosition;
                        localPos2.z = zPos2;
                        comboLine[i].transform.Find("linePivot").transform.localPosition = localPos2;
                        comboLine[i].transform.Find("target").transform.position = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i + 1])).transform.position;
                        float zPos3 = -20f;
                        Vector3 localPos3 = comboLine[i].transform.Find("target").transform.localPosition;
                        localPos3.z = zPos3;
                        comboLine[i].transform.Find("target").transform.localPosition = localPos3;
                        // Only the first line of a combo gets startRing.
                        if (i == 0) ((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).startRing = true;
                        ((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).speed = 16;
                        // Every line runs pushAnim at speed 16. Lines start 0.0625 s apart, so the
                        // chain draws from first pair to last.
                        StartCoroutine_Auto(((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).pushAnim());
                        yield return (object)new WaitForSeconds(0.0625f);
                        ++i;
                    }

                    yield return (object)new WaitForSeconds(0.6f);
                    UnityEngine.Object.Destroy(blackFadePlane.gameObject);
                    i = 0;

                    // The line ends move to local z 20 and their rings are cleared. The lines
                    // themselves stay, because pullAnim uses them later.
                    while (i < effectPlayers.Length - 1) {
                        float zPos4 = 20f;
                        Vector3 localPos4 = comboLine[i].transform.Find("linePivot").transform.localPosition;
                        localPos4.z = zPos4;
                        comboLine[i].transform.Find("linePivot").transform.localPosition = localPos4;
                        float zPos5 = 20f;
                        Vector3 localPos5 = comboLine[i].transform.Find("target").transform.localPosition;
                        localPos5.z = zPos5;
                        comboLine[i].transform.Find("target").transform.localPosition = localPos5;
                        ((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).clearRing();
                        ++i;
                    }

                    i = 0;

                    while (i < effectPlayers.Length) {
                        float zPos6 = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition.z + 40;
                        Vector3 localPos6 = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition;
                        localPos6.z = zPos6;
                        formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", effectPlayers[i])).transform.localPosition = localPos6;
                        ++i;
                    }

                    // The effect's name label shows the current combo's combo_desc.
                    Transform formationEffect = eventControl.makeEffect(highlightControl.formationEffect3, new Vector3(((float)0), ((float)0), ((float)0)));
                    ((UILabel)formationEffect.transform.Find("formationEffectName/animPanel/effectNameLabel").gameObject.GetComponent(typeof(UILabel))).text = comboObj["combo_desc"].ToString();
                    // Splitting the same player_ids again gives the same slot list used above.
                    effectPlayers = comboObj["player_ids"].ToString().Split(char.Parse(","));
                    int iterator2 = 0;
                    string[] iterator3 = effectPlayers;
                    int iterator3Length = iterator3.Length;

                    while (iterator2 < iterator3Length) {
                        // A player effect is attached under each combo player's slot at local
                        // (0,-5,0), with its scale reset to 1 after reparenting.
                        Transform playerEffect = eventControl.makeEffect(highlightControl.formationPlayerEffect2, new Vector3(((float)0), ((float)0), ((float)0)));
                        playerEffect.transform.parent = formation.transform.Find(RuntimeServices.op_Addition("adjustPanel/playersPanel/editSettingCharacterPrefab", iterator3[iterator2])).transform;
                        playerEffect.transform.localPosition = new Vector3(((float)0), ((float)-5), ((float)0));
                        playerEffect.transform.localScale = new Vector3(((float)1), ((float)1), ((float)1));
                        ++iterator2;
                    }

                    yield return (object)new WaitForSeconds(0.1f);
                    // The same combo count is written to all three count labels.
                    Transform comboLabel = eventControl.makeEffect(highlightControl.comboLabel, new Vector3(((float)0), ((float)0), ((float)0)));
                    ((UILabel)comboLabel.transform.Find("comboLabelPanel/countLabelPanel/comboCountLabelA").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
                    ((UILabel)comboLabel.transform.Find("comboLabelPanel/countLabelPanel/comboCountLabelB").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
                    ((UILabel)comboLabel.transform.Find("comboLabelPanel/countLabelPanel2/comboCountLabelC").gameObject.GetComponent(typeof(UILabel))).text = comboCnt.ToString();
                    // The message is built in order: "「", the team name, word 1109, combo_desc,
                    // word 1110. It runs as its own coroutine while this one waits 1.6 s.
                    StartCoroutine_Auto(eventControl.makeText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("「", teamName), languageControlScript.getWord("1109")), comboObj["combo_desc"].ToString()), languageControlScript.getWord("1110"))));
                    yield return (object)new WaitForSeconds(1.6f);
                    i = 0;

                    // pullAnim runs on the lines in the same order and with the same 0.0625 s
                    // stagger as pushAnim.
                    while (i < effectPlayers.Length - 1) {
                        ((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).speed = 16;
                        StartCoroutine_Auto(((comboLineScript)comboLine[i].gameObject.GetComponent(typeof(comboLineScript))).pullAnim());
                        yield return (object)new WaitForSeconds(0.0625f);
                        ++i;
                    }

                    ++comboCnt;
                    ++k;
                }

                // Once all combos are done, the paused formation animation resumes, followed by
                // the same 1.8 s ending wait as the no-combo branch.
                eventControl.effectAnimRestart(formation);
                yield return (object)new WaitForSeconds(1.8f);
            }
            else {
                yield return (object)new WaitForSeconds(1.8f);
            }

        }
}
