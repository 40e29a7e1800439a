// Stand-in for the game server: the tutorial. The account's guide is the tutorial step it runs next (0: the tutorial
// done; a new account's from the settings). Each step or sub-step the client reports (SEV_ACTION_NEW_FINISH, its index
// a step with the sub-step after the point, as "3" or "2.07") is kept as the account's guide, the whole step, so that
// a restart goes on from it. A report with reward 1 finishes the tutorial battle: the first time the guide moves on
// with it, the account gets the config's "new.finish.exp".
using System;
using System.Collections.Generic;
using System.Globalization;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class TutorialHandlers
    {
        readonly Game game;

        public TutorialHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.SEV_ACTION_NEW_FINISH] = NewFinish;
        }

        // SEV_ACTION_NEW_FINISH -> FOLLOW: the step kept, the user record (with the reward) as the change.
        void NewFinish(Session session, byte[] payload)
        {
            NewFinishRequest request = Messages.Read<NewFinishRequest>(payload);
            NewFinishRequest.Params p = request.@params ?? new NewFinishRequest.Params();
            NewFinishResponse response = new NewFinishResponse();
            double index;
            bool valid = double.TryParse(p.index, NumberStyles.Float, CultureInfo.InvariantCulture, out index) && index >= 0;
            ChangeData change = new ChangeData();
            int code = !valid ? Messages.FAILED : game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                if (account == null)
                {
                    return Messages.FAILED;
                }
                int step = (int)Math.Floor(index);
                if (p.reward == 1 && (step == 0 || step > account.guide) && account.guide != 0)
                {
                    Rewards.Give(game, account, "exp", int.Parse(game.Tables.Config("new.finish.exp")), 1, change);
                }
                account.guide = step;
                change.user = LoginHandlers.User(account);
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            if (code == Messages.OK)
            {
                response.responseBase.change = change;
            }
            Log.Write("tutorial", "account {0}: step {1} reward {2} -> {3}", session.AccountId, p.index, p.reward, code);
            session.Send(Commands.FOLLOW, response);
        }
    }
}
