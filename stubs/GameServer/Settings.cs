// Stand-in for the game server: its settings, from the command line.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public class Settings
    {
        public const string Host = "127.0.0.1";

        public int HttpPort = 7100;
        public int LoginPort = 7101;
        public int LogicPort = 7102;
        public int RoomPort = 7103;
        // Folder of the state file; none: the state lives in memory only.
        public string DataFolder;
        // The data tables (data.json); none: the repository's (Tables.DefaultFile).
        public string TablesFile;
        // The resource version the check endpoint announces; the client downloads when it is above its own.
        public string ResVersion = "0";
        // The lowest client version (its `ver`) the check endpoint lets go on; an older one is told to update from the
        // store. None: every version goes on.
        public string MinVersion;
        public List<string> Langs = new List<string> { "en", "fr" };
        public string ServerId = "1";
        public string ServerName = "stand-in";
        // The players' contact address the check endpoint announces (the settings' Game Center account button shows it).
        public string ServiceEmail = "support@localhost";
        // The country the address lookups on the HTTP port answer.
        public string Country = "US";
        // What a new account starts with.
        public long StartCrystal = 100;
        public long StartDollar = 1000;
        public long StartMedal = 10;
        public int StartPower = 10;
        // The chest keys' limit of a player with no VIP (each VIP level adds its config "vip.chestkey.num").
        public int ChestKeyLimit = 5;
        // The equips (equipno) a new account owns and uses: a chassis, a turret, a paint.
        public List<string> StartEquips = new List<string> { "1001", "2001", "3001" };
        // The tutorial step a new account starts at (its guide; 0: the tutorial done). Step 2 is the tutorial battle:
        // the client never enters it from step 1 (TurManger.TurSuccess), so a new player starts there.
        public int StartGuide = 2;
        // The nicknames of other players the server holds from its start (made once, as new accounts that never signed in).
        public List<string> Others = new List<string>();

        public const string Usage =
            "usage: GameServer [--http PORT] [--login PORT] [--logic PORT] [--room PORT] [--data FOLDER] [--tables data.json]\n" +
            "                  [--minversion X.Y.Z] [--crystal N] [--dollar N] [--power N] [--others name,name,...] [--guide N]\n" +
            "                  [--keylimit N]\n" +
            "  defaults: --http 7100 --login 7101 --logic 7102 --room 7103, state in memory, no --minversion, the repository's data.json,\n" +
            "            a new account starts with --crystal 100 --dollar 1000 --power 10, no other players,\n" +
            "            a new account at tutorial step --guide 2 (0: the tutorial done), a chest key limit of --keylimit 5 before VIP";

        public static Settings Parse(string[] args)
        {
            Settings s = new Settings();
            for (int i = 0; i < args.Length; i++)
            {
                string name = args[i];
                if (name == "--help" || name == "-h")
                {
                    return null;
                }
                if (i + 1 >= args.Length)
                {
                    throw new ArgumentException("missing value for " + name);
                }
                string value = args[++i];
                switch (name)
                {
                    case "--http": s.HttpPort = int.Parse(value); break;
                    case "--login": s.LoginPort = int.Parse(value); break;
                    case "--logic": s.LogicPort = int.Parse(value); break;
                    case "--room": s.RoomPort = int.Parse(value); break;
                    case "--data": s.DataFolder = Path.GetFullPath(value); break;
                    case "--tables": s.TablesFile = Path.GetFullPath(value); break;
                    case "--minversion": s.MinVersion = Version.Parse(value).ToString(); break;
                    case "--crystal": s.StartCrystal = long.Parse(value); break;
                    case "--dollar": s.StartDollar = long.Parse(value); break;
                    case "--guide": s.StartGuide = int.Parse(value); break;
                    case "--power": s.StartPower = int.Parse(value); break;
                    case "--keylimit": s.ChestKeyLimit = int.Parse(value); break;
                    case "--others": s.Others = new List<string>(value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)); break;
                    default: throw new ArgumentException("unknown option " + name);
                }
            }
            return s;
        }
    }
}
