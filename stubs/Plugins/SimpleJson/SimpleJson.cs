// Stand-in for the SimpleJson plugin: JSON text to JsonObject/JsonArray trees and back, parsed and written with System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJson
{
    /// <summary>
    /// A JSON object: property names to values, in the order they were read or added. ToString
    /// gives the object back as JSON text.
    /// </summary>
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString()
        {
            return SimpleJson.SerializeObject(this);
        }
    }

    /// <summary>
    /// A JSON array. ToString gives the array back as JSON text.
    /// </summary>
    public class JsonArray : List<object>
    {
        public override string ToString()
        {
            return SimpleJson.SerializeObject(this);
        }
    }

    /// <summary>
    /// Values read from JSON are JsonObject, JsonArray, string, bool, null, long for a whole
    /// number written without a fraction or exponent that fits in 64 bits, and double for any
    /// other number. Invalid JSON throws.
    /// </summary>
    public static class SimpleJson
    {
        private static readonly JsonDocumentOptions readOptions = new JsonDocumentOptions
        {
            AllowTrailingCommas = true,
            CommentHandling = JsonCommentHandling.Skip,
        };

        private static readonly JsonSerializerOptions writeOptions = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public static object DeserializeObject(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json, readOptions))
            {
                return FromElement(document.RootElement);
            }
        }

        /// <summary>
        /// T is the tree type the text holds (JsonObject or JsonArray); other types are filled
        /// from the text by System.Text.Json.
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            object value = DeserializeObject(json);
            if (value == null || value is T)
            {
                return (T)value;
            }
            return JsonSerializer.Deserialize<T>(json, writeOptions);
        }

        /// <summary>
        /// Dictionaries become objects, other enumerables arrays; a plain object or struct is
        /// written with its public fields and properties.
        /// </summary>
        public static string SerializeObject(object json)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = writeOptions.Encoder }))
                {
                    Write(writer, json);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static object FromElement(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject obj = new JsonObject();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        obj[property.Name] = FromElement(property.Value);
                    }
                    return obj;
                case JsonValueKind.Array:
                    JsonArray array = new JsonArray();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        array.Add(FromElement(item));
                    }
                    return array;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    if (element.TryGetInt64(out whole))
                    {
                        return whole;
                    }
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        private static void Write(Utf8JsonWriter writer, object value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
            }
            else if (value is string)
            {
                writer.WriteStringValue((string)value);
            }
            else if (value is bool)
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (value is IDictionary<string, object>)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, object> pair in (IDictionary<string, object>)value)
                {
                    writer.WritePropertyName(pair.Key);
                    Write(writer, pair.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IDictionary)
            {
                writer.WriteStartObject();
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    writer.WritePropertyName(Convert.ToString(entry.Key, System.Globalization.CultureInfo.InvariantCulture));
                    Write(writer, entry.Value);
                }
                writer.WriteEndObject();
            }
            else if (value is IEnumerable)
            {
                writer.WriteStartArray();
                foreach (object item in (IEnumerable)value)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else
            {
                JsonSerializer.Serialize(writer, value, value.GetType(), writeOptions);
            }
        }
    }
}
