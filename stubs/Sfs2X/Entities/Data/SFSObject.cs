// Stand-in for the SmartFoxServer 2X client API (Sfs2X): SFSObject, a real typed key/value store (insertion order kept).
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Sfs2X.Entities.Data
{
    /// <summary>
    /// Values are stored untyped; a later Put replaces a key's value but keeps its first position
    /// in order, and a missing key reads as null, 0 or false.
    /// </summary>
    public class SFSObject : ISFSObject
    {
        private readonly Dictionary<string, object> data = new Dictionary<string, object>();
        private readonly List<string> order = new List<string>();

        public SFSObject() { }

        private void Put(string key, object val)
        {
            if (!data.ContainsKey(key)) order.Add(key);
            data[key] = val;
        }

        private object Get(string key)
        {
            object val;
            return data.TryGetValue(key, out val) ? val : null;
        }

        public void PutUtfString(string key, string val) { Put(key, val); }
        public void PutText(string key, string val) { Put(key, val); }
        public void PutBool(string key, bool val) { Put(key, val); }
        public void PutInt(string key, int val) { Put(key, val); }

        public string GetUtfString(string key) { return (string)Get(key); }
        public string GetText(string key) { return (string)Get(key); }
        public bool GetBool(string key)
        {
            object val = Get(key);
            return val != null && (bool)val;
        }

        public int GetInt(string key)
        {
            object val = Get(key);
            return val == null ? 0 : (int)val;
        }

        public string ToJson()
        {
            JObject o = new JObject();
            foreach (string key in order) o[key] = data[key] == null ? JValue.CreateNull() : JToken.FromObject(data[key]);
            return o.ToString(Formatting.None);
        }

        // A copy of the values (the stand-in server keeps what was sent, as the real client serializes on Send).
        internal SFSObject Copy()
        {
            SFSObject copy = new SFSObject();
            foreach (string key in order) copy.Put(key, data[key]);
            return copy;
        }

        internal static SFSObject CopyOf(ISFSObject source)
        {
            SFSObject sfs = source as SFSObject;
            return sfs != null ? sfs.Copy() : new SFSObject();
        }
    }
}
