// Stand-in for the game server: the battle in a room, once it runs. The room server relays each tank's moves to the
// other players of the room and its shots to all of them (a player's client also sends those of the AI tanks it drives:
// their move's moveid, their shot's fireid, their hit's hitid); a hit's damage is the shooter's tank's attack (its
// super weapon's for the weapon's shots), times the hit part's share (config "tank.hit.percent", by the request's
// harmindex), less the target's armor, at least 1; the targets are those the request names, or (target 0, "the server
// decides") the tanks whose place is within "room.hit.radius" metres of the shot's point. A tank whose health reaches 0
// is killed: the kill scores one for its killer (and its side in a team battle), the last other tank that hurt it
// within ten seconds assists; the tank is born again at a spawn point of its side after the room's "reborntime" (ms),
// or at once when its player pays "reborn.cost" crystals. Items from the account's stock (USE_ITEM) give their buffs
// (item "buffs" -> `buff` rows: "mode" a tank value, "value" added to it, "last" ms; "hp" heals at once); the super
// weapon the player took into the battle (USE_WEAPON) is its tank's turret until the weapon's bullets are shot. In a
// capture battle a side alone within a capture point's radius (`capture` row) takes it, and each second a point held
// adds one to its side's score there. The battle ends when its time is over, or its "overCondition" score is reached (a
// player's in a free battle, a side's in a team battle), or a side's capture score reaches the point's "score":
// SEV_ROOM_OVER to all with the MVP (most score, then most damage), the winning side, and each player's reward from the
// room's rows (`reward` ids): "battlereward" for all, "killreward" for each kill, and for the winners one draw of
// "winreward" (more are bought with GET_BATTLE_WIN_REWARD, config "battle.win.cost1"/"battle.win.cost2" crystals); each
// player may also turn one reward card of "cardreward" for "battle.over.cost" crystals (ROOM_OVER_REWARD). Exp and
// level, currencies, term score (the result's "tscore", "kscore" of kills), military points and quests ("battle",
// "victory") change on the account, and the player's client gets the change (SEV_ROOM_USER_DATA_CHANGE).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The win reward of the account's last battle that it may draw more of: its reward row, what it drew, the draws
        // it bought.
        public string winreward = "";
        public List<string> winreceived = new List<string>();
        public int winbought;
    }

    public class BattleHandlers
    {
        // What the server keeps about a room's battle besides the room: when the dead tanks are born again, who hurt
        // each tank when, the buffs that run out, the end's broadcast, the cards drawn.
        class Fight
        {
            public readonly Dictionary<long, long> BornAt = new Dictionary<long, long>();
            public readonly Dictionary<long, Dictionary<long, long>> Hurt = new Dictionary<long, Dictionary<long, long>>();
            public readonly List<KeyValuePair<long, RoomTank.RoomBuff>> Buffs = new List<KeyValuePair<long, RoomTank.RoomBuff>>();
            public readonly Dictionary<long, int> Cards = new Dictionary<long, int>();
            // When each player's super weapon may be used again (its "cd" after its last shot or its tank's death).
            public readonly Dictionary<long, long> WeaponReady = new Dictionary<long, long>();
            // Where each tank was when its move was last written to the log.
            public readonly Dictionary<long, RoomTank.RoomMovePoint> Logged = new Dictionary<long, RoomTank.RoomMovePoint>();
            public RoomOverBroadcast Result;
            public long NextCapture;
            public string RoomNo;
        }

        const long AssistTime = 10000;
        static readonly Random random = new Random();

        readonly Game game;
        readonly Dictionary<string, Fight> fights = new Dictionary<string, Fight>();
        // The timer that moves the running battles on (rebirths, buffs, captures, the end).
        readonly Timer ticker;

        public BattleHandlers(Game game)
        {
            this.game = game;
            ticker = new Timer(_ => Tick(), null, 100, 100);
            game.Stopped += () => ticker.Dispose();
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            game.RoomRequests[Commands.ROOM_MOVE_REQUEST] = Move;
            game.RoomRequests[Commands.SEV_ACTION_ROOM_FIRE] = Fire;
            game.RoomRequests[Commands.SEV_ACTION_ROOM_HIT] = Hit;
            game.RoomRequests[Commands.SEV_ACTION_ROOM_USE_ITEM] = UseItem;
            game.RoomRequests[Commands.SEV_ACTION_ROOM_USE_WEAPON] = UseWeapon;
            game.RoomRequests[Commands.SEV_ACTION_ROOM_OVER_REWARD] = OverReward;
            game.RoomRequests[Commands.SEV_ACTION_GET_BATTLE_WIN_REWARD] = WinReward;
            logic[Commands.SEV_ACTION_ROOM_FIRE_PREPARE] = FirePrepare;
            logic[Commands.SEV_ACTION_ROOM_REBORN] = Reborn;
            logic[Commands.SEV_ACTION_ROOM_OUT] = Out;
            logic[Commands.SEV_ACTION_ROOM_OVER] = Over;
        }

        Fight FightOf(BattleRoom room)
        {
            Fight fight;
            if (!fights.TryGetValue(room.Id, out fight))
            {
                fight = new Fight();
                fight.RoomNo = room.RoomNo;
                fights[room.Id] = fight;
            }
            return fight;
        }

        // The tank a request of this connection is about: its player's, or an AI tank its client drives (id).
        static RoomMember Driven(BattleRoom room, Session session, long id)
        {
            RoomMember member = room.Member(id == 0 ? session.AccountId : id);
            return member != null && (member.Id == session.AccountId || member.ControlBy == session.AccountId) ? member : null;
        }

        static bool Dead(RoomMember member)
        {
            return member.Tank.curHealthpoint <= 0;
        }

        static RoomTank.RoomMovePoint Where(RoomMember member)
        {
            List<RoomTank.RoomMovePoint> points = member.Tank.movePoint;
            return points.Count > 0 ? points[points.Count - 1] : null;
        }

        static float Distance(RoomTank.RoomMovePoint point, float x, float z)
        {
            return point == null ? float.MaxValue : (float)Math.Sqrt((point.x - x) * (point.x - x) + (point.z - z) * (point.z - z));
        }

        JsonElement RoomRow(BattleRoom room)
        {
            JsonElement row;
            return game.Tables.TryRow("room", room.RoomNo, out row) ? row : default(JsonElement);
        }

        // ROOM_MOVE_REQUEST (room server): the tank's new place (and health) goes to the other players (SEV_ROOM_MOVE); a dead tank
        // does not move, and its client is told where it is (SEV_ROOM_MOVE_SINGLE).
        void Move(Session session, byte[] payload)
        {
            RoomMoveRequest request = Messages.Read<RoomMoveRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? Driven(room, session, request.moveid) : null;
                if (member == null)
                {
                    return;
                }
                RoomTank.RoomMovePoint at = Where(member);
                if (Dead(member) && room.EndTime != 0)
                {
                    if (member.Id == session.AccountId && at != null)
                    {
                        RoomMoveResponse back = new RoomMoveResponse();
                        back.x = at.x;
                        back.y = at.y;
                        back.z = at.z;
                        back.chassisAngle = at.chassisAngle;
                        back.turretAngle = at.turretAngle;
                        session.Send(Commands.SEV_ROOM_MOVE_SINGLE, back);
                    }
                    return;
                }
                RoomTank.RoomMovePoint point = new RoomTank.RoomMovePoint();
                point.lastMoveTime = Session.Now();
                point.x = request.x;
                point.y = request.y;
                point.z = request.z;
                point.chassisAngle = request.chassisAngle;
                point.turretAngle = request.turretAngle;
                point.gunAngle = request.gunAngle;
                Fight fight = FightOf(room);
                RoomTank.RoomMovePoint logged;
                if (!fight.Logged.TryGetValue(member.Id, out logged) || Distance(logged, point.x, point.z) >= 5f)
                {
                    fight.Logged[member.Id] = point;
                    Log.Write("battle", "{0}: {1} at ({2:0.#}, {3:0.#}) facing {4:0}", room.Id, member.Id, point.x, point.z, point.chassisAngle);
                }
                member.Tank.movePoint.Clear();
                member.Tank.movePoint.Add(point);
                RoomMoveBroadcast moved = new RoomMoveBroadcast();
                RoomTank tank = new RoomTank();
                tank.id = member.Id;
                tank.curHealthpoint = member.Tank.curHealthpoint;
                tank.movePoint.Add(point);
                moved.tanks.Add(tank);
                room.Broadcast(Commands.SEV_ROOM_MOVE, moved, session.AccountId);
            }
        }

        // SEV_ACTION_ROOM_FIRE (room server): the shot goes to the players (SEV_ROOM_FIRE): the others play it, its own
        // client sees its super weapon's last shot come back (and skips the rest of its own).
        void Fire(Session session, byte[] payload)
        {
            RoomFireRequest request = Messages.Read<RoomFireRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? Driven(room, session, request.fireid) : null;
                if (member == null || Dead(member) || room.EndTime == 0)
                {
                    return;
                }
                RoomFireBroadcast fired = new RoomFireBroadcast();
                fired.guid = member.Id;
                fired.bullets.AddRange(request.bullets);
                room.Broadcast(Commands.SEV_ROOM_FIRE, fired);
                Log.Write("battle", "{0}: {1} fires {2}", room.Id, member.Id, request.bullets.Count);
                // The super weapon's last bullet shot, the tank has its own turret again.
                if (member.Weapon != null && member.Tank.turretEquipno == member.Weapon)
                {
                    member.Tank.bullet -= request.bullets.FindAll(b => b.equipno == member.Weapon).Count;
                    if (member.Tank.bullet <= 0)
                    {
                        Disarm(room, member);
                        Arm(room, member, member.User.turretno, member.Tank.turretLv);
                        Log.Write("battle", "{0}: {1} has shot the weapon {2}", room.Id, member.Id, member.Weapon);
                    }
                }
            }
        }

        // SEV_ACTION_ROOM_FIRE_PREPARE: a charging shot; the other players see the tank charge (its fireprepare).
        void FirePrepare(Session session, byte[] payload)
        {
            RoomFirePrepareRequest request = Messages.Read<RoomFirePrepareRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? Driven(room, session, request.guid) : null;
                if (member == null || Dead(member))
                {
                    return;
                }
                RoomMoveBroadcast preparing = new RoomMoveBroadcast();
                RoomTank tank = new RoomTank();
                tank.id = member.Id;
                tank.fireprepare = 1;
                preparing.tanks.Add(tank);
                room.Broadcast(Commands.SEV_ROOM_MOVE, preparing, session.AccountId);
            }
        }

        // SEV_ACTION_ROOM_HIT (room server): the shot's damage to each target (SEV_ROOM_HIT to all), and the kills.
        void Hit(Session session, byte[] payload)
        {
            RoomHitRequest request = Messages.Read<RoomHitRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember shooter = room != null ? Driven(room, session, request.hitid) : null;
                if (shooter == null || room.EndTime == 0)
                {
                    return;
                }
                Fight fight = FightOf(room);
                List<RoomMember> targets = Targets(room, shooter, request);
                RoomHitBroadcast hit = new RoomHitBroadcast();
                hit.bulletid = request.bulletid;
                hit.shotpoint = request.shotpoint;
                List<RoomMember> killed = new List<RoomMember>();
                foreach (RoomMember target in targets)
                {
                    int harm = Harm(Attack(shooter, request.equipno), target.Tank, request.harmindex);
                    harm = Math.Min(harm, target.Tank.curHealthpoint);
                    target.Tank.curHealthpoint -= harm;
                    shooter.User.harm += harm;
                    shooter.User.killblood += harm;
                    Dictionary<long, long> hurt;
                    if (!fight.Hurt.TryGetValue(target.Id, out hurt))
                    {
                        hurt = fight.Hurt[target.Id] = new Dictionary<long, long>();
                    }
                    hurt[shooter.Id] = Session.Now();
                    RoomHitBroadcast.HitBroadcastParam param = new RoomHitBroadcast.HitBroadcastParam();
                    param.targetid = target.Id;
                    param.harm = harm;
                    param.targethp = target.Tank.curHealthpoint;
                    hit.hitBroadcasts.Add(param);
                    if (Dead(target))
                    {
                        killed.Add(target);
                    }
                    Log.Write("battle", "{0}: {1} hits {2} for {3}, {4} left", room.Id, shooter.Id, target.Id, harm, target.Tank.curHealthpoint);
                }
                if (hit.hitBroadcasts.Count == 0)
                {
                    return;
                }
                room.Broadcast(Commands.SEV_ROOM_HIT, hit);
                // The targets' health as their cards show it (a tank's state goes with the moves).
                RoomMoveBroadcast health = new RoomMoveBroadcast();
                foreach (RoomMember target in targets)
                {
                    RoomTank tank = new RoomTank();
                    tank.id = target.Id;
                    tank.curHealthpoint = target.Tank.curHealthpoint;
                    health.tanks.Add(tank);
                }
                room.Broadcast(Commands.SEV_ROOM_MOVE, health);
                foreach (RoomMember target in killed)
                {
                    Kill(room, fight, shooter, target, request.equipno);
                }
                CheckScore(room, fight);
            }
        }

        // The living tanks a hit strikes: those it names, or where none is named, those within the hit radius of its
        // point; never the shooter, nor a tank of the shooter's side in a team battle.
        List<RoomMember> Targets(BattleRoom room, RoomMember shooter, RoomHitRequest request)
        {
            List<RoomMember> targets = new List<RoomMember>();
            bool named = request.targetid.Exists(id => id != 0);
            float radius = 0f;
            float.TryParse(game.Tables.Config("room.hit.radius"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out radius);
            foreach (RoomMember m in room.Members)
            {
                if (m == shooter || Dead(m) || (room.HasSides && m.User.teamid == shooter.User.teamid))
                {
                    continue;
                }
                if (named ? request.targetid.Contains(m.Id)
                          : request.shotpoint != null && Distance(Where(m), request.shotpoint.x, request.shotpoint.z) <= radius)
                {
                    targets.Add(m);
                }
            }
            return targets;
        }

        // The attack of a shot of that equip: its super weapon's (the equip row's "attack" at level 1), else its tank's.
        float Attack(RoomMember shooter, string equipno)
        {
            JsonElement row;
            return shooter.Weapon != null && equipno == shooter.Weapon && game.Tables.TryRow("equip", equipno, out row)
                 ? Tanks.At(Tables.Json(row, "attack"), 1) : shooter.Tank.attack;
        }

        // The shot's attack times the hit part's share, less the target's armor; at least 1.
        int Harm(float attack, RoomTank target, int harmIndex)
        {
            float share = 1f;
            JsonElement shares;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(game.Tables.Config("tank.hit.percent") ?? "[]"))
                {
                    shares = doc.RootElement.Clone();
                }
                if (shares.ValueKind == JsonValueKind.Array && shares.GetArrayLength() > 0)
                {
                    share = shares[Math.Max(0, Math.Min(harmIndex, shares.GetArrayLength() - 1))].GetSingle();
                }
            }
            catch (JsonException)
            {
            }
            return Math.Max(1, (int)Math.Round(attack * share - target.armor));
        }

        // A tank is killed: the scores, the kill to all (SEV_ROOM_KILLED), and its rebirth after the room's time.
        void Kill(BattleRoom room, Fight fight, RoomMember killer, RoomMember target, string equipno)
        {
            killer.User.kill++;
            killer.User.killing++;
            killer.User.score++;
            target.User.killed++;
            target.User.die++;
            target.User.killing = 0;
            RoomMember helper = null;
            long helped = 0;
            Dictionary<long, long> hurt;
            if (fight.Hurt.TryGetValue(target.Id, out hurt))
            {
                foreach (KeyValuePair<long, long> h in hurt)
                {
                    if (h.Key != killer.Id && h.Value > helped && Session.Now() - h.Value <= AssistTime && room.Member(h.Key) != null)
                    {
                        helper = room.Member(h.Key);
                        helped = h.Value;
                    }
                }
                hurt.Clear();
            }
            if (helper != null)
            {
                helper.User.assist++;
                helper.User.help++;
            }
            if (room.TeamFree != null)
            {
                if (killer.User.teamid == 1)
                {
                    room.TeamFree.scoreRed++;
                }
                else
                {
                    room.TeamFree.scoreBlue++;
                }
            }
            RoomKilledBroadcast kill = new RoomKilledBroadcast();
            RoomKilledBroadcast.KilledParam param = new RoomKilledBroadcast.KilledParam();
            param.killer = killer.User;
            param.killed = target.User;
            param.helper = helper != null ? helper.User : null;
            param.equipno = equipno;
            param.killerscore = 1;
            foreach (JsonElement entry in Rewards.Entries(game, Tables.Text(RoomRow(room), "killreward")) ?? new List<JsonElement>())
            {
                param.killerexp += Tables.Text(entry, "type") == "exp" ? Tables.Int(entry, "count") : 0;
                param.killerdollar += Tables.Text(entry, "type") == "dollar" ? Tables.Int(entry, "count") : 0;
            }
            kill.killeds.Add(param);
            room.Broadcast(Commands.SEV_ROOM_KILLED, kill);
            if (target.Weapon != null && target.Tank.turretEquipno == target.Weapon)
            {
                Disarm(room, target);
            }
            fight.BornAt[target.Id] = Session.Now() + Tables.Int(RoomRow(room), "reborntime");
            Log.Write("battle", "{0}: {1} kills {2}", room.Id, killer.Id, target.Id);
        }

        // The tank is born again, with its full health and its own turret, at the spawn point of its side farthest from
        // the other living tanks (SEV_ROOM_BORN to all).
        void Born(BattleRoom room, Fight fight, RoomMember member)
        {
            fight.BornAt.Remove(member.Id);
            member.Tank.curHealthpoint = (int)member.Tank.healthpoint;
            member.Tank.buffs.Clear();
            fight.Buffs.RemoveAll(b => b.Key == member.Id);
            // A super weapon carried is lost with the tank: it is born with its own turret.
            member.Tank.turretEquipno = member.User.turretno;
            member.Tank.bullet = Tanks.Bullets(game, member.User.turretno, member.Tank.turretLv);
            long side = room.HasSides ? member.User.teamid : 0;
            member.Tank.movePoint.Clear();
            member.Tank.movePoint.Add(room.RebirthPoint(side, member));
            RoomBornBroadcast born = new RoomBornBroadcast();
            born.tank.Add(member.Tank);
            room.Broadcast(Commands.SEV_ROOM_BORN, born);
            Log.Write("battle", "{0}: {1} is born again", room.Id, member.Id);
        }

        // SEV_ACTION_ROOM_REBORN: born again at once, for a free VIP rebirth or "reborn.cost" crystals.
        void Reborn(Session session, byte[] payload)
        {
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                if (member == null || !Dead(member))
                {
                    return;
                }
                int cost = game.Tables.ConfigInt("reborn.cost");
                ChangeData change = null;
                if (member.User.viprelive > 0)
                {
                    member.User.viprelive--;
                }
                else
                {
                    change = game.State.Change(() =>
                    {
                        Account account = game.State.FindById(session.AccountId);
                        if (account == null || account.crystal < cost)
                        {
                            return null;
                        }
                        account.crystal -= cost;
                        ChangeData paid = new ChangeData();
                        paid.user = LoginHandlers.User(account);
                        return paid;
                    });
                    if (change == null)
                    {
                        Log.Write("battle", "{0}: {1} cannot pay {2} crystals to be born again", room.Id, member.Id, cost);
                        return;
                    }
                }
                Born(room, FightOf(room), member);
                if (change != null)
                {
                    SendChange(room, member.Id, change);
                }
            }
        }

        // What changed on the account goes to its client (SEV_ROOM_USER_DATA_CHANGE).
        static void SendChange(BattleRoom room, long accountId, ChangeData change)
        {
            RoomUserDataChangeResponse response = new RoomUserDataChangeResponse();
            response.responseBase = Messages.Base(null, Messages.OK);
            response.responseBase.change = change;
            room.Send(accountId, Commands.SEV_ROOM_USER_DATA_CHANGE, response);
        }

        // SEV_ACTION_ROOM_USE_ITEM (room server): one of the account's items is used (SEV_ROOM_USE_ITEM with its count
        // left) and its buffs given; none left: refused (SEV_ROOM_ITEM_USE_EXCEPTION).
        void UseItem(Session session, byte[] payload)
        {
            RoomUseItemRequest request = Messages.Read<RoomUseItemRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                if (member == null)
                {
                    return;
                }
                OwnedItem used = Dead(member) ? null : Take(session.AccountId, i => i.id == request.itemid || i.itemno == request.itemid);
                if (used == null)
                {
                    Refuse(session, member);
                    return;
                }
                RoomUseItemResponse response = new RoomUseItemResponse();
                response.item.Add(LoginHandlers.Item(used));
                session.Send(Commands.SEV_ROOM_USE_ITEM, response);
                JsonElement row;
                if (game.Tables.TryRow("item", used.itemno, out row))
                {
                    GiveBuffs(room, FightOf(room), member, Tables.Json(row, "buffs"), used.itemno);
                }
                Log.Write("battle", "{0}: {1} uses item {2}, {3} left", room.Id, member.Id, used.itemno, used.total);
            }
        }

        // SEV_ACTION_ROOM_USE_WEAPON (room server): the super weapon the player took into the battle (its equip row) is
        // used, and the tank carries it (its turret, with the weapon's "initbullet" bullets) until they are shot; a
        // weapon not taken, a dead tank, one carrying it already, or one whose weapon is not ready (config
        // "room.init.super.cd" seconds after the battle's start, the weapon's "cd" ms after its last shot): refused.
        void UseWeapon(Session session, byte[] payload)
        {
            RoomUseWeaponRequest request = Messages.Read<RoomUseWeaponRequest>(payload);
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                JsonElement row;
                if (member == null || room.EndTime == 0 || !game.Tables.TryRow("equip", request.equipno, out row))
                {
                    return;
                }
                long ready;
                if (!FightOf(room).WeaponReady.TryGetValue(member.Id, out ready))
                {
                    ready = room.EndTime - Tables.Int(RoomRow(room), "time") * 1000L + game.Tables.ConfigInt("room.init.super.cd") * 1000L;
                }
                if (Dead(member) || request.equipno != member.Weapon || member.Tank.turretEquipno == member.Weapon || Session.Now() < ready)
                {
                    Refuse(session, member);
                    return;
                }
                session.Send(Commands.SEV_ROOM_USE_WEAPON, new RoomUseItemResponse());
                Arm(room, member, request.equipno, 1);
                Log.Write("battle", "{0}: {1} uses the weapon {2}", room.Id, member.Id, request.equipno);
            }
        }

        // The super weapon is put down (shot, or lost with its tank): it is ready again after its "cd".
        void Disarm(BattleRoom room, RoomMember member)
        {
            JsonElement row;
            FightOf(room).WeaponReady[member.Id] = Session.Now() + (game.Tables.TryRow("equip", member.Weapon, out row) ? Tables.Int(row, "cd") : 0);
        }

        // The tank's turret becomes that equip, loaded with its bullets (all see it: SEV_ROOM_EQUIP).
        void Arm(BattleRoom room, RoomMember member, string equipno, int lv)
        {
            member.Tank.turretEquipno = equipno;
            member.Tank.bullet = Tanks.Bullets(game, equipno, lv);
            RoomTank tank = new RoomTank();
            tank.id = member.Id;
            tank.turretEquipno = equipno;
            tank.turretLv = lv;
            tank.bullet = member.Tank.bullet;
            tank.turretdrop = 0;
            RoomEquipBroadcast equip = new RoomEquipBroadcast();
            equip.tank = tank;
            room.Broadcast(Commands.SEV_ROOM_EQUIP, equip);
        }

        // Takes one of the account's items that match; null when it has none left.
        OwnedItem Take(long accountId, Predicate<OwnedItem> which)
        {
            return game.State.Change(() =>
            {
                Account account = game.State.FindById(accountId);
                OwnedItem item = account != null ? account.items.Find(i => which(i) && i.total > 0) : null;
                if (item != null)
                {
                    item.total--;
                }
                return item;
            });
        }

        static void Refuse(Session session, RoomMember member)
        {
            RoomExceptionResponse refused = new RoomExceptionResponse();
            refused.code = 1;
            refused.tank = member.Tank;
            session.Send(Commands.SEV_ROOM_ITEM_USE_EXCEPTION, refused);
        }

        // Gives the buffs (a list of `buff` ids) to the tank: each shows on all (SEV_ROOM_ADD_BUFF); its value is added
        // to the tank's value of its mode ("hp": health, at most the tank's full health) and taken back when it runs out;
        // the tank's new values go to all (SEV_ROOM_EQUIP).
        void GiveBuffs(BattleRoom room, Fight fight, RoomMember member, JsonElement buffs, string itemno)
        {
            if (buffs.ValueKind != JsonValueKind.Array)
            {
                return;
            }
            foreach (JsonElement id in buffs.EnumerateArray())
            {
                JsonElement row;
                if (!game.Tables.TryRow("buff", id.GetString(), out row))
                {
                    continue;
                }
                string mode = Tables.Text(row, "mode");
                float value;
                float.TryParse(Tables.Text(row, "value"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
                long last = Tables.Int(row, "last");
                RoomTank.RoomBuff buff = new RoomTank.RoomBuff();
                buff.buffid = id.GetString();
                buff.endtime = Session.Now() + last;
                if (mode == "hp")
                {
                    member.Tank.curHealthpoint = (int)Math.Min(member.Tank.healthpoint, member.Tank.curHealthpoint + value);
                }
                else
                {
                    AddToTank(member.Tank, mode, value);
                }
                if (last > 0)
                {
                    member.Tank.buffs.Add(buff);
                    fight.Buffs.Add(new KeyValuePair<long, RoomTank.RoomBuff>(member.Id, buff));
                }
                RoomAddBuffBroadcast added = new RoomAddBuffBroadcast();
                added.tankid = member.Id;
                added.buffid = buff.buffid;
                added.endtime = buff.endtime;
                added.itemno = itemno;
                room.Broadcast(Commands.SEV_ROOM_ADD_BUFF, added);
            }
            SendTank(room, member);
        }

        // Adds value to the tank's value of that name (attack, armor, speed, ...); nothing for a name it does not have.
        static void AddToTank(RoomTank tank, string mode, float value)
        {
            PropertyInfo p = typeof(RoomTank).GetProperty(mode);
            if (p != null && p.PropertyType == typeof(float))
            {
                p.SetValue(tank, (float)p.GetValue(tank) + value);
            }
        }

        // The tank's health, buffs and the values buffs change, to all (SEV_ROOM_EQUIP; no equips, so none is changed).
        static void SendTank(BattleRoom room, RoomMember member)
        {
            RoomTank tank = new RoomTank();
            tank.id = member.Id;
            tank.curHealthpoint = member.Tank.curHealthpoint;
            tank.attack = member.Tank.attack;
            tank.armor = member.Tank.armor;
            tank.speed = member.Tank.speed;
            tank.buffs.AddRange(member.Tank.buffs);
            RoomEquipBroadcast equip = new RoomEquipBroadcast();
            equip.tank = tank;
            room.Broadcast(Commands.SEV_ROOM_EQUIP, equip);
        }

        // SEV_ACTION_ROOM_OUT: the player leaves the battle: all see it go (SEV_ROOM_OUT, its client goes back to the
        // garage), its AI tanks go to another player; a room no player is left in ends without rewards.
        void Out(Session session, byte[] payload)
        {
            lock (game.Rooms)
            {
                BattleRoom room = game.Rooms.Of(session);
                RoomMember member = room != null ? room.Member(session.AccountId) : null;
                if (member == null)
                {
                    return;
                }
                room.HandOverAI(member.Id);
                RoomMember to = room.Members.Find(m => m.Human && m.Entered && m.Id != member.Id);
                RoomOutBroadcast gone = new RoomOutBroadcast();
                gone.roomid = room.Id;
                gone.userid = member.Id;
                gone.control = to != null ? to.Id : 0;
                room.Broadcast(Commands.SEV_ROOM_OUT, gone);
                room.Members.Remove(member);
                game.State.Change(() =>
                {
                    Account account = game.State.FindById(member.Id);
                    if (account != null)
                    {
                        account.roomid = string.Empty;
                    }
                    return account;
                });
                Log.Write("battle", "{0}: {1} leaves", room.Id, member.Id);
                if (to == null)
                {
                    fights.Remove(room.Id);
                    game.Rooms.Remove(room);
                    Log.Write("battle", "{0}: no player left, over", room.Id);
                }
            }
        }

        // SEV_ACTION_ROOM_OVER: the result of the player's last battle, once it is over (SEV_ROOM_OVER).
        void Over(Session session, byte[] payload)
        {
            RoomOverResultRequest request = Messages.Read<RoomOverResultRequest>(payload);
            lock (game.Rooms)
            {
                Fight fight;
                if (fights.TryGetValue(request.roomid, out fight) && fight.Result != null && fight.Result.users.Exists(u => u.id == session.AccountId))
                {
                    session.Send(Commands.SEV_ROOM_OVER, fight.Result);
                }
            }
        }

        // Every 100 ms: the rebirths and buffs that are due, the captures each second, and the end of battles.
        void Tick()
        {
            try
            {
                lock (game.Rooms)
                {
                    foreach (BattleRoom room in game.Rooms.Running())
                    {
                        if (room.EndTime == 0)
                        {
                            continue;
                        }
                        Fight fight = FightOf(room);
                        long now = Session.Now();
                        foreach (KeyValuePair<long, long> born in new List<KeyValuePair<long, long>>(fight.BornAt))
                        {
                            RoomMember member = room.Member(born.Key);
                            if (member == null)
                            {
                                fight.BornAt.Remove(born.Key);
                            }
                            else if (born.Value <= now)
                            {
                                Born(room, fight, member);
                            }
                        }
                        foreach (KeyValuePair<long, RoomTank.RoomBuff> buff in fight.Buffs.FindAll(b => b.Value.endtime <= now))
                        {
                            EndBuff(room, fight, buff.Key, buff.Value);
                        }
                        if (room.Capture != null && now >= fight.NextCapture)
                        {
                            fight.NextCapture = now + 1000;
                            Capture(room);
                        }
                        if (now >= room.EndTime)
                        {
                            End(room, fight);
                        }
                        else
                        {
                            CheckScore(room, fight);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Write("battle", "tick: {0}", e);
            }
        }

        // A buff has run out: its value is taken back and all see it go (SEV_ROOM_DEL_BUFF).
        void EndBuff(BattleRoom room, Fight fight, long tankId, RoomTank.RoomBuff buff)
        {
            fight.Buffs.RemoveAll(b => b.Value == buff);
            RoomMember member = room.Member(tankId);
            if (member == null)
            {
                return;
            }
            member.Tank.buffs.Remove(buff);
            JsonElement row;
            if (game.Tables.TryRow("buff", buff.buffid, out row) && Tables.Text(row, "mode") != "hp")
            {
                float value;
                float.TryParse(Tables.Text(row, "value"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
                AddToTank(member.Tank, Tables.Text(row, "mode"), -value);
            }
            RoomDelBuffBroadcast deleted = new RoomDelBuffBroadcast();
            RoomDelBuffBroadcast.DelBuff del = new RoomDelBuffBroadcast.DelBuff();
            del.buffid = buff.buffid;
            del.targetid = tankId;
            deleted.delBuffs.Add(del);
            room.Broadcast(Commands.SEV_ROOM_DEL_BUFF, deleted);
            SendTank(room, member);
        }

        // One second of the capture points: the tanks of each side within a point's radius; a side alone there takes
        // it; each point held adds one to its side's score there (SEV_ROOM_CAPTURE to all).
        void Capture(BattleRoom room)
        {
            JsonElement scene, positions, points;
            if (!game.Tables.TryRow("scene", room.SceneId, out scene) || (positions = Tables.Json(scene, "positions")).ValueKind != JsonValueKind.Object
                || !positions.TryGetProperty("capturepoints", out points))
            {
                return;
            }
            RoomCaptureBroadcast broadcast = new RoomCaptureBroadcast();
            foreach (JsonElement point in points.EnumerateArray())
            {
                RoomCapture capture = room.Capture.capture.Find(c => c.id == Tables.Text(point, "id"));
                JsonElement row, at = point.GetProperty("point");
                if (capture == null || !game.Tables.TryRow("capture", capture.id, out row))
                {
                    continue;
                }
                float radius = Tables.Int(row, "radius");
                capture.rednum = room.Members.FindAll(m => m.User.teamid == 1 && !Dead(m) && Distance(Where(m), at[0].GetSingle(), at[2].GetSingle()) <= radius).Count;
                capture.bluenum = room.Members.FindAll(m => m.User.teamid == 2 && !Dead(m) && Distance(Where(m), at[0].GetSingle(), at[2].GetSingle()) <= radius).Count;
                if (capture.rednum > 0 && capture.bluenum == 0)
                {
                    capture.teamid = 1;
                }
                else if (capture.bluenum > 0 && capture.rednum == 0)
                {
                    capture.teamid = 2;
                }
                if (capture.teamid == 1)
                {
                    capture.redscore++;
                }
                else if (capture.teamid == 2)
                {
                    capture.bluescore++;
                }
                broadcast.capture.Add(capture);
            }
            room.Capture.scoreRed = room.Capture.capture.ConvertAll(c => c.redscore).Sum();
            room.Capture.scoreBlue = room.Capture.capture.ConvertAll(c => c.bluescore).Sum();
            room.Broadcast(Commands.SEV_ROOM_CAPTURE, broadcast);
        }

        // The score that ends the battle: its room's "overCondition"; a capture battle's is its first point's "score".
        int ScoreLimit(BattleRoom room)
        {
            JsonElement row;
            if (room.Capture != null)
            {
                return room.Capture.capture.Count > 0 && game.Tables.TryRow("capture", room.Capture.capture[0].id, out row) ? Tables.Int(row, "score") : 0;
            }
            JsonElement condition = Tables.Json(RoomRow(room), "overCondition");
            return condition.ValueKind == JsonValueKind.Number ? condition.GetInt32()
                 : condition.ValueKind == JsonValueKind.Object && condition.TryGetProperty("score", out row) ? row.GetInt32() : 0;
        }

        void CheckScore(BattleRoom room, Fight fight)
        {
            int limit = ScoreLimit(room);
            if (room.Over || limit <= 0)
            {
                return;
            }
            int[] sides = SideScores(room);
            bool reached = room.HasSides ? Math.Max(sides[1], sides[2]) >= limit : room.Members.Exists(m => m.User.score >= limit);
            if (reached)
            {
                End(room, fight);
            }
        }

        // The score of each side (1 red, 2 blue): a team battle's, or in a battle without sides the scores of the tanks
        // that are sides 1 and 2 (a duel's two).
        static int[] SideScores(BattleRoom room)
        {
            if (room.TeamFree != null)
            {
                return new[] { 0, room.TeamFree.scoreRed, room.TeamFree.scoreBlue };
            }
            if (room.Capture != null)
            {
                return new[] { 0, room.Capture.scoreRed, room.Capture.scoreBlue };
            }
            int[] scores = new int[3];
            room.Members.FindAll(m => m.User.teamid == 1 || m.User.teamid == 2).ForEach(m => scores[m.User.teamid] += m.User.score);
            return scores;
        }

        // The battle ends: the winners, the MVP and each player's rewards; the result to all (SEV_ROOM_OVER), each
        // player's account change to its client, the win reward's draw to the winners (SEV_ROOM_IMPORTANT_NOTICE).
        void End(BattleRoom room, Fight fight)
        {
            if (room.Over)
            {
                return;
            }
            int[] sides = SideScores(room);
            RoomOverBroadcast over = new RoomOverBroadcast();
            over.roomid = room.Id;
            over.redscore = sides[1];
            over.bluescore = sides[2];
            over.winteam = room.HasSides ? (sides[1] > sides[2] ? 1 : sides[2] > sides[1] ? 2 : 0) : 0;
            RoomMember mvp = null;
            foreach (RoomMember m in room.Members)
            {
                if (mvp == null || m.User.score > mvp.User.score || (m.User.score == mvp.User.score && m.User.harm > mvp.User.harm))
                {
                    mvp = m;
                }
            }
            over.mvp = mvp != null ? mvp.Id : 0;
            if (mvp != null)
            {
                mvp.User.mvp++;
            }
            JsonElement row = RoomRow(room);
            Dictionary<long, ChangeData> changes = new Dictionary<long, ChangeData>();
            Dictionary<long, BattleWinReward> wins = new Dictionary<long, BattleWinReward>();
            foreach (RoomMember m in room.Members)
            {
                bool win = room.HasSides ? over.winteam != 0 && m.User.teamid == over.winteam : m == mvp && m.User.score > 0;
                if (m.Human)
                {
                    ChangeData change = new ChangeData();
                    BattleWinReward drawn = null;
                    game.State.Change(() =>
                    {
                        Account account = game.State.FindById(m.Id);
                        if (account != null)
                        {
                            drawn = Reward(account, m.User, row, win, change);
                            over.quest.Add(change.quest);
                        }
                        return account;
                    });
                    changes[m.Id] = change;
                    if (drawn != null)
                    {
                        wins[m.Id] = drawn;
                    }
                }
                else
                {
                    // An AI tank wins nothing.
                    m.User.reward = new RoomReward();
                    m.User.reward.guid = m.Id;
                }
                over.users.Add(m.User);
            }
            fight.Result = over;
            foreach (RoomMember m in room.Members.FindAll(x => x.Human))
            {
                room.Send(m.Id, Commands.SEV_ROOM_OVER, over);
                SendChange(room, m.Id, changes[m.Id]);
                BattleWinReward drawn;
                if (wins.TryGetValue(m.Id, out drawn))
                {
                    BattleWinRewardNotice notice = new BattleWinRewardNotice();
                    notice.reward = drawn;
                    room.Send(m.Id, Commands.SEV_ROOM_IMPORTANT_NOTICE, notice);
                }
            }
            game.Rooms.Remove(room);
            Log.Write("battle", "{0}: over, red {1} blue {2}, winning side {3}, mvp {4}", room.Id, over.redscore, over.bluescore, over.winteam, over.mvp);
        }

        // A player's rewards for the battle, given to its account (the change in change) and shown on its room user:
        // the room's "battlereward", its "killreward" for each kill, and for a win one draw of its "winreward" (which
        // the account may draw more of); quests count the battle and the win. Callers hold the state lock.
        BattleWinReward Reward(Account account, RoomUser user, JsonElement row, bool win, ChangeData change)
        {
            RoomReward reward = new RoomReward();
            reward.guid = account.id;
            int[] got = Give(account, Rewards.Entries(game, Tables.Text(row, "battlereward")), 1, change);
            reward.texp = got[0];
            reward.tdollar = got[1];
            reward.tcrystal = got[2];
            reward.tscore = got[3];
            got = Give(account, Rewards.Entries(game, Tables.Text(row, "killreward")), user.kill, change);
            reward.kexp = got[0];
            reward.kdollar = got[1];
            reward.kcrystal = got[2];
            reward.kscore = got[3];
            BattleWinReward drawn = null;
            account.winreward = string.Empty;
            account.winreceived.Clear();
            account.winbought = 0;
            if (win)
            {
                List<JsonElement> entries = Rewards.Entries(game, Tables.Text(row, "winreward"));
                if (entries != null && entries.Count > 0)
                {
                    account.winreward = Tables.Text(row, "winreward");
                    got = Draw(account, entries, change);
                    reward.vexp = got[0];
                    reward.vdollar = got[1];
                    reward.rcrystal = got[2];
                    reward.tscore += got[3];
                    drawn = WinState(account);
                }
                Quests.Count(game, account, "victory", 1, change);
            }
            reward.texp += reward.kexp + reward.vexp;
            reward.tdollar += reward.kdollar + reward.vdollar;
            reward.tcrystal += reward.kcrystal + reward.rcrystal;
            reward.tscore += reward.kscore;
            Quests.Count(game, account, "battle", 1, change);
            change.user = LoginHandlers.User(account);
            user.reward = reward;
            user.lv = account.lv;
            user.exp = account.exp;
            user.dollar = account.dollar;
            user.crystal = account.crystal;
            user.termscore = account.termscore;
            user.termlv = account.termlv;
            user.militaryrank = account.militaryrank;
            return drawn;
        }

        // Gives the entries times over; what was given of exp, dollar, crystal and term score.
        int[] Give(Account account, List<JsonElement> entries, int times, ChangeData change)
        {
            int[] got = new int[4];
            for (int i = 0; i < times && entries != null; i++)
            {
                foreach (JsonElement entry in entries)
                {
                    Given(account, entry, got, change);
                }
            }
            return got;
        }

        void Given(Account account, JsonElement entry, int[] got, ChangeData change)
        {
            string type = Tables.Text(entry, "type");
            int count = Tables.Int(entry, "count");
            Rewards.Give(game, account, type, count, Math.Max(1, Tables.Int(entry, "star")), change);
            got[0] += type == "exp" ? count : 0;
            got[1] += type == "dollar" ? count : 0;
            got[2] += type == "crystal" ? count : 0;
            got[3] += type == "score" || type == "termscore" ? count : 0;
        }

        // Draws one of the entries not drawn yet (their "percent" the weights), gives it and keeps it as drawn.
        int[] Draw(Account account, List<JsonElement> entries, ChangeData change)
        {
            int[] got = new int[4];
            List<JsonElement> left = entries.FindAll(e => !account.winreceived.Contains(Received(e)) || entries.FindAll(x => Received(x) == Received(e)).Count > account.winreceived.FindAll(r => r == Received(e)).Count);
            if (left.Count == 0)
            {
                return got;
            }
            int total = 0;
            left.ForEach(e => total += Math.Max(1, Tables.Int(e, "percent")));
            int roll = random.Next(total);
            foreach (JsonElement e in left)
            {
                roll -= Math.Max(1, Tables.Int(e, "percent"));
                if (roll < 0)
                {
                    Given(account, e, got, change);
                    account.winreceived.Add(Received(e));
                    break;
                }
            }
            return got;
        }

        // An entry as the client reads a received reward: "type_count_life".
        static string Received(JsonElement entry)
        {
            return Tables.Text(entry, "type") + "_" + Tables.Int(entry, "count") + "_" + Tables.Int(entry, "life");
        }

        static BattleWinReward WinState(Account account)
        {
            BattleWinReward reward = new BattleWinReward();
            reward.id = account.winreward;
            reward.receives.AddRange(account.winreceived);
            return reward;
        }

        // GET_BATTLE_WIN_REWARD (room server): one more draw of the last win reward (type 0, the next of config
        // "battle.win.cost1" in crystals) or all that are left (type 1, "battle.win.cost2"); code 2 when there is
        // nothing to draw, no draw left to buy or too few crystals.
        void WinReward(Session session, byte[] payload)
        {
            GetBattleWinRewardRequest request = Messages.Read<GetBattleWinRewardRequest>(payload);
            GetBattleWinRewardResponse response = new GetBattleWinRewardResponse();
            ChangeData change = new ChangeData();
            int type = request.@params != null ? request.@params.type : 0;
            BattleWinReward state = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                List<JsonElement> entries = account != null ? Rewards.Entries(game, account.winreward) : null;
                int[] costs = Costs(type == 1 ? "battle.win.cost2" : "battle.win.cost1");
                if (entries == null || account.winbought >= costs.Length || account.winreceived.Count >= entries.Count || account.crystal < costs[account.winbought])
                {
                    return null;
                }
                account.crystal -= costs[account.winbought];
                account.winbought = type == 1 ? costs.Length : account.winbought + 1;
                do
                {
                    Draw(account, entries, change);
                }
                while (type == 1 && account.winreceived.Count < entries.Count);
                change.user = LoginHandlers.User(account);
                return WinState(account);
            });
            response.responseBase = Messages.Base(request.requestBase, state != null ? Messages.OK : Messages.FAILED);
            if (state != null)
            {
                response.responseBase.change = change;
                response.data = new GetBattleWinRewardResponse.Data();
                response.data.reward = state;
            }
            session.Send(Commands.SEV_GET_ROOM_IMPORTANT_REWARD, response);
        }

        int[] Costs(string key)
        {
            try
            {
                return JsonSerializer.Deserialize<int[]>(game.Tables.Config(key) ?? "[]");
            }
            catch (JsonException)
            {
                return new int[0];
            }
        }

        // ROOM_OVER_REWARD (room server): the player turns one reward card of its last battle (index 1-8) for config
        // "battle.over.cost" crystals: it gets one entry of the room's "cardreward" (SEV_ROOM_OVER_REWARD with the
        // change), and the room's players see the card (SEV_ROOM_OVER_REWARD_NOTICE); one card a battle, none for a
        // player with too few crystals.
        void OverReward(Session session, byte[] payload)
        {
            RoomOverRewardRequest request = Messages.Read<RoomOverRewardRequest>(payload);
            lock (game.Rooms)
            {
                Fight fight = null;
                foreach (Fight f in fights.Values)
                {
                    if (f.Result != null && f.Result.users.Exists(u => u.id == session.AccountId && u.reward != null))
                    {
                        fight = f;
                    }
                }
                JsonElement row;
                if (fight == null || fight.Cards.ContainsKey(session.AccountId) || !game.Tables.TryRow("room", fight.RoomNo, out row))
                {
                    return;
                }
                List<JsonElement> entries = Rewards.Entries(game, Tables.Text(row, "cardreward"));
                if (entries == null || entries.Count == 0)
                {
                    return;
                }
                JsonElement card = entries[random.Next(entries.Count)];
                int cost = game.Tables.ConfigInt("battle.over.cost");
                ChangeData change = new ChangeData();
                Account paid = game.State.Change(() =>
                {
                    Account account = game.State.FindById(session.AccountId);
                    if (account == null || account.crystal < cost)
                    {
                        return null;
                    }
                    account.crystal -= cost;
                    Given(account, card, new int[4], change);
                    change.user = LoginHandlers.User(account);
                    return account;
                });
                if (paid == null)
                {
                    return;
                }
                fight.Cards[session.AccountId] = request.index;
                RoomOverRewardResponse response = new RoomOverRewardResponse();
                response.change = change;
                session.Send(Commands.SEV_ROOM_OVER_REWARD, response);
                RoomOverRewardBroadcast notice = new RoomOverRewardBroadcast();
                notice.guid = session.AccountId;
                notice.index = request.index;
                notice.count = Tables.Int(card, "count");
                notice.itemno = Received(card);
                foreach (RoomUser user in fight.Result.users)
                {
                    if (user.reward != null)
                    {
                        game.Push(user.id, Commands.SEV_ROOM_OVER_REWARD_NOTICE, notice);
                    }
                }
                Log.Write("battle", "{0}: {1} turns card {2}: {3}", fight.Result.roomid, session.AccountId, request.index, notice.itemno);
            }
        }
    }
}
