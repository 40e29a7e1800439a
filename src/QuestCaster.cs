/*
 * Keeps the client's copy of quest progress and handles the quest timer and quest reward network
 * messages. QuestUpdate rebuilds the visible, hidden and daily progress maps and the finished list
 * from a server Quest's JSON fields, then refreshes notice points and broadcasts an update. The
 * query methods read those maps together with quest config. The two static response handlers
 * deserialize a reply, sync server time, and on success pass each changed part of player state to
 * its handler; for quests that handler calls QuestUpdate on the player's quest handle. The rest of
 * the file holds plain data carriers for battle results, buffs, settlement, reward chests and
 * kills.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf.Meta;
using SimpleJson;
using com.yd.server.app.crazytank.protocol;
public class QuestCaster
{
    #region Quest

    /// <summary>
    /// The last Quest applied. QuestUpdate skips the rebuild when it receives this same object
    /// again, and QuestClear sets it to null so the next update always rebuilds.
    /// </summary>
    private Quest curQuest;
    /// <summary>
    /// Progress per quest id for quests whose config has needshow other than 0. It is cleared and
    /// refilled on each rebuild.
    /// </summary>
    private Dictionary<string, int> QuestListMap = new Dictionary<string, int>();
    /// <summary>
    /// Progress for quests whose config has needshow equal to 0. Only canFinishQuest and
    /// GetQuestTarget read it, as a fallback after the visible map.
    /// </summary>
    private Dictionary<string, int> QuestListHidMap = new Dictionary<string, int>();
    /// <summary>
    /// Daily progress saved by the previous rebuild. It is kept across updates and across
    /// QuestClear so the next rebuild can compare new daily progress against it.
    /// </summary>
    private Dictionary<string, int> DailyQuestListMap = new Dictionary<string, int>();

    /// <summary>
    /// Ids of completed quests that have a config entry, in the order the server listed them.
    /// </summary>
    private List<string> QuestFinishListMap = new List<string>();

    /// <summary>
    /// QuestUpdate sets this to true on Player.instance.questHandle when a daily quest was
    /// completed or advanced. Nothing in this class sets it back to false.
    /// </summary>
    public bool isBattleFinish = false;

    /// <summary>
    /// 记录任务时间
    /// </summary>

    public long OverQuestTime;

    /// <summary>
    /// Lua is notified first on every call, even when the rebuild below is skipped.
    /// </summary>
    public void QuestUpdate(Quest UpdataQuest)
    {
        //资源热更新--LUA请求接口
        LuaFramework.Util.CallMethodP("LuaQuest.UpdateQuest", UpdataQuest);

        // If the same Quest object arrives again, maps, notices and the broadcast are all skipped.
        if (curQuest == null || curQuest != UpdataQuest) 
		{
			curQuest = UpdataQuest;

            QuestListMap.Clear();
            QuestListHidMap.Clear();

            // The schedule text is a JSON object that maps each quest id to its progress value.
            JsonObject data = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(UpdataQuest.schedule);

            DataQuest datQuest = DataAccessor.instance.questGetData();

            Dictionary<string, int> tDailyQuestListMap = new Dictionary<string, int>();

            //记录任务schedule
            foreach (KeyValuePair<string, object> pair in data)
            {
                // Ids without a quest config entry are dropped, so they appear in neither map.
                QuestInfo tmpQuestInfo = datQuest.datGetQuest(pair.Key);
                if (tmpQuestInfo != null)
                {
                    if (tmpQuestInfo.needshow == 0)
                    {
                        // The value is read through int.Parse on its text. A non-integer value
                        // throws, and this happens after both maps were already cleared.
                        QuestListHidMap[pair.Key] = int.Parse(pair.Value.ToString());
                    }
                    else
                    {
                        QuestListMap[pair.Key] = int.Parse(pair.Value.ToString());

                        int curSchedule = int.Parse(pair.Value.ToString());
                        // This compares for the exact text "daily", while RefreshQuestNotice and
                        // GetQuestMap(type) match by substring.
                        if (DataAccessor.instance.questGetData().datGetQuest(pair.Key).questShowtype == "daily")
                        {
                            tDailyQuestListMap[pair.Key] = curSchedule;
                        }
                    }
                }
            }
            
            //记录已完成任务
            JsonArray dataFinish = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(UpdataQuest.completed);
            // The completed text is a JSON array of quest ids. Ids without config are dropped just
            // as for the schedule.
            QuestFinishListMap.Clear();
            string tmpStr = string.Empty;
            for (int i = 0; i < dataFinish.Count; i++)
            {
                tmpStr = dataFinish[i].ToString();
                QuestInfo tmpQuestInfo = datQuest.datGetQuest(tmpStr);
                if (tmpQuestInfo != null)
                {
                    QuestFinishListMap.Add(tmpStr);
                }
            }
            
            // On the first rebuild the snapshot is empty, so no flag is set and the new daily
            // values only become the baseline.
            if (DailyQuestListMap.Count > 0)
            {
                string[] keys = new string[DailyQuestListMap.Count];
                DailyQuestListMap.Keys.CopyTo(keys,0);
                for (int i = 0; i < keys.Length; i++ )
                {
                    // First rule: the flag is set when any quest in the previous daily snapshot
                    // now appears in the finished list.
                    if (QuestFinishListMap.Contains(keys[i]))
                    {
                        Player.instance.questHandle.isBattleFinish = true;
                        break;
                    }
                }
                
                if (!Player.instance.questHandle.isBattleFinish)
                {
                    string[] key = new string[tDailyQuestListMap.Count];
                    tDailyQuestListMap.Keys.CopyTo(key, 0);
                    bool isAdd = false;
                    for (int i = 0; i < key.Length; i++)
                    {
                        // Second rule: the flag is set when any daily quest present in both
                        // snapshots has risen. For example, old {d1:2} and new {d1:3} sets it, but
                        // a quest new to this update does not.
                        if (DailyQuestListMap.ContainsKey(key[i]) && DailyQuestListMap[key[i]] < tDailyQuestListMap[key[i]])
                        {
                            isAdd = true;
                            break;
                        }
                    }

                    if (isAdd)
                    {
                        Player.instance.questHandle.isBattleFinish = true;
                    }

                }
                
            }

            // The old snapshot is replaced by this update's daily values only after both
            // comparisons have read it.
            DailyQuestListMap.Clear();
            string[] keyss = new string[tDailyQuestListMap.Count];
            tDailyQuestListMap.Keys.CopyTo(keyss, 0);
            for (int i = 0; i < keyss.Length; i++)
            {
                DailyQuestListMap[keyss[i]] = tDailyQuestListMap[keyss[i]];
            }

            // The level notice turns on when at least one level quest from config has reached its
            // target, judged by canFinishQuest over both maps.
            bool bHasQuestInLv = false;
            List<QuestInfo> questlvs = DataAccessor.instance.questGetData().getQuestLv();
            for (int i = 0; i < questlvs.Count; i++)
            {
                if (Player.instance.questHandle.canFinishQuest(questlvs[i].questNo))
                {
                    bHasQuestInLv = true;
                    break;
                }
            }
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActiveLvUpNotice, bHasQuestInLv, "active");

			// This runs after the maps are rebuilt, because it reads them through the player's
			// quest handle.
			RefreshQuestNotice ();

            // Listeners hear of the update only after maps, snapshot and notice points are
            // current.
            Messenger.Broadcast(GameEvents.EVT_QUEST_UPDATE.ToString(), true);
		}
	}

	/// <summary>
	/// Turns the daily and achievement notice points on when some visible quest of that show type
	/// has progress at or above its target. Quests with questType "userlv" are left out.
	/// </summary>
	private void RefreshQuestNotice()
	{
		bool bHasQuest = false;
		bool bHasAchieve = false;
		// Keys are copied to an array first, and progress values are then looked up by key.
		string[] keys = new string[Player.instance.questHandle.GetQuestMap().Count];
		Player.instance.questHandle.GetQuestMap().Keys.CopyTo (keys, 0);
		for (int i = 0; i < keys.Length; i++) 
		{
			QuestInfo tmpQuestInfo = DataAccessor.instance.questGetData().datGetQuest(keys[i]);
			if(tmpQuestInfo == null) continue;
			string showType = DataAccessor.instance.questGetData().getQuestShowType(keys[i]);
			int schedule = Player.instance.questHandle.GetQuestMap()[keys[i]];
			// A show type such as "daily_x" still counts here, because the match is by substring.
			// For example, a schedule of 5 with target 5 turns the daily notice on.
			if(schedule >= tmpQuestInfo.target && showType.Contains("daily") && tmpQuestInfo.questType != "userlv") bHasQuest = true;
			if(schedule >= tmpQuestInfo.target && showType.Contains("achievement") && tmpQuestInfo.questType != "userlv") bHasAchieve = true;
		}
		UINoticePoint.NoticeMapUpdate(UINoticeConfig.QuestNotice, bHasQuest, "common");
		UINoticePoint.NoticeMapUpdate(UINoticeConfig.AchieveNotice, bHasAchieve, "common");
	}

    /// <summary>
    /// Notifies Lua and drops the current quest and both progress maps. The finished list and the
    /// daily snapshot stay as they are.
    /// </summary>
    public void QuestClear()
    {
        //资源热更新--LUA请求接口
        LuaFramework.Util.CallMethodP("LuaQuest.ClearQuest");


        curQuest = null;
        QuestListMap.Clear();
        QuestListHidMap.Clear();
    }

    /// <summary>
    /// Sums the stars of finished quests of one show type, counting only the furthest finished step
    /// of each chain. With A→B and both finished, only B's stars count, provided B's own next quest
    /// is unfinished or absent.
    /// </summary>
    public int GetQuestFinishStars(string questtype = "achievement")
    {
        int star = 0;
        List<string> finishList = new List<string>();
        for (int i = 0; i < QuestFinishListMap.Count; i++)
        {
            // Show types are compared here by exact equality, not by substring.
            if (DataAccessor.instance.questGetData().getQuestShowType(QuestFinishListMap[i]) != questtype)
                continue;

            List<string>nextQuest = DataAccessor.instance.questGetData().getNextQuestNo(QuestFinishListMap[i]);
            if(nextQuest.Count >0)
            {
			    // Only the first next quest is checked. A quest whose next quest is itself is
			    // treated as the end of its chain.
			    if(QuestFinishListMap.Contains(DataAccessor.instance.questGetData().getNextQuestNo(QuestFinishListMap[i])[0])
                    && DataAccessor.instance.questGetData().getNextQuestNo(QuestFinishListMap[i])[0] != QuestFinishListMap[i])
			    {
				    // This removes the quest in case an earlier entry with the same id added it.
				    if(finishList.Contains(QuestFinishListMap[i]))
				    {
					    finishList.Remove(QuestFinishListMap[i]);
				    }
			    }
                else if(!finishList.Contains(QuestFinishListMap[i]))
			    {
				    finishList.Add(QuestFinishListMap[i]);
			    }	
            }
            else if(!finishList.Contains(QuestFinishListMap[i]))
            {
                finishList.Add(QuestFinishListMap[i]);
            }
        }
        // Quests returned by HelperUtils.hlpGetHidQuest add no stars, even when they are the end
        // of a chain.
        for(int i = 0;i < finishList.Count;i++)
        {
            if(!HelperUtils.hlpGetHidQuest().Contains(finishList[i]))
                star += DataAccessor.instance.questGetData().getQuestStar(finishList[i]);
        }
        return star;
    }

    /// <summary>
    /// Returns the stored dictionary itself, not a copy, so changes a caller makes alter this
    /// object's state.
    /// </summary>
    public Dictionary<string, int> GetQuestMap()
    {
        return QuestListMap;
    }

    /// <summary>
    /// 任务是否已达标
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public bool canFinishQuest(string questId)
    {
        // This is true when the recorded progress is at least the configured target. A quest
        // without config is false.
        bool isFinish = false;
        int hasSchedule = 0;
        // The visible map is checked first, then the hidden one. If the id is in neither,
        // TryGetValue leaves the value at 0, so a target of 0 would still count as reached.
        if (QuestListMap.TryGetValue(questId, out hasSchedule))
        {  
        }
        else if (QuestListHidMap.TryGetValue(questId, out hasSchedule))
        {
        }
        QuestInfo tmpQuestInfo = DataAccessor.instance.questGetData().datGetQuest(questId);
        if (tmpQuestInfo == null) return isFinish;
        int target = DataAccessor.instance.questGetData().datGetQuest(questId).target;
        isFinish = (hasSchedule >= target);
        return isFinish;
    }

    /// <summary>
    /// 得到指定模式的quest列表
    /// </summary>
    /// <param name="type">模式</param>
    /// <returns></returns>
    public Dictionary<string, int> GetQuestMap(string type)
    {
        // Builds a new dictionary of visible quests whose show type contains the given text.
        // Changes to the result do not affect the stored map.
        Dictionary<string, int> tmpDic = new Dictionary<string, int>();
        string[] keys = new string[QuestListMap.Count];
        QuestListMap.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {	
            string showType = DataAccessor.instance.questGetData().getQuestShowType(keys[i]);
            if (showType.Contains(type))
            {
				tmpDic[keys[i]] = QuestListMap[keys[i]];
            }
        }
        return tmpDic;
    }

    /// <summary>
    /// This returns the recorded progress value, not the config target. It checks the visible map,
    /// then the hidden map, and returns 0 when the id is in neither.
    /// </summary>
    public int GetQuestTarget(string questno)
    {
        int target = 0;
        if (QuestListMap.TryGetValue(questno, out target))
        {
            
        }
        else if (QuestListHidMap.TryGetValue(questno, out target))
        {
            
        }
        return target;
    }

    /// <summary>
    /// Returns the stored list itself, so callers see and share later changes.
    /// </summary>
    public List<string> GetFinishQuestMap()
    {
        return QuestFinishListMap;
    }

    public bool IsFinishQuest(string questid)
    {
        // The search is linear with ordinal string equality. It gives the same answer as
        // QuestFinishListMap.Contains.
        bool isFinish = false;
        for (int i = 0; i < QuestFinishListMap.Count; i++)
        {
            if (QuestFinishListMap[i].Equals(questid))
            {
                isFinish = true;
                break;
            }
        }
        return isFinish;
    }

    public List<string> GetFinishQuestMap(string type)
    {
        // Finished ids are kept when their show type contains the given text, so the server's
        // order is preserved.
        List<string> tmpFinish = new List<string>();
        for (int i = 0; i < QuestFinishListMap.Count; i++)
        {
            string showtype = DataAccessor.instance.questGetData().getQuestShowType(QuestFinishListMap[i]);
            if (showtype.Contains(type))
            {
                tmpFinish.Add(QuestFinishListMap[i]);
            }
        }
        return tmpFinish;
    }

    public void qstGetQuestTimeRequest()
    {
        // Sends a request with no parameters. The reply is handled by qstGetQuestTimeResponse.
        Logger.Log("<---QstGetQuestTimeRequest", "white");
        GetQuestTimeRequest request = new GetQuestTimeRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.GetQuestTimeRequest_VALUE;
        // Each request takes the next sequence number from GameNet before it is sent.
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.GetQuestTimeRequest_VALUE, request);
    }

    /// <summary>
    /// Static, so it works on Player.instance handlers rather than on any particular QuestCaster.
    /// </summary>
    public static void qstGetQuestTimeResponse(byte[] datas)
    {
        Logger.Log("--->QstGetQuestTimeResponse", "white");
        GetQuestTimeResponse response = null;
        ProtocolSerializer ser = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = (GetQuestTimeResponse)ser.Deserialize(ms, null, typeof(GetQuestTimeResponse));
            // Server time is synced before the result code is checked, so failed replies also
            // update it.
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            // A code of 1 means success. Any other code goes to HelperUtils.hlpResponseError and
            // leaves state unchanged.
            if (response.responseBase.code == 1)
            {
                if (null != response.data)
                {
                    // The server value is scaled by 1000 before it is stored; for example, 90
                    // becomes 90000. When data is null, the previous value is kept.
                    Player.instance.questHandle.OverQuestTime = response.data.time * 1000;
                }

                // Lua receives the stored value even when this reply carried no data.
                LuaFramework.Util.CallMethodP("LuaQuest.UpdateQuestRefreshTime", Player.instance.questHandle.OverQuestTime);

                // Listeners are told the timer changed before any state change in the reply is
                // applied.
                Messenger.Broadcast(GameEvents.EVT_QUEST_TIME_UPDATE.ToString(), false);
                
                // Each part of the change block that is not null is sent to its handler. Items go
                // through nrbGetItems first, and the quest part goes through QuestUpdate, which
                // may rebuild the maps.
                if (response.responseBase.change != null)
                {
                    bool isTur = Player.instance.socHandle.isTur;
                    NetResponseBase.nrbGetItems(response.responseBase.change, null, isTur,null);
                    if (null != response.responseBase.change.user)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user, 0f);
                    }

                    if (null != response.responseBase.change.accessory)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (null != response.responseBase.change.driver)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (null != response.responseBase.change.equip)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (null != response.responseBase.change.skin)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (null != response.responseBase.change.item)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if (null != response.responseBase.change.mail)
                    {
                        Player.instance.socHandle.socMailUpdate(response.responseBase.change.mail);
                    }

                    if (null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    if (response.responseBase.change != null && null != response.responseBase.change.active)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active, null);
                    }
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
	/// 领取任务奖励
    /// </summary>
	/// <param name="QstNo">领取任务ID.</param>
    public void qstGetQuestRewardRequest(string QstNo)
    {
        // Asks the server to grant the reward for the given quest id. The reply is handled by
        // qstGetQuestRewardResponse.
        Logger.Log("<---QstGetQuestRewardRequest", "white");
        GetQuestRewardRequest request = new GetQuestRewardRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.GetQuestRewardRequest_VALUE;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new GetQuestRewardRequest.Params ();
		// The quest id is sent in the field named quested.
		request.@params.quested = QstNo;
        GameNet.instance.SvcNetSend(Commands.GetQuestRewardRequest_VALUE, request);
    }


    /// <summary>
    /// Works like the timer reply but has no timer step. On success only the change block is
    /// applied, and a quest change in it rebuilds the maps through QuestUpdate.
    /// </summary>
    public static void qstGetQuestRewardResponse(byte[] datas)
    {
        Logger.Log("--->QstGetQuestRewardResponse", "white");
        GetQuestRewardResponse response = null;
        ProtocolSerializer ser = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = (GetQuestRewardResponse)ser.Deserialize(ms, null, typeof(GetQuestRewardResponse));
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            // Any code other than 1 goes to the shared error handler, and no part of the change
            // block is applied.
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    bool isTur = Player.instance.socHandle.isTur;
                    NetResponseBase.nrbGetItems(response.responseBase.change, null, isTur,null);
                    if (null != response.responseBase.change.user)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user, 0f);
                    }

                    if (null != response.responseBase.change.accessory)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (null != response.responseBase.change.driver)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (null != response.responseBase.change.equip)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (null != response.responseBase.change.skin)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (null != response.responseBase.change.item)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    if (null != response.responseBase.change.mail)
                    {
                        Player.instance.socHandle.socMailUpdate(response.responseBase.change.mail);
                    }

                    if (null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    if (response.responseBase.change != null && null != response.responseBase.change.active)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active, null);
                    }
                }

            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion
}

/// <summary>
/// BattlePanel传递数据到ResultPanel的结构
/// </summary>
public class BattlePanelToResultData
{
    public long   curexp;                   //获得经验
    public long   mvpid;                    //Mvp
    public long   lv;                       //经验等级
    public int    teamscore;                //团队活动积分
    public long   upRank;                   //段位提升

    /// <summary>
    /// Arguments are stored in the same order as the fields.
    /// </summary>
    public BattlePanelToResultData(long curexp,long mvpid,long lv,int teamscore,long upRank)
    {
        this.curexp = curexp;
        this.mvpid = mvpid;
        this.lv = lv;
        this.teamscore = teamscore;
        this.upRank = upRank;
    }
}

/// <summary>
/// buff 数据结构
/// </summary>
public class BuffData
{
    public long tankid;                                     //使用者id
    public string buffid;                                   //buffid
    public string extraid;                                  //附属id
    public long endtime;                                    //结束时间
    public long cdtime;                                     //cd时间
    public string itemno;       									//物品编号

    /// <summary>
    /// The parameter order puts extraid last, after itemno, which differs from the field order.
    /// Positional callers must pass it sixth.
    /// </summary>
    public BuffData(long tankid, string buffid, long endtime, long cdtime,string itemno,string extraid)
    {
        this.tankid = tankid;
        this.buffid = buffid;
        this.extraid = extraid;
        this.endtime = endtime;
        this.cdtime = cdtime;
        this.itemno = itemno;
    }
}


/// <summary>
/// 结算时服务器传给客户端的数据结构
/// </summary>
public class RoomOverData
{
    public long exp;                                                       //获得经验
    public int  teamscore;                                                //团队活动积分
    public long militaryscore;                                               //军衔积分
    public int termlv;                                                    //军衔等级

    public RoomOverData(long exp,int teamscore,long militaryscore,int termlv)
    {
        this.exp = exp;
        this.teamscore = teamscore;
        this.militaryscore = militaryscore;
        this.termlv = termlv;
    }
}

/// <summary>
/// 奖励宝箱数据结构
/// </summary>
public class ResultReward
{
    public int count;       //数量
	public long guid;       //奖励GUID 
	public int index;       //奖励下标
    public string itemno;     //奖励物品编号
    /// <summary>
    /// The star count is kept as a string, not a number.
    /// </summary>
    public string star;       //宝箱内星星数量

    public ResultReward(int count, long guid, int index, string itemno, string star)
    {
        this.count = count;
        this.guid = guid;
        this.index = index;
        this.itemno = itemno;
        this.star =  star;
    }
}

/// <summary>
/// As a struct, this value is copied on assignment and when passed to a method. Changing a field of
/// a copy leaves the original unchanged.
/// </summary>
public struct RMKillMsg
{
    public long killerId;
	public int killerExp;
    public long killedId;
    public long helperId;
	public int helperExp;
    public bool revenge;
    public int killdollar;
    public int killscor;
    public int helpkillscor;
    public string equipno;
    public int killcrystal;
    /// <summary>
    /// The parameters follow the field order one for one, and the trailing underscore keeps each
    /// parameter name apart from its field.
    /// </summary>
    public RMKillMsg(long killerId_, int killerExp_,long killedId_, long helperId_,int helperExp_, bool revenge_,int killdollar_,int killscor_,int helpkillscor_,string equipno_,int killcrystal_)
    {
        killerId = killerId_;
        killerExp = killerExp_;
        killedId = killedId_;
        helperId = helperId_;
        helperExp = helperExp_;
        revenge = revenge_;
        killdollar = killdollar_;
        killscor = killscor_;
        helpkillscor = helpkillscor_;
        equipno = equipno_;
        killcrystal = killcrystal_;
    }
}
