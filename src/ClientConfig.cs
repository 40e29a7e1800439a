/*
 * ClientConfig keeps remote configuration values in one static Hashtable and hands them out
 * through static getters, next to a large table of shared game constants. Values are filled
 * through AddConfig and emptied by ConfigClean, so each getter only reflects what was added before
 * it runs. When a key is missing, each getter falls back to an empty string, null, false, true or
 * "iad", depending on the getter. GetConfUrl does not read the table: it picks one of two Config
 * URLs by build type. Two derived lookups are built from the constants: connection state to text
 * key, and item type to part id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 客户端配置文件.
/// </summary>
/// 
public class ClientConfig
{
    #region 加载
    // 配置文件.
    private static System.Collections.Hashtable ConfigJsonData = new System.Collections.Hashtable();

    /// <summary>
    /// 添加配置
    /// </summary>
    public static void AddConfig(string key, object value)
    {
        // Indexer assignment either adds the key or overwrites it, so adding a duplicate key
        // replaces the earlier value with no error, and a null key throws ArgumentNullException.
        // The getters expect "regions" to hold a Hashtable of ArrayLists. They expect every other
        // value to give a usable string through ToString.
        ConfigJsonData[key] = value;
    }

    /// <summary>
    /// 清除内存中的conf数据
    /// </summary>
    public static void ConfigClean()
    {
        // After Clear, every getter takes its missing-key path. GetNewVersion, GetLoginServer and
        // GetNewVersionUrl return empty strings, and GetServerRegions, GetAssetsUrl and
        // GetMoreGameUrl return null. ShowMoregame returns false, ShowAd returns true and GetAd
        // returns "iad".
        ConfigJsonData.Clear();
    }

    #endregion

    #region 服务器连接
    /// <summary>
    /// 默认的服务器
    /// </summary>
    private static string DEFAULT_SERVER_IP = "192.168.1.201:7005";

    /// <summary>
    /// 获取@pingInfos的数量的服务器信息
    /// </summary>
    /// <param name="pingInfos"></param>
    public static void GetRandomServer(ref System.Collections.Generic.List<PingInfo> pingInfos)
    {
        // Without a "regions" entry the method returns at once and pingInfos is left as it came
        // in.
        if (ConfigJsonData.ContainsKey("regions"))
        {
            // The direct cast throws InvalidCastException if "regions" was added as anything other
            // than a Hashtable.
            System.Collections.Hashtable servers = (System.Collections.Hashtable)ConfigJsonData["regions"];
            // Hashtable enumeration order depends on hashing, not on insertion order, so regions
            // are visited in no fixed order.
            System.Collections.IDictionaryEnumerator enumerator = servers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // The as-cast yields null when a region's value is not an ArrayList, and then
                // arr.Count throws NullReferenceException.
                System.Collections.ArrayList arr = servers[enumerator.Key] as System.Collections.ArrayList;
                System.Random ran = new System.Random();
                // Next(n) returns a value from 0 to n-1; for a list of 3 servers the index is 0, 1
                // or 2. For an empty list, Next(0) returns 0 and the arr[0] read below throws
                // ArgumentOutOfRangeException.
                int RandKey = ran.Next(arr.Count);
                string serverIP = arr[RandKey].ToString();

                // The entry is trimmed, then split on ":", with empty pieces dropped. For example,
                // " host:7005 " gives {"host","7005"}, while "host:" gives only {"host"}, so the
                // element count can be 1.
                string[] serInfos = serverIP.Trim().Split(new string[] { ":" }, System.StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }

    /// <summary>
    /// 所有地区
    /// </summary>
    /// <returns></returns>
    public static string[] GetServerRegions()
    {
        // Returns null rather than an empty array when "regions" is missing, so callers have to
        // check for null.
        string[] regions = null;
        if (ConfigJsonData.ContainsKey("regions"))
        {
            Hashtable ht = (Hashtable)ConfigJsonData["regions"];
            // The array is sized to the key count and filled by CopyTo in the table's enumeration
            // order, which is not sorted. Only the region names are returned; their server lists
            // are not.
            regions = new string[ht.Count];
            ht.Keys.CopyTo(regions, 0);
        }
        return regions;
    }

    /// <summary>
    /// 当前APP版本。
    /// </summary>
    /// <returns></returns>
    public static string GetNewVersion()
    {
        string version = string.Empty;
        if (ConfigJsonData.ContainsKey("newversion"))
        {
            // The value is trimmed, so surrounding whitespace in the remote config is stripped. A
            // null value stored under the key would make ToString throw NullReferenceException.
            version = ConfigJsonData["newversion"].ToString().Trim();
        }
        return version;
    }

    /// <summary>
    /// 获取登陆服务器。
    /// </summary>
    /// <returns></returns>
    public static string GetLoginServer()
    {
        string server = string.Empty;
        if (ConfigJsonData.ContainsKey("loginserver"))
        {
            // The value is trimmed the same way as the version value; an empty string is returned
            // when the key is absent.
            server = ConfigJsonData["loginserver"].ToString().Trim();
        }
        return server;
    }

    /// <summary>
    /// 返回下一个APP版本的下载地址。
    /// </summary>
    /// <returns></returns>
    public static string GetNewVersionUrl()
    {
        string url = string.Empty;
        // The channel-specific key always takes precedence, and only key presence is checked. A
        // present but empty "newchannelversionurl" is therefore returned as-is, and
        // "newversionurl" is never consulted.
        if (ConfigJsonData.ContainsKey("newchannelversionurl"))
        {
            url = ConfigJsonData["newchannelversionurl"].ToString().Trim();
        }
        else if (ConfigJsonData.ContainsKey("newversionurl"))
        {
            url = ConfigJsonData["newversionurl"].ToString().Trim();
        }
        return url;
    }
    #endregion

    #region 资源包下载地址
    /// <summary>
    /// 远程配置文件地址
    /// </summary>
    /// <returns>The conf URL.</returns>
    public static string GetConfUrl()
    {
        string confUrl = null;
        // Debug.isDebugBuild is true in the Unity editor and in development builds, so those
        // builds read the debug URL.
        if (Debug.isDebugBuild)
        {
            confUrl = Config.REMOTE_CONF_URL_DEBUG;
        }
        else
        {
            confUrl = Config.REMOTE_CONF_URL;
        }
        // The trailing slash lets a file name such as "version" be appended directly. For example,
        // ".../conf" becomes ".../conf/", and a URL already ending in "/" is left alone.
        if (!confUrl.EndsWith("/")) confUrl += "/";
        return confUrl;
    }

    /// <summary>
    /// 远程资源包地址，使用的http协议，不是ftp了
    /// </summary>
    /// <returns>The assets URL.</returns>
    public static string GetAssetsUrl()
    {
        string assetsUrl = null;
        if (ConfigJsonData.ContainsKey("assetsurl"))
        {
            // Unlike the other string getters, this value is not trimmed, so whitespace inside the
            // configured URL stays. The slash is added only when the key exists; otherwise the
            // method returns null.
            assetsUrl = ConfigJsonData["assetsurl"].ToString();
            if (!assetsUrl.EndsWith("/")) assetsUrl += "/";
        }
        return assetsUrl;
    }

    #endregion

    /// <summary>
    /// 是否显示"更多游戏"
    /// </summary>
    /// <returns></returns>
    public static bool ShowMoregame()
    {
        bool show = false;
        if (ConfigJsonData.ContainsKey("moregame_url"))
        {
            // True only when the key exists and its value is non-empty; a present key with an
            // empty string gives false.
            show = !string.IsNullOrEmpty(ConfigJsonData["moregame_url"].ToString());
        }
        return show;
    }

    /// <summary>
    /// 取得“更多游戏”的网址
    /// </summary>
    /// <returns></returns>
    public static string GetMoreGameUrl()
    {
        string url = null;
        if (ConfigJsonData.ContainsKey("moregame_url"))
        {
            url = ConfigJsonData["moregame_url"].ToString();
        }
        // The message is logged even when url is null; string concatenation then prints the label
        // with nothing after it.
        Debug.Log("moregame url : " + url);
        return url;
    }

    /// <summary>
    /// 是否显示广告
    /// </summary>
    /// <returns></returns>
    public static bool ShowAd()
    {
        bool show = true;
        // Ads are shown by default. They are hidden only when the "ad" value is exactly "no",
        // compared case-sensitively, so "No" or "NO" still shows ads.
        if (ConfigJsonData.ContainsKey(DAT_KEY_AD))
        {
            show = !ConfigJsonData[DAT_KEY_AD].ToString().Equals("no");
        }
        return show;
    }

    /// <summary>
    /// 取得广告渠道类型
    /// </summary>
    /// <returns></returns>
    public static string GetAd()
    {
        string ad = "iad";
        // A missing key and the value "no" both keep the "iad" default, so this method never
        // returns "no". For example, a value of "no" makes ShowAd return false while GetAd still
        // returns "iad".
        if (ConfigJsonData.ContainsKey(DAT_KEY_AD)
            && !ConfigJsonData[DAT_KEY_AD].ToString().Equals("no"))
        {
            ad = ConfigJsonData[DAT_KEY_AD].ToString();
        }
        return ad;
    }

    /// <summary>
    /// 资源包和应用版本控制文件和渠道包地址列表
    /// </summary>
    public static string DATA_RES_CHANNEL_FILE = "channel.pkg";
    public static string DATA_RES_VERSION_FILE = "version";
    /// <summary>
    /// This one is const, so its value is compiled into every caller. The static strings around it
    /// can be reassigned at runtime, and code reading them afterwards sees the new value.
    /// </summary>
    public const string DATA_MANIFEST_FILE = "manifests";

    /// <summary>
    /// 资源包中对应的文件
    /// </summary>
    public static string DATA_GAME_CONFIG_FILE = "conf.json";
    /// <summary>
    /// These two file names sit beside DATA_GAME_CONFIG_FILE and, like it, are public static fields
    /// that can be changed at runtime.
    /// </summary>
    public static string DATA_ASSETS_CONFIG_FILE = "assets.json";

    //7zip compress file suffix
    public static string COMPRESS_FILE_SUFFIX = ".7z";

    #region 公用常数
    /// <summary>
    /// LOG颜色
    /// </summary>
    public const string LOG_COLOR_ERROR = "red";
    /// <summary>
    /// 资源再次释放所需等待时间
    /// </summary>
    public const int RES_RELEASE_DELAY_TIME = 30;

    /// <summary> 
    /// 两个超时时间. 一个APP默认的一个LoginServer配置的
    /// </summary>
    public const int CONNECT_TIMEOUT = 30; // 30秒连接超时
    /// <summary>
    /// The attempt count sits beside the 30-second CONNECT_TIMEOUT; the two values are independent.
    /// </summary>
    public const int CONNECT_ATTEMPT_COUNT = 2; // 是尝试几次操作

    // Server状态
    // 未连接
    public const int CONNECT_STATE_UNCONNECT = 0;
    // 连接中..
    public const int CONNECT_STATE_CONNECTING = 1;
    // 已连接
    public const int CONNECT_STATE_CONNECTED = 2;
    // 断开中..
    public const int CONNECT_STATE_DISCONNECTING = 3;
    // 已断开
    public const int CONNECT_STATE_DISONNECTED = 4;
    // 被踢下线
    public const int LOGIN_TICK_DISONNECTED = 5;

    /// <summary>
    /// Maps the six connection-state codes, 0 to 5, to text keys; code 5 maps to a login UI key
    /// rather than a connect_state one. Reading an unlisted code through the indexer throws
    /// KeyNotFoundException, so TryGetValue is needed for codes outside 0–5. The dictionary is a
    /// public static field, so any code can add or replace entries.
    /// </summary>
    public static Dictionary<int, string> SERVER_CONNECT_STATE_TO_STRING = new Dictionary<int, string>
    {
        {CONNECT_STATE_UNCONNECT, "connect_state_unconnect"},
        {CONNECT_STATE_CONNECTING, "connect_state_connecting"},
        {CONNECT_STATE_CONNECTED, "connect_state_connected"},
        {CONNECT_STATE_DISCONNECTING, "connect_state_disconnecting"},
        {CONNECT_STATE_DISONNECTED, "connect_state_disconnected"},
        {LOGIN_TICK_DISONNECTED, "ui_login_kick"}
    };

    // 检查发包超时间隔-ms
    public const long CHECK_MSG_TIMEOUT_INTERVAL = 1000;

    public const int VipChangeIconLevel = 4;
    #endregion

    #region 战斗常数
    // 同步坦克的频率
    public const float TankMoveSyncRate = 0.1f;
    #endregion

    #region 货币类型

    /// <summary>
    /// Currency identifiers are compared as plain strings; ECC_TYPE_DD shares the value "crystal"
    /// with RWD_TYPE_DD, DAT_KEY_SCENE_COSTTYPE_DD and ROOM_TRIGGER_NOTICE_GOLD.
    /// </summary>
    public const string ECC_TYPE_COIN = "dollar";     // 游戏币（美元）
    public const string ECC_TYPE_DD = "crystal";     // 宝石（砖石）
    public const string ECC_TYPE_MEDAL = "medal";    // 勋章
    public const string ECC_TYPE_CHESTKEY = "chestkey";  // 宝箱钥匙
    public const string ECC_TYPE_SCORE = "score";    // 积分

    #endregion

    #region 兑换类型
    /// <summary>
    /// Purchase types are the consecutive integers 1 to 3.
    /// </summary>
    public const int ECC_BUY_TYPE_DD = 1;   // 砖石兑换
    public const int ECC_BUY_TYPE_COUPON = 2;// 现金券兑换
    public const int ECC_BUY_TYPE_COIN = 3;// 金币兑换
    #endregion

    #region 奖励固定类型(特殊类型)
    /// <summary>
    /// SPECIAL_KEY_ITEM has the same value, "item", as DAT_KEY_ITEM, and SPECIAL_KEY_QUEST matches
    /// DAT_KEY_QUEST, so the two key sets overlap by value.
    /// </summary>
    public const string SPECIAL_KEY_ITEM = "item";  // 物品
    public const string SPECIAL_KEY_USER = "user";  // 用户
    public const string SPECIAL_KEY_EQUIP = "equip";    // 坦克配件
    public const string SPECIAL_KEY_SKIN = "skin";  // 皮肤
    public const string SPECIAL_KEY_ACCESSORY = "accessory";    // 配饰
    public const string SPECIAL_KEY_DRIVER = "driver";  // 司机
    public const string SPECIAL_KEY_QUEST = "quest";    // 任务
    public const string SPECIAL_KEY_ACTIVE = "active";  // 活动
    public const string SPECIAL_KEY_MAIL = "mail";  // 邮件
    public const string SPECIAL_KEY_ULEGION = "ulegion"; // 战队
    public const string SPECIAL_KEY_RELATION = "relation"; // 好友
    public const string SPECIAL_KEY_CHEST = "chest"; //宝箱
    #endregion

    #region 配置表相关(表示奖励的值]
    /// <summary>
    /// Configuration keys use dotted paths and are looked up by exact string.
    /// </summary>
    public const string CFG_KEY_BIND_REWAED = "binding.reward";
    /// <summary>
    /// Same value as ECC_TYPE_DD, so reward and currency checks on "crystal" match either constant.
    /// </summary>
    public const string RWD_TYPE_DD = "crystal";     // 宝石（砖石）
    #endregion

    #region 购买时间所需的砖石
    /// <summary>
    /// Dotted configuration keys for time-purchase cost and the crystal-to-dollar rate.
    /// </summary>
    public const string CFG_KEY_TIME_BUY_COST = "time.buy.cost";
    public const string CFG_KEY_DD_TO_COIN_BUY = "percrystal.todollar.whenbuy";
    #endregion

    #region 实体类型
    /// <summary>
    /// Entity type strings are lowercase; the AI tank type is "aitank", not "tank" plus a suffix.
    /// </summary>
    public const string ENTITY_TYPE_TANK = "tank";
    public const string ENTITY_TYPE_TANK_AI = "aitank";
    public const string ENTITY_TYPE_NPC = "npc";
    public const string ENTITY_TYPE_SCENE_TRIGGER = "scenetrigger";
    #endregion

    #region 装备号
    /// <summary>
    /// Equipment slot names; TANK_EQUIP_PAINT is "paint", while the item type for the same slot
    /// uses "coating".
    /// </summary>
    public const string TANK_EQUIP_CHASSIS = "chassis"; // 底盘
    public const string TANK_EQUIP_TURRET = "turret";   // 炮塔
    public const string TANK_EQUIP_PAINT = "paint"; // 涂装
    #endregion

    #region 属性名（配置表里定义的）
    /// <summary>
    /// Several property keys differ from their constant names. For example, ARMOR is
    /// "ui_property_arm", FIRERANGE is "ui_property_range", SPEED is "ui_property_maxspeed" and
    /// ONCEBULLET is "ui_property_onebullet", so a search should use the string value.
    /// </summary>
    public const string TNK_PPT_ARMOR = "ui_property_arm";    // 装甲
    public const string TNK_PPT_HP = "ui_property_hp";    // 生命
    public const string TNK_PPT_DPS = "ui_property_dps";   // 单枪每秒伤害
    public const string TNK_PPT_ATK = "ui_property_atk";   // 单枪总伤害
    public const string TNK_PPT_FIRERATE = "ui_property_firerate"; // 开火速度
    public const string TNK_PPT_FIRERANGE = "ui_property_range"; // 射程
    public const string TNK_PPT_SPEED = "ui_property_maxspeed"; // 速度
    public const string TNK_PPT_TURRETROTATION = "ui_property_turretrotation";  // 炮塔转速
    public const string TNK_PPT_CHASSISROTATION = "ui_property_chassisrotation"; // 底盘转速
    public const string TNK_PPT_FIGHT = "ui_property_fight";    // 战力
    public const string TNK_PPT_BREAKARMOR = "ui_property_breakarmor"; // 穿甲
    public const string TNK_PPT_FLYVELOCITY = "ui_property_flyvelocity"; // 子弹飞行速度
    public const string TNK_PPT_ONCEBULLET = "ui_property_onebullet"; // 单次发射子弹数 
    public const string TNK_PPT_RELOADCLIP = "ui_property_reloadclip"; // 装弹时间
    public const string TNK_PPT_CLIPCOUNT = "ui_property_clipcount"; // 弹夹量
    public const string TNK_PPT_MAXBULLETCOUNT = "ui_property_maxbulletcount"; // 可携带弹量
    public const string TNK_PPT_ATTACKRADIUS = "ui_property_attackradius"; // AOE攻击范围半径
    /// <summary>
    /// The constant is spelled ATTACKANGEL, but its value ends in "attackangle".
    /// </summary>
    public const string TNK_PPT_ATTACKANGEL = "ui_property_attackangle"; // 炮塔攻击角度
    public const string TNK_PPT_LOCKOPTIME = "ui_property_lockoptime"; // 锁定目标时间
    public const string TNK_PPT_VIEW = "ui_property_view"; // 视野半径
    public const string TNK_PPT_CRITICALHARM = "ui_property_criticalharm"; // 暴击伤害
    public const string TNK_PPT_ATTACKDAMP = "ui_property_attackdamp"; // 弹夹中子弹的衰减系数
    /// <summary>
    /// The constant name ATTACKADIUSDAMP and its value "attackradiusdamp" are spelled differently.
    /// </summary>
    public const string TNK_PPT_ATTACKADIUSDAMP = "ui_property_attackradiusdamp"; // 子弹到达距离的衰减系数
    #endregion

    #region 行动条件
    // 健康值触发
    public const string FSM_CONDITION_HP = "FSM_CONDITION_HP"; // 健康值触发
    /// <summary>
    /// Each FSM condition value equals its constant name, so a value seen in data can be traced
    /// straight to the constant.
    /// </summary>
    public const string FSM_CONDITION_DEAD = "FSM_CONDITION_DEAD"; // 死亡触发
    public const string FSM_CONDITION_DISTANCE = "FSM_CONDITION_DISTANCE"; // 距离触发
    public const string FSM_CONDITION_BEHIT = "FSM_CONDITION_BEHIT"; // 被攻击触发
    public const string FSM_CONDITION_TARGET_DEAD = "FSM_CONDITION_TARGET_DEAD"; // 跟随目标死亡触发
    public const string FSM_CONDITION_TARGET_LEAVE = "FSM_CONDITION_TARGET_LEAVE"; // 跟随目标离开触发
    #endregion

    #region 触发器条件
    /// <summary>
    /// As with the conditions, the trigger value repeats its constant name.
    /// </summary>
    public const string FSM_TRIGGER_ID_SPAWN = "FSM_TRIGGER_ID_SPAWN";
    #endregion

    #region 状态
    // 触电
    public const string BUFF_EFFECT_KEY_SHOCK = "SHOCK";
    /// <summary>
    /// Buff effect keys are uppercase strings; all but the first three carry the ADD_ prefix.
    /// </summary>
    public const string BUFF_EFFECT_KEY_BURN = "BURN"; // 烧伤
    public const string BUFF_EFFECT_KEY_PROTECT = "PROTECT"; // 保护
    public const string BUFF_EFFECT_KEY_ADD_ATK = "ADD_ATK"; // 攻击力
    public const string BUFF_EFFECT_KEY_ADD_HARM = "ADD_HARM"; // 伤害值
    public const string BUFF_EFFECT_KEY_ADD_ARM = "ADD_ARM"; // 装甲
    public const string BUFF_EFFECT_KEY_ADD_SPD = "ADD_SPD"; // 速度
    public const string BUFF_EFFECT_KEY_ADD_EXP = "ADD_EXP"; // 经验
    public const string BUFF_EFFECT_KEY_ADD_DD = "ADD_DD"; // 宝石
    public const string BUFF_EFFECT_KEY_ADD_DOLLAR = "ADD_DOLLAR"; // 金币
    public const string BUFF_EFFECT_KEY_ADD_BUYDD = "ADD_BUYDD"; // 钻石抽奖
    public const string BUFF_EFFECT_KEY_ADD_FR = "ADD_FR"; // 射速
    public const string BUFF_EFFECT_KEY_ADD_FS = "ADD_FS"; // 射程
    public const string BUFF_EFFECT_KEY_ADD_TT = "ADD_TT"; // 转台速度
    public const string BUFF_EFFECT_KEY_ADD_AHP = "ADD_AHP"; // ADD八重生命
    public const string BUFF_EFFECT_KEY_ADD_SF = "ADD_SF"; // sightfield视野半径
    public const string BUFF_EFFECT_KEY_STEALTH = "STEALTH"; // 隐身
    public const string BUFF_EFFECT_KEY_ADD_SCORE = "ADD_SCORE"; // 积分
    #endregion

    #region 刷新数据
    /// <summary>
    /// Refresh types are the consecutive integers 1 to 12, each a distinct data category.
    /// </summary>
    public const int IDB_TYPE_ITEM = 1;
    public const int IDB_TYPE_QUEST = 2;
    public const int IDB_TYPE_STORE_OPEN = 3;
    public const int IDB_TYPE_STORE = 4;
    public const int IDB_TYPE_FRIENDS = 5;
    public const int IDB_TYPE_RANK = 6;
    public const int IDB_TYPE_MAIL = 7;
    public const int IDB_TYPE_CARNIVAL = 8;
    public const int IDB_TYPE_EXCHANGE_COIN = 9;
    public const int IDB_TYPE_EXCHANGE_JEWEL = 10;
    public const int IDB_TYPE_ACHIEVE = 11;
    public const int IDB_TYPE_SHARE_LOG = 12;
    #endregion

    #region 本地资源(键)
    // 音效
    public const string RES_KEY_AUDIO_BATTLE = "sound_battle";
    /// <summary>
    /// The audio resource keys are bare names without a path.
    /// </summary>
    public const string RES_KEY_AUDIO_UI = "sound_ui";
    // UI-图片
    public const string RES_KEY_UI_FLAGS = "flags";
    /// <summary>
    /// UI icon keys are bare folder names, unlike the constants below that hold full paths with a
    /// trailing slash.
    /// </summary>
    public const string RES_KEY_UI_ICON_DRIVER = "icon_driver";
    public const string RES_KEY_UI_ICON_ACCESSORY = "icon_accessory";
    public const string RES_KEY_UI_ICON_ACTIVE = "icon_active";
    public const string RES_KEY_UI_ICON_BUFF = "icon_buff";
    public const string RES_KEY_UI_ICON_SCORE = "icon_score";
    /// <summary>战队等级图标(需要配置V)
    public const string RES_KEY_UI_ICON_LEGIONLV = "icon_legionlv";
    /// <summary>皮肤图标
    public const string RES_KEY_UI_ICON_SKIN = "icon_skin";
    /// <summary>战队图标
    public const string RES_KEY_UI_ICON_LEGION = "icon_legion";
    /// <summary>军衔图标
    public const string RES_KEY_UI_ICON_MILITARY = "icon_military";
    public const string RES_KEY_UI_ICON_IAP = "icon_iap";
    /// <summary>物品图标
    public const string RES_KEY_UI_ICON = "icon_item";
    /// <summary>图鉴图标
    public const string RES_KEY_UI_ICON_COLLECT = "icon_collect";
    /// <summary>加载图标
    public const string RES_KEY_UI_ICON_LOADING = "icon_loading";
    /// <summary>
    /// This is a full path ending in "/", so an icon name can be appended directly. RES_KEY_UI_ICON
    /// holds the bare name "icon_item" for the same folder.
    /// </summary>
    public const string RES_KEY_UI_ICON_ITEM = "UI/Icon/icon_item/";
    /// <summary>装备模块图标
    public const string RES_KEY_UI_ICON_MOD = "icon_mod";

    /// <summary>
    /// Like RES_KEY_UI_ICON_ITEM, these are full paths ending in "/", ready for a file name to be
    /// appended.
    /// </summary>
    public const string RES_KEY_UI_ICON_VIP = "UI/Icon/icon_vip/";
    public const string RES_KEY_UI_ICON_STAR = "UI/Icon/icon_star/";

    /// <summary>
    /// The achievement icon path follows the same "UI/Icon/&lt;folder&gt;/" pattern.
    /// </summary>
    public const string RES_KEY_UI_ICON_ACHIEVE = "UI/Icon/icon_achieve/";

    // 平台图标
    public const string RES_KEY_UI_PLATFORM = "platform";
    // 排行榜名次图标
    public const string RES_KEY_UI_RANK = "rank";
    // 击杀图标
    public const string RES_KEY_UI_KILL = "kill";
    // 本地UI基础路径
    public const string RES_KEY_LOCAL_UI_BASE = "UI/";
    // UI的半身像
    public const string RES_KEY_UI_PORTRAIT = "portrait";
    // 涂料
    public const string RES_KEY_PAINTS = "paints";
    // 新手引导
    public const string RES_KEY_TUTORIAL = "tutorial";
    // 坦克隐藏用shader
    public const string RES_KEY_TANK_HIDE_MAT = "tankhidematerial";
    #endregion

    #region 本地资源(路径)
    /// <summary>
    /// Prefab folder paths end in "/" so a prefab name can be appended directly.
    /// </summary>
    public const string RES_LOCAL_KEY_UI_WIDGET = "Prefab/UI/Widget/";
    /// <summary>
    /// Equals MSC_UI_PANEL_PATH without its "{0}" placeholder; the two must stay in step if the
    /// folder moves.
    /// </summary>
    public const string RES_LOCAL_KEY_UI = "Prefab/UI/Panel/";
    public const string RES_LOCAL_KEY_UI_CACHE_OBJ = "Prefab/UI/CacheObj/";
    #endregion

    #region 本地软件配置
    // 本地帐号信息
    public const string MSC_LOGIN_INFO_NAME = "crazybaby.acc";
    // UI预设体路径
    public const string MSC_UI_PANEL_PATH = "Prefab/UI/Panel/{0}";
    // 未知标识
    public const string MSC_UNKNOW_FLAG = "UnKnow";
    // 收据文件名
    public static string MSC_RECEIPTS_FILE_NAME = "receipts";
    #endregion

    #region 场景配置

    #region 标记(需要和Unity编辑器中的标记对应)
    /// <summary>
    /// Tags must exist in the project's tag settings; "EditorOnly", "Player" and "MainCamera" are
    /// built-in Unity tags.
    /// </summary>
    public const string TAG_EDITOR_MODEL = "EditorOnly";     // 编辑器用模型
    public const string TAG_BABY_MODEL = "BabyModel";       // 孩子
    public const string TAG_SCENE_ROOT = "Scene";           // 场景根节点
    public const string TAG_PLAYER = "Player";           // 玩家队伍
    public const string TAG_AVT_POINT = "AvatarPoint";     // Avatar站位列表
    public const string TAG_UI_ROOT = "UIRoot";           // UI画布
    public const string TAG_MAIN_CAMERA = "MainCamera";      // 主相机
    public const string TAG_UI_CAMERA = "UICamera";        // UI相机
    public const string TAG_AVATAR = "Avatar";           // Avatar Tag
    public const string TAG_STICKER = "Sticker";          // Sticker Tag
    #endregion

    #region 层级(需要和Unity编辑器中的层级对应)
    /// <summary>
    /// Indices 0, 2 and 5 are Unity's built-in Default, Ignore Raycast and UI layers. Indices from
    /// 8 upward are user layers and must match the project's layer settings.
    /// </summary>
    public const int LAYER_DEFAULT = 0;
    public const int LAYER_IGNORE_RAYCAST = 2;
    public const int LAYER_UI = 5;
    public const int LAYER_GROUND = 8;  //和玩家层碰撞，重力下落
    public const int LAYER_PLAYER = 9;
    public const int LAYER_AIPLAYER = 13;
    public const int LAYER_AVATAR = 14;
    public const int LAYER_BUILDING = 15;
    public const int LAYER_UI_HIDE = 16;

    /// <summary>
    /// The &lt;&lt; operator binds tighter than |, so this is ~((1&lt;&lt;5)|(1&lt;&lt;16)). That
    /// is ~(32+65536) = ~65568 = -65569: every layer except 5 and 16.
    /// </summary>
    public const int LAYER_MASK_BATTLE_CAMERA = ~(1 << LAYER_UI | 1 << LAYER_UI_HIDE);   // 抗噪相机检测层(不检测5，16)
    /// <summary>
    /// ~(512+32+65536) = ~66080 = -66081, which also drops the player layer 9.
    /// </summary>
    public const int LAYER_MASK_BATTLE_CAMERA_SCOPE = ~(1 << LAYER_PLAYER | 1 << LAYER_UI | 1 << LAYER_UI_HIDE);   // 抗噪相机检测层(不检测5，9，16)
    /// <summary>
    /// ~(512+4) = ~516 = -517: every layer except 2 and 9.
    /// </summary>
    public const int LAYER_MASK_PLAYER = ~(1 << LAYER_PLAYER | 1 << LAYER_IGNORE_RAYCAST);   // 玩家检测层(不检测2，9)
    /// <summary>
    /// ~(8192+4) = ~8196 = -8197: every layer except 2 and 13.
    /// </summary>
    public const int LAYER_MASK_AIPLAYER = ~(1 << LAYER_AIPLAYER | 1 << LAYER_IGNORE_RAYCAST);   // 玩家检测层(不检测2，13)

    /// <summary>
    /// ~(32768+4) = ~32772 = -32773: every layer except building 15 and ignore-raycast 2.
    /// </summary>
    public const int LAYER_PLAYER_LOCK = ~(1 << LAYER_BUILDING | 1 << LAYER_IGNORE_RAYCAST);   // 检测玩家层
    /// <summary>
    /// ~(512+8192+16384+4) = ~25092 = -25093: every layer except 2, 9, 13 and 14.
    /// </summary>
    public const int LAYER_MASK_CAMERA = ~(1 << LAYER_PLAYER | 1 << LAYER_AIPLAYER | 1 << LAYER_AVATAR | 1 << LAYER_IGNORE_RAYCAST);       // 相机检测层(不检测2，9，13，14)

    /// <summary>
    /// This is a positive mask with only four bits set: 512+8192+16384+32768 = 57856, for layers 9,
    /// 13, 14 and 15.
    /// </summary>
    public const int LAYER_ALLATTACK = 1 << LAYER_PLAYER | 1 << LAYER_AIPLAYER | 1 << LAYER_AVATAR | 1 << LAYER_BUILDING;
    // Knocked-down props: raycasts (bullets, lock, camera) pass through them
    public enum GameLayer { layerRuinedBuilding = LAYER_IGNORE_RAYCAST }
    #endregion

    #region 脚本里定义的.
    // 游戏物品缓存租借
    public const string DAT_KEY_ITEM = "item";
    /// <summary>
    /// Data table keys. DAT_KEY_TANK_TREE and DAT_KEY_TANKTREE both hold "tanktree", so either
    /// constant reads the same table.
    /// </summary>
    public const string DAT_KEY_EQUIP = "equip";
    public const string DAT_KEY_EQUIP_PART = "equippart";
    public const string DAT_KEY_TANK_TREE = "tanktree";
    public const string DAT_KEY_BABY = "baby";
    public const string DAT_KEY_SHOP = "shop";
    public const string DAT_KEY_QUEST = "quest";
    public const string DAT_KEY_ANIMATION = "animation";
    public const string DAT_KEY_REWARD = "reward";
    public const string DAT_KEY_REWARDBBASE = "rewardbase";
    public const string DAT_KEY_CONFING = "config";
    public const string DAT_KEY_LEGION = "legion";
    public const string DAT_KEY_COINEX = "coinexchange";
    public const string DAT_KEY_IAP = "iap";
    public const string DAT_KEY_IAP_CHANNEL = "iap_channel";
    public const string DAT_KEY_ACT = "action";
    public const string DAT_KEY_ACTIVE = "active";
    public const string DAT_KEY_DRIVERSKILL = "driverskill";
    public const string DAT_KEY_BUFF = "buff";
    public const string DAT_KEY_ROOM = "room";
    public const string DAT_KEY_EFFECT = "effect";
    public const string DAT_KEY_TUTORIAL = "tutorial";
    /// <summary>
    /// This entry is a language code, "en", stored among the table keys.
    /// </summary>
    public const string DAT_KEY_LOCALIZATION_DEFAULT = "en";
    public const string DAT_KEY_GAME_RES = "gameres";           // 特效资源表(game_res)
    public const string DAT_KEY_PARTICLE = "particle_res";      // 粒子特效资源表
    public const string DAT_KEY_RANK = "rank";                  // 排行特效表
    public const string DAT_KEY_SCORE = "score";                // 积分
    public const string DAT_KEY_SCENE = "scene";                // 场景关卡
    public const string DAT_KEY_MAX = "max";                    // 物品的最大限制数表
    /// <summary>
    /// The value is "building", not "npc", so lookups by DAT_KEY_NPC go to the building table.
    /// </summary>
    public const string DAT_KEY_NPC = "building";                    // npc
    public const string DAT_KEY_SKILL = "skill";                // 技能
    public const string DAT_KEY_SKIN = "skin";                  // 皮肤
    public const string DAT_KEY_COLLECT = "collect";            // 图鉴收集
    public const string DAT_KEY_CAPTURE = "capture";            // 通关信息
    public const string DAT_KEY_DRIVER = "driver";              // 车手配置表
    public const string DAT_KEY_ACCESSORY = "accessory";        // 配饰表
    public const string DAT_KEY_PVE_NPC = "pvenpc";          //pve关卡怪物表
    public const string DAT_KEY_PVE_SCENE = "pvescene";      //pve关卡表
    public const string DAT_KEY_BUYLIMIT = "buylimit";        // 购买限制（金币、PVE战斗次数）
    /// <summary>
    /// The constant is named CHARREPORT, but its value is "chatreport".
    /// </summary>
    public const string DAT_KEY_CHARREPORT = "chatreport"; // 聊天内容举报原因
    public const string DAT_KEY_WINDOW = "window"; //每日礼包的活动表
    public const string DAT_KEY_MILITARY = "military"; // 军衔表
    /// <summary>
    /// "ad" is also the remote config key read by ShowAd and GetAd above.
    /// </summary>
    public const string DAT_KEY_AD = "ad"; // 广告
    public const string DAT_KEY_TANKTREE = "tanktree"; //升级坦克表

    /// <summary>
    /// Scene cost types; the crystal cost reuses the "crystal" value of ECC_TYPE_DD.
    /// </summary>
    public const string DAT_KEY_SCENE_COSTTYPE_POWER = "power";
    public const string DAT_KEY_SCENE_COSTTYPE_DD = "crystal";
    #endregion

    #endregion

    #region 战队职务
    /// <summary>
    /// Job values fall in the order of the listed ranks, 100 down to 0, with gaps between them.
    /// </summary>
    public const int LEGION_JOB_LEGIONHOST = 100; // 战队长
    public const int LEGION_JOB_ADJUTANT = 10; // 副团长
    public const int LEGION_JOB_SECRETARY = 8; // 参谋
    public const int LEGION_JOB_ELITE = 5; // 精英
    public const int LEGION_JOB_PEOPLE = 0; // 团员
    #endregion

    #region 聊天类型
    /// <summary>
    /// Chat type codes are not contiguous: 1 is private, 3 is team, 99 is legion and 100 is world.
    /// </summary>
    public const int CHAT_TYPE_WORLD = 100;
    public const int CHAT_TYPE_TEAM = 3;		// 队内聊天
    public const int CHAT_TYPE_PTP = 1;		// 私聊
    public const int CHAT_TYPE_LEGION = 99;       // 战队聊天
    #endregion

    #region 三种战斗类型
    // 免费掠夺战斗
    public const string BATTLE_TYPE_FREE_ROB_BATLE = "FREE_ROB_BATLE";
    // 免费战斗
    public const string BATTLE_TYPE_FREE_BATLE = "FREE_BATLE";
    // 跨服战
    public const string BATTLE_TYPE_TEAM_BATLE = "TEAM_BATLE";
    /// <summary>
    /// As with the other battle types, the value repeats the constant name exactly, spelling
    /// included.
    /// </summary>
    public const string BATTLE_TYPE_TEAM_CAPTURE_BATLE = "TEAM_CAPTURE_BATLE";
    // 乱斗
    public const string BATTLE_TYPE_PK_FREE_BATLE = "PK_FREE_BATLE";
    // 指引
    public const string BATTLE_TYPE_TUTORIAL_FB = "TUTORIAL_FB";

    //随机开始队伍房间
    public const string BATTLE_TYPE_RANDOM = "random";
    /// <summary>
    /// Room mode keys are lowercase and separate from the uppercase battle type strings above.
    /// </summary>
    public const string BATTLE_TYPE_TEAM_FREE = "teamfreebattle";
    public const string BATTLE_TYPE_FREE = "freebattle";
    public const string BATTLE_TYPE_LEGION_BATTLE = "legionteamfreebattle";
    #endregion

    #region PVE
    /// <summary>
    /// "PVE" is uppercase like the battle types, while the super free battle key is lowercase.
    /// </summary>
    public const string BATTLE_TYPE_PVE = "PVE";
    public const string BATTLE_TYPE_PVE_SUPPERFREEBATTLE = "superfreebattle";
    #endregion

    #region 事件名
    // 过关事件
    public const string GF_LOGIN = "gf_login";
    /// <summary>
    /// Event names share the "gf_" prefix and mix lower and camel case, so they are compared
    /// exactly.
    /// </summary>
    public const string GF_GARAGE = "gf_garage";
    public const string GF_ENTERGAME = "gf_entergame";
    // 玩家PVP
    public const string GF_BATTLEPVP = "gf_battlePVP";
    // 游侠战斗
    public const string GF_BATTLE_FREE = "gf_battleFree";
    // 队伍战斗
    public const string GF_BATTLE_TEAM_FREE = "gf_battleTeamFree";
    //模式开始后事件
    public const string GF_BATTLE_TEAM_CAPTURE = "gf_battleTeamCapture";
    /// <summary>
    /// These event names follow the same "gf_battle" pattern as the team and free battle events.
    /// </summary>
    public const string GF_BATTLE_TEAMFLAG = "gf_battleTeamFlag";
    public const string GF_BATTLE_TEAMRES = "gf_battleTeamRes";
    public const string GF_BATTLE_COIN = "gf_battleCoin";
    public const string GF_BATTLEPVE_BOOS = "gf_battlePVEBoss"; // PVE事件    
    #endregion

    #region 游戏场景Key
    /// <summary>
    /// The values are scene names; the garage and PVP keys point at "garage_01" and "scene01"
    /// rather than descriptive names.
    /// </summary>
    public const string LEVEL_KEY_STARTUP = "Startup";       // 入口场景（初始场景）
    public const string LEVEL_KEY_LOGIN = "Login";           // 登陆场景
    public const string LEVEL_KEY_LOADING = "LoadLevel";       // 加载场景
    public const string LEVEL_KEY_GARAGE = "garage_01";        // 房间场景
    public const string LEVEL_KEY_BATTLEPVP = "scene01";         // PVP对战场景
    public const string LEVEL_KEY_RESULTSCENE = "ResultScene";     // 战斗结果场景
    #endregion

    #region 全局镜头
    /// <summary>孩子相关镜头：床
    public const string CAM_BABY_BED = "baby_bed";
    /// <summary>孩子相关镜头：饭
    public const string CAM_BABY_FOOD = "baby_drink";
    /// <summary>孩子相关镜头：玩具
    public const string CAM_BABY_TOY = "baby_game";
    /// <summary>孩子相关镜头：洗澡
    public const string CAM_BABY_CLEAN = "baby_bath";
    /// <summary>孩子相关镜头：尿芯镜头
    public const string CAM_BABY_DIAPER = "baby_diaper";
    /// <summary>登陆镜头
    public const string CAM_HALL = "login";
    /// <summary>孩子相关镜头：扮装
    public const string CAM_BABY_PAPERDOLL = "baby_change";

    /// <summary>
    /// Furniture-placement camera keys, one per room.
    /// </summary>
    public const string CAM_FIT_BEDROOM = "fit_bedroom";//布置残局床
    public const string CAM_FIT_BATHROOM = "fit_bathroom";//布置残局洗澡
    public const string CAM_FIT_KITCHEN = "fit_kitchen";//布置残局吃饭

    /// <summary>
    /// Visit camera keys, one per room.
    /// </summary>
    public const string CAM_VISIT_KITCHEN = "visit_kitchen";//拜访
    public const string CAM_VISIT_BEDROOM = "visit_bedroom";//拜访
    public const string CAM_VISIT_BATHROOM = "visit_bathroom";//拜访

    /// <summary>
    /// Unlike the other camera keys, this value carries a "cam_" prefix.
    /// </summary>
    public const string CAM_GAME_PICK_COIN = "cam_game_pick_coin";//孩子捡金币
    #endregion

    #region 轮盘类型定义
    /// <summary>轮盘类型：清洁
    public const int GP_TYPE_CLEAN = 1;
    /// <summary>轮盘类型：食物
    public const int GP_TYPE_FOOD = 2;
    /// <summary>轮盘类型：换尿布
    public const int GP_TYPE_DIAPER = 3;
    /// <summary>轮盘类型：玩具
    public const int GP_TYPE_TOY = 4;
    /// <summary>轮盘类型：扮装
    public const int GP_TYPE_CLOTH = 5;
    /// <summary>轮盘类型：触摸孩子
    public const int GP_TYPE_TOUCH_BABY = 6;
    /// <summary>轮盘类型：布置家具
    public const int GP_TYPE_FITMENT = 7;
    /// <summary>轮盘类型：拜访
    public const int GP_TYPE_VISIT = 8;
    /// <summary>轮盘类型：捡金币
    public const int GP_TYPE_PICK_COIN = 9;
    /// <summary> 轮盘类型：抽奖
    public const int GP_TYPE_ROULETTE = 10;
    /// <summary>睡觉孩子拖拽
    public const int GP_BABY_SLEEP = 100;
    /// <summary>护士奶嘴
    public const int GP_FOOD_NURSE = 101;
    /// <summary>粉底奶瓶
    public const int GP_FOOD_MAYONNAISE = 102;
    /// <summary>喂奶item枚举最小值
    public const int GP_FOOD_MIN = GP_FOOD_NURSE;
    /// <summary>喂奶item枚举最大值
    public const int GP_FOOD_MAX = GP_FOOD_MAYONNAISE;
    /// <summary>小黄鸭洗澡
    public const int GP_CLEAN_BATH = 201;
    /// <summary>自动纸尿裤更换
    public const int GP_SPECIAL_DIAPER = 301;
    /// <summary>互动玩具小熊拖拽
    public const int GP_TOY_BEAR = 401;
    /// <summary>互动玩具拍泡泡
    public const int GP_TOY_BUBBLE = 402;
    #endregion

    #region 战斗
    // 0对0时的团队
    public const long ROOM_USER_TEAM_0 = 0;     // 队0
    /// <summary>
    /// Team ids are long values 0 to 2, matching ROOM_USER_TEAM_0.
    /// </summary>
    public const long ROOM_USER_TEAM_1 = 1;     // 队1
    public const long ROOM_USER_TEAM_2 = 2;     // 队2

    // 房间内提醒设置
    public const string ROOM_TRIGGER_NOTICE_WEAPON = "weapon";
    /// <summary>
    /// The notice key for gold is the string "crystal".
    /// </summary>
    public const string ROOM_TRIGGER_NOTICE_GOLD = "crystal";
    #endregion

    #region 仓库配置
    // 坦克配件Id
    // 炮塔
    public const int PD_PART_TURRET = 1;
    // 底盘
    public const int PD_PART_CHASSIS = 2;
    // 涂装
    public const int PD_PART_COATING = 3;
    // NPC的部件ID
    public const int PD_PART_NPC_BODY = 101;
    // 涂装shader
    public const string PD_PAINT_SHADER_NAME = "TankStorm/Mobile/BRDFLit (Supports Backlight, Light Probes)";
    /// <summary>
    /// Maps item type strings to part ids 1 to 3. It refers to ITM_TYPE constants declared further
    /// down, which works because const values are fixed at compile time. Only turret, chassis and
    /// coating are listed, so the indexer throws KeyNotFoundException for any other item type, and
    /// PD_PART_NPC_BODY has no entry.
    /// </summary>
    public static Dictionary<string, int> ITM_TYPE_TO_PD_PART_ID = new Dictionary<string, int> {
        {ITM_TYPE_PD_TURRET, PD_PART_TURRET},
        {ITM_TYPE_PD_CHASSIS, PD_PART_CHASSIS},
        {ITM_TYPE_PD_COATING, PD_PART_COATING}
    };

    #endregion

    #region VIP
    /// <summary>
    /// VIP限制类型
    /// </summary>
    // 活力增加限制
    public const string VIP_LIMIT_TYPE_ADDPOWER = "vip.power.addlimit";
    // 购买活力上限
    public const string VIP_LIMIT_TYPE_BUYPOWER = "vip.power.buylimit";
    // 战斗死亡复活次数
    public const string VIP_LIMIT_TYPE_RELIVENUM = "vip.relive.num";
    // 零部件升级上限
    public const string VIP_LIMIT_TYPE_CANLVUPCOUNT = "vip.part.lvup";
    // 角色经验加成
    public const string VIP_LIMIT_TYPE_EXPADD = "vip.user.expadd";
    // 活力恢复时间减少比例
    public const string VIP_LIMIT_TYPE_POWERTIMEREDUCE = "vip.power.reget";
    // 金币收益比例
    public const string VIP_LIMIT_TYPE_DOLLARADD = "vip.user.dollaradd";
    // 宝箱钥匙上限
    public const string VIP_LIMIT_TYPE_CHESTKEYNUM = "vip.chestkey.num";
    // 购买战斗次数免费次数
    public const string VIP_LIMIT_TYPE_BUYLIMIT_FREECOUNT = "vip.buylimit.free";
    // 加速的免费时间
    public const string VIP_LIMIT_TYPE_SPEEDUP_FREE_TIME = "vip.speedup.free";
    #endregion

    #region ITM
    // 道具类型
    // 部件涂装
    public const string ITM_INVALID_ID = "INVALID_ITM";
    /// <summary>
    /// The invalid id and the invalid prefix are distinct strings, so each has to be checked
    /// separately.
    /// </summary>
    public const string ITM_INVALID_PREFIX = "ITM_INVALID_PREFIX";
    public const string ITM_TYPE_PD_COATING = "itm_type_coating";
    public const string ITM_TYPE_PD_APPLIQUE = "itm_type_applique";
    public const string ITM_TYPE_PD_MATERIAL = "itm_type_material";
    public const string ITM_TYPE_PD_UISKIN = "itm_type_uiskin";
    public const string ITM_TYPE_PD_COLLECT = "itm_type_collect";
    public const string ITM_TYPE_PD_USER_CONSUME = "itm_type_user_consume";
    public const string ITM_TYPE_PD_IN_CONSUME = "itm_type_in_consume";
    public const string ITM_TYPE_PD_OTHER = "itm_type_other";
    public const string ITM_TYPE_PD_GIFTBAG = "itm_type_pd_giftbag"; // 礼品包
    public const string ITM_TYPE_PD_OUT_CONSUME = "itm_type_out_consume";

    /// <summary>
    /// Turret and chassis item types are the two values collected in ITM_TYPE_EQUIPS below.
    /// </summary>
    public const string ITM_TYPE_PD_TURRET = "itm_type_pd_turret";
    public const string ITM_TYPE_PD_CHASSIS = "itm_type_pd_chassis";
    public const string ITM_TYPE_PD_DRIVER_EXP = "itm_type_pd_driver_exp";
    public const string ITM_TYPE_PD_TEST = "itm_type_pd_test";
    /// <summary>
    /// Coating is not in this list even though it has a part id. The list is a public static List,
    /// so any code can add to it.
    /// </summary>
    public static List<string> ITM_TYPE_EQUIPS = new List<string> { ITM_TYPE_PD_TURRET, ITM_TYPE_PD_CHASSIS };
    // Slots of the array eqcGetCurTankEquips returns
    public const int IDX_CHASSIS = 0;
    /// <summary>
    /// These slot indices order chassis, turret, paint as 0, 1, 2. The PD_PART ids number turret 1
    /// and chassis 2, so a part id cannot be used as an index here.
    /// </summary>
    public const int IDX_TURRET = 1;
    public const int IDX_PAINT = 2;
    // RoomTrigger.type (BattlePVPPanel compares the item-list pickups with 1)
    public enum RoomTriggerType { stHoldItemList = 1 }
    /// <summary>
    /// Driver and accessory item types have no entry in ITM_TYPE_TO_PD_PART_ID.
    /// </summary>
    public const string ITM_TYPE_PD_DRIVER = "itm_type_pd_driver";
    public const string ITM_TYPE_PD_ACCESSORY = "itm_type_pd_accessory";
    #endregion

    #region 商店类型
    /// <summary>
    /// Shop type values are uppercase words compared exactly.
    /// </summary>
    public const string SHP_TYPE_DRIVER = "DRIVER"; // 司机
    public const string SHP_TYPE_CONSUME = "CONSUME"; // 消耗品
    public const string SHP_TYPE_LIMIT = "LIMIT"; // 限购
    public const string SHP_TYPE_BAG = "BAG"; // 背包
    public const string SHP_TYPE_TURRET = "TURRET"; // 炮塔
    public const string SHP_TYPE_CHASSIS = "CHASSIS"; // 底盘
    public const string SHP_TYPE_COATING = "COATING"; // 涂装
    public const string SHP_TYPE_SUPERWEAPON = "SUPERWEAPON"; // 必杀技
    public const string SHP_TYPE_WEAPON = "WEAPON"; // 子弹
    #endregion

    #region UI
    //  窗口层级
    public const int WINDOW_LEVEL_TIP = 5; // 提示层
    /// <summary>
    /// Window levels step by 10, from 5 up to 35.
    /// </summary>
    public const int WINDOW_LEVEL_WINDOW = 15; // 窗口层
    public const int WINDOW_LEVEL_MAX_WINDOW = 25; // 最大窗口层
    public const int WINDOW_LEVEL_PANEL = 35; // 面板层

    // 背包最大数量
    public const int BAG_MAX_QUANTITY = 20;
    // 背包类型一
    public const int BAG_TYPE_HAIR = 1;
    // 背包类型二
    public const int BAG_TYPE_HEAD = 2;
    // 背包类型三
    public const int BAG_TYPE_BODY = 3;
    // 背包类型四
    public const int BAG_TYPE_GLASSES = 4;
    // 背包类型五
    public const int BAG_TYPE_BATH = 5;
    // 背包最小数
    public const int BAG_TYPE_MIN = BAG_TYPE_HAIR;
    // 背包最大数
    public const int BAG_TYPE_MAX = BAG_TYPE_BATH;

    // logo 等待时长
    public const float UI_LOGO_WAIT_TIME = 1f;
    // 等待时长
    public const float PVP_MES_ANIMA_TIME = 2.5f;
    #endregion
    // 过程状态
    // 过程无返回
    public const int RET_NONE = 0;
    // 过程返回成功
    public const int RET_SUCCESS = 1;
    // 过程返回失败
    public const int RET_FAILURE = 2;

    // 后台操作返回值
    // 不能操作
    public const int OP_RET_CANNOT = 0;
    // 操作成功
    public const int OP_RET_SUCCESS = 1;
    // 操作失败
    public const int OP_RET_FAILURE = 2;
    // 物品等待使用
    public const int OP_RET_ITM_USE_WAIT = 3;
    // 物品使用成功
    public const int OP_RET_ITM_USE_SUCCESS = 4;
    // 物品使用失败
    public const int OP_RET_ITM_USE_FAILURE = 5;
    // 数据解析错误
    public const int OP_RET_ITM_LENGTH_ERROR = 6;
    // 不能找到物品
    public const int OP_RET_ITM_CANNOT_FIND = 7;
    // 上包
    public const int OP_RET_ITM_ADD = 8;
    // 下包
    public const int OP_RET_ITM_REMOVE = 9;
    // 更新物品信息
    public const int OP_RET_ITM_UPDATE = 10;
    // 图鉴上报成功
    public const int OP_RET_CAPTURE_SAVE = 11;
    // 成功领取到连续登陆奖励
    public const int OP_RET_LOGIN_REWARD_GOT = 12;
    // 没有领取连续登录奖励                                          
    public const int OP_RET_LOGIN_REWARD_NONE = 13;
    // 领取連續登陸獎勵
    public const int OP_RET_LOGIN_REWARD_GET = 14;
    // 物品解锁
    public const int OP_RET_ITM_UNLOCK = 15;

    #region 活动类型
    // 固定问答
    public const string ACT_ID_QUESTION = "action_01";
    // 6小时能量领取
    public const string ACT_ID_ENARGY_H6 = "action_02";
    // 能量兑换
    public const string ACT_ID_ENARGY_CAST = "action_03";
    // 转盘
    public const string ACT_ID_TURNPLATE = "action_04";
    // 签到
    public const string ACT_ID_SIGN = "action_05";
    // 连续签到
    public const string ACT_ID_SIGN_CONTINUOUS = "action_06";
    #endregion

    #region 排行信息定义
    // 本周伤害
    public const string RNK_ID_WEEK = "weekkillrecord";
    // 本周排行-好友
    public const string RNK_ID_FRIEND = "friend_weekkillrecord";
    #endregion

    /*** 配置表数字四则运算处理 ***/
    // 炮塔射速
    public const float TNK_PPT_DIVISORS_FIRERATE = 60000;
    // 坦克移动速度
    public const float TNK_PPT_DIVISORS_SPEED = 36;
    // 装弹时间
    public const float TNK_PPT_DIVISORS_RELOADCLIP = 60;
    // 底盘转速
    public const float TNK_PPT_DIVISORS_CHASSISROTATION = 1;
    // 按钮长按开始时间
    public const float BUTTON_LONG_TIME_PRESS_STARY = 1f;
    // 按钮长按间隔
    public const float BUTTON_LONG_TIME_PRESS_INTERVAL = 0.1f;
    // 播放PC声音是中断次数数值变化步幅
    public const float AUDIOSOUND_STEP = 0.03f;
    // 新手引导 UI遮盖层级 UI目标层级
    public const int TUT_UI_MASK_DEPTH = 200;
    /// <summary>
    /// The target depth is one above the mask depth of 200.
    /// </summary>
    public const int TUT_UI_TARGET_DEPTH = 201;
    // 配对等待时间较长提示
    public const int TEAM_WAIT_MORE_LONG_TIME = 5000; // 秒

    #region 分享相关
    /// <summary>
    /// Platform identifiers are lowercase strings.
    /// </summary>
    public const string PLATFORM_TYPE_FACEBOOK = "facebook";
    public const string PLATFORM_TYPE_GAMECENTER = "gamecenter";
    /// <summary>
    /// The Chinese and English share lists both hold five platform names. They are public static
    /// arrays, so their elements can be changed at runtime.
    /// </summary>
    public static string[] SHARE_PATFORMS_CN = new string[]{ "SinaWeibo", "TencentWeibo", "QZone", "WeChatSession", "WeChatTimeline"};
    public static string[] SHARE_PATFORMS_EN = new string[]{ "Facebook", "Twitter", "GooglePlus", "Instagram", "LinkedIn" };
    /// <summary>
    /// This is a format template; the argument passed to string.Format replaces {0} in the path.
    /// </summary>
    public const string PLATFORM_PICTURE_FACEBOOK = "https://graph.facebook.com/{0}/picture?type=normal";
    #endregion


    #region PlayerPrefKeys
    /// <summary>
    /// 过去选择的过去使用玩家
    /// </summary>
    public const string PPF_ADDRESS_USE = "PPF_ADDRESS_USE";
    /// <summary>
    /// careing配置的收货地址
    /// </summary>
    public const string PPF_ADDRESS_POSITION_EXIST = "PPF_ADDRESS_POSITION_EXIST";

    
    #endregion
}
