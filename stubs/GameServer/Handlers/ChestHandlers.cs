// Stand-in for the game server: the chests an account holds (a reward gives them: Rewards.Give of a `chest` table id).
// A chest's row says how long it takes to open ("time", seconds), how many chest keys open it at once ("keys") and what
// it gives ("reward"). Opening (type 0) starts its time, one chest at a time, and opens it once the time is over;
// opening with keys (type 1) opens it at once. The client gets the chests in the change: an opened chest is sent once
// more with used 2, and is then gone.
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // A chest an account holds: its time (seconds) is when it opens, once started (used 1).
    public class OwnedChest
    {
        public string id = "";
        public string chestno = "";
        public int time;
        public int used;
    }

    public partial class Account
    {
        public List<OwnedChest> chests = new List<OwnedChest>();
    }

    public class ChestHandlers
    {
        public const int NOT_NOW = 2;
        public const int NO_KEYS = 3;
        public const int OPENING = 4;

        readonly Game game;

        public ChestHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.protocol_stc_OpenChestRequest_CMD] = Open;
        }

        public static Chest Record(OwnedChest owned)
        {
            Chest chest = new Chest();
            chest.id = owned.id;
            chest.chestno = owned.chestno;
            chest.time = owned.time;
            chest.used = owned.used;
            return chest;
        }

        public static List<Chest> Chests(Account account)
        {
            return account.chests.ConvertAll(Record);
        }

        // Gives the account a new chest (Rewards.Give); returns its record.
        public static Chest Add(Account account, string chestno)
        {
            OwnedChest chest = new OwnedChest();
            int n = account.chests.Count + 1;
            while (account.chests.Exists(c => c.id == account.id + "_c" + n))
            {
                n++;
            }
            chest.id = account.id + "_c" + n;
            chest.chestno = chestno;
            account.chests.Add(chest);
            return Record(chest);
        }

        // protocol_stc_OpenChestRequest_CMD -> SEV_CHEST_OPEN (OpenChestResponse): the chest started or opened, its
        // reward given; NOT_NOW for no such chest or one whose time is not over, OPENING while another one's time
        // runs, NO_KEYS for too few keys.
        void Open(Session session, byte[] payload)
        {
            OpenChestRequest request = Messages.Read<OpenChestRequest>(payload);
            OpenChestRequest.Params p = request.@params ?? new OpenChestRequest.Params();
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                OwnedChest chest = account.chests.Find(c => c.id == p.id);
                JsonElement row;
                int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                if (chest == null || !game.Tables.TryRow("chest", chest.chestno, out row))
                {
                    return NOT_NOW;
                }
                if (p.type == 1)
                {
                    int keys = Math.Max(1, Tables.Int(row, "keys"));
                    if (account.chestkey < keys)
                    {
                        return NO_KEYS;
                    }
                    account.chestkey -= keys;
                    change.user = LoginHandlers.User(account);
                }
                else if (chest.used == 0)
                {
                    if (account.chests.Exists(c => c.used == 1))
                    {
                        return OPENING;
                    }
                    chest.used = 1;
                    chest.time = now + Tables.Int(row, "time");
                    change.chest.Add(Record(chest));
                    return Messages.OK;
                }
                else if (now < chest.time)
                {
                    return NOT_NOW;
                }
                account.chests.Remove(chest);
                chest.used = 2;
                change.chest.Add(Record(chest));
                Rewards.Grant(game, account, Tables.Text(row, "reward"), change);
                Log.Write("chests", "account {0} opened chest {1} ({2})", account.id, chest.id, chest.chestno);
                return Messages.OK;
            });
            OpenChestResponse response = new OpenChestResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_CHEST_OPEN, response);
        }
    }
}
