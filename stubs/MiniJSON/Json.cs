// Stand-in for MiniJSON (the small JSON reader/writer that the project carries under the namespaces
// MiniJSON_pksc and MiniJSON_telredor). One Json class serves both names; parsing is handed on to
// System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON_pksc
{
	public class Json
	{
		static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

		/// <summary>Gives Dictionary&lt;string,object&gt;, List&lt;object&gt;, long, double, string, bool or null; null also for text that is not JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null) return null;
			try { using (JsonDocument doc = JsonDocument.Parse(json, options)) return ToObject(doc.RootElement); }
			catch (JsonException) { return null; }
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
					return list;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

namespace MiniJSON_telredor
{
	/// <summary>The same Json under the project's other namespace for it.</summary>
	public class Json : MiniJSON_pksc.Json { }
}
