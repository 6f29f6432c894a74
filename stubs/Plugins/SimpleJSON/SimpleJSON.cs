// Stand-in of the SimpleJSON plug-in: parsing is handed on to System.Text.Json.
// Written from the calls in src/, not from the plug-in's sources.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement element;
		JSONNode(JsonElement element) { this.element = element; }

		public static JSONNode Parse(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return new JSONNode(doc.RootElement.Clone());
		}

		public JSONNode this[int index]
		{
			get { return element.ValueKind == JsonValueKind.Array && index < element.GetArrayLength() ? new JSONNode(element[index]) : null; }
		}

		public JSONNode this[string key]
		{
			get { JsonElement v; return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out v) ? new JSONNode(v) : null; }
		}

		public static implicit operator string(JSONNode node)
		{
			if (node == null) return null;
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
		}
	}
}
