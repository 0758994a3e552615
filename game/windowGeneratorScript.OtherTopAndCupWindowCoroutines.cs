/*
 * Builds several menu windows as Unity coroutines, each written as a generator class. Each
 * generator holds its arguments and the owning windowGeneratorScript, and GetEnumerator returns a
 * new Enumerator. That Enumerator's MoveNext does a setup step, yields null once so Unity resumes
 * it next frame, then sets state 1 and ends. The other-top window destroys its previous buttons
 * and waits a frame. It then rebuilds an optional banner, the ordered buttons and a debug button
 * into otherTopWindowGrid, staggers their animations and updates attention markers. The CP and CT
 * windows fill a card grid and start one coroutine per card, which passes the card and its
 * schedule to fillCardHolder; the form-shop generator forwards each step of makeFormShopWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class windowGeneratorScript : MonoBehaviour
{
	internal sealed partial class MakeOtherTopWindowGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// Each call returns a new Enumerator bound to the owner, so every run starts from the
		/// initial state and rebuilds the window completely instead of resuming an earlier run.
		/// </summary>
		public override IEnumerator<object> GetEnumerator()
		{
			return new MakeOtherTopWindowGenerator.Enumerator(owner);
		}

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// Loaded in the first step and reused in the second for each createOtherButton call
            /// and for the debug button. Like the other fields here, it is a field rather than a
            /// local so that it survives the yield between the two MoveNext calls.
            /// </summary>
            internal GameObject buttonPrefab;

            /// <summary>
            /// Count handed to panelClippingAdjust. It is incremented for the banner and for each
            /// button actually created. In debug mode it is also incremented when the debug button
            /// already exists, so it can differ from otherButtons.Count.
            /// </summary>
            internal int buttonCount;

            internal GameObject oldButton;

            internal IEnumerator oldButtonEnumerator;

            /// <summary>
            /// The button_order list from otherTopData. Its entries are only read when ttrEnd is
            /// set, and each must then be a dictionary holding button_id and priority.
            /// </summary>
            internal List<object> buttonOrder;

            /// <summary>
            /// The disp list from otherTopData; only its first entry is turned into a banner.
            /// </summary>
            internal List<object> displayBanners;

            internal GameObject bannerButtonPrefab;

            internal GameObject bannerButton;

            internal Dictionary<string, object> bannerData;

            internal Dictionary<string, object> buttonData;

            internal string buttonId;

            internal string buttonNumber;

            internal bool buttonCreated;

            internal IEnumerator buttonOrderEnumerator;

            internal GameObject debugButton;

            internal transitionButtonScript debugTransition;

            /// <summary>
            /// Position in otherButtons, used to give each button an animation delay of 0.02 times
            /// its index.
            /// </summary>
            internal int buttonIndex;

            internal GameObject button;

            internal IEnumerator buttonEnumerator;

            /// <summary>
            /// Fixed starting offsets written into the panel before rebuilding; clipY is applied to
            /// the panel's clip range in the same way.
            /// </summary>
            internal int panelY;

            internal Vector3 panelPosition;

            internal int clipY;

            internal Vector4 clipRange;

            /// <summary>
            /// The windowGeneratorScript whose panels, grid, button list and helper methods this
            /// run reads and writes.
            /// </summary>
            internal windowGeneratorScript owner;

            public Enumerator(windowGeneratorScript self_)
            {
                this.owner = self_;
            }


            public override bool MoveNext()
            {
                // State 1 marks a finished run, so any later MoveNext reports the end without
                // repeating work.
                if (this._state == 1)
                {
                    return false;
                }
                // Any state other than 1 or 2 means the first call: reset the panel, tear down the
                // old buttons, then yield.
                if (this._state != 2)
                {
                    this.buttonPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadPrefab("otherTopButtonPrefab");
                    this.buttonCount = 0;
                    // Resets the panel offset and clip range so the rebuilt list starts from the
                    // same scroll position each time. localPosition and clipRange are structs, so
                    // each is copied out, changed and written back.
                    this.panelY = -120;
                    this.panelPosition = this.owner.otherTopWindowPanel.transform.localPosition;
                    this.panelPosition.y = this.panelY;
                    this.owner.otherTopWindowPanel.transform.localPosition = this.panelPosition;
                    this.clipY = 0;
                    this.clipRange = this.owner.otherTopWindowPanel.gameObject.GetComponent<UIPanel>().clipRange;
                    this.clipRange.y = this.clipY;
                    this.owner.otherTopWindowPanel.gameObject.GetComponent<UIPanel>().clipRange = this.clipRange;
                    // Destroys every button recorded by the previous build. The list itself is
                    // replaced in the second step.
                    this.oldButtonEnumerator = UnityRuntimeServices.GetEnumerator(this.owner.otherButtons);
                    while (this.oldButtonEnumerator.MoveNext())
                    {
                        object current = this.oldButtonEnumerator.Current;
                        if (!(current is GameObject))
                        {
                            current = RuntimeServices.Coerce(current, typeof(GameObject));
                        }
                        this.oldButton = (GameObject)current;
                        UnityEngine.Object.Destroy(this.oldButton);
                        UnityRuntimeServices.Update(this.oldButtonEnumerator, this.oldButton);
                    }
                    // Object.Destroy only removes objects at the end of the frame. Yielding null
                    // here lets the old buttons disappear before the second step creates new ones
                    // with the same names and looks them up with Find.
                    return this.YieldDefault(2);
                }
                // A fresh list is started because the old one still refers to destroyed objects.
                this.owner.otherButtons = new List<GameObject>();
                // button_order is read before the null check below, so otherTopData must already
                // be set when this step runs.
                object order = dataControlScript.otherTopData["button_order"];
                if (!(order is List<object>))
                {
                    order = RuntimeServices.Coerce(order, typeof(List<object>));
                }
                this.buttonOrder = (List<object>)order;
                // The banner row is only built when ttrEnd exists in PlayerPrefs and otherTopData
                // is set; otherwise any leftover banner child is hidden. When ttrEnd is set but
                // disp is missing, null or empty, an existing banner child is left as it is.
                if (PlayerPrefs.HasKey("ttrEnd") && !RuntimeServices.EqualityOperator(dataControlScript.otherTopData, null))
                {
                    if (dataControlScript.otherTopData.ContainsKey("disp") && !RuntimeServices.EqualityOperator(dataControlScript.otherTopData["disp"], null))
                    {
                        object disp = dataControlScript.otherTopData["disp"];
                        if (!(disp is List<object>))
                        {
                            disp = RuntimeServices.Coerce(disp, typeof(List<object>));
                        }
                        this.displayBanners = (List<object>)disp;
                        // Only the first disp entry becomes the banner; later entries are ignored.
                        if (this.displayBanners.Count > 0)
                        {
                            // The banner uses its own Resources prefab rather than buttonPrefab.
                            // It gets the fixed name otherTopButtonPrefab0000, which the path
                            // lookups below and the hide branch depend on.
                            this.bannerButtonPrefab = (GameObject)Resources.Load("otherTopButtonPrefab0");
                            object instance = UnityEngine.Object.Instantiate(this.bannerButtonPrefab);
                            this.bannerButton = (instance as GameObject);
                            this.bannerButton.gameObject.name = "otherTopButtonPrefab0000";
                            this.bannerButton.transform.parent = this.owner.otherTopWindowGrid.transform;
                            this.bannerButton.transform.localPosition = new Vector3(0f, 0f, 0f);
                            this.bannerButton.transform.localScale = new Vector3(1f, 1f, 1f);
                            // The banner is added first to otherButtons, so the stagger loop below
                            // also gives it delay 0.
                            this.bannerButton.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = 0;
                            object banner = this.displayBanners[0];
                            if (!(banner is Dictionary<string, object>))
                            {
                                banner = RuntimeServices.Coerce(banner, typeof(Dictionary<string, object>));
                            }
                            this.bannerData = (Dictionary<string, object>)banner;
                            // image_num is set from banner_id before the dictionary is handed to
                            // bannerReplaceNew. A missing banner_id, link_id or url key throws
                            // KeyNotFoundException from the dictionary indexer.
                            this.bannerData["image_num"] = this.bannerData["banner_id"].ToString();
                            // The image replacement runs as its own coroutine on the owner; this
                            // generator does not wait for it to finish.
                            this.owner.StartCoroutine_Auto(this.owner.bannerReplaceNew(550, 100, this.bannerData, this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton/bannerPanel/animPanel/banner").gameObject.GetComponent<UISprite>(), true));
                            this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton/bannerPanel/animPanel/banner").gameObject.GetComponent<UISprite>().spriteName = "banner550";
                            // The event button's link_id component receives the banner's link_id
                            // as cgy and its url as link_url.
                            this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton").gameObject.GetComponent<link_id>().cgy = this.bannerData["link_id"].ToString();
                            this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000/otherTopEventButton").gameObject.GetComponent<link_id>().link_url = this.bannerData["url"].ToString();
                            this.buttonCount++;
                            this.owner.otherButtons.Add(this.bannerButton);
                        }
                    }
                }
                else
                {
                    // The Transform is tested through Unity's object truth check, so a missing
                    // child evaluates false and nothing is hidden.
                    if (this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000"))
                    {
                        this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0000").gameObject.SetActive(false);
                    }
                }
                // Without ttrEnd, a fixed set of nine buttons is created in a fixed order, each
                // with delay 0. With ttrEnd, both the set and the order come from button_order.
                if (!PlayerPrefs.HasKey("ttrEnd"))
                {
                    // createOtherButton's result is not checked here. Each button must exist under
                    // otherTopButtonPrefab plus its number after the call, because .gameObject is
                    // read straight from the Find result.
                    this.owner.createOtherButton("23", "0001", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0001").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("24", "0002", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0002").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("25", "0003", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0003").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("26", "0004", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0004").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("10", "0005", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0005").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("14", "0006", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0006").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("6", "0007", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0007").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("7", "0008", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0008").gameObject);
                    this.buttonCount++;
                    this.owner.createOtherButton("9", "0009", this.buttonPrefab, 0f);
                    this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab0009").gameObject);
                    this.buttonCount++;
                }
                else
                {
                    // Builds buttons from the server-supplied order, each entry giving an id and a
                    // priority.
                    this.buttonOrderEnumerator = UnityRuntimeServices.GetEnumerator(this.buttonOrder);
                    while (this.buttonOrderEnumerator.MoveNext())
                    {
                        object entry = this.buttonOrderEnumerator.Current;
                        if (!(entry is Dictionary<string, object>))
                        {
                            entry = RuntimeServices.Coerce(entry, typeof(Dictionary<string, object>));
                        }
                        this.buttonData = (Dictionary<string, object>)entry;
                        this.buttonId = this.buttonData["button_id"].ToString();
                        UnityRuntimeServices.Update(this.buttonOrderEnumerator, this.buttonData);
                        // The priority is parsed and formatted to four digits. Priority 7 gives
                        // number 0007 and child name otherTopButtonPrefab0007, and 7 × 0.02 = 0.14
                        // is passed as the delay. Two entries with equal priority produce the same
                        // child name.
                        this.buttonNumber = UnityBuiltins.parseInt(this.buttonData["priority"].ToString()).ToString("0000");
                        UnityRuntimeServices.Update(this.buttonOrderEnumerator, this.buttonData);
                        this.buttonCreated = this.owner.createOtherButton(this.buttonId, this.buttonNumber, this.buttonPrefab, UnityBuiltins.parseInt(this.buttonData["priority"].ToString()) * 0.02f);
                        UnityRuntimeServices.Update(this.buttonOrderEnumerator, this.buttonData);
                        // Only buttons that createOtherButton reports as created are listed and
                        // counted; the rest are skipped.
                        if (this.buttonCreated)
                        {
                            this.owner.otherButtons.Add(this.owner.otherTopWindowGrid.transform.Find(RuntimeServices.op_Addition("otherTopButtonPrefab", this.buttonNumber)).gameObject);
                            this.buttonCount++;
                        }
                    }
                }
                // In debug mode an extra button is added that sends onOtherDebugButton when
                // pressed.
                if (dataControlScript.debugMode)
                {
                    // The name ends in three digits, unlike the four-digit numbers above, so it
                    // cannot match a numbered button. An existing debug button is reused rather
                    // than duplicated.
                    if (this.owner.otherTopWindowGrid.transform.Find("otherTopButtonPrefab900") == null)
                    {
                        object debugInstance = UnityEngine.Object.Instantiate(this.buttonPrefab);
                        this.debugButton = (debugInstance as GameObject);
                        this.debugButton.name = "otherTopButtonPrefab900";
                        this.debugButton.transform.parent = this.owner.otherTopWindowGrid.transform;
                        this.debugTransition = this.debugButton.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionButtonScript>();
                        // This 0.28 delay is replaced by the stagger loop, because the new button
                        // is added to otherButtons.
                        this.debugTransition.gameObject.GetComponent<windowAnimScript>().animDelay = 0.28f;
                        this.debugButton.transform.Find("otherTopEventButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onOtherDebugButton";
                        this.debugButton.transform.Find("otherTopEventButton/Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("936");
                        this.debugButton.transform.localPosition = new Vector3(0f, 0f, 0f);
                        this.debugButton.transform.localScale = new Vector3(1f, 1f, 1f);
                        this.owner.otherButtons.Add(this.debugButton.gameObject);
                    }
                    // Counted whether the debug button was just created or already present.
                    this.buttonCount++;
                }
                // Replaces the delays set earlier with one based on list position. With a banner
                // at index 0, the first fixed button at index 1 gets 0.02 and the ninth gets 0.18.
                this.buttonIndex = 0;
                this.buttonEnumerator = UnityRuntimeServices.GetEnumerator(this.owner.otherButtons);
                while (this.buttonEnumerator.MoveNext())
                {
                    object item = this.buttonEnumerator.Current;
                    if (!(item is GameObject))
                    {
                        item = RuntimeServices.Coerce(item, typeof(GameObject));
                    }
                    this.button = (GameObject)item;
                    this.button.transform.Find("otherTopEventButton").gameObject.GetComponent<windowAnimScript>().animDelay = this.buttonIndex * 0.02f;
                    UnityRuntimeServices.Update(this.buttonEnumerator, this.button);
                    // Buttons whose event child carries transitionInfos get SetTransitionAll
                    // started as a separate coroutine; the others are left alone.
                    if (this.button.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionInfos>())
                    {
                        this.owner.StartCoroutine_Auto(this.button.transform.Find("otherTopEventButton").gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                        UnityRuntimeServices.Update(this.buttonEnumerator, this.button);
                    }
                    this.buttonIndex++;
                }
                // The marker is shown only when maintenance_detail has a non-null achievement
                // value that is not equal to 1 under Boo runtime equality, and
                // isAttentionAchiveResult is set. The global isAMAttention flag records which
                // branch ran.
                if (dataControlScript.maintenance_detail.ContainsKey("achievement") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["achievement"], null) && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["achievement"], 1) && dataControlScript.isAttentionAchiveResult)
                {
                    dataControlScript.isAMAttention = true;
                    // The marker child is optional; if it is missing, only the flag changes.
                    if (this.owner.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
                    {
                        this.owner.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(true);
                    }
                }
                else
                {
                    dataControlScript.isAMAttention = false;
                    if (this.owner.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
                    {
                        this.owner.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
                    }
                }
                // This bookkeeping runs after all buttons exist, in order: info counts, grid
                // layout, then clipping sized by buttonCount.
                this.owner.gameObject.GetComponent<otherControlScript>().getOtherInfoCount();
                this.owner.otherTopWindowGrid.GetComponent<UIGrid>().Reposition();
                // Uses buttonCount, not otherButtons.Count, to size the panel clipping.
                this.owner.panelClippingAdjust(this.owner.otherTopWindowPanel, this.owner.otherTopWindowGrid, this.buttonCount);
                this.owner.gameObject.GetComponent<otherControlScript>().presentInfo = this.owner.presentButton.transform.Find("otherTopEventButton/otherInfo").gameObject;
                // RequireReceiver makes Unity log an error if no component on the owner's
                // GameObject handles getOtherTopInfoCount.
                this.owner.SendMessage("getOtherTopInfoCount", SendMessageOptions.RequireReceiver);
                // Marks the run finished, so later calls stop at the state-1 check.
                this.YieldDefault(1);
                return false;
            }
        }
	}

	/// <summary>
	/// Holds the arguments of one CP window build. GetEnumerator copies them into a new Enumerator,
	/// so the same generator can be enumerated again with identical input.
	/// </summary>
	[Serializable]
	internal sealed class MakeCPWindowGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int currentListIndex;

		internal int scheduleNum;

		internal bool remake;

		internal windowGeneratorScript owner;

		/// <summary>
		/// Only stores the arguments; no prefabs are loaded and no objects are created until the
		/// enumerator is advanced.
		/// </summary>
		public MakeCPWindowGenerator(int currentListIndex, int scheduleNum, bool remake, windowGeneratorScript self_)
		{
			this.currentListIndex = currentListIndex;
			this.scheduleNum = scheduleNum;
			this.remake = remake;
			this.owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new MakeCPWindowGenerator.Enumerator(this.currentListIndex, this.scheduleNum, this.remake, this.owner);
		}

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            internal Transform cardPrefab;

            internal Transform gridPrefab;

            internal Transform progressBarPrefab;

            internal Transform grid;

            /// <summary>
            /// Half of CPSchedule.Count, rounded down by integer division: 6 entries give 3 cards,
            /// and 1 entry gives none.
            /// </summary>
            internal int cardCount;

            internal int cardIndex;

            internal Transform card;

            internal string cardNumber;

            internal Transform progressBar;

            /// <summary>
            /// Passed through unchanged to makeCPCard for each card.
            /// </summary>
            internal int currentListIndex;

            /// <summary>
            /// Offsets the card numbering and is also passed to makeCPCard.
            /// </summary>
            internal int scheduleNum;

            /// <summary>
            /// Selects between building a new grid and reusing the existing child named grid.
            /// </summary>
            internal bool remake;

            internal windowGeneratorScript owner;

            public Enumerator(int currentListIndex, int scheduleNum, bool remake, windowGeneratorScript self_)
            {
                this.currentListIndex = currentListIndex;
                this.scheduleNum = scheduleNum;
                this.remake = remake;
                this.owner = self_;
            }


            public override bool MoveNext()
            {
                if (this._state == 1)
                {
                    return false;
                }
                // The whole build happens in this first step; the second step only ends the run.
                if (this._state != 2)
                {
                    this.cardPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("CPCardPrefab1");
                    this.gridPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("leagueCardGridPrefab");
                    this.progressBarPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("CPProgressBarPrefab");
                    // With remake, the grid comes from checkAndMakeGrid with 36. Without it, a
                    // child named grid must already exist under CPCenterCardPanel, because
                    // .transform is read from the Find result.
                    if (this.remake)
                    {
                        this.grid = this.owner.checkAndMakeGrid(this.gridPrefab, this.owner.CPCenterCardPanel, 36f);
                    }
                    else
                    {
                        this.grid = this.owner.CPCenterCardPanel.transform.Find("grid").transform;
                    }
                    // With an empty schedule, no cards are made and Reposition is skipped, but the
                    // run still yields once and ends normally.
                    if (dataControlScript.CPSchedule.Count != 0)
                    {
                        this.cardCount = dataControlScript.CPSchedule.Count / 2;
                        for (this.cardIndex = 0; this.cardIndex < this.cardCount; this.cardIndex++)
                        {
                            object cardInstance = UnityEngine.Object.Instantiate(this.cardPrefab);
                            this.card = (cardInstance as Transform);
                            // Card numbers start at 3 × scheduleNum − 3 and are left-padded with
                            // zeros to four characters. scheduleNum 2 with cardIndex 1 gives 4, so
                            // the card is named CPCard0004; scheduleNum 1 starts at CPCard0000.
                            this.cardNumber = (this.cardIndex + 3 * this.scheduleNum - 3).ToString();
                            while (this.cardNumber.Length < 4)
                            {
                                this.cardNumber = RuntimeServices.op_Addition("0", this.cardNumber.ToString());
                            }
                            this.card.gameObject.name = RuntimeServices.op_Addition("CPCard", this.cardNumber);
                            this.card.transform.parent = this.grid.transform;
                            this.card.transform.localPosition = new Vector3(0f, 0f, 0f);
                            this.card.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Only the first card gets a progress bar, attached as its child and
                            // reset to local origin and unit scale.
                            if (this.cardIndex == 0)
                            {
                                object barInstance = UnityEngine.Object.Instantiate(this.progressBarPrefab);
                                this.progressBar = (barInstance as Transform);
                                this.progressBar.name = "progressBar";
                                this.progressBar.transform.parent = this.card.transform;
                                this.progressBar.transform.localPosition = new Vector3(0f, 0f, 0f);
                                this.progressBar.transform.localScale = new Vector3(1f, 1f, 1f);
                            }
                            // Each card gets its own coroutine started on the owner; this
                            // generator does not wait for any of them.
                            this.owner.StartCoroutine_Auto(this.owner.makeCPCard(this.currentListIndex, this.card, this.scheduleNum));
                        }
                        // Lays out the grid once, after all cards have been parented to it.
                        this.grid.GetComponent<UIGrid>().Reposition();
                    }
                    // Yields null so the run ends on the next frame.
                    return this.YieldDefault(2);
                }
                // The second call does no work except marking the run finished.
                this.YieldDefault(1);
                return false;
            }
        }
	}

	/// <summary>
	/// Holds the arguments for filling one CP card. Each GetEnumerator call passes them to a new
	/// Enumerator.
	/// </summary>
	[Serializable]
	internal sealed class MakeCPCardGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int currentListIndex;

		internal Transform instancedWindow;

		internal int scheduleNum;

		internal windowGeneratorScript owner;

		public MakeCPCardGenerator(int currentListIndex, Transform instancedWindow, int scheduleNum, windowGeneratorScript self_)
		{
			this.currentListIndex = currentListIndex;
			this.instancedWindow = instancedWindow;
			this.scheduleNum = scheduleNum;
			this.owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new windowGeneratorScript.MakeCPCardGenerator.Enumerator(this.currentListIndex, this.instancedWindow, this.scheduleNum, this.owner);
		}

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            internal Transform firstTransform;

            internal Transform secondTransform;

            internal Transform thirdTransform;

            internal int firstNumber;

            internal Dictionary<string, object> firstData;

            internal string firstText;

            internal int secondNumber;

            internal int thirdNumber;

            internal int fourthNumber;

            internal int fifthNumber;

            internal int sixthNumber;

            internal int seventhNumber;

            internal string secondText;

            internal int eighthNumber;

            internal int ninthNumber;

            internal Dictionary<string, object> secondData;

            internal DateTime firstDate;

            internal string thirdText;

            internal GameObject firstObject;

            internal Transform fourthTransform;

            internal Dictionary<string, object> thirdData;

            internal string fourthText;

            internal bool firstFlag;

            internal bool secondFlag;

            internal Transform fifthTransform;

            internal bool thirdFlag;

            internal string fifthText;

            internal int tenthNumber;

            internal int eleventhNumber;

            internal int twelfthNumber;

            internal Transform sixthTransform;

            internal int currentListIndex;

            /// <summary>
            /// The card transform whose holder is filled.
            /// </summary>
            internal Transform instancedWindow;

            internal int scheduleNum;

            internal windowGeneratorScript owner;

            public Enumerator(int currentListIndex, Transform instancedWindow, int scheduleNum, windowGeneratorScript self_)
            {
                this.currentListIndex = currentListIndex;
                this.instancedWindow = instancedWindow;
                this.scheduleNum = scheduleNum;
                this.owner = self_;
            }

            /// <summary>
            /// Fills the two cards of one CP holder (fillCardHolder).
            /// </summary>
            public override bool MoveNext()
            {
                if (this._state == 1)
                {
                    return false;
                }
                if (this._state != 2)
                {
                    // The card is filled during this first step, before the one-frame yield, using
                    // the global CP schedule and the owner's CPCardReplace.
                    this.owner.fillCardHolder(this.instancedWindow, dataControlScript.CPSchedule, this.owner.CPCardReplace);
                    return this.YieldDefault(2);
                }
                // The second call only marks the run finished.
                this.YieldDefault(1);
                return false;
            }
        }
	}

	/// <summary>
	/// Takes only the owner: the CT card count is fixed, and the card data comes from
	/// dataControlScript.CTSchedule.
	/// </summary>
	[Serializable]
	internal sealed class MakeCTWindowGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal windowGeneratorScript owner;

		public MakeCTWindowGenerator(windowGeneratorScript self_)
		{
			this.owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new MakeCTWindowGenerator.Enumerator(this.owner);
		}

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            internal Transform cardPrefab;

            internal Transform gridPrefab;

            internal Transform progressBarPrefab;

            internal Transform grid;

            internal int cardIndex;

            internal Transform card;

            internal string cardNumber;

            internal Transform progressBar;

            internal windowGeneratorScript owner;

            public Enumerator(windowGeneratorScript self_)
            {
                this.owner = self_;
            }


            public override bool MoveNext()
            {
                if (this._state == 1)
                {
                    return false;
                }
                if (this._state != 2)
                {
                    this.cardPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("CTCardPrefab1");
                    this.gridPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("leagueCardGridPrefab");
                    this.progressBarPrefab = this.owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("CTProgressBarPrefab");
                    // Unlike the CP window, the grid is always obtained through checkAndMakeGrid.
                    this.grid = this.owner.checkAndMakeGrid(this.gridPrefab, this.owner.CTCenterCardPanel, 36f);
                    // With an empty CTSchedule, no cards are made and Reposition is skipped, but
                    // the run still yields once and ends normally.
                    if (dataControlScript.CTSchedule.Count != 0)
                    {
                        this.cardIndex = 0;
                        // Exactly four cards are made however many entries CTSchedule holds. After
                        // zero-padding they are named CTCard0000 to CTCard0003.
                        while (this.cardIndex < 4)
                        {
                            object cardInstance = UnityEngine.Object.Instantiate(this.cardPrefab);
                            this.card = (cardInstance as Transform);
                            this.cardNumber = this.cardIndex.ToString();
                            while (this.cardNumber.Length < 4)
                            {
                                this.cardNumber = RuntimeServices.op_Addition("0", this.cardNumber.ToString());
                            }
                            this.card.gameObject.name = RuntimeServices.op_Addition("CTCard", this.cardNumber);
                            this.card.transform.parent = this.grid.transform;
                            this.card.transform.localPosition = new Vector3(0f, 0f, 0f);
                            this.card.transform.localScale = new Vector3(1f, 1f, 1f);
                            // Only the first card gets the progress bar child.
                            if (this.cardIndex == 0)
                            {
                                object barInstance = UnityEngine.Object.Instantiate(this.progressBarPrefab);
                                this.progressBar = (barInstance as Transform);
                                this.progressBar.name = "progressBar";
                                this.progressBar.transform.parent = this.card.transform;
                                this.progressBar.transform.localPosition = new Vector3(0f, 0f, 0f);
                                this.progressBar.transform.localScale = new Vector3(1f, 1f, 1f);
                            }
                            // makeCTCard's first step calls fillCardHolder, and Unity runs a
                            // started coroutine up to its first yield immediately. So each card is
                            // filled before the next one is instantiated and before Reposition
                            // runs.
                            this.owner.StartCoroutine_Auto(this.owner.makeCTCard(this.card));
                            this.cardIndex++;
                        }
                        // Lays out the grid once, after all four cards are parented and filled.
                        this.grid.GetComponent<UIGrid>().Reposition();
                    }
                    // Yields null so the run ends on the next frame.
                    return this.YieldDefault(2);
                }
                // The second call only marks the run finished.
                this.YieldDefault(1);
                return false;
            }
        }
	}

	/// <summary>
	/// Returns a fresh enumerator on each call; nothing happens until it is started as a coroutine
	/// or advanced.
	/// </summary>
	public virtual IEnumerator makeCTCard(Transform instancedWindow)
	{
		return new MakeCTCardGenerator(instancedWindow, this).GetEnumerator();
	}

	/// <summary>
	/// Holds the card transform for one CT card fill and passes it to a new Enumerator on each
	/// GetEnumerator call.
	/// </summary>
	[Serializable]
	internal sealed class MakeCTCardGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal Transform instancedWindow;

		internal windowGeneratorScript owner;

		public MakeCTCardGenerator(Transform instancedWindow, windowGeneratorScript self_)
		{
			this.instancedWindow = instancedWindow;
			this.owner = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new windowGeneratorScript.MakeCTCardGenerator.Enumerator(this.instancedWindow, this.owner);
		}

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            internal Transform firstTransform;

            internal Transform secondTransform;

            internal Transform thirdTransform;

            internal int firstNumber;

            internal int secondNumber;

            internal int thirdNumber;

            internal int fourthNumber;

            internal int fifthNumber;

            internal bool firstFlag;

            internal bool secondFlag;

            internal bool thirdFlag;

            internal int sixthNumber;

            internal string firstText;

            internal Dictionary<string, object> firstData;

            internal DateTime firstDate;

            internal string secondText;

            internal string thirdText;

            internal Dictionary<string, object> secondData;

            internal DateTime secondDate;

            internal string fourthText;

            internal Dictionary<string, object> thirdData;

            internal IEnumerator dataEnumerator;

            internal GameObject firstObject;

            internal bool fourthFlag;

            internal Dictionary<string, object> fourthData;

            internal DateTime thirdDate;

            internal DateTime fourthDate;

            internal DateTime fifthDate;

            internal bool fifthFlag;

            internal Transform fourthTransform;

            internal Dictionary<string, object> fifthData;

            internal Dictionary<string, object> sixthData;

            internal string fifthText;

            internal bool sixthFlag;

            internal bool seventhFlag;

            internal Transform fifthTransform;

            internal bool eighthFlag;

            internal int seventhNumber;

            internal int eighthNumber;

            internal int ninthNumber;

            internal Transform sixthTransform;

            internal int tenthNumber;

            internal Vector3 firstPosition;

            internal int eleventhNumber;

            internal Vector3 secondPosition;

            /// <summary>
            /// The card transform whose holder is filled.
            /// </summary>
            internal Transform instancedWindow;

            internal windowGeneratorScript owner;

            public Enumerator(Transform instancedWindow, windowGeneratorScript self_)
            {
                this.instancedWindow = instancedWindow;
                this.owner = self_;
            }

            /// <summary>
            /// Fills the two cards of one CT holder (fillCardHolder).
            /// </summary>
            public override bool MoveNext()
            {
                if (this._state == 1)
                {
                    return false;
                }
                if (this._state != 2)
                {
                    // Same flow as the CP card, but with the global CT schedule and the owner's
                    // CTCardReplace.
                    this.owner.fillCardHolder(this.instancedWindow, dataControlScript.CTSchedule, this.owner.CTCardReplace);
                    return this.YieldDefault(2);
                }
                // The second call only marks the run finished.
                this.YieldDefault(1);
                return false;
            }
        }
	}

	[Serializable]
	internal sealed partial class MakeFormShopWindowGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// Form identifier passed unchanged to makeFormShopWindow.
		/// </summary>
		internal string formId;

		internal windowGeneratorScript owner;

		/// <summary>
		/// Only stores the arguments; makeFormShopWindow is not called here.
		/// </summary>
		public MakeFormShopWindowGenerator(string form_id, windowGeneratorScript self_)
		{
			this.formId = form_id;
			this.owner = self_;
		}

		/// <summary>
		/// Each enumeration gets its own enumerator, and so its own fresh call to
		/// makeFormShopWindow.
		/// </summary>
		public override IEnumerator<object> GetEnumerator()
		{
			return new windowGeneratorScript.MakeFormShopWindowGenerator.MakeFormShopWindowEnumerator(this.formId, this.owner);
		}

		[Serializable]
		internal sealed class MakeFormShopWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string formId;

			internal windowGeneratorScript owner;

			/// <summary>
			/// The inner enumerator returned by makeFormShopWindow; it stays null until the first
			/// MoveNext.
			/// </summary>
			internal IEnumerator steps;

			public MakeFormShopWindowEnumerator(string form_id, windowGeneratorScript self_)
			{
				this.formId = form_id;
				this.owner = self_;
			}

			/// <summary>
			/// Runs makeFormShopWindow, the method this generator stands for, one step per call.
			/// </summary>
			public override bool MoveNext()
			{
				// Created lazily, so makeFormShopWindow is not invoked until the coroutine first
				// advances.
				if (this.steps == null)
				{
					this.steps = this.owner.makeFormShopWindow(this.formId);
				}
				// Each inner step is forwarded: whatever value makeFormShopWindow yields is handed
				// to Unity unchanged as Current, with state 2.
				if (this.steps.MoveNext())
				{
					return this.Yield(2, this.steps.Current);
				}
				// When the inner enumerator ends, state is set to 1 and false is returned, which
				// ends the coroutine.
				this.YieldDefault(1);
				return false;
			}
		}
	}
}
