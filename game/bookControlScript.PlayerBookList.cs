public partial class bookControlScript : UnityEngine.MonoBehaviour
{
    //現在開いている本を取得した情報にマージさせる
    public virtual void currentDicMarge(System.String pos_id)
    {
        // Fills currentDic for the position group given as pos_id, using the playerBook entries
        // from dataControlScript. Groups "1" and "4" take one entry each and replace currentDic
        // outright. Groups "2" and "3" each merge two entries key by key into the current
        // currentDic. Any other pos_id leaves currentDic as it was.
        if (pos_id == "1")
        {
            // For group "1" the field is set to the coerced playerBook["1"] dictionary itself, so
            // no merge happens and earlier keys are not kept.
            this.currentDic = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["1"], typeof(System.Collections.Generic.Dictionary<string, object>)));
        }
        else if (pos_id == "2")
        {
            // Group "2" covers playerBook entries "2" and "3", the same pairing
            // convertParsePosIDtoPosID uses when it maps those IDs back to "2".
            System.Collections.Generic.Dictionary <string, object> posBook1 = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["2"], typeof(System.Collections.Generic.Dictionary<string, object>)));
            System.Collections.Generic.Dictionary <string, object> posBook2 = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["3"], typeof(System.Collections.Generic.Dictionary<string, object>)));
            System.String key3;
            // Each key is coerced to a string before lookup, then its value is written into
            // currentDic. An existing key is overwritten rather than duplicated, and keys already
            // in currentDic stay.
            System.Collections.IEnumerator enumerator44 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(posBook1.Keys);
            while (enumerator44.MoveNext())
            {
                 System.Object k44 = enumerator44.Current;
                if (!(k44 is System.String))
                {
                    k44 = Boo.Lang.Runtime.RuntimeServices.Coerce(k44, typeof(System.String));
                }
                key3 = ((System.String)(k44));
                // The value is read back from posBook1 with the same string key, so both books
                // must use string keys for the lookup to succeed.
                this.currentDic[key3] = posBook1[key3];
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator44, ((System.String)(key3)));
            }
            System.String key4;
            // The second book is merged after the first, so if "2" and "3" share a key, the value
            // from playerBook["3"] wins.
            System.Collections.IEnumerator enumerator45 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(posBook2.Keys);
            while (enumerator45.MoveNext())
            {
                 System.Object k45 = enumerator45.Current;
                if (!(k45 is System.String))
                {
                    k45 = Boo.Lang.Runtime.RuntimeServices.Coerce(k45, typeof(System.String));
                }
                key4 = ((System.String)(k45));
                this.currentDic[key4] = posBook2[key4];
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator45, ((System.String)(key4)));
            }
        }
        else if (pos_id == "3")
        {
            // Group "3" follows the same two-pass merge with playerBook entries "4" and "5". Where
            // keys overlap, entry "5" is written last and wins.
            System.Collections.Generic.Dictionary <string, object> posBook3 = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["4"], typeof(System.Collections.Generic.Dictionary<string, object>)));
            System.Collections.Generic.Dictionary <string, object> posBook4 = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["5"], typeof(System.Collections.Generic.Dictionary<string, object>)));
            System.String key5;
            System.Collections.IEnumerator enumerator46 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(posBook3.Keys);
            while (enumerator46.MoveNext())
            {
                 System.Object k46 = enumerator46.Current;
                if (!(k46 is System.String))
                {
                    k46 = Boo.Lang.Runtime.RuntimeServices.Coerce(k46, typeof(System.String));
                }
                key5 = ((System.String)(k46));
                this.currentDic[key5] = posBook3[key5];
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator46, ((System.String)(key5)));
            }
            System.String key6;
            System.Collections.IEnumerator enumerator47 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(posBook4.Keys);
            while (enumerator47.MoveNext())
            {
                 System.Object k47 = enumerator47.Current;
                if (!(k47 is System.String))
                {
                    k47 = Boo.Lang.Runtime.RuntimeServices.Coerce(k47, typeof(System.String));
                }
                key6 = ((System.String)(k47));
                this.currentDic[key6] = posBook4[key6];
                UnityScript.Lang.UnityRuntimeServices.Update(enumerator47, ((System.String)(key6)));
            }
        }
        else if (pos_id == "4")
        {
            // Group "4" replaces currentDic with playerBook["6"] alone, like group "1".
            this.currentDic = (System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(dataControlScript.playerBook["6"], typeof(System.Collections.Generic.Dictionary<string, object>)));
        }
    }

    //現在の表示用のグリッドを生成する
    public virtual System.Collections.IEnumerator playerBookGrid()
    {
        // Loads the grid prefab from Resources every call, but only instantiates it when
        // playerList has no child named "grid". Repeated calls therefore never stack grids.
        UnityEngine.GameObject prefab = ((UnityEngine.GameObject)(((UnityEngine.GameObject)(UnityEngine.Resources.Load("playerBookGridPrefab", typeof(UnityEngine.GameObject)))))) as UnityEngine.GameObject;
        if (!((UnityEngine.Object)((this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid")))))
        {
            // The copy is renamed "grid" so that createPlayerBookList, playerBookListReplace and
            // the teardown methods can find it by the path playerBookPanel/playerList/grid.
            UnityEngine.GameObject instancedGrid = ((UnityEngine.GameObject)(((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(prefab)))))));
            instancedGrid.name = "grid";
            // In Unity, assigning transform.parent keeps the world position by default, so local
            // position and scale are set explicitly afterwards to place the grid inside
            // playerList.
            instancedGrid.transform.parent = this.otherPlayerBook.transform.Find("playerBookPanel/playerList").transform;
            instancedGrid.transform.localPosition = new UnityEngine.Vector3(0, 334, 0);
            instancedGrid.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        }
        // Yields one frame so a caller that waits on this coroutine continues only after the grid
        // exists.
        yield return null;
    }

    //グリッド用のページャーのUIを初期化する
    public virtual void playerBookPagerInit()
    {
        //一ページの最大表示枚数
        int maxShowPage = 60;
        // Pages hold 60 cells, matching the 60 cells built by createPlayerBookList. With 60 or
        // fewer players everything fits on one page, so all four pager sprites use the _ef
        // variants. A count of 0 also lands here and shows "1 - 0 / 0".
        if (this.currentPlayerCount <= maxShowPage)
        {
            this.pageCount = 1;
            this.currentPage = 1;
            ((UILabel)(((UILabel)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/centerPanel/LeftLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "1 - " + this.currentPlayerCount.ToString() + " / " + this.currentPlayerCount.ToString();
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allback_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allskip_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_back_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_skip_ef";
        }
        else
        {
            // The page count is the count divided by 60, rounded up through floor plus one on any
            // remainder. For example, 130 players gives floor(2.17) = 2, and since 130 % 60 = 10
            // the count becomes 3. With exactly 120 players it stays 2.
            this.pageCount = ((int)(System.Math.Floor(((int)(this.currentPlayerCount)) / ((double)(maxShowPage)))));
            if (((int)(this.currentPlayerCount)) % maxShowPage != 0)
            {
                this.pageCount++;
            }
            // On this branch the first page is always full, so the label hard-codes "1 - 60". Only
            // the end and skip sprites drop the _ef suffix because further pages exist.
            this.currentPage = 1;
            ((UILabel)(((UILabel)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/centerPanel/LeftLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "1 - 60" + " / " + this.currentPlayerCount.ToString();
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allback_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allskip";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_back_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_skip";
        }
        //ボタンに関数を登録する
        ((UIButtonMessage)(((UIButtonMessage)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/endButtonPanel").gameObject.GetComponent(typeof(UIButtonMessage)))))).functionName = "playerBookEnd";
        ((UIButtonMessage)(((UIButtonMessage)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/homeButtonPanel").gameObject.GetComponent(typeof(UIButtonMessage)))))).functionName = "playerBookHome";
        ((UIButtonMessage)(((UIButtonMessage)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/leftArrowButtonPanel").gameObject.GetComponent(typeof(UIButtonMessage)))))).functionName = "playerBookBack";
        ((UIButtonMessage)(((UIButtonMessage)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/rightArrowButtonPanel").gameObject.GetComponent(typeof(UIButtonMessage)))))).functionName = "playerBookSkip";
    }

    //インデックスをセットする
    public virtual void playerBookSetIndex(System.Int32 pageNum)
    {
        int maxShowPage = 60;
        // Turns a 1-based page number into an inclusive index range over currentList. Page 1 gives
        // 0..59 and page 3 gives 120..179.
        this.minIndex = (pageNum - 1) * maxShowPage;
        this.maxIndex = pageNum * maxShowPage - 1;
        // On the last page the range is clamped to the list end. With 130 entries, page 3 gives
        // maxIndex 129, so the pager label shows 121 - 130. This uses currentList.Count, while the
        // pager label total uses currentPlayerCount.
        if (pageNum * maxShowPage > this.currentList.Count)
        {
            this.maxIndex = this.currentList.Count - 1;
        }
    }

    //ページャーのボタンが押された時のイベント
    public virtual void playerBookSkip()
    {
        // The blocker is switched on and off within the same call. The started coroutine runs
        // synchronously only up to its first yield (index and pager update), so the blocker is
        // already off while the cells are rewritten over the following frames.
        this.popUpBlocker.gameObject.SetActive(true);
        // Moves forward one page only while pages remain. On the last page nothing is reloaded.
        if (this.currentPage < this.pageCount)
        {
            this.currentPage = this.currentPage + 1;
            // playerBookListReplace recomputes minIndex and maxIndex from the new currentPage, so
            // currentPage must be updated before this call.
            this.StartCoroutine_Auto(this.playerBookListReplace(this.currentPage));
        }
        this.popUpBlocker.gameObject.SetActive(false);
    }

    /// <summary>
    /// Goes back one page. It does nothing on page 1, so currentPage never drops below 1.
    /// </summary>
    public virtual void playerBookBack()
    {
        this.popUpBlocker.gameObject.SetActive(true);
        if (this.currentPage > 1)
        {
            this.currentPage = this.currentPage - 1;
            this.StartCoroutine_Auto(this.playerBookListReplace(this.currentPage));
        }
        this.popUpBlocker.gameObject.SetActive(false);
    }

    /// <summary>
    /// Jumps to page 1. The list is rebuilt only when the current page is not already the first.
    /// </summary>
    public virtual void playerBookHome()
    {
        this.popUpBlocker.gameObject.SetActive(true);
        if (this.currentPage > 1)
        {
            this.currentPage = 1;
            this.StartCoroutine_Auto(this.playerBookListReplace(this.currentPage));
        }
        this.popUpBlocker.gameObject.SetActive(false);
    }

    /// <summary>
    /// Jumps to the last page, pageCount as set by playerBookPagerInit. It does nothing when
    /// already there.
    /// </summary>
    public virtual void playerBookEnd()
    {
        this.popUpBlocker.gameObject.SetActive(true);
        if (this.currentPage < this.pageCount)
        {
            this.currentPage = this.pageCount;
            this.StartCoroutine_Auto(this.playerBookListReplace(this.currentPage));
        }
        this.popUpBlocker.gameObject.SetActive(false);
    }
    
    //現在のページングを表示に反映する
    public virtual void playerBookPagerReplace()
    {
        ((UILabel)(((UILabel)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/centerPanel/LeftLabel").gameObject.GetComponent(typeof(UILabel)))))).text = ((this.minIndex + 1).ToString()) + " - " + ((this.maxIndex + 1).ToString()) + " / " + this.currentPlayerCount;
        // The label shows 1-based positions. For example, page 2 of 130 reads "61 - 120 / 130".
        // The home and back sprites take the _ef variant on page 1 and the plain variant on later
        // pages.
        if (this.currentPage == 1)
        {
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allback_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_back_ef";
        }
        else if (this.currentPage > 1)
        {
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allback";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_back";
        }
        // The end and skip sprites take the _ef variant on the last page and the plain variant
        // before it. If currentPage ever exceeded pageCount, neither branch would run and these
        // sprites would be left unchanged.
        if (this.currentPage == this.pageCount)
        {
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allskip_ef";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_skip_ef";
        }
        else if (this.currentPage < this.pageCount)
        {
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_allskip";
            ((UISprite)(((UISprite)(this.otherPlayerBook.transform.Find("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent(typeof(UISprite)))))).spriteName = "combo_list_pager_skip";
        }
    }
    
    /// <summary>
    /// Leaves the player book for the top screen using the transition components on the pressed
    /// button. It then removes the grid so that a later playerBookGrid call builds a new one.
    /// </summary>
    public virtual System.Collections.IEnumerator backToPlayerBookTop(UnityEngine.GameObject button)
    {
        // Reads the animation length of the window at index 1 of the button's openUI list.
        float sec = ((windowAnimScript)(((windowAnimScript)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openUI[1].gameObject.GetComponent(typeof(windowAnimScript)))))).getAnimTimeLength();
        // SetTransitionAll is started without waiting. Only doTransition on the next line is
        // awaited before the grid is removed.
        this.StartCoroutine_Auto(((transitionInfos)(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))))).SetTransitionAll());
        yield return this.StartCoroutine_Auto(((transitionButtonScript)(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))))).doTransition());
        // The grid is destroyed only if it is present, so a second call, or a call after
        // playerBookTerm, skips this step.
        if ((UnityEngine.Object)(this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid")))
        {
            UnityEngine.Object.Destroy(this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid").gameObject);
        }
        yield return null;
    }

    //IDをポジション名に直す
    public virtual System.String convertParsePosIDtoPosID(System.String id)
    {
        // Maps a playerBook entry ID onto the position group used by currentDicMarge: "1" gives
        // "1", "2" and "3" give "2", "4" and "5" give "3", and "6" gives "4".
        if (id == "1")
        {
            return "1";
        }
        else if (id == "2" || id == "3")
        {
            return "2";
        }
        else if (id == "4" || id == "5")
        {
            return "3";
        }
        else if (id == "6")
        {
            return "4";
        }
        // Any other ID, including null, returns an empty string. currentDicMarge ignores that
        // group.
        return string.Empty;
    }

    //グリッドを表示用に作る
    public virtual System.Collections.IEnumerator createPlayerBookList()
    {
        //プレハブ
        UnityEngine.Transform prefab = ((UnityEngine.Transform)(((UnityEngine.Transform)(UnityEngine.Resources.Load("playerBookPlayerPrefab", typeof(UnityEngine.Transform)))))) as UnityEngine.Transform;
        // Three prefabs are loaded: a player cell, a dummy panel placed once per row, and a dummy
        // line placed once under the grid. The grid must already exist, which playerBookGrid
        // ensures, or the parent lookup fails.
        UnityEngine.Transform prefab2 = ((UnityEngine.Transform)(((UnityEngine.Transform)(UnityEngine.Resources.Load("dummyPanel", typeof(UnityEngine.Transform)))))) as UnityEngine.Transform;
        UnityEngine.Transform prefab3 = ((UnityEngine.Transform)(((UnityEngine.Transform)(UnityEngine.Resources.Load("dummyLinePanel", typeof(UnityEngine.Transform)))))) as UnityEngine.Transform;
        //親
        UnityEngine.Transform parent = this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid").transform;
        // A single dummy line is added at local y 7, above the first row of cells.
        UnityEngine.Transform instancedDummyLine = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(prefab3))))) as UnityEngine.Transform;
        instancedDummyLine.gameObject.name = "dummyLine";
        instancedDummyLine.transform.parent = parent.transform;
        instancedDummyLine.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        instancedDummyLine.transform.localPosition = new UnityEngine.Vector3(0, 7, 0);
        //初期化
        int vx = (int)(-213);
        int vy = (int)(-104);
        int count = (int)(0);
        bool setPanelFlg = (bool)(false);
        // Always builds exactly 60 cells named player_1 to player_60. playerBookListReplace looks
        // them up by these names, so this count must match its 60-cell loops and the 60 per page
        // in the pager.
        for(System.Int32 i = 0; i < (int)(60); i++)
        {
            UnityEngine.Transform instancedPlayer = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(prefab))))) as UnityEngine.Transform;
            instancedPlayer.gameObject.name = "player_" + ((i + (int)(1)).ToString());
            instancedPlayer.transform.parent = parent.transform;
            instancedPlayer.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            instancedPlayer.transform.localPosition = new UnityEngine.Vector3(vx, vy, 0);
            // setPanelFlg makes the dummy panel appear once per row, at x 0 and the row's y, when
            // the row's first cell is placed. With 60 cells this yields 15 rows and 15 dummy
            // panels.
            if(!setPanelFlg)
            {
                UnityEngine.Transform instancedDummy = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(((UnityEngine.Object)(prefab2))))) as UnityEngine.Transform;
                instancedDummy.gameObject.name = "dummy";
                instancedDummy.transform.parent = parent.transform;
                instancedDummy.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                instancedDummy.transform.localPosition = new UnityEngine.Vector3(0, vy, 0);
                setPanelFlg = ((bool)(true));
            }
            count++;
            vx += (int)(142);
            // After every fourth cell (count 4, 8, …) the next cell starts a new row. x returns to
            // -213, y drops by 212 (row 2 at -316, row 3 at -528), and the flag resets so that row
            // gets its dummy panel.
            if (count % 4 == 0)
            {
                vy -= (int)(212);
                vx = (int)(-213);
                setPanelFlg = ((bool)(false));
            }
        }
        yield return null;
    }

    //フィルターのボタンが押された時のイベント
    public virtual void onFillterButton()
    {
        // Rebuilds the displayed list after a filter change and shows its first page.
        // createCurrentList has to run first because the page range and cells read currentList.
        this.popUpBlocker.gameObject.SetActive(true);
        //表示用リストを作成する
        this.createCurrentList();
        //先頭ページを表示
        this.currentPage = (int)(1);
        // The coroutine runs at once up to its first yield, setting the index range and calling
        // playerBookPagerReplace. The cell updates happen on later frames.
        UnityEngine.Coroutine playerBookListReplacec = this.StartCoroutine_Auto(this.playerBookListReplace(this.currentPage));
        //pagerを修正
        this.playerBookPagerInit();
        this.popUpBlocker.gameObject.SetActive(false);
    }

    //フィルターが実行された時に、グリッドを入れ替える
    public virtual System.Collections.IEnumerator playerBookListReplace(System.Int32 pageNum)
    {
        //Indexを慣らす
        this.playerBookSetIndex(pageNum);
        //Pagerを現在のページネーションに置き換える。
        this.playerBookPagerReplace();
        // Waits one frame, then ten more in the loop below, before touching the cells, so about
        // eleven frames pass after the pager updates.
        yield return null;
        System.Int32 index = 0;
        UnityEngine.Transform Tag = null;
        
        for(System.Int32 c = 0; c < 10; c++)
        {
        	yield return null;
        }
        // Moves playerList back to the origin and sets the clip range y to a 20 margin, so each
        // page is shown from the top of the scroll area.
        this.otherPlayerBook.transform.Find("playerBookPanel/playerList").transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
        UnityEngine.Vector4 v = ((UIPanel)(((UIPanel)(this.otherPlayerBook.transform.Find("playerBookPanel/playerList").gameObject.GetComponent(typeof(UIPanel)))))).clipRange;
        int margin = (int)(20);
        v.y = (float)(margin);
        ((UIPanel)(((UIPanel)(this.otherPlayerBook.transform.Find("playerBookPanel/playerList").gameObject.GetComponent(typeof(UIPanel)))))).clipRange = v;
        // Walks the page range over currentList. index counts from 0, so list entry minIndex goes
        // into player_1, the next into player_2, and so on. With at most 60 entries per page,
        // index stays within the 60 cells.
        for (int i = minIndex; i <= maxIndex; i++)
        {

            Tag = this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid/player_" + (index + 1).ToString()).transform;
            // Only cells that were hidden by an earlier, shorter page are re-activated and replay
            // their slide animation. Cells already visible just have their content rewritten.
            if (!Tag.gameObject.activeSelf)
            {
                Tag.gameObject.SetActive(true);
                //コマを表示する
                Tag.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].time = Tag.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].length;
                // The clip time is set to its full length and the speed to 1.48 before Play, so
                // playback starts from the end position of sideSlideWindowAnim.
                Tag.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation["sideSlideWindowAnim"].speed = (float)(1.480000);
                Tag.transform.Find("animPanel").gameObject.GetComponent<UnityEngine.Animation>().animation.Play();
            }
            //グリッドを作り替える
            if (this.currentDic.ContainsKey(this.currentList[i]))
            {
                // An entry whose key exists in currentDic is filled with player details. Keys
                // absent from currentDic get the placeholder cell instead.
                this.playerPanelReplace(i, Tag);
            }
            else
            {
                this.playerListDefaultReplace(i, Tag);
            }
            index++;
        }
        // Hides every cell after the last filled one. For example, page 3 of 130 fills player_1 to
        // player_10 and hides player_11 to player_60.
        for (int j = index; j < 60; j++)
        {
            Tag = this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid/player_" + (j + 1).ToString()).transform;
            Tag.gameObject.SetActive(false);
        }
    }

    //プレイヤードの情報でグリッドを書き替える
    public virtual void playerPanelReplace(System.Int32 index, UnityEngine.Transform Tag)
    {
        // The entry must be a dictionary holding player_id, cost, display_name and position_id.
        // Each is read with the indexer, so a missing key throws.
        System.Collections.Generic.Dictionary<System.String,System.Object> list = ((System.Collections.Generic.Dictionary<string, object>)(Boo.Lang.Runtime.RuntimeServices.Coerce(this.currentDic[this.currentList[index]], typeof(System.Collections.Generic.Dictionary<string, object>))));
        // The player ID is also stored on the cell's playerBookPlayerID component, and the button
        // message is enabled, so a click on this cell can tell which player it stands for.
        System.String player_id = list["player_id"].ToString();
        ((UIButtonMessage)(((UIButtonMessage)(Tag.gameObject.GetComponent(typeof(UIButtonMessage)))))).enabled = (bool)true;
        ((playerBookPlayerID)(((playerBookPlayerID)(Tag.gameObject.GetComponent(typeof(playerBookPlayerID)))))).player_id = (System.String)(player_id);
        // The character art is drawn into animPanel/playerDetail/characterPanel through
        // widgetControlScript on the same GameObject.
        UnityEngine.Transform Tag2 = Tag.transform.Find("animPanel/playerDetail/characterPanel").transform;
        ((widgetControlScript)(((widgetControlScript)(this.gameObject.GetComponent(typeof(widgetControlScript)))))).playerSpriteReplaceBook(player_id, Tag2.gameObject, (int)(1));
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "[9FE100]" + list["cost"].ToString() + "[-]";
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/nameLabel").gameObject.GetComponent(typeof(UILabel)))))).text = list["display_name"].ToString();
        // The position label comes from convertIDtoPos on this object's own bookControlScript
        // component. It is wrapped in an NGUI color tag, as the cost label is.
        string position = ((bookControlScript)(((bookControlScript)(this.gameObject.GetComponent(typeof(bookControlScript)))))).convertIDtoPos(list["position_id"].ToString()).ToString();
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/posLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "[FFAA00]" + position + "[-]";
        if (Tag.transform.Find("animPanel/playerDetail/characterPanel/stand/standParticle"))
        {
        }
    }

    //空のグリッドを書き替える
    public virtual void playerListDefaultReplace(System.Int32 index, UnityEngine.Transform Tag)
    {
        //グリッドを作り替える
        ((UIButtonMessage)(((UIButtonMessage)(Tag.gameObject.GetComponent(typeof(UIButtonMessage)))))).enabled = false;
        // Turns a cell into a locked placeholder. The button message is disabled so the cell
        // cannot be clicked, the art is replaced with sprite "0", and the labels show dashes and a
        // masked name.
        UnityEngine.Transform Tag2 = Tag.transform.Find("animPanel/playerDetail/characterPanel").transform;
        ((widgetControlScript)(((widgetControlScript)(this.gameObject.GetComponent(typeof(widgetControlScript)))))).spriteReplace("0", Tag2.gameObject, (int)(1));
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/costLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "-";
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/nameLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "？？？？？？";
        ((UILabel)(((UILabel)(Tag.transform.Find("animPanel/posLabel").gameObject.GetComponent(typeof(UILabel)))))).text = "-";
    }

    //ブックを閉じる時にグリッドを消す
    public virtual System.Collections.IEnumerator playerBookTerm()
    {
        // Tears down the book's dynamic UI: the grid, two bookTopPanel children and the pager
        // panel. Each is checked first, so a part that is already gone is skipped without error.
        if ((UnityEngine.Object)(this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid")))
        {
            UnityEngine.Object.Destroy(this.otherPlayerBook.transform.Find("playerBookPanel/playerList/grid").gameObject);
        }
        if ((UnityEngine.Object)(this.otherPlayerBook.transform.Find("bookTopPanel/allPlayerBookPerfectionPanel")))
        {
            UnityEngine.Object.Destroy(this.otherPlayerBook.transform.Find("bookTopPanel/allPlayerBookPerfectionPanel").gameObject);
        }
        if ((UnityEngine.Object)(this.otherPlayerBook.transform.Find("bookTopPanel/animPanel")))
        {
            UnityEngine.Object.Destroy(this.otherPlayerBook.transform.Find("bookTopPanel/animPanel").gameObject);
        }
        // Once pagerPanel is destroyed, later pager calls such as playerBookPagerInit can no
        // longer find their labels and buttons.
        if ((UnityEngine.Object)(this.otherPlayerBook.transform.Find("pagerPanel")))
        {
            UnityEngine.Object.Destroy(this.otherPlayerBook.transform.Find("pagerPanel").gameObject);
        }
        // Unity's Object.Destroy takes effect at the end of the current frame, so yielding one
        // frame lets a caller that waits on this coroutine resume after the objects are gone.
        yield return null;
    }
}
