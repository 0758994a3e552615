// Stand-in for the engine (UnityEngine.WWW): real HTTP with System.Net.Http.HttpClient. The
// request runs in the background from the moment the WWW is made. Game time is simulated (frames
// take no real time), so the first look at the WWW (isDone, error, text..., or the host loop asking
// whether a coroutine that yields it may go on) waits for the answer: to the game the network
// answers within the frame, and runs repeat exactly. file:// addresses read the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		class Result { public byte[] bytes = new byte[0]; public string error; }

		readonly Task<Result> task;
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		AssetBundle bundle;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }
		// done runs in the request's task, before isDone turns true.
		WWW(string url, byte[] postData, Dictionary<string, string> headers, Action<Result> done)
		{
			this.url = url;
			task = Task.Run(async () => { Result r = await Fetch(url, postData, headers, cancel.Token); done?.Invoke(r); return r; });
		}

		public string url { get; }
		public bool isDone { get { return Done != null; } }
		// The answer, once the request has ended (it does not throw: a failure is an error).
		Result Done { get { task.Wait(); return task.Result; } }

		public string text { get { return Encoding.UTF8.GetString(Done.bytes); } }
		public string error { get { return Done.error; } }
		// The engine's asset bundles cannot be read here: a bundle that downloaded is a blank one
		// whose assets are placeholders (missing art).
		public AssetBundle assetBundle
		{
			get
			{
				if (Done.error != null) return null;
				return bundle ?? (bundle = new AssetBundle { name = url });
			}
		}
		// An image: a texture of the image's size (read from its PNG or JPEG header), blank.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (Done.error != null || tex == null) return;
			int[] size = ImageSize(Done.bytes);
			if (size != null) tex.Resize(size[0], size[1]);
		}

		public void Dispose() { cancel.Cancel(); }

		static async Task<Result> Fetch(string url, byte[] postData, Dictionary<string, string> headers, CancellationToken token)
		{
			Result r = new Result();
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring(7));
					if (File.Exists(path)) r.bytes = await File.ReadAllBytesAsync(path, token);
					else r.error = "Couldn't open file " + path;
					return r;
				}
				using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
				{
					string type = null;
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) type = h.Value;
							else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					if (postData != null)
					{
						req.Content = new ByteArrayContent(postData);
						req.Content.Headers.TryAddWithoutValidation("Content-Type", type ?? "application/x-www-form-urlencoded");
					}
					using (HttpResponseMessage resp = await client.SendAsync(req, token))
					{
						r.bytes = await resp.Content.ReadAsByteArrayAsync(token);
						if (!resp.IsSuccessStatusCode) r.error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
					}
				}
			}
			catch (OperationCanceledException) { r.error = token.IsCancellationRequested ? "Request aborted" : "Request timeout"; }
			catch (Exception e) { r.error = e is HttpRequestException && e.InnerException != null ? e.InnerException.Message : e.Message; }
			return r;
		}

		// Width and height from a PNG (IHDR) or JPEG (SOFn) header; null for anything else.
		static int[] ImageSize(byte[] b)
		{
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
				return new[] { (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23] };
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8) return null;
			for (int i = 2; i + 9 < b.Length;)
			{
				if (b[i] != 0xFF) { i++; continue; }
				int marker = b[i + 1], len = (b[i + 2] << 8) | b[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					return new[] { (b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6] };
				i += 2 + len;
			}
			return null;
		}

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }

		// The same request as new WWW(url); once it has succeeded, that version counts as cached.
		public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version, 0u); }
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
		{
			return new WWW(url, null, null, r => { if (r.error == null) Caching.Cached(url, version); });
		}
	}
}
