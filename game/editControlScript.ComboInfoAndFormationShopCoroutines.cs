/*
 * Drives edit-screen pop-ups as hand-written coroutine state machines nested in editControlScript:
 * formation details in the shop, the combo list, the settings back button, formation deletion and
 * the formation shop top page. Each generator only stores its arguments and hands them to a new
 * enumerator on every GetEnumerator call, so each run starts at the default case. In MoveNext the
 * default case is the entry step, Yield(n, value) hands Unity a value to wait on and resumes in
 * case n, and YieldDefault(1) followed by return false ends the run. Most runs wait for a
 * transitionButtonScript.doTransition before filling or adjusting the opened panel, and some
 * coroutines are started without waiting. Shared state lives on the owner and in static fields of
 * dataControlScript, such as result and the ready flags.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

public partial class editControlScript : EditControlBase
{
    internal sealed partial class FormationPopUpReplaceForShopGenerator : GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Button whose transitionButtonScript opens the formation info pop-up; it is passed
        /// unchanged to each enumerator.
        /// </summary>
        internal GameObject button;

        /// <summary>
        /// Formation record read by key: form_id, the three set-piece fields, and the
        /// comma-separated pos_x_players, pos_y_players, key_position_descs and
        /// key_position_players.
        /// </summary>
        internal Dictionary<System.String, System.Object> form;

        internal editControlScript owner;

        public FormationPopUpReplaceForShopGenerator(GameObject button, Dictionary<System.String, System.Object> form, editControlScript self_)
        {
            this.button = button;
            this.form = form;
            this.owner = self_;
        }

        /// <summary>
        /// A new enumerator per call lets the same generator be run more than once, each run
        /// starting from the default step.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new FormationPopUpReplaceForShopEnumerator(this.button, this.form, this.owner);
        }

        [System.Serializable]
        internal sealed class FormationPopUpReplaceForShopEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Found in the default step but filled only in state 2, after the transition has
            /// finished.
            /// </summary>
            internal GameObject infoPanel;

            /// <summary>
            /// Index i holds the x coordinate of player i+1, which is why key players are looked up
            /// with keyPlayer - 1.
            /// </summary>
            internal string[] posX;

            internal string[] posY;

            internal string[] keyPositionDescs;

            /// <summary>
            /// Holds 1-based player numbers as strings. The loop reads the first three entries, so
            /// fewer than three entries, a non-number, or a number outside 1..posX.Length makes
            /// state 2 throw.
            /// </summary>
            internal string[] keyPositionPlayers;

            internal int index;

            internal int keyPlayer;

            internal GameObject button;

            internal Dictionary<System.String, System.Object> form;

            internal editControlScript owner;

            public FormationPopUpReplaceForShopEnumerator(GameObject button, Dictionary<System.String, System.Object> form, editControlScript self_)
            {
                this.button = button;
                this.form = form;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                // Order: the default step reads the form and waits for the transition, 2 fills the
                // panel once it is showing, and 1 is finished.
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // The owner's widgetControl writes form_id into text children of the panel
                        // before the dots and labels below are set.
                        this.owner.widgetControl.setTextInChildren(this.form["form_id"].ToString(), this.infoPanel);
                        this.owner.formationDotReplaceForShop(this.infoPanel.transform.Find("formationImagePrefab").gameObject, this.form);
                        // Joins the three set-piece fields into one line. For example, values 9,
                        // 10 and 7 give "PK9   FK10   CK7", with three spaces between the parts.
                        this.infoPanel.transform.Find("pos2Label").gameObject.GetComponent<UILabel>().text = "PK" + this.form["pos_penalty_kick"].ToString() + "   FK" + this.form["pos_free_kick"].ToString() + "   CK" + this.form["pos_corner_kick"].ToString();
                        for (this.index = 0; this.index < 3; this.index++)
                        {
                            this.keyPlayer = UnityBuiltins.parseInt(this.keyPositionPlayers[this.index]);
                            this.infoPanel.transform.Find("description" + (this.index + 1) + "Label").gameObject.GetComponent<UILabel>().text = this.keyPositionDescs[this.index];
                            this.infoPanel.transform.Find("star" + (this.index + 1) + "Label").gameObject.GetComponent<UILabel>().text = this.keyPositionPlayers[this.index];
                            // Worked example: with key_position_players "3,7,10", the first pass
                            // sets keyPlayer to 3. description1Label gets keyPositionDescs[0] and
                            // star1Label shows "3". star1Image is then coloured from posX[2] and
                            // posY[2], parsed to int.
                            this.owner.changeKeyPosColor(this.infoPanel.transform.Find("star" + (this.index + 1) + "Image").gameObject.GetComponent<UISprite>(), UnityBuiltins.parseInt(this.posX[this.keyPlayer - 1]), UnityBuiltins.parseInt(this.posY[this.keyPlayer - 1]));
                        }
                        // Sets state 1 and returns false, so the run ends in this step.
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The path is relative to the owner's UIControl.editPanel. Find returns
                        // null when the child is missing, so this line throws if the info pop-up
                        // is absent.
                        this.infoPanel = this.owner.UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfoForShop").gameObject;
                        // The string is split exactly at each comma, with no trimming of the
                        // parts.
                        this.posX = this.form["pos_x_players"].ToString().Split(char.Parse(","));
                        this.posY = this.form["pos_y_players"].ToString().Split(char.Parse(","));
                        this.keyPositionDescs = this.form["key_position_descs"].ToString().Split(char.Parse(","));
                        this.keyPositionPlayers = this.form["key_position_players"].ToString().Split(char.Parse(","));
                        // All four splits happen before the transition starts, so a missing key
                        // throws before anything moves on screen. Yielding the Coroutine makes
                        // Unity resume this enumerator in state 2 only after doTransition
                        // completes.
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Opens the combo count pop-up. The list camera is hidden during the transition and while the
    /// combo list starts building, and is shown again 0.34 s later.
    /// </summary>
    [System.Serializable]
    internal sealed class OnComboCountPanelGenerator : GenericGenerator<YieldInstruction>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnComboCountPanelGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
        {
            return new OnComboCountPanelEnumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed class OnComboCountPanelEnumerator : GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Pop-up taken from the button's transitionButtonScript.openPopUp in the default step
            /// and reused in states 2 and 3.
            /// </summary>
            internal Transform popUp;

            internal float cameraY;

            /// <summary>
            /// Vector3 is a struct, so the position is copied here, changed, and written back.
            /// Changing only this field would not move the camera.
            /// </summary>
            internal Vector3 cameraPosition;

            internal GameObject button;

            internal editControlScript owner;

            public OnComboCountPanelEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // createComboInfoList is started but not waited on, so the list build and
                        // the camera changes below run side by side.
                        this.owner.StartCoroutine_Auto(this.owner.createComboInfoList());
                        // Only y is forced to 16; x and z keep their current values. The back
                        // button shifts x, so y is the one axis reset on every opening.
                        this.cameraY = 16f;
                        this.cameraPosition = this.popUp.transform.Find("infoListPanel/Camera").transform.localPosition;
                        this.cameraPosition.y = this.cameraY;
                        this.popUp.transform.Find("infoListPanel/Camera").transform.localPosition = this.cameraPosition;
                        // WaitForSeconds counts scaled game time, so the 0.34 s delay stretches or
                        // shrinks with Time.timeScale before state 3 runs.
                        return this.Yield(3, new WaitForSeconds(0.34f));

                    case 3:
                        // The camera is re-enabled a fixed time after the list build starts, not
                        // when that build finishes.
                        this.popUp.transform.Find("infoListPanel/Camera").gameObject.SetActive(true);
                        this.YieldDefault(1);
                        return false;

                    default:
                        this.popUp = this.button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
                        // The camera is disabled before the transition starts, so nothing it draws
                        // shows while the pop-up opens.
                        this.popUp.transform.Find("infoListPanel/Camera").gameObject.SetActive(false);
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Closes the combo info pop-up after sliding its list camera sideways, and waits for the
    /// closing transition before ending.
    /// </summary>
    [System.Serializable]
    internal sealed class OnComboInfoBackButtonGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnComboInfoBackButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnComboInfoBackButtonEnumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed partial class OnComboInfoBackButtonEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript owner;

            public OnComboInfoBackButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Reached once doTransition has finished; nothing else is done here.
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The list camera is moved 650 units left before the popup closes.
                        Transform popUp = this.button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
                        Vector3 cameraPosition = popUp.transform.Find("infoListPanel/Camera").transform.localPosition;
                        // The shift is relative to the current x. A camera at x 0 ends at -650,
                        // and one already at -650 would go to -1300.
                        cameraPosition.x = cameraPosition.x - 650;
                        popUp.transform.Find("infoListPanel/Camera").transform.localPosition = cameraPosition;
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the combo info list. The old grid object is replaced by a fresh clone of
    /// parentGrid, or the no-combo label is shown when deckCombo is empty.
    /// </summary>
    [System.Serializable]
    internal sealed class CreateComboInfoListGenerator : GenericGenerator<System.Object>
    {
        internal editControlScript owner;

        public CreateComboInfoListGenerator(editControlScript self_)
        {
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<System.Object> GetEnumerator()
        {
            return new CreateComboInfoListEnumerator(this.owner);
        }

        [System.Serializable]
        internal sealed class CreateComboInfoListEnumerator : GenericGeneratorEnumerator<System.Object>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Its parent holds windowPanel/noComboLabel, which is toggled opposite to the grid.
            /// </summary>
            internal Transform infoListPanel;

            internal Transform grid;

            internal editControlScript owner;

            public CreateComboInfoListEnumerator(editControlScript self_)
            {
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Resumes here one frame after the old grid was destroyed.
                        this.createGrid();
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The path walks up two levels from editSetting and then down to the combo
                        // list pop-up, so it depends on where editSetting sits in the hierarchy.
                        this.infoListPanel = this.owner.editSetting.transform.parent.parent.Find("editPopUpPanel/editPopUpComboListInfo/infoListPanel").transform;
                        // The empty branch reads the existing grid child directly, so a child
                        // named grid must already be present there.
                        if (this.owner.deckCombo.Count <= 0)
                        {
                            this.infoListPanel.transform.Find("grid").gameObject.SetActive(false);
                            this.infoListPanel.parent.Find("windowPanel/noComboLabel").gameObject.SetActive(true);
                        }
                        else
                        {
                            // A Transform converts to false when it is null or destroyed, so this
                            // checks whether an earlier run left a grid behind.
                            if (this.infoListPanel.transform.Find("grid"))
                            {
                                Object.Destroy(this.infoListPanel.transform.Find("grid").gameObject);
                                // Object.Destroy removes the object only at the end of the frame,
                                // so the old grid would still be found by name. Waiting one frame
                                // lets it go before a new object with the same name is added.
                                return this.YieldDefault(2);
                            }

                            // With no previous grid, the list is built in this same call without
                            // waiting a frame.
                            this.createGrid();
                        }

                        this.YieldDefault(1);
                        return false;
                }
            }

            private void createGrid()
            {
                // Hidden on every build because an earlier empty run may have turned it on.
                this.infoListPanel.parent.Find("windowPanel/noComboLabel").gameObject.SetActive(false);
                this.grid = (Transform)Object.Instantiate(this.owner.parentGrid);
                // Instantiate gives the clone a "(Clone)" suffix. Renaming it to grid lets the
                // next run's Find("grid") locate and replace it.
                this.grid.name = "grid";
                // Setting transform.parent keeps the world position, rotation and scale, so local
                // position and scale are set afterwards to (0, 420, -20) and 1.
                this.grid.transform.parent = this.infoListPanel.transform;
                this.grid.transform.localPosition = new Vector3(0, 420, -20);
                this.grid.transform.localScale = new Vector3(1, 1, 1);
                // Rows are added before UITable.Reposition, which lays out only the children
                // present at that moment.
                this.owner.setComboInfoList(this.grid);
                this.grid.gameObject.GetComponent<UITable>().Reposition();
            }
        }
    }

    /// <summary>
    /// Removes the combo line group under the players panel, if one exists, and waits a frame after
    /// destroying it.
    /// </summary>
    [System.Serializable]
    internal sealed class DeleteComboLineGenerator : GenericGenerator<System.Object>
    {
        internal editControlScript owner;

        public DeleteComboLineGenerator(editControlScript self_)
        {
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<System.Object> GetEnumerator()
        {
            return new DeleteComboLineEnumerator(this.owner);
        }

        [System.Serializable]
        internal sealed class DeleteComboLineEnumerator : GenericGeneratorEnumerator<System.Object>, System.Collections.IEnumerator
        {
            internal editControlScript owner;

            public DeleteComboLineEnumerator(editControlScript self_)
            {
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        this.YieldDefault(1);
                        return false;

                    default:
                        // A missing group ends the run at once, without the extra frame.
                        if (this.owner.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent"))
                        {
                            // allListClear runs on the group's comboLineControlScript while the
                            // object still exists, before Destroy is requested.
                            this.owner.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent<comboLineControlScript>().allListClear();
                            Object.Destroy(this.owner.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject);
                            // Destroy takes effect at the end of the frame, so a caller that
                            // yields this coroutine continues only after the group is gone.
                            return this.YieldDefault(2);
                        }

                        this.YieldDefault(1);
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Plays the button's transition, then starts the player list coroutine for the new player
    /// detail panel.
    /// </summary>
    [System.Serializable]
    internal sealed class OnPlayerListButton2Generator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnPlayerListButton2Generator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnPlayerListButton2Enumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed class OnPlayerListButton2Enumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript owner;

            public OnPlayerListButton2Enumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // onPlayerListButtonFromDelete is started without waiting, so this run
                        // ends in the same step.
                        this.owner.StartCoroutine_Auto(this.owner.onPlayerListButtonFromDelete(this.owner.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").gameObject));
                        this.YieldDefault(1);
                        return false;

                    default:
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Handles the back button of the edit settings screen. Depending on where the screen was
    /// entered from, it retargets the back child's transition, opens a confirmation pop-up, or
    /// refreshes the formation tabs.
    /// </summary>
    [System.Serializable]
    internal sealed class OnEditSettingBackButton2Generator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnEditSettingBackButton2Generator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnEditSettingBackButton2Enumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed class OnEditSettingBackButton2Enumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// popUp and okButton are set only in the branch where editFlag is true.
            /// </summary>
            internal GameObject popUp;

            internal Transform okButton;

            internal GameObject button;

            internal editControlScript owner;

            public OnEditSettingBackButton2Enumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                    // States 2 and 4 end the run once their transition has finished.
                    case 4:
                        this.YieldDefault(1);
                        return false;

                    case 3:
                        // The participate branch resumes here after SetTransitionAll. It then
                        // starts PokeLeaguerTopButtons.onParticipationButton on the back child
                        // without waiting.
                        this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<PokeLeaguerTopButtons>().onParticipationButton(this.button.transform.Find("back").gameObject));
                        this.YieldDefault(1);
                        return false;

                    case 5:
                        // Used when there are no edits: after the back child's transition,
                        // editFormationTabReplace2 is called directly. In the editFlag branch, the
                        // OK button is pointed at this same method instead.
                        this.owner.editFormationTabReplace2();
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The two flags give four outcomes: only hold, only participate, neither
                        // (split again on editFlag), or both set. When both are set, the code
                        // falls to the end with no transition.
                        if (this.owner.isFromLeaguerHold && !this.owner.isFromLeaguerParticipate)
                        {
                            // A new array replaces openUI each time, so paths set by another
                            // branch never carry over. The back child's transitionInfos reads them
                            // as hierarchy path strings.
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[2];
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerHoldSettingPanel";
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
                            // SetTransitionAll is started without waiting here, unlike the
                            // participate branch, which waits for it before going on.
                            this.owner.StartCoroutine_Auto(this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                            return this.Yield(2, this.owner.StartCoroutine_Auto(this.button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                        }

                        if (!this.owner.isFromLeaguerHold && this.owner.isFromLeaguerParticipate)
                        {
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[2];
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerSearchPanel";
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
                            return this.Yield(3, this.owner.StartCoroutine_Auto(this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll()));
                        }

                        if (!this.owner.isFromLeaguerHold && !this.owner.isFromLeaguerParticipate)
                        {
                            if (this.owner.editFlag)
                            {
                                this.popUp = this.button.gameObject.GetComponent<transitionButtonScript>().openPopUp;
                                this.okButton = this.popUp.transform.Find("editPopUpEditSettingBackOKButton").transform;
                                // openUI[0] is written in place, so the OK button's
                                // transitionButtonScript must already have an openUI array with at
                                // least one slot.
                                this.okButton.gameObject.GetComponent<transitionButtonScript>().openUI[0] = this.owner.UIControl.userMatchTopPanel.gameObject;
                                // Sets the function name that the OK button's UIButtonMessage
                                // sends. editFormationTabReplace2 is then requested from the OK
                                // button rather than run by this coroutine.
                                this.okButton.gameObject.GetComponent<UIButtonMessage>().functionName = "editFormationTabReplace2";
                                return this.Yield(4, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));
                            }

                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI = new string[3];
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/userMatchTopPanel";
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/statusPanel";
                            this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().openUI[2] = "mainPanel/menuBottomPanel";
                            this.owner.StartCoroutine_Auto(this.button.transform.Find("back").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                            // The back child's transitionButtonScript also gets userMatchTopPanel
                            // as its first target before its transition is started.
                            this.button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().openUI[0] = this.owner.UIControl.userMatchTopPanel.gameObject;
                            return this.Yield(5, this.owner.StartCoroutine_Auto(this.button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition()));
                        }

                        this.YieldDefault(1);
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Deletes the current formation deck through dataControlScript, then acts on the result code
    /// the request leaves behind.
    /// </summary>
    [System.Serializable]
    internal sealed class OnFormationDeleteButton2Generator : GenericGenerator<Coroutine>
    {
        internal editControlScript owner;

        public OnFormationDeleteButton2Generator(editControlScript self_)
        {
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnFormationDeleteButton2Enumerator(this.owner);
        }

        [System.Serializable]
        internal sealed class OnFormationDeleteButton2Enumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal editControlScript owner;

            public OnFormationDeleteButton2Enumerator(editControlScript self_)
            {
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // result holds the code left by sendDeleteDeck. A result of 1 refreshes
                        // the formation tabs, -3 shows an info pop-up and then reloads, and any
                        // other value ends the run with no action.
                        if (dataControlScript.result == 1)
                        {
                            this.owner.editFormationTabReplace2();
                        }
                        else if (dataControlScript.result == -3)
                        {
                            return this.Yield(3, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682"))));
                        }
                        this.YieldDefault(1);
                        return false;

                    case 3:
                        // gameReload(1) starts only after the info pop-up coroutine has finished,
                        // and the run ends without waiting for the reload.
                        this.owner.StartCoroutine_Auto(this.owner.gameControl.gameReload(1));
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The request is sent only when more than one deck exists, so the last
                        // remaining deck is never sent for deletion.
                        if (DataControlBase.deck.Count > 1)
                        {
                            // The static currentFormTab is what sendDeleteDeck receives.
                            return this.Yield(2, this.owner.StartCoroutine(this.owner.GetComponent<dataControlScript>().sendDeleteDeck(editControlScript.currentFormTab)));
                        }

                        this.YieldDefault(1);
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Opens the formation shop top page. It checks admin status and maintenance, fetches coach and
    /// unpurchased form data when they are not ready, loads two panel prefabs, fills them, and
    /// finally clears the shop attention badge.
    /// </summary>
    [System.Serializable]
    internal sealed class OnFormShopTopButtonGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnFormShopTopButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnFormShopTopButtonEnumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed class OnFormShopTopButtonEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal editControlScript owner;

            public OnFormShopTopButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            public override bool MoveNext()
            {
                // Chain: default → 2 checkAdmin → 4 checkCoachList → 5 checkShopForms → 6 → 7 → 8
                // → end, with 3 ending after the maintenance pop-up. A fetch whose data is already
                // ready is skipped by calling the next helper in the same MoveNext.
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // The helpers set the next state themselves, so their bool is returned as
                        // MoveNext's result.
                        return this.checkAdmin();

                    case 3:
                        this.YieldDefault(1);
                        return false;

                    case 4:
                        return this.checkCoachList();

                    case 5:
                        return this.checkShopForms();

                    case 6:
                        // Loads the manager info panel under editManagerPanel and waits for it, so
                        // state 7 can reach both panels loaded in states 5 and 6.
                        return this.Yield(7, this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editManagerInfo2Panel", "editManagerFormInfoPanel", this.owner.UIControl.editPanel.transform.Find("editManagerPanel").transform, "EDIT")));

                    case 7:
                        // SetTransitionAll is started without waiting, while the list and card
                        // panel below are filled in the same step.
                        this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                        this.owner.gameObject.GetComponent<windowGeneratorScript>().setFormShopTopList(this.owner.UIControl.editPanel.transform.Find("editFormationShopPanel/editFormShopTopPanel/animPanel/listPanel").transform);
                        this.owner.gameObject.GetComponent<windowGeneratorScript>().setManagerFormInfoPanel2(this.owner.gameObject.GetComponent<UIControlScript>().editPanel.transform.Find("editManagerPanel/editManagerFormInfoPanel/botWindowPanel/managerCenterCardPanel").transform);
                        // shopType is set to 0 before onFormShopTopListButton runs and is waited
                        // on.
                        dataControlScript.shopType = 0;
                        return this.Yield(8, this.owner.StartCoroutine_Auto(this.owner.onFormShopTopListButton(this.button)));

                    case 8:
                        if (dataControlScript.isFormShopAttention)
                        {
                            // Runs only while isFormShopAttention is set. Clearing it means a
                            // later run skips the cache refresh and badge update until the flag is
                            // raised again.
                            this.owner.gameObject.GetComponent<dataControlScript>().latestCache("form");
                            dataControlScript.isFormShopAttention = false;
                            this.owner.gameObject.GetComponent<UIControlScript>().menuButtonBadgeOnOf();
                        }
                        this.YieldDefault(1);
                        return false;

                    default:
                        // Entry step: waits for sendAdmin(true), whose outcome checkAdmin reads
                        // from dataControlScript.result.
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<dataControlScript>().sendAdmin(true)));
                }
            }

            private bool checkAdmin()
            {
                if (dataControlScript.result != 1)
                {
                    NGUITools.SetActive(this.owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                    this.YieldDefault(1);
                    return false;
                }

                // ContainsKey runs first so a missing key is not looked up.
                // RuntimeServices.EqualityOperator compares the boxed value with 1 using Boo's
                // equality rules.
                if (dataControlScript.maintenance_detail.ContainsKey("edit_form_shop") && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["edit_form_shop"], 1))
                {
                    NGUITools.SetActive(this.owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                    // The loading panel is hidden before the maintenance message opens, and state
                    // 3 ends the run after the message coroutine finishes.
                    return this.Yield(3, this.owner.StartCoroutine_Auto(this.owner.UIControl.openInfoPopUp(languageControlScript.getWord("757"))));
                }

                if (!dataControlScript.managerDataReady)
                {
                    // The coach list is fetched only when managerDataReady is false; otherwise
                    // control passes straight to checkCoachList.
                    return this.Yield(4, this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<dataControlScript>().sendGetAllCoachList()));
                }

                return this.checkCoachList();
            }

            private bool checkCoachList()
            {
                // Stops only when both the last result is not 1 and the data is still not ready. A
                // failed fetch with managerDataReady already true goes on. When reached directly
                // from checkAdmin, result is 1 from sendAdmin.
                if (dataControlScript.result != 1 && !dataControlScript.managerDataReady)
                {
                    this.YieldDefault(1);
                    return false;
                }

                if (!dataControlScript.shopFormDataReady)
                {
                    // On this path the loading panel is left as it is while getUnpurchasedForm
                    // runs.
                    return this.Yield(5, this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<dataControlScript>().getUnpurchasedForm()));
                }

                // The loading panel is hidden here only when the shop form data was already ready.
                NGUITools.SetActive(this.owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                return this.checkShopForms();
            }

            private bool checkShopForms()
            {
                // Same rule as in checkCoachList, applied to shopFormDataReady.
                if (dataControlScript.result != 1 && !dataControlScript.shopFormDataReady)
                {
                    this.YieldDefault(1);
                    return false;
                }

                // Loads the shop top panel prefab under editFormationShopPanel and resumes in
                // state 6 once loading finishes.
                return this.Yield(6, this.owner.StartCoroutine_Auto(this.owner.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormShopTopPanel", "editFormShopTopPanel", this.owner.UIControl.editPanel.transform.Find("editFormationShopPanel").transform, "EDIT")));
            }
        }
    }

    /// <summary>
    /// Runs the shop list tab coroutine for the button, then the button's own transition.
    /// </summary>
    [System.Serializable]
    internal sealed class OnFormShopTopListButtonGenerator : GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal editControlScript owner;

        public OnFormShopTopListButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnFormShopTopListButtonEnumerator(this.button, this.owner);
        }

        [System.Serializable]
        internal sealed partial class OnFormShopTopListButtonEnumerator : GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string text;

            internal Dictionary<System.String, System.Object> data;

            internal Dictionary<System.String, System.Object> data2;

            internal Dictionary<System.String, System.Object> data3;

            internal string text2;

            internal Dictionary<System.String, System.Object> data4;

            internal string text3;

            internal string[] parts;

            internal string[] parts2;

            internal string[] parts3;

            internal System.DateTime time;

            internal System.DateTime time2;

            internal System.DateTime time3;

            internal IEnumerator iterator;

            internal System.Collections.Generic.List<System.Object> items;

            internal GameObject item;

            internal IEnumerator iterator2;

            internal int index;

            internal Vector3 position;

            internal GameObject button;

            internal editControlScript owner;

            public OnFormShopTopListButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// States: default builds the shop list, 2 runs the button's transition, and 1 is done.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        return this.Yield(3, this.owner.StartCoroutine_Auto(this.button.gameObject.GetComponent<transitionButtonScript>().doTransition()));

                    case 3:
                        // Ends once the button's transition has finished.
                        this.YieldDefault(1);
                        return false;

                    default:
                        // The tab button coroutine is waited on first, so the list is prepared
                        // before the transition in state 2 begins.
                        return this.Yield(2, this.owner.StartCoroutine_Auto(this.owner.onFormShopTopListTabButton(this.button)));
                }
            }
        }
    }

    [System.Serializable]
    internal sealed partial class OnFormShopTopListTabButtonGenerator : GenericGenerator<System.Object>
    {
        /// <summary>
        /// Stored for each enumeration and passed with the owner to
        /// OnFormShopTopListTabButtonEnumerator, which yields plain objects.
        /// </summary>
        internal GameObject button;

        internal editControlScript owner;

        public OnFormShopTopListTabButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<System.Object> GetEnumerator()
        {
            return new OnFormShopTopListTabButtonEnumerator(this.button, this.owner);
        }
    }
}
