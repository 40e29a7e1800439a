// The start: runs the stand-in game server in this process, loads the game's first scene on the engine stand-in, runs
// its player loop in real time, and takes a player's commands on standard input, one a line:
//   screen                 print the active UI under UIRoot as a tree: texts in quotes, [button], [input "..."],
//                          [on]/[off] toggles, [value] sliders
//   click <path>           click the object at <path> (as GameObject.Find takes it, e.g. GaragePanel/BattleBtn)
//   call <path> <method> [argument]
//                          call <method> on the scripts of the object at <path> (what its prefab wires to a button),
//                          with the button's argument if it has one (a whole number, true/false, or text)
//   type <path> <text>     type <text> into the input field at <path>
//   press <path> [dx dy]   press the pointer on the object at <path> and hold it, moved by (dx, dy) pixels (a joystick
//                          pushed that way, a card panel swiped, a slider moved, a fire button held)
//   release                let the held pointer go
//   wait <seconds>         let the game run that long before reading on
//   drop                   the server drops the game's connections, as a lost network would
//   server <line>          a line of the server's operator console: "<nickname> <verb> [argument]" makes another
//                          player act (e.g. "ann accept guest10001"); it prints what happened
//   quit                   leave (so does the end of the input)
// The game's log goes to standard output (warnings and errors to standard error), with the server's.
// Options: --persistent <folder>  the device's data in <folder>/device, the server's accounts in <folder>/server, kept
//                                 from run to run (default: Assets/Persistent); delete it to start as a new player
//          --port <n>             the server's HTTP port, login n+1, logic n+2, room n+3 (default 7100)
//          --others <names>       other players the server holds (its own option, see GameServer.Settings)
//          --guide <n>            the tutorial step a new account starts at (the server's own option; 0: the tutorial done)
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
    public static class Program
    {
        static GameServer.Server server;

        public static int Main(string[] args)
        {
            string assets = GameHost.FindAssets();
            string persistent = Path.Combine(assets, "Persistent");
            int port = 7100;
            string[] others = { };
            string[] guide = { };
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--persistent")
                    persistent = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--others")
                    others = new[] { args[i], args[i + 1] };
                else if (args[i] == "--guide")
                    guide = new[] { args[i], args[i + 1] };
            }

            server = GameHost.StartServer(port, Path.Combine(persistent, "server"), [.. others, .. guide]);
            GameHost.SetUp(assets, Path.Combine(persistent, "device"));
            GameHost.LoadFirstScene();

            BlockingCollection<string> input = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    input.Add(line);
                input.Add("quit");
            }) { IsBackground = true }.Start();

            while (!EngineHost.QuitRequested)
            {
                string line;
                if (!input.TryTake(out line))
                    EngineHost.RunFor(1f / 30f);
                else if (!Run(line.Trim()))
                    break;
            }
            return 0;
        }

        static bool Run(string line)
        {
            string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "screen":
                    Console.Write(GameHost.Screen());
                    break;
                case "click":
                    GameObject target = Find(rest);
                    if (target != null)
                        UIInput.Click(target);
                    break;
                case "call":
                    string[] call = rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                    GameObject receiver = call.Length > 1 ? Find(call[0]) : null;
                    if (receiver != null && call.Length > 2)
                        receiver.SendMessage(call[1], Argument(call[2]));
                    else if (receiver != null)
                        receiver.SendMessage(call[1]);
                    break;
                case "type":
                    string[] pathText = rest.Split(' ', 2);
                    GameObject field = Find(pathText[0]);
                    if (field != null && !UIInput.Type(field, pathText.Length > 1 ? pathText[1] : ""))
                        Console.WriteLine("no input field at " + pathText[0]);
                    break;
                case "press":
                    string[] press = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    GameObject held = press.Length > 0 ? Find(press[0]) : null;
                    if (held != null)
                        GameHost.Press(held, press.Length > 2 ? Number(press[1]) : 0f, press.Length > 2 ? Number(press[2]) : 0f);
                    break;
                case "release":
                    GameHost.Release();
                    break;
                case "wait":
                    EngineHost.RunFor(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "drop":
                    server.Drop();
                    break;
                case "server":
                    Console.WriteLine(server.Operator.Run(rest));
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("commands: screen | click <path> | call <path> <method> [argument] | type <path> <text> | press <path> [dx dy] | release | wait <seconds> | drop | server <line> | quit");
                    break;
            }
            return true;
        }

        // A button's argument as its prefab would give it: a whole number, true or false, or else the text.
        static object Argument(string text)
        {
            int number;
            bool flag;
            if (int.TryParse(text, out number))
                return number;
            if (bool.TryParse(text, out flag))
                return flag;
            return text;
        }

        static float Number(string text)
        {
            return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        static GameObject Find(string path)
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
                Console.WriteLine("nothing active at " + path);
            return go;
        }
    }
}
