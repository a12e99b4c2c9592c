// Stand-in for SimpleJSON (real parsing, handed on to Newtonsoft.Json): JSON.Parse gives a JSONObject for object text;
// node["key"] of a missing key is an empty node whose Value is "" (as SimpleJSON's lazy creator); Value of a leaf is its text.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }

    public abstract class JSONNode
    {
        public virtual JSONNode this[string aKey]
        {
            get { return new JSONLeaf(""); }
        }

        public virtual string Value
        {
            get { return ""; }
        }

        /// <summary>
        /// ToString gives the bare Value here, so an object reads as "" and a string has no quotes.
        /// SimpleJSON's ToString writes the node out as JSON text.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }

        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null) return null;
            JToken token;
            try
            {
                JsonTextReader reader = new JsonTextReader(new StringReader(aJSON));
                reader.DateParseHandling = DateParseHandling.None;
                reader.FloatParseHandling = FloatParseHandling.Decimal;
                token = JToken.ReadFrom(reader);
            }
            catch (JsonException)
            {
                // Not JSON (an empty body, an HTML error page): SimpleJSON reads such text as one string token.
                return new JSONLeaf(aJSON.Trim());
            }
            return FromToken(token);
        }

        internal static JSONNode FromToken(JToken token)
        {
            JObject obj = token as JObject;
            if (obj != null)
            {
                JSONObject node = new JSONObject();
                foreach (JProperty property in obj.Properties()) node.Add(property.Name, FromToken(property.Value));
                return node;
            }
            JArray array = token as JArray;
            if (array != null)
            {
                JSONArray node = new JSONArray();
                foreach (JToken item in array) node.Add(FromToken(item));
                return node;
            }
            JValue value = (JValue)token;
            switch (value.Type)
            {
                case JTokenType.Null:
                    return new JSONLeaf("null");
                case JTokenType.Boolean:
                    return new JSONLeaf((bool)value.Value ? "true" : "false");
                case JTokenType.String:
                    return new JSONLeaf((string)value.Value);
                default:
                    return new JSONLeaf(System.Convert.ToString(value.Value, CultureInfo.InvariantCulture));
            }
        }
    }

    public class JSONObject : JSONNode
    {
        private readonly Dictionary<string, JSONNode> members = new Dictionary<string, JSONNode>();

        internal void Add(string aKey, JSONNode aItem)
        {
            members[aKey] = aItem;
        }

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                if (members.TryGetValue(aKey, out node)) return node;
                return base[aKey];
            }
        }
    }

    /// <summary>
    /// Items are stored but can't be read back, because there is no int indexer, Count or
    /// enumeration as SimpleJSON's JSONArray has. A string key gives the empty node.
    /// </summary>
    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> items = new List<JSONNode>();

        internal void Add(JSONNode aItem)
        {
            items.Add(aItem);
        }
    }

    // A string, number, bool or null value, or a missing key (empty text).
    internal class JSONLeaf : JSONNode
    {
        private readonly string text;

        internal JSONLeaf(string text)
        {
            this.text = text;
        }

        public override string Value
        {
            get { return text; }
        }
    }
}
