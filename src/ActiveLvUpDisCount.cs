/*
 * Holds integer discounts for equipment and driver level-up and speed-up, filled from an active's
 * JSON extra field and read by four lookup methods. onInit empties all six maps, then
 * actPushActive, only while the active is playing, parses optional "equip" and "driver" objects,
 * each with optional "up" and "speed" sub-objects that map key strings to integers. Each equip
 * entry is also copied to every part listed in that equip's data, filling the part maps. The
 * lookups fall back to 100 when nothing matches, and an "all" key in a map overrides every per-key
 * entry of that map.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
/// <summary>
/// 客户端活动 装备升级优惠
/// <para>置于管理类中，用来统一控制活动</para>
/// </summary>
//<module>
//<type value="client"></type>
//<name>客户端活动_开服装备升级优惠</name>
//</module>
public class ActiveLvUpDisCount : GameActiveBase
{
    /// <summary>
    /// The six maps pair key strings from the active's JSON with integer discounts; the driver and
    /// equip maps take their keys straight from JSON, while the two part maps hold part ids taken
    /// from the equip data of each equip key.
    /// </summary>
    private Dictionary<string,int> driverupdiscount = new Dictionary<string,int>();
    private Dictionary<string,int> equipupdiscount = new Dictionary<string,int>();
    /// <summary>
    /// Filled only as a side effect of equip "up" entries: every part of an equip gets that equip's
    /// value, so if two equips share a part, whichever key is processed later sets the value.
    /// </summary>
    private Dictionary<string,int> equippartupdiscount = new Dictionary<string,int>();
    private Dictionary<string,int> driverspeeddiscount = new Dictionary<string,int>();
    private Dictionary<string,int> equipspeeddiscount = new Dictionary<string,int>();
    private Dictionary<string,int> equippartspeeddiscount = new Dictionary<string,int>();
    /// <summary>
    /// 构造函数
    /// </summary>
    public ActiveLvUpDisCount()
    {
    }
    /// <summary>
    /// 活动开始
    /// </summary>
    public override void onInit()
    {
        // The two part maps are cleared here too, so no part discount from an earlier push stays
        // in place.
        driverupdiscount.Clear();
        equipupdiscount.Clear();	
        driverspeeddiscount.Clear();
        equipspeeddiscount.Clear();
        equippartupdiscount.Clear();
        equippartspeeddiscount.Clear();
    }
    /// <summary>
    /// 活动结束
    /// </summary>
    public override void onFini()
    {
        //空置
    }
    /// <summary>
    /// 客户端推送活动信息
    /// <para>ActiveInfo为静态活动信息</para>
    /// <para>ClientActive为动态活动信息</para>
    /// </summary>
    /// <param name="activeInfo"></param>
    /// <param name="clientActive"></param>
    public override void actPushActive(ActiveInfo activeInfo, ClientActive clientActive)
    {
        // Nothing is parsed unless both objects exist and isActivePlaying accepts the start and
        // end times; the maps then keep whatever they already hold.
        if (null == clientActive || null == activeInfo || false == isActivePlaying(clientActive.start,clientActive.endtime))
        {
            return;
        }
        // A null or empty extr leaves all maps unchanged.
        if (!string.IsNullOrEmpty(activeInfo.extr))
        {
            //extr解析
            SimpleJson.JsonObject extrObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(activeInfo.extr);
            if (extrObj.ContainsKey("equip"))
            {
                // Each nested value is turned back into text with ToString and parsed again to get
                // a JsonObject for that sub-tree.
                SimpleJson.JsonObject equipObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(extrObj["equip"].ToString());
                if (equipObj.ContainsKey("up"))
                {
                    SimpleJson.JsonObject discountObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(equipObj["up"].ToString());
                    // The keys are copied into an array so the loop can index them by position and
                    // use each key to read its value.
                    string[] keys = new string[discountObj.Count];
                    discountObj.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length;i++ )
                    {
                        // Written through the indexer, so a key that is already present from an
                        // earlier push is overwritten rather than added twice.
                        equipupdiscount[keys[i]] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                        // The same key is looked up as an equip; when that yields null or an equip
                        // with no parts, no part entries are written for it.
                        EquipInfo partInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(keys[i]);
                        if (partInfo != null && partInfo.parts.Length > 0)
                        {
                            for (int j = 0; j < partInfo.parts.Length; j++)
                            {
                                // Example: with "up" as {"E1":80} and equip E1 listing parts 301
                                // and 302, the part map gets "301"→80 and "302"→80.
                                equippartupdiscount[partInfo.parts[j].ToString()] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                            }
                        }
                    }
                }
                // Same flow as the "up" branch, writing to the speed maps instead.
                if (equipObj.ContainsKey("speed"))
                {
                    SimpleJson.JsonObject discountObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(equipObj["speed"].ToString());
                    string[] keys = new string[discountObj.Count];
                    discountObj.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        equipspeeddiscount[keys[i]] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                        EquipInfo partInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(keys[i]);
                        if (partInfo != null && partInfo.parts.Length > 0)
                        {
                            for (int j = 0; j < partInfo.parts.Length; j++)
                            {
                                equippartspeeddiscount[partInfo.parts[j].ToString()] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                            }
                        }
                    }
                }
            }
            // Driver entries have no part expansion; each key goes straight into its map.
            if (extrObj.ContainsKey("driver"))
            {
                // The local is named equipObj but holds the "driver" sub-tree here.
                SimpleJson.JsonObject equipObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(extrObj["driver"].ToString());
                if (equipObj.ContainsKey("up"))
                {
                    SimpleJson.JsonObject discountObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(equipObj["up"].ToString());
                    string[] keys = new string[discountObj.Count];
                    discountObj.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        driverupdiscount[keys[i]] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                    }
                }
                if (equipObj.ContainsKey("speed"))
                {
                    SimpleJson.JsonObject discountObj = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(equipObj["speed"].ToString());
                    string[] keys = new string[discountObj.Count];
                    discountObj.Keys.CopyTo(keys, 0);
                    for (int i = 0; i < keys.Length; i++)
                    {
                        driverspeeddiscount[keys[i]] = HelperUtils.hlpObjectToInt(discountObj[keys[i]]);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 活动统一更新的接口
    /// </summary>
    /// <param name="active"></param>
    public override void actUpdateActive(Active active)
    {

    }
    /// <summary>
    /// An "all" entry wins for any key. Otherwise the key is tried as an equip first and as a part
    /// only when no equip matches; a known equip missing from the map gets 100 without consulting
    /// the part map. Example with {"E1":80} and E1 owning part 301: "301" fails the equip lookup,
    /// is found as a part and returns 80, while an unknown "E2" returns 100.
    /// </summary>
    public int actGetEquipLvUpDisCount(string discountkey)
    {
        int discount = 100;
        if (equipupdiscount.ContainsKey("all") == true)
        {
            return equipupdiscount["all"];
        }
        else
        {
            EquipInfo equipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(discountkey);
            int discountValue = 100;
            if (equipInfo != null)
            {
                if (equipupdiscount.ContainsKey(discountkey))
                {
                    discountValue = equipupdiscount[discountkey];
                }	
            }
            else
            {
                // Reached only when the key is not an equip.
                EquipPartInfo partInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(discountkey);
                if (partInfo != null)
                {
                    if (equippartupdiscount.ContainsKey(discountkey))
                    {
                        discountValue = equippartupdiscount[discountkey];
                    }
                }
            }
            discount = discountValue;
        }
        return discount;
    }
    /// <summary>
    /// Resolves exactly like actGetEquipLvUpDisCount, but reads the two speed maps.
    /// </summary>
    public int actGetEquipSpeedDisCount(string discountkey)
    {
        int discount = 100;
        if (equipspeeddiscount.ContainsKey("all") == true)
        {
            return equipspeeddiscount["all"];
        }
        else
        {
            EquipInfo equipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(discountkey);
            int discountValue = 100;
            if (equipInfo != null)
            {
                if (equipspeeddiscount.ContainsKey(discountkey))
                {
                    discountValue = equipspeeddiscount[discountkey];
                }
            }
            else
            {
                EquipPartInfo partInfo = DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(discountkey);
                if (partInfo != null)
                {
                    if (equippartspeeddiscount.ContainsKey(discountkey))
                    {
                        discountValue = equippartspeeddiscount[discountkey];
                    }
                }
            }
            discount = discountValue;
        }
        return discount;
    }
    /// <summary>
    /// An "all" entry wins; otherwise the key must resolve to a driver record, so a key with a map
    /// entry but no driver data still returns 100.
    /// </summary>
    public int actGetDriverLvUpDisCount(string discountkey)
    {
        int discount = 100;
        if (driverupdiscount.ContainsKey("all") == true)
        {
            return driverupdiscount["all"];
        }
        else
        {
            DriverInfo driverInfo = DataAccessor.instance.driverGetData().driverGet(discountkey);
            if (driverInfo != null)
            {
                int discountValue = 100;
                if (driverupdiscount.ContainsKey(discountkey))
                {
                    discountValue = driverupdiscount[discountkey];	
                }
                discount = discountValue;
            }
        }
        return discount;
    }
    /// <summary>
    /// Same resolution as the driver level-up lookup, reading the speed map.
    /// </summary>
    public int actGetDriverSpeedDisCount(string discountkey)
    {
        int discount = 100;
        if (driverspeeddiscount.ContainsKey("all") == true)
        {
            return driverspeeddiscount["all"];
        }
        else
        {
            DriverInfo driverInfo = DataAccessor.instance.driverGetData().driverGet(discountkey);
            if (driverInfo != null)
            {
                int discountValue = 100;
                if (driverspeeddiscount.ContainsKey(discountkey))
                {
                    discountValue = driverspeeddiscount[discountkey];
                }
                discount = discountValue;
            }
        }
        return discount;
    }
}
