// The start: the engine host's part and no more. It serves the game server's answers (the
// stand-in on start/data, unless --server names a server), loads the main scene as the engine
// would, points the data layer at the server, runs the frame loop through the startup, prints the
// log and exits.
using System;
using System.IO;
using Stubs;
using UnityEngine;

public static class Boot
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

	public static void LoadScene(string name)
	{
		if (name == Levels[1]) LoadMainScene();
		else Engine.LoadScene(name, () => new GameObject("startSceneHub").AddComponent<startSceneHubScript>());
	}

	// The main scene with the objects the code looks up by name (those that gameController's
	// controllers use in their Awake wake first): the UI root's camera, its Anchor and the Anchor's
	// mainPanel (UIControlScript's), whose other content was never written, and the main camera.
	// The data layer is then pointed at the server with its own changeServer.
	public static void LoadMainScene()
	{
		Engine.LoadScene(Levels[1], () =>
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
			foreach (Type controller in Controllers) gameController.AddComponent(controller);
			GameObject mainPanel = new GameObject("mainPanel");
			mainPanel.transform.parent = anchor;
			Engine.Unwritten(mainPanel);
			gameController.GetComponent<UIControlScript>().mainPanel = mainPanel.transform;
		});
		GameObject.Find("gameController").GetComponent<dataControlScript>().changeServer(ServerUrl, ServerUrl);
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
		string server = null;
		for (int i = 0; i < args.Length - 1; i++)
			if (args[i] == "--server") server = args[i + 1];
		int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 0;
		using (GameServer stand_in = server == null ? new GameServer(Path.Combine(AppContext.BaseDirectory, "data"), port) : null)
		{
			Setup(server ?? stand_in.Url);
			Console.WriteLine("game server: " + ServerUrl);
			LoadMainScene();
			bool started = Engine.RunUntil(Started, 120f);
			Engine.Run(1f);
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
