/*
 * Holds the client's view of server-run events: configured events and their time windows,
 * per-player progress records, purchase and battle limits, letter collections, sign-in and
 * gold-factory data, and the advert lists. Config lists arrive through onInitActive, whose
 * curActives setter rebuilds the derived maps. Progress batches arrive through ActiveUpdate, which
 * merges them into Actives_ by activeno and refreshes counters. Both paths end by rebuilding the
 * advert lists. Keys "type_targettype" found in gameActiveMap are forwarded to GameActiveBase
 * handlers. Response handlers deserialize, sync server time, apply the change block and pass
 * active records back to ActiveUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

//活动数据管理
public class ActiveCaster
{

    //========================
    public struct ActiveLimitInfo
    {
        /// <summary>
        /// Copied from ActiveInfo.target when the entry is first created in the curActives setter;
        /// later updates never change it, only leftcount.
        /// </summary>
        public string itemid;//活动数量购买物品
        /// <summary>
        /// Starts at ActiveInfo.num, is recomputed in ActiveUpdate as max(num - rewardnum, 0), and
        /// is forced to 0 when the event is outside its time window or has ended. Example: num 5
        /// and rewardnum 2 give 3; rewardnum 7 gives 0, not -2.
        /// </summary>
        public int leftcount;//剩余可以购买的次数
    }
    /// <summary>
    /// Keyed by reward type from the "newbag" reward list, valued with the activeno "newbag";
    /// filled in ActiveUpdate once the bag's reward count reaches its threshold and emptied on
    /// every config refresh.
    /// </summary>
    private Dictionary<string, string> active_reward_map = new Dictionary<string, string>();//玩家激活的道具栏位对应的活动ID
    /// <summary>
    /// Each key maps to one (string, int) pair; instances are built by
    /// ActiveLuaWrapper.actGetRechargeBackList from three nested Lua tables.
    /// </summary>
    public struct actionbackinfo
    {
        public Dictionary<string, KeyValuePair<string, int>> data;
    }
    /// <summary>
    /// Built per Lua entry by actGetRechargeRewardInfos, where the dictionary holding it is keyed
    /// by the entry's target rather than by ActiveId.
    /// </summary>
    public struct ActiveRechargeInfo
    {
        public Dictionary<string, int> rewardmap;
        public string ChangeIcon;
        public string ActiveId;
    }
    public struct ActiveSceneInfo
    {
        public Dictionary<string, int> rewardmap;
        public string SceneId;
    }
    public Dictionary<string, actionbackinfo> ActionBack = new Dictionary<string, actionbackinfo>();
    public Dictionary<string, actionbackinfo> ActionBackADinfo = new Dictionary<string, actionbackinfo>();
    /// <summary>
    /// Reset to null on each config refresh and set to "1" whenever a "newbag" progress record is
    /// processed, so non-null means such a record arrived after the last refresh.
    /// </summary>
    public string NewBagOptionInfo;
    private bool ActionBackTimeOut = false;
    /// <summary>
    /// True only after the latest "newbag" record had rewardnum at or above the configured num;
    /// every "newbag" record first resets it to false.
    /// </summary>
    private bool isnewbagget = false;
    /// <summary>
    /// Cleared on every config refresh and by ShoppackDiscountActiveOver.
    /// </summary>
    public bool ishasshopdiscount = false;
    public bool ishasequipdiscount = false;

    public bool GetIsNewBagGet()
    {
        return isnewbagget;
    }
    /// <summary>
    /// Replaced wholesale, not merged, each time a "viplevel" record arrives; holds the integers
    /// parsed from that record's optioninfo JSON array.
    /// </summary>
    private List<int> ActiveGetVipGagLevelMap = new List<int>();
    /// <summary>
    /// ToArray returns a new array on every read, so callers cannot change the stored list through
    /// it.
    /// </summary>
    public int[] ActiveVipBagGetMap
    {
        get { return ActiveGetVipGagLevelMap.ToArray(); }
    }
    /// <summary>
    /// Keyed by event id, and holds entries only for events with num &gt; 0, a non-empty target and
    /// an id other than "newbag". Entries survive a config refresh while the new list still
    /// contains the id as a limited event, so leftcount carries over between refreshes.
    /// </summary>
    private Dictionary<string, ActiveLimitInfo> ActionLimitMap = new Dictionary<string, ActiveLimitInfo>();
    public struct ActiveCollectinfo
    {
        public Dictionary<string, int> collectinfo;
    }
    /// <summary>
    /// Keyed by activeno; holds letter counts parsed from the "collects" object of a
    /// collect/letters record's optioninfo, and drops the entry when optioninfo is empty or "{}".
    /// </summary>
    private Dictionary<string, ActiveCollectinfo> ActiveCollectlettersMap = new Dictionary<string, ActiveCollectinfo>();
    /// <summary>
    /// Keyed by event id for battle events that have a room name; the value is the number of
    /// entries left, seeded from num on refresh and recomputed from rewardnum in ActiveUpdate.
    /// </summary>
    private Dictionary<string, int> ActionBattleinLimitMap = new Dictionary<string, int>();

    /// <summary>
    /// Keyed by the event's target; cleared on each config refresh and trimmed by
    /// AllRechargeRewardActiveOver when a recharge reward event ends.
    /// </summary>
    private Dictionary<string, ActiveRechargeInfo> ActionRechargeReward = new Dictionary<string, ActiveRechargeInfo>();
    /// <summary>
    /// 当前全部活动
    /// </summary>
    private List<com.yd.server.app.crazytank.protocol.ClientActive> CurActives = new List<com.yd.server.app.crazytank.protocol.ClientActive>();
    /// <summary>
    /// Receives every configured event that has local ActiveInfo, including ones not yet started or
    /// already expired, while CurActives gets only those inside their window; the next start and
    /// finish time maps read this wider list.
    /// </summary>
    private List<com.yd.server.app.crazytank.protocol.ClientActive> CurAllActives = new List<com.yd.server.app.crazytank.protocol.ClientActive>();
    /// <summary>
    /// Setting this property is a full rebuild of the config-derived state, not a merge; the getter
    /// returns the live list.
    /// </summary>
    public List<com.yd.server.app.crazytank.protocol.ClientActive> curActives
    {
        get
        {
            return CurActives;
        }
        set
        {
            // Clearing first makes the setter a replacement; value must not be null because its
            // Count is read in both loops below.
            CurActives.Clear();
            CurAllActives.Clear();
            ActionRechargeReward.Clear();
            ActionBattleinLimitMap.Clear();
            NewBagOptionInfo = null;
            active_reward_map.Clear();
            ishasshopdiscount = false;
            ishasequipdiscount = false;
            // The keys are copied into an array because entries are removed from ActionLimitMap
            // inside the loop, and removing while enumerating the live Keys collection can
            // invalidate the enumerator.
            string[] keys = new string[ActionLimitMap.Keys.Count];
            ActionLimitMap.Keys.CopyTo(keys, 0);
            // An entry is kept only when the new list still holds the same id as a limited event
            // (num > 0 and a target); otherwise it is removed. Here isneedremove set to true means
            // the entry stays.
            for (int i = 0; i < keys.Length; i++)
            {
                bool isneedremove = false;
                for (int j = 0; j < value.Count; j++)
                {
                    // Looked up once per stored key per incoming event, so the cost grows with
                    // limit entries times list length.
                    ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(value[j].id);
                    if (info == null)
                    {
                        continue;
                    }

                    if (info.num > 0 && !string.IsNullOrEmpty(info.target) && keys[i] == value[j].id)
                    {
                        isneedremove = true;
                        break;
                    }
                }
                if (!isneedremove)
                {
                    ActionLimitMap.Remove(keys[i]);
                }
            }

            for (int i = 0; i < value.Count; i++)
            {
                ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(value[i].id);
                if (info == null)
                {
                    continue;
                }
                
                // The dispatch key joins type and targettype with an underscore, for example type
                // "cost" and targettype "total" give "cost_total"; only keys registered in
                // onInitActiveMap reach a handler.
                string activeType = string.Format("{0}_{1}", info.type, info.targettype);
                // Dispatch happens before the time-window check, so handlers also receive events
                // that have not started or have expired.
                actPushActive(activeType, info, value[i]);

                // A start of 0 skips the window check. Times from the server are in seconds and
                // server time is in milliseconds, hence the factor of 1000: start 1000 becomes
                // 1,000,000 ms, and at server time 999,000 the difference is negative, so the
                // event has not started.
                if (value[i].start > 0)
                {
                    // Outside the window means not started yet, or endtime is non-zero and already
                    // passed; an endtime of 0 means no end.
                    if (Player.instance.plyGetCurSeverTime() - value[i].start * 1000 < 0 || (Player.instance.plyGetCurSeverTime() - value[i].endtime * 1000 > 0 && value[i].endtime > 0))
                    {
                        // Existing limit entries for out-of-window events are zeroed so nothing
                        // can be bought; no new entry is created here, so an event first seen
                        // while out of window has no limit entry.
                        if (info.num > 0 && !string.IsNullOrEmpty(info.target) && info.id != "newbag")
                        {
                            if (ActionLimitMap.ContainsKey(info.id))
                            {
                                ActiveLimitInfo limit = ActionLimitMap[info.id];
                                limit.leftcount = 0;
                                ActionLimitMap[info.id] = limit;
                            }
                        }

                        // Out-of-window events go to CurAllActives only, and the continue skips
                        // limit seeding and CurActives.
                        CurAllActives.Add(value[i]);
                        continue;
                    }
                }

                if (info.num > 0)
                {
                    if (!string.IsNullOrEmpty(info.target) && info.id != "newbag")
                    {
                        // Only new ids are seeded with the full num; an id already present keeps
                        // the leftcount it had, which ActiveUpdate later corrects from rewardnum.
                        if (!ActionLimitMap.ContainsKey(info.id))
                        {
                            ActiveLimitInfo limit;
                            limit.itemid = info.target;
                            limit.leftcount = info.num;
                            ActionLimitMap[info.id] = limit;
                        }
                    }

                    // Battle events with a named room get their count reset to num on every
                    // refresh; the next ActiveUpdate lowers it by the progress count.
                    if (info.type == "battle" && !string.IsNullOrEmpty(DataAccessor.instance.roomGetData().dtrGetRoomName(info.id)))
                    {
                        ActionBattleinLimitMap[info.id] = info.num;
                    }
                }

                switch (info.type)
                {
                    case "recharge":
                        break;

                }

                // In-window events go to both lists, so CurAllActives is a superset of CurActives.
                CurActives.Add(value[i]);
                CurAllActives.Add(value[i]);
            }

            // The advert lists depend on CurActives and the limit maps just rebuilt, so this call
            // has to come after the loop.
            Player.instance.activeHandle.updatashowadactive();
        }
    }

    /// <summary>
    /// Meant to run when a timer reaches an event end: it fires the end handlers for CurActives
    /// entries whose end time has passed, then asks the server for a fresh config list, whose
    /// response rebuilds state through onInitActive.
    /// </summary>
    public void ActiveOverMethod()
    {
        for (int i = 0; i < CurActives.Count; i++)
        {
            ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(CurActives[i].id);
            if (info == null)
            {
                continue;
            }

            // Ended means endtime is non-zero and endtime * 1000 is at or before server time.
            // Example: endtime 500 gives 500,000 ms; at server time 500,000 the difference is 0
            // and the event counts as ended.
            if (info.num > 0 && CurActives[i].endtime > 0 && CurActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime() <= 0)
            {
                // Battle events with a room name take the battle-limit path; any other limited
                // event with a target takes the purchase-limit path, never both.
                if (info.type == "battle" && !string.IsNullOrEmpty(DataAccessor.instance.roomGetData().dtrGetRoomName(info.id)))
                {
                    BattleinLimitActiveOver(CurActives[i]);
                }
                else if (!string.IsNullOrEmpty(info.target))
                {
                    LimitActiveOver(CurActives[i]);
                }
            }

            // The type switch runs for every event with local info, whatever its num; each case
            // applies its own end-time test.
            switch (info.type)
            {
                case "recharge":
                    // Recharge reward events are ended only when they carry a reward and their
                    // target resolves to IAP info.
                    if (!string.IsNullOrEmpty(info.reward) && DataAccessor.instance.iapGetData().IapGetInfo(info.target) != null)
                    {
                        if (CurActives[i].endtime > 0 && CurActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime() <= 0 && !string.IsNullOrEmpty(info.reward))
                        {
                            AllRechargeRewardActiveOver(CurActives[i]);
                        }
                    }
                    // Recharge events with targettype "back" reach their handler on every pass,
                    // with no end-time test.
                    if (info.targettype == "back")
                    {
                        AllRechargeBackActiveOver(CurActives[i]);
                    }
                    break;

                case "discount":
                    // Shop discounts with extr are ended only after their end time; those without
                    // extr reach ShoppackDiscountActiveOver on every pass, which clears
                    // ishasshopdiscount.
                    if (info.targettype == "shop")
                    {
                        if (!string.IsNullOrEmpty(info.extr))
                        {
                            if (CurActives[i].endtime > 0 && CurActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime() <= 0)
                            {
                                ShopDiscountActiveOver(CurActives[i]);
                            }
                        }
                        else
                        {
                            ShoppackDiscountActiveOver(CurActives[i]);
                        }
                    }
                    break;
                case "battle":
                    // Battle "rewardadd" events are handed on only once their end time has passed.
                    if (info.targettype == "rewardadd" && CurActives[i].endtime > 0 && CurActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime() <= 0)
                    {
                        AllSceneRewardActiveOver(CurActives[i]);
                    }
                    break;
            }
        }

        // The refresh request goes out after the end handlers, so listeners of the end events see
        // zeroed counts before the new config list arrives.
        Player.instance.activeHandle.actActiveCfgListRequest();
    }
    //商城折扣活动结束
    private void ShopDiscountActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {

    }
    //指定关卡获取奖励加倍活动结束
    private void AllSceneRewardActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
    }

    /// <summary>
    /// Removes the reward entry keyed by the event's target, matching how ActionRechargeReward is
    /// keyed, then tells listeners the recharge reward event is over.
    /// </summary>
    private void AllRechargeRewardActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
        ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(OverActive.id);
        if (info == null)
        {
            return;
        }

        if (ActionRechargeReward.ContainsKey(info.target))
        {
            ActionRechargeReward.Remove(info.target);
        }

        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER.ToString(),false);
    }
    //限量商品活动结束
    private void LimitActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
        // Zeroes the remaining purchase count of an ended limited event and broadcasts
        // EVT_ACTIVE_UPDATE_LIMIT; without local ActiveInfo it returns before broadcasting.
        ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(OverActive.id);
        if (info == null)
        {
            return;
        }

        if (ActionLimitMap.ContainsKey(info.id))
        {
            // ActiveLimitInfo is a struct, so the indexer returns a copy: the copy is changed and
            // written back, and changing it alone would leave the map untouched.
            ActiveLimitInfo limit = ActionLimitMap[info.id];
            limit.leftcount = 0;
            ActionLimitMap[info.id] = limit;
        }

        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_LIMIT.ToString(),false);
    }
    //定时活动结束
    private void BattleinLimitActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
        // Only an existing entry is zeroed; an ended battle event without an entry stays absent.
        // The broadcast happens either way.
        if (ActionBattleinLimitMap.ContainsKey(OverActive.id))
        {
            ActionBattleinLimitMap[OverActive.id] = 0;
        }
        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER.ToString(),false);
    }

    private void AllRechargeBackActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
        ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(OverActive.id);
        if (info == null)
        {
            return;
        }
    }
    //商城礼包折扣结束
    private void ShoppackDiscountActiveOver(com.yd.server.app.crazytank.protocol.ClientActive OverActive)
    {
        // Clears the shop discount flag and broadcasts EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER, so
        // listeners can drop discount displays.
        ishasshopdiscount = false;
        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER.ToString(),false);
    }
    /// <summary>
    /// Only broadcasts EVT_ACTIVE_UPDATE_START; no state is changed here.
    /// </summary>
    public void ActiveStartMethod()
    {
        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(),false);
    }

    /// <summary>
    /// Read from Lua on every access, so the value follows Lua's month sign-in state without
    /// caching.
    /// </summary>
    public string MonthSingInRewardKey
    {
        get { return ActiveCaster.ActiveLuaWrapper.actGetMonthSingInRewardKey(); }
    }

    /// <summary>
    /// 用户签到天数 仅在签到界面中显示
    /// </summary>
    private int DaySignInCurDay=0;//当前用户天数
    private int MonthReSignInDays = 0;//可补签天数

    private int WeekCardStartTime;
    private int MonthCardStartTime;

    private int WeekCardEndTime;
    private int MonthCardEndTime;

    private int WeekCardCurDay;
    private int MonthCardCurDay;
    
    List<int> WeekCardExtrReward = new List<int>();
    List<int> MonthCardExtrReward = new List<int>();

    /// <summary>
    /// 当前的用户天数 客户端记录从0开始
    /// </summary>
    /// <value>The sign in cur day.</value>
    public int SignInCurDay { get { return DaySignInCurDay; } }
    /// <summary>
    /// Rebuilt from the "continuelogin" record's optioninfo JSON array each time that record
    /// arrives; SignInDay returns this live list.
    /// </summary>
    private List<int> DaySignInDays = new List<int>();
    public List<int> SignInDay { get { return DaySignInDays; } }

    

    /// <summary>
    /// Copied from the "continuelogin" record's hasdone; 0 also turns the sign-in notice dot on,
    /// any other value turns it off.
    /// </summary>
    public int Continuereward = 0;//连续登陆是否领取奖励 0没领取 1已领取

    /// <summary>
    /// Re-read from the "user.sign.add.limit" config entry on each non-empty ActiveUpdate.
    /// </summary>
    private int configSiginMaxCount;

    /// <summary>
    /// Holds rewardnum from the latest record of an event with type "facebook" and targettype
    /// "invite" that has num &gt; 0.
    /// </summary>
    private int facebookinviteidx = 0;

    public int GetFacebookInviteRewardIdx { get { return facebookinviteidx; } }

    //领金币活动
    private int cangetgolddays = 0;//0-1 1代表领完
    /// <summary>
    /// 当前可以领取天数
    /// </summary>
    public int CurGoldDay
    {
        // When today's gold is already claimed, one day is taken off rewardnum. Example: rewardnum
        // 3 gives 2 after claiming and 3 before.
        get
        {
            if (HasDoneGoldCurDay)
            {
                return cangetgolddays - 1;
            }
            else
            {
                return cangetgolddays;
            }
        }
    }
    /// <summary>
    /// 今日是否已领取
    /// </summary>
    private int curgetgoldhasdone = 0;
    /// <summary>
    /// 今日是否已领取
    /// </summary>
    public bool HasDoneGoldCurDay
    {
        // Any non-zero hasdone from the "goldfactory" record counts as claimed.
        get
        {
            return curgetgoldhasdone != 0;
        }
    }

    /// <summary>
    /// One (key, info) pair per entry of the "goldfactory" record's reward array; cleared and
    /// refilled whenever that record arrives.
    /// </summary>
    private List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> datarewards = new List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>();
    public List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> GetGoldRewards
    {
        get
        { 
            return datarewards; 
        }
    }

    //Online
    private int totletime;
    /// <summary>
    /// Copied from the "dayonline" record's rewardnum.
    /// </summary>
    private int hasturntablecount=0;//已旋转的次数
    /// <summary>
    /// The raw optioninfo string of the "dayonline" record, handed to callers unparsed through
    /// GetTurnTableReward.
    /// </summary>
    private string turntablekey;

    /// <summary>
    /// 月签到
    /// </summary>
    public int HasSignInMonthTotle
    {
        // This and the following month sign-in properties hold no C# state; each read calls a Lua
        // function in LuaActiveMonthSign.
        get { return ActiveCaster.ActiveLuaWrapper.actGetMonthSignInTotleDay(); }
    }
    /// <summary>
    /// 月签到 今日签到第几天 如果当前不可签到则是上一期
    /// </summary>
    public int SignInMonthToday
    {
        get { return ActiveCaster.ActiveLuaWrapper.actGetMonthSignInToDay();
        
        }
    }
    /// <summary>
    /// 当前签到的天数
    /// </summary>
    public List<int> SignInMonthHasDone
    {
        get
        {
            // Each read builds a new list from the Lua table, so changing the returned list does
            // not reach Lua.
            return ActiveCaster.ActiveLuaWrapper.actGetMonthHasSignInDays();
        }
    }

    public int ReSignInMonth { get { return ActiveCaster.ActiveLuaWrapper.actGetMonthReSignInDays(); } }

    /// <summary>
    /// 当前是否已有当月签到
    /// </summary>
    public int HasSigninToday
    {
        get { return ActiveCaster.ActiveLuaWrapper.actGetMonthHasSignin(); }
        
    }

    /// <summary>
    /// Registers the GameActiveBase handlers before any config or progress data can be dispatched
    /// to them.
    /// </summary>
    public ActiveCaster()
    {
        onInitActiveMap();
    }
    /// <summary>
    /// Runs when the garbage collector finalizes the object, at no fixed time, and lets each
    /// registered handler release its state through onFini.
    /// </summary>
    ~ActiveCaster()
    {
        onFiniActiveMap();
    }

    /// <summary>
    /// Login progress goes through the normal merge with no limitId, so it ends with the general
    /// EVT_ACTIVE_UPDATE broadcast.
    /// </summary>
    public void ActiveLogin(List<com.yd.server.app.crazytank.protocol.Active> actives)
    {
        ActiveUpdate(actives, null);
    }

    /// <summary>
    /// Only the progress records are dropped; the limit, sign-in and collection state stays until
    /// the next update or refresh overwrites it.
    /// </summary>
    public void ActiveLogout()
    {
        if(Actives_ != null)
            Actives_.Clear();
    }

    /// <summary>
    /// Per-player progress records merged by activeno; the first non-empty batch is adopted by
    /// reference and later batches are merged into it.
    /// </summary>
    private List<com.yd.server.app.crazytank.protocol.Active> Actives_ = new List<com.yd.server.app.crazytank.protocol.Active>();
    /// <summary>
    /// Merges a batch of progress records and updates the counters derived from them; limitId picks
    /// which broadcast ends the update. A null or empty batch returns at once with no broadcast and
    /// no advert refresh.
    /// </summary>
    public void ActiveUpdate(List<com.yd.server.app.crazytank.protocol.Active> actives, string limitId = null)
    {
        if (actives == null || actives.Count == 0)
            return;

        // Lua receives the raw batch before the C# merge and derived updates below.
        onUpdateActive(actives);

        configSiginMaxCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("user.sign.add.limit").configValue);

        // The first batch becomes Actives_ itself, so the caller's list object is stored rather
        // than copied.
        if (Actives_ == null || Actives_.Count == 0)
        {
            Actives_ = actives;
        }
        else
        {
            // The count is captured before the loop, so records appended during this batch are not
            // searched: two new records with the same activeno in one batch are both appended.
            int count = Actives_.Count;
            bool isadd = false;
            for (int i = 0; i < actives.Count; i++)
            {
                isadd = false;
                for (int j = 0; j < count; j++)
                {
                    // There is no break, so every stored record with a matching activeno is
                    // replaced by the incoming one.
                    if (Actives_[j].activeno == actives[i].activeno)
                    {
                        Actives_[j] = actives[i];
                        isadd = true;
                    }
                }

                if (!isadd)
                {
                    // A new record is kept only when local config knows its activeno.
                    ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(actives[i].activeno);
                    if (info != null)
                    {
                        Actives_.Add(actives[i]);
                    }
                }
            }
        }

        // The cost notice is turned off before the loop so that collect events below can switch it
        // back on for this batch.
        UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActivecostNotice, false, "common");
        UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActivecostNotice, false, "common");

        // Only the incoming batch is processed here, not the whole merged list, so counters change
        // only for events in this batch.
        for (int i = 0; i < actives.Count; i++)
        {
            ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(actives[i].activeno);
            if (info == null)
            {
                continue;
            }
            string activeType = string.Format("{0}_{1}", info.type, info.targettype);
            // Handlers registered for this event's "type_targettype" key get the raw record, in
            // the same way the setter passes config entries.
            actUpdateActive(activeType, actives[i]);

            if (actives[i].activeno == "continuelogin")
            {
                DaySignInDays.Clear();
                // rewardnum is the current sign-in day; updatashowadactive also compares it
                // against "signinday" advert rules.
                DaySignInCurDay = actives[i].rewardnum;
                object[] optioninfos = HelperUtils.hlpGetArrayFromJson(actives[i].optioninfo);
                for (int j = 0; j < optioninfos.Length; j++)
                {
                    DaySignInDays.Add(HelperUtils.hlpObjectToInt(optioninfos[j]));
                }

                Continuereward = actives[i].hasdone;
                if (Continuereward == 0)
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActiveSignInDayNotice, true, "common");
                }
                else
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActiveSignInDayNotice, false, "common");

                }
            }

            if (actives[i].activeno == "monthsign")//月签到
            {
                // The monthsign optioninfo must be a JSON object, since it is deserialized as one.
                SimpleJson.JsonObject jsonObject = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(actives[i].optioninfo);

                foreach (KeyValuePair<string, object> item in jsonObject)
                {

                }
            }
            if (actives[i].activeno == "viplevel")//等级礼包领取
            {
                ActiveGetVipGagLevelMap.Clear();
                object[] Vipreward = HelperUtils.hlpGetArrayFromJson(actives[i].optioninfo);
                for (int j = 0; j < Vipreward.Length; j++)
                {
                    ActiveGetVipGagLevelMap.Add(HelperUtils.hlpObjectToInt(Vipreward[j]));
                }
            }

            // The bag counts as earned when rewardnum reaches num; e.g. num 3 with rewardnum 3
            // sets isnewbagget and fills active_reward_map from the bag's reward list.
            if (actives[i].activeno == "newbag")
            {
                isnewbagget = false;
                if (actives[i].rewardnum >= info.num)
                {
                    isnewbagget = true;
                    List<RewardBaseData> rewards = DataAccessor.instance.rwdGetData().drbGetReward(info.reward);
                    for (int j = 0; j < rewards.Count; j++)
                    {
                        // Remove then assign acts as an overwrite, so the latest "newbag" record
                        // wins for each reward type.
                        if (active_reward_map.ContainsKey(rewards[j].type))
                        {
                            active_reward_map.Remove(rewards[j].type);
                        }
                        active_reward_map[rewards[j].type] = actives[i].activeno;
                    }
                }
                NewBagOptionInfo = "1";
            }

            // Gold factory: hasdone drives the online notice dot, rewardnum feeds CurGoldDay, and
            // optioninfo's "reward" array fills datarewards.
            if (actives[i].activeno == "goldfactory")//金币工厂
            {
                datarewards.Clear();
                curgetgoldhasdone = actives[i].hasdone;
                if (curgetgoldhasdone == 0)
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActiveonlineNotice, true, "common");
                }
                else
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActiveonlineNotice, false, "common");
                }

                cangetgolddays = actives[i].rewardnum;

                // optioninfo must be a JSON object; its "reward" value is turned back into a
                // string and parsed again as an array.
                SimpleJson.JsonObject optioninfo= SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(actives[i].optioninfo);
                if (optioninfo.ContainsKey("reward"))
                {
                    SimpleJson.JsonArray rewards = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonArray>(optioninfo["reward"].ToString());
                    if (rewards.Count > 0)
                    {
                        for (int j = 0; j < rewards.Count; j++)
                        {
                            // Each array element is converted to a reward dictionary; only the
                            // first key in its enumeration order is kept, and elements that yield
                            // no keys are skipped.
                            Dictionary<string, HelperUtils.AsMailExtrRewardCountInfo> extrreward = HelperUtils.GetAsMailExtrRewards(rewards[j].ToString());
                            if (extrreward.Count > 0)
                            {
                                HelperUtils.AsMailExtrRewardCountInfo rewardinfo;
                                string[] keys = new string[extrreward.Count];
                                extrreward.Keys.CopyTo(keys, 0);
                                rewardinfo = extrreward[keys[0]];
                                datarewards.Add(new KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>(keys[0], rewardinfo));
                            }
                        }
                    }
                }
            }

            // Collect/letters events store per-letter counts; an empty or "{}" optioninfo removes
            // the entry and skips the rest of this iteration, including the limit update below.
            if (info.type == "collect" && info.targettype == "letters")//收集
            {
                if (string.IsNullOrEmpty(actives[i].optioninfo) || actives[i].optioninfo == "{}")
                {
                    ActiveCollectlettersMap.Remove(actives[i].activeno);
                    continue;
                } 
                SimpleJson.JsonObject optioninfo = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(actives[i].optioninfo);
                // Without a "collects" key the previous entry is left unchanged.
                if (optioninfo.ContainsKey("collects"))
                {
                    SimpleJson.JsonObject collects = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(optioninfo["collects"].ToString());
                    string[] keys = new string[collects.Count];
                    collects.Keys.CopyTo(keys, 0);
                    ActiveCollectinfo info2;
                    info2.collectinfo = new Dictionary<string, int>();
                    for (int j = 0; j < keys.Length; j++)
                    {

                        // Each letter count is converted to int; a letter listed twice in one
                        // object is impossible, since JSON object keys map to one value here.
                        info2.collectinfo[keys[j]] = HelperUtils.hlpObjectToInt(collects[keys[j]]);
                    }

                    ActiveCollectlettersMap[actives[i].activeno] = info2;
                }
                // This check reads GetActiveCollectLetterMaps, so it has to run after the entry
                // above is written.
                if (Player.instance.activeHandle.isNoticeActiveCollect(info.id))
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.ActivecostNotice, true, "common");
                }
                
            }
            // Records the wheel spin count, the next-reward string, the total online time from
            // extra, and stamps the current server time so later code can measure elapsed time
            // from this update.
            if (actives[i].activeno == "dayonline")
            {
                hasturntablecount = actives[i].rewardnum;
                turntablekey = actives[i].optioninfo;
                Logger.Log("nextinfo======" +  actives[i].optioninfo, "white");
                totletime = HelperUtils.hlpObjectToInt(actives[i].extra);
                Player.instance.updateusersevertime = Player.instance.plyGetCurSeverTime();
            }

            // Counters are recomputed from the server's rewardnum instead of being decremented
            // locally. Example: num 5 and rewardnum 7 give max(-2, 0) = 0.
            if (info.num > 0)
            {
                string target = info.target;
                if (!string.IsNullOrEmpty(info.target) && info.id != "newbag")
                {
                    // Only entries the setter created are updated, so progress that arrives before
                    // the config list has no limit entry to change.
                    if (ActionLimitMap.ContainsKey(info.id))
                    {
                        ActiveLimitInfo limit = ActionLimitMap[info.id];
                        limit.leftcount = UnityEngine.Mathf.Max(info.num - actives[i].rewardnum, 0);
                        ActionLimitMap[info.id] = limit;

                        Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_LIMIT.ToString(),false);
                    }
                }
                // Battle limits are looked up by activeno, the same string used as id in the
                // config list.
                if (ActionBattleinLimitMap.ContainsKey(actives[i].activeno))
                {
                    ActionBattleinLimitMap[actives[i].activeno] = UnityEngine.Mathf.Max(0, info.num - actives[i].rewardnum);
                    Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER.ToString(),false);
                }
                if (info.type.Equals("facebook") && info.targettype.Equals("invite"))
                {
                    facebookinviteidx = actives[i].rewardnum;
                }
            }
        }

        // The advert lists are rebuilt first, so listeners of the broadcast below see updated
        // lists. A non-null limitId sends EVT_ACTIVE_UPDATE_BUY carrying that id; otherwise the
        // general update event is sent.
        Player.instance.activeHandle.updatashowadactive();
        if (limitId != null)
            Messenger.Broadcast<string>(GameEvents.EVT_ACTIVE_UPDATE_BUY.ToString(), limitId,false);
        else
            Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE.ToString(),false);
    }

    /// <summary>
    /// Replaced by a fresh Lua copy on each getHasCount call.
    /// </summary>
    private Dictionary<string, int> limitItemDic = new Dictionary<string, int>();

    /// <summary>
    /// The card helpers hold no C# state; each calls a LuaActiveCard function with the activeno.
    /// </summary>
    public bool getCardIson(string activeno)
    {
        bool result=LuaFramework.Util.CallMethodPRet<bool>("LuaActiveCard.getCardIson", activeno);
        return result;
    }

    public long getCardStartTime(string activeno)
    {
        long result = LuaFramework.Util.CallMethodPRet<long>("LuaActiveCard.getCardStartTime", activeno);
        return result;
    }

    public long getCardEndTime(string activeno)
    {
        long result = LuaFramework.Util.CallMethodPRet<long>("LuaActiveCard.getCardEndTime", activeno);
        return result;
    }

    /// <summary>
    /// Maps the string from Lua onto CardRewardItemType; any other string, or null, leaves the
    /// default unget.
    /// </summary>
    public CardRewardItemType GetCardCurType(string activeno, int day)
    {
        CardRewardItemType cardtype = CardRewardItemType.unget;
        string info = LuaFramework.Util.CallMethodPRet<string>("LuaActiveCard.GetCardCurType", activeno);
        switch (info)
        {
            case "unget":
                cardtype = CardRewardItemType.unget;
                break;
            case "canget":
                cardtype = CardRewardItemType.canget;
                break;
            case "hasget":
                cardtype = CardRewardItemType.hasget;
                break;
            case "notget":
                cardtype = CardRewardItemType.notget;
                break;
        }
        return cardtype;
    }


    public int getCardCurDay(string activeno)
    {
        int curDay = LuaFramework.Util.CallMethodPRet<int>("LuaActiveCard.getCardCurDay", activeno);
        return curDay;
    }

    public int getMonthCardCurDay()
    {
        return this.MonthCardCurDay;
    }


    public int getHasCount(string limitId)
    {
        // The bought counts, as the buylimit active holds them. Throws KeyNotFoundException when limitId is not present.
        limitItemDic = ActiveLuaWrapper.actGetLimitItemDic();
        return limitItemDic[limitId];
    }

    //critical
    public com.yd.server.app.crazytank.protocol.Active[] actGetActives()
    {
        // Returns a copy of the array, so callers cannot add or remove records, though the records
        // themselves are shared.
        return Actives_.ToArray();
    }

    /// <summary>
    /// Linear search returning the first record with the given activeno, or null when none matches.
    /// </summary>
    public com.yd.server.app.crazytank.protocol.Active actGetActiveByNo(string activeNo)
    {
        for (int i = 0; i < Actives_.Count; i++)
        {
            if (Actives_[i].activeno == activeNo)
            {
                return Actives_[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns true when some letter group has every one of its letters present in the collected
    /// map for the given activeno. Example: groups {1: [A, B], 2: [C]} with collected {A: 1, B: 2}
    /// empty group 1, so the result is true.
    /// </summary>
    public bool isNoticeActiveCollect(string parameter)
    { 
        bool isnotice = false;

        Dictionary<int, List<string>> actcolidxMap = DataAccessor.instance.activeGetData().getLettersActiveGroup();
        Dictionary<string, List<float>> actnumMap = DataAccessor.instance.activeGetData().getLettersActive();
        Dictionary<string, int> collectinfomap = new Dictionary<string, int>();
        foreach(var item in actnumMap)
        {   
            // The collected counts are copied again on each outer iteration, so the decrement
            // below is overwritten on the next pass; the presence of a letter's key, whatever its
            // count, decides the result.
            if (Player.instance.activeHandle.GetActiveCollectLetterMaps.ContainsKey(parameter))
            { 
                ActiveCollectinfo limit = Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter];

                string[] keys = new string[limit.collectinfo.Keys.Count];
                Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter].collectinfo.Keys.CopyTo(keys, 0);

                for (int i = 0; i < keys.Length; i++)
                {
                    collectinfomap[keys[i]] = Player.instance.activeHandle.GetActiveCollectLetterMaps[parameter].collectinfo[keys[i]];
                
                }
                if (collectinfomap.ContainsKey(item.Key))
                {
                    if (collectinfomap[item.Key] == 1)
                    {
                       collectinfomap.Remove(item.Key);
                    }
                    else
                    {
                        collectinfomap[item.Key]--;
                    }
                    // Letters found in the collected map are removed in place from the group lists
                    // returned by getLettersActiveGroup.
                    int[] keys2 = new int[actcolidxMap.Count];
                    actcolidxMap.Keys.CopyTo(keys2, 0);
                    for (int i = 0; i < keys2.Length; i++)
                    {
                        if (actcolidxMap[keys2[i]].Contains(item.Key))
                        {
                            actcolidxMap[keys2[i]].Remove(item.Key);
                        }
                    }
                }
                
            }
        }
        // A group that started with an empty list also counts as complete.
        int[] keys3 = new int[actcolidxMap.Count];
        actcolidxMap.Keys.CopyTo(keys3, 0);
        for (int i = 0; i < keys3.Length; i++)
        {
            if (actcolidxMap[keys3[i]].Count == 0)
            {
                isnotice = true;
            }
        }
        return isnotice;
        }

    /// <summary>
    /// Decides whether the cost-reward notice should show. For every tier whose threshold curcost
    /// reaches, the tier's hasdone flag decides: 1 means claimed, so no notice. With no hasdone
    /// data, any reached tier turns the notice on.
    /// </summary>
    public bool isNoticeActiveCost(string parameter, string type)
    {
        bool isnotice = false;
        Dictionary<string, int> costinfomap = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasCostMap(parameter);
        int curcost = 0;
        if (costinfomap.ContainsKey(type))
        {
            curcost = costinfomap[type];
        }
        List<int> hasdone = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasDone(parameter);

        List<DDRewardItemData> condirewards = DataAccessor.instance.activeGetData().getConditionReward(parameter);

        // Later reached tiers overwrite earlier results. Example: thresholds [100, 200], curcost
        // 250, hasdone [0, 1]: tier 0 sets true, tier 1 sets false, so false is returned. Tiers
        // past the end of a non-empty hasdone leave the result as it is.
        for (int i = 0; i < condirewards.Count; i++)
        {
           if( curcost >= condirewards[i].num){
               if (hasdone != null && hasdone.Count > 0 )
               {
                   if (i < hasdone.Count )
                   {
                       if (hasdone[i] == 1)
                       {
                           isnotice = false;
                       }
                       else
                       {
                           isnotice = true;
                       }
                   }
               }
               else
               {
                    isnotice = true;
               }
           }
        }
        return isnotice;
    }


    /// <summary>
    /// Returns the index of the first reached tier that is not claimed, or -1 when there is none.
    /// Example: thresholds [100, 200], curcost 250, hasdone [1, 0] give 1; with hasdone empty the
    /// result is 0.
    /// </summary>
    public int getNoticeActiveCostIdx(string parameter, string type)
    {
        int result = -1;
        Dictionary<string, int> costinfomap = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasCostMap(parameter);
        int curcost = 0;
        if (costinfomap.ContainsKey(type))
        {
            curcost = costinfomap[type];
        }
        List<int> hasdone = ActiveCaster.ActiveLuaWrapper.actCostRewardGetHasDone(parameter);

        List<DDRewardItemData> condirewards = DataAccessor.instance.activeGetData().getConditionReward(parameter);

        for (int i = 0; i < condirewards.Count; i++)
        {
            if (curcost >= condirewards[i].num)
            {
                if (hasdone != null && hasdone.Count > 0)
                {
                    if (i < hasdone.Count)
                    {
                        if (hasdone[i] != 1)
                        {
                            result = i;
                            break;
                        }
                    }
                }
                else
                {
                    result = i;
                    break;
                }
            }
        }
        return result;
    }


    /// <summary>
    /// These getters expose the "dayonline" values stored by ActiveUpdate.
    /// </summary>
    public int GetTotleTime { get { return totletime; } }

    public int HasGetOnlineCount { get { return hasturntablecount; } }

    public string GetTurnTableReward { get { return turntablekey; } }

    /// <summary>
    /// Returns the live dictionary, so changes made by callers alter this object's state.
    /// </summary>
    public Dictionary<string, ActiveRechargeInfo> GetRechargeRewardMaps
    {
        get { return ActionRechargeReward; }
    }

    //现在显示的广告
    public List<string> curADActivemaps = new List<string>();

    /// <summary>
    /// Live references: edits made through these getters change the stored maps.
    /// </summary>
    public Dictionary<string, ActiveCollectinfo> GetActiveCollectLetterMaps
    {
        get { return ActiveCollectlettersMap; }
    }

    public Dictionary<string, ActiveLimitInfo> GetLimitCountMaps
    {
        get { return ActionLimitMap; }
    }

    /// <summary>
    /// Unlike the other limit getters this one ignores ActionBattleinLimitMap and builds a new
    /// dictionary from Lua on every read; updatashowadactive reads it by indexer.
    /// </summary>
    public Dictionary<string, int> GetBattleInLimitCountMaps
    {
        get { return ActiveCaster.ActiveLuaWrapper.actGetBattleLimitMap(); ; }
    }

    /// <summary>
    /// Filled by updatashowadactive with the sorted advert ids whose ActiveInfo has
    /// isshowinadwindow &gt;= 1.
    /// </summary>
    private List<string> curBigADActives = new List<string>();

    public List<string> GetCurBigADMap
    {
        get { return curBigADActives; }
    }

    /// <summary>
    /// Advert id to end time in milliseconds, filled only for timed current events that passed the
    /// end-time test.
    /// </summary>
    public Dictionary<string, long> curADEndTimeMap = new Dictionary<string, long>();

    /// <summary>
    /// Rebuilds the advert lists from three sources: config entries flagged isonlyclientad, current
    /// events that still have time and purchases or entries left, and PVE room types. Ids are
    /// de-duplicated, sorted by ActiveInfo.order, then filtered into curBigADActives.
    /// </summary>
    public void updatashowadactive()
    {
        curADActivemaps.Clear();
        curADEndTimeMap.Clear();

        List<ActiveInfo> activeinfos = DataAccessor.instance.activeGetData().actGetAllActiveInfo();
        for (int i = 0; i < activeinfos.Count; i++)
        {
            if (activeinfos[i].isonlyclientad >= 1)
            {
                if (!string.IsNullOrEmpty(activeinfos[i].onlyclientadtargetmap))
                {
                    // The rule format is "name_value"; only "signinday" is handled, hiding the
                    // advert once the sign-in day reaches the value. Example: "signinday_7" with
                    // day 7 hides it. Other names and missing rules leave the advert in.
                    string[] targetstr = activeinfos[i].onlyclientadtargetmap.Split('_');
                    bool isIgnore = false;
                    switch (targetstr[0])
                    {
                        case "signinday":
                            {
                                if (Player.instance.activeHandle.DaySignInCurDay >= HelperUtils.hlpObjectToInt(targetstr[1]))
                                {
                                    isIgnore = true;
                                }
                            }
                            break;
                    }
                    if (isIgnore)
                    {
                        continue;
                    }

                }

                // De-duplication is a linear scan, since curADActivemaps is a list.
                bool hasone = false;
                for (int j = 0; j < curADActivemaps.Count; j++)
                {
                    if (curADActivemaps[j] == activeinfos[i].id)
                    {
                        hasone = true;
                        break;
                    }
                }

                if (!hasone)
                {
                    curADActivemaps.Add(activeinfos[i].id);
                }
            }
        }


        for (int i = 0; i < CurActives.Count; i++)
        {
            ActiveInfo info = DataAccessor.instance.activeGetData().actGetActiveInfo(CurActives[i].id);
            if (info == null)
            {
                continue;
            }
            // Events with endtime 0 have no time limit, so only the purchase and battle limits can
            // hide them.
            if (CurActives[i].endtime == 0)
            {
                if (info.num > 0 && !string.IsNullOrEmpty(info.target) && Player.instance.activeHandle.GetLimitCountMaps.ContainsKey(info.id))
                {
                    if (Player.instance.activeHandle.GetLimitCountMaps[info.id].leftcount <= 0)
                    {
                        continue;
                    }
                }
                if (info.type == "battle" && !string.IsNullOrEmpty(DataAccessor.instance.roomGetData().dtrGetRoomName(CurActives[i].id)))
                {
                    // The Lua battle map is read by indexer, so it must hold this id.
                    if (Player.instance.activeHandle.GetBattleInLimitCountMaps[CurActives[i].id] <= 0)
                    {
                        continue;
                    }
                }
            }
            else
            {
                // The three match-battle ids stay listed after their endtime passes; other expired
                // timed events are skipped.
                if (CurActives[i].id != "pkmatchbattle" && CurActives[i].id != "freematchbattle" && CurActives[i].id != "teammatchbattle" && HelperUtils.hlpObjectToLong(CurActives[i].endtime) * 1000 - Player.instance.plyGetCurSeverTime() < 0)
                {
                    continue;
                }

                // The end time is recorded before the limit checks, so an event hidden for running
                // out of purchases can still have an entry here.
                curADEndTimeMap[CurActives[i].id] = CurActives[i].endtime * 1000;

                if (info.num > 0)
                {
                    if (!string.IsNullOrEmpty(info.target) && Player.instance.activeHandle.GetLimitCountMaps.ContainsKey(info.id))
                    {
                        if (Player.instance.activeHandle.GetLimitCountMaps[info.id].leftcount <= 0)
                        {
                            continue;
                        }
                    }
                    if (info.type == "battle" && !string.IsNullOrEmpty(DataAccessor.instance.roomGetData().dtrGetRoomName(CurActives[i].id)))
                    {
                        if (Player.instance.activeHandle.GetBattleInLimitCountMaps[CurActives[i].id] <= 0)
                        {
                            continue;
                        }
                    }
                }
                
            }
            
            bool hasone = false;
            for (int j = 0; j < curADActivemaps.Count; j++)
            {
                if (curADActivemaps[j] == CurActives[i].id)
                {
                    hasone = true;
                    break;
                }
            }

            if (!hasone)
            {
                curADActivemaps.Add(CurActives[i].id);
            }
        }

        // Room types come from roomHandle.rtList_; only PVE rooms with local room and event info
        // are added.
        List<com.yd.server.app.crazytank.protocol.RoomType> roomtypearr = Player.instance.roomHandle.rtList_;
        for (int i = 0; i < roomtypearr.Count; i++)
        {
            RoomInfo info = DataAccessor.instance.roomGetData().GetRoomInfo(roomtypearr[i].id);
            if (info == null)
            {
                continue;
            }
            if (info.RoomType.Contains("PVE"))
            {
                string roomtypeid = roomtypearr[i].id;
                // Rooms "pk1", "pk2" and "pk3" share the "pkmatchbattle" event, so they add at
                // most one advert.
                if (roomtypearr[i].id == "pk1" || roomtypearr[i].id == "pk2" || roomtypearr[i].id == "pk3")
                {
                    roomtypeid = "pkmatchbattle";
                }
                ActiveInfo activeinfo = DataAccessor.instance.activeGetData().actGetActiveInfo(roomtypeid);
                if (activeinfo == null)
                {
                    continue;
                }
                long curtime = 0;
                bool isEnd = false;
                if (activeinfo != null)
                {
                    string desc = null;
                    string rewardinfo = null;
                    if (roomtypearr[i].start - Player.instance.plyGetCurSeverTime() > 0)
                    {
                        isEnd = false;
                        curtime = roomtypearr[i].start;
                    }
                    else
                    {
                        isEnd = true;
                        curtime = roomtypearr[i].end;
                    }
                    bool hasone = false;
                    for (int j = 0; j < curADActivemaps.Count; j++)
                    {
                        if (curADActivemaps[j] == roomtypeid)
                        {
                            hasone = true;
                            break;
                        }
                    }

                    if (!hasone)
                    {
                        curADActivemaps.Add(roomtypeid);
                    }
                }
            }
        }

        // List.Sort is unstable, so events with equal order may change places between rebuilds.
        // Every listed id must have ActiveInfo, since the comparer reads order without a null
        // check.
        curADActivemaps.Sort(delegate(string x, string y)
        {
            int curMax = DataAccessor.instance.activeGetData().actGetActiveInfo(x).order;
            int goalMax = DataAccessor.instance.activeGetData().actGetActiveInfo(y).order;
            if (curMax > goalMax)
            {
                return 1;
            }
            else if (curMax < goalMax)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });

        // Big-window adverts are a filtered subset that keeps the sorted order.
        curBigADActives.Clear();

        for (int i = 0; i < curADActivemaps.Count; i++)
        {
            ActiveInfo activeinfo = DataAccessor.instance.activeGetData().actGetActiveInfo(curADActivemaps[i]);
            if (activeinfo == null)
            {
                continue;
            }
            if (activeinfo.isshowinadwindow >= 1)
            {
                curBigADActives.Add(curADActivemaps[i]);
            }
        }
    }

    /// <summary>
    /// Maps display name to whole seconds until start for events in CurAllActives that have not
    /// started; events sharing a name collapse to the last one. Example: start 1000 s at server
    /// time 900,500 ms gives 99,500 / 1000 = 99, since integer division truncates.
    /// </summary>
    public Dictionary<string, int> actGetActiveNextStartTimeMaps()
    {
        Dictionary<string, int> activeNextstarttimeMap = new Dictionary<string, int>();
        for (int i = 0; i < CurAllActives.Count; i++)
        {
            if (CurAllActives[i].start * 1000 - Player.instance.plyGetCurSeverTime() > 0)
            {
                string namestr = DataAccessor.instance.activeGetData().getActName(CurAllActives[i].id);
                activeNextstarttimeMap[namestr] = (int)((CurAllActives[i].start * 1000 - Player.instance.plyGetCurSeverTime()) / 1000);
            }

        }
        return activeNextstarttimeMap;
    }

    /// <summary>
    /// Same as the start map but counts to endtime; endtime 0 gives a negative difference, so
    /// open-ended events are left out.
    /// </summary>
    public Dictionary<string, int> actGetActiveNextFinishTimeMaps()
    {
        Dictionary<string, int> activeNextfinishtimeMap = new Dictionary<string, int>();
        for (int i = 0; i < CurAllActives.Count; i++)
        {
            if (CurAllActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime() > 0)
            {
                string namestr = DataAccessor.instance.activeGetData().getActName(CurAllActives[i].id);
                activeNextfinishtimeMap[namestr] = (int)((CurAllActives[i].endtime * 1000 - Player.instance.plyGetCurSeverTime()) / 1000);
            }

        }
        return activeNextfinishtimeMap;
    }

    /// <summary>
    /// 活动数据
    /// </summary>

    private Dictionary<string, GameActiveBase> gameActiveMap = new Dictionary<string, GameActiveBase>();

    //critical
    public void onInitActiveMap()
    {
        // Keys match the "type_targettype" strings built in the setter and ActiveUpdate; calling
        // this again replaces the handler instances.
        gameActiveMap["festivalbuy_time"] = new ActiveFestivalbuyTime();
        gameActiveMap["cost_total"] = new ActiveCostGetReward();
        gameActiveMap["discount_lvup"] = new ActiveLvUpDisCount();
    }

    //critical
    public void onFiniActiveMap()
    {
        // The handlers are copied into a list before onFini is called on each one.
        List<GameActiveBase> gameActiveList = new List<GameActiveBase>(this.gameActiveMap.Values);
        for (int i = 0; i < gameActiveList.Count; ++i)
        {
            gameActiveList[i].onFini();
        }
    }

    //critical
    public void onInitActive(List<com.yd.server.app.crazytank.protocol.ClientActive> actives)
    {
        // The setter rebuilds C# state before Lua receives the same list.
        curActives = actives;
        LuaFramework.Util.CallMethodP("ActiveCaster.OnInitActiveFromServer", actives);
    }
    //critical
    public void onUpdateActive(List<com.yd.server.app.crazytank.protocol.Active> actives)
    {
        // Called from ActiveUpdate before the C# merge, so Lua sees the raw batch first.
        LuaFramework.Util.CallMethodP("ActiveCaster.OnUpdateActiveFromServer", actives);
    }

    //critical
    public T getActiveData<T>(string activeType) where T : GameActiveBase
    {
        // Returns null when the key is not registered, holds null, or refers to a handler of
        // another type, since "as" yields null on a type mismatch.
        GameActiveBase activeData = null;
        if (gameActiveMap.TryGetValue(activeType, out activeData) && activeData != null)
        {
            return activeData as T;
        }
        return null;
    }

    //critical
    private void actPushActive(string activeType, ActiveInfo activeInfo, com.yd.server.app.crazytank.protocol.ClientActive clientActive)
    {
        // Unregistered types are skipped without error; most events have no handler.
        GameActiveBase activeData = null;
        if (gameActiveMap.TryGetValue(activeType, out activeData))
        {
            activeData.actPushActive(activeInfo, clientActive);
        }
    }

    //critical
    public void actUpdateActive(string activeType, com.yd.server.app.crazytank.protocol.Active active)
    {
        // Same silent skip as actPushActive, for per-player progress records.
        GameActiveBase activeData = null;
        if (gameActiveMap.TryGetValue(activeType, out activeData))
        {
            activeData.actUpdateActive(active);
        }
    }

    #region actGetCommonActiveRewardResponse
    /// <summary>
    /// 通用领取奖励
    /// </summary>
    public void actGetCommonActiveRewardRequest(string id, string info)
    {
        // Every request method here follows one pattern: build the request, set the command in
        // requestBase.act, take a new sequence number from GameNet, then send with the same
        // command.
        Logger.Log("<------actGetCommonActiveRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetCommonActiveRewardRequest request = new com.yd.server.app.crazytank.protocol.GetCommonActiveRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.@params= new com.yd.server.app.crazytank.protocol.GetCommonActiveRewardRequest.Params();

        request.@params.id=id;
        request.@params.info= info;
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_COMMON_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_COMMON_REWARD_REQUEST, request, 1,false);
    } 

    /// <summary>
    /// Response handlers share one pattern: deserialize the bytes, pass the server time to
    /// nrbResponseBase, then handle code 1 as success and hand any other code to hlpResponseError.
    /// </summary>
    public static void actGetCommonActiveRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetCommonActiveRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetCommonActiveRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetCommonActiveRewardResponse)) as com.yd.server.app.crazytank.protocol.GetCommonActiveRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);

            if (response.responseBase.code == 1)
            {
           
                // The extr string may carry an "ext" object whose "getitem" and "updatechange"
                // flags, when "1", ask for reward display and for applying the change block.
                if (!string.IsNullOrEmpty(response.data.extr))
                {
                    SimpleJson.JsonObject tmpInfo = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(response.data.extr);
                    if (tmpInfo.ContainsKey("ext"))
                    {
                        SimpleJson.JsonObject ext = (SimpleJson.JsonObject)tmpInfo["ext"];
                        object getitem = ext["getitem"];
                        if (getitem != null && getitem.ToString() == "1")
                        {
                            NetResponseBase.nrbGetItems(response.responseBase.change);
                        }

                        object updatechange = ext["updatechange"];
                        if (updatechange != null && updatechange.ToString() == "1")
                        {
                            NetResponseBase.nrbResponseBaseChange(response.responseBase.change);
                        }
                    }
                }

                // Lua receives extr on every success, including when it is empty.
                LuaFramework.Util.CallMethodP("ActiveCaster.actGetCommonActiveRewardResponse", response.data.extr);
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion

    #region actSignResponse
    /// <summary>
    /// 签到
    /// </summary>
    public void actSignRequest(int day)
    {
        Logger.Log("<------actSignRequest", "white");
        com.yd.server.app.crazytank.protocol.SignRequest request = new com.yd.server.app.crazytank.protocol.SignRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.@params = new com.yd.server.app.crazytank.protocol.SignRequest.Params { day = day };
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_SIGNIN_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_SIGNIN_REQUEST, request, 1,false);
    }

    public static void actSignResponse(byte[] datas)
    {
        Logger.Log("------>actSignResponse", "white");
        com.yd.server.app.crazytank.protocol.SignResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.SignResponse)) as com.yd.server.app.crazytank.protocol.SignResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    //	奖励物品
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Item> items = null;
                    //	金币
                    long dollar = 0;
                    //	钻石
                    long crystal = 0;
                    //	体力
                    int power = 0;
                    //	天梯积分
                    int termscore = 0;
                    //	VIP时间戳
                    int viptime = 0;
                    //	VIP经验
                    int vipexp = 0;
                    //	金杯
                    int goldcup = 0;
                    //	历史最高金杯数
                    int lgoldcup = 0;
                    //	装备
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Equip> equips = null;
                    //	皮肤碎片
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Skin> skins = null;
                    // Unlike most reward handlers this one does not call nrbGetItems, so no reward
                    // display is requested; it only applies the change block.
                    if (response.responseBase.change.user != null)
                    {
                        dollar = response.responseBase.change.user.dollar;
                        crystal = response.responseBase.change.user.crystal;
                        power = response.responseBase.change.user.power;
                        termscore = response.responseBase.change.user.termscore;
                        viptime = response.responseBase.change.user.viptime;
                        vipexp = response.responseBase.change.user.vipexp;
                        goldcup = response.responseBase.change.user.goldcup;
                        lgoldcup = response.responseBase.change.user.lgoldcup;
                    }

                    if (response.responseBase.change.item != null)
                    {
                        items = response.responseBase.change.item;
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        equips = response.responseBase.change.equip;
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        skins = response.responseBase.change.skin;
                    }

                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        // ActiveUpdate runs after the item, user, equipment and other handles have
                        // applied their parts of the change.
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
                return;
            }
        }
    }
    #endregion

    #region actGetContinueRewardResponse
    /// <summary>
    /// 签到奖励
    /// </summary>
    public void actGetContinueRewardRequest()
    {
        Logger.Log("<------actGetContinueRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetContinueRewardRequest request = new com.yd.server.app.crazytank.protocol.GetContinueRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_CONTINUE_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_CONTINUE_REWARD_REQUEST, request, 1,false);
    }

    public static void actGetContinueRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetContinueRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetContinueRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetContinueRewardResponse)) as com.yd.server.app.crazytank.protocol.GetContinueRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                // The sign-in window flag is cleared before the change block is applied.
                Player.canShowSignIn = false;
                if (response.responseBase.change != null)
                {
                    //特殊处理
                    if (response.responseBase.change.active != null)
                    {
                        // Active records are merged before nrbGetItems, unlike the other handlers,
                        // where ActiveUpdate comes last.
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                    // The callback passed to nrbGetItems broadcasts a close request for
                    // "SignInDayWindow".
                    NetResponseBase.nrbGetItems(response.responseBase.change, () =>
                    {
                        Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "SignInDayWindow", false);
                    });
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
                return;
            }
        }
    }
    #endregion

    #region actGetSingInExtrinfoResponse
    /// <summary>
    /// 连续登陆额外奖励
    /// </summary>
    public void actSignExtraRequest(int dayKey)
    {
        // dayKey is sent as the day parameter of the extra sign-in reward request.
        Logger.Log("<------actSignExtraRequest", "white");
        com.yd.server.app.crazytank.protocol.SignExtraRequest request = new com.yd.server.app.crazytank.protocol.SignExtraRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.@params = new com.yd.server.app.crazytank.protocol.SignExtraRequest.Params { day = dayKey };
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_SING_IN_EXTR_REWARD;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_SING_IN_EXTR_REWARD, request, 1,false);
    }

    public static void actSignExtraResponse(byte[] datas)
    {
        Logger.Log("------>actSignExtraResponse", "white");
        com.yd.server.app.crazytank.protocol.SignExtraResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.SignExtraResponse)) as com.yd.server.app.crazytank.protocol.SignExtraResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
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

    #region actActiveCfgListResponse
    /// <summary>
    /// 获取活动列表
    /// </summary>
    public void actActiveCfgListRequest()
    {
        Logger.Log("<------actActiveCfgListRequest", "white");
        com.yd.server.app.crazytank.protocol.ActiveCfgListRequest request = new com.yd.server.app.crazytank.protocol.ActiveCfgListRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_CFG_LIST_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_CFG_LIST_REQUEST, request, 1,false);
    }

    /// <summary>
    /// On success the new config list is applied through onInitActive and EVT_ACTIVE_UPDATE_CLIENT
    /// is broadcast before the change block, so listeners see the rebuilt lists before the progress
    /// records in it are merged.
    /// </summary>
    public static void actActiveCfgListResponse(byte[] datas)
    {
        Logger.Log("------>actActiveCfgListResponse", "white");
        com.yd.server.app.crazytank.protocol.ActiveCfgListResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.ActiveCfgListResponse)) as com.yd.server.app.crazytank.protocol.ActiveCfgListResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                Player.instance.activeHandle.onInitActive(response.data.activecfgs);

                Messenger.Broadcast(GameEvents.EVT_ACTIVE_UPDATE_CLIENT.ToString(), false);

                if (response.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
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

    #region actGetPlatformCodeRewardResponse
    /// <summary>
    ///礼品卡
    /// </summary>
    public void actGetPlatformCodeRewardRequest(string codeString)
    {
        Logger.Log("<------actGetPlatformCodeRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardRequest request = new com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_PLATFORM_CODE_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        // The code string is sent unchanged as the request parameter.
        request.@params = new com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardRequest.Params { code = codeString };
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_PLATFORM_CODE_REWARD_REQUEST, request, 1,false);
    }

    public static void actGetPlatformCodeRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetPlatformCodeRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardResponse)) as com.yd.server.app.crazytank.protocol.GetPlatformCodeRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                // Success only shows a message; the response's change block is not applied here.
                UIManager.UIMShowInformWindow(Localization.Get("ui_msg_sendsuccess_reward"), Localization.Get("ui_makesure"));

                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);

                return;
            }
        }
    }
    #endregion

    #region actInviteRewardResponse
    /// <summary>
    ///活动邀请码
    /// </summary>
    public void actGetInviteRewardRequest(string inviteid)
    {
        Logger.Log("<------actGetInviteRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetInviteRewardRequest request = new com.yd.server.app.crazytank.protocol.GetInviteRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_INVITE_GET_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        // The invite code is sent unchanged as the request parameter.
        request.@params = new com.yd.server.app.crazytank.protocol.GetInviteRewardRequest.Params() { code = inviteid };
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_INVITE_GET_REWARD_REQUEST, request, 1,false);
    }


    public static void actGetInviteRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetInviteRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetInviteRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetInviteRewardResponse)) as com.yd.server.app.crazytank.protocol.GetInviteRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
                return;
            }
        }
    }
    #endregion

    #region WeekCardResponse
    /// <summary>
    ///周月卡奖励
    /// </summary>
    public void actGetWeekCardRewardRequest(string type)
    {
        Logger.Log("<------actGetWeekCardRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetWeekCardRewardRequest request = new com.yd.server.app.crazytank.protocol.GetWeekCardRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_WEEKCARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new com.yd.server.app.crazytank.protocol.GetWeekCardRewardRequest.Params();
        // type selects which card reward the server should grant.
        request.@params.type = type;

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_WEEKCARD_REQUEST, request, 1,false);
    }
    public static void actGetWeekCardRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetWeekCardRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetWeekCardRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetWeekCardRewardResponse)) as com.yd.server.app.crazytank.protocol.GetWeekCardRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }
                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
                return;
            }
        }
    }
    #endregion

    #region NewBagResponse
    /// <summary>
    ///新手礼包
    /// </summary>
    public void actGetNewBagRewardRequest()
    {
        Logger.Log("<------actGetNewBagRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetNewBagRewardRequest request = new com.yd.server.app.crazytank.protocol.GetNewBagRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_NEWBAG_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();

        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_NEWBAG_REWARD_REQUEST, request, 1,false);
    }


    public static void actGetNewBagRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetNewBagRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetNewBagRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetNewBagRewardResponse)) as com.yd.server.app.crazytank.protocol.GetNewBagRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    string forceTips = Localization.Get("ui_getnewbag_title");
                    // A localized title is passed to nrbGetItems for the reward display.
                    NetResponseBase.nrbGetItems(response.responseBase.change, null, false, forceTips);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }
                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);

                return;
            }
        }
    }
    #endregion

    #region actActiveChangeResponse
    /// <summary>
    ///兑换
    /// </summary>

    public static void actActiveChangeResponse(byte[] datas)
    {
        // Handles the exchange response with the same steps and reward title as the new-bag
        // handler.
        Logger.Log("------>actActiveChangeResponse", "white");
        com.yd.server.app.crazytank.protocol.ActiveChangeResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.ActiveChangeResponse)) as com.yd.server.app.crazytank.protocol.ActiveChangeResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    string forceTips = Localization.Get("ui_getnewbag_title");
                    NetResponseBase.nrbGetItems(response.responseBase.change, null, false, forceTips);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }
                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
                return;
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);

                return;
            }
        }
    }
    #endregion

    #region actGetGoldFactoryRewardResponse
    /// <summary>
    /// 领取金工厂
    /// </summary>
    public void actGetGoldFactoryRewardRequest()
    {
        Logger.Log("<------actGetGoldFactoryRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetGoldFactoryRewardRequest request = new com.yd.server.app.crazytank.protocol.GetGoldFactoryRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GOLD_FACTORY_GETREWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GOLD_FACTORY_GETREWARD_REQUEST, request, 1,false);
    }

    public static void actGetGoldFactoryRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetGoldFactoryRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetGoldFactoryRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetGoldFactoryRewardResponse)) as com.yd.server.app.crazytank.protocol.GetGoldFactoryRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    //	奖励物品
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Item> items = null;
                    //	金币
                    long dollar = 0;
                    //	钻石
                    long crystal = 0;
                    //	体力
                    int power = 0;
                    //	天梯积分
                    int termscore = 0;
                    //	VIP时间戳
                    int viptime = 0;
                    //	VIP经验
                    int vipexp = 0;
                    //	金杯
                    int goldcup = 0;
                    //	历史最高金杯数
                    int lgoldcup = 0;
                    //	装备
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Equip> equips = null;
                    //	皮肤碎片
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Skin> skins = null;
                    if (response.responseBase.change.user != null)
                    {
                        dollar = response.responseBase.change.user.dollar;
                        crystal = response.responseBase.change.user.crystal;
                        power = response.responseBase.change.user.power;
                        termscore = response.responseBase.change.user.termscore;
                        viptime = response.responseBase.change.user.viptime;
                        vipexp = response.responseBase.change.user.vipexp;
                        goldcup = response.responseBase.change.user.goldcup;
                        lgoldcup = response.responseBase.change.user.lgoldcup;
                    }

                    if (response.responseBase.change.item != null)
                    {
                        items = response.responseBase.change.item;
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        equips = response.responseBase.change.equip;
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        skins = response.responseBase.change.skin;
                    }

                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }
	            // response.data.rewards must not be null, since its Count is read. The rewards go
	            // to Lua whether or not a change block was present.
	            Logger.Log(response.data.rewards.Count, "white");
	            LuaFramework.Util.CallMethodP("LuaActiveGoldFactory.GetRewardResPonse", response.data.rewards, response.data.rewards.Count);
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion

    #region actGetDayOnlineRewardResponse
    /// <summary>
    /// 领取每日在线
    /// </summary>
    public void actGetDayOnlineRewardRequest()
    {
        Logger.Log("<------actGetDayOnlineRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetDayOnlineRewardRequest request = new com.yd.server.app.crazytank.protocol.GetDayOnlineRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_DAY_ONLINE_GETREWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_DAY_ONLINE_GETREWARD_REQUEST, request, 1,false);
    }


    public static void actGetDayOnlineRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetDayOnlineRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetDayOnlineRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetDayOnlineRewardResponse)) as com.yd.server.app.crazytank.protocol.GetDayOnlineRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    //	奖励物品
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Item> items = null;
                    //	金币
                    long dollar = 0;
                    //	钻石
                    long crystal = 0;
                    //	体力
                    int power = 0;
                    //	天梯积分
                    int termscore = 0;
                    //	VIP时间戳
                    int viptime = 0;
                    //	VIP经验
                    int vipexp = 0;
                    //	金杯
                    int goldcup = 0;
                    //	历史最高金杯数
                    int lgoldcup = 0;
                    //	装备
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Equip> equips = null;
                    //	皮肤碎片
                    System.Collections.Generic.List<global::com.yd.server.app.crazytank.protocol.Skin> skins = null;
                    if (response.responseBase.change.user != null)
                    {
                        dollar = response.responseBase.change.user.dollar;
                        crystal = response.responseBase.change.user.crystal;
                        power = response.responseBase.change.user.power;
                        termscore = response.responseBase.change.user.termscore;
                        viptime = response.responseBase.change.user.viptime;
                        vipexp = response.responseBase.change.user.vipexp;
                        goldcup = response.responseBase.change.user.goldcup;
                        lgoldcup = response.responseBase.change.user.lgoldcup;
                    }

                    if (response.responseBase.change.item != null)
                    {
                        items = response.responseBase.change.item;
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        equips = response.responseBase.change.equip;
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        skins = response.responseBase.change.skin;
                    }

                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        // The only user update here with a second argument, 4f, passed to
                        // plyUpdateUser.
                        Player.instance.plyUpdateUser(response.responseBase.change.user, 4f);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                }

                // Only the first reward string is broadcast, and only when the list is not empty.
                if (response.data.reward.Count > 0)
                {
                    Messenger.Broadcast<string>(GameEvents.EVT_ACTIVE_ONLINE_REWARD.ToString(), response.data.reward[0], true);
                }

            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion

    #region actGetCollectRewardResponse
    /// <summary>
    /// 领取收集活动
    /// </summary>
    public void actGetCollectRewardRequest(string id)
    {
        Logger.Log("<------actCollectRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetCollectRewardRequest request = new com.yd.server.app.crazytank.protocol.GetCollectRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_COLLECT_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params= new com.yd.server.app.crazytank.protocol.GetCollectRewardRequest.Params();
        request.@params.id=id;
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_COLLECT_REWARD_REQUEST, request, 1,false);
    }

    public static void actGetCollectRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetCollectRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetCollectRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetCollectRewardResponse)) as com.yd.server.app.crazytank.protocol.GetCollectRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                    // The collect broadcast is sent only when the response carries a change block.
                    Messenger.Broadcast(GameEvents.EVT_ACTIVE_COLLECT_REWARD.ToString(), false);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
                return;
            }
        }
    }
    #endregion
    #region 领取条件领取的奖励
    /// <summary>
    /// 获得条件领奖奖励
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="idx">Idx.</param>
    public void actGetTotalCostRewardRequest(string id, int idx, string ext = null, int num = -1)
    {
        // ext fills the tmp parameter only when non-null, and num is sent only when not -1, so -1
        // means no value.
        Logger.Log("<------actGetTotalCostRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetTotalCostRewardRequest request = new com.yd.server.app.crazytank.protocol.GetTotalCostRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_TOTAL_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new com.yd.server.app.crazytank.protocol.GetTotalCostRewardRequest.Params();
        request.@params.id = id;
        request.@params.index = idx;
        if (ext != null)
        {
            request.@params.tmp = ext;
        }
	    if (num != -1)
	    {
			request.@params.num = num;
	    }
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_TOTAL_REWARD_REQUEST, request, 1,false);
    }
    public static void actGetTotalCostRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetTotalCostRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetTotalCostRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetTotalCostRewardResponse)) as com.yd.server.app.crazytank.protocol.GetTotalCostRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    // A non-empty tmp in the response skips the reward display but still applies
                    // the change block.
                    if (string.IsNullOrEmpty(response.data.tmp))//数据商店异类处理
                    {
                        NetResponseBase.nrbGetItems(response.responseBase.change);
                    }
                    //修改道具
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }

                    //修改玩家信息
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }

                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }

                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }

                    if (response.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(response.responseBase.change.accessory);
                    }

                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }

                    if (response.responseBase.change != null && response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    //特殊处理
                    if (response.responseBase.change != null && response.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(response.responseBase.change.active);
                    }
                    // Listeners receive the id and index echoed by the server, not the values from the
                    // request.
                    Messenger.Broadcast<string, int>(GameEvents.EVT_ACTIVE_CONDITION_REWARD.ToString(), response.data.id, response.data.index);
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// lv is sent as the tier to claim.
    /// </summary>
    public void actGetTermScoreRewardRequest(int lv)
    {
        Logger.Log("<------actGetTermScoreRewardRequest", "white");
        com.yd.server.app.crazytank.protocol.GetTermScoreRewardRequest request = new com.yd.server.app.crazytank.protocol.GetTermScoreRewardRequest();
        request.requestBase = new com.yd.server.app.crazytank.protocol.RequestBase();
        request.requestBase.act = com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_TERM_REWARD_REQUEST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new com.yd.server.app.crazytank.protocol.GetTermScoreRewardRequest.Params();
        request.@params.lv = lv;
        GameNet.instance.SvcNetSend(com.yd.server.app.crazytank.protocol.Commands.ACT_ACTIVE_GET_TERM_REWARD_REQUEST, request, 1,false);
    }

    public static void actGetTermScoreRewardResponse(byte[] datas)
    {
        Logger.Log("------>actGetTotalCostRewardResponse", "white");
        com.yd.server.app.crazytank.protocol.GetTermScoreRewardResponse response = null;
        var serializer = new com.yd.server.app.crazytank.protocol.ProtocolSerializer();
        using (var stream = new MemoryStream(datas))
        {
            response = serializer.Deserialize(stream, null, typeof(com.yd.server.app.crazytank.protocol.GetTermScoreRewardResponse)) as com.yd.server.app.crazytank.protocol.GetTermScoreRewardResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (response.responseBase.change != null)
                {
                    // This handler uses the shared helpers nrbGetItems and nrbResponseBaseChange
                    // instead of updating each handle itself.
                    NetResponseBase.nrbGetItems(response.responseBase.change);
                    NetResponseBase.nrbResponseBaseChange(response.responseBase.change);
                    Messenger.Broadcast(GameEvents.EVT_ACTIVE_TERM_GETREWARD.ToString());
                }
            }
            else
            {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion


    // ==========================util===============
    public static class ActiveLuaWrapper
    {
        #region ExtraUtil
        /// <summary>
        /// Calls a Lua function and copies the returned table's array values into a typed list with
        /// Convert.ChangeType; a value that cannot convert throws. A null table gives an empty
        /// list, so callers get a list back, never null.
        /// </summary>
        static List<T> actCallLuaRetList<T>(string funcName, object arg1 = null) where T:IConvertible
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle(funcName, arg1);
            if (t != null)
            {
                List<T> list = new List<T>();

                object[] vals = t.ToArray();
                for (int i = 0; i < vals.Length; ++i)
                {
                    list.Add((T)System.Convert.ChangeType(vals[i], typeof(T)));
                }

                // The Lua table is disposed once its values are copied.
                t.Dispose();
                t = null;

                return list;
            }

            return new List<T>();
        }
        #endregion

        #region 
        /// <summary>
        /// Asks Lua whether the shop item can still be bought under the festival buy event.
        /// </summary>
        public static bool actCanBuyFestivalbuyTime(string shopno)
        {
            return LuaFramework.Util.CallMethodPRetBool(null, "LuaActiveFestivalbuy.actCanBuyFestivalbuyTime", shopno);
        }
        #endregion

        #region 
        /// <summary>
        /// Returns a copy of the Lua cost map for the activeno, or an empty map when Lua returns
        /// nothing; both table wrappers are disposed after copying.
        /// </summary>
        public static Dictionary<string, int> actCostRewardGetHasCostMap(string activeno)
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveCostGetReward.actCostRewardGetHasCostMap", activeno);
            if (t != null)
            {
                LuaInterface.LuaDictTable dt = t.ToDictTable();
                Dictionary<string, int> map = dt.ToDictionary<string, int>();
                dt.Dispose();
                dt = null;

                t.Dispose();
                t = null;

                return map;
            }

            return new Dictionary<string, int>();
        }

        public static List<int> actCostRewardGetHasDone(string activeno)
        {
            return actCallLuaRetList<int>("LuaActiveCostGetReward.actCostRewardGetHasDone", activeno);
        }
        #endregion

        #region 
        /// <summary>
        /// These four discount getters return the factor Lua reports for the key; C# does not check
        /// it.
        /// </summary>
        public static float actGetEquipLvUpDisCount(string discountkey)
        {
            return LuaFramework.Util.CallMethodPRet<float>("LuaActiveLvUpDisCount.actGetEquipLvUpDisCount", discountkey);
        }

        public static float actGetEquipSpeedDisCount(string discountkey)
        {
            return LuaFramework.Util.CallMethodPRet<float>("LuaActiveLvUpDisCount.actGetEquipSpeedDisCount", discountkey);
        }

        public static float actGetDriverLvUpDisCount(string discountkey)
        {
            return LuaFramework.Util.CallMethodPRet<float>("LuaActiveLvUpDisCount.actGetDriverLvUpDisCount", discountkey);
        }

        public static float actGetDriverSpeedDisCount(string discountkey)
        {
            return LuaFramework.Util.CallMethodPRet<float>("LuaActiveLvUpDisCount.actGetDriverSpeedDisCount", discountkey);
        }
        #endregion

        #region 
        /// <summary>
        /// Converts a two-level Lua table into nested dictionaries, disposing each inner table once
        /// it has been copied.
        /// </summary>
        public static Dictionary<string, Dictionary<string, int>> actGetDisCountDic()
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveShopDisCount.actGetDisCountDic", null);
            if (t != null)
            {
                Dictionary<string, Dictionary<string, int>> result = new Dictionary<string, Dictionary<string, int>>();
                
                LuaInterface.LuaDictTable dt = t.ToDictTable();
                Dictionary<string, LuaInterface.LuaTable> map = dt.ToDictionary2<string, LuaInterface.LuaTable>();

                // Keys are copied first, so the loop does not depend on the assignments made to
                // map inside it.
                List<string> subKeys = new List<string>(map.Keys);
                string tmpKey = string.Empty;
                for (int i = 0; i < subKeys.Count; ++i)
                {
                    tmpKey = subKeys[i];
                    LuaInterface.LuaDictTable ldt = map[tmpKey].ToDictTable();
                    result[tmpKey] = ldt.ToDictionary<string, int>();
                    ldt.Dispose();
                    ldt = null;
                    map[tmpKey].Dispose();
                    map[tmpKey] = null;
                }
                dt.Dispose();
                dt = null;

                t.Dispose();
                t = null;

                return result;
            }

            return new Dictionary<string, Dictionary<string, int>>();
        }
        #endregion

        #region 
        public static List<int> actGetMonthSignInReward()
        {
            return actCallLuaRetList<int>("LuaActiveMonthSign.actGetMonthSignInReward", null);
        }

        public static List<int> actGetMonthHasSignInDays()
        {
            return actCallLuaRetList<int>("LuaActiveMonthSign.actGetMonthHasSignInDays", null);
        }

        public static int actGetMonthHasSignin()
        {
            return LuaFramework.Util.CallMethodPRet<int>("LuaActiveMonthSign.actGetMonthHasSignin", null);
        }

        public static string actGetMonthSingInRewardKey()
        {
            return LuaFramework.Util.CallMethodPRet<string>("LuaActiveMonthSign.actGetMonthSingInRewardKey", null);
        }

        public static int actGetMonthSignInToDay()
        {
            return LuaFramework.Util.CallMethodPRet<int>("LuaActiveMonthSign.actGetMonthSignInToDay", null); ;
        }

        public static int actGetMonthSignInTotleDay()
        {
            return LuaFramework.Util.CallMethodPRet<int>("LuaActiveMonthSign.actGetMonthSignInTotleDay", null);
        }

        public static int actGetMonthReSignInDays()
        {
            return LuaFramework.Util.CallMethodPRet<int>("LuaActiveMonthSign.actGetMonthReSignInDays", null);
        }
        #endregion

        #region 
        /// <summary>
        /// Same conversion as actCostRewardGetHasCostMap, for the buy-limit item counts used by
        /// getHasCount.
        /// </summary>
        public static Dictionary<string, int> actGetLimitItemDic()
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveBuyLimit.actGetLimitItemDic", null);
            if (t != null)
            {
                LuaInterface.LuaDictTable dt = t.ToDictTable();
                Dictionary<string, int> map = dt.ToDictionary<string, int>();
                dt.Dispose();
                dt = null;

                t.Dispose();
                t = null;

                return map;
            }

            return new Dictionary<string, int>();
        }
        #endregion

        #region 
        /// <summary>
        /// Converts a three-level Lua table in which each innermost table holds one key and number.
        /// Example: {a = {x = {y = 3}}} gives result["a"].data["x"] = ("y", 3).
        /// </summary>
        public static Dictionary<string, actionbackinfo> actGetRechargeBackList()
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveRechargeBack.actGetRechargeBackList", null);
            Dictionary<string, actionbackinfo> result = new Dictionary<string, actionbackinfo>();

            if (t != null)
            {
                LuaInterface.LuaDictTable topDTbl = t.ToDictTable();
                
                Dictionary<string, LuaInterface.LuaTable> map = topDTbl.ToDictionary2<string, LuaInterface.LuaTable>();

                List<string> subKeys = new List<string>(map.Keys);
                List<string> innerKeys = new List<string>();

                string tmpKey = string.Empty;
                string tmpSubKey = string.Empty;
                string tmpInnerKey = string.Empty;

                // The one-slot array is reused for every innermost table; CopyTo throws
                // ArgumentException when a table has more than one key.
                string[] fixedArray = new string[1];
                for (int i = 0; i < subKeys.Count; ++i)
                {
                    tmpKey = subKeys[i];

                    actionbackinfo abi;
                    abi.data = new Dictionary<string, KeyValuePair<string, int>>();

                    LuaInterface.LuaDictTable subLTbl = map[tmpKey].ToDictTable();
                    Dictionary<string, LuaInterface.LuaTable> subMap = subLTbl.ToDictionary2<string, LuaInterface.LuaTable>();

                    innerKeys.Clear();
                    innerKeys.AddRange(subMap.Keys);
                    for (int j = 0; j < innerKeys.Count; ++j)
                    {
                        tmpSubKey = innerKeys[j];
                        LuaInterface.LuaDictTable kvTbl = subMap[tmpSubKey].ToDictTable();
                        Dictionary<string, int> kvMap = kvTbl.ToDictionary<string, int>();
                        
                        kvMap.Keys.CopyTo(fixedArray, 0);
                        if (fixedArray.Length != 1)
                        {
                            continue;
                        }
                        tmpInnerKey = fixedArray[0];
                        abi.data[tmpSubKey] = new KeyValuePair<string, int>(tmpInnerKey, kvMap[tmpInnerKey]);

                        subMap[tmpSubKey].Dispose();
                        subMap[tmpSubKey] = null;

                        kvTbl.Dispose();
                        kvTbl = null;
                    }
                    subLTbl.Dispose();
                    subLTbl = null;

                    result[tmpKey] = abi;
                }
                
                t.Dispose();
                t = null;
            }

            return result;
        }
        #endregion

        #region 
        /// <summary>
        /// Builds a new dictionary from Lua on every call, and returns an empty one when the
        /// dictionary view is null.
        /// </summary>
        public static Dictionary<string, int> actGetBattleLimitMap()
        {
            Dictionary<string, int> result = null;

            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveBattleMatch.actGetBattleLimitMap", null);
            LuaInterface.LuaDictTable topDTbl = t.ToDictTable();
            if (topDTbl != null)
            {
                result = topDTbl.ToDictionary<string, int>();

                topDTbl.Dispose();
                topDTbl = null;
            }
            else
            {
                result = new Dictionary<string, int>();
            }

            return result;
        }
        #endregion

        #region
        /// <summary>
        /// Converts a two-level Lua table of per-scene reward values into nested dictionaries,
        /// disposing inner tables as they are copied.
        /// </summary>
        public static Dictionary<string, Dictionary<string, int>> actGetSceneRewardMaps()
        {
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveBattleRewardadd.actGetSceneRewardMaps", null);
            Dictionary<string, Dictionary<string, int>> result = new Dictionary<string, Dictionary<string, int>>();
            if (t != null)
            {
                LuaInterface.LuaDictTable dt = t.ToDictTable();
                Dictionary<string, LuaInterface.LuaTable> map = dt.ToDictionary2<string, LuaInterface.LuaTable>();

                List<string> subKeys = new List<string>(map.Keys);
                string tmpKey = string.Empty;
                for (int i = 0; i < subKeys.Count; ++i)
                {
                    tmpKey = subKeys[i];
                    LuaInterface.LuaDictTable ldt = map[tmpKey].ToDictTable();
                    result[tmpKey] = ldt.ToDictionary<string, int>();
                    ldt.Dispose();
                    ldt = null;
                    map[tmpKey].Dispose();
                    map[tmpKey] = null;
                }
                dt.Dispose();
                dt = null;

                t.Dispose();
                t = null;
            }

            return result;
        }
        #endregion

        #region 
        /// <summary>
        /// Passes the VIP level to Lua and returns its integer result.
        /// </summary>
        public static int actGetActiveVipBagGetMap(int vip)
        {
            return LuaFramework.Util.CallMethodPRet<int>("LuaActiveVipLevel.actGetActiveVipBagGetMap", vip);
        }
        #endregion

        #region 

        /// <summary>
        /// Asks Lua whether the player holds the new bag.
        /// </summary>
        public static bool actIsHoldNewBag()
        {
            return LuaFramework.Util.CallMethodPRetBool(null, "LuaActiveRecharge.actIsHoldNewBag", null);
        }

        public static List<string> actGetActRechargeRewardEquipNos()
        {
            return actCallLuaRetList<string>("LuaActiveRecharge.actGetActRechargeRewardEquipNos", null);
        }

        /// <summary>
        /// Each array element must carry target, activeno, ChangeIcon and rewardmap; entries are
        /// keyed by target, and Dictionary.Add throws ArgumentException when two elements share a
        /// target.
        /// </summary>
        public static Dictionary<string, ActiveRechargeInfo> actGetRechargeRewardInfos()
        {
            Dictionary<string, ActiveRechargeInfo> result = new Dictionary<string, ActiveRechargeInfo>();
            LuaInterface.LuaTable t = LuaFramework.Util.CallMethodPRetLuaTablle("LuaActiveRecharge.actGetRechargeRewardInfos", null);
            if (t != null)
            {
                LuaInterface.LuaArrayTable at = t.ToArrayTable();
                
                at.ForEach((object obj) => {
                    LuaInterface.LuaTable lobj = obj as LuaInterface.LuaTable;

                    string target = lobj["target"].ToString();
                    string ActiveId = lobj["activeno"].ToString();
                    string ChangeIcon = lobj["ChangeIcon"].ToString();
                    LuaInterface.LuaTable rewardmap = (LuaInterface.LuaTable)lobj["rewardmap"];

                    ActiveRechargeInfo info;
                    info.ActiveId = ActiveId;
                    info.ChangeIcon = ChangeIcon;
                    LuaInterface.LuaDictTable dt = rewardmap.ToDictTable();
                    info.rewardmap = dt.ToDictionary<string, int>();
                    result.Add(target, info);

                    dt.Dispose();
                    dt = null;

                }
                );

                at.Dispose();
                at = null;

                t.Dispose();
                t = null;
            }

            return result;
        }
        #endregion
    }
}
