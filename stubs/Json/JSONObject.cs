// Stand-in for the JSONObject library: parses JSON text and reads keys, items and node text.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	private static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	private readonly JsonNode node;

	/// <summary>Property names in document order; null when this node is not an object.</summary>
	public List<string> keys;

	public JSONObject(string text)
		: this(JsonNode.Parse(text))
	{
	}

	private JSONObject(JsonNode node)
	{
		this.node = node;
		if (node is JsonObject obj)
		{
			keys = new List<string>();
			foreach (var property in obj)
				keys.Add(property.Key);
		}
	}

	public JSONObject this[string key]
	{
		get
		{
			if (node is JsonObject obj && obj.TryGetPropertyValue(key, out JsonNode value))
				return new JSONObject(value);
			return null;
		}
	}

	public JSONObject this[int index]
	{
		get
		{
			if (node is JsonArray array && index >= 0 && index < array.Count)
				return new JSONObject(array[index]);
			return null;
		}
	}

	public int Count
	{
		get
		{
			if (node is JsonArray array)
				return array.Count;
			if (node is JsonObject obj)
				return obj.Count;
			return 0;
		}
	}

	public override string ToString()
	{
		return node == null ? "null" : node.ToJsonString(writeOptions);
	}
}
