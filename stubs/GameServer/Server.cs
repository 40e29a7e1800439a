// Stand-in for the game server: the check endpoint, the login server, the logic server and the room server, each
// request answered through its server's dispatch table (one handler per request command; the handlers of each part of
// the game are in Handlers/ and register their commands here).
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class Server
    {
        readonly CheckEndpoint http;
        readonly PeerServer login;
        readonly PeerServer logic;
        readonly PeerServer room;
        readonly Game game;
        // The operator's console (see Operator), through which the other players act.
        public readonly Operator Operator;

        Server(Settings settings)
        {
            game = new Game(new GameState(settings.DataFolder), settings, new Tables(settings.TablesFile ?? Tables.DefaultFile()));
            LoginHandlers loginHandlers = new LoginHandlers(game);
            Operator = game.Operator;
            game.State.Change(() => settings.Others.FindAll(nickname => game.State.FindByNickname(nickname) == null)
                                                   .ConvertAll(nickname => game.State.CreateGuest(string.Empty, settings).nickname = nickname));

            Dictionary<Commands, Handler> loginTable = new Dictionary<Commands, Handler>
            {
                { Commands.LOGIN, loginHandlers.Login },
            };
            Dictionary<Commands, Handler> logicTable = new Dictionary<Commands, Handler>
            {
                { Commands.ENTER_GAME, loginHandlers.EnterGame },
            };
            // Each part of the game adds the logic requests it answers.
            new EquipHandlers(game).Register(logicTable);
            new ShopHandlers(game).Register(logicTable);
            new PowerHandlers(game).Register(logicTable);
            new RechargeHandlers(game).Register(logicTable);
            new TeamHandlers(game).Register(logicTable);
            new RoomHandlers(game).Register(logicTable);
            new BattleHandlers(game).Register(logicTable);
            new ActiveHandlers(game).Register(logicTable); new QuestHandlers(game).Register(logicTable); new ChestHandlers(game).Register(logicTable);
            new SocialHandlers(game).Register(logicTable);
            new ProfileHandlers(game).Register(logicTable);
            new MailHandlers(game).Register(logicTable); new ChatHandlers(game).Register(logicTable);
            new LegionHandlers(game).Register(logicTable); new RankHandlers(game).Register(logicTable);
            new TutorialHandlers(game).Register(logicTable);
            new SettingsHandlers(game).Register(logicTable);
            // A connection that has entered no account (it connected again and did not sign in) is closed at its first
            // other request, as a lost link: the client connects again and takes its account up (RECONNECTUSERDATA).
            foreach (Commands cmd in new List<Commands>(logicTable.Keys))
            {
                Handler handler = logicTable[cmd];
                if (cmd != Commands.ENTER_GAME && cmd != Commands.RECONNECTUSERDATA)
                {
                    logicTable[cmd] = (session, payload) =>
                    {
                        if (session.AccountId != 0)
                        {
                            handler(session, payload);
                            return;
                        }
                        Log.Write(session.Server.Name, "#{0} has entered no account: closed", session.Id);
                        session.Drop();
                    };
                }
            }

            http = new CheckEndpoint(settings, loginHandlers);
            login = new PeerServer("login", PeerServer.PEER_TYPE_LOGIN, settings.LoginPort, loginTable);
            logic = new PeerServer("logic", PeerServer.PEER_TYPE_LOGIC, settings.LogicPort, logicTable);
            game.Logic = logic;
            room = new PeerServer("room", PeerServer.PEER_TYPE_ROOM, settings.RoomPort, game.RoomRequests);
            game.RoomServer = room;
        }

        // Starts every server; returns once they all listen.
        public static Server Start(Settings settings)
        {
            Server server = new Server(settings);
            server.http.Start();
            server.login.Start();
            server.logic.Start();
            server.room.Start();
            Log.Write("server", "ready");
            return server;
        }

        // Drops the game's connections (login, logic and room) as a lost network would; the client connects again.
        public void Drop()
        {
            login.Drop();
            logic.Drop();
            room.Drop();
        }

        public void Stop()
        {
            http.Stop();
            login.Stop();
            logic.Stop();
            room.Stop();
            game.Stop();
            Log.Write("server", "stopped");
        }
    }
}
