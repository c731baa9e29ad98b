// Stand-in for the SimpleJSON library: only the JSON-building types IDNET.cs uses.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		internal abstract void Write(Utf8JsonWriter writer);

		public static implicit operator JSONNode(string value)
		{
			return new JSONData(value);
		}

		public override string ToString()
		{
			var options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (var stream = new MemoryStream())
			{
				using (var writer = new Utf8JsonWriter(stream, options))
				{
					Write(writer);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}
	}

	public class JSONClass : JSONNode
	{
		private readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		public void Add(string key, JSONNode node)
		{
			// Repeated keys are all kept here; SimpleJSON's JSONClass replaces the earlier value.
			items.Add(new KeyValuePair<string, JSONNode>(key, node));
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			writer.WriteStartObject();
			foreach (var item in items)
			{
				writer.WritePropertyName(item.Key);
				item.Value.Write(writer);
			}
			writer.WriteEndObject();
		}
	}

	public class JSONData : JSONNode
	{
		private readonly string text;
		private readonly int number;
		private readonly bool isNumber;

		public JSONData(string value)
		{
			text = value;
		}

		public JSONData(int value)
		{
			number = value;
			isNumber = true;
		}

		internal override void Write(Utf8JsonWriter writer)
		{
			if (isNumber)
				writer.WriteNumberValue(number);
			else if (text == null)
				writer.WriteNullValue();
			else
				writer.WriteStringValue(text);
		}
	}
}
