// Stand-in for the game server: the battle rooms the matching makes. A room holds its members (the players who were
// matched into it, and the AI tanks that fill it up to its scene's head count), their tanks made from what each
// account wears, their start positions from the scene's spawn points, and the times of the battle. The room server's
// connections carry no account, so a player's room connection is tied to the account when the player enters the room
// (SEV_ACTION_ROOM_IN, on the logic connection): the latest untied room connection from the same address. A room
// message goes to a member on that connection, or on the logic connection before it is tied (the client takes a
// message by its command, whichever connection it comes on).
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The battle room the account is in ("" when none), kept until the room ends.
        public string roomid = "";
    }

    // One tank in a room: a player's, or an AI tank that a player's client drives (ControlBy).
    public class RoomMember
    {
        public long Id;
        public bool Human;
        public long ControlBy;
        public bool Entered;
        public bool Finished;
        public RoomUser User;
        public RoomTank Tank;
        // The super weapon the player took into the battle: the temporary equip it wore then, not run out (null: none).
        public string Weapon;
    }

    public class BattleRoom
    {
        // The room server's id (DistributeRoomResponse.server, Room.server): there is one.
        public const int SERVER = 1;

        readonly Game game;
        public readonly string Id;
        public readonly string RoomNo;
        public readonly string SceneId;
        public readonly string BattleType;
        public readonly long StartTime;
        public long EndTime;
        public bool Over;
        public readonly List<RoomMember> Members = new List<RoomMember>();
        public readonly RoomTeamFreeBattle TeamFree;
        public readonly RoomTeamCaptureBattle Capture;

        public BattleRoom(Game game, string id, string roomNo, string sceneId)
        {
            this.game = game;
            Id = id;
            RoomNo = roomNo;
            SceneId = sceneId;
            JsonElement row;
            BattleType = game.Tables.TryRow("room", roomNo, out row) ? Tables.Text(row, "battletype") : string.Empty;
            StartTime = Session.Now();
            if (BattleType == "TEAM_BATLE")
            {
                TeamFree = new RoomTeamFreeBattle();
            }
            else if (BattleType == "TEAM_CAPTURE_BATLE")
            {
                Capture = new RoomTeamCaptureBattle();
                foreach (string point in CapturePoints())
                {
                    RoomCapture capture = new RoomCapture();
                    capture.id = point;
                    Capture.capture.Add(capture);
                }
            }
        }

        // Team battles put their members on two sides (team 1 red, team 2 blue); in every other battle each tank is on a
        // side of its own.
        public bool HasSides
        {
            get { return TeamFree != null || Capture != null; }
        }

        public RoomMember Member(long id)
        {
            return Members.Find(m => m.Id == id);
        }

        // Adds a member on a side (0: none) at the next free spawn point of that side; an AI tank (human false)
        // wears the equips of the account that stands for it, or the settings' start equips when none does.
        public RoomMember Add(Account account, bool human, long id, string name, long side)
        {
            RoomMember member = new RoomMember();
            member.Id = id;
            member.Human = human;
            member.User = new RoomUser();
            member.User.id = id;
            member.User.name = name;
            // A battle without sides is everyone against everyone: each tank is a side of its own (1, 2, ... as they come,
            // so that a duel's two are red and blue).
            member.User.teamid = HasSides ? side : Members.Count + 1;
            member.User.country = account != null ? account.country : string.Empty;
            if (account != null)
            {
                member.User.lv = account.lv;
                member.User.exp = account.exp;
                member.User.termscore = account.termscore;
                member.User.termlv = account.termlv;
            }
            member.Tank = Tanks.Make(game, account, id);
            OwnedEquip weapon = human && account != null ? account.equips.Find(e => e.used == 1 && EquipHandlers.Temporary(e.equipno)
                                                                                    && (e.lefttime == -1 || e.lefttime > EquipHandlers.Now())) : null;
            member.Weapon = weapon != null ? weapon.equipno : null;
            member.User.chassisno = member.Tank.chassisEquipno;
            member.User.turretno = member.Tank.turretEquipno;
            int index = HasSides ? Members.FindAll(m => m.User.teamid == side).Count : Members.Count;
            member.Tank.movePoint.Add(SpawnPoint(side, index));
            Members.Add(member);
            return member;
        }

        // The spawn point of a side: red (1) and blue (2) points in team battles, else the free points; index wraps.
        public RoomTank.RoomMovePoint SpawnPoint(long side, int index)
        {
            List<float[]> points = SidePoints(side);
            RoomTank.RoomMovePoint point = new RoomTank.RoomMovePoint();
            point.lastMoveTime = Session.Now();
            if (points.Count > 0)
            {
                float[] p = points[index % points.Count];
                point.x = p[0];
                point.y = p[1];
                point.z = p[2];
                point.chassisAngle = p.Length > 4 ? p[4] : 0f;
            }
            return point;
        }

        // The spawn point of a side where a tank born again stands farthest from the other living tanks (none is born
        // into another).
        public RoomTank.RoomMovePoint RebirthPoint(long side, RoomMember member)
        {
            List<float[]> points = SidePoints(side);
            List<RoomMember> living = Members.FindAll(m => m != member && m.Tank.curHealthpoint > 0 && m.Tank.movePoint.Count > 0);
            int best = 0;
            float bestDistance = -1f;
            for (int i = 0; i < points.Count; i++)
            {
                float nearest = float.MaxValue;
                foreach (RoomMember other in living)
                {
                    RoomTank.RoomMovePoint at = other.Tank.movePoint[other.Tank.movePoint.Count - 1];
                    nearest = Math.Min(nearest, (at.x - points[i][0]) * (at.x - points[i][0]) + (at.z - points[i][2]) * (at.z - points[i][2]));
                }
                if (nearest > bestDistance)
                {
                    best = i;
                    bestDistance = nearest;
                }
            }
            return SpawnPoint(side, best);
        }

        List<float[]> SidePoints(long side)
        {
            List<float[]> points = ScenePositions(side == 1 ? "redpoints" : side == 2 ? "bluepoints" : "freepoints");
            return points.Count > 0 ? points : ScenePositions("bluepoints");
        }

        // A list of the scene's "positions": spawn points as [x, y, z, rx, ry, rz].
        List<float[]> ScenePositions(string key)
        {
            List<float[]> found = new List<float[]>();
            JsonElement positions = ScenePositionsJson();
            JsonElement list;
            if (positions.ValueKind == JsonValueKind.Object && positions.TryGetProperty(key, out list) && list.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement entry in list.EnumerateArray())
                {
                    List<float> values = new List<float>();
                    foreach (JsonElement v in entry.EnumerateArray())
                    {
                        values.Add(v.ValueKind == JsonValueKind.Number ? v.GetSingle() : float.Parse(v.GetString(), System.Globalization.CultureInfo.InvariantCulture));
                    }
                    found.Add(values.ToArray());
                }
            }
            return found;
        }

        // The ids of the scene's capture points ("capturepoints": [{id, point}]).
        List<string> CapturePoints()
        {
            List<string> found = new List<string>();
            JsonElement positions = ScenePositionsJson();
            JsonElement list;
            if (positions.ValueKind == JsonValueKind.Object && positions.TryGetProperty("capturepoints", out list) && list.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement point in list.EnumerateArray())
                {
                    found.Add(Tables.Text(point, "id"));
                }
            }
            return found;
        }

        JsonElement ScenePositionsJson()
        {
            JsonElement scene;
            return game.Tables.TryRow("scene", SceneId, out scene) ? Tables.Json(scene, "positions") : default(JsonElement);
        }

        // The room as the client reads it (RoomInResponse.room).
        public Room ToProtocol()
        {
            Room room = new Room();
            room.id = Id;
            room.type = RoomNo;
            room.server = SERVER;
            room.starttime = StartTime;
            room.endtime = EndTime;
            room.teamfreebattle = TeamFree;
            room.teamcapturebattle = Capture;
            foreach (RoomMember m in Members)
            {
                m.User.controlby = m.ControlBy;
                room.user.Add(m.User);
                room.tank.Add(m.Tank);
            }
            return room;
        }

        // What SEV_CREATE_ROOM tells a member: where the room is, its room number, scene and members.
        public DistributeRoomResponse Distribution()
        {
            DistributeRoomResponse response = new DistributeRoomResponse();
            response.roomid = Id;
            response.roomserverip = Settings.Host;
            response.roomserverport = game.Settings.RoomPort;
            response.scene = SceneId;
            response.server = SERVER;
            response.type = RoomNo;
            foreach (RoomMember m in Members)
            {
                QueueUser user = new QueueUser();
                user.guid = m.Id;
                user.nickname = m.User.name;
                user.lv = m.User.lv;
                user.country = m.User.country;
                user.termscore = m.User.termscore;
                user.termlv = m.User.termlv;
                user.chassisEquipNo = m.Tank.chassisEquipno;
                user.chassisLv = m.Tank.chassisLv;
                user.turretEquipNo = m.Tank.turretEquipno;
                user.turretLv = m.Tank.turretLv;
                response.user.Add(user);
            }
            return response;
        }

        // Sends a message to a player of the room: on the room connection tied to the account, else on its logic
        // connection. False when the player has neither.
        public bool Send(long accountId, Commands cmd, object message)
        {
            List<Session> room = game.RoomServer.SessionsOf(accountId, null);
            if (room.Count > 0)
            {
                room.ForEach(s => s.Send(cmd, message));
                return true;
            }
            return game.Push(accountId, cmd, message);
        }

        // Sends a message to every player of the room who has entered it, but the one excepted.
        public void Broadcast(Commands cmd, object message, long except = 0)
        {
            foreach (RoomMember m in Members)
            {
                if (m.Human && m.Entered && m.Id != except)
                {
                    Send(m.Id, cmd, message);
                }
            }
        }

        // Hands the AI tanks that the client of from drove to another player in the room (SET_AI_CONTROL to all);
        // false when no other player is there to take them.
        public bool HandOverAI(long from)
        {
            RoomMember to = Members.Find(m => m.Human && m.Entered && m.Id != from);
            if (to == null)
            {
                return false;
            }
            bool any = false;
            foreach (RoomMember m in Members)
            {
                if (m.ControlBy == from)
                {
                    m.ControlBy = to.Id;
                    any = true;
                }
            }
            if (any)
            {
                RoomSetAIControl control = new RoomSetAIControl();
                control.roomid = Id;
                control.userid = from;
                control.control = to.Id;
                Broadcast(Commands.SEV_ROOM_SET_AI_CONTROL, control);
            }
            return true;
        }
    }

    // The rooms of the server, by id; callers lock it (lock (game.Rooms)) around what they read or change.
    public class BattleRooms
    {
        readonly Game game;
        readonly Dictionary<string, BattleRoom> rooms = new Dictionary<string, BattleRoom>();
        int next;
        readonly long started = Session.Now();

        public BattleRooms(Game game)
        {
            this.game = game;
        }

        // A room's id is never given again, not even by a server started later (the client ignores a room of the id it
        // was last put out of): its number in this server and the time the server started.
        public BattleRoom Create(string roomNo, string sceneId)
        {
            BattleRoom room = new BattleRoom(game, roomNo + "-" + (++next) + "-" + started, roomNo, sceneId);
            rooms[room.Id] = room;
            return room;
        }

        // The running room of an account (its room id), or null; a room whose battle time is over runs no more.
        public BattleRoom Of(Account account)
        {
            BattleRoom room;
            return account != null && !string.IsNullOrEmpty(account.roomid) && rooms.TryGetValue(account.roomid, out room) && !room.Over
                   && (room.EndTime == 0 || room.EndTime > Session.Now()) ? room : null;
        }

        // The running room a connection's account is in, or null.
        public BattleRoom Of(Session session)
        {
            return Of(game.State.Read(() => game.State.FindById(session.AccountId)));
        }

        // The rooms whose battle is not over.
        public List<BattleRoom> Running()
        {
            return new List<BattleRoom>(rooms.Values).FindAll(r => !r.Over);
        }

        // Drops a room; its players are in no room any more.
        public void Remove(BattleRoom room)
        {
            room.Over = true;
            rooms.Remove(room.Id);
            game.State.Change(() => room.Members.FindAll(m => m.Human).ConvertAll(m =>
            {
                Account account = game.State.FindById(m.Id);
                if (account != null && account.roomid == room.Id)
                {
                    account.roomid = string.Empty;
                }
                return m.Id;
            }));
        }

        // Ties the latest untied room connection from the address of the player's logic connection to the account.
        public void Tie(Session logic)
        {
            if (game.RoomServer.SessionsOf(logic.AccountId, null).Count > 0)
            {
                return;
            }
            string host = Host(logic.Remote);
            List<Session> untied = game.RoomServer.SessionsOf(0, null).FindAll(s => Host(s.Remote) == host);
            if (untied.Count > 0)
            {
                untied[untied.Count - 1].AccountId = logic.AccountId;
                Log.Write("room", "#{0} is account {1}", untied[untied.Count - 1].Id, logic.AccountId);
            }
        }

        static string Host(string endPoint)
        {
            IPEndPoint parsed;
            return IPEndPoint.TryParse(endPoint, out parsed) ? parsed.Address.ToString() : endPoint;
        }
    }

    // A room tank from the equips an account wears (chassis, turret, paint): its stats are the sums of the equip
    // table's values at each equip's level, over the chassis and the turret and the parts of all three (equippart
    // rows at the equip's level), as the client sums them for its own tank.
    public static class Tanks
    {
        static readonly string[] stats = { "armor", "attack", "fireinterval", "firerange", "healthpoint", "reloadclip", "speed",
                                           "turretrotation", "chassisrotation", "hit", "lockoptime", "view" };

        public static RoomTank Make(Game game, Account account, long id)
        {
            List<OwnedEquip> worn = new List<OwnedEquip>();
            if (account != null)
            {
                worn = account.equips.FindAll(e => e.used == 1 && !EquipHandlers.Temporary(e.equipno));
            }
            else
            {
                foreach (string equipno in game.Settings.StartEquips)
                {
                    OwnedEquip equip = new OwnedEquip();
                    equip.equipno = equipno;
                    worn.Add(equip);
                }
            }
            OwnedEquip chassis = worn.Find(e => Kind(e.equipno) == 1);
            OwnedEquip turret = worn.Find(e => Kind(e.equipno) == 2);
            OwnedEquip paint = worn.Find(e => Kind(e.equipno) == 3);
            RoomTank tank = new RoomTank();
            tank.id = id;
            Dictionary<string, float> sum = new Dictionary<string, float>();
            foreach (string stat in stats)
            {
                sum[stat] = 0f;
            }
            if (chassis != null)
            {
                tank.chassisEquipno = chassis.equipno;
                tank.chassisLv = chassis.lv;
                AddEquip(game, chassis, true, sum);
            }
            if (turret != null)
            {
                tank.turretEquipno = turret.equipno;
                tank.turretLv = turret.lv;
                AddEquip(game, turret, true, sum);
                tank.bullet = Bullets(game, turret.equipno, turret.lv);
            }
            if (paint != null)
            {
                tank.paintEquipno = paint.equipno;
                tank.paintLv = paint.lv;
                AddEquip(game, paint, false, sum);
            }
            tank.armor = sum["armor"];
            tank.attack = sum["attack"];
            tank.fireinterval = sum["fireinterval"];
            tank.firerange = sum["firerange"];
            tank.healthpoint = sum["healthpoint"];
            tank.curHealthpoint = (int)sum["healthpoint"];
            tank.reloadclip = sum["reloadclip"];
            tank.speed = sum["speed"];
            tank.turretrotation = sum["turretrotation"];
            tank.chassisrotation = sum["chassisrotation"];
            tank.hit = sum["hit"];
            tank.lockoptime = (int)sum["lockoptime"];
            tank.view = sum["view"];
            return tank;
        }

        // The bullets a turret (or a super weapon) is loaded with at that level: its row's "initbullet"; 0 when none.
        public static int Bullets(Game game, string equipno, int lv)
        {
            JsonElement row;
            return game.Tables.TryRow("equip", equipno, out row) ? (int)At(Tables.Json(row, "initbullet"), lv) : 0;
        }

        // Adds an equip's values (its own only for the chassis and turret) and those of its parts.
        static void AddEquip(Game game, OwnedEquip equip, bool own, Dictionary<string, float> sum)
        {
            JsonElement row;
            if (!game.Tables.TryRow("equip", equip.equipno, out row))
            {
                return;
            }
            if (own)
            {
                Add(row, equip.lv, sum);
            }
            JsonElement parts = Tables.Json(row, "parts");
            if (parts.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement part in parts.EnumerateArray())
                {
                    JsonElement partRow;
                    if (game.Tables.TryRow("equippart", part.ValueKind == JsonValueKind.String ? part.GetString() : part.GetRawText(), out partRow))
                    {
                        Add(partRow, equip.lv, sum);
                    }
                }
            }
        }

        static void Add(JsonElement row, int lv, Dictionary<string, float> sum)
        {
            foreach (string stat in stats)
            {
                sum[stat] += At(Tables.Json(row, stat), lv);
            }
        }

        // The value at a level (1-based) of a list of values by level, the last one past its end; 0 when empty.
        internal static float At(JsonElement values, int lv)
        {
            if (values.ValueKind != JsonValueKind.Array || values.GetArrayLength() == 0)
            {
                return 0f;
            }
            JsonElement v = values[Math.Max(0, Math.Min(lv, values.GetArrayLength()) - 1)];
            float f;
            return v.ValueKind == JsonValueKind.Number ? v.GetSingle() : float.TryParse(v.GetString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f;
        }

        // 1 chassis, 2 turret, 3 paint (HelperUtils.hlpGetItemType's ranges); 0 anything else.
        internal static int Kind(string equipno)
        {
            int n = Number(equipno);
            return n >= 1000 && n < 4000 ? n / 1000 : 0;
        }

        static int Number(string equipno)
        {
            int n;
            return int.TryParse(equipno, out n) ? n : 0;
        }
    }
}
