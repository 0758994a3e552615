/*
 * Runs a multi-question answer screen. Init takes question data keyed "1" to "N", turns on one
 * answer panel per question and shows question 1 with pager lights, vote gauges and typewriter
 * text. answerRegi and answerPreRegi store picks in anserDict and restyle the next button. The
 * button's UIButtonMessage function name decides which handler a click reaches: a confirmation
 * popup, or onVotedNextAnswer directly. Advancing slides the current panel out, rebuilds text,
 * pager and gauges for the next key, then slides the next panel in. Votes go out as a
 * comma-separated answer list through dataControlScript.sendVote, and the flow continues only when
 * dataControlScript.result is 1.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class EnqueteAnswerPanel : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// One answer panel per question. Panel i is paired with question key i + 1 throughout: slide
    /// animations use currentQuestionIndex - 1, and the panel that slid out uses
    /// currentQuestionIndex - 2. Init turns on the first questionDatas.Count slots and hands each
    /// one to its SelectAnserButton, so a question set cannot be larger than this array.
    /// </summary>
    public UnityEngine.GameObject[] answerPanels = new UnityEngine.GameObject[10];
    public UnityEngine.GameObject gaugeLabel;
    public UnityEngine.GameObject questionLabel;
    public UnityEngine.GameObject questionText;
    public UnityEngine.GameObject questionIndex;
    /// <summary>
    /// The question on screen, counted from 1. Its string form is also the key into
    /// questionDatasObj and anserDict, so question 1 is read from and stored under key "1".
    /// </summary>
    public int currentQuestionIndex = 1;
    /// <summary>
    /// The question count, set by Init. Reaching it switches button labels to localized words and
    /// sends onVotedNextAnswer down its finishing branch instead of stepping.
    /// </summary>
    public int maxQuestionIndex;
    /// <summary>
    /// Answers for the current run; Init replaces it with an empty dictionary. Key "N" holds the
    /// chosen answer_no for question N, "N_title" its title, and "N_change" holds "1" or "0" for
    /// whether the pick counted as a change. The vote senders read keys "1" through
    /// maxQuestionIndex, so every question needs an entry before a vote is sent.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, object> anserDict = new System.Collections.Generic.Dictionary<string, object>();
    /// <summary>
    /// The text prefab and its parent. answerPageReplace instantiates this prefab under textParent
    /// each time a question's text is shown.
    /// </summary>
    public UnityEngine.GameObject textPrefab;
    public UnityEngine.GameObject textParent;
    /// <summary>
    /// Question data as passed to Init. Each value is coerced to a dictionary that must have
    /// question_text and choice_id; GaugeReplace also reads an optional vote_count_list from it.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, object> questionDatasObj = new System.Collections.Generic.Dictionary<string, object>();
    /// <summary>
    /// Its BoxCollider, background and label colours, label text and UIButtonMessage.functionName
    /// are rewritten across the class. White with the collider on marks a usable button; 0.6 grey
    /// with the collider off marks a blocked one.
    /// </summary>
    public UnityEngine.GameObject nextButton;
    /// <summary>
    /// The popup handlers compare this to "1" to pick prefab names. Init compares the matching
    /// parameter to "2" when deciding whether to open the vote popup.
    /// </summary>
    public string enquete_type = string.Empty;
    /// <summary>
    /// Overwritten for each question in Init, so it keeps the last question's value. Every sendVote
    /// call here sends it.
    /// </summary>
    public string choice_id = string.Empty;
    /// <summary>
    /// Set when Init is told a vote already exists. It selects the voted button routing, shows the
    /// arrow over the gauges, and makes answerRegi work out on its own whether a pick is a change.
    /// </summary>
    public bool voteFlg;
    /// <summary>
    /// Set when a voted user's pick counts as a change. While it is set, onVotedNextAnswer sends
    /// all answers again before moving on, and clears it when it steps to the next question.
    /// </summary>
    public bool answerChange;
    public UnityEngine.GameObject backTopButton;
    /// <summary>
    /// gauge1 carries a single status label and is used when the detailed bar is not drawn. gauge2
    /// holds the segmented bar built from gauges. Every path through GaugeReplace turns exactly one
    /// of the two on.
    /// </summary>
    public UnityEngine.GameObject gauge1;
    public UnityEngine.GameObject gauge2;
    /// <summary>
    /// Up to five bar segments, ordered from the largest count down. When more than five answers
    /// have votes, the fifth segment stands for all answers beyond the top four.
    /// </summary>
    public UnityEngine.GameObject[] gauges = new UnityEngine.GameObject[5];
    /// <summary>
    /// Pager lights, one per question. pagerInit walks all ten slots, so the array must keep at
    /// least ten entries.
    /// </summary>
    public UnityEngine.GameObject[] pagerLights = new UnityEngine.GameObject[10];
    public UnityEngine.GameObject pagerLightsPanel;
    /// <summary>
    /// Times given to Init. GaugeReplace draws detailed bars only while voteEndTime is more than 24
    /// hours after nowTime. Otherwise the gauge1 label depends on where nowTime falls relative to
    /// voteEndTime and resultTime.
    /// </summary>
    public System.DateTime nowTime;
    public System.DateTime voteEndTime;
    public System.DateTime resultTime;
    /// <summary>
    /// Sent as the argument of the onOtherEnqueteButton message to gameController. This happens
    /// when the voted flow finishes the last question, and when the cancel handler runs for a voted
    /// user.
    /// </summary>
    public UnityEngine.GameObject dummyButton;
    /// <summary>
    /// A marker driven by its youArrowMove component. GaugeReplace puts it over the segment
    /// matching the stored answer and shows it only when voteFlg is set.
    /// </summary>
    public UnityEngine.GameObject youArrow;
    /// <summary>
    /// Holds the transitionInfos and transitionButtonScript that Init starts after it loads the
    /// vote popup.
    /// </summary>
    public UnityEngine.GameObject dummyButtonVote;
    /// <summary>
    /// The reward item for the reward popup. Its title, item_type and item_id entries are read
    /// there.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, object> voteItem = new System.Collections.Generic.Dictionary<string, object>();

    /// <summary>
    /// Coroutine that resets the panel for a new question set and presents question 1. State,
    /// panels, button routing, gauges and pager are all set before the first yield. The first
    /// panel's slide, the question label and the typewriter text start only after the passed
    /// button's transition completes.
    /// </summary>
    public virtual System.Collections.IEnumerator Init(System.Collections.Generic.Dictionary<string, object> questionDatas, string enqueteType, UnityEngine.GameObject button, bool vote_flg, bool voteDateOver, System.DateTime now_time, System.DateTime vote_end_time, System.Collections.Generic.Dictionary<string, object> vote_item, System.DateTime result_time)
    {
        questionDatasObj = questionDatas;
        answerChange = false;
        voteFlg = vote_flg;
        nowTime = now_time;
        voteEndTime = vote_end_time;
        resultTime = result_time;
        voteItem = vote_item;
        enquete_type = enqueteType;
        anserDict = new System.Collections.Generic.Dictionary<string, object>();
        currentQuestionIndex = 1;
        // Example: three questions give maxQuestionIndex 3, so panels 0 to 2 turn on and panels 3
        // to 9 turn off.
        maxQuestionIndex = questionDatas.Count;
        for (int i = 0; i < answerPanels.Length; i++)
        {
            if (i < questionDatas.Count)
            {
                answerPanels[i].gameObject.SetActive(true);
            }
            else
            {
                answerPanels[i].gameObject.SetActive(false);
            }
        }
        // panelIndex counts panels separately from the key text.
        int panelIndex = 0;
        // Panels are filled in the order the dictionary keys enumerate, while every other method
        // pairs panel i with key i + 1. The two agree only when the keys come in as "1", "2", and
        // so on in that order.
        foreach (string key in questionDatas.Keys)
        {
            object questionDataObj = questionDatas[key];
            // A value may arrive as another type, so it is coerced into the dictionary shape
            // before the cast; otherwise the cast would throw.
            if (!(questionDataObj is System.Collections.Generic.Dictionary<string, object>))
            {
                questionDataObj = RuntimeServices.Coerce(questionDataObj, typeof(System.Collections.Generic.Dictionary<string, object>));
            }
            System.Collections.Generic.Dictionary<string, object> questionData = (System.Collections.Generic.Dictionary<string, object>)questionDataObj;
            // Written once per question, so after the loop choice_id holds the last question's
            // value.
            choice_id = questionData["choice_id"].ToString();
            ((SelectAnserButton)answerPanels[panelIndex].gameObject.GetComponent(typeof(SelectAnserButton))).Init(questionData, enqueteType, voteFlg, voteDateOver);
            panelIndex++;
        }
        // A voted user can move on at once, so the button starts enabled and white, wired to
        // onVotedNextAnswer. Otherwise it starts grey with its collider off, wired to
        // onNextAnswerPopUp, and stays that way until answerRegi or answerPreRegi switch it on.
        if (voteFlg)
        {
            ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
            ((UISprite)nextButton.transform.Find("Background").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(1f, 1f, 1f, 1f);
            ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswer";
        }
        else
        {
            ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
            ((UISprite)nextButton.transform.Find("Background").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 1f);
            ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 1f);
            ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onNextAnswerPopUp";
        }
        // With a single question, question 1 is already the last, so the label becomes a localized
        // word instead of NEXT. Voted and unvoted users get different words.
        if (currentQuestionIndex == maxQuestionIndex)
        {
            if (voteFlg)
            {
                ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1624");
            }
            else
            {
                ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1669");
            }
        }
        else
        {
            ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = "NEXT";
        }
        // Key "1" must exist. It supplies the gauges and the question text for the first page, and
        // a missing key would throw here.
        object firstQuestionObj = questionDatas["1"];
        if (!(firstQuestionObj is System.Collections.Generic.Dictionary<string, object>))
        {
            firstQuestionObj = RuntimeServices.Coerce(firstQuestionObj, typeof(System.Collections.Generic.Dictionary<string, object>));
        }
        System.Collections.Generic.Dictionary<string, object> firstQuestion = (System.Collections.Generic.Dictionary<string, object>)firstQuestionObj;
        // The gauges and pager are drawn before the wait on the transition, so they are already in
        // place when the panel slides in.
        GaugeReplace(firstQuestion);
        pagerInit();
        pagerReplace();
        // Waits for the caller's button transition to finish before the first panel's slide
        // animation starts.
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        ((UnityEngine.Animation)answerPanels[0].gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("enqueteAnswerSlideAnim");
        ((UILabel)questionLabel.gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("QUESTION", currentQuestionIndex.ToString());
        // A new text object replaces questionText before makeTextAnywhere writes into it; the
        // object given to makeTextAnywhere is the freshly made one.
        answerPageReplace();
        makeTextAnywhere(questionText.gameObject, firstQuestion["question_text"].ToString());
        // The shared loading panel on gameController's UIControlScript is hidden only once
        // question 1 is set up.
        NGUITools.SetActive(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
        // Only a voted user, on type "2", whose vote end time is not yet past, gets the vote popup
        // recreated here and dummyButtonVote's transitions started.
        if (voteFlg && enqueteType == "2" && vote_end_time >= now_time)
        {
            // Unity's Object.Destroy takes effect at the end of the frame. Yielding one frame
            // after it removes the old popup before a new one with the same name is created, so
            // later path lookups find only the new one.
            if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/votePopUp"))
            {
                UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/votePopUp").gameObject);
                yield return null;
            }
            // The load is awaited so the popup exists before the transitions that use it begin.
            yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("votePopUp", "votePopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
            // Both transitions are started without being awaited, so Init ends while they still
            // run.
            StartCoroutine_Auto(((transitionInfos)dummyButtonVote.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            StartCoroutine_Auto(((transitionButtonScript)dummyButtonVote.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
    }
    
    /// <summary>
    /// Shows one pager light per question, then places the light panel and the right-hand count
    /// label based on the question count. The 30-unit step between lights is built into both
    /// offsets below.
    /// </summary>
    public virtual void pagerInit()
    {
        // Walks all ten light slots, turning on those below maxQuestionIndex and off the rest.
        // Lights left over from a larger earlier set are hidden this way.
        for (int i = 0; i < 10; i++)
        {
            if (i < maxQuestionIndex)
            {
                pagerLights[i].gameObject.SetActive(true);
            }
            else
            {
                pagerLights[i].gameObject.SetActive(false);
            }
        }
        // The panel shifts left by half the row length. Example: 4 questions give x = -(30 × 3) /
        // 2 = -45, and 1 question gives 0.
        float panelX = -(30f * (maxQuestionIndex - 1)) / 2;
        UnityEngine.Vector3 panelPosition = pagerLightsPanel.transform.localPosition;
        panelPosition.x = panelX;
        pagerLightsPanel.transform.localPosition = panelPosition;
        // With a single question both side labels are hidden. The right label is still moved and
        // given its text below.
        if (maxQuestionIndex == 1)
        {
            pagerLightsPanel.transform.Find("pagerRightLabel").gameObject.SetActive(false);
            pagerLightsPanel.transform.Find("PagerLeftLabel").gameObject.SetActive(false);
        }
        // Example: 4 questions put the right label at 30 × 3 + 18 = 108, and its text reads Q4.
        float rightLabelX = 30f * (maxQuestionIndex - 1) + 18f;
        UnityEngine.Vector3 rightLabelPosition = pagerLightsPanel.transform.Find("pagerRightLabel").localPosition;
        rightLabelPosition.x = rightLabelX;
        pagerLightsPanel.transform.Find("pagerRightLabel").localPosition = rightLabelPosition;
        ((UILabel)pagerLightsPanel.transform.Find("pagerRightLabel").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("Q", maxQuestionIndex.ToString());
    }
    
    /// <summary>
    /// Marks the current question's light as on and every other active light as off. Only the first
    /// maxQuestionIndex lights are touched, because pagerInit has already hidden the rest.
    /// </summary>
    public virtual void pagerReplace()
    {
        for (int i = 0; i < maxQuestionIndex; i++)
        {
            // Light i stands for question i + 1, so the match is against currentQuestionIndex - 1.
            if (i == currentQuestionIndex - 1)
            {
                ((UISprite)pagerLights[i].gameObject.GetComponent(typeof(UISprite))).spriteName = "league_pager_on";
                ((UISprite)pagerLights[i].gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                // The on light sits one unit higher, at -355, than the off lights at -356.
                // MakePixelPerfect resizes each sprite to its new image before the position is
                // set.
                int onY = -355;
                UnityEngine.Vector3 onPosition = pagerLights[i].transform.localPosition;
                onPosition.y = onY;
                pagerLights[i].transform.localPosition = onPosition;
            }
            else
            {
                ((UISprite)pagerLights[i].gameObject.GetComponent(typeof(UISprite))).spriteName = "league_pager_off";
                ((UISprite)pagerLights[i].gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                // Off lights are set back to -356, which also lowers the light that was on for the
                // previous question.
                int offY = -356;
                UnityEngine.Vector3 offPosition = pagerLights[i].transform.localPosition;
                offPosition.y = offY;
                pagerLights[i].transform.localPosition = offPosition;
            }
        }
    }
    
    /// <summary>
    /// Draws one question's vote distribution from its vote_count_list. Entries with a positive cnt
    /// are kept. With fewer than two of them, or with voting ending within 24 hours of nowTime,
    /// only gauge1 is shown, with a timing label. Otherwise counts are sorted, turned into
    /// percentages and widths with an 8-percent minimum per segment, and laid out across up to five
    /// segments.
    /// </summary>
    public virtual void GaugeReplace(System.Collections.Generic.Dictionary<string, object> gaugeData)
    {
        // A missing or null vote_count_list goes to the final else, which shows the plain gauge1
        // display.
        if (gaugeData.ContainsKey("vote_count_list") && !RuntimeServices.EqualityOperator(gaugeData["vote_count_list"], null))
        {
            object voteCountListObj = gaugeData["vote_count_list"];
            if (!(voteCountListObj is System.Collections.Generic.List<object>))
            {
                voteCountListObj = RuntimeServices.Coerce(voteCountListObj, typeof(System.Collections.Generic.List<object>));
            }
            System.Collections.Generic.List<object> voteCountList = (System.Collections.Generic.List<object>)voteCountListObj;
            // Collects only the entries that have votes; its size decides between the single-label
            // display and the segmented bar.
            System.Collections.Generic.List<object> votedList = new System.Collections.Generic.List<object>();
            System.Collections.Generic.Dictionary<string, object> voteCount;
            System.Collections.IEnumerator voteCountEnumerator = UnityRuntimeServices.GetEnumerator(voteCountList);
            while (voteCountEnumerator.MoveNext())
            {
                object voteCountObj = voteCountEnumerator.Current;
                if (!(voteCountObj is System.Collections.Generic.Dictionary<string, object>))
                {
                    voteCountObj = RuntimeServices.Coerce(voteCountObj, typeof(System.Collections.Generic.Dictionary<string, object>));
                }
                voteCount = (System.Collections.Generic.Dictionary<string, object>)voteCountObj;
                // Null or zero counts are dropped, so answers nobody picked get no segment. Every
                // entry must carry a cnt key, or the lookup throws.
                if (!RuntimeServices.EqualityOperator(voteCount["cnt"], null) && UnityBuiltins.parseInt(voteCount["cnt"].ToString()) > 0)
                {
                    votedList.Add(voteCount);
                    UnityRuntimeServices.Update(voteCountEnumerator, voteCount);
                }
            }
            System.DateTime now = nowTime;
            // One day after nowTime. Comparing it with voteEndTime asks whether voting closes
            // within that day.
            System.DateTime oneDayLater = nowTime.AddHours(24);
            // Detailed bars need at least two answers with votes and more than 24 hours of voting
            // left. Example: nowTime 10:00 with voteEndTime at 09:00 the next day gives
            // oneDayLater 10:00 the next day, which is past the end, so gauge1 is used.
            if (votedList.Count < 2 || oneDayLater >= voteEndTime)
            {
                // Inside the final day before the end, one localized word is shown. After the end
                // but before resultTime, another is shown. In any other case the label keeps the
                // text it already had.
                if (oneDayLater >= voteEndTime && voteEndTime > now)
                {
                    ((UILabel)gauge1.transform.Find("gaugeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1671");
                }
                else if (now >= voteEndTime && resultTime > now)
                {
                    ((UILabel)gauge1.transform.Find("gaugeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1625");
                }
                // gauge1 is shown and gauge2 hidden whichever label case applied.
                gauge1.gameObject.SetActive(true);
                gauge2.gameObject.SetActive(false);
            }
            else
            {
                // The arrow shows only for voted users. posInit resets it before any segment below
                // sets its target.
                if (!voteFlg)
                {
                    youArrow.gameObject.SetActive(false);
                }
                else
                {
                    youArrow.gameObject.SetActive(true);
                }
                ((youArrowMove)youArrow.gameObject.GetComponent(typeof(youArrowMove))).posInit();
                int votedCount = votedList.Count;
                float totalVotes = 0;
                // Sorted by cnt, largest first. Segment 0 is the leading answer, and the width
                // corrections below take from the two largest segments.
                votedList.Sort((left, right) => sortVoteCount((System.Collections.Generic.Dictionary<string, object>)left, (System.Collections.Generic.Dictionary<string, object>)right));
                System.Collections.Generic.Dictionary<string, object> voteData;
                // The first pass only sums cnt to get the total used as the percentage base.
                for (int i = 0; i < votedCount; i++)
                {
                    object voteDataObj = votedList[i];
                    if (!(voteDataObj is System.Collections.Generic.Dictionary<string, object>))
                    {
                        voteDataObj = RuntimeServices.Coerce(voteDataObj, typeof(System.Collections.Generic.Dictionary<string, object>));
                    }
                    voteData = (System.Collections.Generic.Dictionary<string, object>)voteDataObj;
                    totalVotes += UnityBuiltins.parseInt(voteData["cnt"].ToString());
                }
                // Up to five answers with votes get one segment each. More than five go to the
                // merged-fifth branch.
                if (votedCount <= 5)
                {
                    // widths holds each bar's size in percent units and percents the rounded
                    // figure for its label. shortage adds up how much segments were raised to
                    // reach the 8-percent minimum.
                    float[] widths = new float[votedCount];
                    int[] percents = new int[votedCount];
                    string[] answerNos = new string[votedCount];
                    float shortage = 0;
                    int percentSum = 0;
                    for (int i = 0; i < votedCount; i++)
                    {
                        object voteDataObj = votedList[i];
                        if (!(voteDataObj is System.Collections.Generic.Dictionary<string, object>))
                        {
                            voteDataObj = RuntimeServices.Coerce(voteDataObj, typeof(System.Collections.Generic.Dictionary<string, object>));
                        }
                        voteData = (System.Collections.Generic.Dictionary<string, object>)voteDataObj;
                        float count = UnityBuiltins.parseInt(voteData["cnt"].ToString());
                        // The unrounded share of the total. Example: 45 of 100 votes gives 45.
                        float percent = count / totalVotes * 100;
                        // Labels use the rounded share, while the width keeps the unrounded value.
                        percents[i] = UnityEngine.Mathf.RoundToInt(percent);
                        percentSum += percents[i];
                        // A segment under 8 percent is widened to 8, and the added width goes into
                        // shortage to be taken back from the largest segments below.
                        if (!(percent >= 8))
                        {
                            shortage += 8 - percent;
                            percent = 8;
                        }
                        widths[i] = percent;
                        object answerNo = voteData["answer_no"];
                        if (!(answerNo is string))
                        {
                            answerNo = RuntimeServices.Coerce(answerNo, typeof(string));
                        }
                        // The answer number is coerced to a string so noToCaption and the arrow
                        // check can compare it with stored answers.
                        answerNos[i] = (string)answerNo;
                    }
                    // Rounding can leave the labels totalling 99 or 101, and the difference is
                    // added to or taken from the largest answer's label. Example: counts 1, 1, 1
                    // give 33 each, a total of 99, so the first label becomes 34. A total of
                    // exactly 100 adds 0.
                    if (percentSum > 100)
                    {
                        int diff = percentSum - 100;
                        percents[0] = percents[0] - diff;
                    }
                    else if (percentSum <= 100)
                    {
                        int diff = 100 - percentSum;
                        percents[0] = percents[0] + diff;
                    }
                    // Takes shortage back so the widths total 100 again. It is split between the
                    // two largest segments when the second can lose half and still stay at or
                    // above 8; otherwise it all comes off the first. Example: counts 90, 6, 4 give
                    // widths 90, 8, 8 and shortage 6; 8 is under 6 / 2 + 8 = 11, so the first
                    // drops to 84.
                    if (!(widths[1] < shortage / 2 + 8))
                    {
                        // An even whole shortage splits evenly. For any other value, the first
                        // segment loses half plus the fraction part of half, and the second loses
                        // the floor of half, which still adds up to shortage. Example: counts 50,
                        // 45, 5 give shortage 3; half 1.5, floor 1, fraction 0.5, so the widths
                        // become 48 and 44 next to 8.
                        if ((shortage % 2) == 0)
                        {
                            widths[0] = widths[0] - shortage / 2;
                            widths[1] = widths[1] - shortage / 2;
                        }
                        else
                        {
                            float half = shortage / 2;
                            int halfFloor = UnityEngine.Mathf.FloorToInt(half);
                            float halfFraction = half - halfFloor;
                            widths[0] = widths[0] - (half + halfFraction);
                            widths[1] = widths[1] - halfFloor;
                        }
                    }
                    else
                    {
                        widths[0] = widths[0] - shortage;
                    }
                    // Segments are laid end to end from x = 0. At 5.76 units per percent a full
                    // bar is 576 units wide, and each label is centred over its segment.
                    float gaugeX = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (i < votedCount)
                        {
                            gauges[i].gameObject.SetActive(true);
                            UnityEngine.Vector3 gaugePosition = gauges[i].transform.Find("Gauge").localPosition;
                            gaugePosition.x = gaugeX;
                            gauges[i].transform.Find("Gauge").localPosition = gaugePosition;
                            UnityEngine.Vector3 gaugeScale = gauges[i].transform.Find("Gauge").transform.localScale;
                            gaugeScale.x = 5.76f * widths[i];
                            gauges[i].transform.Find("Gauge").transform.localScale = gaugeScale;
                            UnityEngine.Vector3 labelPosition = gauges[i].transform.Find("GaugeLabel").transform.localPosition;
                            labelPosition.x = gaugeX + 5.76f * widths[i] / 2;
                            gauges[i].transform.Find("GaugeLabel").transform.localPosition = labelPosition;
                            string caption = noToCaption(answerNos[i]);
                            // When the answer stored for this question matches this segment's
                            // answer number, the arrow is aimed at the segment's label position.
                            if (anserDict.ContainsKey(currentQuestionIndex.ToString()) && RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], answerNos[i]))
                            {
                                ((youArrowMove)youArrow.gameObject.GetComponent(typeof(youArrowMove))).setTargetM(gauges[i].transform.Find("GaugeLabel").transform.localPosition.x);
                            }
                            // The caption is the answer letter followed by the rounded percent.
                            // Example: answer "2" at 45 percent reads B45.
                            int roundedPercent = UnityEngine.Mathf.RoundToInt(percents[i]);
                            caption = RuntimeServices.op_Addition(caption, roundedPercent.ToString());
                            ((UILabel)gauges[i].transform.Find("GaugeLabel").gameObject.GetComponent(typeof(UILabel))).text = caption;
                            // The fifth gauge may still carry the merged style from an earlier
                            // question, so here it gets the single-answer colour, with GaugeLabel
                            // shown and GaugeLabel2 hidden.
                            if (i == 4)
                            {
                                ((UIWidget)gauges[i].transform.Find("Gauge").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.24f, 0.88f, 1, 0.29f);
                                gauges[i].transform.Find("GaugeLabel").gameObject.SetActive(true);
                                gauges[i].transform.Find("GaugeLabel2").gameObject.SetActive(false);
                            }
                            // The next segment starts where this one ends.
                            gaugeX += 5.76f * widths[i];
                        }
                        else
                        {
                            // Gauges past the voted count are hidden, so segments drawn for an
                            // earlier question do not remain.
                            gauges[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // With more than five answers voted, the first four keep their own segments
                    // and the rest are summed into slot 4. answerNos has five slots, and slot 4
                    // ends up holding the answer number of the last merged entry, which has the
                    // smallest or tied-smallest count.
                    float[] widths = new float[votedCount];
                    int[] percents = new int[votedCount];
                    string[] answerNos = new string[5];
                    float shortage = 0;
                    int percentSum = 0;
                    for (int i = 0; i < votedCount; i++)
                    {
                        // Entries 0 to 3 are handled exactly as in the five-or-fewer branch,
                        // including the 8-percent minimum.
                        if (i < 4)
                        {
                            object voteDataObj = votedList[i];
                            if (!(voteDataObj is System.Collections.Generic.Dictionary<string, object>))
                            {
                                voteDataObj = RuntimeServices.Coerce(voteDataObj, typeof(System.Collections.Generic.Dictionary<string, object>));
                            }
                            voteData = (System.Collections.Generic.Dictionary<string, object>)voteDataObj;
                            float count = UnityBuiltins.parseInt(voteData["cnt"].ToString());
                            float percent = count / totalVotes * 100;
                            percents[i] = UnityEngine.Mathf.RoundToInt(percent);
                            percentSum += percents[i];
                            if (!(percent >= 8))
                            {
                                shortage += 8 - percent;
                                percent = 8;
                            }
                            widths[i] = percent;
                            object answerNo = voteData["answer_no"];
                            if (!(answerNo is string))
                            {
                                answerNo = RuntimeServices.Coerce(answerNo, typeof(string));
                            }
                            answerNos[i] = (string)answerNo;
                        }
                        else
                        {
                            object voteDataObj = votedList[i];
                            if (!(voteDataObj is System.Collections.Generic.Dictionary<string, object>))
                            {
                                voteDataObj = RuntimeServices.Coerce(voteDataObj, typeof(System.Collections.Generic.Dictionary<string, object>));
                            }
                            voteData = (System.Collections.Generic.Dictionary<string, object>)voteDataObj;
                            float count = UnityBuiltins.parseInt(voteData["cnt"].ToString());
                            float percent = count / totalVotes * 100;
                            // Merged entries add their unrounded share to the fifth width and
                            // their rounded share to the fifth label value. Example: shares of 5,
                            // 4 and 3 percent give a width of 12 and a label value of 12.
                            widths[4] = widths[4] + percent;
                            object answerNo = voteData["answer_no"];
                            if (!(answerNo is string))
                            {
                                answerNo = RuntimeServices.Coerce(answerNo, typeof(string));
                            }
                            answerNos[4] = (string)answerNo;
                            percents[4] = percents[4] + UnityEngine.Mathf.RoundToInt(percent);
                        }
                    }
                    // percentSum holds the first four rounded values plus the merged fifth, so
                    // this correction is measured against all five.
                    percentSum += percents[4];
                    if (percentSum > 100)
                    {
                        int diff = percentSum - 100;
                        percents[0] = percents[0] - diff;
                    }
                    else if (percentSum <= 100)
                    {
                        // The same label correction as the five-or-fewer branch, here applied over
                        // five label values.
                        int diff = 100 - percentSum;
                        percents[0] = percents[0] + diff;
                    }
                    // The merged segment gets the 8-percent minimum only after merging, so it is
                    // judged on its combined size.
                    if (!(widths[4] >= 8))
                    {
                        shortage += 8 - widths[4];
                        widths[4] = 8;
                    }
                    // The same split of shortage between the two largest segments as in the
                    // five-or-fewer branch.
                    if (!(widths[1] < shortage / 2 + 8))
                    {
                        if ((shortage % 2) == 0)
                        {
                            widths[0] = widths[0] - shortage / 2;
                            widths[1] = widths[1] - shortage / 2;
                        }
                        else
                        {
                            float half = shortage / 2;
                            int halfFloor = UnityEngine.Mathf.FloorToInt(half);
                            float halfFraction = half - halfFloor;
                            widths[0] = widths[0] - (half + halfFraction);
                            widths[1] = widths[1] - halfFloor;
                        }
                    }
                    else
                    {
                        widths[0] = widths[0] - shortage;
                    }
                    float gaugeX = 0;
                    // Tracks whether one of the top four segments matched the stored answer.
                    bool arrowSet = false;
                    for (int i = 0; i < 5; i++)
                    {
                        // All five segments are shown here, since at least six answers have votes.
                        gauges[i].gameObject.SetActive(true);
                        UnityEngine.Vector3 gaugePosition = gauges[i].transform.Find("Gauge").localPosition;
                        gaugePosition.x = gaugeX;
                        gauges[i].transform.Find("Gauge").localPosition = gaugePosition;
                        UnityEngine.Vector3 gaugeScale = gauges[i].transform.Find("Gauge").transform.localScale;
                        gaugeScale.x = 5.76f * widths[i];
                        gauges[i].transform.Find("Gauge").transform.localScale = gaugeScale;
                        UnityEngine.Vector3 labelPosition = gauges[i].transform.Find("GaugeLabel").transform.localPosition;
                        labelPosition.x = gaugeX + 5.76f * widths[i] / 2;
                        gauges[i].transform.Find("GaugeLabel").transform.localPosition = labelPosition;
                        string caption = noToCaption(answerNos[i]);
                        // Segments 0 to 3 show GaugeLabel with a letter and percent. The merged
                        // segment hides GaugeLabel, shows GaugeLabel2 without setting its text,
                        // and gets a different colour.
                        if (i != 4)
                        {
                            if (anserDict.ContainsKey(currentQuestionIndex.ToString()) && RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], answerNos[i]))
                            {
                                ((youArrowMove)youArrow.gameObject.GetComponent(typeof(youArrowMove))).setTargetM(gauges[i].transform.Find("GaugeLabel").transform.localPosition.x);
                                arrowSet = true;
                            }
                            int roundedPercent = UnityEngine.Mathf.RoundToInt(percents[i]);
                            caption = RuntimeServices.op_Addition(caption, roundedPercent.ToString());
                            gauges[i].transform.Find("GaugeLabel").gameObject.SetActive(true);
                            ((UILabel)gauges[i].transform.Find("GaugeLabel").gameObject.GetComponent(typeof(UILabel))).text = caption;
                        }
                        else
                        {
                            UnityEngine.Vector3 otherLabelPosition = gauges[i].transform.Find("GaugeLabel2").transform.localPosition;
                            otherLabelPosition.x = gaugeX + 5.76f * widths[i] / 2;
                            gauges[i].transform.Find("GaugeLabel2").transform.localPosition = otherLabelPosition;
                            // When none of the top four matched, the arrow targets the merged
                            // segment. This includes the case where no answer is stored for this
                            // question.
                            if (!arrowSet)
                            {
                                ((youArrowMove)youArrow.gameObject.GetComponent(typeof(youArrowMove))).setTargetM(gauges[i].transform.Find("GaugeLabel2").transform.localPosition.x);
                            }
                            gauges[i].transform.Find("GaugeLabel").gameObject.SetActive(false);
                            gauges[i].transform.Find("GaugeLabel2").gameObject.SetActive(true);
                            ((UIWidget)gauges[i].transform.Find("Gauge").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.62f, 0.7f, 0.75f, 0.29f);
                        }
                        // Advances the start position past this segment's width.
                        gaugeX += 5.76f * widths[i];
                    }
                }
                // The segmented display replaces the single gauge1 label.
                gauge1.gameObject.SetActive(false);
                gauge2.gameObject.SetActive(true);
            }
        }
        else
        {
            gauge1.gameObject.SetActive(true);
            gauge2.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Comparison used by List.Sort to order entries by cnt, largest first. Example: cnt 3 on the
    /// left and 7 on the right returns 7.CompareTo(3) = 1, so the 7 comes first. Equal counts
    /// return 0 and keep no particular order.
    /// </summary>
    public virtual int sortVoteCount(System.Collections.Generic.Dictionary<string, object> arg0, System.Collections.Generic.Dictionary<string, object> arg1)
    {
        int leftCount = UnityBuiltins.parseInt(arg0["cnt"].ToString());
        int rightCount = UnityBuiltins.parseInt(arg1["cnt"].ToString());
        return rightCount.CompareTo(leftCount);
    }
    
    /// <summary>
    /// Instantiates a new question text object under textParent, names it text and makes it
    /// questionText. It gets a fixed scale of 40 and position (-222, 192) in textParent's space.
    /// The stepping handlers destroy the previous questionText before calling this.
    /// </summary>
    public virtual void answerPageReplace()
    {
        UnityEngine.GameObject textObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(textPrefab);
        textObj.gameObject.name = "text";
        // The object is parented before its local scale and position are set, so those values are
        // taken relative to textParent.
        textObj.transform.parent = textParent.transform;
        questionText = textObj;
        textObj.transform.localScale = new UnityEngine.Vector3(40, 40, 1);
        textObj.transform.localPosition = new UnityEngine.Vector3(-222, 192, 0);
    }
    
    /// <summary>
    /// Records the pick for the current question and updates the next button. For a voted user who
    /// already has an answer stored, the caller's isChangeAnswer is replaced: true when answer_no
    /// differs from the stored value, false when it matches. In every case the button ends enabled
    /// and white, which lifts the greyed state Init sets for unvoted users.
    /// </summary>
    public virtual void answerRegi(string answer_no, string answer_title, bool isChangeAnswer)
    {
        // The comparison is with the value stored before this call, which may already be an
        // earlier change made in this run. Example: stored "2" and new "3" count as a change.
        if (voteFlg && anserDict.ContainsKey(currentQuestionIndex.ToString()))
        {
            if (anserDict[currentQuestionIndex.ToString()].ToString() == answer_no)
            {
                isChangeAnswer = false;
            }
            else
            {
                isChangeAnswer = true;
            }
        }
        // The number and title are stored under "N" and "N_title"; "N_change" is written in the
        // branches below.
        anserDict[currentQuestionIndex.ToString()] = answer_no;
        anserDict[RuntimeServices.op_Addition(currentQuestionIndex.ToString(), "_title")] = answer_title;
        if (isChangeAnswer)
        {
            // Only voted users get the change label and the onVotedNextAnswerPopUp routing.
            // answerChange makes onVotedNextAnswer send the full answer list again.
            if (voteFlg)
            {
                answerChange = true;
                ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1672");
                ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswerPopUp";
            }
            anserDict[RuntimeServices.op_Addition(currentQuestionIndex.ToString(), "_change")] = "1";
        }
        else
        {
            // Picking the stored answer again restores the NEXT or last-question label and the
            // direct routing to onVotedNextAnswer, but leaves answerChange as it was.
            if (voteFlg)
            {
                if (currentQuestionIndex == maxQuestionIndex)
                {
                    ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1624");
                }
                else
                {
                    ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = "NEXT";
                }
                ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswer";
            }
            anserDict[RuntimeServices.op_Addition(currentQuestionIndex.ToString(), "_change")] = "0";
        }
        ((UnityEngine.Collider)(UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
        ((UIWidget)nextButton.transform.Find("Background").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(1, 1, 1, 1);
        ((UIWidget)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(1, 1, 1, 1);
    }
    
    /// <summary>
    /// Records a pick for a question key given by the caller, storing the same three keys as
    /// answerRegi. It takes isChangeAnswer as given and sets no label text. With voteFlg set, a
    /// change sets answerChange and routes the button to onVotedNextAnswerPopUp; otherwise it
    /// routes to onVotedNextAnswer. Like answerRegi, it ends by enabling the button and turning it
    /// white.
    /// </summary>
    public virtual void answerPreRegi(string question_no, string answer_no, string answer_title, bool isChangeAnswer)
    {
        anserDict[question_no] = answer_no;
        anserDict[RuntimeServices.op_Addition(question_no, "_title")] = answer_title;
        if (isChangeAnswer)
        {
            if (voteFlg)
            {
                answerChange = true;
                ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswerPopUp";
            }
            anserDict[RuntimeServices.op_Addition(question_no, "_change")] = "1";
        }
        else
        {
            if (voteFlg)
            {
                ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswer";
            }
            anserDict[RuntimeServices.op_Addition(question_no, "_change")] = "0";
        }
        ((UnityEngine.Collider)(UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
        ((UIWidget)nextButton.transform.Find("Background").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(1, 1, 1, 1);
        ((UIWidget)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(1, 1, 1, 1);
    }
    
    /// <summary>
    /// Steps to the next question once the current one has a non-empty answer and is not the last.
    /// The collider stays off during the caller's transition and the 0.8-second wait, so a second
    /// click cannot start an overlapping step. It is turned back on at the end whether or not a
    /// step happened.
    /// </summary>
    public virtual System.Collections.IEnumerator onNextAnswer(UnityEngine.GameObject button)
    {
        ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
        // The caller's transition plays before the answer check, so it runs even when no step
        // follows.
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        // With no answer, or on the last question, nothing moves and only the collider is
        // restored.
        if (anserDict.ContainsKey(currentQuestionIndex.ToString()) && !RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], null) && !RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], string.Empty) && currentQuestionIndex < maxQuestionIndex)
        {
            ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
            ((UIWidget)nextButton.transform.Find("Background").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 1);
            ((UIWidget)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).color = new UnityEngine.Color(0.6f, 0.6f, 0.6f, 1);
            ((UnityEngine.Animation)answerPanels[currentQuestionIndex - 1].gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("enqueteAnswerSlideRevAnim");
            // After the increment, the panel at currentQuestionIndex - 2 is the one sliding out,
            // and the panel at currentQuestionIndex - 1 is the one sliding in.
            currentQuestionIndex++;
            ((UILabel)questionLabel.gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("QUESTION", currentQuestionIndex.ToString());
            // Reaching the last question changes the label to a localized word. The button's
            // routing is not changed here.
            if (currentQuestionIndex == maxQuestionIndex)
            {
                ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1669");
            }
            else
            {
                ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = "NEXT";
            }
            // The old text object is destroyed before answerPageReplace overwrites questionText;
            // after that the field no longer refers to it.
            UnityEngine.GameObject keepTextObj = questionText;
            UnityEngine.Object.Destroy((UnityEngine.Object)keepTextObj.gameObject);
            pagerReplace();
            answerPageReplace();
            // The next question is looked up with its number as the key. Example: after stepping
            // from question 2, the key is "3".
            object questionObjValue = questionDatasObj[currentQuestionIndex.ToString()];
            if (!(questionObjValue is System.Collections.Generic.Dictionary<string, object>))
            {
                questionObjValue = RuntimeServices.Coerce(questionObjValue, typeof(System.Collections.Generic.Dictionary<string, object>));
            }
            System.Collections.Generic.Dictionary<string, object> questionObj = (System.Collections.Generic.Dictionary<string, object>)questionObjValue;
            GaugeReplace(questionObj);
            // The previous panel is turned off, and the new text and slide-in start, only after
            // this 0.8-second wait following the slide-out.
            yield return new UnityEngine.WaitForSeconds(0.8f);
            answerPanels[currentQuestionIndex - 2].gameObject.SetActive(false);
            // The typewriter text goes into the object just created by answerPageReplace.
            makeTextAnywhere(questionText.gameObject, questionObj["question_text"].ToString());
            ((UnityEngine.Animation)answerPanels[currentQuestionIndex - 1].gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("enqueteAnswerSlideAnim");
            ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
        }
        ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
    }
    
    /// <summary>
    /// Step handler for voted users. With an answer stored for the current question, it either
    /// moves to the next question or, on the last one, ends the flow. If answerChange is set, every
    /// answer is first sent with choice_id, and nothing more happens unless
    /// dataControlScript.result is 1. Without a change it goes on at once. The collider is off for
    /// the whole run and on again at the end.
    /// </summary>
    public virtual System.Collections.IEnumerator onVotedNextAnswer(UnityEngine.GameObject button)
    {
        ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
        if (anserDict.ContainsKey(currentQuestionIndex.ToString()) && !RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], null) && !RuntimeServices.EqualityOperator(anserDict[currentQuestionIndex.ToString()], string.Empty))
        {
            // Questions before the last step forward; the last question takes the finishing branch
            // below.
            if (currentQuestionIndex < maxQuestionIndex)
            {
                string answer_nos;
                bool pageAnim;
                if (answerChange)
                {
                    answer_nos = string.Empty;
                    // Builds the answer list with commas between entries and none after the last.
                    // Example: answers 2, 1, 4 for three questions give "2,1,4". Every key from
                    // "1" to maxQuestionIndex must be in anserDict, or the lookup throws.
                    for (int i = 1; i < maxQuestionIndex; i++)
                    {
                        answer_nos = RuntimeServices.op_Addition(answer_nos, RuntimeServices.op_Addition(anserDict[i.ToString()].ToString(), ","));
                    }
                    answer_nos = RuntimeServices.op_Addition(answer_nos, anserDict[maxQuestionIndex.ToString()].ToString());
                    yield return StartCoroutine_Auto(((dataControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).sendVote(choice_id, answer_nos));
                    // result is a static member of dataControlScript, read after sendVote has
                    // finished. Only the value 1 lets the page move on.
                    if (dataControlScript.result == 1)
                    {
                        pageAnim = true;
                    }
                    else
                    {
                        pageAnim = false;
                    }
                }
                else
                {
                    pageAnim = true;
                }
                if (pageAnim)
                {
                    yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                    // Cleared as the step begins, so the next question sends again only if the
                    // user changes an answer again.
                    answerChange = false;
                    ((UnityEngine.Animation)answerPanels[currentQuestionIndex - 1].gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("enqueteAnswerSlideRevAnim");
                    currentQuestionIndex++;
                    ((UILabel)questionLabel.gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("QUESTION", currentQuestionIndex.ToString());
                    if (currentQuestionIndex == maxQuestionIndex)
                    {
                        if (!voteFlg)
                        {
                            ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1669");
                        }
                        else
                        {
                            ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1624");
                        }
                    }
                    else
                    {
                        ((UILabel)nextButton.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = "NEXT";
                    }
                    // Restores direct routing, which answerRegi may have switched to the change
                    // popup.
                    if (voteFlg)
                    {
                        ((UIButtonMessage)nextButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onVotedNextAnswer";
                    }
                    // The old text object is removed before answerPageReplace makes the new one,
                    // the same order as in onNextAnswer.
                    UnityEngine.GameObject keepTextObj = questionText;
                    UnityEngine.Object.Destroy((UnityEngine.Object)keepTextObj.gameObject);
                    answerPageReplace();
                    object questionObjValue = questionDatasObj[currentQuestionIndex.ToString()];
                    if (!(questionObjValue is System.Collections.Generic.Dictionary<string, object>))
                    {
                        questionObjValue = RuntimeServices.Coerce(questionObjValue, typeof(System.Collections.Generic.Dictionary<string, object>));
                    }
                    System.Collections.Generic.Dictionary<string, object> questionObj = (System.Collections.Generic.Dictionary<string, object>)questionObjValue;
                    pagerReplace();
                    GaugeReplace(questionObj);
                    // The previous panel is turned off only after this wait, as in onNextAnswer.
                    yield return new UnityEngine.WaitForSeconds(0.8f);
                    answerPanels[currentQuestionIndex - 2].gameObject.SetActive(false);
                    makeTextAnywhere(questionText.gameObject, questionObj["question_text"].ToString());
                    ((UnityEngine.Animation)answerPanels[currentQuestionIndex - 1].gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("enqueteAnswerSlideAnim");
                    ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
                }
            }
            else
            {
                // On the last question, the same optional resend decides whether the flow ends.
                string answer_nos;
                bool pageAnim;
                if (answerChange)
                {
                    answer_nos = string.Empty;
                    // The same comma-joined list as above. Example: answers 1 and 3 give "1,3".
                    for (int j = 1; j < maxQuestionIndex; j++)
                    {
                        answer_nos = RuntimeServices.op_Addition(answer_nos, RuntimeServices.op_Addition(anserDict[j.ToString()].ToString(), ","));
                    }
                    answer_nos = RuntimeServices.op_Addition(answer_nos, anserDict[maxQuestionIndex.ToString()].ToString());
                    yield return StartCoroutine_Auto(((dataControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).sendVote(choice_id, answer_nos));
                    if (dataControlScript.result == 1)
                    {
                        pageAnim = true;
                    }
                    else
                    {
                        pageAnim = false;
                    }
                }
                else
                {
                    pageAnim = true;
                }
                // When allowed, the flow ends by sending onOtherEnqueteButton with dummyButton to
                // gameController. The button's own transition is awaited first only when a vote
                // was sent again.
                if (pageAnim)
                {
                    if (answerChange)
                    {
                        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                    }
                    // SendMessage calls a method of that name on gameController's components and
                    // reports an error if none has one.
                    UnityEngine.GameObject.Find("gameController").SendMessage("onOtherEnqueteButton", dummyButton);
                }
            }
        }
        ((UnityEngine.BoxCollider)nextButton.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = true;
    }
    
    /// <summary>
    /// Maps answer numbers "1" to "12" to the letters A to L. Any other value, including null,
    /// leaves caption null. The two popup handlers repeat the same mapping inline.
    /// </summary>
    public virtual string noToCaption(string choiceNo)
    {
        string choiceStr = choiceNo;
        string caption = default(string);
        if (choiceStr == "1")
        {
            caption = "A";
        }
        else if (choiceStr == "2")
        {
            caption = "B";
        }
        else if (choiceStr == "3")
        {
            caption = "C";
        }
        else if (choiceStr == "4")
        {
            caption = "D";
        }
        else if (choiceStr == "5")
        {
            caption = "E";
        }
        else if (choiceStr == "6")
        {
            caption = "F";
        }
        else if (choiceStr == "7")
        {
            caption = "G";
        }
        else if (choiceStr == "8")
        {
            caption = "H";
        }
        else if (choiceStr == "9")
        {
            caption = "I";
        }
        else if (choiceStr == "10")
        {
            caption = "J";
        }
        else if (choiceStr == "11")
        {
            caption = "K";
        }
        else if (choiceStr == "12")
        {
            caption = "L";
        }
        return caption;
    }
    
    /// <summary>
    /// Sends every stored answer as a comma-separated list together with choice_id. On result 1 it
    /// starts the button's transition without waiting for it. Example: answers 3 and 1 for two
    /// questions send "3,1". Every key from "1" to maxQuestionIndex must be present.
    /// </summary>
    public virtual System.Collections.IEnumerator onEndAnswer(UnityEngine.GameObject button)
    {
        string answer_nos = string.Empty;
        for (int i = 1; i < maxQuestionIndex; i++)
        {
            answer_nos = RuntimeServices.op_Addition(answer_nos, RuntimeServices.op_Addition(anserDict[i.ToString()].ToString(), ","));
        }
        answer_nos = RuntimeServices.op_Addition(answer_nos, anserDict[maxQuestionIndex.ToString()].ToString());
        // The send is awaited, so result is read only after it has finished.
        yield return StartCoroutine_Auto(((dataControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript))).sendVote(choice_id, answer_nos));
        if (dataControlScript.result == 1)
        {
            StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
    }
    
    /// <summary>
    /// Recreates the cancel popup under otherPopUpPanel. For an unvoted user it then runs the
    /// pressed button's transitions; for a voted user it sends onOtherEnqueteButton with
    /// dummyButton to gameController instead.
    /// </summary>
    public virtual System.Collections.IEnumerator onEnqueteCancelButton(UnityEngine.GameObject button)
    {
        // The same destroy-and-wait-a-frame step as in Init, so the path lookup finds only the new
        // popup.
        if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteCancelPopUp"))
        {
            UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteCancelPopUp").gameObject);
            yield return null;
        }
        // The popup is fully loaded before any transition or message follows.
        yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteCancelPopUp", "enqueteCancelPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
        if (!voteFlg)
        {
            // SetTransitionAll is started without waiting, while doTransition is awaited.
            StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            UnityEngine.GameObject.Find("gameController").SendMessage("onOtherEnqueteButton", dummyButton);
        }
    }
    
    /// <summary>
    /// Opens a confirmation popup before an unvoted user moves on. Type "1" and other types use
    /// different prefab names. Questions before the last get a next popup; the last gets a reward
    /// popup filled from voteItem, then an end popup, and the end popup is the one recorded and
    /// filled in. The popup then shows the chosen letter and title, and its nextButton is pointed
    /// at this object.
    /// </summary>
    public virtual System.Collections.IEnumerator onNextAnswerPopUp(UnityEngine.GameObject button)
    {
        string choice_num = default(string);
        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[0];
        UnityEngine.GameObject popUp;
        UnityEngine.GameObject rewardPopup;
        if (enquete_type == "1")
        {
            if (currentQuestionIndex != maxQuestionIndex)
            {
                // Each popup is destroyed, one frame is waited and the popup is loaded again, so a
                // single instance exists under its path.
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteNextPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteNextPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteNextPopUp", "enqueteNextPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                // popUp is found by path after loading; it is the object that gets the letter and
                // title later.
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteNextPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteNextPopUp";
            }
            else
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteRewerdPopUp", "enqueteRewerdPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                // The description joins a localized word, the item title wrapped in NGUI colour
                // markup, a line break and a second localized word. The icon sprite comes from
                // widgetControlScript using item_type and item_id.
                rewardPopup = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp").gameObject;
                ((UILabel)rewardPopup.transform.Find("Discripttion").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("1639"), " : [ffd200]"), voteItem["title"].ToString()), "[-]"), "\n"), languageControlScript.getWord("1675"));
                ((UISprite)rewardPopup.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(voteItem["item_type"].ToString()), UnityBuiltins.parseInt(voteItem["item_id"].ToString()));
                ((UISprite)rewardPopup.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                // The end popup is loaded after the reward popup and becomes popUp, so both exist
                // when the transition runs.
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteEndPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteEndPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteEndPopUp", "enqueteEndPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteEndPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteEndPopUp";
            }
        }
        else
        {
            // Types other than "1" use the K-named prefabs, and a different second word in the
            // reward text.
            if (currentQuestionIndex != maxQuestionIndex)
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteKNextPopUp", "enqueteKNextPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteKNextPopUp";
            }
            else
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteRewerdPopUp", "enqueteRewerdPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                rewardPopup = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp").gameObject;
                ((UILabel)rewardPopup.transform.Find("Discripttion").gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("1639"), " : [ffd200]"), voteItem["title"].ToString()), "[-]"), "\n"), languageControlScript.getWord("1679"));
                ((UISprite)rewardPopup.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(voteItem["item_type"].ToString()), UnityBuiltins.parseInt(voteItem["item_id"].ToString()));
                ((UISprite)rewardPopup.transform.Find("item").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteKEndPopUp", "enqueteKEndPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteKEndPopUp";
            }
        }
        // The transitions are started without waiting; the letter and title are filled in while
        // they run.
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        // The same number-to-letter mapping as noToCaption. An unmatched value leaves choice_num
        // null, and the label gets null.
        object choice = anserDict[currentQuestionIndex.ToString()];
        if (RuntimeServices.EqualityOperator(choice, "1"))
        {
            choice_num = "A";
        }
        else if (RuntimeServices.EqualityOperator(choice, "2"))
        {
            choice_num = "B";
        }
        else if (RuntimeServices.EqualityOperator(choice, "3"))
        {
            choice_num = "C";
        }
        else if (RuntimeServices.EqualityOperator(choice, "4"))
        {
            choice_num = "D";
        }
        else if (RuntimeServices.EqualityOperator(choice, "5"))
        {
            choice_num = "E";
        }
        else if (RuntimeServices.EqualityOperator(choice, "6"))
        {
            choice_num = "F";
        }
        else if (RuntimeServices.EqualityOperator(choice, "7"))
        {
            choice_num = "G";
        }
        else if (RuntimeServices.EqualityOperator(choice, "8"))
        {
            choice_num = "H";
        }
        else if (RuntimeServices.EqualityOperator(choice, "9"))
        {
            choice_num = "I";
        }
        else if (RuntimeServices.EqualityOperator(choice, "10"))
        {
            choice_num = "J";
        }
        else if (RuntimeServices.EqualityOperator(choice, "11"))
        {
            choice_num = "K";
        }
        else if (RuntimeServices.EqualityOperator(choice, "12"))
        {
            choice_num = "L";
        }
        ((UILabel)popUp.transform.Find("SelectLabel").gameObject.GetComponent(typeof(UILabel))).text = choice_num;
        UILabel selectTitle = (UILabel)popUp.transform.Find("SelectTitle").gameObject.GetComponent(typeof(UILabel));
        // The title stored under "N_title" by answerRegi or answerPreRegi. The key must exist for
        // the current question, or the lookup throws.
        object answerTitle = anserDict[RuntimeServices.op_Addition(currentQuestionIndex.ToString(), "_title")];
        if (!(answerTitle is string))
        {
            answerTitle = RuntimeServices.Coerce(answerTitle, typeof(string));
        }
        selectTitle.text = (string)answerTitle;
        ((UIButtonMessage)popUp.transform.Find("nextButton").gameObject.GetComponent(typeof(UIButtonMessage))).target = gameObject;
        // With the popup's nextButton now sending to this object, the coroutine waits on the
        // pressed button's own transition.
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }
    
    /// <summary>
    /// Confirmation popup for a voted user whose pick changed. For type "1", both earlier and last
    /// questions end on enqueteChangeNextPopUp, and the last one first also recreates
    /// enqueteEndBackPopUp. Other types use the K-named next popup, or for the last question a
    /// reward popup followed by enqueteKEndPopUp. Unlike onNextAnswerPopUp, the reward popup is not
    /// filled here. The letter, title and nextButton target are set the same way.
    /// </summary>
    public virtual System.Collections.IEnumerator onVotedNextAnswerPopUp(UnityEngine.GameObject button)
    {
        string choice_num = default(string);
        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[0];
        UnityEngine.GameObject popUp;
        if (enquete_type == "1")
        {
            if (currentQuestionIndex != maxQuestionIndex)
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteChangeNextPopUp", "enqueteChangeNextPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteChangeNextPopUp";
            }
            else
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteEndBackPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteEndBackPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteEndBackPopUp", "enqueteEndBackPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                // enqueteEndBackPopUp stays loaded beside the change popup. The change popup is
                // the one recorded and filled in.
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteChangeNextPopUp", "enqueteChangeNextPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteChangeNextPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteChangeNextPopUp";
            }
        }
        else
        {
            if (currentQuestionIndex != maxQuestionIndex)
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteKNextPopUp", "enqueteKNextPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKNextPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteKNextPopUp";
            }
            else
            {
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteRewerdPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteRewerdPopUp", "enqueteRewerdPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                // The reward popup is recreated but left with its prefab contents; only
                // enqueteKEndPopUp becomes popUp.
                if (((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp"))
                {
                    UnityEngine.Object.Destroy(((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp").gameObject);
                    yield return null;
                }
                yield return StartCoroutine_Auto(((loadControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enqueteKEndPopUp", "enqueteKEndPopUp", ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel").transform, "OTHERENQUETE"));
                popUp = ((UIControlScript)UnityEngine.GameObject.Find("gameController").gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("otherPopUpPanel/enqueteKEndPopUp").gameObject;
                ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/otherPanel/otherPopUpPanel/enqueteKEndPopUp";
            }
        }
        StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        // The same mapping as noToCaption, applied to the answer stored for the current question.
        object choice = anserDict[currentQuestionIndex.ToString()];
        if (RuntimeServices.EqualityOperator(choice, "1"))
        {
            choice_num = "A";
        }
        else if (RuntimeServices.EqualityOperator(choice, "2"))
        {
            choice_num = "B";
        }
        else if (RuntimeServices.EqualityOperator(choice, "3"))
        {
            choice_num = "C";
        }
        else if (RuntimeServices.EqualityOperator(choice, "4"))
        {
            choice_num = "D";
        }
        else if (RuntimeServices.EqualityOperator(choice, "5"))
        {
            choice_num = "E";
        }
        else if (RuntimeServices.EqualityOperator(choice, "6"))
        {
            choice_num = "F";
        }
        else if (RuntimeServices.EqualityOperator(choice, "7"))
        {
            choice_num = "G";
        }
        else if (RuntimeServices.EqualityOperator(choice, "8"))
        {
            choice_num = "H";
        }
        else if (RuntimeServices.EqualityOperator(choice, "9"))
        {
            choice_num = "I";
        }
        else if (RuntimeServices.EqualityOperator(choice, "10"))
        {
            choice_num = "J";
        }
        else if (RuntimeServices.EqualityOperator(choice, "11"))
        {
            choice_num = "K";
        }
        else if (RuntimeServices.EqualityOperator(choice, "12"))
        {
            choice_num = "L";
        }
        ((UILabel)popUp.transform.Find("SelectLabel").gameObject.GetComponent(typeof(UILabel))).text = choice_num;
        UILabel selectTitle = (UILabel)popUp.transform.Find("SelectTitle").gameObject.GetComponent(typeof(UILabel));
        object answerTitle = anserDict[RuntimeServices.op_Addition(currentQuestionIndex.ToString(), "_title")];
        if (!(answerTitle is string))
        {
            answerTitle = RuntimeServices.Coerce(answerTitle, typeof(string));
        }
        selectTitle.text = (string)answerTitle;
        ((UIButtonMessage)popUp.transform.Find("nextButton").gameObject.GetComponent(typeof(UIButtonMessage))).target = gameObject;
        yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
    }
    
    /// <summary>
    /// Writes text into the object's label and attaches TypewriterEffect2 by name, keeping the
    /// object inactive while both happen and switching it on afterward. charsPerSecond is 60 times
    /// parseInt of Time.timeScale, so a timeScale of 1 gives 60. The loop ends on its first pass
    /// once the component is found. Callers pass an object just made by answerPageReplace, so each
    /// object gets a single effect component.
    /// </summary>
    public virtual void makeTextAnywhere(UnityEngine.GameObject textObj, string text)
    {
        textObj.SetActive(false);
        ((UILabel)textObj.gameObject.GetComponent(typeof(UILabel))).text = text;
        // AddComponent with a string is the Unity overload that finds the component type by its
        // name.
        textObj.AddComponent("TypewriterEffect2");
        textObj.SetActive(true);
        for (;;)
        {
            ((TypewriterEffect2)textObj.gameObject.GetComponent(typeof(TypewriterEffect2))).charsPerSecond = 60 * UnityBuiltins.parseInt(UnityEngine.Time.timeScale);
            if ((TypewriterEffect2)textObj.gameObject.GetComponent(typeof(TypewriterEffect2)) != null)
            {
                return;
            }
        }
    }
}
