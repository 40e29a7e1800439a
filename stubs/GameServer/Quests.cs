// Stand-in for the game server: an account's quests and achievements. A quest of the `quest` table is open to an
// account from its level "lv" on, once its "preid" quest (if any) is taken; its progress counts what its "type" names
// (a "battle", a "victory", a "signin", a "buy", ...) up to its "target" ("userlv" quests follow the account's level),
// then the player takes its rewards (QuestHandlers). A taken quest is completed and opens its "nextid". Quests whose
// "showtype" holds "daily" start again each day (UTC). The client reads the open quests' progress as the quest
// record's "schedule" {id: n} and the taken ones as its "completed" [id]. Other parts call Count when the player
// does what a quest counts (after a battle, a buy, ...), and send the change.
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The open quests' progress by quest id, the quests taken, and the day (days since 1970, UTC) the daily ones
        // count for.
        public Dictionary<string, int> quests = new Dictionary<string, int>();
        public List<string> questsTaken = new List<string>();
        public int questDay;
    }

    public static class Quests
    {
        // Days since 1970 (UTC): the day the daily quests, sign-ins and daily rewards count for.
        public static int Today()
        {
            return (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400);
        }

        // When the day ends (UTC), in seconds.
        public static int NextDay()
        {
            return (Today() + 1) * 86400;
        }

        // Moves the progress of the account's open quests of that type by count ("userlv": to count) and puts the
        // quest record in change. Callers hold the state lock (game.State.Change).
        public static void Count(Game game, Account account, string type, int count, ChangeData change)
        {
            Refresh(game, account);
            foreach (JsonProperty row in game.Tables.Rows("quest"))
            {
                int progress;
                if (Tables.Text(row.Value, "type") == type && account.quests.TryGetValue(row.Name, out progress))
                {
                    account.quests[row.Name] = type == "userlv" ? count : Math.Min(progress + count, Tables.Int(row.Value, "target"));
                }
            }
            change.quest = Record(account);
        }

        // Starts the daily quests again on a new day and opens the quests now due. Callers hold the state lock.
        public static void Refresh(Game game, Account account)
        {
            bool newDay = account.questDay != Today();
            account.questDay = Today();
            foreach (JsonProperty row in game.Tables.Rows("quest"))
            {
                string id = row.Name;
                if (newDay && Tables.Text(row.Value, "showtype").Contains("daily"))
                {
                    account.questsTaken.Remove(id);
                    account.quests.Remove(id);
                }
                string pre = Tables.Text(row.Value, "preid");
                if (!account.quests.ContainsKey(id) && !account.questsTaken.Contains(id) && account.lv >= Tables.Int(row.Value, "lv")
                    && (pre.Length == 0 || account.questsTaken.Contains(pre)))
                {
                    account.quests[id] = 0;
                }
                if (Tables.Text(row.Value, "type") == "userlv" && account.quests.ContainsKey(id))
                {
                    account.quests[id] = account.lv;
                }
            }
        }

        // The quest record as the client reads it.
        public static Quest Record(Account account)
        {
            Quest quest = new Quest();
            quest.id = account.id;
            quest.schedule = JsonSerializer.Serialize(account.quests);
            quest.completed = JsonSerializer.Serialize(account.questsTaken);
            return quest;
        }
    }
}
