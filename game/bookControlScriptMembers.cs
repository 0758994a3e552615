/*
 * Runs the book screen's combo lists and holds the state that the other pieces of
 * bookControlScript share. Each public IEnumerator method only builds a generator object and
 * returns a new enumerator from it, and nothing happens until a caller runs that enumerator as a
 * coroutine. A combo list page is shown in a fixed order: comboBookFillterArray narrows
 * allComboList into comboList, a PageInit method counts the pages, setIndex turns a page number
 * into minIndex and maxIndex, and the replace methods fill the 50 reusable buttons under the grid
 * of target. Buttons are named from 1 but counted from 0, and the combo of a button is
 * comboList[index + minIndex].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

// What the pieces of bookControlScript use and no piece holds: the state of the book, the entries
// of the generator classes, the heads of BookStartGenerator/BookStartEnumerator (their MoveNext stands in bookControlScript.BookStart.cs),
// the MoveNext of TeamComboListButtonDefaultGenerator/TeamComboListButtonDefaultEnumerator (its body is written out again as arrangeComboTeam in
// bookControlScript.ComboDetail.cs), and the paging, grid, filter and player-combo fill of the combo list
// (their team-combo counterparts stand in bookControlScript.ComboBookCoroutines.cs).
public partial class bookControlScript : MonoBehaviour
{
	//図鑑メンテナンス中ならtrue (maintenance_detail["book"] == "1")
	public static bool bookMaintenanceFlg;

	//専用ユニフォームを持つチームIDのカンマ区切り一覧 (the list is not in the files: empty, so every
	//team takes the common uniform "999")
	public static string uniformIDs = string.Empty;

	//代表国旗の表 (key: flag name, value: {"team_id": ",id,id,"}); empty: no team shows a flag
	public Dictionary<string, object> nationalFlag = new Dictionary<string, object>();

	/// <summary>
	/// Set once in Awake from the same game object, so members that read it need Awake to have run
	/// first.
	/// </summary>
	private UIControlScript UIControl;

	//図鑑の各パネル
	private Transform otherPlayerBook;
	private Transform otherComboBook;
	private Transform teamComboBook;
	private Transform playerComboBook;

	//コンボ一覧のボタンを並べる親 (teamComboListButton / playerComboListButton)
	private Transform target;
	/// <summary>
	/// An empty fillterString means no name filter: comboBookFillterArray only tests names when it
	/// is not empty.
	/// </summary>
	private GameObject fillterPanel;
	private string fillterString = string.Empty;
	//0: 全て 1: 発見済み 2: 未発見
	private int comboBookFillterType;
	//1: 選手コンボ 2: チームコンボ
	private int comboType;

	//ページャー
	private int currentPage;
	/// <summary>
	/// pageCount is set by teamComboPageInit and playerComboPageInit from the size of comboList
	/// after filtering.
	/// </summary>
	private int pageCount;
	private int pagerComboCount;

	//コンボ一覧 (表示するもの / 種類が合う全て) と発見済みコンボ
	private List<string> comboList = new List<string>();
	/// <summary>
	/// allComboList holds every combo of the current type. comboBookFillterArray copies the ones
	/// that pass into comboList, and paging and the buttons index comboList only.
	/// </summary>
	private List<string> allComboList = new List<string>();
	/// <summary>
	/// Keyed by combo id; each value is a dictionary whose "match_num" playerListButtonReplace
	/// compares with the level counts.
	/// </summary>
	private Dictionary<string, object> alreadyCombo = new Dictionary<string, object>();

	private float teamComboCount;
	private float playerComboCount;
	private float alreadyTeamComboCount;
	private float alreadyPlayerComboCount;

	//選手図鑑: ポジションごとの登録済み選手数 (ポジションID 1..4)
	private int[] alreadyPlayerCount = new int[4];
	private int alreadyAllPlayerCount;

	//選手図鑑: 表示中のポジションの選手 (player_id → 選手) と表示順の player_id
	private Dictionary<string, object> currentDic = new Dictionary<string, object>();
	/// <summary>
	/// currentList fixes the display order, and currentDic gives the player for each player_id in
	/// it.
	/// </summary>
	private List<string> currentList = new List<string>();

	//選手図鑑の選手グリッド (GridID 付き)
	public Transform playerBookPlayerGrid;

	/// <summary>
	/// Only caches UIControl; the panels and the list state are filled by the other methods.
	/// </summary>
	public virtual void Awake()
	{
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
	}

	//図鑑トップを開く
	public virtual IEnumerator bookStart(GameObject button)
	{
		// The generator only stores the button and this book, and each GetEnumerator gives a new
		// enumerator, so every call starts the book top from its first step.
		return new BookStartGenerator(button, this).GetEnumerator();
	}

	//コンボ図鑑 (チーム / 選手) の一覧を開く
	public virtual IEnumerator comboBookInit(GameObject button)
	{
		return new ComboBookInitGenerator(button, this).GetEnumerator();
	}

	//コンボ更新ログのボタン
	public virtual IEnumerator onComboUpdateLog(GameObject button)
	{
		return new OnComboUpdateLogGenerator(button, this).GetEnumerator();
	}

	//コンボ図鑑を閉じる時にグリッドを消す
	public virtual IEnumerator comboBookTerm()
	{
		return new ComboBookTermGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Shows one page of the team combo list as a coroutine; the caller must start it, as
	/// comboBookFillterReplace does.
	/// </summary>
	public virtual IEnumerator teamComboListButtonReplace(int pageNum)
	{
		return new TeamComboListButtonReplaceGenerator(pageNum, this).GetEnumerator();
	}

	public virtual IEnumerator teamListButtonReplace(int index)
	{
		return new TeamListButtonReplaceGenerator(index, this).GetEnumerator();
	}

	/// <summary>
	/// Puts the undiscovered look on team button index, counted from 0, as a coroutine.
	/// </summary>
	public virtual IEnumerator teamComboListButtonDefault(int index)
	{
		return new TeamComboListButtonDefaultGenerator(index, this).GetEnumerator();
	}

	[Serializable]
	internal sealed partial class BookStartGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal GameObject button;
		/// <summary>
		/// The enumerator reaches the book's private lists and panels through this reference.
		/// </summary>
		internal bookControlScript self_;

		public BookStartGenerator(GameObject button, bookControlScript self_)
		{
			this.button = button;
			this.self_ = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new BookStartEnumerator(button, self_);
		}

		[Serializable]
		internal sealed partial class BookStartEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// These fields hold every local value of the book top steps, because MoveNext returns
			/// between steps and locals would be lost.
			/// </summary>
			internal GameObject topPanelPrefab;
			internal GameObject topPanel;
			internal GameObject pagerPrefab;
			internal GameObject pagerPanel;
			internal string comboBookKey;
			internal Dictionary<string, object> comboBookEntry;
			internal string comboId;
			internal IEnumerator comboBookIterator;
			internal float comboTotal;
			internal float alreadyComboTotal;
			internal int comboPercent;
			internal string masterComboId;
			internal Dictionary<string, object> masterCombo;
			internal IEnumerator masterComboIterator;
			internal int playerComboPercent;
			internal int teamComboPercent;
			internal string parsePosId;
			internal Dictionary<string, object> posPlayers;
			internal string posId;
			internal int posNumber;
			internal IEnumerator playerBookIterator;
			internal float allPlayerTotal;
			internal int allPlayerPercent;
			internal int buttonNumber;
			internal float posPlayerTotal;
			internal int posPlayerPercent;
			internal List<object> comboLog;
			internal Dictionary<string, object> latestLog;
			internal Dictionary<string, object> latestCombo;
			internal string[] updateDateParts;
			internal string[] dateParts;
			internal int slot;
			internal int[] playerCounts;
			internal int slotCount;
			internal GameObject button;
			internal bookControlScript owner;

			/// <summary>
			/// Only button and owner are set here; every other field starts at its default until
			/// MoveNext fills it.
			/// </summary>
			public BookStartEnumerator(GameObject button, bookControlScript self_)
			{
				this.button = button;
				owner = self_;
			}
		}
	}

	internal sealed partial class TeamComboListButtonDefaultGenerator
	{
		internal sealed partial class TeamComboListButtonDefaultEnumerator
		{
			/// <summary>
			/// Has two steps: state 0 greys the row and yields the uniform icon coroutine, and the
			/// next MoveNext resumes at state 2 to finish the row.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 0)
				{
					// index counts from 0 while the buttons are named from 1, so button index 0 is
					// "teamComboBookButton_1". Its x is set back to 0.
					animPanel = owner.target.transform.Find("grid/teamComboBookButton_" + (index + 1) + "/animPanel").transform;
					lPos = animPanel.transform.localPosition;
					lPos.x = indexMove = 0;
					animPanel.transform.localPosition = lPos;
					// minIndex offsets the button to the current page: on page 2 minIndex is 50,
					// so button index 3 shows comboList[53].
					combo = dataControlScript.combo[owner.comboList[index + owner.minIndex]] as Dictionary<string, object>;
					title = (string)combo["combo3_name"];
					// The title is combo3_name when it is not empty, else combo2_name when that is
					// not empty, else combo1_name.
					title = string.IsNullOrEmpty(title) ? (!string.IsNullOrEmpty((string)combo["combo2_name"]) ? (string)combo["combo2_name"] : (string)combo["combo1_name"]) : (string)combo["combo3_name"];
					animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>().text = title;
					// Half alpha on the name, the description and the level labels, with black
					// level backs, marks the combo as undiscovered.
					animPanel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
					animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("583");
					animPanel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
					for (i = 1; i <= 3; i++)
					{
						animPanel.transform.Find("Levels/Level" + i + "/Label").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
						animPanel.transform.Find("Levels/Level" + i + "/Back").gameObject.GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
					}
					// Every undiscovered team combo shows the common uniform "999" rather than a
					// team's own.
					return Yield(2, owner.StartCoroutine_Auto(owner.GetComponent<widgetControlScript>().uniformSpriteReplace("999", animPanel.transform.Find("iconPanel/icon").gameObject)));
				}
				if (_state == 2)
				{
					animPanel.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(false);
					// The icon gets the same z of -5 that playerListButtonReplace gives discovered
					// rows.
					iconDepth = -5;
					iconPos = animPanel.transform.Find("iconPanel/icon").transform.localPosition;
					iconPos.z = iconDepth;
					animPanel.transform.Find("iconPanel/icon").transform.localPosition = iconPos;
					// The row's message and sound are turned on again, so tapping it reaches the
					// handler set in createComboListButton.
					animPanel.transform.parent.gameObject.GetComponent<UIButtonMessage>().enabled = true;
					animPanel.transform.parent.gameObject.GetComponent<UIButtonSound>().enabled = true;
					animPanel.transform.Find("Arrow").gameObject.SetActive(true);
					YieldDefault(1);
				}
				return false;
			}
		}
	}

	//コンボ一覧のインデックスをセットする (1ページ50件)
	public virtual void setIndex(int pageNum)
	{
		// Pages hold 50 combos. With 120 combos, page 3 gives minIndex 100 and maxIndex 149, which
		// is cut to 119. An empty list gives maxIndex -1, so the replace loop does not run.
		int maxShowCombo = 50;
		minIndex = (pageNum - 1) * maxShowCombo;
		maxIndex = pageNum * maxShowCombo - 1;
		if (pageNum * maxShowCombo > comboList.Count)
		{
			maxIndex = comboList.Count - 1;
		}
	}

	//コンボ一覧のページャーを初期化する
	public virtual void teamComboPageInit()
	{
		int maxShowCombo = 50;
		pagerComboCount = comboList.Count;
		// This is a rounded-up division: 50 combos give 1 page, 51 give 2 and 120 give (120 + 49)
		// / 50 = 3. An empty list still counts as 1 page.
		pageCount = (pagerComboCount <= maxShowCombo) ? 1 : (pagerComboCount + maxShowCombo - 1) / maxShowCombo;
		currentPage = 1;
	}

	public virtual void playerComboPageInit()
	{
		int maxShowCombo = 50;
		pagerComboCount = comboList.Count;
		pageCount = (pagerComboCount <= maxShowCombo) ? 1 : (pagerComboCount + maxShowCombo - 1) / maxShowCombo;
		currentPage = 1;
	}

	//コンボボタンを並べるグリッドを生成する
	public virtual void createGrid()
	{
		// The grid is made only once, and later calls reuse it. It stacks its children vertically,
		// 125 units apart.
		if (!target.transform.Find("grid"))
		{
			GameObject grid = new GameObject("grid");
			grid.transform.parent = target.transform;
			grid.transform.localPosition = new Vector3(0, 0, 0);
			grid.transform.localScale = new Vector3(1, 1, 1);
			UIGrid uiGrid = (UIGrid)grid.AddComponent(typeof(UIGrid));
			uiGrid.arrangement = UIGrid.Arrangement.Vertical;
			uiGrid.cellHeight = 125;
		}
	}

	//コンボボタンを50個生成する
	public virtual void createTeamComboListButton()
	{
		createComboListButton("teamComboListButtonPrefab", "teamComboBookButton_", "onTeamComboButton");
	}

	public virtual void createPlayerComboListButton()
	{
		createComboListButton("playerComboListButtonPrefab", "playerComboBookButton_", "onPlayerComboButton");
	}

	private void createComboListButton(string prefabName, string buttonName, string functionName)
	{
		Transform grid = target.transform.Find("grid");
		// The buttons are made only once, on the first call. Later calls keep the existing 50,
		// which the replace methods then show, hide and refill.
		if (grid.Find(buttonName + "1"))
		{
			return;
		}
		GameObject prefab = (GameObject)Resources.Load(prefabName, typeof(GameObject));
		// The count of 50 matches the page size in setIndex and the hiding loop in
		// playerComboListButtonReplace.
		for (int i = 1; i <= 50; i++)
		{
			GameObject button = (GameObject)Instantiate(prefab);
			button.name = buttonName + i;
			button.transform.parent = grid;
			button.transform.localPosition = new Vector3(0, 0, 0);
			button.transform.localScale = new Vector3(1, 1, 1);
			UIButtonMessage uiButtonMessage = (UIButtonMessage)button.GetComponent(typeof(UIButtonMessage));
			// A tap on any button sends functionName to this book's game object.
			uiButtonMessage.target = gameObject;
			uiButtonMessage.functionName = functionName;
		}
	}

	//選手コンボ一覧のページを表示する (チームコンボは teamComboListButtonReplace)
	public virtual void playerComboListButtonReplace(int pageNum)
	{
		// setIndex must come first, because pagerReplace and the loop below read minIndex and
		// maxIndex.
		setIndex(pageNum);
		pagerReplace();
		int buttonIndex = 0;
		Transform button = null;
		for (int comboIndex = minIndex; comboIndex <= maxIndex; comboIndex++)
		{
			button = target.transform.Find("grid/playerComboBookButton_" + (buttonIndex + 1)).transform;
			// A button hidden by an earlier, shorter page is turned on again, and its slide
			// animation is started at its end time with speed 1.48.
			if (!button.gameObject.activeSelf)
			{
				button.gameObject.SetActive(true);
				button.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].time = button.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].length;
				button.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation["sideSlideWindowAnim"].speed = 1.48f;
				button.transform.Find("animPanel").gameObject.GetComponent<Animation>().animation.Play();
			}
			// A discovered combo gets its name, description, levels and icon. Any other combo gets
			// the undiscovered look from a coroutine.
			if (alreadyCombo.ContainsKey(comboList[comboIndex]))
			{
				playerListButtonReplace(buttonIndex);
			}
			else
			{
				StartCoroutine(playerComboListButtonDefault(buttonIndex));
			}
			buttonIndex++;
		}
		// The buttons past the page's last combo are hidden: a page of 20 combos hides buttons 21
		// to 50.
		for (int hideIndex = buttonIndex; hideIndex < 50; hideIndex++)
		{
			button = target.transform.Find("grid/playerComboBookButton_" + (hideIndex + 1)).transform;
			button.gameObject.SetActive(false);
		}
		// Asks the grid to lay out its buttons again, since the set of active buttons has changed.
		target.transform.Find("grid").gameObject.GetComponent<UIGrid>().repositionNow = true;
		if (!target.gameObject.GetComponent<SpringPanel>())
		{
			target.gameObject.AddComponent(typeof(SpringPanel));
			target.gameObject.GetComponent<SpringPanel>().strength = 8;
		}
		// Springs the list panel back to local zero, so each new page starts at its first row.
		SpringPanel.Begin(target.gameObject, new Vector3(0, 0, 0), 1000);
	}

	//発見済みの選手コンボのボタンを書き替える (最も高い到達レベルの名前と説明、パラメータのアイコン)
	public virtual void playerListButtonReplace(int index)
	{
		Transform panel = target.transform.Find("grid/playerComboBookButton_" + (index + 1) + "/animPanel").transform;
		Vector3 position = panel.transform.localPosition;
		position.x = 0;
		panel.transform.localPosition = position;
		panel.transform.Find("Labels/comboName").gameObject.SetActive(true);
		panel.transform.Find("Labels/comboDesc").gameObject.SetActive(true);
		panel.transform.Find("Labels/comboNotYet").gameObject.SetActive(false);
		panel.transform.Find("Arrow").gameObject.SetActive(true);
		Dictionary<string, object> comboData = (Dictionary<string, object>)dataControlScript.combo[comboList[index + minIndex]];
		Dictionary<string, object> alreadyData = (Dictionary<string, object>)alreadyCombo[comboList[index + minIndex]];
		// match_num is the number of matches the player has made with this combo; each defined
		// level is compared with it.
		int matchNum = UnityBuiltins.parseInt(alreadyData["match_num"].ToString());
		int reachedLevels = 0;
		// validLevels starts at 1 and counts each level whose name, description and count are all
		// set. reachedLevels counts those whose count matchNum meets. With three levels set and
		// two reached, validLevels is 4 and the level shown is 4 - 2 = 2.
		int validLevels = 1;
		for (int level = 3; level >= 1; level--)
		{
			string nameKey = "combo" + level + "_name";
			string descKey = "combo" + level + "_desc";
			string countKey = "combo" + level + "_cnt";
			// Values that are null or equal to the empty string count as unset. All nine keys must
			// be present, since the Dictionary indexer throws on a missing key.
			if (comboData[nameKey] != null && !string.Empty.Equals(comboData[nameKey]) && comboData[descKey] != null && !string.Empty.Equals(comboData[descKey]) && comboData[countKey] != null && !string.Empty.Equals(comboData[countKey]))
			{
				validLevels++;
				if (matchNum >= UnityBuiltins.parseInt(comboData[countKey].ToString()))
				{
					reachedLevels++;
				}
			}
		}
		// With no level reached, the texts, level colours and icon stay as they were; only the
		// labels and the arrow have been switched on.
		if (reachedLevels == 0)
		{
			return;
		}
		string shownLevel = (validLevels - reachedLevels).ToString();
		panel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>().text = (string)comboData["combo" + shownLevel + "_name"];
		panel.transform.Find("Labels/comboName").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
		panel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>().text = (string)comboData["combo" + shownLevel + "_desc"];
		panel.transform.Find("Labels/comboDesc").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
		// The first reachedLevels markers are lit white and the rest get a black back and a
		// half-alpha label; reaching 2 lights Level1 and Level2.
		for (int levelIndex = 1; levelIndex <= 3; levelIndex++)
		{
			if (levelIndex <= reachedLevels)
			{
				panel.transform.Find("Levels/Level" + levelIndex + "/Back").gameObject.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
				panel.transform.Find("Levels/Level" + levelIndex + "/Label").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
			}
			else
			{
				panel.transform.Find("Levels/Level" + levelIndex + "/Back").gameObject.GetComponent<UISprite>().color = new Color(0, 0, 0, 1);
				panel.transform.Find("Levels/Level" + levelIndex + "/Label").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 0.5f);
			}
		}
		// The param string is a comma-separated list: the whole string goes to iconReplaceScript,
		// and only its first entry picks the icon sprite.
		string paramStr = comboData["combo" + shownLevel + "_param"].ToString();
		panel.transform.parent.gameObject.GetComponent<iconReplaceScript>().setParamStr(paramStr);
		StartCoroutine(GetComponent<widgetControlScript>().comboParamSpriteReplace(paramStr.Split(',')[0], panel.transform.Find("iconPanel/icon").gameObject));
		Vector3 iconPosition = panel.transform.Find("iconPanel/icon").transform.localPosition;
		iconPosition.z = -5;
		panel.transform.Find("iconPanel/icon").transform.localPosition = iconPosition;
		panel.transform.parent.gameObject.GetComponent<UIButtonMessage>().enabled = true;
		panel.transform.parent.gameObject.GetComponent<UIButtonSound>().enabled = true;
	}

	//フィルター (全て / 発見済み / 未発見、コンボ名) を掛けて表示用のコンボ一覧を作る
	public virtual void comboBookFillterArray()
	{
		// comboList is rebuilt in the order of allComboList. Type 1 keeps discovered combos only,
		// type 2 undiscovered ones only, and type 0 keeps all.
		comboList.Clear();
		foreach (string comboID in allComboList)
		{
			bool discovered = alreadyCombo.ContainsKey(comboID);
			if ((comboBookFillterType == 1 && !discovered) || (comboBookFillterType == 2 && discovered))
			{
				continue;
			}
			//コンボ名は comboParse が ",名前1,名前2," の形でまとめている
			if (fillterString != string.Empty && ((Dictionary<string, object>)dataControlScript.combo[comboID])["combo_book_filltered_names"].ToString().IndexOf(fillterString) == -1)
			{
				continue;
			}
			comboList.Add(comboID);
		}
	}

	//フィルターを掛け直して1ページ目から表示する
	private void comboBookFillterReplace()
	{
		comboBookFillterArray();
		// Only comboType 2 takes the team path, which runs as a coroutine; any other value takes
		// the player path, which fills the page at once.
		if (comboType == 2)
		{
			teamComboPageInit();
			StartCoroutine(teamComboListButtonReplace(1));
		}
		else
		{
			playerComboPageInit();
			playerComboListButtonReplace(1);
		}
	}

	//コンボ名のフィルター (comboBookFillter から)
	public virtual void getFillterString(string fillter)
	{
		// Only the name filter changes; the discovered filter type stays as it was.
		fillterString = fillter;
		comboBookFillterReplace();
	}

	//「全て」のフィルターボタン
	public virtual void onAllComboFillter(GameObject button)
	{
		// The filter panel marks the pressed button, and its current text is kept as the name
		// filter while the type goes back to all.
		comboBookFillter fillter = (comboBookFillter)fillterPanel.GetComponent(typeof(comboBookFillter));
		fillter.activeFillterButton(button.name);
		fillterString = fillter.fillterString;
		comboBookFillterType = 0;
		comboBookFillterReplace();
	}

	//コンボ種別の名前 ("1": 選手コンボ "2": チームコンボ)
	public virtual string getComboTypeName(string combo_type)
	{
		// Any combo_type other than "1" or "2" gives an empty name.
		if (combo_type == "1")
		{
			return languageControlScript.getWord("1583");
		}
		else if (combo_type == "2")
		{
			return languageControlScript.getWord("1582");
		}
		return string.Empty;
	}
}
