/*
 * Reads item records from a JSON object into ItemInfo entries, keyed by each record's key, and
 * answers lookups by item number. jsdInit must run before any getter. Each call overwrites entries
 * whose keys it sees and leaves the others in place. Most getters return null or 0 for an unknown
 * number, but datGetTakeNum and datGetitemColoridx index the dictionary directly and throw
 * KeyNotFoundException instead. Every ItemInfo field is set only in its constructor; the contents
 * of buffList can still be changed through the list reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class ItemInfo
{
    public readonly int cdTime;
    public readonly string itemNo;
    public readonly string itemNameKey;
    public readonly string itemDescKey;
    public readonly string itemIcon;
    public readonly string itemBattleIcon;
    public readonly string modelPath;
    public readonly string rewardKey;
    public readonly string texturePath;
    public readonly int lifeTime;
    public readonly int takeCount;
    public readonly int itemcolor;
    public readonly string clientusetype;
    public readonly Vector3 clientusetPosition;
    /// <summary>
    /// Expects every key read here to be present in the record. Numeric fields go through int.Parse
    /// on the value's text, so a fractional or empty value throws FormatException and the whole
    /// jsdInit call stops there.
    /// </summary>
    public ItemInfo( object itmJsData )
    {
		// Created before any parsing, so an item whose "buffs" text is empty gets an empty list
		// rather than null, and datGetBuffs can always call ToArray on it.
		buffList = new List<string> ();
        SimpleJson.JsonObject jsd = itmJsData as SimpleJson.JsonObject;        
        this.itemNo = jsd["id"].ToString();
        this.itemNameKey = jsd["name"].ToString().Trim();
        this.itemDescKey = jsd["desp"].ToString().Trim();
        this.itemIcon = jsd["icon"].ToString().Trim();
        this.itemBattleIcon = jsd["iconbattle"].ToString().Trim();
        this.modelPath = jsd["model"].ToString().Trim();
        this.rewardKey = jsd["reward"].ToString().Trim();
        this.cdTime = int.Parse( jsd["cd"].ToString() );
        this.lifeTime = int.Parse( jsd["life"].ToString() );
		this.takeCount =  int.Parse(jsd["num"].ToString());
        this.itemcolor = int.Parse(jsd["color"].ToString());
        // The value is JSON text shaped as [type, [x, y, z]]. For example ["a",[1,2.5,0]] gives
        // clientusetype "a" and position (1, 2.5, 0). When the text is empty, both fields keep
        // their defaults, null and Vector3.zero.
        string cs = jsd ["clientusetype"].ToString ();
        if (!string.IsNullOrEmpty (cs)) {
            ArrayList arrcs = MiniJsonExtensions.arrayListFromJson (cs);
            clientusetype = arrcs [0].ToString ();
            ArrayList arrcs1 = (ArrayList)arrcs [1];
            clientusetPosition = new Vector3 (HelperUtils.hlpObjectToFloat (arrcs1 [0]), HelperUtils.hlpObjectToFloat (arrcs1 [1]), HelperUtils.hlpObjectToFloat (arrcs1 [2]));
        }
        // "buffs" is JSON array text. Each element is stored through ToString, so [101,102]
        // becomes the strings "101" and "102".
        string bufferr = jsd["buffs"].ToString().Trim();
        if (!string.IsNullOrEmpty(bufferr))
        {
		    SimpleJson.JsonArray arrbuffer =  SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(bufferr);
		    foreach(object buffId in arrbuffer)
		    {
		        buffList.Add(buffId.ToString());
		    }
        }
    }

    public readonly List<string> buffList;
}

public class DataItem:JsonDataObjBase
{
    public DataItem()
    {

    }
    Dictionary<string, ItemInfo> dataItems_ = new Dictionary<string, ItemInfo>();
    Dictionary<string ,List<string> >dataItemsSorts_ = new Dictionary<string ,List<string>>();

    /// <summary>
    /// The key argument is not used. Each entry of jsd is one item record, stored under the entry's
    /// own key.
    /// </summary>
    public override void jsdInit( string key , SimpleJson.JsonObject jsd )
	{
        foreach (KeyValuePair<string ,object > item in jsd)
        {
            dataItems_[item.Key] = new ItemInfo(item.Value);
        }
	}

    /// <summary>
    /// Returns null for an unknown number, because TryGetValue leaves the out value at its default.
    /// </summary>
    public ItemInfo datGetItem( string itemNo )
    {
        ItemInfo itemInfo = null;
        dataItems_.TryGetValue( itemNo , out itemInfo );
        return itemInfo;
    }

    public string datGetItemName(string itemNo )
    {
        if (!dataItems_.ContainsKey(itemNo))
        {
            return null;
        }
        return dataItems_[itemNo].itemNameKey;
    }

    public string datGetItemDesc(string itemNo)
    {
        if ( !dataItems_.ContainsKey(itemNo) || dataItems_[itemNo] == null)
        {
            return null;
        }
        return dataItems_[itemNo].itemDescKey;
    }

    public string datGetItemIcon(string itemNo)
    {
        if ( !dataItems_.ContainsKey(itemNo) || dataItems_[itemNo] == null)
        {
            return null;
        }
        return dataItems_[itemNo].itemIcon;
    }

    /// <summary>
    /// itemBattleIcon holds "key:name". For example "ui:bomb" gives reskey "ui" and resname "bomb".
    /// Text without a colon leaves both outputs null, and any parts after the second are ignored.
    /// </summary>
    public void datGetBattleItemIcon( string itemNo,out string reskey,out string resname )
    {
        reskey = null;
        resname = null;
        if (dataItems_.ContainsKey(itemNo) && dataItems_[itemNo] != null)
        {
            string[] strArr = dataItems_[itemNo].itemBattleIcon.Split(':');
            if (strArr.Length >= 2)
            {
                reskey = strArr[0];
                resname = strArr[1];
            }
        }
    }


    public string datGetModelPath(string itemNo)
    {
        if ( !dataItems_.ContainsKey(itemNo) || dataItems_[itemNo] == null )
        {
            return null;
        }
        return dataItems_[itemNo].modelPath;
    }
    
    public string datGetTexurePath(string itemNo)
    {
        if (!dataItems_.ContainsKey(itemNo) || dataItems_[itemNo] == null)
        {
            return null;
        }
        return dataItems_[itemNo].texturePath;
    }

    /// <summary>
    /// ToArray returns a new array, so a caller editing it does not change the stored buff list.
    /// </summary>
    public string[] datGetBuffs(string itemno)
    {
        if (!dataItems_.ContainsKey(itemno) || dataItems_[itemno] == null)
        {
            return null;
        }
	    return dataItems_[itemno].buffList.ToArray();
    }

	/// <summary>
	/// An unknown item reports a cooldown of 0 rather than throwing.
	/// </summary>
	public int datGetItemCD(string itemno)
	{
		if ( !dataItems_.ContainsKey(itemno) || dataItems_[itemno] == null )
		{
			return 0;
		}
		return dataItems_[itemno].cdTime;
	}

	/// <summary>
	/// Unlike the checked getters above, this throws KeyNotFoundException for an unknown item
	/// number.
	/// </summary>
	public int datGetTakeNum(string itemno)
	{
		return dataItems_[itemno].takeCount;
	}

    public int datGetitemColoridx(string itemno)
    {
        return dataItems_[itemno].itemcolor;
    }

}
