// Stand-in for the game server: its state, the accounts and the login tokens. Kept in memory, and in
// <data folder>/accounts.json when a data folder is given (read at start, written after each change).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // An equip an account owns.
    public class OwnedEquip
    {
        public string id = "";
        public string equipno = "";
        public int lv = 1;
        public int star = 1;
        public int used;
        // Absolute end time in seconds; -1: never ends.
        public int lefttime = -1;
        public int uptime;
        public List<EquipPart> part = new List<EquipPart>();
    }

    // An item an account holds.
    public class OwnedItem
    {
        public string id = "";
        public string itemno = "";
        public int total;
    }

    // The account; each part of the game keeps its own fields in a part of this class beside its handlers.
    public partial class Account
    {
        public long id;
        public string name = "";
        public string passwd = "";
        public string nickname = "";
        // The channel the account is bound to (empty: a guest account).
        public string loginpt = "";
        public string country = "";
        public string ptfrom = "";
        public string gv = "";
        // What a new account starts with (currencies and equips: from the settings, in GameState.CreateGuest).
        public int lv = 1;
        public long exp;
        public long crystal;
        public long dollar;
        public long medal;
        public int chestkey;
        public int power = 10;
        public int powerlimit = 10;
        public int powertime;
        public int buypower;
        public int termscore;
        public int termlv = 1;
        public int guide;
        public List<OwnedEquip> equips = new List<OwnedEquip>();
        public List<OwnedItem> items = new List<OwnedItem>();
        public long created;
        public long lastlogin;
    }

    public class GameState
    {
        const long FirstAccountId = 10001;

        readonly object locker = new object();
        readonly string file;
        readonly List<Account> accounts = new List<Account>();
        // Login token -> account id: given by the login server, shown to the logic server on ENTER_GAME.
        readonly Dictionary<string, long> tokens = new Dictionary<string, long>();

        static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };

        public GameState(string dataFolder)
        {
            if (string.IsNullOrEmpty(dataFolder))
            {
                Log.Write("state", "in memory only");
                return;
            }
            Directory.CreateDirectory(dataFolder);
            file = Path.Combine(dataFolder, "accounts.json");
            if (File.Exists(file))
            {
                accounts.AddRange(JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(file), jsonOptions));
            }
            Log.Write("state", "{0}: {1} accounts", file, accounts.Count);
        }

        // Runs change on the state under its lock and writes the state file afterwards.
        public T Change<T>(Func<T> change)
        {
            lock (locker)
            {
                T result = change();
                Save();
                return result;
            }
        }

        public T Read<T>(Func<T> read)
        {
            lock (locker)
            {
                return read();
            }
        }

        // Callers hold the lock (through Change or Read) for the members below.
        public Account FindByName(string name)
        {
            return accounts.Find(a => a.name == name);
        }

        public Account FindByNickname(string nickname)
        {
            return accounts.Find(a => a.nickname == nickname);
        }

        public Account FindById(long id)
        {
            return accounts.Find(a => a.id == id);
        }

        // Every account, in the order they were made.
        public IReadOnlyList<Account> Accounts
        {
            get { return accounts; }
        }

        public Account CreateGuest(string passwd, Settings settings)
        {
            long id = FirstAccountId;
            foreach (Account a in accounts)
            {
                id = Math.Max(id, a.id + 1);
            }
            Account account = new Account();
            account.id = id;
            account.name = "guest" + id;
            account.passwd = passwd;
            account.created = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            account.powertime = (int)account.created;
            account.crystal = settings.StartCrystal;
            account.dollar = settings.StartDollar;
            account.medal = settings.StartMedal;
            account.guide = settings.StartGuide;
            account.power = settings.StartPower;
            foreach (string equipno in settings.StartEquips)
            {
                OwnedEquip equip = new OwnedEquip();
                equip.id = account.id + "_" + (account.equips.Count + 1);
                equip.equipno = equipno;
                equip.used = 1;
                account.equips.Add(equip);
            }
            accounts.Add(account);
            return account;
        }

        // A new login of the account replaces its earlier token.
        public string NewToken(long accountId)
        {
            List<string> old = new List<string>();
            foreach (KeyValuePair<string, long> kv in tokens)
            {
                if (kv.Value == accountId)
                {
                    old.Add(kv.Key);
                }
            }
            old.ForEach(t => tokens.Remove(t));
            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            tokens[token] = accountId;
            return token;
        }

        // The account a token was given to, or null.
        public Account FindByToken(string token)
        {
            long id;
            if (token == null || !tokens.TryGetValue(token, out id))
            {
                return null;
            }
            return FindById(id);
        }

        void Save()
        {
            if (file == null)
            {
                return;
            }
            string tmp = file + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(accounts, jsonOptions));
            File.Move(tmp, file, true);
        }
    }
}
