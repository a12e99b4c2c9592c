// Stand-in for Unity's engine part JsonUtility (plain, nothing drawn): Newtonsoft.Json with Unity's rules: fields only
// (public or [SerializeField], not [NonSerialized]), no properties; numbers and bools in the JSON go into string fields
// as their text; on writing, a null string is "", a null list/array empty, a null [Serializable] class a new instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    /// <summary>
    /// Both directions share one Newtonsoft settings object: the FieldsOnly resolver takes fields
    /// from Wiring and gives each a UnityValues provider, which fills nulls on writing, and
    /// FromJson then runs Normalize over the result, down to ten nested levels.
    /// </summary>
    public static class JsonUtility
    {
        sealed class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                foreach (FieldInfo f in Wiring.SerializedFields(objectType)) members.Add(f);
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                FieldInfo f = member as FieldInfo;
                if (f != null) p.ValueProvider = new UnityValues(f);
                return p;
            }
        }

        sealed class UnityValues : IValueProvider
        {
            readonly FieldInfo m_Field;
            public UnityValues(FieldInfo field) { m_Field = field; }
            public void SetValue(object target, object value) { m_Field.SetValue(target, value); }

            public object GetValue(object target) { return m_Field.GetValue(target) ?? Wiring.NewValue(m_Field.FieldType, 0); }
        }

        sealed class StringFromAny : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return objectType == typeof(string); }
            public override bool CanWrite { get { return false; } }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) { throw new NotSupportedException(); }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                switch (reader.TokenType)
                {
                    case JsonToken.Null: return null;
                    case JsonToken.String: return (string)reader.Value;
                    case JsonToken.Boolean: return (bool)reader.Value ? "true" : "false";
                    case JsonToken.Integer:
                    case JsonToken.Float: return Convert.ToString(reader.Value, CultureInfo.InvariantCulture);
                    default: return JToken.Load(reader).ToString(Formatting.None);
                }
            }
        }

        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            Converters = { new StringFromAny() },
            FloatParseHandling = FloatParseHandling.Decimal,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            Culture = CultureInfo.InvariantCulture,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Nothing checks the type here, so Newtonsoft also reads a top-level array or a
            // primitive, which Unity's JsonUtility rejects with an ArgumentException.
            object result = JsonConvert.DeserializeObject(json, type, s_Settings);
            if (result != null) Normalize(result, 0);
            return result;
        }

        // As Unity's serializer leaves them: no null string, list, array or [Serializable] class in the result.
        static void Normalize(object o, int depth)
        {
            if (depth > 10) return;
            foreach (FieldInfo f in Wiring.SerializedFields(o.GetType()))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                object v = f.GetValue(o);
                if (v == null)
                {
                    v = Wiring.NewValue(f.FieldType, depth + 1);
                    if (v != null) f.SetValue(o, v);
                    continue;
                }
                if (Wiring.IsSerializableClass(v.GetType())) Normalize(v, depth + 1);
                else if (v is IList && !(v is string))
                    foreach (object e in (IList)v)
                        if (e != null && Wiring.IsSerializableClass(e.GetType())) Normalize(e, depth + 1);
            }
        }
    }
}
