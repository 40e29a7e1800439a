// Stand-in for the game server: the shop. BUY_ITEM sells a `shop` row (its first price: [validTime, price, priceType],
// priceType 1 dollar, 2 crystal, each item of the num asked); BUY_LIMIT_ITEM sells a `buylimit` row (its cost
// in its costtype at its sale percent, at most num times until a refresh) and gives its item's reward, or the item;
// BUY_LIMIT_ITEM_REFRESH starts the limits again for the config's `active.buylimit.newcost` crystal (a VIP: free the
// level's `vip.buylimit.free` times a day). A buy counts for the "buy" quests. The limits the account has bought go to
// the client as the "buylimit" active: {limitid: bought} of each row on sale.
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // Bought count of each limited item since the last refresh, by limitid.
        public Dictionary<string, int> buylimit = new Dictionary<string, int>();
        // The free refreshes a VIP took on the day (since 1970, UTC) refreshday.
        public int freerefresh;
        public int refreshday;
    }

    public class ShopHandlers
    {
        // Codes of a refused buy (the client shows the text of function_<act>_<code>).
        public const int NO_SUCH_GOODS = 2;
        public const int TOO_LITTLE_CURRENCY = 3;
        public const int SOLD_OUT = 4;

        readonly Game game;

        public ShopHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.BUY_ITEM] = BuyItem;
            logic[Commands.BUY_LIMIT_ITEM] = BuyLimit;
            logic[Commands.BUY_LIMIT_ITEM_REFRESH] = RefreshLimits;
        }

        // BUY_ITEM -> SEV_BUY_ITEM: num of the row's item for num times its price.
        void BuyItem(Session session, byte[] payload)
        {
            BuyItemRequest request = Messages.Read<BuyItemRequest>(payload);
            BuyItemRequest.Params p = request.@params ?? new BuyItemRequest.Params();
            ChangeData change = new ChangeData();
            int code = ChangeAccount(game, session, account =>
            {
                JsonElement row;
                if (p.num <= 0 || !game.Tables.TryRow("shop", p.productid, out row))
                {
                    return NO_SUCH_GOODS;
                }
                JsonElement price = Tables.Json(row, "price")[0];
                string currency = price[2].GetInt32() == 2 ? "crystal" : "dollar";
                if (!Rewards.Take(game, account, currency, (long)price[1].GetInt32() * p.num, change))
                {
                    return TOO_LITTLE_CURRENCY;
                }
                Rewards.Give(game, account, Tables.Text(row, "itemid"), p.num, Math.Max(1, Tables.Int(row, "star")), change);
                Quests.Count(game, account, "buy", p.num, change);
                Log.Write(session.Server.Name, "#{0} account {1} bought {2} x{3} for {4} {5}", session.Id, account.id, p.productid, p.num, price[1].GetInt32() * p.num, currency);
                return Messages.OK;
            });
            BuyItemResponse response = new BuyItemResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_BUY_ITEM, response);
        }

        // BUY_LIMIT_ITEM -> SEV_BUY_LIMIT.
        void BuyLimit(Session session, byte[] payload)
        {
            BuyLimitRequest request = Messages.Read<BuyLimitRequest>(payload);
            string limitid = request.@params != null ? request.@params.limitid : null;
            ChangeData change = new ChangeData();
            int code = ChangeAccount(game, session, account =>
            {
                JsonElement row;
                if (!game.Tables.TryRow("buylimit", limitid, out row) || Tables.Int(row, "random") == 0)
                {
                    return NO_SUCH_GOODS;
                }
                int bought;
                account.buylimit.TryGetValue(limitid, out bought);
                if (bought >= Tables.Int(row, "num"))
                {
                    return SOLD_OUT;
                }
                long cost = (long)Math.Ceiling(Tables.Int(row, "sale") / 100m * Tables.Int(row, "cost"));
                if (!Rewards.Take(game, account, Tables.Text(row, "costtype"), cost, change))
                {
                    return TOO_LITTLE_CURRENCY;
                }
                account.buylimit[limitid] = bought + 1;
                string itemno = Tables.Text(row, "itemno");
                JsonElement item;
                if (!game.Tables.TryRow("item", itemno, out item) || !Rewards.Grant(game, account, Tables.Text(item, "reward"), change))
                {
                    Rewards.Give(game, account, itemno, 1, 1, change);
                }
                change.active.Add(LimitActive(game, account));
                Quests.Count(game, account, "buy", 1, change);
                Log.Write(session.Server.Name, "#{0} account {1} bought limited {2} ({3}/{4})", session.Id, account.id, limitid, bought + 1, Tables.Int(row, "num"));
                return Messages.OK;
            });
            BuyLimitResponse response = new BuyLimitResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            response.data = new BuyLimitResponse.Data();
            response.data.limitid = limitid ?? string.Empty;
            session.Send(Commands.SEV_BUY_LIMIT, response);
        }

        // BUY_LIMIT_ITEM_REFRESH -> SEV_BUY_LIMIT_REFRESH.
        void RefreshLimits(Session session, byte[] payload)
        {
            BuyLimitRefreshRequest request = Messages.Read<BuyLimitRefreshRequest>(payload);
            ChangeData change = new ChangeData();
            int code = ChangeAccount(game, session, account =>
            {
                int cost;
                int.TryParse(game.Tables.Config("active.buylimit.newcost"), out cost);
                int today = (int)(Session.Now() / 86400000);
                if (account.refreshday != today)
                {
                    account.refreshday = today;
                    account.freerefresh = 0;
                }
                if (account.freerefresh < PowerHandlers.VipValue(game, "vip.buylimit.free", account.vip))
                {
                    account.freerefresh++;
                }
                else if (!Rewards.Take(game, account, "crystal", cost, change))
                {
                    return TOO_LITTLE_CURRENCY;
                }
                account.buylimit.Clear();
                change.active.Add(LimitActive(game, account));
                return Messages.OK;
            });
            BuyLimitRefreshResponse response = new BuyLimitRefreshResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.SEV_BUY_LIMIT_REFRESH, response);
        }

        // Runs change on the session's signed-in account under the state's lock (the state is saved after); FAILED
        // when the session has none.
        public static int ChangeAccount(Game game, Session session, Func<Account, int> change)
        {
            return game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                return account == null ? Messages.FAILED : change(account);
            });
        }

        // The limited items on sale (the `buylimit` rows whose random is not 0) with the count the account bought.
        public static Active LimitActive(Game game, Account account)
        {
            Dictionary<string, int> onSale = new Dictionary<string, int>();
            foreach (JsonProperty row in game.Tables.Rows("buylimit"))
            {
                if (Tables.Int(row.Value, "random") != 0)
                {
                    int bought;
                    account.buylimit.TryGetValue(row.Name, out bought);
                    onSale[row.Name] = bought;
                }
            }
            Active active = new Active();
            active.activeno = "buylimit";
            active.optioninfo = JsonSerializer.Serialize(onSale);
            return active;
        }
    }
}
