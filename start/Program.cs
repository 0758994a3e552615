// The start: the engine host's part and no more. It serves the game server's answers (the
// stand-in on start/data, unless --server names a server), loads the main scene as the engine
// would, runs the frame loop through the startup, prints the log and exits.
using System;
using System.IO;
using Stubs;
using UnityEngine;

public static class Boot
{
	// The objects of the main scene that the code looks up by name.
	public static void LoadMainScene()
	{
		Engine.LoadScene("main", () =>
		{
			new GameObject("gameController");
			new GameObject("startSceneHub");
		});
	}

	public static int Main(string[] args)
	{
		string server = null;
		for (int i = 0; i < args.Length - 1; i++)
			if (args[i] == "--server") server = args[i + 1];
		int port = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out int p) ? p : 0;
		using (GameServer stand_in = server == null ? new GameServer(Path.Combine(AppContext.BaseDirectory, "data"), port) : null)
		{
			server = server ?? stand_in.Url;
			Console.WriteLine("game server: " + server);
			LoadMainScene();
			Engine.Run(5f);
			Console.WriteLine("ran " + Time.frameCount + " frames");
			return 0;
		}
	}
}
