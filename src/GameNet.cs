/*
 * A Unity MonoBehaviour that sits between a native networking layer (the Net calls) and the game's
 * protocol handlers. Native callbacks turn connects, failures, disconnects, stops and received
 * messages into NetEvent or pooled GameMessage objects. They push these onto two static queues
 * under messagesLocker. msgTickUpdate, scheduled from Start, drains both queues on the Unity side
 * and dispatches messages by command through respondHandles_ and events by type through
 * netEventHandles_. Outgoing requests are serialized and routed by the command tables to the room,
 * login or logic peer, after a per-command rate limit. The static peer fields and otherClients
 * hold the connection state that the send path and the event handlers share.
 */
using AOT;
using com.yd.server.app.crazytank.protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using UnityEngine;

public class GameNet : MonoBehaviour
{
    /// <summary>
    /// One entry of requestMaps_: the sequence id given by the caller to SvcPushRequest, with a
    /// RequestObj that holds the command and its send time. SvcRespondIsMatch looks entries up by
    /// this id, and CheckTimeoutMsg expires them by the send time.
    /// </summary>
    struct NetRequestInfo
    {
        public int id;
        public RequestObj requestObj;
    };

    public static int SERVER_CONNECT_RETRY_COUNT = 4;   //连接其他服务器时，连接重试次数

    public static string[] logicServers = null;    //服务器组
   
    /// <summary>
    /// Handle returned by Net.startNet. isStartNet and StartNet treat any value above zero as
    /// running. StopNet sets it back to 0.
    /// </summary>
    public static long netId = 0;
    public static PingOperation pingOperation = new PingOperation();

    /// <summary>
    /// Each server peer is created by its Set*ServerInfo method and cleared by its Close*Connection
    /// method (StopNet clears logic and room only). Event handlers match incoming events to these
    /// peers by netId, or by host and port on connect failures.
    /// </summary>
    public static Peer loginServer = null;
    public static Peer logicServer = null;
    public static Peer roomServer = null;

    /// <summary>
    /// Keyed by the remote client's net id. ConnectToClient fills it. Connect, fail and disconnect
    /// events look entries up by id or by ip and port.
    /// </summary>
    public static Dictionary<long, ClientPeer> otherClients = new Dictionary<long, ClientPeer>();

	/// <summary>
	/// Recycles GameMessage objects: SvcReceiveMsgCallback takes one with New, and
	/// onCallRespondHandle clears it and hands it back with Store after its handler has run.
	/// </summary>
	public static ObjectPool<GameMessage> messagesPool = new ObjectPool<GameMessage>();
	/// <summary>
	/// Received messages waiting for msgTickUpdate. Only SvcReceiveMsgCallback adds to this queue.
	/// </summary>
	public static Queue<GameMessage> messages = new Queue<GameMessage>();
	/// <summary>
	/// Connection lifecycle events waiting for msgTickUpdate. Each native callback that reports a
	/// connect, failure, disconnect or stop adds one.
	/// </summary>
	public static Queue<NetEvent> events = new Queue<NetEvent>();
    /// <summary>
    /// Single lock shared by both queues. Every Enqueue and Dequeue in this class takes it, but the
    /// Count checks in msgTickUpdate are read outside it.
    /// </summary>
    private static System.Object messagesLocker = new System.Object();
    //重复请求网络限制
    public static Dictionary<Commands, float> repeatRequestCmdLimitMap = new Dictionary<Commands, float>();
    /// <summary>
    /// Seconds added to Time.time after an allowed send of a command that is already a key in
    /// repeatRequestCmdLimitMap. For example, with 2 here, a send at time 10 stores 12, and a
    /// second send at 11 is refused with a UI message. At the default 0 the stored time equals the
    /// send time, so the next frame's send passes.
    /// </summary>
    public static float repeatRequestLimitTime = 0f;

    //protocols send to login server
    static Dictionary<Commands, int> loginCmds_ = new Dictionary<Commands, int>()
    {
        {Commands.LGH_LOGIN, PeerType.PEER_TYPE_LOGIN},
    };

    //protocols send to room server
    static Dictionary<Commands, int> roomCmds_ = new Dictionary<Commands, int>()
    {
        {Commands.ROOM_SYNC_TIME, PeerType.PEER_TYPE_ROOM},
        {Commands.POWER_UPDATE, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_MOVE, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_FIRE, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_HIT, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_HIT_N, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_KILLED, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_USER_CHANGE, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_USE_ITEM, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_GET_FLAG, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_SAVE_FLAG, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_DROP_FLAG, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_TRIGGER, PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_WIN_FLAG,PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_USE_ITEM_CRYSTAL,PeerType.PEER_TYPE_ROOM},
        {Commands.NEW_FINISH,PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_OVER_REWARD,PeerType.PEER_TYPE_ROOM},
        {Commands.ROOM_CAPTURE, PeerType.PEER_TYPE_ROOM},
        {Commands.UPDATE_ROOM_USER_DATA, PeerType.PEER_TYPE_ROOM},
        {Commands.GET_BATTLE_WIN_REWARD, PeerType.PEER_TYPE_ROOM},
        {Commands.USE_WEAPON, PeerType.PEER_TYPE_ROOM},
    };

    //响应
    static List<Commands> luaRespondFilter = new List<Commands>()
    {
        Commands.SEV_SIGN,
    };

    //响应
    static Dictionary<Commands, Callback<byte[]>> respondHandles_ = new Dictionary<Commands, Callback<byte[]>>
    {
        {Commands.ACS_LOGIN, LoginCaster.lghLoginRespond},
        {Commands.ACS_ENTER_GAME, LoginCaster.lghEnterGameRespond},
        {Commands.ACS_GET_AUTO_POWER, PowerCaster.PorGetAutoPowerResponse},
        {Commands.ACS_BUY_POWER, PowerCaster.PorBuyPowerResponse},
        {Commands.SEV_RECONNECT_USER_DATA, Player.sevReconnectUserDataResponse},
        {Commands.SEV_FRIEND_RANK, SocialCaster.sevFriendRankResponse},
        {Commands.SEV_SOME_USER, SocialCaster.sevSomeUserResponse},
        {Commands.SEV_WETCH_USER, SocialCaster.sevWatchUserResponse},
        {Commands.SEV_MAIL_LIST, SocialCaster.sevMailListResponse},
        {Commands.SEV_GET_MAIL_EXTR, SocialCaster.sevGetMailExtrResponse},
        {Commands.SEV_CLEANUP_MAIL, SocialCaster.sevCleanupMailResponse},
        {Commands.SEV_READ_MAIL, SocialCaster.sevReadMailResponse},
        {Commands.SEV_CHANGE_SIGN_INFO, SocialCaster.sevChangeSignInfoResponse},
        {Commands.SOC_UPLOAD_BUG, SocialCaster.socUploadBugResponse},
        {Commands.SEV_CHAT_RECEIVE, ChatCaster.sevChatReceiveResponse},
        {Commands.SEV_WORLD_CHAT_RECEIVE, ChatCaster.sevChatReceiveResponse},
        {Commands.SEV_NEW_MAIL, SocialCaster.sevNewMailResponse},
        {Commands.SEV_GM_GET_NOTICE, SocialCaster.sevGetGmNoticeListResponse},
        {Commands.SEV_GM_NEW_NOTICE, SocialCaster.sevNewGmNoticeBroadcast},
        {Commands.SEV_NEW_FUNCTION_OPEN,   SocialCaster.sevGetRewardJustOnceResponse},
        {Commands.SEV_CHANGE_PHOTO, SocialCaster.sevChangePhotoResponse},
        {Commands.SEV_PLATFORM_INVITE, SocialCaster.sevPlatFormInviteResponse},
        {Commands.SEV_PLATFORM_SHARE, SocialCaster.sevPlatFormShareResponse},
        {Commands.SOC_BIND_FACE_BOOK, SocialCaster.socBindFaceBookResponse},
        {Commands.SEV_UPDATE_PLATFORM_FRIEND, SocialCaster.sevUpdatePlatformFriendResponse},
        {Commands.SEV_EQUIP_BUY, EquipCaster.eqphBuyEquipResponse},
        {Commands.SEV_EQUIP_LV_UP, EquipCaster.eqphEquipLvUpResponse},
        {Commands.SEV_EQUIP_STAR_UP, EquipCaster.eqphEquipStarUpResponse},
        {Commands.SEV_EQUIP_PART_LV_UP, EquipCaster.eqphEquipPartLvUpResponse},
        {Commands.SEV_EQUIP_PART_LV_SPEED, EquipCaster.eqphEquipPartLvSpeedResponse},
        {Commands.SEV_EQUIP_LV_SPEED, EquipCaster.eqphEquipLvSpeedResponse},
        {Commands.SEV_EQUIP_WEAR, EquipCaster.eqphWareEquipResponse},
        {Commands.SEV_BUY_ITEM, ItemCaster.sevBuyItemResponse},
        {Commands.SEV_ITEM_PRIZE, ItemCaster.sevPrizeResponse},
        {Commands.SEV_ECONOMIC_RECHARGE, EconomicCaster.eccRechargeResponse},
        {Commands.SEV_ECONOMIC_RECHARGE_MAKE, EconomicCaster.eccRechargeMakeResponse},
        {Commands.SEV_ROOM_USER_INFO, RoomCaster.sevRoomUserInfoResponse},
        {Commands.SEV_CREATE_ROOM, RoomCaster.sevDistributeRoomResponse},
        {Commands.SEV_ROOM_IN, RoomCaster.sevRoomInResponse},
        {Commands.SEV_ROOM_OVER, RoomCaster.sevRoomOverBroadcast},
        {Commands.SEV_ROOM_RESTART, RoomCaster.sevRoomRestartBroadcast},
        {Commands.SEV_ROOM_USER_DATA_CHANGE, RoomCaster.sevRoomUserDataChangeResponse},
        {Commands.SEV_ROOM_ADD_BUFF, RoomCaster.sevRoomAddBuffBroadcast},
        {Commands.SEV_ROOM_BUFF_EFFECT, RoomCaster.sevRoomBuffEffectBroadcast},
        {Commands.SEV_ROOM_BORN, RoomCaster.sevRoomBornBroadcast},
        {Commands.SEV_ROOM_DEL_BUFF, RoomCaster.sevRoomDelBuffBroadcast},
        {Commands.SEV_ROOM_SHOW_BUFF, RoomCaster.sevRoomShowBuffBroadcast},
        {Commands.SEV_ROOM_DROP_FLAG, RoomCaster.sevRoomDropFlagBroadcast},
        {Commands.SEV_ROOM_EQUIP, RoomCaster.sevRoomEquipBroadcast},
        {Commands.SEV_ROOM_FIRE, RoomCaster.sevRoomFireBroadcast},
        {Commands.SEV_ROOM_GET_FLAG, RoomCaster.sevRoomGetFlagBroadcast},
        {Commands.SEV_ROOM_HIT, RoomCaster.sevRoomHitBroadcast},
        {Commands.SEV_ROOM_ITEM_USE_EXCEPTION, RoomCaster.sevRoomExceptionResponse},
        {Commands.SEV_ROOM_IN_BROADCAST, RoomCaster.sevRoomInBroadcast},
        {Commands.SEV_ROOM_KILLED, RoomCaster.sevRoomKilledBroadcast},
        {Commands.SEV_ROOM_MOVE, RoomCaster.sevRoomMoveBroadcast},
        {Commands.SEV_ROOM_MOVE_SINGLE, TankPlayerNet.sevRoomMoveResponse},
        {Commands.SEV_ROOM_OUT, RoomCaster.sevRoomOutBroadcast},
        {Commands.SEV_ROOM_SET_AI_CONTROL, RoomCaster.sevRoomSetAIControl},
        {Commands.SEV_ROOM_SAVE_FLAG, RoomCaster.sevRoomSaveFlagBroadcast},
        {Commands.SEV_ROOM_SYNC_TIME, RoomCaster.sevRoomSyncTimeResponse},
        {Commands.SEV_ROOM_RESYNC_TIME, RoomCaster.sevRoomReSyncTime},
        {Commands.SEV_ROOM_TRIGGER_NEW, RoomCaster.sevRoomTriggerNewBroadcast},
        {Commands.SEV_ROOM_TRIGGER_OVER, RoomCaster.sevRoomTriggerOverBroadcast},
        {Commands.SEV_ROOM_USER_CHANGE, RoomCaster.sevRoomUserChangeBroadcast},
        {Commands.SEV_ROOM_WIN_FLAG, RoomCaster.sevRoomWinFlagBroadcast},
        {Commands.SEV_ROOM_USE_ITEM, RoomCaster.sevRoomUseItemResponse},
        {Commands.SEV_ROOM_ADD_BUILD,RoomCaster.sevRoomAddBuildingBroadcast},
        {Commands.SEV_ROOM_REAL_START, RoomCaster.sevRoomRealStartBroadcast},
        {Commands.SEV_ROOM_USE_ITEM_CRYSTAL, RoomCaster.sevRoomUseItemByCrystalResponse},
        {Commands.SEV_ROOM_OVER_REWARD, RoomCaster.sevRoomOverRewardResponse},
        {Commands.SEV_ROOM_BOSS_UPDATE,RoomCaster.sevRoomBossUpdateBroadcast},
        {Commands.SEV_ROOM_OVER_REWARD_NOTICE, RoomCaster.sevRoomOverRewardBroadcast},
        {Commands.SEV_SCORE_RANK, SocialCaster.sevScoreRankResponse},
        {Commands.SEV_GET_VIP_REWARD, SocialCaster.sevGetVipRewardResponse},
        {Commands.SEV_CHANGE_NAME, SocialCaster.sevChangeNameResponse},
        {Commands.SEV_DRIVER_LV_UP, DriverCaster.drcDriverLvUpResponse},
        {Commands.SEV_DRIVER_LV_SPEED, DriverCaster.drcDriverLvSpeedResponse},
        {Commands.SEV_DRIVER_CHANGE, DriverCaster.drcChangeDriverResponse},
        {Commands.SEV_DRIVER_BUY, DriverCaster.drcBuyDriverResponse},
        {Commands.SEV_ACC_BUY, AccessoryCaster.accBuyAccessoryResponse},
        {Commands.SEV_ACC_CHANGE, AccessoryCaster.accChangeAccessoryResponse},
        {Commands.SEV_PLATFORM_NOTICE, ChatCaster.sevPlatformNoticeBroadcast},
        {Commands.SEV_GAME_NOTICE, ChatCaster.sevGameNoticeBroadcast},
        {Commands.SEV_QST_REWARD, QuestCaster.qstGetQuestRewardResponse},
        {Commands.SEV_QST_TIME, QuestCaster.qstGetQuestTimeResponse},
        {Commands.SEV_SIGN, ActiveCaster.actSignResponse},
        {Commands.SEV_COMMON_REWARD, ActiveCaster.actGetCommonActiveRewardResponse},
        {Commands.SEV_CONTINUE_REWARD, ActiveCaster.actGetContinueRewardResponse},
        {Commands.SEV_SIGN_EXTRA, ActiveCaster.actSignExtraResponse},
        {Commands.SEV_ACTIVE_CFG_LIST, ActiveCaster.actActiveCfgListResponse},
        {Commands.SEV_NEW_PACK, ActiveCaster.actGetNewBagRewardResponse},
        {Commands.SEV_GOLD_FACTORY, ActiveCaster.actGetGoldFactoryRewardResponse},
        {Commands.SEV_DAY_ONLINE_REWARD, ActiveCaster.actGetDayOnlineRewardResponse},
        {Commands.FOLLOW, RoomCaster.sevNewFinishResponse},
        {Commands.MATCH_FOCUS_LIST, SocialCaster.sevFocusListResponse},
        {Commands.MATCH_FRIEND_APPLY, SocialCaster.sevFriendApplyResponse},
        {Commands.MATCH_DEAL_FRIEND_APPLY, SocialCaster.sevDealFriendApplyResponse},
        {Commands.MATCH_FRIEND_ADD, SocialCaster.sevFriendAddResponse},
        {Commands.MATCH_FRIEND_EXAMINE, SocialCaster.sevFriendExamineResponse},
        {Commands.MATCH_FRIEND_REMOVE, SocialCaster.sevFriendRemoveResponse},
        {Commands.MATCH_FRIEND_GIFT, SocialCaster.sevFriendGiftResponse},
        {Commands.MATCH_FRIEND_EXAMINE_NOTICE, SocialCaster.sevFriendExamineNotice},
        {Commands.SEV_CREATE_TEAM, TeamCaster.sevCreateTeamResponse},
        {Commands.SEV_ADD_TEAM, TeamCaster.sevAddTeamResponse},
        {Commands.SEV_OUT_TEAM, TeamCaster.sevOutTeamResponse},
        {Commands.SEV_INVITE_TEAM, TeamCaster.sevInviteTeamResponse},
        {Commands.SEV_MATE_TEAM, TeamCaster.sevMateTeamResponse},
        {Commands.SEV_MATE_TEAM_BROADCAST, TeamCaster.sevMateTeamBroadcast},
        {Commands.SEV_Q_ADD_TEAM_BROADCAST, TeamCaster.sevQueueAddTeamBroadcast},
        {Commands.SEV_INVITE_TEAM_NOTICES, TeamCaster.sevInviteTeamNotice},
        {Commands.SEV_KICK_OUT_TEAM, TeamCaster.sevKickOutTeamResponse},
        {Commands.SEV_BE_KICK_OUT_NOTICES, TeamCaster.sevBeKickOutTeamNotice},
        {Commands.SEV_TEAM_PREPARE_BROADCAST, TeamCaster.sevPrepareTeamBroadcast},
        {Commands.SEV_TEAM_GET_INFO, TeamCaster.sevGetTeamInfoResponse},
        {Commands.SEV_RANDOM_USER, TeamCaster.sevRandomUserResponse},
        {Commands.SEV_BUY_LIMIT_REFRESH, ItemCaster.sevBuyLimitRefreshResponse},
        {Commands.SEV_BUY_LIMIT, ItemCaster.sevBuyLimitResponse},
        {Commands.SEV_ROOM_TRIGGER, RoomCaster.sevRoomTriggerResponse},
        {Commands.SEV_ROOM_TRIGGER_NOTICE, RoomCaster.sevRoomTriggerNotice},
        {Commands.SEV_ROOM_TYPE_LIST, RoomCaster.sevRoomTypeListResponse},
        {Commands.ACS_USER_POSITION_OPEN, LoginCaster.sevUserPositionOpenResponse},
        {Commands.MATCH_CHECK_HAD_BIND, SocialCaster.sevCheckHadBindResponse},
        {Commands.SEV_ROOM_USE_WEAPON, RoomCaster.sevRoomUseWeaponResponse},
        {Commands.SEV_GET_PLAYFORM_FRIENDS, SocialCaster.sevGetPlayformFriendIdsResponse},
        {Commands.SEV_GET_PLATFORM_CODE_REWARD,ActiveCaster.actGetPlatformCodeRewardResponse },
        {Commands.SEV_INVITE_REWARD, ActiveCaster.actGetInviteRewardResponse},
        {Commands.SEV_WEEK_CARD_REWARD, ActiveCaster.actGetWeekCardRewardResponse},
        {Commands.SEV_ON_LINE_STATE, TeamCaster.sevOnLineStateResponse},
        {Commands.SEV_LEGION_CREATE, LegionCaster.sevLegionCreateResponse},
        {Commands.SEV_LEGION_DATA_BROADCAST, LegionCaster.sevLegionDataBroadcast},
        {Commands.SEV_LEGION_MEMBER_BROADCAST, LegionCaster.sevLegionMemberBroadcast},
        {Commands.SEV_LEGION_EVENT_BROADCAST, LegionCaster.sevLegionEventBroadcast},
        {Commands.SEV_LEGION_SUGGEST, LegionCaster.sevLegionSuggestResponse},
        {Commands.SEV_LEGION_JOIN, LegionCaster.sevLegionJoinResponse},
        {Commands.SEV_LEGION_JOIN_EXAMINE, LegionCaster.sevLegionJoinExamineResponse},
        {Commands.SEV_LEGION_SEARCH, LegionCaster.sevLegionSearchResponse},
        {Commands.SEV_LEGION_SIGN_CHANGE, LegionCaster.sevLegionSignChangeResponse},
        {Commands.SEV_LEGION_OUT, LegionCaster.sevLegionOutResponse},
        {Commands.SEV_LEGION_JOB_CHANGE, LegionCaster.sevLegionJobChangeResponse},
        {Commands.SEV_LEGION_MEMBER_REMOVE_BROADCAST, LegionCaster.sevLegionMemberRemoveBroadcast},
        {Commands.SEV_LEGION_BASE_CHANGE, LegionCaster.sevLegionBaseChangeResponse},
        {Commands.SEV_LEGION_CHAT, LegionCaster.sevLegionChatResponse},
        {Commands.SEV_LEGION_INFO, LegionCaster.sevLegionInfoResponse},
        {Commands.SEV_LEGION_EVENT_REMOVE_BROADCAST, LegionCaster.sevLegionEventRemoveBroadcast},
        {Commands.SEV_LEGION_BAttLE_BROADCAST, LegionCaster.sevLegionBattleBroadcast},
        {Commands.SEV_LEGION_RANK, LegionCaster.sevLegionRankResponse},
        {Commands.SEV_LEGION_DONATE, LegionCaster.sevLegionDonateResponse},
        {Commands.SEV_TERM_LV, Player.sevTermLvResponse},
        {Commands.SEV_BUY_SKIN, SkinCaster.sevBuySkinResponse},
        {Commands.SEV_USE_SKIN, SkinCaster.sevUseSkinResponse},
        {Commands.SEV_ROOM_CAPTURE, RoomCaster.sevRoomCaptureBroadcast},
        {Commands.SEV_CHANGE_CREATER, TeamCaster.sevTeamCreaterChangeNotice},
        {Commands.SEV_ROOM_IMPORTANT_NOTICE, RoomCaster.sevBattleWinRewardNotice},
        {Commands.SEV_GET_ROOM_IMPORTANT_REWARD, RoomCaster.sevGetBattleWinRewardResponse},
        {Commands.SEV_TEAM_EXIST, TeamCaster.sevTeamExistResponse},
        {Commands.SEV_COLLECT_REWARD,ActiveCaster.actGetCollectRewardResponse},
        {Commands.SEV_TOTAL_COST_REWARD, ActiveCaster.actGetTotalCostRewardResponse},
        {Commands.SEV_TERM_SCORE_REWARD, ActiveCaster.actGetTermScoreRewardResponse},
        { Commands.SEV_CHEST_OPEN, GameLogicProtocolResponse.sevOpenChestResponse},
        { Commands.SEV_ROOM_CHEST_NOTICE, GameLogicProtocolResponse.sevChestNotice },
    };

    //响应
    static Dictionary<int, Callback<NetEvent>> netEventHandles_ = new Dictionary<int, Callback<NetEvent>>
    {
        {NetEventType.NET_EVENT_NEW_CONNNECT, NetEventHandlerConnect},
        {NetEventType.NET_EVENT_CONNNECT_FAIl, NetEventHandlerConnectFail},
        {NetEventType.NET_EVENT_DISCONNNECTED, NetEventHandlerDisconnect},
        {NetEventType.NET_EVENT_STOPNET, NetEventHandlerStopNet}
    };

    /// <summary>
    /// Reset to 0 in Start.
    /// </summary>
    public static int tryReconnectCount = 0;
    /// <summary>
    /// Assigned in Start before msgTickUpdate is scheduled, so the static event handlers dispatched
    /// from the tick can call instance.StopNet and instance.GetOtherClientPeer.
    /// </summary>
    public static GameNet instance;
    /// <summary>
    /// When true, SvcNetSend passes requests that are not marked mustOnline to OfflinePackage
    /// instead of the network.
    /// </summary>
    public bool userOfflineSend;

    /// <summary>
    /// Counter behind SvcGetRequestSeq; it starts at 0, so the first id handed out is 1.
    /// </summary>
    private int requestSeq = 0;
    /// <summary>
    /// Outstanding requests that SvcPushRequest recorded. Matching responses and the 30-second
    /// expiry in CheckTimeoutMsg remove them.
    /// </summary>
    List<NetRequestInfo> requestMaps_ = new List<NetRequestInfo>();

    private int netListenerRate = 1; //netListennerTickCount多少帧执行一次
    private int netListenerTickCount_ = 0;
    private int timeoutValue_ = 0;//网络超时阀值

	// Use this for initialization
	void Awake()
	{
	}

    // Use this for initialization
    void Start()
    {
		Debug.Log("GameNet Start");

        GameNet.instance = this;
        // Unity's Invoke takes its delay in seconds, so CheckTimeoutMsg runs once, 1000 seconds
        // after Start, and is not rescheduled here.
        Invoke("CheckTimeoutMsg", 1000);
        GameNet.tryReconnectCount = 0;
		// The interval is 10/500 = 0.02 seconds, so the queues are drained up to 50 times a
		// second, and the first drain happens immediately.
		InvokeRepeating("msgTickUpdate", 0f,10f/500);
        
    }

	/// <summary>
	/// Runs on the Unity side and empties the message queue first, then the event queue. Within one
	/// tick every message queued before this drain is dispatched ahead of any queued event.
	/// </summary>
	void msgTickUpdate()
	{
        // Count is read without the lock, while the dequeue itself takes it. The null check below
        // ends the loop if a dequeued slot holds null.
        while(messages.Count != 0)
		{
			GameMessage message = null;
			lock(messagesLocker)
			{
				message = messages.Dequeue();
			}
			if(message == null)
			{
				break;
			}
			if (respondHandles_.ContainsKey(message.cmd))
			{
				// Unity runs a started coroutine synchronously up to its first yield, so the
				// handler runs and the message returns to the pool before the next message is
				// dequeued.
				StartCoroutine_Auto(onCallRespondHandle(message));
			}
			else
			{  
                // A command with no entry in respondHandles_ is only logged. Its message is not
                // dispatched.
                Debug.Log("Miss handle with action id = " + message.cmd);
			}
		}

		while(events.Count != 0)
		{
			NetEvent _event = null;
			lock(messagesLocker)
			{
				_event = events.Dequeue();
			}
			if(_event == null)
			{
				break;
			}
			if (netEventHandles_.ContainsKey(_event.type))
			{
                // The handler for the event type is picked here and wrapped in a coroutine, so a
                // throwing handler is logged and the loop goes on.
                StartCoroutine_Auto(onCallEventHandle(netEventHandles_[_event.type], _event));
			}
			else
			{
                Debug.Log("Miss handle with net event type = " + _event.type);
			}
		}
    }

    /// <summary>
    /// Invokes the handler for the message's command with its raw payload. Any exception is caught
    /// and logged so that one bad handler cannot stop the drain loop. The message is then cleared
    /// and returned to messagesPool. Handlers receive only the byte array, so they can keep that
    /// array after the message object is reused.
    /// </summary>
    IEnumerator onCallRespondHandle(GameMessage message)
	{
		try
		{
			respondHandles_[message.cmd](message.data);
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
        // Fields are reset before Store so a recycled message never carries the previous command,
        // payload or times.
        message.cmd = 0;
        message.data = null;
        message.occurredTime = 0;
        message.currentTime = 0;
        messagesPool.Store(message);
		yield return null;
    }
    /// <summary>
    /// Same exception shielding as onCallRespondHandle, but for network events, which are not
    /// pooled.
    /// </summary>
    IEnumerator onCallEventHandle(Callback<NetEvent> callback, NetEvent data)
	{
		try
		{
			callback(data);
		}
		catch (Exception ex)
		{
			Debug.LogException(ex);
		}
	    yield return null;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("game net pause:" + pauseStatus);
    }

    void OnApplicationQuit()
    {
        Debug.Log("game net quit");
        // Shuts the native layer down on quit through StopNet with reason 0.
        StopNet();
    }

    void OnDestroy()
    {
        Debug.Log("Script was destroyed");
    }

    /// <summary>
    /// Looks up a peer to peer client by its net id. Returns null when that id is not in
    /// otherClients.
    /// </summary>
    public ClientPeer GetOtherClientPeer(long clientNetId)
    {
        if (otherClients.ContainsKey(clientNetId))
        {
            return otherClients[clientNetId];
        }
        return null;
    }

	/// <summary>
	/// Linear scan over otherClients that returns the first client whose public ip and port both
	/// match, or null. Connect failure events carry only a host and port, so this overload is the
	/// lookup they use.
	/// </summary>
	public ClientPeer GetOtherClientPeer(string clientIp, int port)
	{
		foreach (var client in otherClients.Values)
		{
			if(client.publicIp.Equals(clientIp) && client.publicPort == port)
			{
				return client;
			}
		}
		return null;
	}

    public int GetPlatform()
    {
        // Fixed platform code passed as the last argument of Net.startNet.
        return 1;
    }

    public bool isStartNet()
    {
        return netId > 0;
    }

    /// <summary>
    /// Reads the login address as "host:port" from ptConfig.loginserver and resolves the host to
    /// decide IPv6. It records a fresh login peer, and starts the native layer only when netId is
    /// not already positive. Returns true only when Net.startNet was called. The login peer is
    /// replaced on every call, even when the net is already running.
    /// </summary>
    public bool StartNet()
    {
        Logger.Log($"loginaddr {TankLoader.instance.ptConfig.loginserver}", "red");
        // For "host:8000" this gives host "host" and port 8000. A value without a colon leaves
        // tmp[1] out of range, and a non-numeric port makes int.Parse throw.
        string[] tmp = TankLoader.instance.ptConfig.loginserver.Split(':');
        string loginServerHost = tmp[0];
        bool isIPV6 = CheckIPv6(loginServerHost);
        int loginServerPort = int.Parse(tmp[1]);
        SetLoginServerInfo(loginServerHost, loginServerPort);
	    bool start = false;
        if (netId > 0)
        {
            Debug.Log("net already start, netId:" + netId);
	        start = false;
        }
        else
        {

            // Registers the static Svc* callbacks with the native layer. It also passes the
            // configured ip, the IPv6 flag from the DNS check and the platform code. The returned
            // handle becomes netId.
            netId = Net.startNet(SvcNewConnectionCallback, SvcConnectFailCallback, SvcReceiveMsgCallback, SvcDisconnectCallback, SvcAlreadyConnnectedCallback, SvcPongCallback, SvcPunchSuccessCallback, SvcPunchFailCallback, SvcPunchOtherFailCallback, null, SvcOnStopNet, TankLoader.instance.ptConfig.ip, isIPV6, GetPlatform());
            start = true;
        }

        Debug.Log("net start, netId:" + netId + ",ipV6:" + isIPV6);
        return start;
    }

    /// <summary>
    /// Closes the connected server peers and other clients, and clears logic, room and other client
    /// state. It then asks Net.shutdownNet to stop with the given reason. The native stop later
    /// comes back through SvcOnStopNet as a NetEventStopNet, which opens the reconnect window.
    /// Reasons used in this file: 4 for failed reconnects and unexpected drops, 5 for a "repeat"
    /// logic disconnect, 0 on quit. The test is &gt;= 0, so it also runs when netId is 0, and only
    /// a negative netId takes the else branch.
    /// </summary>
    public void StopNet(int stopReason = 0)
    {
        if (netId >= 0)
        {
            Debug.Log("stop game net");
            CloseAllConnect();
            netId = 0;
            logicServer = null;
            roomServer = null;
            otherClients.Clear();
            Net.shutdownNet(stopReason);
	
        }
        else
        {
            Debug.Log("Has not yet connected");
        }
    }

    /// <summary>
    /// Resolves the host through DNS and returns true as soon as any address is IPv6. A
    /// SocketException during resolution yields false, and other exception types are not caught
    /// here.
    /// </summary>
    public bool CheckIPv6(string remoteHost)
    {
        bool ipV6 = false;
        try
        {
            Debug.LogFormat("hostname = {0}", System.Net.Dns.GetHostName());
            IPAddress[] address = System.Net.Dns.GetHostEntry(remoteHost).AddressList;
            foreach (IPAddress item in address)
            {
                Debug.LogFormat("ip = {0}", item.ToString());
                if (item.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    ipV6 = true;
                    break;
                }
            }
            Logger.Log($"net ipv6 = {ipV6}", "red");
            return ipV6;
        }
        catch (SocketException)
        {

            return ipV6;
        }
    }

    /// <summary>
    /// Turns an IPv4 literal into the NAT64 well-known prefix form, so a.b.c.d becomes
    /// "64:ff9b::a.b.c.d". IPv6 literals are returned as they are. Null or empty input is returned
    /// at once. Text that IPAddress.Parse rejects, such as a host name, is logged and returned
    /// unchanged.
    /// </summary>
    public string ConvertToIpv6ForNAT64(string ip)
    {
        if (string.IsNullOrEmpty(ip))
        {
            return ip;
        }
        string convertIP = ip;
        try
        {
            IPAddress hostAddress = IPAddress.Parse(ip);
            if (hostAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                convertIP = "64:ff9b::" + ip;
            }
            else
            {
                convertIP = ip;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogException(ex);
        }
        return convertIP;
    }

    /// <summary>
    /// Resolves the host and prefers IPv4: if any IPv4 address exists, one is picked at random and
    /// isIPV6 is false. An IPv6 address is picked only when there is no IPv4 address. With no
    /// usable address, ip is empty and isIPV6 is false. DNS exceptions are not caught.
    /// </summary>
    public void GetServerRandomIP(string loginServerHost, out string ip, out bool isIPV6)
    {
        var ipList = new List<IPAddress>();
        var ipList6 = new List<IPAddress>();
        IPAddress[] addressList = Dns.GetHostAddresses(loginServerHost);
        foreach (var ipAddress in addressList)
        {
            if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
            {
                ipList6.Add(ipAddress);
            }
            else if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
            {
                ipList.Add(ipAddress);
            }
        }

        int randomIndex = 0;
        System.Random rd = new System.Random();

        if (ipList.Count > 0)
        {
            randomIndex = rd.Next(ipList.Count);
            ip = ipList[randomIndex].ToString();
            isIPV6 = false;
            return;
        }
        if (ipList6.Count > 0)
        {
            randomIndex = rd.Next(ipList6.Count);
            ip = ipList6[randomIndex].ToString();
            isIPV6 = true;
            return;
        }
        ip = string.Empty;
        isIPV6 = false;
    }

    /// <summary>
    /// Reconnects only the peers that exist and are in the DISCONNECTED state. Setting retry to 0
    /// first gives each reconnect a fresh retry count before connect is called.
    /// </summary>
    public void ReconnectAll()
    {
        if (loginServer != null && loginServer.status == PeerStatus.PEER_STATUS_DISCONNECTED)
        {
            loginServer.retry = 0;
            loginServer.connect();
        }

        if (logicServer != null && logicServer.status == PeerStatus.PEER_STATUS_DISCONNECTED)
        {
            logicServer.retry = 0;
            logicServer.connect();
        }

        if (roomServer != null && roomServer.status == PeerStatus.PEER_STATUS_DISCONNECTED)
        {
            roomServer.retry = 0;
            roomServer.connect();
        }
    }

    /// <summary>
    /// Closes only the server peers whose status is CONNECTED and leaves the peer fields set, so
    /// they can be reconnected later. Other clients are always closed with notify true and removed,
    /// whatever notify is.
    /// </summary>
    public void CloseAllConnect(bool notify = true)
    {
        if (loginServer != null && loginServer.status == PeerStatus.PEER_STATUS_CONNECTED)
        {
            loginServer.close(notify);
        }

        if (logicServer != null && logicServer.status == PeerStatus.PEER_STATUS_CONNECTED)
        {
            logicServer.close(notify);
        }

        if (roomServer != null && roomServer.status == PeerStatus.PEER_STATUS_CONNECTED)
        {
            roomServer.close(notify);
        }
        CloseOtherClientsConnection(true);
    }

    public bool isLoginServerConnect()
    {
        // True only when the login peer exists and its status is CONNECTED.
        return loginServer != null && loginServer.status == PeerStatus.PEER_STATUS_CONNECTED;
    }

    //网络延迟
    public PingState getPingState(ServerType serverType)
    {
        // Maps the average ping of the logic or room peer to a state: -1 gives NONE, under 150
        // gives FAST, under 300 gives COMMON, anything else gives SLOW. For example 120 gives
        // FAST, 150 gives COMMON and 300 gives SLOW. A missing peer, or a server type other than
        // logic or room, leaves NONE.
        PingState status = PingState.PS_NONE;

        long peerNetId = 0;
        switch (serverType)
        {
            case ServerType.ST_LOGIC:
                peerNetId = logicServer != null ? logicServer.netId : 0;
                break;

            case ServerType.ST_ROOM:
                peerNetId = roomServer != null ? roomServer.netId : 0;
                break;
        }
        if (peerNetId != 0)
        {
            float ping = Net.getAveragePing(peerNetId);
            if (ping == -1f)
            {
                status = PingState.PS_NONE;
            }
            else if (ping < 150)
            {
                status = PingState.PS_FAST;
            }
            else if (ping < 300)
            {
                status = PingState.PS_COMMON;
            }
            else
            {
                status = PingState.PS_SLOW;
            }
        }
        return status;
    }

    //网络延迟
    public float getPing()
    {
        // Prefers the room peer whenever the field is set, whatever its status, and falls back to
        // the logic peer. Returns -1 when neither exists.
        float ping = -1f;
        if (null != roomServer)
        {
            ping = Net.getAveragePing(roomServer.netId);
        }
        else if (null != logicServer)
        {
            ping = Net.getAveragePing(logicServer.netId);
        }
        return ping;
    }

    public string getPingRange()
    {
        // Buckets getPing into text ranges whose upper bounds are inclusive: 50 gives "1~50" and
        // 50.5 gives "51~100". Any value other than -1 that is at most 50, including 0, falls into
        // "1~50".
        float ping = getPing();
        if (ping == -1f) return "-1";
        if (ping <= 50) return "1~50";
        if (ping <= 100) return "51~100";
        if (ping <= 200) return "101~200";
        if (ping <= 300) return "201~300";
        if (ping <= 400) return "301~400";
        if (ping <= 500) return "401~500";
        if (ping <= 600) return "501~600";
        if (ping <= 1000) return "601~1000";
        if (ping <= 2000) return "1001~2000";
        if (ping <= 3000) return "2001~3000";
        return ">3000";
    }

    public bool isLogicServerConnect()
    {
        return logicServer != null && logicServer.status == PeerStatus.PEER_STATUS_CONNECTED;
    }

    public bool isRoomServerConnect()
    {
        return roomServer != null && roomServer.status == PeerStatus.PEER_STATUS_CONNECTED;
    }

    public void SetLoginServerInfo(string loginHost, int loginPort)
    {
        // Each call builds a new Peer and replaces the old one without closing it. The logic and
        // room setters below behave the same way.
        loginServer = new Peer(PeerType.PEER_TYPE_LOGIN);
        loginServer.publicIp = loginHost;
        loginServer.publicPort = loginPort;
    }

    public void SetLogicServerInfo(string logicHost, int logicPort)
    {
        logicServer = new Peer(PeerType.PEER_TYPE_LOGIC);
        logicServer.publicIp = logicHost;
        logicServer.publicPort = logicPort;
    }

    public void SetRoomServerInfo(string roomHost, int roomPort)
    {
        roomServer = new Peer(PeerType.PEER_TYPE_ROOM);
        roomServer.publicIp = roomHost;
        roomServer.publicPort = roomPort;
    }

    /// <summary>
    /// Calls connect on the login peer whenever its status is anything other than CONNECTED. If no
    /// login peer has been set, it only logs.
    /// </summary>
    public void ConnectToLoginServer()
    {
        if (loginServer != null)
        {
            Logger.Log($"logic server status -> {loginServer.status},netId: {loginServer.netId}","red");
            if (loginServer.status != PeerStatus.PEER_STATUS_CONNECTED)
            {
                loginServer.connect();
            }
            else
            {
                Debug.Log("login server status -> " + loginServer.status);
            }
        }
        else
        {
            Debug.Log("no login server！");
        }
    }

    /// <summary>
    /// Same rule as ConnectToLoginServer, applied to the logic peer.
    /// </summary>
    public void ConnectToLogicServer()
    {
        if (logicServer != null)
        {
            Logger.Log($"logic server status -> {logicServer.status},netId: {logicServer.netId}", "red");
            if (logicServer.status != PeerStatus.PEER_STATUS_CONNECTED)
            {
                logicServer.connect();
            }
            else
            {
                Debug.Log("logic server status -> " + logicServer.status);
            }
        }
        else
        {
            Debug.Log("no logic server！");
        }
    }

    /// <summary>
    /// Same rule as ConnectToLoginServer, applied to the room peer.
    /// </summary>
    public void ConnectToRoomServer()
    {
        if (roomServer != null)
        {
            if (roomServer.status != PeerStatus.PEER_STATUS_CONNECTED)
            {
                roomServer.connect();
            }
            else
            {
                Debug.Log("room server status -> " + roomServer.status);
            }
        }
        else
        {
            Debug.Log("no room server！");
        }
    }

    /// <summary>
    /// Ignores a request to connect to this client's own netId. A known id gets a new ClientPeer
    /// that replaces the old entry without closing it.
    /// </summary>
    public void ConnectToClient(long clientNetId, string ip, int port)
    {
        if (netId != clientNetId)
        {
            ClientPeer client = new ClientPeer();
            client.netId = clientNetId;
            client.publicIp = ip;
            client.publicPort = port;
            otherClients[client.netId] = client;
            client.connect();
        }
    }

	/// <summary>
	/// Closes every other client with notify true. The entries are removed only when clear is true.
	/// </summary>
	public void CloseOtherClientsConnection(bool clear)
	{
		foreach (var client in otherClients.Values)
		{
			client.close(true);
		}
		if(clear)
		{
			otherClients.Clear();
		}
	}

    /// <summary>
    /// Closes the login peer and nulls the field, so later events with its netId or address no
    /// longer match it in the handlers.
    /// </summary>
    public void CloseLoginServerConnection()
    {
        if (loginServer != null)
        {
            Debug.Log("CloseLoginServerConnection:" + loginServer.publicIp + ", port:" + loginServer.publicPort);
            loginServer.close(true);
            loginServer = null;
        }
    }

    /// <summary>
    /// Closes the logic peer and nulls the field, so later events for it no longer match.
    /// </summary>
    public void CloseLogicServerConnection()
    {
        if (logicServer != null)
        {
            Debug.Log("CloseLogicServerConnection:" + logicServer.publicIp + ", port:" + logicServer.publicPort + ", peerNetId:" + logicServer.netId);
            logicServer.close(true);
            logicServer = null;
        }
    }

    /// <summary>
    /// Closes the room peer and nulls the field, so room commands sent afterwards are dropped by
    /// _SvcNetSend.
    /// </summary>
    public void CloseRoomServerConnection()
    {
        if (roomServer != null)
        {
            Debug.Log("CloseRoomServerConnection:" + roomServer.publicIp + ", port:" + roomServer.publicPort);
            roomServer.close(true);
            roomServer = null;
        }
    }

    /// <summary>
    /// Drops requests whose send time is more than 30 seconds of real time old. It walks backwards
    /// so RemoveAt does not shift entries that are still to be checked.
    /// </summary>
    public void CheckTimeoutMsg()
    {
        float currentTime = Time.realtimeSinceStartup;
        List<int> seqs = new List<int>();
        for (int i = requestMaps_.Count - 1; i >= 0; i--)
        {
            if ((currentTime - requestMaps_[i].requestObj.startSendTime) > 30)
            {
                requestMaps_.RemoveAt(i);
            }
        }
    }

    //判断是否为对应的请求响应
    public bool SvcRespondIsMatch(Commands actionId, int seq)
    {
        // A response matches only when both its sequence id and its command equal a recorded
        // request. The first such entry is removed and true is returned. For example, seq 7 was
        // pushed for command A, so (A, 7) gives true once and false after that, and (B, 7) gives
        // false. Expired or unknown entries give false.
        bool isMatch = false;
        {
            RequestObj requestObj;
            for (int i = 0; i < requestMaps_.Count; i++)
            {
                if (requestMaps_[i].id == seq)
                {
                    if (requestMaps_[i].requestObj.cmd == actionId)
                    {
                        requestMaps_.RemoveAt(i);
                        isMatch = true;
                        break;
                    }
                }
            }
        }
        return isMatch;
    }

    //序列化
    public byte[] SvcSerializeData(object requestObj)
    {
        // Serializes with ProtocolSerializer into a MemoryStream. Position is reset to 0 so that
        // Read copies from the start of the stream into an array of exactly its length.
        MemoryStream ms = new MemoryStream();
        ProtocolSerializer runtimType = new ProtocolSerializer();
        runtimType.Serialize(ms, requestObj);
        ms.Position = 0;
        byte[] datas = new byte[ms.Length];
        ms.Read(datas, 0, (int)ms.Length);
        return datas;
    }

    public int SvcGetRequestSeq()
    {
        // The test uses the value before the increment. From 1000000 the call returns 1000001, and
        // the next call wraps to 1. Ids therefore run from 1 to 1000001 and never repeat 0.
        if (requestSeq++ > 1000000)
        {
            requestSeq = 1;
        }
        return requestSeq;
    }

    public void SvcPushRequest(Commands act, int seq)
    {
        // Records the command and the realtimeSinceStartup send time under the caller's seq. The
        // same seq must be given to SvcRespondIsMatch for the entry to be removed before the
        // 30-second expiry.
        RequestObj requestObj = new RequestObj();
        requestObj.startSendTime = Time.realtimeSinceStartup;
        requestObj.cmd = act;
        NetRequestInfo tmp = new NetRequestInfo();
        tmp.id = seq;
        tmp.requestObj = requestObj;
        requestMaps_.Add(tmp);
    }

    public void SvcNetSendBySerializeData(Commands actionId, byte[] serializeDatas)
    {
        // Sends bytes that are already serialized, reliably and without a timestamp. It bypasses
        // the userOfflineSend redirection but not the rate limit or routing in _SvcNetSend.
        _SvcNetSend(actionId, serializeDatas, serializeDatas.Length, 1, false);
	}

    /**
     * mustOnline 必须是联网状态
     * useTimestamp 是否使用当前时间作为sendMsg的occurredTime参数
     * **/
    public bool SvcNetSend(Commands actionId, object requestObj, int reliable = 1, bool mustOnline = false, bool useTimestamp = false)
    {
        // In offline mode the request object goes unserialized to OfflinePackage, and true is
        // returned without touching the network.
        if (!mustOnline && userOfflineSend)
        {
            OfflinePackage.instance.sendEvent(actionId, requestObj);
            return true;
        }
        byte[] datas = SvcSerializeData(requestObj);
        return _SvcNetSend(actionId, datas, datas.Length, reliable, useTimestamp);
    }


    /// <summary>
    /// Applies the per-command rate limit, then routes by command table. Room commands go to
    /// roomServer and login commands to loginServer. Everything else goes to logicServer. The
    /// return value reflects only the rate-limit check: it is true even when the target peer is
    /// null and nothing is sent.
    /// </summary>
    private bool _SvcNetSend(Commands actionId, byte[] datas, int dataLen, int reliable = 1, bool useTimestamp = false)
    {
        bool isSend = false;

        float nextRequestTime = 0;
        // Only commands that already have a key in the map are limited. Each allowed send pushes
        // that key's next allowed time forward by repeatRequestLimitTime.
        if (repeatRequestCmdLimitMap.TryGetValue(actionId, out nextRequestTime))
        {
            if (Time.time < nextRequestTime)
            {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_frequent_operation"));
                return false;
            }
            else
            {
                repeatRequestCmdLimitMap[actionId] = Time.time + repeatRequestLimitTime;
            }
        }

        // Room commands take this branch even when roomServer is null, in which case they are not
        // sent and do not fall through to the logic server.
        if (roomCmds_.ContainsKey(actionId))
        {
            if (roomServer != null)
            {
                // ROOM_MOVE is left out of this log line, while every other room command is
                // logged.
                if (actionId != Commands.ROOM_MOVE)
                    UnityEngine.Debug.Log($"<---1[ GAME NET ] actionId = {actionId}, useTimestamp = {useTimestamp}, dataLen = {dataLen}");
                Net.sendMsg(roomServer.netId, 0, (int)actionId, datas, dataLen, reliable > 0, false, useTimestamp);
            }
        }
        else if (loginCmds_.ContainsKey(actionId))
        {
            UnityEngine.Debug.Log($"<---2[ GAME NET ] actionId = {actionId}, useTimestamp = {useTimestamp}, dataLen = {dataLen}");
            // loginServer is dereferenced without a null check on this branch.
            Net.sendMsg(loginServer.netId, 0, (int)actionId, datas, dataLen, reliable > 0, false, useTimestamp);
        }
        else if (logicServer != null)
        {
            UnityEngine.Debug.Log($"<---3[ GAME NET ] actionId = {actionId}, useTimestamp = {useTimestamp}, dataLen = {dataLen}");
            // Commands absent from both tables go to the logic peer. With no logic peer they are
            // not sent.
            Net.sendMsg(logicServer.netId, 0, (int)actionId, datas, dataLen, reliable > 0, false, useTimestamp);
        }

        return true;
    }

    /// <summary>
    /// The AOT MonoPInvokeCallback attribute marks static methods that the native layer calls
    /// directly. This one queues a connect event carrying the peer type and the native net id, to
    /// be handled in NetEventHandlerConnect.
    /// </summary>
    [MonoPInvokeCallback(typeof(onNewConnnection))]
    public static void SvcNewConnectionCallback(int type, int newPeerId, long newPeerNetId, string privateIp, int privatePort, string publicIp, int publicPort)
    {
        Debug.Log("on new connection type:" + type + ",newPeerId:" + newPeerId + ",newPeerNetId:" + newPeerNetId + ",privateIp:" + privateIp + ",privatePort:" + privatePort + ",publicIp:" + publicIp + ",publicPort:" + publicPort);
        NetEventConnect eventConnect = new NetEventConnect(type, newPeerNetId);
        lock(messagesLocker)
		{
			events.Enqueue(eventConnect);
		}
    }


    /// <summary>
    /// Queues the failed host and port, so that NetEventHandlerConnectFail can find the matching
    /// peer by address.
    /// </summary>
    [MonoPInvokeCallback(typeof(onConnectionFail))]
    public static void SvcConnectFailCallback(string ip, int port)
    {
        Debug.Log("connect fail:" + ip + ":" + port);
        NetEventConnectFail eventConnectFail = new NetEventConnectFail(ip, port);
        lock(messagesLocker)
		{
			events.Enqueue(eventConnectFail);
		}
    }

    /// <summary>
    /// Converts a native message into a pooled GameMessage and queues it for msgTickUpdate, which
    /// dispatches it by command.
    /// </summary>
    [MonoPInvokeCallback(typeof(onMessage))]
    public static void SvcReceiveMsgCallback(long fromPeerNetId, long uid, int actionId, System.IntPtr datas, int dataLen, long occurredTime, long currentTime)
    {
        Commands act = (Commands)actionId;

        byte[] data = null;
        // Copies dataLen bytes from the native pointer into a managed array. A length of zero or
        // less leaves data null, so handlers can receive a null payload.
        if (dataLen > 0)
        {
            data = new byte[dataLen];
            System.Runtime.InteropServices.Marshal.Copy(datas, data, 0, dataLen);
        }

        GameMessage message = messagesPool.New();
        message.cmd = act;
        message.data = data;
        message.occurredTime = occurredTime;
        message.currentTime = currentTime;
		lock(messagesLocker)
		{
			messages.Enqueue(message);
		}
    }

    /// <summary>
    /// Overload that dispatches directly to respondHandles_ on the caller's thread. It bypasses the
    /// queue and the pool, and a handler exception is not caught here.
    /// </summary>
    public static void SvcReceiveMsgCallback(Commands actionId, byte[] datas)
    {
        if (respondHandles_.ContainsKey(actionId))
        {
            respondHandles_[actionId](datas);
        }
        else
        {
            Debug.Log("Miss handle with action id = " + actionId);
        }
    }

    /// <summary>
    /// Queues a disconnect with the native reason text. NetEventHandlerDisconnect treats
    /// "disconnect_silence", "repeat" and any other reason differently.
    /// </summary>
    [MonoPInvokeCallback(typeof(onDisconnect))]
    public static void SvcDisconnectCallback(long peerNetId, string reason)
    {
        Debug.Log("Disconnect:" + peerNetId + ",reason:" + reason);
        NetEventDisconnect eventDisconnect = new NetEventDisconnect(peerNetId, reason);
        lock(messagesLocker)
		{
			events.Enqueue(eventDisconnect);
		}
    }

    [MonoPInvokeCallback(typeof(onAlreadyConnected))]
    public static void SvcAlreadyConnnectedCallback(long peerNetId, string ip, int port)
    {
        Debug.Log("already connected, try later ,netId:" + peerNetId + ",ip:" + ip + ",port:" + port);
        // An already-connected report becomes a disconnect with reason "disconnect_silence". The
        // disconnect handler answers that reason by reconnecting instead of stopping the net.
        NetEventDisconnect eventDisconnect = new NetEventDisconnect(peerNetId, "disconnect_silence");
        lock(messagesLocker)
		{
			events.Enqueue(eventDisconnect);
		}
    }

    [MonoPInvokeCallback(typeof(onPong))]
    public static void SvcPongCallback(string ip, int port, long ping)
    {
        Debug.Log("pong ,ip:" + ip + ",port:" + port + ",ping:" + ping);
    }

    [MonoPInvokeCallback(typeof(onPunchSuccess))]
    public static void SvcPunchSuccessCallback(long otherNetId, bool isSender)
    {
    }


    [MonoPInvokeCallback(typeof(onPunchFail))]
    public static void SvcPunchFailCallback(long otherNetId, bool isSender)
    {
    }

    [MonoPInvokeCallback(typeof(onPunchOtherFail))]
    public static void SvcPunchOtherFailCallback(long otherNetId, int reason, string reasonString)
    {
    }

    [MonoPInvokeCallback(typeof(onNetUpdate))]
    public static void SvcOnNetUpdate(long currentTime)
    {
        Debug.Log("net update:" + currentTime);
    }

    [MonoPInvokeCallback(typeof(onStopNet))]
    public static void SvcOnStopNet(int stopReason)
    {
        // Queues the stop reason passed to Net.shutdownNet or raised natively, so
        // NetEventHandlerStopNet can show it in the reconnect window.
        NetEventStopNet netEvent = new NetEventStopNet(stopReason);
		lock(messagesLocker)
		{
			events.Enqueue(netEvent);
		}
    }
    /// <summary>
    /// Handles a completed connection by its peer type. A login peer is only marked connected. For
    /// a logic peer, a login that has not reached LS_SUCCESS sends the enter-game request. If login
    /// has succeeded, a user exists and the current frame is not "gf_login", user data is requested
    /// again. A room peer is marked connected and room info is requested if a room handle exists. A
    /// client peer is looked up by net id.
    /// </summary>
    public static void NetEventHandlerConnect(NetEvent _event)
    {
        Debug.Log("NetEventHandlerConnect:" + _event);
        NetEventConnect eventConnect = (NetEventConnect)_event;
        Debug.Log("NetEventHandlerConnect:" + eventConnect.peerType + " peerNetId = " + eventConnect.peerNetId);
        // Closes the network waiting window for every connect event, before the peer type is
        // checked.
        UIManager.UIMCloseNetWindow(false);
        if (eventConnect.peerType == PeerType.PEER_TYPE_LOGIN)
        {
            // The login branch assumes loginServer is still set when its connect event is handled.
            loginServer.connectSuccess(eventConnect.peerNetId);
        }
        else if (eventConnect.peerType == PeerType.PEER_TYPE_LOGIC)
        {
            logicServer.connectSuccess(eventConnect.peerNetId);
            if (Account.instance.loginHandle.loginState != LoginCaster.LoginState.LS_SUCCESS)
            {
                Account.instance.loginHandle.lghEnterGameRequest();
            }
            else
            {
                if (Player.instance.user != null && GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() != "gf_login")
                {
                    Player.instance.sevReconnectUserDataRequest();
                }
            }
        }
        else if (eventConnect.peerType == PeerType.PEER_TYPE_ROOM)
        {
            if (roomServer != null)
            {
                roomServer.connectSuccess(eventConnect.peerNetId);
                if(Player.instance.roomHandle != null)
                {
                    Player.instance.roomHandle.sevRoomInfoRequest();
                }
            }
        }
        else if (eventConnect.peerType == PeerType.PEER_TYPE_CLIENT)
        {
            ClientPeer client = instance.GetOtherClientPeer(eventConnect.peerNetId);
            if (client != null)
            {
                client.connectSuccess(eventConnect.peerNetId);
            }
        }
    }

    /// <summary>
    /// Finds the peer whose host and port match the failure and retries it with connect. When
    /// connect returns false the net is stopped with reason 4. The login check is a separate if, so
    /// a failure matching the login peer can also reach the logic, room or client branches. Other
    /// clients are retried without any stop.
    /// </summary>
    public static void NetEventHandlerConnectFail(NetEvent _event)
    {
        Debug.Log("NetEventHandlerConnectFail:" + _event);
        NetEventConnectFail eventConnectFail = (NetEventConnectFail)_event;
        Debug.Log("NetEventHandlerConnectFail:" + eventConnectFail.host + ", port:" + eventConnectFail.port);
        if (loginServer != null && loginServer.isThisPeer(eventConnectFail.host, eventConnectFail.port))
        {
            if (!loginServer.connect())
            {
                instance.StopNet(4);
            }
        }

        if (logicServer != null && logicServer.isThisPeer(eventConnectFail.host, eventConnectFail.port))
        {
            if (!logicServer.connect())
            {
                instance.StopNet(4);
            }
        }
        else if (roomServer != null && roomServer.isThisPeer(eventConnectFail.host, eventConnectFail.port))
        {
            if (!roomServer.connect())
            {
                instance.StopNet(4);
            }
        }
        else
        {
            ClientPeer client = instance.GetOtherClientPeer(eventConnectFail.host, eventConnectFail.port);
            if (client != null)
            {
                client.connect();
            }
        }
    }

    /// <summary>
    /// Matches the disconnected net id against the login, logic and room peers in that order, then
    /// against otherClients. What follows depends on the peer and the reason.
    /// </summary>
    public static void NetEventHandlerDisconnect(NetEvent _event)
    {
        Debug.Log("NetEventHandlerDisconnect:" + _event);
        NetEventDisconnect eventDisconnect = (NetEventDisconnect)_event;
        if (loginServer != null && loginServer.netId == eventDisconnect.peerNetId)
        {
            Debug.Log("NetEventHandlerDisconnect login:" + loginServer.publicIp + ",port:" + loginServer.publicPort + ",reason:" + eventDisconnect.reason);
            // The login peer is marked disconnected. It is reconnected only when no logic peer
            // exists and the reason is "disconnect_silence".
            loginServer.status = PeerStatus.PEER_STATUS_DISCONNECTED;
            if (null != logicServer)
                return;
            if (eventDisconnect.reason == "disconnect_silence")
            {
                if (!loginServer.connect())
                {
                    instance.StopNet(4);
                }
            }
        }
        else if (logicServer != null && logicServer.netId == eventDisconnect.peerNetId)
        {
            Debug.Log("NetEventHandlerDisconnect logic:" + logicServer.publicIp + ",port:" + logicServer.publicPort + ",reason:" + eventDisconnect.reason);
            // Any logic disconnect whose reason is not "disconnect_silence" ends in StopNet and no
            // reconnect. "repeat" always stops with 5. Other reasons stop with 4 only if the peer
            // was not already DISCONNECTED, which keeps a duplicate report from stopping the net
            // twice.
            if (eventDisconnect.reason != "disconnect_silence")
            {
                if (eventDisconnect.reason == "repeat")
                {
                    //repeat
                    logicServer.status = PeerStatus.PEER_STATUS_DISCONNECTED;
                    instance.StopNet(5);
                }
                else
                {
                    //other
                    if (logicServer.status != PeerStatus.PEER_STATUS_DISCONNECTED)
                    {
                        logicServer.status = PeerStatus.PEER_STATUS_DISCONNECTED;
                        instance.StopNet(4);
                    }
                }
                return;
            }

            // A silent logic disconnect is retried, and the net is stopped with 4 when connect
            // returns false.
            if (!logicServer.connect())
            {
                instance.StopNet(4);
            }
        }
        else if (roomServer != null && roomServer.netId == eventDisconnect.peerNetId)
        {
            Debug.Log("NetEventHandlerDisconnect room:" + roomServer.publicIp + ", port:" + roomServer.publicPort + ",reason:" + eventDisconnect.reason);
            // Room drops matter only while a room handle exists and its state is not OVER. After
            // OVER the event is ignored. A non-silent drop stops the net only while the logic peer
            // is not DISCONNECTED, and a silent one is retried.
            if (Player.instance.roomHandle != null && Player.instance.roomHandle.roomState != RoomCaster.RoomState.OVER)
            {
                if (eventDisconnect.reason != "disconnect_silence")
                {
                    if (logicServer.status != PeerStatus.PEER_STATUS_DISCONNECTED)
                    {
                        roomServer.status = PeerStatus.PEER_STATUS_DISCONNECTED;
                        instance.StopNet(4);
                    }
                }
                else if (!roomServer.connect())
                {
                    instance.StopNet(4);
                }
            }
        }
        else if (otherClients.ContainsKey(eventDisconnect.peerNetId))
        {
            // Other clients are marked disconnected and reconnected whatever the reason.
            ClientPeer client = instance.GetOtherClientPeer(eventDisconnect.peerNetId);
            if (client != null)
            {
                client.status = PeerStatus.PEER_STATUS_DISCONNECTED;
                Debug.Log("NetEventHandlerDisconnect:" + client.publicIp + ", port:" + client.publicPort + ",reason:" + eventDisconnect.reason);
                client.connect();
            }
        }
    }

    /// <summary>
    /// Runs after the native layer stops, and shows the reconnect window with the stop reason
    /// carried by the event.
    /// </summary>
    public static void NetEventHandlerStopNet(NetEvent _event)
    {
        Debug.Log("Net thread stoped");
        NetEventStopNet netEvent = (NetEventStopNet)_event;
        UIManager.UIMShowReconnectWindow(netEvent.stopReason);
    }
}
