// Stand-in for the game server: the login flow. LOGIN on the login server (a guest account is made on the first login,
// with an empty name, and found again by its name and password; an account of the SDK, made by the SDK's register on
// the platform (Register: a name, a password and, if given, an e-mail address), is signed in with the name and
// password the SDK hands on), then ENTER_GAME on the logic server with the token the login gave.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The e-mail address an account of the SDK was registered with.
        public string email = "";
        // The chest keys' limit: the setting's, and the VIP level's more (at each sign-in and VIP change).
        public int chestkeylimit;
    }

    public class LoginHandlers
    {
        readonly Game game;
        readonly GameState state;
        readonly Settings settings;

        public LoginHandlers(Game game)
        {
            this.game = game;
            state = game.State;
            settings = game.Settings;
        }

        // LOGIN -> ACS_LOGIN: the token and the logic server's address.
        public void Login(Session session, byte[] payload)
        {
            LoginRequest request = Messages.Read<LoginRequest>(payload);
            LoginRequest.Params p = request.@params ?? new LoginRequest.Params();
            Log.Write(session.Server.Name, "#{0} login username='{1}' loginpt='{2}' accountid='{3}' email='{4}' gv={5} ptfrom={6}",
                      session.Id, p.username, p.loginpt, p.accountid, p.email, p.gv, p.ptfrom);

            LoginResponse response = new LoginResponse();
            int code = state.Change(() =>
            {
                Account account;
                bool created = false;
                if (!string.IsNullOrEmpty(p.accesstoken))
                {
                    // The SDK's account: accountid is its name, accesstoken its password; new at its first login.
                    account = state.FindByName(p.accountid);
                    if (account == null || string.IsNullOrEmpty(account.loginpt) || account.passwd != p.accesstoken)
                    {
                        return Messages.VERIFY_FAILED;
                    }
                    created = account.lastlogin == 0;
                }
                else if (string.IsNullOrEmpty(p.username))
                {
                    if (string.IsNullOrEmpty(p.passwd))
                    {
                        return Messages.FAILED;
                    }
                    account = state.CreateGuest(p.passwd, settings);
                    created = true;
                }
                else
                {
                    account = state.FindByName(p.username);
                    if (account == null || account.passwd != p.passwd)
                    {
                        return Messages.FAILED;
                    }
                }
                // The device's country until the player chooses one (changeName).
                if (account.country.Length == 0)
                {
                    account.country = p.country ?? string.Empty;
                }
                account.ptfrom = p.ptfrom ?? string.Empty;
                account.gv = p.gv ?? string.Empty;
                account.lastlogin = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

                response.data = new LoginResponse.Data();
                response.data.token = state.NewToken(account.id);
                response.data.logicip = Settings.Host;
                response.data.logicport = settings.LogicPort;
                response.data.create = created ? 1 : 0;
                Log.Write(session.Server.Name, "#{0} account {1} '{2}'{3}", session.Id, account.id, account.name, created ? " created" : "");
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.ACS_LOGIN, response);
        }

        // The SDK's register on the platform (the form's name, password, e-mail and the SDK's channel): the account of
        // the SDK, made at once; the e-mail address may be left out (the login screen asks none). Null, or the SDK's
        // message why it is refused.
        public string Register(NameValueCollection form)
        {
            string name = form["name"], passwd = form["password"];
            return state.Change(() =>
            {
                if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(passwd))
                {
                    return "Enter a name and a password.";
                }
                if (state.FindByName(name) != null)
                {
                    return "That name is taken.";
                }
                Account account = state.CreateGuest(passwd, settings);
                account.name = name;
                account.loginpt = form["channel"] ?? string.Empty;
                account.email = form["email"] ?? string.Empty;
                Log.Write("login", "account {0} '{1}' registered", account.id, account.name);
                return null;
            });
        }

        // ENTER_GAME -> ACS_ENTER_GAME: the data of the account the token belongs to. Another logic connection of the
        // same account is closed with "repeat".
        public void EnterGame(Session session, byte[] payload)
        {
            EnterGameRequest request = Messages.Read<EnterGameRequest>(payload);
            string token = request.@params != null ? request.@params.token : null;
            EnterGameResponse response = new EnterGameResponse();
            Account account = state.Read(() =>
            {
                Account found = state.FindByToken(token);
                if (found != null)
                {
                    found.chestkeylimit = ChestKeyLimit(game, found);
                    response.data = EnterGameData(found);
                    response.data.ulegion = LegionHandlers.Ulegion(state, found);
                    game.Enter(found, response.data);
                }
                return found;
            });
            if (account == null)
            {
                Log.Write(session.Server.Name, "#{0} enter game with an unknown token", session.Id);
                response.responseBase = Messages.Base(request.requestBase, Messages.FAILED);
                session.Send(Commands.ACS_ENTER_GAME, response);
                return;
            }
            foreach (Session other in session.Server.SessionsOf(account.id, session))
            {
                Log.Write(session.Server.Name, "#{0} closed: account {1} entered again on #{2}", other.Id, account.id, session.Id);
                other.Close("repeat");
            }
            session.AccountId = account.id;
            Log.Write(session.Server.Name, "#{0} account {1} '{2}' entered (report {3})", session.Id, account.id, account.name,
                      request.requestBase != null ? request.requestBase.report : "");
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.ACS_ENTER_GAME, response);
        }

        static EnterGameResponse.Data EnterGameData(Account account)
        {
            EnterGameResponse.Data data = new EnterGameResponse.Data();
            data.user = User(account);
            foreach (OwnedEquip owned in account.equips)
            {
                data.equip.Add(Equip(owned));
            }
            foreach (OwnedItem owned in account.items)
            {
                data.item.Add(Item(owned));
            }
            data.mail.AddRange(MailHandlers.Records(account));
            data.rewardonce.AddRange(account.rewardonce);
            data.hadbind = string.IsNullOrEmpty(account.loginpt) ? 0 : 1;
            data.relation = SocialHandlers.Relation(account);
            data.quest = new Quest();
            data.quest.id = account.id;
            data.quest.schedule = "{}";
            data.quest.completed = "[]";
            data.termend = TermEnd();
            data.invitecode = InviteCode(account.id);
            return data;
        }

        // The user record as the client reads it (Player.plyLogin and the windows): the room it is in, no team.
        public static User User(Account account)
        {
            User user = new User();
            user.id = account.id;
            user.name = account.name;
            user.nickname = account.nickname;
            user.photo = account.photo;
            user.phototime = account.phototime;
            user.sign = account.sign;
            user.lv = account.lv;
            user.exp = account.exp;
            user.crystal = account.crystal;
            user.dollar = account.dollar;
            user.medal = account.medal;
            user.chestkey = account.chestkey;
            user.chestkeylimit = account.chestkeylimit;
            user.power = account.power;
            user.powerlimit = account.powerlimit;
            user.powertime = account.powertime;
            user.buypower = account.buypower;
            user.vip = account.vip;
            user.vipexp = account.vipexp;
            user.termscore = account.termscore;
            user.termlv = account.termlv;
            user.militaryrank = account.militaryrank;
            user.invite = account.inviter;
            user.guide = account.guide;
            user.country = account.country;
            user.gv = account.gv;
            user.ptfrom = account.ptfrom;
            user.roomid = account.roomid;
            user.team = string.Empty;
            user.queue = 0;
            user.join = 0;
            user.userposition = 0;
            user.online = 1;
            return user;
        }

        // The server's base limit of chest keys and what the account's VIP level adds (config "vip.chestkey.num").
        public static int ChestKeyLimit(Game game, Account account)
        {
            return game.Settings.ChestKeyLimit + PowerHandlers.VipValue(game, "vip.chestkey.num", account.vip);
        }

        public static Equip Equip(OwnedEquip owned)
        {
            Equip equip = new Equip();
            equip.id = owned.id;
            equip.equipno = owned.equipno;
            equip.lv = owned.lv;
            equip.star = owned.star;
            equip.used = owned.used;
            equip.lefttime = owned.lefttime;
            equip.uptime = owned.uptime;
            equip.part.AddRange(owned.part);
            return equip;
        }

        public static Item Item(OwnedItem owned)
        {
            Item item = new Item();
            item.id = owned.id;
            item.itemno = owned.itemno;
            item.total = owned.total;
            return item;
        }

        // A term (season) ends at the next Monday 00:00 UTC; in seconds, as the client reads it.
        public static int TermEnd()
        {
            DateTime today = DateTime.UtcNow.Date;
            int days = ((int)DayOfWeek.Monday - (int)today.DayOfWeek + 7) % 7;
            DateTime end = today.AddDays(days == 0 ? 7 : days);
            return (int)new DateTimeOffset(end, TimeSpan.Zero).ToUnixTimeSeconds();
        }

        // The account id in base 36, upper case.
        static string InviteCode(long id)
        {
            const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string code = string.Empty;
            do
            {
                code = digits[(int)(id % 36)] + code;
                id /= 36;
            }
            while (id > 0);
            return code;
        }
    }
}
