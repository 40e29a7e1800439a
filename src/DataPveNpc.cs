/*
 * Reads PVE NPC records into PveNpcInfo entries keyed by record key. Only records whose type is
 * exactly "tank" get equipment arrays, parsed from JSON text under "equips" into chassis, turret
 * and paint entries. getEquips throws KeyNotFoundException for any other key and for every
 * non-tank NPC.
 */
using System.Collections.Generic;
using System;
using SimpleJson;

public class PveNpcInfo
{
    public readonly string npcId;
    public readonly string npcName;
    public readonly string npcDesc;
    public readonly string type;
    public readonly string icon;
    public readonly string properties;
    private Dictionary<string, object []> equips = new Dictionary<string, object[]>();
    public PveNpcInfo( object itmJsData )
    {
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
        this.npcId = jsd["id"].ToString();
        this.npcName = jsd["name"].ToString().Trim();
        this.npcDesc = jsd["desc"].ToString().Trim();
        this.type = jsd["type"].ToString().Trim();
        this.icon = jsd["icon"].ToString().Trim();
        // The comparison is exact and case-sensitive after trimming. "equips" holds JSON
        // serialized inside a string, which is why it is deserialized a second time here.
        if ( type == "tank" )
        {
            JsonObject equipsDict = SimpleJson.SimpleJson.DeserializeObject<JsonObject>( jsd["equips"].ToString().Trim() );
            this.equips["chassis"] = ( ( JsonArray )equipsDict["chassis"] ).ToArray();
            this.equips["turret"] = ( ( JsonArray )equipsDict["turret"] ).ToArray();
            this.equips["paint"] = ( ( JsonArray )equipsDict["paint"] ).ToArray();
        }
    }

    /// <summary>
    /// Returns the stored array itself, so changes made by a caller are visible to later callers.
    /// </summary>
    public object[] getEquips( string key )
    {
        return equips[key];
    }
}

public class DataPveNpc : JsonDataObjBase
{
    public DataPveNpc()
    {
    }
    Dictionary<string, PveNpcInfo> dataPveNpcs = new Dictionary<string, PveNpcInfo>();
    public override void jsdInit( string key , SimpleJson.JsonObject jsd )
    {
        foreach ( KeyValuePair<string , object> kvp in jsd )
        {
            dataPveNpcs[kvp.Key] = new PveNpcInfo( kvp.Value );
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown id. The overload with no argument copies every
    /// value into a new list on each call.
    /// </summary>
    public PveNpcInfo npcGet( string npcId )
    {
        return dataPveNpcs[npcId];
    }

    public List<PveNpcInfo> npcGet()
    {
        List<PveNpcInfo> infos = new List<PveNpcInfo>();
        foreach ( KeyValuePair<string, PveNpcInfo> kvp in dataPveNpcs )
        {
            infos.Add( kvp.Value );
        }
        return infos;
    }

    /// <summary>
    /// A null id returns null instead of throwing. An unknown non-null id still throws
    /// KeyNotFoundException.
    /// </summary>
    public string npcGetName( string npcId )
    {
        string ret = null;
        if ( npcId != null )
        {
            ret = dataPveNpcs[npcId].npcName;
        }
        return ret;
    }

    public string npcGetNpcDesckey( string npcId )
    {
        string ret = null;
        if ( npcId != null )
        {
            ret = dataPveNpcs[npcId].npcDesc;
        }
        return ret;
    }

    public string npcGetIcon( string npcId )
    {
        string icon = null;
        if ( npcId != null )
        {
            icon = dataPveNpcs[npcId].icon;
        }
        return icon;
    }
}
