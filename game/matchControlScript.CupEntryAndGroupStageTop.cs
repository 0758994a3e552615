/*
 * Fills and drives the cup-match screens in three parts. It writes prize rows from
 * `dataControlScript.cupPrizes` into an existing grid, switches a cup panel between its entered
 * and open states after entry or cancel requests, and opens the CP top panel. Opening that panel
 * loads its prefabs, fetches schedule data once, scrolls the card pager to the current page, and
 * refreshes cards, the ranking button and the info labels. Server calls run as coroutines, and the
 * static `dataControlScript.result` is read right after each one, with 1 meaning success. Shared
 * fields link the handlers: `currentCupPanelName` and `targetCup_id` carry the cup from
 * `onCupMatchEntryCancelInit` to `onCupMatchEntryCancel`, `CPDataReady` makes the schedule request
 * happen only until one succeeds, and `CPTop` and `CPCenterCardPanel` must be assigned before
 * `CPInit`, `CPPageReplace` or the ranking and card helpers run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class matchControlScript : MonoBehaviour
{
        /// <summary>
        /// Each key in this cup's prize dictionary is also the name of a child of the prizes grid,
        /// so the grid must already hold one child per prize key; a missing child makes the chained
        /// `Find(...).transform` fail. Because every key writes only into its own child, the order
        /// in which the dictionary yields its keys does not change the result.
        /// </summary>
        public virtual void prizeListReplace(string cup_id)
        {
                // This is the same grid path that `backToCupMatchTopButton` destroys when leaving
                // the prizes view.
                Transform grid = ((Transform)((Transform)userMatch).transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid")).transform;
                // The entry for `cup_id` is itself a dictionary from prize key to a prize
                // dictionary with the fields read below: `rank`, `get_item_type`, `get_item_id`,
                // `get_item_count`, `title` and `description`.
                Dictionary<string, object> prizes = (Dictionary<string, object>)dataControlScript.cupPrizes[cup_id];
                IEnumerator enumerator = default(IEnumerator);
                string key = default(string);
                Transform animPanel = default(Transform);
                Dictionary<string, object> prize = default(Dictionary<string, object>);
                Transform descPanel = default(Transform);
                string[] words = default(string[]);
                // The enumerator is walked by hand with `MoveNext`/`Current`, and each key is cast
                // back to string.
                enumerator = prizes.Keys.GetEnumerator();

                while (((IEnumerator)enumerator).MoveNext())
                {
                        key = (string)enumerator.Current;

                        // All of this prize's labels and sprites live under `animPanel` of the
                        // grid child named after the key.
                        animPanel = ((Transform)((Transform)grid).transform.Find(key + "/animPanel")).transform;
                        // The prize dictionary is keyed by the same string as the grid child,
                        // which ties the data row to its UI row.
                        prize = (Dictionary<string, object>)((Dictionary<string, object>)((Dictionary<string, object>)prizes)[key]);
                        // The title is chosen by rank. Rank 4 or below joins word 118, the rank
                        // digits and word 788, so rank 3 gives word118 + "3" + word788. Rank 99
                        // uses word 904 alone. Any other rank becomes "BEST" plus the digits, so
                        // rank 8 gives "BEST8".
                        if (UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["rank"].ToString()) <= 4)
                        {
                                ((UILabel)((Component)((Transform)((Transform)animPanel).transform.Find("titlePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("118") + ((Dictionary<string, object>)prize)["rank"].ToString() + languageControlScript.getWord("788");
                        }
                        else
                        {
                                // This branch is reached only for ranks above 4, so 99 is tested
                                // after the low-rank case has been ruled out.
                                if (UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["rank"].ToString()) == 99)
                                {
                                        ((UILabel)((Component)((Transform)((Transform)animPanel).transform.Find("titlePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("904");
                                }
                                else
                                {
                                        ((UILabel)((Component)((Transform)((Transform)animPanel).transform.Find("titlePanel/label")).gameObject.GetComponent(typeof(UILabel)))).text = "BEST" + ((Dictionary<string, object>)prize)["rank"].ToString();
                                }
                        }

                        // `descPanel` is reset on every prize because the `count` label written at
                        // the end of the loop goes into whichever panel this prize chose. The
                        // count text is prefixed with an NGUI colour tag, so the number shows in
                        // that colour.
                        descPanel = null;
                        // Type "2" is compared as a string and fills `descPanel1`: its name comes
                        // from `title`, and its `characterPanel` gets `get_item_id` as
                        // `player_id`. Every other type goes to `descPanel2`.
                        if (((Dictionary<string, object>)prize)["get_item_type"].ToString() == "2")
                        {
                                descPanel = ((Transform)((Transform)animPanel).transform.Find("descPanel1")).transform;
                                ((UILabel)((Component)((Transform)((Transform)descPanel).transform.Find("name")).gameObject.GetComponent(typeof(UILabel)))).text = ((Dictionary<string, object>)prize)["title"].ToString();
                                // The description is split on single spaces, and the two labels
                                // are written only when there are exactly two pieces. "Super
                                // Striker" gives title "Super" and desc "Striker". "A B C", or a
                                // single word, leaves both labels as they were.
                                words = ((Dictionary<string, object>)prize)["description"].ToString().Split(new char[]{char.Parse(" ")});
                                UnityEngine.Debug.Log(words.Length);
                                if (words.Length == 2)
                                {
                                        ((UILabel)((Component)((Transform)((Transform)descPanel).transform.Find("title")).gameObject.GetComponent(typeof(UILabel)))).text = words[0];
                                        ((UILabel)((Component)((Transform)((Transform)descPanel).transform.Find("desc")).gameObject.GetComponent(typeof(UILabel)))).text = words[1];
                                }

                                ((spriteReplaceScript)((Component)((Transform)((Transform)descPanel).transform.Find("characterPanel")).gameObject.GetComponent(typeof(spriteReplaceScript)))).player_id = UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["get_item_id"].ToString());
                        }
                        else
                        {
                                (((Transform)((Transform)animPanel).transform.Find("descPanel1")).gameObject).SetActive(false);
                                // For non-character prizes, `descPanel1` is hidden and
                                // `descPanel2` shown. The name and sprite come from
                                // `widgetControlScript` looked up by item type and id, and
                                // `MakePixelPerfect` then resizes the sprite to its image.
                                descPanel = ((Transform)((Transform)animPanel).transform.Find("descPanel2")).transform;
                                (((Transform)descPanel).gameObject).SetActive(true);
                                ((UILabel)((Component)((Transform)((Transform)descPanel).transform.Find("name")).gameObject.GetComponent(typeof(UILabel)))).text = (string)((widgetControlScript)((Component)this).gameObject.GetComponent(typeof(widgetControlScript)))
                                                                                                                                                                  .getItemName(UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["get_item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["get_item_id"].ToString()));
                                ((UISprite)((Component)((Transform)((Transform)descPanel).transform.Find("item")).gameObject.GetComponent(typeof(UISprite)))).spriteName = ((widgetControlScript)((Component)this).gameObject.GetComponent(typeof(widgetControlScript)))
                                                                                                                                                                                     .getItemSpriteName(UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["get_item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)prize)["get_item_id"].ToString()));
                                ((UISprite)((Component)((Transform)((Transform)descPanel).transform.Find("item")).gameObject.GetComponent(typeof(UISprite)))).MakePixelPerfect();
                        }

                        ((UILabel)((Component)((Transform)((Transform)descPanel).transform.Find("count")).gameObject.GetComponent(typeof(UILabel)))).text = "[ffc600]" + ((Dictionary<string, object>)prize)["get_item_count"].ToString();
                }
        }

        /// <summary>
        /// Button handler that only shows an info popup with word 905 and finishes when the popup
        /// coroutine finishes.
        /// </summary>
        public virtual IEnumerator onCupMatchEntryOutLimit(GameObject button)
        {
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((UIControlScript)UIControl).openInfoPopUp(languageControlScript.getWord("905")));
        }

        /// <summary>
        /// Leaving the prizes view: `popUpBlocker` is shown first so no other UI input lands while
        /// the button transition runs and the one-second wait passes. It is hidden again only after
        /// the prize grid has been removed.
        /// </summary>
        public virtual IEnumerator backToCupMatchTopButton(GameObject button)
        {
                ((Component)popUpBlocker).gameObject.SetActive(true);
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                yield return (object)new WaitForSeconds((float)1);
                // `Find` returns null when the grid is already gone, so a second run skips the
                // `Destroy` instead of failing.
                if (((Transform)userMatch).transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid") != null)
                {
                        // Removing the grid clears the per-prize rows that `prizeListReplace`
                        // filled in for this cup.
                        UnityEngine.Object.Destroy(((Component)((Transform)userMatch)
                                                   .transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid")).gameObject);
                }

                // `Destroy` takes effect at the end of the frame, so one frame is yielded before
                // input is unblocked.
                yield return null;
                ((Component)popUpBlocker).gameObject.SetActive(false);
        }

        /// <summary>
        /// Entry handler. The button sits three levels below the cup panel, whose name is split on
        /// "_" and whose second piece is the cup id: "cup_12" gives "12". A name with no underscore
        /// leaves no second piece, and the index fails. The panel name is stored in
        /// `currentCupPanelName` for the cancel flow.
        /// </summary>
        public virtual IEnumerator onCupMatchEntry(GameObject button)
        {
                Transform parent = default(Transform);
                string buf = default(string);
                string[] buf2 = default(string[]);
                string cup_id = default(string);
                parent = ((Transform)((Component)button).transform.parent.parent.parent).transform;
                buf = ((UnityEngine.Object)((Component)parent).gameObject).name;
                currentCupPanelName = ((UnityEngine.Object)((Component)parent).gameObject).name;
                buf2 = buf.Split(new char[]{char.Parse("_")});
                cup_id = buf2[1];
                // The entry request runs to completion before `result` is checked. Any result
                // other than 1 leaves the panel unchanged.
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)((Component)this).gameObject.GetComponent(typeof(dataControlScript))).sendCupMatchEntry(cup_id));
                // On success the panel is restyled to its entered look: `back` is hidden, `back2`
                // shown, the label gets word 900 with no effect, and the ribbon and backgrounds
                // switch to the matching and blue sprites. `onCupMatchEntryCancel` undoes each of
                // these changes.
                if (dataControlScript.result == 1)
                {
                        (((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/back")).gameObject).SetActive(false);
                        (((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/back2")).gameObject).SetActive(true);
                        ((UILabel)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("900");
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/libon")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "ribbon_matching";
                        ((UILabel)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/label")).gameObject.GetComponent(typeof(UILabel)))).effectStyle = UILabel.Effect.None;
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/descPanel/back")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "battle_blue_base";
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/back")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "battle_blue_titlebase";
                        // The transition finishes first; only then is the entry button's
                        // `UIButtonMessage` pointed at `onCupMatchEntryCancelInit`, so the
                        // button's next click starts the cancel flow instead of another entry.
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        ((UIButtonMessage)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onCupMatchEntryCancelInit";
                }
        }

        /// <summary>
        /// First step of cancelling. The cup id is parsed from the panel name as in
        /// `onCupMatchEntry`, and it is stored in `targetCup_id` together with
        /// `currentCupPanelName`, because `onCupMatchEntryCancel` takes neither from its own
        /// button. No request is sent here; this step only checks the entry deadline and runs a
        /// transition.
        /// </summary>
        public virtual IEnumerator onCupMatchEntryCancelInit(GameObject button)
        {
                Transform parent = default(Transform);
                string buf = default(string);
                string[] buf2 = default(string[]);
                object obj = default(object);
                Dictionary<string, object> cupObj = default(Dictionary<string, object>);
                DateTime date = default(DateTime);
                DateTime now = default(DateTime);
                parent = ((Transform)((Component)button).transform.parent.parent.parent).transform;
                buf = ((UnityEngine.Object)((Component)parent).gameObject).name;
                currentCupPanelName = ((UnityEngine.Object)((Component)parent).gameObject).name;
                buf2 = buf.Split(new char[]{char.Parse("_")});
                targetCup_id = buf2[1];
                // `cupInfo` must hold an entry for this cup id, and that entry must have an
                // `entry_end_date` string that `scheduleControl.strToDate` can parse.
                obj = dataControlScript.cupInfo[targetCup_id];
                cupObj = (Dictionary<string, object>)obj;
                date = scheduleControl.strToDate(((Dictionary<string, object>)cupObj)["entry_end_date"].ToString());
                now = scheduleControl.getDateNow();
                // The comparison is inclusive, so a cancel at exactly `entry_end_date` already
                // counts as too late and shows the word 906 popup instead of the transition.
                if (now >= date)
                {
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((UIControlScript)UIControl).openInfoPopUp(languageControlScript.getWord("906")));
                }
                else
                {
                        // The transition used here belongs to the `back2` child of the clicked
                        // entry button, the child that `onCupMatchEntry` makes visible on success.
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)
                                                                          ((transitionButtonScript)((Component)((Transform)button.transform.Find("back2")).gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
                }
        }

        /// <summary>
        /// Sends the cancel for `targetCup_id`, so `onCupMatchEntryCancelInit` must have run first
        /// to set it and `currentCupPanelName`. On result 1 the panel goes back to its open look:
        /// `back` shown, `back2` hidden, word 664 with a shadow effect, and the accepting ribbon
        /// and plain backgrounds.
        /// </summary>
        public virtual IEnumerator onCupMatchEntryCancel(GameObject button)
        {
                Transform parent = default(Transform);
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)((Component)this).gameObject.GetComponent(typeof(dataControlScript))).sendCupMatchEntryCancel(targetCup_id));
                if (dataControlScript.result == 1)
                {
                        // The cup panel is found again by its stored name under the top panel's
                        // grid, because this handler's button is not the panel's entry button.
                        parent = ((Transform)((Transform)userMatch).transform.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid/" + currentCupPanelName)).transform;
                        (((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/back")).gameObject).SetActive(true);
                        (((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/back2")).gameObject).SetActive(false);
                        ((UILabel)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("664");
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/libon")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "ribbon_accepting";
                        ((UILabel)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton/label")).gameObject.GetComponent(typeof(UILabel)))).effectStyle = UILabel.Effect.Shadow;
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/descPanel/back")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "profile_name_edit_space";
                        ((UISprite)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/back")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "alfa_mini_button";
                        // As in `onCupMatchEntry`, the handler is rewired only after the
                        // transition, here back to `onCupMatchEntry`, so the panel can be entered
                        // again.
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        ((UIButtonMessage)((Component)((Transform)((Transform)parent).transform.Find("animPanel/titlePanel/entryButton")).gameObject.GetComponent(typeof(UIButtonMessage)))).functionName = "onCupMatchEntry";
                }
        }

        public virtual void GetCPRanking()
        {
                return;
        }

        /// <summary>
        /// Opens the CP top view from a cup panel button. `CPTop` must already point at the loaded
        /// top panel, which `CPTOPPanelActive2` assigns. The match-table button state is refreshed
        /// on every call, whereas the schedule is requested only while `CPDataReady` is false. Once
        /// data is ready, later calls only run the button transition.
        /// </summary>
        public virtual IEnumerator CPTOPPanelActive(GameObject button)
        {
                string buf = default(string);
                string[] buf2 = default(string[]);
                string cup_id = default(string);
                // The match-table button is enabled only when `maintenance_detail` exists, has a
                // `cupMatch_list` key, and that value is not "1". A null dictionary, a missing key
                // or "1" all lead to the disabled state: no collider, a grey half-transparent
                // overlay, and a grey "Coming Soon..." label.
                if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch_list") && !(((dataControlScript.maintenance_detail["cupMatch_list"].ToString() == "1"))))
                {
                        ((BoxCollider)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject).SetActive(false);
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("557");
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel))))
                                .color = new Color((float)1, (float)1, (float)1, (float)1);
                }
                else
                {
                        ((BoxCollider)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject).SetActive(true);
                        ((UISprite)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject.GetComponent(typeof(UISprite))))
                                .color = new Color((float)0.26f, (float)0.26f, (float)0.26f, (float)0.5f);
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel)))).text = "Coming Soon...";
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel))))
                                .color = new Color((float)0.65f, (float)0.65f, (float)0.65f, (float)1);
                }

                // The cup id is parsed from the button's great-grandparent name, as the entry
                // handlers do, and is also stored in `dataControlScript.currentCup_id`, which
                // `CPTOPPanelActive2` and `CPScheduleDataReload` read later.
                if (!(CPDataReady))
                {
                        buf = ((UnityEngine.Object)((Component)((Component)button).transform.parent.parent.parent).gameObject).name;
                        buf2 = buf.Split(new char[]{char.Parse("_")});
                        cup_id = buf2[1];
                        dataControlScript.currentCup_id = cup_id;
                        // The one-argument form of the schedule request is used here;
                        // `CPTOPPanelActive2` and `CPScheduleDataReload` pass an extra `true`.
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)dataControl).sendCupMatchScheduleRequest(cup_id));
                        if (dataControlScript.result == 1)
                        {
                                // The flag is set only on success, so a failed request leaves it
                                // false and the next call asks again. `activeWindow` is started
                                // without waiting for it.
                                CPDataReady = true;
                                ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                                // `CPInit` runs to completion, which positions the pager and
                                // builds the page, before `CPPageReplace` turns on grid centering
                                // and refreshes the labels.
                                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)CPInit(button));
                                CPPageReplace();
                        }
                }
                else
                {
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                }
        }

        /// <summary>
        /// Loads the CP panels one after another under `cupMatchPanel` with the "USERMATCH" tag:
        /// the top panel at z -9, the enemy info panel at z -1, the two match-table panels with
        /// default placement, and the result panel at z 9. It then takes the same steps as
        /// `CPTOPPanelActive`, but reads the cup id from `dataControlScript.currentCup_id`, and it
        /// also refreshes the info labels when data was already loaded.
        /// </summary>
        public virtual IEnumerator CPTOPPanelActive2(GameObject button)
        {
                string cup_id = default(string);
                // Every load is awaited, so later lines can `Find` the panels created here.
                // `SetTransitionAll` on the button is then started without waiting.
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CPTopPanel", "CPTopPanel", (Transform)cupMatchPanel, new Vector3((float)0, (float)0, (float)-9), new Vector3((float)1, (float)1, (float)1), "USERMATCH"));
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CPEnemyTeamInfoPanel", "CPEnemyTeamInfoPanel", (Transform)cupMatchPanel, new Vector3((float)0, (float)0, (float)-1), 
                                                                                                                                                                 new Vector3((float)1, (float)1, (float)1), "USERMATCH"));
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("CPMatchTableHedderPanel", "CPMatchTableHedderPanel", (Transform)cupMatchPanel, "USERMATCH"));
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("CPMatchTablePanel", "CPMatchTablePanel", (Transform)cupMatchPanel, "USERMATCH"));
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CPResultPanel", "CPResultPanel", (Transform)cupMatchPanel, new Vector3((float)0, (float)0, (float)9), 
                                                                                                                                                      new Vector3((float)1, (float)1, (float)1), "USERMATCH"));
                ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionInfos)((Component)button).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                // `CPTop` and `CPCenterCardPanel` can only be found after the top-panel load
                // above. Other methods in this class use them, and the card panel is also passed
                // to `windowGeneratorScript`.
                CPTop = ((Transform)((Transform)userMatch).transform.Find("cupMatchPanel/CPTopPanel")).transform;
                CPCenterCardPanel = ((Transform)((Transform)CPTop).transform.Find("CPCenterPanel/CPCenterCardPanel")).transform;
                ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setCPCenterCardPanel(((Transform)((Transform)userMatch).transform.Find("cupMatchPanel/CPTopPanel/CPCenterPanel/CPCenterCardPanel")).transform);
                // This is the same match-table button rule as in `CPTOPPanelActive`, applied to
                // the freshly loaded panel.
                if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("cupMatch_list") && !(((dataControlScript.maintenance_detail["cupMatch_list"].ToString() == "1"))))
                {
                        ((BoxCollider)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject).SetActive(false);
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel)))).text = languageControlScript.getWord("557");
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel))))
                                .color = new Color((float)1, (float)1, (float)1, (float)1);
                }
                else
                {
                        ((BoxCollider)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject).SetActive(true);
                        ((UISprite)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/blackScreen")).gameObject.GetComponent(typeof(UISprite))))
                                .color = new Color((float)0.26f, (float)0.26f, (float)0.26f, (float)0.5f);
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel)))).text = "Coming Soon...";
                        ((UILabel)((Component)((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPMatchTableButton/LabelPanel/Label")).gameObject.GetComponent(typeof(UILabel))))
                                .color = new Color((float)0.65f, (float)0.65f, (float)0.65f, (float)1);
                }

                if (!(CPDataReady))
                {
                        // Relies on `currentCup_id` having been set earlier, for example by
                        // `CPTOPPanelActive`. The cup id is not taken from the button here.
                        cup_id = dataControlScript.currentCup_id;
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)dataControl).sendCupMatchScheduleRequest(cup_id, (bool)true));
                        if (dataControlScript.result == 1)
                        {
                                // As in `CPTOPPanelActive`, the flag is set only on result 1, and
                                // UI setup follows only on that success.
                                CPDataReady = true;
                                ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                                // After `CPInit`, centering is switched on directly rather than
                                // through `CPPageReplace`, with the same effect on the grid.
                                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)CPInit(button));
                                ((Behaviour)(UICenterOnChild)((Component)((Transform)CPCenterCardPanel.Find("grid")).gameObject.GetComponent(typeof(UICenterOnChild)))).enabled = true;
                                CupInfoLabelInit2();
                        }
                }
                else
                {
                        // When data is already loaded, only the transition runs, and the info
                        // labels are still refreshed.
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        CupInfoLabelInit2();
                }
        }

        /// <summary>
        /// Scrolls the card panel to the current schedule page, syncs the pager lights to it,
        /// builds that page's windows, and then refreshes the ranking button and the status window.
        /// `CPTop` and `CPCenterCardPanel` must already be assigned.
        /// </summary>
        public virtual IEnumerator CPInit(GameObject button)
        {
                pagerLightScript pagerLight = default(pagerLightScript);
                Vector3 cardPanelPosition = default(Vector3);
                Vector4 clipRange = default(Vector4);
                // The page index comes from `scheduleControl` and is reused below for the panel
                // offset, the clip range and the pager.
                CPCurrentListIndex = (int)scheduleControl.getCPCurrentListIndex();
                pagerLight = (pagerLightScript)((Component)((Transform)((Transform)CPTop).transform.Find("CPCenterPanel/pagerPanel")).gameObject.GetComponent(typeof(pagerLightScript)));
                cardPanelPosition = ((Component)CPCenterCardPanel).transform.localPosition;
                // The content moves left by one page width per index. With `listSize` 640 and
                // index 2, x becomes -1280.
                cardPanelPosition.x = (float)listSize * (float)-1 * (float)CPCurrentListIndex;
                ((Component)CPCenterCardPanel).transform.localPosition = cardPanelPosition;
                clipRange = ((UIPanel)((Component)CPCenterCardPanel).gameObject.GetComponent(typeof(UIPanel))).clipRange;
                // The clip range moves the opposite way by the same amount, 1280 in that example,
                // so the visible window stays in place on screen while it shows page 2's content.
                clipRange.x = (float)listSize * (float)CPCurrentListIndex;
                ((UIPanel)((Component)CPCenterCardPanel).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
                pagerLight.currentListIndex = CPCurrentListIndex;
                // The pager receives the panel's new x, so its centre matches the offset just
                // applied.
                pagerLight.centerPos = ((Component)CPCenterCardPanel).transform.localPosition.x;
                pagerLight.listSize = (float)listSize;
                pagerLight.pegerLightReplace();
                // A frame passes between applying the offsets and building the page windows.
                yield return null;
                // Windows for the current page index are built and awaited before the button
                // transition plays.
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((windowGeneratorScript)windowGenerator).makeCPWindow(CPCurrentListIndex, (int)1, (bool)true));
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((transitionButtonScript)((Component)button).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                CPRankingButtonReplace();
                ((widgetControlScript)((Component)this).gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
                yield return null;
        }

        /// <summary>
        /// The ranking button stays covered by `blackScreen` until the ranking period ends. That
        /// end is the first schedule time's `execution_date`, plus `cup_primary_game_time` seconds,
        /// plus `cup_primary_rank_time` seconds. With 3600 and 1800, the cover lifts 5400 seconds
        /// after execution.
        /// </summary>
        public virtual void CPRankingButtonReplace()
        {
                DateTime date = default(DateTime);
                DateTime gameEndDate = default(DateTime);
                DateTime rankEndDate = default(DateTime);
                DateTime now = default(DateTime);
                // Only element 0 of `CPScheduleTime` is used, so the list must not be empty.
                object obj = dataControlScript.CPScheduleTime[0];
                Dictionary<string, object> scheduleTime = (Dictionary<string, object>)obj;
                date = scheduleControl.strToDate(((Dictionary<string, object>)scheduleTime)["execution_date"].ToString());
                gameEndDate = date.AddSeconds((double)UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.admin["cup_primary_game_time"].ToString()));
                rankEndDate = gameEndDate.AddSeconds((double)UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.admin["cup_primary_rank_time"].ToString()));
                now = scheduleControl.getDateNow();
                // The check is inclusive: at exactly `rankEndDate` the button is still covered,
                // and only after that moment is the cover removed.
                if (rankEndDate >= now)
                {
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPRankingButton/blackScreen")).gameObject).SetActive(true);
                }
                else
                {
                        (((Transform)((Transform)CPTop).transform.Find("CPBottomPanel/CPRankingButton/blackScreen")).gameObject).SetActive(false);
                }
        }

        /// <summary>
        /// Rebuilds the three cards `CPCard0000` to `CPCard0002` through `makeCPCard`. Each call is
        /// started without waiting, so `CPRankingCheck` is cleared before the card coroutines
        /// finish.
        /// </summary>
        public virtual void CPCardReload()
        {
                int i = default(int);
                string str = default(string);
                i = (int)0;

                // `i` runs 0, 1 and 2, so exactly three cards are refreshed.
                while (i <= 2)
                {
                        str = i.ToString();

                        // Zero-pads the index to four digits to match the card names, so 2 becomes
                        // "0002".
                        while (str.Length < 4)
                        {
                                str = "0" + str;
                        }

                        ((MonoBehaviour)this).StartCoroutine((IEnumerator)((windowGeneratorScript)windowGenerator)
                                                             .makeCPCard(i, ((Transform)((Transform)CPTop).transform.Find("CPCenterPanel/CPCenterCardPanel/grid/CPCard" + str)).transform, (int)1));
                        i++;
                }

                // The ranking flag is always cleared here. `CPScheduleDataReload` sets it again
                // only after a successful ranking request.
                CPRankingCheck = false;
        }

        /// <summary>
        /// Re-fetches the schedule for `currentCup_id`. On success it reloads the cards, and when
        /// `checkData` is set it first checks the entry at `index`. Result -1 shows the word 733
        /// popup; any other failing result does nothing further.
        /// </summary>
        public virtual IEnumerator CPScheduleDataReload(bool checkData, int index)
        {
                Dictionary<string, object> scheduleObj = default(Dictionary<string, object>);
                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)dataControl).sendCupMatchScheduleRequest(dataControlScript.currentCup_id, (bool)true));
                if (dataControlScript.result == 1)
                {
                        // Because `&&` short-circuits, `CPSchedule[index]` is read only when
                        // `checkData` is true. The type test is an exact `GetType` match, so any
                        // entry that is not exactly a `Dictionary<string, object>` takes the plain
                        // reload path.
                        if (checkData && dataControlScript.CPSchedule[index].GetType() == typeof(Dictionary<string, object>))
                        {
                                scheduleObj = ((dataControlScript.CPSchedule[index])) as Dictionary<string, object>;
                                // A null `user_form_id` skips the card reload and overwrites
                                // `result` with 0, so code that reads `result` after this
                                // coroutine does not see the request as a success.
                                if (((Dictionary<string, object>)scheduleObj)["user_form_id"] == null)
                                {
                                        dataControlScript.result = (int)0;
                                }
                                else
                                {
                                        // Cards are reloaded first, which clears `CPRankingCheck`.
                                        // Only for index 6 is the ranking fetched, and success
                                        // then sets the flag back to true.
                                        CPCardReload();
                                        if (index == 6)
                                        {
                                                yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((dataControlScript)dataControl).sendGetCPRanking(dataControlScript.currentCup_id));
                                                if (dataControlScript.result == 1)
                                                {
                                                        CPRankingCheck = true;
                                                }
                                                else
                                                {
                                                        // If the ranking request fails, the shared loading
                                                        // panel is hidden through `NGUITools.SetActive`.
                                                        NGUITools.SetActive((GameObject)((Component)((UIControlScript)((Component)this).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
                                                }
                                        }
                                }
                        }
                        else
                        {
                                // Without `checkData`, or for a non-dictionary entry, the cards
                                // are reloaded with no further check.
                                CPCardReload();
                        }
                }
                else if (dataControlScript.result == -1)
                {
                        yield return ((MonoBehaviour)this).StartCoroutine((IEnumerator)((UIControlScript)UIControl).openInfoPopUp(languageControlScript.getWord("733")));
                }

                // A frame always passes before the coroutine ends, whatever the result.
                yield return null;
        }

        /// <summary>
        /// Turns on the NGUI `UICenterOnChild` on the card grid, so scrolling snaps to the nearest
        /// card, and then refreshes the info labels via `CupInfoLabelInit2`.
        /// </summary>
        public virtual void CPPageReplace()
        {
                ((Behaviour)(UICenterOnChild)((Component)((Transform)CPCenterCardPanel.Find("grid")).gameObject.GetComponent(typeof(UICenterOnChild)))).enabled = true;
                CupInfoLabelInit2();
        }

        /// <summary>
        /// `cupMatchMode` 0 takes the two info labels from `CPTop`; any other value takes them from
        /// `CTTop`, which must then be assigned.
        /// </summary>
        public virtual void CupInfoLabelInit()
        {
                Vector3 localPosition = default(Vector3);
                Vector3 localPosition2 = default(Vector3);
                if (cupMatchMode == (int)0)
                {
                        cupInfoLabel = ((Transform)((Transform)CPTop).transform.Find("CPInfoPanel/infoLabel")).transform;
                        cupInfoLabel2 = ((Transform)((Transform)CPTop).transform.Find("CPInfoPanel/infoLabel2")).transform;
                }
                else
                {
                        cupInfoLabel = ((Transform)((Transform)CTTop).transform.Find("CTInfoPanel/infoLabel")).transform;
                        cupInfoLabel2 = ((Transform)((Transform)CTTop).transform.Find("CTInfoPanel/infoLabel2")).transform;
                }

                // Only x changes, so y and z are kept. `infoLabel` starts at 320 and `infoLabel2`
                // at -320, 640 apart, and both slide between -960 and 320.
                localPosition = ((Component)cupInfoLabel).transform.localPosition;
                localPosition.x = (float)320;
                ((Component)cupInfoLabel).transform.localPosition = localPosition;
                ((slideAnimationScript)((Component)cupInfoLabel).gameObject.GetComponent(typeof(slideAnimationScript))).minX = (float)-960;
                ((slideAnimationScript)((Component)cupInfoLabel).gameObject.GetComponent(typeof(slideAnimationScript))).maxX = (float)320;
                localPosition2 = ((Component)cupInfoLabel2).transform.localPosition;
                localPosition2.x = (float)-320;
                ((Component)cupInfoLabel2).transform.localPosition = localPosition2;
                ((slideAnimationScript)((Component)cupInfoLabel2).gameObject.GetComponent(typeof(slideAnimationScript))).minX = (float)-960;
                ((slideAnimationScript)((Component)cupInfoLabel2).gameObject.GetComponent(typeof(slideAnimationScript))).maxX = (float)320;
                // The label text and motion are then handed to `CupInfoLabelReplace`, after both
                // starting positions and ranges have been set.
                CupInfoLabelReplace();
        }
}
