/*
 * Keeps received chat messages in memory, split into world, team and private (PTP) conversations,
 * and sends chat and report requests to the server. The static network handlers deserialize
 * replies and notice broadcasts, turn each into a Chat, and pass it to
 * Player.instance.chatHandle.UpdateChatData. That method wraps the Chat in a ChatData with a
 * running index, files it by channel type, and broadcasts a Messenger event so views can refresh.
 * The message stores and the open PTP partner are static, so every ChatCaster instance shares
 * them. The PTP partner list, the unread-notice list and the index belong to each instance, and
 * gameLogout clears all of them.
 */
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using ProtoBuf;
using System.IO;
using System;
using UnityEngine;

/// <summary>
/// One stored chat entry: the Chat from the server plus a local sequence id, an optional
/// translation and a type that UpdateChatData copies from the Chat.
/// </summary>
public class ChatData
{
    /// <summary>
    /// Set from chatIdx after it is incremented, so the first message after ClearChatWorldData gets
    /// id 1.
    /// </summary>
    public int chatId;
	public Chat chatData;
	public TranslateData translateData;
	public bool isTranslated;
    public int type;
    /// <summary>
    /// UpdateChatData never passes this, so entries it creates hold null here.
    /// </summary>
    public GameObject CenterPointerObj;

    public ChatData(int chatId, Chat chatData, TranslateData translateData, bool isTranslated, int type = 0, GameObject CenterPointerObj = null)
	{
        this.chatId = chatId; 
		this.chatData = chatData;
		this.translateData = translateData;
		this.isTranslated = isTranslated;
        this.type = type;
        this.CenterPointerObj = CenterPointerObj;
	}
}

/// <summary>
/// Translation result for one message; it has only public fields, which callers fill in after
/// construction.
/// </summary>
public class TranslateData
{
	public string markId;
	public string lang;
	public string translateBeforeContent;
	public string translateAfterContent;
	public bool isTranslated;
	public TranslateData()
	{
		
	}
}


public class ChatCaster : ICaster
{
	/// <summary>
	/// Both timers are static and shared; gameLogout puts them back to 0.
	/// </summary>
	public static float chatTime = 0;
	public static float reportTime  = 0;
	
	public int chatType = ChatType.WORLD;
	
	// chat world data
	static List<ChatData> chatDataWorld = new List<ChatData>();
	
	// chat team data  
	static List<ChatData> chatDataTeam = new List<ChatData>();
	
	// chat ptp data
	static Dictionary<long, List<ChatData>> chatDataPTP = new Dictionary<long, List<ChatData>>();
	
	// chat ptp player ID
	public List<PtpPlayerItemData> ptpIdList = new List<PtpPlayerItemData>();

    // chat ptpNotice player ID
    private List<long> ptpNoticeIdList = new List<long>();

	// current one open PTP
	static long _curPtpGuid = 0;
	/// <summary>
	/// Every assignment broadcasts EVT_CHAT_OPEN_PTP with the new id, even when the value is
	/// unchanged; gameLogout writes _curPtpGuid directly, so its reset to 0 fires no event.
	/// </summary>
	public static long PtpGuid
    {
        get
        {
            return _curPtpGuid;
        }
        set
        {
            _curPtpGuid = value;
            Messenger.Broadcast<long>(GameEvents.EVT_CHAT_OPEN_PTP.ToString(), _curPtpGuid, false);
        }
    }

	// has invite on this game start
	public static bool isInvited = false;

    #region 翻译功能

    // legion chat translate info
    public Dictionary<string,TranslateData> legionTranslateDataDic = new Dictionary<string, TranslateData>();

    /// <summary>
    /// One counter serves all channels, so world, team and PTP messages draw ids from the same
    /// sequence; only ClearChatWorldData resets it.
    /// </summary>
    int chatIdx;
    public void chadIdxAdd()
    {
        chatIdx += 1;
    }
    private string m_Lang;
    /// <summary>
    /// The getter ignores any value set earlier and recomputes on each read: it maps the UI
    /// language to a translation language and falls back to "en" when the mapping gives null or
    /// empty.
    /// </summary>
    public string Lang
    {
        get
        {
            m_Lang = HelperUtils.hlpGetUILanguage();
            m_Lang = HelperUtils.hlpGetTranslateLanguage(m_Lang);
            if (string.IsNullOrEmpty(m_Lang))
            {
                m_Lang = "en";
            }
            return m_Lang;
        }
        set
        {
            m_Lang = value;
        }
    }
    /// <summary>
    /// Finds the stored world or team entry with the same sender guid, time and message text and
    /// replaces it with chd, so a translated copy takes the original's place; only the first match
    /// is replaced. PTP and other types are not searched, and a miss changes nothing.
    /// </summary>
    public void UpdateTranslateData(ChatData chd)
    {
        switch (chd.chatData.type)
        {
            case ChatType.WORLD:
                for (int i = 0; i < chatDataWorld.Count;i++)
                {
                    if (chd.chatData.guid == chatDataWorld[i].chatData.guid 
                        && chd.chatData.time == chatDataWorld[i].chatData.time
                        && chd.chatData.message == chatDataWorld[i].chatData.message)
                    {
                        chatDataWorld[i] = chd;
                        break;
                    }
                }
                break;
            case ChatType.TEAM:
                for (int i = 0; i < chatDataTeam.Count; i++)
                {
                    if (chd.chatData.guid == chatDataTeam[i].chatData.guid
                        && chd.chatData.time == chatDataTeam[i].chatData.time
                        && chd.chatData.message == chatDataTeam[i].chatData.message)
                    {
                        chatDataTeam[i] = chd;
                        break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Insert-or-replace keyed by event id, so a later translation for the same event overwrites
    /// the earlier one.
    /// </summary>
    public void UpdateLegionTranslateData(string eventId,TranslateData td)
    {
        if (legionTranslateDataDic.ContainsKey(eventId))
        {
            legionTranslateDataDic[eventId] = td;
        }else
        {
            legionTranslateDataDic.Add(eventId, td);
        }
    }
    #endregion

    /// <summary>
	/// login callback
	/// </summary>
    public void gameLogin(object loginData, object dataExt = null)
    {
    }
	
	/// <summary>
	/// logut callback
	/// </summary>
    public void gameLogout()
    {
        // Stored data is cleared first, then the open conversation and the invite flag are reset.
        CleanChatData();
        _curPtpGuid = 0;
        isInvited = false;   


        chatTime = 0;
        reportTime = 0;
    }

    /// <summary>
    /// Empties all five stores; ClearChatWorldData also resets chatIdx, so ids restart at 1.
    /// </summary>
    public void CleanChatData()
    {
        ClearChatWorldData();
        ClearChatTeamData();
        ClearChatPTPData();
        ClearChatPTPID();
        ClearChatPTPNoticeID();
    }
	
	/// <summary>
	/// update chat data from network
	/// </summary>
	public void UpdateChatData(Chat chatData)
	{
        // The index is bumped before the entry is built, so each stored entry gets the incremented
        // value.
        chadIdxAdd();
        // New entries start untranslated; UpdateTranslateData later swaps in a copy that holds the
        // translation.
        ChatData data = new ChatData(chatIdx, chatData, null, false, chatData.type);
        // A type other than WORLD, TEAM or PTP still uses up an index but stores nothing and
        // broadcasts nothing.
        switch (chatData.type)
		{
		case ChatType.WORLD:
			chatDataWorld.Add(data);
			// Caps world history at 20: adding the 21st message drops the oldest at index 0, so
			// the list keeps the most recent 20. The team and PTP lists have no such cap.
			if (chatDataWorld.Count > 20) 
			{
				chatDataWorld.RemoveAt(0);
			}	
			Messenger.Broadcast(GameEvents.EVT_CHAT_UPDATE_WORLD.ToString(), false);
			break;
		case ChatType.TEAM:
			chatDataTeam.Add(data);
			// The team event carries the sender's guid.
			Messenger.Broadcast<long>(GameEvents.EVT_CHAT_UPDATE_TEAM.ToString(), chatData.guid, false);
			break;
        case ChatType.PTP:
			// store player id
			// player itself receive or send
			long guidid = 0;
            string guidname = string.Empty;
            long militray = 0;
			// Conversations are keyed by the other player. If the local user sent the message, the
			// key is the target, so the user's own lines file under the partner. If the user
			// received it, the key is the sender, who is also marked unread.
			if (chatData.guid == Player.instance.user.id)
			{
				// player send chat only
				guidid = chatData.targetid;
                guidname = chatData.targetname;
                // AddToPTPIdList keeps the rank of a partner already listed, so this value only
                // sticks when the partner is new to the list.
                militray = -2;
            }
			else
			{
				// player receive chat, store guid
				guidid = chatData.guid;
                guidname = chatData.name;
                militray = chatData.militaryrank;
                AddPTPNoticeID(guidid);
            }
			// update PTP data
			if (chatDataPTP.ContainsKey (guidid))
			{
				chatDataPTP[guidid].Add(data);
			}
			else
			{
				// not exist, add data
				chatDataPTP.Add (guidid, new List<ChatData>(){data});
			}
			
			// update player id to open same player's ptp window
			if (PtpGuid == 0)
			{
				PtpGuid = guidid;
			}
            // Moves the partner to the end of the partner list, the most-recent position.
            AddToPTPIdList(new PtpPlayerItemData(guidid, guidname, militray)); 
			Messenger.Broadcast<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), guidid, false);
			break;
		}
	}

    #region 拿聊天数据

    // get world chat data list
    public List<ChatData> GetWorldChatData()
    {
        // Returns the stored list itself, so the caller sees later adds and removals.
        return chatDataWorld;
    }
    // get team chat data list
    public List<ChatData> GetTeamChatData()
    {
        return chatDataTeam;
    }
    // get ptp chat data list
    public List<ChatData> GetPTPChatData(long id)
    {
        // Gives null when no messages have been stored for that partner.
        if (chatDataPTP != null && chatDataPTP.ContainsKey(id))
        {
            return chatDataPTP[id];
        }
        else
        {
            return null;
        }
    }


    #region PTP红点 --更新对象列表
    // 检查当前玩家是否没有点击过聊得消息
    public bool IsPTPNoticeID(long guid)
    {
        // True from the first message received from guid until RemovePTPNoticeID is called for it.
        return ptpNoticeIdList.Contains(guid);
    }
    public bool IsPTPNotice()
    {
        // True while any partner has unread private messages.
        return ptpNoticeIdList.Count != 0;
    }

    #endregion

    /// <summary>
    /// get current PTP player ID list
    /// </summary>
    public PtpPlayerItemData[] GetPTPIdList()
    {
        // A copy in oldest-first order; changing the array does not change the list.
        return ptpIdList.ToArray();
    }

    /// <summary>
    /// Moves or adds a partner to the end of the list and trims it to the configured size. An
    /// existing entry is removed and its rank carried into ptp. Example with a limit of 3 and list
    /// [A,B,C]: a message from B gives [A,C,B]; then one from D gives [A,C,B,D], and A is dropped
    /// to leave [C,B,D]. Only one entry is trimmed per call.
    /// </summary>
    public void AddToPTPIdList(PtpPlayerItemData ptp)
    {
        int idx = -1;
        for(int i=0;i<ptpIdList.Count;i++)
        {
            if (ptpIdList[i].guid == ptp.guid)
            {
                idx = i;
                break;
            }
        }
        if (idx != -1)
        {
            long lastMilitray = ptpIdList[idx].militray;
            ptpIdList.RemoveAt(idx);
            ptp.militray = lastMilitray;
        }
        ptpIdList.Add(ptp);
        int PtpChatCount = DataAccessor.instance.configGetData().dtcGetPtpChatCount();
        if (ptpIdList.Count > PtpChatCount)
        {
            ptpIdList.RemoveAt(0);
        }
    }

    /// <summary>
    /// 添加PTPID
    /// </summary>
    public void AddPTPNoticeID(long guid)
    {
        // Keeps each guid at most once.
        if (!ptpNoticeIdList.Contains(guid))
        {
            ptpNoticeIdList.Add(guid);
        }
    }

    /// <summary>
    /// 移除PTPID
    /// </summary>
    public void RemovePTPNoticeID(long guid)
    {
        if (ptpNoticeIdList.Contains(guid))
        {
            ptpNoticeIdList.Remove(guid);
        }
    }
    #endregion

    #region 清理聊天数据

    // clear world chat data
    public void ClearChatWorldData()
    {
        // Resets the shared index with the world list, so ids restart even though the team and PTP
        // stores are cleared separately.
        chatDataWorld.Clear();
        chatIdx = 0;
    }

    // clear team chat data
    public void ClearChatTeamData()
    {
        chatDataTeam.Clear();
    }

    // clear PTP chat data
    public void ClearChatPTPData()
    {
        chatDataPTP.Clear();
    }

    // clear PTP player ID list
    public void ClearChatPTPID()
    {
        ptpIdList.Clear();
    }

    /// <summary>
    /// clear ptpFlags
    /// </summary>
    public void ClearChatPTPNoticeID()
    {
        ptpNoticeIdList.Clear();
    }

    #endregion

    /// <summary>
    /// 拿到世界聊的最后一条
    /// </summary>
    public ChatData getLastWorldChatData()
    {
        // Null when there is no world message yet.
        if (chatDataWorld.Count == 0)
        {
            return null;
        }
        return chatDataWorld[chatDataWorld.Count - 1];
    }

    /// <summary>
    /// 拿到世界聊的倒数第二条
    /// </summary>
    public ChatData getLastSecondWorldChatData()
    {
        // Null unless at least two world messages are stored.
        if (chatDataWorld.Count < 2)
            return null;
        return chatDataWorld[chatDataWorld.Count - 2];
    }

    /// <summary>
	/// Sevs the chat channel request.
	/// </summary>
	/// <param name="msg">聊天内容</param>
	/// <param name="type">频道类型（直接调用ChatType里的对应类型）</param>
    /// <param name="extra">频道所对应的接受者ID，训练村时是被请求军团ID（ChatType.PTP 时必须）</param>
    public void sevChatChannelRequest(string msg, int type ,string extra = null)
	{
		// Builds the request with the next sequence number from GameNet and sends it; nothing is
		// stored locally, and the message appears only when the server echoes it back through
		// sevChatReceiveResponse.
		Logger.Log("<---sevChatChannelRequest");
		ChatChannelRequest requestBody = new ChatChannelRequest();
		requestBody.requestBase = new RequestBase();
		requestBody.requestBase.act = Commands.CHAT_CHANNEL_REQUEST;
		requestBody.requestBase.seq 	= GameNet.instance.SvcGetRequestSeq();
		requestBody.@params = new ChatChannelRequest.Params();
		requestBody.@params.message = msg;
		requestBody.@params.type = type;
        // extra (the receiver id, needed for PTP) is sent only when it is non-empty.
        if(!string.IsNullOrEmpty( extra))
        {
            requestBody.@params.extra = extra;

        }

        GameNet.instance.SvcNetSend(Commands.CHAT_CHANNEL_REQUEST, (object)requestBody);
	}
	
	/// <summary>
	/// Sevs the chat receive response.
	/// </summary>
    public static void sevChatReceiveResponse(byte[] datas)
	{
        Logger.Log("--->sevChatReceiveResponse");
        ChatReceiveResponse response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            // The server time is passed to NetResponseBase before the status code is checked.
            response = ps.Deserialize(ms, null, typeof(ChatReceiveResponse)) as ChatReceiveResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            switch (response.responseBase.code)
            {
                case ProConfig.SUCCEED_STATUS:
                    // update chat data
                    Player.instance.chatHandle.UpdateChatData(response.data.chat);


                    // Quest progress that came with the chat reply is forwarded.
                    if (null != response.responseBase.change && null != response.responseBase.change.quest)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }

                    // When the echoed message is the local user's own world message,
                    // EVT_AGAIN_SEND is broadcast.
                    if (Player.instance != null && Player.instance.user != null && response.data != null && response.data.chat.guid == Player.instance.user.id && response.data.chat.type == ChatType.WORLD)
                    {
                        Messenger.Broadcast(GameEvents.EVT_AGAIN_SEND.ToString(), false);
                    }
                    break;
                default:
                    // On a failure code nothing is stored; the error is handed to
                    // hlpResponseError.
                    HelperUtils.hlpResponseError(response.responseBase);
                    break;
            }
        }
		
	}
	
	/// <summary>
	/// Sevs the chat report request.
	/// </summary>
    public void sevChatReportRequest(long guid,int type, string content)
	{
		// Sends a report on player guid with a type and content; nothing here waits for a reply.
		Logger.Log("<---sevChatReportRequest");
		ChatReportRequest requestBody = new ChatReportRequest();
		requestBody.requestBase = new RequestBase();
		requestBody.requestBase.act = Commands.CHAT_REPORT_REQUEST;
		requestBody.requestBase.seq 	= GameNet.instance.SvcGetRequestSeq();
		requestBody.@params = new ChatReportRequest.Params();
		requestBody.@params.target = guid;
		requestBody.@params.type = type;
        requestBody.@params.content = content;
        GameNet.instance.SvcNetSend(Commands.CHAT_REPORT_REQUEST, (object)requestBody);
	}


    /// <summary>
    /// Turns a platform notice into a system Chat with a localized sender name and message, and
    /// stores it through UpdateChatData like any other message.
    /// </summary>
    public static void sevPlatformNoticeBroadcast(byte[] datas)
    {
        PlatformNoticeBroadcast response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(PlatformNoticeBroadcast)) as PlatformNoticeBroadcast;
            Chat tmpChat = new Chat();
            // Every notice gets guid 0 and time 0, so UpdateTranslateData can tell two notices
            // apart only by their text.
            tmpChat.guid = 0;
            tmpChat.name = Localization.Get("ui_notice_name_sys");
            tmpChat.message = Localization.Get(response.notice);
            tmpChat.time = 0;
            Player.instance.chatHandle.UpdateChatData(tmpChat);
        }
    }

    public static void sevGameNoticeBroadcast(byte[] datas)
    {
        GameNoticeBroadcast response;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(GameNoticeBroadcast)) as GameNoticeBroadcast;
            Chat tmpChat = new Chat();
            tmpChat.guid = 0;
            tmpChat.name = Localization.Get("ui_notice_name_game");
            // The notice id goes through Localization.Get twice, and the result is used as a
            // format string whose placeholders are filled from response.notice.
            tmpChat.message = string.Format(Localization.Get(Localization.Get(response.noticeid)), response.notice.ToArray());
            tmpChat.time = 0;
            Player.instance.chatHandle.UpdateChatData(tmpChat);
        }
    }
}
