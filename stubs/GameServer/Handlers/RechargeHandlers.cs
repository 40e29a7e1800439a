// Stand-in for the game server: recharge and VIP. BILLING_RECHARGE_MAKE_REQUEST makes an order for an `iap` pack and
// hands it to the store, which shows the player its pay screen; when the store is paid it tells the server (Paid), and
// the server gives the pack (its count plus off in crystal for a "dd" pack, in dollar for a "dollar" one, or its item)
// and its vipexp, starts what the pack is bought for (a card, the gold factory, the new player's bag: ActiveHandlers.Bought),
// and pushes SEV_ECONOMIC_RECHARGE. The VIP level is the count of `vip.lv.recharge` steps the account's
// vipexp has reached; it raises the power limit (`power.base.limit`) by the level's `vip.power.addlimit`. getVipReward gives a reached level's `vip.level.reward` once, and the levels taken go to the
// client as the "viplevel" active (a JSON list).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    // An order made for a pack and not yet paid.
    public class RechargeOrder
    {
        public string id = "";
        public string productid = "";
    }

    public partial class Account
    {
        public int vip;
        public int vipexp;
        // The VIP levels whose reward was taken.
        public List<int> viprewards = new List<int>();
        public List<RechargeOrder> orders = new List<RechargeOrder>();
    }

    public class RechargeHandlers
    {
        // Codes of a refused VIP reward.
        public const int VIP_NOT_REACHED = 4;
        public const int REWARD_TAKEN = 5;

        // The orders the store was handed, by order id: the server and account to tell when one is paid.
        static readonly Dictionary<string, KeyValuePair<RechargeHandlers, long>> storeOrders = new Dictionary<string, KeyValuePair<RechargeHandlers, long>>();

        readonly Game game;

        public RechargeHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.BILLING_RECHARGE_MAKE_REQUEST] = MakeOrder;
            logic[Commands.getVipReward] = VipReward;
        }

        // BILLING_RECHARGE_MAKE_REQUEST -> SEV_ECONOMIC_RECHARGE_MAKE: the order id, the pack and the order's check sum.
        void MakeOrder(Session session, byte[] payload)
        {
            RechargeMakeRequest request = Messages.Read<RechargeMakeRequest>(payload);
            RechargeMakeRequest.Params p = request.@params ?? new RechargeMakeRequest.Params();
            RechargeMakeResponse response = new RechargeMakeResponse();
            response.data = new RechargeMakeResponse.Data();
            int code = ShopHandlers.ChangeAccount(game, session, account =>
            {
                JsonElement pack;
                if (!game.Tables.TryRow("iap", PackId(p.productid), out pack))
                {
                    return Messages.FAILED;
                }
                RechargeOrder order = new RechargeOrder();
                order.id = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
                order.productid = p.productid;
                account.orders.Add(order);
                lock (storeOrders)
                {
                    storeOrders[order.id] = new KeyValuePair<RechargeHandlers, long>(this, account.id);
                }
                response.data.transactionId = order.id;
                response.data.productId = order.productid;
                response.data.crc = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(order.id + ":" + order.productid + ":" + p.amount + p.moneytype))).Substring(0, 8).ToLowerInvariant();
                Log.Write(session.Server.Name, "#{0} account {1} order {2} for {3} ({4} {5})", session.Id, account.id, order.id, order.productid, p.amount, p.moneytype);
                return Messages.OK;
            });
            response.responseBase = Messages.Base(request.requestBase, code);
            session.Send(Commands.SEV_ECONOMIC_RECHARGE_MAKE, response);
        }

        // The store's word that an order was paid: the account gets its pack (SEV_ECONOMIC_RECHARGE). False for an order
        // the store was not handed or that was paid already.
        public static bool Paid(string orderId)
        {
            KeyValuePair<RechargeHandlers, long> order;
            lock (storeOrders)
            {
                if (!storeOrders.Remove(orderId, out order))
                {
                    return false;
                }
            }
            return order.Key.GivePack(order.Value, orderId);
        }

        bool GivePack(long accountId, string orderId)
        {
            RechargeResponse response = new RechargeResponse();
            ChangeData change = new ChangeData();
            bool given = game.State.Change(() =>
            {
                Account account = game.State.FindById(accountId);
                RechargeOrder order = account != null ? account.orders.Find(o => o.id == orderId) : null;
                JsonElement pack;
                if (order == null || !game.Tables.TryRow("iap", PackId(order.productid), out pack))
                {
                    return false;
                }
                account.orders.Remove(order);
                string type = Tables.Text(pack, "client_type");
                string itemno = Tables.Text(pack, "itemno");
                int count = Tables.Int(pack, "count") + Tables.Int(pack, "off");
                Rewards.Give(game, account, type == "dd" ? "crystal" : type == "dollar" ? "dollar" : itemno, count, 1, change);
                ActiveHandlers.Bought(game, account, Tables.Text(pack, "id"), change);
                account.vipexp += Tables.Int(pack, "vipexp");
                JsonElement row;
                JsonElement steps = game.Tables.TryRow("config", "vip.lv.recharge", out row) ? Tables.Json(row, "value") : default(JsonElement);
                account.vip = 0;
                while (steps.ValueKind == JsonValueKind.Array && account.vip < steps.GetArrayLength() && account.vipexp >= steps[account.vip].GetInt32())
                {
                    account.vip++;
                }
                int baseLimit;
                int.TryParse(game.Tables.Config("power.base.limit"), out baseLimit);
                account.powerlimit = baseLimit + PowerHandlers.VipValue(game, "vip.power.addlimit", account.vip);
                account.chestkeylimit = LoginHandlers.ChestKeyLimit(game, account);
                change.user = LoginHandlers.User(account);
                response.data = new RechargeResponse.Data();
                response.data.productId = order.productid;
                response.data.transactionId = order.id;
                response.data.key = account.ptfrom;
                Log.Write("logic", "account {0} paid order {1}: {2} {3}, vip {4} ({5} exp)", account.id, order.id, count, type, account.vip, account.vipexp);
                return true;
            });
            if (given)
            {
                response.responseBase = Messages.Base(null, Messages.OK);
                response.responseBase.act = Commands.SEV_ECONOMIC_RECHARGE;
                response.responseBase.change = change;
                game.Push(accountId, Commands.SEV_ECONOMIC_RECHARGE, response);
            }
            return given;
        }

        // getVipReward -> SEV_GET_VIP_REWARD.
        void VipReward(Session session, byte[] payload)
        {
            GetVipRewardRequest request = Messages.Read<GetVipRewardRequest>(payload);
            int level = request.@params != null ? request.@params.level : 0;
            ChangeData change = new ChangeData();
            int code = ShopHandlers.ChangeAccount(game, session, account =>
            {
                JsonElement row;
                if (!game.Tables.TryRow("config", "vip.level.reward", out row))
                {
                    return Messages.FAILED;
                }
                JsonElement rewards = Tables.Json(row, "value");
                if (level < 1 || level > account.vip || level > rewards.GetArrayLength())
                {
                    return VIP_NOT_REACHED;
                }
                if (account.viprewards.Contains(level))
                {
                    return REWARD_TAKEN;
                }
                Rewards.Grant(game, account, rewards[level - 1].GetString(), change);
                account.viprewards.Add(level);
                change.active.Add(VipActive(account));
                return Messages.OK;
            });
            GetVipRewardResponse response = new GetVipRewardResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_GET_VIP_REWARD, response);
        }

        // The VIP levels whose gift the account took, as the "viplevel" active.
        public static Active VipActive(Account account)
        {
            Active active = new Active();
            active.activeno = "viplevel";
            active.optioninfo = JsonSerializer.Serialize(account.viprewards);
            return active;
        }

        // The pack of a product id: its last dot-separated part (as the client's IapGetInfoByPostfix reads it).
        static string PackId(string productid)
        {
            return productid.Substring(productid.LastIndexOf('.') + 1);
        }
    }
}
