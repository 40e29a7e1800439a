// Stand-in for the game server: chat. A message goes, with the sender's name and levels from the account, to the players
// its channel reaches, the sender included: world to every signed-in player (SEV_WORLD_CHAT_RECEIVE), private to the
// player named (SEV_CHAT_RECEIVE), team to the sender (no account is in a team here). Reports of a message are kept.
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // A chat message an account reported: whose, under which rule, and what it said.
    public class ChatReport
    {
        public long target;
        public int type;
        public string content = "";
        public long time;
    }

    public partial class Account
    {
        public List<ChatReport> chatreports = new List<ChatReport>();
    }

    public class ChatHandlers
    {
        // Code of the client's error text (function_<command>_<code>): the message is not sent.
        public const int NOT_SENT = 2;

        readonly Game game;

        public ChatHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.CHAT_CHANNEL_REQUEST] = Channel;
            logic[Commands.CHAT_REPORT_REQUEST] = Report;
        }

        // CHAT_CHANNEL_REQUEST: an empty message, or one to a player who does not exist: NOT_SENT to the sender.
        void Channel(Session session, byte[] payload)
        {
            ChatChannelRequest request = Messages.Read<ChatChannelRequest>(payload);
            ChatChannelRequest.Params p = request.@params ?? new ChatChannelRequest.Params();
            Chat chat = game.State.Read(() =>
            {
                Account sender = game.State.FindById(session.AccountId);
                Account target = null;
                long targetId;
                if (string.IsNullOrWhiteSpace(p.message)
                    || p.type == ChatType.PTP && (!long.TryParse(p.extra, out targetId) || (target = game.State.FindById(targetId)) == null))
                {
                    return null;
                }
                User user = LoginHandlers.User(sender);
                Chat said = new Chat();
                said.guid = (int)sender.id;
                said.name = string.IsNullOrEmpty(user.nickname) ? user.name : user.nickname;
                said.termlv = user.termlv;
                said.militaryrank = user.militaryrank;
                said.vip = user.vip;
                said.country = user.country;
                said.time = (int)(Session.Now() / 1000);
                said.type = p.type;
                said.message = p.message;
                if (target != null)
                {
                    said.targetid = target.id;
                    said.targetname = string.IsNullOrEmpty(target.nickname) ? target.name : target.nickname;
                }
                return said;
            });
            ChatReceiveResponse response = new ChatReceiveResponse();
            response.responseBase = Messages.Base(request.requestBase, chat != null ? Messages.OK : NOT_SENT);
            if (chat == null)
            {
                session.Send(Commands.SEV_CHAT_RECEIVE, response);
                return;
            }
            response.data = new ChatReceiveResponse.Data();
            response.data.chat = chat;
            if (chat.type == ChatType.WORLD)
            {
                game.PushAll(Commands.SEV_WORLD_CHAT_RECEIVE, response);
                return;
            }
            session.Send(Commands.SEV_CHAT_RECEIVE, response);
            if (chat.type == ChatType.PTP && chat.targetid != session.AccountId)
            {
                game.Push(chat.targetid, Commands.SEV_CHAT_RECEIVE, response);
            }
        }

        // CHAT_REPORT_REQUEST: kept in the reporter's account (the client waits for no answer).
        void Report(Session session, byte[] payload)
        {
            ChatReportRequest request = Messages.Read<ChatReportRequest>(payload);
            ChatReportRequest.Params p = request.@params ?? new ChatReportRequest.Params();
            game.State.Change(() =>
            {
                ChatReport report = new ChatReport();
                report.target = p.target;
                report.type = p.type;
                report.content = p.content;
                report.time = Session.Now() / 1000;
                game.State.FindById(session.AccountId).chatreports.Add(report);
                return true;
            });
            Log.Write(session.Server.Name, "#{0} account {1} reported {2} (rule {3}): {4}", session.Id, session.AccountId, p.target, p.type, p.content);
        }
    }
}
