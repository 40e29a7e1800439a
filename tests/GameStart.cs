// The start that each test of a job goes through, as examples/Host makes it: the stand-in game server in this process
// on free ports, the device, and the game's first scene on the engine stand-in, run until the garage is open. The
// engine stand-in keeps one scene per process: the first start loads it, each later one restarts the game (as a
// change of language does) on a new device, so that a new player signs in to the new server.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public sealed class GameStart : IDisposable
{
    static bool sceneLoaded;

    public GameServer.Server Server;
    public readonly int Port;
    public readonly string Persistent;

    GameStart(string[] serverArgs)
    {
        Port = FreePorts(4);
        Persistent = Path.Combine(Path.GetTempPath(), "tankclient-test-" + Port);
        // A new device: nothing left there by an earlier run on the same port (a saved account would sign in).
        if (Directory.Exists(Persistent))
        {
            Directory.Delete(Persistent, true);
        }
        // A new account's tutorial is done (the server's --guide 0), unless the settings say another step.
        Server = GameHost.StartServer(Port, null, ["--guide", "0", .. serverArgs]);
        GameHost.SetUp(GameHost.FindAssets(), Path.Combine(Persistent, "device"));
        EngineHost.Speed = 10f;
        // A new start of the app on a new device: the static that the last player's term level-up set is unset, and no
        // language table is loaded yet (the loader's language step loads the device's own).
        Player.canTurRankUp = false;
        Localization.Set(null, new System.Collections.Generic.Dictionary<string, string>());
        if (!sceneLoaded)
        {
            sceneLoaded = true;
            GameHost.LoadFirstScene();
        }
        else if (GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey() == "gf_login")
        {
            // A restart leaves the login screen as it is: a refused login is tried again, as its message's button does.
            UIManager.UIMCloseWindow("InformWindow", false);
            GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel").SendMessage("DelayStart");
        }
        else
        {
            GameManager.gmmRestartGame();
        }
    }

    // A new player on a new server with those settings (its command line), not yet waited for.
    public static GameStart Begin(params string[] serverArgs)
    {
        return new GameStart(serverArgs);
    }

    // A new player on a new server with those settings, in the garage.
    public static GameStart ToGarage(params string[] serverArgs)
    {
        GameStart game = new GameStart(serverArgs);
        // Open, and entered: its entry popups (the welcome notice, the sign-in) are shown by then.
        Assert.True(EngineHost.RunUntil(() => GarageOpen() && GaragePanel.windowReady, 120f), GameHost.Screen());
        EngineHost.RunFor(1f);
        return game;
    }

    // A new player in the garage, past its entry popups (the welcome notice, the sign-in window that signs the day as
    // it opens, and its reward, a message such as the season's end).
    public static GameStart PastEntry(params string[] serverArgs)
    {
        GameStart game = ToGarage(serverArgs);
        UIManager.UIMCloseWindow("ShowSysNoticeContent");
        game.Run(2f);
        UIManager.UIMCloseWindow("GetItemWindow");
        UIManager.UIMCloseWindow("SignInMixWindow");
        UIManager.UIMCloseWindow("InformWindow");
        game.Run(1f);
        return game;
    }

    // The app started again (also after it quit): the login screen, then the garage.
    public void Restart()
    {
        EngineHost.QuitRequested = false;
        GameManager.gmmRestartGame();
        Assert.True(RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
        Assert.True(RunUntil(GarageOpen, 120f), Screen());
    }

    // Closes the message popups on the screen (the garage's entry notices, an earlier message) with their button.
    public void Dismiss()
    {
        while (Window("InformWindow") != null)
        {
            Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
        }
    }

    // From the garage to a room's card in a mode (FreeBtn, TeamBtn with a room's tab, EventBtn's duels), whose fight is
    // pressed.
    public void PressFight(string mode, int tab = 0)
    {
        const string Windows = "UIRoot/Canvas/WT_WINDOW/";
        Click("UIRoot/Canvas/WT_PANEL/GaragePanel/battleBtnTrans", 2f);
        Click(Windows + "ModMaxWindow/" + mode);
        if (mode == "TeamBtn")
        {
            Click(Windows + "FightModMaxWindow/TapItems/RankModTapItem&" + tab);
            Click(Windows + "FightModMaxWindow/ShowMapIcon", 3f);
        }
        else
        {
            Click(Windows + "FightModMaxWindow/itemPanel2/FightSceneCardPrefab&0", 3f);
        }
        if (mode == "EventBtn")
        {
            Click(Windows + "PkModMaxWindow/itemPanel/FightSceneCardPrefab&0", 3f);
        }
    }

    public static bool GarageOpen()
    {
        GameObject panel = GameObject.Find("UIRoot/Canvas/WT_PANEL/GaragePanel");
        return panel != null && panel.GetComponent<GaragePanel>().state == WindowState.OPEN;
    }

    public string Screen()
    {
        return GameHost.Screen();
    }

    // Runs the game until the screen shows the text (the server answers in its own time); the screen then.
    public string Shows(string text, float maxSeconds = 60f)
    {
        RunUntil(() => Screen().Contains(text), maxSeconds);
        string screen = Screen();
        Assert.True(screen.Contains(text), "not seen: " + text + "\n" + screen);
        return screen;
    }

    // What the host's `call <path> <method>` does: the method a button's prefab wires, on the scripts at path.
    public void Call(string path, string method, float thenRun = 1f)
    {
        GameObject target = GameObject.Find(path);
        Assert.True(target != null, "nothing active at " + path + "\n" + GameHost.Screen());
        target.SendMessage(method);
        EngineHost.RunFor(thenRun);
    }

    // What the host's `click <path>` does.
    public void Click(string path, float thenRun = 1f)
    {
        GameObject target = GameObject.Find(path);
        Assert.True(target != null, "nothing active at " + path + "\n" + GameHost.Screen());
        UIInput.Click(target);
        EngineHost.RunFor(thenRun);
    }

    // What the host's `type <path> <text>` does.
    public void Type(string path, string text)
    {
        GameObject target = GameObject.Find(path);
        Assert.True(target != null && UIInput.Type(target, text), "no input field at " + path + "\n" + GameHost.Screen());
    }

    public void Run(float seconds)
    {
        EngineHost.RunFor(seconds);
    }

    public bool RunUntil(Func<bool> done, float maxSeconds = 30f)
    {
        return EngineHost.RunUntil(done, maxSeconds);
    }

    // The open window of that name under UIRoot's canvas (a window, panel, tip or loading root), or null.
    public static GameObject Window(string name)
    {
        foreach (string root in new[] { "WT_WINDOW", "WT_PANEL", "WT_TIP", "WT_LOADING" })
        {
            GameObject found = GameObject.Find("UIRoot/Canvas/" + root + "/" + name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public void Dispose()
    {
        Server.Stop();
        if (Directory.Exists(Persistent))
        {
            Directory.Delete(Persistent, true);
        }
    }

    // The first of count free ports in a row.
    static int FreePorts(int count)
    {
        while (true)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int first = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            bool free = first + count <= IPEndPoint.MaxPort;
            for (int p = first; free && p < first + count; p++)
            {
                try
                {
                    TcpListener l = new TcpListener(IPAddress.Loopback, p);
                    l.Start();
                    l.Stop();
                }
                catch (SocketException)
                {
                    free = false;
                }
            }
            if (free)
            {
                return first;
            }
        }
    }
}
