// Stand-in for Facebook.MiniJSON (the JSON helper shipped with the Facebook Unity SDK), written on System.Text.Json.
// Deserialize gives Dictionary<string,object> / List<object> / string / long / double / bool / null (null on bad JSON).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json)
		{
			if (json == null) return null;
			try {
				using (JsonDocument doc = JsonDocument.Parse (json)) return FromElement (doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		internal static object FromElement (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> d = new Dictionary<string, object> ();
				foreach (JsonProperty p in e.EnumerateObject ()) d [p.Name] = FromElement (p.Value);
				return d;
			case JsonValueKind.Array:
				List<object> l = new List<object> ();
				foreach (JsonElement i in e.EnumerateArray ()) l.Add (FromElement (i));
				return l;
			case JsonValueKind.String: return e.GetString ();
			case JsonValueKind.Number:
				long n;
				if (e.TryGetInt64 (out n)) return n;
				return e.GetDouble ();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}

		public static string Serialize (object obj)
		{
			using (MemoryStream ms = new MemoryStream ()) {
				using (Utf8JsonWriter w = new Utf8JsonWriter (ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
					Write (w, obj);
				return Encoding.UTF8.GetString (ms.ToArray ());
			}
		}

		static void Write (Utf8JsonWriter w, object o)
		{
			if (o == null) w.WriteNullValue ();
			else if (o is string || o is char || o is System.Enum) w.WriteStringValue (o.ToString ());
			else if (o is bool) w.WriteBooleanValue ((bool)o);
			else if (o is float || o is double || o is decimal) w.WriteRawValue (System.Convert.ToDouble (o).ToString ("R", CultureInfo.InvariantCulture));
			else if (o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long) w.WriteNumberValue (System.Convert.ToInt64 (o));
			else if (o is ulong) w.WriteNumberValue ((ulong)o);
			else if (o is IDictionary) {
				w.WriteStartObject ();
				foreach (DictionaryEntry kv in (IDictionary)o) {
					w.WritePropertyName (kv.Key.ToString ());
					Write (w, kv.Value);
				}
				w.WriteEndObject ();
			} else if (o is IEnumerable) {
				w.WriteStartArray ();
				foreach (object i in (IEnumerable)o) Write (w, i);
				w.WriteEndArray ();
			} else w.WriteStringValue (o.ToString ());
		}
	}
}
