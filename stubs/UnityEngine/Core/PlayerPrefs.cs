// Stand-in for the Unity engine: PlayerPrefs, kept in <persistentDataPath>/PlayerPrefs.json
// (a JSON object: key -> [ "i" | "f" | "s", value ]), written at the end of any frame that changed it, on Save and on quit.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> s_Values;
        static string s_File;
        static bool s_Dirty;

        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (s_Values != null && file == s_File)
                    return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(file))
                {
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                    {
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            s_Values[p.Name] = new KeyValuePair<char, string>(p.Value[0].GetString()[0], p.Value[1].GetString());
                    }
                }
                return s_Values;
            }
        }

        static void Set(string key, char type, string value)
        {
            Values[key] = new KeyValuePair<char, string>(type, value);
            s_Dirty = true;
        }

        static string Get(string key, char type)
        {
            KeyValuePair<char, string> v;
            return Values.TryGetValue(key, out v) && v.Key == type ? v.Value : null;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, 's', value ?? "");
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only the overload with a default value is given here. Unity also has GetFloat(key),
        /// which returns 0 for a missing key.
        /// </summary>
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            s_Dirty = true;
        }

        public static void Save()
        {
            Dictionary<string, KeyValuePair<char, string>> values = Values;
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = true }))
                {
                    w.WriteStartObject();
                    foreach (KeyValuePair<string, KeyValuePair<char, string>> p in values)
                    {
                        w.WriteStartArray(p.Key);
                        w.WriteStringValue(p.Value.Key.ToString());
                        w.WriteStringValue(p.Value.Value);
                        w.WriteEndArray();
                    }
                    w.WriteEndObject();
                }
                string tmp = s_File + ".tmp";
                File.WriteAllBytes(tmp, ms.ToArray());
                File.Move(tmp, s_File, true);
            }
            s_Dirty = false;
        }

        // A new device (EngineHost.PersistentDataPath set): its prefs are read from its own folder, even where an
        // earlier device had the same one.
        internal static void Forget()
        {
            s_Values = null;
            s_File = null;
            s_Dirty = false;
        }

        internal static void SaveIfChanged()
        {
            if (s_Dirty)
                Save();
        }
    }
}
