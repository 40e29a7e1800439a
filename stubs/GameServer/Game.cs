// Stand-in for the game server: what every request handler works with: the state, the settings, the data tables, and
// the logic server's connections, through which a message is pushed to a signed-in account; the room server's
// connections, the requests it answers and its battle rooms.
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class Game
    {
        public readonly GameState State;
        public readonly Settings Settings;
        public readonly Tables Tables;
        public readonly Operator Operator;
        public PeerServer Logic;
        public PeerServer RoomServer;
        public readonly Dictionary<Commands, Handler> RoomRequests = new Dictionary<Commands, Handler>();
        public readonly BattleRooms Rooms;
        // What each part adds to the login data of an account entering the game (LoginHandlers.EnterGame).
        public event Action<Account, EnterGameResponse.Data> Entering;
        // What each part adds to the answer about a watched player (SocialHandlers.WatchUser).
        public event Action<Account, WatchUserResponse.Data> Watching;
        // What each part stops when the servers stop (e.g. the timer of the running battles).
        public event Action Stopped;

        public Game(GameState state, Settings settings, Tables tables)
        {
            State = state;
            Settings = settings;
            Tables = tables;
            Rooms = new BattleRooms(this);
            Operator = new Operator(state);
        }

        public void Stop()
        {
            if (Stopped != null)
            {
                Stopped();
            }
        }

        public void Enter(Account account, EnterGameResponse.Data data)
        {
            if (Entering != null)
            {
                Entering(account, data);
            }
        }

        public void Watch(Account account, WatchUserResponse.Data data)
        {
            if (Watching != null)
            {
                Watching(account, data);
            }
        }

        // Sends a message to each logic connection of the account; false when it is not signed in.
        public bool Push(long accountId, Commands cmd, object message)
        {
            bool sent = false;
            foreach (Session session in Logic.SessionsOf(accountId, null))
            {
                session.Send(cmd, message);
                sent = true;
            }
            return sent;
        }

        // Sends a message to every logic connection that entered the game.
        public void PushAll(Commands cmd, object message)
        {
            foreach (Session session in Logic.Entered())
            {
                session.Send(cmd, message);
            }
        }
    }
}
