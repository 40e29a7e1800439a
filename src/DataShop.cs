/*
 * Loads shop entries from a JSON table into a dictionary keyed by shop number, then builds lookup
 * indexes over it. During jsdInit it indexes entries by item type, by required user level and by
 * shop type, and during jsdAllFinished it builds a skin index keyed by item number. Query methods
 * read these indexes or scan the main dictionary, and the two item-list queries regroup their
 * results by itemOrder. Getters that index the dictionary directly throw KeyNotFoundException for
 * an unknown shop number, while the ContainsKey or TryGetValue based ones return null, 0, false or
 * an empty string instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using UnityEngine;

//所有商店数据类

//活动商店的数据存在Active优化

/// <summary>
/// 商品信息
/// </summary>
public class DataShop : JsonDataObjBase
{
    /// <summary>
    /// key:shop key
    /// </summary>
    Dictionary<string, ShopItemInfo> dataItems_ = new Dictionary<string, ShopItemInfo>();

    /// <summary>
    /// dataItemsSorts_[key:item type][]
    /// </summary>
    Dictionary<string, List<string>> dataItemsSorts_ = new Dictionary<string, List<string>>();

    //商店类型：new-常驻商店  promotion-促销商店   limit-限时商店  festival-节日商店 active-活动商店  activity-限时活动商店
    Dictionary<string, List<string>> dataItemsByShopTypeSorts_ = new Dictionary<string, List<string>>();

    //玩家等级对应历练物品列表
    private Dictionary<int, List<string>> dataLvItemList = new Dictionary<int, List<string>>();

    /// <summary>
    /// 可出售皮肤的信息
    /// </summary>
    Dictionary<string, ShopItemInfo> dataSellSkinDic = new Dictionary<string, ShopItemInfo>();

    public DataShop()
    {
    }

    /// <summary>
    /// Each top-level JSON key becomes a shop number, and a repeated key overwrites the earlier
    /// entry. _datSort has to run after the loop because it fills the indexes from the whole
    /// dictionary.
    /// </summary>
    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (var obj in jsd)
        {
            dataItems_[obj.Key] = new ShopItemInfo(obj.Value);
        }
        _datSort();
    }

    /// <summary>
    /// The skin index is filled only at this later stage, so GetSellSkinDic and getSkinItemInfo see
    /// an empty dictionary until jsdAllFinished has run.
    /// </summary>
    public override void jsdAllFinished()
    {
        _datSkin();
    }
    /// <summary>
    /// Keeps entries whose item type is itm_type_uiskin and keys them by itemNo rather than by shop
    /// number. Dictionary.Add throws if two such entries share an itemNo.
    /// </summary>
    void _datSkin()
    {
        foreach (var kvp in dataItems_)
        {
            string sitem = HelperUtils.hlpGetItemType(kvp.Value.itemNo);

            if (sitem.Equals("itm_type_uiskin"))
                dataSellSkinDic.Add(kvp.Value.itemNo, kvp.Value);
        }
    }
    /// <summary>
    /// Returns the live index, so any change the caller makes alters it.
    /// </summary>
    public Dictionary<string, ShopItemInfo> GetSellSkinDic() { return dataSellSkinDic; }
    /// <summary>
    /// Returns null when the skin id has no sellable entry, because TryGetValue leaves sii at its
    /// default.
    /// </summary>
    public ShopItemInfo getSkinItemInfo(string skinid)
    {
        ShopItemInfo sii = null;
        dataSellSkinDic.TryGetValue(skinid, out sii);
        return sii;
    }

    #region 私有/protected方法（尽量把一些不想暴露给外部的方法暴露为私有/protected方法）

    /// <summary>
    /// 数据排序
    /// </summary>
    private void _datSort()
    {
        // One pass fills three indexes. A shop number goes once under its item type, once under
        // its userLvlimit, and once under each of its shop types, so an entry with types "new" and
        // "limit" appears in both lists. List order follows dictionary enumeration.
        foreach (var kvp in dataItems_)
        {
            string sitem = HelperUtils.hlpGetItemType(kvp.Value.itemNo);
            //item type sorting

            if (!dataItemsSorts_.ContainsKey(sitem))
            {
                dataItemsSorts_[sitem] = new List<string>();
            }

            dataItemsSorts_[sitem].Add(kvp.Key);

            //limit lv sorting
            int lv = kvp.Value.userLvlimit;
            if (!dataLvItemList.ContainsKey(lv))
                dataLvItemList[lv] = new List<string>();
            dataLvItemList[lv].Add(kvp.Key);

            string[] shopType = kvp.Value.getShopTypes();
            for (int i = 0; i < shopType.Length; i++)
            {
                if (!dataItemsByShopTypeSorts_.ContainsKey(shopType[i]))
                {
                    dataItemsByShopTypeSorts_[shopType[i]] = new List<string>();
                }
                dataItemsByShopTypeSorts_[shopType[i]].Add(kvp.Key);
            }
        }
    }

    /// <summary>
    /// Returns the live level index, which maps userLvlimit to shop numbers. No copy is made.
    /// </summary>
    public Dictionary<int, List<string>> getDatLimitLvList()
    {
        return dataLvItemList;
    }
    #endregion

    #region 外部方法

    /// <summary>
    /// Returns null, not an empty array, for an unknown item type. ToArray hands the caller a copy,
    /// so the index list itself is not exposed.
    /// </summary>
    public string[] datGetShopNosByType(string itemTypeId)
    {
        List<string> ret = null;
        if (dataItemsSorts_.TryGetValue(itemTypeId, out ret))
        {
            return ret.ToArray();
        }

        return null;
    }

    /// <summary>
    /// Scans every entry and keeps the keys whose shopTableKey Contains TabType. The keys are
    /// copied into an array before the loop. Returns an empty list when nothing matches.
    /// </summary>
    public List<string> datGetShopNosByTabType(string TabType)
    {

        List<string> shopnos = new List<string>();

        string[] arry = new string[dataItems_.Count];
        dataItems_.Keys.CopyTo(arry, 0);

        for (int i = 0; i < arry.Length; i++)
        {
            if (dataItems_[arry[i]].shopTableKey.Contains(TabType))
            {
                shopnos.Add(arry[i]);
            }
        }

        return shopnos;
    }


    //return：商店Item的信息
    public ShopItemInfo[] datGetShopItemsByItemType(string itemTypeId)//objType是itemNo的分类，"fmt_type_eqp：装备"；"itm_type_chess：棋子"
    {
        List<ShopItemInfo> shopItemInfoList = new List<ShopItemInfo>();
        List<ShopItemInfo> nTempShopItemInfoList = new List<ShopItemInfo>();
        // A null result from datGetShopNosByType leaves the candidate list empty, so this method
        // returns an empty array rather than null.
        string[] nShopnos = datGetShopNosByType(itemTypeId);

        if (nShopnos != null)
        {
            for (int i = 0; i < nShopnos.Length; i++)
            {
                nTempShopItemInfoList.Add(dataItems_[nShopnos[i]]);
            }
        }

        //排序：按itemOrder重新排列数据
        Dictionary<int, List<ShopItemInfo>> nSortDic = new Dictionary<int, List<ShopItemInfo>>();
        // Buckets items by itemOrder and sorts the distinct order values. Items with orders 3, 1,
        // 3 come out as the order-1 item followed by both order-3 items, and items sharing an
        // order keep their candidate order.
        List<int> nTempList = new List<int>();

        foreach (var shopItem in nTempShopItemInfoList)
        {
            if (!nSortDic.ContainsKey(shopItem.itemOrder))
            {
                nSortDic[shopItem.itemOrder] = new List<ShopItemInfo>();
                nTempList.Add(shopItem.itemOrder);
            }
            nSortDic[shopItem.itemOrder].Add(shopItem);
        }
        nTempList.Sort();

        foreach (var shoptypes in nTempList)
        {
            shopItemInfoList.AddRange(nSortDic[shoptypes]);
        }
        return shopItemInfoList.ToArray();
    }


    //return：商店Item的信息
    public ShopItemInfo[] datGetShopItemsByShopType(string shopType)
    {
        List<ShopItemInfo> shopItemInfoList = new List<ShopItemInfo>();
        List<ShopItemInfo> nTempShopItemInfoList = new List<ShopItemInfo>();
        List<string> nShopnos;
        // Produces the same result shape as datGetShopItemsByItemType, but the candidates come
        // from the shop type index. An unknown shop type yields an empty array.
        if (dataItemsByShopTypeSorts_.TryGetValue(shopType, out nShopnos))
        {
            for (int i = 0; i < nShopnos.Count; i++)
            {
                nTempShopItemInfoList.Add(dataItems_[nShopnos[i]]);
            }
        }

        //排序：按itemOrder重新排列数据
        Dictionary<int, List<ShopItemInfo>> nSortDic = new Dictionary<int, List<ShopItemInfo>>();
        List<int> nTempList = new List<int>();

        foreach (var shopItem in nTempShopItemInfoList)
        {
            if (!nSortDic.ContainsKey(shopItem.itemOrder))
            {
                nSortDic[shopItem.itemOrder] = new List<ShopItemInfo>();
                nTempList.Add(shopItem.itemOrder);
            }
            nSortDic[shopItem.itemOrder].Add(shopItem);
        }
        nTempList.Sort();

        foreach (var shoptypes in nTempList)
        {
            shopItemInfoList.AddRange(nSortDic[shoptypes]);
        }
        return shopItemInfoList.ToArray();
    }
    #endregion
    #region 外部方法

    /// <summary>
    /// Throws KeyNotFoundException for an unknown shop number.
    /// </summary>
    public int datGetUserLimit(string shopno)
    {
        return dataItems_[shopno].userLvlimit;
    }

    /// <summary>
    /// Resolves militaryid through the military table and returns its militaryMin. Returns 0 when
    /// either the shop number or the military record is missing.
    /// </summary>
    public long datGetMilitaryLimit(string shopno)
    {
        long military = 0;
        if (dataItems_.ContainsKey(shopno))
        {
            var mlt = DataAccessor.instance.mltGetData().MilitaryGet(dataItems_[shopno].militaryid);
            if (mlt != null)
                military = mlt.militaryMin;
        }
        return military;
    }

    public bool datIsLimitByGoldCup(string shopno)
    {
        bool result = false;
        // Any non-zero goldcuplimit counts as limited. Unknown shop numbers return false.
        if (dataItems_.ContainsKey(shopno) && dataItems_[shopno].goldcuplimit != 0)
        {
            result = true;
        }
        return result;
    }

    public bool datIsLimitByLGoldCup(string shopno)
    {
        bool result = false;
        // Applies the same rule as datIsLimitByGoldCup, but to lgoldcuplimit.
        if (dataItems_.ContainsKey(shopno) && dataItems_[shopno].lgoldcuplimit != 0)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 获取指定军衔的物品列表
    /// </summary>
    /// <param name="militaryId"></param>
    /// <returns></returns>
    public List<string> datGetAllMilitaryLimit(string militaryId)
    {
        // Collects the equipment icon of every entry with the given militaryid by looking its
        // itemNo up in the equipment table. The result holds one icon per matching entry,
        // duplicates included.
        List<string> militaryLimitList = new List<string>();
        string[] arry = new string[dataItems_.Count];
        dataItems_.Keys.CopyTo(arry, 0);
        for (int i = 0; i < dataItems_.Count; i++)
        {
            if (dataItems_[arry[i]].militaryid == militaryId)
            {
                // The icon is read without a null check, so the lookup must yield an equipment
                // record for every matching itemNo.
                var equip = DataAccessor.instance.eqpGetData().eqpGetEquip(dataItems_[arry[i]].itemNo);

                militaryLimitList.Add(equip.icon);

            }
        }
        return militaryLimitList;
    }

    public string[] datGetShopTypes(string shopno)
    {
        return dataItems_[shopno].getShopTypes();
    }


    /// <summary>
    /// Compares the entry's shop types to shopType by exact string match. Returns false for an
    /// unknown shop number.
    /// </summary>
    public bool datIsShopTypes(string shopno, string shopType)
    {
        bool isPromotionShop = false;
        if (dataItems_.ContainsKey(shopno))
        {
            string[] strs = dataItems_[shopno].getShopTypes();
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i] == shopType)
                {
                    isPromotionShop = true;
                    break;
                }
            }
        }
        return isPromotionShop;
    }

    public int datGetVipLimit(string shopno)
    {
        return dataItems_[shopno].viplimit;
    }

    /// <summary>
    /// Returns true only when activelimit equals exactly 1.
    /// </summary>
    public bool datGetActiveLimit(string shopno)
    {
        return dataItems_[shopno].activelimit == 1;
    }

    public int datGetScoreLimit(string shopno)
    {
        return dataItems_[shopno].usertermlv;
    }

    public Dictionary<int, ShopPrice> datGetPrice(string shopno, bool useDisCount = false)
    {
        // The discount is a percentage from hlpGetDisCount divided by 100, so 80 becomes 0.8.
        // Without useDisCount the factor stays 1 and prices are unchanged.
        float discount = 1.0f;
        if (useDisCount)
        {
            discount = HelperUtils.hlpObjectToFloat(HelperUtils.hlpGetDisCount(shopno)) / 100.0f;

        }

        Dictionary<int, ShopPrice> prices = new Dictionary<int, ShopPrice>();
        for (int i = 0; i < dataItems_[shopno].shopPrices.Length; i++)
        {
            ShopPrice shopPrice = new ShopPrice();
            shopPrice.validTime = dataItems_[shopno].shopPrices[i].validTime;
            shopPrice.priceType = dataItems_[shopno].shopPrices[i].priceType;
            // Scaled prices are rounded up: price 99 at an 80 discount gives 79.2, which becomes
            // 80.
            shopPrice.price = (int)System.Math.Ceiling(Convert.ToDecimal(discount * dataItems_[shopno].shopPrices[i].price));
            // Prices are keyed by validTime, so when two prices share a validTime only the later
            // one is kept.
            prices[shopPrice.validTime] = shopPrice;
        }

        return prices;
    }

    public ShopItemInfo datGetShopInfo(string shopno)
    {
        ShopItemInfo itemInfo;
        if (dataItems_.TryGetValue(shopno, out itemInfo))
        {
            return itemInfo;
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string, not null, for an unknown shop number.
    /// </summary>
    public string datGetItemno(string shopno)
    {
        string itemno = string.Empty;

        ShopItemInfo itemInfo;
        if (dataItems_.TryGetValue(shopno, out itemInfo))
        {
            itemno = itemInfo.itemNo;
        }

        return itemno;
    }

    /// <summary>
    /// Keeps entries unlocked at exactly curUserLimitLv and deduplicates them by localized item
    /// name. For each name, only the first entry in dictionary order survives.
    /// </summary>
    public ShopItemInfo[] datGetUserUnlockShops(int curUserLimitLv)
    {
        List<ShopItemInfo> shopItemList = new List<ShopItemInfo>();
        List<string> itemNames = new List<string>();
        foreach (var v in dataItems_)
        {
            if (v.Value.userLvlimit == curUserLimitLv)
            {
                string itemName = Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(v.Value.itemNo), false);
                if (!itemNames.Contains(itemName))
                {
                    itemNames.Add(itemName);
                    shopItemList.Add(v.Value);
                }
            }
        }
        return shopItemList.ToArray();
    }
    /// <summary>
    /// 获取超兵突破奖励
    /// </summary>
    public ShopItemInfo[] datGetUnlockShops(int curUserLimitLv)
    {
        // Uses the same level filter as datGetUserUnlockShops but skips the name deduplication, so
        // every matching entry is returned.
        List<ShopItemInfo> shopItemList = new List<ShopItemInfo>();
        foreach (var v in dataItems_)
        {
            if (v.Value.userLvlimit == curUserLimitLv)
            {
                shopItemList.Add(v.Value);
            }
        }
        return shopItemList.ToArray();
    }

    public string datGetAnimationShow(string shopno)
    {
        // Splits the field on commas and picks one part at random. Random.Range with int arguments
        // excludes the upper bound, so for "a,b,c" the index is 0, 1 or 2. An empty field yields a
        // single empty part.
        string[] animationShow = dataItems_[shopno].animationShow.Split(',');

        if (animationShow.Length > 0)
        {
            return animationShow[UnityEngine.Random.Range(0, animationShow.Length)];
        }

        return string.Empty;
    }

    /// <summary>
    /// 获取粒子配置
    /// </summary>
    public string[] datGetParticle(string shopno)
    {
        // Returns null when particles is null or empty. Otherwise returns the comma-separated
        // names, with empty segments kept.
        if (!string.IsNullOrEmpty(dataItems_[shopno].particles))
        {
            string[] particles = dataItems_[shopno].particles.Split(',');
            return particles;
        }

        return null;
    }

    /// <summary>
    /// 获取星级配置
    /// </summary>
    public int datGetStar(string shopno)
    {
        return dataItems_[shopno].star;
    }

    /// <summary>
    /// 获取碎片配置
    /// </summary>
    public Dictionary<string, int> datGetFrag(string shopno)
    {
        Dictionary<string, int> fragdic = new Dictionary<string, int>();
        // frag holds JSON object text whose values are converted to ints, so {"a":3} maps a to 3.
        JsonObject jsonobj = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataItems_[shopno].frag);
        foreach (var kv in jsonobj)
        {
            fragdic[kv.Key] = HelperUtils.hlpObjectToInt(kv.Value);
        }

        return fragdic;
    }

    #endregion
}
