/*
 * Maps resource keys to trimmed path strings loaded by jsdInit. bufGetPath returns the stored
 * path, or the key itself when no entry exists, so an unmapped key is used unchanged as a path.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

public class DataRes : JsonDataObjBase
{
    private Dictionary<string, string> dataRes_ = new Dictionary<string, string>();

    public DataRes()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            dataRes_[pitem.Key] = pitem.Value.ToString().Trim();
        }
    }

    public string bufGetPath(string resKey)
    {
        string outString;
        if (dataRes_.TryGetValue(resKey, out outString))
        {
            return outString;
        }
        else
        {
            return resKey;
        }
    }
}
