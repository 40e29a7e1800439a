// Stand-in for the game server: the actives (events and welfare) of the `active` table and the account's state in
// each, as the client reads it in an Active record (rewardnum, hasdone, optioninfo, extra):
// - "monthsign": the month's sign-in calendar. A day's sign-in gives that day's reward of the config
//   "user.sign.reward" list, once a day; a past day of the month can be signed later for "user.sign.add.cost" crystal,
//   "user.sign.add.limit" times a month; the totals of "user.sign.reward.extra" {days: reward} give their reward once.
// - "continuelogin": one reward a day of the config "login.continue.reward" list, in order.
// - "goldfactory" (type "gold") and the cards (type "card": "weekcard", "monthcard"): days of a reward a day, which a
//   paid recharge of the `iap` pack that the active's "target" names starts (Bought): the factory's days are its extr
//   list {type: "count_star_seconds"} a day, a card's extr {"days"}, each giving its reward. A "bag" active (the new
//   player's "newbag") gives its reward once, when its pack is paid; a "recharge" active gives its extr {type: count}
//   with each pay of its pack while it runs.
// - "dayonline": the turntable; its extr {"time": [seconds online today]} says when the next spin is due, each spin
//   gives one grant of the active's reward.
// - "collectletters": letters collected; "cost" actives: the crystal spent, whose extr {"cost","rewards"} give rewards.
// - "common" actives: extr {info: reward} of rewards taken once each, from the level the info names.
// - the activity list (ClientActive: start, end) of the actives of the table that run now.
// Also the gift codes (table `code`: reward, "start"/"last" times, once an account), the invite code of
// another player (once) and the season rewards of the `score` table ("scorereward" {type: count}).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The state of each active, by activeno.
        public Dictionary<string, ActiveState> actives = new Dictionary<string, ActiveState>();
        // The gift codes taken, the invite code given, and the season rewards taken (lv) with the season they are of.
        public List<string> codes = new List<string>();
        public string invitedBy = "";
        // The account id of the player whose invite code was given (0: none).
        public long inviter;
        public List<int> termRewards = new List<int>();
        public int termRewardsEnd;
    }

    // An account's state in one active.
    public class ActiveState
    {
        public int rewardnum;
        // The day (days since 1970, UTC) the active was last taken.
        public int doneDay = -1;
        // Month sign-in: the month (yyyymm) and its days signed; otherwise the indexes or keys taken.
        public int month;
        public List<int> days = new List<int>();
        public List<string> taken = new List<string>();
        // Month sign-in: the days signed later this month.
        public int resigned;
        // Day online: the day the spins taken (rewardnum) are of.
        public int onlineDay = -1;
        // A card or the gold factory: days left from a purchase, and when the first of them began (seconds).
        public int daysLeft;
        public long start;
    }

    public class ActiveHandlers
    {
        // Codes of the answers the client's error path shows (lang "function_<act>_<code>").
        public const int NOT_NOW = 2;
        public const int TAKEN = 3;
        public const int NO_CRYSTAL = 4;

        readonly Game game;

        public ActiveHandlers(Game game)
        {
            this.game = game;
            // The serializers build their code for a type when they first meet it: make and send the login data of a
            // blank account now (with a chest in it), so that the first login is answered as fast as the next ones.
            EnterGameResponse.Data data = new EnterGameResponse.Data();
            Enter(game, new Account(), data);
            data.chest.Add(new Chest());
            new ProtocolSerializer().Serialize(new System.IO.MemoryStream(), new EnterGameResponse { data = data });
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            game.Entering += (account, data) => game.State.Change(() => Enter(game, account, data));
            logic[Commands.ACT_ACTIVE_CFG_LIST_REQUEST] = CfgList;
            logic[Commands.ACT_ACTIVE_SIGNIN_REQUEST] = (s, p) => Answer<SignRequest, SignResponse>(s, p, Commands.SEV_SIGN, r => r.requestBase, (r, a, c) => Sign(a, r.@params != null ? r.@params.day : 0, c));
            logic[Commands.ACT_ACTIVE_GET_SING_IN_EXTR_REWARD] = (s, p) => Answer<SignExtraRequest, SignExtraResponse>(s, p, Commands.SEV_SIGN_EXTRA, r => r.requestBase, (r, a, c) => SignExtra(a, r.@params != null ? r.@params.day : 0, c));
            logic[Commands.ACT_ACTIVE_GET_CONTINUE_REWARD_REQUEST] = (s, p) => Answer<GetContinueRewardRequest, GetContinueRewardResponse>(s, p, Commands.SEV_CONTINUE_REWARD, r => r.requestBase, (r, a, c) => Continue(a, c));
            logic[Commands.ACT_ACTIVE_GET_WEEKCARD_REQUEST] = (s, p) => Answer<GetWeekCardRewardRequest, GetWeekCardRewardResponse>(s, p, Commands.SEV_WEEK_CARD_REWARD, r => r.requestBase, (r, a, c) => Daily(a, r.@params != null ? r.@params.type : null, c, null));
            logic[Commands.ACT_ACTIVE_GOLD_FACTORY_GETREWARD_REQUEST] = GoldFactory;
            logic[Commands.ACT_ACTIVE_DAY_ONLINE_GETREWARD_REQUEST] = DayOnline;
            logic[Commands.ACT_ACTIVE_GET_COLLECT_REWARD_REQUEST] = (s, p) => Answer<GetCollectRewardRequest, GetCollectRewardResponse>(s, p, Commands.SEV_COLLECT_REWARD, r => r.requestBase, (r, a, c) => Collect(a, r.@params != null ? r.@params.id : null, c));
            logic[Commands.ACT_ACTIVE_GET_TOTAL_REWARD_REQUEST] = TotalCost;
            logic[Commands.ACT_ACTIVE_NEWBAG_REWARD_REQUEST] = (s, p) => Answer<GetNewBagRewardRequest, GetNewBagRewardResponse>(s, p, Commands.SEV_NEW_PACK, r => r.requestBase, (r, a, c) => NewBag(a, c));
            logic[Commands.ACT_ACTIVE_GET_COMMON_REWARD_REQUEST] = CommonReward;
            logic[Commands.ACT_ACTIVE_PLATFORM_CODE_REWARD_REQUEST] = PlatformCode;
            logic[Commands.ACT_ACTIVE_INVITE_GET_REWARD_REQUEST] = (s, p) => Answer<GetInviteRewardRequest, GetInviteRewardResponse>(s, p, Commands.SEV_INVITE_REWARD, r => r.requestBase, (r, a, c) => Invite(a, r.@params != null ? r.@params.code : null, c));
            logic[Commands.ACT_ACTIVE_GET_TERM_REWARD_REQUEST] = (s, p) => Answer<GetTermScoreRewardRequest, GetTermScoreRewardResponse>(s, p, Commands.SEV_TERM_SCORE_REWARD, r => r.requestBase, (r, a, c) => Term(a, r.@params != null ? r.@params.lv : 0, c));
        }

        // The actives of the table as the account stands in them, for the login data and the daily refresh.
        public static List<Active> All(Game game, Account account)
        {
            List<Active> all = new List<Active>();
            foreach (JsonProperty row in game.Tables.Rows("active"))
            {
                all.Add(Record(game, account, row.Name));
            }
            return all;
        }

        // The actives that run now (ClientActive: start and end in seconds, 0: none), for the login data.
        public static List<ClientActive> Running(Game game)
        {
            List<ClientActive> running = new List<ClientActive>();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (JsonProperty row in game.Tables.Rows("active"))
            {
                int start = Tables.Int(row.Value, "start"), end = Tables.Int(row.Value, "last");
                if (now >= start && (end == 0 || now < end))
                {
                    ClientActive cfg = new ClientActive();
                    cfg.id = row.Name;
                    cfg.start = start;
                    cfg.endtime = end;
                    running.Add(cfg);
                }
            }
            return running;
        }

        // The login data's actives (with the limited offers and the VIP gifts taken), activity list, quests and chests.
        static Account Enter(Game game, Account account, EnterGameResponse.Data data)
        {
            data.activecfgs.AddRange(Running(game));
            data.active.AddRange(All(game, account));
            data.active.Add(ShopHandlers.LimitActive(game, account));
            data.active.Add(RechargeHandlers.VipActive(account));
            data.chest.AddRange(ChestHandlers.Chests(account));
            Quests.Refresh(game, account);
            data.quest = Quests.Record(account);
            return account;
        }

        // The discount (percent of the price, 100: none) that the "discount" actives running now give: kind
        // "equip" or "driver", what "up" (a level) or "speed" (a speed-up), of key (an equip, part or driver number),
        // from their extr {kind: {what: {key or "all": percent}}}; for the servers of those costs.
        public static int Discount(Game game, string kind, string what, string key)
        {
            int percent = 100;
            foreach (ClientActive cfg in Running(game))
            {
                JsonElement row, extr, table, value;
                if (game.Tables.TryRow("active", cfg.id, out row) && Tables.Text(row, "type") == "discount"
                    && (extr = Tables.Json(row, "extr")).ValueKind == JsonValueKind.Object && extr.TryGetProperty(kind, out table)
                    && table.TryGetProperty(what, out table) && (table.TryGetProperty("all", out value) || table.TryGetProperty(key, out value)))
                {
                    percent = value.ValueKind == JsonValueKind.Number ? value.GetInt32() : int.Parse(value.GetString());
                }
            }
            return percent;
        }

        // Counts what the account spent (a currency type) in the "cost" actives that run now and count it; puts their
        // records in the change. For the servers of purchases; callers hold the state lock.
        public static void Spend(Game game, Account account, string type, int count, ChangeData change)
        {
            foreach (ClientActive cfg in Running(game))
            {
                JsonElement row;
                if (game.Tables.TryRow("active", cfg.id, out row) && Tables.Text(row, "type") == "cost"
                    && Tables.Json(row, "extr").GetProperty("cost").EnumerateArray().Any(need => need.TryGetProperty(type, out _)))
                {
                    State(account, cfg.id).rewardnum += count;
                    change.active.Add(Record(game, account, cfg.id));
                }
            }
        }

        // A paid recharge of the pack packId: starts the days of the cards and the gold factory whose target it is (more
        // days while they run), gives the bag and the running "recharge" actives it is the target of; puts their records
        // in the change. For the recharge's server; callers hold the state lock.
        public static void Bought(Game game, Account account, string packId, ChangeData change)
        {
            foreach (JsonProperty row in game.Tables.Rows("active"))
            {
                string type = Tables.Text(row.Value, "type");
                if (Tables.Text(row.Value, "target") != packId || (type != "card" && type != "gold" && type != "bag" && type != "recharge"))
                {
                    continue;
                }
                if (type == "recharge")
                {
                    JsonElement rewards = Tables.Json(row.Value, "extr");
                    if (rewards.ValueKind == JsonValueKind.Object && Running(game).Exists(c => c.id == row.Name))
                    {
                        foreach (JsonProperty reward in rewards.EnumerateObject())
                        {
                            Rewards.Give(game, account, reward.Name, Tables.Int(rewards, reward.Name), 1, change);
                        }
                    }
                    continue;
                }
                ActiveState state = State(account, row.Name);
                if (type == "bag")
                {
                    state.rewardnum = Tables.Int(row.Value, "num");
                    Rewards.Grant(game, account, Tables.Text(row.Value, "reward"), change);
                }
                else
                {
                    if (state.daysLeft <= 0 && state.doneDay != Quests.Today())
                    {
                        state.start = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                        state.rewardnum = 0;
                    }
                    JsonElement extr = Tables.Json(row.Value, "extr");
                    state.daysLeft += type == "card" ? Tables.Int(extr, "days") : extr.GetArrayLength();
                }
                change.active.Add(Record(game, account, row.Name));
                Log.Write("actives", "account {0}: pack {1} started {2}", account.id, packId, row.Name);
            }
        }

        static ActiveState State(Account account, string activeno)
        {
            ActiveState state;
            if (!account.actives.TryGetValue(activeno, out state))
            {
                account.actives[activeno] = state = new ActiveState();
            }
            return state;
        }

        static int Month()
        {
            DateTime now = DateTime.UtcNow;
            return now.Year * 100 + now.Month;
        }

        // The month sign-in state of this month.
        static ActiveState MonthState(Account account)
        {
            ActiveState state = State(account, "monthsign");
            if (state.month != Month())
            {
                state.month = Month();
                state.days.Clear();
                state.taken.Clear();
                state.resigned = 0;
            }
            return state;
        }

        static int Config(Game game, string key)
        {
            int n;
            return int.TryParse(game.Tables.Config(key), out n) ? n : 0;
        }

        static List<string> ConfigList(Game game, string key)
        {
            List<string> list = new List<string>();
            string text = game.Tables.Config(key);
            if (!string.IsNullOrEmpty(text))
            {
                using (JsonDocument doc = JsonDocument.Parse(text))
                {
                    foreach (JsonElement e in doc.RootElement.EnumerateArray())
                    {
                        list.Add(e.ToString());
                    }
                }
            }
            return list;
        }

        // The seconds the account is online today (since its login, or since the day began).
        static long Online(Account account)
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds() - Math.Max(account.lastlogin, Quests.Today() * 86400L);
        }

        // The account's Active record of an active.
        public static Active Record(Game game, Account account, string activeno)
        {
            ActiveState state = activeno == "monthsign" ? MonthState(account) : State(account, activeno);
            Active active = new Active();
            active.activeno = activeno;
            active.rewardnum = state.rewardnum;
            active.hasdone = state.doneDay == Quests.Today() ? 1 : 0;
            active.optioninfo = "{}";
            active.extra = "";
            JsonElement row;
            game.Tables.TryRow("active", activeno, out row);
            switch (activeno)
            {
                case "monthsign":
                    active.rewardnum = state.days.Count;
                    active.optioninfo = JsonSerializer.Serialize(new Dictionary<string, object>
                    {
                        { "month", state.month }, { "today", DateTime.UtcNow.Day }, { "days", state.days },
                        { "resign", Math.Max(0, Config(game, "user.sign.add.limit") - state.resigned) }, { "extra", state.taken.ConvertAll(int.Parse) },
                        { "key", "" },
                    });
                    break;
                case "continuelogin":
                    List<int> flags = new List<int>();
                    for (int i = 0; i < ConfigList(game, "login.continue.reward").Count; i++)
                    {
                        flags.Add(i < state.rewardnum ? 1 : 0);
                    }
                    active.optioninfo = JsonSerializer.Serialize(flags);
                    break;
                case "goldfactory":
                    // The days reached, today's among them (the client counts today's as taken once hasdone is 1).
                    active.rewardnum = state.daysLeft > 0 || state.doneDay == Quests.Today() ? state.rewardnum + 1 : 0;
                    active.optioninfo = JsonSerializer.Serialize(new Dictionary<string, object> { { "reward", Tables.Json(row, "extr") }, { "day", state.rewardnum } });
                    break;
                case "dayonline":
                    if (state.onlineDay != Quests.Today())
                    {
                        state.onlineDay = Quests.Today();
                        state.rewardnum = 0;
                    }
                    active.rewardnum = state.rewardnum;
                    active.optioninfo = Tables.Text(row, "reward");
                    active.extra = Online(account).ToString();
                    break;
                default:
                    string type = row.ValueKind == JsonValueKind.Object ? Tables.Text(row, "type") : "";
                    if (type == "card")
                    {
                        long end = state.daysLeft > 0 ? (Quests.Today() + state.daysLeft + active.hasdone) * 86400L : 0;
                        active.optioninfo = JsonSerializer.Serialize(new Dictionary<string, object> { { "days", state.daysLeft }, { "start", state.start }, { "end", end } });
                    }
                    else if (type == "cost")
                    {
                        Dictionary<string, int> spent = new Dictionary<string, int>();
                        List<int> taken = new List<int>();
                        foreach (JsonElement need in Tables.Json(row, "extr").GetProperty("cost").EnumerateArray())
                        {
                            foreach (JsonProperty cost in need.EnumerateObject())
                            {
                                spent[cost.Name] = state.rewardnum;
                            }
                            taken.Add(state.taken.Contains(taken.Count.ToString()) ? 1 : 0);
                        }
                        // What was spent by type, and a flag a tier: 1 when its reward was taken.
                        active.optioninfo = JsonSerializer.Serialize(new Dictionary<string, object> { { "cost", spent }, { "rewards", taken } });
                    }
                    else if (state.taken.Count > 0)
                    {
                        active.optioninfo = JsonSerializer.Serialize(new Dictionary<string, object> { { "taken", state.taken } });
                    }
                    break;
            }
            return active;
        }

        // Reads the request, runs take on the account under the state lock (it fills the change and gives the
        // code), and answers with the active's record in the change.
        void Answer<TRequest, TResponse>(Session session, byte[] payload, Commands answer, Func<TRequest, RequestBase> requestBase,
                                         Func<TRequest, Account, ChangeData, int> take)
        {
            TRequest request = Messages.Read<TRequest>(payload);
            ChangeData change = new ChangeData();
            int code = game.State.Change(() => take(request, game.State.FindById(session.AccountId), change));
            TResponse response = (TResponse)Activator.CreateInstance(typeof(TResponse));
            ResponseBase rb = Messages.Base(requestBase(request), code);
            rb.change = code == Messages.OK ? change : null;
            typeof(TResponse).GetField("responseBase").SetValue(response, rb);
            session.Send(answer, response);
        }

        // Gives a reward and puts the active's record in the change.
        int Give(Account account, string activeno, string rewardId, ChangeData change)
        {
            Rewards.Grant(game, account, rewardId, change);
            change.active.Add(Record(game, account, activeno));
            Log.Write("actives", "account {0}: {1} gave {2}", account.id, activeno, rewardId);
            return Messages.OK;
        }

        // ACT_ACTIVE_SIGNIN_REQUEST -> SEV_SIGN: day 0 signs today, a day before it signs that day later for crystal.
        int Sign(Account account, int day, ChangeData change)
        {
            ActiveState state = MonthState(account);
            List<string> rewards = ConfigList(game, "user.sign.reward");
            int today = DateTime.UtcNow.Day;
            int signed = day == 0 ? today : day;
            if (signed > today || signed > rewards.Count || signed < 1)
            {
                return NOT_NOW;
            }
            if (state.days.Contains(signed))
            {
                return TAKEN;
            }
            if (day != 0)
            {
                int cost = Config(game, "user.sign.add.cost");
                if (state.resigned >= Config(game, "user.sign.add.limit"))
                {
                    return NOT_NOW;
                }
                if (!Rewards.Take(game, account, "crystal", cost, change))
                {
                    return NO_CRYSTAL;
                }
                state.resigned++;
            }
            else
            {
                state.doneDay = Quests.Today();
                Quests.Count(game, account, "signin", 1, change);
            }
            state.days.Add(signed);
            return Give(account, "monthsign", rewards[signed - 1], change);
        }

        // ACT_ACTIVE_GET_SING_IN_EXTR_REWARD -> SEV_SIGN_EXTRA: the reward for a total of days signed this month.
        int SignExtra(Account account, int days, ChangeData change)
        {
            ActiveState state = MonthState(account);
            JsonElement extra;
            string text = game.Tables.Config("user.sign.reward.extra");
            using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrEmpty(text) ? "{}" : text))
            {
                if (!doc.RootElement.TryGetProperty(days.ToString(), out extra) || state.days.Count < days)
                {
                    return NOT_NOW;
                }
                if (state.taken.Contains(days.ToString()))
                {
                    return TAKEN;
                }
                state.taken.Add(days.ToString());
                return Give(account, "monthsign", extra.GetString(), change);
            }
        }

        // ACT_ACTIVE_GET_CONTINUE_REWARD_REQUEST -> SEV_CONTINUE_REWARD: today's reward of the login days.
        int Continue(Account account, ChangeData change)
        {
            ActiveState state = State(account, "continuelogin");
            List<string> rewards = ConfigList(game, "login.continue.reward");
            if (state.doneDay == Quests.Today())
            {
                return TAKEN;
            }
            if (state.rewardnum >= rewards.Count)
            {
                return NOT_NOW;
            }
            state.doneDay = Quests.Today();
            state.rewardnum++;
            return Give(account, "continuelogin", rewards[state.rewardnum - 1], change);
        }

        // A reward a day while a purchase's days last (the cards, the gold factory): the active's reward, or the
        // reward of extr's list at the day's index when given. Null when the active is not running for the account.
        int Daily(Account account, string activeno, ChangeData change, List<string> given)
        {
            JsonElement row;
            if (activeno == null || !game.Tables.TryRow("active", activeno, out row))
            {
                return NOT_NOW;
            }
            ActiveState state = State(account, activeno);
            if (state.doneDay == Quests.Today())
            {
                return TAKEN;
            }
            if (state.daysLeft <= 0)
            {
                return NOT_NOW;
            }
            state.doneDay = Quests.Today();
            state.daysLeft--;
            state.rewardnum++;
            if (given == null)
            {
                return Give(account, activeno, Tables.Text(row, "reward"), change);
            }
            JsonElement list = Tables.Json(row, "extr");
            JsonElement today = list[Math.Min(state.rewardnum, list.GetArrayLength()) - 1];
            foreach (JsonProperty grant in today.EnumerateObject())
            {
                string[] parts = grant.Value.GetString().Split('_');
                Rewards.Give(game, account, grant.Name, int.Parse(parts[0]), Math.Max(1, int.Parse(parts[1])), change);
            }
            given.Add(today.GetRawText());
            change.active.Add(Record(game, account, activeno));
            return Messages.OK;
        }

        // ACT_ACTIVE_GOLD_FACTORY_GETREWARD_REQUEST -> SEV_GOLD_FACTORY: today's gold, the rewards given listed.
        void GoldFactory(Session session, byte[] payload)
        {
            GetGoldFactoryRewardRequest request = Messages.Read<GetGoldFactoryRewardRequest>(payload);
            GetGoldFactoryRewardResponse response = new GetGoldFactoryRewardResponse();
            response.data = new GetGoldFactoryRewardResponse.Data();
            ChangeData change = new ChangeData();
            int code = game.State.Change(() => Daily(game.State.FindById(session.AccountId), "goldfactory", change, response.data.rewards));
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_GOLD_FACTORY, response);
        }

        // ACT_ACTIVE_DAY_ONLINE_GETREWARD_REQUEST -> SEV_DAY_ONLINE_REWARD: a spin of the turntable once the time
        // online today reaches the next of the active's times; the grant given as "type_count_star_life".
        void DayOnline(Session session, byte[] payload)
        {
            GetDayOnlineRewardRequest request = Messages.Read<GetDayOnlineRewardRequest>(payload);
            GetDayOnlineRewardResponse response = new GetDayOnlineRewardResponse();
            response.data = new GetDayOnlineRewardResponse.Data();
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                JsonElement row, grants, baseId;
                Record(game, account, "dayonline");
                ActiveState state = State(account, "dayonline");
                if (!game.Tables.TryRow("active", "dayonline", out row))
                {
                    return NOT_NOW;
                }
                List<int> times = new List<int>();
                foreach (JsonElement t in Tables.Json(row, "extr").GetProperty("time").EnumerateArray())
                {
                    times.Add(t.GetInt32());
                }
                times.Sort();
                if (state.rewardnum >= times.Count)
                {
                    return TAKEN;
                }
                if (Online(account) < times[state.rewardnum] || !game.Tables.TryRow("reward", Tables.Text(row, "reward"), out row)
                    || (baseId = Tables.Json(row, "rewardbase")).ValueKind != JsonValueKind.Array
                    || !game.Tables.TryRow("rewardbase", baseId[0].GetString(), out grants))
                {
                    return NOT_NOW;
                }
                JsonElement grant = grants[new Random().Next(grants.GetArrayLength())];
                int star = Math.Max(1, Tables.Int(grant, "star"));
                Rewards.Give(game, account, Tables.Text(grant, "type"), Tables.Int(grant, "count"), star, change);
                response.data.reward.Add(string.Format("{0}_{1}_{2}_{3}", Tables.Text(grant, "type"), Tables.Int(grant, "count"), Tables.Int(grant, "star"), Tables.Int(grant, "life")));
                state.rewardnum++;
                change.active.Add(Record(game, account, "dayonline"));
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_DAY_ONLINE_REWARD, response);
        }

        // ACT_ACTIVE_GET_COLLECT_REWARD_REQUEST -> SEV_COLLECT_REWARD: the reward of a collect active once its
        // letters are all collected (the letters are used up).
        int Collect(Account account, string activeno, ChangeData change)
        {
            JsonElement row;
            if (activeno == null || !game.Tables.TryRow("active", activeno, out row))
            {
                return NOT_NOW;
            }
            ActiveState state = State(account, activeno);
            int need = Math.Max(1, Tables.Int(row, "num"));
            if (state.rewardnum < need)
            {
                return NOT_NOW;
            }
            state.rewardnum -= need;
            return Give(account, activeno, Tables.Text(row, "reward"), change);
        }

        // ACT_ACTIVE_GET_TOTAL_REWARD_REQUEST -> SEV_TOTAL_COST_REWARD: the reward at index of a "cost" active once
        // the account has spent its cost there; once each.
        void TotalCost(Session session, byte[] payload)
        {
            GetTotalCostRewardRequest request = Messages.Read<GetTotalCostRewardRequest>(payload);
            GetTotalCostRewardRequest.Params p = request.@params ?? new GetTotalCostRewardRequest.Params();
            GetTotalCostRewardResponse response = new GetTotalCostRewardResponse();
            response.data = new GetTotalCostRewardResponse.Data();
            response.data.id = p.id;
            response.data.index = p.index;
            response.data.tmp = p.tmp;
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                JsonElement row, extr;
                if (!game.Tables.TryRow("active", p.id, out row) || (extr = Tables.Json(row, "extr")).ValueKind != JsonValueKind.Object
                    || p.index < 0 || p.index >= extr.GetProperty("cost").GetArrayLength())
                {
                    return NOT_NOW;
                }
                ActiveState state = State(account, p.id);
                int cost = 0;
                foreach (JsonProperty need in extr.GetProperty("cost")[p.index].EnumerateObject())
                {
                    cost = need.Value.ValueKind == JsonValueKind.Number ? need.Value.GetInt32() : int.Parse(need.Value.GetString());
                }
                if (state.taken.Contains(p.index.ToString()))
                {
                    return TAKEN;
                }
                if (state.rewardnum < cost)
                {
                    return NOT_NOW;
                }
                state.taken.Add(p.index.ToString());
                return Give(account, p.id, extr.GetProperty("rewards")[p.index].GetString(), change);
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_TOTAL_COST_REWARD, response);
        }

        // ACT_ACTIVE_NEWBAG_REWARD_REQUEST -> SEV_NEW_PACK: the new player's bag, once its purchase made it due.
        int NewBag(Account account, ChangeData change)
        {
            JsonElement row;
            ActiveState state = State(account, "newbag");
            if (!game.Tables.TryRow("active", "newbag", out row) || state.daysLeft <= 0)
            {
                return NOT_NOW;
            }
            state.daysLeft = 0;
            state.rewardnum = Tables.Int(row, "num");
            return Give(account, "newbag", Tables.Text(row, "reward"), change);
        }

        // ACT_ACTIVE_GET_COMMON_REWARD_REQUEST -> SEV_COMMON_REWARD: the reward info names of a "common" active that
        // runs now (extr {info: reward}; info is also the level it needs), once; extr of the answer asks the client
        // to show the reward and apply the change.
        void CommonReward(Session session, byte[] payload)
        {
            GetCommonActiveRewardRequest request = Messages.Read<GetCommonActiveRewardRequest>(payload);
            GetCommonActiveRewardRequest.Params p = request.@params ?? new GetCommonActiveRewardRequest.Params();
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                JsonElement row, reward;
                int lv;
                if (!Running(game).Exists(c => c.id == p.id) || !game.Tables.TryRow("active", p.id, out row) || Tables.Text(row, "type") != "common"
                    || !Tables.Json(row, "extr").TryGetProperty(p.info ?? "", out reward) || !int.TryParse(p.info, out lv) || account.lv < lv)
                {
                    return NOT_NOW;
                }
                ActiveState state = State(account, p.id);
                if (state.taken.Contains(p.info))
                {
                    return TAKEN;
                }
                state.taken.Add(p.info);
                return Give(account, p.id, reward.GetString(), change);
            });
            GetCommonActiveRewardResponse response = new GetCommonActiveRewardResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            response.data = new GetCommonActiveRewardResponse.Data();
            response.data.extr = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                { "id", p.id }, { "info", p.info }, { "ext", new Dictionary<string, string> { { "getitem", "1" }, { "updatechange", "1" } } },
            });
            session.Send(Commands.SEV_COMMON_REWARD, response);
        }

        // ACT_ACTIVE_PLATFORM_CODE_REWARD_REQUEST -> SEV_GET_PLATFORM_CODE_REWARD: the client's handler of the answer
        // only shows its message, so the reward goes on to the client as a change of its user data
        // (SEV_ROOM_USER_DATA_CHANGE), which it applies.
        void PlatformCode(Session session, byte[] payload)
        {
            GetPlatformCodeRewardRequest request = Messages.Read<GetPlatformCodeRewardRequest>(payload);
            ChangeData change = new ChangeData();
            int code = game.State.Change(() => Code(game.State.FindById(session.AccountId), request.@params != null ? request.@params.code : null, change));
            GetPlatformCodeRewardResponse response = new GetPlatformCodeRewardResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_GET_PLATFORM_CODE_REWARD, response);
            if (code == Messages.OK)
            {
                RoomUserDataChangeResponse push = new RoomUserDataChangeResponse();
                push.responseBase = Messages.Base(null, Messages.OK);
                push.responseBase.change = change;
                session.Send(Commands.SEV_ROOM_USER_DATA_CHANGE, push);
            }
        }

        // A gift code's reward, once an account, while the code runs.
        int Code(Account account, string code, ChangeData change)
        {
            JsonElement row;
            code = (code ?? "").Trim().ToUpperInvariant();
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            if (!game.Tables.TryRow("code", code, out row) || now < Tables.Int(row, "start") || (Tables.Int(row, "last") > 0 && now >= Tables.Int(row, "last")))
            {
                return NOT_NOW;
            }
            if (account.codes.Contains(code))
            {
                return TAKEN;
            }
            account.codes.Add(code);
            Rewards.Grant(game, account, Tables.Text(row, "reward"), change);
            Log.Write("actives", "account {0}: code {1}", account.id, code);
            return Messages.OK;
        }

        // ACT_ACTIVE_INVITE_GET_REWARD_REQUEST -> SEV_INVITE_REWARD: the "invite" active's reward for the invite code
        // of another player (its account id in base 36, as the login data gives it), once.
        int Invite(Account account, string code, ChangeData change)
        {
            JsonElement row;
            long id = 0;
            code = (code ?? "").Trim().ToUpperInvariant();
            foreach (char c in code)
            {
                int digit = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(c);
                id = digit < 0 || id > long.MaxValue / 36 ? -1 : id < 0 ? id : id * 36 + digit;
            }
            Account inviter = code.Length > 0 && id > 0 ? game.State.FindById(id) : null;
            if (inviter == null || inviter == account || !game.Tables.TryRow("active", "invite", out row))
            {
                return NOT_NOW;
            }
            if (account.invitedBy.Length > 0)
            {
                return TAKEN;
            }
            account.invitedBy = code;
            account.inviter = inviter.id;
            change.user = LoginHandlers.User(account);
            return Give(account, "invite", Tables.Text(row, "reward"), change);
        }

        // ACT_ACTIVE_GET_TERM_REWARD_REQUEST -> SEV_TERM_SCORE_REWARD: the season reward of the score level lv (the
        // `score` row of that "num"), once the season's score reached it; once a season.
        int Term(Account account, int lv, ChangeData change)
        {
            JsonElement found = default(JsonElement);
            foreach (JsonProperty row in game.Tables.Rows("score"))
            {
                found = Tables.Int(row.Value, "num") == lv ? row.Value : found;
            }
            if (found.ValueKind != JsonValueKind.Object || account.termscore < Tables.Int(found, "min"))
            {
                return NOT_NOW;
            }
            if (account.termRewardsEnd != LoginHandlers.TermEnd())
            {
                account.termRewardsEnd = LoginHandlers.TermEnd();
                account.termRewards.Clear();
            }
            if (account.termRewards.Contains(lv))
            {
                return TAKEN;
            }
            account.termRewards.Add(lv);
            foreach (JsonProperty grant in Tables.Json(found, "scorereward").EnumerateObject())
            {
                Rewards.Give(game, account, grant.Name, grant.Value.ValueKind == JsonValueKind.Number ? grant.Value.GetInt32() : int.Parse(grant.Value.GetString()), 1, change);
            }
            return Messages.OK;
        }

        // ACT_ACTIVE_CFG_LIST_REQUEST -> SEV_ACTIVE_CFG_LIST: the actives that run now, and the account's state in each.
        void CfgList(Session session, byte[] payload)
        {
            ActiveCfgListRequest request = Messages.Read<ActiveCfgListRequest>(payload);
            ActiveCfgListResponse response = new ActiveCfgListResponse();
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            response.data = new ActiveCfgListResponse.Data();
            response.data.activecfgs.AddRange(Running(game));
            ChangeData change = new ChangeData();
            game.State.Change(() =>
            {
                change.active.AddRange(All(game, game.State.FindById(session.AccountId)));
                return 0;
            });
            response.responseBase.change = change;
            session.Send(Commands.SEV_ACTIVE_CFG_LIST, response);
        }
    }
}
