// Stand-in for the game server: the ranks. ScoreRank lists the accounts by their term score (term 0: this term; term 1:
// the last one, as each score stood when that term ended), legionRank the legions by their activity of the term
// ("termactive") or their battle score of the week ("legionweek"). Place 0 is everyone, place 1 those of the player's
// country, place 2 the player and the player's friends (SocialHandlers keeps them). Higher values first, the older
// account or legion first among equals; pages of "rank.list.pagesize". A term is a week (LoginHandlers.TermEnd).
// A term score that reaches the next row of the `score` table raises the term level, pushed as SEV_TERM_LV.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The term the term score is of, and the score at the end of the term before.
        public int termweek;
        public int lasttermscore;
    }

    public class RankHandlers
    {
        readonly Game game;

        public RankHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.ScoreRank] = ScoreRank;
            logic[Commands.legionRank] = LegionRank;
        }

        // ScoreRank -> SEV_SCORE_RANK: the page asked for, the player's place in the whole rank and their value.
        void ScoreRank(Session session, byte[] payload)
        {
            ScoreRankRequest request = Messages.Read<ScoreRankRequest>(payload);
            ScoreRankRequest.Params p = request.@params ?? new ScoreRankRequest.Params();
            ScoreRankResponse response = new ScoreRankResponse();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null || p.type != "termscore")
                {
                    return Messages.FAILED;
                }
                List<Account> ranked = game.State.Accounts.Where(a => In(me, a.id, a.country, p.place))
                    .Select(a => { Roll(a); return a; }).Where(a => p.term == 0 || a.lasttermscore > 0)
                    .OrderByDescending(a => Score(a, p.term)).ThenBy(a => a.id).ToList();
                int size = PageSize();
                int page = Math.Max(1, p.page);
                response.data = new ScoreRankResponse.Data();
                response.data.type = p.type;
                response.data.term = p.term;
                response.data.place = p.place;
                response.data.page = page;
                response.data.totalpage = Math.Max(1, (ranked.Count + size - 1) / size);
                response.data.end = p.term == 0 ? LoginHandlers.TermEnd() : 0;
                response.data.my = ranked.IndexOf(me) + 1;
                response.data.myvalue = Score(me, p.term).ToString();
                foreach (Account a in ranked.Skip((page - 1) * size).Take(size))
                {
                    Rank rank = new Rank();
                    rank.guid = a.id;
                    rank.name = LegionHandlers.Nickname(a);
                    rank.country = a.country;
                    rank.lv = a.lv;
                    rank.value = Score(a, p.term).ToString();
                    rank.tmp = a.id;
                    response.data.rank.Add(rank);
                }
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_SCORE_RANK, response);
        }

        // legionRank -> SEV_LEGION_RANK: the first page of legions, the place of the player's legion and its value.
        void LegionRank(Session session, byte[] payload)
        {
            LegionRankRequest request = Messages.Read<LegionRankRequest>(payload);
            LegionRankRequest.Params p = request.@params ?? new LegionRankRequest.Params();
            LegionRankResponse response = new LegionRankResponse();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null || p.type != "termactive" && p.type != "legionweek")
                {
                    return Messages.FAILED;
                }
                Func<LegionRecord, int> value = l => p.type == "termactive" ? (p.term == 0 ? l.weekactive : l.lastweekactive)
                                                                            : (p.term == 0 ? l.weeklegionscore : l.lastweeklegionscore);
                List<LegionRecord> ranked = LegionHandlers.Legions(game.State).Where(l => In(me, -1, l.country, p.place) && (p.term == 0 || value(l) > 0))
                    .OrderByDescending(value).ThenBy(l => l.id).ToList();
                LegionRecord mine = ranked.Find(l => l.id == me.ulegion.legionid);
                response.data = new LegionRankResponse.Data();
                response.data.type = p.type;
                response.data.term = p.term;
                response.data.place = p.place;
                response.data.end = p.term == 0 ? LoginHandlers.TermEnd() : 0;
                response.data.my = ranked.IndexOf(mine) + 1;
                response.data.myvalue = mine != null ? value(mine).ToString() : "0";
                foreach (LegionRecord l in ranked.Take(PageSize()))
                {
                    LegionRank rank = new LegionRank();
                    rank.id = l.id;
                    rank.lv = l.lv;
                    rank.name = l.name;
                    rank.photo = l.photo;
                    rank.value = value(l);
                    response.data.legion.Add(rank);
                }
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_LEGION_RANK, response);
        }

        // Whether an account (id) or a legion (id -1) of that country is in the place's rank for the player.
        static bool In(Account me, long id, string country, int place)
        {
            switch (place)
            {
                case 0: return true;
                case 1: return country == me.country;
                default: return id == me.id || me.friends.Contains(id);
            }
        }

        static int Score(Account a, int term)
        {
            return term == 0 ? a.termscore : a.lasttermscore;
        }

        int PageSize()
        {
            int n;
            return int.TryParse(game.Tables.Config("rank.list.pagesize"), out n) && n > 0 ? n : 50;
        }

        // Keeps the score the account had when its last term ended.
        static void Roll(Account a)
        {
            int week = LegionHandlers.Week();
            if (a.termweek != week)
            {
                a.lasttermscore = a.termweek == week - 1 ? a.termscore : 0;
                a.termweek = week;
            }
        }

        // Sets the account's term level from its term score (the `score` row whose min..max holds it is 10000 + the
        // level); when it rose, pushes SEV_TERM_LV with the user. Callers hold the state's lock.
        public static void TermScoreChanged(Game game, Account account)
        {
            int lv = account.termlv;
            foreach (JsonProperty row in game.Tables.Rows("score"))
            {
                if (Tables.Int(row.Value, "min") <= account.termscore && account.termscore <= Tables.Int(row.Value, "max"))
                {
                    lv = int.Parse(row.Name) - 10000;
                }
            }
            bool rose = lv > account.termlv;
            account.termlv = lv;
            if (rose)
            {
                TermLvResponse push = new TermLvResponse();
                push.responseBase = Messages.Base(null, Messages.OK);
                push.responseBase.change = new ChangeData();
                push.responseBase.change.user = LoginHandlers.User(account);
                game.Push(account.id, Commands.SEV_TERM_LV, push);
            }
        }
    }
}
