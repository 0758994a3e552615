/*
 * Plays one entry of highlightList as a timed coroutine: it sets up the scene, runs that entry's
 * staging, then calls eventDriver.eventFinish. String entries are fixed match phases (opening,
 * formations, kick-off, half-time, second half, final result). Other entries are dictionaries that
 * describe either a play or a substitution. A play builds 3D and minimap players, moves the camera
 * group and ball between field areas, runs skill effects, and shows the shot result and score.
 * Fields such as wipeFlag, isEnemyAttack, player and miniMapPlayer are shared across calls, so
 * each event depends on what the one before it left behind.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class highlightEventScript : MonoBehaviour
{
    /// <summary>
    /// Runs the staging for highlightList[currentIndex]. Every path reaches eventDriver.eventFinish
    /// once: play events call it just before their yield break, and all other paths fall through to
    /// the final call.
    /// </summary>
    public virtual System.Collections.IEnumerator highlightEventList(int currentIndex)
    {
        // Stores the index after this one on eventDriverScript before any step yields, so the
        // value is already set while this event is still playing.
        eventDriverScript.nextIndex = currentIndex + 1;
        // Resets both score labels to zero Y rotation and a 76×76 scale at the start of every
        // event, so a rotation or scale left from an earlier event does not carry into this one.
        highlightControl.team1PointLabel.transform.eulerAngles = new Vector3(highlightControl.team1PointLabel.transform.eulerAngles.x, (float) ((int) (0)), highlightControl.team1PointLabel.transform.eulerAngles.z);
        highlightControl.team1PointLabel.transform.localScale = new Vector3(76f, 76f, 1f);
        highlightControl.team2PointLabel.transform.eulerAngles = new Vector3(highlightControl.team2PointLabel.transform.eulerAngles.x, (float) ((int) (0)), highlightControl.team2PointLabel.transform.eulerAngles.z);
        highlightControl.team2PointLabel.transform.localScale = new Vector3(76f, 76f, 1f);
        // Shows the skip button for every event; the endGame branch hides it again.
        toggleSkippButton(true);
        // Returns the minimap ball's animPanel to the origin; the same child is later passed to
        // moveObjectParabola and stopAnimAtStart.
        highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel").transform.localPosition = new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0)));
        // Hides the special-skill backdrop so it never stays on from a previous event.
        highlightControl.specialSkillBlackPanel.gameObject.SetActive(false);
        
        // Entries are matched as strings first; for a dictionary entry, `as string` gives null, so
        // every string test fails and control reaches the final else. Any entry that is neither
        // one of these strings nor a Dictionary<string, object> fails the cast there.
        if (highlightList[currentIndex] as string == "startGame")
        {
            // Removes whatever the previous event left before the versus effect is built at the
            // origin.
            clearAll();
            // The returned effect Transform is used to fill its user and enemy name frames with
            // the two team names.
            Transform vsEffect = eventControl.makeEffect(highlightControl.vsEffect, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0))));
            ((UILabel) (((Transform) vsEffect.transform.Find("userNameFrame/Label")).gameObject.GetComponent(typeof(UILabel)))).text = userTeamName;
            ((UILabel) (((Transform) vsEffect.transform.Find("enemyNameFrame/Label")).gameObject.GetComponent(typeof(UILabel)))).text = enemyTeamName;
            // Waits one second after the versus effect, then posts the opening line. That line is
            // built from word 1088, the user team, word 1089 and the enemy team, and ends with
            // word 1594 when rainFlg is set, or word 1090 otherwise.
            yield return new WaitForSeconds((float) 1.0f);
            // Only the closing word key differs between the two branches; the rest of the sentence
            // is identical.
            if (!highlightControl.rainFlg)
                StartCoroutine(eventControl.makeText(
                    RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                            RuntimeServices.op_Addition(
                                RuntimeServices.op_Addition(
                                    languageControlScript.getWord("1088"),
                                    userTeamName
                                ), 
                                languageControlScript.getWord("1089")), 
                            enemyTeamName
                        ), 
                        languageControlScript.getWord("1090")
                    )
                ));
            else
                StartCoroutine(eventControl.makeText(
                    RuntimeServices.op_Addition(
                        RuntimeServices.op_Addition(
                            RuntimeServices.op_Addition(
                                RuntimeServices.op_Addition(
                                    languageControlScript.getWord("1088"), 
                                    userTeamName), 
                                    languageControlScript.getWord("1089")),
                                     enemyTeamName), 
                                     languageControlScript.getWord("1594"))));
            // Holds the opening for 4.6 s, so this event runs for about 5.6 s in total.
            yield return new WaitForSeconds((float) 4.6f);

        }
        else if (highlightList[currentIndex] as string == "userForm")
            yield return StartCoroutine(makeFormation(false));
        else if (highlightList[currentIndex] as string == "enemyForm")
        {
            ((UILabel) (highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("822");
            // The enemy formation sets the time label to word 822 first, then calls makeFormation
            // with true; the user formation passes false and leaves the label alone. Both wait for
            // makeFormation to finish.
            yield return StartCoroutine(makeFormation(true));
        }
        else if (highlightList[currentIndex] as string == "kickOff")
        {
            ((UILabel)(highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("288");
            // Clears the field before showing the kick-off text and effect.
            clearAll();
            // The text coroutine runs alongside the effect instead of being awaited.
            StartCoroutine(eventControl.makeText(languageControlScript.getWord("1091")));
            // The kick-off effect is placed at (2000, 2000, 0) through makeGoalEffect, the same
            // call and position used for the half-time effects below.
            eventControl.makeGoalEffect(highlightControl.kickOffEffect, new Vector3((float)((int)(2000)), (float)((int)(2000)), (float)((int)(0))));
            // A fixed 2.8 s hold covers the text and effect together.
            yield return new WaitForSeconds((float)2.8f);
        }
        else if (highlightList[currentIndex] as string == "endFirstHalf")
        {
            ((UILabel)(highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1092");
            // End of the first half and start of the second both set the time label to word 1092;
            // they differ only in their text key and effect prefab.
            clearAll();
            StartCoroutine(eventControl.makeText(languageControlScript.getWord("1093")));
            eventControl.makeGoalEffect(highlightControl.endFirstHalf, new Vector3((float)((int)(2000)), (float)((int)(2000)), (float)((int)(0))));
            // Holds the end-of-half effect for the same fixed 2.8 s.
            yield return new WaitForSeconds((float)2.8f);
        }else if (highlightList[currentIndex] as string == "startSecondHalf")
        {
            ((UILabel)(highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1092");
            // Clears the field before the second-half text and effect are shown.
            clearAll();
            StartCoroutine(eventControl.makeText(languageControlScript.getWord("1094")));
            eventControl.makeGoalEffect(highlightControl.startSecondHalf, new Vector3((float)((int)(2000)), (float)((int)(2000)), (float)((int)(0))));
            // Holds the second-half effect for 2.8 s.
            yield return new WaitForSeconds((float)2.8f);
        }
        else if (highlightList[currentIndex] as string == "endGame")
        {
            // Ends the match display: effects are cleared, the next play will not black-wipe, and
            // the skip button is hidden.
            eventControl.clearEffect();
            // With wipeFlag false, nothing after the final event starts a black wipe.
            wipeFlag = false;
            // Hides the skip button that was shown at the top of this method.
            toggleSkippButton(false);
            ((UILabel) (highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("1095");
            // The final score comes from dataControlScript.highlight["detail"], not from the
            // per-event point fields the play events use.
            System.Collections.Generic.Dictionary<string, object> detailObj = (System.Collections.Generic.Dictionary<string, object>) dataControlScript.highlight["detail"];
            ((UILabel) (highlightControl.team1PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = detailObj["user_goal_count"].ToString();
            ((UILabel) (highlightControl.team2PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = detailObj["enemy_goal_count"].ToString();
            // The closing text runs alongside the result effect, which appears after a 0.6 s
            // pause.
            StartCoroutine(eventControl.makeText(languageControlScript.getWord("1096")));
            // A short 0.6 s pause separates the final text from the result effect.
            yield return new WaitForSeconds((float) 0.6f);
            // Both goal counts are parsed and compared to pick one effect. For example, 3 against
            // 1 shows winEffect, 1 against 3 shows loseEffect, and 2 against 2 falls to
            // drawEffect.
            if (UnityScript.Lang.UnityBuiltins.parseInt(((string) detailObj["user_goal_count"].ToString()).ToString()) > UnityScript.Lang.UnityBuiltins.parseInt((string) detailObj["enemy_goal_count"].ToString()))
                eventControl.makeEffect(highlightControl.winEffect, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0))));
            else if (UnityScript.Lang.UnityBuiltins.parseInt(((string) detailObj["user_goal_count"].ToString()).ToString()) < UnityScript.Lang.UnityBuiltins.parseInt((string) detailObj["enemy_goal_count"].ToString()))
                eventControl.makeEffect(highlightControl.loseEffect, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0))));
            else
                eventControl.makeEffect(highlightControl.drawEffect, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0))));
            // Waits one second after the result effect, then builds the back button at (0, -46,
            // 0).
            yield return new WaitForSeconds((float) 1.0f);
            // The button's clearScreen child has its UIButtonMessage functionName set from
            // highlightType; that name is the method the button sends its message to. Types 2 and
            // 3 share one handler, 6 and 7 share another, and a type with no branch keeps the
            // prefab's default.
            Transform backButton = eventControl.makeEffect(highlightControl.backButton, new Vector3((float) ((int) (0)), (float) ((int) (-46)), (float) ((int) (0))));
            // Type 9 instead finds the button by its global clone name and sets the same handler
            // on both its back(Clone) and clearScreen children.
            if (highlightType == 1)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onChallengeHighlightBackButton";
            else if (highlightType == 2 || highlightType == 3)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onLeagueHighlightBackButton";
            else if (highlightType == 4)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onFriendMatchHighLightBackButton";
            else if (highlightType == 5)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onCPMatchHighLightBackButton";
            else if (highlightType == 6)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onCTMatchHighLightBackButton";
            else if (highlightType == 7)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onCTMatchHighLightBackButton";

            #region 1.5.0
            else if (highlightType == 8)
                ((UIButtonMessage) (((Transform) backButton.transform.Find("clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onPokeLigaHighlightBack";
            else if (highlightType == 9)
            {
                ((UIButtonMessage)(UnityEngine.GameObject.Find("backButton(Clone)").gameObject.transform.Find("back(Clone)").gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onPokeLigaInDividualHighlightBack";
                ((UIButtonMessage)(UnityEngine.GameObject.Find("backButton(Clone)").gameObject.transform.Find("clearScreen").gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onPokeLigaInDividualHighlightBack";
            }
            #endregion
            // Looks up the audio controller by object name and plays sound effect 2 as the result
            // screen settles.
            audioControlScript audioScript = (audioControlScript) UnityEngine.GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript));
            // Playing the sound is the last step before this event falls through to eventFinish.
            audioScript.PlaySE(2);
        }
        else
        {
            // Dictionary entries are either plays or substitutions; the presence of in_player_id
            // decides which. Entries without it take the play path below, which ends with its own
            // eventFinish and yield break.
            highlightObj = (System.Collections.Generic.Dictionary<string, object>) highlightList[currentIndex];
            if (!highlightObj.ContainsKey("in_player_id"))
            {
                // Hides the special-skill backdrop again before the play is staged.
                highlightControl.specialSkillBlackPanel.gameObject.SetActive(false);
                highlightObj = (System.Collections.Generic.Dictionary<string, object>) highlightList[currentIndex];
                // Starts as an empty dictionary, so the ContainsKey checks below simply return
                // false when the entry has no attack_side_changed. Its keys are attacking player
                // IDs that get inPlayerEffect when they appear.
                System.Collections.Generic.Dictionary<string, object> attackSideChanged = new System.Collections.Generic.Dictionary<string, object>();
                if (highlightObj.ContainsKey("attack_side_changed"))
                    attackSideChanged = (System.Collections.Generic.Dictionary<string, object>) highlightObj["attack_side_changed"];
                // A single defending player ID; when it matches enemy_player_id, that defender
                // gets the in-player effect.
                string enemySideChanged = string.Empty;
                if (highlightObj.ContainsKey("enemy_side_changed"))
                    enemySideChanged = highlightObj["enemy_side_changed"] as string;
                // The attack belongs to the enemy whenever the event's user_id differs from
                // highlightData's user_id. This shared field sets the side passed to every player
                // and effect built below.
                if (highlightData["user_id"].ToString() != highlightObj["user_id"].ToString())
                    isEnemyAttack = true;
                else
                    isEnemyAttack = false;
                // Area IDs are parsed as ints and mapped twice: areaPos gives the 3D camera and
                // player position, and areaPlanePos gives the minimap position.
                System.Int32 initAreaID = UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["init_area_id"].ToString());
                System.Int32 actionAreaID = UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["action_area_id"].ToString());
                Vector3 startPos = areaPos(initAreaID);
                Vector3 actionPos = areaPos(actionAreaID);
                Vector3 startAreaPlanePos = areaPlanePos(initAreaID);
                Vector3 actionAreaPlanePos = areaPlanePos(actionAreaID);
                // Area 2's minimap position is used as the shooting area for the minimap ball,
                // regardless of which side attacks.
                Vector3 shootAreaPlanePos = areaPlanePos(2);
                // A shot is shown when action_type is "1" or "2", or when action_type is "0" and
                // the action succeeded; anything else is played as a non-shot action.
                bool shootFlag = false;
                if (highlightObj["action_type"].ToString() == "1" || highlightObj["action_type"].ToString() == "2")
                    shootFlag = true;
                else if (highlightObj["action_type"].ToString() == "0" && highlightObj["action_result_flg"].ToString() == "1")
                    shootFlag = true;
                // True when a different player from the one who made the action takes the shot;
                // together with shootFlag and the keeper test, it decides whether the defender
                // appears early.
                bool moveShootAreaFlag = false;
                if (highlightObj["action_player_id"].ToString() != highlightObj["shoot_player_id"].ToString())
                    moveShootAreaFlag = true;
                // Reads the defending side's comma-separated ID list: the user's list when the
                // enemy attacks, otherwise the enemy's.
                string[] enemyPlayerIDs = null;
                if (isEnemyAttack)
                    enemyPlayerIDs = highlightData["user_player_ids"].ToString().Split(char.Parse(","));
                else
                    enemyPlayerIDs = highlightData["enemy_player_ids"].ToString().Split(char.Parse(","));
                // The eleventh ID of that list is taken as the keeper, so the list needs at least
                // eleven entries for this index to exist.
                string keeper = enemyPlayerIDs[10];
                // The 3D shooting spot is at x -4300 when the enemy attacks and +4300 otherwise,
                // always at z -360.
                Vector3 shootAreaPos = new Vector3();
                if (isEnemyAttack)
                    shootAreaPos = new Vector3((float) ((int) (-4300)), (float) ((int) (0)), (float) ((int) (-360)));
                else
                    shootAreaPos = new Vector3((float) ((int) (4300)), (float) ((int) (0)), (float) ((int) (-360)));
                // The minimap shooting spot sits 400 units back toward the centre and 200 lower in
                // z. For example, a user attack gives (4300, 0, -360) in 3D and (3900, 0, -560) on
                // the minimap.
                Vector3 minimapShootAreaPos = new Vector3();
                if (isEnemyAttack)
                    minimapShootAreaPos = new Vector3(shootAreaPos.x + 400, (float) ((int) (0)), shootAreaPos.z - 200);
                else
                    minimapShootAreaPos = new Vector3(shootAreaPos.x - 400, (float) ((int) (0)), shootAreaPos.z - 200);

                // Builds the time text from action_time. Below 46 it is word 117 + time + word
                // 1337, so 30 gives word117 + "30" + word1337. From 46 up it is word 116 + (time -
                // 46) + word 1337, so 60 gives word116 + "14" + word1337.
                if (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["action_time"].ToString()) < 46)
                    timeString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("117"), highlightObj["action_time"].ToString()), languageControlScript.getWord("1337"));
                else
                    timeString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("116"), (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["action_time"].ToString()) - 46).ToString()), languageControlScript.getWord("1337"));
                // After an earlier play set wipeFlag, the scene changes behind a black wipe.
                // During the 0.6 s wipe, only the 3D players and text are cleared, not everything.
                if (wipeFlag)
                {
                    // Clears the flag right away so only one wipe starts for this event.
                    wipeFlag = false;
                    eventControl.makeBlackWipe(highlightControl.blackWipePanel);
                    // The players and text are cleared after the wipe has had 0.6 s to cover the
                    // screen.
                    yield return new WaitForSeconds((float) 0.6f);
                    eventControl.clear3DPlayer();
                    eventControl.clearText();
                }
                else
                    clearAll();
                ((UILabel) (highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = timeString;
                // For a scoring play, the scoring side's label first shows its current points
                // minus one, and scoreChange counts it up later. For example, if userCurrentPoint
                // is "2" on a user goal, team 1 shows "1" until the goal effect ends.
                if (highlightObj["action_result_flg"].ToString() == "1")
                    if (isEnemyAttack)
                    {
                        ((UILabel) (highlightControl.team1PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = highlightObj["userCurrentPoint"].ToString();
                        ((UILabel) (highlightControl.team2PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["enemyCurrentPoint"].ToString()) - 1).ToString();
                    }
                    else
                    {
                        ((UILabel) (highlightControl.team1PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["userCurrentPoint"].ToString()) - 1).ToString();
                        ((UILabel) (highlightControl.team2PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = highlightObj["enemyCurrentPoint"].ToString();
                    }
                else
                {
                    ((UILabel) (highlightControl.team1PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = highlightObj["userCurrentPoint"].ToString();
                    ((UILabel) (highlightControl.team2PointLabel.gameObject.GetComponent(typeof(UILabel)))).text = highlightObj["enemyCurrentPoint"].ToString();
                }
                // Passing the same start and end to moveObject places the camera group at the
                // starting area, with a 1 s duration.
                StartCoroutine(moveObject(fieldCamGrp, startPos, startPos, 1.0f));
                highlightControl.areaPlane.transform.localPosition = startAreaPlanePos;
                // Turns the minimap ball on only if it is not already active in the hierarchy.
                if (!highlightControl.miniMapBall.gameObject.activeInHierarchy)
                    NGUITools.SetActive(highlightControl.miniMapBall.gameObject, true);
                // Starts the minimap ball's animation and parks it on the starting minimap area,
                // then starts the area plane's animation.
                StartCoroutine(((effectAnimScript) (((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                StartCoroutine(moveObject(highlightControl.miniMapBall.gameObject, startAreaPlanePos, startAreaPlanePos, 1.0f));
                StartCoroutine(((effectAnimScript) (highlightControl.areaPlane.gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                // Waits 0.6 s before any text so the camera and minimap settle on the starting
                // area.
                yield return new WaitForSeconds((float) 0.6f);
                // The two loss-time indices each add one announcement and 1.8 s before the play;
                // an index matching both shows both texts.
                if (lossTimeIndex1 == currentIndex)
                {
                    StartCoroutine(eventControl.makeText(languageControlScript.getWord("1098")));
                    yield return new WaitForSeconds((float) 1.8f);
                }
                // Second loss-time check; it adds its own text and 1.8 s when it matches this
                // index.
                if (lossTimeIndex2 == currentIndex)
                {
                    StartCoroutine(eventControl.makeText(languageControlScript.getWord("1099")));
                    yield return new WaitForSeconds((float) 1.8f);
                }
                // Announces the attacking team as time text + team name + word 1100.
                if (isEnemyAttack)
                    StartCoroutine(eventControl.makeText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(timeString, enemyTeamName), languageControlScript.getWord("1100"))));
                else
                    StartCoroutine(eventControl.makeText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(timeString, userTeamName), languageControlScript.getWord("1100"))));
                // Holds the team announcement for 1.8 s before the opening comment.
                yield return new WaitForSeconds((float) 1.8f);
                // Shows init_comment while the ball carrier is built.
                StartCoroutine(eventControl.makeText((string) highlightObj["init_comment"]));
                // Slot 0 holds the ball carrier in both the 3D scene and the minimap; later steps
                // reuse these slots when the same player acts again.
                player[0] = eventControl.make3DPlayer(highlightControl.playerWithBall, startPos, highlightObj["init_player_id"].ToString(), isEnemyAttack);
                miniMapPlayer[0] = eventControl.make3DPlayer(highlightControl.playerMiniMapPrefab, startAreaPlanePos, highlightObj["init_player_id"].ToString(), isEnemyAttack);
                // The ball is a child of the carrier prefab and is re-parented later to pass it
                // between players.
                Transform ball = ((Transform) player[0].transform.Find("adjustPanel/animPanel/ballPrefab")).transform;
                // For enemy attacks, the ball's trail material texture is offset by 0.5 on x.
                if (isEnemyAttack)
                    ((UnityEngine.Renderer) (((Transform) ball.transform.Find("ball/ball3D")).gameObject.GetComponent(typeof(UnityEngine.TrailRenderer)))).materials[0].mainTextureOffset = new Vector2(0.5f, (float) 0);
                // The in-player effect marks a carrier whose ID is listed in attack_side_changed.
                if (attackSideChanged.ContainsKey(highlightObj["init_player_id"].ToString()))
                    playerEffectInPlayer(highlightControl.inPlayerEffect, player[0], isEnemyAttack);
                // Holds the carrier on screen for 1.8 s before the play moves.
                yield return new WaitForSeconds((float) 1.8f);
                // When the action happens in another area, the camera pans there over 0.6 s. The
                // minimap ball arcs from the start plane position to the action plane position
                // over 0.4 s with height 60, and the area plane moves and restarts its animation.
                if (highlightObj["init_area_id"].ToString() != highlightObj["action_area_id"].ToString())
                {
                    StartCoroutine(moveObject(fieldCamGrp, startPos, actionPos, 0.6f));
                    StartCoroutine(((effectAnimScript) (highlightControl.areaPlane.gameObject.GetComponent(typeof(effectAnimScript)))).endAnim());
                    // The 0.2 s gap lets the area plane's end animation begin before the minimap
                    // ball's animation is stopped at its start.
                    yield return new WaitForSeconds((float) 0.2f);
                    ((effectAnimScript) (((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject.GetComponent(typeof(effectAnimScript)))).stopAnimAtStart();
                    StartCoroutine(moveObjectParabola(highlightControl.miniMapBall.gameObject, ((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject, startAreaPlanePos, actionAreaPlanePos, 0.4f, 60f));
                    // The area plane jumps to the action area while the minimap ball is still in
                    // its arc.
                    highlightControl.areaPlane.transform.localPosition = actionAreaPlanePos;
                    StartCoroutine(((effectAnimScript) (highlightControl.areaPlane.gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                    yield return new WaitForSeconds((float) 0.6f);
                    // Restarts the minimap ball's animation only after the arc has had time to
                    // finish.
                    StartCoroutine(((effectAnimScript) (((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                }
                else
                    yield return new WaitForSeconds((float) 0.8f);
                // Shows judge_comment as the action is staged.
                StartCoroutine(eventControl.makeText((string) highlightObj["judge_comment"]));
                // If the carrier also makes the action, the same objects are reused as slot 1 and
                // moved from the start to the action position over 0.4 s.
                if (highlightObj["init_player_id"].ToString() == highlightObj["action_player_id"].ToString())
                {
                    player[1] = player[0];
                    StartCoroutine(moveObject(player[1].gameObject, startPos, actionPos, 0.4f));
                    StartCoroutine(moveObject(miniMapPlayer[0].gameObject, startAreaPlanePos, actionAreaPlanePos, 0.4f));
                    yield return new WaitForSeconds((float) 0.4f);
                }
                else
                {
                    // Otherwise a new action player appears at the action position, and the ball
                    // is re-parented to that player's adjustPanel. The ball then arcs from its
                    // current local position to the origin over 0.4 s with height 100.
                    player[1] = eventControl.make3DPlayer(highlightControl.playerPrefab, actionPos, highlightObj["action_player_id"].ToString(), isEnemyAttack);
                    miniMapPlayer[1] = eventControl.make3DPlayer(highlightControl.playerMiniMapPrefab, actionAreaPlanePos, highlightObj["action_player_id"].ToString(), isEnemyAttack);
                    // Re-parenting keeps the ball's local position relative to the new parent,
                    // which becomes the start of the arc on the next line.
                    ball.transform.parent = player[1].transform.Find("adjustPanel");
                    StartCoroutine(moveObjectParabola(ball.gameObject, ball.transform.Find("ball").gameObject, ball.localPosition, new Vector3((float)((int)(0)), (float)((int)(0)), (float)((int)(0))), 0.4f, 100f));
                    // Waits 0.6 s so the pass arc completes before any in-player effect on the
                    // receiver.
                    yield return new WaitForSeconds((float) 0.6f);
                    // Marks the receiver with the in-player effect when its ID is in
                    // attack_side_changed.
                    if (attackSideChanged.ContainsKey(highlightObj["action_player_id"].ToString()))
                        playerEffectInPlayer(highlightControl.inPlayerEffect, player[1], isEnemyAttack);
                }
                // The defender appears here unless this is a shot by a different player and the
                // defender is the keeper. In that case the keeper is built later at the shooting
                // spot, and the same test at the enemy skill step skips that skill here.
                if (!(shootFlag && moveShootAreaFlag && highlightObj["enemy_player_id"].ToString() == keeper))
                {
                    // The defender is built for the opposite side of the attacker, in both the 3D
                    // scene and the minimap.
                    player[2] = eventControl.make3DPlayer(highlightControl.playerPrefab, actionPos, highlightObj["enemy_player_id"].ToString(), !(isEnemyAttack));
                    miniMapPlayer[2] = eventControl.make3DPlayer(highlightControl.playerMiniMapPrefab, actionAreaPlanePos, highlightObj["enemy_player_id"].ToString(), !(isEnemyAttack));
                    // The in-player effect marks a defender whose ID equals enemy_side_changed.
                    if (highlightObj["enemy_player_id"].ToString() == enemySideChanged)
                        playerEffectInPlayer(highlightControl.inPlayerEffect, player[2], !(isEnemyAttack));
                    // Holds the defender for 1.2 s, or waits 1 s when no defender is built.
                    yield return new WaitForSeconds((float) 1.2f);
                }
                else
                    yield return new WaitForSeconds((float) 1.0f);
                // Attacker skill flag 1 plays the normal skill on player[1]; flag 2 plays the
                // special skill, which also gets the ball's inner transform. Both clear effects
                // first and wait for the skill to finish.
                if (RuntimeServices.EqualityOperator(highlightObj["action_skill_flg"], 1))
                {
                    eventControl.clearEffect();
                    // The final true marks this as the attacking side's skill; the defender's
                    // skills pass false.
                    yield return StartCoroutine(makeSkill(highlightControl.skillPlayerEffect, player[1], highlightObj["action_player_id"].ToString(), highlightObj["action_skill_name"].ToString(), true));
                }
                else if (RuntimeServices.EqualityOperator(highlightObj["action_skill_flg"], 2))
                {
                    // Clears effects before the special skill so none of them overlaps it.
                    eventControl.clearEffect();
                    // The special skill receives the inner ball transform so it can work with the
                    // ball.
                    yield return StartCoroutine(makeSpecialSkill(highlightControl.specialPlayerSkillEffect, player[1], ((Transform) ball.transform.Find("ball/ball3D/ball")), highlightObj["action_player_id"].ToString(), highlightObj["action_skill_name"].ToString(), true));
                }
                // The defender's skill plays here only when the defender was built above. When the
                // keeper is held back for the shot, this step is skipped and the keeper's skill
                // runs in the shot block instead.
                if (!(shootFlag && moveShootAreaFlag && highlightObj["enemy_player_id"].ToString() == keeper))
                    if (RuntimeServices.EqualityOperator(highlightObj["enemy_skill_flg"], 1))
                        yield return StartCoroutine(makeSkill(highlightControl.skillPlayerEffect, player[2], highlightObj["enemy_player_id"].ToString(), highlightObj["enemy_skill_name"].ToString(), false));
                    else if (RuntimeServices.EqualityOperator(highlightObj["enemy_skill_flg"], 2))
                    {
                        // Logs a marker before the defender's special skill runs.
                        Debug.Log("makeSkill2:::::");
                        // Moves the ball back to its parent's origin before the defender's special
                        // skill uses it.
                        ball.transform.localPosition = new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0)));
                        // Waits for the defender's special skill to finish before the shot or
                        // result step.
                        yield return StartCoroutine(makeSpecialSkill(highlightControl.specialPlayerSkillEffect, player[2], ((Transform) ball.transform.Find("ball/ball3D/ball")), highlightObj["enemy_player_id"].ToString(), highlightObj["enemy_skill_name"].ToString(), false));
                    }
                // Shot staging: the ball particle emission is set to 1, a shoot effect is drawn at
                // (2000, 2048, 0), the kicker plays the kick effect, and the ball plays its
                // success or failure animation.
                if (shootFlag)
                {
                    // When someone else shoots, the camera pans from the action area to the
                    // shooting spot over 0.6 s, and the shooter and keeper are built there.
                    if (highlightObj["action_player_id"].ToString() != highlightObj["shoot_player_id"].ToString())
                    {
                        StartCoroutine(moveObject(fieldCamGrp, actionPos, shootAreaPos, 0.6f));
                        // The minimap ball and area plane move only if the action area's plane
                        // position differs from area 2's.
                        if (actionAreaPlanePos != shootAreaPlanePos)
                        {
                            // Ends the area plane animation before the minimap ball arcs to the
                            // shooting area.
                            StartCoroutine(((effectAnimScript) (highlightControl.areaPlane.gameObject.GetComponent(typeof(effectAnimScript)))).endAnim());
                            // Waits 0.2 s so the end animation begins before the minimap ball
                            // stops at its start.
                            yield return new WaitForSeconds((float) 0.2f);
                            ((effectAnimScript) (((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject.GetComponent(typeof(effectAnimScript)))).stopAnimAtStart();
                            // Arcs the minimap ball from the action plane position to area 2 over
                            // 0.4 s with height 60.
                            StartCoroutine(moveObjectParabola(highlightControl.miniMapBall.gameObject, ((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject, actionAreaPlanePos, shootAreaPlanePos, 0.4f, 60f));
                            // Moves the area plane to the shooting area while the minimap ball is
                            // in its arc.
                            highlightControl.areaPlane.transform.localPosition = shootAreaPlanePos;
                            StartCoroutine(((effectAnimScript) (highlightControl.areaPlane.gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                            // Waits 0.6 s, then restarts the minimap ball's animation once it has
                            // landed.
                            yield return new WaitForSeconds((float) 0.6f);
                            // Restarts the minimap ball's animation at the shooting area.
                            StartCoroutine(((effectAnimScript) (((Transform) highlightControl.miniMapBall.transform.Find("adjustPanel/animPanel")).gameObject.GetComponent(typeof(effectAnimScript)))).startAnim());
                        }
                        // A short 0.2 s pause before the shooter is placed.
                        yield return new WaitForSeconds((float) 0.2f);
                        // If the original carrier shoots, slot 0 is reused and moved from the
                        // start position, not the action position, to the shooting spot; its
                        // minimap piece goes to the minimap shooting spot.
                        if (highlightObj["init_player_id"].ToString() == highlightObj["shoot_player_id"].ToString())
                        {
                            // Reuses the original carrier as the shooter in slot 3.
                            player[3] = player[0];
                            StartCoroutine(moveObject(player[3].gameObject, startPos, shootAreaPos, 0.4f));
                            StartCoroutine(moveObject(miniMapPlayer[0].gameObject, startAreaPlanePos, minimapShootAreaPos, 0.4f));
                            // Waits 0.8 s so the carrier's move to the shooting spot completes.
                            yield return new WaitForSeconds((float) 0.8f);
                        }
                        else
                        {
                            // Otherwise a new shooter is built directly at the shooting spot on
                            // the attacking side.
                            player[3] = eventControl.make3DPlayer(highlightControl.playerPrefab, shootAreaPos, highlightObj["shoot_player_id"].ToString(), isEnemyAttack);
                            miniMapPlayer[3] = eventControl.make3DPlayer(highlightControl.playerMiniMapPrefab, minimapShootAreaPos, highlightObj["shoot_player_id"].ToString(), isEnemyAttack);
                            // Waits 0.2 s before marking the new shooter with the in-player
                            // effect.
                            yield return new WaitForSeconds((float) 0.2f);
                            // Marks the new shooter when its ID is in attack_side_changed.
                            if (attackSideChanged.ContainsKey(highlightObj["shoot_player_id"].ToString()))
                                playerEffectInPlayer(highlightControl.inPlayerEffect, player[3], isEnemyAttack);
                        }
                        // Passes the ball to the shooter by re-parenting it, then arcs it to the
                        // shooter's origin over 0.4 s with height 100.
                        ball.transform.parent = player[3].transform.Find("adjustPanel");
                        StartCoroutine(moveObjectParabola(ball.gameObject, ball.transform.Find("ball").gameObject, ball.localPosition, new Vector3((float)((int)(0)), (float)((int)(0)), (float)((int)(0))), 0.4f, 100f));
                        // A short 0.2 s pause before the keeper is built.
                        yield return new WaitForSeconds((float) 0.2f);
                        // The keeper from the defending list is always built at the shooting spot
                        // for this shot, on the side opposite the attacker.
                        player[4] = eventControl.make3DPlayer(highlightControl.playerPrefab, shootAreaPos, keeper, !(isEnemyAttack));
                        miniMapPlayer[4] = eventControl.make3DPlayer(highlightControl.playerMiniMapPrefab, minimapShootAreaPos, keeper, !(isEnemyAttack));
                        // The keeper's marker is checked against attack_side_changed only when the
                        // recorded defender is the keeper.
                        if (attackSideChanged.ContainsKey(highlightObj["enemy_player_id"].ToString()) && highlightObj["enemy_player_id"].ToString() == keeper)
                            playerEffectInPlayer(highlightControl.inPlayerEffect, player[4], isEnemyAttack);
                        // Holds the keeper for 0.8 s before its skill step.
                        yield return new WaitForSeconds((float) 0.8f);
                        // The keeper plays the defender's skill only when enemy_player_id is the
                        // keeper, which is the case this block held back from the earlier skill
                        // step.
                        if (RuntimeServices.EqualityOperator(highlightObj["enemy_skill_flg"], 1) && highlightObj["enemy_player_id"].ToString() == keeper)
                            yield return StartCoroutine(makeSkill(highlightControl.skillPlayerEffect, player[4], highlightObj["enemy_player_id"].ToString(), highlightObj["enemy_skill_name"].ToString(), false));
                        else if (RuntimeServices.EqualityOperator(highlightObj["enemy_skill_flg"], 2) && highlightObj["enemy_player_id"].ToString() == keeper)
                            yield return StartCoroutine(makeSpecialSkill(highlightControl.specialPlayerSkillEffect, player[4], ((Transform) ball.transform.Find("ball/ball3D/ball")), highlightObj["enemy_player_id"].ToString(), highlightObj["enemy_skill_name"].ToString(), false));
                    }
                    ((UnityEngine.ParticleSystem) (((Transform) ball.transform.Find("ball/ball3D/ballParticle")).gameObject.GetComponent(typeof(UnityEngine.ParticleSystem)))).emissionRate = (float) 1;
                    // Waits 0.4 s after the ball particles start before the shoot effect.
                    yield return new WaitForSeconds((float) 0.4f);
                    // Clears effects so only the shoot effect is visible.
                    eventControl.clearEffect();
                    // The shoot effect is drawn at (2000, 2048, 0) for the shooter's ID and side.
                    // The ball trail time is then set to 2.4 s.
                    eventControl.makeShootEffect(highlightControl.shootEffect, new Vector3((float) ((int) (2000)), (float) ((int) (2048)), (float) ((int) (0))), highlightObj["shoot_player_id"].ToString(), isEnemyAttack);
                    ((UnityEngine.TrailRenderer) (((Transform) ball.transform.Find("ball/ball3D")).gameObject.GetComponent(typeof(UnityEngine.TrailRenderer)))).time = (float) 2.4f;
                    // Waits 0.2 s before the kick effect plays on the kicker.
                    yield return new WaitForSeconds((float) 0.2f);
                    // The kicker is player[3] when someone other than the action player shoots,
                    // matching the slot filled above; otherwise it is player[1].
                    if (highlightObj["action_player_id"].ToString() != highlightObj["shoot_player_id"].ToString())
                        playerEffect(highlightControl.kickEffect, player[3]);
                    else
                        playerEffect(highlightControl.kickEffect, player[1]);
                    // The ball animation follows action_result_flg: "1" plays the success clip,
                    // and any other value plays the failure clip.
                    if (highlightObj["action_result_flg"].ToString() == "1")
                        ball.animation.Play("ballShootSuccessAnim");
                    else
                        ball.animation.Play("ballShootFaildAnim");
                    // Holds the shot animation for 2 s, or waits 1 s when there is no shot.
                    yield return new WaitForSeconds((float) 2.0f);
                }
                else
                    yield return new WaitForSeconds((float) 1.0f);
                // Shows result_comment before the result effect.
                StartCoroutine(eventControl.makeText((string) highlightObj["result_comment"]));
                // A scoring play shows the goal effect for 4 s, then scoreChange counts the
                // scoring side's label from the value minus one set earlier up to its current
                // points over 2.8 s.
                if (highlightObj["action_result_flg"].ToString() == "1")
                {
                    // Waits 0.6 s after the result comment, then clears effects so only the goal
                    // effect is shown.
                    yield return new WaitForSeconds((float) 0.6f);
                    eventControl.clearEffect();
                    // Draws the goal effect at (2000, 2048, 0) and holds it for 4 s.
                    eventControl.makeGoalEffect(highlightControl.goolEffect, new Vector3((float) ((int) (2000)), (float) ((int) (2048)), (float) ((int) (0))));
                    yield return new WaitForSeconds((float) 4.0f);
                    // The enemy's goal updates team 2's label from enemyCurrentPoint; the user's
                    // goal updates team 1's label from userCurrentPoint.
                    if (isEnemyAttack)
                        yield return StartCoroutine(scoreChange(highlightControl.team2PointLabel.gameObject, UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["enemyCurrentPoint"].ToString()), 2.8f));
                    else
                        yield return StartCoroutine(scoreChange(highlightControl.team1PointLabel.gameObject, UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["userCurrentPoint"].ToString()), 2.8f));
                    // Waits one more second after the score count finishes.
                    yield return new WaitForSeconds((float) 1.0f);
                }
                else if (shootFlag)
                {
                    // Missed shots show failedEffect only when the flag is exactly "0"; any other
                    // value waits the same 4 s with no effect.
                    if (highlightObj["action_result_flg"].ToString() == "0")
                    {
                        // Clears effects before the failed effect so they do not overlap.
                        eventControl.clearEffect();
                        eventControl.makeGoalEffect(highlightControl.failedEffect, new Vector3((float) ((int) (2000)), (float) ((int) (2048)), (float) ((int) (0))));
                    }
                    // Holds the miss for 4 s; a non-shot, non-scoring play waits 2.8 s instead.
                    yield return new WaitForSeconds((float) 4.0f);
                }
                else
                    yield return new WaitForSeconds((float) 2.8f);
                // Sets wipeFlag so the next play or substitution opens with a black wipe instead
                // of clearAll.
                wipeFlag = true;
                // Clears effects before handing control back to the event driver.
                eventControl.clearEffect();
                // Play events finish here. The yield break keeps control from reaching the
                // eventFinish call at the end of the method.
                eventDriver.eventFinish();
                // Stops the coroutine so the substitution staging below is not reached.
                yield break;
            }
            // Substitutions build the same time text from action_time. For example, 50 gives
            // word116 + "4" + word1337.
            if (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["action_time"].ToString()) < 46)
                timeString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("117"), highlightObj["action_time"].ToString()), languageControlScript.getWord("1337"));
            else
                timeString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("116"), (UnityScript.Lang.UnityBuiltins.parseInt(highlightObj["action_time"].ToString()) - 46).ToString()), languageControlScript.getWord("1337"));
            // Uses the same wipe-or-clear choice as play events. wipeFlag is not set again here,
            // so a substitution does not make the next event wipe.
            if (wipeFlag)
            {
                // Clears the flag right away so only one wipe starts for this substitution.
                wipeFlag = false;
                eventControl.makeBlackWipe(highlightControl.blackWipePanel);
                // The players and text are cleared after the wipe has had 0.6 s to cover the
                // screen.
                yield return new WaitForSeconds((float) 0.6f);
                eventControl.clear3DPlayer();
                eventControl.clearText();
            }
            else
                clearAll();
            ((UILabel) (highlightControl.timeLabel.gameObject.GetComponent(typeof(UILabel)))).text = timeString;
            // isEnemy "0" means the user side's substitution; any other value counts as the
            // enemy's. The announcement uses a fixed literal suffix, not a languageControlScript
            // word.
            bool is_enemy = false;
            string coach_id = string.Empty;
            if (highlightObj["isEnemy"].ToString() == "0")
            {
                // Marks the substitution as the user side's; this value is passed to the coach and
                // formation effects.
                is_enemy = false;
                // Announces time text + user team name + the fixed suffix.
                StartCoroutine(eventControl.makeText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(timeString, userTeamName), "の選手交代です。")));
            }
            else
            {
                // Marks the substitution as the enemy side's.
                is_enemy = true;
                // Announces time text + enemy team name + the fixed suffix.
                StartCoroutine(eventControl.makeText(RuntimeServices.op_Addition(RuntimeServices.op_Addition(timeString, enemyTeamName), "の選手交代です。")));
            }
            // The coach ID and comment drive the coach effect, which this method waits on before
            // the in/out effect.
            coach_id = highlightObj["coach_id"].ToString();
            // Holds the announcement for 1.2 s before the black base effect.
            yield return new WaitForSeconds((float) 1.2f);
            // Draws the black base for the substitution at the origin.
            eventControl.makeEffect(highlightControl.changePlayerBaseBlack, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (0))));
            // The coach comment comes from the entry's comment field.
            string coach_comment = (string) highlightObj["comment"];
            // Waits for the coach effect, then holds for 2.7 s.
            yield return StartCoroutine(makePlayerChangeCoachEffect(coach_id, is_enemy, coach_comment));
            // Holds 2.7 s after the coach effect before the player in/out effect.
            yield return new WaitForSeconds((float) 2.7f);
            // Yields the value makePlayerChangeInOutEffect returns directly, without
            // StartCoroutine. The in/out effect is placed at (0, 0, -100) with the incoming and
            // outgoing player IDs.
            yield return eventControl.makePlayerChangeInOutEffect(highlightControl.changePlayerInOut, new Vector3((float) ((int) (0)), (float) ((int) (0)), (float) ((int) (-100))), highlightObj["in_player_id"].ToString(), highlightObj["out_player_id"].ToString());
            // Clears the text, then the outgoing player's name is set in
            // eventControlScript.firstText followed by two newlines, and the incoming player's
            // name in secondText.
            eventControl.clearText();
            // Sets the outgoing player's label and name in firstText.
            eventControlScript.firstText = RuntimeServices.op_Addition(RuntimeServices.op_Addition("OUT選手 : ", highlightObj["out_player_name"].ToString()), "\n\n");
            // Sets the incoming player's label and name in secondText.
            eventControlScript.secondText = RuntimeServices.op_Addition("IN選手 : ", highlightObj["in_player_name"].ToString());
            // Holds the names for 3.6 s before the formation effect.
            yield return new WaitForSeconds((float) 3.6f);
            // Waits for the formation effect of the side that made the change; only then does
            // control reach eventFinish.
            yield return StartCoroutine(makePlayerChangeFormationEffect(is_enemy));
        }
        // Called once for phase events and substitutions; play events have already called it and
        // returned.
        eventDriver.eventFinish();
    }
    
}
