using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class dataControlScript: DataControlBase
{
    internal sealed partial class DataInitGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal sealed partial class DataInitEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Uses fall-through ifs rather than a switch, so a step with nothing to wait for (a
            /// missing optional key, a non-matching ttr status) can set step to the next number and
            /// carry straight on in the same call. Each Yield hands Unity a running coroutine and
            /// records the step to resume at. The parsers therefore run in a fixed order: scout,
            /// player, scout-derived players, league, coach, item, form, deck, present, challenge,
            /// then the optional sections.
            /// </summary>
            public override bool MoveNext()
            {
                // step is a local copy of _state; only Yield and YieldDefault persist a new state,
                // so assigning step alone affects nothing beyond this call.
                int step = _state;
                // State 1 is the finished state set at the end, so calling MoveNext again after
                // completion returns false at once.
                if (step == 1)
                {
                    return false;
                }
                if (step == 0)
                {
                    // Builds the start request address from serverUrl plus the current userID; the
                    // response is read from owner.www once the request coroutine finishes.
                    owner.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(owner.serverUrl, "index/start?user_id="), dataControlScript.userID);
                    // Resumes at step 2 only after multiSendRequestsToServer has completed, so
                    // result and www hold that request's outcome.
                    return Yield(2, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.multiSendRequestsToServer()));
                }
                if (step == 2)
                {
                    // Only a result of 1 leads into parsing. Any other value jumps to step 18,
                    // which matches no branch below and drops straight to hiding the loading
                    // panel, leaving dataReady unchanged.
                    if (dataControlScript.result == 1)
                    {
                        // start keeps the whole decoded response, so every later step can index it
                        // by section name; the as cast leaves it null when the top level is not a
                        // JSON object.
                        dataControlScript.start = MiniJSON_telredor.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string,object>;
                        dataControlScript.news = dataControlScript.start["news"] as List<object>;
                        DataControlBase.user = dataControlScript.start["user"] as System.Collections.Generic.Dictionary<string,object>;
                        // The ttrEnd key records locally that ttr_status came back as 1. Example:
                        // no key and status "1" sets the key and parsing continues. A key present
                        // and status "0" runs sendEndTtrCheck first, then resumes at step 3. Every
                        // other combination goes on to step 3 in this call.
                        if (!UnityEngine.PlayerPrefs.HasKey("ttrEnd"))
                        {
                            // Comparing ToString() results matches ttr_status whether it arrived
                            // as the number 1 or the string "1".
                            if ((((System.Collections.Generic.Dictionary<string,object>) DataControlBase.user)["ttr_status"] as object).ToString() == "1")
                                UnityEngine.PlayerPrefs.SetInt("ttrEnd", 1);
                        }
                        else
                        {
                            if ((((System.Collections.Generic.Dictionary<string,object>) DataControlBase.user)["ttr_status"] as object).ToString() == "0")
                            {
                                // Waits for sendEndTtrCheck before any section is parsed; resuming
                                // at 3 skips the step = 3 assignment, which is only needed on the
                                // paths that do not wait.
                                return Yield(3, owner.StartCoroutine_Auto(owner.sendEndTtrCheck()));
                            }
                        }
                        // Falls through into step 3 within this call, so the scout parse starts
                        // without spending an extra frame.
                        step = 3;
                    }
                    else
                    {
                        step = 18;
                    }
                }
                if (step == 3)
                {
                    // Each section is passed on directly when it is already a List<object>, and
                    // converted through the Boo runtime's Coerce otherwise. Steps 3 to 12 index
                    // start without a ContainsKey check, so a missing key throws
                    // KeyNotFoundException, unlike the guarded sections from step 13 on.
                    return Yield(4, owner.StartCoroutine_Auto(owner.scoutParse((dataControlScript.start["scout"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["scout"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["scout"], typeof(List<object>))))));
                }
                if (step == 4)
                {
                    // playerParse runs and completes before the scout-based pass at step 5, so
                    // that pass starts with the plain player list already loaded.
                    return Yield(5, owner.StartCoroutine_Auto(owner.playerParse((dataControlScript.start["player"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["player"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["player"], typeof(List<object>))))));
                }
                if (step == 5)
                {
                    // The scout section is read a second time here, after the player list, for a
                    // separate parse.
                    return Yield(6, owner.StartCoroutine_Auto(owner.m_playerParseFromScout((dataControlScript.start["scout"] is System.Collections.Generic.List<object>) ? ((List<object>) dataControlScript.start["scout"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["scout"], typeof(List<object>))))));
                }
                if (step == 6)
                {
                    // League parsing also overwrites user["league_id"], so it relies on the user
                    // dictionary assigned at step 2.
                    return Yield(7, owner.StartCoroutine_Auto(owner.m_leagueParse((dataControlScript.start["league"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["league"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["league"], typeof(List<object>))))));
                }
                if (step == 7)
                {
                    // coachParse finishes by looking up user["coach_id"] in m_coach, so that id
                    // must name a coach in this list.
                    return Yield(8, owner.StartCoroutine_Auto(owner.coachParse((dataControlScript.start["coach"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["coach"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["coach"], typeof(List<object>))))));
                }
                if (step == 8)
                {
                    // Unlike the list sections, item is converted to a Dictionary<string,object>;
                    // achievement at step 16 is the only other section handled this way.
                    return Yield(9, owner.StartCoroutine_Auto(owner.itemParse((dataControlScript.start["item"] is System.Collections.Generic.Dictionary<string,object>) ? ((System.Collections.Generic.Dictionary<string,object>) dataControlScript.start["item"]) : ((System.Collections.Generic.Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["item"], typeof(Dictionary<string,object>))))));
                }
                if (step == 9)
                {
                    return Yield(10, owner.StartCoroutine_Auto(owner.formParse((dataControlScript.start["form"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["form"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["form"], typeof(List<object>))))));
                }
                if (step == 10)
                {
                    return Yield(11, owner.StartCoroutine_Auto(owner.deckParse((dataControlScript.start["deck"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["deck"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["deck"], typeof(List<object>))))));
                }
                if (step == 11)
                {
                    return Yield(12, owner.StartCoroutine_Auto(owner.presentParse((dataControlScript.start["present"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["present"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["present"], typeof(List<object>))))));
                }
                if (step == 12)
                {
                    // challengeParse is the same parser that SendGetChallengeDataEnumerator runs
                    // on a standalone challenge request.
                    return Yield(13, owner.StartCoroutine_Auto(owner.challengeParse((dataControlScript.start["challenge"] is System.Collections.Generic.List<object>) ? ((System.Collections.Generic.List<object>) dataControlScript.start["challenge"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["challenge"], typeof(List<object>))))));
                }
                if (step == 13)
                {
                    // Optional sections: when the key is absent, step moves forward and the next
                    // check runs in the same call, so no frame is spent waiting.
                    if (dataControlScript.start.ContainsKey("challenge_order"))
                    {
                        return Yield(14, owner.StartCoroutine_Auto(owner.challengeOrderParse((dataControlScript.start["challenge_order"] is System.Collections.Generic.List<object>) ? ((List<object>) dataControlScript.start["challenge_order"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["challenge_order"], typeof(List<object>))))));
                    }
                    step = 14;
                }
                if (step == 14)
                {
                    if (dataControlScript.start.ContainsKey("combo"))
                    {
                        return Yield(15, owner.StartCoroutine_Auto(owner.comboParse((dataControlScript.start["combo"] is System.Collections.Generic.List<object>) ? ((List<object>) dataControlScript.start["combo"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["combo"], typeof(List<object>))))));
                    }
                    step = 15;
                }
                if (step == 15)
                {
                    if (dataControlScript.start.ContainsKey("team"))
                    {
                        return Yield(16, owner.StartCoroutine_Auto(owner.teamParse((dataControlScript.start["team"] is System.Collections.Generic.List<object>) ? ((List<object>) dataControlScript.start["team"]) : ((System.Collections.Generic.List<object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["team"], typeof(List<object>))))));
                    }
                    step = 16;
                }
                if (step == 16)
                {
                    // player_img is stored and playerBookCountParse is called synchronously,
                    // without any wait, before the optional achievement parse.
                    if (dataControlScript.start.ContainsKey("player_img"))
                    {
                        DataControlBase.player_img = dataControlScript.start["player_img"] as System.Collections.Generic.Dictionary<string,object>;
                        owner.playerBookCountParse();
                    }
                    if (dataControlScript.start.ContainsKey("achievement"))
                    {
                        return Yield(17, owner.StartCoroutine_Auto(owner.achievementParse((dataControlScript.start["achievement"] is System.Collections.Generic.Dictionary<string,object>) ? ((System.Collections.Generic.Dictionary<string,object>) dataControlScript.start["achievement"]) : ((System.Collections.Generic.Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.start["achievement"], typeof(Dictionary<string,object>))))));
                    }
                    step = 17;
                }
                if (step == 17)
                {
                    // latest_date is kept as a dictionary in a static field whether or not it
                    // holds a column entry.
                    if (dataControlScript.start.ContainsKey("latest_date"))
                    {
                        object latest_date = dataControlScript.start["latest_date"];
                        dataControlScript.latest_date = (latest_date is Dictionary<string, object>) ? ((Dictionary<string,object>) latest_date) : ((Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(latest_date, typeof(Dictionary<string, object>)));
                        // The column check starts only for a present, non-null value that differs
                        // from "0000-00-00 00:00:00". Example: a stored timestamp such as
                        // "2000-01-01 00:00:00" triggers checkColumn, while the all-zero timestamp
                        // or a null value skips it.
                        if (dataControlScript.latest_date.ContainsKey("column") && (dataControlScript.latest_date["column"] != null) && (dataControlScript.latest_date["column"].ToString() != "0000-00-00 00:00:00"))
                        {
                            object column = dataControlScript.latest_date["column"];
                            // checkColumn is started but not yielded, so it runs alongside the
                            // remaining steps, and dataReady is set before it finishes.
                            owner.StartCoroutine_Auto(owner.checkColumn((column is string) ? ((string) column) : ((string) Boo.Lang.Runtime.RuntimeServices.Coerce(column, typeof(string)))));
                        }
                    }
                    // dataReady is set only on the success path, after every awaited parser has
                    // completed.
                    dataControlScript.dataReady = true;
                    // The campaign request is sent only when all four PlayerPrefs keys exist; it
                    // is awaited, resuming at step 18, before the loading panel is hidden.
                    if (UnityEngine.PlayerPrefs.HasKey("ttrEnd") && UnityEngine.PlayerPrefs.HasKey("customURLLunch") && UnityEngine.PlayerPrefs.HasKey("source_invite_id") && UnityEngine.PlayerPrefs.HasKey("source_os_id"))
                    {
                        return Yield(18, owner.StartCoroutine_Auto(owner.sendGetWebInvitedCampaign()));
                    }
                }
                // Reached on every ending path: after a failed request (step 18 set directly),
                // after the campaign request, or when no campaign request is needed.
                // UIControlScript is looked up on the owner's own GameObject.
                NGUITools.SetActive(((UIControlScript) owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
                // Marks the enumerator finished (state 1) before returning false, so Unity stops
                // the coroutine and later MoveNext calls end at once.
                YieldDefault(1);
                return false;
            }
        }
    }
    
    /// <summary>
    /// Fetches the challenge list by itself and hands it to challengeParse, outside the startup
    /// sequence.
    /// </summary>
    [Serializable]
        internal sealed class SendGetChallengeDataGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal dataControlScript owner;
        
        public SendGetChallengeDataGenerator(dataControlScript self_)
        {
            owner = self_;
        }
        
        /// <summary>
        /// Each call creates a new enumerator starting at state 0, so each enumeration sends its
        /// own request.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.SendGetChallengeDataGenerator.SendGetChallengeDataEnumerator(owner);
        }
        
        [Serializable]
            internal sealed class SendGetChallengeDataEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Holds the decoded list on the enumerator so it stays available across the yield that
            /// waits for challengeParse.
            /// </summary>
            internal List<object> challengeList;
            internal dataControlScript owner;
            
            public SendGetChallengeDataEnumerator(dataControlScript self_)
            {
                owner = self_;
            }
            
            /// <summary>
            /// Runs in three stages: send the request (0), parse on success (2), finish after
            /// parsing (3).
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        owner.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(owner.serverUrl, "/challenge/getChallenge?user_id="), dataControlScript.userID);
                        // Uses sendRequestsToServer, where the startup sequence uses
                        // multiSendRequestsToServer.
                        return Yield(2, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            // The response body is expected to be a JSON array here; the as cast
                            // yields null otherwise.
                            challengeList = MiniJSON_telredor.Json.Deserialize(owner.www.text) as List<object>;
                            return Yield(3, owner.StartCoroutine_Auto(owner.challengeParse(challengeList)));
                        }
                        // On a result other than 1, breaks out to finish without parsing anything.
                        break;
                    case 3:
                        break;
                    // Covers the finished state 1, so MoveNext after completion returns false.
                    default:
                        return false;
                }
                YieldDefault(1);
                return false;
            }
        }
    }
    
    [Serializable]
        internal sealed class SendGetPlayerGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal bool isAsync;
        internal dataControlScript owner;
        
        /// <summary>
        /// isAsync only decides which request coroutine the enumerator starts.
        /// </summary>
        public SendGetPlayerGenerator(bool @async, dataControlScript self_)
        {
            isAsync = @async;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.SendGetPlayerGenerator.SendGetPlayerEnumerator(isAsync, owner);
        }
        
        [Serializable]
            internal sealed class SendGetPlayerEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal bool isAsync;
            internal dataControlScript owner;
            
            public SendGetPlayerEnumerator(bool @async, dataControlScript self_)
            {
                isAsync = @async;
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        owner.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(owner.serverUrl, "player/getPlayer?user_id="), dataControlScript.userID);
                        // When isAsync is true, sendRequestsToServer runs and resumption is at 2;
                        // when it is false, sendRequestsToServerAsync runs and resumption is at 3.
                        if (isAsync)
                        {
                            return Yield(2, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.sendRequestsToServer()));
                        }
                        return Yield(3, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.sendRequestsToServerAsync()));
                    // Both request variants resume in the same branch, so the parse step is
                    // identical whichever was used.
                    case 2:
                    case 3:
                        if (dataControlScript.result == 1)
                        {
                            // The response is decoded as a JSON array and passed to playerParse,
                            // which this coroutine waits on before finishing.
                            return Yield(4, owner.StartCoroutine_Auto(owner.playerParse(MiniJSON_telredor.Json.Deserialize(owner.www.text) as List<object>)));
                        }
                        break;
                    case 4:
                        break;
                    default:
                        return false;
                }
                YieldDefault(1);
                return false;
            }
        }
    }
    
    /// <summary>
    /// Feeds every player entry of a decoded list to playerParseOne.
    /// </summary>
    [Serializable]
        internal sealed class PlayerParseGenerator: Boo.Lang.GenericGenerator<object>
    {
        internal List<object> list;
        internal dataControlScript owner;
        
        public PlayerParseGenerator(List<object> list, dataControlScript self_)
        {
            this.list = list;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new dataControlScript.PlayerParseGenerator.PlayerParseEnumerator(list, owner);
        }
        
        [Serializable]
            internal sealed class PlayerParseEnumerator: Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> entry;
            internal System.Collections.IEnumerator enumerator;
            internal List<object> list;
            internal dataControlScript owner;
            
            public PlayerParseEnumerator(List<object> list, dataControlScript self_)
            {
                this.list = list;
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // playerCnt is reset before the loop, so a second parse starts counting
                        // again from zero.
                        dataControlScript.playerCnt = 0;
                        enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
                        while (enumerator.MoveNext())
                        {
                            object current = enumerator.Current;
                            // Each element is used directly when it is a Dictionary<string,object>
                            // and coerced otherwise.
                            entry = (current is Dictionary<string, object>) ? ((Dictionary<string,object>) current) : ((Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Dictionary<string, object>)));
                            owner.playerParseOne(entry);
                            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, entry);
                        }
                        // The whole list is processed within this single call; the one null yield
                        // afterwards means a caller waiting on this coroutine resumes a frame
                        // later.
                        return YieldDefault(2);
                    case 2:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    
    [Serializable]
        internal sealed class CoachParseGenerator: Boo.Lang.GenericGenerator<object>
    {
        internal List<object> list;
        internal dataControlScript owner;
        
        public CoachParseGenerator(List<object> list, dataControlScript self_)
        {
            this.list = list;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new dataControlScript.CoachParseGenerator.CoachParseEnumerator(list, owner);
        }
        
        /// <summary>
        /// Stores coach entries by id, adds derived fields to each, and selects the user's own
        /// coach.
        /// </summary>
        [Serializable]
            internal sealed class CoachParseEnumerator: Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> entry;
            internal string coachId;
            internal string rare;
            internal System.Collections.IEnumerator enumerator;
            internal List<object> list;
            internal dataControlScript owner;
            
            public CoachParseEnumerator(List<object> list, dataControlScript self_)
            {
                this.list = list;
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
                        while (enumerator.MoveNext())
                        {
                            object current = enumerator.Current;
                            entry = (current is Dictionary<string, object>) ? ((Dictionary<string,object>) current) : ((Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Dictionary<string, object>)));
                            // coach_id is normalised to a string so numeric and string ids map to
                            // the same key in m_coach.
                            coachId = (entry["coach_id"] as object).ToString();
                            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, entry);
                            rare = string.Empty;
                            // A rank field takes precedence; only entries without one derive rare
                            // from cost_limit through getStandRare.
                            if (entry.ContainsKey("rank"))
                                rare = owner.getStandRare2((entry["rank"] as object).ToString());
                            else
                                rare = owner.getStandRare((entry["cost_limit"] as object).ToString());
                            // rare and stand_type are written into the entry dictionary itself, so
                            // the object stored in m_coach carries them.
                            entry["rare"] = rare;
                            entry["stand_type"] = "0";
                            // A duplicate coach_id overwrites the earlier entry, so the last
                            // occurrence in the list wins.
                            dataControlScript.m_coach[coachId] = entry;
                        }
                        // Runs after the loop so the user's coach can be any entry of this list;
                        // the lookup uses user["coach_id"] converted to a string.
                        object userCoach = dataControlScript.m_coach[((Dictionary<string,object>) DataControlBase.user)["coach_id"].ToString()];
                        dataControlScript.coach = (userCoach is Dictionary<string, object>) ? ((Dictionary<string,object>) userCoach) : ((Dictionary<string,object>) Boo.Lang.Runtime.RuntimeServices.Coerce(userCoach, typeof(Dictionary<string, object>)));
                        return YieldDefault(2);
                    case 2:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    
    [Serializable]
        internal sealed class MLeagueParseGenerator: Boo.Lang.GenericGenerator<object>
    {
        internal List<object> list;
        internal dataControlScript owner;
        
        public MLeagueParseGenerator(List<object> list, dataControlScript self_)
        {
            this.list = list;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            return new dataControlScript.MLeagueParseGenerator.MLeagueParseEnumerator(list, owner);
        }
        
        /// <summary>
        /// Stores league entries by id after refreshing the user's league id.
        /// </summary>
        [Serializable]
            internal sealed class MLeagueParseEnumerator: Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            internal int index;
            internal Dictionary<string, object> entry;
            internal string leagueId;
            internal List<object> list;
            internal dataControlScript owner;
            
            public MLeagueParseEnumerator(List<object> list, dataControlScript self_)
            {
                this.list = list;
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    // Before any entries are stored, user["league_id"] is replaced by
                    // checkThisWeeksLeagueID's result over the same list.
                    case 0:
                        ((Dictionary<string,object>) DataControlBase.user)["league_id"] = owner.checkThisWeeksLeagueID(list);
                        index = 0;
                        while (index < list.Count)
                        {
                            // Only elements whose exact runtime type is Dictionary<string,object>
                            // are stored; any other element is skipped without a conversion
                            // attempt.
                            if ((list[index].GetType() == typeof(Dictionary<string, object>)))
                            {
                                entry = list[index] as Dictionary<string,object>;
                                leagueId = (entry["league_id"] as object).ToString();
                                // Keyed by league_id as a string; a repeated id overwrites the
                                // earlier entry.
                                dataControlScript.m_league[leagueId] = entry;
                            }
                            index++;
                        }
                        return YieldDefault(2);
                    case 2:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    
    [Serializable]
        internal sealed class SendGetUserGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// This userID parameter is distinct from the static dataControlScript.userID, so any user
        /// can be requested.
        /// </summary>
        internal string userID;
        internal bool multi;
        internal dataControlScript owner;
        
        public SendGetUserGenerator(string userID, bool multi, dataControlScript self_)
        {
            this.userID = userID;
            this.multi = multi;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.SendGetUserGenerator.SendGetUserEnumerator(userID, multi, owner);
        }
        
        [Serializable]
            internal sealed class SendGetUserEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal string userID;
            internal bool multi;
            internal dataControlScript owner;
            
            public SendGetUserEnumerator(string userID, bool multi, dataControlScript self_)
            {
                this.userID = userID;
                this.multi = multi;
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Builds the address from the passed-in userID rather than the static one.
                        owner.url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(owner.serverUrl, "user/getUser?user_id="), userID);
                        // multi selects multiSendRequestsToServer; otherwise sendRequestsToServer
                        // is used.
                        if (multi)
                        {
                            return Yield(2, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.multiSendRequestsToServer()));
                        }
                        return Yield(3, ((UnityEngine.MonoBehaviour) owner).StartCoroutine(owner.sendRequestsToServer()));
                    // Both variants finish without reading the response; callers check result and
                    // owner.www themselves after this coroutine ends.
                    case 2:
                    case 3:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    
    [Serializable]
        internal sealed class SendGetMyUserinfoGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal dataControlScript owner;
        
        public SendGetMyUserinfoGenerator(dataControlScript self_)
        {
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.SendGetMyUserinfoGenerator.SendGetMyUserinfoEnumerator(owner);
        }
        
        [Serializable]
            internal sealed class SendGetMyUserinfoEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal Dictionary<string, object> userInfo;
            internal dataControlScript owner;
            
            public SendGetMyUserinfoEnumerator(dataControlScript self_)
            {
                owner = self_;
            }
            
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Requests the current user's own record through sendGetUser with multi
                        // set to false, and waits for it.
                        return Yield(2, owner.StartCoroutine_Auto(owner.sendGetUser(dataControlScript.userID, false)));
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            // On success the body is decoded as a JSON object;
                            // setUserInfoWithLeagueId then receives it, or null if the top level
                            // was not an object.
                            userInfo = MiniJSON_telredor.Json.Deserialize(owner.www.text) as Dictionary<string,object>;
                            owner.setUserInfoWithLeagueId(userInfo);
                        }
                        // Reached on both success and failure, so this coroutine always finishes
                        // after a single request.
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
    
    [Serializable]
        internal sealed partial class SendGetEnemyInfoGenerator: Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string enemyUserID;
        internal int leagueMode;
        internal dataControlScript owner;
        
        /// <summary>
        /// Keeps the enemy's user id and leagueMode so each enumerator created from this generator
        /// starts with the same arguments.
        /// </summary>
        public SendGetEnemyInfoGenerator(string enemyUserID, int leagueMode, dataControlScript self_)
        {
            this.enemyUserID = enemyUserID;
            this.leagueMode = leagueMode;
            owner = self_;
        }
        
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new dataControlScript.SendGetEnemyInfoGenerator.SendGetEnemyInfoEnumerator(enemyUserID, leagueMode, owner);
        }
        
        [Serializable]
            internal sealed partial class SendGetEnemyInfoEnumerator: Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// dayIndex, currentTime, week and leagueID are enumerator fields, so their values
            /// persist between MoveNext calls rather than being recomputed on each resumption.
            /// </summary>
            internal int dayIndex;
            internal int currentTime;
            internal int week;
            internal int leagueID;
            internal string enemyUserID;
            internal int leagueMode;
            internal dataControlScript owner;
            
            /// <summary>
            /// Copies the generator's arguments into the enumerator, which starts at state 0 like
            /// every other enumerator here.
            /// </summary>
            public SendGetEnemyInfoEnumerator(string enemyUserID, int leagueMode, dataControlScript self_)
            {
                this.enemyUserID = enemyUserID;
                this.leagueMode = leagueMode;
                owner = self_;
            }
        }
    }
}
