// Stand-in for the game server: the data tables it shares with the client (the "data" asset of the datafiles bundle,
// Assets/StreamingAssets/datafiles.pkg/data.json), read at start: prices, rewards, limits. A table is an object of
// rows by id; config rows hold their value as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
    public class Tables
    {
        readonly JsonElement root;

        public Tables(string file)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                root = doc.RootElement.Clone();
            }
            Log.Write("tables", "{0}", file);
        }

        // The repository's data.json: Assets beside the first TankClient.slnx upwards from the program's folder, then
        // from the working folder.
        public static string DefaultFile()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, "TankClient.slnx")))
                    {
                        return Path.Combine(d.FullName, "Assets", "StreamingAssets", "datafiles.pkg", "data.json");
                    }
                }
            }
            return Path.GetFullPath("data.json");
        }

        // The row of that id, or false when the table or the row is missing.
        public bool TryRow(string table, string id, out JsonElement row)
        {
            row = default(JsonElement);
            JsonElement rows;
            return id != null && root.TryGetProperty(table, out rows) && rows.ValueKind == JsonValueKind.Object && rows.TryGetProperty(id, out row);
        }

        // The rows of a table by id (none when it is missing).
        public IEnumerable<JsonProperty> Rows(string table)
        {
            JsonElement rows;
            if (root.TryGetProperty(table, out rows) && rows.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty row in rows.EnumerateObject())
                {
                    yield return row;
                }
            }
        }

        // The value of a config row, or null.
        public string Config(string key)
        {
            JsonElement row, value;
            return TryRow("config", key, out row) && row.TryGetProperty("value", out value) ? value.GetString() : null;
        }

        // The value of a config row as an int; 0 when missing.
        public int ConfigInt(string key)
        {
            int n;
            return int.TryParse(Config(key), out n) ? n : 0;
        }

        // A field of a row as an int: a number or the text of one; 0 when missing.
        public static int Int(JsonElement row, string field)
        {
            JsonElement value;
            if (!row.TryGetProperty(field, out value))
            {
                return 0;
            }
            int n;
            return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : int.TryParse(value.GetString(), out n) ? n : 0;
        }

        // A field of a row as text ("" when missing; a number as its text).
        public static string Text(JsonElement row, string field)
        {
            JsonElement value;
            if (!row.TryGetProperty(field, out value))
            {
                return string.Empty;
            }
            return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
        }

        // A field of a row that holds JSON, as JSON: a JSON text is parsed, anything else is taken as it is; an empty
        // text (a row with none, as an item without buffs) is none.
        public static JsonElement Json(JsonElement row, string field)
        {
            JsonElement value;
            if (!row.TryGetProperty(field, out value) || (value.ValueKind == JsonValueKind.String && value.GetString().Length == 0))
            {
                return default(JsonElement);
            }
            if (value.ValueKind != JsonValueKind.String)
            {
                return value;
            }
            using (JsonDocument doc = JsonDocument.Parse(value.GetString()))
            {
                return doc.RootElement.Clone();
            }
        }
    }
}
