using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;
using Xunit;

// The other menu, its events, achievements, presents and the store, driven through
// their own handlers against the game-server stand-in (tests/data/other-menu, other-present).
[Collection("engine")]
public class OtherTests : IDisposable
{
	readonly Dictionary<string, object> keptWords = languageControlScript.csvDict;
	GameHost host;
	UIControlScript ui;
	otherControlScript other;

	public void Dispose() { languageControlScript.csvDict = keptWords; host?.Dispose(); }

	void Start(params string[] more)
	{
		gameControlScript.timeShift = 0;	// each startup adds the server's offset to it
		dataControlScript.popupCount = 0;
		host = GameHost.Start(new[] { "other-menu" }.Concat(more).ToArray());
		// Banners and bundles go to the stand-in; the admin answer names its columns and reward.
		Answer("files/admin_json.php", "{\"maintenance_flg\":\"0\",\"maintenance_detail\":{\"column\":\"0\",\"reward\":0},\"app_version\":\"4.0\",\"server_time\":\"2024-04-01 12:00:00\",\"assetbundle_url\":\"" + host.Server.Url + "/assets/\"}");
		// Every word is "w<id>", so a label shows which word the code chose.
		languageControlScript.csvDict = Enumerable.Range(1, 2000).ToDictionary(i => i.ToString(), i => (object)("w" + i));
		ui = host.Get<UIControlScript>();
		other = host.Get<otherControlScript>();
		Run(other, host.Get<dataControlScript>().sendAdmin());
	}
	void Answer(string path, string json)
	{
		string file = Path.Combine(host.Server.DataFolder, "soccer", path + ".json");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllText(file, json);
	}
	// A button as the scene holds it: its transition settings, the script that runs them, a pop-up.
	GameObject B(string name, Transform parent = null)
	{
		GameObject b = new GameObject(name, typeof(transitionInfos), typeof(transitionButtonScript));
		transitionInfos ti = b.GetComponent<transitionInfos>();
		ti.openUI = new[] { "", "", "" }; ti.openPopUp = ""; ti.closePopUp = "";
		b.GetComponent<transitionButtonScript>().openUI = new GameObject[3];
		b.GetComponent<transitionButtonScript>().openPopUp = O("otherPopUpPanel/popUp").gameObject;
		b.transform.parent = parent;
		return b;
	}
	static Func<bool> Go(MonoBehaviour owner, IEnumerator job)
	{
		bool done = false;
		owner.StartCoroutine(Then(job, () => done = true));
		return () => done;
	}
	static IEnumerator Then(IEnumerator job, Action end) { yield return job; end(); }
	static void Wait(Func<bool> done, string what = "the job did not end") { Assert.True(Engine.RunUntil(done, 20f), what); }
	static void Run(MonoBehaviour owner, IEnumerator job) { Wait(Go(owner, job)); Engine.Run(0.5f); }
	// Runs a job that shows an info pop-up: its text; the pop-up is then closed.
	string Pop(MonoBehaviour owner, IEnumerator job, bool ends = true, Transform popUp = null)
	{
		(popUp ?? ui.popUpInfo).Find("Label").GetComponent<UILabel>().text = "";
		Func<bool> done = Go(owner, job);
		string text = Shown(popUp);
		Wait(() => done() || !ends);
		return text;
	}
	string Shown(Transform popUp = null)
	{
		popUp = popUp ?? ui.popUpInfo;
		UILabel label = popUp.Find("Label").GetComponent<UILabel>();
		Wait(() => label.text != "", "no pop-up");
		string text = label.text;
		label.text = "";
		popUp.gameObject.SetActive(false);
		return text;
	}
	IEnumerator Copy(Action copy) { copy(); yield return null; while (ui.popUpInfo.gameObject.activeSelf) yield return null; }
	static IEnumerable<Transform> Kids(Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild); }
	// What a loaded panel's prefab fills (missing art): each empty slot of an array field gets a child
	// named field/index. Those panels are not Boot's: under the unwritten panels Find gives the code a
	// blank of that name, so it loads no prefab, and the blank it uses is filled here.
	static T Fill<T>(T c) where T : Component
	{
		foreach (var f in typeof(T).GetFields())
		{
			GameObject[] slots = f.GetValue(c) as GameObject[];
			for (int i = 0; slots != null && i < slots.Length; i++) slots[i] = slots[i] ?? c.transform.Find(f.Name + "/" + (i + 1)).gameObject;
		}
		return c;
	}
	// Runs frames until the running job has made a new panel of that name under parent: its component, filled.
	static T Made<T>(Transform parent, string name, string path = null) where T : Component
	{
		parent.Find(name);
		List<Transform> old = Kids(parent).ToList();
		Wait(() => Kids(parent).Any(k => k.name == name && !old.Contains(k)), "no " + name);
		Transform made = Kids(parent).First(k => k.name == name && !old.Contains(k));
		return Fill((path == null ? made : made.Find(path)).GetComponent<T>());
	}
	Transform O(string path) { return ui.otherPanel.Find(path); }
	string Title() { return T(ui.otherPanel, "otherHeaderPanel/titleLabel"); }
	static string T(Transform t, params string[] paths) { return string.Join("|", paths.Select(p => (p == "" ? t : t.Find(p)).GetComponent<UILabel>().text)); }
	static string S(Transform t, params string[] paths) { return string.Join("|", paths.Select(p => (p == "" ? t : t.Find(p)).GetComponent<UISprite>().spriteName)); }
	static bool On(Transform t, string path) { return t.Find(path).gameObject.activeSelf; }
	static string Names(Transform t) { return string.Join(",", Kids(t).Select(k => k.name)); }
	static List<string> Urls() { return Engine.Log.Where(l => l.StartsWith("Application.OpenURL: ")).Select(l => l.Substring(21)).ToList(); }
	int N(string path) { return host.Requests(path).Count; }
	string Q(string path, params string[] keys) { return string.Join("|", keys.Select(k => host.Requests(path).Last().Query[k])); }
	// No exception, and no error but a message that the missing art (the scene's placeholders) has no receiver for.
	static void Clean() { Assert.DoesNotContain(GameHost.Errors(), e => !e.Contains("has no receiver")); }

	[Fact]
	public void NewsListsTheCurrentNewsNewestFirst()
	{
		Start();
		Run(other, other.onOtherInfoButton(B("infoButton")));
		Assert.Equal(1, N("index/getNews"));
		Assert.Equal("w161", Title());
		// Sorted by date; the event (type 1) and the ended news are left out, the names keep the sorted place.
		Transform grid = O("otherInfoPanel/otherInfoListPanel/grid");
		Assert.Equal("infoWindow0000,infoWindow0003", Names(grid));
		Assert.Equal("[ff0000][NEW][-]|", T(grid, "infoWindow0000/titleLabel", "infoWindow0003/titleLabel"));
		Clean();
	}

	[Fact]
	public void TheTopOfAPlayerInTheTutorialListsItsButtonsWhenTheServerGivesNoOrder()
	{
		Start();
		PlayerPrefs.DeleteKey("ttrEnd");
		Answer("other/getOtherData", "{}");
		Run(other, other.onOtherHeaderBackButton(B("otherBackButton")));
		List<GameObject> buttons = host.Get<windowGeneratorScript>().otherButtons;
		Assert.Equal("0001,0002,0003,0004,0005,0006,0007,0008,0009", string.Join(",", buttons.Select(b => b.name.Substring(20))));
		Clean();
	}

	[Fact]
	public void HelpListsTheCategoriesWithTheirEntriesAndLinks()
	{
		Start();
		Run(other, other.onOtherHelpButton(B("helpButton")));
		Assert.Equal("w201", Title());
		Transform list = O("otherHelpPanel/otherHelpListPanel"), grid = list.Find("grid");
		Assert.Equal("02000,02003,02008,12000", Names(grid));
		Assert.Equal("Basics|Teams|D2", T(grid, "02000/helpListTitleLabel", "02003/helpListTitleLabel", "02008/togglePanel/helpLabel"));
		Assert.Equal(-245.7f, list.Find("Camera").localPosition.y, 3);
		// A link in the text: shown coloured, and opened by its underline.
		Transform help = grid.Find("02003/togglePanel/helpLabel");
		Assert.Equal("See [22bbff]our site[-] now\n", T(help, ""));
		UIButtonMessage underline = help.parent.Find("underLine").GetComponent<UIButtonMessage>();
		underline.target.SendMessage(underline.functionName);
		Assert.Equal("http://site.example/a?b=1", Urls().Last());
		// The help the server does not give: no list.
		Answer("index/getHelp", "{\"result\":-1}");
		Run(other, other.onOtherHelpButton(B("helpButton")));
		Assert.Equal("02000,02003,02008,12000", Names(grid));
		Clean();
	}

	[Fact]
	public void EventsAndBannersListTheCurrentEvents()
	{
		Start();
		Run(other, other.onOtherEventButton(B("eventButton")));
		Assert.Equal("w123", Title());
		// Back from an event's page: the news already loaded.
		Run(other, other.onOtherEventButton(B("otherBackButton")));
		Assert.Equal(1, N("index/getNews"));
		Run(other, other.onOtherEventBunner(B("bannerButton")));
		// Only the current event, named by its place among the news.
		Assert.Equal("1", Names(O("otherEventPanel/otherEventListPanel/grid")));
		Assert.Equal(O("otherEventDetailPanel").gameObject, O("otherEventBunnerPanel/otherEventListPanel/grid/1").GetComponent<transitionButtonScript>().openUI[0]);
		Clean();
	}

	[Fact]
	public void InviteShowsTheRewardsTheIdAndItsShareLinks()
	{
		Start();
		Run(other, other.onOtherInviteButton(B("inviteButton")));
		Assert.Equal("1|1|INV42|w938", N("invite/getInviteItem") + "|" + N("user/getUser") + "|" + DataControlBase.user["invite_id"] + "|" + Title());
		Transform panel = O("otherInvitePanel/inviteWindowPanel"), table = panel.Find("table");
		Assert.Equal("An_other_friend_app_store_button|w940", S(panel, "socialLinkPanel/appStoreButton/appStoreButton") + "|" + T(panel, "socialLinkPanel/appStoreButton/appStoreLabel"));
		Assert.True(!On(panel, "IDPrefab") && On(panel, "IDWithCopyButtonPrefab"));
		// One reward: its item and attribute; a list of rewards: the "all" sprite, doubled.
		Assert.Equal("One_Reset_Item|attribute_2|attribute_all", S(table, "0/rewardPanel/rewardItemSprite/rewardItemSprite", "0/rewardPanel/rewardItemSprite/attributeSprite", "1/rewardPanel/rewardItemSprite/rewardItemSprite"));
		Assert.False(On(table, "1/rewardPanel/rewardItemSprite/attributeSprite"));
		Assert.Equal(new Vector3(2, 2, 2), table.Find("1").localScale);
		Assert.Equal("w946", Pop(other, Copy(() => other.onInviteIDCopyButton(null))));
		Assert.Equal("INV42", rImportExportPlugin.Clipboard);
		// The share buttons: the address each opens, its text escaped.
		other.onSendToLineButton();
		other.onSendToTwitterButton();
		shareButton share = O("sharePanel").GetComponent<shareButton>();
		share.setData("F 1", "Play & win: ");
		share.onLineButton();
		Assert.Equal(new[] { "http://line.naver.jp/R/msg/text/?w951INV42", "https://twitter.com/intent/tweet?text=w951INV42", "http://line.naver.jp/R/msg/text/?Play+%26+win%3A+w1571F+1" }, Urls().TakeLast(3));
		Clean();
	}

	[Fact]
	public void EventInviteShowsThePeriodTheCountsAndEachRewardCard()
	{
		Start();
		Run(other, other.onTeamInviteButton(B("teamInviteButton")));
		Transform grid = O("otherTeamInvitePanel/draggablePanel/grid");
		Assert.Equal("[00172d]04w23005w229 12:30~05w23006w229 09:05|Bring a friend", T(grid, "hedderAttentionPanel/animPanel/daysLabel", "hedderAttentionPanel/animPanel/reviewLabel"));
		Assert.Equal("1|12", T(grid, "ownInvitePanel/ownInviteCountPanel/Count", "totalInvitePanel/totalInviteCountPanel/Count"));
		Transform cards = grid.Find("totalInvitePanel/itemListPanel/grid");
		Assert.Equal("0,1,2", Names(cards));
		// Card 0 reached (10 <= 12 invites, one of them own), item layout 1; card 1 (FC) not; then the notice, 2 lines.
		Assert.Equal("One_Reset_Item|[ffc600]2|[8dff13]10|FC", T(cards, "0/animPanel/descPanel2/item1/name", "0/animPanel/descPanel2/item1/count", "0/animPanel/descPanel2/item1/tweet", "1/animPanel/descPanel2/item2/name"));
		Assert.True(On(cards, "0/animPanel/descPanel2/item1/GetStamp") && !On(cards, "1/animPanel/descPanel2/item2/GetStamp"));
		Assert.Equal(138f, cards.Find("2/animPanel/back").localScale.y);
		Assert.Equal(0.28f, cards.Find("1/animPanel").GetComponent<windowAnimScript>().animDelay, 3);
		Clean();
	}

	[Fact]
	public void CampaignCodeIsCheckedAndItsAnswerShown()
	{
		Start();
		Run(other, other.onOtherCampaignButton(B("campaignButton")));
		Assert.Equal("w203", Title());
		campaignControlScript campaign = O("otherCampaignPanel").GetComponent<campaignControlScript>();
		// No code: a prompt, and nothing is sent.
		Assert.Equal("w941", Pop(campaign, campaign.onsSendCampaignButton(B("sendButton"))));
		Assert.Equal(0, N("campaign/checkItemCode"));
		other.inputReservationID("SPRING 24");
		Assert.Equal("w942", Pop(campaign, campaign.onsSendCampaignButton(B("sendButton"))));
		Assert.Equal("SPRING 24|1|", Q("campaign/checkItemCode", "code") + "|" + N("present/getPresent") + "|" + other.getCampaignCode());
		// The server answers a number: -2 used, -3 (as -1) unknown; the code is kept.
		other.setCampaignCode("OLD");
		Answer("campaign/checkItemCode", "-2");
		Assert.Equal("w945", Pop(campaign, campaign.onsSendCampaignButton(B("sendButton"))));
		Answer("campaign/checkItemCode", "-3");
		Assert.Equal("w944", Pop(campaign, campaign.onsSendCampaignButton(B("sendButton"))));
		Assert.Equal("OLD", other.getCampaignCode());
		Clean();
	}

	[Fact]
	public void TweetEventOpensItsPanelAndATweetCountsTowardItsRewards()
	{
		Start();
		// What an event's link (UIControlScript, link ids 103 and 105) runs: the panel.
		Run(other, other.onTweetEventButton(B("tweetEventLink")));
		Transform grid = O("otherTweetEventPanel/draggablePanel/grid"), cards = grid.Find("totalTweetCountAndItemPanel/itemListPanel/grid");
		Assert.Equal("Spring|Cup|Tweet daily|w960|w961", T(grid, "tweetButtonPanel/matchTimePanel/Label1", "tweetButtonPanel/matchTimePanel/Label2", "tweetButtonPanel/blueLabelPanel/Label", "tweetButtonPanel/tweetButton/Label1", "tweetButtonPanel/tweetButton/Label2"));
		Assert.True(On(grid, "tweetButtonPanel/tweetButton/button"));
		Assert.Equal("w485|12|7", T(grid, "todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount", "totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount") + "|" + dataControlScript.todaysTweetEventID);
		// Today's reward (type_id 1), item layout 1: the total panel at -527; the others make the list.
		Assert.Equal("One_Reset_Item", T(grid, "todayTweetCountAndItemPanel/todaysItemPanel/itemCardPreafab/animPanel/descPanel2/item1/name"));
		Assert.Equal(-527f, grid.Find("totalTweetCountAndItemPanel").localPosition.y);
		Assert.Equal("0,1,2", Names(cards));
		Assert.Equal("Ace|Fast|striker|FC", T(cards, "0/animPanel/descPanel1/name", "0/animPanel/descPanel1/title", "0/animPanel/descPanel1/desc", "1/animPanel/descPanel2/item2/name"));
		Assert.False(On(cards, "0/animPanel/descPanel1/GetStamp"));
		// The panel's button: the tweet, its text escaped, and the counts plus one.
		Run(other, other.onTweetEventCampaignButton(B("button", grid.Find("tweetButtonPanel/tweetButton/anim"))));
		Assert.Equal(1, N("TweetEvent/setData"));
		Assert.Equal("https://twitter.com/intent/tweet?text=Go+%26+win+%231", Urls().Last());
		Assert.Equal("7|1|13", PlayerPrefs.GetString("tweetEventIDs2") + "|" + T(grid, "todayTweetCountAndItemPanel/todaysTweetCountPanel/tweetCount", "totalTweetCountAndItemPanel/totalTweetCountPanel/tweetCount"));
		// Reopened: a reward of an event tweeted from this device, its count reached, is stamped.
		Run(other, other.onTweetEventButton(B("tweetEventLink")));
		cards = grid.Find("totalTweetCountAndItemPanel/itemListPanel/grid");
		Assert.True(On(cards, "0/animPanel/descPanel1/GetStamp") && !On(cards, "1/animPanel/descPanel2/item2/GetStamp"));
		Clean();
	}

	[Fact]
	public void TeamProfileShowsTheTeamAndTheNameIsChanged()
	{
		// The team as the start's own answers give it: its name, record, league rank 1 and leader.
		Start();
		Run(other, other.onOtherProfileEditButton(B("profileButton")));
		Assert.Equal("Start FC|0|0|0|w802|Abe", T(O("otherProfileEditPanel/teamInfoDragPanel"), "teamNamePanel/nameChangeButtonPrefab/Input/labelTeamName1", "playerInfoWindowPanel/leagInfoPanel/kachiLabel", "playerInfoWindowPanel/leagInfoPanel/makeLabel", "playerInfoWindowPanel/leagInfoPanel/wakeLabel", "playerInfoWindowPanel/leagInfoPanel/leagueLabel1", "playerInfoWindowPanel/playerListCardPrefab/labelLeaderName"));
		teamProfileScript profile = O("otherProfileEditPanel").GetComponent<teamProfileScript>();
		// No name: a prompt; a name: the confirmation with it, then the change.
		host.GameController.SendMessage("inputName", "");
		Assert.Equal("w772", Pop(profile, profile.onChangeNameButton(B("changeButton"))));
		host.GameController.SendMessage("inputName", "Tigers & Co");
		GameObject change = B("changeButton");
		Run(profile, profile.onChangeNameButton(change));
		Assert.Equal("w947Tigers & Co", T(change.GetComponent<transitionButtonScript>().openPopUp.transform, "Label"));
		Assert.Equal("w948", Pop(other, other.onNameChangePopUpOKButton(B("okButton"))));
		// The user is read again; the league the client worked out stays.
		Assert.Equal("Tigers & Co|Lions|1", Q("user/updateTeamName", "team_name") + "|" + DataControlBase.user["team_name"] + "|" + DataControlBase.user["league_id"]);
		Answer("user/updateTeamName", "{\"result\":-3}");
		Assert.Equal("w773", Pop(other, other.onNameChangePopUpOKButton(B("okButton"))));
		Clean();
	}

	[Fact]
	public void SettingsShowAndKeepTheVolumesAndTheMovieSetting()
	{
		Start();
		audioControlScript audio = GameObject.Find("audioController").GetComponent<audioControlScript>();
		audio.changeBGMVolume(0.25f);
		audio.changeSEVolume(0.5f);
		Run(other, other.onOtherOptionButton(B("optionButton")));
		Assert.Equal("w204", Title());
		Transform music = O("otherOptionPanel/musicSettingPanel");
		Assert.Equal("0.25|0.5", music.Find("sliderSetPrefab1/Slider").GetComponent<UISlider>().sliderValue + "|" + music.Find("sliderSetPrefab2/Slider").GetComponent<UISlider>().sliderValue);
		GameObject option = O("otherOptionPanel").gameObject;
		option.SendMessage("onBGMSliderChange", 0.75f);
		option.SendMessage("onSESliderChange", 0.125f);
		other.optionSave();
		Assert.Equal("0.75|0.125|0.75", PlayerPrefs.GetFloat("BGMVolume") + "|" + PlayerPrefs.GetFloat("SEVolume") + "|" + GameObject.Find("audioController/BGM").GetComponent<AudioSource>().volume);
		// The movie setting: off while unset, then each press turns it over.
		option.SendMessage("onMovieSettingButton", option);
		Assert.Equal(1, PlayerPrefs.GetInt("openingMovie"));
		option.SendMessage("onMovieSettingButton", option);
		Assert.Equal(0, PlayerPrefs.GetInt("openingMovie"));
		Clean();
	}

	[Fact]
	public void InheritCodeIsIssuedItsPasswordChangedAndEnteredOnANewDevice()
	{
		Start();
		Run(other, other.onOtherInheritButton(B("inheritButton")));
		Transform window = O("otherInheritPanel/dragPanel/windowPanel");
		Assert.Equal("w200|w925", Title() + "|" + T(window, "inheritCodePanel/Label1"));
		Assert.True(On(window, "inputPanel/inputPanel_01"));
		otherControlScript_inherit inherit = O("otherInheritPanel").GetComponent<otherControlScript_inherit>();
		// Issue one: the two passwords must match.
		other.inputInheritPass1("pass 1");
		other.inputInheritPass2("pass 2");
		Assert.Equal("w933", Pop(inherit, inherit.onSendInheritPassButton(null)));
		other.inputInheritPass2("pass 1");
		Assert.Equal("w934", Pop(inherit, inherit.onSendInheritPassButton(null)));
		Assert.Equal("pass 1|K7Q2|w924K7Q2", Q("InheritCode/getInheritCode", "password") + "|" + PlayerPrefs.GetString("inherit_code") + "|" + T(window, "inheritCodePanel/Label1"));
		Assert.True(On(window, "inputPanel/inputPanel_02"));
		// Change its password: the current one first, then the new one twice.
		other.inputInheritPass1("new");
		other.inputInheritPass2("new");
		Assert.Equal("w926", Pop(inherit, inherit.onSendInheritPassButton(null)));
		other.inputCurrentInheritPass("pass 1");
		Assert.Equal("w930", Pop(inherit, inherit.onSendInheritPassButton(null)));
		Assert.Equal("pass 1|new", Q("InheritCode/ressetUserPassWord", "old_password", "new_password"));
		Answer("InheritCode/ressetUserPassWord", "{\"result\":-2}");
		Assert.Equal("w931", Pop(inherit, inherit.onSendInheritPassButton(null)));
		// A new device: the code and its password take that account over, then the game restarts.
		gameControlScript game = host.Get<gameControlScript>();
		game.inputInheritCode("K7Q2");
		Assert.Equal("w812", Pop(game, game.onDateInheritButton(null)));
		Assert.Equal(0, N("InheritCode/executeInheritCode"));
		game.inputInheritPass("pass 1");
		int starts = N("index/start");
		Assert.Equal("w813", Pop(game, game.onDateInheritButton(null), false));
		Assert.Equal("K7Q2|pass 1", Q("InheritCode/executeInheritCode", "inherit_code", "password"));
		Assert.Equal("77|acc9|K7Q2|1", PlayerPrefs.GetString("user_id") + "|" + PlayerPrefs.GetString("account_code") + "|" + PlayerPrefs.GetString("properties_code") + "|" + PlayerPrefs.GetInt("ttrEnd"));
		Wait(() => N("index/start") > starts, "no restart");
		Clean();
	}

	[Fact]
	public void DataResetWipesTheLocalDataAndRestartsAtTheTitle()
	{
		Start();
		PlayerPrefs.SetString("inherit_code", "K7Q2");
		Assert.Equal("w958", Pop(other, other.onDataResetButton(B("resetButton")), false));
		Assert.Equal(0, N("device/resetDevice"));	// on Android the server keeps the account
		Assert.False(PlayerPrefs.HasKey("user_id") || PlayerPrefs.HasKey("inherit_code"));
		Assert.Equal("", dataControlScript.userID + File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("ANDROID_USER_DATA_DIR"), "pokesakaProperties/data/properties")).Trim());
		Wait(() => Application.loadedLevelName == "startScene");
		Clean();
	}

	[Fact]
	public void StampRallyMarksTheCollectedPlayersAndTheRewardsTheyReach()
	{
		Start();
		stampRallyControl rally = O("stampRallyPanel").GetComponent<stampRallyControl>();
		stampRallyPlayers players = rally.stampRally.GetComponent<stampRallyPlayers>();
		// The rally's players, named by their ids as its prefab holds them: this test's case of the data.
		players.players = new[] { "1201", "1202", "1203", "1210" }.Select(id => rally.transform.Find("players/" + id).gameObject).ToArray();
		Run(other, other.onStampRallyButton(B("stampRallyButton")));
		// Only the rally's players of the book count: three, so the rewards 1 to 3 are reached.
		Assert.Equal("1201,1202,1210|w1283", string.Join(",", dataControlScript.stampRallyData.Keys.OrderBy(k => k)) + "|" + Title());
		Assert.Equal("1110000", string.Concat(rally.items.Select(i => On(i.transform, "animPanel/GetStamp") ? 1 : 0)));
		Assert.Equal("1101", string.Concat(players.players.Select(p => On(p.transform, "stamp") ? 1 : 0)));
		// A tap shows the player's words, a collected one's with a prefix; a second tap clears them.
		players.onSelectedPlayer(players.players[0]);
		Assert.Equal("w1308w1309|w1310", T(players.selectedPlayerDesc.transform, "selected/playerName", "selected/playerDesc"));
		players.onSelectedPlayer(players.players[0]);
		Assert.True(On(players.selectedPlayerDesc.transform, "nonSelected"));
		Clean();
	}

	[Fact]
	public void BingoShowsTheEventEntersItAndPunchesTheReachedTiles()
	{
		Start();
		Run(other, other.onBingoEventButton(B("bingoButton")));
		bingoEventControl bingo = Fill(O("bingoEventPanel").GetComponent<bingoEventControl>());
		Transform list = bingo.itemListPanel.transform.Find("grid"), tip = bingo.tipsLinkButton.transform;
		Assert.Equal("[FFDE00]7[-]月[FFED00]3[-]日[FFED00]09:05[-] ~ [FFDE00]07[-]月[FFDE00]10[-]日[FFDE00]23:59[-]", T(bingo.dateLabel.transform, ""));
		Assert.True(bingo.nonEntryPanel.activeSelf);
		Assert.Equal("000,001,002|[ee1f80]3", Names(list) + "|" + T(list, "001/animPanel/descPanel2/item2/bingoCount"));
		Assert.False(On(list, "000/animPanel/descPanel2/item1/GetStamp"));
		// Entered: the free centre, the reached mission to punch, one line and its reward (1 bingo).
		Answer("bingo/getBingo", File.ReadAllText(Path.Combine(host.Server.DataFolder, "soccer/bingo/entered.json")));
		Run(bingo, bingo.onEntryBingoButton(B("entryButton")));
		Assert.Equal("5", Q("bingo/entryBingo", "bingo_id"));
		Assert.False(bingo.nonEntryPanel.activeSelf);
		Assert.Equal("BingoCellBingo|BingoCellNormal|BingoCellNormal", S(bingo.bingoTiles[12].transform, "tileImage") + "|" + S(bingo.bingoTiles[0].transform, "tileImage") + "|" + S(bingo.bingoTiles[1].transform, "tileImage"));
		Assert.Equal(new[] { bingo.bingoTiles[0] }, bingo.punchingAnimTargets);
		Wait(() => bingo.bingoState == 2);
		// The clips' end events (missing art) end the punch, then the line; then the reward pops up.
		bingo.bingoTiles[0].GetComponent<bingoPunchingAnim>().changePunchiedSprite();
		Wait(() => bingo.bingoState == 3);
		Fill(bingo.bingoEffecs[0].GetComponent<bingoBingoLineEffect>()).allLineLightOff();
		Wait(() => bingo.bingoState == 4);
		Assert.Equal("w1616[ffc600]Reset × 2w1668", T(O("otherPopUpPanel/getItemPopUp0/bingoEventItem/animPanel/descPanel2/item1/bingo"), ""));
		Assert.True(On(list, "000/animPanel/descPanel2/item1/GetStamp"));
		Run(bingo, bingo.getItemPopUpCallBack(B("closeButton")));
		Assert.True(bingo.bingoState == 5 && !bingo.dontTouchScreen.activeSelf);
		// A tile: its number, its mission's tip with the count left, and its link.
		bingo.onTileButton(bingo.bingoTiles[1]);
		Assert.Equal("[FFDE00]2|Scout 2 more|popup_long_ok_button|7", T(bingo.tipsNum.transform, "") + "|" + T(bingo.tipsLabel.transform, "") + "|" + S(tip, "back") + "|" + tip.GetComponent<link_id>().cgy);
		Clean();
	}

	[Fact]
	public void SupporterEventShowsTheGaugesSearchesCooperatesAndSharesTheId()
	{
		Start();
		Func<bool> opened = Go(other, other.onSupporterEventButton(B("supporterButton")));
		supporterEventScript supporter = Made<supporterEventScript>(ui.otherPanel, "supporterEventPanel");
		Fill(supporter.totalGauge.GetComponent<totalGaugeUp>());
		foreach (string half in new[] { "leftHalfCircle", "rightHalfCircle", "leftHalfCircleEffect", "rightHalfCircleEffect" })
			Fill(supporter.circleGauge.transform.Find("innnerCircles/" + half).GetComponent<CircleGaugeUp>());
		Wait(opened);
		Assert.Equal(supporter.transform, ui.supporterEvnetPanel);
		// Each side counts to 10: 3 + 10 (of 12); the total, 350 of the largest goal 1000, fills 3 tenths.
		Assert.Equal("S-77|13|7|0|3", T(supporter.recieveSupportPanel.transform, "mySupporterID/myID") + "|" + T(supporter.circleGauge.transform, "circleBases/circleCount", "leftCountLabel", "rightCountLabel") + "|" + supporter.totalGauge.GetComponent<totalGaugeUp>().upCount);
		Assert.Equal("Cheer|Japan", T(supporter.duringDatePanel.transform, "matchTimePanel/Label1", "matchTimePanel/Label2"));
		Assert.True(On(supporter.itemList1[0].transform, "animPanel/descPanel2/item1/GetStamp") && !On(supporter.itemList2[0].transform, "animPanel/descPanel2/item2/GetStamp"));
		// Search: the supporter's results and gauges, and the button to cooperate.
		supporter.setSupporterID("S-31");
		Transform popUps = O("otherPopUpPanel");
		Func<bool> found = Go(supporter, supporter.onSupporterSearchButton(B("searchButton")));
		searchSupporterPopUp card = Made<searchSupporterPopUp>(popUps, "searchSupporterPopUp", "supporterPrefab");
		Wait(found);
		Assert.Equal("S-31|[62dcc8]4w895|Owls|Aoki", Q("supporterEvent/searchSupporter", "supporter_id") + "|" + T(card.winCount.transform, "") + "|" + T(card.userName.transform, "") + "|" + T(card.playerName.transform, ""));
		Assert.Equal("10|3", card.fromGauge.Count(g => g.GetComponent<UISprite>().color.r > 0.9f) + "|" + card.toGauge.Count(g => g.GetComponent<UISprite>().color.r > 0.9f));
		Assert.True(card.button1.activeSelf);
		Run(card, card.onCooperate(B("cooperateButton")));
		Assert.Equal("9|2|31|1|2", Q("supporterEvent/cooperate", "supporter_event_id", "to_os_id", "to_user_id", "cooperation_type") + "|" + N("supporterEvent/getEvent"));
		// The friends who cooperated, a card each.
		Func<bool> listed = Go(supporter, supporter.onSupporterFriendList(B("friendsButton")));
		supporterFriendList friends = Made<supporterFriendList>(popUps, "friednListSupporterPopUp");
		Wait(listed);
		Assert.False(friends.nonFriend.activeSelf);
		Assert.Equal("Bees", T(friends.grid.transform.Find("000").GetComponent<searchSupporterPopUp>().userName.transform, ""));
		// The id: copied, and carried by the share buttons, their text escaped.
		Assert.Equal("w1604", Pop(supporter, Copy(supporter.onSupportIDCopy)));
		Assert.Equal("S-77", rImportExportPlugin.Clipboard);
		sharedButtonSupporterEvent share = supporter.sharedButtons.GetComponent<sharedButtonSupporterEvent>();
		share.onTwitterButton();
		share.onLineButton();
		Assert.Equal(new[] { "https://twitter.com/intent/tweet?text=Cheer+%26+go!+w1579S-77w1580", "http://line.naver.jp/R/msg/text/?Cheer+%26+go!+w1579S-77" }, Urls().TakeLast(2));
		Clean();
	}

	[Fact]
	public void ColumnListsItsTypesAndLaysOutAnArticle()
	{
		Start();
		columnControlScript column = host.Get<columnControlScript>();
		host.GameController.SendMessage("onColumnButton", B("columnButton"));
		Wait(() => N("column/getColumnTypeList") == 1);
		Engine.Run(1f);
		Assert.StartsWith("2024-4-1 ", PlayerPrefs.GetString("ColumnShowLastDate"));
		Assert.False(dataControlScript.isColumnAttention);
		// The newest first: the name inverts the start date (2024-03-30 10:20:30), then the type.
		Transform top = O("otherColumnPanel/otherColumnTopPanel/listPanel/grid/0476_09_01_14_40_30_00002");
		Assert.Equal("31|[ff0000][NEW][-]Derby days", top.Find("animPanel/Button").GetComponent<objectInfoScript>().intNum + "|" + T(top, "animPanel/LabelPanel/TitleLabel"));
		GameObject type = B("typeButton");
		type.AddComponent<objectInfoScript>().intNum = 31;
		Run(column, column.onColumnTypeButton(type));
		Assert.Equal("31", Q("column/getColumnContentData", "seq_id"));
		// A line of text with a colour, a wide banner (9 lines), the rest.
		Transform text = O("otherColumnPanel/otherColumnMainPanel/listPanel/grid/02/LabelPanel");
		Assert.Equal("Kick    [ff0000]off[-]!\n\n\n\n\n\n\n\n\n\nEnd\n", T(text, "Label"));
		Assert.Equal(new Vector3(250f, -31.3f, -2f), text.Find("BannerPanel/0").localPosition);
		Clean();
	}

	[Fact]
	public void AnArticleWithABannerOfAnotherWidthAndALoneSignAtALinesEndIsLaidOutAsText()
	{
		Start();
		columnControlScript column = host.Get<columnControlScript>();
		host.GameController.SendMessage("onColumnButton", B("columnButton"));
		Wait(() => N("column/getColumnTypeList") == 1);
		Engine.Run(1f);
		Answer("column/getColumnContentData", "{\"column_type_id\": \"2\", \"content\": \"Kick 5$\\nEnd\", \"layout_data\": [{\"type\": \"1\", \"line\": \"1\"}, {\"type\": \"2\", \"width\": \"300\", \"height\": \"250\", \"image_num\": \"4\"}, {\"type\": \"3\"}], \"start_date\": \"2024-03-30 10:20:30\", \"title\": \"Derby days\"}");
		GameObject type = B("typeButton");
		type.AddComponent<objectInfoScript>().intNum = 31;
		Run(column, column.onColumnTypeButton(type));
		// The banner of no known width takes no place; the lone sign is a character like any other.
		Transform text = O("otherColumnPanel/otherColumnMainPanel/listPanel/grid/02/LabelPanel");
		Assert.Equal("Kick    5$\nEnd\n", T(text, "Label"));
		Assert.Equal(0, text.Find("BannerPanel").childCount);
		Clean();
	}

	[Fact]
	public void EnqueteCardsOpenTheVoteTheResultAndTheDetail()
	{
		Start();
		// The enquete buttons of the scene also open the header and the bottom menu.
		Func<string, GameObject> E = n => { GameObject b = B(n); b.GetComponent<transitionInfos>().openUI = new[] { "", "mainPanel/otherPanel/otherHeaderPanel", "mainPanel/menuBottomPanel" }; return b; };
		Run(other, other.onOtherEnqueteButton(E("enqueteButton")));
		Transform grid = O("enqueteTopPanel/draggablePanel/grid");
		Assert.Equal("00001,00002", Names(grid));
		// Open and not voted: the vote button; announced: the result button.
		EnqueteTopCard open = grid.Find("00001").GetComponent<EnqueteTopCard>(), done = grid.Find("00002").GetComponent<EnqueteTopCard>();
		Assert.Equal("Best striker|03月01日 00:00 ~ 01月01日 00:00|Ball", T(open.titleLabel.transform, "") + "|" + T(open.duringLabel.transform, "") + "|" + T(open.rewardLabel.transform, ""));
		Assert.True(open.voteButton.activeSelf && open.newsMarck.activeSelf && !open.finalResultButton.activeSelf);
		Assert.Equal("004|03月01日 09:05|w1174|One_Reset_Item", T(done.numbersMark.transform, "number") + "|" + T(done.duringLabel.transform, "") + "|" + T(done.duringLabel.transform.parent, "label") + "|" + S(done.itemDisplayPanel.transform, "itemPanel/type2/item"));
		Assert.True(done.finalResultButton.activeSelf && !done.voteButton.activeSelf);
		// Vote: the questions; an answer to each, sent together.
		Func<bool> asked = Go(open, open.onVoteButton(E("voteButton")));
		EnqueteAnswerPanel answers = Made<EnqueteAnswerPanel>(ui.otherPanel, "enqueteAnswerPanel");
		foreach (GameObject page in answers.answerPanels) Fill(page.GetComponent<SelectAnserButton>());
		Wait(asked);
		Assert.Equal("3|QUESTION1|Q2", Q("choice/getQuestionNew", "choice_id") + "|" + T(answers.questionLabel.transform, "") + "|" + T(answers.pagerLightsPanel.transform, "pagerRightLabel"));
		answers.answerRegi("2", "Aoki", false);
		answers.currentQuestionIndex = 2;
		answers.answerRegi("1", "Speed", false);
		Run(answers, answers.onEndAnswer(E("endButton")));
		Assert.Equal("2,1", Q("choice/vote", "answer_nos"));
		// Result: a card per question, its answers ranked.
		Run(open, open.onResultButton(E("resultButton")));
		EnqueteResultPanel result = O("enqueteResultRankingPanel").GetComponent<EnqueteResultPanel>();
		EnqueteResultCardRanking ranking = result.grid.transform.Find("0001").GetComponent<EnqueteResultCardRanking>();
		Assert.Equal("Thanks|Who?|[FFD800]Aoki|Aoki|Doi", T(result.result_text.transform, "") + "|" + T(ranking.rankOneTitle.transform, "") + "|" + T(ranking.rankOneCount.transform.parent, "answer_cout_title") + "|" + string.Join("|", ranking.rankObjects.Select(r => T(r.transform, "answer_title"))));
		// Detail: the text, the period of the announced vote, the reward rows.
		Run(done, done.onEnqueteDetail(E("detailButton")));
		EnqueteDetailPanel detail = O("otherEnqueteEventPanel").GetComponent<EnqueteDetailPanel>();
		Assert.Equal("About the derby|w1174|0001,0002", T(detail.detailLabel.transform, "") + "|" + T(detail.datePanel.transform, "animPanel/Label") + "|" + Names(detail.grid.transform));
		Assert.True(On(detail.buttonsPanel.transform, "animPanel/resultCheckButton"));
		EnqueteDetailReward reward = detail.grid.transform.Find("0001").GetComponent<EnqueteDetailReward>();
		Assert.Equal("[00172d]Top 10|0001,0002", T(reward.title.transform, "") + "|" + Names(reward.grid.transform));
		Clean();
	}

	[Fact]
	public void AnEnqueteWithoutAVoteItemStillOpensItsQuestions()
	{
		Start();
		Func<string, GameObject> E = n => { GameObject b = B(n); b.GetComponent<transitionInfos>().openUI = new[] { "", "mainPanel/otherPanel/otherHeaderPanel", "mainPanel/menuBottomPanel" }; return b; };
		// The open enquete carries no vote_choice_item, as the announced one in the stored data.
		Answer("choice/getChoice", "{\"choice_list\":[{\"choice_id\":\"3\",\"choice_type\":\"1\",\"title\":\"Best striker\",\"vote_start_time\":\"2024-03-01 00:00:00\",\"vote_end_time\":\"2099-01-01 00:00:00\",\"announce_result_time\":\"2099-02-01 00:00:00\",\"vote_flg\":\"0\"}]}");
		Run(other, other.onOtherEnqueteButton(E("enqueteButton")));
		EnqueteTopCard open = O("enqueteTopPanel/draggablePanel/grid/00001").GetComponent<EnqueteTopCard>();
		Func<bool> asked = Go(open, open.onVoteButton(E("voteButton")));
		EnqueteAnswerPanel answers = Made<EnqueteAnswerPanel>(ui.otherPanel, "enqueteAnswerPanel");
		foreach (GameObject page in answers.answerPanels) Fill(page.GetComponent<SelectAnserButton>());
		Wait(asked);
		Assert.Equal("QUESTION1|Q2|0", T(answers.questionLabel.transform, "") + "|" + T(answers.pagerLightsPanel.transform, "pagerRightLabel") + "|" + answers.voteItem.Count);
		Clean();
	}

	[Fact]
	public void AchievementsListTheGoalsAndGiveOneOrAllRewards()
	{
		Start();
		achievementControlScript am = host.Get<achievementControlScript>();
		other.onOtherAMButton(B("amButton"));
		Transform table = am.amPanel.Find("draggablePanel/amGroupTable");
		Wait(() => Kids(am.amPanel.Find("draggablePanel/amGroupTable")).Any(k => k.name == "1"));
		Engine.Run(0.5f);
		Transform types = am.amPanel.Find("draggablePanel/amGroupTable/1/animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable"), win = types.Find("1_2_3");
		// A goal reached (12 of 10) can be claimed; a complete one shows so.
		Assert.Equal("Win|5|1|onGetAMReward", T(win, "titlePanel/title", "titlePanel/rightNum", "titlePanel/leftNum") + "|" + win.GetComponent<UIButtonMessage>().functionName);
		Assert.True(On(win, "window/getWindow") && On(types, "1_4/window/compWindow") && On(types.parent.parent, "rewardAtention"));
		Assert.Equal("edit_setting_top_white_button", S(am.amPanel.parent, "otherAMHeaderPanel/getALLButton/Background"));
		GameObject claim = B("1_2_3");
		Run(am, am.onGetAMReward(claim));
		Assert.Equal("301|w734One_Reset_Item×2w735", Q("Achievement/getAchievementItem", "am_id") + "|" + T(am.amGetPopup, "Label"));
		Assert.Equal(am.amGetPopup.gameObject, claim.GetComponent<transitionButtonScript>().openPopUp);
		Assert.False(On(win, "window/getWindow"));
		Assert.Equal("edit_setting_top_white_button_ef", S(am.amPanel.parent, "otherAMHeaderPanel/getALLButton/Background"));
		GameObject all = B("getALLButton");
		Run(am, am.onGetALLAMReward(all));
		Assert.Equal(1, N("Achievement/getAchievementAllItem"));
		Assert.Equal(am.amAllGetPopup.gameObject, all.GetComponent<transitionButtonScript>().openPopUp);
		Clean();
	}

	[Fact]
	public void AGoalWithoutADisplayNumberShowsItsInfoAndGivesItsReward()
	{
		Start();
		// Goal 4 has no disp_no: its window is named "1_4".
		Answer("Achievement/getAchievementList", "{\"am_max_cnt\":\"20\",\"am_get_cnt\":\"7\",\"group_id\":{\"1\":{\"am_type\":{\"4\":{\"title\":\"Scout\",\"comment\":\"Scout players\",\"max_cnt\":\"3\",\"get_cnt\":\"1\",\"now_cnt\":\"9\",\"now_data\":{\"cnt\":\"5\",\"am_id\":\"401\",\"item_type\":\"1\",\"item_id\":\"3\",\"item_count\":\"2\"}}}}}}");
		achievementControlScript am = host.Get<achievementControlScript>();
		other.onOtherAMButton(B("amButton"));
		Wait(() => Kids(am.amPanel.Find("draggablePanel/amGroupTable")).Any(k => k.name == "1"));
		Engine.Run(0.5f);
		Run(am, am.openAchievementInfo(B("1_4")));
		Assert.Equal("Scout|Scout players", T(am.amInfoPopup, "title", "Label"));
		Run(am, am.onGetAMReward(B("1_4")));
		Assert.Equal("401|w734One_Reset_Item×2w735", Q("Achievement/getAchievementItem", "am_id") + "|" + T(am.amGetPopup, "Label"));
		Clean();
	}

	[Fact]
	public void PresentsAreListedReceivedOneByOneOrAllAndTheRosterExpanded()
	{
		Start("other-present");
		DataControlBase.user["max_player_cnt"] = "30";
		Run(other, other.onPresentBoxButton(B("presentButton")));
		Transform box = O("otherPresentPanel"), grid = box.Find("otherPresentWindowPanel/presentWindowPanel/grid");
		Assert.Equal("w197|1|2", Title() + "|" + T(box, "otherPresentSelecterPanel/playerButton/otherInfo/Label", "otherPresentSelecterPanel/otherItemButton/otherInfo/Label"));
		// The items, newest first; a present lasts 60 days: one of 02-01 is on its last day.
		Assert.Equal("000,001", Names(grid));
		Assert.Equal("Coins|100|w647w1122", T(grid, "000/itemLabel", "000/itemCountLabel", "000/remainingDateLabel"));
		Assert.Equal("One_Reset_Item|w647w105059w229|2024-03-31", T(grid, "001/itemLabel", "001/remainingDateLabel", "001/dateLabel"));
		// One: the row turns received; the badges and the menu's mark follow.
		Transform get = grid.Find("001/12");
		Run(other, grid.Find("001").GetComponent<rewriteItemAndPlayer>().onPresentGetButton(get.gameObject));
		Assert.Equal("12|1", Q("present/receivePresent", "seq_id") + "|" + N("item/getItem"));
		Assert.Equal("w970|alfawhite_list_bg_ef2", T(get, "Label") + "|" + S(get, "button"));
		Assert.False(get.GetComponent<Collider>().enabled);
		Assert.Equal("1|1", T(box, "otherPresentSelecterPanel/otherItemButton/otherInfo/Label") + "|" + T(ui.menuBottomPanel, "otherInfo/Label"));
		// All: refused while the player would overfill the roster; else all received.
		rewritePresentManagerScript manager = box.GetComponent<rewritePresentManagerScript>();
		DataControlBase.user["max_player_cnt"] = "3";
		GameObject all = B("allGetButton");
		Run(other, manager.onAllPresentGetButton(all));
		Assert.Equal(O("otherPopUpPanel/presentPopUpPlayerFull").gameObject, all.GetComponent<transitionButtonScript>().openPopUp);
		Assert.Equal(0, N("present/receivePresentBulk"));
		DataControlBase.user["max_player_cnt"] = "30";
		Run(other, manager.onAllPresentGetButton(all));
		Assert.Equal("1|100|1|0|0", N("present/receivePresentBulk") + "|" + presentBoxControlScript.presentResult["fcCnt"] + "|" + presentBoxControlScript.presentResult["playerCnt"] + "|" + presentBoxControlScript.presentResult["itemCnt"] + "|" + dataControlScript.present.Count);
		Assert.False(On(box, "otherPresentSelecterPanel/playerButton/otherInfo") || box.Find("otherPresentSelecterPanel/allGetButton").GetComponent<Collider>().enabled);
		Assert.Null(ui.menuBottomPanel.Find("otherInfo"));
		// The roster: 4 more places for a point, unless that passes the limit.
		presentBoxControlScript presents = host.Get<presentBoxControlScript>();
		DataControlBase.user["max_player_cnt_limit"] = "32";
		Assert.Equal("w973", Pop(presents, presents.onExpandMaxPlayerCheckButton(B("expandButton"))));
		DataControlBase.user["max_player_cnt_limit"] = "40";
		Assert.Equal("w9744w975", Pop(presents, presents.onExpandMaxPlayerButton(B("expandButton"))));
		Assert.Equal("4|34", DataControlBase.user["fb_point"] + "|" + DataControlBase.user["max_player_cnt"]);
		Clean();
	}

	// The billing stand-in's store, and what its listener last heard; reset after each store test.
	static void Billing(List<GoogleSkuInfo> products, GooglePurchase purchase = null, params GooglePurchase[] owned)
	{
		GoogleIAB.SetStoreForTests(products, purchase, owned);
		googleIABEventListener.skusJS = null; googleIABEventListener.purchaseJS = null; googleIABEventListener.purchasesJS = null; googleIABEventListener.errorJS = null; googleIABEventListener.billingSupportJS = 0;
	}
	// The store as the game starts it (Boot's controller on gameController), on that billing.
	storeControlScript Store(List<GoogleSkuInfo> products, GooglePurchase purchase = null, params GooglePurchase[] owned)
	{
		Billing(products, purchase, owned);
		// The game started again: the store checks the billing anew.
		storeControlScript store = host.Get<storeControlScript>();
		store.Start();
		Engine.Run(0.5f);
		return store;
	}
	static List<GoogleSkuInfo> Products() { return new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = "jp.obnovex.awakereset.12fc", title = "12 FC (Game)", price = "¥1,200" }, new GoogleSkuInfo { productId = "jp.obnovex.awakereset.06fc", title = "6 FC (Game)", price = "¥600" } }; }

	[Fact]
	public void StoreListsTheProductsAndABuyTheStoreRefusesSendsNothing()
	{
		Start();
		try
		{
			// No billing on the device: the store says so and stays shut.
			storeControlScript store = Store(null);
			Assert.Equal("w998", Pop(store, store.onStoreOpen(B("storeButton")), true, ui.popUpInfoSpecial));
			store = Store(Products());
			Run(store, store.onStoreOpen(B("storeButton")));
			Transform grid = ui.commonPanel.Find("commonPopUpPanel/popUpStore2/cameraPanel/draggablePanel/grid");
			Assert.Equal("6FC|価格 :¥600|12FC", T(grid, "buyFCButton0/titleLabel", "buyFCButton0/priceLabel", "buyFCButton1/titleLabel"));
			Assert.True(On(grid, "rewardButton"));
			// The store answers "not purchased": the failure shows, nothing goes to the server.
			Assert.Equal("w1015", Pop(store, store.OnPurchaseButton(B("buyFCButton1")), true, ui.popUpInfoSpecial));
			Assert.Equal(0, N("index/purchaseCoin"));
			Assert.False(ui.mainPanel.parent.Find("subPanel/popUpBlocker").gameObject.activeSelf);
			// The offerwall opens with the user's id and its digest.
			Run(store, store.onRewardButton(B("rewardButton")));
			Assert.Equal("http://appdriver.jp/3.1.0i?identifier=1&media_id=0&digest=" + SHA256Encoder.Encode("1;0;YOUR_ANDROID_SITE_KEY"), Urls().Last());
			Clean();
		}
		finally { Billing(null); }
	}

	[Fact]
	public void APurchaseIsCheckedByTheServerAndItsRefusalsTakeTheirPaths()
	{
		Start();
		try
		{
			DataControlBase.user["fb_point"] = "5";
			GooglePurchase bought = new GooglePurchase { productId = "jp.obnovex.awakereset.06fc", orderId = "GPA.1", signature = "sig", originalJson = "{}" };
			storeControlScript store = Store(Products(), bought);
			Run(store, store.onStoreOpen(B("storeButton")));
			// -5: refused; the purchase stays with the store, unconsumed.
			Answer("index/purchaseCoin", "{\"result\":-5}");
			Assert.Equal("w1007", Pop(store, store.OnPurchaseButton(B("buyFCButton0")), true, ui.popUpInfoSpecial));
			Assert.Equal("6|sig|GPA.1|{}", Q("index/purchaseCoin", "coin", "receipt", "order_id", "json"));
			// A purchase left from before (the game started again) is finished first; -6, already credited: consumed.
			store = Store(Products(), null, bought);
			Answer("index/purchaseCoin", "{\"result\":-6}");
			Assert.Equal("w997", Pop(store, store.onStoreOpen(B("storeButton")), false, ui.popUpInfoSpecial));
			Assert.Equal("w1008", Shown(ui.popUpInfoSpecial));
			Assert.Equal("2|5", N("index/purchaseCoin") + "|" + DataControlBase.user["fb_point"]);
			Clean();
		}
		finally { Billing(null); }
	}
}
