/*
 * Keeps in-app purchase products in several maps, one per table key passed to jsdInit, such as
 * "iap" or "iap_" followed by a currency code, along with each map's product ids in load order.
 * curIapMapKey chooses which map every getter reads. resetIapMap switches it and reports the
 * chosen key to Lua through LuaFramework.Util.CallMethodP. Most getters index the current map
 * directly and throw on an unknown id, while IapGetInfo, IapGetInfoByPostfix and IapGetInfoBySKU
 * return null. getAllDatas returns the current products ordered by their idx field.
 */
using UnityEngine;
using System.Collections.Generic;

public class IapInfo
{
    public string IapId;
	public int idx;
    public string IapIcon;
    public float Iapdollar;
    public string IapItemno;
    public string IapName;
    public int Iapmoney;
    public string iapPriceDesc;
    public int IapOff;
    public int IapDDCount;
    public float currencyValue;
    public string currencyCode = "USD";
    public string currencySymbol = "$";
    public string sku;
    public string skuDesc;
    public string IapClientType;
    public int vipexp;
    public int isactive;

    /// <summary>
    /// Numeric fields use int.Parse and float.Parse on the trimmed text; these throw
    /// FormatException for non-numeric text, and float.Parse follows the current culture's decimal
    /// separator.
    /// </summary>
    public IapInfo(object jsd)
    {
        SimpleJson.JsonObject jsonOb = jsd as SimpleJson.JsonObject;
        IapId = jsonOb["id"].ToString().Trim();
		idx = int.Parse(jsonOb["idx"].ToString().Trim());
        IapIcon = jsonOb["icon"].ToString().Trim();
        Iapdollar = float.Parse(jsonOb["dollar"].ToString().Trim());
        IapName = jsonOb["name"].ToString().Trim();
        IapItemno = jsonOb["itemno"].ToString().Trim();
        Iapmoney = int.Parse(jsonOb["money"].ToString().Trim());
        IapOff = int.Parse(jsonOb["off"].ToString().Trim());
        IapDDCount = int.Parse(jsonOb["count"].ToString().Trim());
        IapClientType = jsonOb["client_type"].ToString().Trim();
        vipexp = int.Parse(jsonOb["vipexp"].ToString().Trim());
        isactive = int.Parse(jsonOb["isactive"].ToString().Trim());

    }
}

/// <summary>
/// 购物配置数据
/// </summary>
public class DataIap : JsonDataObjBase
{
    /// <summary>
    /// The outer key is the table key given to jsdInit; the inner key is the trimmed property name
    /// of each product.
    /// </summary>
    private Dictionary<string, Dictionary<string, IapInfo>> dataIpa_ = new Dictionary<string, Dictionary<string, IapInfo>>();
    /// <summary>
    /// Product ids per table key, in the order jsdInit enumerated them; IapGetInfoBySKU walks them
    /// in this order.
    /// </summary>
    private Dictionary<string, List<string>> productIds = new Dictionary<string, List<string>>();
    /// <summary>
    /// Must name a loaded table before any getter runs, because getCurIapMap indexes dataIpa_ with
    /// it and throws otherwise.
    /// </summary>
    private string curIapMapKey = "iap";

    public DataIap()
    {

	}

    /// <summary>
    /// Each call builds a fresh map and id list for its key, replacing anything an earlier call
    /// stored under the same key.
    /// </summary>
    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        IapInfo cki = null;

        Dictionary<string, IapInfo> itemMap = new Dictionary<string, IapInfo>();
        List<string> productIdList = new List<string>();
        foreach (KeyValuePair<string, object> itm in jsd)
        {
            cki = new IapInfo(itm.Value);
            // The map is keyed by the trimmed property name, while productIds stores the record's
            // own id field.
            itemMap[itm.Key.Trim()] = cki;
            productIdList.Add(cki.IapId);
        }

        dataIpa_[key] = itemMap;
        productIds[key] = productIdList;
    }

    private Dictionary<string, IapInfo> getCurIapMap()
    {
        return dataIpa_[curIapMapKey];
    }

    /// <summary>
    /// A null or empty code returns to the default "iap" map. A code with no matching
    /// "iap_&lt;code&gt;" table leaves the current selection unchanged; for example, "EUR" selects
    /// "iap_EUR" only if that table was loaded. In every case the resulting key is passed to Lua.
    /// </summary>
    public void resetIapMap(string currencyCode)
    {
        if(string.IsNullOrEmpty(currencyCode))
        {
            curIapMapKey = "iap";
        }
        else
        {
            var key = string.Format("{0}_{1}", "iap", currencyCode);
            if(dataIpa_.ContainsKey(key))
            {
                curIapMapKey = key;
            }
        }
        LuaFramework.Util.CallMethodP("DataAccessor.iap_resetIapMap", curIapMapKey);
    }

    public string[] getCurProductIds()
    {
        return productIds[curIapMapKey].ToArray();
    }

    // 取全部IAP产品ID
    public string[] getIapProductIds()
    {
        if (productIds != null)
        {
            return getCurProductIds();
        }

        return null;
    }

	/// <summary>
	/// 依照NO获取IAP数据
	/// </summary>
	public IapInfo IapGetInfoByPostfix(string IpaNo)
	{
		if(string.IsNullOrEmpty(IpaNo))
		{
			return null;
		}

		// Only the text after the last dot is looked up, so "a.b.pack1" finds key "pack1". A
		// string with no dot is used whole, because Split then returns a single element.
		string[] ss = IpaNo.Split('.');
		if (ss.Length > 0)
		{
			string newIpaNo = ss[ss.Length - 1];
            var map = getCurIapMap();
            if (map.ContainsKey(newIpaNo))
			{
                return map[newIpaNo];
			}
		}

		return null;
	}

    /// <summary>
    /// 根据sku返回其对应数据
    /// </summary>
    public IapInfo IapGetInfoBySKU(string sku)
    {
        IapInfo result = null;
        Dictionary<string, IapInfo> localIapMap = getCurIapMap();
        // Walks product ids in load order and returns the first record whose sku equals the
        // argument, or null if none does. Ids that are not keys of the current map are skipped by
        // TryGetValue.
        string[] ids = getCurProductIds();
        for (int i = 0; i < ids.Length; ++i)
        {
            IapInfo info;
            if (localIapMap.TryGetValue(ids[i], out info))
            {
                if (info.sku == sku)
                {
                    result = info;
                    break;
                }
            }
        }
        return result;
    }
    
	public IapInfo IapGetInfo(string IpaNo)
	{
        var map = getCurIapMap();
        if (map.ContainsKey(IpaNo))
		{
            return map[IpaNo];
		}

		// The missing id is logged through Unity's Debug before null is returned.
		Debug.LogErrorFormat( "Miss iapno = {0}", IpaNo );
        return null;
	}

    public string getIapIcon(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].IapIcon;
    }

    public bool getIapIsactive(string iapno)
    {
        var map = getCurIapMap();
        return map[iapno].isactive > 0;
    }

    public float getIapDollar(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].Iapdollar;
    }

    public string getIapItemno(string IpaNo)
    {
        var map = getCurIapMap();
        // An empty itemno is returned as null, so callers only need to test for null.
        if( string.IsNullOrEmpty(map[IpaNo].IapItemno))
            return null;
        return map[IpaNo].IapItemno;
    }

    public int getIapmoney(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].Iapmoney;
    }

    public int getIapOff(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].IapOff;
    }

    public int getIpadd(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].IapDDCount;
    }

    public string getIpaType(string IpaNo)
    {
        var map = getCurIapMap();
        return map[IpaNo].IapClientType;
    }

	/// <returns>The all datas.</returns>
	public List<IapInfo> getAllDatas()
	{
		List<IapInfo> IapInfosList = new List<IapInfo>();
		// Records are grouped by idx, and the groups are emitted in ascending idx order; within a
		// group, the map's enumeration order is kept. Example: idx values 3, 1, 3 give the idx-1
		// record first, then both idx-3 records.
		Dictionary<int, List<IapInfo>> _IapInfosMap = new Dictionary<int, List<IapInfo>>();
		List<int> idxSorted = new List<int>();
        var map = getCurIapMap();
        foreach (IapInfo itm in map.Values)
		{
			if(!_IapInfosMap.ContainsKey(itm.idx))
			{
				_IapInfosMap[itm.idx] = new List<IapInfo>();
				idxSorted.Add(itm.idx);
			}
			
			_IapInfosMap[itm.idx].Add(itm);
		}

		idxSorted.Sort();
		foreach(int idx in idxSorted)
		{
			IapInfosList.AddRange(_IapInfosMap[idx]);
		}
		return IapInfosList;
	}
}
