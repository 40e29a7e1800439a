// Stand-in for the game server: the driver requests (DriverCaster). A driver (driverno, a row of `driver`) is bought
// from the `shop` row of its driverno, of shoptype DRIVER (the price whose validTime is buytype: 1 dollar, 2 crystal,
// and the row's "frag" items), placed in a seat (`used` = place 1..driver.up.limit, open from the user level of
// driver.userlv.limit[place-1]) or taken out of it (0), and levelled: lvcost[lv-1] ({"dollar": n} or {"dd": n}) starts a
// timer of lvtime[lv-1] seconds (lvtime = its end; -1 when idle; one driver at a time, up to lv = count of lvcost + 1);
// the speed-up ends it now for crystal (EquipHandlers.SpeedCost; free when over, or at a level driver.free.speedup names)
// and raises the level.
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        public List<Driver> drivers = new List<Driver>();
    }

    public class DriverHandlers
    {
        readonly Game game;

        public DriverHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.DRIVER_BUY_REQUEST] = Buy;
            logic[Commands.DRIVER_CHANGE_DRV_REQUEST] = Change;
            logic[Commands.DRIVER_LVUP_REQUEST] = LvUp;
            logic[Commands.DRIVER_LVSPEED_REQUEST] = LvSpeed;
        }

        // DRIVER_BUY_REQUEST -> SEV_DRIVER_BUY
        void Buy(Session session, byte[] payload)
        {
            EquipHandlers.Answer<BuyDriverRequest>(game, session, payload, Commands.SEV_DRIVER_BUY, r => r.requestBase, rb => new BuyDriverResponse { responseBase = rb },
                                                   (account, request, change) =>
            {
                string driverno = request.@params != null ? request.@params.productid : null;
                JsonElement shop, price;
                if (!game.Tables.TryRow("shop", driverno, out shop) || !Tables.Text(shop, "shoptype").Contains("DRIVER") ||
                    !EquipHandlers.Price(shop, request.@params.buytype, out price))
                {
                    return Messages.FAILED;
                }
                if (account.drivers.Exists(d => d.driverno == driverno))
                {
                    return EquipHandlers.AT_LIMIT;
                }
                JsonElement frag = Tables.Text(shop, "frag") != "" ? Tables.Json(shop, "frag") : default(JsonElement);
                if (frag.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty item in frag.EnumerateObject())
                    {
                        OwnedItem owned = account.items.Find(i => i.itemno == item.Name);
                        if (owned == null || owned.total < Tables.Int(frag, item.Name))
                        {
                            return EquipHandlers.NOT_ENOUGH;
                        }
                    }
                }
                if (!EquipHandlers.Pay(game, account, EquipHandlers.Currency(price[2].GetInt32()), price[1].GetInt32(), change))
                {
                    return EquipHandlers.NOT_ENOUGH;
                }
                if (frag.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty item in frag.EnumerateObject())
                    {
                        EquipHandlers.Pay(game, account, item.Name, Tables.Int(frag, item.Name), change);
                    }
                }
                Driver driver = new Driver { id = account.id + "_d" + driverno, driverno = driverno, lv = 1, lvtime = -1 };
                account.drivers.Add(driver);
                change.driver.Add(driver);
                Quests.Count(game, account, "buy", 1, change);
                return Messages.OK;
            });
        }

        // DRIVER_CHANGE_DRV_REQUEST -> SEV_DRIVER_CHANGE: upid takes the seat place (its driver leaves it); downid leaves
        // its seat.
        void Change(Session session, byte[] payload)
        {
            EquipHandlers.Answer<ChangeDriverRequest>(game, session, payload, Commands.SEV_DRIVER_CHANGE, r => r.requestBase, rb => new ChangeDriverResponse { responseBase = rb },
                                                      (account, request, change) =>
            {
                ChangeDriverRequest.Params p = request.@params;
                Driver up = p != null ? account.drivers.Find(d => d.id == p.upid) : null;
                Driver down = p != null ? account.drivers.Find(d => d.id == p.downid) : null;
                if ((up == null && down == null) || (up != null && !Open(account, p.place)))
                {
                    return Messages.FAILED;
                }
                if (down != null)
                {
                    down.used = 0;
                    change.driver.Add(down);
                }
                if (up != null)
                {
                    foreach (Driver seated in account.drivers.FindAll(d => d.used == p.place && d != up))
                    {
                        seated.used = 0;
                        change.driver.Add(seated);
                    }
                    up.used = p.place;
                    change.driver.Add(up);
                }
                return Messages.OK;
            });
        }

        // DRIVER_LVUP_REQUEST -> SEV_DRIVER_LV_UP
        void LvUp(Session session, byte[] payload)
        {
            EquipHandlers.Answer<DriverLvUpRequest>(game, session, payload, Commands.SEV_DRIVER_LV_UP, r => r.requestBase, rb => new DriverLvUpResponse { responseBase = rb },
                                                    (account, request, change) =>
            {
                Driver driver = request.@params != null ? account.drivers.Find(d => d.id == request.@params.driverid) : null;
                JsonElement row;
                if (driver == null || !game.Tables.TryRow("driver", driver.driverno, out row))
                {
                    return Messages.FAILED;
                }
                JsonElement costs = Tables.Json(row, "lvcost");
                if (costs.ValueKind != JsonValueKind.Array || driver.lv > costs.GetArrayLength())
                {
                    return EquipHandlers.AT_LIMIT;
                }
                if (account.drivers.Exists(d => d.lvtime > 0))
                {
                    return EquipHandlers.BUSY;
                }
                foreach (JsonProperty cost in costs[driver.lv - 1].EnumerateObject())
                {
                    if (!EquipHandlers.Pay(game, account, cost.Name == "dd" ? "crystal" : cost.Name, Tables.Int(costs[driver.lv - 1], cost.Name), change))
                    {
                        return EquipHandlers.NOT_ENOUGH;
                    }
                }
                driver.lvtime = EquipHandlers.Now() + EquipHandlers.Step(row, "lvtime", driver.lv - 1);
                change.driver.Add(driver);
                return Messages.OK;
            });
        }

        // DRIVER_LVSPEED_REQUEST -> SEV_DRIVER_LV_SPEED
        void LvSpeed(Session session, byte[] payload)
        {
            EquipHandlers.Answer<DriverLvSpeedRequest>(game, session, payload, Commands.SEV_DRIVER_LV_SPEED, r => r.requestBase, rb => new DriverLvSpeedResponse { responseBase = rb },
                                                       (account, request, change) =>
            {
                Driver driver = request.@params != null ? account.drivers.Find(d => d.id == request.@params.id) : null;
                if (driver == null || driver.lvtime <= 0)
                {
                    return Messages.FAILED;
                }
                int cost = EquipHandlers.SpeedCost(game, "driver.free.speedup", driver.driverno, driver.lv, driver.lvtime - EquipHandlers.Now());
                if (!EquipHandlers.Pay(game, account, "crystal", cost, change))
                {
                    return EquipHandlers.NOT_ENOUGH;
                }
                driver.lv++;
                driver.lvtime = -1;
                change.driver.Add(driver);
                return Messages.OK;
            });
        }

        // A seat the account's level has opened.
        bool Open(Account account, int place)
        {
            JsonElement levels = JsonDocument.Parse(game.Tables.Config("driver.userlv.limit") ?? "[]").RootElement;
            return place >= 1 && place <= levels.GetArrayLength() && place <= int.Parse(game.Tables.Config("driver.up.limit") ?? "0") &&
                   account.lv >= levels[place - 1].GetInt32();
        }
    }
}
