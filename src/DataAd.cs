/*
 * Loads ad configuration entries into read-only AdInfo records keyed by entry key. While loading,
 * it builds two lookup indexes: from a type 3 ad's activeid to its key, and from uitype to the
 * keys that share it. Lookups return null or an empty list for unknown keys instead of throwing.
 * The indexes hold data only after jsdInit has run.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJson;

public class AdInfo
{
    public readonly string id;                      //广告的id
    public readonly int type;                       //0 活动在线奖励广告 1 新牛奶  2 游戏大厅国旗广告 3游戏内对战插画广告 4签到广告 5 首次进入aapp广告 6 商人广告 7 每日必选广告 8 充值 9 底部广告bar
    public readonly string activeid;                //type==3时 是对应地图id
    public readonly object extr;                    //额外参数
    public readonly string clicktype;               //广告点击的方式
    public readonly JsonObject component;           //不同广告自身不同 按钮
    public readonly int order;                      //广告顺序
    public readonly string uitype;                  //广告类型
    public readonly int showtime;

    /// <summary>
    /// An empty type value defaults to 0; any other value must be integer text. extr keeps the raw
    /// JSON value, and component is null when its JSON value is a string.
    /// </summary>
    public AdInfo(object itmJsData)
    {
        SimpleJson.JsonObject itmJsonRoot = itmJsData as SimpleJson.JsonObject;
        id = itmJsonRoot["id"].ToString().Trim();
        type = string.IsNullOrEmpty(itmJsonRoot["type"].ToString())?0:int.Parse(itmJsonRoot["type"].ToString().Trim());
        activeid = itmJsonRoot["activeid"].ToString();
        extr = itmJsonRoot["extr"];
        clicktype = itmJsonRoot["clicktype"].ToString().Trim();
        component = itmJsonRoot["component"].GetType() != typeof(string) ? (JsonObject)itmJsonRoot["component"] : null;
        order = int.Parse(itmJsonRoot["order"].ToString().Trim());
        uitype = itmJsonRoot["uitype"].ToString().Trim();
        showtime = int.Parse(itmJsonRoot["showtime"].ToString().Trim());
    }
}
public class DataAd : JsonDataObjBase
{
    Dictionary<string, AdInfo> dataAds = new Dictionary<string, AdInfo>();
    Dictionary<string, string> mathcidtoadid = new Dictionary<string, string>();
    Dictionary<string, List<string>> typeidmap = new Dictionary<string, List<string>>();

    public DataAd() { }

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        // Both indexes are rebuilt from scratch on each call, so they reflect only the entries of
        // this jsd.
        mathcidtoadid.Clear();
        typeidmap.Clear();
        foreach (var itmJsData in jsd)
        {
            dataAds[itmJsData.Key] = new AdInfo(itmJsData.Value);
            if (dataAds[itmJsData.Key].type == 3)
            {
                // When several type 3 ads share an activeid, the last one iterated wins.
                mathcidtoadid[dataAds[itmJsData.Key].activeid] = itmJsData.Key;
            }
            // Keys are grouped under their uitype, and a key already listed is not added again.
            if (typeidmap.ContainsKey(dataAds[itmJsData.Key].uitype))
            {
                if(!typeidmap[dataAds[itmJsData.Key].uitype].Contains(itmJsData.Key))
                    typeidmap[dataAds[itmJsData.Key].uitype].Add(itmJsData.Key);
            }
            else
            {
                List<string> arr = new List<string>();
                arr.Add(itmJsData.Key);
                typeidmap[dataAds[itmJsData.Key].uitype] = arr;
            }
        }
    }

    public AdInfo adGetAdInfo(string Adno)
    {
        if (!dataAds.ContainsKey(Adno))
            return null;

        return dataAds[Adno];
    }

    public string adGetIdByMatchid(string matchid)
    {
        string ret = null;
        if (mathcidtoadid.ContainsKey(matchid))
        {
            ret = mathcidtoadid[matchid];
        }
        return ret;
    }

    /// <summary>
    /// An adtype of 0 means no filter and returns every ad, so this parameter cannot request type 0
    /// entries on their own.
    /// </summary>
    public List<AdInfo> adGetAllAdInfos(int adtype = 0)
    {
        List<AdInfo> adInfos = new List<AdInfo>();
        string[] keyList = new string[dataAds.Count];
        dataAds.Keys.CopyTo(keyList, 0);
        for (int i = 0; i < keyList.Length; i++)
        {
            if(adtype == 0 || dataAds[keyList[i]].type == adtype)
                adInfos.Add(dataAds[keyList[i]]);
        }
        return adInfos;
    }

    /// <summary>
    /// Filters by the uitype string through typeidmap, not by the numeric type; an unknown uitype
    /// gives an empty list.
    /// </summary>
    public List<AdInfo> adGetAdInfoByType(string adtype)
    {
        List<AdInfo> adInfos = new List<AdInfo>();
        List<string> ids = new List<string>();
        if (typeidmap.TryGetValue(adtype, out ids))
        {
            for (int i = 0; i < ids.Count; i++)
            {
                if (adGetAdInfo(ids[i]) != null)
                    adInfos.Add(adGetAdInfo(ids[i]));
            }
        }
        return adInfos;
    }

    /// <summary>
    /// Resolves matchid to an ad key through mathcidtoadid, then to its AdInfo; returns null if
    /// either step finds nothing.
    /// </summary>
    public AdInfo adGetAdInfoBymatchId(string matchid)
    {
        AdInfo ret=null;
        string temid = adGetIdByMatchid(matchid);
        if(temid!=null)
        {
            ret = adGetAdInfo(temid);
        }
        return ret;
    }

    public string getAdActiveid(string AdNo)
    {
        if (dataAds.ContainsKey(AdNo))
        {
            return dataAds[AdNo].activeid;
        }
        return null;
    }
}
