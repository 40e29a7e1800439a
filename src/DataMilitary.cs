/*
 * Reads rank bands, each with an inclusive min and max, and maps a raw value to the id of the band
 * that contains it. MilitaryIdSelect and MilitaryMaxValue scan every band on each call.
 * GetALLMilitary builds a list sorted by numeric id on its first call and keeps returning that
 * same list afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class MilitaryInfo
{
    public readonly string militaryId;
    public readonly long militaryMin;
    public readonly long militaryMax;
    public readonly string militaryName;
    public readonly string militaryIcon;
    public MilitaryInfo(object itmJsData)
    {
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
        this.militaryId = jsd["id"].ToString();
        this.militaryMin =long.Parse(jsd["min"].ToString());
        this.militaryMax = long.Parse(jsd["max"].ToString());
        this.militaryName = jsd["name"].ToString();
        this.militaryIcon = jsd["icon"].ToString();
    }
}

public class DataMilitary : JsonDataObjBase
{
    public DataMilitary()
	{
	}
    Dictionary<string, MilitaryInfo> dataMilitary = new Dictionary<string, MilitaryInfo>();       
    public override void jsdInit(string key ,SimpleJson.JsonObject jsd )
    {
		foreach (KeyValuePair<string, object> kvp in jsd)
		{
			this.dataMilitary[kvp.Key] = new MilitaryInfo(kvp.Value);
		}
    }

    public MilitaryInfo MilitaryGet(string militaryId)
    {
        if (dataMilitary.ContainsKey(militaryId))
        {
            return dataMilitary[militaryId];
        }
        return null;
    }
    /// <summary>
    /// Throws KeyNotFoundException for an unknown id, unlike MilitaryGet.
    /// </summary>
    public string MilitaryIconName(string militaryId)
    {
        return this.dataMilitary[militaryId].militaryIcon;
    }

    /// <summary>
    /// Returns 0 when no bands are loaded.
    /// </summary>
    public long MilitaryMaxValue()
    {        
        long valueTmp = 0;
        foreach (KeyValuePair<string, MilitaryInfo> kvp in dataMilitary)
        {
            if (valueTmp < kvp.Value.militaryMax)
            {
                valueTmp = kvp.Value.militaryMax;
            }
        }
        return valueTmp;
    }
    
    /// <summary>
    /// For example, with band 1 as [0,99] and band 2 as [100,499]: 150 gives "2"; 800 is above
    /// every max and gives "2", the id with the largest max; -5 matches no band and gives "0". A
    /// value in a gap between bands also gives "0". When bands overlap, the first one the
    /// enumeration reaches wins.
    /// </summary>
    public string MilitaryIdSelect(long getmilitary)
    {
        string militaryIdTmp = "0";
        long MilitaryMax = 0;
        string MilitaryMaxId = "0";
        foreach (KeyValuePair<string, MilitaryInfo> kvp in dataMilitary)
        {
            if (MilitaryMax < kvp.Value.militaryMax)
            {
                MilitaryMaxId = kvp.Value.militaryId;
                MilitaryMax = kvp.Value.militaryMax;
            }
            if (getmilitary >= kvp.Value.militaryMin && getmilitary <= kvp.Value.militaryMax)
            {
                militaryIdTmp = kvp.Value.militaryId;
                break;
            }
        }
        // The early break cannot wrongly trigger this. MilitaryMax is updated before the range
        // test, so at a match it is at least that band's max, which is at least the value.
        if (getmilitary > MilitaryMax)
        {
            militaryIdTmp = MilitaryMaxId;
        }
        return militaryIdTmp;
    }

    /// <summary>
    /// Filled only while empty. Bands loaded by a later jsdInit call do not appear, and callers
    /// receive the cached list itself.
    /// </summary>
    List<MilitaryInfo> AllMilitaryMaps = new List<MilitaryInfo>();
    public List<MilitaryInfo> GetALLMilitary()
    {
        if(AllMilitaryMaps.Count <= 0){
            Dictionary<string, MilitaryInfo> MilitaryInfolist = dataMilitary;
            foreach (KeyValuePair<string, MilitaryInfo> kv in dataMilitary){
                AllMilitaryMaps.Add(kv.Value);
            }
            // Compares ids as numbers, so "10" sorts after "9" instead of before it.
            AllMilitaryMaps.Sort((MilitaryInfo x, MilitaryInfo y) =>
                {
                    if (HelperUtils.hlpObjectToLong(x.militaryId)  > HelperUtils.hlpObjectToLong(y.militaryId) )
                    {
                        return 1;
                    }
                    else if (HelperUtils.hlpObjectToLong(x.militaryId)  < HelperUtils.hlpObjectToLong(y.militaryId) )
                    {
                        return -1;
                    }
                    return 0;
            } );
        }
        return AllMilitaryMaps;
    }
}
