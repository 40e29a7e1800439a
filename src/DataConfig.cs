/*
 * Holds the game's key/value configuration and offers typed getters over it. jsdInit stores each
 * entry of the incoming JsonObject as a ConfigInfo in dataConfig_. It then fills the level-up
 * experience table and the gameplay config right away. Most getters look up one key, take its
 * string configValue, and convert it with HelperUtils, Unity's JsonUtility, SimpleJson or
 * MiniJson. A few sections are parsed on first use into private fields and reused after that; the
 * rest are parsed again on every call. Most lookups use the dictionary indexer, so a missing key
 * throws KeyNotFoundException; only the login-failed limit, wait-response time and legion
 * level-lock getters check ContainsKey and fall back to a default.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using SimpleJson;

/// <summary>
/// Overrides jsdInit from JsonDataObjBase to receive the raw configuration object; every other
/// member reads what that call stored.
/// </summary>
public class DataConfig : JsonDataObjBase
{
    /// <summary>
    /// Raw entries keyed by config id. Only jsdInit writes this map, and the getters read it
    /// through the indexer, which throws on an unknown id.
    /// </summary>
    private Dictionary<string, ConfigInfo> dataConfig_ = new Dictionary<string, ConfigInfo>();
    /// <summary>
    /// Level number to experience value, filled on the first dtcGetUserLevelUpExp call. An empty
    /// map is what tells that method to load, so an empty config section is parsed again on each
    /// call.
    /// </summary>
    private Dictionary<int, long> userLevelUpExp_ = new Dictionary<int, long>();

    /// <summary>
    /// The key argument is not read; only the object's entries matter. The lazy caches further down
    /// are filled once and are not cleared here, so they reflect the configuration present when
    /// each was first used.
    /// </summary>
    public override void jsdInit(string key, JsonObject jsd)
    {
        foreach(var kv in jsd)
        {
            // Uses indexer assignment, so a repeated id keeps the last value instead of throwing
            // as Add would.
            dataConfig_[kv.Key] = new ConfigInfo(kv.Value);
        }
        // Called only for its side effect of filling userLevelUpExp_; the result is discarded.
        // Init therefore needs 'user.lvupexp' to exist and to contain level 1, or it throws here
        // before gpConfig is set.
        dtcGetUserLevelUpExp(1);
        // gpConfig is built here rather than lazily, so dtcIsLegionBattle only sees room ids after
        // jsdInit has run. The 'gameplay.config' key must be present.
        gpConfig = JsonUtility.FromJson<GameplayConfig>(dataConfig_["gameplay.config"].configValue);
    }

    public ConfigInfo GetConfigInfo(string configId)
    {
        // Returns the stored ConfigInfo object itself. An unknown id throws KeyNotFoundException
        // because there is no ContainsKey guard.
        return dataConfig_[configId];
    }

    public int dtcGetUserMaxLevel()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["user.maxlv"].configValue);
    }

    public long dtcGetRoomReadyStartTime()
    {
        return HelperUtils.hlpObjectToLong(dataConfig_["room.real.start"].configValue);
    }

    public int dtcGetTeamDistributeFinal()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["team.distribute.final"].configValue);
    }

    private TimeoutRequestIntervals _timeoutRequestIntervals;
    /// <summary>
    /// { 
    ///  "DistributeInfoRequestAttemptTime":4,
    ///  "DistributeInfoRequestAttemptCount":5
    /// }
    /// </summary>
    public TimeoutRequestIntervals dtcGetTimeoutRequestIntervals()
    {
        // Parsed once and kept. Later calls return the same instance, so a caller that changes its
        // fields changes them for every other caller.
        if(_timeoutRequestIntervals==null)
        {
            _timeoutRequestIntervals = JsonUtility.FromJson<TimeoutRequestIntervals>(dataConfig_["client.timeout.request.intervals"].configValue);
        }
        return _timeoutRequestIntervals;
    }
    /// <summary>
    /// JsonUtility fills fields whose names match the JSON keys exactly. JSON keys without a
    /// matching field are ignored, and fields with no JSON key keep their default of 0.
    /// </summary>
    [Serializable]
    public class TimeoutRequestIntervals
    {
        public float DistributeInfoRequestAttemptTime;
        public int DistributeInfoRequestAttemptCount;
    }

    //主动活动配置 活动名称，ui引用key
    [Serializable]
    public struct ActiveType_cost_total
    {
        public string type;
        public string uiKey;
    }

    [Serializable]
    public class ClientActiveConfig
    {
        public ActiveType_cost_total[] cost_total;
    }

    private ClientActiveConfig clientActiveConfig;
    /// <summary>
    /// Maps an activity type and a sub-type to a UI key. Only activeType 'cost_total' is handled:
    /// it returns the uiKey of the first cost_total entry whose type equals extrType. Example: with
    /// cost_total [{type 'a', uiKey 'k1'}], the call ('cost_total', 'a') returns 'k1' and
    /// ('cost_total', 'b') returns string.Empty. Any other activeType also gives string.Empty.
    /// </summary>
    public string dtcGetClientActiveConfig(string activeType, string extrType)
    {
        if (clientActiveConfig == null)
        {
            // Parsed on the first call only. The result stays in clientActiveConfig for the
            // lifetime of this object.
            clientActiveConfig = JsonUtility.FromJson<ClientActiveConfig>(dataConfig_["client.active.config"].configValue);
        }
        string uiKey = string.Empty;
        switch (activeType)
        {
            case "cost_total":
                // A config without a cost_total array deserializes to null here, and the method
                // then falls through to the empty result.
                if (clientActiveConfig.cost_total != null)
                {
                    for (int i = 0; i < clientActiveConfig.cost_total.Length; i++)
                    {
                        if (clientActiveConfig.cost_total[i].type == extrType)
                        {
                            uiKey = clientActiveConfig.cost_total[i].uiKey;
                            break;
                        }
                    }
                }
                break;
        }
        return uiKey;
    }

    [Serializable]
    public struct RankType
    {
        public string type;
        public string uiKey;
		public string uiKey1;
		public string uiKey2;
		public string uiKey3;
    }

    [Serializable]
    public class RankTypes
    {
        public RankType[] rankTypes;
    }

    private RankTypes rankTypesData;
    /// <summary>
    /// Returns the cached array itself, not a copy. Its entries are structs, but writing into the
    /// array changes what dtcGetRankTypeData sees later.
    /// </summary>
    public RankType[] dtcGetRankTypeList()
    {
        if(rankTypesData==null)
        {
            // Shares the rankTypesData cache with dtcGetRankTypeData, so whichever of the two runs
            // first does the parse.
            rankTypesData = JsonUtility.FromJson<RankTypes>(dataConfig_["rank.type.list"].configValue);
        }
        return rankTypesData.rankTypes;
    }
    /// <summary>
    /// Returns a copy of the first RankType whose type equals rankType. If nothing matches or the
    /// list is absent, the result is a default struct whose string fields are all null, not empty.
    /// </summary>
    public RankType dtcGetRankTypeData(string rankType)
    {
        if (rankTypesData == null)
        {
            rankTypesData = JsonUtility.FromJson<RankTypes>(dataConfig_["rank.type.list"].configValue);
        }
        // This default is the not-found result. Callers can detect it by a null type field.
        RankType data = new RankType();
        if (rankTypesData.rankTypes!=null)
        {
            for(int i=0;i<rankTypesData.rankTypes.Length;i++)
            {
                if(rankTypesData.rankTypes[i].type==rankType)
                {
                    data = rankTypesData.rankTypes[i];
                    break;
                }
            }
        }
        return data;
    }

    //奖励类型
    //终战之日积分排行奖
    //军团周积分排行奖

    [Serializable]
    public struct RankRward
    {
        public string start;
        public string end;
        public string reward;
    }
    [Serializable]
    public class RankRewardType
    {
        public RankRward[] basis;
        public RankRward[] extr;
    }
    [Serializable]
    public class RankRwards
    {
        public RankRewardType termscore;
    }
    private RankRwards termScoreData;
    /// <summary>
    /// Finds the base reward for a ranking position. Each basis entry covers an inclusive
    /// start..end range, and the first range containing rankId wins. Example: basis [{start '1',
    /// end '3', reward 'A'}, {start '4', end '10', reward 'B'}] gives 'B' for rankId 5 and
    /// string.Empty for rankId 11. Only rankType 'termscore' is looked up; any other type returns
    /// string.Empty.
    /// </summary>
    public string dtcGetRankBaseRewardData(string rankType,int rankId)
    {
        if (termScoreData == null)
        {
            // The termScoreData cache is shared with dtcGetRankExtrRewardData, so
            // 'rank.reward.info' is parsed once for both methods.
            termScoreData = JsonUtility.FromJson<RankRwards>(dataConfig_["rank.reward.info"].configValue);
        }
        string reward = string.Empty;
        switch (rankType)
        {
            case "termscore":
                if (termScoreData.termscore != null)
                {
                    //logerAndTeamScore
                    for (int i = 0; i < termScoreData.termscore.basis.Length; i++)
                    {
                        // Bounds are stored as strings and parsed on every loop pass. A
                        // non-numeric bound throws FormatException.
                        int start = int.Parse(termScoreData.termscore.basis[i].start);
                        int end = int.Parse(termScoreData.termscore.basis[i].end);
                        // Both ends are inclusive. With start 4 and end 10, rankIds 4 and 10 both
                        // match.
                        if (start <= rankId && rankId <= end)
                        {
                            reward = termScoreData.termscore.basis[i].reward;
                            break;
                        }
                    }
                }
                break;
        }
        return reward;
    }

    /// <summary>
    /// Runs the same inclusive range search as dtcGetRankExtrRewardData's sibling, but over the
    /// termscore extr list instead of basis. Only 'termscore' is recognised.
    /// </summary>
    public string dtcGetRankExtrRewardData(string rankType, int rankId)
    {
        if (termScoreData == null)
        {
            termScoreData = JsonUtility.FromJson<RankRwards>(dataConfig_["rank.reward.info"].configValue);
        }
        string reward = string.Empty;
        switch (rankType)
        {
            case "termscore":
                if (termScoreData.termscore != null)
                {
                    //logerAndTeamScore
                    for (int i = 0; i < termScoreData.termscore.extr.Length; i++)
                    {
                        int start = int.Parse(termScoreData.termscore.extr[i].start);
                        int end = int.Parse(termScoreData.termscore.extr[i].end);
                        if (start <= rankId && rankId <= end)
                        {
                            reward = termScoreData.termscore.extr[i].reward;
                            break;
                        }
                    }
                }
                break;
        }
        return reward;
    }

    //军团周积分排行奖（时间，奖励）
    [Serializable]
    public struct LegionRankRward
    {
        public string start;
        public string end;
        public string reward;
    }
    [Serializable]
    public class LegionRankRewardType
    {
        public LegionRankRward[] basis;
        public LegionRankRward[] extr;
    }
    [Serializable]
    public class LegionRankRwards
    {
        public LegionRankRewardType week;
        public LegionRankRewardType termactive;
        public LegionRankRewardType legionweek;
    }
    private LegionRankRwards weekData;
    /// <summary>
    /// Finds a legion ranking's base reward. rankType 'termactive' searches termactive.basis and
    /// 'legionweek' searches legionweek.basis. Each search uses inclusive start..end string ranges,
    /// and the first match wins. Any other rankType, or a section that is null, returns
    /// string.Empty.
    /// </summary>
    public string dtcGetLegionRankBaseRewardData(string rankType, int rankId)
    {
        if (weekData == null)
        {
            // The weekData cache is shared with dtcGetLegionRankExtrRewardData;
            // 'legionrank.reward.info' is parsed once for both.
            weekData = JsonUtility.FromJson<LegionRankRwards>(dataConfig_["legionrank.reward.info"].configValue);
        }
        string reward = string.Empty;
        switch (rankType)
        {
            case "termactive":
                if (weekData.termactive != null)
                {
                    //personScore
                    for (int i = 0; i < weekData.termactive.basis.Length; i++)
                    {
                        // Range bounds are parsed with int.Parse on every pass, so non-numeric
                        // text throws FormatException.
                        int start = int.Parse(weekData.termactive.basis[i].start);
                        int end = int.Parse(weekData.termactive.basis[i].end);
                        if (start <= rankId && rankId <= end)
                        {
                            reward = weekData.termactive.basis[i].reward;
                            break;
                        }
                    }
                }
                break;
            case "legionweek":
                if (weekData.legionweek != null)
                {
                    //legionScore
                    for (int i = 0; i < weekData.legionweek.basis.Length; i++)
                    {
                        int start = int.Parse(weekData.legionweek.basis[i].start);
                        int end = int.Parse(weekData.legionweek.basis[i].end);
                        if (start <= rankId && rankId <= end)
                        {
                            reward = weekData.legionweek.basis[i].reward;
                            break;
                        }
                    }
                }
                break;

        }
        return reward;
    }
    /// <summary>
    /// Mirrors dtcGetLegionRankBaseRewardData but searches the extr arrays of termactive and
    /// legionweek. It has the same inclusive ranges, first-match rule and empty-string fallback.
    /// </summary>
    public string dtcGetLegionRankExtrRewardData(string rankType, int rankId)
    {
        if (weekData == null)
        {
            weekData = JsonUtility.FromJson<LegionRankRwards>(dataConfig_["legionrank.reward.info"].configValue);
        }
        string reward = string.Empty;
        switch (rankType)
        {
            case "termactive":
                if (weekData.termactive != null)
                {
                    //personScore
                    for (int i = 0; i < weekData.termactive.extr.Length; i++)
                    {
                        // Ranges are inclusive on both ends. For example, start '1' and end '1'
                        // matches only rankId 1.
                        int start = int.Parse(weekData.termactive.extr[i].start);
                        int end = int.Parse(weekData.termactive.extr[i].end);
                        if (start <= rankId && rankId <= end)
                        {
                            reward = weekData.termactive.extr[i].reward;
                            break;
                        }
                    }
                }
                break;
            case "legionweek":
                if (weekData.legionweek != null)
                {
                    //legionScore
                    for (int i = 0; i < weekData.legionweek.extr.Length; i++)
                    {
                        int start = int.Parse(weekData.legionweek.extr[i].start);
                        int end = int.Parse(weekData.legionweek.extr[i].end);
                        if (start <= rankId && rankId <= end)
                        {
                            reward = weekData.legionweek.extr[i].reward;
                            break;
                        }
                    }
                }
                break;
        }
        return reward;
    }

    public int dtcGetSuperCD()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["room.init.super.cd"].configValue);
    }

    public int dtcGetUIDragThreadhold()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["ui.dragThreshold"].configValue);
    }

    public int dtcGetLegionCreatelimitLv()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.create.lvlimit"].configValue);
    }

    public int dtcGetLegionJionLimitLv()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.join.lvlimit"].configValue);
    }

    public int dtcGetLegionCreatelimitCost()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.create.cost"].configValue);
    }

    public int dtcGetLegionCreatelimitMilitiy()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.create.militarylimit"].configValue);
    }

    public int dtcGetLegionJoinlimitMilitiy()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.join.militarylimit"].configValue);
    }

    public string dtcGetVictoryChestQuestno()
    {
        return dataConfig_["victorychest.questno"].configValue;
    }

    public int dtcGetNewFinishExp()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["new.finish.exp"].configValue);
    }

    public float dtcGetMoveFrequency()
    {
        // The stored number is divided by 1000, so a configured 200 becomes 0.2.
        return HelperUtils.hlpObjectToFloat(dataConfig_["app.tank.move.frequency"].configValue) / 1000;
    }

    public float dtcGetRepeatRequestLimitTime()
    {
        return HelperUtils.hlpObjectToFloat(dataConfig_["client.net.repeatrequest.limit.time"].configValue);
    }

    public string[] dtcGetRepeatRequestLimitCmds()
    {
        // The value is a JSON array text that HelperUtils turns into a string array.
        return HelperUtils.hlpGetStringArrayFromJson(dataConfig_["client.net.repeatrequest.limit.cmds"].configValue);
    }

    public int dtcGetPtpChatCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["show.ptpchat.count"].configValue);
    }

    [Serializable]
    public class GameplayConfig
    {
        public string[] legionBattleRoomIds;
    }

    /// <summary>
    /// Filled in jsdInit, not lazily. It is null before that, and dtcIsLegionBattle then returns
    /// false for every room.
    /// </summary>
    private GameplayConfig gpConfig;
    /// <summary>
    /// 该房间的游戏玩法是否是军团战
    /// </summary>
    public bool dtcIsLegionBattle(string roomId)
    {
        // Before jsdInit runs, gpConfig is null and this check makes every room non-legion.
        if (gpConfig != null)
        {
            for (int i = 0; i < gpConfig.legionBattleRoomIds.Length; i++)
            {
                // String Equals is an exact, case-sensitive comparison, so the room id must match
                // the configured text character for character.
                if (gpConfig.legionBattleRoomIds[i].Equals(roomId))
                {
                    return true;
                }
            }
        }
        return false;
    }

    [Serializable]
    public class GameplayRobConfig
    {
        [Serializable]
        public struct RoomIdPickItemnoInfo
        {
            public string roomId;
            public string itemno;
            public string model;
        }

        /// <summary>
        /// Each entry links a room id to the item number picked up there and a model name. All
        /// three lookup methods below scan this array in order.
        /// </summary>
        public RoomIdPickItemnoInfo[] gameplayRobConfig;
    }

    private GameplayRobConfig gpRobConfig;
    /// <summary>
    /// True when any rob entry has this itemno. The first call of this method or of the two room
    /// lookups below parses 'gameplay.rob.config' into the shared gpRobConfig.
    /// </summary>
    public bool dtcIsGamePlayPickItem(string itemno)
    {
        if (gpRobConfig == null)
        {
            gpRobConfig = JsonUtility.FromJson<GameplayRobConfig>(dataConfig_["gameplay.rob.config"].configValue);
        }
        for (int i = 0; i < gpRobConfig.gameplayRobConfig.Length; i++)
        {
            if(gpRobConfig.gameplayRobConfig[i].itemno.Equals(itemno))
            {
                return true;
            }           
        }
        return false;
    }
    /// <summary>
    /// Returns the model of the first entry whose roomId matches, or string.Empty when no entry
    /// matches.
    /// </summary>
    public string  dtcGetPickAttachModel(string roomId)
    {
        if (gpRobConfig == null)
        {
            gpRobConfig = JsonUtility.FromJson<GameplayRobConfig>(dataConfig_["gameplay.rob.config"].configValue);
        }
        for (int i = 0; i < gpRobConfig.gameplayRobConfig.Length; i++)
        {
            if (gpRobConfig.gameplayRobConfig[i].roomId.Equals(roomId))
            {
                return gpRobConfig.gameplayRobConfig[i].model;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the itemno of the first entry for roomId, or string.Empty. dtcIsPickGamePlay builds
    /// on this result.
    /// </summary>
    public string dtcRoomIdToPickItemno(string roomId)
    {
        if (gpRobConfig == null)
        {
            gpRobConfig = JsonUtility.FromJson<GameplayRobConfig>(dataConfig_["gameplay.rob.config"].configValue);
        }
        for (int i = 0; i < gpRobConfig.gameplayRobConfig.Length; i++)
        {
            if (gpRobConfig.gameplayRobConfig[i].roomId.Equals(roomId))
            {
                return gpRobConfig.gameplayRobConfig[i].itemno;
            }
        }
        return string.Empty;
    }

    public bool dtcIsPickGamePlay(string roomId)
    {       
        // A room counts as a pick gameplay room only if it maps to a non-empty itemno. A listed
        // room whose itemno is empty therefore counts as not a pick room.
        return !string.IsNullOrEmpty(dtcRoomIdToPickItemno(roomId));
    }

    public int dtcGetRankPageSize()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["rank.list.pagesize"].configValue);
    }

    public int[] dtcGetLoginFailedLimit()
    {
        // This is one of the few getters that tolerates a missing key. It returns an empty array
        // instead of throwing, so callers can still read Length.
        if (dataConfig_.ContainsKey("client.login.failed.limit"))
        {
            return HelperUtils.hlpGetIntArrayFromJson(dataConfig_["client.login.failed.limit"].configValue);
        }
        else
        {
            Debug.Log("??????? miss config key client.login.failed.limit");
            return new int[0];
        }
    }

    public bool dtcIsNewProtect(int userlv)
    {
        // The comparison is inclusive. With a configured threshold of 10, level 10 is protected
        // and level 11 is not. dtcGetTurProfectTime reads the same key.
        return userlv <= HelperUtils.hlpObjectToInt(dataConfig_["room.newuser.protect"].configValue);
    }
    
    /// <summary>
    /// Parsed MiniJson table of preload lists, built on first use.
    /// </summary>
    private Hashtable preloadMap;
    public ArrayList dtcGetPreloadMap(string key)
    {
        // A fresh list is built on each call, so callers can add or remove items without changing
        // the cached table.
        ArrayList  keys = new ArrayList();
        if (preloadMap == null)
        {
            // If parsing yields null, preloadMap stays null and the parse is tried again on the
            // next call. The null check below keeps that case from throwing.
            preloadMap = MiniJsonExtensions.hashtableFromJson(dataConfig_["client.preload.map"].configValue);
        }
        if ((preloadMap != null) && preloadMap.ContainsKey(key))
        {
            // The stored value must be an ArrayList, or the cast throws InvalidCastException. An
            // unknown key returns the empty list.
            keys.AddRange((ArrayList)preloadMap[key]);
        }
        return keys;
    }

    [Serializable]
    private struct RewardJustOnce
    {
        public string facebooklogin;
        public string appstorejudge;
    }

    public enum RewardJustOnceType
    {
        facebooklogin,
        appstorejudge,
    }
    /// <summary>
    /// As a struct field it starts with null strings. An empty facebooklogin is used as the
    /// not-yet-loaded marker.
    /// </summary>
    private RewardJustOnce rewardJustOnce;
    /// <summary>
    /// 根据只奖励一次奖励类型 返回对应key
    /// </summary>
    public string dtcGetJustOnceRewardKey(RewardJustOnceType onceType)
    {
        // If the configured facebooklogin is itself empty, this condition stays true and the JSON
        // is parsed again on every call.
        if (string.IsNullOrEmpty(rewardJustOnce.facebooklogin))
        {
            rewardJustOnce= JsonUtility.FromJson<RewardJustOnce>(dataConfig_["reward.justonce"].configValue);
        }
        // Each enum value reads the struct field of the same name. dtcGetBindReward uses the
        // facebooklogin case.
        switch (onceType)
        {
            case RewardJustOnceType.facebooklogin:
                return rewardJustOnce.facebooklogin;
            case RewardJustOnceType.appstorejudge:
                return rewardJustOnce.appstorejudge;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the experience stored for curLevel. The JSON object maps level strings to numbers;
    /// for example, {"1":100,"2":250} gives 250 for level 2. A level not in the map throws
    /// KeyNotFoundException.
    /// </summary>
    public long dtcGetUserLevelUpExp(int curLevel)
    {
        if(userLevelUpExp_.Count==0)
        {
            JsonObject expmap = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_["user.lvupexp"].configValue);
            foreach (KeyValuePair<string, object> item in expmap)
            {
                // Keys and values go through ToString and then int.Parse or long.Parse. Decimal or
                // non-numeric text throws FormatException, and values beyond the long range throw
                // OverflowException.
                int level = int.Parse(item.Key.ToString());
                long exp = long.Parse(item.Value.ToString());
                userLevelUpExp_[level] = exp;
            }
        }
        return userLevelUpExp_[curLevel];
    }

    public string dtcGetTriggerModel()
    {
        return dataConfig_["room.trigger.model"].configValue;
    }

    public string dtcGetAppLikeURL()
    {
        return dataConfig_["app.Like.url"].configValue;
    }

	public string dtcGetAppShareImgURL()
	{
		return dataConfig_["app.share.img.url"].configValue;
	}

    /// <summary>
    /// 动态表达式
    /// </summary>
    public int dtcGetBattleWinningNum(int curPlayerNumber)
    {
        // The formula is plain text with the placeholder NUM standing for the current player
        // count.
        string formula = dataConfig_["battle.winning.num"].configValue;
        // NUM is replaced by the player count, then HelperUtils evaluates the text. The result is
        // converted to float and cast to int, which truncates. Example: formula 'NUM/2' with 5
        // players becomes '5/2'; if that evaluates to 2.5, the method returns 2.
        return (int)HelperUtils.hlpObjectToFloat(HelperUtils.hlpGetRresultWithFormula(formula.Replace("NUM", curPlayerNumber.ToString())));
    }

    /// <summary>
    /// Turns a JSON list of [key, amount] pairs into single-entry dictionaries sorted by key.
    /// Example: [[3,30],[1,10]] gives [{1:10}, {3:30}]. If a key appears twice, it is listed twice,
    /// and both entries hold the later pair's amount, because temp is overwritten.
    /// </summary>
    public List<Dictionary<int, long>> dtcGetDdtoDollarDatas()
    {
        List<Dictionary<int, long>> datamap = new List<Dictionary<int, long>>();
        Dictionary<int, Dictionary<int, long>> temp = new Dictionary<int, Dictionary<int, long>>();
        List<int> keys = new List<int>();
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["dollar.exchange.cost"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            int one = HelperUtils.hlpObjectToInt(((JsonArray)jlist[i])[0]);
            long two = HelperUtils.hlpObjectToLong(((JsonArray)jlist[i])[1]);
            Dictionary<int, long> data = new Dictionary<int, long>();
            keys.Add(one);
            data[one] = two;
            temp[one] = data;
        }
        // The sort runs on the keys, not the pairs, so output order follows the numeric key and
        // not the config order.
        keys.Sort();
        foreach (int item in keys)
        {
            datamap.Add(temp[item]);
        }
        return datamap;
    }

    public List<string> dtcGetUserIcon()
    {
        List<string> datalist = new List<string>();
        // Each array element is converted with ToString, so numeric ids come back as their text
        // form.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["photo.default.id"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            string one = jlist[i].ToString();
            datalist.Add(one);
        }
        return datalist;
    }

    public List<KeyValuePair<string, string>> dtcGetLangMapDatas()
    {
        List<KeyValuePair<string, string>> datamap = new List<KeyValuePair<string, string>>();
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["localize.language.map"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            string one = ((JsonArray)jlist[i])[0].ToString();
            // A language is kept only if TankLoader's ptConfig.langs contains its code. When
            // TankLoader.instance is null, every language is skipped and the list is empty.
            if (TankLoader.instance != null && TankLoader.instance.ptConfig.langs.Contains(one))
            {
                // Element 1 of each pair is the value paired with the language code in element 0.
                // Config order is kept.
                string two = ((JsonArray)jlist[i])[1].ToString();
                datamap.Add(new KeyValuePair<string, string>(one, two));
            }

        }
        return datamap;
    }

	public List<Dictionary<string, string>> dtcGetCountry()
	{
		List<Dictionary<string, string>> datamap = new List<Dictionary<string, string>>();
		// Each array element must be a JSON object, or the cast below throws InvalidCastException.
		JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["country.differentiation"].configValue);
		for (int i = 0; i < jlist.Count; i++)
		{
            JsonObject junit = (JsonObject)jlist[i];
			Dictionary<string, string> temp = new Dictionary<string, string> ();
            foreach (KeyValuePair<string, object> kv in junit)
            {
				// Every value is stored through ToString, so numbers and booleans come back as
				// text.
				temp.Add (kv.Key.ToString(), kv.Value.ToString());
            }
			datamap.Add (temp);
		}
		return datamap;
	}

    public string dtcGetBindReward()
    {
        // The bind reward is the facebooklogin entry of the once-only reward table. It follows
        // that method's caching and its empty-value behaviour.
        return dtcGetJustOnceRewardKey(RewardJustOnceType.facebooklogin);
    }

    public long dtcGetScoreStart()
    {
        // long.Parse is used directly instead of HelperUtils, so surrounding spaces or non-numeric
        // text throw FormatException.
        return long.Parse(dataConfig_["gate.start.time"].configValue);
    }

    public long dtcGetScoreSpace()
    {
        return long.Parse(dataConfig_["rank.score.space"].configValue);
    }

    public int dtcGetChatWordsLimit()
    {
        // int.Parse is used directly here and in the next few limit getters. A value that is not a
        // plain integer throws FormatException.
        return int.Parse(dataConfig_["chat.words.limit"].configValue);
    }


    public int dtcGetSignlimit()
    {
        return int.Parse(dataConfig_["signinfo.length.limit"].configValue);
    }

    public int dtcGetNickNameLimit()
    {
        return int.Parse(dataConfig_["nickname.length.limit"].configValue);
    }

    public int dtcGetScoreLimitLv()
    {
        return int.Parse(dataConfig_["rank.score.limit"].configValue);
    }

    public int dtcGetUserNameCost()
    {
        return int.Parse(dataConfig_["user.changename.cost"].configValue);
    }

    public int dtcGetBornTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["born.count.down"].configValue);
    }

    public float dtcGetChatRule()
    {
        return HelperUtils.hlpObjectToFloat(dataConfig_["chat.rule.time"].configValue);
    }

    public float dtcGetViewBlood()
    {
        return HelperUtils.hlpObjectToFloat(dataConfig_["view.blood.slider"].configValue);
    }

    public int dtcGetKillPer()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.battle.per.kill"].configValue);
    }

    public int dtcGetNeedKillCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["kill.needcount.notice"].configValue);
    }

    public int dtcGetRefreshCost()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["active.buylimit.newcost"].configValue);
    }

	/// <summary>
	/// 随机获取名字
	/// </summary>
	/// <returns>The random name.</returns>
	public string dtcGetRandomName()
	{
		// The text is trimmed before parsing, so stray surrounding whitespace in the config is
		// accepted.
		JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["user.nickname.last"].configValue.ToString().Trim());
		String[] an = new String[jlist.Count];
		for (int i = 0; i < jlist.Count; i++) {
			an [i] = jlist [i].ToString ();
		}
		// This reseeds Unity's global random generator from a new Guid's hash, which also changes
		// the sequence every other UnityEngine.Random user sees from then on.
		UnityEngine.Random.seed = Guid.NewGuid().GetHashCode();
		// The int overload of Range excludes its upper bound, so the index stays within
		// 0..Length-1. The name list must not be empty, because index 0 would then be out of
		// range.
		int randomInt = UnityEngine.Random.Range(0,an.Length);
		return an [randomInt];
	}

    public List<string> dtcGetEquipInitId()
    {
        List<string> datalist = new List<string>();
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["equip.init.id"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            string one = jlist[i].ToString();
            datalist.Add(one);
        }
        return datalist;
    }

    public int dtcGetFightItemTypeCount(bool isWeapon)
    {
        string val = dataConfig_["room.take.itemnum"].configValue.ToString();
        // The value is a comma-separated pair. For example, '3,2' gives 3 for weapons and 2
        // otherwise. A value without a comma makes the non-weapon lookup throw
        // IndexOutOfRangeException.
        return HelperUtils.hlpObjectToInt(val.Split(',')[isWeapon ? 0 : 1]);
    }

    /// <summary>
    /// ai 视野内搜索目标概率
    /// </summary>
    public int  dtcGetAITriggerFocusPercent()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["ai.trigger.focuspercent"].configValue);
    }

    public string dtcGetTurretSimpleRotationAccParam()
    {
        return dataConfig_["tank.turret.simplerotation.param"].configValue;
    }

    public string[] dtcGetPlayerInitItems()
    {
        // Only the object's keys are returned; its values are ignored. Key order is whatever the
        // JsonObject enumerates.
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_["item.init.id"].configValue);
        List<string> keys = new List<string>(jlist.Keys);
        return keys.ToArray();
    }

    private Dictionary<int, int> aiTargetGiveupPlayerPercentMap = new Dictionary<int, int>();
    /// <summary>
    /// Looks up a give-up percentage for a player level from [[level, percent], ...] pairs. The map
    /// is built on the first call and reused after that.
    /// </summary>
    public int dtcGetAITargetGiveUpPlayerPercent(int playerLv)
    {
        // The empty-map check doubles as the not-loaded marker, so an empty config array is parsed
        // again on every call.
        if(aiTargetGiveupPlayerPercentMap.Count==0)
        {
            object[] jarr = HelperUtils.hlpGetArrayFromJson(dataConfig_["ai.target.giveupplayer"].configValue);
            // Each element must be a JSON array with at least two entries; element 0 is the level
            // and element 1 the percentage. A later pair for the same level overwrites an earlier
            // one.
            foreach (JsonArray item in jarr)
            {
                aiTargetGiveupPlayerPercentMap[HelperUtils.hlpObjectToInt(item[0])] = HelperUtils.hlpObjectToInt(item[1]);
            }
        }
        int pent = 0;
        // TryGetValue leaves pent at 0 when the level is missing, so unlisted levels give 0 rather
        // than throwing.
        aiTargetGiveupPlayerPercentMap.TryGetValue(playerLv, out pent);
        return pent;
    }

    public bool dtcGetAIEnable()
    {
        // Only the value 1 enables AI; 0, 2 or any other number disables it.
        return HelperUtils.hlpObjectToInt(dataConfig_["ai.enable"].configValue) == 1;
    }

    public int dtcGetAppTargetRate()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["application.targetFrameRate"].configValue);
    }

    /// <summary>
    /// -1 marks the count as not computed yet. A real array length is never negative, so the marker
    /// cannot be confused with a result.
    /// </summary>
    private int hitPartCount = -1;
    public int  dtcGetTankHitPartCount()
    {
        if(hitPartCount==-1)
        {
            // Only the number of elements in the 'tank.hit.percent' array is kept; the percentages
            // themselves are not read here.
            hitPartCount = MiniJsonExtensions.arrayListFromJson(dataConfig_["tank.hit.percent"].configValue).Count;
        }
        return hitPartCount;
    }

    public int[] dtcGetAccessoryNeedStar()
    {
        // The text is trimmed, then each element is parsed with int.Parse on its string form.
        // Non-integer elements throw FormatException.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.starup.needstar"].configValue.ToString().Trim());
        int[] an = new int[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = int.Parse(jlist[i].ToString());
        }
        return an;
    }

    public int[] dtcGetAccessoryNeedNum()
    {
        // This uses the same trimmed, int.Parse-per-element conversion as dtcGetAccessoryNeedStar,
        // on the 'accessory.starup.neednum' key.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.starup.neednum"].configValue.ToString().Trim());
        int[] an = new int[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = int.Parse(jlist[i].ToString());
        }
        return an;
    }

    /// <summary>
    /// Reads the driver count needed to star up from the current star. The array is parsed again on
    /// every call.
    /// </summary>
    public int dtcGetDriverStarUpDrivercount(int curstar)
    {
        int num = 0;
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["driver.starup.neednum"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            // Index i holds the value for star i+1, so star 1 reads element 0. A star outside
            // 1..Count returns 0, and the loop keeps going after a match.
            if (curstar==i+1)
            {
                num = HelperUtils.hlpObjectToInt(jlist[i]);
            }
        }
        return num;
    }

    public int dtcGetDriverStarUpDriverStar(int curstar)
    {
        int num = 0;
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["driver.starup.needstar"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            // Same 1-based mapping as the driver-count getter: star n reads element n-1, and
            // out-of-range stars give 0.
            if (curstar == i + 1)
            {
                num = HelperUtils.hlpObjectToInt(jlist[i]);
            }
        }
        return num;
    }

    public int dtcGetDriverStarUpDDCost(int curstar)
    {
        int num = 0;
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["driver.starup.cost"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            // Unlike the two getters above, this one indexes by curstar directly: star 0 reads
            // element 0 and star 2 reads element 2. Stars outside 0..Count-1 return 0.
            if (curstar == i)
            {
                num = HelperUtils.hlpObjectToInt(jlist[curstar]);
            }
        }
        return num;
    }

    public int[] dtcGetAccessoryUserlvLimit()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.userlv.limit"].configValue);
        int[] an = new int[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            // Values are converted with HelperUtils rather than int.Parse, so each element is
            // passed as the parsed JSON object.
            an[i] = HelperUtils.hlpObjectToInt(jlist[i]);           
        }
        return an;
    }

    public int[] dtcGetAccessoryViplvLimit()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.viplv.limit"].configValue);
        int[] an = new int[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = HelperUtils.hlpObjectToInt(jlist[i]);
        }
        return an;
    }

    /// <summary>
    /// Picks a colour band from ascending star thresholds: the band is the first index whose
    /// threshold is at least the star count. Example: thresholds [2,4,6,8,10] and 5 stars give
    /// index 2, which is blue. Counts above every threshold end with an index equal to the list
    /// length; with five thresholds that is 5, which falls to the white default.
    /// </summary>
    public Color dtcGetDriverColor(int DriverStarcount)
    {
        Color driverColor;
        List<int> VibrationUp = new List<int>();
        /* 颜色转换成整数存储 
          * 【白色-int】——1星——10星*/
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["driver.color.step"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            int Vibrationup = HelperUtils.hlpObjectToInt(jlist[i]);
            VibrationUp.Add(Vibrationup);
        }
            
        int posuserlv = 0;
        // The loop variable is declared outside the loop so the index where it stopped is still
        // available to the switch after it.
        for (posuserlv = 0; posuserlv < VibrationUp.Count; posuserlv++)
        {
            if (posuserlv > 0)
            {
                // For index i above 0, the count must lie in the half-open range (threshold[i-1],
                // threshold[i]]. With 4 and 6, counts 5 and 6 match index 2.
                if (DriverStarcount <= VibrationUp[posuserlv] && DriverStarcount > VibrationUp[posuserlv - 1])
                    break;
            }
            else
            {
                // The first band has no lower bound, so zero or negative star counts land on index
                // 0, which is white.
                if (DriverStarcount <= VibrationUp[posuserlv])
                    break;
            }
        }

        switch (posuserlv)
        {
            case 0:
                driverColor = Color.white; break;
            case 1:
                driverColor = Color.green; break;
            case 2:
                driverColor = Color.blue; break;
            case 3:
                // 0 / 255 is integer division and gives 0, so this colour is red 1, green 0, blue
                // 1.
                driverColor = new Color(255f / 255, 0 / 255, 255f / 255); break;//紫色
            case 4:
                driverColor = new Color(0.95f, 0.84f, 0.48f); break;//金色
            default:
                driverColor = Color.white; break;
        }
        return driverColor;
    }

    /// <summary>
    /// Returns the colour band for an accessory level, plus how far the level is above that band's
    /// threshold. The thresholds are read ascending and then reversed. Example: [0,5,10,15] becomes
    /// [15,10,5,0], and level 12 first meets 10 at index 1, giving blue with offset 2. A level
    /// below every threshold keeps white with offset 0.
    /// </summary>
    public Dictionary<Color, int> dtcGetAccessoryColorLv(int AccessoryLvcount)
    {
        Color AccColor = Color.white;
        int acclv = 0;

        List<int> VibrationUp = new List<int>();
        /* 颜色转换成整数存储 
          * 【白色(+a)-int】 <—— 【绿色(+b)-int 】 <—— 【蓝色(+2)-int】  <—— 3 【紫色-int】*/
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.color.step"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            int Vibrationup = HelperUtils.hlpObjectToInt(jlist[i]); 
            VibrationUp.Add(Vibrationup);
        }
        // Reversing puts the highest threshold first, so the first threshold the level reaches is
        // the highest one it has passed.
        VibrationUp.Reverse();

        for (int i = 0; i < VibrationUp.Count; i++)
        {
            if (AccessoryLvcount >= VibrationUp[i])
            {
                acclv = AccessoryLvcount - VibrationUp[i];
                // Positions count from the top band down: index 0 is purple, 1 blue, 2 green and 3
                // white. A list longer than four leaves white for any lower index, with the
                // computed offset.
                switch (i)
                {
                    case 0:
                        AccColor = new Color(255f / 255, 0 / 255, 255f / 255); break;//紫色
                    case 1:
                        AccColor = Color.blue; break;
                    case 2:
                        AccColor = Color.green; break;
                    case 3:
                        AccColor = Color.white; break;
                }
                break;
            }           
        }
        // Always a dictionary with a single entry, whose key is the colour and whose value is the
        // level offset within that band.
        return new Dictionary<Color, int> { { AccColor, acclv } };
    }

    /// <summary>
    /// Discards the level offset and returns only the colour key of the one-entry result from
    /// dtcGetAccessoryColorLv.
    /// </summary>
    public Color dtcGetAccessoryColor(int AccessoryLvcount)
    {
        Color driverColor = Color.white;
        Dictionary<Color, int> AccColorLv = dtcGetAccessoryColorLv(AccessoryLvcount);
        foreach (KeyValuePair<Color, int> kv in AccColorLv)
        {
            driverColor = kv.Key;
        }
        return driverColor;
    }

    public int[] dtcGetDelAccessoryStar()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["accessory.delete.back"].configValue);
        int[] an = new int[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = HelperUtils.hlpObjectToInt(jlist[i]);
        }
        return an;
    }

    public Dictionary<string, string> dtcGetSigninDayReward()
    {
        Dictionary<string, string> datamap = new Dictionary<string, string>();
        string dataKey = "user.sign.reward.extra";
        // The reward key depends on Player.instance.activeHandle, so that object must exist before
        // this is called.
        if (!string.IsNullOrEmpty(Player.instance.activeHandle.MonthSingInRewardKey))
        {
            // A non-empty suffix is appended to the base key; for example, suffix '2' reads
            // 'user.sign.reward.extra2', and that key must then exist.
            dataKey = string.Format("user.sign.reward.extra{0}", Player.instance.activeHandle.MonthSingInRewardKey);
        }
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            // Values are stored through ToString, so numbers come back as strings; keys are used
            // unchanged.
            datamap[kv.Key] = kv.Value.ToString();
        }
        return datamap;
    }


    public Dictionary<string, int> dtcGetLevelUpFreeMap()
    {
        Dictionary<string, int> datamap = new Dictionary<string, int>();
        string dataKey = "equip.free.speedup";
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            // Each value is converted to int through HelperUtils; a repeated key would keep its
            // last value.
            datamap[kv.Key] = HelperUtils.hlpObjectToInt(kv.Value);
        }
        return datamap;
    }

    public Dictionary<string, int> dtcGetDriverUpFreeMap()
    {
        Dictionary<string, int> datamap = new Dictionary<string, int>();
        string dataKey = "driver.free.speedup";
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            datamap[kv.Key] = HelperUtils.hlpObjectToInt(kv.Value);
        }
        return datamap;
    }

    public string[] dtcGetLevelUpReward()
    {
        // Each array element is stringified in order; the result length equals the array length.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["user.lvup.reward"].configValue);
        string[] an = new string[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = jlist[i].ToString();
        }
        return an;
    }


    public string[] dtcGetLoadingIcons()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["loading.random.icon"].configValue);
        string[] an = new string[jlist.Count];
        for (int i = 0; i < jlist.Count; i++)
        {
            an[i] = jlist[i].ToString();
        }
        return an;
    }

    public int dtcGetTurInitStart()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["tur.init.start"].configValue);
    }

    public long dtcGetEquipOverNoticeTime()
    {
        return HelperUtils.hlpObjectToLong(dataConfig_["equip.over.notice.time"].configValue);
    }

    public int dtcGetRegularNotifyTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["regular.notify.time"].configValue);
    }

    public List<Dictionary<string, string>> dtcGetTermReward()
    {
        // Each array element must be a JSON object. Its entries become a string-to-string
        // dictionary, and the list keeps the config order. The daily, weekly, monthly, legion and
        // legion-war reward getters below use the same conversion on their own keys.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["term.weekscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {    
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                // Add is used rather than the indexer, but JsonObject keys are already distinct
                // within one object.
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    public List<Dictionary<string, string>> dtcGetDayReward()
    {
        // Same conversion as dtcGetTermReward, reading 'match.dayscore.rewards'.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["match.dayscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    public List<Dictionary<string, string>> dtcGetWeekReward()
    {
        // Same conversion as dtcGetTermReward, reading 'match.weekscore.rewards'.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["match.weekscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    public List<Dictionary<string, string>> dtcGetMouthReward()
    {
        // Same conversion as dtcGetTermReward, reading 'match.monthscore.rewards'.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["match.monthscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    public List<Dictionary<string, string>> dtcGetLegionReward()
    {
        // Same conversion as dtcGetTermReward, reading 'legion.weekscore.rewards'.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["legion.weekscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    public List<Dictionary<string, string>> dtcGetLegionWarReward()
    {
        // Same conversion as dtcGetTermReward, reading 'legion.weeklegionscore.rewards'.
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["legion.weeklegionscore.rewards"].configValue);
        List<Dictionary<string, string>> datalist = new List<Dictionary<string, string>>();
        for (int i = 0; i < jlist.Count; i++)
        {
            JsonObject junit = (JsonObject)jlist[i];
            Dictionary<string, string> temp = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> kv in junit)
            {
                temp.Add(kv.Key.ToString(), kv.Value.ToString());
            }
            datalist.Add(temp);
        }
        return datalist;
    }

    /// <summary>
    /// Computes the power price for the given purchase count. The discount percent is returned
    /// through the out parameter, and the cost expression is evaluated with TIMES replaced by
    /// curgettime. The price is the discounted cost rounded up. Example: discount 50 and an
    /// expression that evaluates to 25 give 12.5, which rounds up to 13.
    /// </summary>
    public int dtcGetBuyPowerPrice(int curgettime, out int discount)
    {
        discount = HelperUtils.hlpObjectToInt(dataConfig_["power.buy.discount"].configValue);
        Logger.Log(discount,"white");
        // discount / 100f is float division, so a discount of 80 means 80 percent of the full
        // cost. The float product is converted to decimal before Math.Ceiling, and the rounded
        // result is cast back to int.
        return (int)Math.Ceiling(Convert.ToDecimal(discount / 100f * HelperUtils.hlpObjectToInt(
            HelperUtils.hlpExpression(dataConfig_["power.upadd.cost"].configValue
            ,new Dictionary<string,string>() { {"TIMES", curgettime.ToString() } }))));
    }

    public int dtcGetRankRefreshTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["rank.refresh.time"].configValue);
    }

    public bool dtcIsCDKeyBtnShow()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["client.cdkey.show"].configValue) == 1;
    }

    public int dtcGetTurMilitary()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["tur.military.value"].configValue);
    }
    public List<string> dtcGetLegionIconList()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["legion.icon.item"].configValue);
        List<string> datalist = new List<string>();      
        for (int i = 0; i < jlist.Count; i++)
        {
            datalist.Add(jlist[i].ToString());
        }
        return datalist;
    }

    public int dtcGetLegionDonateCostList()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.active.donate"].configValue);
    }

    public Dictionary<string, Dictionary<string, int>> dtcGetMatchMoreReward()
    {
        Dictionary<string, Dictionary<string, int>> dataMap = new Dictionary<string, Dictionary<string, int>>();
        // The config is an object of objects. The outer keys become dataMap keys, and each inner
        // object becomes a string-to-int map.
        JsonObject jo = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_["fight.mod.pve.morereward"].configValue);
        string[] jokey = new string[jo.Keys.Count];
        jo.Keys.CopyTo(jokey, 0);
        for (int i = 0; i < jokey.Length; i++)
        {
            // Each inner value is turned back into text and parsed again as a JsonObject, so it
            // must itself be a JSON object.
            JsonObject junit = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(jo[jokey[i]].ToString());          
            string[] junitkey = new string[junit.Keys.Count];
            junit.Keys.CopyTo(junitkey, 0);

            Dictionary<string, int> junitMap = new Dictionary<string, int>();
            for (int j= 0; j < junitkey.Length; j++)
            {
                junitMap[junitkey[j]] = HelperUtils.hlpObjectToInt(junit[junitkey[j]]);
            }
            dataMap[jokey[i]] = junitMap;
        }
        return dataMap;
    }

    public int dtcGetSearchLegionCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.search.num"].configValue);
    }

    public int dtcGetEventLegionCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.event.num"].configValue);
    }

    public int dtcGetNameLegionCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.name.length.limit"].configValue);
    }

    public int dtcGetSignLeginCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.sign.length.limit"].configValue);
    }

    public int dtcGetReportLegionCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.report.num"].configValue);
    }

    public int dtcGetSuperWeaponFreeTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["new.super.time"].configValue);
    }

    public int dtcGetTurProfectTime()
    {
        // Reads the same 'room.newuser.protect' value that dtcIsNewProtect compares levels
        // against.
        return HelperUtils.hlpObjectToInt(dataConfig_["room.newuser.protect"].configValue);
    }

    public int dtcGetTeamCountMate()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.battle.member.limit"].configValue);
    }

    public string[] dtcGetVipRewards()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["vip.level.reward"].configValue);
        List<String> datalist = new List<string>();
        for (int i = 0; i < jlist.Count; i++)
        {
            datalist.Add(jlist[i].ToString());
        }
        return datalist.ToArray();
    }

    public int dtcGetRegionVictoryScore()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.battle.win.score"].configValue);
    }

    public int dtcGetRegionFailedScore()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.battle.loose.score"].configValue);
    }

    //ut赛季结束提前通知
    public int dtcGetTeamOverBeforeTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["term.over.before.time"].configValue);
    }

    public List<string> dtcGetRoomRandomShow()
    {
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["room.random.show"].configValue);
        List<string> datalist = new List<string>();
        for (int i = 0; i < jlist.Count; i++)
        {
            datalist.Add(jlist[i].ToString());
        }
        return datalist;
    }
    public int dtcGetRoomRandomPowerCount(string bigtype)
    {
        // The cost object is parsed again on each call. A missing bigtype, or a null parse result,
        // returns 0.
        JsonObject jo = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_["room.random.power.cost"].configValue);
        if ((jo != null) && jo.ContainsKey(bigtype))
        {
            return HelperUtils.hlpObjectToInt(jo[bigtype]);
        }
        return 0;
    }

    /// <summary>
    /// 赛季界面是否每天只显示一次
    /// </summary>
    public bool isSeasonShowOnetimeADay()
    {
        // Only the value 1 turns on the once-a-day rule; any other number returns false.
        if (HelperUtils.hlpObjectToInt(dataConfig_["ui_season_show_onetime_day"].configValue) == 1)
        {
            return true;
        }   
        return false;
    }

    /// <summary>
    /// 公告是否每天只显示一次
    /// </summary>
    public bool isGmNoticeShowOnetimeADay()
    {
        // Only the value 1 turns on the once-a-day rule; any other number returns false.
        if (HelperUtils.hlpObjectToInt(dataConfig_["ui_gmnotice_show_onetime_day"].configValue) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// ut赛季奖励
    /// </summary>
    public Dictionary<string, string> dtcGetTermOverRewardDic()
    {
        Dictionary<string, string> datamap = new Dictionary<string, string>();
        string dataKey = "term.over.reward";
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            // Values are stored as strings through ToString. An existing key is overwritten if it
            // repeats.
            datamap[kv.Key] = kv.Value.ToString();
        }
        return datamap;
    }

    public int dtcGetChangeLegionCost()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["legion.name.cost"].configValue);
    }

    public int[] dtcGetAgainWinReward()
    {
        return HelperUtils.hlpGetIntArrayFromJson(dataConfig_["battle.win.cost1"].configValue);
    }

    public int[] dtcGetAllWinReward()
    {
        return HelperUtils.hlpGetIntArrayFromJson(dataConfig_["battle.win.cost2"].configValue);
    }

    public Dictionary<string,int> dtcGetAllWindowState()
    {
        Dictionary<string, int> datamap = new Dictionary<string, int>();
        string dataKey = "window.switch";
        // Each window entry maps a name to an int state converted through HelperUtils.
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            datamap[kv.Key] = HelperUtils.hlpObjectToInt(kv.Value);
        }
        return datamap;
    }

    public int dtcGetvaluateLimitLv()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["evaluate.limit.lv"].configValue);
    }

    public List<string> dtcGetvaluateLimitMilitarys()
    {
        List<string> datalist = new List<string>();
        JsonArray jlist = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(dataConfig_["evaluate.limit.military"].configValue);
        for (int i = 0; i < jlist.Count; i++)
        {
            datalist.Add(jlist[i].ToString());
        }
        return datalist;
    }

    public int dtcGetvaluateLimitCount()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["evaluate.limit.count"].configValue);
    }

    /// <summary>
    /// Reads the 'switch' field of the entry for typeWeather. Every weather entry is parsed and
    /// converted on each call, not just the requested one. An unknown weather type returns 0.
    /// </summary>
    public int dtcGetWeatherParticleSwitchState(string typeWeather)
    {
        Dictionary<string, int> datamap = new Dictionary<string, int>();
        string dataKey = "weather.particle";
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            // Each entry is turned back into text and parsed again, so it must be a JSON object
            // with a 'switch' field, or the indexer throws.
            JsonObject junit = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(jlist[kv.Key].ToString());
            datamap[kv.Key] = HelperUtils.hlpObjectToInt(junit["switch"]);
        }
        if (datamap.ContainsKey(typeWeather))
        {
            return datamap[typeWeather];
        }
        return 0;
    }

    /// <summary>
    /// Returns the 'support' strings for typeWeather, building lists for every weather entry on
    /// each call. Each entry needs a 'support' array, or the indexer throws.
    /// </summary>
    public List<string> dtcGetWeatherParticleSupport(string typeWeather)
    {
        Dictionary<string, List<string>> datamap = new Dictionary<string, List<string>>();
        string dataKey = "weather.particle";
        JsonObject jlist = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(dataConfig_[dataKey].configValue);
        foreach (KeyValuePair<string, object> kv in jlist)
        {
            JsonObject junit = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(jlist[kv.Key].ToString());
            JsonArray jleve = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(junit["support"].ToString());
            List<string> datalist = new List<string>();
            for (int i = 0; i < jleve.Count; i++)
            {
                datalist.Add(jleve[i].ToString());
            }
            datamap.Add(kv.Key, datalist);
        }
        if (datamap.ContainsKey(typeWeather))
        {
            return datamap[typeWeather];
        }
        // An unknown weather type returns null rather than an empty list, so callers must check
        // for null before enumerating.
        return null;
    }

    public int dtcGetCNewUserProtectLv()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["client.newuser.protect.level"].configValue);
    }

    public int dtcGetNewUserNoticeTime()
    {
        return HelperUtils.hlpObjectToInt(dataConfig_["client.partical.time"].configValue);
    }

    public float dtcGetTurAddlifeValue()
    {
        return HelperUtils.hlpObjectToFloat(dataConfig_["tur.addlife.value"].configValue);
    }

    public float dtcGetWaitResponseTime()
    {
        // If the key is absent, the method falls back to 15 instead of throwing.
        if(dataConfig_.ContainsKey("client.waitresponse.time"))
        {
            return HelperUtils.hlpObjectToFloat(dataConfig_["client.waitresponse.time"].configValue);
        } else
        {
            return 15;
        }
        
    }

    /// <summary>
    /// Returns the lower of the create and join level limits, using whichever keys exist. Example:
    /// create 10 and join 8 give 8; only create 10 gives 10; neither key gives 1.
    /// </summary>
    public int dtcGetLockLegionUserLv()
    {
        int limit = 1;
        if (dataConfig_.ContainsKey("legion.create.lvlimit"))
        {
            limit = HelperUtils.hlpObjectToInt(dataConfig_["legion.create.lvlimit"].configValue);
            if (dataConfig_.ContainsKey("legion.join.lvlimit"))
            {
                // Mathf.Min keeps the smaller limit, which is the lowest level that unlocks either
                // legion action.
                limit = Mathf.Min(limit, HelperUtils.hlpObjectToInt(dataConfig_["legion.join.lvlimit"].configValue));
            }
        }
        else if (dataConfig_.ContainsKey("legion.join.lvlimit"))
        {
            limit = HelperUtils.hlpObjectToInt(dataConfig_["legion.join.lvlimit"].configValue);
        }
        return limit;
    }

    public bool dtcGetIsLimitMoneyReBuy()
    {
        // Returns false regardless of the configuration; no config key is read here.
        bool ban = false;
        return ban;
    }
}
