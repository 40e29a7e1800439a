// Stand-in for the MiniJSON plugin: JSON text to Hashtable/ArrayList trees and back, parsed and written with System.Text.Json.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// Decoded values are Hashtable for objects, ArrayList for arrays, string, bool, null, and double
/// for every number. Text that is not valid JSON decodes to null.
/// </summary>
public class MiniJSON
{
    private static readonly JsonDocumentOptions readOptions = new JsonDocumentOptions
    {
        AllowTrailingCommas = true,
        CommentHandling = JsonCommentHandling.Skip,
    };

    public static object jsonDecode(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            using (JsonDocument document = JsonDocument.Parse(json, readOptions))
            {
                return FromElement(document.RootElement);
            }
        }
        catch (JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// Dictionaries become objects (keys as text), other collections arrays, numbers are written
    /// in invariant form; any other value is written as its text.
    /// </summary>
    public static string jsonEncode(object json)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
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
                Hashtable table = new Hashtable();
                foreach (JsonProperty property in element.EnumerateObject())
                {
                    table[property.Name] = FromElement(property.Value);
                }
                return table;
            case JsonValueKind.Array:
                ArrayList list = new ArrayList();
                foreach (JsonElement item in element.EnumerateArray())
                {
                    list.Add(FromElement(item));
                }
                return list;
            case JsonValueKind.String:
                return element.GetString();
            case JsonValueKind.Number:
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
        else if (value is IDictionary)
        {
            writer.WriteStartObject();
            foreach (DictionaryEntry entry in (IDictionary)value)
            {
                writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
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
        else if (value is float)
        {
            writer.WriteNumberValue((float)value);
        }
        else if (value is double)
        {
            writer.WriteNumberValue((double)value);
        }
        else if (value is decimal)
        {
            writer.WriteNumberValue((decimal)value);
        }
        else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
        {
            writer.WriteNumberValue(Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }
        else if (value is ulong)
        {
            writer.WriteNumberValue((ulong)value);
        }
        else
        {
            writer.WriteStringValue(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}

/// <summary>
/// The MiniJSON calls as extension methods of the text to decode or the table to encode.
/// </summary>
public static class MiniJsonExtensions
{
    public static string toJson(this Hashtable obj)
    {
        return MiniJSON.jsonEncode(obj);
    }

    /// <summary>
    /// Null when the text is not a JSON array.
    /// </summary>
    public static ArrayList arrayListFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as ArrayList;
    }

    /// <summary>
    /// Null when the text is not a JSON object.
    /// </summary>
    public static Hashtable hashtableFromJson(this string json)
    {
        return MiniJSON.jsonDecode(json) as Hashtable;
    }
}
