// Stand-in for the game server: legions. A legion is kept in the account of its host, its members by the legion id in
// their accounts, its events (joins, leaves, donations, chat...) with it, the last "legion.event.num" of them. Each
// change is answered and then pushed to the legion's signed-in members as the broadcasts the client listens for
// (SEV_LEGION_DATA/MEMBER/EVENT/MEMBER_REMOVE/EVENT_REMOVE_BROADCAST); the player's own place in a legion (created,
// joined, left) goes to them as a change of their user data (SEV_ROOM_USER_DATA_CHANGE, with the ulegion record).
// Costs and limits come from the config rows "legion.*" and the `legion` table (one row a level: lvcost, maxmember,
// dleadernum, secretarynum).
using System;
using System.Collections.Generic;
using System.Linq;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // An account's place in a legion.
    public class LegionMembership
    {
        public long legionid;
        public int job;
        // When it joined and when it last left (seconds).
        public int jtime;
        public int otime;
        // Dollars donated, in all and this week; the activity the donations gave, in all, today and this week.
        public long donate;
        public long weekdonate;
        public int active;
        public int dactive;
        public int wactive;
        // The day and the week (term) the counts of a day and of a week are of.
        public int day;
        public int week;
    }

    public class LegionEventRecord
    {
        public string id = "";
        public string etype = "";
        public long guid;
        public int ctime;
        public List<string> cparam = new List<string>();
    }

    // A legion, kept in its host's account.
    public class LegionRecord
    {
        public long id;
        public string name = "";
        public string photo = "1";
        public string country = "";
        public string sign = "";
        // 0: nobody may join, 1: anyone may, 2: the host examines each applicant.
        public int jointype;
        public int lv = 1;
        // Activity toward the next level (its row's lvcost); activity of today, of this week (the term) and of the last.
        public int active;
        public int dactive;
        public int weekactive;
        public int lastweekactive;
        // Battle score of this week and of the last.
        public int weeklegionscore;
        public int lastweeklegionscore;
        // Dollars donated in all.
        public long money;
        public int ctime;
        public int day;
        public int week;
        public int nextevent = 1;
        public List<LegionEventRecord> events = new List<LegionEventRecord>();
    }

    public partial class Account
    {
        public LegionMembership ulegion = new LegionMembership();
        // The legion this account hosts (null: none).
        public LegionRecord legion;
    }

    // The pushes an answer makes (sent after it) and the change it answers with.
    public class Outbox : List<Tuple<long, Commands, object>>
    {
        public ChangeData Change;

        public void Add(long accountId, Commands cmd, object message)
        {
            Add(Tuple.Create(accountId, cmd, message));
        }

        public void Send(Game game)
        {
            ForEach(p => game.Push(p.Item1, p.Item2, p.Item3));
        }
    }

    public class LegionHandlers
    {
        // Codes of the refusals (language keys "function_<act>_<code>").
        public const int NAME_TAKEN = 11;
        public const int TOO_LITTLE = 12;
        public const int LEVEL_LOW = 13;
        public const int IN_LEGION = 14;
        public const int LEGION_FULL = 15;
        public const int NOT_ALLOWED = 16;
        public const int NO_LEGION = 17;
        public const int JOB_FULL = 18;
        public const int MAX_LEVEL = 19;

        // Jobs (the client's LegJobType).
        const int MEMBER = 0, SECRETARY = 8, SECONDHOST = 10, HOST = 100;
        const long FirstLegionId = 1001;

        readonly Game game;

        public LegionHandlers(Game game)
        {
            this.game = game;
            game.Operator.Add("legion", (actor, member) => Apply(actor, member));
            game.Operator.Add("newlegion", (actor, name) => NewLegion(actor, name));
            // A watched player's legion, as the lists show it, and its place in it; none when it is in no legion.
            game.Watching += (a, data) =>
            {
                LegionRecord l = Find(game.State, a.ulegion.legionid);
                data.legion = l != null ? Summary(l) : null;
                data.ulegion = l != null ? Ulegion(game.State, a) : null;
            };
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.legionInfo] = Info;
            logic[Commands.legionSuggest] = Suggest;
            logic[Commands.legionSearch] = Search;
            logic[Commands.legionCreate] = Create;
            logic[Commands.legionJoin] = Join;
            logic[Commands.legionJoinExamine] = JoinExamine;
            logic[Commands.legionOut] = Out;
            logic[Commands.legionBaseChange] = BaseChange;
            logic[Commands.legionSignChange] = SignChange;
            logic[Commands.legionMemberJobChange] = JobChange;
            logic[Commands.legionDonate] = Donate;
            logic[Commands.legionChat] = Chat;
        }

        // Answers a request of the signed-in account: answer runs on the state and gives the code; the response (its
        // base with that code and the outbox's change) goes out under cmd, then the pushes the answer queued.
        void Answer(Session session, RequestBase requestBase, Commands cmd, object response, Func<Account, Outbox, int> answer)
        {
            Outbox outbox = new Outbox();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                return me == null ? Messages.FAILED : answer(me, outbox);
            });
            ResponseBase rb = Messages.Base(requestBase, code);
            rb.change = code == Messages.OK ? outbox.Change : null;
            response.GetType().GetField("responseBase").SetValue(response, rb);
            session.Send(cmd, response);
            outbox.Send(game);
        }

        // legionInfo -> SEV_LEGION_INFO: the legion with its members (and its events, for a member).
        void Info(Session session, byte[] payload)
        {
            LegionInfoRequest request = Messages.Read<LegionInfoRequest>(payload);
            LegionInfoResponse response = new LegionInfoResponse();
            Answer(session, request.requestBase, Commands.SEV_LEGION_INFO, response, (me, outbox) =>
            {
                LegionRecord l = Find(game.State, request.@params != null ? request.@params.id : 0);
                if (l == null)
                {
                    return NO_LEGION;
                }
                response.data = new LegionInfoResponse.Data();
                response.data.legion = Full(l, me.ulegion.legionid == l.id);
                return Messages.OK;
            });
        }

        // legionSuggest -> SEV_LEGION_SUGGEST: legions the player may join (open, not full), higher levels and more
        // members first, "legion.search.num" of them.
        void Suggest(Session session, byte[] payload)
        {
            LegionSuggestRequest request = Messages.Read<LegionSuggestRequest>(payload);
            LegionSuggestResponse response = new LegionSuggestResponse();
            Answer(session, request.requestBase, Commands.SEV_LEGION_SUGGEST, response, (me, outbox) =>
            {
                response.data = new LegionSuggestResponse.Data();
                response.data.legion = Legions(game.State)
                    .Where(l => l.id != me.ulegion.legionid && l.jointype != 0 && Members(l.id).Count < Level(l.lv, "maxmember"))
                    .OrderByDescending(l => l.lv).ThenByDescending(l => Members(l.id).Count).ThenBy(l => l.id)
                    .Take(Config("legion.search.num")).Select(Summary).ToList();
                return Messages.OK;
            });
        }

        // legionSearch -> SEV_LEGION_SEARCH: the legion of that id, or those whose name holds the text, a page of
        // "legion.search.num"; no data when none is found.
        void Search(Session session, byte[] payload)
        {
            LegionSearchRequest request = Messages.Read<LegionSearchRequest>(payload);
            LegionSearchRequest.Params p = request.@params ?? new LegionSearchRequest.Params();
            LegionSearchResponse response = new LegionSearchResponse();
            Answer(session, request.requestBase, Commands.SEV_LEGION_SEARCH, response, (me, outbox) =>
            {
                List<LegionRecord> found = Legions(game.State)
                    .Where(l => p.id != 0 ? l.id == p.id : p.name.Length > 0 && l.name.Contains(p.name, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(l => l.id).ToList();
                int size = Math.Max(1, Config("legion.search.num"));
                int page = Math.Max(1, p.page);
                if (found.Count > 0)
                {
                    response.data = new LegionSearchResponse.Data();
                    response.data.page = page;
                    response.data.totalpage = (found.Count + size - 1) / size;
                    response.data.legion = found.Skip((page - 1) * size).Take(size).Select(Summary).ToList();
                }
                return Messages.OK;
            });
        }

        // legionCreate -> SEV_LEGION_CREATE: a legion of a name no other has, for "legion.create.cost" dollars, from
        // level "legion.create.lvlimit"; the player becomes its host.
        void Create(Session session, byte[] payload)
        {
            LegionCreateRequest request = Messages.Read<LegionCreateRequest>(payload);
            LegionCreateRequest.Params p = request.@params ?? new LegionCreateRequest.Params();
            Answer(session, request.requestBase, Commands.SEV_LEGION_CREATE, new LegionCreateResponse(), (me, outbox) =>
                CreateLegion(me, p.name, p.photo, p.country, p.jointype, p.sign, outbox));
        }

        // The operator's "<name> newlegion <legion name>": that account creates a legion of that name, which anyone may
        // join, of its own country, as its legionCreate would.
        string NewLegion(long actorId, string name)
        {
            Outbox outbox = new Outbox();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(actorId);
                return CreateLegion(me, name, "1", me.country, 1, string.Empty, outbox);
            });
            outbox.Send(game);
            return code == Messages.OK ? "done" : "refused (code " + code + ")";
        }

        int CreateLegion(Account me, string name, string photo, string country, int jointype, string sign, Outbox outbox)
        {
            name = name.Trim();
            int cost = Config("legion.create.cost");
            if (me.ulegion.legionid != 0)
            {
                return IN_LEGION;
            }
            if (me.lv < Config("legion.create.lvlimit"))
            {
                return LEVEL_LOW;
            }
            if (name.Length == 0)
            {
                return Messages.FAILED;
            }
            if (NameTaken(name))
            {
                return NAME_TAKEN;
            }
            if (me.dollar < cost)
            {
                return TOO_LITTLE;
            }
            me.dollar -= cost;
            LegionRecord l = new LegionRecord();
            l.id = Math.Max(FirstLegionId - 1, game.State.Accounts.Max(a => Math.Max(a.ulegion.legionid, a.legion != null ? a.legion.id : 0))) + 1;
            l.name = name;
            l.photo = string.IsNullOrEmpty(photo) ? "1" : photo;
            l.country = country;
            l.sign = sign;
            l.jointype = jointype;
            l.ctime = Now();
            Roll(l);
            me.legion = l;
            Enter(me, l, HOST);
            TellOwn(outbox, me);
            return Messages.OK;
        }

        // legionJoin -> SEV_LEGION_JOIN: into a legion anyone may join (with the legion as data), or an application to one
        // whose host examines applicants (a "joinapply" event; data without a legion, which the client reads).
        void Join(Session session, byte[] payload)
        {
            LegionJoinRequest request = Messages.Read<LegionJoinRequest>(payload);
            LegionJoinResponse response = new LegionJoinResponse();
            response.data = new LegionJoinResponse.Data();
            Answer(session, request.requestBase, Commands.SEV_LEGION_JOIN, response, (me, outbox) =>
                JoinLegion(me, Find(game.State, request.@params != null ? request.@params.id : 0), outbox, response.data));
        }

        // The operator's "<name> legion <player>": that account applies to the legion of the player named (or joins it,
        // where anyone may), as its legionJoin would.
        string Apply(long actorId, string member)
        {
            Outbox outbox = new Outbox();
            int code = game.State.Change(() =>
            {
                Account other = game.State.FindByNickname(member) ?? game.State.FindByName(member);
                LegionRecord l = other != null ? Find(game.State, other.ulegion.legionid) : null;
                return JoinLegion(game.State.FindById(actorId), l, outbox, new LegionJoinResponse.Data());
            });
            outbox.Send(game);
            return code == Messages.OK ? "done" : "refused (code " + code + ")";
        }

        // The account joins the legion (the legion then in data) or, where the host examines applicants, applies to it.
        int JoinLegion(Account me, LegionRecord l, Outbox outbox, LegionJoinResponse.Data data)
        {
            if (l == null)
            {
                return NO_LEGION;
            }
            int refusal = MayEnter(me, l);
            if (refusal != Messages.OK)
            {
                return refusal;
            }
            if (me.lv < Config("legion.join.lvlimit"))
            {
                return LEVEL_LOW;
            }
            if (l.jointype == 0)
            {
                return NOT_ALLOWED;
            }
            if (l.jointype == 2)
            {
                if (!l.events.Exists(e => e.etype == "joinapply" && e.guid == me.id))
                {
                    Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, "joinapply", me.id, Nickname(me)));
                }
                return Messages.OK;
            }
            Admit(outbox, l, me, "join", Nickname(me));
            data.legion = Full(l, true);
            return Messages.OK;
        }

        // legionJoinExamine -> SEV_LEGION_JOIN_EXAMINE: the host takes in (type 1) or turns away (0) an applicant.
        void JoinExamine(Session session, byte[] payload)
        {
            LegionJoinExamineRequest request = Messages.Read<LegionJoinExamineRequest>(payload);
            LegionJoinExamineRequest.Params p = request.@params ?? new LegionJoinExamineRequest.Params();
            Answer(session, request.requestBase, Commands.SEV_LEGION_JOIN_EXAMINE, new LegionJoinExamineResponse(), (me, outbox) =>
            {
                LegionRecord l = Find(game.State, me.ulegion.legionid);
                LegionEventRecord apply = l != null ? l.events.Find(e => e.etype == "joinapply" && e.guid == p.guid) : null;
                Account applicant = game.State.FindById(p.guid);
                if (apply == null || applicant == null)
                {
                    return NO_LEGION;
                }
                if (me.ulegion.job < HOST)
                {
                    return NOT_ALLOWED;
                }
                int refusal = p.type == 1 ? MayEnter(applicant, l) : Messages.OK;
                if (refusal != Messages.OK)
                {
                    return refusal;
                }
                l.events.Remove(apply);
                LegionEventRemoveBroadcast removed = new LegionEventRemoveBroadcast();
                removed.id = apply.id;
                Tell(outbox, l, Commands.SEV_LEGION_EVENT_REMOVE_BROADCAST, removed);
                if (p.type == 1)
                {
                    Admit(outbox, l, applicant, "joinagree", Nickname(applicant), Nickname(me));
                }
                else
                {
                    Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, "joinrefuse", applicant.id, Nickname(applicant), Nickname(me)));
                }
                return Messages.OK;
            });
        }

        // legionOut -> SEV_LEGION_OUT: the player leaves (a host only as the last member: the legion ends), or a second
        // host or host puts out a member of a lower job.
        void Out(Session session, byte[] payload)
        {
            LegionOutRequest request = Messages.Read<LegionOutRequest>(payload);
            long guid = request.@params != null ? request.@params.guid : 0;
            Answer(session, request.requestBase, Commands.SEV_LEGION_OUT, new LegionOutResponse(), (me, outbox) =>
            {
                LegionRecord l = Find(game.State, me.ulegion.legionid);
                Account who = game.State.FindById(guid);
                if (l == null || who == null || who.ulegion.legionid != l.id)
                {
                    return NO_LEGION;
                }
                if (who == me ? me.ulegion.job == HOST && Members(l.id).Count > 1 : me.ulegion.job < SECONDHOST || me.ulegion.job <= who.ulegion.job)
                {
                    return NOT_ALLOWED;
                }
                if (who.ulegion.job == HOST)
                {
                    who.legion = null;
                }
                who.ulegion.legionid = 0;
                who.ulegion.otime = Now();
                LegionMemberRemoveBroadcast removed = new LegionMemberRemoveBroadcast();
                removed.guid = who.id;
                Tell(outbox, l, Commands.SEV_LEGION_MEMBER_REMOVE_BROADCAST, removed);
                Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, who == me ? Event(l, "leave", me.id, Nickname(me)) : Event(l, "kickout", who.id, Nickname(who), Nickname(me)));
                TellOwn(outbox, who);
                return Messages.OK;
            });
        }

        // legionBaseChange -> SEV_LEGION_BASE_CHANGE: the host changes what was sent (a new name, free of other legions',
        // for "legion.name.cost" dollars); the change holds the user.
        void BaseChange(Session session, byte[] payload)
        {
            LegionBaseChangeRequest request = Messages.Read<LegionBaseChangeRequest>(payload);
            LegionBaseChangeRequest.Params p = request.@params ?? new LegionBaseChangeRequest.Params();
            Answer(session, request.requestBase, Commands.SEV_LEGION_BASE_CHANGE, new LegionSignChangeResponse(), (me, outbox) =>
            {
                LegionRecord l;
                int refusal = Mine(me, HOST, out l);
                int cost = Config("legion.name.cost");
                if (refusal != Messages.OK)
                {
                    return refusal;
                }
                Legion part = Part(l);
                if (p.name.Length > 0 && p.name != l.name)
                {
                    if (NameTaken(p.name))
                    {
                        return NAME_TAKEN;
                    }
                    if (me.dollar < cost)
                    {
                        return TOO_LITTLE;
                    }
                    me.dollar -= cost;
                    l.name = part.name = p.name;
                }
                if (p.photo.Length > 0)
                {
                    l.photo = part.photo = p.photo;
                }
                if (p.country.Length > 0)
                {
                    l.country = part.country = p.country;
                }
                if (p.sign.Length > 0)
                {
                    l.sign = part.sign = p.sign;
                }
                if (p.jointypeSpecified)
                {
                    l.jointype = part.jointype = p.jointype;
                }
                outbox.Change = new ChangeData();
                outbox.Change.user = LoginHandlers.User(me);
                Tell(outbox, l, Commands.SEV_LEGION_DATA_BROADCAST, Data(part));
                return Messages.OK;
            });
        }

        // legionSignChange -> SEV_LEGION_SIGN_CHANGE: the host's new notice.
        void SignChange(Session session, byte[] payload)
        {
            LegionSignChangeRequest request = Messages.Read<LegionSignChangeRequest>(payload);
            string sign = request.@params != null ? request.@params.sign : string.Empty;
            Answer(session, request.requestBase, Commands.SEV_LEGION_SIGN_CHANGE, new LegionSignChangeResponse(), (me, outbox) =>
            {
                LegionRecord l;
                int refusal = Mine(me, HOST, out l);
                if (refusal != Messages.OK)
                {
                    return refusal;
                }
                Legion part = Part(l);
                l.sign = part.sign = sign;
                Tell(outbox, l, Commands.SEV_LEGION_DATA_BROADCAST, Data(part));
                return Messages.OK;
            });
        }

        // legionMemberJobChange -> SEV_LEGION_JOB_CHANGE: a second host or host gives a member of a lower job another
        // job below their own (second hosts and secretaries up to the level's dleadernum and secretarynum); the host
        // hands the legion to another member by giving them the host's job, and takes that member's job.
        void JobChange(Session session, byte[] payload)
        {
            LegionMemberJobChangeRequest request = Messages.Read<LegionMemberJobChangeRequest>(payload);
            LegionMemberJobChangeRequest.Params p = request.@params ?? new LegionMemberJobChangeRequest.Params();
            Answer(session, request.requestBase, Commands.SEV_LEGION_JOB_CHANGE, new LegionMemberJobChangeResponse(), (me, outbox) =>
            {
                LegionRecord l = Find(game.State, me.ulegion.legionid);
                Account who = game.State.FindById(p.guid);
                if (l == null || who == null || who == me || who.ulegion.legionid != l.id)
                {
                    return NO_LEGION;
                }
                int old = who.ulegion.job;
                bool handOver = p.jobtype == HOST && me.ulegion.job == HOST;
                if (!handOver && (me.ulegion.job < SECONDHOST || me.ulegion.job <= old || me.ulegion.job <= p.jobtype || !new[] { MEMBER, 5, SECRETARY, SECONDHOST }.Contains(p.jobtype)))
                {
                    return NOT_ALLOWED;
                }
                if (p.jobtype == SECONDHOST && Members(l.id).Count(a => a.ulegion.job == SECONDHOST) >= Level(l.lv, "dleadernum")
                    || p.jobtype == SECRETARY && Members(l.id).Count(a => a.ulegion.job == SECRETARY) >= Level(l.lv, "secretarynum"))
                {
                    return JOB_FULL;
                }
                who.ulegion.job = p.jobtype;
                if (handOver)
                {
                    me.ulegion.job = old;
                    who.legion = l;
                    me.legion = null;
                    Tell(outbox, l, Commands.SEV_LEGION_MEMBER_BROADCAST, JobOf(me));
                }
                Tell(outbox, l, Commands.SEV_LEGION_MEMBER_BROADCAST, JobOf(who));
                Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, p.jobtype > old ? "jobchangeup" : "jobchangedown", who.id, Nickname(me), Nickname(who), p.jobtype.ToString()));
                return Messages.OK;
            });
        }

        // legionDonate -> SEV_LEGION_DONATE: dollars to the legion, "legion.active.donate" of them a point of activity
        // (whole points only); the activity raises the legion's level each time it reaches the level's lvcost.
        void Donate(Session session, byte[] payload)
        {
            LegionDonateRequest request = Messages.Read<LegionDonateRequest>(payload);
            int donate = request.@params != null ? request.@params.donate : 0;
            Answer(session, request.requestBase, Commands.SEV_LEGION_DONATE, new LegionRankResponse(), (me, outbox) =>
            {
                LegionRecord l;
                int refusal = Mine(me, MEMBER, out l);
                int unit = Math.Max(1, Config("legion.active.donate"));
                int points = donate / unit;
                int dollars = points * unit;
                int maxLv = game.Tables.Rows("legion").Max(r => int.Parse(r.Name));
                if (refusal != Messages.OK)
                {
                    return refusal;
                }
                if (points <= 0)
                {
                    return Messages.FAILED;
                }
                if (me.dollar < dollars)
                {
                    return TOO_LITTLE;
                }
                if (l.lv >= maxLv)
                {
                    return MAX_LEVEL;
                }
                me.dollar -= dollars;
                l.money += dollars;
                l.active += points;
                l.dactive += points;
                l.weekactive += points;
                while (l.lv < maxLv && l.active >= Level(l.lv, "lvcost"))
                {
                    l.active -= Level(l.lv, "lvcost");
                    l.lv++;
                }
                LegionMembership m = me.ulegion;
                m.donate += dollars;
                m.weekdonate += dollars;
                m.active += points;
                m.dactive += points;
                m.wactive += points;
                outbox.Change = new ChangeData();
                outbox.Change.user = LoginHandlers.User(me);
                Legion part = Part(l);
                part.active = l.active;
                part.lv = l.lv;
                part.money = (int)l.money;
                part.dactive = l.dactive;
                part.weekactive = l.weekactive;
                Tell(outbox, l, Commands.SEV_LEGION_DATA_BROADCAST, Data(part));
                LegionMember member = new LegionMember();
                member.id = me.id;
                member.donate = m.donate;
                member.weekdonate = m.weekdonate;
                member.active = m.active;
                member.dactive = m.dactive;
                member.wactive = m.wactive;
                LegionMemberBroadcast mb = new LegionMemberBroadcast();
                mb.member = member;
                Tell(outbox, l, Commands.SEV_LEGION_MEMBER_BROADCAST, mb);
                Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, "donate", me.id, Nickname(me), dollars.ToString()));
                return Messages.OK;
            });
        }

        // legionChat -> SEV_LEGION_CHAT: a "chat" event (name, job, country, text, military rank), delivered to the
        // legion's signed-in members.
        void Chat(Session session, byte[] payload)
        {
            LegionChatRequest request = Messages.Read<LegionChatRequest>(payload);
            string chat = request.@params != null ? request.@params.chat : string.Empty;
            Answer(session, request.requestBase, Commands.SEV_LEGION_CHAT, new LegionChatResponse(), (me, outbox) =>
            {
                LegionRecord l;
                int refusal = Mine(me, MEMBER, out l);
                if (refusal != Messages.OK)
                {
                    return refusal;
                }
                Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, "chat", me.id, Nickname(me), me.ulegion.job.ToString(), me.country, chat, "0"));
                return Messages.OK;
            });
        }

        // The legion the account is in (l), and OK when its job there is at least minJob; else why not.
        int Mine(Account me, int minJob, out LegionRecord l)
        {
            l = Find(game.State, me.ulegion.legionid);
            return l == null ? NO_LEGION : me.ulegion.job < minJob ? NOT_ALLOWED : Messages.OK;
        }

        // Why the account may not enter the legion, or OK.
        int MayEnter(Account a, LegionRecord l)
        {
            if (a.ulegion.legionid != 0)
            {
                return IN_LEGION;
            }
            return Members(l.id).Count >= Level(l.lv, "maxmember") ? LEGION_FULL : Messages.OK;
        }

        // Takes the account into the legion, with an event of that type; tells the members (the account, which is
        // answered with the whole legion or asks for it, only of its place in it).
        void Admit(Outbox outbox, LegionRecord l, Account a, string etype, params string[] cparam)
        {
            Enter(a, l, MEMBER);
            LegionMemberBroadcast mb = new LegionMemberBroadcast();
            mb.member = Member(a);
            Tell(outbox, l, Commands.SEV_LEGION_MEMBER_BROADCAST, mb, a);
            Tell(outbox, l, Commands.SEV_LEGION_EVENT_BROADCAST, Event(l, etype, a.id, cparam));
            TellOwn(outbox, a);
        }

        static void Enter(Account a, LegionRecord l, int job)
        {
            LegionMembership m = a.ulegion;
            m.legionid = l.id;
            m.job = job;
            m.jtime = Now();
            m.donate = m.weekdonate = 0;
            m.active = m.dactive = m.wactive = 0;
            Roll(m);
        }

        // Queues a message to every member of the legion but except.
        void Tell(Outbox outbox, LegionRecord l, Commands cmd, object message, Account except = null)
        {
            Members(l.id).FindAll(a => a != except).ForEach(a => outbox.Add(a.id, cmd, message));
        }

        // Queues the account's user data and place in a legion to it.
        void TellOwn(Outbox outbox, Account a)
        {
            RoomUserDataChangeResponse push = new RoomUserDataChangeResponse();
            push.responseBase = Messages.Base(null, Messages.OK);
            push.responseBase.change = new ChangeData();
            push.responseBase.change.user = LoginHandlers.User(a);
            push.responseBase.change.ulegion = Ulegion(game.State, a);
            outbox.Add(a.id, Commands.SEV_ROOM_USER_DATA_CHANGE, push);
        }

        // Adds an event to the legion (the last "legion.event.num" are kept); returns its broadcast.
        LegionEventBroadcast Event(LegionRecord l, string etype, long guid, params string[] cparam)
        {
            LegionEventRecord e = new LegionEventRecord();
            e.id = l.id + "_" + l.nextevent++;
            e.etype = etype;
            e.guid = guid;
            e.ctime = Now();
            e.cparam.AddRange(cparam);
            l.events.Add(e);
            l.events.RemoveRange(0, Math.Max(0, l.events.Count - Math.Max(1, Config("legion.event.num"))));
            LegionEventBroadcast broadcast = new LegionEventBroadcast();
            broadcast.@event = Event(e);
            return broadcast;
        }

        static LegionEvent Event(LegionEventRecord e)
        {
            LegionEvent le = new LegionEvent();
            le.id = e.id;
            le.etype = e.etype;
            le.guid = e.guid;
            le.ctime = e.ctime;
            le.cparam.AddRange(e.cparam);
            return le;
        }

        // The player's place in a legion, as the user data carries it (null fields: none).
        public static Ulegion Ulegion(GameState state, Account a)
        {
            LegionRecord l = Find(state, a.ulegion.legionid);
            Roll(a.ulegion);
            Ulegion u = new Ulegion();
            u.id = a.id;
            u.legionid = l != null ? l.id : 0;
            u.job = l != null ? a.ulegion.job : 0;
            u.jtime = a.ulegion.jtime;
            u.otime = a.ulegion.otime;
            u.lv = l != null ? l.lv : 0;
            u.dactive = a.ulegion.dactive;
            return u;
        }

        // The legion of that id (its day and week counts brought up to date), or null.
        public static LegionRecord Find(GameState state, long id)
        {
            LegionRecord l = id == 0 ? null : Legions(state).FirstOrDefault(x => x.id == id);
            return l;
        }

        public static IEnumerable<LegionRecord> Legions(GameState state)
        {
            foreach (Account a in state.Accounts)
            {
                if (a.legion != null)
                {
                    Roll(a.legion);
                    yield return a.legion;
                }
            }
        }

        List<Account> Members(long legionId)
        {
            return game.State.Accounts.Where(a => a.ulegion.legionid == legionId).ToList();
        }

        bool NameTaken(string name)
        {
            return Legions(game.State).Any(l => string.Equals(l.name, name.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        // The legion with its members, and its events when withEvents.
        Legion Full(LegionRecord l, bool withEvents)
        {
            Legion legion = Summary(l);
            foreach (Account a in Members(l.id))
            {
                legion.member.Add(Member(a));
            }
            if (withEvents)
            {
                legion.@event.AddRange(l.events.Select(Event));
            }
            return legion;
        }

        // The legion without its members and events, as the lists show it.
        Legion Summary(LegionRecord l)
        {
            Legion legion = Part(l);
            List<Account> members = Members(l.id);
            legion.name = l.name;
            legion.photo = l.photo;
            legion.country = l.country;
            legion.sign = l.sign;
            legion.jointype = l.jointype;
            legion.lv = l.lv;
            legion.active = l.active;
            legion.dactive = l.dactive;
            legion.weekactive = l.weekactive;
            legion.weeklegionscore = l.weeklegionscore;
            legion.money = (int)l.money;
            legion.score = members.Sum(a => a.termscore);
            legion.weekscore = l.weekactive;
            return legion;
        }

        // A legion of no more than its id, creation time and member count: the start of a broadcast of changed fields.
        Legion Part(LegionRecord l)
        {
            Legion legion = new Legion();
            legion.id = l.id;
            legion.ctime = l.ctime;
            legion.membernum = Members(l.id).Count;
            return legion;
        }

        static LegionDataBroadcast Data(Legion part)
        {
            LegionDataBroadcast broadcast = new LegionDataBroadcast();
            broadcast.legion = part;
            return broadcast;
        }

        LegionMember Member(Account a)
        {
            Roll(a.ulegion);
            LegionMember m = new LegionMember();
            m.id = a.id;
            m.nickname = Nickname(a);
            m.country = a.country;
            m.lv = a.lv;
            m.job = a.ulegion.job;
            m.termscore = a.termscore;
            m.score = a.termscore;
            m.militaryrank = 0;
            m.donate = a.ulegion.donate;
            m.weekdonate = a.ulegion.weekdonate;
            m.active = a.ulegion.active;
            m.dactive = a.ulegion.dactive;
            m.wactive = a.ulegion.wactive;
            m.weeklegionscore = 0;
            m.state = game.Logic.SessionsOf(a.id, null).Count > 0 ? 1 : 0;
            return m;
        }

        static LegionMemberBroadcast JobOf(Account a)
        {
            LegionMemberBroadcast mb = new LegionMemberBroadcast();
            mb.member = new LegionMember();
            mb.member.id = a.id;
            mb.member.job = a.ulegion.job;
            return mb;
        }

        public static string Nickname(Account a)
        {
            return string.IsNullOrEmpty(a.nickname) ? a.name : a.nickname;
        }

        int Config(string key)
        {
            int n;
            return int.TryParse(game.Tables.Config(key), out n) ? n : 0;
        }

        // A field of the `legion` row of that level.
        int Level(int lv, string field)
        {
            System.Text.Json.JsonElement row;
            return game.Tables.TryRow("legion", lv.ToString(), out row) ? Tables.Int(row, field) : 0;
        }

        static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        // Days since 1970-01-01 (UTC), and weeks since the Monday before it: a term is a week (LoginHandlers.TermEnd).
        public static int Day()
        {
            return Now() / 86400;
        }

        public static int Week()
        {
            return (Day() + 3) / 7;
        }

        // Starts the counts of a new day and of a new week.
        static void Roll(LegionMembership m)
        {
            if (m.day != Day())
            {
                m.day = Day();
                m.dactive = 0;
            }
            if (m.week != Week())
            {
                m.week = Week();
                m.wactive = 0;
                m.weekdonate = 0;
            }
        }

        static void Roll(LegionRecord l)
        {
            if (l.day != Day())
            {
                l.day = Day();
                l.dactive = 0;
            }
            if (l.week != Week())
            {
                bool last = l.week == Week() - 1;
                l.lastweekactive = last ? l.weekactive : 0;
                l.lastweeklegionscore = last ? l.weeklegionscore : 0;
                l.week = Week();
                l.weekactive = 0;
                l.weeklegionscore = 0;
            }
        }
    }
}
