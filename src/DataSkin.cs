/*
 * Parses a skin table into SkinInfo records keyed by the table key. It offers a list query sorted
 * by skin id and a lookup that returns null for an unknown id.
 */
using System;
using System.Collections.Generic;
using SimpleJson;
/// <summary>
/// 皮肤信息
/// </summary>
public class SkinInfo
{
    /// <summary>
    /// 皮肤ID
    /// </summary>
    public readonly string skinID;
    /// <summary>
    /// 对应商品ID
    /// </summary>
    public readonly string shopID;
    /// <summary>
    /// 图标显示名称
    /// </summary>
    public readonly string skinName;

    /// <summary>
    /// 图标名称
    /// </summary>
    public readonly string iconName;

    public SkinInfo(object itmJsData)
    {
        var jsd = itmJsData as JsonObject;
        skinID = jsd["id"].ToString();
        // shopID is read from the itemid field.
        shopID = jsd["itemid"].ToString();
        skinName = jsd["name"].ToString();
        iconName = jsd["icon"].ToString();
    }
}

/// <summary>
/// 皮肤表数据类
/// </summary>
public class DataSkin : JsonDataObjBase
{
    /// <summary>
    /// key:skin id
    /// </summary>
    Dictionary<string, SkinInfo> dataSkins = new Dictionary<string, SkinInfo>();

    public DataSkin()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
       
        foreach (var obj in jsd)
        {
            dataSkins[obj.Key] = new SkinInfo(obj.Value);
        }
    }

    /// <summary>
    /// 获取皮肤列表
    /// </summary>
    public List<SkinInfo> skinListGet()
    {
        List<SkinInfo> skillList = new List<SkinInfo>();
        
        // Sorts skin ids with the default string comparer, so "s10" comes before "s2". Each sorted
        // id is then used as a dictionary key, which requires every row's id field to equal its
        // table key.
        List<string> skinidlist = new List<string>();

        foreach(var kv in dataSkins)
        {
            skinidlist.Add(kv.Value.skinID);
        }
        skinidlist.Sort();
        for (int i = 0; i < skinidlist.Count; i++)
        {
            skillList.Add(dataSkins[skinidlist[i]]);
        }
        return skillList;
    }

    /// <summary>
    /// 根据皮肤ID获取皮肤
    /// </summary>
    public SkinInfo skinGet(string skinId)
    {
        SkinInfo skininfo = null;
        // Returns null when the skin id is absent, because TryGetValue leaves skininfo at its
        // default.
        dataSkins.TryGetValue(skinId, out skininfo);
        return skininfo;
    }
    

}
