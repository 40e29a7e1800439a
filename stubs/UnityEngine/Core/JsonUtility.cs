// Stand-in for the Unity engine: JsonUtility, the field serializer (public and [SerializeField] fields of
// serializable types; arrays, List<T>, nested [Serializable] classes; no properties, no dictionaries).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null)
                return "";
            StringBuilder sb = new StringBuilder();
            WriteObject(sb, obj, 0);
            return sb.ToString();
        }

        public static T FromJson<T>(string json)
        {
            return (T)FromJson(json, typeof(T));
        }

        internal static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
                return null;
            object obj = Cloner.New(type);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        /// <summary>
        /// Internal in this stub, whereas Unity's JsonUtility.FromJsonOverwrite is public.
        /// </summary>
        internal static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (objectToOverwrite == null)
                throw new ArgumentNullException("objectToOverwrite");
            if (string.IsNullOrEmpty(json))
                return;
            // Malformed text throws System.Text.Json's JsonException here, whereas Unity throws an
            // ArgumentException that reports a JSON parse error.
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new ArgumentException("JSON must represent an object type.");
                ReadInto(doc.RootElement, objectToOverwrite);
            }
        }

        // ---- reading ----

        static void ReadInto(JsonElement e, object obj)
        {
            foreach (FieldInfo f in Cloner.SerializedFields(obj.GetType()))
            {
                JsonElement v;
                if (e.TryGetProperty(f.Name, out v))
                    f.SetValue(obj, Read(v, f.FieldType, f.GetValue(obj)));
            }
        }

        static object Read(JsonElement v, Type t, object existing)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.Null:
                case JsonValueKind.Undefined:
                    return t.IsValueType ? existing : (t == typeof(string) ? "" : existing);
            }
            if (t == typeof(string))
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool))
                return v.ValueKind == JsonValueKind.True || (v.ValueKind == JsonValueKind.Number && v.GetDouble() != 0);
            if (t.IsEnum)
            {
                if (v.ValueKind == JsonValueKind.String)
                    return Enum.Parse(t, v.GetString(), true);
                return Enum.ToObject(t, v.GetInt64());
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (v.ValueKind == JsonValueKind.String)
                {
                    double d;
                    return double.TryParse(v.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                        ? Convert.ChangeType(d, t, CultureInfo.InvariantCulture) : existing;
                }
                if (v.ValueKind != JsonValueKind.Number)
                    return existing;
                if (t == typeof(long))
                    return v.GetInt64();
                if (t == typeof(ulong))
                    return v.GetUInt64();
                if (t == typeof(float) || t == typeof(double) || t == typeof(decimal))
                    return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                return Convert.ChangeType(Math.Truncate(v.GetDouble()), t, CultureInfo.InvariantCulture);
            }
            if (typeof(Object).IsAssignableFrom(t))
                return existing;
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                if (v.ValueKind != JsonValueKind.Array)
                    return existing;
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                List<object> items = new List<object>();
                foreach (JsonElement item in v.EnumerateArray())
                    items.Add(Read(item, et, et.IsValueType ? Activator.CreateInstance(et) : null));
                if (t.IsArray)
                {
                    Array a = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        a.SetValue(items[i], i);
                    return a;
                }
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object o in items)
                    list.Add(o);
                return list;
            }
            if (v.ValueKind != JsonValueKind.Object)
                return existing;
            object target = existing ?? Cloner.New(t);
            ReadInto(v, target);
            return target;
        }

        // ---- writing ----

        static void WriteObject(StringBuilder sb, object obj, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in Cloner.SerializedFields(obj.GetType()))
            {
                if (!first)
                    sb.Append(',');
                first = false;
                WriteString(sb, f.Name);
                sb.Append(':');
                WriteValue(sb, f.GetValue(obj), f.FieldType, depth + 1);
            }
            sb.Append('}');
        }

        static void WriteValue(StringBuilder sb, object v, Type t, int depth)
        {
            if (t == typeof(string))
            {
                WriteString(sb, (string)v ?? "");
                return;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                Object o = v as Object;
                sb.Append("{\"instanceID\":").Append(o != null ? o.GetInstanceID() : 0).Append('}');
                return;
            }
            if (t == typeof(bool))
            {
                sb.Append((bool)v ? "true" : "false");
                return;
            }
            if (t.IsEnum)
            {
                sb.Append(Convert.ToInt64(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                return;
            }
            if (t == typeof(float))
            {
                sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture));
                return;
            }
            if (t == typeof(double))
            {
                sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture));
                return;
            }
            if (t.IsPrimitive || t == typeof(decimal))
            {
                sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
                return;
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                sb.Append('[');
                bool first = true;
                if (v != null)
                {
                    foreach (object item in (IEnumerable)v)
                    {
                        if (!first)
                            sb.Append(',');
                        first = false;
                        WriteValue(sb, item, et, depth + 1);
                    }
                }
                sb.Append(']');
                return;
            }
            if (depth > 10)
            {
                sb.Append("{}");
                return;
            }
            WriteObject(sb, v ?? PrefabReader.DefaultValue(t, 0) ?? Cloner.New(t), depth);
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < 0x20)
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
