/*
 * Loads letter entries from JSON into a map keyed by each top-level key, with id, show and model
 * kept as strings.
 */
using System.Collections.Generic;

public class LettersInfo
{
    public readonly string id;
    public readonly string show;
    public readonly string model;


    public LettersInfo(object itmJsData)
    {
        SimpleJson.JsonObject jo = itmJsData as SimpleJson.JsonObject;
        id = jo["id"].ToString();
        show = jo["show"].ToString();
        model = jo["model"].ToString();
    }
}

public class DataCollect : JsonDataObjBase
{
    Dictionary<string, LettersInfo> dataLetters = new Dictionary<string, LettersInfo>();

    public DataCollect() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
            dataLetters[kvp.Key] = new LettersInfo(kvp.Value);
    }
    /// <summary>
    /// TryGetValue leaves data null for an unknown id, so this returns null instead of throwing,
    /// though a null id still throws ArgumentNullException.
    /// </summary>
    public LettersInfo lettersGet(string LettersId)
    {
        LettersInfo data = null;
        dataLetters.TryGetValue(LettersId, out data);
        return data;
    }

    /// <summary>
    /// Unlike lettersGet, this indexes directly and throws KeyNotFoundException for an unknown id.
    /// </summary>
    public string datGetModelPath(string collectno)
    {
        return dataLetters[collectno].model;
    }
}
