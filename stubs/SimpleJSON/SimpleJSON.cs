// Stand-in for SimpleJSON (the single-file JSON library): a small working parser on System.Text.Json with the
// members the game calls. Text that is not JSON throws on Parse; a missing key reads as null/0.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}

	public class JSONNode : IEnumerable
	{
		protected string m_Value;
		protected bool m_IsString;

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
				return From(doc.RootElement);
		}

		private static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass obj = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject())
					obj.m_Dict[p.Name] = From(p.Value);
				return obj;
			case JsonValueKind.Array:
				JSONArray arr = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					arr.m_List.Add(From(item));
				return arr;
			case JsonValueKind.String:
				return new JSONNode { m_Value = e.GetString(), m_IsString = true };
			case JsonValueKind.Null:
				return new JSONNode { m_Value = "null" };
			default:
				return new JSONNode { m_Value = e.GetRawText() };
			}
		}

		/// <summary>A key that isn't there gives an empty node: null as text, 0 as a number.</summary>
		public virtual JSONNode this[string aKey] { get { return new JSONNode(); } }
		/// <summary>
		/// On a node that is neither array nor object, both indexers give an empty node here;
		/// SimpleJSON's base node returns null.
		/// </summary>
		public virtual JSONNode this[int aIndex] { get { return new JSONNode(); } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return m_Value ?? string.Empty; } }

		public virtual int AsInt
		{
			get
			{
				int v;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
			}
		}

		public virtual JSONArray AsArray { get { return this as JSONArray ?? (m_Value == null && !(this is JSONClass) ? new JSONArray() : null); } }

		public virtual IEnumerator GetEnumerator()
		{
			yield break;
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null || d.GetType() == typeof(JSONNode) && d.m_Value == null ? null : d.Value;
		}

		public override string ToString()
		{
			return m_IsString ? JsonSerializer.Serialize(m_Value) : (m_Value ?? "null");
		}
	}

	public class JSONArray : JSONNode
	{
		internal List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex] { get { return aIndex < 0 || aIndex >= m_List.Count ? new JSONNode() : m_List[aIndex]; } }
		public override int Count { get { return m_List.Count; } }
		public override string Value { get { return string.Empty; } }

		public override IEnumerator GetEnumerator()
		{
			foreach (JSONNode n in m_List)
				yield return n;
		}

		public override string ToString()
		{
			return "[" + string.Join(",", m_List) + "]";
		}
	}

	public class JSONClass : JSONNode
	{
		internal Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey] { get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONNode(); } }
		public override int Count { get { return m_Dict.Count; } }
		public override string Value { get { return string.Empty; } }

		public override IEnumerator GetEnumerator()
		{
			foreach (KeyValuePair<string, JSONNode> n in m_Dict)
				yield return n;
		}

		public override string ToString()
		{
			List<string> parts = new List<string>();
			foreach (KeyValuePair<string, JSONNode> n in m_Dict)
				parts.Add(JsonSerializer.Serialize(n.Key) + ":" + n.Value.ToString());
			return "{" + string.Join(",", parts) + "}";
		}
	}
}
