/*
 * Declares global types shared across the program, with no runtime logic of its own. There are
 * enums for ad placements, animation states, analytics keys, gameplay and scene states, and
 * on-screen message layout. A family of Callback delegates is declared for handlers with zero to
 * five arguments. Plain structs carry reward-card, driver, friend and bullet-hit data between
 * callers. Copying one of these structs copies its fields, but reference fields such as lists,
 * transforms, sprites and delegates stay shared.
 */
using UnityEngine;
using System.Collections.Generic;

public enum DisType
{
    Exception,
    Disconnect,
}

/// <summary>
/// The generic overloads differ only in type-parameter count, so Callback, Callback&lt;T&gt; and so
/// on can coexist and are picked by how many type arguments are given.
/// </summary>
public delegate void Callback();
public delegate bool CallbackRetBool();
public delegate void Callback<T>(T arg1);
public delegate void Callback<T, U>(T arg1, U arg2);
public delegate void Callback<T, U, V>(T arg1, U arg2, V arg3);
public delegate void Callback<T, U, V, X>(T arg1, U arg2, V arg3, X arg4);
public delegate void Callback<T, U, V, X, N>(T arg1, U arg2, V arg3, X arg4, N arg5);

public enum AdSpace
{
    FULL_SCREEN,
    TOP_BANNER,
    BOTTOM_BANNER,
}

public enum AnimState
{
    NONE,
    IDLE,
    IDLE2,
    CRY,
    SUCK_MILK,
    BATH,
    DIAPER,
    NURSE1,
    NURSE2,
    NURSE3,
    STUDY,
    TOY_BEAR,
    EAT,
    BROW_SMILE,
    STAND,
    SIT,
    HICCUPS,
    SHOW_BABY,
    /// <summary>
    /// The members above count up implicitly from NONE = 0 to SHOW_BABY = 17, so no member has
    /// value 18. From here on the values are pinned, so inserting a member earlier would shift only
    /// the implicit values.
    /// </summary>
    RUN_LEAVE = 19,
    STAND_ILDE2 = 20,
    TOY_DUCK = 21,
    TOY_BUBBLE = 22,
    DIAPER2 = 23,
    DIZZY = 24,
    SLEEP = 25,
}

public struct CardRewardItemInfo
{
    public int day;
    public string rewardid;
    public CardRewardItemType itemtype;
    public Callback<string> btnmethod;
    public string type;
}

/// <summary>
/// With no explicit values, hasget is 0, which makes it the itemtype of a default-initialized
/// CardRewardItemInfo.
/// </summary>
public enum CardRewardItemType
{
    hasget,
    notget,
    canget,
    unget
}

public struct DriverNeedStruct
{
    public string Name;
    public bool isDriverpart;
    public string Icon;
    public string CountDes;
    public bool isfree;
}

public struct DriverSkillSign
{
    public string SkillIcon;
    public bool isOn;
    public int Skilllv;
    public string SkillNo;
    public bool isCanHit;
    public bool isHas;
    public string SkillDes;
}

/// <summary>
/// Values are implicit, so reordering or inserting members changes the numbers stored or compared
/// anywhere.
/// </summary>
public enum FlurryEventParamNames
{
    FLURRY_EVT_PARAM_BABYNO,
    FLURRY_EVT_PARAM_BABYID,
    FLURRY_EVT_PARAM_GAMEPLAY,
    FLURRY_EVT_PARAM_PANEL,
    FLURRY_EVT_PARAM_WINDOW,
    FLURRY_EVT_PARAM_ITEMID,
    FLURRY_EVT_PARAM_SHOPNO,
    FLURRY_EVT_PARAM_SHOPCOUNT,
    FLURRY_EVT_PARAM_COINID,
    FLURRY_EVT_PARAM_IAPID,
    FLURRY_EVT_PARAM_DIAMOND_ENOUGH,
    FLURRY_EVT_PARAM_COIN_ENOUGH,
    FLURRY_EVT_PARAM_SHARE_PLATFORM,
    FLURRY_EVT_PARAM_COIN_CHANGED,
    FLURRY_EVT_PARAM_DD_CHANGED,
    FLURRY_EVT_IAP_ERROR,
}

public enum FlurryEvents
{
    FLURRY_ENTER_LOADING_PANEL,//Enter loading panel
    FLURRY_ENTER_LOGIN_PANEL,//Enter login panel
    FLURRY_ENTER_CREATEBABY_PANEL,
    FLURRY_CREATEBABY,
    FLURRY_ENTER_GAME,   //进入游戏
    FLURRY_GAMEPLAY, //玩法
    FLURRY_SHOW_PANEL,
    FLURRY_SHOW_WINDOW,
    FLURRY_BABY_LVUP_CLICK,//touch lvup button
    FLURRY_BABY_LVUP,//lvup succcessfully
    FLURRY_BABY_LVUP_FAST_CLICK,//touch lvup fast button
    FLURRY_BABY_LVUP_FAST,//lvup fast successfully
    FLURRY_BABY_CHANGENAME,//change set baby name log
    FLURRY_USE_ITEM, //use bar item
    FLURRY_BUY_ITEM,
    FLURRY_UNLOCK_ITEM,
    FLURRY_BUY_COIN_CLICK,
    FLURRY_BUY_COIN,
    FLURRY_BUY_DIAMOND_CLICK,
    FLURRY_BUY_DIAMOND,
    FLURRY_IAP_PURCHASE_SUCCESSFUL,
    FLURRY_IAP_PURCHASE_CANCELLED,
    FLURRY_IAP_PURCHASE_FAILED,
    FLURRY_SHARE_PHOTO, //share photo
    FLURRY_SHARE_PHOTO_FAIL, //share photo failed.
    FLURRY_MONEY_CHANGED,
}

/// <summary>
/// GPS_NONE is 0, so a default GP_STATE field starts as GPS_NONE.
/// </summary>
public enum GP_STATE
{
    GPS_NONE = 0,
    GPS_READY = 1,
    GPS_START = 2 ,
    GPS_FINISHED = 3,
}
public enum GAME_SCENE_TAG
{
    GMF_LOGO = 0,
    GMF_LOGIN = 1,

    GMF_INDOOR = 2,
    GMF_OUTDOOR = 3,
}

/// <summary>
/// The first word names the side and the second the position along it, giving three entries per
/// side and twelve in total, numbered 0 to 11.
/// </summary>
public enum DownUpMsgDirection
{
    LeftMid,
    LeftUp,
    LeftDown,

    UpMid,
    UpLeft,
    UpRight,

    RightMid,
    RightUp,
    RightDown,

    DownMid,
    DownLeft,
    DownRight
}

public enum DownUpMsgMod
{
    OnlyMsg,
    MsgAndImage,
    MsgAndImportant
}


public struct DownUpMsgInfo
{
    public string msg;
    public Sprite imgSprit;
    public string importantmsg;
}


/// <summary>
/// The onlinestate type is nested in SocialManager, and a default struct holds that enum's zero
/// value.
/// </summary>
public struct FriendDataInfo
{
    public string UserHeadUrl;
    public string AccountId;
    public string Country;
    public string NickName;
    public string RankIcon;
    public string RankName;
    public long militaryrank;
    public long UserId;
    public int UserLv;
    public int UserAttack;
    public bool isNeedButton;
    public SocialPlayerType ItemType;
    public SocialManager.SocialOnlineState onlinestate;
}

/// <summary>
/// Vector3 fields are copied with the struct, but targetTrans is a reference, so copies point at
/// the same Transform.
/// </summary>
public struct BulletTargetInfo
{
    public Vector3 shooterRaySrcPosition;
    public Vector3 targetPosition;
    public Transform targetTrans;
    public long hitId;
    public float lastUpdateTime;
    public float hitRadius;
}

/// <summary>
/// targetid is null in a default struct, and copies of the struct share one list until a new one is
/// assigned.
/// </summary>
public struct BulletHitRequire
{
    public string bulletid;
    public string equipno;
    public string roomid;
    public long hitid;
    public long hittime;
    public long shooterid;
    /// <summary>
    /// 射击点
    /// </summary>
    public com.yd.server.app.crazytank.protocol.RoomVector3f shotpoint;
    /// <summary>
    /// 子弹攻击到的目标id的列表
    /// </summary>
    public List<long> targetid;
}
/// <summary>
/// Values are implicit: BFT_COMMON is 0, which makes it the default.
/// </summary>
public enum BulletFlyType
{
    BFT_COMMON,
    BFT_TARGET,
    BFT_TARGET_ONLY_POS,
}
