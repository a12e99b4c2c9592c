// Stand-in for Unity's engine part PlayerPrefs (plain, nothing drawn): int/float/string values kept in the JSON file
// PlayerPrefs.json under Application.persistentDataPath, loaded lazily and saved on each change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                string file = FilePath;
                if (s_Values != null && s_File == file) return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(file))
                {
                    foreach (KeyValuePair<string, JToken> p in JObject.Parse(File.ReadAllText(file)))
                    {
                        if (p.Value.Type == JTokenType.Integer) s_Values[p.Key] = (int)p.Value;
                        else if (p.Value.Type == JTokenType.Float) s_Values[p.Key] = (float)p.Value;
                        else if (p.Value.Type == JTokenType.String) s_Values[p.Key] = (string)p.Value;
                    }
                }
                return s_Values;
            }
        }

        static void Write()
        {
            JObject o = new JObject();
            foreach (KeyValuePair<string, object> p in Values) o[p.Key] = JToken.FromObject(p.Value);
            File.WriteAllText(FilePath, o.ToString());
        }

        /// <summary>
        /// Each set rewrites the whole file at once, while Unity keeps changes in memory until Save
        /// or a normal quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Write(); }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }

        public static void DeleteAll() { Values.Clear(); Write(); }

        public static void Save() { Write(); }

        internal static void ResetCache() { s_Values = null; s_File = null; }
    }
}
