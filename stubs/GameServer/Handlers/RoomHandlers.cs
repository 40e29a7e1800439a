// Stand-in for the game server: the room types of the mode windows, entering a battle room and its start. The
// client sends its room requests to the logic server but for those GameNet routes to the room server
// (GameNet.roomCmds_), which get their handlers in game.RoomRequests. A player enters the room it was put in
// (SEV_ACTION_ROOM_IN -> SEV_ROOM_IN, the others see it come in: SEV_ROOM_IN_BROADCAST), says when its battle is
// loaded (SEV_ACTION_ROOM_IN_FINISH), and once every player in the room has, or the room's ready time (config
// "room.real.start", ms) is over, the battle starts for all (SEV_ROOM_REAL_START) and runs for the room's time. A
// player whose room still runs when it signs in goes back into it (SEV_ACTION_ROOM_EXIST -> SEV_CREATE_ROOM).
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class RoomHandlers
    {
        readonly Game game;

        public RoomHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.SEV_ACTION_ROOMTYPE_LIST] = RoomTypeList;
            logic[Commands.SEV_ACTION_ROOM_IN] = RoomIn;
            logic[Commands.SEV_ACTION_ROOM_IN_FINISH] = RoomInFinish;
            logic[Commands.SEV_ACTION_ROOM_INFO] = RoomInfo;
            logic[Commands.SEV_ACTION_ROOM_USER_INFO] = RoomUserInfo;
            logic[Commands.SEV_ACTION_ROOM_EXIST] = RoomExist;
            game.RoomRequests[Commands.ROOM_SYNC_TIME] = SyncTime;
        }

        // SEV_ACTION_ROOMTYPE_LIST -> SEV_ROOM_TYPE_LIST: the rooms of the events mode ("PVE") with their opening
        // times: a timed room (istimer 1) opens daily at its showtime ("HH:MM", UTC) for its openduration (seconds)
        // and is listed from showduration seconds before; any other is open (no times).
        void RoomTypeList(Session session, byte[] payload)
        {
            RoomTypeListRequest request = Messages.Read<RoomTypeListRequest>(payload);
            RoomTypeListResponse response = new RoomTypeListResponse();
            response.data = new RoomTypeListResponse.Data();
            long now = Session.Now();
            foreach (JsonProperty row in game.Tables.Rows("room"))
            {
                if (Tables.Text(row.Value, "type") != "PVE")
                {
                    continue;
                }
                RoomType type = new RoomType();
                type.id = row.Name;
                TimeSpan at;
                if (Tables.Int(row.Value, "istimer") == 1 && TimeSpan.TryParse(Tables.Text(row.Value, "showtime"), out at))
                {
                    long open = Tables.Int(row.Value, "openduration") * 1000L;
                    long start = new DateTimeOffset(DateTime.UtcNow.Date + at, TimeSpan.Zero).ToUnixTimeMilliseconds();
                    if (start + open <= now)
                    {
                        start += 24L * 3600 * 1000;
                    }
                    if (now < start - Tables.Int(row.Value, "showduration") * 1000L)
                    {
                        continue;
                    }
                    type.start = start;
                    type.end = start + open;
                }
                response.data.roomtype.Add(type);
            }
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_ROOM_TYPE_LIST, response);
        }

        // SEV_ACTION_ROOM_IN -> SEV_ROOM_IN: the room (no room: back to the garage); the player's room connection is
        // tied to it, and the others in the room see the player come in.
        void RoomIn(Session session, byte[] payload)
        {
            RoomInRequest request = Messages.Read<RoomInRequest>(payload);
            RoomInResponse response = new RoomInResponse();
            RoomInBroadcast came = null;
            RoomUserDataChangeResponse paid = null;
            BattleRoom room;
            lock (game.Rooms)
            {
                room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                if (member != null)
                {
                    game.Rooms.Tie(session);
                    if (!member.Entered)
                    {
                        member.Entered = true;
                        came = new RoomInBroadcast();
                        came.user = member.User;
                        came.tank = member.Tank;
                        StartLater(room, room.StartTime + ReadyTime() - Session.Now());
                        // The room's cost was paid when the room was made: the client gets its account now.
                        paid = new RoomUserDataChangeResponse();
                        paid.responseBase = Messages.Base(null, Messages.OK);
                        paid.responseBase.change = new ChangeData();
                        paid.responseBase.change.user = game.State.Read(() => LoginHandlers.User(game.State.FindById(session.AccountId)));
                    }
                    response.room = room.ToProtocol();
                }
                response.roomservertime = Session.Now();
                session.Send(Commands.SEV_ROOM_IN, response);
                if (came != null)
                {
                    session.Send(Commands.SEV_ROOM_USER_DATA_CHANGE, paid);
                    room.Broadcast(Commands.SEV_ROOM_IN_BROADCAST, came, session.AccountId);
                    Log.Write("room", "{0}: account {1} came in", room.Id, session.AccountId);
                }
            }
        }

        // SEV_ACTION_ROOM_IN_FINISH: the player's battle is loaded; the battle starts when all the room's players' are.
        // One that has not come in yet (a finish its client still repeats from an earlier room) is not counted.
        void RoomInFinish(Session session, byte[] payload)
        {
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                if (member == null || !member.Entered)
                {
                    return;
                }
                member.Finished = true;
                if (room.EndTime != 0)
                {
                    RoomRealStartBroadcast started = new RoomRealStartBroadcast();
                    started.endtime = room.EndTime;
                    room.Send(session.AccountId, Commands.SEV_ROOM_REAL_START, started);
                }
                else if (!room.Members.Exists(m => m.Human && !m.Finished))
                {
                    Start(room);
                }
            }
        }

        // The battle starts for all: it ends after the room's time (seconds).
        void Start(BattleRoom room)
        {
            if (room.EndTime != 0 || room.Over)
            {
                return;
            }
            JsonElement row;
            int time = game.Tables.TryRow("room", room.RoomNo, out row) ? Tables.Int(row, "time") : 0;
            room.EndTime = Session.Now() + time * 1000L;
            RoomRealStartBroadcast started = new RoomRealStartBroadcast();
            started.endtime = room.EndTime;
            room.Broadcast(Commands.SEV_ROOM_REAL_START, started);
            Log.Write("room", "{0}: started, ends in {1} s", room.Id, time);
        }

        // After the ready time the battle starts with the players who are there.
        void StartLater(BattleRoom room, long ms)
        {
            Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, ms))).ContinueWith(_ =>
            {
                lock (game.Rooms)
                {
                    if (room.Members.Exists(m => m.Human && m.Finished))
                    {
                        Start(room);
                    }
                }
            });
        }

        long ReadyTime()
        {
            long ms;
            return long.TryParse(game.Tables.Config("room.real.start"), out ms) ? ms : 0;
        }

        // SEV_ACTION_ROOM_INFO -> SEV_ROOM_IN: the room as it is now.
        void RoomInfo(Session session, byte[] payload)
        {
            RoomInResponse response = new RoomInResponse();
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                if (room != null)
                {
                    game.Rooms.Tie(session);
                    response.room = room.ToProtocol();
                }
            }
            response.roomservertime = Session.Now();
            session.Send(Commands.SEV_ROOM_IN, response);
        }

        // SEV_ACTION_ROOM_USER_INFO -> SEV_ROOM_USER_INFO: one member of the player's room with its tank.
        void RoomUserInfo(Session session, byte[] payload)
        {
            RoomUserInfoRequest request = Messages.Read<RoomUserInfoRequest>(payload);
            RoomUserInfoResponse response = new RoomUserInfoResponse();
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null && request.@params != null ? room.Member(request.@params.guid) : null;
                if (member == null)
                {
                    return;
                }
                member.User.controlby = member.ControlBy;
                response.user = member.User;
                response.tank = member.Tank;
            }
            session.Send(Commands.SEV_ROOM_USER_INFO, response);
        }

        // SEV_ACTION_ROOM_EXIST -> SEV_CREATE_ROOM: the room the player is in, or none (server 0).
        void RoomExist(Session session, byte[] payload)
        {
            DistributeRoomResponse response;
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                response = room != null ? room.Distribution() : new DistributeRoomResponse();
                if (room == null)
                {
                    game.State.Change(() =>
                    {
                        Account account = game.State.FindById(session.AccountId);
                        if (account != null)
                        {
                            account.roomid = string.Empty;
                        }
                        return account;
                    });
                }
            }
            session.Send(Commands.SEV_CREATE_ROOM, response);
        }

        // ROOM_SYNC_TIME (room server) -> SEV_ROOM_SYNC_TIME: the server's time and how long the answer took.
        void SyncTime(Session session, byte[] payload)
        {
            long received = Session.Now();
            RoomSyncTimeRequest request = Messages.Read<RoomSyncTimeRequest>(payload);
            RoomSyncTimeResponse response = new RoomSyncTimeResponse();
            response.clienttime = request.clienttime;
            response.servertime = Session.Now();
            response.handletime = response.servertime - received;
            session.Send(Commands.SEV_ROOM_SYNC_TIME, response);
        }
    }
}
