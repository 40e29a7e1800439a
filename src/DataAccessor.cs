/*
 * Holds the game's data tables in one DataAccessor instance, created on first access. resInitMap
 * fills dataMaps with fresh JsonDataObjBase subclasses under string keys, and typed getters fetch
 * them back by casting. JsonDataObjBase defines two empty hooks, jsdInit and jsdAllFinished, that
 * table classes override to take in parsed JSON. DataAccessory is one such table: it turns each
 * entry of its JSON object into an AccessoryInfo keyed by the entry's key. AccessoryInfo and
 * ActionInfo read single records out of a SimpleJson object into read-only fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JsonDataObjBase
{
    /// <summary>
    /// Does nothing by default; a table that overrides it receives a key and its parsed JSON
    /// object.
    /// </summary>
    public virtual void jsdInit(string key, SimpleJson.JsonObject jsd)
    { }

    public virtual void jsdAllFinished()
    { }
}

public class DataAccessor
{
    private static DataAccessor instance_ = null;
    public Dictionary<string, JsonDataObjBase> dataMaps = new Dictionary<string, JsonDataObjBase>();
    private DataItem dataItem_ = null;
    /// <summary>
    /// Built as DataRes here; resGetResPath casts it back to DataRes, so the field must keep
    /// holding that type for the lookup to work.
    /// </summary>
    public JsonDataObjBase resMaps = new DataRes();   // path maps

    private DataAccessor() { }

    /// <summary>
    /// Created on the first read of instance and kept from then on; the constructor is private, so
    /// this property is the only way to get one.
    /// </summary>
    public static DataAccessor instance { get { if (instance_ == null) instance_ = new DataAccessor(); return instance_; } }

    public string resGetResPath(string resKey)
    {
        DataRes ptr = resMaps as DataRes;
        return ptr.bufGetPath(resKey);
    }

    public void resInitMap()
    {
        // Clearing first lets the method run more than once, since Add throws on an existing key.
        // Each run replaces every table with a new, empty object, so data loaded into the old ones
        // is dropped.
        dataMaps.Clear();

        dataMaps.Add("item", new DataItem());
        dataMaps.Add("equip", new DataEquip());
        dataMaps.Add("equippart", new DataEquipPart());
        dataMaps.Add("tanktree", new DataTankTree());
        dataMaps.Add("shop", new DataShop());
        dataMaps.Add("config", new DataConfig());
        dataMaps.Add("buff", new DataBuff());
        dataMaps.Add("room", new DataRoom());
        dataMaps.Add("rank", new DataRank());
        dataMaps.Add("scene", new DataScene());
        dataMaps.Add("reward", new DataReward());
        dataMaps.Add("rewardbase", new DataRewardBase());
        dataMaps.Add("iap", new DataIap());
        dataMaps.Add("iap_channel", new DataIapChannel());
        dataMaps.Add("max", new DataMax());
        // The key "building" holds DataNpc, and npcGetData reads it under that key.
        dataMaps.Add("building", new DataNpc());
        dataMaps.Add("skill", new DataSkill());
        dataMaps.Add("score", new DataScore());
        dataMaps.Add("driver", new DataDriver());
        dataMaps.Add("tutorial", new DataTutorial());
        dataMaps.Add("pvenpc", new DataPveNpc());
        dataMaps.Add("quest", new DataQuest());
        dataMaps.Add("pvescene", new DataPveScene());
        dataMaps.Add("active", new DataActive());
        dataMaps.Add("driverskill", new DataDriverSkill());
        dataMaps.Add("buylimit", new DataLimitItem());
        dataMaps.Add("chatreport", new DataChatRule());
        dataMaps.Add("window", new DataWindow());
        dataMaps.Add("military", new DataMilitary());
        dataMaps.Add("legion", new DataLegion());
        dataMaps.Add("skin", new DataSkin());
        dataMaps.Add("capture", new DataCapture());
        dataMaps.Add("collect", new DataCollect());
        dataMaps.Add("ad", new DataAd());
    }

    /// <summary>
    /// The typed getters below all follow this pattern: a fixed key, then an as cast, with the same
    /// throw-or-null behaviour as getData.
    /// </summary>
    public DataItem itmGetData() { return (dataMaps["item"] as DataItem); }

    /// <summary>
    /// A missing key throws KeyNotFoundException, and a key holding another type gives null through
    /// the as cast. Example: getData&lt;DataShop&gt;("shop") returns the shop table, while
    /// getData&lt;DataShop&gt;("item") returns null.
    /// </summary>
    public T getData<T>(string dataKey) where T : JsonDataObjBase { return dataMaps[dataKey] as T; }

    public DataChatRule chatRuleGetData() { return (dataMaps["chatreport"] as DataChatRule); }

    public DataWindow windowGetData() { return (dataMaps["window"] as DataWindow); }

    public DataShop shopGetData() { return (dataMaps["shop"] as DataShop); }

    public DataQuest questGetData() { return (dataMaps["quest"] as DataQuest); }

    public DataAnimation aniGetData() { return (dataMaps["animation"] as DataAnimation); }

    public DataReward rwdGetData() { return (dataMaps["reward"] as DataReward); }

    public DataRewardBase rwdBaseGetData() { return (dataMaps["rewardbase"] as DataRewardBase); }

    public DataConfig configGetData() { return (dataMaps["config"] as DataConfig); }

    public DataLegion configLegionData() { return (dataMaps["legion"] as DataLegion); }

    public DataCoinexchange coinexchangeGetData() { return (dataMaps["coinexchange"] as DataCoinexchange); }

    public DataIap iapGetData() { return (dataMaps["iap"] as DataIap); }

    public DataBuff bufGetData() { return (dataMaps["buff"] as DataBuff); }

    public DataRoom roomGetData() { return (dataMaps["room"] as DataRoom); }

    public DataCollect collectGetData() { return (dataMaps["collect"] as DataCollect); }

    public DataAction actionGetData() { return (dataMaps["action"] as DataAction); }

    public DataActive activeGetData() { return (dataMaps["active"] as DataActive); }

    public DataAd adGetData() { return (dataMaps["ad"] as DataAd); }

    public DataDriverSkill driverskillGetData() { return (dataMaps["driverskill"] as DataDriverSkill); }

    public DataLimitItem limititemGetData() { return (dataMaps["buylimit"] as DataLimitItem); }

    public DataTutorial tutGetData() { return (dataMaps["tutorial"] as DataTutorial); }

    public DataParticle tutGetParticle() { return (dataMaps["particle_res"] as DataParticle); }

    public DataEquip eqpGetData() { return (dataMaps["equip"] as DataEquip); }

    public DataEquipPart eqpPartGetData() { return (dataMaps["equippart"] as DataEquipPart); }

    public DataRank rnkGetData() { return (dataMaps["rank"] as DataRank); }

    public DataScore scoGetData() { return (dataMaps["score"] as DataScore); }

    public DataMilitary mltGetData() { return (dataMaps["military"] as DataMilitary); }

    public DataScene sceGetData() { return (dataMaps["scene"] as DataScene); }

    public DataMax maxGetData() { return (dataMaps["max"] as DataMax); }

    public DataNpc npcGetData() { return (dataMaps["building"] as DataNpc); }

    public DataSkill skillGetData() { return (dataMaps["skill"] as DataSkill); }

    public DataSkin skinGetData() { return (dataMaps["skin"] as DataSkin); }

    public DataDriver driverGetData() { return (dataMaps["driver"] as DataDriver); }

    public DataAccessory accessoryGetData() { return (dataMaps["accessory"] as DataAccessory); }

    public DataPveNpc pveNpcGetData() { return (dataMaps["pvenpc"] as DataPveNpc); }

    public DataPveScene pveSceneGetData() { return (dataMaps["pvescene"] as DataPveScene); }
}

public class AccessoryInfo
{
    public readonly string id;
    public readonly string name;
    public readonly string desp;
    public readonly string icon;
    public readonly string head;
    public readonly string type;
    public readonly int buytype;
    public readonly int cost;
    public readonly int limit;
    public readonly float time;

    public readonly List<string> skillLst = new List<string>();

    /// <summary>
    /// Expects a SimpleJson.JsonObject. "skill" holds text that is itself a JSON array; it is
    /// parsed a second time and each element is stored as its string form. Numeric fields go
    /// through HelperUtils.hlpObjectToInt.
    /// </summary>
    public AccessoryInfo(object itmJsData)
    {
        SimpleJson.JsonObject jsDatas = itmJsData as SimpleJson.JsonObject;

        id = jsDatas["id"].ToString();
        name = jsDatas["name"].ToString().Trim();
        desp = jsDatas["desp"].ToString().Trim();
        icon = jsDatas["icon"].ToString().Trim();
        head = jsDatas["head"].ToString().Trim();

        SimpleJson.JsonArray skillArr = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(jsDatas["skill"].ToString().Trim());
        for (int i = 0; i < skillArr.Count; i++)
            skillLst.Add(skillArr[i].ToString());

        type = jsDatas["type"].ToString();
        buytype = HelperUtils.hlpObjectToInt(jsDatas["buytype"]);
        cost = HelperUtils.hlpObjectToInt(jsDatas["cost"]);
        limit = HelperUtils.hlpObjectToInt(jsDatas["limit"]);
    }

    /// <summary>
    /// Parses a JSON array of flat objects into one string-to-int dictionary per element, in array
    /// order; each element is turned back into text and parsed as an object. Example:
    /// [{"a":1,"b":2},{"c":3}] gives {a:1,b:2} and {c:3}. Values go through int.Parse, so a
    /// non-integer value throws FormatException.
    /// </summary>
    public List<Dictionary<string, int>> getListDic(string jsData)
    {
        List<Dictionary<string, int>> list = new List<Dictionary<string, int>>();
        SimpleJson.JsonArray tmpList = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(jsData);

        for (int i = 0; i < tmpList.Count; i++)
        {
            SimpleJson.JsonObject tmpDic = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(tmpList[i].ToString());

            Dictionary<string, int> getData = new Dictionary<string, int>();
            foreach (var kv in tmpDic)
            {
                getData.Add(kv.Key, int.Parse(kv.Value.ToString()));
            }

            list.Add(getData);
        }
        return list;
    }
}

public class DataAccessory : JsonDataObjBase
{
    /// <summary>
    /// Accessory records, keyed by the key of their entry in the JSON object passed to jsdInit.
    /// </summary>
    Dictionary<string, AccessoryInfo> dataAccessory = new Dictionary<string, AccessoryInfo>();

    public override void jsdInit(string key, SimpleJson.JsonObject jsd)
    {
        foreach (var kv in jsd)
        {
            // The indexer overwrites, so a later call with the same key replaces the record; the
            // key argument is not used.
            dataAccessory[kv.Key] = new AccessoryInfo(kv.Value);
        }
    }

    public List<AccessoryInfo> accessoryGetAll()
    {
        // Builds a new list on each call, in dictionary enumeration order, so changes to the list
        // do not touch the table.
        List<AccessoryInfo> result = new List<AccessoryInfo>();
        foreach (var kv in dataAccessory)
        {
            result.Add(kv.Value);
        }
        return result;
    }

    public AccessoryInfo accessoryGet(string accessoryno)
    {
        // Throws KeyNotFoundException for an unknown id; accessoryIconGet does the same.
        return dataAccessory[accessoryno];
    }

    public string accessoryIconGet(string accessoryno)
    {
        return dataAccessory[accessoryno].icon;
    }
}

public class ActionInfo
{
    public readonly string ActionId;
    public readonly string ActionName;
    public readonly string ActionDesp;
    public readonly int ActionStart;
    public readonly int ActionLast;
    public readonly int ActionRewardtime;
    public readonly int ActionTerms;
    public readonly string ActionReward;

    /// <summary>
    /// Each field is read from its trimmed string form. The four integer fields use int.Parse, so
    /// an empty or non-numeric value throws FormatException.
    /// </summary>
    public ActionInfo(object jsd)
    {
        SimpleJson.JsonObject tmp = jsd as SimpleJson.JsonObject;

        ActionId = tmp["id"].ToString().Trim();
        ActionName = tmp["name"].ToString().Trim();
        ActionDesp = tmp["desp"].ToString().Trim();
        ActionStart = int.Parse(tmp["start"].ToString().Trim());
        ActionLast = int.Parse(tmp["last"].ToString().Trim());
        ActionRewardtime = int.Parse(tmp["rewardtime"].ToString().Trim());
        ActionTerms = int.Parse(tmp["terms"].ToString().Trim());
        ActionReward = tmp["reward"].ToString().Trim();
    }
}
