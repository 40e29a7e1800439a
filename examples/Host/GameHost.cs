// The host's part of a run, shared by the start program and the tests: where the game's files are, the stand-in game
// server in this process, the device (data paths, the Java side, the installed expansion file), the first scene, and
// the screen as a player sees it, and a pointer held down (a joystick pushed, a fire button held).
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class GameHost
    {
        // The settings through which the game's fixed hosts (TankLoader, GameManager, AddressTool, PopMenu) are pointed elsewhere.
        static readonly string[] HostSettings = { "TANK_CHECK_HOST", "TANK_GEOIP_HOST", "TANK_IPAPI_HOST", "TANK_ADDRESS_HOST", "TANK_TRANSLATOR_HOST" };

        // The repository's Assets folder: the first "Assets" beside TankClient.slnx, upwards from the program's folder,
        // then from the working folder.
        public static string FindAssets()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    if (File.Exists(Path.Combine(d.FullName, "TankClient.slnx")))
                        return Path.Combine(d.FullName, "Assets");
                }
            }
            return Path.GetFullPath("Assets");
        }

        // Starts the stand-in game server in this process (check endpoint on httpPort, login on httpPort + 1, logic on
        // httpPort + 2, room on httpPort + 3; its accounts in dataFolder, or in memory when null; more settings of its
        // command line after those) and points the game's fixed hosts at it.
        public static GameServer.Server StartServer(int httpPort, string dataFolder, params string[] more)
        {
            string[] args = { "--http", httpPort.ToString(), "--login", (httpPort + 1).ToString(), "--logic", (httpPort + 2).ToString(), "--room", (httpPort + 3).ToString(), "--data", dataFolder };
            GameServer.Server server = GameServer.Program.Start([.. (dataFolder != null ? args : args[..8]), .. more]);
            foreach (string name in HostSettings)
                Environment.SetEnvironmentVariable(name, "http://127.0.0.1:" + httpPort);
            return server;
        }

        // The device: the game's data paths, the Java side of the SDK, and the expansion file that comes with the app.
        public static void SetUp(string assets, string persistent)
        {
            EngineHost.AssetsPath = assets;
            EngineHost.PersistentDataPath = persistent;
            EngineHost.KeepLogging = true;
            AndroidSdk.Register("1.0.0", "us");
            string obbFolder = GooglePlayDownloader.GetExpansionFilePath();
            Directory.CreateDirectory(obbFolder);
            string obb = Path.Combine(obbFolder, "main.1." + Application.bundleIdentifier + ".obb");
            if (!File.Exists(obb))
                File.WriteAllBytes(obb, new byte[0]);
        }

        // The first scene: the kept root of Assets/Scenes/Init.prefab, and InitGame, which activates it once the SDK is
        // ready. The scenes that come in asset bundles (a bundle holding a scene of its own name, as garage_01) are
        // registered too: once the game has loaded the bundle, Application.LoadLevel(name) builds a copy of that scene.
        public static void LoadFirstScene()
        {
            foreach (string folder in Directory.GetDirectories(EngineHost.StreamingAssetsPath, "*.pkg"))
            {
                string name = Path.GetFileNameWithoutExtension(folder);
                if (File.Exists(Path.Combine(folder, name + ".prefab")))
                    EngineHost.RegisterLevel(name, () => BuildBundleScene(name));
            }
            EngineHost.SetLoadedLevel("Init");
            AssetBundle scenes = AssetBundle.LoadFromFile(Path.Combine(EngineHost.AssetsPath, "Scenes"));
            GameObject root = UnityEngine.Object.Instantiate(scenes.LoadAsset<GameObject>("Init"));
            root.name = "GameManager";
            GameObject init = new GameObject("InitGame");
            init.SetActive(false);
            init.AddComponent<InitGame>().root = root;
            init.SetActive(true);
        }

        static void BuildBundleScene(string name)
        {
            string error;
            bool loaded;
            LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(name, out error, out loaded);
            if (bundle != null)
                UnityEngine.Object.Instantiate(bundle.m_AssetBundle.LoadAsset<GameObject>(name)).name = name;
        }

        // The active UI under UIRoot as a tree: each object that shows something, or has such an object below it, with
        // its text in quotes (rich-text tags left out), [button] (also for what takes a press through an EventTrigger),
        // [input "..."], [on]/[off] for a toggle, [value] for a slider.
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            GameObject ui = GameObject.Find("UIRoot");
            if (ui != null)
                Print(ui.transform, 0, sb);
            return sb.ToString();
        }

        static void Print(Transform t, int depth, StringBuilder sb)
        {
            string own = Describe(t.gameObject);
            StringBuilder below = new StringBuilder();
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).gameObject.activeSelf)
                    Print(t.GetChild(i), depth + 1, below);
            }
            if (own.Length > 0 || below.Length > 0 || depth == 0)
                sb.Append(' ', depth * 2).Append(t.name).Append(own).Append('\n').Append(below);
        }

        static string Describe(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
                sb.Append(" \"").Append(Regex.Replace(text.text, "</?(color|b|i|size)[^>]*>", "").Replace("\n", "\\n")).Append('"');
            InputField field = go.GetComponent<InputField>();
            if (field != null)
                sb.Append(" [input \"").Append(field.text).Append("\"]");
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null)
                sb.Append(toggle.isOn ? " [on]" : " [off]");
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
                sb.Append(" [").Append(slider.value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)).Append(']');
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled)
                sb.Append(button.interactable ? " [button]" : " [button, disabled]");
            else if (TakesPress(go.GetComponent<EventTrigger>()))
                sb.Append(" [button]");
            return sb.ToString();
        }

        // An EventTrigger with an entry for a press (down, up or click), as the tutorial's pictures have.
        static bool TakesPress(EventTrigger trigger)
        {
            return trigger != null && trigger.enabled && trigger.triggers.Exists(e => e.eventID == EventTriggerType.PointerDown
                || e.eventID == EventTriggerType.PointerUp || e.eventID == EventTriggerType.PointerClick);
        }

        static GameObject pressed;

        // Presses the pointer on the object and holds it, moved by (dx, dy) screen pixels from where it went down, as
        // a finger that pushes a joystick that way, swipes a card panel or holds a button; a press before goes up first.
        public static void Press(GameObject target, float dx, float dy)
        {
            Release();
            Vector2 at = new Vector2(target.transform.position.x, target.transform.position.y);
            pressed = target;
            UIInput.PointerDown(target, at);
            if (dx != 0f || dy != 0f)
            {
                // The finger goes from where it went down in steps, as a finger does: a drag begins at the step past
                // the drag threshold and the steps after it move it (a card panel measures its drag from where it
                // began). The last step comes a moment after the others (a joystick takes a move 100 ms after the last).
                const int steps = 4;
                for (int i = 1; i < steps; i++)
                    UIInput.PointerMove(at + new Vector2(dx, dy) * ((float)i / steps));
                System.Threading.Thread.Sleep(120);
                UIInput.PointerMove(at + new Vector2(dx, dy));
            }
        }

        // Lets the held pointer go where it is.
        public static void Release()
        {
            if (pressed != null)
            {
                UIInput.PointerUp(pressed);
            }
            pressed = null;
        }
    }
}
