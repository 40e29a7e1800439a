/*
 * Loads tank tree rows keyed by table key and returns them by id. getData throws
 * KeyNotFoundException for an unknown id.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

public class DataTankTreeItemInfo
{
    public readonly string id;

    public readonly string bundleKey; // dialog.bundle

    public readonly string iconName; // 对应 icon.bundle

    public readonly string leveldesc;

    public readonly string position;


    public DataTankTreeItemInfo(object jsd)
    {
        var dat = jsd as JsonObject;
        id = dat["id"].ToString().Trim();
        leveldesc = dat["leveldesc"].ToString().Trim(); ;
        position = dat["position"].ToString().Trim(); ;

        // typeicon has the form "bundle:icon", so "ui:tank01" gives bundleKey ui and iconName
        // tank01. Any other number of colon-separated parts, such as "a:b:c", leaves both fields
        // null.
        string[] tmp = dat["typeicon"].ToString().Trim().Split(':');
        if (tmp.Length == 2)
        {
            bundleKey = tmp[0];
            iconName = tmp[1];
        } 
    }
}

/// <summary>
/// 坦克成长树数据
/// </summary>
public class DataTankTree : JsonDataObjBase
{
    Dictionary<string, DataTankTreeItemInfo> dataItems_ = new Dictionary<string, DataTankTreeItemInfo>();
     
    public DataTankTree()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (var obj in jsd)
        {
            dataItems_[obj.Key] = new DataTankTreeItemInfo(obj.Value);
        }
    }
    public DataTankTreeItemInfo getData(string id)
    {
        return dataItems_[id];
    }

}
