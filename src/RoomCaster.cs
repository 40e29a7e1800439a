/*
 * Keeps the client's copy of one battle room in step with the room server and passes every change
 * on to the rest of the game. The static sev* handlers take raw protobuf bytes and deserialize
 * them, and many return early unless isValidRoomState passes. They then work on the live room
 * reached through Player.instance.roomHandle, whose instance methods merge the data into shared
 * dictionaries of users, tanks, buildings, triggers and bullets keyed by id. Each merge is
 * announced through Util.CallMethodP to LuaRoom and LuaQueue functions and through Messenger
 * broadcasts. The room moves through RoomState: an exist check sets WAIT_DISTRIBUTE,
 * sevRoomInRequest sets WAIT_IN, the room-in response builds the room with rmNew or refreshes it
 * with rmUpdate once IN, the over broadcast sets OVER, and rmClean returns to NONE. Server room
 * time is kept as an offset from a local millisecond clock, while local waits use Unity's
 * Time.time in seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
using LuaFramework;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Constructing a RoomCaster stores it in the static instance field, but the static handlers in
/// this class do not read that field; they reach the room through Player.instance.roomHandle.
/// </summary>
public class RoomCaster {
    public static RoomCaster instance = null;

    /// <summary>
    /// Scratch record that rmUpdate builds for each user in a room snapshot, so that the user and
    /// the tank with the same id can be handled together. The tank stays null when the snapshot
    /// holds no tank for that user, and rmUpdate uses that null to skip entering or merging the
    /// tank.
    /// </summary>
    class MemberInfo {
        public RoomUser user = null;
        public RoomTank tank = null;
    }

    /// <summary>
    /// States as this class sets them: sevRoomExistCheckRequest sets WAIT_DISTRIBUTE,
    /// sevRoomInRequest sets WAIT_IN, rmNew and rmUpdate set IN, sevRoomOverBroadcast sets OVER, a
    /// distribute response with server 0 sets INVALID, and rmClean goes back to NONE.
    /// </summary>
    public enum RoomState {
        NONE,
        WAIT_DISTRIBUTE,
        WAIT_IN,
        IN,
        OVER,
        INVALID,
    }

    /// <summary>
    /// rmDistribute resets curTmpVictory to VS_NONE at the start of every distribution, so a result
    /// from an earlier battle does not carry over.
    /// </summary>
    public enum VictoryState {
        VS_NONE,
        VS_VICTORY,
        VS_FAILED,
        VS_DRAW
    }


    public RoomCaster() {
        instance = this;
    }

    /// <summary>
    /// The backing field is static, so every RoomCaster shares one state, and static handlers such
    /// as sevDistributeRoomResponse and sevRoomOverBroadcast write it directly without going
    /// through an instance.
    /// </summary>
    private static RoomState _roomState = RoomState.NONE;
    public RoomState roomState
    {
        get { return _roomState; }
        set { _roomState = value; }
    }
    //断线之前的RoomID在这里
    private string lastroomno_ = string.Empty;
    /// <summary>
    /// Holds the last room number assigned through the roomno setter. rmClean empties roomno_ but
    /// leaves this value, so it still names the previous room after a clean; rmLogin and rmLogout
    /// clear it.
    /// </summary>
    public string lastroomno {
        get { return lastroomno_; }
    }
    private string roomno_ = string.Empty;
    public string roomno {
        get { return roomno_;  }
        // Assigning a different room number announces the scene change and loads the battle frame
        // that matches the room's battle type.
        set {
            // Re-assigning the current value returns at once, so no event fires and no frame
            // reloads. rmClean writes roomno_ = null directly, bypassing this setter, so the next
            // distribution with any non-null type counts as a change.
            if (roomno_ == value)
            {
                return;
            }
            // The will-enter event goes out before the value changes, so listeners still see the
            // old roomno while they handle it.
            Messenger.Broadcast(GameEvents.EVT_SCENE_WILLIN.ToString(), false);
            roomno_ = value;
            lastroomno_ = roomno_;

            // dtrGetRoomBattleType maps the room number to a battle type string and the switch
            // picks a game frame from it. FREE_BATLE, FREE_ROB_BATLE and TUTORIAL_FB share
            // gf_battleFree; a type the switch does not list loads no frame while roomno_ and
            // lastroomno_ still change.
            string type = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(roomno_);

            switch (type)
            {
                case "TEAM_BATLE":
                    GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_battleTeamFree");
                    break;
                case "TEAM_CAPTURE_BATLE":
                    GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_battleTeamCapture");
                    break;
                case "FREE_BATLE":
                case "FREE_ROB_BATLE":
                case "TUTORIAL_FB":
                    GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_battleFree");
                    break;
                case "PK_FREE_BATLE":
                    GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_battlePVP");
                    break;
            }
        }
    }
    /// <summary>
    /// roomId and sceneId come from the distribute response and are sent back in the room-in,
    /// room-info, user-info and in-finish requests. rmMemberEnter, rmMemberLeave, rmUpdateTanks and
    /// the fire and hit requests do nothing while roomId is null or empty.
    /// </summary>
    public string roomId = null;
    public string sceneId = null;
    /// <summary>
    /// Nonzero once a distribute response names a server; hasRoomServer tests it, and
    /// sevDistributeRoomResponse drops further responses while it is set. rmNew, rmRestart and
    /// rmUpdate overwrite it from the room, and rmClean sets it back to 0.
    /// </summary>
    public long roomserver = 0;
    public long roomStartTime = 0;//房间开始创建时间
    /// <summary>
    /// A nonzero end time is read across the class as the battle having really started: rmNew and
    /// rmUpdate call SetStart when it is set, getReadyTime returns -1, isStart skips its wait
    /// during a reback, and the in-finish retry stops. sevRoomRealStartBroadcast fills it during a
    /// normal entry.
    /// </summary>
    public long roomEndTime = 0;//房间倒计时结束时间
    private bool _isStart = false;
    /// <summary>
    /// Time.time, in seconds, of the last SetStart call; isStart measures its five-second wait from
    /// this value.
    /// </summary>
    public float roomReadyBroadcastTime = 0f;
    /// <summary>
    /// Set by sevRoomRealStartBroadcast and cleared by rmClean.
    /// </summary>
    public bool isreadyResponse = false;
    /// <summary>
    /// rmRestart clears this flag.
    /// </summary>
    public bool isOver = false;
    /// <summary>
    /// Outside a reback, or before roomEndTime is known, the raw flag also needs five seconds since
    /// SetStart. Example: SetStart at Time.time 10.0 gives false at 14.0 and true at 15.1. During a
    /// reback with roomEndTime set, the raw flag is returned at once.
    /// </summary>
    public bool isStart
    {
        get
        {
            if (isRebackRoom && roomEndTime != 0)
            {
                return _isStart;
            }
            else {
                return _isStart && (Time.time - roomReadyBroadcastTime > 5f); //加载时间至少5s
            }

        }
    }
    /// <summary>
    /// Each call moves the start of the five-second window to now, so outside a reback isStart
    /// reads false again for the next five seconds even if it was true before.
    /// </summary>
    public void SetStart()
    {
        _isStart = true;
        roomReadyBroadcastTime = Time.time;
    }


    /// <summary>
    /// Static flag raised by sevRoomExistCheckRequest; while it is set and roomEndTime is known,
    /// isStart returns the raw start flag without the five-second load wait.
    /// </summary>
    public static bool isRebackRoom = false;

    /// <summary>
    /// users and tanks share one id per player: rmNew reads users[tank.id] for a tank's controller,
    /// rmUpdate pairs snapshot users and tanks by id, and rmMemberLeave removes both entries and
    /// destroys the entity with that single id.
    /// </summary>
    public Dictionary<long/*id*/, RoomUser> users = new Dictionary<long/*id*/, RoomUser>();
    public Dictionary<long/*id*/, RoomTank> tanks = new Dictionary<long/*id*/, RoomTank>();
    /// <summary>
    /// Buildings are looked up by id like players; getMemberName resolves their names from npc data
    /// by buildingno. rmUpdate does not remove a building missing from a snapshot but sets its
    /// current health to zero.
    /// </summary>
    public Dictionary<long/*id*/, RoomBuilding> building = new Dictionary<long/*id*/, RoomBuilding>();
    /// <summary>
    /// Keyed by the trigger's string id; rmTriggerAdd and rmTriggerRemove keep this map, the
    /// LuaRoom side and the trigger events in step.
    /// </summary>
    public Dictionary<string/*id*/,RoomTrigger> triggers = new Dictionary<string/*id*/,RoomTrigger>();
    /// <summary>
    /// Filled from the bullets list of each room snapshot, keyed by bullet id; an entry with an id
    /// already present is replaced, and rmRestart empties the map before refilling it.
    /// </summary>
    public Dictionary<string, RoomBullet> bullets = new Dictionary<string, RoomBullet>();
    public Dictionary<long, string> entityIdToNpcId = new Dictionary<long, string>();

    /// <summary>
    /// Collects each reward announced by sevRoomOverRewardBroadcast, in arrival order;
    /// getRRewardList returns this same list object rather than a copy.
    /// </summary>
    public List<ResultReward> rrlist_ = new List<ResultReward>();
	//用来存储房间类型列表
	public List<RoomType> rtList_ = new List<RoomType>();

    public List<FightSceneCardUI.SceneMapInfo> pkdatas = new List<FightSceneCardUI.SceneMapInfo>();

    /// <summary>
    /// Per-user counters keyed by user id: ScoreInit and ContributeInit seed them with zero for
    /// every user in the room, ScoreCollect adds to a score and ContributeCollect overwrites a
    /// contribution, and rmClean empties both.
    /// </summary>
    public Dictionary<long, int> scoreDic = new Dictionary<long, int>();
    public Dictionary<long, float> contributeDic = new Dictionary<long, float>();

    /// <summary>
    /// Each field holds one game mode's section of the latest room snapshot and is null when the
    /// snapshot has no such section; updateRoomCaptures reads roomTeamCaptureBattle and does
    /// nothing while it is null.
    /// </summary>
    public RoomTeamFlag roomTeamFlag = null;
    public RoomTeamFreeBattle roomTeamFreeBattle = null;
    public RoomTeamCaptureBattle roomTeamCaptureBattle = null;
    /// <summary>
    /// 军团战查询协议
    /// </summary>
    public RoomLegionBattle roomTeamLegionBattle = null;
    public RoomTeamRes roomTeamRes = null;
    public VictoryState curTmpVictory = VictoryState.VS_NONE;
    /// <summary>
    /// Scores from the local player's view. A player on team 1 gets the red score as usScore; any
    /// other team id gets the blue one. Example: a player on team 2 with red 7 and blue 4 gets
    /// usScore 4 and themScore 7. SetScore also adds to these on each kill.
    /// </summary>
    public int usScore = 0;
    public int themScore = 0;
    /// <summary>
    /// After the remapping in rmNew, rmUpdate and sevRoomOverBroadcast this no longer holds the
    /// server's team id: for a player on team 1 or 2, 1 means the winning team is the player's own,
    /// 2 means the other team won, and 0 means no winner.
    /// </summary>
    public long winTeam = 0;
    /// <summary>
    /// Id of whoever last killed the local player, set in sevRoomKilledBroadcast and cleared to 0
    /// when the local player gets a kill flagged as revenge; rmNew, rmUpdate and rmClean also reset
    /// it.
    /// </summary>
    public long reveageId = 0;
    /// <summary>
    /// MVP id from the over broadcast when it carries one; rmNew resets it to 0 for each new room.
    /// </summary>
    public long mvpUserId = 0;
    public bool RoomIsOpen = false;
    /// <summary>
    /// Built in sevRoomOverBroadcast from the local player's final exp, term score, military rank
    /// and term level.
    /// </summary>
    public RoomOverData rod = null;
    public bool upMilitary = false;

    /// <summary>
    /// Flag counts for team ids 1 and 2. rmNew, rmRestart and rmUpdate load them from teamflag's
    /// red and blue scores when that section is present, sevRoomWinFlagBroadcast adds one per
    /// captured flag, RumGetTeamFlags reads them, and RumResetFlagCount zeroes them.
    /// </summary>
    private int _team1FlagCount = 0;
    private int _team2FlagCount = 0;
    /// <summary>
    /// Kill counts for team ids 1 and 2, loaded from teamfreebattle's red and blue scores and
    /// zeroed by RumResetTeamKillCount.
    /// </summary>
    private int _team1KillCount = 0;
    private int _team2KillCount = 0;

    /// <summary>
    /// Room id the local player last left through rmMemberLeave; sevDistributeRoomResponse drops
    /// any later distribution that names this same room, so the client is not sent back into it.
    /// </summary>
    private static string invalidRoomId = string.Empty;
    /// <summary>
    /// Set by sevNewFinishRequest from its reward argument; when a successful response arrives
    /// while it is 1, TurManger's TurSuccess runs and the value goes back to 0.
    /// </summary>
    public static int turReward = 0;
    /// <summary>
    /// 开始创建房间的最小间隔时间；
    /// </summary>
    public float roomInTimeout = 0;

    /// <summary>
    /// Last server room time received, in milliseconds, and the local millisecond clock at the
    /// moment it arrived; rmGetCurSevRmTime extrapolates from this pair.
    /// </summary>
    private long _severRoomtime = 0;
    private long _sevTimeUpdataTime = 0;
    /// <summary>
    /// Called with the server time carried by room-in responses and with the corrected value from a
    /// time sync; the local receive time is taken here, so the pair stays consistent.
    /// </summary>
    public void rmUpdateSevRmTime(long sevRmTime) {
        _severRoomtime = sevRmTime;
        _sevTimeUpdataTime = HelperUtils.hlpGetMilliseconds();
    }

    /// <summary>
    /// 匹配界面显示
    /// </summary>
    public void QueueUserUpdate(List<QueueUser> queueusers)
    {
        // Passes the matched queue members to LuaQueue.UpdateUser; sevDistributeRoomResponse calls
        // it before rmDistribute.
        Util.CallMethodP("LuaQueue.UpdateUser", queueusers);
    }

    public void RoomIdUpdate(string roomno, string sceneid)
    {
        // Passes the game type and scene of a fresh distribution to LuaQueue.roomUpdate;
        // sevDistributeRoomResponse calls it right before rmDistribute.
        Util.CallMethodP("LuaQueue.roomUpdate", roomno, sceneid);
    }

    /// <summary>
    /// Returns true when no user is logged in at all. With a user, it needs a room handle whose
    /// state is IN, so handlers that call it drop messages arriving before rmNew sets IN, after
    /// OVER, or after rmClean.
    /// </summary>
    public static bool isValidRoomState()
    {
        if (Player.instance.user != null)
        {
            if (Player.instance.roomHandle == null || !Player.instance.roomHandle.isInRoom())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public long rmGetCurSevRmTime() {
        // Current server time = local milliseconds elapsed since the last update + the server time
        // received then − 500. Example: server time 100000 recorded at local 5000; at local 6200
        // this returns 6200 − 5000 + 100000 − 500 = 100700.
        return HelperUtils.hlpGetMilliseconds() - _sevTimeUpdataTime + _severRoomtime - 500;
    }

    /// <summary>
    /// 重连成功执行
    /// </summary>
    public void rmLogin() {
        // After a successful reconnect the room-in deadline, the remembered previous room and the
        // list of requested user ids are cleared, so user-info requests can go out again for any
        // id.
        roomInTimeout = 0;
        lastroomno_ = string.Empty;
        requestRoomUserMap.Clear();
    }

    /// <summary>
    /// 退出登录执行
    /// </summary>
    public void rmLogout() {
        // Logging out forgets the previous room and tears down the current one through rmClean,
        // which also closes the room-server connection.
        lastroomno_ = string.Empty;
        rmClean();
    }

    public void rmPlayerReady() { 
    }

    /// <summary>
    /// Stores which room, scene and server the match assigned; the room data itself arrives later
    /// through sevRoomInRequest and the room-in response.
    /// </summary>
    public void rmDistribute(string rmId, string sceneId, string gameType, long serverName) {
        Logger.Log(string.Format("rmId = {0} sceneId = {1} gametype = {2} serverName = {3}", rmId, sceneId, gameType, serverName));
        this.roomserver = serverName;
        this.roomId = rmId;
        this.sceneId = sceneId;
        Player.instance.roomHandle.curTmpVictory = VictoryState.VS_NONE;
        // The first three equip entries are reported as chassis, turret and paint for the
        // statistics event, so this expects eqcGetCurTankEquips to return at least three.
        Equip[] equips = Player.instance.eqcHandle.eqcGetCurTankEquips(true);
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_ROOMIN_DISTRIBUTE.ToString(), new Dictionary<string, string>() { 
            { "gameType", gameType},
            { "sceneId", sceneId},
            { "chassis_no", equips[0].equipno },
            { "turret_no", equips[1].equipno },
            { "paintno", equips[2].equipno },
        });

        //将之前保存的背包道具发给服务端，如果本次没有的则为空
        Player.instance.itmHandle.itmBattleEnter();
        // Assigning the game type last runs the roomno setter after roomId, sceneId and the server
        // are in place; the setter then broadcasts the scene change and loads the battle frame.
        roomno = gameType;
    }

  
    /// <summary>
    /// 判断匹配是否成功
    /// </summary>
    /// <returns></returns>
    public bool hasRoomServer() {
        // A nonzero server id from the distribute response means matching succeeded; rmClean sets
        // it back to 0.
        return roomserver != 0;
    }
    /// <summary>
    /// 是否已经在房间里；
    /// </summary>
    /// <returns></returns>
    public bool isInRoom() {
        // True only in the IN state set by rmNew and rmUpdate; WAIT_IN and OVER both read false.
        return _roomState == RoomState.IN;
    }

    /// <summary>
    /// Players are looked up first; an id found only among buildings gets its npc name by
    /// buildingno, and an id found in neither map gives an empty string.
    /// </summary>
    public string getMemberName(long guid) {
        string name = string.Empty;
        RoomUser user = null;
        if (users.TryGetValue(guid, out user))
        {
            name = user.name;
        }
        else
        {
            RoomBuilding npc = null;
            if (building.TryGetValue(guid, out npc))
            {
                name = DataAccessor.instance.npcGetData().npcGetName(npc.buildingno);
            }
        }

        return name;
    }

    /// <summary>
    /// Buildings and unknown ids both give level 0, so a 0 here cannot tell them apart.
    /// </summary>
    public int getMemberLv(long guid)
    {
        int lv = 0;
        RoomUser user = null;
        if (users.TryGetValue(guid, out user))
        {
            lv = user.lv;
        }
        else
        {
            RoomBuilding npc = null;
            if (building.TryGetValue(guid, out npc))
            {
                lv = 0;
            }
        }

        return lv;
    }

    /// <summary>
    /// Buildings and unknown ids both give -1, which matches neither team 1 nor team 2 in the score
    /// and winner calculations.
    /// </summary>
    public long getMemberTeamId(long guid) {
        long teamid = -1;
        RoomUser user = null;
        if (users.TryGetValue(guid, out user))
        {
            teamid = user.teamid;
        }
        else
        {
            RoomBuilding npc = null;
            if (building.TryGetValue(guid, out npc)) {
                teamid = -1;
            }
        }

        return teamid;
    }


    public void rmLocalReadyInRoom () {
        
    }
    /// <summary>
    /// 房间创建  该方法只调用一次
    /// </summary>
    /// <param name="room"></param>
    public void rmNew(Room room) {
        // Builds the room from the first room-in response while the state is WAIT_IN. Users are
        // stored before tanks because each tank reads its controller with users[tank.id], which
        // throws KeyNotFoundException for a tank without a user of the same id. Scores are
        // computed after the users are stored, since getMemberTeamId and RumGetPlayerTeamId read
        // that map.
        Util.CallMethodP("LuaRoom.Start",roomno,sceneId);
        GameInfoRecord.Start();
        mvpUserId = 0;
        roomserver = room.server;
        roomStartTime = room.starttime;
        roomEndTime = room.endtime;
        if (room.teamflag != null)
        {
            _team1FlagCount = room.teamflag.scoreRed;
            _team2FlagCount = room.teamflag.scoreBlue;
        }
        if (room.teamfreebattle != null)
        {
            _team1KillCount = room.teamfreebattle.scoreRed;
            _team2KillCount = room.teamfreebattle.scoreBlue;
        }
        // Each user's pre-battle term score is recorded before the user goes into the map;
        // updateRoomUser then merges the same record onto itself, which raises its events and
        // calls LuaRoom.UpdateRoomUser.
        for (int i = 0; i < room.user.Count; i++)
        {
            GameInfoRecord.RecordBeforeBattleScore(room.user[i].id, (int)room.user[i].termscore);
            users[room.user[i].id] = room.user[i];
            updateRoomUser(room.user[i]);
        }
        for (int i = 0; i < room.tank.Count; i++)
        {
            tanks[room.tank[i].id] = room.tank[i];
            // The controller comes from the user with the tank's id; the front-tank event carries
            // it alongside the tank.
            long controller = users[room.tank[i].id].controlby;
            Util.CallMethodP("LuaRoom.UpdateRoomTank", room.tank[i]);
            Messenger.Broadcast<RoomTank/*newTank*/,long/*controller*/>(GameEvents.EVT_BATTLE_CREAT_FRONT_TANK.ToString(), room.tank[i], controller, false);
        }
        //处理trigger类型
        for (int i = 0; i < room.trigger.Count; i++)
        {
            // rmTriggerAdd stores each trigger, calls LuaRoom.AddTriggers and raises the add event
            // for ids not already in the map.
            rmTriggerAdd(room.trigger[i]);
        }
        for (int i = 0; i < room.bullets.Count; i++)
        {
            bullets[room.bullets[i].id] = room.bullets[i];
        }

        // The building list is checked for null here, unlike the user, tank, trigger and bullet
        // lists, which are read directly.
        if (room.buildings != null)
        {
            for (int i = 0; i < room.buildings.Count; i++)
            {
                RoomBuilding rb = room.buildings[i];
                building[rb.id] = rb;
                var bloodids = new List<string>();
                // When the room has a boss battle section, its blood list goes with every
                // building's enter event; otherwise an empty array is sent.
                if (room.bossbattle != null)
                    bloodids.AddRange(room.bossbattle.blood);

                Util.CallMethodP("LuaRoom.UpdateRoomBuilding", room.buildings[i]);
                Messenger.Broadcast<RoomBuilding/*boss*/, string[]/*blood models*/>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(),
                    rb,
                    bloodids.ToArray(),
                    false);
            }

        }
        roomTeamFlag = room.teamflag;
        roomTeamFreeBattle = room.teamfreebattle;
        roomTeamCaptureBattle = room.teamcapturebattle;
        roomTeamLegionBattle = room.legionbattle;

        usScore = 0;
        themScore = 0;
        // Free team battle, capture battle and legion battle are checked in that order, so when
        // several sections are present the last one sets the scores. Example for free team battle:
        // a player on team 1 with red 12 and blue 9 gets usScore 12 and themScore 9.
        if (room.teamfreebattle != null)
        {
            usScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 1 ? room.teamfreebattle.scoreRed : room.teamfreebattle.scoreBlue;
            themScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 2 ? room.teamfreebattle.scoreRed : room.teamfreebattle.scoreBlue;
        }
        if (room.teamcapturebattle != null)
        {
            long controlid = RumGetPlayerTeamId();
            usScore = controlid == 1 ? room.teamcapturebattle.scoreRed : room.teamcapturebattle.scoreBlue;
            themScore = controlid == 2 ? room.teamcapturebattle.scoreRed : room.teamcapturebattle.scoreBlue;
        }
        if (room.legionbattle != null)
        {
            long controlid = RumGetPlayerTeamId();
            usScore = controlid == 1 ? room.legionbattle.scoreRed : room.legionbattle.scoreBlue;
            themScore = controlid == 2 ? room.legionbattle.scoreRed : room.legionbattle.scoreBlue;

            // winteam is read only when the message marks it present; the branches turn the
            // server's winning team into the local view. Example: server winteam 2 with the player
            // on team 2 gives winTeam 1; the same winteam with the player on team 1 gives 2. A
            // player on no team (-1) is treated like team 2.
            if (room.legionbattle.winteamSpecified)
            {
                winTeam = room.legionbattle.winteam;
                if (winTeam != 0)
                {
                    if (winTeam == 1)
                    {
                        if (controlid == 1)
                        {
                            winTeam = 1;
                            //胜利
                        }
                        else
                        {
                            winTeam = 2;
                            //失败
                        }
                    }
                    else if (winTeam == 2)
                    {
                        if (controlid == 1)
                        {
                            winTeam = 2;
                            //失败
                        }
                        else
                        {
                            winTeam = 1;
                            //胜利
                        }
                    }
                }
                else {
                    winTeam = 0;
                }
            }
        }
        reveageId = 0;
        roomTeamRes = room.teamres;

        // From here the room counts as entered, so handlers guarded by isValidRoomState start
        // accepting messages and sevRoomUserInfoRequest may send.
        _roomState = RoomState.IN;

        GameManager.instance.gmmGC(true, true, 1f);

        // A new room starts with the win-reward animation flag off until ReceiveWinReward raises
        // it.
        isShowWinReward = false;
        // A room that already has an end time, as on a rejoin, is started at once without waiting
        // for the real-start broadcast.
        if (roomEndTime != 0)
        {
            SetStart();
        }

        Util.CallMethodP("LuaRoom.UpdateScore", usScore,themScore);
        // Listeners of the init-finished event run after the maps, scores, state and LuaRoom score
        // are all set.
        Messenger.Broadcast(GameEvents.EVT_ROOM_INIT_FINISHED.ToString(), false);
    }

    /// <summary>
    /// 该方法只会调用一次
    /// </summary>
    public void rmClean() {
        // Resets the room to empty: closes the room-server connection first, zeroes times, ids and
        // scores, empties the user, tank, trigger and building maps and the per-user counters,
        // clears the requested-user list and pending rewards, sets NONE and calls LuaRoom.Clean.
        // lastroomno_ is kept.
        GameNet.instance.CloseRoomServerConnection();
        _isStart = false;
        isreadyResponse = false;
        roomserver = 0;
        roomInTimeout = 0f;
        roomStartTime = 0;
        roomEndTime = 0;
        roomReadyBroadcastTime = 0;
        roomId = null;
        // roomno_ is written directly so the setter's scene event and frame load do not run during
        // cleanup.
        roomno_ = null;
        sceneId = null;
        users.Clear();
        tanks.Clear();
        triggers.Clear();
        building.Clear();
        entityIdToNpcId.Clear();
        roomTeamFlag = null;
        roomTeamFreeBattle = null;
        roomTeamCaptureBattle = null;
        roomTeamLegionBattle = null;
        roomTeamRes = null;
        usScore = 0;
        themScore = 0;
        reveageId = 0;
        scoreDic.Clear();
        contributeDic.Clear();
        RumResetFlagCount();
        RumResetTeamKillCount();
        requestRoomUserMap.Clear();
        _roomState = RoomState.NONE;
        isShowWinReward = false;
        ClearCurReceReward();
        Util.CallMethodP("LuaRoom.Clean");
    }

    /// <summary>
    /// 房间补发重新开始；
    /// </summary>
    /// <param name="room"></param>
    public void rmRestart(Room room) {
        // Reloads the room from a restart broadcast without the enter and creation events rmNew
        // raises: users, tanks, triggers and bullets are emptied and refilled, and only the user
        // merges and trigger adds reach Lua. The building map is left as it was, and
        // sevRoomRestartBroadcast resets the tank avatars afterwards.
        isOver = false;
        users.Clear();
        tanks.Clear();
        // Triggers are cleared before rmTriggerAdd runs, so every trigger in the restart counts as
        // new and raises its add event again.
        triggers.Clear();
        bullets.Clear();
        if (room.teamflag != null)
        {
            _team1FlagCount = room.teamflag.scoreRed;
            _team2FlagCount = room.teamflag.scoreBlue;
        }
        if (room.teamfreebattle != null)
        {
            _team1KillCount = room.teamfreebattle.scoreRed;
            _team2KillCount = room.teamfreebattle.scoreBlue;
        }
        roomserver = room.server;
        roomStartTime = room.starttime;
        roomEndTime = room.endtime;

        for (int i = 0; i < room.user.Count; i++)
        {
            users[room.user[i].id] = room.user[i];
            updateRoomUser(room.user[i]);
        }
        for (int i = 0; i < room.tank.Count; i++) {
            tanks[room.tank[i].id] = room.tank[i];
        }
        for (int i = 0; i < room.trigger.Count; i++)
        {
            rmTriggerAdd(room.trigger[i]);
        }
        for (int i = 0; i < room.bullets.Count; i++)
        {
            bullets[room.bullets[i].id] = room.bullets[i];
        }
        roomTeamFlag = room.teamflag;
        roomTeamFreeBattle = room.teamfreebattle;
        roomTeamCaptureBattle = room.teamcapturebattle;
        roomTeamLegionBattle = room.legionbattle;
        // Scores go to zero here and are not recomputed from the room's mode sections, unlike
        // rmNew and rmUpdate.
        usScore = 0;
        themScore = 0;
        roomTeamRes = room.teamres;

        isShowWinReward = false;
    }

    /// <summary>
    /// Refreshes an already entered room from a later room-in response. It overwrites times and
    /// mode sections and recomputes scores as rmNew does, then diffs the snapshot against the
    /// stored maps: users with their tanks, triggers and buildings, each by id. Members and
    /// triggers missing from the snapshot are removed; missing buildings are kept with zero health.
    /// </summary>
    public void rmUpdate(Room room) {
        usScore = 0;
        themScore = 0;
        roomserver = room.server;
        roomStartTime = room.starttime;
        roomEndTime = room.endtime;

        roomTeamFlag = room.teamflag;
        roomTeamFreeBattle = room.teamfreebattle;
        roomTeamCaptureBattle = room.teamcapturebattle;
        roomTeamLegionBattle = room.legionbattle;
        reveageId = 0;
        roomTeamRes = room.teamres;
        if (room.teamflag != null)
        {
            _team1FlagCount = room.teamflag.scoreRed;
            _team2FlagCount = room.teamflag.scoreBlue;
        }

        if (room.teamfreebattle != null)
        {
            usScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 1 ? room.teamfreebattle.scoreRed : room.teamfreebattle.scoreBlue;
            themScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 2 ? room.teamfreebattle.scoreRed : room.teamfreebattle.scoreBlue;
        }
        if (room.teamcapturebattle != null)
        {
            long controlid = RumGetPlayerTeamId();
            usScore = controlid == 1 ? room.teamcapturebattle.scoreRed : room.teamcapturebattle.scoreBlue;
            themScore = controlid == 2 ? room.teamcapturebattle.scoreRed : room.teamcapturebattle.scoreBlue;
        }
        if (room.legionbattle != null)
        {
            long controlid = RumGetPlayerTeamId();
            usScore = controlid == 1 ? room.legionbattle.scoreRed : room.legionbattle.scoreBlue;
            themScore = controlid == 2 ? room.legionbattle.scoreRed : room.legionbattle.scoreBlue;

            if (room.legionbattle.winteamSpecified)
            {
                winTeam = room.legionbattle.winteam;
                if (winTeam != 0)
                {
                    if (winTeam == 1)
                    {
                        if (controlid == 1)
                        {
                            winTeam = 1;
                            //胜利
                        }
                        else
                        {
                            winTeam = 2;
                            //失败
                        }
                    }
                    else if (winTeam == 2)
                    {
                        if (controlid == 1)
                        {
                            winTeam = 2;
                            //失败
                        }
                        else
                        {
                            winTeam = 1;
                            //胜利
                        }
                    }
                }
                else
                {
                    winTeam = 0;
                }
            }

        }

        // Snapshot users are sorted into groups against the stored keys. Example: stored ids {1,
        // 2, 3} and snapshot ids {2, 3, 4} give new {4}, update {2, 3}, and {1} left in
        // hisMemberIds to leave.
        Dictionary<long/*hisId*/, MemberInfo> hisMemberInfo = new Dictionary<long /*hisId*/, MemberInfo>();
        List<long/*hisId*/> newMemberIds = new List<long>();
        List<long/*hisId*/> updateMemberIds = new List<long>();
        List<long/*hisId*/> hisMemberIds = new List<long>();
        // The stored keys are copied into an array first because the loops below add to and remove
        // from users while these ids are still needed.
        long[] hisIds = new long[users.Keys.Count];
        users.Keys.CopyTo(hisIds, 0);
        hisMemberIds.AddRange(hisIds);
      
        for (int i = 0; i < room.user.Count; i++)
        {
            MemberInfo info = new MemberInfo();
            info.user = room.user[i]; 
            // hisMemberInfo.Add throws on a repeated id, so the snapshot must list each user once.
            hisMemberInfo.Add(room.user[i].id, info);
            if (users.ContainsKey(info.user.id))
            {
                Debug.Log("update info.user.id = " + (info.user.id == Player.instance.user.id));
                updateMemberIds.Add(info.user.id);
            }
            else
            {
                Debug.Log("new info.user.id = " + (info.user.id == Player.instance.user.id));
                newMemberIds.Add(info.user.id);
            }// new member
            hisMemberIds.Remove(info.user.id);
        }
        MemberInfo curinfo;
        // A tank is matched to its user by id, since tank id and user id are the same value. A
        // tank without a matching user is only logged. A user without a tank keeps a null tank:
        // it does not enter, and a known one has only its user data updated.
        for (int i = 0; i < room.tank.Count; i++) {
            if (hisMemberInfo.TryGetValue(room.tank[i].id, out curinfo))
            {
                curinfo.tank = room.tank[i];
            }
            else {
                Debug.Log("miss tank id " + room.tank[i].id);
            }
        }
        // Departed members leave with the leave message shown. An id equal to the local player's
        // takes rmMemberLeave's own-leave path, which cleans the room and loads the garage frame.
        for (int i = 0; i < hisMemberIds.Count; i++)
        {
            rmMemberLeave(hisMemberIds[i],true);
        }
        // A new member enters only when the snapshot also carries its tank; without one the user
        // is skipped and not stored at all.
        for (int i = 0; i < newMemberIds.Count; i++)
        {
            curinfo = hisMemberInfo[newMemberIds[i]];
            if (curinfo.tank == null)
                continue;
            rmMemberEnter(curinfo.user, curinfo.tank);
        }
        // For a known member whose controller is not the local player, any AI running on its
        // aitank entity is turned off here.
        for (int i = 0; i < updateMemberIds.Count; i++)
        {
            curinfo = hisMemberInfo[updateMemberIds[i]];
            RoomUser curUser = null;
            if (users.TryGetValue(curinfo.user.id, out curUser) && curUser != null) {
                Debug.Log("id = " + curUser.id + " controlby = " + curUser.controlby + " Player.instance.user.id = " + Player.instance.user.id);
                if (curUser.controlby != Player.instance.user.id) {
                    //关闭AI
                    Entity entity = EntityManager.instance.getEntity(curUser.id);
                    if (entity != null && entity.chrGetType() == "aitank")
                    {
                        var ai = (TankAvatar)entity;
                        ai.disableAI();
                    }
                }
            }
			// The user data is merged even when the snapshot has no tank; the tank work below
			// needs one and is skipped otherwise.
			updateRoomUser(curinfo.user);
            if (curinfo.tank == null)
                continue;
            RoomTank rmtank=null;
            if (tanks.TryGetValue(curinfo.user.id, out rmtank) && rmtank!=null)
            {
                // A stored tank with zero health that appears in the snapshot is re-initialised
                // through rmTankBorn, which resets its avatar and raises the born event, before
                // its fields are merged.
                if (rmtank.curHealthpoint == 0)
                {
                    rmTankBorn(curinfo.tank.id, curinfo.tank);
                }
            }
            // The local player's tank skips move points; buffs and parts are merged, bullet counts
            // are not.
            rmUpdateTank(curinfo.tank, curinfo.tank.id == Player.instance.getPlayerEntityId(), false, false, true);
        }
        //處理trigger类型
        string[] hisTriggerIds = new string[triggers.Keys.Count];
        // Trigger ids present before the merge are copied out, every snapshot trigger is added or
        // replaced, and any old id missing from the snapshot is removed with user id 0.
        List<string> newTriggerIds = new List<string>();
        triggers.Keys.CopyTo(hisTriggerIds, 0);
        for (int i = 0; i < room.trigger.Count; i++)
        {
            newTriggerIds.Add(room.trigger[i].id);
            rmTriggerAdd(room.trigger[i]);
        }
        for (int i = 0; i < hisTriggerIds.Length; i++)
        {
            if (!newTriggerIds.Contains(hisTriggerIds[i]))
            {
                rmTriggerRemove(hisTriggerIds[i], 0);
            }
        }

        //处理bullet 数据
        for (int i = 0; i < room.bullets.Count; i++)
        {
            // Bullets are added or replaced by id; bullets missing from the snapshot stay in the
            // map.
            bullets[room.bullets[i].id] = room.bullets[i];
        }

        // Buildings are diffed only when the snapshot carries the list. A new id enters through
        // rmBuildingEnter with an empty blood-model list, a known one is merged, and an old one
        // missing from the snapshot stays in the map with current health set to 0 and is passed
        // through updateRoomBuilding.
        if (room.buildings != null)
        {
            long[] hisBossIds = new long[building.Keys.Count];
            List<long> newBossIds = new List<long>();
            building.Keys.CopyTo(hisBossIds, 0);
            for (int i = 0; i < room.buildings.Count; i++)
            {
                newBossIds.Add(room.buildings[i].id);
                if (!building.ContainsKey(room.buildings[i].id))
                {
                    rmBuildingEnter(room.buildings[i]);
                }
                else
                {
                    updateRoomBuilding(room.buildings[i]);
                }
            }
            for (int i = 0; i < hisBossIds.Length; i++)
            {
                if (!newBossIds.Contains(hisBossIds[i]))
                {
                    RoomBuilding rb = building[hisBossIds[i]];
                    rb.curHealthpoint = 0;
                    updateRoomBuilding(rb);
                }
            }
        }


        
        _roomState = RoomState.IN;

        if (roomEndTime != 0)
        {
            SetStart();
        }

        Util.CallMethodP("LuaRoom.UpdateScore", usScore, themScore);
        Messenger.Broadcast(GameEvents.EVT_BATTLE_INFO_RESET.ToString(), false);
    }


    /// <summary>
    /// 单坦克的控制指令；
    /// </summary>
    /// <param name="rmTank"></param>
    public void rmUpdateTank(RoomTank rmTank, bool isIgnoreMovePoint, bool isIgnoreBuff, bool updateBulletCount, bool updatePD) {
        // Merges one tank message into the stored tank of the same id, field by field; the
        // *Specified flags say which optional fields the message carried, so absent fields keep
        // their stored values. The avatar and LuaRoom are refreshed afterwards. An unknown tank
        // starts a user-info request for its id instead. isIgnoreMovePoint skips move points,
        // isIgnoreBuff keeps stored buffs, updateBulletCount allows a bullet refill, updatePD
        // allows chassis and turret changes.
        RoomTank curTank = null;
        string chassisNo = string.Empty;
        string turretNo = string.Empty;
        string paintNo = string.Empty;
        if (tanks.TryGetValue(rmTank.id, out curTank))
        {
            TankAvatar curav = (TankAvatar)EntityManager.instance.getEntity(curTank.id);

            if (!isIgnoreBuff)
            {
                Logger.Log("rmUpdateTank ************* id = " + (rmTank.id) + " buff count = " + rmTank.buffs.Count);
                // Buffs are replaced as a whole rather than merged, so a message must carry the
                // full buff list whenever isIgnoreBuff is false.
                curTank.buffs.Clear();
                curTank.buffs.AddRange(rmTank.buffs);
            }
            // A chassis change needs updatePD, and an empty equip number never overwrites the
            // stored one. chassisNo, turretNo and paintNo stay empty unless their part changed,
            // and all three go to tnkUpdateTankPD at the end.
            if (updatePD && !string.IsNullOrEmpty(rmTank.chassisEquipno)) {
                curTank.chassisEquipno = rmTank.chassisEquipno;
                chassisNo = rmTank.chassisEquipno;
            }
            if (rmTank.chassisLvSpecified) {
                curTank.chassisLv = rmTank.chassisLv;
            }

            // The turret counts as changed only when updatePD is set and the new number is
            // non-empty and differs from the stored one. For the local player's tank with a
            // temporary turret, this also plays the change sound at the avatar, attaches the
            // change effect and, when turretdrop is 0, raises the weapon cooldown event.
            if (updatePD && !string.IsNullOrEmpty(rmTank.turretEquipno) && curTank.turretEquipno != rmTank.turretEquipno)
            {
                turretNo = rmTank.turretEquipno;
                curTank.turretEquipno = rmTank.turretEquipno;       
                if (Player.instance.user != null && curTank.id == Player.instance.user.id)
                {
                    if (HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(curTank.turretEquipno)))
                    {
                        TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_change_equip", (Object arg1) => {
                            AudioClip ac = arg1 as AudioClip;
                            Messenger.Broadcast<string, Vector3, AudioClip,Transform, Callback<SceneAudioCache>>(GameEvents.EVT_AUDIO_SCENE_PLAY.ToString(), string.Empty, curav.getTransform.position, ac, null, (SceneAudioCache audioCache) => {
                                audioCache.delayDestroyManual.ddmStart(ac.length);
                                audioCache.audioVol.reset(1);//默認1即可
                                audioCache.audioSrc.Play();
                            }, false);
                        }, false);

                        ParticleManager.ptmAttach("change_turret", Vector3.zero, Vector3.zero, 0, curav.getTransform, false);

                        if (rmTank.turretdrop == 0)
                        {
                            Messenger.Broadcast<bool>(GameEvents.EVT_WEAPON_CD.ToString(), true);
                        }
                    }

                }
            }
            if (rmTank.turretLvSpecified) {
				curTank.turretLv = rmTank.turretLv;
            }
            // A paint change does not need updatePD, only a non-empty number that differs from the
            // stored one.
            if (!string.IsNullOrEmpty(rmTank.paintEquipno) && curTank.paintEquipno != rmTank.paintEquipno)
            {
                curTank.paintEquipno = rmTank.paintEquipno;
                paintNo = rmTank.paintEquipno;
            }
            if (rmTank.paintLvSpecified) {
                curTank.paintLv = rmTank.paintLv;
            }
            if (rmTank.healthpointSpecified) {
                curTank.healthpoint = rmTank.healthpoint;
            }

            // The blood event carries current and maximum health, so the maximum is merged first
            // in this method; both come from the stored tank after merging.
            if (rmTank.curHealthpointSpecified) {

                curTank.curHealthpoint = rmTank.curHealthpoint;
                Messenger.Broadcast<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(), rmTank.id,
                   curTank.curHealthpoint, curTank.healthpoint,
                   true);
            }
            // Bullet counts are taken only when the caller allows it and the message sends a
            // positive count; a count of 0 leaves the stored value. The avatar's fire handler gets
            // turretdrop when sent and is then reset with the stored turret and the new count.
            if (updateBulletCount && rmTank.bulletSpecified && rmTank.bullet>0)
            {
                curTank.bullet = rmTank.bullet;
                if (curav != null && curav.fireHandle != null)
                {
                    if (rmTank.turretdropSpecified)
                    {
                        curav.fireHandle.m_fireData.turretdrop = rmTank.turretdrop;
                    }
                    curav.fireHandle.resetBulletCount(curTank.turretEquipno, curTank.bullet, true);
                }
                // For the local player's tank, a temporary turret with turretdrop 0 raises the
                // weapon cooldown event again after the refill.
                if (Player.instance.user != null && curTank.id == Player.instance.user.id) {
                    if (HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(rmTank.turretEquipno)) && rmTank.turretdrop == 0)
                    {
                        Messenger.Broadcast<bool>(GameEvents.EVT_WEAPON_CD.ToString(), true);
                    }
                }
            }
            if (rmTank.firerangeSpecified) {
                curTank.firerange = rmTank.firerange;
            }
            if (rmTank.fireintervalSpecified) {
                curTank.fireinterval = rmTank.fireinterval;
            }
            if (rmTank.attackSpecified) {
                curTank.attack = rmTank.attack;
            }
            if (rmTank.hitSpecified) {
                curTank.hit = rmTank.hit;
            }
            if (rmTank.turretrotationSpecified) {
                curTank.turretrotation = rmTank.turretrotation;
            }
            if (rmTank.armorSpecified) {
                curTank.armor = rmTank.armor;
            }
            if (rmTank.turretdropSpecified) {
                curTank.turretdrop = rmTank.turretdrop;
            }
            if (rmTank.speedSpecified) {
                curTank.speed = rmTank.speed;
            }
            if (rmTank.chassisrotationSpecified) {
                curTank.chassisrotation = rmTank.chassisrotation;
            }
            if (rmTank.bulletlifeSpecified) {
                curTank.bulletlife = rmTank.bulletlife;
            }
            if (rmTank.lockoptimeSpecified) {
                curTank.lockoptime = rmTank.lockoptime;
            }

            // A nonzero fireprepare starts the avatar's fire wind-up for any tank other than the
            // local player's, and for the local player's tank only when another player controls
            // it, meaning controlby is nonzero and not the player's id.
            if (rmTank.fireprepareSpecified && rmTank.fireprepare !=0)
            {
                RoomUser user = null;
                if (users.TryGetValue(curTank.id,out user))
                {
                    if (curTank.id!=Player.instance.user.id || (user.controlby != 0 &&user.controlby != Player.instance.user.id)) {
                        curav.fireHandle.clientFirePrepare();
                    }
                }
                  
            }
            // The avatar receives the merged tank; move points are appended only when not ignored,
            // then the changed part numbers gathered above go to tnkUpdateTankPD.
            if (curav != null)
            {
                curav.onUpdateTank(curTank);
                if (!isIgnoreMovePoint)
                {
                    curav.addMovePoints(rmTank.movePoint);
                }
                curav.tnkUpdateTankPD(chassisNo, turretNo, paintNo, false, updateBulletCount);
            }
			Util.CallMethodP("LuaRoom.UpdateRoomTank", curTank);
        }
        else {
            // Unknown tank: sevRoomUserInfoRequest sends a request for that id in the IN state, at
            // most once until its list is cleared.
            sevRoomUserInfoRequest(rmTank.id);
        }
    }

    /// <summary>
    /// 坦克数据指令
    /// </summary>
    /// <param name="rmTanks"></param>
    public void rmUpdateTanks(List<RoomTank> rmTanks, bool isIgnoreBuff, bool isUpdateBulletCount, bool isUpdatePD = false) {
        // The whole batch is dropped when no room is distributed. Move points are skipped for the
        // tank whose id equals the local user's id; the other flags pass through to rmUpdateTank
        // unchanged.
        if (string.IsNullOrEmpty(roomId))
        {
            return;
		}
        RoomTank rmTank = null;
        for (int i = 0; i < rmTanks.Count; i++)
        {
            rmTank = rmTanks[i];
            rmUpdateTank(rmTank, rmTank.id == Player.instance.user.id, isIgnoreBuff, isUpdateBulletCount, isUpdatePD);
        }

    }

    /// <summary>
    /// Returns null for an id that is not among the room's users.
    /// </summary>
    public RoomUser rmGetMember(long uId) {
        RoomUser rmUser = null;

        if (!users.TryGetValue(uId, out rmUser)) {
            return null;
        }
        return rmUser;
    }

    /// <summary>
    /// Returns null for an id that has no stored tank.
    /// </summary>
    public RoomTank rmGetTank(long uId) {
        RoomTank rmTank = null;
        if (tanks.TryGetValue(uId, out rmTank))
        {
            return rmTank;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Merges a building message into the stored one; unknown ids are ignored rather than
    /// requested. Buffs are always replaced by the message's list, so a message with an empty list
    /// clears them. Angle and position are pushed to the avatar when sent and the avatar is loaded.
    /// </summary>
    public void updateRoomBuilding(RoomBuilding rmBoss)
    {
        RoomBuilding curBoss = null;
        if (!building.TryGetValue(rmBoss.id, out curBoss))
        {
            return;
        }

        curBoss.buffs.Clear();
        curBoss.buffs.AddRange(rmBoss.buffs);
        if(rmBoss.angleSpecified)
        {
            curBoss.angle = rmBoss.angle;
            Avatar curav = (Avatar)EntityManager.instance.getEntity(curBoss.id);
            if (curav != null)
            {
                curav.set_direction(new Vector3(0, curBoss.angle, 0));
            }
        }

        if(rmBoss.healthpointSpecified)
        {
            curBoss.healthpoint = rmBoss.healthpoint;
        }
        // Current health raises the same blood event tanks use, with the building's id and its
        // stored maximum.
        if (rmBoss.curHealthpointSpecified)
        {
            curBoss.curHealthpoint = rmBoss.curHealthpoint;
            Logger.Log(string.Format("id={0}, hp = {1}/{2}", curBoss.id, rmBoss.curHealthpoint, rmBoss.healthpoint));
            Messenger.Broadcast<long, int, float>(GameEvents.EVT_BATTLE_BLOOD_UPDATE.ToString(),
                   curBoss.id, curBoss.curHealthpoint, curBoss.healthpoint, true);
        }

        bool assPosChanged = false;
        if (rmBoss.xSpecified)
        {
            curBoss.x = rmBoss.x;
            assPosChanged = true;
        }
        if (rmBoss.ySpecified)
        {
            curBoss.y = rmBoss.y;
            assPosChanged = true;
        }

        if (rmBoss.zSpecified)
        {
            curBoss.z = rmBoss.z;
            assPosChanged = true;
        }

        // The position is pushed to the avatar only when some coordinate was sent. The whole
        // vector is taken from the stored building, so coordinates not sent keep their values.
        if (assPosChanged)
        {
            Avatar curav = (Avatar)EntityManager.instance.getEntity(curBoss.id);
            if (curav != null)
            {
                curav.set_position(new Vector3(curBoss.x, curBoss.y, curBoss.z));
            }
        }
        Util.CallMethodP("LuaRoom.UpdateRoomBuilding", curBoss);

        // The npc-info event goes out after every merge, even when the message changed nothing.
        Messenger.Broadcast<long>(GameEvents.EVT_ROOM_NPC_INFO_UPDATE.ToString(), curBoss.id, false);
    }

    /// <summary>
    /// Copies each field the capture message carries and raises one event per field. Score and
    /// tank-count events name the team as 1 for red and 2 for blue; a new owner raises the
    /// area-update event with the capture id, the team id and an empty effect number.
    /// </summary>
    private void updateRoomCapture(RoomCapture curCapture, RoomCapture newCapture)
    {
        if (newCapture.bluescoreSpecified)
        {
            curCapture.bluescore = newCapture.bluescore;
            Messenger.Broadcast<long>(GameEvents.EVT_MOD_CAPTURE_SCORE_CHANGED.ToString(),
                2L,
                false);
        }
        if (newCapture.redscoreSpecified)
        {
            curCapture.redscore = newCapture.redscore;
            Messenger.Broadcast<long>(GameEvents.EVT_MOD_CAPTURE_SCORE_CHANGED.ToString(),
                1L,
                false);
        }

        if (newCapture.bluenumSpecified)
        {
            curCapture.bluenum = newCapture.bluenum;
            Messenger.Broadcast<long, int>(GameEvents.EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED.ToString(),
                2L,
                newCapture.bluenum,
                false);
        }
        if (newCapture.rednumSpecified)
        {
            curCapture.rednum = newCapture.rednum;
            Messenger.Broadcast<long, int>(GameEvents.EVT_MOD_CAPTURE_AREATANKCOUNTCHANGED.ToString(),
                1L,
                newCapture.rednum,
                false);
        }

        if (newCapture.teamidSpecified)
        {
            curCapture.teamid = newCapture.teamid;
            Messenger.Broadcast<string/*mod id*/, long/*newTeamId*/,string/*effectno*/, bool>(GameEvents.EVT_MOD_CAPTURE_AREA_UPDATE.ToString(),
                newCapture.id,
                newCapture.teamid,
                string.Empty,
                true,
                false);
        }

    }

    /// <summary>
    /// Applies captures only while the room has a capture battle section. Each incoming capture is
    /// matched to a stored one by id with a linear search; ids that match nothing are dropped, so
    /// the stored list never grows here.
    /// </summary>
    public void updateRoomCaptures(List<RoomCapture> rmCaptures)
    {
        if (roomTeamCaptureBattle == null || rmCaptures == null || rmCaptures.Count == 0)
        {
            return;
        }
        List<RoomCapture> captures = roomTeamCaptureBattle.capture;
        int capCount = captures.Count;
        for (int i = 0; i < rmCaptures.Count; i++)
        {
            for (int j = 0; j < capCount; j++)
            {
                if (captures[j].id == rmCaptures[i].id)
                {
                    updateRoomCapture(captures[j], rmCaptures[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 玩家数据变更
    /// </summary>
    /// <param name="rmUser"></param>
    public void updateRoomUser(RoomUser rmUser) {
        // Merges a user message into the stored user; the *Specified flags decide which fields
        // change. An unknown id starts a user-info request instead. Kill, death, assist,
        // contribution and reward changes mark the score as changed and raise the rank event at
        // the end; the local player's kills, deaths and assists also raise the score event at
        // once. Every merge ends with LuaRoom.UpdateRoomUser.
        RoomUser curUser = null;
        if (users.TryGetValue(rmUser.id, out curUser)) {
            bool rkupdata = false;
            bool scoreupdata = false;
            //更新东西挺多
            if (rmUser.crystalSpecified) {
                curUser.crystal = rmUser.crystal;
            }
            if (rmUser.dollarSpecified) {
                curUser.dollar = rmUser.dollar;
            }
            if (rmUser.turretnoSpecified) {
                curUser.turretno = rmUser.turretno;
            }
            if (rmUser.chassisnoSpecified) {
                curUser.chassisno = rmUser.chassisno;
            }
            if (rmUser.expSpecified) {
                curUser.exp = rmUser.exp;
            }
            if (rmUser.lvSpecified) {
                curUser.lv = rmUser.lv;
            }
            if (rmUser.assistSpecified)
            {
                curUser.assist = rmUser.assist;
                if (rmUser.id == Player.instance.user.id)
                {
                    Messenger.Broadcast(GameEvents.EVT_SCORE_UPDATE.ToString(), true);
                }
                // Assists go to RecordKDANow in the last slot with -1 in the kill and death slots;
                // kills and deaths below use the first and second slots the same way.
                var ia = curUser.assist;
                GameInfoRecord.RecordKDANow(rmUser.id, -1, -1, ia);
                scoreupdata = true;
            }
            if (rmUser.criticalingSpecified) {
                curUser.criticaling = rmUser.criticaling;
            }
            if (rmUser.maxkillingSpecified) {
                curUser.maxkilling = rmUser.maxkilling;
            }
            if (rmUser.totaljoinSpecified) {
                curUser.totaljoin = rmUser.totaljoin;
            }
            if (rmUser.recordSpecified) {
                curUser.record = rmUser.record;
            }
            if (rmUser.nrecordSpecified) {
                curUser.nrecord = rmUser.nrecord;
            }
            if (rmUser.lrecordSpecified) {
                curUser.lrecord = rmUser.lrecord;
            }
            if (rmUser.helpSpecified) {
                curUser.help = rmUser.help;
            }
            if (rmUser.dieSpecified) {
                curUser.die = rmUser.die;
            }
            if (rmUser.criticalSpecified) {
                curUser.critical = rmUser.critical;
            }
            if (rmUser.flagSpecified) {
                curUser.flag = rmUser.flag;
            }
            if (rmUser.harmSpecified) {
                curUser.harm = rmUser.harm;
                // Harm is recorded with the merged total, not the change since the last message.
                GameInfoRecord.RecordHarmNow(rmUser.id, curUser.harm);
            }
            if (rmUser.killSpecified)
            {
                curUser.kill = rmUser.kill;
                if (rmUser.id == Player.instance.user.id)
                {
                    Messenger.Broadcast(GameEvents.EVT_SCORE_UPDATE.ToString(), true);
                }
                GameInfoRecord.RecordKDANow(rmUser.id, curUser.kill, -1, -1);
                scoreupdata = true;
            }
            if (rmUser.killedSpecified) {
                curUser.killed = rmUser.killed;
                if (rmUser.id == Player.instance.user.id)
                {
                    Messenger.Broadcast(GameEvents.EVT_SCORE_UPDATE.ToString(), true);
                }
                var ki = curUser.killed;
                GameInfoRecord.RecordKDANow(rmUser.id, -1, ki, -1);
                scoreupdata = true;

            }
            if (rmUser.contributeSpecified)
            {
                curUser.contribute = rmUser.contribute;
                scoreupdata = true;
            }
            // A non-null reward replaces the stored one whole and counts as a score change.
            if (rmUser.reward != null)
            {
                curUser.reward = rmUser.reward;
                scoreupdata = true;
            }
            if (rmUser.killingSpecified) {
                curUser.killing = rmUser.killing;
            }
            // killblood feeds the DPS record and raises its own update event separate from the
            // rank event.
            if (rmUser.killbloodSpecified) {
                curUser.killblood = rmUser.killblood;
                GameInfoRecord.RecordDPSNow(rmUser.id, rmUser.killblood);
                Messenger.Broadcast(GameEvents.EVT_BATTLE_KILLBLOOD_UPDATE.ToString(), false);
            }
            if (rmUser.hitrateSpecified)
            {
                curUser.hitrate = rmUser.hitrate;
            }
            if (rmUser.criticalingSpecified)
            {
                curUser.criticaling = rmUser.criticaling;
            }
            if (rmUser.termscoreSpecified)
            {
                curUser.termscore = rmUser.termscore;
            }
            if (rmUser.termlvSpecified)
            {
                curUser.termlv = rmUser.termlv;
            }
            if (rmUser.termscoreSpecified)
            {
                curUser.termscore = rmUser.termscore;
            }
            if (rmUser.militaryrankSpecified)
            {
                curUser.militaryrank = rmUser.militaryrank;
            }

            // A team id of 0 is never written, so a message carrying teamid 0 keeps the stored
            // team.
            if (rmUser.teamidSpecified && rmUser.teamid != 0)
            {
                curUser.teamid = rmUser.teamid;
            }
            if(rmUser.powerSpecified)
            {
                curUser.power = rmUser.power;
            }
            // Robbed crystal and dollar counts each raise the pick-changed event with the user id,
            // the new total and the resource name "crystal" or "dollar".
            if (rmUser.robcrystalSpecified) {
                curUser.robcrystal = rmUser.robcrystal;

                Messenger.Broadcast<long /*guid*/, int/*count*/, string /*ddno*/>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(),
                    rmUser.id,
                    rmUser.robcrystal,
                    "crystal", false);
            }
            if (rmUser.robdollarSpecified)
            {
                curUser.robdollar = rmUser.robdollar;
                Messenger.Broadcast<long /*guid*/, int/*count*/, string /*ddno*/>(GameEvents.EVT_BATTLE_PICK_DD_CHANGED.ToString(),
                    rmUser.id,
                    rmUser.robdollar,
                    "dollar", false);
            }

            if(rkupdata)
            {
                Messenger.Broadcast(GameEvents.EVT_ROOM_PLAYER_INFO_UPDATE.ToString(), false);
            }
             
            if(scoreupdata)
            {
                // One rank event covers all score fields changed in this message, after they are
                // all merged.
                Messenger.Broadcast(GameEvents.EVT_BATTLE_RANK_UPDATE.ToString(), false);
            }


			Util.CallMethodP("LuaRoom.UpdateRoomUser", curUser);

        }
        else {
            sevRoomUserInfoRequest(rmUser.id);
        }
    }
    /// <summary>
    /// 队伍照片排序
    /// </summary>
    public void ScoreInit()
    {
		// Seeds scoreDic with 0 for every user in the room. Dictionary.Add throws on a key already
		// present, so this expects an empty scoreDic, as rmClean leaves it.
		List<RoomUser> userlist = RumGetPopUser(0, true);
        for (int i = 0; i < userlist.Count; i++)
        {
            scoreDic.Add(userlist[i].id, 0);
        }
    }
    /// <summary>
    /// 伤害排序
    /// </summary>
    public void ContributeInit()
    {
        // Seeds contributeDic with 0 for every user; like ScoreInit it needs an empty dictionary,
        // since Add throws on a repeated id.
        List<RoomUser> userlist = RumGetPopUser(0, true);
        for (int i = 0; i < userlist.Count; i++)
        {
            contributeDic.Add(userlist[i].id, 0);
        }
    }
    /// <summary>
    /// 更新分数
    /// </summary>
    /// <param name="guid"></param>
    public void ScoreCollect(long guid, int num)
    {
        // Adds to a user's running score; ids that were never seeded are ignored. Example: a
        // seeded 0, then +3 and +2, gives 5.
        if (scoreDic.ContainsKey(guid))
            scoreDic[guid] += num;
    }

    /// <summary>
    /// 更新贡献值
    /// </summary>
    /// <param name="guid"></param>
    public void ContributeCollect(long guid, float num)
    {
        // Unlike ScoreCollect, stores the value as given, so the latest figure replaces the old
        // one; unseeded ids are ignored.
        if (contributeDic.ContainsKey(guid))
            contributeDic[guid] = num;
    }


    /// <summary>
    /// npc加入
    /// </summary>
    /// <param name="rmBuilding"></param>
    public void rmBuildingEnter(RoomBuilding rmBuilding) {
        // Adds a building only when its id is new and raises the enter event with an empty
        // blood-model list; a known id is left untouched, which is why rmUpdate sends known ids to
        // updateRoomBuilding instead.
        if (!building.ContainsKey(rmBuilding.id))
        {
            building[rmBuilding.id] = rmBuilding;
            Messenger.Broadcast<RoomBuilding/*boss*/, string[]/*blood models*/>(GameEvents.EVT_BATTLE_BUILDING_ENTER.ToString(),
                rmBuilding,
                new string[0],
                false);

        }
    }

    /// <summary>
    /// 玩家加入
    /// </summary>
    /// <param name="rmTank"></param>
    public void rmMemberEnter(RoomUser rmUser, RoomTank rmTank) {
        // Stores or replaces the user and tank, calls LuaRoom.MemberEnter and records the
        // pre-battle score every time, but raises the battle-enter event only for a user id not
        // seen before, so a repeated enter refreshes data without a second enter event.
        if (string.IsNullOrEmpty(roomId)) {
            return;
        }
        bool isNew = !users.ContainsKey(rmUser.id);
        users[rmUser.id] = rmUser;
        tanks[rmTank.id] = rmTank;
        Util.CallMethodP("LuaRoom.MemberEnter", rmUser, rmTank);
        GameInfoRecord.RecordBeforeBattleScore(rmUser.id, (int)rmUser.termscore);
        if (isNew)
        {
            Messenger.Broadcast<RoomTank/*newTank*/,long/*controller*/>(GameEvents.EVT_BATTLE_ENTER.ToString(), rmTank, rmUser.controlby, false);
        }
    }

    /// <summary>
    /// A leave for the local player's id ends the battle for this client: the room is remembered as
    /// invalid for later distributions, item leave handling runs, battle clean is broadcast,
    /// rmClean runs and the garage frame loads. For anyone else, the leave message shows when asked
    /// and the user is known, user and tank with that id are removed and the entity is destroyed.
    /// </summary>
    public void rmMemberLeave(long uId, bool showMsg = true) {
        if (string.IsNullOrEmpty(roomId)) {
            return;
        }
        Logger.Log("member leave id = " + uId);

        Util.CallMethodP("LuaRoom.MemberLeave", uId);

        //自已
        if (uId == Player.instance.user.id) {
            invalidRoomId = roomId;
            Player.instance.itmHandle.itmBattleOutLeave();
            Messenger.Broadcast(GameEvents.EVT_BATTLE_CLEAN.ToString(), false);
            rmClean();
            GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_garage");
        }
        else {
            RoomUser curUser;
            if (showMsg && users.TryGetValue(uId, out curUser))
            {
                Messenger.Broadcast<RoomUser>(GameEvents.EVT_BATTLE_LEAVE_MSG.ToString(), curUser, false);
            }
            users.Remove(uId);
            tanks.Remove(uId);
            EntityManager.instance.destroyEntity(uId);
            Messenger.Broadcast<long>(GameEvents.EVT_BATTLE_LEAVE.ToString(), uId, false);
        }

    }

    /// <summary>
    /// Adds or replaces a trigger; LuaRoom.AddTriggers runs every time, the add event only for a
    /// new id.
    /// </summary>
    public void rmTriggerAdd(RoomTrigger newTrigger)
    {
        bool isNew = !triggers.ContainsKey(newTrigger.id);
        triggers[newTrigger.id] = newTrigger;

        Util.CallMethodP("LuaRoom.AddTriggers", newTrigger);

        if (isNew)
        {
            Messenger.Broadcast<RoomTrigger>(GameEvents.EVT_BATTLE_TRIGGER_ADD.ToString(), newTrigger, true);
        }
    }
    /// <summary>
    /// Unknown ids return at once, so a removal that arrives twice acts only once.
    /// </summary>
    public void rmTriggerRemove(string rmTriggerId, long userId)
    {
        RoomTrigger curTrigger = null;
        if (!triggers.TryGetValue(rmTriggerId, out curTrigger))
        {
            return;
        }
        triggers.Remove(rmTriggerId);
        Util.CallMethodP("LuaRoom.RemoveTriggers", rmTriggerId);
        Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_TRIGGER_REMOVE.ToString(), rmTriggerId, true);
    }

    #region Capture
    public void RumResetFlagCount()
    {
        _team1FlagCount = 0;
        _team2FlagCount = 0;
    }

    /// <summary>
    /// Team ids other than 1 and 2 give 0.
    /// </summary>
    public int RumGetTeamFlags(long teamId)
    {

        int flags = 0;
        switch (teamId)
        {
            case 1:
                flags = _team1FlagCount;
                break;

            case 2:
                flags = _team2FlagCount;
                break;
        }

        return flags;
    }

    /// <summary>
    /// The local player's team id, or -1 while the player is not among the room's users.
    /// </summary>
    public long RumGetPlayerTeamId()
    {
        RoomUser user;
        if (users.TryGetValue(Player.instance.user.id, out user))
        {
            return user.teamid;
        }

        return -1;
    }

    /// <summary>
    /// Returns the team of the first user, in dictionary enumeration order, whose team differs from
    /// the player's; -1 when every user shares it. With the player missing (team -1), any user's
    /// team qualifies.
    /// </summary>
    public long RumGetOtherTeamId()
    {
        long teamId = RumGetPlayerTeamId();

        foreach (KeyValuePair<long, RoomUser> item in users)
        {
            if (item.Value.teamid != teamId)
            {
                return item.Value.teamid;
            }
        }

        return -1;
    }

    /// <summary>
    /// Scans all users for the killer id and returns that user's team; building killers and unknown
    /// ids give -1.
    /// </summary>
    public long RumGetKillerTeamId(long killerId)
    {
        foreach (KeyValuePair<long, RoomUser> item in users)
        {
            if (item.Key == killerId)
            {
                return item.Value.teamid;
            }
        }
        return -1;
    }

    /// <summary>
    /// Self-kills change nothing. A kill adds to usScore when the killer is on the player's team
    /// and to themScore otherwise; kills where either team is unknown, such as a building killer,
    /// are not counted.
    /// </summary>
    public void SetScore(long killerID, long killedID)
    {
        if (killerID != killedID)
        {
            long myTeamId = RumGetPlayerTeamId();
            long killerTeamId = RumGetKillerTeamId(killerID);
            if (myTeamId != -1 && killerTeamId != -1)
            {
                if (myTeamId == killerTeamId)
                {
                    usScore++;
                }
                else
                {
                    themScore++;
                }
            }
        }
    }
    #endregion

    #region TeamFreeBattle
    public void RumResetTeamKillCount()
    {
        // Called by rmClean so a new room starts from zero kills for both teams.
        _team1KillCount = 0;
        _team2KillCount = 0;
    }
    #endregion


    #region public

    /// <summary>
    /// 计算最后分数
    /// </summary>
    /// <returns> </returns>
    public List<RoomUser> RumGetPopUser(long team = 0,bool isSort = true)
    {
        // The local users list hides the users field; the field is read through
        // Player.instance.roomHandle. Team 0 takes every user, any other value keeps only that
        // team. The sort puts more kills first and, for equal kills, fewer deaths first. Example:
        // kills/deaths A 5/2, B 5/1, C 3/0 sort as B, A, C.
        List<RoomUser> users = new List<RoomUser>();
        List<RoomUser> tmpUsers = new List<RoomUser>();
        

        RoomUser[] hismembers = new RoomUser[Player.instance.roomHandle.users.Count];
        Player.instance.roomHandle.users.Values.CopyTo(hismembers, 0);
        tmpUsers.AddRange(hismembers);

          
        switch (team)
        {
            case 0:
                users = tmpUsers;
                break;
            default:
                users.Clear();
                for (int i = 0; i < tmpUsers.Count; i++)
                {
                    if (tmpUsers[i].teamid == team)
                    {
                        users.Add(tmpUsers[i]);
                    }
                }
                break;
        }

        if(isSort)
        {
            users.Sort(
                delegate(RoomUser left, RoomUser right)
                {
                    if (left.kill > right.kill)
                    {
                        return -1;
                    }
                    else if (left.kill == right.kill)
                    {
                        if (left.killed < right.killed)
                        {
                            return -1;
                        }
                        else if (left.killed > right.killed)
                        {
                            return 1;
                        }
                        return 0;//杀敌数，死亡数，都相同
                    }
                    return 1;
                }
            );
        }
        return users;
    }
    #endregion

    /// <summary>
    /// 分配房间返回
    /// </summary>
    /// <param name="datas"></param>
    public static void sevDistributeRoomResponse(byte[] datas)
    {
        // Accepts a distribution only while waiting for one and before a server is known, so
        // duplicate and late answers are dropped; a response naming the room the player last left
        // is dropped too. With a server it reports the match time, runs TurSuccess when
        // teamHandle.isCurTur is set, points the network at the room server, cleans the team,
        // shows the matched users and calls rmDistribute. Server 0 sets INVALID.
        Logger.Log("--->sevDistributeRoomResponse", "white");
        if (Player.instance.roomHandle.hasRoomServer() || Player.instance.roomHandle.roomState != RoomState.WAIT_DISTRIBUTE)
        {
            return;
        }
        DistributeRoomResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(DistributeRoomResponse)) as DistributeRoomResponse;
            if (!string.IsNullOrEmpty(invalidRoomId) && response.roomid == invalidRoomId)
            {
                Logger.Log("got invalid roomid = " + response.roomid + " ignore it.", "yellow");
                GameManager.instance.eventRecord.record("InvalidRoomId", string.Format("sevDistributeRoomResponse last roomid = {0}", response.roomid), false);
                return;
            }
            if (response.server != 0)
            {
                // Match time is reported in 10-second buckets up to 60. Example: a room found 25
                // seconds after matchStartTime reports "20~30"; 60 seconds or more reports ">60".
                if (TeamCaster.matchStartTime > 0f)
                {
                    float matchTime = Time.time - TeamCaster.matchStartTime;
                    string timeRange = string.Empty;
                    if (matchTime < 10f)
                    {
                        timeRange = "< 10";
                    }
                    else if (matchTime < 20f)
                    {
                        timeRange = "10~20";
                    }
                    else if (matchTime < 30f)
                    {
                        timeRange = "20~30";
                    }
                    else if (matchTime < 40f)
                    {
                        timeRange = "30~40";
                    }
                    else if (matchTime < 50f)
                    {
                        timeRange = "40~50";
                    }
                    else if (matchTime < 60f)
                    {
                        timeRange = "50~60";
                    }
                    else
                    {
                        timeRange = ">60";
                    }
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_MATCH_TIME.ToString(), new Dictionary<string, string>() {
                        { "result", timeRange },
                    });
                }
                if (Player.instance.teamHandle != null && Player.instance.teamHandle.isCurTur)
                {
                    Player.instance.teamHandle.isCurTur = false;
                    TurManger.instance.TurSuccess(true);
                }
                GameNet.instance.SetRoomServerInfo(response.roomserverip, response.roomserverport);
                ChatCaster.isInvited = false;
                Player.instance.teamHandle.teamClean(true);
                Player.instance.roomHandle.QueueUserUpdate(response.user);
                Player.instance.roomHandle.RoomIdUpdate(response.type, response.scene);
                Player.instance.roomHandle.rmDistribute(response.roomid, response.scene, response.type, response.server);
            }
            else
            {
                _roomState = RoomState.INVALID;
            }
        }
    }

    /// <summary>
    /// Asks the server whether the player still has a room. WAIT_DISTRIBUTE is the state
    /// sevDistributeRoomResponse requires, and isRebackRoom lets isStart skip the load wait once
    /// the room has an end time.
    /// </summary>
    public void sevRoomExistCheckRequest() {
        Debug.Log("<---sevRoomExistRequest");
        isRebackRoom = true;

        _roomState = RoomState.WAIT_DISTRIBUTE;
        RoomExistCheckRequest request = new RoomExistCheckRequest();

        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_EXIST, request, NetState.NET_DELAY, false, false);
    }
    /// <summary>
    /// 开始请求进房间；
    /// </summary>
    public void sevRoomInRequest() {
        // Starts a 20-second room-in deadline only when none is running, so repeated requests keep
        // the first deadline; sevRoomInResponse compares Time.time with it and every response sets
        // it back to 0. The report carries ping, average fps, control mode and network type as
        // JSON, and saved fight items are sent with the request.
        Logger.Log("<---sevRoomInRequest", "white");

        if (roomInTimeout == 0)
        {
            roomInTimeout = Time.time + 20f;
        }
        _roomState = RoomState.WAIT_IN;
        RoomInRequest request = new RoomInRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_ROOM_IN;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        Hashtable hashtabReprot = new Hashtable();
        hashtabReprot["ping"] = GameNet.instance != null ? GameNet.instance.getPing() : -1;
        hashtabReprot["fps"] = FPS.instance != null ? FPS.instance.averagefps : -1;
        hashtabReprot["optype"] = SettingUtil.isSimpleOperate() ? "simple" : "double";
        hashtabReprot["internetType"] = DeviceInterface.DevGetInternetType();
        request.requestBase.report = MiniJsonExtensions.toJson(hashtabReprot);
        request.@params = new RoomInRequest.Params();
        request.@params.roomserver = roomserver;
        request.@params.scene = Player.instance.roomHandle.sceneId;
        request.@params.roomid = Player.instance.roomHandle.roomId;
        request.@params.type = Player.instance.roomHandle.roomno_;
        request.@params.teamid = Player.instance.teamHandle.lastTeamId;
        string[] fightItems = Player.instance.itmHandle.itmGetFightItemForServer();
        if (fightItems.Length > 0)
        {
            request.@params.items.AddRange(fightItems); //进入战斗自动使用道具
        }

        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_IN, request, NetState.NET_DELAY, false, false);

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_ROOMIN_REQUEST.ToString(), new Dictionary<string, string>() { 
            {"roomno", roomno},
            {"sceneId", sceneId},
        });
    }
    /// <summary>
    /// Forced return to the garage: item leave handling, the battle clean broadcast, rmClean and
    /// the garage frame, without marking the room as invalid for later distributions.
    /// </summary>
    public void gobackGarageFocus()
    {
        Logger.Log(string.Format("{0}", "gobackGarageFocus"), "red");
        Player.instance.itmHandle.itmBattleOutLeave();
        Messenger.Broadcast(GameEvents.EVT_BATTLE_CLEAN.ToString(), false);
        Player.instance.roomHandle.rmClean();
        ChatCaster.isInvited = false;

        GameManager.instance.gmmGetGameFrameMgr().gfmLoad("gf_garage");
    }

    /// <summary>
    /// Acts by state when the response arrives: still WAIT_IN after the deadline shows the
    /// reconnect window; a response without a room returns to the garage; a room already IN is
    /// refreshed with rmUpdate; WAIT_IN builds the room with rmNew. In every case the deadline is
    /// cleared afterwards.
    /// </summary>
    public static void sevRoomInResponse(byte[] datas)
    {
        Debug.Log("--->sevRoomInResponse");
        RoomInResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomInResponse)) as RoomInResponse;
            Debug.Log("******* " + Player.instance.roomHandle.roomState);

            if (Player.instance.roomHandle.roomState == RoomState.WAIT_IN 
                && Player.instance.roomHandle.roomInTimeout != 0 
                && Time.time >= Player.instance.roomHandle.roomInTimeout) {
                UIManager.UIMShowReconnectWindow(4);
            }
            else if (response.room == null)
            {
                Player.instance.roomHandle.gobackGarageFocus();
            }
            else if (Player.instance.roomHandle.roomState == RoomState.IN) {
                // The server room time is stored before the room is built or refreshed, so rmNew
                // and rmUpdate see a current clock.
                Player.instance.roomHandle.rmUpdateSevRmTime(response.roomservertime);
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_ROOMINFO_SUCCESS.ToString(), new Dictionary<string, string>() { 
                });
                Player.instance.roomHandle.rmUpdate(response.room);
            } else if (Player.instance.roomHandle.roomState == RoomState.WAIT_IN) {
                Player.instance.roomHandle.rmUpdateSevRmTime(response.roomservertime);
                StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_ENTER_SUCCESS.ToString(), new Dictionary<string, string>() { 
                    {"roomno", Player.instance.roomHandle.roomno},
                    {"sceneId", Player.instance.roomHandle.sceneId},
                    {"operateType", SettingUtil.isSimpleOperate() ? "simple" : "double"}
                });
                Player.instance.roomHandle.rmNew(response.room);
            }
            Player.instance.roomHandle.roomInTimeout = 0;
        }
    }

    /// <summary>
    /// 距离开始的倒数时间
    /// </summary>
    /// <returns></returns>
    public int getReadyTime(){
        // Seconds left before the room starts, from the server clock; -1 once roomEndTime is
        // known. Example: a configured ready time of 10000 ms and 4000 ms since roomStartTime give
        // (10000 − 4000) / 1000 = 6; the value goes negative once the wait is over-run.
        if (roomEndTime == 0)
        {
            long curTime = rmGetCurSevRmTime();
            long passTime = curTime - roomStartTime;
            DataConfig dataConfig = DataAccessor.instance.getData<DataConfig>("config") as DataConfig;
            return (int)((dataConfig.dtcGetRoomReadyStartTime() - passTime) / 1000);
        }
        else {
            return -1;
        }
    }

    /// <summary>
    /// Static list of user ids already asked for: it stops repeat requests for an unknown id and
    /// lets sevRoomUserInfoResponse accept only answers to its own requests. rmLogin and rmClean
    /// clear it.
    /// </summary>
    private static List<long> requestRoomUserMap = new List<long>();
    /// <summary>
    /// Sent only in the IN state and at most once per id until the list is cleared, even if the
    /// answer never comes.
    /// </summary>
    public void sevRoomUserInfoRequest(long guid) {
        if (_roomState != RoomState.IN)
        {
            return;
        }

        if (requestRoomUserMap.Contains(guid))
        {
            return;
        }

        requestRoomUserMap.Add(guid);
        Debug.Log("<---sevRoomInfoRequest: guid = " + guid);
        
        RoomUserInfoRequest request = new RoomUserInfoRequest();

        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_ROOM_USER_INFO;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new RoomUserInfoRequest.Params();
        request.@params.roomid = Player.instance.roomHandle.roomId;
        request.@params.guid = guid;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_USER_INFO, request, NetState.NET_DELAY, false, false);

    }
    //查看玩家信息
    public static void sevRoomUserInfoResponse(byte[] datas) {
        // Answers for ids never requested are ignored; the user and tank go through rmMemberEnter,
        // which stores them and raises the enter event for a new id. The id stays in the list
        // afterwards.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomUserInfoResponse", "white");
        RoomUserInfoResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomUserInfoResponse)) as RoomUserInfoResponse;
            if (requestRoomUserMap.Contains(response.user.id))
            {
                Player.instance.roomHandle.rmMemberEnter(response.user, response.tank);
            }
        }
    }

    //房间信息，定时广播；
    public void sevRoomInfoRequest() {
        // Requests the room info for this room and player; nothing is sent outside the IN state.
        if (_roomState != RoomState.IN)
        {
            return;
        }

        Debug.Log("<---sevRoomInfoRequest: roomId = " + Player.instance.roomHandle.roomId);

        RoomInfoRequest request = new RoomInfoRequest();

        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_ROOM_INFO;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new RoomInfoRequest.Params();
        request.@params.roomid = Player.instance.roomHandle.roomId;
        request.@params.guid = Player.instance.user.id;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_INFO, request, NetState.NET_DELAY, false, false);
        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_ROOMINFO_REQUEST.ToString(), new Dictionary<string, string>() { 
        });

    }

    /// <summary>
    /// A join broadcast for another member goes through rmMemberEnter; the local player's own entry
    /// is skipped.
    /// </summary>
    public static void sevRoomInBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomInBroadcast","white");
        RoomInBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomInBroadcast)) as RoomInBroadcast;
            if (Player.instance.user.id != response.user.id)
            {
                Player.instance.roomHandle.rmMemberEnter(response.user, response.tank);
            }
        }
    }

    /// <summary>
    /// Applies the same own-id filter to a user and tank handed in directly instead of from a
    /// broadcast.
    /// </summary>
    public void sevClientTankEnterRoomInBroadcast(RoomUser user, RoomTank tank)
    {
        if (Player.instance.user.id != user.id)
        {
            this.rmMemberEnter(user, tank);
        }
    }

    /// <summary>
    /// Only sends the leave request and a statistics event; local cleanup happens when a leave for
    /// the player's own id comes back through rmMemberLeave.
    /// </summary>
    public void sevRoomOutRequest() {
        Logger.Log("<---sevRoomOutRequest","white");
        RoomOutRequest request = new RoomOutRequest();

        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_ROOM_OUT;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new RoomOutRequest.Params();
        request.@params.roomid = roomId;
        request.@params.guid = Player.instance.user.id;

        StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_OUT.ToString(), new Dictionary<string, string>() { 
            {"roomno", Player.instance.roomHandle.roomno},
            {"sceneId", Player.instance.roomHandle.sceneId},
        });
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_OUT, request, NetState.NET_DELAY, false, false);
    }
    /// <summary>
    /// A leave for another room is dropped. After the member leaves, AI that the leaver controlled
    /// moves to the named new controller when that controller is the local player.
    /// </summary>
    public static void sevRoomOutBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomOutBroadcast","white");
        RoomOutBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomOutBroadcast)) as RoomOutBroadcast;
            if (response.roomid != Player.instance.roomHandle.roomId) {
                return;
            }
            Player.instance.roomHandle.rmMemberLeave(response.userid);

            changeAIControl(response.userid, response.control);
        }
    }

    /// <summary>
    /// Messages for another room are dropped; otherwise AI controlled by the old controller moves
    /// as in changeAIControl.
    /// </summary>
    public static void sevRoomSetAIControl(byte[] datas)
    {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomSetAIControl", "white");
        RoomSetAIControl response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomSetAIControl)) as RoomSetAIControl;
            if (response.roomid != Player.instance.roomHandle.roomId)
            {
                return;
            }

            changeAIControl(response.userid, response.control);
        }
    }

    /// <summary>
    /// Acts only when the new controller is the local player. Every user whose controlby is above 0
    /// and equals the old controller, and whose entity is loaded, gets controlby set to the player
    /// and its AI activated; users without a loaded entity keep their old controller.
    /// </summary>
    public static void changeAIControl(long oldControlerID, long newControlerID)
    {
        if (!isValidRoomState())
        {
            return;
        }
        if (newControlerID == Player.instance.user.id)
        {
            //AI挂靠切换
            long[] hisingPlayerIds = new long[Player.instance.roomHandle.users.Count];
            Player.instance.roomHandle.users.Keys.CopyTo(hisingPlayerIds, 0);
            RoomUser curUser = null;
            for (int i = 0; i < hisingPlayerIds.Length; i++)
            {
                curUser = Player.instance.roomHandle.users[hisingPlayerIds[i]];
                if (curUser.controlby > 0 && curUser.controlby == oldControlerID)
                {
                    Entity entity = EntityManager.instance.getEntity(hisingPlayerIds[i]);
                    if (entity != null)
                    {
                        curUser.controlby = newControlerID;
                        var ai = (TankAvatar)entity;
                        ai.activeAI(true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 请求一次，如果已经结束，不请求
    /// </summary>
    /// <returns></returns>
    public bool sevRoomOverResultRequest() {
        // Sends the over-result request unless the room is already OVER, and returns whether it
        // sent.
        if (_roomState == RoomState.OVER)
        {
            return false;
        }
        Debug.Log("<---sevRoomOverResultRequest: roomId = " + Player.instance.roomHandle.roomId);
        RoomOverResultRequest request = new RoomOverResultRequest();
        request.roomid = Player.instance.roomHandle.roomId;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_OVER, request, NetState.NET_DELAY, false, false);

        return true;
    }
    /// <summary>
    /// Final results: the camera scope is switched off even for another room's message. For this
    /// room, the MVP, user records, statistics and scores are updated, legion free-battle rooms
    /// remap winTeam, quests update, the state becomes OVER, and the finish calls, events and sound
    /// follow.
    /// </summary>
    public static void sevRoomOverBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomOverBroadcast","white");
        RoomOverBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomOverBroadcast)) as RoomOverBroadcast;

            if (CameraSmoothFollow.instance != null)
            {
                CameraSmoothFollow.instance.csfSwitchScope(false);
            }
            if (response.roomid != Player.instance.roomHandle.roomId) {
                return;
            }
            MessageNotice.instance.isOpen = false;
            RoomUser curUser = null;

            if (response.mvpSpecified)
            {
                Player.instance.roomHandle.mvpUserId = response.mvp;
            }

            for (int i = 0; i < response.users.Count; i++)
            {
                if (Player.instance.roomHandle.users.TryGetValue(response.users[i].id, out curUser))
                {
                    curUser = response.users[i];
                }
                GameInfoRecord.RecordAfterBattleScore(response.users[i].id, (int)response.users[i].termscore);
                if (response.users[i].id == Player.instance.user.id)
                {
                    Player.instance.roomHandle.rod = new RoomOverData(
                        (int)response.users[i].exp,
                        (int)response.users[i].termscore,
                        response.users[i].militaryrank,
                        (int)response.users[i].termlv);
                }
                // Each final user record is merged into the stored one through updateRoomUser,
                // which raises the usual rank and score events.
                Player.instance.roomHandle.updateRoomUser(response.users[i]);
                GameInfoRecord.RecordKDA(response.users[i].id, response.users[i].kill, response.users[i].killed, response.users[i].assist);
                GameInfoRecord.RecordDPS(response.users[i].id, response.users[i].killblood);
                GameInfoRecord.RecordHarm(response.users[i].id, response.users[i].harm);
                if (response.users[i].id == Player.instance.user.id)
                {
                    string sroomno = "unknown";
                    string sceneId = "unknown";
                    string kill = "unknown";
                    string killed = "unknown";
                    string tscore = "unknown";
                    if (Player.instance.roomHandle != null)
                    {
                        sroomno = Player.instance.roomHandle.roomno;
                        sceneId = Player.instance.roomHandle.sceneId;
                    }
                    if (response.users[i] != null)
                    {
                        kill = response.users[i].kill.ToString();
                        killed = response.users[i].killed.ToString();
                        if (response.users[i].reward != null)
                        {
                            tscore = response.users[i].reward.tscoreSpecified ? response.users[i].reward.tscore.ToString() : 0.ToString();
                        }
                    }
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_RESULT.ToString(), new Dictionary<string, string>() { 
                        {"userId", Player.instance.user.id.ToString()},
                        {"roomno", sroomno},
                        {"sceneId", sceneId},
                        {"result", string.Format("tscore = {0}, kill = {1}, killed = {2}", tscore, kill, killed)},
                    });
                }
            }

            // The same rule as in rmNew: a player on team 1 reads red as usScore, any other team
            // reads blue.
            Player.instance.roomHandle.usScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 1 ? response.redscore : response.bluescore;
            Player.instance.roomHandle.themScore = Player.instance.roomHandle.getMemberTeamId(Player.instance.user.id) == 2 ? response.redscore : response.bluescore;


            // The winner is remapped to the player's view only for TEAM_BATLE rooms whose number
            // is "legionteamfreebattle"; in other rooms winTeam keeps whatever value it had
            // before.
            if(response.winteamSpecified)
            {
                string type = DataAccessor.instance.roomGetData().dtrGetRoomBattleType(Player.instance.roomHandle.roomno);
                switch (type)
                {
                    case "TEAM_BATLE":
                        if (Player.instance.roomHandle.roomno.Equals("legionteamfreebattle"))
                        {
                            Player.instance.roomHandle.winTeam = response.winteam;
                            long controlid = Player.instance.roomHandle.RumGetPlayerTeamId();
                            if (Player.instance.roomHandle.winTeam != 0)
                            {
                                if (Player.instance.roomHandle.winTeam == 1)
                                {
                                    if (controlid == 1)
                                    {
                                        Player.instance.roomHandle.winTeam = 1;
                                        //胜利
                                    }
                                    else
                                    {
                                        Player.instance.roomHandle.winTeam = 2;
                                        //失败
                                    }
                                }
                                else if (Player.instance.roomHandle.winTeam == 2)
                                {
                                    if (controlid == 1)
                                    {
                                        Player.instance.roomHandle.winTeam = 2;
                                            //失败
                                    }
                                    else
                                    {
                                        Player.instance.roomHandle.winTeam = 1;
                                            //胜利
                                    }
                                }
                            }
                            else
                            {
                                Player.instance.roomHandle.winTeam = 0;
                            }
                        }
                        break;
                }
            }

            Util.CallMethodP("LuaRoom.UpdateScore", Player.instance.roomHandle.usScore,Player.instance.roomHandle.themScore, Player.instance.roomHandle.winTeam);
            if (response.quest != null)
            {
                for (int i = 0; i < response.quest.Count; i++)
                {
                    if(response.quest[i].id == Player.instance.user.id)
                    {
                        Player.instance.questHandle.QuestUpdate(response.quest[i]);
                    }
                }
            }
            // OVER makes isValidRoomState false, so later room broadcasts are dropped, and
            // sevRoomOverResultRequest stops sending.
            _roomState = RoomState.OVER;

            // 统计进入3V3死亡对局的玩家信息经验等，供服务端在统计战斗匹配结果
            Hashtable htMatchResult = new Hashtable();
            // Example: two users give a JSON object with keys "0" and "1", each holding lv as a
            // string and termlv as it came.
            for (int idx = 0; idx < response.users.Count; ++idx)
            {
                RoomUser member = response.users[idx];
                Hashtable htItem = new Hashtable();
                htItem["lv"] = member.lv.ToString();
                htItem["termlv"] = member.termlv;
                htMatchResult[idx.ToString()] = htItem; // 服务端需要string类型的key
            }
            string sMatchResult = MiniJSON.jsonEncode(htMatchResult);
            Logger.Log("**** sMatchResult = " + sMatchResult, "red");
            StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_BATTLE_MATCH_RESULT.ToString(),
                new Dictionary<string, string>()
                {
                    { "result", sMatchResult }
                });

            Player.instance.socHandle.ClearAllRankUpdateState();
            Util.CallMethodP("LuaRoom.Finish");
            
            Messenger.Broadcast<long/*mvpid*/>(GameEvents.EVT_BATTLE_OVER.ToString(), 
                response.mvp,
                true);
            TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_battle_over", (Object arg1) => {
                Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false);
            }, false);

            GameInfoRecord.Finished();
        }
    }

    /// <summary>
    /// Only checks that a room handle exists, not the IN state. A restart for another room is
    /// ignored; for this room rmRestart reloads the data, the restart event goes out, then each
    /// listed tank's loaded avatar is reset from the new data.
    /// </summary>
    public static void sevRoomRestartBroadcast(byte[] datas) {
        if (Player.instance.roomHandle == null) {
            return;
        }
        Logger.Log("--->sevRoomRestartBroadcast","white");
        RoomRestartBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomRestartBroadcast)) as RoomRestartBroadcast;
            //将新数据放进去，将放错map的数据剔除
            if (response.room.id == Player.instance.roomHandle.roomId)
            {
                Player.instance.roomHandle.rmRestart(response.room);
                Messenger.Broadcast(GameEvents.EVT_BATTLE_RESTART.ToString(), false);
                
                RoomTank curRT = null;
                for (int i = 0; i < response.room.tank.Count; i++)
                {
                    // After the maps are reset, each tank avatar is reset from the new data. Tanks
                    // whose avatar is not loaded are skipped.
                    if (Player.instance.roomHandle.tanks.TryGetValue(response.room.tank[i].id, out curRT))
                    {
                        var av = (TankAvatar)EntityManager.instance.getEntity(curRT.id);
                        if (av != null)
                            av.onInit<RoomTank>(response.room.tank[i]);
                    }
                }
            }
        }
    }

    //道具数据变更；
    public static void sevRoomUserDataChangeResponse(byte[] datas) {
        // Applies the response time and any change set; the update event goes out only with a
        // change set. No room state is checked.
        Logger.Log("--->sevRoomUserDataChangeResponse", "white");
        RoomUserDataChangeResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomUserDataChangeResponse)) as RoomUserDataChangeResponse;
            // The response time is applied before the change set is processed.
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.change != null)
            {
                NetResponseBase.nrbResponseBaseChange(response.responseBase.change, null);
                Messenger.Broadcast(GameEvents.EVT_ROOM_DATACHANGE_UPDATE.ToString(), true);
            }
        }
    }

    /// <summary>
    /// Each tank's avatar is re-initialised first, then the same tanks are merged with stored buffs
    /// kept, no bullet refill, and part changes allowed.
    /// </summary>
    public static void sevRoomBornBroadcast(byte[] datas)
    {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomBornBroadcast", "white");
        RoomBornBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomBornBroadcast)) as RoomBornBroadcast;
            
            for (int i = 0; i < response.tank.Count; i++)
            {
                rmTankBorn(response.tank[i].id, response.tank[i]);

            }
            Player.instance.roomHandle.rmUpdateTanks(response.tank, true, false, true);
        }
    }

    /// <summary>
    /// Needs the tank in the map and a loaded avatar; otherwise nothing happens. For the local
    /// player it also closes windows, raises the UI lock event and plays the birth sound.
    /// </summary>
    public static void rmTankBorn(long id, RoomTank newTank) {
        RoomTank curRT = null;
        if (Player.instance.roomHandle.tanks.TryGetValue(id, out curRT))
        {
            TankAvatar av = (TankAvatar)EntityManager.instance.getEntity(curRT.id);

            if (av != null)
            {

                av.onInit<RoomTank>(newTank);
                Messenger.Broadcast<long>(GameEvents.EVT_BATTLE_BORN.ToString(), curRT.id, true);
                if (curRT.id == Player.instance.user.id)
                {
                    UIManager.UIMCloseWindow(true, false, false);
                    Messenger.Broadcast(GameEvents.EVT_UI_LOCK_SHOW.ToString(), true);
                    TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_born01", (Object arg1) => {
                        Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false, true);
                    }, false);
                }
            }

        }
    }

    /// <summary>
    /// Removes the local player's tank from the given list in place and returns the same list;
    /// scanning from the end, only the last matching entry is removed. With no logged-in user the
    /// list is returned unchanged.
    /// </summary>
    public static List<RoomTank> rmGetIgnorePlayer(List<RoomTank> rmTank) {
        if (Player.instance.user != null)
        {
            for (int i = rmTank.Count - 1; i >= 0; i--)
            {
                if (rmTank[i].id == Player.instance.user.id)
                {
                    rmTank.RemoveAt(i);
                    break;
                }
            }
        }
        return rmTank;
    }

    public void sevRoomRebornRequest() {
        Logger.Log("<---sevRoomRebornRequest", "white");
        RoomRebornRequest request = new RoomRebornRequest();
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_REBORN, request, NetState.NET_DELAY, false, false);
    }

    /// <summary>
    /// Moving tanks are merged with stored buffs kept and no bullet refill; the player's own tank
    /// skips move points. Users are merged only when already known, so unknown ids here never start
    /// a user-info request.
    /// </summary>
    public static void sevRoomMoveBroadcast(byte[] datas)
    {
        if (!isValidRoomState())
        {
            return;
        }
        RoomMoveBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomMoveBroadcast)) as RoomMoveBroadcast;
            Player.instance.roomHandle.rmUpdateTanks(response.tanks, true, false);

            for (int i = 0; i < response.users.Count; i++)
            {
                RoomUser curRU = response.users[i];
                if (Player.instance.roomHandle.users.ContainsKey(curRU.id))
                {
                    Player.instance.roomHandle.updateRoomUser(curRU);
                }
            }

            
        }
    }


    /// <summary>
    /// Like sevRoomFireRequest, needs the IN state and a distributed room, and also sends the
    /// weapon number.
    /// </summary>
    public void sevRoomBuildingFireRequest(List<RoomBullet> bullets, long shooterId, string equipno)
    {
        if (!isValidRoomState())
        {
            return;
        }
        if (string.IsNullOrEmpty(roomId))
        {
            return;
        }
        Logger.Log("<---sevRoomBuildingFireRequest", "white");
        RoomBuildingFireRequest request = new RoomBuildingFireRequest();
        request.bullets.AddRange(bullets);
        request.fireid = shooterId;
        request.equipno = equipno;

        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_BUILDING_FIRE, request, NetState.NET_DELAY, false, true);
    }

    /// <summary>
    /// Sends the client's bullets and shooter id; nothing goes out outside a room.
    /// </summary>
    public void sevRoomFireRequest(List<RoomBullet> bullets, long shooterId) {
        if (!isValidRoomState())
        {
            return;
        }
        if (string.IsNullOrEmpty(roomId))
        {
            return;
        }
        Logger.Log("<---sevRoomFireRequest", "white");
        RoomFireRequest request = new RoomFireRequest();
        request.bullets.AddRange(bullets);
        request.fireid = shooterId;

        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_FIRE, request, NetState.NET_DELAY, false, true);
    }
    /// <summary>
    /// Sends the shooter id of a fire wind-up; other clients see it as fireprepare in rmUpdateTank.
    /// </summary>
    public void sevRoomFirePrepareRequest(long shooterId) {
        if (!isValidRoomState())
        {
            return;
        }
        if (string.IsNullOrEmpty(roomId))
        {
            return;
        }
        Logger.Log("<---sevRoomFirePrepareRequest", "white");
        RoomFirePrepareRequest request = new RoomFirePrepareRequest();
        request.guid = shooterId;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_FIRE_PREPARE, request, NetState.NET_DELAY, false, false);
    }
    /// <summary>
    /// Passes the shooter, bullets and skill id on to the fire event; no stored room data changes.
    /// </summary>
    public static void sevRoomFireBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        RoomFireBroadcast response =null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomFireBroadcast)) as RoomFireBroadcast;
            Messenger.Broadcast<long/*guid*/, List<RoomBullet>/*bullets*/, string /*effectno*/>(GameEvents.EVT_BATTLE_FIRE.ToString(), 
                response.guid, 
                response.bullets, 
                response.skillid, 
                false);
        }
    }

    /// <summary>
    /// 某颗子弹被击中；
    /// </summary>
    public void sevRoomHitRequest(BulletHitRequire bullets, int harmIndex = 0) {
        // A shooter id of 0 or more sends a player hit with weapon, hit time and harm index; a
        // negative shooter id sends a building hit with fewer fields. Player hits with hit id 0
        // are also pushed to GameInfoRecord before sending.
        if (!isValidRoomState())
        {
            return;
        }
        if (string.IsNullOrEmpty(roomId))
        {
            return;
        }
        Logger.Log("<---sevRoomHitRequest", "white");

        if (bullets.shooterid >= 0)
        {
            RoomHitRequest plyRequest = new RoomHitRequest();
            plyRequest.bulletid = bullets.bulletid;
            plyRequest.equipno = bullets.equipno;
            Logger.Log(string.Format("bullet id = {0}, equipno = {1} harmIndex = {2}", plyRequest.bulletid, plyRequest.equipno, harmIndex));
            plyRequest.hitid = bullets.hitid;
            plyRequest.hittime = bullets.hittime;
            plyRequest.shotpoint = bullets.shotpoint;
            plyRequest.harmindex = harmIndex;
            plyRequest.targetid.AddRange(bullets.targetid);
            if (bullets.hitid == 0)
                GameInfoRecord.pushBulletInfo(bullets.bulletid, harmIndex);
            GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_HIT, plyRequest, NetState.NET_DELAY, false, true);
        }
        else if (bullets.shooterid < 0)
        {
            RoomBuildingHitRequest npcRequest = new RoomBuildingHitRequest();
            npcRequest.bulletid = bullets.bulletid;
            npcRequest.hitid = bullets.hitid;
            npcRequest.shotpoint = bullets.shotpoint;
            npcRequest.targetid.AddRange(bullets.targetid);
            GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_BUILDING_HIT, npcRequest, NetState.NET_DELAY, false, true);
        }

    }
    /// <summary>
    /// 击中角色的当前血量
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomHitBroadcast(byte[] datas) {
        // The shooter id is the text of bulletid before the first underscore; text that does not
        // parse leaves it 0. Example: "42_3_x" gives shooter 42. A contribution value updates the
        // shooter and the rank. For each target with a loaded entity, NPCs raise the damage event;
        // tanks in the map also store the new health and raise the detailed damage event, and the
        // local player's own shots also destroy the bullet.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomHitBroadcast", "white");
        RoomHitBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomHitBroadcast)) as RoomHitBroadcast;
            string[] bulletInfos = response.bulletid.Split('_');//fromid_fireindex_skillid
            long shooterId = 0;
            long.TryParse(bulletInfos[0], out shooterId);

            RoomUser shooter = Player.instance.roomHandle.rmGetMember(shooterId);
            if (shooter != null && response.contributeSpecified)
            {
                shooter.contribute = response.contribute;
                Messenger.Broadcast(GameEvents.EVT_BATTLE_RANK_UPDATE.ToString(), false);
            }
            bool isCrit = false;
            for (int i = 0; i < response.hitBroadcasts.Count; i++)
            {
                Entity curTarget = EntityManager.instance.getEntity(response.hitBroadcasts[i].targetid);
                if (curTarget == null)
                {
                    continue;
                }
                string avatarType = curTarget.chrGetType();

                if (response.hitBroadcasts[i].hharmSpecified && response.hitBroadcasts[i].hharm > 0)
                {
                    isCrit = true;
                }
                if (avatarType == "npc")
                {
                    //更新建筑/怪物
                    Messenger.Broadcast<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
                        response.hitBroadcasts[i].targetid,
                        shooterId,
                        response.hitBroadcasts[i].harm,
                        response.hitBroadcasts[i].targethp,
                        isCrit,
                        true);
                }
                else if (Player.instance.roomHandle.tanks.ContainsKey(response.hitBroadcasts[i].targetid))
                {
                    Player.instance.roomHandle.tanks[response.hitBroadcasts[i].targetid].curHealthpoint = response.hitBroadcasts[i].targethp;
                    GameInfoRecord.HitParams hits = new GameInfoRecord.HitParams();
                    hits.bulletId=response.bulletid;
                    hits.targetId = response.hitBroadcasts[i].targetid;
                    hits.shotId = shooterId;
                    hits.damage = response.hitBroadcasts[i].harm;
                    hits.targetcurhp = response.hitBroadcasts[i].targethp;
                    hits.critical = isCrit;
                    Messenger.Broadcast<GameInfoRecord.HitParams>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE_INFO.ToString(), hits, false);
                    Messenger.Broadcast<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
                        response.hitBroadcasts[i].targetid,
                        shooterId,
                        response.hitBroadcasts[i].harm,
                        response.hitBroadcasts[i].targethp,
                        isCrit,
                        true);
                    //玩家
                    if (Player.instance.avatar != null && shooterId == Player.instance.getPlayerEntityId())
                    {
                        Messenger.Broadcast<string>(GameEvents.EVT_BATTLE_BULLET_DESTROY.ToString(), response.bulletid, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 打击没有成功单位的协议
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomExceptionResponse(byte[] datas) {
        // Code 2 makes the local player leave without the leave message. Otherwise a sent tank
        // with health above 0 is merged, move points skipped for the player's own tank, buffs
        // replaced, and no bullet or part changes.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomHitFailResponse", "white");
        RoomExceptionResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomExceptionResponse)) as RoomExceptionResponse;
            Logger.Log("hit fail ---------> code = " + response.code);
            if (response.code == 2)
            {
                //被逐出房间；
                Player.instance.roomHandle.rmMemberLeave(Player.instance.getPlayerEntityId(), false);
            }
            else if (response.tank != null)
            {
                if (response.tank.curHealthpoint > 0)
                {
                    Player.instance.roomHandle.rmUpdateTank(response.tank, response.tank.id == Player.instance.getPlayerEntityId(), false, false, false);
                }
            }

            

        }
    }

    /// <summary>
    /// 击杀信息，有额外处理；
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomKilledBroadcast(byte[] datas) {
        // For each kill entry the killer (user or building) is merged, the helper id read, the
        // victim merged, and the reward numbers copied. When killed is null the entry is read as a
        // building kill, so each entry needs one of the two.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomKilledBroadcast", "white");
        RoomKilledBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomKilledBroadcast)) as RoomKilledBroadcast;
            if (response != null && response.killeds != null)
            {
                for (int i = 0; i < response.killeds.Count; i++)
                {
                    if (response.killeds[i] == null)
                    {
                        continue;
                    }
                    //击杀装备或者经验需增加
                    RMKillMsg killMsg = new RMKillMsg();
                    killMsg.equipno = response.killeds[i].equipno;
                    killMsg.killcrystal = response.killeds[i].killcrystal;
                    if (response.killeds[i].killer != null)
                    {
                        killMsg.killerId = response.killeds[i].killer.id;
                        killMsg.killerExp = response.killeds[i].killerexp;
                        Player.instance.roomHandle.updateRoomUser(response.killeds[i].killer);
                    }
                    else if (response.killeds[i].buildingkiller != null)
                    {
                        killMsg.killerId = response.killeds[i].buildingkiller.id;
                        Player.instance.roomHandle.updateRoomBuilding(response.killeds[i].buildingkiller);
                    }
                    else
                    {
                        killMsg.killerId = 0;
                    }

                    killMsg.helperId = response.killeds[i].helper != null ? response.killeds[i].helper.id : 0;


                    if (response.killeds[i].killed != null)
                    {
                        killMsg.killedId = response.killeds[i].killed.id;
                        Player.instance.roomHandle.updateRoomUser(response.killeds[i].killed);
                    }
                    else
                    {
                        killMsg.killedId = response.killeds[i].killedbuilding.id;
                        Player.instance.roomHandle.updateRoomBuilding(response.killeds[i].killedbuilding);
                    }
                    killMsg.killdollar = response.killeds[i].killerdollar;
                    killMsg.killscor = response.killeds[i].killerscore;
                    killMsg.helpkillscor = response.killeds[i].helperscore;
                    // The revenge flag is true only for the value 1.
                    killMsg.revenge = response.killeds[i].revenge == 1;
                    // When the local player is killed, the camera scope switches off and the
                    // killer is remembered; a revenge kill by the player clears that memory, even
                    // when both happen in the same entry.
                    if (killMsg.killedId == Player.instance.user.id)
                    {
                        if (CameraSmoothFollow.instance != null)
                        {
                            CameraSmoothFollow.instance.csfSwitchScope(false);
                        }
                        Player.instance.roomHandle.reveageId = killMsg.killerId;
                    }
                    if (killMsg.killerId == Player.instance.user.id && killMsg.revenge)
                    {
                        Player.instance.roomHandle.reveageId = 0;
                    }
                    // Scores change for every kill entry, but the kill event goes out only while
                    // the state is still IN.
                    Player.instance.roomHandle.SetScore(killMsg.killerId, killMsg.killedId);
                    if (Player.instance.roomHandle.roomState == RoomState.IN)
                        Messenger.Broadcast<RMKillMsg>(GameEvents.EVT_BATTLE_KILL.ToString(), killMsg, true);
                }
            }
        }
    }


    #region trigger
    //点击地面触发，包括 物品拾取，传送点，等等；
    public void sevRoomTriggerRequest(long guid, string triggerId) {
        // Sends a trigger activation for the given user and trigger id; the trigger itself is
        // removed later by sevRoomTriggerOverBroadcast.
        Logger.Log("<---sevRoomTriggerRequest", "white");
        RoomTriggerRequest request = new RoomTriggerRequest();
        request.guid = guid;
        request.id = triggerId;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_TRIGGER, request, NetState.NET_DELAY, false, false);
    }
    public static void sevRoomTriggerResponse(byte[] datas) {
        Logger.Log("--->sevRoomTriggerResponse", "white");
        RoomTriggerResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomTriggerResponse)) as RoomTriggerResponse;
            //不处理
        }
    }

    /// <summary>
    /// Adds the new trigger through rmTriggerAdd, which raises the add event only for an id not
    /// already stored.
    /// </summary>
    public static void sevRoomTriggerNewBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomTriggerNewBroadcast", "white");
        RoomTriggerNewBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomTriggerNewBroadcast)) as RoomTriggerNewBroadcast;
            Player.instance.roomHandle.rmTriggerAdd(response.trigger);
        }
    }
    /// <summary>
    /// Converts each position to a Vector3 and passes them with the time and type to the drop
    /// notice event.
    /// </summary>
    public static void sevRoomTriggerNotice(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomTriggerNotice", "white");
        RoomTriggerNotice response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomTriggerNotice)) as RoomTriggerNotice;
            List<Vector3> posArray = new List<Vector3>();
            for (int i = 0; i < response.positions.Count; i++)
            {
                posArray.Add(HelperUtils.hlpRoomV3ToV3(response.positions[i]));
            }
            Messenger.Broadcast<int/*time*/, Vector3[]/*position*/,string/*notify type*/>(GameEvents.EVT_TRIGGER_DROP_NOTICE.ToString(), 
                response.time,
                posArray.ToArray(),
                response.type,
                true);
        }
    }
    //定时广播的；
    public static void sevRoomTriggerOverBroadcast(byte[] datas) {
        // Removes each listed trigger that is known; unknown ids are skipped. With an item number,
        // non-equip items show a pickup notice only when the picker is the local player, while
        // equip types announce the picker to everyone when the picker id is nonzero. A positive
        // systemnum sets the pick maximum.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomTriggerOverBroadcast", "white");
        RoomTriggerOverBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomTriggerOverBroadcast)) as RoomTriggerOverBroadcast;
            //移除
            RoomTrigger curTirgger = null;
            for (int i = 0; i < response.id.Count; i++)
            {
                if (!Player.instance.roomHandle.triggers.TryGetValue(response.id[i], out curTirgger))
                {
                    continue;
                }

                Player.instance.roomHandle.rmTriggerRemove(response.id[i], response.guid);
            }

            string itemType = response.itemno;
            if (!string.IsNullOrEmpty(itemType))
            {
                Logger.Log("itemNo = " + itemType);
                if (!ClientConfig.ITM_TYPE_EQUIPS.Contains(HelperUtils.hlpGetItemType(itemType)))
                {
                    if (Player.instance.user.id == response.guid)
                    {
                        Messenger.Broadcast<string/*itemno*/, int/*采集数量*/, bool>(GameEvents.EVT_PLY_BATTLE_NOTICE.ToString(),
                        itemType, response.num, true, false);
                    }
                }
                else
                {
                    if (response.guid != 0)
                    {
                        Messenger.Broadcast<string, long, bool>(GameEvents.EVT_TAKE_BIG_ATTACK_NOTICE.ToString(), itemType, response.guid, true, true);
                    }
                }

            }
            if (response.systemnumSpecified && response.systemnum>0)
            {
                Messenger.Broadcast<int>(GameEvents.EVT_BATTLE_PICK_SET_MAX_COUNT.ToString(), response.systemnum, false);
            }

        }
    }
    #endregion

    /// <summary>
    /// Equipment changes merge with buffs replaced, bullet refill and part changes allowed; move
    /// points are skipped for the player's own tank when the player's avatar exists.
    /// </summary>
    public static void sevRoomEquipBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomEquipBroadcast", "white");
        RoomEquipBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomEquipBroadcast)) as RoomEquipBroadcast;
            var isMyTank = Player.instance.avatar != null && response.tank.id == Player.instance.getPlayerEntityId();
            Player.instance.roomHandle.rmUpdateTank(response.tank, isMyTank, false, true, true);
        }
    }

    /// <summary>
    /// 里面有usetime字段（>0 有效）和 enable
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomUserChangeBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomUserChangeBroadcast", "white");
        RoomUserChangeBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomUserChangeBroadcast)) as RoomUserChangeBroadcast;
        }
    }

    /// <summary>
    /// 添加buff
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomAddBuffBroadcast(byte[] datas) {
        // Updates the stored buff with the same id or appends a new one with its end time. An
        // unknown tank is skipped, but the add event still goes out. For the local player,
        // buff_item_4001 also plays a sound.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomAddBuffBroadcast", "white");
        RoomAddBuffBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomAddBuffBroadcast)) as RoomAddBuffBroadcast;
            RoomTank rmtank = Player.instance.roomHandle.rmGetTank(response.tankid);
            if (rmtank != null && rmtank.buffs != null)
            {
                RoomTank.RoomBuff curRB = null;
                for (int i = 0; i < rmtank.buffs.Count; i++)
                {
                    if (rmtank.buffs[i] != null && (rmtank.buffs[i].buffid == response.buffid))
                    {
                        curRB = rmtank.buffs[i];
                        break;
                    }
                }
                if (curRB == null)
                {
                    curRB = new RoomTank.RoomBuff();
                    curRB.buffid = response.buffid;
                    curRB.endtime = response.endtime;
                    rmtank.buffs.Add(curRB);
                }
                else
                {
                    curRB.buffid = response.buffid;
                    curRB.endtime = response.endtime;
                }
            }

            Messenger.Broadcast<BuffData,bool>(GameEvents.EVT_ROOM_BUFF_ADD.ToString(),
                new BuffData(response.tankid, response.buffid, response.endtime, response.cdtime, response.itemno, response.extraid),
                response.istrigger == 1, false);
            if (response.tankid == Player.instance.user.id)
            {

                switch (response.buffid)
                {
                    case "buff_item_4001":
                        //播放声音
                        TankUtils.tkuGetObjectHolderRes<Object>("sound_battle", "room_hp_recover", (Object arg1) => {
                            Messenger.Broadcast<string, AudioClip, bool, bool, bool>(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false, false);
                        }, false);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 专门用战役试炼场为留存需求写的buff指令，其他勿用，并且服务端位置不能动；
    /// 收到后增加Buff等待几秒加血
    /// </summary>
    public static void sevRoomBuffEffectBroadcast(byte[] datas) {
        // Acts only when the message names the local player.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomBuffEffectBroadcast", "white");
        RoomBuffEffectBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomBuffEffectBroadcast)) as RoomBuffEffectBroadcast;
            if (response.guid == Player.instance.getPlayerEntityId() && Player.instance.roomHandle != null)
            {
                RoomTank hisRmTank = null;
                if (Player.instance.roomHandle.tanks.TryGetValue(response.tank.id, out hisRmTank) && hisRmTank != null && response.tank != null)
                {
                    // Harm is taken from the stored health before rmUpdateTank overwrites it.
                    // Example: stored 500 and new 420 give harm 80; a heal gives a negative value.
                    int harm = hisRmTank.curHealthpoint - response.tank.curHealthpoint;
                    Player.instance.roomHandle.rmUpdateTank(response.tank, true, true, false, false);

                    Messenger.Broadcast<long, long, int, int, bool>(GameEvents.EVT_BATTLE_DAMAGE_UPDATE.ToString(),
                        response.tank.id,
                        response.guid,
                        harm,
                        response.tank.curHealthpoint,
                        false,
                        true);
                }
            }
        }
    }

    /// <summary>
    /// For each entry the first stored buff with that id is removed and the remove event raised;
    /// unknown tanks are skipped without an event, and a missing buff still raises it.
    /// </summary>
    public static void sevRoomDelBuffBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomDelBuffBroadcast", "white");
        RoomDelBuffBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomDelBuffBroadcast)) as RoomDelBuffBroadcast;
            for (int i = 0; i < response.delBuffs.Count; i++)
            {
                RoomTank rmtank = Player.instance.roomHandle.rmGetTank(response.delBuffs[i].targetid);
                if (rmtank == null || rmtank.buffs == null)
                {
                    continue;
                }
                for (int j = 0; j < rmtank.buffs.Count; j++)
                {
                    if (rmtank.buffs[j].buffid == response.delBuffs[i].buffid)
                    {
                        rmtank.buffs.RemoveAt(j);
                        break;
                    }
                }
                Messenger.Broadcast<long/*roleId*/, string/*buffid*/>(GameEvents.EVT_ROOM_BUFF_REMOVE.ToString(),
                    response.delBuffs[i].targetid,
                    response.delBuffs[i].buffid,
                    false);
            }
        }
    }

    //触发了buff
    public static void sevRoomShowBuffBroadcast(byte[] datas) {
        // Passes the triggered buff and owner on to the trigger event; no stored room data
        // changes.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomShowBuffBroadcast", "white");
        RoomShowBuffBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomShowBuffBroadcast)) as RoomShowBuffBroadcast;
            if (response != null)
            {
                Messenger.Broadcast<long/*guid*/,string/*buffid*/>(GameEvents.EVT_ROOM_BUFF_TRIGGER.ToString(),
                    response.guid,
                    response.buffid,
                    false);
            }
        }
    }

    //获取旗子请求
    public void sevRoomGetFlagRequest() {
        Logger.Log("<---sevRoomGetFlagRequest", "white");
        RoomGetFlagRequest request = new RoomGetFlagRequest();
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_GET_FLAG, request, NetState.NET_DELAY, false, false);
    }
    //获取旗子广播
    public static void sevRoomGetFlagBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomGetFlagBroadcast", "white");
        RoomGetFlagBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomGetFlagBroadcast)) as RoomGetFlagBroadcast;
        }
    }

    //丢掉旗子广播
    public static void sevRoomDropFlagBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomDropFlagBroadcast", "white");
        RoomDropFlagBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomDropFlagBroadcast)) as RoomDropFlagBroadcast;
        }
    }
    //保存旗子请求
    public void sevRoomSaveFlagRequest() {
        Logger.Log("<---sevRoomSaveFlagRequest", "white");
        RoomSaveFlagRequest request = new RoomSaveFlagRequest();
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_SAVE_FLAG, request, NetState.NET_DELAY, false, false);
    }
    //保存旗子广播
    public static void sevRoomSaveFlagBroadcast(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomSaveFlagBroadcast", "white");
        RoomSaveFlagBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomSaveFlagBroadcast)) as RoomSaveFlagBroadcast;
        }
    }

    //夺旗请求
    public void sevRoomWinFlagRequest() {
        Logger.Log("<---sevRoomWinFlagRequest", "white");
        RoomWinFlagRequest request = new RoomWinFlagRequest();
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_WIN_FLAG, request, NetState.NET_DELAY, false, false);
    }
    //夺旗广播
    public static void sevRoomWinFlagBroadcast(byte[] datas) {
        // Adds one flag for the capturing user's team; other team ids raise the event with no
        // count change.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomWinFlagBroadcast", "white");
        RoomWinFlagBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomWinFlagBroadcast)) as RoomWinFlagBroadcast;
            //更新数据；
            switch (response.user.teamid)
            {
                case 1:
                    Player.instance.roomHandle._team1FlagCount += 1;
                    break;

                case 2:
                    Player.instance.roomHandle._team2FlagCount += 1;
                    break;
            }
            Messenger.Broadcast(GameEvents.EVT_BATTLE_FLAG_GET.ToString(), false);
        }
    }
    // 同步服务器时间（强制请求的，别的指令带上服务器时间自动处理）
    public void sevRoomSyncTimeRequest(long clienttime) {
        // The given client time comes back in the response and feeds the offset calculation there.
        Logger.Log("<---sevRoomSyncTimeRequest", "white");
        RoomSyncTimeRequest request = new RoomSyncTimeRequest();
        request.clienttime = clienttime;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_SYNC_TIME, request, NetState.NET_DELAY, false, false);
    }
    // 同步服务器时间返回指令
    public static void sevRoomSyncTimeResponse(byte[] datas) {
        // Offset: servertime + (now − clienttime − handletime) / 2. Example: clienttime 1000, now
        // 1300, handletime 100 and servertime 50000 give 50000 + 200 / 2 = 50100.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomSyncTimeResponse", "white");
        RoomSyncTimeResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomSyncTimeResponse)) as RoomSyncTimeResponse;
            long offsetTime = response.servertime + (HelperUtils.hlpGetMilliseconds() - response.clienttime - response.handletime) / 2;
            Player.instance.roomHandle.rmUpdateSevRmTime(offsetTime);
        }
    }
    //请求同步服务器时间的时机 （服务器强制让客户端去对时）
    public static void sevRoomReSyncTime(byte[] datas){
        // The payload is not read; a sync request goes out stamped with the current local
        // milliseconds.
        Player.instance.roomHandle.sevRoomSyncTimeRequest(HelperUtils.hlpGetMilliseconds());
    }

    /// <summary>
    /// Coordinates are filled only when usePosition is set; otherwise the request carries only the
    /// item id.
    /// </summary>
    public void sevRoomUseItemRequest(string itemId, string itemno, bool usePosition, Vector3 position) {
        Logger.Log("<---sevRoomUseItemRequest", "white");
        RoomUseItemRequest request = new RoomUseItemRequest();
        request.itemid = itemId;
        if(usePosition)
        {
            request.x = position.x;
            request.y = position.y;
            request.z = position.z;
        }
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_USE_ITEM, request, NetState.NET_DELAY, false, false);
    }

    public static void sevRoomUseItemByCrystalResponse(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomUseItemBycrystalResponse", "white");
        RoomUseItemByCrystalResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomUseItemByCrystalResponse)) as RoomUseItemByCrystalResponse;
            //暂时无需处理
        }
    }

    /// <summary>
    /// Passes the updated items from the response to the item handler.
    /// </summary>
    public static void sevRoomUseItemResponse(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomUseItemResponse", "white");
        RoomUseItemResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomUseItemResponse)) as RoomUseItemResponse;
            Player.instance.itmHandle.itmUpdate(response.item);
        }
    }

    //请求使用武器
    public void sevRoomUseWeaponRequest(string equipno) {
        Logger.Log("<---sevRoomUseWeaponRequest", "white");
        RoomUseWeaponRequest request = new RoomUseWeaponRequest();
        request.equipno = equipno;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_USE_WEAPON, request, NetState.NET_DELAY, false, false);
    }

    public static void sevRoomUseWeaponResponse(byte[] datas) {
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomUseWeaponResponse", "white");
    }

    //建筑初次产生的显示
    public static void sevRoomAddBuildingBroadcast(byte[] datas)
    {
        // Enters the building through rmBuildingEnter when the message has one; a known id is left
        // as it is.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomAddBuildingBroadcast", "white");
        RoomAddBuildingBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomAddBuildingBroadcast)) as RoomAddBuildingBroadcast;
            if (response.building != null )
            {
                Player.instance.roomHandle.rmBuildingEnter(response.building);
            }
        }
    }

    /// <summary>
    /// 进入房间调用
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomRealStartBroadcast(byte[] datas)
    {
        // Only checks that a room handle exists. The end time is stored before SetStart, so
        // isStart and the in-finish retry see it at once.
        if (Player.instance.roomHandle == null)
        {
            return;
        }
        Logger.Log("--->sevRoomRealStartBroadcast", "white");
        RoomRealStartBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomRealStartBroadcast)) as RoomRealStartBroadcast;
            Player.instance.roomHandle.roomEndTime = response.endtime;
            Player.instance.roomHandle.SetStart();
            Player.instance.roomHandle.isreadyResponse = true;
            Messenger.Broadcast(GameEvents.EVT_BATTLE_REAL_START.ToString(), false);
        }
    }

    #region 请求进入完成
    /// <summary>
    /// Timer for repeated in-finish requests; each new call pops the running one first, so at most
    /// one such timer is kept here.
    /// </summary>
    Timer roomInFinishedRequestHandle;
    /// <summary>
    /// Sends one request at once and, while no end time is known, starts a timer with
    /// _sevRoomInFinishRequest as its callback, built with 5000 and 5 as passed.
    /// </summary>
    public void sevRoomInFinishedRequest()
    {
        if(roomInFinishedRequestHandle != null)
        {
            TimerManager.tmmPopTimer(roomInFinishedRequestHandle.timerId);
        }
        _sevRoomInFinishRequest();
        if (Player.instance.roomHandle.roomEndTime == 0)
        {
            roomInFinishedRequestHandle = new Timer(5000, _sevRoomInFinishRequest, 5, false);
        }
    }

    /// <summary>
    /// While the end time is 0 this sends the request and returns false; once it is set it pops and
    /// drops the timer and returns true without sending.
    /// </summary>
    private bool _sevRoomInFinishRequest()
    {
        if (Player.instance.roomHandle.roomEndTime == 0)
        {
            Logger.Log(string.Format("<----sevRoomInFinishedRequest rid {0}", roomId), "red");
            RoomInFinishRequest request = new RoomInFinishRequest();
            request.requestBase = new RequestBase();
            request.requestBase.act = Commands.SEV_ACTION_ROOM_IN_FINISH;
            request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            request.@params = new RoomInFinishRequest.Params();
            request.@params.roomid = this.roomId;
            GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_IN_FINISH, request, NetState.NET_DELAY, false, false);
            return false;
        }
        else
        {
            if(roomInFinishedRequestHandle != null)
            {
                TimerManager.tmmPopTimer(roomInFinishedRequestHandle.timerId);
                roomInFinishedRequestHandle = null;
            }
            return true;
        }
    }
    #endregion

    /// <summary>
    /// 军团战据点广播信息
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomCaptureBroadcast(byte[] datas)
    {
        // Passes the capture list to updateRoomCaptures, which ignores it without a capture battle
        // section.
        if (!isValidRoomState())
        {
            return;
        }
        Logger.Log("--->sevRoomCaptureBroadcast", "white");
        RoomCaptureBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomCaptureBroadcast)) as RoomCaptureBroadcast;
            Player.instance.roomHandle.updateRoomCaptures(response.capture);
        }
    }

    /// <summary>
    /// 军团战领取奖励的请求
    /// </summary>
    /// <param name="index">传-1为骰子用完了领取，传具体的下标为吃物品领取，目前只有军团战这样用</param>
    public void sevRoomOverRewardRequest(int index)
    {
        // Sends the given index as it stands.
        Logger.Log("<---sevRoomOverRewardRequest", "white");
        RoomOverRewardRequest request = new RoomOverRewardRequest();
        request.index = index;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOM_OVER_REWARD, request, NetState.NET_DELAY, false, false);
    }

    /// <summary>
    /// 获取与托蛋数据的返回
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomOverRewardResponse(byte[] datas)
    {
        // Each part of the change set goes to its handler when present: equips, items, user,
        // quests and active data.
        Logger.Log("--->sevRoomOverRewardResponse", "white");
        RoomOverRewardResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomOverRewardResponse)) as RoomOverRewardResponse;
            if(response.change.equip!=null && response.change.equip.Count>0)
            {
                Player.instance.eqcHandle.eqcUpdate(response.change.equip);
            }
            if(response.change.item!=null && response.change.item.Count>0)
            {
                Player.instance.itmHandle.itmUpdate(response.change.item);
            }
            if (response.change.user != null)
            {
                Player.instance.plyUpdateUser(response.change.user);
            }
            if (response.change != null && response.change.quest != null)
            {
                Player.instance.questHandle.QuestUpdate(response.change.quest);
            }
            if (response.change != null && response.change.active != null)
            {
                Player.instance.activeHandle.ActiveUpdate(response.change.active);
            }
        }
    }

    /// <summary>
    /// 军团战抽到托蛋广播
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomOverRewardBroadcast(byte[] datas)
    {
        // itemno is split on underscores and the first two parts are passed on and stored, so it
        // must contain at least one underscore. The reward is also appended to rrlist_.
        Logger.Log("--->sevRoomOverRewardBroadcast", "white");
        RoomOverRewardBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomOverRewardBroadcast)) as RoomOverRewardBroadcast;
            string[] rewards = response.itemno.Split('_');
            Messenger.Broadcast<int,long,int, string,string>(GameEvents.EVT_ROOM_OVER_REWARD.ToString(), response.count, response.guid, response.index, rewards[0], rewards[1], false);
            Player.instance.roomHandle.rrlist_.Add(new ResultReward(response.count, response.guid, response.index, rewards[0], rewards[1]));
        }
    }

    /// <summary>
    /// Returns the live list, so callers see later additions and any changes they make reach the
    /// room.
    /// </summary>
    public List<ResultReward> getRRewardList()
    {
        return rrlist_;
    }
    
    /// <summary>
    /// No room state is checked; each building in the message is merged through updateRoomBuilding.
    /// </summary>
    public static void sevRoomBossUpdateBroadcast(byte[] datas) {
        RoomBuildingUpdateBroadcast response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomBuildingUpdateBroadcast)) as RoomBuildingUpdateBroadcast;
            for (int i = 0; i < response.building.Count; i++)
            {
                Player.instance.roomHandle.updateRoomBuilding(response.building[i]);
            }
        }
    }

    /// <summary>
    /// The reward is kept in turReward for the response; the index goes to the server as
    /// idx.ToString().
    /// </summary>
    public void sevNewFinishRequest(float idx,int reward = 0) {
        Logger.Log(string.Format("<color=yellow>{0} {1}</color>", "<---sevNewFinishRequest", idx));
        turReward = reward;
        NewFinishRequest request = new NewFinishRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_NEW_FINISH;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new NewFinishRequest.Params();
        request.@params.index = idx.ToString();
        request.@params.reward = reward;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_NEW_FINISH, request, NetState.NET_DELAY, true, false);
    }

    /// <summary>
    /// Code 1 is success: a pending TurSuccess runs and each present part of the change set is
    /// applied; any other code goes to hlpResponseError.
    /// </summary>
    public static void sevNewFinishResponse(byte[] datas) {
        Logger.Log(string.Format("<color=yellow>{0}</color>", "<---sevNewFinishResponse"));
        NewFinishResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(NewFinishResponse)) as NewFinishResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            if (response.responseBase.code == 1)
            {
                if (turReward == 1)
                {
                    TurManger.instance.TurSuccess(true);
                    turReward = 0;
                }

                if (response.responseBase.change != null)
                {
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }
                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }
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

    #region 房间类型列表（暂时用来跳引导）
    /// <summary>
    /// 房间类型列表请求
    /// </summary>
    public void sevRoomTypeListRequest()
    {
        Logger.Log("<---sevRoomTypeListRequest", "white");
        RoomTypeListRequest request = new RoomTypeListRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_ROOMTYPE_LIST;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_ROOMTYPE_LIST, request, NetState.NET_DELAY, false, false);
    }
	/// <summary>
    /// 房间类型列表响应
    /// </summary>
    /// <param name="datas"></param>
    public static void sevRoomTypeListResponse(byte[] datas)
    {
        // Replaces the stored room type list with the response's list and raises the list update
        // event.
        Logger.Log("--->sevRoomTypeListResponse", "white");
        RoomTypeListResponse response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(RoomTypeListResponse)) as RoomTypeListResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);
            Player.instance.roomHandle.rtList_.Clear();
            Player.instance.roomHandle.rtList_.AddRange(response.data.roomtype);
            Messenger.Broadcast(GameEvents.EVT_ROOM_TYPE_LIST_UPDATE.ToString(), false);
        }
    }
    #endregion

    #region 战斗奖励
    /// <summary>
    /// 最终需要领取的奖励
    /// </summary>
    public List<WinRewardData> curReceRewardList = new List<WinRewardData>();
    /// <summary>
    /// 普通奖
    /// </summary>
    public WinRewardData curReceReward = null;
    /// <summary>
    /// 动画奖
    /// </summary>
    public bool isShowWinReward = false;
    /// <summary>
    /// 所有奖励
    /// </summary>
    public string allRewardStr = string.Empty;
    /// <summary>
    /// 接收需要领取的奖励
    /// </summary>
    public void ReceiveWinReward(BattleWinReward bwr)
    {
        // Turns each receive string into a WinRewardData: HelperUtils.StrSplit splits it into
        // item, number and extra, and items for which IsShowLiftTime is true take their count from
        // extra, others from the number. curReceReward becomes the last entry that the previous
        // list did not already hold by type and count. The list is then replaced, and the event
        // carries whether it has as many entries as the reward definition.
        isShowWinReward = true;
        allRewardStr = bwr.id;
        List<RewardBaseData> rewardBaseData = DataAccessor.instance.rwdGetData().drbGetReward(allRewardStr);
        List<string> receives = new List<string>(bwr.receives);
        List<WinRewardData> rewardData = new List<WinRewardData>();
        for (int i = 0; i < receives.Count; i++)
        {
            string rd_item, rd_num;
            string rd_extra = null;
            HelperUtils.StrSplit(receives[i], out rd_item, out rd_num, out rd_extra);
            WinRewardData wrd;
            if (HelperUtils.IsShowLiftTime(rd_item))
            {
                wrd = new WinRewardData(rd_item, HelperUtils.hlpObjectToInt(rd_extra));
            }
            else
            {
                wrd = new WinRewardData(rd_item, HelperUtils.hlpObjectToInt(rd_num));
            }
            rewardData.Add(wrd);
            if (!IsContain(wrd))
            {
                curReceReward = wrd;
            }
        }
        

        curReceRewardList.Clear();
        curReceRewardList.AddRange(rewardData);
        Messenger.Broadcast(GameEvents.EVT_BATTLE_UPDATE_WIN_REWARD.ToString(), curReceRewardList.Count == rewardBaseData.Count, false);   
    }

    /// <summary>
    /// Empties the pending reward list; rmClean calls it.
    /// </summary>
    public void ClearCurReceReward()
    {
        if (curReceRewardList != null)
            curReceRewardList.Clear();
    }

    /// <summary>
    /// Matches on both type and count, so the same type with a different count counts as new.
    /// </summary>
    public bool IsContain(WinRewardData wrd)
    {
        bool flag = false;
        for (int i = 0; i < curReceRewardList.Count; i++)
        {
            if (curReceRewardList[i].type.Equals(wrd.type) && curReceRewardList[i].count == wrd.count)
            {
                flag = true;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// Passes the notice's reward to ReceiveWinReward, with no room state check.
    /// </summary>
    public static void sevBattleWinRewardNotice(byte[] datas)
    {
        Logger.Log("--->sevBattleWinRewardNotice", "white");
        BattleWinRewardNotice response = null;
        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(BattleWinRewardNotice)) as BattleWinRewardNotice;
            Player.instance.roomHandle.ReceiveWinReward(response.reward);
        }
    }

    /// <summary>
    /// Sends the chosen reward type as it stands.
    /// </summary>
    public void sevGetBattleWinRewardRequest(int type)
    {
        Logger.Log("--->sevGetBattleWinRewardRequest", "white");

        GetBattleWinRewardRequest request = new GetBattleWinRewardRequest();
        request.requestBase = new RequestBase();
        request.requestBase.act = Commands.SEV_ACTION_GET_BATTLE_WIN_REWARD;
        request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        request.@params = new GetBattleWinRewardRequest.Params();
        request.@params.type = type;
        GameNet.instance.SvcNetSend(Commands.SEV_ACTION_GET_BATTLE_WIN_REWARD, request, NetState.NET_DELAY, false, false);
    }

    /// <summary>
    /// On code 1 the reward goes through ReceiveWinReward and each present part of the change set
    /// is applied; other codes go to hlpResponseError.
    /// </summary>
    public static void sevGetBattleWinRewardResponse(byte[] datas)
    {
        Logger.Log("<---sevGetBattleWinRewardResponse", "white");
        GetBattleWinRewardResponse response = null;

        ProtocolSerializer ps = new ProtocolSerializer();
        using (MemoryStream ms = new MemoryStream(datas))
        {
            response = ps.Deserialize(ms, null, typeof(GetBattleWinRewardResponse)) as GetBattleWinRewardResponse;
            NetResponseBase.nrbResponseBase(response.responseBase.time);

            if (response.responseBase.code == 1)
            {
                Player.instance.roomHandle.ReceiveWinReward(response.data.reward);

                if (response.responseBase.change != null)
                {
                    if (response.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(response.responseBase.change.user);
                    }
                    if (response.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(response.responseBase.change.equip);
                    }
                    if (response.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(response.responseBase.change.driver);
                    }
                    if (response.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(response.responseBase.change.item);
                    }
                    if (response.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(response.responseBase.change.skin);
                    }
                    if (response.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(response.responseBase.change.quest);
                    }
                    if (response.responseBase.change.active != null)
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
}
