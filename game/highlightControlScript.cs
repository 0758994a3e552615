/*
 * Prepares and starts the playback of a match highlight from the match data in
 * dataControlScript.highlight, and handles the pause, skip and fast-forward controls while it
 * plays. highlightInit first runs the wipe transition. It then merges the user and enemy
 * substitutions into the highlight event list by time and tags each entry with running scores and
 * with substituted players. Next it inserts marker strings for the match phases, publishes the
 * list and scene references through static fields of highlightEventScript and eventControlScript,
 * and hands the list to the eventDriverScript on the event object. The button handlers change
 * playback through eventControlScript and keep the button visuals and the speed readout in step
 * with Time.timeScale.
 */
#pragma warning disable 109, 219
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Object = UnityEngine.Object;
[Serializable()]
public class highlightControlScript : MonoBehaviour
{
    public Transform matchHighlightPanel;
    public Transform fadeScreen;
    public GameObject textLabel;
    public Transform effectPanel;
    public Transform PlayerPanel;
    public Transform playerPrefab;
    public Transform playerMiniMapPrefab;
    public Transform areaPlane;
    public Transform team1PointLabel;
    public Transform team2PointLabel;
    public Transform timeLabel;
    public Transform miniMapBall;
    public Transform playerWithBall;
    public Transform shootEffect;
    public Transform goolEffect;
    public Transform failedEffect;
    public Transform winEffect;
    public Transform loseEffect;
    public Transform drawEffect;
    public Transform skillEffect;
    public Transform skillNameEffect;
    public Transform skillPlayerEffect;
    public Transform kickOffEffect;
    public Transform endFirstHalf;
    public Transform startSecondHalf;
    public Transform vsEffect;
    public Transform formation;
    public Camera formationCam;
    public Transform blackWipePanel;
    public Transform formationEffect;
    public Transform formationEffect2;
    public Transform formationEffect3;
    public Transform formationEffect4;
    public Transform formationPlayerEffect;
    public Transform formationPlayerEffect2;
    public Transform coachEffect;
    public Transform comboEffect;
    public Transform comboLine;
    public Transform comboLabel;
    public Transform blackFadePlane;
    public Transform backButton;
    public Transform kickEffect;
    public Transform specialPlayerSkillEffect;
    public Transform specialSkillEffect;
    public Transform specialPlayerSkillEffect2;
    public Transform specialPlayerSkillEffect3;
    public Transform specialSkillBlackPanel;
    /// <summary>
    /// Set by highlightInit from the "weather" field and applied at once to both rain objects, so
    /// changing it later has no effect until the next init.
    /// </summary>
    public bool rainFlg = false;
    /// <summary>
    /// Rain object under the field camera group, cached in Awake so highlightInit can switch it on
    /// or off.
    /// </summary>
    private GameObject rainsObjct;
    /// <summary>
    /// This and the next five prefab references are replaced on every highlightInit call with
    /// prefabs loaded by name through loadControlScript, so values set in the inspector do not
    /// survive an init.
    /// </summary>
    public Transform changePlayerBaseBlack;
    public Transform changePlayerCoachPrefab;
    public Transform changePlayerFormationPrefab;
    public Transform changePlayerInOut;
    public Transform inPlayerEffect;
    public Transform changePlayerComboEffect;
    /// <summary>
    /// highlightEvent and rootEventObject both resolve to the same highlightEventObject: one keeps
    /// its highlightEventScript and the other keeps the GameObject that carries the
    /// eventDriverScript.
    /// </summary>
    private highlightEventScript highlightEvent;
    private dataControlScript dataControl;
    private eventControlScript eventControl;
    private GameObject rootEventObject;
    /// <summary>
    /// Caches sibling components and objects found by fixed child paths under matchHighlightPanel.
    /// Any path that no longer exists makes Find return null, and the cast or member access that
    /// follows then fails here, before any highlight can start.
    /// </summary>
    public virtual void Awake()
    {
        dataControl = (dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript));
        eventControl = (eventControlScript)this.gameObject.GetComponent(typeof(eventControlScript));
        highlightEvent = (highlightEventScript)(((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/highlightEventObject")).gameObject).GetComponent(typeof(highlightEventScript)));
        rootEventObject = ((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/highlightEventObject")).gameObject);
        rainsObjct = ((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/3DPanel/camAndLightPanel/fieldCamGrp/rains")).gameObject);
    }
    /// <summary>
    /// Returns the value unchanged when it already is a T; otherwise it asks the Boo runtime to
    /// convert it, which lets loosely typed parsed data be read as typed lists, dictionaries and
    /// strings.
    /// </summary>
    private static T coerceTo<T>(object value) where T : class
    {
        if (value is T)
        {
            return (T)value;
        }
        return (T)RuntimeServices.Coerce(value, typeof(T));
    }
    /// <summary>
    /// Coroutine that rebuilds highlightData["highlight"] in place into the full playback list and
    /// then starts the event driver. The list ends up as the markers "startGame", "userForm",
    /// "enemyForm" and "kickOff", then events and substitutions in time order with
    /// "endFirstHalf"/"startSecondHalf" before the first event at minute 46 or later, and finally
    /// "endGame". It mutates the shared highlight dictionary, including every entry, so it expects
    /// fresh data on each call.
    /// </summary>
    public virtual System.Collections.IEnumerator highlightInit(GameObject button, string userTeamName, string enemyTeamName, int type)
    {
        // The type argument picks the music passed to wipe: 3 gives 3, 5 or 6 give 5, 7 gives 6,
        // and anything else gives 2. Init waits for the whole wipe coroutine before touching the
        // data.
        if (type == 3)
        {
            yield return StartCoroutine_Auto(wipe(button, true, 3));
        }
        else if (type == 5 || type == 6)
        {
            yield return StartCoroutine_Auto(wipe(button, true, 5));
        }
        else if (type == 7)
        {
            yield return StartCoroutine_Auto(wipe(button, true, 6));
        }
        else
        {
            yield return StartCoroutine_Auto(wipe(button, true, 2));
        }
        // Rain is on only when a "weather" value exists, is not null and reads exactly "1"; a
        // missing key, a null or any other value turns it off.
        if (dataControlScript.highlight.ContainsKey("weather"))
        {
            if (!RuntimeServices.EqualityOperator(dataControlScript.highlight["weather"], (object)null) && dataControlScript.highlight["weather"].ToString() == "1")
            {
                rainFlg = true;
            }
            else
            {
                rainFlg = false;
            }
        }
        else
        {
            rainFlg = false;
        }
        rainsObjct.SetActive(rainFlg);
        ((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/frontCamPanel/rainPanel")).gameObject).SetActive(rainFlg);
        // These statics are the hand-off to the event scripts, so they must be set before
        // eventStart runs at the end; whichever instance sets them last wins.
        eventControlScript.textLabel = textLabel;
        eventControlScript.effectPanel = effectPanel;
        eventControlScript.Player3DPanel = PlayerPanel;
        highlightEventScript.fieldCamGrp = ((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/3DPanel/camAndLightPanel/fieldCamGrp")).gameObject);
        highlightEventScript.eventControl = (eventControlScript)gameObject.GetComponent(typeof(eventControlScript));
        highlightEventScript.highlightData = dataControlScript.highlight;
        highlightEventScript.highlightControl = (highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript));
        var highlightData = highlightEventScript.highlightData;
        // highlightList is the same list object held in highlightData, so every later insert and
        // removal also changes the shared match data.
        highlightEventScript.highlightList = coerceTo<List<object>>(highlightData["highlight"]);
        highlightEventScript.highlightType = type;

        changePlayerBaseBlack = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("playerChangeBaseBlack");
        changePlayerCoachPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("coachChangeEffectPrefab1");
        changePlayerFormationPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("playerChangeFormationPrefab");
        changePlayerInOut = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("playerChangeInOut");
        inPlayerEffect = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("inPlayerEffect");
        changePlayerComboEffect = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("comboEffectPrefabPlayerChange");

        // Collects the substitutions of both sides into one list, each normalised to the field
        // names the playback uses.
        List<object> substitutions = new List<object>();
        // When user substitutions exist, highlightData must also contain a "user_combo_ids" key,
        // because that key is indexed without a ContainsKey check.
        if (highlightData.ContainsKey("user_substitution") && !RuntimeServices.EqualityOperator(highlightData["user_substitution"], (object)null))
        {
            List<object> userSubstitutions = coerceTo<List<object>>(highlightData["user_substitution"]);
            int userComboCount = 0;
            // The starting combo count is the number of comma-separated ids; for example "4,7"
            // gives 2. A first substitution with three combos is then stored with
            // already_add_combo_count 2 and add_combo_count 3, and the next one starts from 5.
            if (!RuntimeServices.EqualityOperator(highlightData["user_combo_ids"], (object)null) && !RuntimeServices.EqualityOperator(highlightData["user_combo_ids"], (object)string.Empty))
            {
                string userComboIds = coerceTo<string>(highlightData["user_combo_ids"]);
                userComboCount = userComboIds.Split(new char[] { ',' }).Length;
            }
            for (int i = 0; i < userSubstitutions.Count; i++)
            {
                Dictionary<string, object> substitution = coerceTo<Dictionary<string, object>>(userSubstitutions[i]);
                // An existing "player_ids" is kept; "set_player_ids" only fills it when it is
                // missing.
                if (substitution.ContainsKey("set_player_ids") && !substitution.ContainsKey("player_ids"))
                {
                    substitution["player_ids"] = substitution["set_player_ids"];
                }
                substitution["isEnemy"] = "0";
                // The substitution's "time" is parsed into "action_time" so it can be merged and
                // sorted with ordinary events. An action_result_flg of -1 keeps it out of the goal
                // count further down, which only counts a flag of 1.
                substitution["action_time"] = UnityBuiltins.parseInt(substitution["time"].ToString());
                substitution["action_result_flg"] = -1;
                List<object> combo = coerceTo<List<object>>(substitution["combo"]);
                substitution["add_combo_count"] = combo.Count;
                substitution["already_add_combo_count"] = userComboCount;
                string comboIds = coerceTo<string>(substitution["combo_ids"]);
                // Writes the coerced values back, so later readers get a real list and a string
                // instead of whatever type the parser produced.
                substitution["combo"] = combo;
                substitution["combo_ids"] = comboIds;
                userComboCount += combo.Count;
                substitutions.Add(substitution);
            }
        }
        // Same normalisation as the user side, with isEnemy "1" and its own combo counter seeded
        // from "enemy_combo_ids".
        if (highlightData.ContainsKey("enemy_substitution") && !RuntimeServices.EqualityOperator(highlightData["enemy_substitution"], (object)null))
        {
            List<object> enemySubstitutions = coerceTo<List<object>>(highlightData["enemy_substitution"]);
            int enemyComboCount = 0;
            if (!RuntimeServices.EqualityOperator(highlightData["enemy_combo_ids"], (object)null) && !RuntimeServices.EqualityOperator(highlightData["enemy_combo_ids"], (object)string.Empty))
            {
                string enemyComboIds = coerceTo<string>(highlightData["enemy_combo_ids"]);
                enemyComboCount = enemyComboIds.Split(new char[] { ',' }).Length;
            }
            for (int i = 0; i < enemySubstitutions.Count; i++)
            {
                Dictionary<string, object> substitution = coerceTo<Dictionary<string, object>>(enemySubstitutions[i]);
                if (substitution.ContainsKey("set_player_ids") && !substitution.ContainsKey("player_ids"))
                {
                    substitution["player_ids"] = substitution["set_player_ids"];
                }
                substitution["isEnemy"] = "1";
                substitution["action_time"] = UnityBuiltins.parseInt(substitution["time"].ToString());
                substitution["action_result_flg"] = -1;
                List<object> combo = coerceTo<List<object>>(substitution["combo"]);
                substitution["add_combo_count"] = combo.Count;
                substitution["already_add_combo_count"] = enemyComboCount;
                string comboIds = coerceTo<string>(substitution["combo_ids"]);
                substitution["combo"] = combo;
                substitution["combo_ids"] = comboIds;
                enemyComboCount += combo.Count;
                substitutions.Add(substitution);
            }
        }
        if (substitutions.Count > 0)
        {
            // Orders substitutions by action_time through substitutionListSort, so the merge below
            // can walk them in a single pass.
            substitutions.Sort((x, y) => substitutionListSort((Dictionary<string, object>)x, (Dictionary<string, object>)y));
        }
        highlightEventScript.substitutionList = substitutions;

        // Drops every event whose action_type parses to 3. The loop walks a copy so that removals
        // do not shift the items still to be visited; index tracks where the current item sits in
        // the shrinking list.
        List<object> highlightList = highlightEventScript.highlightList;
        int index = 0;
        List<object> originalList = new List<object>(highlightList);
        for (int i = 0; i < originalList.Count; i++)
        {
            Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(originalList[i]);
            if (UnityBuiltins.parseInt(entry["action_type"].ToString()) == 3)
            {
                highlightList.RemoveAt(index);
            }
            else
            {
                index++;
            }
        }

        // Merges the sorted substitutions into the event list. Each substitution goes in front of
        // the first remaining event whose action_time is at or after its own. After an insert, the
        // displaced event is met again at i+1, so several substitutions can land before the same
        // event. For example, events at 10 and 30 with substitutions at 20 and 60 give 10, 20, 30,
        // and the 60 is appended by the trailing loop.
        if (substitutions.Count > 0)
        {
            int substitutionIndex = 0;
            for (int i = 0; i < highlightList.Count; i++)
            {
                Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(highlightList[i]);
                if (substitutionIndex < substitutions.Count)
                {
                    Dictionary<string, object> substitution = coerceTo<Dictionary<string, object>>(substitutions[substitutionIndex]);
                    if (UnityBuiltins.parseInt(entry["action_time"].ToString()) >= UnityBuiltins.parseInt(substitution["action_time"].ToString()))
                    {
                        UnityEngine.Debug.Log(i + "highlightIndex:::" + entry["action_time"].ToString() + "  / " + substitutionIndex + "substitutionIndex:::" + substitution["action_time"].ToString());
                        highlightList.Insert(i, substitution);
                        substitutionIndex++;
                    }
                }
            }
            for (int i = substitutionIndex; i < substitutions.Count; i++)
            {
                Dictionary<string, object> substitution = coerceTo<Dictionary<string, object>>(substitutions[i]);
                highlightList.Add(substitution);
            }
        }

        // Marks the first later appearance of each substituted-in player. Entries carrying
        // "in_player_id" register that player for their side, using isEnemy "0" or "1". An event
        // of one side then checks its init, action and shoot players against that side's registry,
        // and its enemy_player_id against the other side's. A match is recorded and removed, so
        // only the first appearance is flagged. Events without in_player_id must carry all five
        // player id fields and user_id, since they are read unconditionally.
        Dictionary<string, object> userInPlayers = new Dictionary<string, object>();
        Dictionary<string, object> enemyInPlayers = new Dictionary<string, object>();
        for (int i = 0; i < highlightList.Count; i++)
        {
            Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(highlightList[i]);
            if (entry.ContainsKey("in_player_id"))
            {
                if (entry["isEnemy"].ToString() == "0")
                {
                    userInPlayers[entry["in_player_id"].ToString()] = entry;
                }
                else
                {
                    enemyInPlayers[entry["in_player_id"].ToString()] = entry;
                }
            }
            else if (highlightData["user_id"].ToString() == entry["user_id"].ToString())
            {
                // Map of attacking-side player ids that appear here for the first time since
                // coming on, each with value 1; it is stored on every event even when empty.
                Dictionary<string, object> changed = new Dictionary<string, object>();
                if (userInPlayers.ContainsKey(entry["init_player_id"].ToString()))
                {
                    changed[entry["init_player_id"].ToString()] = 1;
                    userInPlayers.Remove(entry["init_player_id"].ToString());
                }
                if (userInPlayers.ContainsKey(entry["action_player_id"].ToString()))
                {
                    changed[entry["action_player_id"].ToString()] = 1;
                    userInPlayers.Remove(entry["action_player_id"].ToString());
                }
                if (userInPlayers.ContainsKey(entry["shoot_player_id"].ToString()))
                {
                    changed[entry["shoot_player_id"].ToString()] = 1;
                    userInPlayers.Remove(entry["shoot_player_id"].ToString());
                }
                entry["attack_side_changed"] = changed;
                if (enemyInPlayers.ContainsKey(entry["enemy_player_id"].ToString()))
                {
                    entry["enemy_side_changed"] = entry["enemy_player_id"].ToString();
                    enemyInPlayers.Remove(entry["enemy_player_id"].ToString());
                }
            }
            else
            {
                Dictionary<string, object> changed = new Dictionary<string, object>();
                if (enemyInPlayers.ContainsKey(entry["init_player_id"].ToString()))
                {
                    changed[entry["init_player_id"].ToString()] = 1;
                    enemyInPlayers.Remove(entry["init_player_id"].ToString());
                }
                if (enemyInPlayers.ContainsKey(entry["action_player_id"].ToString()))
                {
                    changed[entry["action_player_id"].ToString()] = 1;
                    enemyInPlayers.Remove(entry["action_player_id"].ToString());
                }
                if (enemyInPlayers.ContainsKey(entry["shoot_player_id"].ToString()))
                {
                    changed[entry["shoot_player_id"].ToString()] = 1;
                    enemyInPlayers.Remove(entry["shoot_player_id"].ToString());
                }
                entry["attack_side_changed"] = changed;
                if (userInPlayers.ContainsKey(entry["enemy_player_id"].ToString()))
                {
                    entry["enemy_side_changed"] = entry["enemy_player_id"].ToString();
                    userInPlayers.Remove(entry["enemy_player_id"].ToString());
                }
            }
        }

        // Running score: after this loop each entry carries the score including its own result as
        // strings. For example, goals in the 2nd and 5th entries, by user then enemy, give "1"/"0"
        // from the 2nd entry and "1"/"1" from the 5th. Dictionary.Add throws if an entry already
        // has these keys, so entries must not have been through this loop before.
        int userPoint = 0;
        int enemyPoint = 0;
        for (int i = 0; i < highlightList.Count; i++)
        {
            Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(highlightList[i]);
            if (UnityBuiltins.parseInt(entry["action_result_flg"].ToString()) == 1)
            {
                if (!RuntimeServices.EqualityOperator(highlightData["user_id"], (object)entry["user_id"].ToString()))
                {
                    enemyPoint++;
                }
                else
                {
                    userPoint++;
                }
            }
            entry.Add("userCurrentPoint", userPoint.ToString());
            entry.Add("enemyCurrentPoint", enemyPoint.ToString());
            highlightList[i] = entry;
        }

        // Final totals are written into the "detail" dictionary, overwriting any goal counts
        // already there, or a new detail dictionary is created with just these two counts.
        Dictionary<string, object> detail = null;
        if (dataControlScript.highlight.ContainsKey("detail"))
        {
            detail = coerceTo<Dictionary<string, object>>(dataControlScript.highlight["detail"]);
            detail["user_goal_count"] = userPoint;
            detail["enemy_goal_count"] = enemyPoint;
            dataControlScript.highlight["detail"] = detail;
        }
        else
        {
            detail = new Dictionary<string, object>();
            detail.Add("user_goal_count", userPoint);
            detail.Add("enemy_goal_count", enemyPoint);
            dataControlScript.highlight.Add("detail", detail);
        }

        // Records where added time starts in the final list. The offsets account for markers
        // inserted later: four are put in front of everything, and the two half-time markers go
        // before the first event at minute 46 or later. So an event at index 10 with time 45 ends
        // up at 14, and a minute-91 event at index 20 ends up at 26. An index of 0 means none was
        // found, which is unambiguous because a recorded index is at least 4.
        highlightEventScript.lossTimeIndex1 = 0;
        highlightEventScript.lossTimeIndex2 = 0;
        for (int i = 0; i < highlightList.Count; i++)
        {
            Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(highlightList[i]);
            if (UnityBuiltins.parseInt(entry["action_time"].ToString()) == 45 && highlightEventScript.lossTimeIndex1 == 0)
            {
                highlightEventScript.lossTimeIndex1 = i + 4;
            }
            if (UnityBuiltins.parseInt(entry["action_time"].ToString()) >= 91)
            {
                highlightEventScript.lossTimeIndex2 = i + 6;
                break;
            }
        }

        // Half-time markers go in front of the first event at minute 46 or later; if no such event
        // exists, no half-time markers are added.
        for (int i = 0; i < highlightList.Count; i++)
        {
            Dictionary<string, object> entry = coerceTo<Dictionary<string, object>>(highlightList[i]);
            if (UnityBuiltins.parseInt(entry["action_time"].ToString()) >= 46)
            {
                highlightList.Insert(i, "endFirstHalf");
                highlightList.Insert(i + 1, "startSecondHalf");
                break;
            }
        }

        // The four opening markers are inserted before the indices above were calculated, which is
        // why those indices already include the shift of four.
        highlightList.Insert(0, "startGame");
        highlightList.Insert(1, "userForm");
        highlightList.Insert(2, "enemyForm");
        highlightList.Insert(3, "kickOff");
        highlightList.Insert(highlightList.Count, "endGame");
        // Clears what earlier playback left behind: events, 3D players and the children of the
        // event object. It also hides the mini-map ball and the button blocker and resets both
        // scores to "0" before anything starts.
        eventControl.clearAll();
        eventControl.clear3DPlayer();
        eventControl.clearChildren(highlightEvent.transform);
        NGUITools.SetActive(miniMapBall.gameObject, false);
        NGUITools.SetActive(((Transform)matchHighlightPanel.transform.Find("buttonBlocker")).gameObject, false);
        ((UILabel)team1PointLabel.gameObject.GetComponent(typeof(UILabel))).text = "0";
        ((UILabel)team2PointLabel.gameObject.GetComponent(typeof(UILabel))).text = "0";
        // Refreshes the speed readout for the current Time.timeScale and puts the field camera
        // group back at the origin.
        timeScaleTextReplace(((GameObject)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/frontCamPanel/centerPanel/info/timeScale")).gameObject));
        ((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/3DPanel/camAndLightPanel/fieldCamGrp")).transform.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
        highlightEventScript.userTeamName = userTeamName;
        highlightEventScript.enemyTeamName = enemyTeamName;
        ((UILabel)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/frontCamPanel/centerPanel/info/team1NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = userTeamName;
        ((UILabel)((Transform)matchHighlightPanel.transform.Find("matchHighlightPrefab/frontCamPanel/centerPanel/info/team2NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = enemyTeamName;
        ((UILabel)timeLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("822");
        // Waits two seconds after the screen is set up, then starts the driver over the whole list
        // from index 0, using the statics assigned above.
        yield return new WaitForSeconds(2f);
        ((eventDriverScript)rootEventObject.GetComponent(typeof(eventDriverScript))).eventStart("highlightEventScript", "highlightEventList", highlightList.Count, 0);
    }
    /// <summary>
    /// Jumps playback to its end event through the same driver that init started.
    /// </summary>
    public virtual void onSkipButton(GameObject button)
    {
        ((eventDriverScript)rootEventObject.GetComponent(typeof(eventDriverScript))).gotoEndEvent();
    }
    /// <summary>
    /// Chooses pause or resume from the current Time.timeScale: any value above zero is treated as
    /// running. Pausing dims the back and skip controls to half alpha, shows the button blocker,
    /// and changes this button's label and icon. Resuming restores full alpha, hides the blocker
    /// and sets the label and stop icon back. Both paths end with toggleGameStop, so the visuals
    /// and the actual pause state stay matched only if the two are always changed together here.
    /// </summary>
    public virtual void onHighlightStopButton(GameObject button)
    {
        if (!(UnityEngine.Time.timeScale <= 0f))
        {
            ((UILabel)((Transform)button.transform.parent.Find("backButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UISprite)((Transform)button.transform.parent.Find("backButton/arrowPanel/arrow1")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UISprite)((Transform)button.transform.parent.Find("backButton/arrowPanel/arrow2")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UILabel)((Transform)button.transform.parent.Find("skipButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UISprite)((Transform)button.transform.parent.Find("skipButton/arrowPanel/arrow1")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UISprite)((Transform)button.transform.parent.Find("skipButton/arrowPanel/arrow2")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 0.5f);
            ((UILabel)((Transform)button.transform.parent.parent.Find("matchHighlightTopPanel/skipButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
            // The blocker is enabled only while paused.
            NGUITools.SetActive(((Transform)matchHighlightPanel.transform.Find("buttonBlocker")).gameObject, true);
            ((UILabel)((Transform)button.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("823");
            ((UISprite)((Transform)button.transform.Find("stopIcon1")).gameObject.GetComponent(typeof(UISprite))).spriteName = "highlight_playback_triangle_icon";
            ((UISprite)((Transform)button.transform.Find("stopIcon1")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
            eventControl.toggleGameStop();
            return;
        }
        ((UILabel)((Transform)button.transform.parent.Find("backButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
        ((UISprite)((Transform)button.transform.parent.Find("backButton/arrowPanel/arrow1")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
        ((UISprite)((Transform)button.transform.parent.Find("backButton/arrowPanel/arrow2")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
        ((UILabel)((Transform)button.transform.parent.Find("skipButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
        ((UISprite)((Transform)button.transform.parent.Find("skipButton/arrowPanel/arrow1")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
        ((UISprite)((Transform)button.transform.parent.Find("skipButton/arrowPanel/arrow2")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1f, 1f, 1f, 1f);
        ((UILabel)((Transform)button.transform.parent.parent.Find("matchHighlightTopPanel/skipButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
        NGUITools.SetActive(((Transform)matchHighlightPanel.transform.Find("buttonBlocker")).gameObject, false);
        ((UILabel)((Transform)button.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("52");
        ((UISprite)((Transform)button.transform.Find("stopIcon1")).gameObject.GetComponent(typeof(UISprite))).spriteName = "highlight_stop_icon";
        ((UISprite)((Transform)button.transform.Find("stopIcon1")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
        eventControl.toggleGameStop();
    }
    /// <summary>
    /// Pressing sets quick playback at factor 2; the readout is refreshed after the call so it
    /// shows the new time scale.
    /// </summary>
    public virtual void onHighlightQuickButton(GameObject button)
    {
        eventControl.toggleGameQuick(2f);
        timeScaleTextReplace(((GameObject)((Transform)button.transform.parent.Find("info/timeScale")).gameObject));
    }
    /// <summary>
    /// Releasing returns to factor 1, which hides the readout because it only appears above 1.
    /// </summary>
    public virtual void onReleaseHighlightQuickButton(GameObject button)
    {
        eventControl.toggleGameQuick(1f);
        timeScaleTextReplace(((GameObject)((Transform)button.transform.parent.Find("info/timeScale")).gameObject));
    }
    /// <summary>
    /// Shows the readout only while Time.timeScale is above 1. Its text is the integer form of the
    /// scale followed by word 825, so a scale of 2 shows "2" before that word. Expects a child
    /// named "timeScale" carrying a UILabel.
    /// </summary>
    public virtual void timeScaleTextReplace(GameObject timeScaleText)
    {
        if (UnityEngine.Time.timeScale > 1f)
        {
            timeScaleText.SetActive(true);
            ((UILabel)((Transform)timeScaleText.transform.Find("timeScale")).gameObject.GetComponent(typeof(UILabel))).text = (String)RuntimeServices.op_Addition(UnityBuiltins.parseInt(UnityEngine.Time.timeScale).ToString(), languageControlScript.getWord("825"));
        }
        else
        {
            timeScaleText.SetActive(false);
        }
    }
    /// <summary>
    /// Transition before playback. The music change runs in parallel and is not waited on. The fade
    /// screen is shown and animated, and after 1.6 seconds unused assets are unloaded. The button's
    /// highlight transition is then awaited, fog is set from the fog flag, and wipeB is started
    /// without waiting. As a result, a caller waiting on wipe resumes while the fade-out is still
    /// running.
    /// </summary>
    public virtual System.Collections.IEnumerator wipe(GameObject button, bool fog, int nextBGM)
    {
        StartCoroutine_Auto(((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).changeBGM(nextBGM, 2f));
        // The fade screen must be active before startAnim runs on it; wipeB deactivates it again
        // once the fade-out ends.
        fadeScreen.gameObject.SetActive(true);
        StartCoroutine_Auto(((effectAnimScript)fadeScreen.gameObject.GetComponent(typeof(effectAnimScript))).startAnim());
        yield return new WaitForSeconds(1.6f);
        Resources.UnloadUnusedAssets();
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doHighlightTransition());
        if (fog)
        {
            RenderSettings.fog = true;
        }
        else
        {
            RenderSettings.fog = false;
        }
        StartCoroutine_Auto(wipeB());
    }
    /// <summary>
    /// Fade-out half of the wipe: waits 0.4 seconds, starts the end animation, then hides the fade
    /// screen one second later, about 1.4 seconds after wipe returned.
    /// </summary>
    public virtual System.Collections.IEnumerator wipeB()
    {
        yield return new WaitForSeconds(0.4f);
        StartCoroutine_Auto(((effectAnimScript)fadeScreen.gameObject.GetComponent(typeof(effectAnimScript))).endAnim());
        yield return new WaitForSeconds(1f);
        fadeScreen.gameObject.SetActive(false);
    }
    /// <summary>
    /// Orders two entries by their parsed action_time, earlier first; when the times are equal it
    /// returns 1 instead of 0.
    /// </summary>
    public virtual int substitutionListSort(Dictionary<string, object> arg0, Dictionary<string, object> arg1)
    {
        return UnityBuiltins.parseInt(arg0["action_time"].ToString()).CompareTo(UnityBuiltins.parseInt(arg1["action_time"].ToString())) != 0 ? UnityBuiltins.parseInt(arg0["action_time"].ToString()).CompareTo(UnityBuiltins.parseInt(arg1["action_time"].ToString())) : 1;
    }
}
