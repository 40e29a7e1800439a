/*
 * Loads coin-exchange entries whose dd and coin fields are parsed as integers, keyed by each
 * top-level JSON key. Single lookups index the map directly and throw on unknown keys. getAllDatas
 * returns every entry ordered by ascending dd.
 */
using System.Collections.Generic;

public class CoinexchangeInfo
{
    public readonly string CoinexchangeId;
    public readonly int Coinexchangedd;
    public readonly int Coinexchangecoin;

    public CoinexchangeInfo(object jsd)
    {
        SimpleJson.JsonObject jo = jsd as SimpleJson.JsonObject;
        CoinexchangeId = jo["id"].ToString().Trim();
        // int.Parse throws FormatException when dd or coin is not integer text.
        Coinexchangedd = int.Parse(jo["dd"].ToString().Trim());
        Coinexchangecoin = int.Parse(jo["coin"].ToString().Trim());
    }
}

public class DataCoinexchange : JsonDataObjBase
{
    Dictionary<string, CoinexchangeInfo> dataCoinexchange_ = new Dictionary<string, CoinexchangeInfo>();

    public DataCoinexchange() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> kvp in jsd)
            dataCoinexchange_[kvp.Key] = new CoinexchangeInfo(kvp.Value);
    }

    public CoinexchangeInfo CoinexchangeGetInfo(string coinexchangNo)
    {
        return dataCoinexchange_[coinexchangNo];
    }

    public int getCoinexchangedd(string coinexchangNo)
    {
        return dataCoinexchange_[coinexchangNo].Coinexchangedd;
    }

    public int getCoinexchangecoin(string coinexchangNo)
    {
        return dataCoinexchange_[coinexchangNo].Coinexchangecoin;
    }

    public List<CoinexchangeInfo> getAllDatas()
    {
        List<CoinexchangeInfo> ret = new List<CoinexchangeInfo>();

        // Entries are bucketed by dd so that equal dd values stay together, and keyList records
        // each distinct dd once.
        Dictionary<int, List<CoinexchangeInfo>> sortDictionary = new Dictionary<int, List<CoinexchangeInfo>>();
        List<int>keyList = new List<int>(); 

        foreach (CoinexchangeInfo info in dataCoinexchange_.Values)
        {
            if (!sortDictionary.ContainsKey(info.Coinexchangedd))
            {
                sortDictionary[info.Coinexchangedd] = new List<CoinexchangeInfo>();
                keyList.Add(info.Coinexchangedd);
            }
            sortDictionary[info.Coinexchangedd].Add(info); 
        }

        // Sorting the distinct dd values and appending their buckets in that order gives ascending
        // dd. For example, dd values 30, 10, 30 give the 10 entry first, then both 30 entries in
        // the order Values produced them.
        keyList.Sort();

        for (int i = 0; i < keyList.Count; i++)
        {
            ret.AddRange(sortDictionary[keyList[i]]); 
        }
        
        return ret; 
    }
     
}
