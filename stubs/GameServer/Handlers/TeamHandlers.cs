// Stand-in for the game server: teams and matching. A fight is asked for by a team (a player alone is a team of one):
// CREATE_TEAM_REQUEST makes one for a room ("roomId.sceneId", or "random.bigrandom" for any room of a mode), others
// join it (ADD_TEAM; an invite, INVITE_TEAM, reaches a signed-in account, or a player the server holds from its
// start, who acts through the operator's console: "<nickname> join <leader>", "<nickname> ready [0]",
// "<nickname> leave"), members get ready (PREPARE; the leader always is), leave or are kicked, and the leader sends it
// to matching (MATE_TEAM). The teams that asked for the same room within the queue's wait (config
// "queue.deal.space", ms) go into one battle room, filled with AI tanks up to its scene's head count; each member is
// told where it is (SEV_CREATE_ROOM) and pays the room's cost.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class Team
    {
        public string Id;
        public long Queue;
        public long Leader;
        public string Type;
        public string BigType;
        public readonly List<long> Members = new List<long>();
        public readonly List<long> Prepared = new List<long>();
        public bool Matching;
    }

    public class TeamHandlers
    {
        // Answer codes (language keys "function_<command>_<code>").
        public const int LEVEL_LOW = 3;
        public const int NO_POWER = 4;
        public const int NO_CRYSTAL = 5;
        public const int NO_TEAM = 6;
        public const int NOT_READY = 7;
        public const int OFFLINE = 8;

        readonly Game game;
        readonly Dictionary<string, Team> teams = new Dictionary<string, Team>();
        // The team each player the server holds was last invited to.
        readonly Dictionary<long, string> invites = new Dictionary<long, string>();
        readonly Random random = new Random();
        long next;

        public TeamHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.CREATE_TEAM_REQUEST] = CreateTeam;
            logic[Commands.ADD_TEAM_COMMAND] = AddTeam;
            logic[Commands.GET_TEAM_INFO_COMMAND] = TeamInfo;
            logic[Commands.OUT_TEAM_COMMAND] = OutTeam;
            logic[Commands.KICK_OUT_TEAM_COMMAND] = KickOut;
            logic[Commands.PREPARE_TEAM_COMMAND] = Prepare;
            logic[Commands.INVITE_TEAM_COMMAND] = Invite;
            logic[Commands.MATE_TEAM_COMMAND] = Mate;
            logic[Commands.TEAM_EXIST_CHECK_COMMAND] = TeamExist;
            logic[Commands.DISTRIBUTE_INFO_COMMAND] = DistributeInfo;
            game.Operator.Add("join", (actor, leader) => Act(() => JoinInvited(actor, leader)));
            game.Operator.Add("ready", (actor, ready) => Act(() => Ready(actor, ready != "0")));
            game.Operator.Add("leave", (actor, none) => Act(() => { Leave(actor); return "left"; }));
        }

        string Act(Func<string> act)
        {
            lock (game.Rooms)
            {
                return act();
            }
        }

        // A player the server holds accepts the invite of the team the named player leads.
        string JoinInvited(long actor, string leaderName)
        {
            Account leader = game.State.Read(() => game.State.FindByNickname(leaderName) ?? game.State.FindByName(leaderName));
            Team team = leader != null ? TeamOf(leader.id) : null;
            string invited;
            if (team == null || team.Leader != leader.id || !invites.TryGetValue(actor, out invited) || invited != team.Id)
            {
                return "no invite from " + leaderName;
            }
            invites.Remove(actor);
            int code = Join(actor, team.Id);
            return code == Messages.OK ? "joined " + team.Id : "refused, code " + code;
        }

        // A player the server holds is ready, or not, in its team; the team gets the ready list.
        string Ready(long actor, bool ready)
        {
            Team team = TeamOf(actor);
            if (team == null || team.Matching)
            {
                return "in no team";
            }
            team.Prepared.Remove(actor);
            if (ready)
            {
                team.Prepared.Add(actor);
            }
            SendPrepared(team);
            return ready ? "ready" : "not ready";
        }

        Account AccountOf(Session session)
        {
            return game.State.FindById(session.AccountId);
        }

        Team TeamOf(long accountId)
        {
            foreach (Team t in teams.Values)
            {
                if (t.Members.Contains(accountId))
                {
                    return t;
                }
            }
            return null;
        }

        // CREATE_TEAM_REQUEST -> SEV_CREATE_TEAM: a new team of one, ready; the team the player was in is left (its
        // others are told; the player, whose new team replaces it, is not).
        void CreateTeam(Session session, byte[] payload)
        {
            CreateTeamRequest request = Messages.Read<CreateTeamRequest>(payload);
            CreateTeamRequest.Params p = request.@params ?? new CreateTeamRequest.Params();
            CreateTeamResponse response = new CreateTeamResponse();
            Team team = null;
            lock (game.Rooms)
            {
                int code = game.State.Read(() => CanFight(AccountOf(session), p.type, p.bigtype));
                if (code == Messages.OK)
                {
                    Leave(session.AccountId, false);
                    team = new Team();
                    team.Queue = ++next;
                    team.Id = "team" + team.Queue;
                    team.Leader = session.AccountId;
                    team.Type = p.type;
                    team.BigType = p.bigtype;
                    team.Members.Add(session.AccountId);
                    team.Prepared.Add(session.AccountId);
                    teams[team.Id] = team;
                    response.data = new CreateTeamResponse.Data();
                    response.data.create = team.Leader;
                    response.data.teamid = team.Id;
                    response.data.users.AddRange(Users(team));
                }
                response.responseBase = Messages.Base(request.requestBase, code);
            }
            session.Send(Commands.SEV_CREATE_TEAM, response);
            if (team != null)
            {
                Log.Write("team", "{0} made by {1} for {2} ({3})", team.Id, team.Leader, team.Type, team.BigType);
                SendPrepared(team);
            }
        }

        // ADD_TEAM_COMMAND -> SEV_ADD_TEAM; the team's members see the new one (SEV_Q_ADD_TEAM_BROADCAST).
        void AddTeam(Session session, byte[] payload)
        {
            AddTeamRequest request = Messages.Read<AddTeamRequest>(payload);
            AddTeamRequest.Params p = request.@params ?? new AddTeamRequest.Params();
            AddTeamResponse response = new AddTeamResponse();
            int code;
            lock (game.Rooms)
            {
                code = Join(session.AccountId, p.team);
            }
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_ADD_TEAM, response);
        }

        // Puts an account in a team, when it is there, not matching, has room for one more and the account may fight
        // in its room; the other members are told.
        int Join(long accountId, string teamId)
        {
            Team team;
            if (!teams.TryGetValue(teamId ?? string.Empty, out team) || team.Matching)
            {
                return NO_TEAM;
            }
            if (team.Members.Contains(accountId))
            {
                return Messages.OK;
            }
            if (team.Members.Count >= SideSize(team))
            {
                return NO_TEAM;
            }
            int code = game.State.Read(() => CanFight(game.State.FindById(accountId), team.Type, team.BigType));
            if (code != Messages.OK)
            {
                return code;
            }
            Leave(accountId);
            team.Members.Add(accountId);
            QueueAddTeamBroadcast added = new QueueAddTeamBroadcast();
            added.user = game.State.Read(() => QueueUserOf(game.State.FindById(accountId), team));
            foreach (long member in team.Members)
            {
                if (member != accountId)
                {
                    game.Push(member, Commands.SEV_Q_ADD_TEAM_BROADCAST, added);
                }
            }
            Log.Write("team", "{0} joined {1}", accountId, team.Id);
            return Messages.OK;
        }

        // GET_TEAM_INFO_COMMAND -> SEV_TEAM_GET_INFO: the whole team.
        void TeamInfo(Session session, byte[] payload)
        {
            GetTeamInfoRequest request = Messages.Read<GetTeamInfoRequest>(payload);
            GetTeamInfoResponse response = new GetTeamInfoResponse();
            lock (game.Rooms)
            {
                Team team;
                string id = request.@params != null ? request.@params.team : null;
                if (teams.TryGetValue(id ?? string.Empty, out team) && team.Members.Contains(session.AccountId))
                {
                    response.data = new GetTeamInfoResponse.Data();
                    response.data.bigtype = team.BigType;
                    response.data.create = team.Leader;
                    response.data.prepare.AddRange(team.Prepared);
                    response.data.queue = team.Queue;
                    response.data.room = team.Type.Split('.')[0];
                    response.data.teamid = team.Id;
                    response.data.users.AddRange(Users(team));
                    response.responseBase = Messages.Base(request.requestBase, Messages.OK);
                }
                else
                {
                    response.responseBase = Messages.Base(request.requestBase, NO_TEAM);
                }
            }
            session.Send(Commands.SEV_TEAM_GET_INFO, response);
        }

        // OUT_TEAM_COMMAND -> SEV_OUT_TEAM; the team hears of it (SEV_BE_KICK_OUT_NOTICES).
        void OutTeam(Session session, byte[] payload)
        {
            OutTeamRequest request = Messages.Read<OutTeamRequest>(payload);
            OutTeamResponse response = new OutTeamResponse();
            lock (game.Rooms)
            {
                Leave(session.AccountId);
            }
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_OUT_TEAM, response);
        }

        // Takes an account out of its team: a leader who leaves ends the team (guid 0, target 0 to all), a member who
        // leaves is gone for the others (guid 0, target the member); the one who leaves is told unless tellIt is false.
        void Leave(long accountId, bool tellIt = true)
        {
            Team team = TeamOf(accountId);
            if (team == null)
            {
                return;
            }
            BeKickOutTeamNotice notice = new BeKickOutTeamNotice();
            List<long> told = new List<long>(team.Members);
            if (team.Leader == accountId)
            {
                teams.Remove(team.Id);
                team.Members.Clear();
                Log.Write("team", "{0} ended by its leader {1}", team.Id, accountId);
            }
            else
            {
                team.Members.Remove(accountId);
                team.Prepared.Remove(accountId);
                notice.target = accountId;
                Log.Write("team", "{0} left {1}", accountId, team.Id);
            }
            team.Matching = false;
            if (!tellIt)
            {
                told.Remove(accountId);
            }
            told.ForEach(member => game.Push(member, Commands.SEV_BE_KICK_OUT_NOTICES, notice));
        }

        // KICK_OUT_TEAM_COMMAND (the leader's) -> SEV_KICK_OUT_TEAM; the team hears of it (guid the leader, target the
        // kicked one).
        void KickOut(Session session, byte[] payload)
        {
            KickOutTeamRequest request = Messages.Read<KickOutTeamRequest>(payload);
            KickOutTeamRequest.Params p = request.@params ?? new KickOutTeamRequest.Params();
            int code = NO_TEAM;
            lock (game.Rooms)
            {
                Team team;
                if (teams.TryGetValue(p.teamid ?? string.Empty, out team) && team.Leader == session.AccountId && p.kickid != team.Leader
                    && team.Members.Contains(p.kickid) && !team.Matching)
                {
                    BeKickOutTeamNotice notice = new BeKickOutTeamNotice();
                    notice.guid = team.Leader;
                    notice.target = p.kickid;
                    team.Members.ForEach(member => game.Push(member, Commands.SEV_BE_KICK_OUT_NOTICES, notice));
                    team.Members.Remove(p.kickid);
                    team.Prepared.Remove(p.kickid);
                    code = Messages.OK;
                    Log.Write("team", "{0} kicked out of {1}", p.kickid, team.Id);
                }
            }
            OutTeamResponse response = new OutTeamResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_KICK_OUT_TEAM, response);
        }

        // PREPARE_TEAM_COMMAND: a member is ready (1) or not (0); the team gets the ready list.
        void Prepare(Session session, byte[] payload)
        {
            PrepareTeamRequest request = Messages.Read<PrepareTeamRequest>(payload);
            PrepareTeamRequest.Params p = request.@params ?? new PrepareTeamRequest.Params();
            lock (game.Rooms)
            {
                Team team;
                if (!teams.TryGetValue(p.teamId ?? string.Empty, out team) || !team.Members.Contains(session.AccountId) || team.Matching)
                {
                    return;
                }
                team.Prepared.Remove(session.AccountId);
                if (p.prepare == 1)
                {
                    team.Prepared.Add(session.AccountId);
                }
                SendPrepared(team);
            }
        }

        void SendPrepared(Team team)
        {
            PrepareTeamBroadcast prepared = new PrepareTeamBroadcast();
            prepared.guids.AddRange(team.Prepared);
            team.Members.ForEach(member => game.Push(member, Commands.SEV_TEAM_PREPARE_BROADCAST, prepared));
        }

        // INVITE_TEAM_COMMAND -> SEV_INVITE_TEAM: a signed-in player gets the invite (SEV_INVITE_TEAM_NOTICES), a player
        // the server holds has it (to join through the console); anyone else is offline.
        void Invite(Session session, byte[] payload)
        {
            InviteTeamRequest request = Messages.Read<InviteTeamRequest>(payload);
            InviteTeamRequest.Params p = request.@params ?? new InviteTeamRequest.Params();
            int code;
            lock (game.Rooms)
            {
                Team team = TeamOf(session.AccountId);
                Account invited = game.State.Read(() => game.State.FindById(p.guid));
                if (team == null || team.Matching || invited == null)
                {
                    code = NO_TEAM;
                }
                else if (game.Logic.SessionsOf(p.guid, null).Count > 0)
                {
                    InviteTeamNotice notice = new InviteTeamNotice();
                    notice.bigtype = team.BigType;
                    notice.name = game.State.Read(() => Name(AccountOf(session)));
                    notice.queue = team.Queue;
                    notice.room = team.Type.Split('.')[0];
                    notice.teamid = team.Id;
                    game.Push(p.guid, Commands.SEV_INVITE_TEAM_NOTICES, notice);
                    code = Messages.OK;
                }
                else if (game.Settings.Others.Contains(invited.nickname))
                {
                    invites[p.guid] = team.Id;
                    code = Messages.OK;
                }
                else
                {
                    code = OFFLINE;
                }
            }
            InviteTeamResponse response = new InviteTeamResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_INVITE_TEAM, response);
        }

        // MATE_TEAM_COMMAND (the leader's, all ready) -> SEV_MATE_TEAM, and SEV_MATE_TEAM_BROADCAST to the team; the
        // team waits in the queue.
        void Mate(Session session, byte[] payload)
        {
            MateTeamRequest request = Messages.Read<MateTeamRequest>(payload);
            int code;
            Team team;
            lock (game.Rooms)
            {
                team = TeamOf(session.AccountId);
                if (team == null || team.Leader != session.AccountId)
                {
                    code = NO_TEAM;
                }
                else if (team.Members.Exists(m => !team.Prepared.Contains(m)))
                {
                    code = NOT_READY;
                }
                else
                {
                    code = game.State.Read(() =>
                    {
                        foreach (long member in team.Members)
                        {
                            int c = CanFight(game.State.FindById(member), team.Type, team.BigType);
                            if (c != Messages.OK)
                            {
                                return c;
                            }
                        }
                        return Messages.OK;
                    });
                }
                if (code == Messages.OK)
                {
                    team.Matching = true;
                }
            }
            MateTeamResponse response = new MateTeamResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_MATE_TEAM, response);
            if (code == Messages.OK)
            {
                Log.Write("team", "{0} matching for {1}", team.Id, team.Type);
                MateTeamBroadcast matching = new MateTeamBroadcast();
                matching.teamid = team.Id;
                team.Members.ForEach(member => game.Push(member, Commands.SEV_MATE_TEAM_BROADCAST, matching));
                DealLater(team.Type + "|" + team.BigType);
            }
        }

        // No config names the server's matching time; the client offers its cancel after "queue.deal.space" ms (a
        // member's after 5000 ms more), so the server deals after three times that, when a player could cancel.
        void DealLater(string key)
        {
            string wait = game.Tables.Config("queue.deal.space");
            int ms;
            Task.Delay(3 * (int.TryParse(wait, out ms) ? ms : 3000)).ContinueWith(_ => Deal(key));
        }

        // Makes a room of the teams matching for one room (and scene) in the order they asked, up to the scene's head
        // count, filled with AI tanks; the teams left wait for the next deal.
        void Deal(string key)
        {
            try
            {
                lock (game.Rooms)
                {
                    List<Team> waiting = new List<Team>();
                    foreach (Team t in teams.Values)
                    {
                        if (t.Matching && t.Type + "|" + t.BigType == key)
                        {
                            waiting.Add(t);
                        }
                    }
                    waiting.Sort((a, b) => a.Queue.CompareTo(b.Queue));
                    if (waiting.Count == 0)
                    {
                        return;
                    }
                    string roomNo = PickRoom(waiting[0].Type.Split('.')[0], waiting[0].BigType);
                    string sceneId = PickScene(roomNo, waiting[0].Type);
                    if (roomNo == null || sceneId == null)
                    {
                        return;
                    }
                    BattleRoom room = game.Rooms.Create(roomNo, sceneId);
                    int people = Math.Max(1, ScenePeople(sceneId));
                    List<Team> taken = new List<Team>();
                    int count = 0;
                    foreach (Team t in waiting)
                    {
                        if (count + t.Members.Count <= people || taken.Count == 0)
                        {
                            taken.Add(t);
                            count += t.Members.Count;
                        }
                    }
                    Fill(room, taken, people);
                    foreach (Team t in taken)
                    {
                        teams.Remove(t.Id);
                    }
                    Log.Write("room", "{0}: {1} in scene {2}, {3} tanks", room.Id, room.BattleType, sceneId, room.Members.Count);
                    foreach (RoomMember m in room.Members)
                    {
                        if (m.Human)
                        {
                            game.Push(m.Id, Commands.SEV_CREATE_ROOM, room.Distribution());
                        }
                    }
                    if (taken.Count < waiting.Count)
                    {
                        DealLater(key);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write("room", "deal {0} failed: {1}", key, ex);
            }
        }

        // Puts the teams in the room (in team battles each team on the side with fewer tanks), pays each player's
        // cost, and fills the room with AI tanks up to people, driven by the first player, each with a name of the list
        // not yet taken while the list lasts. A member who is not signed in (a player the server holds) is such an AI
        // tank too.
        void Fill(BattleRoom room, List<Team> taken, int people)
        {
            game.State.Change(() =>
            {
                long driver = 0;
                long nextAI = 0;
                foreach (Team t in taken)
                {
                    long side = room.HasSides ? Side(room) : 0;
                    foreach (long id in t.Members)
                    {
                        Account account = game.State.FindById(id);
                        bool human = game.Logic.SessionsOf(id, null).Count > 0;
                        RoomMember member = room.Add(account, human, id, Name(account), side);
                        if (human)
                        {
                            account.roomid = room.Id;
                            Pay(account, t.Type, t.BigType);
                            driver = driver == 0 ? id : driver;
                        }
                    }
                }
                room.Members.ForEach(m => m.ControlBy = m.Human ? 0 : driver);
                List<string> names = AINames();
                while (room.Members.Count < people)
                {
                    long side = room.HasSides ? Side(room) : 0;
                    nextAI++;
                    string name = "AI " + nextAI;
                    if (names.Count > 0)
                    {
                        int drawn = random.Next(names.Count);
                        name = names[drawn];
                        names.RemoveAt(drawn);
                    }
                    RoomMember ai = room.Add(null, false, nextAI, name, side);
                    ai.ControlBy = driver;
                }
                return room;
            });
        }

        static long Side(BattleRoom room)
        {
            int red = room.Members.FindAll(m => m.User.teamid == 1).Count;
            int blue = room.Members.FindAll(m => m.User.teamid == 2).Count;
            return red <= blue ? 1 : 2;
        }

        // The names AI tanks take (config "user.nickname.last", a list), none when not set.
        List<string> AINames()
        {
            List<string> names = new List<string>();
            string list = game.Tables.Config("user.nickname.last");
            if (!string.IsNullOrEmpty(list))
            {
                using (JsonDocument doc = JsonDocument.Parse(list))
                {
                    foreach (JsonElement n in doc.RootElement.EnumerateArray())
                    {
                        names.Add(n.GetString());
                    }
                }
            }
            return names;
        }

        // TEAM_EXIST_CHECK_COMMAND -> SEV_TEAM_EXIST: the player's team (empty when none).
        void TeamExist(Session session, byte[] payload)
        {
            TeamExistResponse response = new TeamExistResponse();
            lock (game.Rooms)
            {
                Team team = TeamOf(session.AccountId);
                if (team != null)
                {
                    response.teamid = team.Id;
                    response.type = team.Type.Split('.')[0];
                    response.bigtype = team.BigType;
                }
            }
            session.Send(Commands.SEV_TEAM_EXIST, response);
        }

        // DISTRIBUTE_INFO_COMMAND: the room the player was put in again (SEV_CREATE_ROOM); nothing while still matching.
        void DistributeInfo(Session session, byte[] payload)
        {
            DistributeRoomResponse distribution = null;
            lock (game.Rooms)
            {
                BattleRoom room = game.State.Read(() => game.Rooms.Of(AccountOf(session)));
                Team team = TeamOf(session.AccountId);
                if (room != null)
                {
                    distribution = room.Distribution();
                }
                else if (team == null || !team.Matching)
                {
                    distribution = new DistributeRoomResponse();
                }
            }
            if (distribution != null)
            {
                session.Send(Commands.SEV_CREATE_ROOM, distribution);
            }
        }

        // Whether an account may fight in the room of a team type ("roomId.sceneId", "random..."): its level, and the
        // room's cost (power or crystal) against what it has.
        int CanFight(Account account, string type, string bigtype)
        {
            string roomNo = (type ?? string.Empty).Split('.')[0];
            if (account == null || (roomNo == "random" ? RoomsOf(bigtype).Count == 0 : !game.Tables.TryRow("room", roomNo, out _)))
            {
                return Messages.FAILED;
            }
            if (account.lv < LimitLv(roomNo, bigtype))
            {
                return LEVEL_LOW;
            }
            string costType;
            int cost = Cost(roomNo, bigtype, out costType);
            if (costType == "power" && account.power < cost)
            {
                return NO_POWER;
            }
            if (costType == "crystal" && account.crystal < cost)
            {
                return NO_CRYSTAL;
            }
            return Messages.OK;
        }

        void Pay(Account account, string type, string bigtype)
        {
            string costType;
            int cost = Cost(type.Split('.')[0], bigtype, out costType);
            if (costType == "power")
            {
                account.power = Math.Max(0, account.power - cost);
            }
            else if (costType == "crystal")
            {
                account.crystal = Math.Max(0, account.crystal - cost);
            }
        }

        // A room's cost: its row's, or for "random" the power of config "room.random.power.cost" by mode.
        int Cost(string roomNo, string bigtype, out string costType)
        {
            JsonElement row;
            if (game.Tables.TryRow("room", roomNo, out row))
            {
                costType = Tables.Text(row, "costtype");
                return Tables.Int(row, "cost");
            }
            costType = "power";
            string costs = game.Tables.Config("room.random.power.cost");
            if (string.IsNullOrEmpty(costs))
            {
                return 0;
            }
            using (JsonDocument doc = JsonDocument.Parse(costs))
            {
                return Tables.Int(doc.RootElement, bigtype ?? string.Empty);
            }
        }

        // A room's level, or for "random" the lowest of the mode's rooms.
        int LimitLv(string roomNo, string bigtype)
        {
            JsonElement row;
            if (game.Tables.TryRow("room", roomNo, out row))
            {
                return Tables.Int(row, "lv");
            }
            int lv = int.MaxValue;
            RoomsOf(bigtype).ForEach(r => lv = Math.Min(lv, Tables.Int(r, "lv")));
            return lv == int.MaxValue ? 0 : lv;
        }

        List<JsonElement> RoomsOf(string bigtype)
        {
            List<JsonElement> found = new List<JsonElement>();
            foreach (JsonProperty row in game.Tables.Rows("room"))
            {
                if (Tables.Text(row.Value, "type") == bigtype)
                {
                    found.Add(row.Value);
                }
            }
            return found;
        }

        // The room row to fight in: the one asked for, or one of the mode's at random.
        string PickRoom(string roomNo, string bigtype)
        {
            if (roomNo != "random")
            {
                return game.Tables.TryRow("room", roomNo, out _) ? roomNo : null;
            }
            List<JsonElement> rooms = RoomsOf(bigtype);
            return rooms.Count > 0 ? Tables.Text(rooms[random.Next(rooms.Count)], "id") : null;
        }

        // The scene to fight in: the one asked for when it is one of the room's, else one of the room's at random.
        string PickScene(string roomNo, string type)
        {
            JsonElement row;
            if (roomNo == null || !game.Tables.TryRow("room", roomNo, out row))
            {
                return null;
            }
            List<string> scenes = new List<string>();
            JsonElement list = Tables.Json(row, "scenes");
            if (list.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement s in list.EnumerateArray())
                {
                    scenes.Add(s.GetString());
                }
            }
            string[] parts = type.Split('.');
            if (parts.Length > 1 && scenes.Contains(parts[1]))
            {
                return parts[1];
            }
            return scenes.Count > 0 ? scenes[random.Next(scenes.Count)] : null;
        }

        int ScenePeople(string sceneId)
        {
            JsonElement scene;
            return game.Tables.TryRow("scene", sceneId, out scene) ? Tables.Int(scene, "people") : 1;
        }

        // How many players a team may have: half a room of the biggest scene of its room (of its mode for "random").
        int SideSize(Team team)
        {
            string roomNo = team.Type.Split('.')[0];
            List<JsonElement> rooms = new List<JsonElement>();
            JsonElement row;
            if (game.Tables.TryRow("room", roomNo, out row))
            {
                rooms.Add(row);
            }
            else
            {
                rooms = RoomsOf(team.BigType);
            }
            int people = 1;
            foreach (JsonElement r in rooms)
            {
                JsonElement list = Tables.Json(r, "scenes");
                if (list.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement s in list.EnumerateArray())
                    {
                        people = Math.Max(people, ScenePeople(s.GetString()));
                    }
                }
            }
            return Math.Max(1, people / 2);
        }

        List<QueueUser> Users(Team team)
        {
            return game.State.Read(() => team.Members.ConvertAll(id => QueueUserOf(game.State.FindById(id), team)));
        }

        // A team member as the team window shows it: level, name, country, scores and the tank it wears.
        QueueUser QueueUserOf(Account account, Team team)
        {
            QueueUser user = new QueueUser();
            user.guid = account.id;
            user.lv = account.lv;
            user.nickname = Name(account);
            user.country = account.country;
            user.termscore = account.termscore;
            user.termlv = account.termlv;
            user.teamid = team.Id;
            RoomTank tank = Tanks.Make(game, account, account.id);
            user.chassisEquipNo = tank.chassisEquipno;
            user.chassisLv = tank.chassisLv;
            user.turretEquipNo = tank.turretEquipno;
            user.turretLv = tank.turretLv;
            string costType;
            int cost = Cost(team.Type.Split('.')[0], team.BigType, out costType);
            user.haspower = costType != "power" || account.power >= cost ? 1 : 0;
            return user;
        }

        // The name a player shows: its nickname, else its account name.
        public static string Name(Account account)
        {
            return account == null ? string.Empty : string.IsNullOrEmpty(account.nickname) ? account.name : account.nickname;
        }
    }
}
