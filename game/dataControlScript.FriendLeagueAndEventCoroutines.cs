using System.Collections.Generic;
using MiniJSON_pksc;
using UnityEngine;
using System;
using System.Collections;
using Object = UnityEngine.Object;

public partial class dataControlScript : DataControlBase
{
    internal sealed partial class SendGetFinalGameHighlightGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal sealed partial class SendGetFinalGameHighlightEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// State 0 builds the request and yields the started coroutine, and Unity resumes here
            /// in state 2 once it has finished. YieldDefault(1) before returning false parks the
            /// enumerator in state 1, which falls to default, so any later MoveNext also returns
            /// false and the request is never repeated.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The reset comes before the request, so a failed call leaves an empty
                        // dictionary here instead of the previous highlight.
                        pokeLeaguerFinalResult = new Dictionary<string, object>();
                        // leaguerId is appended as the friend_league_id value exactly as given.
                        owner.url = ((((owner.serverUrl + "FriendLeague/getTournamentLastHighlight?user_id=") + userID) + "&friend_league_id=") + leaguerId);
                        // The request coroutine takes no URL argument, so owner.url has to be set
                        // just before it starts; Yield stores 2 as the state to resume in.
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        // result is read only after the request has finished, and only 1 counts as
                        // success; any other value keeps the empty dictionary from state 0.
                        if (result == 1)
                        {
                            // Json.Deserialize returns object, and the as cast gives null rather
                            // than throwing when the body is not a JSON object.
                            pokeLeaguerFinalResult = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Fetches the user's FriendLeague missions into pokeleaguerCampaign with a single request. The
    /// generator only holds owner and passes it to a fresh Enumerator on each GetEnumerator call,
    /// so every enumeration starts again from state 0.
    /// </summary>
    [Serializable]
    internal sealed class SetnGetPokeleaguerCampaignGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public SetnGetPokeleaguerCampaignGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            /// <summary>
            /// Two-step machine: state 0 sends getUserMission for userID, and state 2 stores the
            /// parsed reply once Unity has waited for the request.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Emptied first so that readers never see missions from an earlier call
                        // after this one fails.
                        pokeleaguerCampaign = new Dictionary<string, object>();
                        owner.url = ((owner.serverUrl + "FriendLeague/getUserMission?user_id=") + userID);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        // On failure the empty dictionary stays in place and the loading panel is
                        // not touched, unlike the multi variant below.
                        if (result == 1)
                        {
                            pokeleaguerCampaign = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Chained loader that runs four server steps strictly in order: getUserMatch(true),
    /// getDeckMulti, the mission request through multiSendRequestsToServer, and finally
    /// getUserFriendLeague. Each step starts only after the one before it has finished and reported
    /// success in result.
    /// </summary>
    [Serializable]
    internal sealed class SetnGetPokeleaguerCampaignMultiGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public SetnGetPokeleaguerCampaignMultiGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Holds the parsed getUserFriendLeague reply as a field so that it survives the state
            /// switch before it is copied to userFriendLeague.
            /// </summary>
            internal Dictionary<string, object> friendLeague;
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            /// <summary>
            /// States 2 to 4 each check result from the step just finished and stop the chain at
            /// the first failure, so no later request runs after an earlier one failed. Example: if
            /// getDeckMulti sets result to 0, state 3 hides the panel and ends, and neither mission
            /// nor friend-league URL is ever built.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Reset before the chain starts, so every early stop below leaves
                        // pokeleaguerCampaign empty.
                        pokeleaguerCampaign = new Dictionary<string, object>();
                        // getUserMatch and getDeckMulti are owner coroutines started directly;
                        // state 2 and state 3 read result right after each of them finishes.
                        return Yield(2, owner.StartCoroutine_Auto(owner.getUserMatch(true)));
                    case 2:
                        if (result != 1)
                        {
                            // On failure the loading panel on the UIControlScript of the same
                            // GameObject is deactivated, and the enumerator ends in state 1.
                            NGUITools.SetActive(owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                            YieldDefault(1);
                            return false;
                        }
                        return Yield(3, owner.StartCoroutine_Auto(owner.getDeckMulti()));
                    case 3:
                        if (result != 1)
                        {
                            NGUITools.SetActive(owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                            YieldDefault(1);
                            return false;
                        }
                        // The mission URL is built only after both earlier steps succeeded, and
                        // unlike the single-call generator it goes through
                        // multiSendRequestsToServer.
                        owner.url = ((owner.serverUrl + "FriendLeague/getUserMission?user_id=") + userID);
                        return Yield(4, owner.StartCoroutine(owner.multiSendRequestsToServer()));
                    case 4:
                        if (result != 1)
                        {
                            NGUITools.SetActive(owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                            YieldDefault(1);
                            return false;
                        }
                        // No success check here: reaching this line already means state 4 saw
                        // result equal to 1.
                        pokeleaguerCampaign = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        owner.url = ((owner.serverUrl + "FriendLeague/getUserFriendLeague?user_id=") + userID);
                        // The last request uses the plain sendRequestsToServer and overwrites
                        // owner.url, which is safe here only because the mission reply has already
                        // been parsed.
                        return Yield(5, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 5:
                        // A failed last step does not hide the loading panel and leaves
                        // userFriendLeague with its previous value, while pokeleaguerCampaign is
                        // already filled from state 4.
                        if (result == 1)
                        {
                            friendLeague = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                            userFriendLeague = friendLeague;
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Sends the invite pair kept in PlayerPrefs to EventInvitePresent/getInvitePresent: the
    /// current user's invite_id and os_id as the friend side, and the stored source_invite_id and
    /// source_os_id as the source side. The stored keys are deleted after the request whatever its
    /// result.
    /// </summary>
    [Serializable]
    internal sealed class SendGetWebInvitedCampaignGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public SendGetWebInvitedCampaignGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Copies of the four URL parameters, kept as fields so they stay available after state
            /// 0 yields.
            /// </summary>
            internal string friendInviteId;
            internal string friendOsId;
            internal string sourceInviteId;
            internal string sourceOsId;
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // All three keys must exist; if any one is missing the enumerator ends at
                        // once, sends nothing and leaves PlayerPrefs unchanged.
                        if (!PlayerPrefs.HasKey("customURLLunch") || !PlayerPrefs.HasKey("source_invite_id") || !PlayerPrefs.HasKey("source_os_id"))
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // user is hard-cast to a dictionary and must contain invite_id; a missing
                        // key throws KeyNotFoundException from the indexer.
                        friendInviteId = ((Dictionary<string, object>)user)["invite_id"].ToString();
                        friendOsId = os_id;
                        sourceInviteId = PlayerPrefs.GetString("source_invite_id");
                        sourceOsId = PlayerPrefs.GetString("source_os_id");
                        // The parameters are appended in a fixed order, friend pair first and
                        // source pair second, exactly as read.
                        owner.url = ((((((((owner.serverUrl + "EventInvitePresent/getInvitePresent?friend_invite_id=") + friendInviteId) + "&friend_os_id=") + friendOsId) + "&source_invite_id=") + sourceInviteId) + "&source_os_id=") + sourceOsId);
                        // In debugMode the parameters are first shown in an info popup, and the
                        // request waits until that popup coroutine has finished.
                        if (debugMode)
                        {
                            return Yield(2, owner.StartCoroutine_Auto(owner.gameObject.GetComponent<UIControlScript>().openInfoPopUp(((((((languageControlScript.getWord("1591") + friendInviteId) + "&friend_os_id=") + friendOsId) + "\n&source_invite_id=") + sourceInviteId) + "&source_os_id=") + sourceOsId)));
                        }
                        return Yield(3, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        // Reached only after the debug popup; owner.url still holds the URL built
                        // in state 0, so the same request is sent as in the normal path.
                        return Yield(3, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 3:
                        // Both branches delete the same three keys, so a later run finds them
                        // missing and ends early, whether this request succeeded or not.
                        if (result == 1)
                        {
                            PlayerPrefs.DeleteKey("customURLLunch");
                            PlayerPrefs.DeleteKey("source_invite_id");
                            PlayerPrefs.DeleteKey("source_os_id");
                        }
                        else
                        {
                            PlayerPrefs.DeleteKey("customURLLunch");
                            PlayerPrefs.DeleteKey("source_invite_id");
                            PlayerPrefs.DeleteKey("source_os_id");
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Loads supporterEvent/getEvent for userID into japanNationalSupportEvent, which is reset
    /// first so that a failure leaves it empty.
    /// </summary>
    [Serializable]
    internal sealed class GetSupporterEventGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public GetSupporterEventGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        japanNationalSupportEvent = new Dictionary<string, object>();
                        owner.url = ((owner.serverUrl + "supporterEvent/getEvent?user_id=") + userID);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            // Filled only on success; the dictionary from state 0 otherwise stays
                            // empty.
                            japanNationalSupportEvent = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Carries the event and supporter ids from the constructor into each new Enumerator, so the
    /// same generator can be enumerated again with the same arguments.
    /// </summary>
    [Serializable]
    internal sealed class SearchSuppoorterIDGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string supporterEventId;
        internal string supporterId;
        internal dataControlScript owner;

        public SearchSuppoorterIDGenerator(string supporter_event_id, string supporter_id, dataControlScript self_)
        {
            supporterEventId = supporter_event_id;
            supporterId = supporter_id;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(supporterEventId, supporterId, owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal string supporterEventId;
            internal string supporterId;
            internal dataControlScript owner;

            public Enumerator(string supporter_event_id, string supporter_id, dataControlScript self_)
            {
                supporterEventId = supporter_event_id;
                supporterId = supporter_id;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Reset first, so callers can tell a failed search by the empty
                        // dictionary.
                        searchedSuppoorterID = new Dictionary<string, object>();
                        // Both ids are appended after user_id as given, in the order event first,
                        // supporter second.
                        owner.url = ((((((owner.serverUrl + "supporterEvent/searchSupporter?user_id=") + userID) + "&supporter_event_id=") + supporterEventId) + "&supporter_id=") + supporterId);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            searchedSuppoorterID = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                            // The reply is tagged with the event id it was searched under; on
                            // failure the dictionary stays empty and has no such key.
                            searchedSuppoorterID["supporter_event_id"] = supporterEventId;
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Sends one cooperate action for a supporter event to a target given by os id and user id. The
    /// reply body is never parsed, so callers learn the outcome only through result.
    /// </summary>
    [Serializable]
    internal sealed class CooperateExecGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string supporterEventId;
        internal string toOsId;
        internal string toUserId;
        internal string cooperationType;
        internal dataControlScript owner;

        public CooperateExecGenerator(
            string supporter_event_id,
            string to_os_id,
            string to_user_id,
            string cooperation_type,
            dataControlScript        self_)
        {
            supporterEventId = supporter_event_id;
            toOsId = to_os_id;
            toUserId = to_user_id;
            cooperationType = cooperation_type;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(supporterEventId, toOsId, toUserId, cooperationType, owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal string supporterEventId;
            internal string toOsId;
            internal string toUserId;
            internal string cooperationType;
            internal dataControlScript owner;

            public Enumerator(
                string supporter_event_id,
                string to_os_id,
                string to_user_id,
                string cooperation_type,
                dataControlScript        self_)
            {
                supporterEventId = supporter_event_id;
                toOsId = to_os_id;
                toUserId = to_user_id;
                cooperationType = cooperation_type;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // The four caller strings are appended in this fixed order after user_id;
                        // the request goes through multiSendRequestsToServer.
                        owner.url = ((((((((((owner.serverUrl + "supporterEvent/cooperate?user_id=") + userID) + "&supporter_event_id=") + supporterEventId) + "&to_os_id=") + toOsId) + "&to_user_id=") + toUserId) + "&cooperation_type=") + cooperationType);
                        return Yield(2, owner.StartCoroutine(owner.multiSendRequestsToServer()));
                    case 2:
                        // Only a failure hides the loading panel here; on success the panel is
                        // left as it is.
                        if (result != 1)
                        {
                            NGUITools.SetActive(owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Loads the cooperation friend list of one supporter event into supporterFriendList, tagging
    /// every entry with that event id.
    /// </summary>
    [Serializable]
    internal sealed class GetSupporterFriendListGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string supporterEventId;
        internal dataControlScript owner;

        public GetSupporterFriendListGenerator(string supporter_event_id, dataControlScript self_)
        {
            supporterEventId = supporter_event_id;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(supporterEventId, owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// The loop variables are fields rather than locals, since all the enumerator's working
            /// data lives on the object between MoveNext calls.
            /// </summary>
            internal List<object> friendList;
            internal Dictionary<string, object> friend;
            internal IEnumerator friendEnumerator;
            internal string supporterEventId;
            internal dataControlScript owner;

            public Enumerator(string supporter_event_id, dataControlScript self_)
            {
                supporterEventId = supporter_event_id;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Reset first, so on failure supporterFriendList is an empty list rather
                        // than the list of another event.
                        supporterFriendList = new List<object>();
                        owner.url = ((((owner.serverUrl + "supporterEvent/getCooperationFriendList?user_id=") + userID) + "&supporter_event_id=") + supporterEventId);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            // The reply is expected to be a JSON array whose items are objects;
                            // the cast below is a hard cast and throws InvalidCastException on any
                            // other item.
                            friendList = (Json.Deserialize(owner.www.text) as List<object>);
                            friendEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(friendList);
                            while (friendEnumerator.MoveNext())
                            {
                                friend = (Dictionary<string, object>)friendEnumerator.Current;
                                // Each friend is tagged before being appended. Example: with
                                // supporterEventId "3" and a reply of two friends,
                                // supporterFriendList ends with two dictionaries, each having
                                // supporter_event_id set to "3".
                                friend["supporter_event_id"] = supporterEventId;
                                UnityScript.Lang.UnityRuntimeServices.Update(friendEnumerator, friend);
                                supporterFriendList.Add(friend);
                                UnityScript.Lang.UnityRuntimeServices.Update(friendEnumerator, friend);
                            }
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Loads bingo/getRookieBingo for userID into the shared bingoData, the same field that the
    /// normal bingo and entry calls also reset.
    /// </summary>
    [Serializable]
    internal sealed class GetRookieBingoDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public GetRookieBingoDataGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // bingoData must already be non-null, since Clear is called on it. Clear
                        // empties the old dictionary object before a new one replaces the field,
                        // so any code still holding the old reference also sees it empty.
                        bingoData.Clear();
                        bingoData = new Dictionary<string, object>();
                        owner.url = ((owner.serverUrl + "bingo/getRookieBingo?user_id=") + userID);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            // On failure bingoData stays the fresh empty dictionary from state 0.
                            bingoData = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as the rookie loader but against bingo/getBingo, writing to the same bingoData
    /// field.
    /// </summary>
    [Serializable]
    internal sealed class GetBingoDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public GetBingoDataGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Emptied the same way as in the rookie loader, so a failed load never
                        // leaves old board data behind.
                        bingoData.Clear();
                        bingoData = new Dictionary<string, object>();
                        owner.url = ((owner.serverUrl + "bingo/getBingo?user_id=") + userID);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            bingoData = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Enters the user into the bingo given by bingo_id. It empties bingoData and never refills it,
    /// so the field stays empty until a bingo loader runs again.
    /// </summary>
    [Serializable]
    internal sealed class EntryBingoGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string bingoId;
        internal dataControlScript owner;

        public EntryBingoGenerator(string bingo_id, dataControlScript self_)
        {
            bingoId = bingo_id;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(bingoId, owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal string bingoId;
            internal dataControlScript owner;

            public Enumerator(string bingo_id, dataControlScript self_)
            {
                bingoId = bingo_id;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        bingoData.Clear();
                        bingoData = new Dictionary<string, object>();
                        // bingo_id is appended after user_id as passed to the constructor.
                        owner.url = ((((owner.serverUrl + "bingo/entryBingo?user_id=") + userID) + "&bingo_id=") + bingoId);
                        // Uses multiSendRequestsToServer, like the other calls that change server
                        // state.
                        return Yield(2, owner.StartCoroutine(owner.multiSendRequestsToServer()));
                    case 2:
                        // Only a failure hides the loading panel; the reply body is not read in
                        // either case.
                        if (result != 1)
                        {
                            NGUITools.SetActive(owner.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Loads other/getOtherData into otherTopData without any user parameter.
    /// </summary>
    [Serializable]
    internal sealed class GetOtherTopDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public GetOtherTopDataGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        otherTopData = new Dictionary<string, object>();
                        // The URL ends in a bare "?" and goes to sendRequestsToServerNoParam, the
                        // only request variant of that kind used in these generators.
                        owner.url = (owner.serverUrl + "other/getOtherData?");
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServerNoParam()));
                    case 2:
                        if (result == 1)
                        {
                            // Filled only on success; otherwise the empty dictionary set above
                            // remains.
                            otherTopData = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                        }
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Loads choice/getChoice for userID and indexes the returned choices by id in enqueteTopData.
    /// </summary>
    [Serializable]
    internal sealed class GetEnqueteTopDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal dataControlScript owner;

        public GetEnqueteTopDataGenerator(dataControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new Enumerator(owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// response, choiceList, choice and choiceEnumerator are fields so the parse loop state
            /// lives on the enumerator like the rest of its data.
            /// </summary>
            internal Dictionary<string, object> response;
            internal List<object> choiceList;
            internal Dictionary<string, object> choice;
            internal IEnumerator choiceEnumerator;
            internal dataControlScript owner;

            public Enumerator(dataControlScript self_)
            {
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 0:
                        // Rebuilt from scratch on every run, so choices from an earlier call never
                        // remain.
                        enqueteTopData = new Dictionary<string, object>();
                        owner.url = ((owner.serverUrl + "choice/getChoice?user_id=") + userID);
                        return Yield(2, owner.StartCoroutine(owner.sendRequestsToServer()));
                    case 2:
                        if (result == 1)
                        {
                            response = (Json.Deserialize(owner.www.text) as Dictionary<string, object>);
                            // The reply must contain choice_list; a missing key throws
                            // KeyNotFoundException, and its items must be objects because of the
                            // hard cast below.
                            choiceList = (List<object>)response["choice_list"];
                            choiceEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(choiceList);
                            while (choiceEnumerator.MoveNext())
                            {
                                choice = (Dictionary<string, object>)choiceEnumerator.Current;
                                // Entries are keyed by the string form of choice_id, so a repeated
                                // id keeps only the last item. Example: items with choice_id 4, 9
                                // and 4 give the keys "4" and "9", with "4" mapping to the third
                                // item.
                                enqueteTopData[choice["choice_id"].ToString()] = choice;
                                UnityScript.Lang.UnityRuntimeServices.Update(choiceEnumerator, choice);
                            }
                        }
                        // Unlike the other generators this one yields once more before ending:
                        // YieldDefault(3) hands Unity a null value, which waits one frame, and
                        // state 3 then finishes in state 1.
                        return YieldDefault(3);
                    case 3:
                        YieldDefault(1);
                        return false;
                    default:
                        return false;
                }
            }
        }
    }
}
