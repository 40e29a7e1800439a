/*
 * Process-wide singleton for the logged-in player: it owns one caster object per game subsystem,
 * the server user record and the current avatar entity. Login passes each part of the login
 * response to its caster, and logout tears the casters down and drops the singleton, so the next
 * Player.instance access builds a fresh set. Server changes to the user go through plyUpdateUser,
 * which compares old and new fields and fires an update or event for each changed group before
 * replacing the record. Static response handlers deserialize network bytes and feed the result
 * back into the singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.CrashLog;
using com.yd.server.app.crazytank.protocol;
using ProtoBuf;
using LorbeTro;

/// <summary>
/// 玩家
/// 管理当前玩家的游戏数据及行为
/// </summary>
public class Player
{
    /// <summary>
    /// Server user record; set by plyLogin, replaced by plyUpdateUser, and null before login and
    /// after logout.
    /// </summary>
    public com.yd.server.app.crazytank.protocol.User user;

    public EconomicCaster eccHandle;			// 游戏经济代理

    public EquipCaster eqcHandle;		        // 游戏装备代理

    public SocialCaster socHandle;			    // 游戏社交代理

    public ItemCaster itmHandle;			    // 游戏道具代理

    public RoomCaster roomHandle;               // 游戏房间代理

    public LegionCaster legionHandle;           // 联盟代理

    public PowerCaster powerHandle;             // 体力代理

    public DriverCaster drcHandle;              //司机

    public AccessoryCaster accHandle;           //配件

    public QuestCaster questHandle;             //任务代理

    public ActiveCaster activeHandle;            //活动代理

    public TeamCaster teamHandle;             //战区代理

    public SkinCaster skinHandle;             //外观代理

    public ChatCaster chatHandle;             //聊天代理

    public Avatar avatar;					    // 玩家游戏代理

    //--
    public long severTime;                      // 服务器时间

    /// <summary>
    /// Local millisecond clock reading paired with severTime, so plyGetCurSeverTime can extrapolate
    /// the server clock from it.
    /// </summary>
    public long severTimeUpdateTime;

    public int lastUnlockLevel;                           // 上次解锁界面的等级

    public int lastStageLv;                             //上次刷新界面的战区等级

    public int termend;                                 //本轮战区结束日期

    public List<long> CurFocusList = new List<long>();           //好友列表

    public string myinviteid;                           //我的邀请码

    //--
    public bool canShowFightModWindow = true;                         // 界面显示判定

    public bool canshowovertimewindow = true;
    //--
    public static bool canShowOnlyOntimeSeason = true;

    public static bool canShowOnlyOntimeGmNotice = true;

    //-- shop
    public static bool canShowSignIn = true;

    public static bool canShowAdActive = true;

    public static bool canShowMidAdActive = true;

    /// <summary>
    /// -1 is the value restored on logout.
    /// </summary>
    public static int hasNewSysNotice = -1;

    public string showsignintip = "ad_signin";     //签到小图标显示内容

    public static bool canTurRankUp = false;               //是否显示战区段位提升弹窗

    public static bool canTurEquipUp = false;               //是否显示战区排名提升弹窗

    public long updateusersevertime = 0;       //最近一次更新user的时间

    /// <summary>
    /// UTC midnight of the day of the last login or logout.
    /// </summary>
    public DateTime loginday;

    public string LastModType = "FREE";    //上一次选择的模式

    public string LastEquipType = "itm_type_pd_turret";    //上一次选择的装备类型

    //-----------------------------------------------------------
    private static Player instance_;

    /// <summary>
    /// Static, so it survives logout: crash reporting is set up at most once per process, even
    /// across re-logins.
    /// </summary>
    private static bool isCrashReportingInit;

    /// <summary>
    /// Each new Player creates its own full set of casters, so a re-login after plyLogout starts
    /// every subsystem from empty state.
    /// </summary>
    private Player()
    {
        instance_ = this;

        eccHandle = new EconomicCaster();

        eqcHandle = new EquipCaster();

        socHandle = new SocialCaster();

        itmHandle = new ItemCaster();

        roomHandle = new RoomCaster();

        legionHandle = new LegionCaster();

        powerHandle = new PowerCaster();

        drcHandle = new DriverCaster();

        accHandle = new AccessoryCaster();

        questHandle = new QuestCaster();

        activeHandle = new ActiveCaster();

        teamHandle = new TeamCaster();

        skinHandle = new SkinCaster();

        chatHandle = new ChatCaster();
    }

    public static Player instance
    {
        get
        {
            if (null == instance_)
            {
                // Created on first access, and again after plyLogout clears instance_.
                instance_ = new Player();
            }
            return instance_;
        }
    }

    ~Player() { }

    public void plyLoginDebug()
    {
        user = new com.yd.server.app.crazytank.protocol.User();
        user.lv = 1;
        user.name = "debug";
        user.country = "China";

        instance.eqcHandle.eqcLoginDebug();

        instance.itmHandle.itmLoginDebug();

        eccHandle.eccUpdate("crystal", 999999, true);
    }

    public void plyLogin(EnterGameResponse.Data loginData)
    {
        // The flag is set even when no crash report key is configured, so Init is not retried on
        // later logins.
        if (!isCrashReportingInit)
        {
            string version = String.Format("{0}_{1}", "android", GameManager.instance.getVersion());
            isCrashReportingInit = true;
            if (!String.IsNullOrEmpty(ChannelHelper.instance.crashreportKey))
            {
                CrashReporting.Init(ChannelHelper.instance.crashreportKey, version, loginData.user.id.ToString());
            }
        }

        // user is assigned before the casters are fed, so anything that reads Player.instance.user
        // during login already sees the new record.
        user = loginData.user;
        eqcHandle.eqcLogin(loginData.equip);
        eccHandle.eccUpdate("crystal", user.crystal, false);
        eccHandle.eccUpdate("dollar", user.dollar, false);
        eccHandle.eccUpdate("medal", user.medal, false);
        eccHandle.eccUpdate("chestkey", user.chestkey, false);
        socHandle.socLogin(false, loginData.mail,loginData.rewardonce, loginData.relation);
        itmHandle.gameLogin(loginData.item, null);
        roomHandle.rmLogin();
        legionHandle.lhLogin(loginData.ulegion);
        powerHandle.porLogin(loginData.user.power, loginData.user.powertime, loginData.user.buypower);
        drcHandle.drcLogin(loginData.driver);
        accHandle.AccessoryLogin(loginData.accessory);
        questHandle.QuestUpdate(loginData.quest);
        activeHandle.onInitActive(loginData.activecfgs);  //加载活动配置表
        activeHandle.ActiveUpdate(loginData.active, null);
        teamHandle.gameLogin(null, null);  //战区信息在其他接口下发
        skinHandle.gameLogin(loginData.skin, null);
        chatHandle.gameLogin(null, null);  //聊天信息在其他接口下发
        LuaFramework.Util.CallMethodP("ChestCaster.Update", loginData.chest, null, null, null, null, null);
        lastUnlockLevel = user.lv;
        lastStageLv = user.termlv;
        termend = loginData.termend;
        myinviteid = loginData.invitecode;

        TurManger.instance.GetLocalTutorialID();
        // The rank level stored locally from an earlier session is compared with the server's: for
        // example, stored 3 against server 4 raises the rank-up popup flag; with nothing stored
        // the stored level counts as 1.
        int rankstate = instance.GetTurRankState();
        if (instance.user.termlv != rankstate)
        {
            canTurRankUp = true;  
        }

        SettingUtil.AgreeChat();  //从本地读取设置的聊天状态

        instance.socHandle.sevGetGmNoticeListRequest(HelperUtils.hlpGetUILanguage());

        //对比上个战区信息，提示排名的刷新
        instance.socHandle.CheckLastTermData("termscore", 0);

        instance.socHandle.CheckLastTermData("termactive", 1);


        // Midnight UTC of the current day, with the time of day dropped.
        loginday = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0, 0);

        LuaFramework.Util.CallMethodP("LuaUser.UpdateUser", user, null, null, null, null, null);
    }

    public void plyLogout()
    {
        Debug.Log("plyLogout start........");
        avatar = null;
        // Each caster is logged out before its reference is dropped; this object cannot be reused
        // afterwards since its handles are null, and clearing instance_ makes the getter build a
        // new Player.
        teamHandle.gameLogout();
        teamHandle = null;
        eqcHandle.eqcLogout();
        eqcHandle = null;
        socHandle.socLogout();
        socHandle = null;
        itmHandle.gameLogout();
        itmHandle = null;
        roomHandle.rmLogout();
        roomHandle = null;
        legionHandle.lhLogout();
        legionHandle = null;
        powerHandle.porLogout();
        powerHandle = null;
        drcHandle.drcLogout();
        drcHandle = null;
        accHandle.AccessoryLogout();
        accHandle = null;
        questHandle.QuestClear();
        questHandle = null;
        activeHandle.ActiveLogout();
        activeHandle = null;
        user = null;
        instance_ = null;
        // Together with canShowMidAdActive and hasNewSysNotice below, these statics go back to
        // their defaults; canTurRankUp and the canShowOnlyOntime flags keep their values across
        // logout.
        canShowSignIn = true;
        canShowAdActive = true;
        skinHandle.gameLogout();
        skinHandle = null;
        chatHandle.gameLogout();
        chatHandle = null;
        LuaFramework.Util.CallMethodP("ChestCaster.ChestLogout", null, null, null, null, null, null);

        loginday = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0, 0);
        showsignintip = "ad_signin";
        canShowMidAdActive = true;
        hasNewSysNotice = -1;

        Debug.Log("plyLogout fini........");
    }

    /// <summary>
    /// 更新人物数据
    /// </summary>
    /// <param name="newUser">新的UserInfo数据</param>
    public void plyUpdateUser(com.yd.server.app.crazytank.protocol.User newUser, float isDelay = 0)
    {
        // Updates for a different account are ignored. Fields are compared group by group with the
        // current record, so only changed groups fire their caster update or event.
        if (newUser == null || (user != null && user.id != newUser.id))
        {
            return;
        }

        if (user.crystal != newUser.crystal)
        {
            // The caster is updated while user still holds the old record; the amounts reach user
            // only at the final replacement.
            eccHandle.eccUpdate("crystal", newUser.crystal, true, isDelay);
        }

        if (user.dollar != newUser.dollar)
        {
			eccHandle.eccUpdate("dollar", newUser.dollar, true, isDelay);
        }

        if (user.medal != newUser.medal)
        {
			eccHandle.eccUpdate("medal", newUser.medal, true, isDelay);
        }

        if (user.chestkey != newUser.chestkey)
        {
			eccHandle.eccUpdate("chestkey", newUser.chestkey, true, isDelay);
        }

        if (user.power != newUser.power || user.powertime != newUser.powertime || user.buypower != newUser.buypower)
        {
            powerHandle.porUpdate(newUser.power, newUser.powertime, newUser.buypower);
        }

        if (user.photo != newUser.photo)
        {
            Messenger.Broadcast(GameEvents.EVT_PLY_ORIGINAL_PICTURE_UPDATE.ToString(), newUser.photo);
        }

        if (user.vip != newUser.vip)
        {
            // The field is written into the current record before the broadcast, so listeners that
            // read Player.instance.user see the new value.
            user.vip = newUser.vip;
            Messenger.Broadcast(GameEvents.EVT_USER_VIP_UPDATE.ToString());
        }

        if (user.termlv != newUser.termlv)
        {
            // SetTurRankState runs before termlv is overwritten, so it compares with the old
            // level: old 3 and new 4 set canTurRankUp true, old 3 and new 2 set it false.
            SetTurRankState(newUser.termlv);
            user.termlv = newUser.termlv;
            Messenger.Broadcast(GameEvents.EVT_USER_TERMLV_UPDATE.ToString());
        }

        if (user.nmaxtermlv != newUser.nmaxtermlv)
        {
            // The notice point is raised only when the maximum rises, not when it falls.
            if (newUser.nmaxtermlv > user.nmaxtermlv)
            {
                UINoticePoint.NoticeMapUpdate("user_termlvup", true, "active");
            }
            user.nmaxtermlv = newUser.nmaxtermlv;

        }

        if (user.termscore != newUser.termscore)
        {
            user.termscore = newUser.termscore;
            Messenger.Broadcast(GameEvents.EVT_USER_SCORE_UPDATE.ToString());
        }

        if (user.lv != newUser.lv)
        {
            if (SDKLoader.instance.curActive != null)
            {
                // Levels 2, 5 and 10 are reported to the SDK as events named like lv5, and only
                // when an SDK is active.
                if (newUser.lv == 2 || newUser.lv == 5 || newUser.lv == 10)
                {
                    Debug.Log("*************** Track lv: " + newUser.lv);
                    SDKLoader.instance.curActive.sdkTrackEvent(string.Format("lv{0}", newUser.lv));
                }
            }
            user.lv = newUser.lv;

            StatisticsManager.OnAccountUpdate(StatisticsManager.AccountOperate.USER_LEVELUP, newUser.lv);
            Messenger.Broadcast(GameEvents.EVT_USER_LV_UPDATE.ToString());
        }

        if (user.sign != newUser.sign)
        {
            user.sign = newUser.sign;
            Messenger.Broadcast(GameEvents.EVT_USERINFO_SIGNING_UPDATE.ToString());
        }

        if (user.invite != newUser.invite)
        {
            user.invite = newUser.invite;
            Messenger.Broadcast(GameEvents.EVT_USER_INVITE_UPDATE.ToString());
        }

        if (user.goldcuptime != newUser.goldcuptime || user.goldcup != newUser.goldcup)
        {
            user.goldcuptime = newUser.goldcuptime;
            user.goldcup = newUser.goldcup;
            Messenger.Broadcast(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString());
        }

        if(user.lgoldcuptime != newUser.lgoldcuptime || user.lgoldcup != newUser.lgoldcup)
        {
            user.lgoldcuptime = newUser.lgoldcuptime;
            user.lgoldcup = newUser.lgoldcup;
            Messenger.Broadcast(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString());       
        }

        if (user.dscore != newUser.dscore)
        {
            user.dscore = newUser.dscore;
            Messenger.Broadcast(GameEvents.EVT_USER_DAYSCORE_UPDATE.ToString());
        }

        // The whole record is replaced at the end, which also brings in fields not compared above.
        user = newUser;

        // The Lua side receives the same record so both layers hold the current user.
        LuaFramework.Util.CallMethodP("LuaUser.UpdateUser", user, null, null, null, null, null);
    }

    /// <summary>
    /// set user.nickname
    /// </summary>
    /// <param name="nickName"></param>
    public void plySetNickName(string nickName)
    {
        if (user != null)
        {
            user.nickname = nickName;
        }
    }

    /// <summary>
    /// returns 昵称 or 初始化账号名
    /// </summary>
    /// <returns></returns>
    public string plyGetName()
    {
        if(user != null)
        {
            // An empty or null nickname falls back to the account name.
            return String.IsNullOrEmpty(user.nickname) ? user.name : user.nickname;
        }

        return "NA";
    }

    /// <summary>
    /// 进入车库
    /// </summary>
    public void plyEnterGarage()
    {
        // Any previous avatar is destroyed first; the new one is assigned only when the entity
        // callback runs, then cast to GarageAvatar and entered.
        if (avatar != null)
        {
            UnityEngine.Object.Destroy(avatar);
        }

        EntityManager.instance.createEntitySync(null, typeof(GarageAvatar), (Entity arg1) =>
        {
            arg1.name = "GarageTank";
            avatar = arg1 as Avatar;
            ((GarageAvatar)avatar).onEnter();
            Logger.Log("create entity finished", "white");
        });
    }

    public long getPlayerEntityId()
    {
        // Precedence is avatar entity id, then user id, then 0 when neither exists.
        if (avatar != null)
            return avatar.entityId;
        else
        if (user != null)
            return user.id;
        return 0;
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    public void plyEnterBattle(RoomTank rmTank)
    {
        if (avatar != null)
        {
            UnityEngine.Object.Destroy(avatar);
        }

        //创建坦克
        EntityManager.instance.createEntitySync(null, typeof(TankPlayer), (Entity arg1) =>
        {
            arg1.name = "TankPlayer";
        	avatar = arg1 as Avatar;
            // rmTank.buffs must be non-null here, since its Count is read for the log line.
            Logger.Log("222222=========>>>>>>> id = "+rmTank.id+" buff count = "+rmTank.buffs.Count, "white");
            ((TankPlayer)avatar).onInit<RoomTank>(rmTank);
        });
    }

    /// <summary>
    /// 获取游戏服务器时间(十三位 以毫秒为单位)
    /// </summary>
    /// <returns>
    /// 当前的服务器时间
    /// </returns>
    public long plyGetCurSeverTime()
    {
        // Adds the local time elapsed since the last server time onto it: severTime 1,000,000
        // taken at local 500 and a local reading of 2,500 give 1,002,000.
        return HelperUtils.hlpGetMilliseconds() - severTimeUpdateTime + severTime;
    }

    //---------------------------------------
    /// <summary>
    /// 发送
    /// </summary>
    public void sevReconnectUserDataRequest()
    {
        Logger.Log("<---sevReconnectUserDataRequest", "white");

        ReconnectUserDataRequest request = new ReconnectUserDataRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.RECONNECTUSERDATA;
        // Each request carries a fresh sequence number from GameNet alongside the command code.
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.RECONNECTUSERDATA, request, 
            1, false, false);
    }

    /// <summary>
    /// 收到重连服务器的回应
    /// </summary>
    /// <param name="datas">Datas.</param>
    public static void sevReconnectUserDataResponse(byte[] datas)
    {
        Logger.Log("--->sevReconnectUserDataResponse", "white");

        ReconnectUserDataResponse res = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas)){
            res = ps.Deserialize(ms, null, typeof(ReconnectUserDataResponse)) as ReconnectUserDataResponse;
            // The server time from the response base is applied before the payload is used.
            NetResponseBase.nrbResponseBase(res.responseBase.time);

            // A null user in the data means the request had expired, so the reconnect window is
            // shown instead.
            if(res.data.user != null)  //成功返回
            {
                Player.instance.plyUpdateUser(res.data.user);
                // The share is retried only for a user id that SettingUtil records as having
                // shared.
                if (SettingUtil.isSharedFB(Player.instance.user.id))
                {
                    Player.instance.socHandle.sevPlatFormShareRequest();  //如果是分享过fb，尝试再次分享
                }
            }
            else //请求过期重新登录一次
            {
                UIManager.UIMShowReconnectWindow(4);
            }
        }
    }

    public void SetTurRankState(int value)
    {
        // The key includes the user id, so each account on the device keeps its own value; id 42
        // uses turRank42.
        PlayerPrefs.SetInt(string.Format("turRank{0}", Player.instance.user.id), value);
        // The popup flag is raised only when the stored value is above the current termlv.
        canTurRankUp = value > Player.instance.user.termlv ? true : false;
        GameManager.instance.eventRecord.record("RankStateChanged", string.Format("showRankup:{0},curRank:{1}", canTurRankUp, value));
    }

    public int GetTurRankState()
    {
        int localtlv = 1;
        if (Player.instance.user != null)
        {
            // Defaults to 1 when nothing was stored for this user, and 1 is also returned when
            // there is no user.
            int value = PlayerPrefs.GetInt(string.Format("turRank{0}", Player.instance.user.id), 1);
            localtlv = value;
        }
        else
        {
            Logger.LogError("player.instance.user null", "red");
        }
        
        return localtlv;
    }

    public static void sevTermLvResponse(byte[] datas)
    {
        Logger.Log("--->socTermLvResponse", "white");

        TermLvResponse res = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            res = ps.Deserialize(ms, null, typeof(TermLvResponse)) as TermLvResponse;
            NetResponseBase.nrbResponseBase(res.responseBase.time);

            // Only code 1 is handled; any other code leaves state untouched.
            if (res.responseBase.code == 1)
            {
                if(res.responseBase.change.user != null)
                {
                    // Set before plyUpdateUser; if termlv changed, SetTurRankState there
                    // recomputes the flag and may clear it again, otherwise it stays true.
                    canTurRankUp = true;
                    Player.instance.plyUpdateUser(res.responseBase.change.user);  //有变化才刷
                }     
            }
        }
    }
}
