/*
 * Runs the event-screen button handlers of the other menu as generator state machines that Unity
 * drives as coroutines. Most handlers follow one path: await a dataControlScript request, stop
 * unless the static dataControlScript.result is 1, load the event panel under UIControl.otherPanel
 * via loadControlScript, then set up the pressed button's transitionInfos and
 * transitionButtonScript, fill or initialise the panel and run the transition. Every MoveNext
 * switches on _state. The state passed to Yield or YieldDefault is the case the next call resumes
 * in, and state 1 ends the run. The team invite handler awaits CreateItemListGenerator to rebuild
 * its reward cards. The back handler returns from the supporter event to the top window.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class otherControlScript : MonoBehaviour
{
    internal sealed partial class OnTeamInviteButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal sealed partial class OnTeamInviteButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            public override bool MoveNext()
            {
                // State 0 falls to default, which starts the event invite request. Each later case
                // runs after the coroutine yielded by the previous case has finished, walking
                // states 2 to 6.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The static dataControlScript.result is read right after the request
                        // completes. Any value but 1 ends the run at once, before any panel is
                        // loaded.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Yielding the Coroutine that StartCoroutine_Auto returns suspends this
                        // routine until the started one completes. Only then does the next
                        // MoveNext enter case 3.
                        return Yield(3, owner.StartCoroutine_Auto(((loadControlScript)((Component)owner).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("otherTeamInvitePanel", "otherTeamInvitePanel", owner.UIControl.otherPanel, "OTHER")));
                    case 3:
                        // SetTransitionAll is started but not awaited. openUI on
                        // transitionButtonScript must already hold at least two slots, or the two
                        // assignments that follow throw.
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherTeamInvitePanel")).gameObject;
                        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[1] = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherHeaderPanel")).gameObject;
                        // otherTeamInvitePanel is resolved only after the load in state 2 has finished; searching
                        // for the child earlier would return nothing.
                        otherTeamInvitePanel = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherTeamInvitePanel")).transform;
                        ((UILabel)((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherHeaderPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = string.Empty;
                        // Unlike the stamp rally handler, activeWindow is awaited here, so the
                        // panel contents below are filled only after it finishes.
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
                    case 4:
                        temp = 0;
                        // localPosition returns a Vector3 copy, so it is read, its y set to 0 and
                        // written back. Assigning y on the property itself would not compile.
                        pos = ((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel")).transform.localPosition;
                        pos.y = temp;
                        ((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel")).transform.localPosition = pos;
                        temp2 = -18;
                        // clipRange is also a struct copy and gets y = -18. With the zeroed
                        // position above, the scroll view starts at the same offset on every
                        // visit, whatever scroll an earlier visit left behind.
                        cRange = ((UIPanel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
                        cRange.y = temp2;
                        ((UIPanel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = cRange;
                        targetPanel = ((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid")).transform;
                        // eventInvite refers to the same dictionary object as the static field, so
                        // the image_num write below is also visible through
                        // dataControlScript.eventInvite.
                        eventInvite = dataControlScript.eventInvite;
                        ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/hedderAttentionPanel/animPanel/reviewLabel")).gameObject.GetComponent(typeof(UILabel))).text = eventInvite["description"].ToString();
                        // Dates must have the form YYYY-MM-DD hh:mm:ss with a space between date
                        // and time; without the space dates0[1] throws. Year and seconds are
                        // dropped: the text becomes MM, word 230, DD, word 229, a space and hh:mm.
                        dateStr = eventInvite["start_date"].ToString();
                        dates0 = dateStr.Split(char.Parse(" "));
                        dates1 = dates0[0].Split(char.Parse("-"));
                        dates2 = dates0[1].Split(char.Parse(":"));
                        dateStr1 = dates1[1] + languageControlScript.getWord("230") + dates1[2] + languageControlScript.getWord("229") + " " + dates2[0] + ":" + dates2[1];
                        // end_date reuses dates0 to dates2, so dateStr1 must be built before this
                        // split overwrites them.
                        dateStr = eventInvite["end_date"].ToString();
                        dates0 = dateStr.Split(char.Parse(" "));
                        dates1 = dates0[0].Split(char.Parse("-"));
                        dates2 = dates0[1].Split(char.Parse(":"));
                        dateStr2 = dates1[1] + languageControlScript.getWord("230") + dates1[2] + languageControlScript.getWord("229") + " " + dates2[0] + ":" + dates2[1];
                        ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/hedderAttentionPanel/animPanel/daysLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[00172d]" + dateStr1 + "~" + dateStr2;
                        // img_num is copied under the key image_num in the shared dictionary
                        // before the dictionary is passed to bannerReplace.
                        eventInvite["image_num"] = eventInvite["img_num"];
                        // bannerReplace is started without waiting, so the banner may finish after
                        // the rest of the panel and after the transition.
                        owner.StartCoroutine_Auto(((windowGeneratorScript)((Component)owner).gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplace(500, 250, eventInvite, (UISprite)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/bannerPanel/animPanel/banner")).gameObject.GetComponent(typeof(UISprite)), true));
                        // The operating system description picks the store button sprite and word.
                        // Any system whose description lacks Android takes the else branch.
                        if (SystemInfo.operatingSystem.Contains("Android"))
                        {
                            ((UISprite)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreButton")).gameObject.GetComponent(typeof(UISprite))).spriteName = "An_other_friend_app_store_button";
                            ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("940");
                        }
                        else
                        {
                            ((UISprite)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreButton")).gameObject.GetComponent(typeof(UISprite))).spriteName = "other_friend_app_store_button";
                            ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/socialPanel/animPanel/appStoreButton/appStoreLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("451");
                        }
                        ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(string.Empty, ((Component)otherTeamInvitePanel).gameObject);
                        ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/ownInvitePanel/ownInviteCountPanel/Count")).gameObject.GetComponent(typeof(UILabel))).text = eventInvite["invite_cnt"].ToString();
                        ((UILabel)((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/totalInvitePanel/totalInviteCountPanel/Count")).gameObject.GetComponent(typeof(UILabel))).text = eventInvite["all_invite_cnt"].ToString();
                        // itemPanel goes to createItemList, which replaces its grid child. The
                        // handler waits for that rebuild in state 5 before starting doTransition.
                        itemPanel = ((Component)((Component)otherTeamInvitePanel).transform.Find("draggablePanel/grid/totalInvitePanel/itemListPanel")).transform;
                        return Yield(5, owner.StartCoroutine_Auto(owner.createItemList(itemPanel, eventInvite)));
                    case 5:
                        // doTransition is awaited, so this run ends only after the transition has
                        // finished.
                        return Yield(6, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 6:
                        YieldDefault(1);
                        return false;
                    default:
                        // Every run starts here with _state 0, and the result of
                        // sendGetEventInvite is checked in state 2.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).sendGetEventInvite()));
                }
            }
        }
    }

    [Serializable]
    internal sealed class CreateItemListGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// The constructor arguments are kept on the generator so that each GetEnumerator call can
        /// hand them to a new enumerator.
        /// </summary>
        internal Transform parent;
        internal Dictionary<string, object> eventInvite;
        internal otherControlScript owner;
        public CreateItemListGenerator(Transform parent, Dictionary<string, object> eventInvite, otherControlScript self_)
            : base()
        {
            this.parent = parent;
            this.eventInvite = eventInvite;
            owner = self_;
        }

        /// <summary>
        /// Each call returns a fresh enumerator in state 0, so enumerating the same generator twice
        /// does not share progress.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return new CreateItemListEnumerator(parent, eventInvite, owner);
        }

        [Serializable]
        internal sealed class CreateItemListEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// The list-building locals live in fields because MoveNext returns between states. Of
            /// these, only items is needed across the yield; the rest are used within a single
            /// call.
            /// </summary>
            internal List<object> items;
            internal Transform grid;
            internal int index;
            internal Dictionary<string, object> item;
            internal Transform itemCard;
            internal IEnumerator iterator;
            internal Transform attention;
            internal Transform parent;
            internal Dictionary<string, object> eventInvite;
            internal otherControlScript owner;
            public CreateItemListEnumerator(Transform parent, Dictionary<string, object> eventInvite, otherControlScript self_)
                : base()
            {
                this.parent = parent;
                this.eventInvite = eventInvite;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 3:
                        YieldDefault(1);
                        return false;
                    case 2:
                        break;
                    default:
                        // items is read before any yield, so it is still set when the method
                        // resumes in state 2. The as cast leaves it null when item is not a
                        // List<object>.
                        items = eventInvite["item"] as List<object>;
                        // Unity overloads the bool conversion of its objects, so a missing grid
                        // child tests false.
                        if ((bool)((UnityEngine.Object)((Component)parent).transform.Find("grid")))
                        {
                            // Destroy takes effect only at the end of the frame, so the old grid
                            // lingers until then. Yielding one frame (state 2) lets it go before a
                            // replacement with the same name is parented.
                            UnityEngine.Object.Destroy((UnityEngine.Object)((Component)((Component)parent).transform.Find("grid")).gameObject);
                            return YieldDefault(2);
                        }
                        break;
                }
                // Both a first build and a resume from state 2 reach this point. The new grid sits
                // 102 units below the parent's origin at unit scale.
                grid = ((UnityEngine.Object)UnityEngine.Object.Instantiate((UnityEngine.Object)owner.tweetEventGridPrefab)) as Transform;
                ((UnityEngine.Object)((Component)grid).gameObject).name = "grid";
                ((Component)grid).transform.parent = ((Component)parent).transform;
                ((Component)grid).transform.localScale = new Vector3(1f, 1f, 1f);
                ((Component)grid).transform.localPosition = new Vector3(0f, -102f, 0f);
                // index names each card GameObject, so the cards are named 0, 1, 2 and so on in
                // list order.
                index = 0;
                iterator = UnityRuntimeServices.GetEnumerator(items);
                while (iterator.MoveNext())
                {
                    object current = iterator.Current;
                    // Entries that are not already Dictionary<string, object> go through
                    // RuntimeServices.Coerce. The cast below then requires the coerced value to be
                    // that type.
                    if (!(current is Dictionary<string, object>))
                    {
                        current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
                    }
                    item = (Dictionary<string, object>)current;
                    itemCard = ((UnityEngine.Object)UnityEngine.Object.Instantiate((UnityEngine.Object)owner.tweetEventItemCardPrefab)) as Transform;
                    ((UnityEngine.Object)((Component)itemCard).gameObject).name = index.ToString();
                    ((Component)itemCard).transform.parent = ((Component)grid).transform;
                    ((Component)itemCard).transform.localScale = new Vector3(1f, 1f, 1f);
                    ((Component)itemCard).transform.localPosition = new Vector3(0f, 0f, 0f);
                    // Both counts are parsed from the text of the static
                    // dataControlScript.eventInvite, not from the eventInvite argument. In the
                    // team invite path these are the same object.
                    owner.eventInviteItemReplace(itemCard, item, UnityBuiltins.parseInt(dataControlScript.eventInvite["all_invite_cnt"].ToString()), UnityBuiltins.parseInt(dataControlScript.eventInvite["invite_cnt"].ToString()));
                    UnityRuntimeServices.Update(iterator, item);
                    ((windowAnimScript)((Component)((Component)itemCard).transform.Find("animPanel")).gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.24f + (float)index * 0.04f;
                    index++;
                }
                // The attention card is appended after the loop and takes index, which now equals
                // the item count, as its name and delay. Each delay is 0.24 + index × 0.04. With
                // three items the cards get 0.24, 0.28 and 0.32 and the attention card 0.36, so
                // they appear one after another.
                attention = ((UnityEngine.Object)UnityEngine.Object.Instantiate((UnityEngine.Object)owner.tweetEventAttentionPrefab)) as Transform;
                ((UnityEngine.Object)((Component)attention).gameObject).name = index.ToString();
                ((Component)attention).transform.parent = ((Component)grid).transform;
                ((Component)attention).transform.localScale = new Vector3(1f, 1f, 1f);
                ((Component)attention).transform.localPosition = new Vector3(0f, 0f, 0f);
                owner.eventInviteAttentionReplace(((Component)attention).transform, eventInvite["attention"].ToString());
                ((windowAnimScript)((Component)((Component)attention).transform.Find("animPanel")).gameObject.GetComponent(typeof(windowAnimScript))).animDelay = 0.24f + (float)index * 0.04f;
                // The next call reaches case 3 and returns false. The caller waiting on this list
                // therefore resumes on the frame after the build.
                return YieldDefault(3);
            }
        }
    }

    [Serializable]
    internal sealed class OnStampRallyButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// This is the pressed button, whose transitionInfos and transitionButtonScript components
        /// drive the panel change.
        /// </summary>
        internal GameObject button;
        internal otherControlScript owner;
        public OnStampRallyButtonGenerator(GameObject button, otherControlScript self_)
            : base()
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnStampRallyButtonEnumerator(button, owner);
        }

        [Serializable]
        internal sealed class OnStampRallyButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal Dictionary<string, object> requestParams;
            internal GameObject button;
            internal otherControlScript owner;
            public OnStampRallyButtonEnumerator(GameObject button, otherControlScript self_)
                : base()
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Unlike the ParamDefault loads, this call passes an explicit zero
                        // position and unit scale for the new panel.
                        return Yield(3, owner.StartCoroutine_Auto(((loadControlScript)((Component)owner).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("stampRallyPanel", "stampRallyPanel", owner.UIControl.otherPanel, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), "OTHER")));
                    // openUI is replaced with a new three-slot array of hierarchy paths, so the
                    // length left by any earlier setup does not matter. The bottom menu panel is
                    // listed alongside the stamp rally panel and the header.
                    case 3:
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/stampRallyPanel";
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherHeaderPanel";
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[2] = "mainPanel/menuBottomPanel";
                        // SetTransitionAll and activeWindow are started without waiting, so SetAll
                        // on the panel runs in this same frame while they may still be running.
                        // Only doTransition is awaited.
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        ((UILabel)((Component)((Component)owner.UIControl.otherPanel).transform.Find("otherHeaderPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1283");
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                        ((stampRallyControl)((Component)((Component)owner.UIControl.otherPanel).transform.Find("stampRallyPanel")).gameObject.GetComponent(typeof(stampRallyControl))).SetAll(((Component)owner).gameObject);
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        YieldDefault(1);
                        return false;
                    default:
                        // The request is eleven keys, each set to 1, built fresh on every run. It
                        // is kept in a field so it lives for the whole run while
                        // sendGetStampRallyPlayer is awaited.
                        requestParams = new Dictionary<string, object>();
                        requestParams["1201"] = 1;
                        requestParams["1202"] = 1;
                        requestParams["1211"] = 1;
                        requestParams["1203"] = 1;
                        requestParams["1204"] = 1;
                        requestParams["1205"] = 1;
                        requestParams["1206"] = 1;
                        requestParams["1207"] = 1;
                        requestParams["1208"] = 1;
                        requestParams["1209"] = 1;
                        requestParams["1210"] = 1;
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).sendGetStampRallyPlayer(requestParams)));
                }
            }
        }
    }

    [Serializable]
    internal sealed class OnSupporterEventButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;
        internal otherControlScript owner;
        public OnSupporterEventButtonGenerator(GameObject button, otherControlScript self_)
            : base()
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnSupporterEventButtonEnumerator(button, owner);
        }

        [Serializable]
        internal sealed class OnSupporterEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal GameObject button;
            internal otherControlScript owner;
            public OnSupporterEventButtonEnumerator(GameObject button, otherControlScript self_)
                : base()
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 3:
                        // A result other than 1 stops the run here. If an old supporterEventPanel
                        // was destroyed in state 0, otherPanel is then left without one.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        return Yield(4, owner.StartCoroutine_Auto(((loadControlScript)((Component)owner).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("supporterEventPanel", "supporterEventPanel", owner.UIControl.otherPanel, "OTHERNEWEVENT")));
                    case 4:
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        // The new instance is stored on UIControl.supporterEvnetPanel before Init
                        // receives the owner's GameObject.
                        owner.UIControl.supporterEvnetPanel = ((Component)((Component)owner.UIControl.otherPanel).transform.Find("supporterEventPanel")).transform;
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        // activeWindow is started without waiting. Init and doTransition follow in
                        // the same frame, and only doTransition is awaited.
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                        ((supporterEventScript)((Component)((Component)owner.UIControl.otherPanel).transform.Find("supporterEventPanel")).gameObject.GetComponent(typeof(supporterEventScript))).Init(((Component)owner).gameObject);
                        return Yield(5, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 5:
                        YieldDefault(1);
                        return false;
                    case 2:
                        break;
                    default:
                        // The OTHERNEWEVENT entry is removed from the static
                        // load_Instanced_Objects, and any old panel is destroyed, before the data
                        // request. Both therefore happen even when the request later fails.
                        loadControlScript.load_Instanced_Objects.Remove("OTHERNEWEVENT");
                        if ((bool)((UnityEngine.Object)((Component)owner.UIControl.otherPanel).transform.Find("supporterEventPanel")))
                        {
                            UnityEngine.Object.Destroy((UnityEngine.Object)((Component)((Component)owner.UIControl.otherPanel).transform.Find("supporterEventPanel")).gameObject);
                            // Destroy is deferred to the end of the frame, so state 2 resumes one
                            // frame later and falls through to the request. A first visit with no
                            // old panel falls through at once.
                            return YieldDefault(2);
                        }
                        break;
                }
                return Yield(3, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).getSupporterEvent()));
            }
        }
    }

    [Serializable]
    internal sealed class OnBackFromSupporterEvnetGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;
        internal otherControlScript owner;
        public OnBackFromSupporterEvnetGenerator(GameObject button, otherControlScript self_)
            : base()
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnBackFromSupporterEvnetEnumerator(button, owner);
        }

        [Serializable]
        internal sealed class OnBackFromSupporterEvnetEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal GameObject button;
            internal otherControlScript owner;
            public OnBackFromSupporterEvnetEnumerator(GameObject button, otherControlScript self_)
                : base()
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                // No request is made on the way back. SetTransitionAll is awaited first, then
                // doTransition, and the top window is rebuilt only after both have finished.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    // SendMessage calls the named method on every script of the owner's
                    // GameObject. Both messages, then getOtherTopInfoCount, run synchronously in
                    // that order before the run ends.
                    case 3:
                        ((Component)owner).SendMessage("makeOtherTopWindow");
                        ((Component)owner).SendMessage("statusWindowInit");
                        owner.getOtherTopInfoCount();
                        YieldDefault(1);
                        return false;
                    default:
                        return Yield(2, owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                }
            }
        }
    }

    [Serializable]
    internal sealed class OnRookieBingoEventButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;
        internal otherControlScript owner;
        public OnRookieBingoEventButtonGenerator(GameObject button, otherControlScript self_)
            : base()
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnRookieBingoEventButtonEnumerator(button, owner);
        }

        [Serializable]
        internal sealed class OnRookieBingoEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal GameObject button;
            internal otherControlScript owner;
            public OnRookieBingoEventButtonEnumerator(GameObject button, otherControlScript self_)
                : base()
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                // The order is: request in state 0, result check in state 2, removal of any
                // earlier bingoEventPanel with its OTHERBINGOEVENT entry, load, then setup in
                // state 4.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 4:
                        // State 4 starts the transition, activation, Init and doTransition without
                        // awaiting any of them. The enumerator then ends in this same call.
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                        owner.StartCoroutine_Auto(((bingoEventControl)((Component)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")).gameObject.GetComponent(typeof(bingoEventControl))).Init(((Component)owner).gameObject, 0));
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        YieldDefault(1);
                        return false;
                    case 2:
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // An existing panel is destroyed and its cache entry removed, then one
                        // frame passes via state 3 before the load, because Destroy only takes
                        // effect at frame end. With no old panel, the load follows at once.
                        if ((bool)((UnityEngine.Object)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")))
                        {
                            UnityEngine.Object.Destroy((UnityEngine.Object)((Component)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")).gameObject);
                            loadControlScript.load_Instanced_Objects.Remove("OTHERBINGOEVENT");
                            return YieldDefault(3);
                        }
                        break;
                    case 3:
                        break;
                    default:
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).getRookieBingoData()));
                }
                // The break from state 2 and the resume in state 3 both land here, and the panel
                // is loaded under the OTHERBINGOEVENT key cleared above.
                return Yield(4, owner.StartCoroutine_Auto(((loadControlScript)((Component)owner).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("bingoEventPanel", "bingoEventPanel", owner.UIControl.otherPanel, "OTHERBINGOEVENT")));
            }
        }
    }

    [Serializable]
    internal sealed partial class OnBingoEventButtonGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal GameObject button;
        internal otherControlScript owner;
        public OnBingoEventButtonGenerator(GameObject button, otherControlScript self_)
            : base()
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new OnBingoEventButtonEnumerator(button, owner);
        }

        [Serializable]
        internal sealed partial class OnBingoEventButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal GameObject button;
            internal otherControlScript owner;
            public OnBingoEventButtonEnumerator(GameObject button, otherControlScript self_)
                : base()
            {
                this.button = button;
                owner = self_;
            }

            public override bool MoveNext()
            {
                // This follows the rookie handler's flow, but the data comes from getBingoData.
                // Both handlers use the bingoEventPanel name and the OTHERBINGOEVENT key, so
                // opening one destroys a panel left by the other.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 4:
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
                        // The normal bingo: Init gets 1 here, where the rookie bingo (OnRookieBingoEventButtonEnumerator) passes 0.
                        owner.StartCoroutine_Auto(((bingoEventControl)((Component)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")).gameObject.GetComponent(typeof(bingoEventControl))).Init(((Component)owner).gameObject, 1));
                        owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                        YieldDefault(1);
                        return false;
                    case 2:
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Removal happens only after a successful result. A failed request leaves
                        // any earlier bingo panel in place.
                        if ((bool)((UnityEngine.Object)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")))
                        {
                            UnityEngine.Object.Destroy((UnityEngine.Object)((Component)((Component)owner.UIControl.otherPanel).transform.Find("bingoEventPanel")).gameObject);
                            loadControlScript.load_Instanced_Objects.Remove("OTHERBINGOEVENT");
                            return YieldDefault(3);
                        }
                        break;
                    case 3:
                        break;
                    default:
                        // State 0 starts getBingoData and resumes in state 2 once it has finished.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).getBingoData()));
                }
                // The load is awaited, so bingoEventControl can be found on the new panel when
                // state 4 runs.
                return Yield(4, owner.StartCoroutine_Auto(((loadControlScript)((Component)owner).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("bingoEventPanel", "bingoEventPanel", owner.UIControl.otherPanel, "OTHERBINGOEVENT")));
            }
        }
    }
}
