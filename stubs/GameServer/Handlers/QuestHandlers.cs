// Stand-in for the game server: quests and achievements (see Quests). The quest time (asked on garage entry and when
// the daily quests end) says when the day ends, with the quests started again for the new day and the actives'
// daily state; taking a quest's reward needs it open and at its target. Each daily quest taken counts for the day's
// bonus chest, the "dailyfinish" quest (QuestMaxWindow).
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class QuestHandlers
    {
        // Codes of the answers the client's error path shows (lang "function_<act>_<code>").
        public const int NOT_DONE = 2;
        public const int TAKEN = 3;

        readonly Game game;

        public QuestHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.GetQuestTimeRequest_VALUE] = QuestTime;
            logic[Commands.GetQuestRewardRequest_VALUE] = QuestReward;
        }

        // GetQuestTimeRequest_VALUE -> SEV_QST_TIME: the end of the day in seconds; the quests and actives of today.
        void QuestTime(Session session, byte[] payload)
        {
            GetQuestTimeRequest request = Messages.Read<GetQuestTimeRequest>(payload);
            GetQuestTimeResponse response = new GetQuestTimeResponse();
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            response.data = new GetQuestTimeResponse.Data();
            response.data.time = Quests.NextDay();
            ChangeData change = new ChangeData();
            game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                Quests.Refresh(game, account);
                change.quest = Quests.Record(account);
                change.active.AddRange(ActiveHandlers.All(game, account));
                return account;
            });
            response.responseBase.change = change;
            session.Send(Commands.SEV_QST_TIME, response);
        }

        // GetQuestRewardRequest_VALUE -> SEV_QST_REWARD: the quest's rewards, the quest taken and the next one open;
        // NOT_DONE for a quest not open or short of its target, TAKEN for one already taken.
        void QuestReward(Session session, byte[] payload)
        {
            GetQuestRewardRequest request = Messages.Read<GetQuestRewardRequest>(payload);
            string id = request.@params != null ? request.@params.quested : null;
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                Quests.Refresh(game, account);
                JsonElement row;
                int progress;
                if (account.questsTaken.Contains(id))
                {
                    return TAKEN;
                }
                if (!game.Tables.TryRow("quest", id, out row) || !account.quests.TryGetValue(id, out progress) || progress < Tables.Int(row, "target"))
                {
                    return NOT_DONE;
                }
                foreach (JsonElement reward in Tables.Json(row, "reward").EnumerateArray())
                {
                    Rewards.Grant(game, account, reward.GetString(), change);
                }
                account.quests.Remove(id);
                account.questsTaken.Add(id);
                Quests.Refresh(game, account);
                if (Tables.Text(row, "showtype").Contains("daily") && Tables.Text(row, "type") != "dailyfinish")
                {
                    Quests.Count(game, account, "dailyfinish", 1, change);
                }
                change.quest = Quests.Record(account);
                Log.Write("quests", "account {0} took quest {1}", account.id, id);
                return Messages.OK;
            });
            GetQuestRewardResponse response = new GetQuestRewardResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_QST_REWARD, response);
        }
    }
}
