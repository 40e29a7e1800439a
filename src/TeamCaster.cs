/*
 * Holds the client-side state of a player's team and drives the team protocol. The state is the
 * member list, the ready set, the leader id, the requested team and queue, and the room type.
 * Request methods build a message with a fresh sequence number and send it through GameNet, while
 * static handlers decode server replies and broadcasts and apply them to
 * Player.instance.teamHandle. Changes reach the UI through Messenger events and window calls.
 * After login, TeamExist sends one existence check; a positive reply in the garage leads through
 * the add-team request, the add reply and the team-info request to teamUpdate and teamNew, with
 * the static isRevert flag marking that reconnect path. When a match starts, one static coroutine
 * waits for room server data and then re-sends a distribute request a limited number of times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// 组队载体.
/// </summary>
public class TeamCaster : ICaster
{
    /// <summary>
    /// Current team members in server order; teamNew or a forced teamUpdate replaces the whole
    /// list, and teamAdd and teamLeave(long) edit one entry at a time.
    /// </summary>
    private List<QueueUser> teamMembers = new List<QueueUser>();
    /// <summary>
    /// Ids of members marked ready; memberPrepare keeps it in step with the server's list, and
    /// teamLeave(long) trims it when a member leaves.
    /// </summary>
    private List<long> prepareGUIDs = new List<long>();

    /// <summary>
    /// Queue value sent with team-info requests; it is set when joining or reconnecting and
    /// overwritten from the team-info reply.
    /// </summary>
    private long requireQueue_;
    /// <summary>
    /// Team id sent in team-info, leave, kick and prepare requests; it is empty when no team is
    /// held.
    /// </summary>
    private string requireTeamId_ = string.Empty;
    /// <summary>
    /// Room type id. It is the text before the first '.' of the create request's type, or the room
    /// field of a team-info reply, and it is sent with invites and random-user requests.
    /// </summary>
    private string curRoomId_ = string.Empty;
    /// <summary>
    /// Room big type that travels with curRoomId_ in invite and random-user requests.
    /// </summary>
    private string curRoomBigType_ = string.Empty;

    /// <summary>
    /// Big type taken from an invite notice or a team-exist reply and sent in the next add-team
    /// request; it is cleared once that request succeeds.
    /// </summary>
    public string InviteBigType;

    #region 属性

    public string requireTeamId
    {
        get
        {
            return this.requireTeamId_;
        }
    }

    public string roomId
    {
        get
        {
            return this.curRoomId_;
        }
    }

    public string roomBigType
    {
        get
        {
            return this.curRoomBigType_;
        }
    }

    /// <summary>
    /// 某个玩家是否准备.
    /// </summary>
    /// <param name="guid">玩家ID.</param>
    public bool isPrepare(long guid)
    {
        return this.prepareGUIDs.Contains(guid);
    }

    /// <summary>
    /// 队伍是否全部准备.
    /// </summary>
    public bool isAllPrepare()
    {
        // Starts true, so a team with no members counts as all ready; the first member missing
        // from prepareGUIDs ends the scan with false.
        var bIsPrepare = true;

        for(var i = 0; i < this.teamMembers.Count; i++) {
            if(!this.isPrepare(this.teamMembers[i].guid)) {
                bIsPrepare = false;
                break;
            }
        }

        return bIsPrepare;
    }

    /// <summary>
    /// Makes prepareGUIDs equal to guids and raises EVT_FOUCE_STATE_UPDATE once for each id whose
    /// state changes, with true for newly ready ids and false for ids no longer ready. Example:
    /// prepareGUIDs {1, 2} and guids {2, 3} add 3 with true, then remove 1 with false, leaving {2,
    /// 3}.
    /// </summary>
    public void memberPrepare(List<long> guids, bool isClean = false)
    {
        // With isClean the old set is dropped first, so no false events are raised for ids that
        // were ready before; the team-info reply uses this for a full reset.
        if(isClean) {
            this.prepareGUIDs.Clear();
        }

        long guid = 0;

        for(var i = 0; i < guids.Count; i++) {
            guid = guids[i];

            // Ids already ready are skipped, so an id repeated in guids adds one entry and raises
            // one event.
            if(!this.prepareGUIDs.Contains(guid)) {
                this.prepareGUIDs.Add(guid);

                Messenger.Broadcast<long, bool>(GameEvents.EVT_FOUCE_STATE_UPDATE.ToString(), guid, true, false);
            }
        }

        for(var j = 0; j < this.prepareGUIDs.Count; j++) {
            guid = this.prepareGUIDs[j];

            // Remove takes out the first entry equal to guid, which is the one at index j. The j--
            // step makes the loop read the entry that shifted into index j instead of skipping it.
            if(!guids.Contains(guid)) {
                this.prepareGUIDs.Remove(guid);
                j--;

                Messenger.Broadcast<long, bool>(GameEvents.EVT_FOUCE_STATE_UPDATE.ToString(), guid, false, false);
            }
        }
    }

    /// <summary>
    /// 获取队内成员.
    /// </summary>
    public QueueUser[] teamGetMembers()
    {
        // ToArray returns a new array, so callers can keep or change it without touching the
        // stored list.
        return this.teamMembers.ToArray();
    }

    /// <summary>
    /// 某个玩家是否是队内成员.
    /// </summary>
    /// <param name="guid">ID.</param>
    public bool teamGetIsInQueue(long guid)
    {
        var bIsIn = false;

        // Linear scan by guid; an empty team returns false.
        for(var i = 0; i < this.teamMembers.Count; i++) {
            if(this.teamMembers[i].guid == guid) {
                bIsIn = true;
                break;
            }
        }

        return bIsIn;
    }

    /// <summary>
    /// Leader id of the held team. A value of 0 means no team, and teamClean, teamLeave(bool) and
    /// teamUpdate use it as the test for whether a team exists.
    /// </summary>
    private long leaderId_;

    /// <summary>
    /// 当前队长id.
    /// </summary>
    public long leader
    {
        get
        {
            return this.leaderId_;
        }
    }

    /// <summary>
    /// Called by the leader-change notice; only the id changes, while members and ready state stay
    /// as they are.
    /// </summary>
    public void SetLeader(long guid)
    {
        this.leaderId_ = guid;
    }
    #endregion
    /// <summary>
    /// Static flag for the reconnect path. TeamExist sets it before the existence check, teamNew
    /// clears it after opening the team window, and each failure reply on that path clears it.
    /// </summary>
    public static bool isRevert = false;
    /// <summary>
    /// Time.time when the match broadcast arrived; it is 0 when no match is pending.
    /// </summary>
    public static float matchStartTime = 0f;

    /// <summary>
    /// Re-arms the one-time team existence check for this login, clears the match start time and
    /// stops any running distribute wait.
    /// </summary>
    public void gameLogin(object loginData, object dataExt = null)
    {
        this.IsNeedCheckTeamExist = true;
        matchStartTime = 0;

        if(handleWaitDistributeInfo != null) {
            GameManager.instance.StopCoroutine(handleWaitDistributeInfo);
            handleWaitDistributeInfo = null;
        }
    }

    public void gameLogout()
    {
        // The distribute wait is stopped before team state is cleared, so the coroutine stops
        // polling the room handle and sending requests after logout.
        if(handleWaitDistributeInfo != null) {
            GameManager.instance.StopCoroutine(handleWaitDistributeInfo);
            handleWaitDistributeInfo = null;
        }

        this.teamClean(false);
    }

    /// <summary>
    /// Set when the team is part of a tutorial. teamNew then removes the tutorial canvas and
    /// notices and passes the flag to the team window, and teamLeave(bool) clears it.
    /// </summary>
    public bool isCurTur = false;
    /// <summary>
    /// Read by the disband notice to choose the closeUI argument for a leader; that notice resets
    /// it to false.
    /// </summary>
    public bool initiativeHost = false;
    public int IsGoGar = 0;
    public bool isJoinTeam = false;

    /// <summary>
    /// 清理数据.
    /// </summary>
    public void teamClean(bool isinroom)
    {
        // Runs only while a leader id is held, so a second call does nothing. It resets ids,
        // members, the ready list, successlist, the reconnect flag, the player's team field and
        // team chat; isinroom true leaves the team, inform and chat windows open.
        if(this.leaderId_ != 0) {
            matchStartTime = 0;
            this.leaderId_ = 0;
            this.requireTeamId_ = string.Empty;
            this.requireQueue_ = 0;

            this.curRoomId_ = string.Empty;

            this.teamMembers.Clear();
            this.prepareGUIDs.Clear();

            successlist.Clear();
            isRevert = false;

            // The player's team field and team chat are only cleared when a user object exists.
            if(Player.instance.user != null) {
                Player.instance.user.team = string.Empty;
                Player.instance.chatHandle.ClearChatTeamData();
            }

            Logger.Log("[Team] Clean 0000000000000", "white");
            if(!isinroom) {
                UIManager.UIMCloseWindow("FormTeamWindow");

                if(UIManager.UIMIsOpened("InformWindow")) {
                    UIManager.UIMCloseWindow("InformWindow");
                }

                if(UIManager.UIMIsOpened("ChatWindow")) {
                    UIManager.UIMCloseWindow("ChatWindow");
                }
            }
        }
    }

    /// <summary>
    /// 自己是否为队长.
    /// </summary>
    public bool isLeader()
    {
        // Compares against the player's own id; while no team is held leaderId_ is 0, so the
        // result is false for any nonzero own id.
        return Player.instance.user.id == this.leaderId_;
    }
    #region 本地处理

    /// <summary>
    /// True after each login; TeamExist sets it to false, so the existence check is sent at most
    /// once per login.
    /// </summary>
    public bool IsNeedCheckTeamExist = true;
    /// <summary>
    /// Last team id passed to teamNew; teamClean does not clear it.
    /// </summary>
    public string lastTeamId = string.Empty;

    public void TeamExist()
    {
        // Only a saved team with a nonzero queue triggers the server check; a saved team with
        // queue 0 is discarded locally.
        if(this.IsNeedCheckTeamExist) {
            this.IsNeedCheckTeamExist = false;
            if(Player.instance.user.team != string.Empty) {
                if(Player.instance.user.queue != 0) {
                    isRevert = true;
                    sevTeamExistCheckRequest();
                } else {
                    Player.instance.user.team = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// 组队断线重连.
    /// </summary>
    public void teamRevert(string addtype = null)
    {
        // Records the saved team and queue as the requested ones before sending, so later
        // team-info requests and the failure check in sevGetTeamInfoResponse refer to them.
        this.requireTeamId_ = Player.instance.user.team;
        this.requireQueue_ = Player.instance.user.queue;

        // addtype is the room type from the existence reply and is sent as the add request's
        // roomtype.
        Player.instance.teamHandle.sevAddTeamRequest(Player.instance.user.team, Player.instance.user.queue, addtype);
    }

    /// <summary>
    /// 新增团队.
    /// </summary>
    public void teamNew(long leaderId, string teamId, List<QueueUser> members)
    {
        // The team id is also stored on the player, so sevGetTeamInfoResponse and
        // sevInviteTeamNotice treat the player as in a team.
        this.lastTeamId = teamId;
        Player.instance.user.team = teamId;

        this.requireTeamId_ = teamId;
        this.requireQueue_ = 0;

        this.leaderId_ = leaderId;
        this.teamMembers.Clear();
        this.teamMembers.AddRange(members);

        // In a tutorial, the tutorial canvas and its notices are removed before the team window
        // opens.
        if(this.isCurTur) {
            TurManger.instance.DestoryLastCanvas();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
        }

        Logger.Log("[Team] members = " + members.Count, "white");

        // On the reconnect path every member opens the window through the event, and the flag is
        // consumed. Otherwise only the leader opens it directly with isHost and the tutorial flag,
        // and other members use the event.
        if(isRevert) {
            Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), "FormTeamWindow");
            isRevert = false;
        } else {
            if(!this.isLeader()) {
                Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), "FormTeamWindow");
            } else {
                var isCurTut = this.isCurTur;
                UIManager.UIMShowWindow("FormTeamWindow", new Dictionary<string, object>()
                {
                    {
                        "isHost",
                        this.isLeader()
                    }
                }, openCallback: null, isTur: isCurTut);
            }
        }
    }

    /// <summary>
    /// 团队信息更新.
    /// </summary>
    public void teamUpdate(long leaderId, string teamid, List<QueueUser> members, bool isFocusAll)
    {
        // The room handle gets the member list on every update, before the team check.
        Player.instance.roomHandle.QueueUserUpdate(members);
        // When no team is held yet and the reply names a leader, the update is treated as a new
        // team and teamNew opens the window; no EVT_FORM_LIST is raised on this path.
        if(this.leaderId_ == 0 && leaderId != 0) {
            this.teamNew(leaderId, teamid, members);
        } else {
            // Without isFocusAll the held leader and members stay unchanged, but EVT_FORM_LIST is
            // still raised.
            if(isFocusAll) {
                this.leaderId_ = leaderId;
                this.teamMembers.Clear();
                this.teamMembers.AddRange(members);
            } else {
                //不同步.
            }

            Messenger.Broadcast(GameEvents.EVT_FORM_LIST.ToString());
        }
    }

    /// <summary>
    /// 成员加入团队.
    /// </summary>
    public void teamAdd(QueueUser user)
    {
        // A member already in the list is replaced in place without an event; only a new member is
        // appended and raises EVT_FORM_LIST.
        var IsExist = false;

        for(var i = 0; i < this.teamMembers.Count; i++) {
            if(this.teamMembers[i].guid == user.guid) {
                IsExist = true;
                this.teamMembers[i] = user;
                break;
            }
        }

        if(!IsExist) {
            this.teamMembers.Add(user);
            Logger.Log("Team add -> id = " + user.guid + "  teamMembers = " + this.teamMembers.Count, "white");
            Messenger.Broadcast(GameEvents.EVT_FORM_LIST.ToString());
        }
    }

    /// <summary>
    /// 退出团队.
    /// </summary>
    public void teamLeave(long guid)
    {
        // Removes only the first member with this id. That id is also cleared from the ready list
        // and successlist before the list, leave and timer events are raised; an unknown id does
        // nothing.
        for(var i = 0; i < this.teamMembers.Count; i++) {
            if(this.teamMembers[i].guid == guid) {
                this.teamMembers.RemoveAt(i);

                if(prepareGUIDs.Contains(guid)) {
                    prepareGUIDs.Remove(guid);
                }

                Logger.Log("Team leave -> id = " + guid + " teamMembers = " + this.teamMembers.Count, "white");

                if(Player.instance.teamHandle.successlist.Contains(guid)) {
                    Player.instance.teamHandle.successlist.Remove(guid);
                }

                Messenger.Broadcast(GameEvents.EVT_FORM_LIST.ToString());
                Messenger.Broadcast<long>(GameEvents.EVT_MEMBER_LEAVE.ToString(), guid);
                Messenger.Broadcast<long>(GameEvents.EVT_REMOVE_TIME.ToString(), guid);
                break;
            }
        }
    }

    /// <summary>
    /// 离开组队.
    /// </summary>
    public void teamLeave(bool closeUI)
    {
        // Without a held team there is nothing to leave, so the tutorial flag and the windows are
        // left alone.
        if(this.leaderId_ == 0) {
            return;
        }

        if(this.isCurTur) {
            this.isCurTur = false;
        }

        // teamClean(false) clears all team state while a leader id is held, including the team,
        // inform and chat windows.
        this.teamClean(false);

        // With closeUI the team window is closed here, and the inform and chat windows only if
        // they are open.
        if(closeUI) {
            UIManager.UIMCloseWindow("FormTeamWindow");

            if(UIManager.UIMIsOpened("InformWindow")) {
                UIManager.UIMCloseWindow("InformWindow");
            }

            if(UIManager.UIMIsOpened("ChatWindow")) {
                UIManager.UIMCloseWindow("ChatWindow");
            }
        }
    }

    #endregion
    #region 等待分配相关.

    /// <summary>
    /// 等待分配超时协程.
    /// </summary>
    static Coroutine handleWaitDistributeInfo;

    /// <summary>
    /// Ids from the last online-state request. The response resets each of them to state 0 before
    /// applying the reply, so a reply is always matched against the most recent request's ids.
    /// </summary>
    public static List<long> guid = new List<long>();

    /// <summary>
    /// 等待分配数据.
    /// </summary>
    public static void sWaitDistributeInfo()
    {
        Logger.Log("sWaitDistributeInfo....", "yellow");

        // Any running wait is stopped first, so at most one wait coroutine runs; the handle is
        // static and shared by all instances.
        if(handleWaitDistributeInfo != null) {
            GameManager.instance.StopCoroutine(handleWaitDistributeInfo);
        }

        // The coroutine runs on GameManager.instance, so it keeps running regardless of which
        // windows are open.
        handleWaitDistributeInfo = GameManager.instance.StartCoroutine(waitDistributeInfo());
    }

    /// <summary>
    /// 停止等待分配数据.
    /// </summary>
    public static void sStopWaitDistributeInfo()
    {
        // Nulling the handle after stopping lets later start, stop and login calls see that no
        // wait is running.
        if(handleWaitDistributeInfo != null) {
            GameManager.instance.StopCoroutine(handleWaitDistributeInfo);
            handleWaitDistributeInfo = null;
        }
    }

    private static IEnumerator waitDistributeInfo()
    {
        // Both limits come from the config data: a deadline for passive waiting, plus the retry
        // interval and retry count.
        var dataConfig = DataAccessor.instance.getData<DataConfig>("config");
        var tri = dataConfig.dtcGetTimeoutRequestIntervals();
        // Phase one checks once per second until Time.time reaches the deadline, and ends without
        // sending any request if room server data arrives.
        var waitTime = Time.time + dataConfig.dtcGetTeamDistributeFinal();

        // One WaitForSeconds object is reused for every one-second step.
        var wait1s = new WaitForSeconds(1f);

        while(Time.time < waitTime) {
            if(Player.instance.roomHandle.hasRoomServer()) {
                yield break;
            }

            yield return wait1s;
        }

        // Phase two polls every 0.5 s for up to DistributeInfoRequestAttemptTime, then sends a
        // distribute request if there is still no room. It stops after
        // DistributeInfoRequestAttemptCount requests. Example: time 2 and count 3 give four polls
        // and a request, repeated, ending after the third request or as soon as the room appears.
        var curAttemptCount = 0;

        Logger.Log("waitDistributeInfo.... " + Player.instance.roomHandle.hasRoomServer(), "yellow");

        var hasRoom = Player.instance.roomHandle.hasRoomServer();

        while(!hasRoom) {
            var curWaitTime = 0.0f;

            while(!hasRoom && curWaitTime < tri.DistributeInfoRequestAttemptTime) {
                yield return new WaitForSeconds(0.5f);

                curWaitTime += 0.5f;

                hasRoom = Player.instance.roomHandle.hasRoomServer();
            }

            // Checked again after the inner loop, so a room that arrives exactly at the end of the
            // interval skips the request.
            hasRoom = Player.instance.roomHandle.hasRoomServer();

            if(!hasRoom) {
                Logger.Log("DistributeInfo AttemptCount.... " + curAttemptCount, "yellow");
                curAttemptCount++;

                // 多次请求
                Player.instance.teamHandle.sevDistributeInfoRequest();

                // A count of 0 or 1 still sends one request before leaving the loop, because the
                // counter is raised before this test.
                if(curAttemptCount >= tri.DistributeInfoRequestAttemptCount) {
                    break;
                }
            } else {
                break;
            }
        }

        // Clearing the handle marks the wait as finished for sStopWaitDistributeInfo and
        // gameLogin.
        TeamCaster.handleWaitDistributeInfo = null;
    }

    #endregion
    #region 建立组队请求

    /// <summary>
    /// 创建组队.
    /// </summary>
    public void sevCreateTeamRequest(string type, string bigtype)
    {
        Logger.Log("<---sevCreateTeamRequest", "white");
        CreateTeamRequest bt = new CreateTeamRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.CREATE_TEAM_REQUEST;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new CreateTeamRequest.Params();
        bt.@params.type = type;
        bt.@params.bigtype = bigtype;

        // The room id is recorded locally when the request is sent, not when the reply arrives. It
        // is the text before the first '.' of type: "3.1" gives "3", and a type without '.' is
        // kept whole.
        this.curRoomId_ = type.Split('.')[0];
        this.curRoomBigType_ = bigtype;

        Logger.Log(string.Format(" roomtype = {0}, roomid = {1} ", bigtype, type), "red");

        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 创建组队响应.
    /// </summary>
    public static void sevCreateTeamResponse(byte[] datas)
    {
        Logger.Log("--->sevCreateTeamResponse", "white");

        CreateTeamResponse response = null;

        // Each handler decodes the bytes into its message type with ProtocolSerializer, inside a
        // using block that disposes the stream.
        var ps = new ProtocolSerializer();
        using(var ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(CreateTeamResponse)) as CreateTeamResponse;

            // The reply time is passed to NetResponseBase before any other handling, as in the
            // other response handlers.
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            // The inform window is closed whatever the result code.
            UIManager.UIMCloseWindow("InformWindow");

            Logger.Log(string.Format("CreateTeamResponse ====== {0}", response.responseBase.code), "red");

            // Code 1 is success. The creator id becomes the leader, so teamNew opens the window as
            // host for the creating player; other codes report the error.
            if(response.responseBase.code == 1) {
                Player.instance.teamHandle.teamNew(response.data.create, response.data.teamid, response.data.users);
            } else {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// 登录后判断组队是否存在请求协议.
    /// </summary>
    public void sevTeamExistCheckRequest()
    {
        // Sent from TeamExist at most once per login, with only the base fields.
        Logger.Log("<---sevTeamExistCheckRequest", "white");
        TeamExistCheckRequest bt = new TeamExistCheckRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.TEAM_EXIST_CHECK_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 登录后判断组队是否存在响应协议.
    /// </summary>
    public static void sevTeamExistResponse(byte[] datas)
    {
        Logger.Log("--->sevTeamExistResponse", "white");
        TeamExistResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(TeamExistResponse)) as TeamExistResponse;
            // The reconnect continues only when the server still has a team and the garage panel
            // is the top UI; otherwise the saved team is dropped and the reconnect flag is
            // cleared.
            if(response.teamid.Length > 0) {
                var curTopUI = UIManager.UIMGetCurrentTopUI(isOnlyWindow: false);
                if(curTopUI != null && curTopUI.name == "GaragePanel") {
                    Player.instance.teamHandle.InviteBigType = response.bigtype;
                    Player.instance.teamHandle.teamRevert(response.type);
                } else {
                    //还原
                    isRevert = false;
                    Player.instance.user.team = string.Empty;
                }
            } else {
                //还原
                isRevert = false;
                Player.instance.user.team = string.Empty;
            }
        }
    }

    /// <summary>
    /// 获取组队信息.
    /// </summary>
    public void sevGetTeamInfoRequest()
    {
        // Sends the requested team id and queue; sevAddTeamResponse calls this after a successful
        // add.
        Logger.Log("<---sevGetTeamInfoRequest requireTeamId = " + this.requireTeamId_ + " requireQueued_ = " + this.requireQueue_, "white");
        GetTeamInfoRequest bt = new GetTeamInfoRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.GET_TEAM_INFO_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new GetTeamInfoRequest.Params();
        bt.@params.team = Player.instance.teamHandle.requireTeamId;
        bt.@params.queue = this.requireQueue_;
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 获取组队信息.
    /// </summary>
    public static void sevGetTeamInfoResponse(byte[] datas)
    {
        Logger.Log("--->sevGetTeamInfoResponse", "white");
        GetTeamInfoResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(GetTeamInfoResponse)) as GetTeamInfoResponse;


            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("GetTeamInfoResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                // A successful reply overwrites the requested queue, team id, ready list (with a
                // full reset), room id and big type before teamUpdate. Handlers raised from
                // teamUpdate therefore see the new values.
                Player.instance.teamHandle.requireQueue_ = response.data.queue;
                Player.instance.teamHandle.requireTeamId_ = response.data.teamid;

                Player.instance.teamHandle.memberPrepare(response.data.prepare, true);

                Player.instance.teamHandle.curRoomId_ = response.data.room;
                Player.instance.teamHandle.curRoomBigType_ = response.data.bigtype;

                // isFocusAll true makes an existing team take the reply's leader and members.
                Player.instance.teamHandle.teamUpdate(response.data.create, response.data.teamid, response.data.users, true);
            } else {
                //还原
                isRevert = false;

                // When the failed request was for the player's saved team, the reconnect failed,
                // and the saved team is dropped without an error message; other failures report
                // the error.
                if(Player.instance.teamHandle.requireTeamId == Player.instance.user.team) {
                    //用户组队断线重连数据错误
                    Player.instance.user.team = string.Empty;
                } else {
                    HelperUtils.hlpResponseError(response.responseBase);
                }
            }

        }
    }

    /// <summary>
    /// Ids of members who joined through QueueAddTeamBroadcast; teamClean clears it and
    /// teamLeave(long) trims it.
    /// </summary>
    public List<long> successlist = new List<long>();

    /// <summary>
    /// 添加组队.
    /// </summary>
    public void sevAddTeamRequest(string team, long queue, string roomtype = null)
    {
        Logger.Log("<---sevAddTeamRequest", "white");
        // The send is wrapped so it can run now or after the player confirms the high-ping
        // warning; requireTeamId_ and requireQueue_ change only when it actually runs.
        Callback impAddTeamRequest = delegate()
        {
            this.requireTeamId_ = team;
            this.requireQueue_ = queue;

            AddTeamRequest bt = new AddTeamRequest();
            bt.requestBase = new RequestBase();
            bt.requestBase.act = Commands.ADD_TEAM_COMMAND;
            bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            bt.@params = new AddTeamRequest.Params();
            bt.@params.team = team;
            bt.@params.queue = queue;
            // roomtype is set only when a value is given, which the reconnect and invite paths do.
            if(!string.IsNullOrEmpty(roomtype)) {
                bt.@params.roomtype = roomtype; //断重连时有值
            }

            bt.@params.bigtype = Player.instance.teamHandle.InviteBigType;
            GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
        };

        //检测超时.
        if(GameNet.instance != null && GameNet.instance.getPing() > TankLoader.instance.ptConfig.netalert) {
            // When ping is above the configured alert level, a confirm window is shown. Confirming
            // sends the request; cancelling clears the reconnect flag and saved team and sends a
            // leave request for requireTeamId.
            UIManager.UIMShowInformWindow(
                Localization.Get("ui_ping_delay_tip"),
                Localization.Get("ui_makesure"),
                delegate ()
                {
                    impAddTeamRequest();
                },
                true,
                true,
                delegate ()
                {
                    isRevert = false;
                    //还原
                    Player.instance.user.team = string.Empty;
                    Player.instance.teamHandle.sevOutTeamRequest();
                }
            );
        } else {
            impAddTeamRequest();
        }
    }

    /// <summary>
    /// 添加组队响应.
    /// </summary>
    public static void sevAddTeamResponse(byte[] datas)
    {
        Logger.Log("--->sevAddTeamResponse", "white");
        AddTeamResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(AddTeamResponse)) as AddTeamResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("AddTeamResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                // On success the invite big type has been used and is cleared, and team details
                // are fetched next. On failure the reconnect state and saved team are reset
                // without an error message.
                Player.instance.teamHandle.InviteBigType = string.Empty;
                Player.instance.teamHandle.sevGetTeamInfoRequest();
            } else {
                //还原
                isRevert = false;
                Player.instance.user.team = string.Empty;
            }
        }
    }

    /// <summary>
    /// 退出队伍.
    /// </summary>
    public void sevOutTeamRequest()
    {
        Logger.Log("<---sevOutTeamRequest", "white");
        OutTeamRequest bt = new OutTeamRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.OUT_TEAM_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new OutTeamRequest.Params();
        bt.@params.teamid = Player.instance.teamHandle.requireTeamId;
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 退出队伍响应.
    /// </summary>
    public static void sevOutTeamResponse(byte[] datas)
    {
        Logger.Log("--->sevOutTeamResponse", "white");
        OutTeamResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(OutTeamResponse)) as OutTeamResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("OutTeamResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                if(response.responseBase.change != null) {
                }
            } else {
                HelperUtils.hlpResponseError(response.responseBase);
            }

            // The local team is cleared and the tutorial team-out event is raised for any reply
            // code, including errors.
            Player.instance.teamHandle.teamClean(false);

            Messenger.Broadcast(GameEvents.EVT_TUTORIAL_BATTLEOVER_TEAMOUT.ToString());
        }
    }

    /// <summary>
    /// Guid of the last invited player, reported by the invite reply. Because it is static, a
    /// second invite sent before the first reply overwrites it.
    /// </summary>
    public static long tmpId = 0;

    /// <summary>
    /// 邀请玩家加入组队.
    /// </summary>
    public void sevInviteTeamRequest(long guid)
    {
        Logger.Log("<---sevInviteTeamRequest", "white");
        tmpId = guid;
        InviteTeamRequest bt = new InviteTeamRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.INVITE_TEAM_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new InviteTeamRequest.Params();
        bt.@params.guid = guid;
        // The invite carries the room id and big type recorded by create or team-info.
        bt.@params.roomtype = this.roomId;
        bt.@params.bigtype = Player.instance.teamHandle.roomBigType;
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 邀请玩家加入组队响应.
    /// </summary>
    public static void sevInviteTeamResponse(byte[] datas)
    {
        Logger.Log("--->sevInviteTeamResponse", "white");
        InviteTeamResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(InviteTeamResponse)) as InviteTeamResponse;

            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("InviteTeamResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_text_invited"));
                Messenger.Broadcast<long>(GameEvents.EVT_FOUCE_SEND_INVITE_PLAYER.ToString(), tmpId);
            } else {
                // The failure text is looked up by a key built from the action number and the
                // result code; action 12 and code 5 give "function_12_5".
                var key = string.Format("function_{0}_{1}", (int)response.responseBase.act, response.responseBase.code);
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get(key));
            }
        }
    }

    /// <summary>
    /// 邀请玩家加入组队通知.
    /// </summary>
    public static void sevInviteTeamNotice(byte[] datas)
    {
        Logger.Log("--->sevInviteTeamNotice", "white");
        InviteTeamNotice response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(InviteTeamNotice)) as InviteTeamNotice;

            // The invite is ignored during a tutorial run, when a tutorial id is positive, or
            // before the garage panel is ready.
            if(!TurManger.instance.isTuring && TurManger.instance.GetCurTutorialID() <= 0 && GaragePanel.windowReady) {
                string costType = DataAccessor.instance.roomGetData().dtrGetRoomCostType(response.room);
                int roomCost = DataAccessor.instance.roomGetData().dtrGetRoomCost(response.room, response.bigtype);
                // The big type is stored at once, before the player answers, so a later add
                // request sends it.
                Player.instance.teamHandle.InviteBigType = response.bigtype;

                var isOpenedRechargeWindow = false;

                var topUI = UIManager.UIMGetCurrentTopUI(false);

                // With no top UI, or the sign-in window on top, no prompt is shown and the invite
                // is dropped.
                if(topUI == null || (topUI != null && topUI.name == "SignInDayWindow")) {
                    isOpenedRechargeWindow = true;
                }

                if(!isOpenedRechargeWindow) {
                    // isInvited stays true while the prompt is open and is reset when the player
                    // confirms or cancels.
                    ChatCaster.isInvited = true;
                    var content = string.Format(Localization.Get("ui_team_Invite"), response.name);

                    // The prompt appears only for a player with no team and no room.
                    if(Player.instance.user.team == string.Empty && Player.instance.roomHandle.roomId == null) {
                        UIManager.UIMShowInformWindow(
                            content,
                            Localization.Get("ui_makesure"),
                            delegate()
                        {
                            // On confirm, the room's cost type decides the check. Power and
                            // crystal compare the room cost with the player's amount and offer a
                            // purchase window when it is short; any other type checks the level
                            // limit. Passing the check runs TankUtils' equipment check, which
                            // wraps the add-team request.
                            switch(costType) {
                                case "power":

                                    if(roomCost > Player.instance.powerHandle.PorGetPower()) {
                                        UIManager.UIMShowInformWindow(
                                            Localization.Get("ui_invite_limit_topower"),
                                            Localization.Get("ui_makesure"),
                                            delegate()
                                        {
                                            UIManager.UIMShowWindow("BuyPowerMaxWindow");
                                        }, true, true);
                                    } else {
                                        TankUtils.tkuGoBattleLimitByUseEquip(delegate ()
                                        {
                                            Player.instance.teamHandle.sevAddTeamRequest(response.teamid, response.queue, response.room);
                                        });
                                    }

                                    break;
                                case "crystal":

                                    if(roomCost > Player.instance.eccHandle.eccGetValue("crystal")) {
                                        UIManager.UIMShowInformWindow(
                                            Localization.Get("ui_invite_limit_todd"),
                                            Localization.Get("ui_makesure"),
                                            delegate()
                                        {
                                            LuaFramework.Util.CallMethodP("LuaUIManager.Open", "RechargeWindow",
                                                new Dictionary<object, object>() { { "tabKey", "dd" } });
                                        }, true, true);
                                    } else {
                                        TankUtils.tkuGoBattleLimitByUseEquip(delegate ()
                                        {
                                            Player.instance.teamHandle.sevAddTeamRequest(response.teamid, response.queue, response.room);
                                        });
                                    }

                                    break;
                                default:

                                    if(Player.instance.user.lv < DataAccessor.instance.roomGetData().dtrGetRoomLimitLv(response.room, response.bigtype)) {
                                        UIManager.UIMShowInformWindow(
                                            "ui_invite_lv_limit_des",
                                            Localization.Get("ui_makesure"),
                                            null, true, false);
                                    } else {
                                        TankUtils.tkuGoBattleLimitByUseEquip(delegate ()
                                        {
                                            Player.instance.teamHandle.sevAddTeamRequest(response.teamid, response.queue, response.room);
                                        });
                                    }

                                    break;
                            }

                            // Reset as soon as the checks run; the add request itself may run
                            // later from the equipment callback.
                            ChatCaster.isInvited = false;
                        }, true, true,
                        delegate ()
                        {
                            ChatCaster.isInvited = false;
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// 队伍匹配请求.
    /// </summary>
    public void sevMateTeamRequest()
    {
        // Only the leader may start matching; for other players the call does nothing.
        if(this.isLeader()) {
            Logger.Log("<---sevMateTeamRequest", "white");
            MateTeamRequest bt = new MateTeamRequest();
            bt.requestBase = new RequestBase();
            bt.requestBase.act = Commands.MATE_TEAM_COMMAND;
            bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
        }
    }

    /// <summary>
    /// Sends the same match message without the leader check. It first sets GameNet's
    /// userOfflineSend and the room state to WAIT_DISTRIBUTE.
    /// </summary>
    public void sevTurEnterSceneRequest()
    {
        Logger.Log("<---sevTurEnterSceneRequest", "white");
        MateTeamRequest bt = new MateTeamRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.MATE_TEAM_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.userOfflineSend = true;
        Player.instance.roomHandle.roomState = RoomCaster.RoomState.WAIT_DISTRIBUTE;
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 队伍匹配广播.
    /// </summary>
    public static void sevMateTeamBroadcast(byte[] datas)
    {
        Logger.Log("--->sevMateTeamBroadcast", "white");
        MateTeamBroadcast response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(MateTeamBroadcast)) as MateTeamBroadcast;

            // Each member receiving the broadcast raises the ready event with the room id, records
            // the start time, sets the room to WAIT_DISTRIBUTE and starts the distribute wait.
            var roomType = Player.instance.teamHandle.roomId;
            Messenger.Broadcast<string>(GameEvents.EVT_PLAYER_READY.ToString(), roomType);
            matchStartTime = Time.time;
            Player.instance.roomHandle.roomState = RoomCaster.RoomState.WAIT_DISTRIBUTE;

            sWaitDistributeInfo();

            // Non-leaders also get a cancel window whose limit is the configured queue.deal.space
            // value plus 5000, so 10000 becomes 15000. Cancelling stops the wait, leaves the team
            // and closes windows.
            if(!Player.instance.teamHandle.isLeader()) {
                ChatCaster.isInvited = true;
                var outLimitTime = HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("queue.deal.space").configValue) + 5000;
                UIManager.UIMShowInformWindow(
                    Localization.Get("ui_fight_room_join"),
                    Localization.Get("ui_canel"),
                    delegate ()
                {
                    sStopWaitDistributeInfo();

                    Player.instance.teamHandle.sevOutTeamRequest();
                    ChatCaster.isInvited = false;
                    UIManager.UIMCloseWindow(true, true);
                },
                    true,
                    false,
                    null,
                    false,
                    true,
                    outLimitTime
                );
            }
        }
    }

    /// <summary>
    /// 队伍匹配响应.
    /// </summary>
    public static void sevMateTeamResponse(byte[] datas)
    {
        Logger.Log("--->sevMateTeamResponse", "white");
        MateTeamResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(MateTeamResponse)) as MateTeamResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("MateTeamResponse ====== {0}", response.responseBase.code), "red");

            // Success has no action here; matching state is set in sevMateTeamBroadcast.
            if(response.responseBase.code != 1) {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    /// <summary>
    /// 队伍添加玩家进入队伍广播.
    /// </summary>
    public static void sevQueueAddTeamBroadcast(byte[] datas)
    {
        Logger.Log("--->sevQueueAddTeamBroadcast", "white");
        QueueAddTeamBroadcast response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(QueueAddTeamBroadcast)) as QueueAddTeamBroadcast;

            // The user is merged into the list, recorded once in successlist and announced with
            // EVT_FOUCE_INVITE_PLAYER.
            Player.instance.teamHandle.teamAdd(response.user);
            if(!Player.instance.teamHandle.successlist.Contains(response.user.guid)) {
                Player.instance.teamHandle.successlist.Add(response.user.guid);
            }
            Messenger.Broadcast<long>(GameEvents.EVT_FOUCE_INVITE_PLAYER.ToString(), response.user.guid);
        }
    }

    /// <summary>
    /// 踢队伍请求.
    /// </summary>
    public void sevKickOutTeamRequest(long kickID)
    {
        // Only the leader may kick; the current requested team id is sent with the target.
        if(this.isLeader()) {
            Logger.Log("<---sevKickOutTeamRequest", "white");
            KickOutTeamRequest bt = new KickOutTeamRequest();
            bt.requestBase = new RequestBase();
            bt.requestBase.act = Commands.KICK_OUT_TEAM_COMMAND;
            bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            bt.@params = new KickOutTeamRequest.Params();
            bt.@params.kickid = kickID;
            bt.@params.teamid = Player.instance.teamHandle.requireTeamId;
            GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
        }
    }

    /// <summary>
    /// 踢队伍响应.
    /// </summary>
    public static void sevKickOutTeamResponse(byte[] datas)
    {
        // The reply is only logged; member removal is handled in sevBeKickOutTeamNotice.
        Logger.Log("--->sevKickOutTeamResponse", "white");
    }

    /// <summary>
    /// 被踢出队伍通知.
    /// </summary>
    public static void sevBeKickOutTeamNotice(byte[] datas)
    {
        Logger.Log("--->sevBeKickOutTeamNotice", "white");
        BeKickOutTeamNotice response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(BeKickOutTeamNotice)) as BeKickOutTeamNotice;

            var content = string.Empty;

            // guid and target select the case: both 0 means the team was disbanded, guid 0 with a
            // positive target is a member leaving, and both positive is a kick. Any other
            // combination is ignored.
            if(response.guid == 0 && response.target == 0) {
                content = Localization.Get("ui_team_disbanded");
                Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), content);

                // After a disband, a leader with initiativeHost set leaves with closeUI false and
                // everyone else with closeUI true. The flag is then reset.
                if(Player.instance.teamHandle.initiativeHost) {
                    if(Player.instance.teamHandle.isLeader()) {
                        Player.instance.teamHandle.teamLeave(false);
                    } else {
                        Player.instance.teamHandle.teamLeave(true);
                    }

                    Player.instance.teamHandle.initiativeHost = false;
                } else {
                    Player.instance.teamHandle.teamLeave(true);
                }

                //还原
                isRevert = false;
                Player.instance.user.team = string.Empty;
            } else if(response.guid == 0 && response.target > 0) {
                //队长退出 非自己退出
                if(response.target == Player.instance.user.id) {
                    Player.instance.teamHandle.teamLeave(false);
                } else {
                    Player.instance.teamHandle.teamLeave(response.target);
                }
            } else if(response.guid > 0 && response.target > 0) {
                //T人
                if(response.target == Player.instance.user.id) {
                    content = Localization.Get("ui_team_kicked");
                    Player.instance.teamHandle.teamLeave(true);
                    Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), content);
                } else {
                    //被T的人如果不是自己 那么就相当于别人退出闭队
                    Player.instance.teamHandle.teamLeave(response.target);
                }
            }
        }
    }

    /// <summary>
    /// 队伍准备请求.
    /// </summary>
    public void sevPrepareTeamRequest(int prepare)
    {
        // Only non-leaders send ready requests; prepare is passed as given.
        if(!this.isLeader()) {
            Logger.Log("<---sevPrepareTeamRequest", "white");
            PrepareTeamRequest bt = new PrepareTeamRequest();
            bt.requestBase = new RequestBase();
            bt.requestBase.act = Commands.PREPARE_TEAM_COMMAND;
            bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            bt.@params = new PrepareTeamRequest.Params();
            bt.@params.teamId = Player.instance.teamHandle.requireTeamId;
            bt.@params.prepare = prepare;
            GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
        }
    }

    /// <summary>
    /// 队伍准备广播.
    /// </summary>
    public static void sevPrepareTeamBroadcast(byte[] datas)
    {
        Logger.Log("--->sevPrepareTeamBroadcast", "white");
        PrepareTeamBroadcast response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(PrepareTeamBroadcast)) as PrepareTeamBroadcast;

            // The broadcast holds the full ready list, so memberPrepare without reset raises
            // events only for ids whose state changed.
            Player.instance.teamHandle.memberPrepare(response.guids);
        }
    }

    #endregion
    #region 随机玩家.

    /// <summary>
    /// 随机玩家列表.
    /// </summary>
    public void sevRandomUserRequest(string sceneID)
    {
        Logger.Log("<---sevRandomUserRequest", "white");
        RandomUserRequest bt = new RandomUserRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.RANDOM_USER_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new RandomUserRequest.Params();
        // Room id and big type come from the values recorded by create or team-info.
        bt.@params.room = this.curRoomId_;
        bt.@params.scene = sceneID;
        bt.@params.bigtype = Player.instance.teamHandle.curRoomBigType_;
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }

    /// <summary>
    /// 随机玩家列表.
    /// </summary>
    public static void sevRandomUserResponse(byte[] datas)
    {
        Logger.Log("--->sevRandomUserResponse", "white");
        RandomUserResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(RandomUserResponse)) as RandomUserResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("RandomUserResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                var users = new List<User>();

                // A reply without data still raises the event, with an empty list.
                if(response.data != null) {
                    users = response.data.users;
                    SocialManager.instance.setCacheUsers(response.data.users);
                }

                Messenger.Broadcast<List<User>>(GameEvents.EVT_FOUCE_RANDOM_PLAYER.ToString(), users);
            } else {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }
    #endregion



    /// <summary>
    /// 获取好友在线状态.
    /// </summary>
    public void sevOnLineStateRequest(List<long> guids)
    {
        Logger.Log("<---sevOnLineStateRequest", "white");
        OnLineStateRequest bt = new OnLineStateRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.GET_ONLINE_STATE_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        bt.@params = new OnLineStateRequest.Params();
        bt.@params.guids.AddRange(guids);
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
        // The ids are saved in the static guid list after sending, for the response to reset them.
        guid.Clear();
        guid.AddRange(guids);
    }

    /// <summary>
    /// 获取好友在线状态.
    /// </summary>
    public static void sevOnLineStateResponse(byte[] datas)
    {
        Logger.Log("--->sevOnLineStateResponse", "white");
        OnLineStateResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(OnLineStateResponse)) as OnLineStateResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            Logger.Log(string.Format("OnLineStateResponse ====== {0}", response.responseBase.code), "red");

            if(response.responseBase.code == 1) {
                // Each requested id is first set to 0, and states from the reply then overwrite
                // them, so ids missing from the reply stay 0.
                for(var i = 0; i < guid.Count; i++) {
                    SocialManager.instance.updateUserOnlineState(guid[i].ToString(), 0);
                }
                if(response.data != null) {
                    for(var i = 0; i < response.data.states.Count; i++) {
                        // Each state entry is split on '_': the first part is the user id string
                        // and the second is parsed as the state, so "42_1" gives id "42" and state
                        // 1.
                        string[] k = response.data.states[i].Split('_');

                        if(SocialManager.instance != null) {
                            SocialManager.instance.updateUserOnlineState(k[0], HelperUtils.hlpObjectToInt(k[1]));
                        }
                    }
                }

                Messenger.Broadcast(GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString());
            } else {
                HelperUtils.hlpResponseError(response.responseBase);
            }
        }
    }

    public static void sevTeamCreaterChangeNotice(byte[] datas)
    {
        Logger.Log("--->sevTeamCreaterChangeNotice", "white");
        TeamCreaterChangeNotice response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using(MemoryStream ms = new MemoryStream(datas)) {
            response = ps.Deserialize(ms, null, typeof(TeamCreaterChangeNotice)) as TeamCreaterChangeNotice;

            // Only the leader id changes; listeners of EVT_CHANGE_TEAM_LEADERID refresh from it.
            Player.instance.teamHandle.SetLeader(response.guid);
            Messenger.Broadcast(GameEvents.EVT_CHANGE_TEAM_LEADERID.ToString());
        }
    }

    /// <summary>
    /// 数据分配确保协议.
    /// </summary>
    public void sevDistributeInfoRequest()
    {
        // Sent by waitDistributeInfo for each retry, carrying only the base fields.
        Logger.Log("<---sevDistributeInfoRequest********************", "yellow");
        DistributeInfoRequest bt = new DistributeInfoRequest();
        bt.requestBase = new RequestBase();
        bt.requestBase.act = Commands.DISTRIBUTE_INFO_COMMAND;
        bt.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(bt.requestBase.act, bt, 1, false, false);
    }
}
