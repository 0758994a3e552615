/*
 * Runs app startup and the app-wide state that outlives a single screen. Awake collects sibling
 * controllers and creates the audio and language controllers when the scene has none. Start then
 * runs mainGameSceneLoad, which waits on Android plugin flags, retries the admin request until
 * dataControlScript.result is 1, and then goes to restore, the first-time window, the tutorial or
 * startGame. The static timeShift, set in fixTime from the server time, offsets each "now" used
 * for date checks. Asset downloads share dataControlScript.allDownLoadCount: execDownlaod raises
 * it, loadStart lowers it, and DownloadingAssetBundle polls it to draw progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using System.Text.RegularExpressions;

[System.Serializable]
public partial class gameControlScript: MonoBehaviour
{
	/// <summary>
	/// Prefab that Awake instantiates only when no object named "audioController" exists in the
	/// scene.
	/// </summary>
	public Transform audioController;

	[HideInInspector]
	public Transform popUpLoginBonus;
	[HideInInspector]
	public Transform popUpEventLoginBonus;
	[HideInInspector]
	public Transform popUpComeBackLoginBonus;
	[HideInInspector]
	public Transform popUpPromotion;
	/// <summary>
	/// popUpQuit is not set from the inspector: Awake looks it up under commonPanel, then Update
	/// and onAndroidBackButtonCancel show and hide it.
	/// </summary>
	[HideInInspector]
	public Transform popUpQuit;

	public Transform loginBonusGetPrefab;
	public Transform inviteIDPrefab;
	public Transform k_inviteIDPrefab; // 期間限定配布用プレハブ
	/// <summary>
	/// Instantiated by onEntryStartButton under popUpEntry and renamed "inviteIDPrefab", which is
	/// the child name later lookups use.
	/// </summary>
	public Transform inviteIDPopUpPrefab;
	public Transform newFormationPrefab; // 陣形変更演出用プレハブ

	// Timeshift
	public static int timeShift = 0;
	// TeamName
	public static string teamName = string.Empty;

	// InviteID
	public static string inviteID = string.Empty;

	// 生成したオブジェクトの通し番号（名前の重複を避ける）
	public static int instantiateNumber = 0;

	// UIControl
	UIControlScript UIControl = null;
	// EditControl
	editControlScript editControl = null;
	// EventControl
	eventControlScript eventControl = null;

	// TimeShift adjust
	DateTime stopTime;

	// Question
	public static string question = "5";

	// 引き継ぎパスワード
	string inheritPass = string.Empty;
	// 引き継ぎコード
	string inheritCode = string.Empty;

	// Androidプラグイン用コールバック判定
	bool isCallback = false;
	// Android用Kindle判定結果
	bool isKindleCheckCallBack = false;
	// Android用package名取得
	bool isGetPackageName = false;
	// Kindle用判定結果
	public static string isKindleString = string.Empty;

	// 終了処理
	public virtual void OnApplicationQuit()
	{
	}
	
	// バックグラウンド判定
	public virtual IEnumerator OnApplicationPause(bool pause)
	{
		// Resume handling runs only once dataControlScript.dataReady is set. stopTime comes from
		// the pause branch, and both times carry the same timeShift, so the shift cancels and the
		// gap is real time spent in the background.
		if(pause == false) {
			if(dataControlScript.dataReady) {
				DateTime currentTime = DateTime.Now.AddSeconds(timeShift);

				// ポーズから1時間以上たって復帰する場合はリロードする
				if(currentTime > stopTime.AddHours(1)) {
					// timeScale is global and persists across scene loads, so it is set back to 1
					// before the popup and the reload of scene 1.
					if(Time.timeScale != 1) Time.timeScale = 1;
					yield return StartCoroutine(UIControl.openInfoPopUpWithBSInSPLayer(languageControlScript.getWord("762")));
					StartCoroutine(gameReload(1));
				} else {
					// マイページ表示中だったら、日付の変更を確認する
					if(UIControl.challengeTop1Panel != null) {
						// Only while either mypage panel is active: checkDate(true) reloads the
						// lobby when the date has rolled over during the pause.
						if(UIControl.challengeTop1Panel.gameObject.activeInHierarchy || UIControl.challengeTop2Panel.gameObject.activeInHierarchy) {
							StartCoroutine(checkDate(true));
						}
					}
				}
			}
		} else {
			// Recorded on the pause side so the resume branch can compare against it, e.g. paused
			// at 10:00 and resumed at 11:05 reloads.
			stopTime = DateTime.Now.AddSeconds(timeShift);
		}
	}

	// コンポーネント生成時
	public virtual void Awake()
	{
		// UIControl is needed in every scene, but editControl and eventControl are fetched only
		// outside "guideScene" and stay null there.
		UIControl = this.gameObject.GetComponent(typeof(UIControlScript)) as UIControlScript;

		if(Application.loadedLevelName != "guideScene") {
			editControl = this.gameObject.GetComponent(typeof(editControlScript)) as editControlScript;
			eventControl = this.gameObject.GetComponent(typeof(eventControlScript)) as eventControlScript;
		}

		// 終了ボタン
		popUpQuit = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpQuit").transform;

		// 音楽BGM
		Transform instancedAudioController;
		// A Find result of null converts to false, so a second audio controller is only created
		// when none is present.
		if(GameObject.Find("audioController") == false) {
			instancedAudioController = Instantiate(audioController) as Transform;
			instancedAudioController.gameObject.name = "audioController";
		}
		
		// 各プレハブを読み込んで定義する
		// 言語プレハブ読込み
		if(GameObject.Find("languageController") == false) {
			Transform instancedLanguageController;
			Transform langController = Resources.Load("languageController", typeof(Transform)) as Transform;
			instancedLanguageController = Instantiate(langController) as Transform;
			instancedLanguageController.gameObject.name = "languageController";
		}
		
		// BGMを再生する
		StartCoroutine(GameObject.Find("audioController").gameObject.GetComponent<audioControlScript>().changeBGM(0, 0.6f));
		
		// The user id comes from PlayerPrefs and becomes an empty string when the key is missing.
		if(PlayerPrefs.HasKey("user_id")) {
			dataControlScript.userID = PlayerPrefs.GetString("user_id");
		} else {
			dataControlScript.userID = string.Empty;
		}
		
		// os_id is fixed at "1" here and later passed to AssetBundlesDataControl.isLocalPath when
		// selecting assets.
		dataControlScript.os_id = "1";
		
		if(PlayerPrefs.HasKey("account_code")) {
			dataControlScript.accountCode = PlayerPrefs.GetString("account_code");
		} else {
			// Defaults to "1" when no account code has been saved.
			dataControlScript.accountCode = "1";
		}
	}
	
	// 初期化時
	public virtual IEnumerator Start()
	{
		// デバッグモード（デバッグプレハブがあれば使う）
		if(dataControlScript.debugMode == true && GameObject.Find("debugController")) {
			// In the debug branch, mainGameSceneLoad is not started from here.
			yield return StartCoroutine(openDebugSettingPopUp());
		} else {
			StartCoroutine(mainGameSceneLoad());
		}
	}

	// アンドロイド用戻るボタン
	public virtual void Update()
	{
		// GetKey stays true while the key is held, so the activeSelf check keeps SetActive from
		// repeating every frame.
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape) && !popUpQuit.gameObject.activeSelf) {
			popUpQuit.gameObject.SetActive(true);
		}
	}

	// 終了ボタンキャンセル
	public virtual void  onAndroidBackButtonCancel(GameObject button)
	{
		popUpQuit.gameObject.SetActive(false);
	}
	
	// アプリケーション終了
	public virtual void appQuit()
	{
		Application.Quit();
	}
	
	// 現在時刻を取得（秒で）
	public virtual int getCurrentSecond()
	{
		// Seconds since midnight on the shifted clock, in the range 0 to 86399; e.g. 13:05:20
		// gives 13*3600+5*60+20 = 47120.
		DateTime cdt = DateTime.Now.AddSeconds(timeShift);
		int getTime = cdt.Hour*60*60+cdt.Minute*60+cdt.Second;
		
		return getTime;
	}
	
	// 文字列から日付情報を取得
	public virtual DateTime getDateTime(string timeString)
	{
		// Reorders a "yyyy?MM?dd..." string to "MM/dd/yyyy" plus the rest before parsing, e.g.
		// "2024-03-05 10:00:00" becomes "03/05/2024 10:00:00"; the input must have at least 10
		// characters and parsing is culture-invariant.
		DateTime getTime = DateTime.Parse(timeString.Substring(5,2)+"/"+timeString.Substring(8,2)+"/"+timeString.Substring(0,4)+timeString.Substring(10), System.Globalization.CultureInfo.InvariantCulture);
		
		return getTime;
	}
	
	// ゲームの読み込み
	public virtual IEnumerator gameReload(int level)
	{
		// 暗幕張って
		NGUITools.SetActive(UIControl.clearScreen.gameObject, true);
		
		// The endless loop keeps this coroutine running until the scene switch, so a caller that
		// yields on gameReload never resumes in the old scene.
		Application.LoadLevelAsync(level);
		while(true) {
			yield return null;
		}
	}
	
	// ゲーム開始時の時間変更検出
	public virtual IEnumerator checkDate(bool restart)
	{
		// The key spelling "chashedDateTime" must match the read in checkNextDay.
		if(PlayerPrefs.HasKey("chashedDateTime")) {
			// When the day has changed, the league highlight flag is cleared and the cached time
			// moves to now, so the next check measures from today.
			if(checkNextDay()) {
				// ハイライトフラグを削除
				PlayerPrefs.DeleteKey("leagueHighlight");
				
				// Written with the default ToString and read back by DateTime.Parse in
				// checkNextDay, so both use the same current culture.
				PlayerPrefs.SetString("chashedDateTime", DateTime.Now.AddSeconds(timeShift).ToString());
				
				// ロビー再スタート
				if(restart == true) {
					yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("765")));
					yield return StartCoroutine(gameReload(1));
				}
			}
		} else {
			// On the very first check only the time is stored; no reload happens.
			PlayerPrefs.SetString("chashedDateTime", DateTime.Now.AddSeconds(timeShift).ToString());
		}
	}

	// 保存した日時から日付が変わったか判定
	public virtual bool checkNextDay()
	{
		// The cached time is turned into midnight of the following day. For example, a cache of
		// 23:50 gives the next 00:00, so a shifted now ten minutes later already counts as a new
		// day.
		DateTime cachedDate = DateTime.Parse(PlayerPrefs.GetString("chashedDateTime"));
		DateTime nextDay = cachedDate.AddDays(1);
		cachedDate = new DateTime(nextDay.Year, nextDay.Month, nextDay.Day);

		return DateTime.Now.AddSeconds(timeShift) > cachedDate;
	}
	
	// メインゲーム読み込み
	public virtual IEnumerator mainGameSceneLoad()
	{
		if(SystemInfo.operatingSystem.Contains("Android")) {
			// package名を取得
			AndroidPluginControl.getPackageName(this.gameObject.name, "getBundleIdentifier");
			// Android waits frame by frame for the package name flag; there is no timeout.
			while(!isGetPackageName) {
				yield return null;
			}
		
			// PrivateStrageからIdentifiersを取得
			GetUserData.getAndroidUserData("callBackRestoreIdentifiers", this.gameObject.name.ToString(), "/pokesakaProperties/data", "/identifiers_properties");
			while(!isCallback) {
				yield return null;
			}
			// isCallback is shared by every later plugin call, so it must be reset before the next
			// wait.
			isCallback = false;
		}

		// The admin request is retried until result is 1, one frame apart, with no attempt limit;
		// restore_url and server_time are read from its admin data later.
		for(;;) {
			yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendAdmin(true));
			if(dataControlScript.result == 1) {
				break;
			}
			yield return null;
		}
		
		// リストア処理
		if(SystemInfo.operatingSystem.Contains("Android") && dataControlScript.isRestore) {
			// リストアURLを開く
			string restoreURL = dataControlScript.admin["restore_url"].ToString();
			
			// 引き継ぎコード取得
			yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendGetInheritCode());
			
			// identifierを保存する
			string identifiersStr = dataControlScript.restore_identifiers + ",";
			// The bundle identifier is appended, comma-separated, when the comma-delimited search
			// does not find it in the restored list.
			string save_identifiers = dataControlScript.restore_identifiers;
			if(identifiersStr.IndexOf("," + dataControlScript.bundle_identifier + ",") == -1) save_identifiers = save_identifiers + "," + dataControlScript.bundle_identifier;
			GetUserData.saveAndroidUserData("/pokesakaProperties/data", "/identifiers_properties", save_identifiers);
			
			yield return StartCoroutine(this.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("724")));
			// After opening the restore URL, scene 0 is loaded and the coroutine is parked
			// forever, so none of the normal start flow below runs.
			Application.OpenURL(restoreURL);
			Application.LoadLevelAsync(0);
			while(true) {
				yield return null;
			}
		}
		
		// debugmodeだった場合はlocalのファイルを読み込む
		if(dataControlScript.debugMode == true) {
			// The chosen file name is also the path the Android plugin calls below read from.
			dataControlScript.propertiesFileName = "/debugproperties";
		} else {
			dataControlScript.propertiesFileName = "/properties";
		}
		
		if(SystemInfo.operatingSystem.Contains("Android")) {
			// Androidプラグインからユーザ情報を取得する場合
			GetUserData.getAndroidUserData("callBackAndroidUserInfo", this.gameObject.name.ToString(), "/pokesakaProperties/data", dataControlScript.propertiesFileName);
			while(!isCallback) {
				yield return null;
			}
			isCallback = false;
			
			// 既存ユーザかどうかを判定する
			GetUserData.checkAndroidExistsUserData("callBackAndroidExistsUserData", this.gameObject.name.ToString(), "/pokesakaProperties/data", dataControlScript.propertiesFileName);
			while(!isCallback) {
				yield return null;
			}
			isCallback = false;
			
		} else {
			// デバイスコードの取得（IMEI）
			dataControlScript.deviceCode = SystemInfo.deviceUniqueIdentifier;
		}
		
		// Printed only in debug mode.
		if(dataControlScript.debugMode == true) Debug.Log("IMEI = "+dataControlScript.deviceCode);

		// The guide scene skips time fixing, league setup and init checks and goes straight to
		// guideStart.
		if(Application.loadedLevelName != "guideScene") {
			// 時間の調整
			fixTime();
	
			// リーグ時間の設定
			try {
				if(dataControlScript.admin.ContainsKey("league_start_time") == true) {
					// At least four comma-separated integers are expected. For "1,2,3", index 3
					// throws after three are set, and the empty catch then also skips the game,
					// rank and wt settings below.
					string[] leagueStartTimes = dataControlScript.admin["league_start_time"].ToString().Split(char.Parse(","));
		            for(int i = 0 ; i < 4 ; i++) {
		                this.gameObject.GetComponent<leagueControlScript>().checkTime[i] = int.Parse(leagueStartTimes[i]);
		            }
				}
	
				if(dataControlScript.admin.ContainsKey("league_game_time") == true) this.gameObject.GetComponent<leagueControlScript>().matchResultTime = int.Parse(dataControlScript.admin["league_game_time"].ToString());
				if(dataControlScript.admin.ContainsKey("league_rank_time") == true) this.gameObject.GetComponent<leagueControlScript>().rankingReloadTime = int.Parse(dataControlScript.admin["league_rank_time"].ToString());
		
				if(dataControlScript.admin.ContainsKey("wt_start_time") == true) {
					string[] leagueStartTimes = dataControlScript.admin["wt_start_time"].ToString().Split(char.Parse(","));
		            // Same pattern with five values for the wt schedule.
		            for(int i = 0 ; i < 5 ; i++) {
		                this.gameObject.GetComponent<leagueControlScript>().WTcheckTime[i] = int.Parse(leagueStartTimes[i]);
		            }
				}
	
				if(dataControlScript.admin.ContainsKey("wt_game_time") == true) this.gameObject.GetComponent<leagueControlScript>().WTmatchResultTime = int.Parse(dataControlScript.admin["wt_game_time"].ToString());
			} catch(Exception) {
			}
	
			// リーグのステータスを初期化する
			this.gameObject.GetComponent<leagueControlScript>().curentLeagueStatusInit();

			// ゲーム状態初期化済みか判定
			if(!PlayerPrefs.HasKey("gameInit")) {
				// Debug mode off Android skips the server device check and opens the first-time
				// window directly.
				if(dataControlScript.debugMode == true && SystemInfo.operatingSystem.Contains("Android") == false) {
					NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
					// ゲーム初回起動画面
					StartCoroutine(firstTimeWindowInit());
				} else {
	            	// Loops until the server confirms the device (result 1) or reports no match
	            	// (result -2), one frame apart; any other result retries.
	            	while(true) {
		                // 端末が以前のデータと一致するか確認する
		                if(SystemInfo.operatingSystem.Contains("Android")) {
		                    if(dataControlScript.existsUserInheritCode != string.Empty) {
		                        yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendCheckInheritCode());
		                    } else {
		                        // On Android, without a stored inherit code no request is sent and
		                        // the case is treated as a mismatch.
		                        dataControlScript.result = -2;
		                    }
		                } else {
		                    yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendCheckDeviceCode());
		                }

						if(dataControlScript.result == 1) {
							// Sets gameInit plus every tutorial flag, so an existing account skips
							// the tutorial; on later launches the ttrGameInfo check below leads to
							// startGame.
							PlayerPrefs.SetInt("gameInit", 1);
							PlayerPrefs.SetInt("ttrChallenge", 1);
							PlayerPrefs.SetInt("ttrEdit", 1);
							PlayerPrefs.SetInt("ttrLeague", 1);
							PlayerPrefs.SetInt("ttrScout", 1);
							PlayerPrefs.SetInt("ttrAchievement", 1);
							PlayerPrefs.SetInt("ttrEnd", 1);
							PlayerPrefs.SetInt("ttrGameInfo", 1);
							PlayerPrefs.Save();
							
							// 開始時間取得
							yield return StartCoroutine(downloadStartDate());
							
							StartCoroutine(startGame());
							break;
						} else {
							// 端末が一致しない場合（ストアからの初回起動で引き継ぎコード入力を行った後）
							if(dataControlScript.result == -2) {
								NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
								// ゲーム初回起動画面
								StartCoroutine(firstTimeWindowInit());
								break;
							}
						}
		
						yield return null;
					}
				}
			} else {
				// The tutorial starts only when ttrGameInfo was never saved; both branches fetch
				// the start date first.
				if(!PlayerPrefs.HasKey("ttrGameInfo")) { // 未発見かどうか
					// チュートリアル開始画面
					// 開始時間取得
					yield return StartCoroutine(downloadStartDate());
		
					StartCoroutine(openTutorialWindow1());
				} else {
					// 開始時間取得
					yield return StartCoroutine(downloadStartDate());
		
					StartCoroutine(startGame());
				}
			}
		} else {
			StartCoroutine(this.gameObject.GetComponent<guideControlScript>().guideStart());
		}
	}

	/// <summary>
	/// Sets timeShift, the whole-second offset from the device clock to the server clock, then
	/// derives league day data from the shifted time.
	/// </summary>
	public virtual void fixTime()
	{
		DateTime nowTime = DateTime.Now;

		string serverTime = dataControlScript.admin["server_time"].ToString();
		// Same month/day/year reordering and culture-invariant parse as getDateTime.
		DateTime targetTime = DateTime.Parse(serverTime.Substring(5,2) + "/" + serverTime.Substring(8,2) + "/" + serverTime.Substring(0,4) + serverTime.Substring(10), System.Globalization.CultureInfo.InvariantCulture);

		TimeSpan dff = targetTime - nowTime;
		// pn is -1, 0 or 1 by the sign of the difference. A negative TimeSpan has all components
		// negative, so each Abs gives a magnitude.
		int pn = TimeSpan.Compare(dff, TimeSpan.Parse("00:00:00"));
		int msCheck = 0;
		// The millisecond part rounds up by one second past 500 ms. E.g. a server 90.7 s ahead
		// gives 60+30+1 = 91, and one 2.3 s behind gives -2.
		if (Mathf.Abs(dff.Milliseconds) > 500) msCheck = 1;
		timeShift = (Mathf.Abs(dff.Days * 24 * 60 * 60) + Mathf.Abs(dff.Hours * 60 * 60) + Mathf.Abs(dff.Minutes * 60) + Mathf.Abs(dff.Seconds) + msCheck) * pn;

		// The same value is passed on to dataControlScript.
		this.gameObject.GetComponent<dataControlScript>().getTimeShift(timeShift);

		// リーグの曜日情報
		leagueControlScript.dayOfWeek = DateTime.Now.AddSeconds(timeShift).DayOfWeek;

		// 直近二週間の日時情報
		this.gameObject.GetComponent<leagueControlScript>().getDateForTwoWeeks();
	}


	// ゲーム開始ボタン
	public virtual IEnumerator onEntryStartButton(GameObject button)
	{
		// An empty team name only shows popup 772 and opens no entry popup.
		if(teamName != string.Empty) {
			yield return StartCoroutine(button.transform.gameObject.GetComponent<transitionButtonScript>().doTransition());
			
			// 招待ID表示パネルがなければ生成
			if(dataControlScript.specialFlag == 1 && !UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEntry/inviteIDPrefab")) {
				// Invite entry is offered when friend_invite_start is missing or "0"; the same
				// test guards the label update below.
				if(!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") || dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0") {
					Transform instancedWindow = Instantiate(inviteIDPopUpPrefab) as Transform;
					instancedWindow.name = "inviteIDPrefab";
					instancedWindow.transform.parent = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEntry").transform;

					instancedWindow.transform.localPosition = new Vector3(0, 0, 0);
					instancedWindow.transform.localScale = new Vector3(1, 1, 1);
				}
			}
			
			if(dataControlScript.specialFlag == 1) {
				if(!dataControlScript.maintenance_detail.ContainsKey("friend_invite_start") || dataControlScript.maintenance_detail["friend_invite_start"].ToString() == "0") {
					// With no invite ID yet, the label shows word 736 instead.
					if(inviteID == string.Empty) {
						UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEntry/inviteIDPrefab/inputIDLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("736");
					} else {
						UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEntry/inviteIDPrefab/inputIDLabel").gameObject.GetComponent<UILabel>().text = inviteID;
					}
				}
			}
			UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEntry/namePanel/inputNameLabel").transform.gameObject.GetComponent<UILabel>().text = teamName;
		} else {
			// 再度認証フォーム入力
			yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("772")));
		}
	}

	// ゲーム開始ボタン
	public virtual IEnumerator onEntryPopUpOKButton(GameObject button)
	{
		// The collider is disabled to block repeat taps during the request; each failure path
		// below turns it back on.
		button.gameObject.GetComponent<BoxCollider>().enabled = false;
		
		// dataController sendInit(チーム名)
		yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendInit(teamName, inviteID));
		
		if(dataControlScript.result == 1) {
			
			// リトライ機能
			for(;;) {
				// managecode取得
				yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendInit2(question));

				// sendInit2 is retried frame by frame until result is 1, with no attempt limit.
				if(dataControlScript.result == 1) {
					break;
				}
				yield return null;
			}
			
			// ChashedにgameInitを追加 
			yield return StartCoroutine(setDeviceCode());
			// Set only after setDeviceCode completes. Unlike the device-check path,
			// PlayerPrefs.Save is not called here.
			PlayerPrefs.SetInt("gameInit", 1);
			
			// 開始時間取得
			yield return StartCoroutine(downloadStartDate());
			
			// チュートリアル開始
			StartCoroutine(openTutorialWindow1());
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		} else {
			// resultが-3だったらチーム名が既に使われている旨
			// -4だったら招待コードが間違っている旨のエラー
			
			if(dataControlScript.result == -3) {
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("773")));
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				button.gameObject.GetComponent<BoxCollider>().enabled = true;
			} else if(dataControlScript.result == -4) {
				yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("774")));
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				button.gameObject.GetComponent<BoxCollider>().enabled = true;
			} else {
				// Any other failure result re-enables the button without a message.
				button.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
		}
	}

	// アカウント名入力
	public virtual void inputName(string data)
	{
		// Input callbacks store into statics that the entry button coroutines read.
		teamName = data;
	}

	// 招待ID入力
	public virtual void inputInviteID(string data)
	{
		// Read by onEntryStartButton for the label and sent by onEntryPopUpOKButton with sendInit.
		inviteID = data;
	}
	
	// キャラ画像のバージョンを取得設定する
	public virtual  int getCharacterVersion(Dictionary<string, object> playerImageObj)
	{
		// Null gives 1; "version" is used before "atlas_id"; with neither key the result is 1. A
		// non-numeric value makes int.Parse throw.
		if(playerImageObj == null) {
			return 1;
		} else {
			if(playerImageObj.ContainsKey("version")) {
				return int.Parse(playerImageObj["version"].ToString());
			} else {
				return playerImageObj.ContainsKey("atlas_id")?int.Parse(playerImageObj["atlas_id"].ToString()):1;
			}
		}
	}

	// CharaAssetBundleダウンロード
	public virtual IEnumerator downloadCharaAssetBundle()
	{
		// 全キャラの画像を取得
		Dictionary<string, object> allPlayerImg = new Dictionary<string, object>();
		
		// 全てで必要なキャラ画像IDを出す
		List<string> needAssetIds = new List<string>();
		
		// 全体で必要なキャラ画像IDを取得
		if(dataControlScript.allAssetIDList.ContainsKey(dataControlScript.ASSET_CHARA_ALL)) {
			// Collects the distinct non-null asset IDs from the server's full character list.
			Dictionary<string, object> all_list = (Dictionary<string, object>)dataControlScript.allAssetIDList[dataControlScript.ASSET_CHARA_ALL];
			foreach(KeyValuePair<string, object> list in all_list) {
				if(list.Value == null) continue;
				if(!needAssetIds.Contains(list.Value.ToString())) needAssetIds.Add(list.Value.ToString());
			}
		}
		
		// 手動でコレクションは入れる
		needAssetIds.Add("1");
		
		// 保持してAtlasデータからキャラ画像IDを取得（ローカル参照を持つ場合は読み込まない）
		List<string> playerImageIds = new List<string>();
		// Asset IDs with a local path are skipped. Each remaining ID maps to an atlas number by
		// dividing by 1000 and flooring, e.g. "12345" gives "12" and "1" gives "0"; the Contains
		// check removes repeats.
		foreach(string imgAssetId in needAssetIds) {
			if(!AssetBundlesDataControl.isLocalPath(dataControlScript.os_id, "CHARA", imgAssetId)) {
				if(!playerImageIds.Contains(Math.Ceiling(Math.Floor(float.Parse(imgAssetId) / 1000f)).ToString())) playerImageIds.Add((Math.Ceiling(Math.Floor(float.Parse(imgAssetId) / 1000f))).ToString());
			}
		}
		
		// allatlasIDlistを生成
		Dictionary<string, object> allAtlasIDlist = new Dictionary<string, object>();
		
		// プレイヤー画像用スロットリスト
		if(dataControlScript.masterAllData.ContainsKey("Slot_Player_Icon_Atlas")) {
			Dictionary<string, object> data = dataControlScript.masterAllData["Slot_Player_Icon_Atlas"] as Dictionary<string, object>;
			// 値を入れながら代入
			foreach(KeyValuePair<string, object> obj in data) {
				// バージョン情報は初期値を入れておく
				Dictionary<string, object> list = new Dictionary<string, object>();
				// Every slot starts with its atlas id and version 1, so slots missing from the
				// version tables still get a value.
				list.Add("id", int.Parse(obj.Value.ToString()));
				list.Add("version", 1);
				allAtlasIDlist.Add(obj.Key.ToString(), list);
			}
		}
		
		// プレイヤー画像用slotバージョンリスト
		if(dataControlScript.masterAllData.ContainsKey("Slot_Player_Icon_Atlas_Version")) {
			Dictionary<string, object> data = dataControlScript.masterAllData["Slot_Player_Icon_Atlas_Version"] as Dictionary<string, object>;
			// 値を入れながら代入
			foreach(KeyValuePair<string, object> obj in data) {
				// Overrides per-slot versions; setDictionaryValueRecursively creates an entry for
				// a slot that was not in Slot_Player_Icon_Atlas.
				setDictionaryValueRecursively(allAtlasIDlist, obj.Key.ToString()+".version", int.Parse(obj.Value.ToString()));
			}
		}

		// プレイヤー画像用AtlasIDリスト
		if(dataControlScript.masterAllData.ContainsKey("Atlas_Player_Icon_Version")) {
			Dictionary<string, object> data = dataControlScript.masterAllData["Atlas_Player_Icon_Version"] as Dictionary<string, object>;
			// 値を入れながら代入
			foreach(KeyValuePair<string, object> obj in allAtlasIDlist) {
				// Replaces those versions again with the atlas table entry for each slot's id.
				// Each slot, including ones added just above, needs an "id" present as a key in
				// that table.
				setDictionaryValueRecursively(allAtlasIDlist, obj.Key.ToString()+".version",
					((Dictionary<string, object>)data[(((Dictionary<string, object>)obj.Value)["id"].ToString())])["version"]
					);
			}
		}
		
		// 必要なキャラ画像IDをひとつひとつ参照させてExecダウンロード
		foreach(string imgAssetId in playerImageIds) {
			// 入力バージョン
			int inputVersion = ((allAtlasIDlist.ContainsKey(imgAssetId) && ((Dictionary<string, object>)allAtlasIDlist[imgAssetId]).ContainsKey("version"))?int.Parse(((Dictionary<string, object>)allAtlasIDlist[imgAssetId])["version"].ToString()):1);
			
			// 参照キャラデータを取得
			yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendGetAssetInfo(dataControlScript.ASSET_CHARA, inputVersion, imgAssetId, false));
			// useAssetData is a static result of sendGetAssetInfo, so it is read right after the
			// yield, before the next request replaces it.
			Dictionary<string, object> downloadData = dataControlScript.useAssetData;
			
			// execDownlaod only starts the transfer, so several downloads can run at once;
			// completion is tracked through allDownLoadCount.
			yield return StartCoroutine(execDownlaod(downloadData));
			
			// 保存する
			if(((Dictionary<string, object>)(((List<object>)downloadData["info"])[0]))["url"].ToString().Length > 0) {
				// When the first info entry has a URL, the stored value is the response URL minus
				// its first eight characters and any match of the image server pattern; otherwise
				// the info version is stored.
				allPlayerImg[imgAssetId] = Regex.Replace(downloadData["url"].ToString().Substring(8, downloadData["url"].ToString().Length - 8), dataControlScript.getChkURLWithBOMSchema(dataControlScript.imageServerUrl), "");
			} else {
				allPlayerImg[imgAssetId] = ((Dictionary<string, object>)(((List<object>)downloadData["info"])[0]))["version"].ToString();
			}
			
			// キャッシュ破棄（メモリの圧迫対策）
			Caching.CleanCache();
		}
		
		// SEは同時に読み込んでおく
		yield return StartCoroutine(this.gameObject.GetComponent<dataControlScript>().sendGetAssetInfo(dataControlScript.ASSET_MANUAL, 1, "se", false));
		// Logs the cached asset data only when showErrorLog is on.
		if(dataControlScript.showErrorLog) debugController.showAlert(dataControlScript.assetCachedData);
		yield return StartCoroutine(execDownlaod(dataControlScript.useAssetData));
	}

	// キャラ画像ダウンロード
	public virtual IEnumerator execDownlaod(Dictionary<string, object> downloadData)
	{
		// ないローカルリンクのデータがあるかどうか確認
		if (
			AssetBundlesDataControl.isLocalAssets(((Dictionary<string, object>)downloadData)["assets_id"].ToString()) &&
			Caching.GetCachedVersion(dataControlScript.execBundleCachedName, dataControlScript.cacheVersion) != int.Parse(((Dictionary<string, object>)downloadData)["version"].ToString())
		) {
			// The count rises before loadStart starts and falls when it finishes, which
			// DownloadingAssetBundle uses to know when all transfers are done.
			dataControlScript.allDownLoadCount += 1;
			while(Caching.ready == false) {
				yield return null;
			}
			// A download starts only for a local-linked asset whose cached version differs from
			// the requested one; the coroutine is run on UIControl.
			UIControl.StartCoroutine(loadStart(WWW.UnEscapeURL(dataControlScript.imageServerUrl + ((Dictionary<string, object>)downloadData)["url"].ToString()), ((Dictionary<string, object>)downloadData)["url"].ToString()));
		}
	}
	
	// アセットバンドルを1件ダウンロードする（execDownlaodから起動）
	public virtual IEnumerator loadStart(string url, string assetName)
	{
		WWW www = new WWW(url);
		yield return www;

		// A failed download is counted in errorNum, which DownloadingAssetBundle watches; either
		// way the bundle leaves the count of downloads still running.
		if(www.error != null) {
			if(dataControlScript.debugMode == true) Debug.Log("error= " + www.error + " url=" + url);
			dataControlScript.errorNum += 1;
		}
		// Decremented after both success and error, so the pending count always reaches zero.
		dataControlScript.allDownLoadCount -= 1;
	}

	// "a.b.c"のようなドット区切りのキーで入れ子の辞書に値を設定する
	public virtual void setDictionaryValueRecursively(Dictionary<string, object> dictionary, string keyPath, object value)
	{
		// For example, ("12.version", 3) on an empty dictionary builds {"12": {"version": 3}}. An
		// intermediate value that is not a dictionary is replaced and its old value lost.
		string[] keys = keyPath.Split(char.Parse("."));
		Dictionary<string, object> current = dictionary;
		// A level that is missing on the way is created, so "12.version" adds an entry for slot
		// "12" if the dictionary has none yet.
		for(int i = 0 ; i < keys.Length - 1 ; i++) {
			if(!current.ContainsKey(keys[i]) || !(current[keys[i]] is Dictionary<string, object>)) {
				current[keys[i]] = new Dictionary<string, object>();
			}
			current = (Dictionary<string, object>)current[keys[i]];
		}
		current[keys[keys.Length - 1]] = value;
	}

	// ダウンロード処理（孫executダウンロード）
	public virtual IEnumerator DownloadingAssetBundle(int downloadSize)
	{
		// A size of zero or less shows nothing and returns at once.
		if(downloadSize > 0) {
			Transform downloadPanel = UIControl.commonPanel.transform.Find("downloadPanel").transform;
			int assetNum = downloadSize;
			downloadPanel.gameObject.SetActive(true);
			
			// 件数表示
			downloadPanel.transform.Find("progressLabel").gameObject.GetComponent<UILabel>().text = "0 / "+assetNum;
			downloadPanel.transform.Find("text2").gameObject.SetActive(false) ;
			downloadPanel.transform.Find("text3").gameObject.SetActive(false) ;
			downloadPanel.transform.Find("text1").gameObject.SetActive(true);

			// assetNum is the expected total and allDownLoadCount is what remains; text1 switches
			// to text2 once the first file finishes.
			while(dataControlScript.allDownLoadCount > 0) {
				if(assetNum - dataControlScript.allDownLoadCount > 0) {
					if(!downloadPanel.transform.Find("text2").gameObject.activeInHierarchy) {
						downloadPanel.transform.Find("text1").gameObject.SetActive(false);
						downloadPanel.transform.Find("text2").gameObject.SetActive(true) ;
					}
				}

				downloadPanel.transform.Find("progressLabel").gameObject.GetComponent<UILabel>().text = (assetNum - dataControlScript.allDownLoadCount)+" / "+assetNum;
				// E.g. 10 assets with 4 pending shows "6 / 10" and a bar at 1 - 4/10 = 0.6.
				downloadPanel.transform.Find("progressBar").gameObject.GetComponent<UISlider>().sliderValue = 1.0f - (dataControlScript.allDownLoadCount / float.Parse(assetNum.ToString()));
				
				// On any download error, popup 776 is shown and a reload of scene 0 begins; the
				// loop keeps polling until that scene switch.
				if(dataControlScript.errorNum > 0) {
					yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("776")));
					StartCoroutine(gameReload(0));
				}
				
				yield return null;
			}

			// The final state is forced to full, with text3 shown.
			downloadPanel.transform.Find("progressBar").gameObject.GetComponent<UISlider>().sliderValue = 1.0f;
			downloadPanel.transform.Find("progressLabel").gameObject.GetComponent<UILabel>().text = assetNum+" / "+assetNum;
			downloadPanel.transform.Find("text2").gameObject.SetActive(false) ;
			downloadPanel.transform.Find("text3").gameObject.SetActive(true) ;

			yield return null;
		}
	}
}
