using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using MiniJSON_pksc;
using PKSC;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class dataControlScript : DataControlBase
{
    public UnityEngine.GameObject popUpNetworkError;

    public UIAtlas commonCharacterAtlas;

    public Transform baseCharacterAtlas;

    public Transform baseScoutmanAtlas;

    public Transform uniformAtlas;

    public Transform comboParamAtlas;

    public Transform baseBannerAtlas;

    public Transform baseBannerAtlas2;

    public Transform baseBannerAtlas3;

    public Transform baseBannerAtlas4;

    public Transform nationalFlagAtlas;

    public Transform resourceManager;

    public Transform resourceManagerBookOnly;

    [NonSerialized]
    public static string userID;

    [NonSerialized]
    public static string os_id;

    [NonSerialized]
    public static string accountCode;

    [NonSerialized]
    public static string deviceCode;

    /// <summary>
    /// Awake sets this back to 0, together with playerListFlag set to false.
    /// </summary>
    [NonSerialized]
    public static int playerCnt;

    [NonSerialized]
    public static List<object> playerList;

    [NonSerialized]
    public static bool playerListFlag;

    [NonSerialized]
    public static Dictionary<string, object> haveFormIDs;

    [NonSerialized]
    public static string[] usingPlayerUnituqIDs;

    /// <summary>
    /// Created here and created again in Awake, so each Awake drops any formations filled in before
    /// it.
    /// </summary>
    [NonSerialized]
    public static Hashtable form = new Hashtable();

    /// <summary>
    /// Starts at 1 rather than 0, and Awake sets it back to 1.
    /// </summary>
    [NonSerialized]
    public static int mainDeck = 1;

    /// <summary>
    /// Entries are keyed by the string form of their seq_id. presentParse swaps in a new Hashtable,
    /// so a reference taken before a parse keeps the old entries.
    /// </summary>
    [NonSerialized]
    public static Hashtable present = new Hashtable();

    /// <summary>
    /// Entries are keyed by the string form of challenge_id. challengeParse clears this same object
    /// in place, so a reference taken earlier sees the new contents.
    /// </summary>
    [NonSerialized]
    public static Hashtable challenge = new Hashtable();

    [NonSerialized]
    public static Hashtable leagueDetail = new Hashtable();

    [NonSerialized]
    public static Hashtable WTDetail = new Hashtable();

    [NonSerialized]
    public static Hashtable m_league = new Hashtable();

    [NonSerialized]
    public static Dictionary<string, object> m_coach;

    [NonSerialized]
    public static Dictionary<string, object> coach;

    [NonSerialized]
    public static Dictionary<string, object> coachList;

    [NonSerialized]
    public static Dictionary<string, object> highlight;

    [NonSerialized]
    public static Dictionary<string, object> admin;

    [NonSerialized]
    public static Dictionary<string, object> maintenance_detail;

    /// <summary>
    /// Awake leaves this null instead of empty, so code that reads it before it is assigned must
    /// check for null.
    /// </summary>
    [NonSerialized]
    public static List<object> schedule;

    [NonSerialized]
    public static Dictionary<string, object> ranking;

    [NonSerialized]
    public static Dictionary<string, object> enemyUser;

    [NonSerialized]
    public static List<object> enemySchedule;

    [NonSerialized]
    public static List<object> news;

    [NonSerialized]
    public static Dictionary<string, object> loginBonus;

    [NonSerialized]
    public static Dictionary<string, object> eventLoginBonus;

    [NonSerialized]
    public static Dictionary<string, object> comeBackLoginBonus;

    [NonSerialized]
    public static Dictionary<string, object> characterAssetBundle;

    [NonSerialized]
    public static Dictionary<string, object> characterAssetBundleBookOnly;

    [NonSerialized]
    public static int nowDownLoadingCount;

    [NonSerialized]
    public static int allDownLoadCount;

    // アセット情報の種類（sendGetAssetInfoに渡す。ASSET_CHARA_ALLはallAssetIDListのキー）
    public const string ASSET_CHARA_ALL = "CHARA_ALL";

    public const string ASSET_CHARA = "CHARA";

    public const string ASSET_MANUAL = "MANUAL";

    [NonSerialized]
    public static Dictionary<string, object> allAssetIDList = new Dictionary<string, object>();

    /// <summary>
    /// Tables are keyed by table name, and each table is expected to be a Dictionary&lt;string,
    /// object&gt; keyed by entry id. The replaceMasterData overloads read it and return null, or an
    /// empty string, when a table or entry is missing.
    /// </summary>
    [NonSerialized]
    public static Dictionary<string, object> masterAllData = new Dictionary<string, object>();

    // sendGetAssetInfoの答え（useAssetDataは解析したもの、assetCachedDataは受け取った文字列）
    [NonSerialized]
    public static Dictionary<string, object> useAssetData;

    [NonSerialized]
    public static object assetCachedData;

    [NonSerialized]
    public static string imageServerUrl = string.Empty;

    [NonSerialized]
    public static string execBundleCachedName;

    [NonSerialized]
    public static int cacheVersion;

    [NonSerialized]
    public static bool showErrorLog;

    [NonSerialized]
    public static Dictionary<string, object> combo;

    [NonSerialized]
    public static Dictionary<string, object> comboBook;

    [NonSerialized]
    public static Dictionary<string, object> comboBookPlayers;

    [NonSerialized]
    public static Dictionary<string, object> playerBook;

    [NonSerialized]
    public static Dictionary<string, object> playerBookPos;

    [NonSerialized]
    public static Dictionary<string, object> playerAllBook;

    [NonSerialized]
    public static List<object> WTschedule;

    [NonSerialized]
    public static Dictionary<string, object> WTTournament;

    [NonSerialized]
    public static List<object> help;

    [NonSerialized]
    public static string scoutPlayerUniqueID;

    [NonSerialized]
    public static Dictionary<string, object> deletePlayerResultItem;

    [NonSerialized]
    public static int blackTicketMainte;

    [NonSerialized]
    public static int goldTicketMainte;

    [NonSerialized]
    public static List<string> presentNewFormation;

    [NonSerialized]
    public static Dictionary<string, object> userMatch;

    [NonSerialized]
    public static Dictionary<string, object> searchFriend;

    [NonSerialized]
    public static Dictionary<string, object> friendList;

    [NonSerialized]
    public static Dictionary<string, object> friendMatchData;

    [NonSerialized]
    public static Dictionary<string, object> cupInfo;

    [NonSerialized]
    public static Dictionary<string, object> cupPrizes;

    [NonSerialized]
    public static Dictionary<string, object> cupEntry;

    [NonSerialized]
    public static bool friendCupHoldFlg;

    [NonSerialized]
    public static bool isAttentionAchiveResult;

    [NonSerialized]
    public static bool noImagePlayerAccept;

    /// <summary>
    /// Base API address chosen by setURL. The values set there end in a slash, and request paths
    /// are appended to it. It is null until setURL has run.
    /// </summary>
    private string serverUrl;

    /// <summary>
    /// Typed as object, but setURL stores a string in it that is built from serverUrl, so setURL
    /// must assign serverUrl before this field.
    /// </summary>
    private object assetBundleUrl;

    private object assetBundleEventUrl;

    private object assetBundleCharacterUrl;

    private string purchaseUrl;

    [NonSerialized]
    public static string storeUrl;

    /// <summary>
    /// A relative path with no host part.
    /// </summary>
    private string adminURL = "files/admin_json.php";

    private string specialFlagStringKindle = "special_flg4";

    [NonSerialized]
    public static bool debugMode;

    [NonSerialized]
    public static bool superUserDebbugger;

    private string specialFlagString = "special_flg";

    [NonSerialized]
    public static bool rewardSandBox;

    [NonSerialized]
    public static bool challengeDebugMode;

    [NonSerialized]
    public static bool inheritDebugMode;

    [NonSerialized]
    public static bool loginBonusDebugMode;

    /// <summary>
    /// Fixed at two slots.
    /// </summary>
    [NonSerialized]
    public static string[] scoutPlayer = new string[2];

    [NonSerialized]
    public static bool dataReady;

    /// <summary>
    /// Outcome flag read after sendRequestsToServer. sendGetChallengeData treats only 1 as success
    /// and skips parsing for any other value.
    /// </summary>
    [NonSerialized]
    public static int result;

    [NonSerialized]
    public static int errorNum;

    [NonSerialized]
    public static int awakeSuccessFlag;

    [NonSerialized]
    public static int scoutEvent;

    [NonSerialized]
    public static bool receivedPlayer;

    [NonSerialized]
    public static bool isChallengeDefeat;

    [NonSerialized]
    public static Dictionary<string, object> start;

    [NonSerialized]
    public static int specialFlag;

    [NonSerialized]
    public static int specialFlagKindle;

    [NonSerialized]
    public static string bundleUnityVersion = "43";

    [NonSerialized]
    public static float bundleVersion = 4f;

    [NonSerialized]
    public static int uiAssetBundleVersion = 400;

    [NonSerialized]
    public static int uiAssetBundleDownlaodVersion = 22;

    [NonSerialized]
    public static string currentCup_Name = string.Empty;

    [NonSerialized]
    public static string todaysTweetEventID = string.Empty;

    [NonSerialized]
    public static string externalURL = string.Empty;

    [NonSerialized]
    public static string existsUserInheritCode = string.Empty;

    [NonSerialized]
    public static string getUserInheritCode = string.Empty;

    [NonSerialized]
    public static string propertiesFileName = string.Empty;

    [NonSerialized]
    public static int challengeType = 2;

    [NonSerialized]
    public static string restore_target_identifier = string.Empty;

    [NonSerialized]
    public static string bundle_identifier = string.Empty;

    [NonSerialized]
    public static string restore_identifiers = string.Empty;

    [NonSerialized]
    public static int friendLeagueHighlightCurrentIndex;

    /// <summary>
    /// Written by getTimeShift and read through the GameSettings.GetTimeShift delegate installed in
    /// Awake, so callers of that delegate get the latest value.
    /// </summary>
    private int timeShift;

    [NonSerialized]
    public static int scoutPageType = 1;

    [NonSerialized]
    public static int shopType;

    [NonSerialized]
    public static string coach_list_sortType = "date";

    [NonSerialized]
    public static Dictionary<string, object> shop_form_purchaseIDs = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> column_type_list = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> column_content_data = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> column_content_list = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> latest_date = new Dictionary<string, object>();

    [NonSerialized]
    public static List<object> bookOnlyResouces = new List<object>();

    [NonSerialized]
    public static Dictionary<string, object> eventInvite = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> awakePlayerData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> userFriendLeague = new Dictionary<string, object>();

    [NonSerialized]
    public static List<object> searchedUserFriendLeague = new List<object>();

    [NonSerialized]
    public static List<object> friendLeagueMemberList = new List<object>();

    [NonSerialized]
    public static Dictionary<string, object> friendLeagueOpeningData = new Dictionary<string, object>();

    [NonSerialized]
    public static List<object> friendLeagueBeforeHighlight = new List<object>();

    [NonSerialized]
    public static List<object> friendLeagueAfterHighlight = new List<object>();

    [NonSerialized]
    public static Dictionary<string, object> pokeLeaguerHighlightResultData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> pokeLeaguerFinalResult = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> scoutDisplayPlayers = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> stampRallyData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> playerBookPlayerDetailData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> pokeleaguerCampaign = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> japanNationalSupportEvent = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> searchedSuppoorterID = new Dictionary<string, object>();

    [NonSerialized]
    public static List<object> supporterFriendList = new List<object>();

    [NonSerialized]
    public static Dictionary<string, object> bingoData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> otherTopData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> enqueteTopData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> enqueteQuestionData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> enqueteResultData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> enqueteDetailData = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> challengeOrder = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> preAwakeResetDataOne = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> preAwakeResetDataAll = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> ExecAwakeResetDataOne = new Dictionary<string, object>();

    [NonSerialized]
    public static Dictionary<string, object> ExecAwakeResetDataAll = new Dictionary<string, object>();

    [NonSerialized]
    public static string scoutplayerRare;

    /// <summary>
    /// Read by sendGetChallengeData as the response to the request it has just waited for.
    /// </summary>
    private WWW www;

    [NonSerialized]
    public static List<string> comboids;

    [NonSerialized]
    public static Dictionary<string, object> team;

    [NonSerialized]
    public static int popupCount;

    [NonSerialized]
    public static List<object> CPSchedule;

    [NonSerialized]
    public static List<object> CPScheduleTime;

    [NonSerialized]
    public static List<object> CPScheduleTable;

    [NonSerialized]
    public static Dictionary<string, object> CPResultDetail;

    [NonSerialized]
    public static Dictionary<string, object> CPEnemyUser;

    [NonSerialized]
    public static List<object> CPEnemySchedule;

    [NonSerialized]
    public static Dictionary<string, object> CPRanking;

    [NonSerialized]
    public static string CPMyGroup;

    [NonSerialized]
    public static int CPHighLightButtonNum;

    [NonSerialized]
    public static string currentCup_id;

    [NonSerialized]
    public static List<object> CTSchedule;

    [NonSerialized]
    public static List<object> CTScheduleTime;

    [NonSerialized]
    public static Dictionary<string, object> CTTournament;

    [NonSerialized]
    public static Dictionary<string, object> CTResultDetail;

    [NonSerialized]
    public static Dictionary<string, object> CTEnemyUser;

    [NonSerialized]
    public static List<object> CTEnemySchedule;

    [NonSerialized]
    public static Dictionary<string, object> tweetEvent;

    [NonSerialized]
    public static Dictionary<string, object> tips;

    [NonSerialized]
    public static int playerForce;

    [NonSerialized]
    public static bool existsUserFiles;

    [NonSerialized]
    public static Dictionary<string, object> achievement;

    /// <summary>
    /// Each request method sets this just before it starts sendRequestsToServer. The field is
    /// shared by every request on this instance, so it holds only the most recently built address.
    /// </summary>
    private string url;

    private bool userFlag;

    private bool playerFlag;

    private bool itemFlag;

    private bool formFlag;

    /// <summary>
    /// Looked up in Awake on the same GameObject. It is null if that component is not attached.
    /// </summary>
    private leagueControlScript leagueControl;

    private gameControlScript gameControl;

    [NonSerialized]
    public static int achievement_max_cnt;

    [NonSerialized]
    public static int achievement_get_cnt;

    [NonSerialized]
    public static bool isAMAttention;

    [NonSerialized]
    public static bool isColumnAttention;

    [NonSerialized]
    public static bool isFormShopAttention;

    [NonSerialized]
    public static bool isManagerAttention;

    [NonSerialized]
    public static bool isChallengeAttention;

    [NonSerialized]
    public static bool isCupAttention;

    [NonSerialized]
    public static List<object> invitedRewards;

    [NonSerialized]
    public static bool isRestore;

    [NonSerialized]
    public static int coach_change_count;

    [NonSerialized]
    public static Dictionary<string, object> shop_form;

    [NonSerialized]
    public static bool managerDataReady;

    [NonSerialized]
    public static bool shopFormDataReady;

    [NonSerialized]
    public static bool inPlayerBook;

    /// <summary>
    /// Fixed at three slots, like goldTicketCount.
    /// </summary>
    [NonSerialized]
    public static int[] blackTicketCount = new int[3];

    [NonSerialized]
    public static int[] goldTicketCount = new int[3];

    /// <summary>
    /// Starts at -1 instead of 0.
    /// </summary>
    [NonSerialized]
    public static int deletePlayerResultRare = -1;

    [NonSerialized]
    public static int highlightCheckCount;

    [NonSerialized]
    public static bool challengeGetplayerCheck;

    [NonSerialized]
    public static Dictionary<string, object> ownPlayerCombo;

    [NonSerialized]
    public static Dictionary<string, object> ownTeamCombo;

    [NonSerialized]
    public static List<object> comboLog;

    [NonSerialized]
    public static Dictionary<string, object> comboCondition;

    /// <summary>
    /// Resets every shared store before any request runs. Because the fields are static, a second
    /// instance waking replaces the data that an earlier instance had collected.
    /// </summary>
    public void Awake()
    {
        // The base-class stores user, player, deck, scout and user_item are reset together with
        // this class's own stores, so data from an earlier session is dropped.
        DataControlBase.user = new Dictionary<string, object>();
        DataControlBase.player = new Hashtable();
        dataControlScript.playerCnt = 0;
        dataControlScript.playerListFlag = false;
        dataControlScript.form = new Hashtable();
        dataControlScript.haveFormIDs = new Dictionary<string, object>();
        DataControlBase.deck = new Hashtable();
        dataControlScript.mainDeck = 1;
        DataControlBase.scout = new Hashtable();
        DataControlBase.user_item = new Hashtable();
        dataControlScript.present = new Hashtable();
        dataControlScript.challenge = new Hashtable();
        // Fields set to null here, such as schedule, the login bonuses and the CP, CT and WT
        // schedules, hold nothing until something assigns them. Readers have to handle null rather
        // than an empty collection.
        dataControlScript.schedule = null;
        dataControlScript.leagueDetail = new Hashtable();
        dataControlScript.m_league = new Hashtable();
        dataControlScript.m_coach = new Dictionary<string, object>();
        dataControlScript.coachList = new Dictionary<string, object>();
        dataControlScript.help = new List<object>();
        dataControlScript.loginBonus = null;
        dataControlScript.eventLoginBonus = null;
        dataControlScript.comeBackLoginBonus = null;
        dataControlScript.dataReady = false;
        dataControlScript.combo = new Dictionary<string, object>();
        dataControlScript.comboBook = new Dictionary<string, object>();
        dataControlScript.comboBookPlayers = new Dictionary<string, object>();
        dataControlScript.playerBook = new Dictionary<string, object>();
        dataControlScript.playerBookPos = new Dictionary<string, object>();
        dataControlScript.playerAllBook = new Dictionary<string, object>();
        dataControlScript.CPSchedule = null;
        dataControlScript.CPScheduleTime = null;
        dataControlScript.CPResultDetail = new Dictionary<string, object>();
        dataControlScript.CPEnemyUser = new Dictionary<string, object>();
        dataControlScript.CPEnemySchedule = null;
        dataControlScript.CPRanking = new Dictionary<string, object>();
        dataControlScript.CPScheduleTable = new List<object>();
        dataControlScript.CTSchedule = null;
        dataControlScript.CTScheduleTime = null;
        dataControlScript.CTTournament = new Dictionary<string, object>();
        dataControlScript.CTResultDetail = new Dictionary<string, object>();
        dataControlScript.CTEnemyUser = new Dictionary<string, object>();
        dataControlScript.CTEnemySchedule = null;
        dataControlScript.presentNewFormation = new List<string>();
        dataControlScript.deletePlayerResultItem = new Dictionary<string, object>();
        dataControlScript.userMatch = new Dictionary<string, object>();
        dataControlScript.searchFriend = new Dictionary<string, object>();
        dataControlScript.friendList = new Dictionary<string, object>();
        dataControlScript.friendMatchData = new Dictionary<string, object>();
        dataControlScript.cupInfo = new Dictionary<string, object>();
        dataControlScript.cupPrizes = new Dictionary<string, object>();
        dataControlScript.cupEntry = new Dictionary<string, object>();
        dataControlScript.WTschedule = null;
        dataControlScript.WTDetail = new Hashtable();
        dataControlScript.tweetEvent = new Dictionary<string, object>();
        dataControlScript.tips = new Dictionary<string, object>();
        dataControlScript.team = new Dictionary<string, object>();
        dataControlScript.characterAssetBundle = new Dictionary<string, object>();
        dataControlScript.characterAssetBundleBookOnly = new Dictionary<string, object>();
        dataControlScript.achievement = new Dictionary<string, object>();
        dataControlScript.shop_form = new Dictionary<string, object>();
        dataControlScript.shop_form_purchaseIDs = new Dictionary<string, object>();
        dataControlScript.invitedRewards = new List<object>();
        dataControlScript.latest_date = new Dictionary<string, object>();
        dataControlScript.eventInvite = new Dictionary<string, object>();
        dataControlScript.bookOnlyResouces = new List<object>();
        // GetComponent returns null when the component is missing, so leagueControl and
        // gameControl can be null if they are not attached to this GameObject.
        this.leagueControl = (leagueControlScript)base.gameObject.GetComponent(typeof(leagueControlScript));
        this.gameControl = (gameControlScript)base.gameObject.GetComponent(typeof(gameControlScript));
        dataControlScript.awakePlayerData = new Dictionary<string, object>();
        dataControlScript.userFriendLeague = new Dictionary<string, object>();
        dataControlScript.searchedUserFriendLeague = new List<object>();
        dataControlScript.friendLeagueMemberList = new List<object>();
        dataControlScript.friendLeagueBeforeHighlight = new List<object>();
        dataControlScript.friendLeagueAfterHighlight = new List<object>();
        dataControlScript.pokeLeaguerHighlightResultData = new Dictionary<string, object>();
        dataControlScript.scoutDisplayPlayers = new Dictionary<string, object>();
        dataControlScript.stampRallyData = new Dictionary<string, object>();
        dataControlScript.playerBookPlayerDetailData = new Dictionary<string, object>();
        dataControlScript.friendLeagueOpeningData = new Dictionary<string, object>();
        dataControlScript.pokeLeaguerFinalResult = new Dictionary<string, object>();
        dataControlScript.pokeleaguerCampaign = new Dictionary<string, object>();
        dataControlScript.ownPlayerCombo = new Dictionary<string, object>();
        dataControlScript.ownTeamCombo = new Dictionary<string, object>();
        dataControlScript.comboLog = new List<object>();
        dataControlScript.comboCondition = new Dictionary<string, object>();
        dataControlScript.japanNationalSupportEvent = new Dictionary<string, object>();
        dataControlScript.bingoData = new Dictionary<string, object>();
        dataControlScript.otherTopData = new Dictionary<string, object>();
        dataControlScript.enqueteTopData = new Dictionary<string, object>();
        dataControlScript.enqueteQuestionData = new Dictionary<string, object>();
        dataControlScript.enqueteResultData = new Dictionary<string, object>();
        dataControlScript.enqueteDetailData = new Dictionary<string, object>();
        dataControlScript.challengeOrder = new Dictionary<string, object>();
        // Runs at the end of Awake so that serverUrl and the other addresses are set before any
        // request coroutine builds a URL.
        this.setURL();
        // Both lambdas read the current value each time they are called, so later changes to
        // debugMode or timeShift show through GameSettings without hooking them up again.
        GameSettings.instance.GetDebugMode = (() => dataControlScript.debugMode);
        GameSettings.instance.GetTimeShift = (() => this.timeShift);
    }

    /// <summary>
    /// Sets one of two address sets based on the operating system string. The two branches differ
    /// only in host names and in the platform folder used in the asset paths.
    /// </summary>
    public void setURL()
    {
        // Any system string that does not contain "Android", including a desktop one, falls
        // through to the iOS branch.
        if (SystemInfo.operatingSystem.Contains("Android"))
        {
            this.serverUrl = "http://android.server.example/api/";
            // Built from serverUrl, so on Android it becomes serverUrl followed by
            // "files/android/". The order of the two assignments matters.
            this.assetBundleUrl = this.serverUrl + "files/" + "android/";
            this.assetBundleEventUrl = "http://resource.example/";
            this.assetBundleCharacterUrl = "http://resource.example/android/";
            this.purchaseUrl = "http://android.purchase.example/api/";
            dataControlScript.storeUrl = "https://play.google.com/store/apps/details?id=com.example.app";
            // Returning here keeps the iOS assignments below from overwriting the Android ones.
            return;
        }
        this.serverUrl = "http://ios.server.example/api/";
        this.assetBundleUrl = this.serverUrl + "files/" + "iPhone/";
        this.assetBundleEventUrl = "http://resource.example/";
        this.assetBundleCharacterUrl = "http://resource.example/iPhone/";
        this.purchaseUrl = "http://ios.purchase.example/api/";
        dataControlScript.storeUrl = "https://itunes.apple.com/jp/app/example-app/id000000000?mt=8";
    }

    /// <summary>
    /// Despite its name, this stores the shift. The value is read back through the GetTimeShift
    /// delegate set in Awake.
    /// </summary>
    public void getTimeShift(int shiftNum)
    {
        this.timeShift = shiftNum;
    }

    /// <summary>
    /// Merges the given teams into team, keyed by the string form of team_id, without clearing it.
    /// Teams missing from the list keep their earlier entries.
    /// </summary>
    public IEnumerator teamParse(List<object> list)
    {
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            // MiniJSON yields Dictionary<string, object> for JSON objects. Any other element goes
            // through the runtime coercion first, so the cast below does not see a foreign type.
            bool flag = !(current is Dictionary<string, object>);
            if (flag)
            {
                current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
            }
            Dictionary<string, object> tl = (Dictionary<string, object>)current;
            // The dictionary indexer throws KeyNotFoundException if an entry has no team_id, and a
            // null value fails on ToString. Either case stops the coroutine partway, leaving
            // earlier entries stored.
            string id = tl["team_id"].ToString();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, tl);
            // A later entry with the same id overwrites an earlier one. For example, two entries
            // with team_id 5 leave only the second under key "5".
            dataControlScript.team[id] = tl;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, tl);
        }
        // The parsing itself runs without yielding. This final yield makes a caller that started
        // it with StartCoroutine resume one frame later.
        yield return null;
    }

    /// <summary>
    /// Fetches the user's challenges and rebuilds challenge from them. It only does so when the
    /// request reports success.
    /// </summary>
    public IEnumerator sendGetChallengeData()
    {
        // The query string carries only user_id, which comes from the static userID field.
        this.url = this.serverUrl + "/challenge/getChallenge?user_id=" + dataControlScript.userID;
        // Waits until the request coroutine has finished, so result and www refer to this request
        // when they are read below.
        yield return base.StartCoroutine(this.sendRequestsToServer());
        bool flag = dataControlScript.result == 1;
        // On any result other than 1, the coroutine ends here and leaves challenge as it was.
        if (flag)
        {
            // Json.Deserialize returns a plain object. If the response's top level is not a JSON
            // array, the as-cast below gives null.
            object resultObj = Json.Deserialize(this.www.text);
            // Waiting on the parse means challenge is fully rebuilt by the time this coroutine
            // completes for its own caller.
            yield return base.StartCoroutine(this.challengeParse(resultObj as List<object>));
        }
    }

    /// <summary>
    /// Clears challenge in place and refills it keyed by the string form of challenge_id.
    /// Challenges absent from the new list disappear.
    /// </summary>
    public IEnumerator challengeParse(List<object> list)
    {
        // Clear keeps the same Hashtable object, so references taken elsewhere see the new
        // contents instead of a stale copy.
        dataControlScript.challenge.Clear();
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            bool flag = !(current is Dictionary<string, object>);
            if (flag)
            {
                current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
            }
            Dictionary<string, object> cl = (Dictionary<string, object>)current;
            // A missing challenge_id throws at this point, after the clear, which leaves challenge
            // holding only the entries parsed so far.
            string id = cl["challenge_id"].ToString();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cl);
            dataControlScript.challenge[id] = cl;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cl);
        }
        yield return null;
    }

    /// <summary>
    /// Uses the same challenge_id key as challengeParse but fills the separate challengeOrder
    /// table, which is replaced by a new dictionary rather than cleared.
    /// </summary>
    public IEnumerator challengeOrderParse(List<object> list)
    {
        // Assigning a new dictionary leaves any reference taken before this call pointing at the
        // old entries.
        dataControlScript.challengeOrder = new Dictionary<string, object>();
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            bool flag = !(current is Dictionary<string, object>);
            if (flag)
            {
                current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
            }
            Dictionary<string, object> cl = (Dictionary<string, object>)current;
            string id = cl["challenge_id"].ToString();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cl);
            dataControlScript.challengeOrder[id] = cl;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, cl);
        }
        yield return null;
    }

    /// <summary>
    /// Replaces present with a new Hashtable keyed by the string form of each entry's seq_id.
    /// </summary>
    public IEnumerator presentParse(List<object> list)
    {
        dataControlScript.present = new Hashtable();
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            bool flag = !(current is Dictionary<string, object>);
            if (flag)
            {
                current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
            }
            Dictionary<string, object> pl = (Dictionary<string, object>)current;
            // Keys are strings whatever the JSON type, so a numeric seq_id 12 and a string "12"
            // both become key "12", and the later entry wins.
            string id = pl["seq_id"].ToString();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, pl);
            dataControlScript.present[id] = pl;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, pl);
        }
        yield return null;
    }

    /// <summary>
    /// Merges entries into the base-class scout table, keyed by the string form of scout_id,
    /// without clearing it first. Scouts missing from the list stay in place.
    /// </summary>
    public IEnumerator scoutParse(List<object> list)
    {
        IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            bool flag = !(current is Dictionary<string, object>);
            if (flag)
            {
                current = RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
            }
            Dictionary<string, object> sl = (Dictionary<string, object>)current;
            string id = sl["scout_id"].ToString();
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, sl);
            // The write targets DataControlBase.scout, which Awake resets. Anything parsed before
            // the latest Awake is lost.
            DataControlBase.scout[id] = sl;
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, sl);
        }
        yield return null;
    }
}
