/*
 * Reads limited shop offers into LimitItemInfo entries keyed by offer id. Per-field getters fall
 * back for an unknown id: null for text, -1 for random, 100 for discount, 0 for number and cost,
 * and false for hot. datGetItemDic hands out the live dictionary, so changes a caller makes to it
 * alter what every later getter sees.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;
public class LimitItemInfo
{
	public readonly string id;
	public readonly string itemno;
    public readonly string shopTableKey;
	public readonly int itemOrder;
	public readonly int num;
	public readonly string costtype;
	public readonly int sale;
	public readonly int cost;
    public readonly int random;
    public readonly int hot;
	public LimitItemInfo( object itmJsData )
	{
		SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;
		this.id = jsd["id"].ToString().Trim();
        this.itemno = jsd["itemno"].ToString().Trim();
	    this.num = int.Parse(jsd["num"].ToString());
	    this.costtype = jsd["costtype"].ToString().Trim();
	    this.sale = int.Parse(jsd["sale"].ToString());
	    this.cost = int.Parse(jsd["cost"].ToString());
        this.random = int.Parse(jsd["random"].ToString());
	    this.shopTableKey = jsd["shoptype"].ToString();
        // "idx" goes through hlpObjectToInt, while the other numeric fields use int.Parse on the
        // value's text.
        this.itemOrder = HelperUtils.hlpObjectToInt(jsd["idx"]);
        this.hot = int.Parse(jsd["ishot"].ToString());
	}
    /// <summary>
    /// shoptype is comma-separated text, so "1,3" gives ["1", "3"]. Spaces around entries are kept.
    /// </summary>
    public string[] getShopTypes()
    {
        return this.shopTableKey.Split(',');
    }
    /// <summary>
    /// Tests for a substring in the raw text, not against the split list. With "12,3", the type "1"
    /// also returns true.
    /// </summary>
    public bool isMatchShopType(string shopType)
    {
        return this.shopTableKey.Contains(shopType);
    }
}

public class DataLimitItem : JsonDataObjBase
{
    Dictionary<string, LimitItemInfo> dataLimitItems_ = new Dictionary<string, LimitItemInfo>();

    public DataLimitItem()
    {
    }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> item in jsd)
        {
            dataLimitItems_[item.Key] = new LimitItemInfo(item.Value);
        }
    }

    public string datGetItemNo(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].itemno;
        }
        return null;
    }


    public int datGetItemRandom(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].random;
        }
        return -1;
    }

    public string datGetItemType(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].costtype;
        }
        return null;
    }

    public int datGetItemDiscount(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].sale;
        }
        // An unknown offer reports 100 rather than 0.
        return 100;
    }

    public int datGetItemNum(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].num;
        }
        return 0;
    }

    public int datGetItemCost(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].cost;
        }
        return 0;
    }

    /// <summary>
    /// True only when ishot is exactly 1. Any other value, and any unknown id, gives false.
    /// </summary>
    public bool datGetItemHot(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId].hot == 1;
        }
        return false;
    }

    public LimitItemInfo datGetLimitInfo(string limitId)
    {
        if (dataLimitItems_.ContainsKey(limitId))
        {
            return dataLimitItems_[limitId];
        }
        return null;
    }

    public Dictionary<string, LimitItemInfo> datGetItemDic()
    {
        return dataLimitItems_;
    }
}
