// Stand-in for the game server: friends. Each account keeps its friends, the applications it received and the friends
// it sent a gift to today; an application, its answer and a gift change both sides, and the other side hears of an
// application or its answer at once when it is signed in (MATCH_DEAL_FRIEND_APPLY, MATCH_FRIEND_ADD,
// MATCH_FRIEND_EXAMINE_NOTICE). Also the players a client is shown (suggestions, some by id, one it visits), their
// online states, the friend rank and the platform friend lists. A gift reaches the friend as a friend's mail (the `mail`
// row "m_friend_gift", mtype 2), whose attachment they take in the mail window. The other players act through the
// operator's verbs apply, accept, refuse and gift (see Operator).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // Friends' ids; applications received: applicant id -> time (seconds); the friends sent a gift on giftday (days
        // since 1970, UTC).
        public List<long> friends = new List<long>();
        public Dictionary<string, long> applies = new Dictionary<string, long>();
        public List<long> gifted = new List<long>();
        public long giftday;
    }

    public class SocialHandlers
    {
        // Refusals; the client shows the language text "function_<request>_<code>".
        public const int NO_PLAYER = 2;      // no such player, oneself, not a friend, no application, or no platform account linked
        public const int ALREADY = 3;        // already friends; every friend named already has today's gift
        public const int FULL = 4;           // a friend list, or today's gifts, at the limit of the config
        public const int APPLIES_FULL = 5;   // the other side's applications at the limit of the config
        // How many players a suggestion (RANDOM_USER) and a page of the friend rank hold.
        const int Suggestions = 10;
        const int RankPage = 10;

        readonly Game game;

        public SocialHandlers(Game game)
        {
            this.game = game;
            game.Operator.Add("apply", (actor, target) => Act(actor, target, (me, other, pushes) => Apply(me, other, pushes)));
            game.Operator.Add("accept", (actor, target) => Act(actor, target, (me, other, pushes) => Examine(me, new List<long> { other.id }, true, pushes)));
            game.Operator.Add("refuse", (actor, target) => Act(actor, target, (me, other, pushes) => Examine(me, new List<long> { other.id }, false, pushes)));
            game.Operator.Add("gift", (actor, target) => Act(actor, target, (me, other, pushes) => Gift(me, new List<long> { other.id })));
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.friendApply] = FriendApply;
            logic[Commands.friendExamine] = FriendExamine;
            logic[Commands.friendRemove] = FriendRemove;
            logic[Commands.friendGift] = FriendGift;
            logic[Commands.RANDOM_USER_COMMAND] = RandomUser;
            logic[Commands.GET_ONLINE_STATE_COMMAND] = OnlineState;
            logic[Commands.someUser] = SomeUser;
            logic[Commands.watchUser] = WatchUser;
            logic[Commands.FriendRank] = FriendRank;
            logic[Commands.getPlayformFriendIds] = PlatformFriendIds;
            logic[Commands.getInviteList] = PlatformInvite;
            logic[Commands.getShareList] = PlatformShare;
        }

        // friendApply -> MATCH_FRIEND_APPLY: the target gets the application.
        void FriendApply(Session session, byte[] payload)
        {
            FriendApplyRequest request = Messages.Read<FriendApplyRequest>(payload);
            long target = request.@params.target;
            FriendApplyResponse response = new FriendApplyResponse();
            response.responseBase = Change(session, request.requestBase, (me, pushes) => Apply(me, game.State.FindById(target), pushes));
            response.data = new FriendApplyResponse.Data { target = target };
            session.Send(Commands.MATCH_FRIEND_APPLY, response);
        }

        // friendExamine -> MATCH_FRIEND_EXAMINE: type 1 accepts the applications of the targets, 0 refuses them.
        void FriendExamine(Session session, byte[] payload)
        {
            FriendExamineRequest request = Messages.Read<FriendExamineRequest>(payload);
            FriendExamineResponse response = new FriendExamineResponse();
            response.responseBase = Change(session, request.requestBase, (me, pushes) => Examine(me, request.@params.target, request.@params.type == 1, pushes));
            session.Send(Commands.MATCH_FRIEND_EXAMINE, response);
        }

        // friendRemove -> MATCH_FRIEND_REMOVE: both sides stop being friends.
        void FriendRemove(Session session, byte[] payload)
        {
            FriendRemoveRequest request = Messages.Read<FriendRemoveRequest>(payload);
            FriendRemoveResponse response = new FriendRemoveResponse();
            response.responseBase = Change(session, request.requestBase, (me, pushes) =>
            {
                Account other = game.State.FindById(request.@params.target);
                if (other == null || !me.friends.Remove(other.id))
                {
                    return NO_PLAYER;
                }
                other.friends.Remove(me.id);
                return Messages.OK;
            });
            session.Send(Commands.MATCH_FRIEND_REMOVE, response);
        }

        // friendGift -> MATCH_FRIEND_GIFT: a gift to each friend named who has none from the account today.
        void FriendGift(Session session, byte[] payload)
        {
            FriendGiftRequest request = Messages.Read<FriendGiftRequest>(payload);
            FriendGiftResponse response = new FriendGiftResponse();
            response.responseBase = Change(session, request.requestBase, (me, pushes) => Gift(me, request.@params.targets));
            session.Send(Commands.MATCH_FRIEND_GIFT, response);
        }

        // RANDOM_USER -> SEV_RANDOM_USER: players to suggest, neither the account nor its friends: signed-in ones first,
        // then the latest to sign in.
        void RandomUser(Session session, byte[] payload)
        {
            RandomUserRequest request = Messages.Read<RandomUserRequest>(payload);
            RandomUserResponse response = new RandomUserResponse { data = new RandomUserResponse.Data() };
            game.State.Read(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                response.data.users.AddRange(game.State.Accounts.Where(a => a != me && (me == null || !me.friends.Contains(a.id)))
                                                 .OrderBy(a => Online(a.id) ? 0 : 1).ThenByDescending(a => a.lastlogin).ThenBy(a => a.id).Take(Suggestions).Select(Other));
                return 0;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_RANDOM_USER, response);
        }

        // GET_ONLINE_STATE -> SEV_ON_LINE_STATE: "<id>_1" for each player named who is signed in, "<id>_0" for the others.
        void OnlineState(Session session, byte[] payload)
        {
            OnLineStateRequest request = Messages.Read<OnLineStateRequest>(payload);
            OnLineStateResponse response = new OnLineStateResponse { data = new OnLineStateResponse.Data() };
            response.data.states.AddRange(request.@params.guids.Select(id => id + "_" + (Online(id) ? 1 : 0)));
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_ON_LINE_STATE, response);
        }

        // someUser -> SEV_SOME_USER: the players of those ids, with the request's param.
        void SomeUser(Session session, byte[] payload)
        {
            SomeUserRequest request = Messages.Read<SomeUserRequest>(payload);
            SomeUserResponse response = new SomeUserResponse { data = new SomeUserResponse.Data { param = request.@params.param } };
            game.State.Read(() =>
            {
                response.data.users.AddRange(request.@params.guids.Select(id => game.State.FindById(id)).Where(a => a != null).Select(Other));
                return 0;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_SOME_USER, response);
        }

        // watchUser -> SEV_WETCH_USER: the player of that id (or, with none, that nickname), the equips and drivers it
        // owns, the skin it wears, its tanks and their fight as its own profile counts them (a chassis and a turret each,
        // no temporary one; the fight of each at its first star), and its legion (LegionHandlers).
        void WatchUser(Session session, byte[] payload)
        {
            WatchUserRequest request = Messages.Read<WatchUserRequest>(payload);
            WatchUserResponse response = new WatchUserResponse();
            int code = game.State.Read(() =>
            {
                Account a = request.@params.target != 0 ? game.State.FindById(request.@params.target) : game.State.FindByNickname(request.@params.name);
                if (a == null)
                {
                    return NO_PLAYER;
                }
                response.data = new WatchUserResponse.Data { user = Other(a) };
                response.data.equip.AddRange(a.equips.Select(LoginHandlers.Equip));
                response.data.driver.AddRange(a.drivers);
                Skin skin = a.skins.Find(s => s.used == 1 && (s.lefttime == -1 || s.lefttime > EquipHandlers.Now()));
                response.data.skin = skin != null ? skin.skinno : string.Empty;
                List<OwnedEquip> tanks = a.equips.FindAll(e => (Tanks.Kind(e.equipno) == 1 || Tanks.Kind(e.equipno) == 2) && !EquipHandlers.Temporary(e.equipno));
                response.data.equipnum = tanks.Count / 2;
                response.data.totalfight = tanks.Sum(e => { JsonElement row; return game.Tables.TryRow("equip", e.equipno, out row) ? EquipHandlers.Step(row, "fight", 0) : 0; });
                game.Watch(a, response.data);
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_WETCH_USER, response);
        }

        // FriendRank -> SEV_FRIEND_RANK: a page of the account and its friends linked to the platform, by term score.
        void FriendRank(Session session, byte[] payload)
        {
            FriendRankRequest request = Messages.Read<FriendRankRequest>(payload);
            FriendRankResponse response = new FriendRankResponse { data = new FriendRankResponse.Data { name = request.@params.name } };
            game.State.Read(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                List<Account> ranked = me == null ? new List<Account>() : me.friends.Select(id => game.State.FindById(id)).Append(me)
                    .Where(a => a != null && a.loginpt == request.@params.platform).OrderByDescending(a => a.termscore).ToList();
                response.data.totalpage = (ranked.Count + RankPage - 1) / RankPage;
                response.data.user.AddRange(ranked.Skip((Math.Max(1, request.@params.page) - 1) * RankPage).Take(RankPage).Select(Other));
                return 0;
            });
            response.responseBase = Messages.Base(request.requestBase, Messages.OK);
            session.Send(Commands.SEV_FRIEND_RANK, response);
        }

        // getPlayformFriendIds -> SEV_GET_PLAYFORM_FRIENDS: the friends linked to the platform, as {id: platform account};
        // refused when the account itself is not linked to it.
        void PlatformFriendIds(Session session, byte[] payload)
        {
            GetPlayformFriendIdsRequest request = Messages.Read<GetPlayformFriendIdsRequest>(payload);
            GetPlayformFriendIdsResponse response = new GetPlayformFriendIdsResponse();
            int code = game.State.Read(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null || me.loginpt != request.@params.platform)
                {
                    return NO_PLAYER;
                }
                Dictionary<string, string> ids = me.friends.Select(id => game.State.FindById(id)).Where(a => a != null && a.loginpt == me.loginpt)
                                                          .ToDictionary(a => a.id.ToString(), a => a.ptaccount);
                response.data = new GetPlayformFriendIdsResponse.Data { ptfriends = JsonSerializer.Serialize(ids) };
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_GET_PLAYFORM_FRIENDS, response);
        }

        // getInviteList -> SEV_PLATFORM_INVITE and getShareList -> SEV_PLATFORM_SHARE: an invitation or a share made on
        // the platform; refused when the account is not linked to it.
        void PlatformInvite(Session session, byte[] payload)
        {
            PlatFormInviteRequest request = Messages.Read<PlatFormInviteRequest>(payload);
            PlatFormInviteResponse response = new PlatFormInviteResponse { responseBase = Linked(session, request.requestBase, request.@params.platform) };
            session.Send(Commands.SEV_PLATFORM_INVITE, response);
        }

        void PlatformShare(Session session, byte[] payload)
        {
            PlatFormShareRequest request = Messages.Read<PlatFormShareRequest>(payload);
            PlatFormShareResponse response = new PlatFormShareResponse { responseBase = Linked(session, request.requestBase, request.@params.platform) };
            session.Send(Commands.SEV_PLATFORM_SHARE, response);
        }

        ResponseBase Linked(Session session, RequestBase request, string platform)
        {
            Account me = game.State.Read(() => game.State.FindById(session.AccountId));
            return Messages.Base(request, me != null && me.loginpt == platform ? Messages.OK : NO_PLAYER);
        }

        // from applies to target; the target hears of it when signed in.
        int Apply(Account from, Account target, List<Action> pushes)
        {
            if (target == null || target == from)
            {
                return NO_PLAYER;
            }
            if (from.friends.Contains(target.id))
            {
                return ALREADY;
            }
            int limit = game.Tables.ConfigInt("game.friend.limit");
            if (from.friends.Count >= limit || target.friends.Count >= limit)
            {
                return FULL;
            }
            if (!target.applies.ContainsKey(from.id.ToString()) && target.applies.Count >= game.Tables.ConfigInt("relation.apply.limit"))
            {
                return APPLIES_FULL;
            }
            target.applies[from.id.ToString()] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Push(pushes, target, Commands.MATCH_DEAL_FRIEND_APPLY, rb => new DealFriendApplyResponse { responseBase = rb });
            return Messages.OK;
        }

        // me gives a gift to each friend of those ids who has none from it today, within the day's limit: each gets the
        // friend's mail of the gift (and is told of it when signed in).
        int Gift(Account me, List<long> targets)
        {
            if (me.giftday != Today())
            {
                me.gifted.Clear();
                me.giftday = Today();
            }
            List<long> to = targets.Distinct().Where(id => me.friends.Contains(id) && !me.gifted.Contains(id)).ToList();
            if (to.Count == 0)
            {
                return ALREADY;
            }
            if (me.gifted.Count + to.Count > game.Tables.ConfigInt("friend.gift.send.limit"))
            {
                return FULL;
            }
            JsonElement mail;
            if (!game.Tables.TryRow("mail", "m_friend_gift", out mail))
            {
                return Messages.FAILED;
            }
            foreach (long id in to)
            {
                me.gifted.Add(id);
                MailHandlers.GiveMail(game, game.State.FindById(id), mail, me);
            }
            return Messages.OK;
        }

        // me accepts (or refuses) the applications of those ids; each applicant hears of it when signed in. Refused
        // with nothing changed when none of them applied, or when accepting them all would take either side past its
        // friend limit.
        int Examine(Account me, List<long> applicants, bool accept, List<Action> pushes)
        {
            List<Account> from = applicants.Distinct().Where(id => me.applies.ContainsKey(id.ToString())).Select(id => game.State.FindById(id)).Where(a => a != null).ToList();
            if (from.Count == 0)
            {
                return NO_PLAYER;
            }
            int limit = game.Tables.ConfigInt("game.friend.limit");
            if (accept && (me.friends.Count + from.Count > limit || from.Exists(a => a.friends.Count >= limit)))
            {
                return FULL;
            }
            foreach (Account a in from)
            {
                me.applies.Remove(a.id.ToString());
                if (!accept)
                {
                    pushes.Add(() => game.Push(a.id, Commands.MATCH_FRIEND_EXAMINE_NOTICE, new FriendExamineNotice { guid = me.id }));
                    continue;
                }
                a.applies.Remove(me.id.ToString());
                me.friends.Add(a.id);
                a.friends.Add(me.id);
                Push(pushes, a, Commands.MATCH_FRIEND_ADD, rb => new FriendAddResponse { responseBase = rb, data = new FriendAddResponse.Data { target = me.id } });
            }
            return Messages.OK;
        }

        // Runs change on the signed-in account under the state's lock; the answer has its code and, when it is OK, the
        // account's relation. The pushes it made go out afterwards.
        ResponseBase Change(Session session, RequestBase request, Func<Account, List<Action>, int> change)
        {
            List<Action> pushes = new List<Action>();
            ChangeData data = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account me = game.State.FindById(session.AccountId);
                if (me == null)
                {
                    return Messages.FAILED;
                }
                int result = change(me, pushes);
                data.relation = Relation(me);
                return result;
            });
            pushes.ForEach(push => push());
            ResponseBase rb = Messages.Base(request, code);
            if (code == Messages.OK)
            {
                rb.change = data;
            }
            return rb;
        }

        // An operator's verb: the actor acts on the player of that id, nickname or (account) name.
        string Act(long actorId, string target, Func<Account, Account, List<Action>, int> act)
        {
            List<Action> pushes = new List<Action>();
            int code = game.State.Change(() =>
            {
                long id;
                Account other = long.TryParse(target, out id) ? game.State.FindById(id) : game.State.FindByNickname(target) ?? game.State.FindByName(target);
                return other == null ? NO_PLAYER : act(game.State.FindById(actorId), other, pushes);
            });
            pushes.ForEach(push => push());
            return code == Messages.OK ? "done" : "refused (code " + code + ")";
        }

        // A push to the account, with its relation as it is now, when it is signed in.
        void Push(List<Action> pushes, Account to, Commands cmd, Func<ResponseBase, object> message)
        {
            ResponseBase rb = Messages.Base(null, Messages.OK);
            rb.act = cmd;
            rb.change = new ChangeData { relation = Relation(to) };
            pushes.Add(() => game.Push(to.id, cmd, message(rb)));
        }

        // The friends, applications and today's gifts of the account, as the client reads them.
        public static Relation Relation(Account account)
        {
            Relation relation = new Relation();
            relation.friend = account.friends.ConvertAll(id => id.ToString());
            relation.apply = "{" + string.Join(",", account.applies.Select(a => "\"" + a.Key + "\":" + a.Value)) + "}";
            if (account.giftday == Today())
            {
                relation.hassend = account.gifted.ConvertAll(id => id.ToString());
                relation.sendnum = account.gifted.Count;
            }
            return relation;
        }

        // Another player as a client is shown it: online when signed in.
        User Other(Account account)
        {
            User user = LoginHandlers.User(account);
            user.online = Online(account.id) ? 1 : 0;
            return user;
        }

        bool Online(long accountId)
        {
            return game.Logic.SessionsOf(accountId, null).Count > 0;
        }

        static long Today()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400;
        }
    }
}
