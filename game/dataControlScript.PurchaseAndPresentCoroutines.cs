/*
 * Runs the coroutine steps behind scouting, coin purchases, roster-size expansion, gift receipt
 * and gift listing, each written as a generator class with a nested enumerator whose MoveNext is a
 * hand-written state machine. Most steps put a request address in the shared owner.url, start one
 * of the owner's request coroutines, and yield that Coroutine so the caller waits for it. When it
 * resumes, the step reads the static dataControlScript.result (1 means success) and the reply text
 * in owner.www, then updates the shared user, present, m_player and scout data. The order matters:
 * url must be set before the request starts, and www and result are only read after it has
 * finished. ReceivedPresentParse then chains item, player and user refreshes and one popup per new
 * formation, depending on flags that the present checks leave on the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class dataControlScript : DataControlBase
{
    /// <summary>
    /// Generator for a step that turns the last scout reply in owner.www into player data; it sends
    /// no request of its own. It copies its two arguments into a new enumerator on each
    /// enumeration, so each enumeration starts again from the first step.
    /// </summary>
    [Serializable]
    internal sealed class ScoutPlayerParseGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal int scoutType;

        internal dataControlScript owner;

        public ScoutPlayerParseGenerator(int scoutType, dataControlScript self_)
        {
            this.scoutType = scoutType;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<object> GetEnumerator() => new ScoutPlayerParseEnumerator(scoutType, owner);

        [Serializable]
        internal sealed class ScoutPlayerParseEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            /// <summary>
            /// These are fields rather than locals because the enumerator object keeps its working
            /// values between MoveNext calls.
            /// </summary>
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal System.Collections.Generic.Dictionary<string, object> player;

            internal string now;

            internal System.Collections.Generic.Dictionary<string, object> masterPlayer;

            internal int scoutType;

            internal dataControlScript owner;

            public ScoutPlayerParseEnumerator(int scoutType, dataControlScript self_)
            {
                this.scoutType = scoutType;
                owner = self_;
            }

            /// <summary>
            /// The first call falls through the switch and does all the parsing at once. It then
            /// yields a single null value in state 2. The next call ends the sequence through state
            /// 1.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        YieldDefault(1);
                        return false;
                }

                response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                player = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(response["player"], typeof(System.Collections.Generic.Dictionary<string, object>));
                // Local time is moved by gameControlScript.timeShift seconds. The invariant
                // culture keeps "/" and ":" as literal separators, so every part sits at a fixed
                // character position for the Substring calls below.
                now = System.DateTime.Now.AddSeconds((double)gameControlScript.timeShift).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                // Reorders "MM/dd/yyyy HH:mm:ss" into "yyyy-MM-dd HH:mm:ss". Substring(6,4) is the
                // year, (0,2) the month and (3,2) the day. Substring(10) is " HH:mm:ss" with its
                // leading space, which separates the date from the time. The value replaces
                // whatever create_date the server sent.
                player["create_date"] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(now.Substring(6, 4), "-"), now.Substring(0, 2)), "-"), now.Substring(3, 2)), now.Substring(10));
                // Scout type 0 fills slot 0 of scoutPlayer and is the only path that records
                // scoutEvent. Every other type fills slot 1.
                if (scoutType == 0)
                {
                    masterPlayer = player["m_player"] as System.Collections.Generic.Dictionary<string, object>;
                    dataControlScript.scoutplayerRare = masterPlayer["rare"].ToString();
                    owner.playerParseOne(player);
                    dataControlScript.scoutPlayer[0] = (string)RuntimeServices.Coerce(player["player_unique_id"], typeof(string));
                    // scoutEvent comes from the reply's "success" value parsed as an integer, not
                    // from dataControlScript.result.
                    dataControlScript.scoutEvent = UnityScript.Lang.UnityBuiltins.parseInt(response["success"].ToString());
                    owner.scoutedPlayerPreLoad(masterPlayer["player_id"].ToString());
                }
                else if (dataControlScript.result == 1)
                {
                    // This branch depends on result as left by the request that produced the
                    // reply, because this step sends nothing itself. The reply's player carries a
                    // nested m_player master record, and its rare and player_id values are used.
                    masterPlayer = player["m_player"] as System.Collections.Generic.Dictionary<string, object>;
                    dataControlScript.scoutplayerRare = masterPlayer["rare"].ToString();
                    owner.playerParseOne(player);
                    dataControlScript.scoutPlayer[1] = (string)RuntimeServices.Coerce(player["player_unique_id"], typeof(string));
                    owner.scoutedPlayerPreLoad(masterPlayer["player_id"].ToString());
                }
                else
                {
                    // Here the reply's player is treated as a master record itself and stored in
                    // m_player under its own player_id. An existing entry with that id is kept as
                    // it is. The slot and the preload both use player_id, because there is no
                    // player_unique_id in this shape.
                    if (!DataControlBase.m_player.ContainsKey(player["player_id"]))
                    {
                        DataControlBase.m_player[player["player_id"]] = player;
                    }
                    dataControlScript.scoutPlayer[1] = (string)RuntimeServices.Coerce(player["player_id"], typeof(string));
                    owner.scoutedPlayerPreLoad(player["player_id"].ToString());
                }

                // Yields one null value; the following call finishes in state 2.
                return YieldDefault(2);
            }
        }
    }

    /// <summary>
    /// Generator for reporting a coin purchase and its receipt to the purchase server, then adding
    /// the coins to the local balance.
    /// </summary>
    [Serializable]
    internal sealed class SendPurchaseCoinGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int coin;

        internal string receipt;

        internal dataControlScript owner;

        public SendPurchaseCoinGenerator(int coin, string receipt, dataControlScript self_)
        {
            this.coin = coin;
            this.receipt = receipt;
            owner = self_;
        }

        /// <summary>
        /// Each enumeration gets a new enumerator holding copies of coin, receipt and owner.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendPurchaseCoinEnumerator(coin, receipt, owner);

        [Serializable]
        internal sealed class SendPurchaseCoinEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal int coin;

            internal string receipt;

            internal dataControlScript owner;

            public SendPurchaseCoinEnumerator(int coin, string receipt, dataControlScript self_)
            {
                this.coin = coin;
                this.receipt = receipt;
                owner = self_;
            }

            /// <summary>
            /// State 2 is entered after the request coroutine has finished. Every path then ends by
            /// moving to state 1, which returns false from then on.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Only a successful request changes the balance. On failure the user data
                        // is left unchanged and the step simply ends.
                        if (dataControlScript.result == 1)
                        {
                            // The new balance is the local fb_point plus coin, stored back as a
                            // string. For example, "120" plus 50 becomes "170". The parsed reply
                            // does not feed into it. Afterwards statusWindowInit is sent so that
                            // components on the owner's object can redraw.
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"] = (UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) + coin).ToString();
                            owner.SendMessage("statusWindowInit");
                        }
                        YieldDefault(1);
                        return false;
                }

                // sendRequestsToServer takes no arguments, so the address reaches it through
                // owner.url. The address carries the user id, the coin amount, the receipt and the
                // debugMode flag as the sandbox value.
                owner.url = RuntimeServices.op_Addition(owner.purchaseUrl + "index/purchaseCoin?user_id=" + dataControlScript.userID + "&coin=", coin) + "&receipt=" + receipt + "&sandbox=" + dataControlScript.debugMode;
                // Yields the request's Coroutine so that the caller's yield waits for the whole
                // request before state 2 runs.
                return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Same flow as SendPurchaseCoinGenerator, but the purchase address also carries an order id
    /// and a JSON string.
    /// </summary>
    [Serializable]
    internal sealed class SendPurchaseCoinOrderGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int coin;

        internal string receipt;

        internal string orderId;

        internal string json;

        internal dataControlScript owner;

        public SendPurchaseCoinOrderGenerator(int coin, string receipt, string order_id, string json, dataControlScript self_)
        {
            this.coin = coin;
            this.receipt = receipt;
            orderId = order_id;
            this.json = json;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendPurchaseCoinOrderEnumerator(coin, receipt, orderId, json, owner);

        [Serializable]
        internal sealed class SendPurchaseCoinOrderEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal int coin;

            internal string receipt;

            internal string orderId;

            internal string json;

            internal dataControlScript owner;

            public SendPurchaseCoinOrderEnumerator(int coin, string receipt, string order_id, string json, dataControlScript self_)
            {
                this.coin = coin;
                this.receipt = receipt;
                orderId = order_id;
                this.json = json;
                owner = self_;
            }

            /// <summary>
            /// On success the balance is raised by coin, exactly as in the plain purchase step.
            /// Failure leaves it unchanged.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"] = (UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) + coin).ToString();
                            owner.SendMessage("statusWindowInit");
                        }
                        YieldDefault(1);
                        return false;
                }

                // The receipt, order id and JSON are appended exactly as passed in, after the same
                // user, coin and sandbox values.
                owner.url = RuntimeServices.op_Addition(owner.purchaseUrl + "index/purchaseCoin?user_id=" + dataControlScript.userID + "&coin=", coin) + "&receipt=" + receipt + "&order_id=" + orderId + "&json=" + json + "&sandbox=" + dataControlScript.debugMode;
                return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that asks the server to set new fb_point and max_player_cnt values, computed
    /// locally, then stores the values the server returns.
    /// </summary>
    [Serializable]
    internal sealed class SendExpandMaxPlayerAddNumGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal int addNum;

        internal dataControlScript owner;

        public SendExpandMaxPlayerAddNumGenerator(int addNum, dataControlScript self_)
        {
            this.addNum = addNum;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendExpandMaxPlayerAddNumEnumerator(addNum, owner);

        [Serializable]
        internal sealed class SendExpandMaxPlayerAddNumEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal int fbPoint;

            internal int maxPlayerCnt;

            internal System.Collections.Generic.Dictionary<string, object> response;

            internal System.Collections.Generic.Dictionary<string, object> data;

            internal int addNum;

            internal dataControlScript owner;

            public SendExpandMaxPlayerAddNumEnumerator(int addNum, dataControlScript self_)
            {
                this.addNum = addNum;
                owner = self_;
            }

            /// <summary>
            /// The new values are computed and sent on the first call. Local user data changes only
            /// in state 2, and only after a successful request.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The stored values are the parsed JSON objects from the reply's "data"
                        // section, not strings, so later code that calls ToString on them still
                        // works.
                        if (dataControlScript.result == 1)
                        {
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            data = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(response["data"], typeof(System.Collections.Generic.Dictionary<string, object>));
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"] = data["fb_point"];
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["max_player_cnt"] = data["max_player_cnt"];
                        }
                        YieldDefault(1);
                        return false;
                }

                // Costs one point and raises the limit by addNum. For example, fb_point "10",
                // max_player_cnt "40" and addNum 5 send fb_point=9 and max_player_cnt=45. Neither
                // value is checked against a range before sending.
                fbPoint = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString()) - 1;
                maxPlayerCnt = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["max_player_cnt"].ToString()) + addNum;
                // This request goes to serverUrl, not to purchaseUrl.
                owner.url = owner.serverUrl + "user/updateParam?user_id=" + dataControlScript.userID + "&fb_point=" + fbPoint + "&max_player_cnt=" + maxPlayerCnt;
                return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that asks the server to raise the player limit and takes both counters from its
    /// reply, leaving the amounts to the server.
    /// </summary>
    [Serializable]
    internal sealed class SendExpandMaxPlayerGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal dataControlScript owner;

        public SendExpandMaxPlayerGenerator(dataControlScript self_) => owner = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendExpandMaxPlayerEnumerator(owner);

        [Serializable]
        internal sealed class SendExpandMaxPlayerEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal dataControlScript owner;

            public SendExpandMaxPlayerEnumerator(dataControlScript self_) => owner = self_;

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            // Unlike the AddNum variant, fb_point and max_player_cnt are read from
                            // the top level of the reply rather than from a "data" object.
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"] = response["fb_point"];
                            ((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["max_player_cnt"] = response["max_player_cnt"];
                        }
                        YieldDefault(1);
                        return false;
                }

                // Only the user id is sent.
                owner.url = owner.serverUrl + "user/addMaxPlayer?user_id=" + dataControlScript.userID;
                return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that claims one gift by its sequence id and then processes what it contained.
    /// </summary>
    [Serializable]
    internal sealed class SendReceivePresentGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal string seqId;

        internal dataControlScript owner;

        public SendReceivePresentGenerator(string seq_id, dataControlScript self_)
        {
            seqId = seq_id;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendReceivePresentEnumerator(seqId, owner);

        [Serializable]
        internal sealed class SendReceivePresentEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal string seqId;

            internal dataControlScript owner;

            public SendReceivePresentEnumerator(string seq_id, dataControlScript self_)
            {
                seqId = seq_id;
                owner = self_;
            }

            /// <summary>
            /// State 2 follows the request and state 3 follows the contents parse. A failed request
            /// ends at state 2 and leaves present untouched.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            // The gift is removed from the local present collection before its
                            // contents are parsed, so it is no longer listed even while the parse
                            // is still running.
                            dataControlScript.present.Remove(seqId);
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            // Waits for receivedPresentParse to finish before ending, so the
                            // caller's yield covers the whole follow-up chain.
                            return Yield(3, owner.StartCoroutine_Auto(owner.receivedPresentParse(response)));
                        }
                        YieldDefault(1);
                        return false;
                    case 3:
                        YieldDefault(1);
                        return false;
                }

                owner.url = owner.serverUrl + "present/receivePresent?user_id=" + dataControlScript.userID + "&seq_id=" + seqId;
                // Uses multiSendRequestsToServer, unlike the purchase steps, which use
                // sendRequestsToServer.
                return Yield(2, owner.StartCoroutine(owner.multiSendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that claims all gifts in one bulk request, with the clear screen shown during the
    /// request.
    /// </summary>
    [Serializable]
    internal sealed class SendReceivePresentAllGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal dataControlScript owner;

        public SendReceivePresentAllGenerator(dataControlScript self_) => owner = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendReceivePresentAllEnumerator(owner);

        [Serializable]
        internal sealed class SendReceivePresentAllEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal dataControlScript owner;

            public SendReceivePresentAllEnumerator(dataControlScript self_) => owner = self_;

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            // On success every local gift entry is dropped, then the reply is
                            // parsed and handled like a single claim.
                            dataControlScript.present.Clear();
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            return Yield(3, owner.StartCoroutine_Auto(owner.receivedPresentParse(response)));
                        }
                        YieldDefault(1);
                        return false;
                    // Runs only after a successful bulk claim and its parse have finished, and
                    // activates the clear screen again. A failed request ends in state 2 without
                    // this second call.
                    case 3:
                        ((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).clearScreen.gameObject.SetActive(true);
                        YieldDefault(1);
                        return false;
                }

                ((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).clearScreen.gameObject.SetActive(true);
                // The clear screen was activated just above, before the request was sent.
                owner.url = owner.serverUrl + "present/receivePresentBulk?user_id=" + dataControlScript.userID;
                return Yield(2, owner.StartCoroutine(owner.multiSendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that applies a gift reply and then refreshes only the data the gifts changed,
    /// retrying each refresh until it succeeds.
    /// </summary>
    [Serializable]
    internal sealed class ReceivedPresentParseGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal System.Collections.Generic.Dictionary<string, object> resultObj;

        internal dataControlScript owner;

        public ReceivedPresentParseGenerator(System.Collections.Generic.Dictionary<string, object> resultObj, dataControlScript self_)
        {
            this.resultObj = resultObj;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new ReceivedPresentParseEnumerator(resultObj, owner);

        [Serializable]
        internal sealed class ReceivedPresentParseEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.List<object> presents;

            internal int index;

            internal System.Collections.Generic.Dictionary<string, object> presentItem;

            internal System.Collections.Generic.Dictionary<string, object> userResponse;

            internal string formKey;

            internal System.Collections.Generic.Dictionary<string, object> formData;

            internal string newFormIds;

            /// <summary>
            /// Walks presentNewFormation across several MoveNext calls, one formation popup at a
            /// time.
            /// </summary>
            internal System.Collections.IEnumerator formEnumerator;

            internal System.Collections.Generic.Dictionary<string, object> resultObj;

            internal dataControlScript owner;

            public ReceivedPresentParseEnumerator(System.Collections.Generic.Dictionary<string, object> resultObj, dataControlScript self_)
            {
                this.resultObj = resultObj;
                owner = self_;
            }

            /// <summary>
            /// States come in pairs: 2/3 for items, 4/5 for players and 6/7 for the user. The even
            /// state checks the result, and the odd one resends after a one-frame yield. For
            /// example, if the item request fails, the next call is state 3, which sends getItem
            /// again and returns to state 2. This repeats until result is 1. State 8 follows each
            /// formation popup.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // After the item refresh succeeds, the chain moves on to the player refresh,
                    // the user refresh and the popups, skipping any whose flag is not set.
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            return requestPlayer();
                        }
                        // Yields null once; the next call in state 3 retries the item request.
                        return YieldDefault(3);
                    case 3:
                        return Yield(2, owner.StartCoroutine_Auto(owner.sendGetItem()));
                    // The player refresh succeeded, so the chain continues with the user refresh.
                    case 4:
                        if (dataControlScript.result == 1)
                        {
                            return requestUser();
                        }
                        return YieldDefault(5);
                    case 5:
                        return Yield(4, owner.StartCoroutine_Auto(owner.sendGetPlayer(true)));
                    // On success the user reply is applied through setUserInfoWithLeagueId before
                    // the new formations are shown.
                    case 6:
                        if (dataControlScript.result == 1)
                        {
                            userResponse = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            owner.setUserInfoWithLeagueId(userResponse);
                            return showNewFormations();
                        }
                        return YieldDefault(7);
                    case 7:
                        return Yield(6, owner.StartCoroutine_Auto(owner.sendGetUser(dataControlScript.userID, true)));
                    // Runs after one new-formation popup's coroutine ends, and records that
                    // formation's form_id before the next one is shown.
                    case 8:
                        // Keeps a comma-separated list of ids in PlayerPrefs. For example, "3,7"
                        // with form_id 12 becomes "3,7,12". With no key yet, the list is just
                        // "12". Ids are appended without checking whether they are already there.
                        if (PlayerPrefs.HasKey("newForm_ids"))
                        {
                            newFormIds = PlayerPrefs.GetString("newForm_ids");
                            newFormIds = RuntimeServices.op_Addition(RuntimeServices.op_Addition(newFormIds, ","), formData["form_id"].ToString());
                            PlayerPrefs.SetString("newForm_ids", newFormIds);
                        }
                        else
                        {
                            PlayerPrefs.SetString("newForm_ids", formData["form_id"].ToString());
                        }
                        return nextNewFormation();
                }

                // The four flags are cleared so that only the checks made on this reply decide
                // which refreshes follow.
                owner.userFlag = false;
                owner.playerFlag = false;
                owner.itemFlag = false;
                owner.formFlag = false;
                // Cleared so that only formations from this reply are queued for popups.
                dataControlScript.presentNewFormation.Clear();
                // The reply can take three shapes: a single formation gift at the top level, one
                // gift object under "present", or a list of gifts under "present". The type test
                // is exact, so any other type of "present" value goes down the list path.
                if (resultObj.ContainsKey("form"))
                {
                    owner.presentFormCheck(resultObj);
                }
                else if (RuntimeServices.EqualityOperator(resultObj["present"].GetType(), typeof(System.Collections.Generic.Dictionary<string, object>)))
                {
                    owner.presentCheck((System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(resultObj["present"], typeof(System.Collections.Generic.Dictionary<string, object>)));
                }
                else
                {
                    // If "present" is neither an exact Dictionary nor a List, the as cast gives
                    // null and presents.Count throws.
                    presents = resultObj["present"] as System.Collections.Generic.List<object>;
                    for (index = 0; index < presents.Count; index++)
                    {
                        presentItem = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(presents[index], typeof(System.Collections.Generic.Dictionary<string, object>));
                        if (presentItem.ContainsKey("form"))
                        {
                            owner.presentFormCheck(presentItem);
                        }
                        else
                        {
                            owner.presentCheck(presentItem);
                        }
                        if (owner.itemFlag && owner.playerFlag && owner.userFlag && owner.formFlag && !owner.formFlag)
                        {
                            break;
                        }
                    }
                }
                // The item refresh runs first. Otherwise requestPlayer picks the next refresh that
                // is needed.
                if (owner.itemFlag)
                {
                    return Yield(2, owner.StartCoroutine_Auto(owner.sendGetItem()));
                }
                return requestPlayer();
            }

            /// <summary>
            /// Each helper returns the result of the Yield or the next helper. This lets both the
            /// first call and the retry states share one routing order: items, then players, then
            /// the user, then formations.
            /// </summary>
            private bool requestPlayer()
            {
                if (owner.playerFlag)
                {
                    return Yield(4, owner.StartCoroutine_Auto(owner.sendGetPlayer(true)));
                }
                return requestUser();
            }

            /// <summary>
            /// sendGetUser is passed the static userID, so the refresh covers the current player.
            /// </summary>
            private bool requestUser()
            {
                if (owner.userFlag)
                {
                    return Yield(6, owner.StartCoroutine_Auto(owner.sendGetUser(dataControlScript.userID, true)));
                }
                return showNewFormations();
            }

            /// <summary>
            /// The loading panel is hidden whether or not any formations follow. With formFlag
            /// unset, the whole chain ends here without cashFormation.
            /// </summary>
            private bool showNewFormations()
            {
                NGUITools.SetActive(((UIControlScript)owner.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
                if (!owner.formFlag)
                {
                    YieldDefault(1);
                    return false;
                }
                // The enumerator is created once and then advanced by nextNewFormation on each
                // return from a popup.
                formEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.presentNewFormation);
                return nextNewFormation();
            }

            /// <summary>
            /// Moves to the next queued formation. Once the queue is used up, it calls
            /// cashFormation a single time and ends the sequence.
            /// </summary>
            private bool nextNewFormation()
            {
                if (formEnumerator.MoveNext())
                {
                    formKey = (string)RuntimeServices.Coerce(formEnumerator.Current, typeof(string));
                    // The key is looked up in the static form table. formData is kept so that
                    // state 8 can read its form_id after the popup.
                    formData = dataControlScript.form[formKey] as System.Collections.Generic.Dictionary<string, object>;
                    UnityScript.Lang.UnityRuntimeServices.Update(formEnumerator, formKey);
                    // The popup coroutine comes from the presentBoxControlScript on the owner's
                    // object. The sequence waits for it, so popups appear one after another.
                    return Yield(8, owner.StartCoroutine_Auto(((presentBoxControlScript)owner.gameObject.GetComponent(typeof(presentBoxControlScript))).presentOpenNewFormationPopUp(formKey)));
                }
                owner.gameControl.cashFormation();
                YieldDefault(1);
                return false;
            }
        }
    }

    /// <summary>
    /// Generator that fetches the item list and waits until itemParse has applied it.
    /// </summary>
    [Serializable]
    internal sealed class SendGetItemGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal dataControlScript owner;

        public SendGetItemGenerator(dataControlScript self_) => owner = self_;

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendGetItemEnumerator(owner);

        [Serializable]
        internal sealed class SendGetItemEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> response;

            internal dataControlScript owner;

            public SendGetItemEnumerator(dataControlScript self_) => owner = self_;

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // A failed request ends in state 2 without parsing. ReceivedPresentParse
                        // still checks result afterwards and retries.
                        if (dataControlScript.result == 1)
                        {
                            response = MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.Dictionary<string, object>;
                            // The reply is a JSON object passed to itemParse, and state 3 ends the
                            // sequence once that parse finishes.
                            return Yield(3, owner.StartCoroutine_Auto(owner.itemParse(response)));
                        }
                        YieldDefault(1);
                        return false;
                    case 3:
                        YieldDefault(1);
                        return false;
                }

                // Like the gift claims, this request goes through multiSendRequestsToServer.
                owner.url = owner.serverUrl + "item/getItem?user_id=" + dataControlScript.userID;
                return Yield(2, owner.StartCoroutine(owner.multiSendRequestsToServer()));
            }
        }
    }

    /// <summary>
    /// Generator that fetches the gift list, with the flag choosing which request coroutine
    /// performs the fetch.
    /// </summary>
    [Serializable]
    internal sealed class SendGetPresentGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal bool isAsync;

        internal dataControlScript owner;

        public SendGetPresentGenerator(bool @async, dataControlScript self_)
        {
            isAsync = @async;
            owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new SendGetPresentEnumerator(isAsync, owner);

        [Serializable]
        internal sealed class SendGetPresentEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal bool isAsync;

            internal dataControlScript owner;

            public SendGetPresentEnumerator(bool @async, dataControlScript self_)
            {
                isAsync = @async;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    // Both request paths come back here and are handled identically, so the two
                    // states differ only in which coroutine ran.
                    case 2:
                    case 3:
                        if (dataControlScript.result == 1)
                        {
                            // This reply is parsed as a JSON array, not an object. presentParse is
                            // started but not waited for, so statusWindowInit is sent as soon as
                            // presentParse first yields or finishes.
                            owner.StartCoroutine_Auto(owner.presentParse(MiniJSON_pksc.Json.Deserialize(owner.www.text) as System.Collections.Generic.List<object>));
                            owner.SendMessage("statusWindowInit");
                        }
                        YieldDefault(1);
                        return false;
                }

                owner.url = owner.serverUrl + "present/getPresent?user_id=" + dataControlScript.userID;
                // When isAsync is false, sendRequestsToServerAsync is used (state 3). When it is
                // true, sendRequestsToServer is used (state 2).
                if (!isAsync)
                {
                    return Yield(3, owner.StartCoroutine(owner.sendRequestsToServerAsync()));
                }
                return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
            }
        }
    }

    [Serializable]
    internal sealed partial class LeagueHighlightGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// These fields hold the user id, league id, league number and mode for one request. Each
        /// enumeration receives copies of them.
        /// </summary>
        internal string userId;

        internal string leagueID;

        internal string leagueNumber;

        internal int leagueMode;

        internal dataControlScript owner;

        public LeagueHighlightGenerator(string user_id, string leagueID, string leagueNumber, int leagueMode, dataControlScript self_)
        {
            userId = user_id;
            this.leagueID = leagueID;
            this.leagueNumber = leagueNumber;
            this.leagueMode = leagueMode;
            owner = self_;
        }

        /// <summary>
        /// Each enumeration gets a new LeagueHighlightEnumerator built from copies of the five
        /// stored values.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new LeagueHighlightEnumerator(userId, leagueID, leagueNumber, leagueMode, owner);
    }
}
