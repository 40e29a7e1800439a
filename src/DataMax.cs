/*
 * Reads named limit values into MaxInfo entries keyed by record key. Every getter indexes the
 * dictionary directly, so an unknown id throws KeyNotFoundException instead of returning a
 * default.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MaxInfo
{
    public readonly string Maxid;
    public readonly float Maxvalue;
    public readonly string Unit;
    public MaxInfo(object itmJsData)
    {
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
        this.Maxid = jsd["id"].ToString();
        // The invariant culture makes "1.5" parse as 1.5 even under a locale that uses a comma as
        // its decimal mark.
        this.Maxvalue = float.Parse(jsd["value"].ToString(), System.Globalization.CultureInfo.InvariantCulture); 
        this.Unit = jsd["Unit"].ToString().Trim();
    }
}

public class DataMax : JsonDataObjBase
{
    public DataMax()
    {
    }
    Dictionary<string, MaxInfo> dataMaxs = new Dictionary<string, MaxInfo>();
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> item in jsd)
        {
            dataMaxs[item.Key] = new MaxInfo(item.Value);
        }
    }
    
    public MaxInfo MaxGet(string MaxId)
    {
        return dataMaxs[MaxId];
    }

    public float MaxGetValue(string MaxId)
    {
        return dataMaxs[MaxId].Maxvalue;
    }

    /// <summary>
    /// Turns an empty Unit into null, so callers only need to check for one missing case.
    /// </summary>
    public string MaxGetUnit(string MaxId)
    {
        if (string.IsNullOrEmpty(dataMaxs[MaxId].Unit))
        {
            return null;
        }
        return dataMaxs[MaxId].Unit;
    }
}
