/*
 * Resolves reward ids into concrete reward items through two tables. DataReward maps a reward id
 * to a description and to JSON array text of reward-base keys. DataRewardBase maps each
 * reward-base key to a list of RewardBaseInfo entries parsed from JSON. DataReward.drbGetReward
 * hands the key text to the reward-base table obtained through DataAccessor, which expands each
 * known key into RewardBaseData items, skips entries with a count of zero or less, and logs
 * unknown keys. Life text becomes an integer, with -1 when it is empty.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

public class RewardBaseData
{
    public readonly string type;
    public readonly string showtype;
    public readonly int count;
    public readonly int star;
    public readonly int lift;//the remain time of this item.unit:day. -1:forever

    public RewardBaseData(string type, int count, int star, int lift, string showtype = null)
    {
        this.type = type;
        this.count = count;
        this.star = star;
        this.lift = lift;
        this.showtype = showtype;
    }
}

public class RewardBaseInfo
{
    public readonly int count;
    public readonly string msgId;
    public readonly int percent;
    public readonly int star;
    /// <summary>
    /// Kept as text; the reward-base getters convert it to an int, using -1 when it is empty.
    /// </summary>
    public readonly string life;
    public readonly string type;
    public readonly string showType;

    public RewardBaseInfo(object rjsData)
    {
        JsonObject rjsobj = rjsData as JsonObject;
        // Fields are read in this order. If a key is missing or fails to parse, the entry id and
        // stack trace are logged and the later fields stay at their defaults, e.g. a bad "star"
        // leaves star, life, type and showType unset.
        try
        {
            this.count = int.Parse(rjsobj["count"].ToString());
            this.msgId = rjsobj["msgid"].ToString();
            this.percent = int.Parse(rjsobj["percent"].ToString());
            this.star = int.Parse(rjsobj["star"].ToString());
            this.life = rjsobj["life"].ToString();
            this.type = rjsobj["type"].ToString();
            this.showType = rjsobj["showType"].ToString();
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogErrorFormat("[RewardBase Data Bug] {0} > {1}", rjsobj["id"].ToString(), ex.StackTrace);
        }
    }
}

public class RewardInfo
{
    public readonly string desp;
    public readonly string rewardbaseKey;

    public RewardInfo(string desp, string rewardbaseKey)
    {
        this.desp = desp;
        this.rewardbaseKey = rewardbaseKey;
    }
}

public class DataRewardBase : JsonDataObjBase
{
    private Dictionary<string, List<RewardBaseInfo>> rewardBaseList_ =
        new Dictionary<string, List<RewardBaseInfo>>();

    public DataRewardBase()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            var jskey = pitem.Key.ToString();
            // Each value must be a JSON array, since the cast throws otherwise; a repeated key
            // replaces the earlier list.
            var jsBodyArray = (JsonArray)pitem.Value;
            var rwdList = new List<RewardBaseInfo>();
            for (int i = 0; i < jsBodyArray.Count; i++)
            {
                rwdList.Add(new RewardBaseInfo(jsBodyArray[i]));
            }
            rewardBaseList_[jskey] = rwdList;
        }
    }

    /// <summary>
    /// Takes a single key and, unlike drbGetReward, keeps entries whose count is zero or less; a
    /// missing key is logged as an error and yields an empty list.
    /// </summary>
    public List<RewardBaseData> drbGetRewardBySimpleKey(string rewardBaseSimpleKey)
    {
        var result = new List<RewardBaseData>();
        List<RewardBaseInfo> outRewardBase = null;
        if (rewardBaseList_.TryGetValue(rewardBaseSimpleKey, out outRewardBase))
        {
            foreach (var rewardBase in outRewardBase)
            {
                // -1 stands for no life value; non-empty life text is converted by HelperUtils.
                int lifetemp = -1;
                if (!string.IsNullOrEmpty(rewardBase.life))
                {
                    lifetemp = HelperUtils.hlpObjectToInt(rewardBase.life);
                }
                result.Add(new RewardBaseData(rewardBase.type, rewardBase.count, rewardBase.star, lifetemp, rewardBase.showType));
            }
        }
        else
        {
            Logger.LogError(string.Format("DataRewardBase --> miss key {0}", rewardBaseSimpleKey), "red");
        }

        return result;
    }

    /// <summary>
    /// rewardBaseKeys is JSON array text, e.g. ["k1","k2"]. The items of each known key are
    /// appended in array order, and a key listed twice adds its items twice.
    /// </summary>
    public List<RewardBaseData> drbGetReward(string rewardBaseKeys)
    {
        var result = new List<RewardBaseData>();
        List<RewardBaseInfo> outRewardBase = null;
        var rewardKeys = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(rewardBaseKeys);
        for (var i = 0; i < rewardKeys.Count; i++)
        {
            var rewardKey = rewardKeys[i].ToString();

            if (rewardBaseList_.TryGetValue(rewardKey, out outRewardBase))
            {
                for (var j = 0; j < outRewardBase.Count; j++)
                {
                    // Entries with a count of 0 or less are left out of the result.
                    if (outRewardBase[j].count > 0)
                    {
                        int lifetemp = -1;
                        if (!string.IsNullOrEmpty(outRewardBase[j].life))
                        {
                            lifetemp = HelperUtils.hlpObjectToInt(outRewardBase[j].life);
                        }
                        result.Add(new RewardBaseData(outRewardBase[j].type, outRewardBase[j].count, outRewardBase[j].star, lifetemp, outRewardBase[j].showType));
                    }
                }
            }
            else
            {
                // Unknown keys are only logged at normal level and skipped, so the result may be
                // partial or empty.
                Logger.Log(string.Format("DataRewardBase --> miss key {0}", rewardKey), "white");
            }
        }
        return result;
    }
}

public class DataReward : JsonDataObjBase
{
    private Dictionary<string, RewardInfo> rewardInfos_ =
        new Dictionary<string, RewardInfo>();

    public DataReward()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            var jskey = pitem.Key.ToString();
            var jsObj = (JsonObject)pitem.Value;
            // Both desp and rewardbase are read directly for every entry while loading.
            string desp = jsObj["desp"].ToString();
            string rewardbase = jsObj["rewardbase"].ToString();
            rewardInfos_[jskey] = new RewardInfo(desp, rewardbase);
        }
    }

    public string[] dtrGetRewardBaseKey(string rewardId)
    {
        // Throws for an unknown reward id; the stored key text is parsed again on each call.
        var rewardKeys = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(rewardInfos_[rewardId].rewardbaseKey);
        string[] keyArray = new string[rewardKeys.Count];
        rewardKeys.CopyTo(keyArray);
        return keyArray;
    }

    public string dtrGetRewardDesp(string rewardId)
    {
        return rewardInfos_[rewardId].desp;
    }

    public List<RewardBaseData> drbGetReward(string rewardId)
    {
        var outData = new List<RewardBaseData>();
        RewardInfo rewardOut = null;
        // An unknown reward id gives an empty list without logging.
        if (rewardInfos_.TryGetValue(rewardId, out rewardOut))
        {
            // Delegates to the reward-base table from DataAccessor, which must already be loaded
            // for the keys to resolve.
            outData = DataAccessor.instance.rwdBaseGetData().drbGetReward(rewardOut.rewardbaseKey);
        }
        return outData;
    }
}
