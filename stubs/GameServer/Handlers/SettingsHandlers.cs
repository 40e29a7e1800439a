// Stand-in for the game server: the player's settings that the server keeps (POSITION_OPEN: whether the player's
// location may be shown) and the reconnect of a logic connection that was lost (RECONNECTUSERDATA): the new connection
// takes up the account of the connection that was lost from the same address, if the account has not entered again.
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // 1: the player's location may be shown (the client's default), 0: not.
        public int positionopen = 1;
    }

    public class SettingsHandlers
    {
        readonly Game game;

        public SettingsHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.POSITION_OPEN] = PositionOpen;
            logic[Commands.RECONNECTUSERDATA] = Reconnect;
        }

        // POSITION_OPEN -> ACS_USER_POSITION_OPEN: keeps the choice (open 0 or 1).
        void PositionOpen(Session session, byte[] payload)
        {
            UserPositionOpenRequest request = Messages.Read<UserPositionOpenRequest>(payload);
            int open = request.@params != null ? request.@params.open : -1;
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null || (open != 0 && open != 1))
                {
                    return Messages.FAILED;
                }
                me.positionopen = open;
                return Messages.OK;
            });
            UserPositionOpenResponse response = new UserPositionOpenResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.ACS_USER_POSITION_OPEN, response);
        }

        // RECONNECTUSERDATA -> SEV_RECONNECT_USER_DATA: the user of the account this connection takes up again; no user
        // when there is none to take up (never entered, or entered again elsewhere), which the client answers by
        // signing in anew.
        void Reconnect(Session session, byte[] payload)
        {
            ReconnectUserDataRequest request = Messages.Read<ReconnectUserDataRequest>(payload);
            long id = session.AccountId != 0 ? session.AccountId : game.Logic.TakeLost(session);
            ReconnectUserDataResponse response = new ReconnectUserDataResponse();
            response.data = new ReconnectUserDataResponse.Data();
            User user = game.State.Read(() =>
            {
                Account account = game.State.FindById(id);
                return account != null ? LoginHandlers.User(account) : null;
            });
            if (user != null && game.Logic.SessionsOf(id, session).Count == 0)
            {
                session.AccountId = id;
                response.data.user = user;
                Log.Write(session.Server.Name, "#{0} account {1} '{2}' reconnected", session.Id, user.id, user.name);
            }
            response.responseBase = Messages.Base(request.requestBase, response.data.user != null ? Messages.OK : Messages.FAILED);
            session.Send(Commands.SEV_RECONNECT_USER_DATA, response);
        }
    }
}
