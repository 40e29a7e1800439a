/*
 * For the current channel only, builds a list of per-country price groups from a JSON table whose
 * keys are channel names and whose values are arrays of product rows. Rows are filtered by
 * ChannelHelper.instance.ptName and by the running platform. Each kept row becomes an IAP_Item
 * added to the IAP_Map for its country. GetIapMap returns the stored list for a key, or an empty
 * list when nothing was stored.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataIapChannel : JsonDataObjBase {

    public class IAP_Item
    {
        public string sku;
        public string price;
        public string pricevalue;
        public string iapid;
    }

    public class IAP_Map
    {
        public List<IAP_Item> item;
        public string country;
        public string currencySign;
    }


    private Dictionary<string, List<IAP_Map>> iapChannelDatas = new Dictionary<string, List<IAP_Map>>();

	public DataIapChannel()
	{
		
	}
	
	public override void jsdInit(string key, SimpleJson.JsonObject jsd) 
	{
        foreach (KeyValuePair<string, object> itr in jsd)
        {
            List<IAP_Map> itemMap = null;
            // Each value must be a List<object>, since the direct cast throws InvalidCastException
            // otherwise. The cast runs for every key, before the channel check inside the loop.
            List<object> pubInfos = (List<object>)itr.Value;
            for (int n = 0; n < pubInfos.Count; n++)
            {

                if (itr.Key != ChannelHelper.instance.ptName)
                    continue;

                SimpleJson.JsonObject data = (SimpleJson.JsonObject)pubInfos[n];

                string pl = data["platform"].ToString();

                // An empty platform field accepts the row on every platform. "android" or "ios"
                // keeps the row only when running on that platform, and any other value drops it.
                if(!string.IsNullOrEmpty(pl))
                {
                    Debug.Log(Application.platform);
                    bool isAndriod = ((Application.platform == RuntimePlatform.Android) && (pl == "android"));
                    bool isIos = ((Application.platform == RuntimePlatform.IPhonePlayer) && (pl == "ios"));
                    bool isChecked = isAndriod || isIos;
                    if (!isChecked)
                        continue;
                }

                IAP_Item item = new DataIapChannel.IAP_Item();
                item.price = data["pricedesc"].ToString();
                item.pricevalue = data["pricevalue"].ToString();
                item.iapid = data["iapid"].ToString();
                item.sku = data["productid"].ToString();
                string country = data["country"].ToString();

                // isNewAdd becomes true when the row joins an existing country group; while it
                // stays false, a new IAP_Map is created below.
                bool isNewAdd = false;
                if (iapChannelDatas.TryGetValue(itr.Key, out itemMap))
                {
                    for (int m = 0; m < itemMap.Count; m++)
                    {
                        if (itemMap[m].country == country)
                        {
                            isNewAdd = true;
                            itemMap[m].item.Add(item);
                        }
                    }
                }
                else
                {
                    itemMap = new List<IAP_Map>();
                    iapChannelDatas[itr.Key] = itemMap;
                }

                if (!isNewAdd)
                {
                    var mapinfo = new IAP_Map();
                    mapinfo.item = new List<IAP_Item>();
                    mapinfo.item.Add(item);
                    mapinfo.country = country;
                    // The currency sign comes from the first row for each country; later rows for
                    // that country do not change it.
                    mapinfo.currencySign = data["currentcycode"].ToString();

                    itemMap.Add(mapinfo);
                }
            }

        }
    }

    /// <summary>
    /// Returns the stored list itself, so the caller's changes affect the cached data. An unknown
    /// key gets a new empty list, which is not stored.
    /// </summary>
    public List<IAP_Map> GetIapMap(string platform)
    {
        List<IAP_Map> retVal = null;
        if (!iapChannelDatas.TryGetValue(platform, out retVal))
        {
            retVal = new List<IAP_Map>();
        }

        return retVal;
    }

}
