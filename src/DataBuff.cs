/*
 * Loads buff definitions from JSON into a map keyed by each top-level key, and serves their fields
 * by that key. Most accessors index the map directly, so an unknown id throws
 * KeyNotFoundException. The name, description and add getters return null only when the id itself
 * is null. buffGetStrValue formats the stored value according to the buff's mode.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Every string field except buffId is trimmed, and duration comes from the "last" field through
/// HelperUtils.hlpObjectToLong.
/// </summary>
public class BuffInfo
{
    public readonly string buffId;
    public readonly string itemNameKey;
    public readonly string itemDescKey;
    public readonly string itemIcon;
    public readonly string assets;
    public readonly string attachpoint;
    public readonly string effectKey;
    public readonly string mode;
    public readonly string value;
    public readonly string add;
    public readonly long duration;

    public BuffInfo(object itmJsData)
    {
        SimpleJson.JsonObject jo = itmJsData as SimpleJson.JsonObject;
        buffId = jo["id"].ToString();
        itemNameKey = jo["name"].ToString().Trim();
        itemDescKey = jo["desp"].ToString().Trim();
        itemIcon = jo["icon"].ToString().Trim();
        assets = jo["assets"].ToString().Trim();
        attachpoint = jo["attachpoint"].ToString().Trim();
        effectKey = jo["effectkey"].ToString().Trim();
        mode = jo["mode"].ToString().Trim();
        value = jo["value"].ToString().Trim();
        add = jo["add"].ToString().Trim();
        duration = HelperUtils.hlpObjectToLong(jo["last"]);
    }
}
public class DataBuff : JsonDataObjBase
{
    /// <summary>
    /// The map is keyed by the top-level JSON key, not by the entry's "id" field, so lookups must
    /// use that key.
    /// </summary>
    Dictionary<string, BuffInfo> dataBuffs = new Dictionary<string, BuffInfo>();
    public DataBuff() { }
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
        {
            // A repeated key replaces the earlier BuffInfo.
            dataBuffs[kvp.Key] = new BuffInfo(kvp.Value);
        }
    }
    public BuffInfo buffGet(string buffId)
    {
        return dataBuffs[buffId];
    }
    /// <summary>
    /// Returns a new list in dictionary enumeration order, so changing it does not touch the stored
    /// map.
    /// </summary>
    public List<BuffInfo> buffGet()
    {
        List<BuffInfo> ret = new List<BuffInfo>();
        foreach (KeyValuePair<string, BuffInfo> info in dataBuffs)
        {
            ret.Add(info.Value);
        }
        return ret;
    }
    public string buffGetAsset(string buffId)
    {
        return dataBuffs[buffId].assets;
    }
    public string buffGetAttachPoint(string buffId)
    {
        return dataBuffs[buffId].attachpoint;
    }
    public string buffGetEffect(string buffId)
    {
        return dataBuffs[buffId].effectKey;
    }
    public string buffGetStrValue(string buffId)
    {
        BuffInfo dt = dataBuffs[buffId];
        //if the mode is value
        if(dt.mode.Equals("N"))
        {
            return dt.value;
        }
        else//if the mode is percent
        {
            return string.Format("{0}%", int.Parse(dt.value) / 10f);
        }
    }


    /// <summary>
    /// get the state name that need to be displayed in hero show panel
    /// </summary>
    public string buffGetBuffName(string buffId)
    {
        string ret = null;
        // This guards only against a null id, so a non-null unknown id still throws
        // KeyNotFoundException.
        if(buffId!=null)
        {
            ret = dataBuffs[buffId].itemNameKey;
        }
        return ret;
    }


    /// <summary>
    /// get the icon of hero show panel that need to be displayed
    /// </summary>
    public string buffGetIcon(string buffId)
    {
        return dataBuffs[buffId].itemIcon;
    }

    /// <summary>
    /// get the duration of the effect in client
    /// </summary>
    public long buffGetDuration(string buffId)
    {
        return dataBuffs[buffId].duration;
    }

    /// <summary>
    /// get the description of the buff in hero show panel via pressing buff icon
    /// </summary>
    public string buffGetBuffDesckey(string buffId)
    {
        string ret = null;
        // As in buffGetBuffName, only a null id yields null.
        if (buffId != null)
        {
            ret = dataBuffs[buffId].itemDescKey;
        }
        return ret;
    }
    public string buffGetAdd(string buffNo)
    {
        string ret = null;
        // As in buffGetBuffName, only a null id yields null.
        if (buffNo != null)
        {
            ret = dataBuffs[buffNo].add;
        }
        return ret;
    }
}
