// Stand-in for the game server: granting rewards. A row of the `reward` table names `rewardbase` rows (its
// "rewardbase" field, a JSON list of ids); each of those is a list of grants {type, count, percent, star, life}, each
// given with its percent's chance. A type is a currency of the user record (crystal, dollar, medal, chestkey, power,
// exp, termscore; "score" is the term score as the client names a reward, "military" the military rank's points), or an
// item, equip or chest number of the `item`, `equip` and `chest` tables (an equip or a chest: one).
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public static class Rewards
    {
        static readonly Random random = new Random();

        // Grants the reward row rewardId to the account; what changed goes into change. False when there is no such row.
        public static bool Grant(Game game, Account account, string rewardId, ChangeData change)
        {
            List<JsonElement> grants = Entries(game, rewardId);
            if (grants == null)
            {
                return false;
            }
            foreach (JsonElement grant in grants)
            {
                int percent = grant.TryGetProperty("percent", out _) ? Tables.Int(grant, "percent") : 100;
                if (random.Next(100) < percent)
                {
                    Give(game, account, Tables.Text(grant, "type"), Tables.Int(grant, "count"), Math.Max(1, Tables.Int(grant, "star")), change);
                }
            }
            return true;
        }

        // The grants of the reward row rewardId (those of each of its rewardbase rows, in order), or null when there is
        // no such row.
        public static List<JsonElement> Entries(Game game, string rewardId)
        {
            JsonElement reward;
            if (!game.Tables.TryRow("reward", rewardId, out reward))
            {
                Log.Write("rewards", "no reward {0}", rewardId);
                return null;
            }
            List<JsonElement> entries = new List<JsonElement>();
            JsonElement bases = Tables.Json(reward, "rewardbase");
            if (bases.ValueKind != JsonValueKind.Array)
            {
                return entries;
            }
            foreach (JsonElement baseId in bases.EnumerateArray())
            {
                JsonElement grants;
                if (game.Tables.TryRow("rewardbase", baseId.GetString(), out grants) && grants.ValueKind == JsonValueKind.Array)
                {
                    entries.AddRange(grants.EnumerateArray());
                }
            }
            return entries;
        }

        // Gives count of one type (see above) to the account; what changed goes into change.
        public static void Give(Game game, Account account, string type, int count, int star, ChangeData change)
        {
            switch (type)
            {
                case "crystal": account.crystal += count; break;
                case "dollar": account.dollar += count; break;
                case "medal": account.medal += count; break;
                case "chestkey": account.chestkey += count; break;
                case "power": account.power += count; break;
                case "exp": account.exp += count; LevelUp(game, account, change); break;
                case "score":
                case "termscore": account.termscore += count; RankHandlers.TermScoreChanged(game, account); break;
                case "military": account.militaryrank += count; break;
                default:
                    JsonElement row;
                    if (game.Tables.TryRow("item", type, out row))
                    {
                        change.item.Add(LoginHandlers.Item(AddItem(account, type, count)));
                    }
                    else if (game.Tables.TryRow("equip", type, out row))
                    {
                        OwnedEquip equip = AddEquip(account, type, star);
                        EquipHandlers.AddParts(game, equip);
                        change.equip.Add(LoginHandlers.Equip(equip));
                    }
                    else if (game.Tables.TryRow("chest", type, out row))
                    {
                        change.chest.Add(ChestHandlers.Add(account, type));
                    }
                    else
                    {
                        Log.Write("rewards", "account {0}: unknown reward type {1}", account.id, type);
                    }
                    return;
            }
            change.user = LoginHandlers.User(account);
        }

        // The exp is that of the account's level: each level's "user.lvupexp" (config, by level) that it reaches is taken
        // from it for the next level; a level that list has no exp for, or config "user.maxlv", is the highest. Each level
        // reached from 2 on gives its reward (config "user.lvup.reward", a list of reward ids from level 2).
        static void LevelUp(Game game, Account account, ChangeData change)
        {
            using (JsonDocument need = JsonDocument.Parse(game.Tables.Config("user.lvupexp") ?? "{}"))
            using (JsonDocument rewards = JsonDocument.Parse(game.Tables.Config("user.lvup.reward") ?? "[]"))
            {
                JsonElement exp;
                while (account.lv < game.Tables.ConfigInt("user.maxlv") && need.RootElement.TryGetProperty(account.lv.ToString(), out exp)
                       && account.exp >= exp.GetInt64())
                {
                    account.exp -= exp.GetInt64();
                    account.lv++;
                    if (account.lv - 2 < rewards.RootElement.GetArrayLength())
                    {
                        Grant(game, account, rewards.RootElement[account.lv - 2].GetString(), change);
                    }
                }
            }
        }

        // Takes amount of a currency (crystal, dollar, medal or chestkey) from the account, as spent in the "cost" actives;
        // false, taking nothing, when it has less.
        public static bool Take(Game game, Account account, string currency, long amount, ChangeData change)
        {
            long has = currency == "crystal" ? account.crystal : currency == "dollar" ? account.dollar : currency == "medal" ? account.medal : currency == "chestkey" ? account.chestkey : -1;
            if (has < amount)
            {
                return false;
            }
            Give(game, account, currency, (int)-amount, 1, change);
            ActiveHandlers.Spend(game, account, currency, (int)amount, change);
            return true;
        }

        // Adds count (less than 0: takes) of an item; returns the account's item.
        public static OwnedItem AddItem(Account account, string itemno, int count)
        {
            OwnedItem item = account.items.Find(i => i.itemno == itemno);
            if (item == null)
            {
                item = new OwnedItem();
                item.id = account.id + "_i" + itemno;
                item.itemno = itemno;
                account.items.Add(item);
            }
            item.total += count;
            return item;
        }

        // Adds a new equip, not in use, that never ends.
        public static OwnedEquip AddEquip(Account account, string equipno, int star)
        {
            OwnedEquip equip = new OwnedEquip();
            int n = account.equips.Count + 1;
            while (account.equips.Exists(e => e.id == account.id + "_" + n))
            {
                n++;
            }
            equip.id = account.id + "_" + n;
            equip.equipno = equipno;
            equip.star = star;
            account.equips.Add(equip);
            return equip;
        }
    }
}
