/*
 * Loads capture-mode settings from JSON into a map keyed by each top-level key and returns them by
 * that key. Radius and score are converted through HelperUtils rather than parsed here.
 */
using System.Collections.Generic;
public class BattleCaptureModInfo
{
    public readonly string id;
    public readonly string name;
    public readonly float radius;
    public readonly int scorelimit;

    public BattleCaptureModInfo(object itmJsData)
    {
        SimpleJson.JsonObject jo = itmJsData as SimpleJson.JsonObject;
        id = jo["id"].ToString();
        name = jo["name"].ToString();
        radius = HelperUtils.hlpObjectToFloat(jo["radius"]);
        // The score limit is read from the "score" field.
        scorelimit = HelperUtils.hlpObjectToInt(jo["score"]);
    }
}
public class DataCapture : JsonDataObjBase
{
    Dictionary<string, BattleCaptureModInfo> dataItems = new Dictionary<string, BattleCaptureModInfo>();

    public DataCapture() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
            dataItems[kvp.Key] = new BattleCaptureModInfo(kvp.Value);
    }
    /// <summary>
    /// Throws KeyNotFoundException for an id that jsdInit never loaded.
    /// </summary>
    public BattleCaptureModInfo getModInfo(string id)
    {
        return dataItems[id];
    }
}
