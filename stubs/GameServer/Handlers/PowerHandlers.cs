// Stand-in for the game server: power (stamina). Below its limit, power comes back one point each `power.get.auto`
// seconds (less the VIP level's `vip.power.reget` percent), counted from the account's powertime, the time of the last
// point; POWER_EXTERN hands on what came back. POWER_BUY adds `power.per.cost` power for crystal, at most
// `user.power.buybase` times a day (a VIP: the level's `vip.power.buylimit`), each at the price the client shows: the
// `power.upadd.cost` formula of TIMES (the buys left plus one) at the `power.buy.discount` percent.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        // The day (since 1970, UTC) that buypower counts the buys of.
        public int buypowerday;
    }

    public class PowerHandlers
    {
        // Codes of a refused buy (besides ShopHandlers.TOO_LITTLE_CURRENCY).
        public const int FULL_POWER = 4;
        public const int NO_BUYS_LEFT = 5;

        readonly Game game;

        public PowerHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.POWER_BUY] = Buy;
            logic[Commands.POWER_EXTERN] = Regenerated;
        }

        // POWER_EXTERN -> ACS_GET_AUTO_POWER.
        void Regenerated(Session session, byte[] payload)
        {
            GetAutoPowerRequest request = Messages.Read<GetAutoPowerRequest>(payload);
            ChangeData change = new ChangeData();
            int code = ShopHandlers.ChangeAccount(game, session, account =>
            {
                Regenerate(game, account);
                change.user = LoginHandlers.User(account);
                return Messages.OK;
            });
            GetAutoPowerResponse response = new GetAutoPowerResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.ACS_GET_AUTO_POWER, response);
        }

        // POWER_BUY -> ACS_BUY_POWER.
        void Buy(Session session, byte[] payload)
        {
            BuyPowerRequest request = Messages.Read<BuyPowerRequest>(payload);
            ChangeData change = new ChangeData();
            int code = ShopHandlers.ChangeAccount(game, session, account =>
            {
                Regenerate(game, account);
                int today = (int)(Session.Now() / 86400000);
                if (account.buypowerday != today)
                {
                    account.buypowerday = today;
                    account.buypower = 0;
                }
                int limit = BuyLimit(account);
                if (account.power >= account.powerlimit)
                {
                    return FULL_POWER;
                }
                if (account.buypower >= limit)
                {
                    return NO_BUYS_LEFT;
                }
                if (!Rewards.Take(game, account, "crystal", Price(limit - account.buypower + 1), change))
                {
                    return ShopHandlers.TOO_LITTLE_CURRENCY;
                }
                account.power += Config(game, "power.per.cost");
                account.buypower++;
                Regenerate(game, account);
                change.user = LoginHandlers.User(account);
                Log.Write(session.Server.Name, "#{0} account {1} bought power: {2}/{3}, buy {4}/{5}", session.Id, account.id, account.power, account.powerlimit, account.buypower, limit);
                return Messages.OK;
            });
            BuyPowerResponse response = new BuyPowerResponse();
            response.responseBase = Messages.Base(request.requestBase, code);
            response.responseBase.change = code == Messages.OK ? change : null;
            session.Send(Commands.ACS_BUY_POWER, response);
        }

        // Adds the points come back since the account's powertime; at the limit, powertime is now.
        public static void Regenerate(Game game, Account account)
        {
            int now = (int)(Session.Now() / 1000);
            int interval = Config(game, "power.get.auto");
            if (account.vip > 0)
            {
                interval -= interval * VipValue(game, "vip.power.reget", account.vip) / 100;
            }
            if (account.power >= account.powerlimit || interval <= 0)
            {
                account.powertime = now;
                return;
            }
            int points = (now - account.powertime) / interval;
            if (points > 0)
            {
                account.power = Math.Min(account.powerlimit, account.power + points);
                account.powertime = account.power >= account.powerlimit ? now : account.powertime + points * interval;
            }
        }

        // The value of a VIP level (from 1) in a config row that holds a list, one value a level (the last for a higher one).
        public static int VipValue(Game game, string key, int vip)
        {
            JsonElement row;
            if (vip <= 0 || !game.Tables.TryRow("config", key, out row))
            {
                return 0;
            }
            JsonElement list = Tables.Json(row, "value");
            JsonElement value = list[Math.Min(vip, list.GetArrayLength()) - 1];
            return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : int.Parse(value.GetString());
        }

        int BuyLimit(Account account)
        {
            return account.vip > 0 ? VipValue(game, "vip.power.buylimit", account.vip) : Config(game, "user.power.buybase");
        }

        // The price of a buy at TIMES, rounded up.
        long Price(int times)
        {
            string formula = game.Tables.Config("power.upadd.cost").Replace("TIMES", times.ToString());
            decimal cost = Convert.ToDecimal(new DataTable().Compute(formula, null));
            return (long)Math.Ceiling(Config(game, "power.buy.discount") / 100m * cost);
        }

        static int Config(Game game, string key)
        {
            int value;
            int.TryParse(game.Tables.Config(key), out value);
            return value;
        }
    }
}
