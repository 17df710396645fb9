// Stand-in for the SimpleJSON library (JSONNode/JSONClass/JSONArray/JSON.Parse), handed on to Newtonsoft.Json.Linq.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode : IEnumerable
    {
        internal JToken Token;
        internal JSONNode(JToken token) { Token = token; }

        internal static JSONNode Wrap(JToken t) => t switch
        {
            null => null,
            JObject o => new JSONClass(o),
            JArray a => new JSONArray(a),
            _ => new JSONData(t),
        };

        public virtual JSONNode this[string key]
        {
            // A missing key, or a node that is not an object, gives null here. SimpleJSON instead
            // gives a lazy-creator node that compares equal to null.
            get => Token is JObject o ? Wrap(o[key]) : null;
            set { if (Token is JObject o) o[key] = value?.Token; }
        }
        public virtual JSONNode this[int index]
        {
            get => Token is JArray a && index >= 0 && index < a.Count ? Wrap(a[index]) : null;
            set { if (Token is JArray a) a[index] = value?.Token; }
        }
        public int Count => Token is JContainer c ? c.Count : 0;
        public string Value => Token is JValue v ? System.Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture) : Token?.ToString(Formatting.None);
        /// <summary>
        /// Text with a fraction, such as "3.7", gives 3 here through AsDouble, whereas SimpleJSON's
        /// AsInt gives 0 when int parsing fails.
        /// </summary>
        public int AsInt => int.TryParse(Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var i) ? i : (int)AsDouble;
        public double AsDouble => double.TryParse(Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;
        public JSONClass AsObject => this as JSONClass;
        public JSONArray AsArray => this as JSONArray;
        public IEnumerable<string> Keys => Token is JObject o ? o.Properties().Select(p => p.Name).ToList() : Enumerable.Empty<string>();

        public virtual void Add(string key, JSONNode item) { if (Token is JObject o) o[key] = item?.Token; }
        public void Clear() { if (Token is JContainer c) c.RemoveAll(); }
        public IEnumerator GetEnumerator() => (Token is JContainer c ? c.Children().Select(t => Wrap(t is JProperty p ? p.Value : t)) : Enumerable.Empty<JSONNode>()).GetEnumerator();

        public override string ToString() => Token?.ToString(Formatting.None);
        public static implicit operator string(JSONNode d) => d?.Value;
        public static implicit operator JSONNode(string s) => new JSONData(new JValue(s));
    }

    public class JSONClass : JSONNode
    {
        public JSONClass() : base(new JObject()) { }
        internal JSONClass(JObject o) : base(o) { }
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JArray a) : base(a) { }
    }

    public class JSONData : JSONNode
    {
        internal JSONData(JToken t) : base(t) { }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => JSONNode.Wrap(JToken.Parse(aJSON));
    }
}
