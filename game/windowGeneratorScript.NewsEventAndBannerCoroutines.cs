/*
 * Builds the rows of NGUI news and event lists and puts downloaded banner atlases onto sprites.
 * Each piece is a Boo generator whose enumerator runs as a Unity coroutine. A generator class only
 * stores its arguments and passes them to a new enumerator from GetEnumerator. The enumerator's
 * fields keep working values alive between resumptions, and MoveNext branches on _state: state 1
 * returns false at once, and state 2 marks a resumption after the first yield. The list builders
 * read and reorder the shared dataControlScript.news list and the maintenance hide list, and the
 * event builder starts a banner coroutine for each row that carries an image.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class windowGeneratorScript : MonoBehaviour
{
    internal sealed partial class MakeInfoWindow2Generator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// These are the constructor arguments, kept so GetEnumerator can pass them on; the
        /// generator itself builds nothing.
        /// </summary>
        internal Transform otherInfoPanel;
        internal UIDraggableCamera camera;
        internal Dictionary<string, object> newsObj;
        internal int index;
        internal bool fold;
        internal windowGeneratorScript owner;
        public MakeInfoWindow2Generator(Transform otherInfoPanel, UIDraggableCamera camera, Dictionary<string, object> newsObj, int index, bool fold, windowGeneratorScript self_)
        {
            this.otherInfoPanel = otherInfoPanel;
            this.camera = camera;
            this.newsObj = newsObj;
            this.index = index;
            this.fold = fold;
            owner = self_;
        }
        /// <summary>
        /// A new enumerator is built from the stored arguments on each call, so every enumeration
        /// is an independent run from the first state.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return new MakeInfoWindow2Enumerator(otherInfoPanel, camera, newsObj, index, fold, owner);
        }
        internal sealed partial class MakeInfoWindow2Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// These fields hold MoveNext's working values so they survive the yield between the
            /// first and second call. item holds the created row and is then reused for each row
            /// visited while folding.
            /// </summary>
            internal Transform gridPrefab;
            internal Transform listPrefab;
            internal Transform grid;
            internal int shownCount;
            internal string hideNewsIds;
            internal bool isShown;
            internal Transform item;
            internal DateTime now;
            internal DateTime startTime;
            internal IEnumerator rowEnumerator;
            internal Transform otherInfoPanel;
            internal UIDraggableCamera camera;
            internal Dictionary<string, object> newsObj;
            internal int index;
            internal bool fold;
            internal windowGeneratorScript owner;
            public MakeInfoWindow2Enumerator(Transform otherInfoPanel, UIDraggableCamera camera, Dictionary<string, object> newsObj, int index, bool fold, windowGeneratorScript self_)
            {
                this.otherInfoPanel = otherInfoPanel;
                this.camera = camera;
                this.newsObj = newsObj;
                this.index = index;
                this.fold = fold;
                owner = self_;
            }
            /// <summary>
            /// The first call adds at most one row for newsObj and then yields a null, so the rest
            /// runs on a later frame. The resumed call can click every row in the grid and then
            /// lays the grid out. YieldDefault stores the next state and reports true, so Unity
            /// keeps the coroutine alive.
            /// </summary>
            public override bool MoveNext()
            {
                // State 1 is set just before the final return false, so a run that has finished
                // stays finished on any further MoveNext.
                if (_state == 1)
                    return false;
                // The initial state is neither 1 nor 2, so the first call lands here and does all
                // setup and row creation.
                if (_state != 2)
                {
                    gridPrefab = owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherInfoGridPrefab");
                    listPrefab = owner.gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherInfoListPrefab");
                    // The grid comes from checkAndMakeGridWithDragCamera for this panel, at the
                    // given local position and with the drag camera, so rows created below have a
                    // parent.
                    grid = owner.checkAndMakeGridWithDragCamera(gridPrefab, otherInfoPanel, new Vector3(-286.5f, 132f, 0f), camera);
                    shownCount = 0;
                    // This sorts the shared static news list in place with
                    // owner.newsDateDescendingOrder. This run only reads newsObj, but every other
                    // reader of dataControlScript.news sees the new order.
                    dataControlScript.news.Sort((object arg0, object arg1) => owner.newsDateDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
                    hideNewsIds = string.Empty;
                    if (dataControlScript.maintenance_detail.ContainsKey("hide_news_ids"))
                        hideNewsIds = dataControlScript.maintenance_detail["hide_news_ids"].ToString();
                    // Commas wrap the list so an id matches only as a whole item. For example,
                    // "3,17" becomes ",3,17,", which contains ",17," but not ",1,", so news id 1
                    // is not hidden by id 17.
                    hideNewsIds = "," + hideNewsIds + ",";
                    // A start or end time equal to the all-zero timestamp string counts as no time
                    // window, and the entry is shown. owner.timeCheck decides only when both times
                    // are real.
                    if (newsObj["start_time"].ToString() != "0000-00-00 00:00:00" && newsObj["end_time"].ToString() != "0000-00-00 00:00:00")
                        if (owner.timeCheck(newsObj["start_time"].ToString(), newsObj["end_time"].ToString()))
                            isShown = true;
                        else
                            isShown = false;
                    else
                        isShown = true;
                    // The hide list overrides the time window unless specialFlag is "1"; in that
                    // case hidden ids are still shown here.
                    if (dataControlScript.specialFlag.ToString() != "1" && hideNewsIds.IndexOf("," + newsObj["news_id"].ToString() + ",") != -1)
                        isShown = false;
                    if (isShown)
                    {
                        // listPrefab is a Transform, so Instantiate returns a Transform clone and
                        // the cast keeps that type.
                        item = UnityEngine.Object.Instantiate(listPrefab) as Transform;
                        // The row name and the text set below both come from index as it stands.
                        item.gameObject.name = "infoWindow000" + index;
                        // Parenting first and then resetting local position and scale puts the
                        // clone at the grid's origin with unit scale, wherever it was
                        // instantiated. UITable.Reposition places it later.
                        item.transform.parent = grid.transform;
                        item.transform.localPosition = new Vector3(0f, 0f, 0f);
                        item.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Without this assignment, dragging on the row would not scroll the list's
                        // camera.
                        item.gameObject.GetComponent<UIDragCamera>().draggableCamera = camera;
                        owner.widgetControl.setTextInChildren(index.ToString(), item.gameObject);
                        // The NEW tag is only considered when a real start time exists; the zero
                        // timestamp skips it.
                        if (newsObj["start_time"].ToString() != "0000-00-00 00:00:00")
                        {
                            // The current time is shifted by gameControlScript.timeShift seconds.
                            // A row counts as new for two days after its start. For example, if
                            // the start is day 1 at 10:00, then day 3 at 09:59 still gets the tag
                            // and day 3 at 10:00 does not.
                            now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
                            startTime = owner.gameObject.GetComponent<gameControlScript>().getDateTime(newsObj["start_time"].ToString());
                            if (now < startTime.AddDays(2))
                            {
                                UILabel titleLabel = item.transform.Find("titleLabel").gameObject.GetComponent<UILabel>();
                                // The NGUI color markup [ff0000]…[-] shows the NEW prefix in red
                                // ahead of the existing title text. This must run after
                                // setTextInChildren has filled the label.
                                titleLabel.text = "[ff0000][NEW][-]" + titleLabel.text;
                            }
                        }
                        // shownCount counts only the rows actually created, not every entry in the news
                        // list.
                        shownCount++;
                    }
                    // Yielding null lets Unity resume this enumerator on the next frame with state
                    // 2, so the fold and layout below run one frame after the row was created.
                    return YieldDefault(2);
                }
                // When fold is set, every row currently in the grid receives a simulated click.
                // This includes rows made by earlier runs into the same grid, not only the row
                // added above.
                if (fold)
                {
                    // GetComponentInChildren<Transform>() finds the grid's own Transform first.
                    // Enumerating a Transform yields its direct children, so the loop visits each
                    // row once.
                    rowEnumerator = grid.gameObject.GetComponentInChildren<Transform>().GetEnumerator();
                    while (rowEnumerator.MoveNext())
                    {
                        item = (Transform)rowEnumerator.Current;
                        // The button sound is muted while OnClick is sent so the simulated clicks
                        // are silent. Afterwards the volume is set to 1, not back to whatever it
                        // was before.
                        item.gameObject.GetComponent<UIButtonSound>().volume = 0;
                        item.gameObject.SendMessage("OnClick");
                        item.gameObject.GetComponent<UIButtonSound>().volume = 1;
                    }
                }
                // The table is laid out after the fold clicks so positions reflect each row's
                // final folded size.
                grid.GetComponent<UITable>().Reposition();
                // State 1 is stored so later calls return false at once, and returning false ends
                // this run now.
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class MakeEventWindowGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// These are the arguments passed on to each new enumerator.
        /// </summary>
        internal Transform otherEventWindowPanel;
        internal UIDraggableCamera camera;
        internal windowGeneratorScript self;
        public MakeEventWindowGenerator(Transform otherEventWindowPanel, UIDraggableCamera camera, windowGeneratorScript self_)
        {
            this.otherEventWindowPanel = otherEventWindowPanel;
            this.camera = camera;
            self = self_;
        }
        /// <summary>
        /// A new enumerator is built on each call, so every enumeration rebuilds the event list
        /// from the start.
        /// </summary>
        public override IEnumerator<object> GetEnumerator()
        {
            return new MakeEventWindowEnumerator(otherEventWindowPanel, camera, self);
        }
        [Serializable()]
        internal sealed class MakeEventWindowEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
        {
            /// <summary>
            /// These fields hold MoveNext's working values. index counts every news entry visited,
            /// shownCount counts only the rows created, and item, newsObj and bannerSprite are
            /// reused for each entry.
            /// </summary>
            internal Transform gridPrefab;
            internal Transform bannerPrefab;
            internal Transform noBannerPrefab;
            internal Transform grid;
            internal string hideNewsIds;
            internal int shownCount;
            internal int index;
            internal Dictionary<string, object> newsObj;
            internal Transform listPrefab;
            internal Transform item;
            internal UISprite bannerSprite;
            internal DateTime now;
            internal DateTime startTime;
            internal IEnumerator newsEnumerator;
            internal Transform otherEventWindowPanel;
            internal UIDraggableCamera camera;
            internal windowGeneratorScript self;
            public MakeEventWindowEnumerator(Transform otherEventWindowPanel, UIDraggableCamera camera, windowGeneratorScript self_)
            {
                this.otherEventWindowPanel = otherEventWindowPanel;
                this.camera = camera;
                self = self_;
            }

            /// <summary>
            /// All event rows are built within the first call, which then yields once. The second
            /// call only marks the run finished and returns false.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                if (_state != 2)
                {
                    gridPrefab = self.gameObject.GetComponent<loadControlScript>().LoadTPrefab("otherEventGridPrefab");
                    bannerPrefab = self.gameObject.GetComponent<loadControlScript>().LoadTPrefab("eventBannerPrefab");
                    noBannerPrefab = self.gameObject.GetComponent<loadControlScript>().LoadTPrefab("eventNoBannerPrefab");
                    // The grid comes from checkAndMakeGrid for this panel with 132f. The catch
                    // below calls it again with 120f.
                    grid = self.checkAndMakeGrid(gridPrefab, otherEventWindowPanel, 132f);
                    // Any exception in this block stops building: a missing key, a failed cast, or
                    // a null from Find followed by .gameObject. The catch then runs, and the first
                    // call still yields as normal afterwards.
                    try
                    {
                        // This sorts the shared static news list in place, so row order and the
                        // index numbers follow owner.newsDateDescendingOrder.
                        dataControlScript.news.Sort((object arg0, object arg1) => self.newsDateDescendingOrder((Dictionary<string, object>)arg0, (Dictionary<string, object>)arg1));
                        hideNewsIds = string.Empty;
                        if (dataControlScript.maintenance_detail.ContainsKey("hide_news_ids"))
                            hideNewsIds = dataControlScript.maintenance_detail["hide_news_ids"].ToString();
                        // Commas wrap the list so only whole ids match. For example, ",3,17,"
                        // contains ",17," but not ",1,".
                        hideNewsIds = "," + hideNewsIds + ",";
                        shownCount = 0;
                        index = 0;
                        newsEnumerator = ((IEnumerable)dataControlScript.news).GetEnumerator();
                        while (newsEnumerator.MoveNext())
                        {
                            newsObj = (Dictionary<string, object>)newsEnumerator.Current;
                            // A row is made only when all of these hold: news_type is "1",
                            // timeCheck passes for the entry's times, specialFlag is "1", and the
                            // news id is not in the hide list. This differs from the info window,
                            // where specialFlag "1" lets hidden ids through.
                            if (newsObj["news_type"].ToString() == "1" && self.timeCheck(newsObj["start_time"].ToString(), newsObj["end_time"].ToString()) && dataControlScript.specialFlag.ToString() == "1" && hideNewsIds.IndexOf("," + newsObj["news_id"].ToString() + ",") == -1)
                            {
                                // An image_num of "0" picks the prefab without a banner; any other
                                // value picks the banner prefab and later starts a banner
                                // coroutine.
                                if (newsObj["image_num"].ToString() != "0")
                                    listPrefab = bannerPrefab;
                                else
                                    listPrefab = noBannerPrefab;
                                item = UnityEngine.Object.Instantiate(listPrefab) as Transform;
                                // Rows are named by position in the sorted list, not by count of
                                // shown rows. If entries 0, 1 and 2 are visited and entry 1 is
                                // filtered out, the rows are named "0" and "2".
                                item.gameObject.name = index.ToString();
                                item.transform.parent = grid.transform;
                                item.transform.localPosition = new Vector3(0f, 0f, 0f);
                                item.transform.localScale = new Vector3(1f, 1f, 1f);
                                // The three openUI slots are filled with the detail panel, the
                                // header panel and the bottom menu. If otherPanel has no child
                                // with either name, Find returns null, the .gameObject access
                                // throws, and the catch block takes over.
                                item.gameObject.GetComponent<transitionButtonScript>().openUI[0] = self.gameObject.GetComponent<UIControlScript>().otherPanel.Find("otherEventDetailPanel").gameObject;
                                item.gameObject.GetComponent<transitionButtonScript>().openUI[1] = self.gameObject.GetComponent<UIControlScript>().otherPanel.Find("otherEventHeaderPanel").gameObject;
                                item.gameObject.GetComponent<transitionButtonScript>().openUI[2] = self.gameObject.GetComponent<UIControlScript>().menuBottomPanel.gameObject;
                                // Without this assignment, dragging on the row would not scroll
                                // the list's camera.
                                item.gameObject.GetComponent<UIDragCamera>().draggableCamera = camera;
                                // The text set in the row's children is the same index as its
                                // name, so it also refers to the entry's position in the sorted
                                // list.
                                self.widgetControl.setTextInChildren(index.ToString(), item.gameObject);
                                if (newsObj["image_num"].ToString() != "0")
                                {
                                    bannerSprite = item.transform.Find("bannerAnimPanel/banner").gameObject.GetComponent<UISprite>();
                                    // The banner coroutine is started, not waited on, so rows keep
                                    // being built in this same call. downLoad is false, so the
                                    // banner is only applied if an atlas for this image_num
                                    // already exists under resourceManager.
                                    self.StartCoroutine_Auto(self.bannerReplace(500, 250, newsObj, bannerSprite, false));
                                }
                                // The NEW tag applies only when a real start time is present.
                                if (newsObj["start_time"].ToString() != "0000-00-00 00:00:00")
                                {
                                    // This uses the same two-day NEW rule as the info window, but
                                    // the title label here sits under bannerAnimPanel in the row.
                                    now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
                                    startTime = self.gameObject.GetComponent<gameControlScript>().getDateTime(newsObj["start_time"].ToString());
                                    if (now < startTime.AddDays(2))
                                    {
                                        UILabel titleLabel = item.transform.Find("bannerAnimPanel/titleLabel").gameObject.GetComponent<UILabel>();
                                        titleLabel.text = "[ff0000][NEW][-]" + titleLabel.text;
                                    }
                                }
                                shownCount++;
                            }
                            // index grows for every visited entry, shown or not, which produces
                            // the gaps in row names described above.
                            index++;
                        }
                        // Reposition runs inside the try, so the table is laid out only when every
                        // entry was handled without an exception.
                        grid.GetComponent<UITable>().Reposition();
                    }
                    catch (Exception)
                    {
                        // On any exception, checkAndMakeGrid is called again with 120f instead of
                        // 132f, and its result is not kept.
                        self.checkAndMakeGrid(gridPrefab, otherEventWindowPanel, 120f);
                    }
                    // The single yield happens whether or not an exception occurred; the next call
                    // stores state 1 and ends the run.
                    return YieldDefault(2);
                }
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class BannerReplaceGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// These are the arguments passed on to each new enumerator; newsObj supplies image_num and
        /// the optional end_time.
        /// </summary>
        internal int width;
        internal int height;
        internal Dictionary<string, object> newsObj;
        internal UISprite bannerSprite;
        internal bool downLoad;
        internal windowGeneratorScript self;
        public BannerReplaceGenerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
        {
            this.width = width;
            this.height = height;
            this.newsObj = newsObj;
            this.bannerSprite = bannerSprite;
            this.downLoad = downLoad;
            self = self_;
        }
        /// <summary>
        /// Each call returns an independent enumerator built from the stored arguments.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new BannerReplaceEnumerator(width, height, newsObj, bannerSprite, downLoad, self);
        }
        [Serializable()]
        internal sealed class BannerReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal int width;
            internal int height;
            internal Dictionary<string, object> newsObj;
            internal UISprite bannerSprite;
            internal bool downLoad;
            internal windowGeneratorScript self;
            public BannerReplaceEnumerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
            {
                this.width = width;
                this.height = height;
                this.newsObj = newsObj;
                this.bannerSprite = bannerSprite;
                this.downLoad = downLoad;
                self = self_;
            }
            /// <summary>
            /// This puts the atlas for the entry's image_num onto bannerSprite and sets the
            /// ending-soon panel. It waits for a download first only when downLoad is set.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                // With downLoad set, the first call starts loadBannerTexture and yields its
                // Coroutine, so Unity resumes this enumerator only after that coroutine finishes,
                // with state 2 skipping this branch. With downLoad false, the lookup below runs at
                // once in the first call and no frame passes.
                if (_state != 2 && downLoad)
                    return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().loadBannerTexture(width, height, newsObj["image_num"].ToString(), true)));
                // The atlas is looked up as a child of resourceManager named "banner" plus
                // image_num; for example, image_num "12" gives "banner12". If none is found, the
                // run ends without touching the sprite or the panel.
                if (self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"].ToString()) != null)
                {
                    bannerSprite.atlas = self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"].ToString()).gameObject.GetComponent<UIAtlas>();
                    bannerSprite.spriteName = "banner";
                }
                else
                    return false;
                // The panel is shown when the shifted current time plus one day has reached
                // end_time. For example, if end_time is tomorrow at 20:00 and it is 21:00 today,
                // then tomorrow at 21:00 is later, so the panel shows; at 19:00 today it stays
                // hidden. DateTime.Parse throws FormatException on a string it cannot read.
                if (newsObj.ContainsKey("end_time"))
                    if (DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1) >= DateTime.Parse(newsObj["end_time"].ToString()))
                    {
                        // The panel is looked up as a sibling of the sprite under the sprite's
                        // parent. If it is absent, nothing is changed.
                        if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                            bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
                    }
                    else if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                        bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
                // State 1 makes later calls return false at once, and this call ends the run.
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class BannerReplace2Generator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal int width;
        internal int height;
        internal Dictionary<string, object> newsObj;
        internal UISprite bannerSprite;
        internal bool downLoad;
        internal string bannerName;
        internal windowGeneratorScript self;
        /// <summary>
        /// Unlike BannerReplaceGenerator, this one also takes the sprite name to show from the
        /// atlas.
        /// </summary>
        public BannerReplace2Generator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, string bannerName, windowGeneratorScript self_)
        {
            this.width = width;
            this.height = height;
            this.newsObj = newsObj;
            this.bannerSprite = bannerSprite;
            this.downLoad = downLoad;
            this.bannerName = bannerName;
            self = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new BannerReplace2Enumerator(width, height, newsObj, bannerSprite, downLoad, bannerName, self);
        }
        [Serializable()]
        internal sealed class BannerReplace2Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal int width;
            internal int height;
            internal Dictionary<string, object> newsObj;
            internal UISprite bannerSprite;
            internal bool downLoad;
            internal string bannerName;
            internal windowGeneratorScript self;
            public BannerReplace2Enumerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, string bannerName, windowGeneratorScript self_)
            {
                this.width = width;
                this.height = height;
                this.newsObj = newsObj;
                this.bannerSprite = bannerSprite;
                this.downLoad = downLoad;
                this.bannerName = bannerName;
                self = self_;
            }
            /// <summary>
            /// This follows the same steps as BannerReplaceEnumerator.MoveNext, but with its own
            /// loader, atlas name prefix and caller-chosen sprite name.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                // With downLoad set, the first call waits for loadBannerTexture2 by yielding its
                // Coroutine. With downLoad false, the lookup happens in the first call.
                if (_state != 2 && downLoad)
                    return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().loadBannerTexture2(width, height, newsObj["image_num"].ToString(), true)));
                // The atlas name here is "columnbanner" plus image_num, so "7" finds
                // "columnbanner7". If it is missing, the run ends with the sprite unchanged.
                if (self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("columnbanner" + newsObj["image_num"].ToString()) != null)
                {
                    bannerSprite.atlas = self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("columnbanner" + newsObj["image_num"].ToString()).gameObject.GetComponent<UIAtlas>();
                    // The sprite name comes from bannerName rather than a fixed value, so one
                    // atlas can supply several named sprites.
                    bannerSprite.spriteName = bannerName;
                }
                else
                    return false;
                // The ending-soon panel is shown when the shifted time plus one day has reached
                // end_time. The same parse rules and sibling lookup as BannerReplaceEnumerator
                // apply.
                if (newsObj.ContainsKey("end_time"))
                    if (DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1) >= DateTime.Parse(newsObj["end_time"].ToString()))
                    {
                        if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                            bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
                    }
                    else if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                        bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
                // State 1 makes later calls return false at once, and this call ends the run.
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class BannerReplace3Generator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal int width;
        internal int height;
        internal Dictionary<string, object> newsObj;
        internal UISprite bannerSprite;
        internal bool downLoad;
        internal string bannerName;
        internal windowGeneratorScript self;
        public BannerReplace3Generator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, string bannerName, windowGeneratorScript self_)
        {
            this.width = width;
            this.height = height;
            this.newsObj = newsObj;
            this.bannerSprite = bannerSprite;
            this.downLoad = downLoad;
            this.bannerName = bannerName;
            self = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new BannerReplace3Enumerator(width, height, newsObj, bannerSprite, downLoad, bannerName, self);
        }
        [Serializable()]
        internal sealed class BannerReplace3Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal int width;
            internal int height;
            internal Dictionary<string, object> newsObj;
            internal UISprite bannerSprite;
            internal bool downLoad;
            internal string bannerName;
            internal windowGeneratorScript self;
            public BannerReplace3Enumerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, string bannerName, windowGeneratorScript self_)
            {
                this.width = width;
                this.height = height;
                this.newsObj = newsObj;
                this.bannerSprite = bannerSprite;
                this.downLoad = downLoad;
                this.bannerName = bannerName;
                self = self_;
            }
            /// <summary>
            /// This follows the same steps as the column variant, but with loadBannerTexture3 and a
            /// different atlas name prefix.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                // With downLoad set, the first call waits for loadBannerTexture3 by yielding its
                // Coroutine. With downLoad false, the lookup happens in the first call.
                if (_state != 2 && downLoad)
                    return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().loadBannerTexture3(width, height, newsObj["image_num"].ToString(), true)));
                // The atlas name here is "writerbanner" plus image_num. If it is missing, the run
                // ends without touching the sprite or the panel.
                if (self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("writerbanner" + newsObj["image_num"].ToString()) != null)
                {
                    bannerSprite.atlas = self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("writerbanner" + newsObj["image_num"].ToString()).gameObject.GetComponent<UIAtlas>();
                    bannerSprite.spriteName = bannerName;
                }
                else
                    return false;
                // The panel is shown when the time left until end_time is one day or less, counted
                // from the shifted current time, and hidden otherwise.
                if (newsObj.ContainsKey("end_time"))
                    if (DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1) >= DateTime.Parse(newsObj["end_time"].ToString()))
                    {
                        if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                            bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
                    }
                    else if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                        bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class BannerReplace4Generator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal int width;
        internal int height;
        /// <summary>
        /// This variant takes the image number directly as a string instead of reading image_num
        /// from a news entry, so no end time is available.
        /// </summary>
        internal string imageNum;
        internal UISprite bannerSprite;
        internal bool downLoad;
        internal windowGeneratorScript self;
        public BannerReplace4Generator(int width, int height, string image_num, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
        {
            this.width = width;
            this.height = height;
            imageNum = image_num;
            this.bannerSprite = bannerSprite;
            this.downLoad = downLoad;
            self = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new BannerReplace4Enumerator(width, height, imageNum, bannerSprite, downLoad, self);
        }
        [Serializable()]
        internal sealed class BannerReplace4Enumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal int width;
            internal int height;
            internal string imageNum;
            internal UISprite bannerSprite;
            internal bool downLoad;
            internal windowGeneratorScript self;
            public BannerReplace4Enumerator(int width, int height, string image_num, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
            {
                this.width = width;
                this.height = height;
                imageNum = image_num;
                this.bannerSprite = bannerSprite;
                this.downLoad = downLoad;
                self = self_;
            }
            /// <summary>
            /// This waits for loadBannerTexture4 when downLoad is set, then applies the atlas.
            /// There is no ending-soon check.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                if (_state != 2 && downLoad)
                    return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().loadBannerTexture4(width, height, imageNum, true)));
                // The lookup uses the same "banner" prefix as BannerReplaceEnumerator, so both
                // resolve the same atlas object for the same image number, whichever loader
                // produced it.
                if (self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + imageNum) != null)
                {
                    bannerSprite.atlas = self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + imageNum).gameObject.GetComponent<UIAtlas>();
                    // A fixed sprite name is used instead of "banner", so the atlas found must
                    // contain a sprite with this name.
                    bannerSprite.spriteName = "NipponEve_banner";
                }
                else
                    return false;
                // State 1 makes later calls return false at once, and this call ends the run.
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed class BannerReplaceNewGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal int width;
        internal int height;
        internal Dictionary<string, object> newsObj;
        internal UISprite bannerSprite;
        internal bool downLoad;
        internal windowGeneratorScript self;
        public BannerReplaceNewGenerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
        {
            this.width = width;
            this.height = height;
            this.newsObj = newsObj;
            this.bannerSprite = bannerSprite;
            this.downLoad = downLoad;
            self = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return new BannerReplaceNewEnumerator(width, height, newsObj, bannerSprite, downLoad, self);
        }
        [Serializable()]
        internal sealed class BannerReplaceNewEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
        {
            internal int width;
            internal int height;
            internal Dictionary<string, object> newsObj;
            internal UISprite bannerSprite;
            internal bool downLoad;
            internal windowGeneratorScript self;
            public BannerReplaceNewEnumerator(int width, int height, Dictionary<string, object> newsObj, UISprite bannerSprite, bool downLoad, windowGeneratorScript self_)
            {
                this.width = width;
                this.height = height;
                this.newsObj = newsObj;
                this.bannerSprite = bannerSprite;
                this.downLoad = downLoad;
                self = self_;
            }
            /// <summary>
            /// This matches BannerReplaceEnumerator.MoveNext except that the download, when
            /// requested, goes through loadBannerTexture5.
            /// </summary>
            public override bool MoveNext()
            {
                if (_state == 1)
                    return false;
                // With downLoad set, the first call waits for loadBannerTexture5 by yielding its
                // Coroutine. With downLoad false, the lookup happens in the first call.
                if (_state != 2 && downLoad)
                    return Yield(2, self.StartCoroutine_Auto(self.gameObject.GetComponent<dataControlScript>().loadBannerTexture5(width, height, newsObj["image_num"].ToString(), true)));
                // The atlas is looked up as "banner" plus image_num, the same name
                // BannerReplaceEnumerator uses. If it is missing, the run ends with the sprite
                // unchanged.
                if (self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"].ToString()) != null)
                {
                    bannerSprite.atlas = self.gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("banner" + newsObj["image_num"].ToString()).gameObject.GetComponent<UIAtlas>();
                    bannerSprite.spriteName = "banner";
                }
                else
                    return false;
                // The panel is shown when the shifted current time plus one day has reached
                // end_time, and hidden otherwise. An entry without end_time leaves the panel as it
                // is.
                if (newsObj.ContainsKey("end_time"))
                    if (DateTime.Now.AddSeconds(gameControlScript.timeShift).AddDays(1) >= DateTime.Parse(newsObj["end_time"].ToString()))
                    {
                        if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                            bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(true);
                    }
                    else if (bannerSprite.transform.parent.Find("almostFinishedPanel") != null)
                        bannerSprite.transform.parent.Find("almostFinishedPanel").gameObject.SetActive(false);
                YieldDefault(1);
                return false;
            }
        }
    }
    [Serializable()]
    internal sealed partial class MakeOtherTopWindowGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// This is the only state this part of the generator declares; it is the script instance
        /// passed in by the caller.
        /// </summary>
        internal windowGeneratorScript owner;
        public MakeOtherTopWindowGenerator(windowGeneratorScript self_)
        {
            owner = self_;
        }
    }
}
