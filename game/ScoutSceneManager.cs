/*
 * Singleton base for the scout screen, and most of its behaviour comes from a subclass.
 * InitScoutScene finds the scout panel, parses the data from GetScoutEventData into _scoutEvents,
 * then calls InitUnityScript. The virtual methods here only log an error until they are
 * overridden. Lookups and balance checks read DataControlBase's static tables, such as scout, user
 * and user_item. Context-menu utilities dump or bulk-delete player data, and OpenLineupPopup
 * rebuilds the lineup popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PKSC;

public class ScoutSceneManager : SingletonMonoBehaviour<ScoutSceneManager>
{

    /// <summary>
    /// Holds -1 until it is assigned, and GetPrevScoutId returns it unchanged.
    /// </summary>
    protected int _prevScoutId = -1;

	public GameObject _scoutTopPanel;

    public const int DEFAULT_SCOUT_TOP_CENTER_SCOUT_ID = 3;

    #region CachedObject
	protected GameObject _scoutRootObject;
    protected int _selectedCellNum;
    protected GameObject scoutPopUpBuyPoint;
    protected GameObject scoutPopUpUseFC;
    protected GameObject scoutPopUpUseTicket;
    protected GameObject scoutPopUpNoTicket;
    protected GameObject scoutPopUpNoSP;
    [HideInInspector]
    public GameObject scoutPopUpPlayerMax;
    protected GameObject scoutEventPopUseFC;
    protected GameObject scoutLineupPopup;

    protected GameObject scoutPopupGetBlackTicket;
    protected GameObject scoutPopupGetGoldTicket;

    protected GameObject confirmMultipleScoutPopup;

	#endregion

	#region 並び順が更新された際の、中央に来るべきscoutIDを外から指示するためのプロパティ

	/// <summary>
	/// Defaults to DEFAULT_SCOUT_TOP_CENTER_SCOUT_ID (3). The property below reads and writes it
	/// with no validation, so any id can be stored.
	/// </summary>
	int _showScoutTopCenterScoutId = DEFAULT_SCOUT_TOP_CENTER_SCOUT_ID;
	public int showScoutTopCenterScoutId {
		get { return _showScoutTopCenterScoutId; }
		set { _showScoutTopCenterScoutId = value; }
	}

	#endregion

	// 選手採用コンソールの選択肢データ配列
	// { scout_id, { scout_data[], scout_event }, { scout_data[], scout_event }, ....  }
	protected Dictionary<int, object> _scoutEvents = null;

	#region Scene Root

    /// <summary>
    /// スカウトシーン初期化
    /// </summary>
    public void InitScoutScene()
    {
        // Requires UImainRoot/Camera/Anchor and its mainPanel/scoutPanel child to exist, or the
        // chained access throws. Events are parsed before InitUnityScript, so the subclass hook
        // runs with _scoutEvents already filled.
        var mainRoot = GameObject.Find("UImainRoot/Camera/Anchor");

		_scoutRootObject = mainRoot.transform.Find("mainPanel/scoutPanel").gameObject;

        // スカウトイベント情報パース
        ParseScoutEventData(GetScoutEventData());

        // JSスクリプトの初期化処理呼び出し
        InitUnityScript();
    }

    void Awake()
    {
    }

	#endregion

	#region ユーティリティ

    [ContextMenu("start通信で受け取った m_player の構成をログに吐き出す")]
    public void OutputLog_MPlayerInfo()
    {
        // Writes one CreateDefineCode dump per master player record through Log, so nothing
        // appears outside debug mode.
        foreach( Dictionary<string, object> player_master in DataControlBase.m_player.Values )
        {
            Log( ObdaFen.ArrayUtil.CreateDefineCode( player_master ) );
        }
    }
     
    [ContextMenu("start通信で受け取った player_img の構成をログに吐き出す")]
    public void OutputLog_PlayerImgInfo()
    {
        foreach( Dictionary<string, object> player_img_source in DataControlBase.player_img.Values )
        {
            Log( ObdaFen.ArrayUtil.CreateDefineCode( player_img_source ) );
        }
    }

    [ContextMenu("全ての選手を削除する")]
    public void DeletePlayerAll()
    {
        // デッキに含まれる選手
        List<string> deck_uniques = new List<string>();
        // Collects every player unique id placed in any deck from the comma-separated
        // set_player_ids. It skips non-dictionary entries and ids already seen.
        foreach( object deck_source in DataControlBase.deck.Values )
        {
            Dictionary<string, object> deck_data = deck_source as Dictionary<string, object>;
            if( deck_data == null )
            {
                continue;
            }
            string set_player_ids = ObdaFen.ArrayUtil.GetValueString( deck_data, "set_player_ids", string.Empty );
            string[] uids = set_player_ids.Split( ',' );
            foreach( string uid in uids )
            {
                if( deck_uniques.Contains( uid ) )
                {
                    continue;
                }
                deck_uniques.Add( uid );
            }
        }

        // リーダー選手
        string leader_player_id = ObdaFen.ArrayUtil.GetValueString( DataControlBase.user, "leader_player_unique_id", string.Empty );


        List<string> buff = new List<string>();
        // Keeps only players that are in no deck and are not the leader. For example, with players
        // A, B and C, where A is in a deck and C is the leader, only B is queued.
        foreach( string player_uid in DataControlBase.player.Keys )
        {
        	// デッキに含まれていないか、チェック
        	if( deck_uniques.Contains( player_uid ) == true )
        	{
        		continue;
        	}

	        // リーダー選手は除く
			if( player_uid == leader_player_id )
			{
				continue;
			}

            buff.Add( player_uid );
            Debug.Log( "delete : " + player_uid );
        }

        if( buff.Count == 0 )
        {
            return;
        }

        // Sends through DataControlBase.instance.sendDeletePlayers, not this class's virtual
        // SendDeletePlayers. An empty list returns above, so no request is made.
        StartCoroutine( DataControlBase.instance.sendDeletePlayers( buff ) );
    }

    [ContextMenu("ConfirmJsonData")]
    public void ConfirmJsonData()
    {
        // Prints through Debug.Log directly, so these dumps appear even outside debug mode.
        Hashtable scouts = DataControlBase.scout;
        if( scouts == null )
        {
            return;
        }

        foreach( string key in scouts.Keys )
        {
            Debug.Log( ObdaFen.ArrayUtil.Dump( scouts[ key ] as Dictionary<string, object>, "scout[" + key + "]", true ) );
        }

        foreach( string key in DataControlBase.user_item.Keys )
        {
            Debug.Log( ObdaFen.ArrayUtil.Dump( DataControlBase.user_item[key] as Dictionary<string, object>, "user_item[" + key + "]", true ) );
        }

        foreach( string key in DataControlBase.item.Keys )
        {
            Debug.Log( ObdaFen.ArrayUtil.CreateDefineCode( DataControlBase.item[key] as Dictionary<string, object> ) );
        }
    }    

	#endregion

	#region スカウトイベント

	protected void ParseScoutEventData(object scoutEventData)
	{
		// The table is replaced on every call, even when the input is not a dictionary. Earlier
		// events are therefore dropped, and a failed parse leaves the table empty rather than
		// null. At most one event is stored, keyed by its scout_id or by the -1 default.
		_scoutEvents = new Dictionary<int, object>();

		var scoutData = scoutEventData as Dictionary<string, object>;
		if (scoutData == null)
			return;

		var scoutId = ObdaFen.ArrayUtil.GetValueInt(scoutData, "scout_id", -1);
		_scoutEvents.Add(scoutId, scoutData);
	}

    /// <summary>
    /// スカウトを一回実行する。
    /// 本来ここの処理は、継承先のJSクラスで実装される想定。
    /// </summary>
    /// <param name="scout_id">スカウトID</param>
    public virtual void StartSingleScout(int scout_id)
    {
        UnityEngine.Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
    }

    /// <summary>
    /// スカウトを複数回連続で開始する。
    /// 本来ここの処理は、継承先のJSクラスで実装される想定。
    /// </summary>
    /// <param name="scout_id">スカウトID</param>
    public virtual void StartMultipleScout(int scout_id)
    {
        UnityEngine.Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
    }

    /// <summary>
    /// 指定したscout_idのscoutマスターデータを返却する。
    /// </summary>
    public Dictionary<string, object> GetScoutDataByScoutId(int scout_id)
    {
        Hashtable scouts = DataControlBase.scout;
        if (scouts == null)
        {
            return null;
        }

        // Linear scan that returns the first scout whose scout_id matches. Hashtable order is not
        // defined, so with duplicate ids the returned record can vary. Returns null when the table
        // is null or nothing matches.
        foreach (string key in scouts.Keys)
        {
            int comp_id = ObdaFen.ArrayUtil.GetValueInt(scouts[key] as Dictionary<string, object>, "scout_id", -1);
            if (comp_id == scout_id)
            {
                return scouts[key] as Dictionary<string, object>;
            }
        }

        return null;
    }

    public Dictionary<string, object> GetScoutDataBySortNum(int sortNum)
    {
        Hashtable scouts = DataControlBase.scout;
        if (scouts == null)
        {
            return null;
        }

        foreach (string key in scouts.Keys)
        {
            int comp_id = ObdaFen.ArrayUtil.GetValueInt(scouts[key] as Dictionary<string, object>, "sort_num", -1);
            if (sortNum == comp_id)
            {
                return scouts[key] as Dictionary<string, object>;
            }
        }

        return null;
    }

    /// <summary>
    /// 指定したscout_idのスカウトイベントデータを返却する。
    /// </summary>
    public Dictionary<string, object> GetScoutEventDataByScoutId(int scout_id)
    {
        // These guards make every miss return null instead of throwing KeyNotFoundException.
        // Because ParseScoutEventData stores one entry, only that event's scout_id finds data.
        if (_scoutEvents == null)
        {
            return null;
        }

        if (_scoutEvents.Count == 0)
        {
            return null;
        }

        if (!_scoutEvents.ContainsKey(scout_id))
        {
            return null;
        }

        return _scoutEvents[scout_id] as Dictionary<string, object>;
    }

	#endregion

	#region 各種チェック系

    public bool CheckEnoughSP(int sp_cost)
    {
        // A negative cost returns false, and the error is logged only in debug mode. A cost of 0
        // passes even when scout_point is missing, because the balance defaults to 0 and is
        // compared with >=.
        if( sp_cost < 0 )
        {
            LogError("不正な消費SP");
            return false;
        }

        int possess_scout_point = ObdaFen.ArrayUtil.GetValueInt( DataControlBase.user, "scout_point", 0 );

        return possess_scout_point >= sp_cost;
    }

    public bool CheckEnoughFC(int fc_cost)
    {
        if (fc_cost < 0)
        {
            LogError("不正な消費FC");
            return false;
        }

        int possess_scout_point = ObdaFen.ArrayUtil.GetValueInt( DataControlBase.user, "fb_point", 0 );

        return possess_scout_point >= fc_cost;
    }

    public bool CheckEnoughTicket(int item_id, int item_cost)
    {
        if (item_cost < 0)
        {
            LogError("不正な消費チケット数");
            return false;
        }

        // user_item is keyed by the item id as a string, so item 5 is looked up under "5". An
        // absent entry or an absent item_count counts as 0 owned.
        Dictionary<string, object> item_data = ObdaFen.ArrayUtil.GetValueDictionary(DataControlBase.user_item, item_id.ToString());
        int possess_item_count = ObdaFen.ArrayUtil.GetValueInt(item_data, "item_count", 0);

        return possess_item_count >= item_cost;
    }

	#endregion

	#region ポップアップ系

	/// <summary>
    /// スカウトID問わず、最近起動したスカウトIDを返却する。
    /// </summary>
    public int GetPrevScoutId()
    {
        return _prevScoutId;
    }

    public void OpenLineupPopup(int scout_id, Dictionary<string, object> jsonData)
    {
        // Removes any existing child named scoutLineupPopup first. Destroy takes effect at the end
        // of the frame, and the new instance gets the same name so the next call finds it.
        if (GameObject.Find("mainPanel/scoutPanel/scoutPopUpPanel").transform.Find("scoutLineupPopup"))
        {
            Destroy(GameObject.Find("mainPanel/scoutPanel/scoutPopUpPanel").transform.Find("scoutLineupPopup").gameObject);
        }

        var obj = Instantiate(Resources.Load<GameObject>("scoutLineupPopup")) as GameObject;
        obj.gameObject.name = "scoutLineupPopup";
        var popupScript = obj.GetComponent<ScoutLineupPopupInterface>();
        this.scoutLineupPopup = obj;
        // Setting transform.parent keeps the world transform, so scale and position are reset
        // afterwards to local 1 and z -10.
        obj.transform.parent = GameObject.Find("mainPanel/scoutPanel/scoutPopUpPanel").transform;
        obj.transform.localScale = new Vector3(1.0f, 1.0f, 1f);
        obj.transform.localPosition = new Vector3(0, 0, -10f);

        // Contents are hidden before the labels are filled from scout_id and jsonData. The
        // transition coroutine then receives an empty GameObject array.
        popupScript.HideContents();
        popupScript.UpdateLabel(scout_id, jsonData);

        StartCoroutine(UIControlBase.instance.startTransition(new GameObject[] { }, obj, null, false, false, true, false));
    }

	#endregion

	#region override前提メソッド群

	protected void Log(string message)
    {
        // Log, LogWarning and LogError print only when GameSettings.IsDebugMode() is true, so the
        // check methods' errors are silent otherwise.
        if (GameSettings.IsDebugMode())
        {
            Debug.Log(message);
        }
    }

    protected void LogWarning(string message)
    {
        if (GameSettings.IsDebugMode())
        {
            Debug.LogWarning(message);
        }
    }

    protected void LogError(string message)
    {
        if (GameSettings.IsDebugMode())
        {
            Debug.LogError(message);
        }
    }

	// これらはjsクラスでoverrideする前提。
	// c#のみだと量が膨大だったので、呼ばれる事の無いメソッドはjsに記述した。

	/// <summary>
    /// JSスクリプトの初期化処理呼び出し
    /// </summary>
	protected virtual void InitUnityScript()
	{
		// InitScoutScene calls this last. The base version only logs, through Debug.LogError
		// directly rather than the debug-gated LogError.
		Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		return;
	}

    public virtual Dictionary<string, object> GetMPlayerDataByPlayerId(int player_id)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		return null;
    }

    public virtual IEnumerator SendGetScoutDetail(int scout_id, Action<int, List<object>> cbComplete)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		yield return null;
    }

    public virtual IEnumerator OpenConfirmUseFcPopup(int scout_id)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		yield return null;
    }

    public virtual IEnumerator OpenConfirmUseTicketPopup(int scout_id, int item_id)
    {
        // Unlike the other stubs, this one yields before logging, so its error appears only once
        // the coroutine is resumed.
        yield return null;
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
    }

    public virtual IEnumerator OpenShortageSpPopup(int scout_id)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		yield return null;
    }

    public virtual IEnumerator OpenConfirmChargeFcPopup(int scout_id)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		yield return null;
    }

    public virtual IEnumerator SendDeletePlayers(List<string> uid_list)
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		yield return null;
    }

    /// <summary>
    /// InitScoutScene passes this result to ParseScoutEventData, and the base null leaves
    /// _scoutEvents empty.
    /// </summary>
    protected virtual object GetScoutEventData()
    {
        Debug.LogError("本来ここがコールされることは想定されていない。継承先のJSクラス内でoverrideされる想定。");
		return null;
    }

    #endregion
}
