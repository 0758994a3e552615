// Stand-in for the game server, which is not rebuilt: an HTTP listener on 127.0.0.1 that answers
// each path the code requests with the file of that path (or that path plus ".json") under a data
// folder the run or the test supplies, answers 404 where there is none, and records each request.
// It holds no game rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Stubs
{
	public sealed class GameServer : IDisposable
	{
		public sealed class Request
		{
			public string Path;
			public Dictionary<string, string> Query = new Dictionary<string, string>(), Form = new Dictionary<string, string>();
		}

		readonly HttpListener listener = new HttpListener();
		readonly List<Request> requests = new List<Request>();

		public string DataFolder { get; set; }
		public string Url { get; }

		// port 0: any free port.
		public GameServer(string dataFolder, int port = 0)
		{
			DataFolder = dataFolder;
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Url = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Serve);
		}

		// The requests received so far, oldest first.
		public List<Request> Requests { get { lock (requests) return requests.ToList(); } }

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				try { Answer(context); }
				catch (Exception) { context.Response.Abort(); }
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest http = context.Request;
			Request request = new Request { Path = Uri.UnescapeDataString(http.Url.AbsolutePath) };
			foreach (string key in http.QueryString.AllKeys.Where(k => k != null)) request.Query[key] = http.QueryString[key];
			if (http.HasEntityBody)
			{
				string body = new StreamReader(http.InputStream, http.ContentEncoding).ReadToEnd();
				foreach (string pair in body.Split('&').Where(p => p.Length > 0))
				{
					string[] kv = pair.Split(new[] { '=' }, 2);
					request.Form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
				}
			}
			lock (requests) requests.Add(request);

			string file = Path.Combine(DataFolder, request.Path.TrimStart('/'));
			if (!File.Exists(file)) file += ".json";
			HttpListenerResponse response = context.Response;
			if (!File.Exists(file) || !Path.GetFullPath(file).StartsWith(Path.GetFullPath(DataFolder)))
			{
				response.StatusCode = 404;
				response.Close();
				return;
			}
			byte[] bytes = File.ReadAllBytes(file);
			response.ContentType = file.EndsWith(".json") ? "application/json" : "application/octet-stream";
			response.Close(bytes, false);
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
