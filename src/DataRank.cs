/*
 * Loads rank definitions, each with a list of reward brackets, from JSON keyed by rank id.
 * RankInfo decodes its "reward" field, a JSON array held as text, into RankRewardInfo entries that
 * each give a start rank, an end rank and a reward id. DataRank.jsdInit fills the table, and both
 * getters throw for an unknown id.
 */
using System;
using System.Collections.Generic;
using SimpleJson;

public class RankRewardInfo
{
    /// <summary>
    /// Range read from "start" and "to"; whether the end is inclusive is up to the callers.
    /// </summary>
    public readonly int from;
    public readonly int to;
    public readonly string rewardId;

    public RankRewardInfo(object itmJsData)
    {
        JsonObject rankJsObject = itmJsData as JsonObject;

        from = Int32.Parse(rankJsObject["start"].ToString());
        to = Int32.Parse(rankJsObject["to"].ToString());
        rewardId = rankJsObject["reward"].ToString();
    }
}

public class RankInfo
{
    public readonly string rankId;
    public readonly string rankDesc;
    public readonly RankRewardInfo[] rankRewards;

    public RankInfo(object itmJsData)
    {
        JsonObject rankJsObject = itmJsData as JsonObject;

        rankId = rankJsObject["id"].ToString();

        // The field is JSON text, e.g. [{"start":1,"to":3,"reward":"r1"}], parsed a second time
        // into reward entries that keep array order.
        string rewardInfos = rankJsObject["reward"].ToString().Trim();
        JsonArray rankRewardInfosObject = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(rewardInfos);

        rankRewards = new RankRewardInfo[rankRewardInfosObject.Count];
        for (int index = 0; index < rankRewardInfosObject.Count; ++index)
        {
            rankRewards[index] = new RankRewardInfo(rankRewardInfosObject[index]);
        }
    }
}

public class DataRank : JsonDataObjBase
{
    private Dictionary<string, RankInfo> dataRanks = new Dictionary<string, RankInfo>();

    public DataRank()
    {
    }

    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach (KeyValuePair<string, object> pitem in jsd)
        {
            dataRanks[pitem.Key] = new RankInfo(pitem.Value);
        }
    }

    public RankInfo rankGet(string rankId)
    {
        return dataRanks[rankId];
    }

    public RankRewardInfo[] rankGetRewardInfo(string rankId)
    {
        return dataRanks[rankId].rankRewards;
    }
}
