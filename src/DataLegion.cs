/*
 * Reads legion level rows into LegionInfo entries and looks them up by numeric level. The lookup
 * converts the level to its decimal text, so it relies on the JSON keys matching each row's "id".
 * When no row exists for a level, GetLegionInfo falls back to the row of the highest level, so a
 * request past the end of the table returns the top row.
 */
using UnityEngine;
using System.Collections.Generic;

public class LegionInfo
{
    public readonly int legionlv;
    public readonly long lvcost;
    public readonly int maxmember;
    public readonly int maxAdjutant;
    public readonly int maxSecretary;
    public readonly int equipadd;
    public readonly int expadd;
    public readonly int dollaradd;
    public readonly int scoreadd;
    public readonly string legionlvicon;
    public LegionInfo( object leJsData )
    {
        SimpleJson.JsonObject jsd = leJsData as SimpleJson.JsonObject;
        this.legionlv = int.Parse( jsd["id"].ToString() );
        // The level-up cost is parsed as long, so values beyond the int range load without
        // overflow.
        this.lvcost = long.Parse( jsd["lvcost"].ToString() );
        this.maxmember = int.Parse(jsd["maxmember"].ToString() );
        this.maxAdjutant = int.Parse( jsd["dleadernum"].ToString() );
        this.maxSecretary = int.Parse( jsd["secretarynum"].ToString() );
        this.equipadd = int.Parse( jsd["equipadd"].ToString() );
        this.expadd = int.Parse(jsd["expadd"].ToString() );
        this.dollaradd = int.Parse(jsd["dollaradd"].ToString());
        this.scoreadd = int.Parse(jsd["scoreadd"].ToString());
        this.legionlvicon = jsd["legionlvicon"].ToString();
    }
}

public class DataLegion : JsonDataObjBase
{
    public DataLegion()
    {
        
    }
    Dictionary<string, LegionInfo> dataLegion = new Dictionary<string ,LegionInfo >();

    public override void jsdInit( string key , SimpleJson.JsonObject jsd )
    {
        foreach (KeyValuePair<string, object> item in jsd)
        {            
            dataLegion[item.Key] = new LegionInfo( item.Value );
        }
    }

    /// <summary>
    /// For example, with rows 1 to 10 loaded, GetLegionInfo(12) returns row 10. With no rows
    /// loaded, getlegionMaxLv returns 0, and looking up key "0" throws KeyNotFoundException.
    /// </summary>
    public LegionInfo GetLegionInfo(int legionlv)
    {
        if (dataLegion.ContainsKey(legionlv.ToString()))
        {
            return dataLegion[legionlv.ToString()];
        }
        return dataLegion[getlegionMaxLv().ToString()];
    }

    /// <summary>
    /// Scans every row on each call and compares the parsed ids, not the keys. Returns 0 when the
    /// table is empty.
    /// </summary>
    public int getlegionMaxLv()
    {
        int lv = 0;
        foreach (var kvp in dataLegion)
        {
             if (kvp.Value.legionlv > lv)
            {
                lv = kvp.Value.legionlv;
            }
        }
        return lv;
    }
}
