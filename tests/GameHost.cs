using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stubs;
using UnityEngine;

// Starts the game as the start does (Boot's own scene loading and startup), against the game-server
// stand-in serving the start's answers with the test's own files (tests/data/<folder>/...) laid over
// them, on fresh PlayerPrefs and a fresh device storage.
public sealed class GameHost : IDisposable
{
	public GameServer Server;
	public GameObject GameController;
	string run;
	// The data path the next launch starts on: a fresh one unless a test launches again on its own.
	public static string DataPath;

	public static GameHost Start(params string[] overlays)
	{
		GameHost host = Load(overlays);
		if (!Engine.RunUntil(Boot.Started, 120f)) throw new InvalidOperationException("startup did not complete:\n" + string.Join("\n", Engine.Log));
		Engine.Run(1f);
		return host;
	}

	// The scene is loaded and the startup begun; the test runs the frames.
	public static GameHost Load(params string[] overlays)
	{
		Engine.Reset();
		Engine.Echo = false;
		string run = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Settings.DataPath = DataPath ?? Path.Combine(run, "prefs");
		Directory.CreateDirectory(Settings.DataPath);
		string server = Path.Combine(run, "server");
		Copy(Path.Combine(AppContext.BaseDirectory, "data", "soccer"), Path.Combine(server, "soccer"));
		foreach (string overlay in overlays) Copy(Path.Combine(AppContext.BaseDirectory, "data", overlay), server);
		Environment.SetEnvironmentVariable("ANDROID_USER_DATA_DIR", null);
		dataControlScript.dataReady = false;
		gameControlScript.timeShift = 0;
		GameHost host = new GameHost { Server = new GameServer(server), run = run };
		Boot.Setup(host.Server.Url);
		Boot.LoadMainScene();
		host.GameController = GameObject.Find("gameController");
		return host;
	}

	static void Copy(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy, true);
		}
	}

	public T Get<T>() where T : Component { return GameController.GetComponent<T>(); }

	// The requests the server received for that path (under /soccer/), oldest first.
	public List<GameServer.Request> Requests(string path)
	{
		return Server.Requests.Where(r => r.Path == "/soccer/" + path).ToList();
	}

	// The errors and exceptions the engine logged.
	public static List<string> Errors() { return Engine.Log.Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).ToList(); }

	public void Dispose()
	{
		Server.Dispose();
		try { Directory.Delete(run, true); } catch (IOException) { }
	}
}
