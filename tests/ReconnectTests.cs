// Reconnecting through the game's own code: the connections dropped by the stand-in server as a lost network
// would, the game's reconnect (RECONNECTUSERDATA; in battle the room's too, which asks for the room's info) and the
// garage or the battle going on; a drop just after the sign-in, before the garage; a connection the server closes for
// good shows the game's lost-connection window, whose button starts the game again; a sign-in of the same account
// elsewhere stops the game's net.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using com.yd.server.app.crazytank.protocol;
using Host;
using UnityEngine;
using Xunit;

public class ReconnectTests
{
    [Fact]
    public void ADroppedConnectionIsTakenUpAgainAndTheGarageGoesOnWithTheSameData()
    {
        using (GameStart game = GameStart.ToGarage("--crystal", "321", "--dollar", "6543"))
        {
            User before = Player.instance.user;
            game.Server.Drop();
            Assert.True(game.RunUntil(() => Player.instance.user != before && GameNet.instance.isLogicServerConnect()), game.Screen());
            game.Run(3f);
            string screen = game.Screen();
            Assert.True(GameStart.GarageOpen(), screen);
            Assert.Contains("UserNameLabel \"guest10001\"", screen);
            Assert.Contains("DDLabel \"321\"", screen);
            Assert.Contains("DollorLabel \"6543\"", screen);
            Assert.DoesNotContain("The connection to the server was lost.", screen);

            // A server that goes away closes the connection for good: the game says so.
            UIManager.UIMCloseWindow("InformWindow", false);
            game.Server.Stop();
            game.Server = GameHost.StartServer(game.Port, null);
            game.Shows("InformText \"The connection to the server was lost.\"");
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn", 0f);
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null), game.Screen());
        }
    }

    [Fact]
    public void ADropInBattleConnectsToTheRoomAgainWhoseInfoTheServerAnswersAndTheBattleGoesOn()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            BattleTests.ToFreeBattle(game);
            int health = Player.instance.roomHandle.tanks[2].curHealthpoint;
            bool answered = false;
            Callback reset = () => answered = true;
            Messenger.AddListener(GameEvents.EVT_BATTLE_INFO_RESET.ToString(), reset);
            game.Server.Drop();
            Assert.True(game.RunUntil(() => answered && GameNet.instance.isRoomServerConnect()), game.Screen());
            Messenger.RemoveListener(GameEvents.EVT_BATTLE_INFO_RESET.ToString(), reset);
            // The room takes the player's shots again: a hit on AI 2 comes back from it.
            BattleTests.DriveOnAI2(game);
            Assert.True(game.RunUntil(() => Player.instance.roomHandle.tanks[2].curHealthpoint < health, 30f), game.Screen());
        }
    }

    [Fact]
    public void ADropJustAfterTheSignInIsTakenUpAgainAndTheGarageOpens()
    {
        using (GameStart game = GameStart.Begin())
        {
            Assert.True(game.RunUntil(() => Account.instance.loginHandle.loginState == LoginCaster.LoginState.LS_SUCCESS, 60f), game.Screen());
            game.Server.Drop();
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Shows("UserNameLabel \"guest10001\"");
        }
    }

    [Fact]
    public void ASignInOfTheSameAccountElsewhereStopsTheGamesNetWithItsMessage()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Run(3f);
            UIManager.UIMCloseWindow("InformWindow", false);
            LoginRequest login = new LoginRequest { requestBase = new RequestBase { act = Commands.LOGIN }, @params = new LoginRequest.Params() };
            login.@params.username = LoginCaster.localLoginInfo.userName;
            login.@params.passwd = LoginCaster.localLoginInfo.passwd;
            EnterGameRequest enter = new EnterGameRequest { requestBase = new RequestBase { act = Commands.ENTER_GAME }, @params = new EnterGameRequest.Params() };
            enter.@params.token = Ask<LoginResponse>(game.Port + 1, Commands.LOGIN, login).data.token;
            Assert.Equal(1, Ask<EnterGameResponse>(game.Port + 2, Commands.ENTER_GAME, enter).responseBase.code);
            game.Shows("InformText \"Your account signed in on another device.\"");
            Assert.False(GameNet.instance.isLogicServerConnect());
        }
    }

    // One request of another device and its answer, over the stand-in's framing (stubs/client/client.c).
    static T Ask<T>(int port, Commands cmd, object request)
    {
        using (TcpClient client = new TcpClient("127.0.0.1", port))
        {
            NetworkStream stream = client.GetStream();
            Frame(stream);
            MemoryStream ms = new MemoryStream();
            new ProtocolSerializer().Serialize(ms, request);
            byte[] frame = new byte[25 + ms.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame, 21 + (int)ms.Length);
            frame[4] = 2;
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(5), (int)cmd);
            ms.ToArray().CopyTo(frame, 25);
            stream.Write(frame);
            byte[] body;
            while ((body = Frame(stream))[0] != 2)
            {
            }
            return GameServer.Messages.Read<T>(body[21..]);
        }
    }

    static byte[] Frame(NetworkStream stream)
    {
        byte[] head = new byte[4];
        stream.ReadExactly(head);
        byte[] body = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
        stream.ReadExactly(body);
        return body;
    }
}
