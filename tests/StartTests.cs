// The start path through the game's own code: the first scene of examples/Host, a guest signed in by the SDK stand-in
// through the stand-in game server (in this process), and the garage showing what the server sent.
using System.IO;
using System.Net;
using System.Net.Sockets;
using Host;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void GuestSignsInReachesTheGarageIsFoundAgainAfterARestartAndIsRefusedByAServerThatLostHim()
    {
        int port = FreePorts(3);
        string persistent = Path.Combine(Path.GetTempPath(), "tankclient-test-" + port);
        GameServer.Server server = GameHost.StartServer(port, null, "--crystal", "321", "--dollar", "6543");
        try
        {
            GameHost.SetUp(GameHost.FindAssets(), persistent);
            GameHost.LoadFirstScene();
            EngineHost.RealTime = false;

            bool open = EngineHost.RunUntil(GarageOpen, 120f);
            EngineHost.RunFor(1f);

            string screen = GameHost.Screen();
            Assert.True(open, screen);
            Assert.Contains("GaragePanel", screen);
            Assert.Contains("UserNameLabel \"guest10001\"", screen);
            Assert.Contains("UserLvCount \"Lv.1\"", screen);
            Assert.Contains("DDLabel \"321\"", screen);
            Assert.Contains("DollorLabel \"6543\"", screen);

            // A restart (as a change of language makes) signs in with the account the game saved: the same guest.
            GameManager.gmmRestartGame();
            Assert.True(EngineHost.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
            Assert.True(EngineHost.RunUntil(GarageOpen, 120f), GameHost.Screen());
            EngineHost.RunFor(1f);
            Assert.Contains("UserNameLabel \"guest10001\"", GameHost.Screen());

            // A server that does not know the saved account refuses it: the game stays on the login screen and says so.
            server.Stop();
            server = GameHost.StartServer(port, null);
            GameManager.gmmRestartGame();
            EngineHost.RunFor(40f);
            screen = GameHost.Screen();
            Assert.Contains("InformText \"Login failed.\"", screen);
            Assert.False(GarageOpen(), screen);
        }
        finally
        {
            server.Stop();
            Directory.Delete(persistent, true);
        }
    }

    static bool GarageOpen()
    {
        GameObject panel = GameObject.Find("UIRoot/Canvas/WT_PANEL/GaragePanel");
        return panel != null && panel.GetComponent<GaragePanel>().state == WindowState.OPEN;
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
                return first;
        }
    }
}
