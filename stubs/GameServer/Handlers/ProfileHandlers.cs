// Stand-in for the game server: the player's profile (nickname and country, photo, signature), the link of the account
// to a platform account, and the bug reports players send, which the server keeps for the operator (verb "bugs").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // A bug report a player sent.
    public class BugReport
    {
        public long time;
        public string content = "";
    }

    public partial class Account
    {
        public string photo = "";
        public string sign = "";
        public int phototime;
        // The platform account (of the platform loginpt names) the account is linked to.
        public string ptaccount = "";
        public List<BugReport> bugs = new List<BugReport>();
        // The military rank's points (the `military` row whose min..max holds them is the rank), from "military" rewards.
        public long militaryrank;
    }

    public class ProfileHandlers
    {
        // Refusals; the client shows the language text "function_<request>_<code>".
        public const int EMPTY = 2;          // an empty name or report, a photo not on offer, no platform account
        public const int TAKEN = 3;          // a nickname another player has, a platform account linked to another player
        public const int TOO_LONG = 4;       // a name or signature past the length limit; an account already linked
        public const int NO_CRYSTAL = 5;     // not enough crystal for the change of name

        readonly Game game;

        public ProfileHandlers(Game game)
        {
            this.game = game;
            game.Operator.Add("bugs", (actor, argument) => game.State.Read(() =>
                string.Join("\n", game.State.FindById(actor).bugs.Select(b => DateTimeOffset.FromUnixTimeSeconds(b.time).ToString("u") + " " + b.content))));
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.changeName] = ChangeName;
            logic[Commands.changePhoto] = ChangePhoto;
            logic[Commands.changeSignInfo] = ChangeSignInfo;
            logic[Commands.checkHadBind] = CheckHadBind;
            logic[Commands.bindFaceBook] = BindFaceBook;
            logic[Commands.uploadBug] = UploadBug;
        }

        // changeName -> SEV_CHANGE_NAME: the nickname and the country. A nickname no other player has, within the length
        // limit (a character that takes three bytes in UTF-8 counts two, as the client counts); free at the tutorial's
        // name step or for an account without a name (the client's rule, ChangeNameWindow.open), else it costs the
        // config's crystal.
        void ChangeName(Session session, byte[] payload)
        {
            ChangeNameRequest request = Messages.Read<ChangeNameRequest>(payload);
            string name = request.@params.name ?? string.Empty;
            ChangeNameResponse response = new ChangeNameResponse();
            response.responseBase = Change(session, request.requestBase, me =>
            {
                if (name.Trim().Length == 0)
                {
                    return EMPTY;
                }
                if (Width(name) > game.Tables.ConfigInt("nickname.length.limit"))
                {
                    return TOO_LONG;
                }
                if (game.State.Accounts.Any(a => a != me && string.Equals(a.nickname, name, StringComparison.OrdinalIgnoreCase)))
                {
                    return TAKEN;
                }
                JsonElement step;
                bool free = game.Tables.TryRow("tutorial", "tutorial_changename", out step) && me.guide == Tables.Int(step, "idx") || me.name.Length == 0;
                int cost = free ? 0 : game.Tables.ConfigInt("user.changename.cost");
                if (me.crystal < cost)
                {
                    return NO_CRYSTAL;
                }
                me.crystal -= cost;
                me.nickname = name;
                if (!string.IsNullOrEmpty(request.@params.country))
                {
                    me.country = request.@params.country;
                }
                return Messages.OK;
            });
            session.Send(Commands.SEV_CHANGE_NAME, response);
        }

        // changePhoto -> SEV_CHANGE_PHOTO: one of the photos the config offers.
        void ChangePhoto(Session session, byte[] payload)
        {
            ChangePhotoRequest request = Messages.Read<ChangePhotoRequest>(payload);
            string photo = request.@params.photo;
            ChangePhotoResponse response = new ChangePhotoResponse();
            response.responseBase = Change(session, request.requestBase, me =>
            {
                JsonElement offered;
                if (!game.Tables.TryRow("config", "photo.default.id", out offered) || !Tables.Json(offered, "value").EnumerateArray().Any(p => p.ToString() == photo))
                {
                    return EMPTY;
                }
                me.photo = photo;
                me.phototime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                return Messages.OK;
            });
            session.Send(Commands.SEV_CHANGE_PHOTO, response);
        }

        // changeSignInfo -> SEV_CHANGE_SIGN_INFO: the signature, within the length limit.
        void ChangeSignInfo(Session session, byte[] payload)
        {
            ChangeSignInfoRequest request = Messages.Read<ChangeSignInfoRequest>(payload);
            string sign = request.@params.sign ?? string.Empty;
            ChangeSignInfoResponse response = new ChangeSignInfoResponse();
            response.responseBase = Change(session, request.requestBase, me =>
            {
                if (Width(sign) > game.Tables.ConfigInt("signinfo.length.limit"))
                {
                    return TOO_LONG;
                }
                me.sign = sign;
                return Messages.OK;
            });
            session.Send(Commands.SEV_CHANGE_SIGN_INFO, response);
        }

        // checkHadBind -> MATCH_CHECK_HAD_BIND: the account linked to that platform account, or 0.
        void CheckHadBind(Session session, byte[] payload)
        {
            CheckHadBindRequest request = Messages.Read<CheckHadBindRequest>(payload);
            CheckHadBindResponse response = new CheckHadBindResponse { data = new CheckHadBindResponse.Data { platform = request.@params.platform } };
            response.data.bindid = game.State.Read(() =>
            {
                Account linked = LinkedTo(request.@params.platform, request.@params.accountid);
                return linked != null ? linked.id : 0;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.MATCH_CHECK_HAD_BIND, response);
        }

        // bindFaceBook -> SOC_BIND_FACE_BOOK: links the account to the platform account signed in on the device. Refused
        // when none is (an empty account id), when it is linked to another player, or when the account is linked already.
        void BindFaceBook(Session session, byte[] payload)
        {
            BindFaceBookRequest request = Messages.Read<BindFaceBookRequest>(payload);
            BindFaceBookRequest.Params p = request.@params;
            BindFaceBookResponse response = new BindFaceBookResponse { data = new BindFaceBookResponse.Data { platform = p.platform } };
            response.responseBase = Change(session, request.requestBase, me =>
            {
                if (string.IsNullOrEmpty(p.accountid) || string.IsNullOrEmpty(p.platform))
                {
                    return EMPTY;
                }
                if (LinkedTo(p.platform, p.accountid) != null)
                {
                    return TAKEN;
                }
                if (me.loginpt.Length > 0)
                {
                    return TOO_LONG;
                }
                me.loginpt = p.platform;
                me.ptaccount = p.accountid;
                return Messages.OK;
            });
            session.Send(Commands.SOC_BIND_FACE_BOOK, response);
        }

        // uploadBug -> SOC_UPLOAD_BUG: the report is kept with the account; an empty one is refused.
        void UploadBug(Session session, byte[] payload)
        {
            UploadBugRequest request = Messages.Read<UploadBugRequest>(payload);
            string content = request.@params.content ?? string.Empty;
            UploadBugResponse response = new UploadBugResponse();
            response.responseBase = Change(session, request.requestBase, me =>
            {
                if (content.Trim().Length == 0)
                {
                    return EMPTY;
                }
                me.bugs.Add(new BugReport { time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), content = content });
                Log.Write("profile", "account {0} reports a bug: {1}", me.id, content);
                return Messages.OK;
            });
            session.Send(Commands.SOC_UPLOAD_BUG, response);
        }

        // Runs change on the signed-in account under the state's lock; the answer has its code and, when it is OK, the
        // account's user record.
        ResponseBase Change(Session session, RequestBase request, Func<Account, int> change)
        {
            ChangeData data = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null)
                {
                    return Messages.FAILED;
                }
                int result = change(me);
                data.user = LoginHandlers.User(me);
                return result;
            });
            ResponseBase rb = Messages.Base(request, code);
            if (code == Messages.OK)
            {
                rb.change = data;
            }
            return rb;
        }

        // The account linked to that platform account, or null (callers hold the state's lock).
        Account LinkedTo(string platform, string accountid)
        {
            return string.IsNullOrEmpty(accountid) ? null : game.State.Accounts.FirstOrDefault(a => a.loginpt == platform && a.ptaccount == accountid);
        }

        // The length of a text as the client counts it: two for a character of three bytes in UTF-8, one for the others.
        static int Width(string text)
        {
            return text.Sum(c => Encoding.UTF8.GetByteCount(c.ToString()) == 3 ? 2 : 1);
        }
    }
}
