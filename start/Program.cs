// The start: the engine host's part and no more. It serves the game server's answers (the
// stand-in on start/data, unless --server names a server), loads the main scene as the engine
// would, points the data layer at the server, runs the frame loop through the startup, prints the
// log and exits; with --scene guideScene it runs the guide app the same way, to its end.
using System;
using System.IO;
using System.Reflection;
using Stubs;
using UnityEngine;

public static partial class Boot
{
	// The scenes by build index: the title scene, then the main scene.
	public static readonly string[] Levels = { "startScene", "mainScene" };

	// The controllers that the code finds on "gameController"; UIControlScript wakes first, as
	// the others read its panels in their Awake.
	static readonly Type[] Controllers = {
		typeof(UIControlScript), typeof(gameControlScript), typeof(dataControlScript), typeof(loadControlScript),
		typeof(TextureHolder), typeof(widgetControlScript), typeof(windowGeneratorScript), typeof(editControlScript),
		typeof(eventControlScript), typeof(highlightControlScript), typeof(leagueControlScript), typeof(matchControlScript),
		typeof(scheduleControlScript), typeof(challengeControlScript), typeof(scoutControlScript), typeof(bookControlScript),
		typeof(managerControlScript), typeof(awakeControlScript), typeof(otherControlScript), typeof(presentBoxControlScript),
		typeof(achievementControlScript), typeof(pokeLeaguerControlScript), typeof(labelReplaceScript), typeof(storeControlScript),
		typeof(columnControlScript), typeof(comboDetailControlScript), typeof(discoveryComboScript) };

	public static string ServerUrl;

	// The engine's setup: the scenes, and the device the game runs on (its package name and its
	// private storage, from the start's device folder unless the settings name others).
	public static void Setup(string serverUrl)
	{
		ServerUrl = serverUrl;
		Settings.Levels = Levels;
		Engine.SceneLoader = LoadScene;
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ANDROID_PACKAGE_NAME")))
			Environment.SetEnvironmentVariable("ANDROID_PACKAGE_NAME", "game");
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ANDROID_USER_DATA_DIR")))
		{
			string device = Path.Combine(Settings.DataPath, "device");
			foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "device"), "*", SearchOption.AllDirectories))
			{
				string copy = Path.Combine(device, Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "device"), file));
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy, true);
			}
			Environment.SetEnvironmentVariable("ANDROID_USER_DATA_DIR", device);
		}
	}

	// The guide app: the same scripts, run as a second program from this scene, with the controllers
	// that the guide's path uses.
	public const string GuideScene = "guideScene";
	static readonly Type[] GuideControllers = { typeof(UIControlScript), typeof(gameControlScript), typeof(dataControlScript), typeof(guideControlScript) };

	public static void LoadScene(string name)
	{
		if (name == Levels[1] || name == GuideScene) LoadMainScene(name);
		else
		{
			// The title: its controller, which the title's transition buttons find on "gameController".
			startUIControlScript title = null;
			Engine.LoadScene(name, () =>
			{
				new GameObject("startSceneHub").AddComponent<startSceneHubScript>();
				title = new GameObject("gameController").AddComponent<startUIControlScript>();
			});
			// Its info pop-up and screens start hidden, as the scene holds them.
			foreach (Transform t in new[] { title.popUpInfo, title.clearScreen, title.blackScreen }) t.gameObject.SetActive(false);
			// Its info pop-up's OK button closes it.
			startTrantisionButtonScript ok = title.popUpInfo.Find("OKButton").GetComponent<startTrantisionButtonScript>();
			ok.openPopUp = null;
			ok.closePopUp = title.popUpInfo.gameObject;
		}
	}

	// The main scene (or the guide's) with the objects the code looks up by name (those that
	// gameController's controllers use in their Awake wake first): the UI root's camera, its Anchor
	// and the Anchor's mainPanel (UIControlScript's), whose other content was never written, the
	// pop-ups the code shows, hidden, and the main camera; the data layer's network-error pop-up
	// is the UI's, and its resource container an empty object that the code fills.
	// The data layer is then pointed at the server with its own changeServer.
	public static void LoadMainScene(string name = null)
	{
		name = name ?? Levels[1];
		dataControlScript data = null;
		Engine.LoadScene(name, () =>
		{
			Transform camera = new GameObject("Camera", typeof(Camera)).transform, anchor = new GameObject("Anchor").transform;
			camera.parent = new GameObject("UImainRoot").transform;
			anchor.parent = camera;
			Engine.Unwritten(anchor.gameObject);
			new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";
			new GameObject("destroysPanel");
			GameObject audio = new GameObject("audioController");
			new GameObject("BGM", typeof(AudioSource)).transform.parent = audio.transform;
			new GameObject("SE", typeof(AudioSource)).transform.parent = audio.transform;
			audioControlScript sounds = audio.AddComponent<audioControlScript>();
			// Its tracks and sounds, by the highest index the code plays: missing art, blank.
			sounds.BGMSource = Blank<AudioClip>("BGM", 7);
			sounds.SESource = Blank<AudioClip>("SE", 4);
			new GameObject("languageController").AddComponent<languageControlScript>().localizeCSV = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "localize.csv")));
			if (GameObject.Find("startSceneHub") == null) new GameObject("startSceneHub").AddComponent<startSceneHubScript>();
			GameObject gameController = new GameObject("gameController");
			foreach (Type controller in name == GuideScene ? GuideControllers : Controllers) gameController.AddComponent(controller);
			GameObject mainPanel = new GameObject("mainPanel");
			mainPanel.transform.parent = anchor;
			Engine.Unwritten(mainPanel);
			gameController.GetComponent<UIControlScript>().mainPanel = mainPanel.transform;
			Transform popUps = mainPanel.transform.Find("commonPanel/commonPopUpPanel");
			data = gameController.GetComponent<dataControlScript>();
			data.popUpNetworkError = popUps.Find("popUpNetworkError").gameObject;
			data.popUpNetworkError.SetActive(false);
			popUps.Find("popUpInfo").gameObject.SetActive(false);
			data.resourceManager = new GameObject("resourceManager").transform;
			// Each part's scene content, in the main scene (the scout panel first: the bottom menu
			// finds its top in it).
			if (name == Levels[1])
			{
				ScoutScene(gameController);
				OtherScene(mainPanel.transform);
				UiScene(mainPanel.transform);
				MatchScene(mainPanel.transform);
				EditScene(mainPanel.transform);
				BookScene(mainPanel.transform);
				PokeLeaguerScene(mainPanel.transform);
			}
		});
		// Those pop-ups' OK buttons close them, as the scene holds them, and so do the login bonuses'.
		UIControlScript ui = data.GetComponent<UIControlScript>();
		Transform bonuses = ui.commonPanel.Find("commonPopUpPanel");
		foreach (Transform popUp in new[] { ui.popUpInfo, ui.popUpNetworkError, bonuses.Find("popUpComeBacktLoginBonus"), bonuses.Find("popUpLoginBonus"), bonuses.Find("popUpEventLoginBonus") })
		{
			transitionButtonScript ok = popUp.Find("OKButton").GetComponent<transitionButtonScript>();
			ok.openPopUp = null;
			ok.closePopUp = popUp.gameObject;
		}
		data.changeServer(ServerUrl, ServerUrl);
		// The purchase check and the assets stay on the hosts that the code names (changeServer
		// moves them only for its own hosts, an admin answer's assetbundle_url the assets): the
		// start points them at its server, as a setting.
		foreach (string[] url in new[] { new[] { "purchaseUrl", "/soccer/" }, new[] { "assetBundleEventUrl", "/assets/" }, new[] { "assetBundleCharacterUrl", "/assets/" } })
			typeof(dataControlScript).GetField(url[0], BindingFlags.NonPublic | BindingFlags.Instance).SetValue(data, ServerUrl + url[1]);
	}

	// The guide app, on the device where the old app signed its user in (the start data's user,
	// unless the stored settings hold one): its message waits for the player's OK, which the start
	// presses; then the guide opens the store and returns to the title.
	static int Guide()
	{
		if (!PlayerPrefs.HasKey("user_id")) PlayerPrefs.SetString("user_id", "1");
		LoadScene(GuideScene);
		Transform message = GameObject.Find("gameController").GetComponent<UIControlScript>().popUpInfo;
		bool shown = Engine.RunUntil(() => message.gameObject.activeSelf, 60f);
		Engine.Run(1f);
		string text = message.Find("Label").GetComponent<UILabel>().text;
		if (shown) message.Find("OKButton").GetComponent<transitionButtonScript>().OnClick();
		if (!shown || !Engine.RunUntil(() => Application.loadedLevelName == Levels[0], 10f))
		{
			Console.WriteLine("the guide did not complete");
			return 1;
		}
		Console.WriteLine("guide completed: user " + dataControlScript.userID + ", message \"" + text + "\", back at the title");
		return 0;
	}

	static T[] Blank<T>(string name, int count) where T : UnityEngine.Object
	{
		T[] assets = new T[count];
		for (int i = 0; i < count; i++) assets[i] = (T)Resources.Load(name + i, typeof(T));
		return assets;
	}

	// The startup has loaded the start data and startGame has ended: after its formation and date
	// checks it opens the start tutorial (a first launch), the inherit page the title asked for or
	// else the info popup, which it logs. They are walked to: Find would make placeholders of them.
	public static bool Started()
	{
		if (!dataControlScript.dataReady) return false;
		UIControlScript ui = GameObject.Find("gameController").GetComponent<UIControlScript>();
		Transform Open(Transform t, string path)
		{
			foreach (string name in path.Split('/'))
			{
				Transform child = null;
				foreach (Transform c in t) if (c.name == name) child = c;
				if ((t = child) == null) return null;
			}
			return t.gameObject.activeInHierarchy ? t : null;
		}
		Transform end = Open(ui.commonPanel, "tutorialPanel/tutorialStartPopUp") ?? Open(ui.otherPanel, "otherInheritPanel") ?? Open(ui.commonPanel, "infoPanel");
		if (end != null) Debug.Log("startGame ended: " + end.name + " open");
		return end != null;
	}

	public static int Main(string[] args)
	{
		string server = null, scene = Levels[1];
		for (int i = 0; i < args.Length - 1; i++)
			if (args[i] == "--server") server = args[i + 1];
			else if (args[i] == "--scene") scene = args[i + 1];
		int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 0;
		using (GameServer stand_in = server == null ? new GameServer(Path.Combine(AppContext.BaseDirectory, "data"), port) : null)
		{
			Setup(server ?? stand_in.Url);
			Console.WriteLine("game server: " + ServerUrl);
			if (scene == GuideScene) return Guide();
			LoadMainScene();
			bool started = Engine.RunUntil(Started, 120f);
			Engine.Run(1f);
			// The engine stores the settings when the app quits.
			PlayerPrefs.Save();
			if (!started)
			{
				Console.WriteLine("startup did not complete");
				return 1;
			}
			Console.WriteLine("startup completed: user " + dataControlScript.userID + ", " + DataControlBase.player.Count + " players, "
				+ DataControlBase.deck.Count + " decks, " + DataControlBase.item.Count + " items");
			return 0;
		}
	}
}
