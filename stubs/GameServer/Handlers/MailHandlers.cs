// Stand-in for the game server: mails and GM notices, held per account. The data tables give them: a `mail` row has a
// title (a language key and its arguments) and a reward row (its attachment, or none); a `notice` row has an int id, a
// language, a title, a content (rows of a section title and its lines), a reward row (or none) and `important`; a
// notice's rows in other languages keep its id, each under a key of its own. Rows marked `welcome` are given to each
// new account on its first request of this part (the notice list it asks for at sign-in) and announced with
// SEV_NEW_MAIL. The operator's console (Operator) pushes more:
//   <player> mail <mail row>       adds the mail to the account and tells it (SEV_NEW_MAIL) when it is signed in
//   <player> notice <notice row>   adds the notice to the account and tells it (SEV_GM_NEW_NOTICE) when it is signed in
//   <player> platform <language key>  a system line in the world chat of every signed-in player (SEV_PLATFORM_NOTICE)
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // A mail an account holds; one whose attachment is taken is dropped.
    public class HeldMail
    {
        public string id = "";
        public List<string> title = new List<string>();
        // The reward row of the attachment ("": none), and the attachment as the client shows it.
        public string reward = "";
        public string extr = "";
        // Sent, in seconds.
        public long stime;
        public int mtype;
        // A friend's mail (mtype 2): who sent it.
        public long senderid;
        public string sendername = "";
    }

    // A GM notice an account holds: the notice row's id, when it was given and whether its reward was taken.
    public class HeldNotice
    {
        public int id;
        public int time;
        public int hasdone;
    }

    public partial class Account
    {
        public List<HeldMail> mails = new List<HeldMail>();
        public List<HeldNotice> notices = new List<HeldNotice>();
        // The one-time rewards taken ("g_<notice id>").
        public List<string> rewardonce = new List<string>();
        public bool welcomed;
        public int mailcount;
    }

    public class MailHandlers
    {
        // The code of the client's error texts (function_<command>_2): nothing to take, or a reward already taken.
        public const int NOTHING = 2;

        readonly Game game;

        public MailHandlers(Game game)
        {
            this.game = game;
            game.Operator.Add("mail", (id, row) => Operate("mail", id, row));
            game.Operator.Add("notice", (id, row) => Operate("notice", id, row));
            game.Operator.Add("platform", (id, key) => Operate("platform", id, key));
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.getMailList] = MailList;
            logic[Commands.getMailExtr] = MailExtr;
            logic[Commands.cleanupMail] = CleanupMail;
            logic[Commands.getSysNoticeList] = NoticeList;
            logic[Commands.getRewardJustOnce] = RewardJustOnce;
        }

        // The mail records the client reads (at sign-in, too).
        public static List<Mail> Records(Account account)
        {
            return account.mails.ConvertAll(held => Record(held, 0));
        }

        // A mail's record; extrstate 1: taken (the client drops it).
        static Mail Record(HeldMail held, int extrstate)
        {
            Mail mail = new Mail();
            mail.id = held.id;
            mail.mtype = held.mtype;
            mail.title.AddRange(held.title);
            mail.stime = held.stime;
            mail.senderid = held.senderid;
            mail.sendername = held.sendername;
            mail.extr = held.extr;
            mail.extrstate = extrstate;
            mail.mailstate = extrstate;
            return mail;
        }

        // getMailList -> SEV_MAIL_LIST: the account's mails.
        void MailList(Session session, byte[] payload)
        {
            MailListRequest request = Messages.Read<MailListRequest>(payload);
            MailListResponse response = new MailListResponse();
            response.data = new MailListResponse.Data();
            game.State.Change(() =>
            {
                response.data.mail.AddRange(Records(Welcomed(session)));
                return true;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_MAIL_LIST, response);
        }

        // getMailExtr -> SEV_GET_MAIL_EXTR: each named mail with an attachment gives its reward once and is dropped (its
        // record goes back taken, extrstate 1). One mail answers its id, several an empty one; none to take: NOTHING.
        void MailExtr(Session session, byte[] payload)
        {
            GetMailExtrRequest request = Messages.Read<GetMailExtrRequest>(payload);
            List<string> ids = request.@params != null ? request.@params.mailids : new List<string>();
            ChangeData change = new ChangeData { mail = new List<Mail>() };
            int code = game.State.Change(() =>
            {
                Account account = Welcomed(session);
                foreach (HeldMail held in account.mails.FindAll(m => ids.Contains(m.id) && m.reward != string.Empty))
                {
                    Rewards.Grant(game, account, held.reward, change);
                    account.mails.Remove(held);
                    change.mail.Add(Record(held, 1));
                }
                return change.mail.Count > 0 ? Messages.OK : NOTHING;
            });
            GetMailExtrResponse response = new GetMailExtrResponse();
            response.data = new GetMailExtrResponse.Data();
            response.data.mailid = ids.Count == 1 ? ids[0] : string.Empty;
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_GET_MAIL_EXTR, response);
        }

        // cleanupMail -> SEV_CLEANUP_MAIL: drops the mails that have nothing to take (read once opened).
        void CleanupMail(Session session, byte[] payload)
        {
            CleanupMailRequest request = Messages.Read<CleanupMailRequest>(payload);
            ChangeData change = new ChangeData { mail = new List<Mail>() };
            game.State.Change(() =>
            {
                Account account = Welcomed(session);
                foreach (HeldMail held in account.mails.FindAll(m => m.reward == string.Empty))
                {
                    account.mails.Remove(held);
                    change.mail.Add(Record(held, 1));
                }
                return true;
            });
            CleanupMailResponse response = new CleanupMailResponse();
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            response.responseBase.change = change;
            session.Send(Commands.SEV_CLEANUP_MAIL, response);
        }

        // getSysNoticeList -> SEV_GM_GET_NOTICE: the account's notices in the language asked for.
        void NoticeList(Session session, byte[] payload)
        {
            GetGmNoticeListRequest request = Messages.Read<GetGmNoticeListRequest>(payload);
            GetGmNoticeListResponse response = new GetGmNoticeListResponse();
            response.data = new GetGmNoticeListResponse.Data();
            game.State.Change(() =>
            {
                string language = request.@params != null ? request.@params.language : string.Empty;
                foreach (HeldNotice held in Welcomed(session).notices)
                {
                    foreach (JsonProperty row in game.Tables.Rows("notice"))
                    {
                        if (Tables.Int(row.Value, "id") == held.id && Tables.Text(row.Value, "lang") == language)
                        {
                            response.data.notice.Add(Notice(row.Value, held));
                        }
                    }
                }
                return true;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_GM_GET_NOTICE, response);
        }

        // getRewardJustOnce -> SEV_NEW_FUNCTION_OPEN: "g_<notice id>" gives the reward of a notice the account holds,
        // once; anything else: NOTHING.
        void RewardJustOnce(Session session, byte[] payload)
        {
            GetRewardJustOnceRequest request = Messages.Read<GetRewardJustOnceRequest>(payload);
            string type = request.@params != null ? request.@params.type : string.Empty;
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = Welcomed(session);
                HeldNotice held = account.notices.Find(n => "g_" + n.id == type);
                JsonElement row;
                if (held == null || held.hasdone == 1 || !game.Tables.TryRow("notice", held.id.ToString(), out row)
                    || !Rewards.Grant(game, account, Tables.Text(row, "reward"), change))
                {
                    return NOTHING;
                }
                held.hasdone = 1;
                account.rewardonce.Add(type);
                return Messages.OK;
            });
            GetRewardJustOnceResponse response = new GetRewardJustOnceResponse();
            response.data = new GetRewardJustOnceResponse.Data();
            response.data.type = code == Messages.OK ? type : string.Empty;
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_NEW_FUNCTION_OPEN, response);
        }

        // The session's account, given its welcome mails and notices if it has not had them (callers hold the lock).
        Account Welcomed(Session session)
        {
            Account account = game.State.FindById(session.AccountId);
            if (!account.welcomed)
            {
                account.welcomed = true;
                foreach (JsonProperty row in game.Tables.Rows("mail"))
                {
                    if (Tables.Int(row.Value, "welcome") == 1)
                    {
                        GiveMail(game, account, row.Value, null);
                    }
                }
                foreach (JsonProperty row in game.Tables.Rows("notice"))
                {
                    if (Tables.Int(row.Value, "welcome") == 1)
                    {
                        GiveNotice(account, row.Value, false);
                    }
                }
            }
            return account;
        }

        // Adds a mail of that row to the account, from sender (null: the system), and tells it, when it is signed in
        // (callers hold the lock).
        public static void GiveMail(Game game, Account account, JsonElement row, Account sender)
        {
            HeldMail held = new HeldMail();
            held.id = account.id + "_m" + (++account.mailcount);
            JsonElement title = Tables.Json(row, "title");
            if (title.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement part in title.EnumerateArray())
                {
                    held.title.Add(part.ToString());
                }
            }
            held.reward = Tables.Text(row, "reward");
            held.extr = Attachment(game, held.reward);
            if (sender != null)
            {
                held.senderid = sender.id;
                held.sendername = LegionHandlers.Nickname(sender);
            }
            held.stime = Session.Now() / 1000;
            held.mtype = Tables.Int(row, "mtype");
            account.mails.Add(held);
            NewMailResponse push = new NewMailResponse();
            push.mtype = held.mtype;
            game.Push(account.id, Commands.SEV_NEW_MAIL, push);
        }

        // Adds the notice of that row to the account; tell: tells it, when it is signed in.
        void GiveNotice(Account account, JsonElement row, bool tell)
        {
            HeldNotice held = new HeldNotice();
            held.id = Tables.Int(row, "id");
            held.time = (int)(Session.Now() / 1000);
            account.notices.RemoveAll(n => n.id == held.id);
            account.notices.Add(held);
            if (!tell)
            {
                return;
            }
            NewGmNoticeBroadcast push = new NewGmNoticeBroadcast();
            push.important = Tables.Int(row, "important");
            push.lang = Tables.Text(row, "lang");
            push.ptfrom = account.ptfrom;
            game.Push(account.id, Commands.SEV_GM_NEW_NOTICE, push);
        }

        GmNotice Notice(JsonElement row, HeldNotice held)
        {
            GmNotice notice = new GmNotice();
            notice.id = held.id;
            notice.title = Tables.Text(row, "title");
            notice.content = Tables.Text(row, "content");
            notice.rewards = Attachment(game, Tables.Text(row, "reward"));
            notice.important = Tables.Int(row, "important");
            notice.time = held.time;
            notice.hasdone = held.hasdone;
            return notice;
        }

        // A reward row as the client shows an attachment: {"type": "count_star_seconds", ...} ("": none).
        static string Attachment(Game game, string rewardId)
        {
            List<JsonElement> grants = rewardId != string.Empty ? Rewards.Entries(game, rewardId) : null;
            if (grants == null)
            {
                return string.Empty;
            }
            Dictionary<string, string> shown = new Dictionary<string, string>();
            foreach (JsonElement grant in grants)
            {
                shown[Tables.Text(grant, "type")] = string.Format("{0}_{1}_{2}", Tables.Int(grant, "count"), Math.Max(1, Tables.Int(grant, "star")), Tables.Int(grant, "life"));
            }
            return JsonSerializer.Serialize(shown);
        }

        string Operate(string verb, long accountId, string argument)
        {
            if (verb == "platform")
            {
                PlatformNoticeBroadcast push = new PlatformNoticeBroadcast();
                push.notice = argument;
                game.PushAll(Commands.SEV_PLATFORM_NOTICE, push);
                return "sent";
            }
            return game.State.Change(() =>
            {
                Account account = game.State.FindById(accountId);
                JsonElement row;
                if (!game.Tables.TryRow(verb, argument, out row))
                {
                    return "no " + verb + " row " + argument;
                }
                if (verb == "mail")
                {
                    GiveMail(game, account, row, null);
                }
                else
                {
                    GiveNotice(account, row, true);
                }
                return "given to account " + account.id;
            });
        }
    }
}
