/*
 * Runs the friend-list screens of the match menu as step-by-step coroutines. Each one is a
 * generator class whose enumerator keeps a step number in _state and resumes by switching on it.
 * Entry work sits in the default branch, and each Yield stores the next step and hands out a
 * Coroutine started on the shared matchControlScript, so the next MoveNext runs once that
 * coroutine is done; step 1 ends the sequence. The list builder names each friend card after its
 * friend id, and the card buttons read that name back, storing targetFriendID, targetOSID and
 * friend_cancelType on the shared script for the register and delete steps that follow. All of
 * them read the static friendList, result, userMatch and m_coach data of dataControlScript.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
    /// <summary>
    /// Wraps the bookmark-button sequence, holding the pressed button and the owning script so that
    /// each enumeration starts the sequence again from its first step.
    /// </summary>
    [Serializable]
    internal sealed class OnBookmarkButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        /// <summary>
        /// The owning script; every piece of shared state these sequences touch (targets, counters,
        /// panels) is read and written through it.
        /// </summary>
        internal matchControlScript self_;

        public OnBookmarkButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call returns a fresh enumerator in its start state, so the generator can be
        /// enumerated more than once without sharing progress.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnBookmarkButtonEnumerator(button, self_);
        }

        /// <summary>
        /// Has two possible paths, both ending after one wait: a full friend list opens an info
        /// popup, and otherwise the button's own transition runs.
        /// </summary>
        [Serializable]
        internal sealed class OnBookmarkButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal matchControlScript self_;

            public OnBookmarkButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                // _state starts outside cases 1 to 3, so the first call falls to default; a yield
                // there moves to step 2 or 3, and the next call ends the sequence.
                switch (this._state)
                {
                    case 1:
                        return false;

                    // The transition branch (2) and the popup branch (3) end the same way once
                    // their coroutine has been waited on, and YieldDefault(1) parks the state at 1
                    // so any later call also returns false.
                    case 2:
                    case 3:
                        YieldDefault(1);
                        return false;

                    default:
                        // The limit test uses >=, so with friend_max_count 50 a list of 49 still
                        // goes on to the transition while a list of 50 opens the popup with word
                        // "892".
                        if (dataControlScript.friendList.Count >= self_.friend_max_count)
                        {
                            return Yield(3, self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUpWithBS(languageControlScript.getWord("892"))));
                        }
                        // transitionButtonScript is fetched from the pressed button itself, so the
                        // button must carry that component.
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the friend-list sequence that loads the list and header panels, fetches the friend
    /// list and fills the grid with one card per friend.
    /// </summary>
    [Serializable]
    internal sealed class OnFriendListButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnFriendListButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnFriendListButtonEnumerator(button, self_);
        }

        /// <summary>
        /// Steps: default loads the list panel, 2 loads the header panel, 3 starts the button's
        /// transition setup and waits on the friend-list fetch, 4 builds the cards when the fetch
        /// succeeded and waits on the transition, and 5 ends.
        /// </summary>
        [Serializable]
        internal sealed class OnFriendListButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// The draggable panel under the loaded list panel; the grid of cards is its child
            /// named "grid".
            /// </summary>
            internal Transform draggablePanel;

            internal Transform grid;

            internal string friendId;

            internal Dictionary<string, object> friendData;

            internal Transform card;

            /// <summary>
            /// Walks the friendList keys to create the cards that are not yet in the grid.
            /// </summary>
            internal System.Collections.IEnumerator keyEnumerator;

            internal string friendKey;

            internal Dictionary<string, object> friendInfo;

            internal Transform friendCard;

            internal Dictionary<string, object> coachData;

            /// <summary>
            /// A second walk over the same keys, which refreshes the coach image and name on every
            /// card, new or existing.
            /// </summary>
            internal System.Collections.IEnumerator coachEnumerator;

            internal GameObject button;

            internal matchControlScript self_;

            public OnFriendListButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // Runs only after the list-panel load from the default branch has
                        // finished, so the header is created second under the same
                        // friendMatchPanel parent.
                        return Yield(3, self_.StartCoroutine_Auto(((loadControlScript)self_.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("friendListHeadderPanel", "friendListHeadderPanel", self_.friendMatchPanel, "USERMATCH")));

                    case 3:
                        // SetTransitionAll is started but not waited on; the friend-list fetch
                        // starts in the same step and is the only thing this step waits for.
                        self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        return Yield(4, self_.StartCoroutine_Auto(((dataControlScript)self_.gameObject.GetComponent(typeof(dataControlScript))).getFriendList()));

                    case 4:
                        // result holds the static outcome of the fetch; any value but 1 skips the
                        // whole build and ends at step 1 without running the button transition.
                        if (dataControlScript.result == 1)
                        {
                            self_.matchStartFlg = false;
                            draggablePanel = self_.userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel").transform;
                            // The grid is created only when absent, so reopening the list reuses
                            // the existing grid and its cards; a new grid is placed 230 units up
                            // in the panel's local space with unit scale.
                            if (!draggablePanel.transform.Find("grid"))
                            {
                                grid = UnityEngine.Object.Instantiate(self_.GridPrefab) as Transform;
                                grid.gameObject.name = "grid";
                                grid.transform.parent = draggablePanel.transform;
                                grid.transform.localPosition = new Vector3(0f, 230f, 0f);
                                grid.transform.localScale = new Vector3(1f, 1f, 1f);
                            }
                            // The empty-list label is shown only when friendList has no entries
                            // and is hidden otherwise, and this is set again on each successful
                            // fetch.
                            if (dataControlScript.friendList.Count == 0)
                            {
                                self_.userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(true);
                            }
                            else
                            {
                                self_.userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(false);
                            }
                            keyEnumerator = UnityRuntimeServices.GetEnumerator((object)dataControlScript.friendList.Keys);
                            while (keyEnumerator.MoveNext())
                            {
                                object key = keyEnumerator.Current;
                                friendId = key as string ?? (string)RuntimeServices.Coerce(key, typeof(string));
                                // Cards are looked up by friend id under the grid, so a friend
                                // already shown keeps its card, and a card is created only for ids
                                // that have no child of that name.
                                if (!self_.userMatch.transform.Find(RuntimeServices.op_Addition("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/", friendId)))
                                {
                                    object data = dataControlScript.friendList[friendId];
                                    friendData = data as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(data, typeof(Dictionary<string, object>));
                                    UnityRuntimeServices.Update(keyEnumerator, (object)friendId);
                                    // The card GameObject is named with the friend id; the
                                    // start-match and rescission buttons later read this name back
                                    // to find the friend's entry in friendList.
                                    card = UnityEngine.Object.Instantiate(self_.frendCardPrefab) as Transform;
                                    card.gameObject.name = friendId;
                                    UnityRuntimeServices.Update(keyEnumerator, (object)friendId);
                                    // Parenting and then resetting local position to zero and
                                    // scale to one places the card in the grid's space; UIGrid
                                    // sets the final positions when repositioned after both loops.
                                    card.transform.parent = draggablePanel.transform.Find("grid").transform;
                                    card.transform.localPosition = new Vector3(0f, 0f, 0f);
                                    // The lines that follow fill the name and the win, lose and
                                    // draw labels from the friend entry, wrapping each count in an
                                    // NGUI colour tag closed by "[-]". They also point both card
                                    // buttons at this script and at the popup each opens: the
                                    // start button opens the friend-match check popup and the
                                    // rescission button opens the delete check popup.
                                    card.transform.localScale = new Vector3(1f, 1f, 1f);
                                    ((UILabel)card.transform.Find("animPanel/descPanel/namePanel/name").gameObject.GetComponent(typeof(UILabel))).text = friendData["team_name"].ToString();
                                    ((UILabel)card.transform.Find("animPanel/descPanel/scorePanel/win/label").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[62dcc8]", friendData["win_cnt"].ToString()), "[-]");
                                    ((UILabel)card.transform.Find("animPanel/descPanel/scorePanel/lose/label").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[62dcc8]", friendData["lose_cnt"].ToString()), "[-]");
                                    ((UILabel)card.transform.Find("animPanel/descPanel/scorePanel/draw/label").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[62dcc8]", friendData["draw_cnt"].ToString()), "[-]");
                                    ((UIButtonMessage)card.transform.Find("animPanel/startButton").gameObject.GetComponent(typeof(UIButtonMessage))).target = self_.gameObject;
                                    ((transitionButtonScript)card.transform.Find("animPanel/startButton").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = self_.userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpCheckFrendMatch").gameObject;
                                    ((UIButtonMessage)card.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonMessage))).target = self_.gameObject;
                                    ((transitionButtonScript)card.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = self_.userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpDeleteCheck").gameObject;
                                }
                            }

                            // Runs after the creation loop, so every friend now has a card, and
                            // the card lookup by key below relies on that.
                            coachEnumerator = UnityRuntimeServices.GetEnumerator((object)dataControlScript.friendList.Keys);
                            while (coachEnumerator.MoveNext())
                            {
                                object key = coachEnumerator.Current;
                                friendKey = key as string ?? (string)RuntimeServices.Coerce(key, typeof(string));
                                object info = dataControlScript.friendList[friendKey];
                                friendInfo = info as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(info, typeof(Dictionary<string, object>));
                                UnityRuntimeServices.Update(coachEnumerator, (object)friendKey);
                                friendCard = self_.userMatch.transform.Find(RuntimeServices.op_Addition("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/", friendKey)).transform;
                                UnityRuntimeServices.Update(coachEnumerator, (object)friendKey);
                                ((widgetControlScript)self_.gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplace(friendInfo["coach_id"].ToString(), friendCard.transform.Find("animPanel/display/manager").gameObject);
                                ((managerSpriteReplaceScript)friendCard.transform.Find("animPanel/display/manager").gameObject.GetComponent(typeof(managerSpriteReplaceScript))).manager_id = UnityBuiltins.parseInt(friendInfo["coach_id"].ToString());
                                // The coach entry is looked up in m_coach by the friend's
                                // coach_id, the same key used above for the sprite and manager_id;
                                // for coach_id "12" the sprite script gets manager_id 12 and the
                                // label takes m_coach["12"]["coach_name"].
                                object coach = dataControlScript.m_coach[friendInfo["coach_id"].ToString()];
                                coachData = coach as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(coach, typeof(Dictionary<string, object>));
                                ((UILabel)friendCard.transform.Find("animPanel/display/nameLabel").gameObject.GetComponent(typeof(UILabel))).text = coachData["coach_name"].ToString();
                            }
                            ((UIGrid)draggablePanel.transform.Find("grid").gameObject.GetComponent(typeof(UIGrid))).repositionNow = true;
                            // The grid has just been flagged to lay out its children again; the
                            // transition then runs, and step 5 ends the sequence.
                            return Yield(5, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                        }
                        // Reached only when the fetch result is not 1.
                        YieldDefault(1);
                        return false;

                    case 5:
                        YieldDefault(1);
                        return false;

                    default:
                        // First step: loads the list panel into friendMatchPanel, and the header
                        // load waits until this one finishes.
                        return Yield(2, self_.StartCoroutine_Auto(((loadControlScript)self_.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("userMatchFriendListPanel", "userMatchFriendListPanel", self_.friendMatchPanel, "USERMATCH")));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the start-match button on a friend card: it checks the remaining friend matches,
    /// records the chosen friend as the opponent and fills the confirm popup.
    /// </summary>
    [Serializable]
    internal sealed class OnFriendCardStartMatchButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnFriendCardStartMatchButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnFriendCardStartMatchButtonEnumerator(button, self_);
        }

        /// <summary>
        /// The fields hold values built in the single working step, and most of them are copied to
        /// the shared script for the match that follows.
        /// </summary>
        [Serializable]
        internal sealed class OnFriendCardStartMatchButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> userMatchData;

            /// <summary>
            /// Remaining friend matches, parsed from userMatch["friend_match_cnt"].
            /// </summary>
            internal int friendMatchCount;

            internal Transform card;

            internal Transform popUp;

            internal string friendId;

            internal Dictionary<string, object> friendData;

            internal Dictionary<string, object> enemyInfo;

            internal Dictionary<string, object> coachData;

            internal GameObject button;

            internal matchControlScript self_;

            public OnFriendCardStartMatchButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Only the default branch does work; step 2 follows the single transition wait.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        YieldDefault(1);
                        return false;

                    default:
                        // userMatch is read again on each press, so the count reflects whatever
                        // dataControlScript holds at that moment.
                        userMatchData = dataControlScript.userMatch;
                        friendMatchCount = UnityBuiltins.parseInt(userMatchData["friend_match_cnt"].ToString());
                        // A count of zero or less shows info popup "280" and ends at once, without
                        // the transition and without touching the shared target fields.
                        if (friendMatchCount <= 0)
                        {
                            self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("280")));
                            YieldDefault(1);
                            return false;
                        }
                        // The button sits two levels below the card root
                        // (card/animPanel/startButton), so parent.parent is the card whose name is
                        // the friend id.
                        card = button.transform.parent.parent.transform;
                        popUp = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
                        friendId = card.gameObject.name;
                        object data = dataControlScript.friendList[friendId];
                        friendData = data as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(data, typeof(Dictionary<string, object>));
                        // enemyInfo copies seven fields of the friend entry and adds coach_name
                        // from m_coach, giving the match screens a single dictionary for the
                        // opponent.
                        enemyInfo = new Dictionary<string, object>();
                        enemyInfo["user_id"] = friendData["user_id"];
                        enemyInfo["team_name"] = friendData["team_name"];
                        enemyInfo["total_cnt"] = friendData["total_cnt"];
                        enemyInfo["win_cnt"] = friendData["win_cnt"];
                        enemyInfo["lose_cnt"] = friendData["lose_cnt"];
                        enemyInfo["draw_cnt"] = friendData["draw_cnt"];
                        enemyInfo["coach_id"] = friendData["coach_id"];
                        object coach = dataControlScript.m_coach[enemyInfo["coach_id"].ToString()];
                        coachData = coach as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(coach, typeof(Dictionary<string, object>));
                        enemyInfo["coach_name"] = (object)coachData["coach_name"].ToString();
                        // These four shared fields carry the choice forward: enemy_info for the
                        // match, targetFriendID and targetOSID for later friend calls such as
                        // register, and the team name.
                        self_.enemy_info = enemyInfo;
                        self_.targetFriendID = friendId;
                        self_.targetOSID = friendData["friend_os_id"].ToString();
                        object teamName = friendData["team_name"];
                        self_.targetFriendTeamName = teamName as string ?? (string)RuntimeServices.Coerce(teamName, typeof(string));
                        ((UILabel)popUp.transform.Find("Label2").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("[FFB200]", self_.enemy_info["team_name"].ToString()), languageControlScript.getWord("898")), dataControlScript.userMatch["friend_match_cnt"].ToString()), languageControlScript.getWord("677"));
                        // The popup text set just before joins the tag-prefixed team name, word
                        // "898", the current friend_match_cnt and word "677"; the transition then
                        // opens that popup.
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the rescission button on a list card: it records which friend to remove and fills the
    /// delete check popup.
    /// </summary>
    [Serializable]
    internal sealed class OnRescissionButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnRescissionButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnRescissionButtonEnumerator(button, self_);
        }

        /// <summary>
        /// Does one working step and then one wait on the transition.
        /// </summary>
        [Serializable]
        internal sealed class OnRescissionButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal Transform card;

            internal Transform popUp;

            internal string friendId;

            internal Dictionary<string, object> friendData;

            internal GameObject button;

            internal matchControlScript self_;

            public OnRescissionButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        YieldDefault(1);
                        return false;

                    default:
                        // Uses the same card lookup as the start-match button: the rescission
                        // button is two levels under the card root, which is named with the friend
                        // id.
                        card = button.transform.parent.parent.transform;
                        popUp = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
                        friendId = card.gameObject.name;
                        object data = dataControlScript.friendList[friendId];
                        friendData = data as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(data, typeof(Dictionary<string, object>));
                        self_.targetFriendID = friendId;
                        self_.targetOSID = friendData["friend_os_id"].ToString();
                        ((UILabel)popUp.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(friendData["team_name"], languageControlScript.getWord("894"));
                        // Type 0 marks a removal started from a list card, so the delete sequence
                        // hides that card in the grid rather than changing the result panel.
                        self_.friend_cancelType = 0;
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the second rescission path, which reads the friend from targetFriendID already set on
    /// the shared script rather than from a card name.
    /// </summary>
    [Serializable]
    internal sealed class OnRescissionButton2Generator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnRescissionButton2Generator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnRescissionButton2Enumerator(button, self_);
        }

        /// <summary>
        /// Has the same two-step shape as the list-card version: one working step, then one wait on
        /// the transition.
        /// </summary>
        [Serializable]
        internal sealed class OnRescissionButton2Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal Transform popUp;

            internal Dictionary<string, object> friendData;

            internal string friendOSID;

            internal GameObject button;

            internal matchControlScript self_;

            public OnRescissionButton2Enumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        YieldDefault(1);
                        return false;

                    default:
                        popUp = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
                        // targetFriendID must already name a key in friendList, because it is not
                        // set here.
                        object data = dataControlScript.friendList[self_.targetFriendID];
                        friendData = data as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(data, typeof(Dictionary<string, object>));
                        friendOSID = friendData["friend_os_id"].ToString();
                        ((UILabel)popUp.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(friendData["team_name"], languageControlScript.getWord("894"));
                        // Type 1 sends the delete sequence down its result-panel branch.
                        self_.friend_cancelType = 1;
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the register-friend button: it sends targetFriendID and targetOSID to addFriendList
    /// and runs the transition only when the request succeeds.
    /// </summary>
    [Serializable]
    internal sealed class OnRegisterFriendButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnRegisterFriendButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnRegisterFriendButtonEnumerator(button, self_);
        }

        /// <summary>
        /// Steps: default starts the add request, 2 checks its result, and 3 ends after the
        /// transition.
        /// </summary>
        [Serializable]
        internal sealed class OnRegisterFriendButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal matchControlScript self_;

            public OnRegisterFriendButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // result is read after the add request has finished; any value other than
                        // 1 ends the sequence without the transition.
                        if (dataControlScript.result == 1)
                        {
                            return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                        }
                        YieldDefault(1);
                        return false;

                    case 3:
                        YieldDefault(1);
                        return false;

                    default:
                        // Both targets come from the shared script, set earlier by a friend button
                        // such as start-match; the false argument is passed through unchanged.
                        return Yield(2, self_.StartCoroutine_Auto(((dataControlScript)self_.gameObject.GetComponent(typeof(dataControlScript))).addFriendList(self_.targetFriendID, false, self_.targetOSID)));
                }
            }
        }
    }

    /// <summary>
    /// Wraps the delete-friend button: it sends the delete request, then updates either the
    /// friend-list grid or the result panel depending on friend_cancelType.
    /// </summary>
    [Serializable]
    internal sealed class OnDeleteFriendButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;

        internal matchControlScript self_;

        public OnDeleteFriendButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnDeleteFriendButtonEnumerator(button, self_);
        }

        /// <summary>
        /// Steps: default sends the request, 2 branches on result and friend_cancelType, 3
        /// repositions the list a frame after the card is hidden, and 4 ends after the transition.
        /// </summary>
        [Serializable]
        internal sealed class OnDeleteFriendButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> friendData;

            /// <summary>
            /// Kept across steps so that step 3 can reposition the same grid found in step 2.
            /// </summary>
            internal Transform grid;

            internal Transform card;

            /// <summary>
            /// The friend card on the result panel, which is changed in place when
            /// friend_cancelType is not 0.
            /// </summary>
            internal Transform resultCard;

            internal GameObject button;

            internal matchControlScript self_;

            public OnDeleteFriendButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        // A failed request ends the sequence with no visual change and no
                        // transition.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Type 0 is set by the list-card rescission button and 1 by the second
                        // rescission button; any value other than 0 takes the result-panel branch.
                        if (self_.friend_cancelType == 0)
                        {
                            grid = self_.userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").transform;
                            card = self_.userMatch.transform.Find(RuntimeServices.op_Addition("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/", self_.targetFriendID)).transform;
                            // The card is hidden rather than destroyed, so it stays a grid child
                            // named by the friend id.
                            card.gameObject.SetActive(false);
                            // YieldDefault(3) yields a null value, which makes a Unity coroutine
                            // resume on the next frame, so the grid is repositioned one frame
                            // after the card is hidden.
                            return YieldDefault(3);
                        }
                        // The result card's rescission button is restyled with sprite
                        // "delete_button_ef" and a 0.68 tint on its label and icon, its message
                        // and sound components are disabled so presses no longer send a message,
                        // and the star is hidden.
                        resultCard = self_.userMatch.transform.Find("friendMatchPanel/friendMatchResultPanel/friendCardPanel").transform;
                        ((UISprite)resultCard.transform.Find("animPanel/rescissionButton/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "delete_button_ef";
                        ((UILabel)resultCard.transform.Find("animPanel/rescissionButton/label").gameObject.GetComponent(typeof(UILabel))).color = new Color(0.68f, 0.68f, 0.68f, 1f);
                        ((UISprite)resultCard.transform.Find("animPanel/rescissionButton/iconPanel/icon").gameObject.GetComponent(typeof(UISprite))).color = new Color(0.68f, 0.68f, 0.68f, 1f);
                        ((UIButtonMessage)resultCard.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonMessage))).enabled = false;
                        ((UIButtonSound)resultCard.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonSound))).enabled = false;
                        resultCard.transform.Find("animPanel/descPanel/namePanel/starPanel/star").gameObject.SetActive(false);
                        // Both branches end by waiting on the pressed button's transition before
                        // moving to step 4.
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));

                    // grid was stored in step 2 of this same run, and the reposition takes effect
                    // without the hidden card.
                    case 3:
                        ((UIGrid)grid.gameObject.GetComponent(typeof(UIGrid))).repositionNow = true;
                        // The empty-list label is switched on when friendList holds no entries at
                        // this point; it is not switched off here.
                        if (dataControlScript.friendList.Count == 0)
                        {
                            self_.userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(true);
                        }
                        return Yield(4, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));

                    case 4:
                        YieldDefault(1);
                        return false;

                    default:
                        // The friend entry is read before the request is sent, so targetFriendID
                        // must be a key of friendList at this point.
                        object data = dataControlScript.friendList[self_.targetFriendID];
                        friendData = data as Dictionary<string, object> ?? (Dictionary<string, object>)RuntimeServices.Coerce(data, typeof(Dictionary<string, object>));
                        return Yield(2, self_.StartCoroutine_Auto(((dataControlScript)self_.gameObject.GetComponent(typeof(dataControlScript))).deleteFriendList(self_.targetFriendID, self_.targetOSID)));
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class OnDeletedOKButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// The pressed button, whose transition runs in the working step.
        /// </summary>
        internal GameObject button;

        internal matchControlScript self_;

        public OnDeletedOKButtonGenerator(GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.self_ = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnDeletedOKButtonEnumerator(button, self_);
        }

        [Serializable]
        internal sealed partial class OnDeletedOKButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal GameObject button;

            internal matchControlScript self_;

            public OnDeletedOKButtonEnumerator(GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.self_ = self_;
            }

            // The generator form of onDeletedOKButton: lowers the friend count on the top panel's
            // list button, then runs the button's transition.
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;

                    case 2:
                        YieldDefault(1);
                        return false;

                    default:
                        // friend_count drops by one on every press, with no lower bound in this
                        // code; for example, 5 becomes 4, and the digit display is then set to 4.
                        self_.friend_count--;
                        // The digit panel is updated only when its path exists under userMatch,
                        // and the component itself is reached through friendMatchTop.
                        if ((bool)self_.userMatch.transform.Find("friendMatchPanel/friendMatchTopPanel/friendListButton/doubleDigitPanelLeft"))
                        {
                            ((threeDigitReplaceScript)self_.friendMatchTop.transform.Find("friendListButton/doubleDigitPanelLeft").gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum2(self_.friend_count);
                        }
                        // The transition is the only wait, and step 2 ends the sequence.
                        return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }
}
