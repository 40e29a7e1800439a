/*
 * Declares the shared types the rest of the game is written against: the GameEvents identifiers,
 * callback signatures for a networking layer that passes message payloads as a raw pointer, plain
 * data structs, small enums for windows, tanks, touch, connection and UI states, analytics enums,
 * and interfaces for entities, bullets, game frames, game plays, caching and widgets. Nothing here
 * runs: every type is either a contract to implement or a value holder. Most enums use implicit
 * numbering, so a member's position is its value. Reordering or inserting members changes the
 * numbers that stored or compared values rely on.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Members take implicit values counting up from 0. EVT_GLOBAL_GAME_START is 0, EVT_LOGIN_SERVER is
/// 5 and EVT_TUTORIAL_NOTICE_POSITION is 262, so adding or removing a member shifts the number of
/// every member after it.
/// </summary>
public enum GameEvents
{
	EVT_GLOBAL_GAME_START,
	EVT_GLOBAL_RESOURCE_READY,
	EVT_GLOBAL_GAMEFRAME_LOADED,
	EVT_GLOBAL_SCENE_LOADED,
	EVT_GLOBAL_GAMEPLAY_FINISHED,
	EVT_LOGIN_SERVER,
	EVT_ITM_NOTIFY,
	EVT_GET_PRODUCT_LIST,
	EVT_GP_STARTED,
	EVT_GP_READY,
	EVT_GP_SUCCESS,
	EVT_GP_UNLOAD,
	EVT_GP_RELEASE,
	EVT_GP_FINISHED,
	EVT_GP_FOOD_EAT,
	EVT_AVT_TELEPORT,
	EVT_GP_PROCESS_UPDATE,
	EVT_TUT_UI_RESPOND,
	EVT_PLAYER_ENTER_SCENE,
	EVT_PLAYER_READY,
	EVT_PLAYER_PD_UPDATE_START,
	EVT_PLAYER_PD_UPDATE_FINISH,
	EVT_SCENE_ANIMATION,
	EVT_DEVICE_OWNTIME_UPDATE,
	EVT_DEVICE_LVUPTIME_UPDATE,
	EVT_COMPARE_PROPERTY,
	EVT_RANK_WORLD_UPDATE,
	EVT_RANK_UPDATE,
	EVT_LEGION_RANK_UPDATE,
	EVT_RANK_LEFT,
	EVT_VIP_BAG_UPDATE,
	EVT_MAIL_CONTENT_SHOW,
	EVT_MAIL_UPDATE,
	EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT,
	EVT_MAIL_GET_SYSNOTICE_RESPONSE,
	EVT_MAIL_NEW_SYSNOTICE_BROADCASE,
	EVT_MAIL_SYSNOTICE_REWARD_UPDATE,
	EVT_MAIL_NEW_NOTICE,
	EVT_MAIL_SYSNOTICE_READ,
	EVT_CHAT_UPDATE,
	EVT_CHAT_UPDATE_WORLD,
	EVT_AGAIN_SEND,
	EVT_CHAT_UPDATE_TEAM,
	EVT_CHAT_NEW,
	EVT_CHAT_CONTENT_SHOW,
	EVT_CHAT_UPDATE_PTP,
	EVT_CHAT_OPEN_PTP,
	EVT_CHAT_SELECT_PTP,
	EVT_SKIN_UPDATE,
	EVT_TRY_SKIN,
	EVT_EQP_UPDATE,
	EVT_EQP_EXPIRE,
	EVT_EQP_TRY,
	EVT_EQP_TRY_OVER,
	EVT_TUR_RETURN,
	EVT_WEAPON_CD,
	EVT_ITM_UPDATE,
	EVT_ITM_AUTO_BUY,
	EVT_ITM_REFREASH_WINDOW,
	EVT_ITM_REFREASH_ITEM,
	EVT_ITM_CONSUME_ITEM,
	EVT_ITM_CONSUME_ITEM_NOTICE,
	EVT_ITM_SHOP_BUY,
	EVT_DRV_UPDATE,
	EVT_WINDOW_EQUIP_CLOSE,
	EVT_EQUIP_OPEN,
	EVT_EQUIP_CLOSE,
	EVT_PLY_DD_UPDATE,
	EVT_PLY_BATTLE_NOTICE,
	EVT_PLY_COIN_UPDATE,
	EVT_PLY_EDAL_UPDATE,
	EVT_PLY_CHESTKEY_UPDATE,
	EVT_PLY_ECC_UPDATE,
	EVT_PLY_POWER_UPDATE,
	EVT_PLY_SIGN_UPDATE,
	EVT_PLY_NICKNAME_UPDATE,
	EVT_PLY_PICTURE_UPDATE,
	EVT_PLY_ORIGINAL_PICTURE_UPDATE,
	EVT_OTHER_PLY_UPDATE,
	EVT_GOLD_REWRAD_RESPONSE,
	EVT_BATTLE_RESTART,
	EVT_BATTLE_INFO_RESET,
	EVT_BATTLE_ENTER,
	EVT_BATTLE_LEAVE,
	EVT_BATTLE_LEAVE_MSG,
	EVT_BATTLE_BUILDING_INIT,
	EVT_BATTLE_CREAT_FRONT_TANK,
	EVT_BATTLE_RESULT,
	EVT_BATTLE_CLEAN,
	EVT_BATTLE_TANK_MOVE,
	EVT_BATTLE_TANK_MOVE_RESET,
	EVT_BATTLE_FIRE,
	EVT_BATTLE_DAMAGE_UPDATE,
	EVT_BATTLE_DAMAGE_UPDATE_INFO,
	EVT_BATTLE_FIRE_RELOAD,
	EVT_BATTLE_TANK_LEVELUP,
	EVT_BATTLE_BLOOD_UPDATE,
	EVT_BATTLE_TRIGGER_ADD,
	EVT_BATTLE_TRIGGER_REMOVE,
	EVT_BATTLE_TRIGGER_HIDE,
	EVT_BATTLE_BUILDING_ENTER,
	EVT_BATTLE_MSG_NEW,
	EVT_BATTLE_UPDATE_WIN_REWARD,
	EVT_BATTLE_REVIVE_SELF,
	EVT_BATTLE_REVIVE_OTHER,
	EVT_BATTLE_KILL,
	EVT_BATTLE_KILLBLOOD_UPDATE,
	EVT_BATTLE_PLAYER_DEAD,
	EVT_BATTLE_OVER,
	EVT_BATTLE_BORN,
	EVT_BATTLE_BULLET_HIT,
	EVT_BATTLE_BULLET_DESTROY,
	EVT_BATTLE_FLAG_GET,
	EVT_BATTLE_PLAYER_FIRE,
	EVT_BATTLE_FIRE_BULLET_UPDATE,
	EVT_BATTLE_KILL_REWARD_NOTICE,
	EVT_BATTLE_DAMAGE_NOTICE,
	EVT_MONEY_UPDATE_NOTICE,
	EVT_PLAYER_EFFECT_SPEED_LINE,
	EVT_BATTLE_OPERATE_SIMPLE,
	EVT_BATTLE_SCOPE_LEFTHAND,
	EVT_BATTLE_PICK_DD_CHANGED,
	EVT_BATTLE_PICK_SET_MAX_COUNT,
	EVT_BATTLE_WAIT_WEAPON_CD,
	EVT_BATTLE_NEW_USER_NOTICE,
	EVT_BATTLE_REAL_START,
	EVT_ROOM_BUFF_ADD,
	EVT_ROOM_BUFF_REMOVE,
	EVT_ROOM_BUFF_TRIGGER,
	EVT_ROOM_AVATAR_HIDE_NOTICE,
	EVT_ROOM_INIT_FINISHED,
	EVT_ROOM_SEVTIME_UPDATE,
	EVT_ROOM_OVER_REWARD,
	EVT_ROOM_PLAYER_INFO_UPDATE,
	EVT_ROOM_NPC_INFO_UPDATE,
	EVT_ROOM_TYPE_LIST_UPDATE,
	EVT_ROOM_DATACHANGE_UPDATE,
	EVT_FRIEND_ONLINE,
	EVT_FRIEND_INROOM,
	EVT_SOCIAL_INVITE,
	EVT_NEW_SYSNOTICE_BROADCASE,
	EVT_ACCESSORY_UPDATE,
	EVT_ACTIVE_UPDATE,
	EVT_ACTIVE_ONLINE_REWARD,
	EVT_ACTIVE_UPDATE_CLIENT,
	EVT_ACTIVE_UPDATE_START,
	EVT_ACTIVE_UPDATE_REFRESH,
	EVT_ACTIVE_UPDATE_BUY,
	EVT_ACTIVE_UPDATE_DISCOUNTOVER,
	EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER,
	EVT_ACTIVE_UPDATE_LIMIT,
	EVT_ACTIVE_UPDATE_BATTLEINLIMITOVER,
	EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER,
	EVT_ACTIVE_UPDATE_SCENEREWARD_OVER,
	EVT_ACTIVE_UPDATE_SCENEMATCH_OVER,
	EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER,
	EVT_ACTIVE_COLLECT_REWARD,
	EVT_ACTIVE_CONDITION_REWARD,
	EVT_ACTIVE_TERM_GETREWARD,
	EVT_BUG_RESPONSE,
	EVT_UI_PORTRAIT_CREATE,
	EVT_UI_ATLAS_REBUILD,
	EVT_UI_HID_FIGHTING,
	EVT_UI_OUT_FIGHTING,
	EVT_UI_MESSAGE_POP,
	EVT_UI_NOTICE_DRIVER_SKILL,
	EVT_UI_NOTICE_LIMIT_MSG,
	EVT_WINDOW_HID,
	EVT_WINDOW_SHOW,
	EVT_SCENE_WILLIN,
	EVT_AUDIO_PLAY,
	EVT_PLAY_UI_AUDIO,
	EVT_AUDIO_STOP,
	EVT_AUDIO_SCENE_PLAY,
	EVT_AUDIO_SETTING_CHANGED,
	EVT_ACCOUNT_BIND_ACCOUNT,
	EVT_SOCIAL_FB_LOGIN,
	EVT_SOCIAL_FB_LOGOUT,
	EVT_ACCOUNT_BIND_FB,
	EVT_ACCOUNT_REVERT,
	EVT_SOCIAL_FOCUS_UPDATE,
	EVT_SOCIAL_FB_FRIEND_INIT,
	EVT_LANG_CHANGE,
	EVT_VIBRATE_UPDATE,
	EVT_SET_FIGHT_ITEM_UPDATE,
	EVT_EQUIP_PART_LV_SELECT,
	EVT_EQUIP_PART_TIME_OVER,
	EVT_EQUIP_PART_NOTICE_UPDATE,
	EVT_EQUIP_PART_SELECT,
	EVT_EQUIP_REBUY_SEND,
	EVT_USER_VIP_UPDATE,
	EVT_VIP_GET_REWRAD_RESPONSE,
	EVT_USER_BUYDOLLOR_UPDATE,
	EVT_USER_SIGN_UPDATE,
	EVT_USERINFO_SIGNING_UPDATE,
	EVT_USER_INVITE_UPDATE,
	EVT_USER_SCORE_UPDATE,
	EVT_USER_LV_UPDATE,
	EVT_USER_DAYSCORE_UPDATE,
	EVT_USER_TERMLV_UPDATE,
	EVT_USER_GOLDCUP_UPDATE,
	EVT_USER_LGOLDCUP_UPDATE,
	EVT_QUEST_UPDATE,
	EVT_QUEST_TIME_UPDATE,
	EVT_DRIVER_EXP_CHOOSE,
	EVT_DRIVER_EXP_CHOOSE_MAKESURE,
	EVT_DRIVER_EXP_CARD_DEL,
	EVT_DRIVER_STARUP_CHOOSE,
	EVT_DRIVER_STARUP_CHOOSE_DEL,
	EVT_DRIVER_STARUP_CHOOSE_MAKESURE,
	EVT_DRIVER_SELECT,
	EVT_DRIVER_SKILL_SELECT,
	EVT_MAX_WINDOW_CLOSE,
	EVT_MAX_WINDOW_CLOSE_DEVICE,
	EVT_SCORE_UPDATE,
	EVT_BATTLE_RANK_UPDATE,
	EVT_TRANSMIT_ITEMNO,
	EVT_UI_LOCK_SHOW,
	EVT_GARAGE_EQUIPITEM_OUT,
	EVT_WINDOW_NAME_OPEN,
	EVT_WINDOW_NAME_CLOSE,
	EVT_SHOP_DRIVER_REWAEDS,
	EVT_ACCESSORY_ITME_CLICK,
	EVT_NOTICE_CANNEXT,
	EVT_FORM_LIST,
	EVT_FRIEND_LIST,
	EVT_FRIEND_SENDREWARD_LIST_UPDATE,
	EVT_TRIGGER_DROP_NOTICE,
	EVT_TAKE_BIG_ATTACK_NOTICE,
	EVT_SWEAPON_KILL_NOTICE,
	EVT_TEN_KILL_NOTICE,
	EVT_KILL_REWARD_NOTICE,
	EVT_RUDUCE_TIME,
	EVT_MEMBER_LEAVE,
	EVT_REMOVE_TIME,
	EVT_SUPERWEAPON_CHANGE,
	EVT_SUPERWEAPON_CHANGE2,
	EVT_CHANGE_CAMERA_VIEW,
	EVT_GP_PLY_SHOWANI,
	EVT_ADACTIVE_SELECT,
	EVT_ITEM_SELECT,
	EVT_LEVELUP_EQUIP_ITEM_SELECT,
	EVT_CHANGE_COUNTRY,
	EVT_CREATE_CHANGE_COUNTRY,
	EVT_ROOM_OPEN_NOTICE,
	EVT_TRANSLATE_CONTENT_CHAT,
	EVT_TRANSLATE_CONTENT_CHAT_2,
	EVT_TRANSLATE_CONTENT_CHAT_2_LEGION,
	EVT_TRANSLATE_LOADING,
	EVT_TRANSLATE_LOADING_LEGION,
	EVT_CHANGE_TEAM_LEADERID,
	EVT_SELECT_SIGNIN_TAP,
	EVT_NOTICE_UPDATE,
	EVT_NOTICE_INIT,
	EVT_FIGHTMOD_TEAM_TAP,
	EVT_TUTORIAL_USE_ITEM_ATTACK, // 攻击加成
	EVT_TUTORIAL_USE_ITEM_HEALTH, // 生命恢复
	EVT_TUTORIAL_ATTACK_FIRST,// 攻击自己的敌人
	EVT_TUTORIAL_SHOW_SUPPER_WEAPON, // 展示超级武器的图标
	EVT_TUTORIAL_ATTACK_OTHER,// 攻击无敌对关系的其他人
	EVT_TUTORIAL_RETURN, //  返航
	EVT_TUTORIAL_ONE_TANK, // 引导进入战场
	EVT_TUTORIAL_NOTICE_POSITION, // 位置修正

	/// <summary>
	/// The explicit 263 equals the value this member would get anyway, one past
	/// EVT_TUTORIAL_NOTICE_POSITION at 262. Inserting a member anywhere above it pushes that
	/// earlier member to 263 too, giving two names one value. Members after this point stay fixed
	/// regardless, starting with EVT_TUTORIAL_LOCK_PLAYER at 264.
	/// </summary>
	EVT_TUTORIAL_AOTHER_TWO=263, // 引导第二人出现
	EVT_TUTORIAL_LOCK_PLAYER, // 引导玩家等待
	EVT_TUTORIAL_UNLOCK_PLAYER, // 解除引导玩家等待
	EVT_TUTORIAL_OVER,
	EVT_TUTORIAL_BATTLEOVER_TEAMOUT,
	// 双摇杆
	EVT_TUTORIAL_OP2,
	EVT_TUTORIAL_TRIGGER,
	EVT_TUTORIAL_TRIGGER_KEY,
	//新事件触发器
	EVT_TUTORIAL_EVENTTRIGGER,
	EVT_TUTORIAL_EVENTTRIGGERFINISHED,


	//单机教程
	EVT_TUTORIAL_SHOWRESULT,

	/// <summary>
	/// Counting resumes from the pinned 263, so EVT_AI_STOP is 274.
	/// </summary>
	EVT_AI_STOP,
	EVT_AI_FOCUS_STOP,
	EVT_FOUCE_TANK_CREATE_TEAM, //组队
	EVT_FOUCE_TANK_PART_CHANGE, //单挑组队自动换装
	EVT_FOUCE_TANK_PART_CHANGE_FINISH, //单挑组队自动换装结束
	EVT_FOUCE_STATE_UPDATE,	// 玩家状态改变
	EVT_FOUCE_RANDOM_PLAYER, //系统随机匹配
	EVT_FOUCE_INVITE_PLAYER, //玩家邀请列表
	EVT_FOUCE_SEND_INVITE_PLAYER, //邀请后发送邀请
	EVT_FOUCE_PLAYER_STATE_UPDATE,	// 邀请玩家状态改变

	EVT_TIME_NOTICE_SYSTEM_TIME_OVER, //系统时间倒计时结束

	EVT_TIME_NOTICE_EQUIP_OWN_OVER,	//装备倒计时结束
	EVT_TIME_NOTICE_EQUIP_LVUP_OVER, // 装备强化倒计时结束
	EVT_TIME_NOTICE_DRIVER_LVUP_OVER, // 车组倒计时选择

	EVT_TIME_NOTICE_ACTIVE_OVER, //主动性活动倒数
	EVT_TIME_NOTICE_ACTIVE_START, //主动性活动倒数

    EVT_TIME_NOTICE_MATCH_ACTIVE_OVER, // 主动性赛季活动
    EVT_TIME_NOTICE_MATCH_ACTIVE_START,

    //军团更新
    EVT_TIME_NOTICE_LGOLDCUP_OVER,   // 军团争霸赛活动得截止时间

    EVT_TIME_NOTICE_GOLDCUP_OVER,   // 联赛活动得截止时间

    EVT_CURLEGION_UPDATE,	// 我的军团
    EVT_CURLEGION_UPDATE_INFO,	// 我的军团
    EVT_CURLEGION_MEMBER_UPDATE, //在线成员刷新
    EVT_CURLEGION_MEMBER_UPDATE_MY, //在线成员刷新
    EVT_CURLEGION_MEMBER_LIST_UPDATE, //成员列表刷新

    EVT_LEGIN_COMLIST_UPDATE, //我的军团
    EVT_LEGIN_JOIN_LEGION_REQ_SENDED, // ui -> logic,请求军团网络已经发送
    EVT_LEGIN_SEARCH_RESULT,	//与玩家相关的军团搜索报障
    EVT_LEGIN_LOOK_LEGION,		// 查看军团
    EVT_LEGIN_LOOK_LEGION_OVER,	//军团基本信息
    EVT_LEGIN_JOINED_LEGION,	//玩家加入军团弹窗
    EVT_LEGIN_EVENT_UPDATE,		// 军团动态
    EVT_LEGIN_DONATE_UPDATE,		// 军团捐献
    EVT_LEGIN_LEGIN_NAME_UPDATE,//军团改名
    EVT_LEGIN_NOTICE,//军团领取武器邮件消息

    /*..区域极限...*/
    EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED, //区域车数量改变事件
    EVT_MOD_CAPTURE_SCORE_CHANGED, //全部区域加分事件
    EVT_MOD_CAPTURE_CURAREA_UPDATE, //某个区域更新
    /// <summary>
    /// This is the last member, with value 312; appending new members after it leaves every
    /// existing value unchanged.
    /// </summary>
    EVT_MOD_CAPTURE_AREA_UPDATE, //所有的区域更新
}

/// <summary>
/// Peers are identified by a long net id, while connection attempts and pings that have no id yet
/// use an ip and port pair.
/// </summary>
public delegate void onAlreadyConnected(long peerNetId, string ip, int port);
public delegate void onConnectionFail(string ip, int port);
public delegate void onDisconnect(long peerNetId, string reason);
/// <summary>
/// The payload arrives as a raw IntPtr with dataLen beside it rather than as a managed array, so a
/// handler must copy the bytes out through marshalling; both time values are longs.
/// </summary>
public delegate void onMessage(long fromPeerNetId, long uid, int cmd, IntPtr data, int dataLen, long occurredTime, long currentTime);
public delegate void onNetUpdate(long currentTime);
/// <summary>
/// Reports both a private and a public ip and port for the new peer, together with an int type and
/// two peer ids.
/// </summary>
public delegate void onNewConnnection(int type, int newPeerId, long newPeerNetId, string privateIp, int privatePort, string publicIp, int publicPort);
public delegate void onPong(string ip, int port, long ping);
public delegate void onPunchFail(long otherPeerNetId, bool isSender);
public delegate void onPunchOtherFail(long fromPeerNetId, int reason, string reasonString);
public delegate void onPunchSuccess(long otherPeerNetId, bool isSender);
public delegate void onStopNet(int stopReason);

/// <summary>
/// The delegate returns void, so a handler reports its outcome through the four-value callback
/// (item, int, string, bool) instead of a return value.
/// </summary>
public delegate void HandleActive(Entity master, ItemSpace.ItemTypes itemObj, Callback<ItemSpace.ItemTypes, int, string, bool> handleFiniCallback);

/// <summary>
/// This is a value type holding reference-type lists. Copying the struct copies only the list
/// references, so both copies share the same items, equips and skins, and a default instance has
/// all three lists null. The dollar, crystal and medal amounts are long, and the other counters are
/// int.
/// </summary>
public struct GetItemsType
{
	public long dollar;
	public long crystal;
	public int power;
	public int termscore;
	public int viptime;
	public int vipexp;
	public int goldcup;
	public int lgoldcup;
	public long medal;
	public int chestkey;
	public List<com.yd.server.app.crazytank.protocol.Item> items; //道具
	public List<com.yd.server.app.crazytank.protocol.Equip> equips;
	public List<com.yd.server.app.crazytank.protocol.Skin> skins;
}

public enum WindowType
{
    /// <summary>
    /// Values are written out from 0 to 5, so each kind keeps its number even if the members are
    /// reordered in source.
    /// </summary>
    WT_BG = 0,
	WT_PANEL = 1,
	WT_WINDOW=2,
	WT_TIP=3,
	WT_LOADING= 4,
	WT_EFFECT = 5,
}	

/// <summary>
/// Each super kind sits 3 above its base kind: TT_MID_WEIGHT is 1 and TT_SUPPER_MID_WEIGHT is 4.
/// </summary>
public enum TankType
{
	TT_LIGHT_WEIGHT = 0,
	TT_MID_WEIGHT = 1,
	TT_HEAVY_WEIGHT = 2,
	TT_SUPPER_LIGHT_WEIGHT = 3,
	TT_SUPPER_MID_WEIGHT = 4,
	TT_SUPPER_HEAVY_WEIGHT = 5,
}

/// <summary>
/// Only NONE and emote_common1 are given values; the rest count on from 1, so emote_show1 is 8.
/// </summary>
public enum MorphState
{
    NONE = 0,
    emote_common1 = 1,
    emote_common2,
    emote_happy,
    emote_unhappy,
    emote_cry,
    emote_sleep,
    emote_dizzy,
    emote_show1,
}

public enum TouchState
{
	/// <summary>
	/// TOUCH_END is -1, below TOUCH_NONE at 0. The body parts and later states count up from 1 and
	/// end with PRAISE at 13.
	/// </summary>
	TOUCH_END = -1,
    TOUCH_NONE = 0,
    TOUCH_HEAD,
    TOUCH_HAND_L,
    TOUCH_HAND_R,
    TOUCH_FOOT_L,
    TOUCH_FOOT_R,
    TOUCH_BODY,
	DIZZY,
	CLOTH1,//衣服第一动作
	STAND,
	FULL,
	BUBBLE,//泡泡
	WAKE,//生病起来
	PRAISE,//称赞
}

/// <summary>
/// Numbering starts at 1, so a default or zero-filled PeerStatus holds 0, which matches no member.
/// </summary>
public enum PeerStatus
{
	PEER_STATUS_DISCONNECTED = 1,
	PEER_STATUS_CONNECTING = 2,
	PEER_STATUS_CONNECTED = 3
}

/// <summary>
/// OPEN is first at 0, so an unassigned WindowState reads as OPEN.
/// </summary>
public enum WindowState
{
	OPEN,CLOSE,HIDE
}

/// <summary>
/// NONE is 0 and is therefore the default.
/// </summary>
public enum TweenType
{
	NONE,
	ZOOM,
	DROP_DOWN
}

/// <summary>
/// ST_LOGIN is 0 and is therefore the default.
/// </summary>
public enum ServerType
{
	ST_LOGIN,
	ST_LOGIC,
	ST_ROOM
}

/// <summary>
/// A default instance has a null method, and invoking a null delegate throws a
/// NullReferenceException.
/// </summary>
public struct activestruct{
	public string title;
	public Callback method;
}

public struct LettersItemInfo {
	public string parameter;
	public string id;
	public string iconName;
	public float x;
	public float y;
}


	/// <summary>
	/// 社交邮件类型
	/// </summary>
	public enum SocialMailType
	{
		//会效邮件
		System = 0,
		//好友邮件
		Friend = 1
	}


	/// <summary>
	/// 大厅好友列表玩家类型
	/// </summary>
	public enum SocialPlayerType
	{
		//FB好友
		Facebook = 0,
		//服务器好友
		Friend = 1,
		//随机玩家
		RoundRandom = 2,
		//在线奖励玩家
		Reward = 3,
		//军团
		Legion = 4,
		//军团接受标签
		Accept = 5,
		//军团申请标签
		Apply = 6,
		/// <summary>
		/// None is 7, so a zero-initialized SocialPlayerType reads as Facebook, not None.
		/// </summary>
		None = 7,
	}

	/// <summary>
	/// Pop menu call back.
	/// </summary>
	public struct PopMenuCallBack
	{
        /// <summary>
        /// Three callbacks with different signatures (none, string, bool); in a default instance
        /// all three are null.
        /// </summary>
        public Callback cb;
        public Callback<string> cb2;
        public Callback<bool> cb3;
    }

namespace Analytics
{
	/// <summary>
	/// Flurry analytics target gender.
	/// </summary>
	public enum UserGender
	{
		/// <summary>
		/// None is 0 and is the default.
		/// </summary>
		None = 0,
		Male = 1,
		Female = 2
	}

	public enum LogLevel
	{
		/// <summary>
		/// Values rise from None at 0 to All at 3, so two levels can be compared numerically.
		/// </summary>
		None = 0,
		CriticalOnly = 1,
		Debug = 2,
		All = 3
	}

	// event record status, as returned by native iOS and Android plugins
	public enum EventRecordStatus
	{
		/// <summary>
		/// Each value is written out so the members stay in step with the plugin status names
		/// beside them; Failed is 0 and is also the default.
		/// </summary>
		Failed = 0, 				// FlurryPluginEventRecordStatusFailed
		Recorded = 1,				// FlurryPluginEventRecordStatusRecorded
		UniqueCountExceeded = 2, 	// FlurryPluginEventRecordStatusUniqueCountExceeded
		ParamsCountExceeded = 3,	// FlurryPluginEventRecordStatusParamsCountExceeded
		LogCountExceeded = 4,		// FlurryPluginEventRecordStatusLogCountExceeded
		LoggingDelayed = 5			// FlurryPluginEventRecordStatusLoggingDelayed
	}
}

/// <summary>
/// avtSyncMovement takes its movement data as object, so implementers must cast it, and the isReset
/// flag travels with it.
/// </summary>
public interface IEntity
{
    void chrOnEnterWorld();

	void chrOnLeaveWorld();

	string[] chrGetModelPaths();

	void avtActionHandleSet(Animator handle);

	void avtSyncMovement(object movementInfo, bool isReset);
}

/// <summary>
/// Most members return arrays of animation names; getTouchs instead returns a single name for the
/// given index.
/// </summary>
public interface IAnimationGem
{
	string[] getIdles();

	string[] getActions();

	string getTouchs(int touchIdx);

	string[] getAll();
}

/// <summary>
/// Fire receives the shooter id, target info, direction, an equipment number string and a flight
/// time. Hit's showHitParticle is false when a caller omits it.
/// </summary>
public interface IBullet
{
	void Load();

	void Fire(long shooterId, BulletTargetInfo target, Vector3 direction, string _equipno, float flyTime);

	void Fly();

	void Hit(bool showHitParticle = false);
}

/// <summary>
/// Actives arrive in two shapes: actPushActive pairs a local ActiveInfo with a protocol
/// ClientActive, while actUpdateActive takes a protocol Active.
/// </summary>
public interface IGameActive
{
	void onInit();

	void onFini();

	void actPushActive(ActiveInfo activeInfo, com.yd.server.app.crazytank.protocol.ClientActive clientActive);

	void actUpdateActive(com.yd.server.app.crazytank.protocol.Active active);
}

/// <summary>
/// gfPreload returns an IEnumerator so it can be stepped as a Unity coroutine, reporting progress
/// as a float through its callback.
/// </summary>
public interface IGameFrame
{
	void gfLoad();

	void gfUnload();

	void OnLevelWasLoaded(string levelName);

	void gfReady();

	IEnumerator gfPreload(Callback<float> loadProcess);
}

/// <summary>
/// gpStart takes a numeric play type id and a string item id.
/// </summary>
public interface IGamePlay
{
	void gpStart(int gpTypeId, string useItemId);

	void gpRelease();

	void gpSuccess();
}

public interface IGamePlayEntry
{
	void gpLoad();

	void gpUnLoad();

	void gpFinished();

	int gpTypeId();
}

public interface IJoyStick
{
	Vector2 GetPosition();
}

/// <summary>
/// objDisable is the only member that takes a Transform, the pool root; objInit receives a string
/// key.
/// </summary>
public interface IObjectCache
{
	void objInit(string key);

	void objReset();

	void objEnable();

	void objDisable(Transform poolroot);
}

/// <summary>
/// The refresh value is untyped, so each implementer must cast it to the data it expects.
/// </summary>
public interface IPanelItem
{
	void itemRefresh(object value);
}

public interface IParticleOwner
{
	void ipoSetParticle(GameObject go);
}

public interface IUIWidget
{
	void init();

	void fini();
}

/// <summary>
/// The item data kind is exposed as a plain int.
/// </summary>
public interface ItemDataBase
{
	int idbGetType();
}
