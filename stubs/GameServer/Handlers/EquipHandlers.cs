// Stand-in for the game server: the equipment requests (EquipCaster). An equip is bought from its `shop` row (productid
// = shop id; buytype = the validTime of the price [validTime, price, priceType] paid: 1 dollar, 2 crystal; validTime 0
// never ends, else it adds that many seconds; the first temporary equip is free for a while, and one bought while none
// is worn is worn), worn in its slot (chassis, turret, paint; a temporary equip 2500-2999 in a slot of its own; a
// tank's chassis 1xxx and turret 2xxx = chassis + 1000, as the client pairs them, are bought and worn together), raised
// a star (the equip row's starup[star-1] {currency: amount}, up to maxstar), and its parts (the equip row's "parts",
// rows of `equippart`) level up: lvup[lv-1] dollars while lv < maxlv[star-1] and the user's level reaches lvupsl[lv-1],
// with a timer (uptime = now + lvuptime[lv-1]; -1 when idle); the speed-up ends it now for crystal by the config's
// time.acceler.formula over the seconds left (free when they are over, or at a level the config's equip.free.speedup
// names), and raises the level.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public class EquipHandlers
    {
        // Answer codes besides OK and FAILED, each with its language key function_<act>_<code>.
        public const int NOT_ENOUGH = 3;
        public const int AT_LIMIT = 4;
        public const int BUSY = 5;

        readonly Game game;

        public EquipHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.CLIENTMSG_BUY_EQUIP] = Buy;
            logic[Commands.CLIENTMSG_WARE_EQUIP] = Wear;
            logic[Commands.CLIENTMSG_EQUIP_STAR_UP] = StarUp;
            logic[Commands.CLIENTMSG_EQUIPPART_LVUP] = PartLvUp;
            logic[Commands.CLIENTMSG_EQUIPPART_LVSPEED] = PartLvSpeed;
            new DriverHandlers(game).Register(logic);
            new SkinHandlers(game).Register(logic);
            // The login data of an account: its equips with the parts their rows name, its drivers and its skins.
            game.Entering += (account, data) =>
            {
                account.equips.ForEach(e => AddParts(game, e));
                data.equip.Clear();
                account.equips.ForEach(e => data.equip.Add(LoginHandlers.Equip(e)));
                data.driver.AddRange(account.drivers);
                data.skin.AddRange(account.skins);
            };
        }

        // CLIENTMSG_BUY_EQUIP -> SEV_EQUIP_BUY
        void Buy(Session session, byte[] payload)
        {
            Answer<BuyEquipRequest>(game, session, payload, Commands.SEV_EQUIP_BUY, r => r.requestBase, rb => new BuyEquipResponse { responseBase = rb },
                                    (account, request, change) =>
            {
                JsonElement shop, price;
                if (request.@params == null || !game.Tables.TryRow("shop", request.@params.productid, out shop) ||
                    !Price(shop, request.@params.buytype, out price))
                {
                    return Messages.FAILED;
                }
                string equipno = Tables.Text(shop, "itemid");
                int validTime = price[0].GetInt32();
                OwnedEquip equip = account.equips.Find(e => e.equipno == equipno);
                if (equip != null && equip.lefttime == -1)
                {
                    return AT_LIMIT;
                }
                // The first temporary equip is free for the config's new.super.time seconds (SuperWeaponItem).
                bool free = Temporary(equipno) && !account.equips.Exists(e => Temporary(e.equipno));
                if (free)
                {
                    validTime = int.Parse(game.Tables.Config("new.super.time") ?? "0");
                }
                else if (!Pay(game, account, Currency(price[2].GetInt32()), price[1].GetInt32(), change))
                {
                    return NOT_ENOUGH;
                }
                if (equip == null)
                {
                    equip = Rewards.AddEquip(account, equipno, Math.Max(1, Tables.Int(shop, "star")));
                    AddParts(game, equip);
                }
                equip.lefttime = EndTime(equip.lefttime, validTime);
                // A super weapon bought while none is worn is worn (formTeamItem2 takes it into the battle).
                if (Temporary(equipno) && !account.equips.Exists(e => e.used == 1 && Temporary(e.equipno)))
                {
                    equip.used = 1;
                }
                change.equip.Add(LoginHandlers.Equip(equip));
                // The tank's other half (the client's pairing, HelperUtils.GetEquipNoByOrder) comes with it, for as long.
                string pairno = Pair(game, equipno);
                if (pairno != null && !account.equips.Exists(e => e.equipno == pairno))
                {
                    OwnedEquip pair = Rewards.AddEquip(account, pairno, 1);
                    AddParts(game, pair);
                    pair.lefttime = equip.lefttime;
                    change.equip.Add(LoginHandlers.Equip(pair));
                }
                Quests.Count(game, account, "buy", 1, change);
                return Messages.OK;
            });
        }

        // CLIENTMSG_WARE_EQUIP -> SEV_EQUIP_WEAR: the equip is worn, the one it replaces in its slot taken off; a worn
        // temporary equip is taken off (also once its time is over, as EquipOverTimeWindow asks).
        void Wear(Session session, byte[] payload)
        {
            Answer<WareEquipRequest>(game, session, payload, Commands.SEV_EQUIP_WEAR, r => r.requestBase, rb => new WareEquipResponse { responseBase = rb },
                                     (account, request, change) =>
            {
                OwnedEquip equip = request.@params != null ? account.equips.Find(e => e.id == request.@params.equipid) : null;
                bool takeOff = equip != null && equip.used == 1 && Temporary(equip.equipno);
                if (equip == null || (!takeOff && equip.lefttime != -1 && equip.lefttime <= Now()))
                {
                    return Messages.FAILED;
                }
                if (takeOff)
                {
                    equip.used = 0;
                }
                else
                {
                    // A tank's half is worn with its other half, where the player holds it.
                    string pairno = Pair(game, equip.equipno);
                    foreach (OwnedEquip worn in account.equips.FindAll(e => e == equip || (e.equipno == pairno && (e.lefttime == -1 || e.lefttime > Now()))))
                    {
                        foreach (OwnedEquip other in account.equips.FindAll(e => e.used == 1 && e != worn && Slot(e.equipno) == Slot(worn.equipno)))
                        {
                            other.used = 0;
                            change.equip.Add(LoginHandlers.Equip(other));
                        }
                        worn.used = 1;
                        if (worn != equip)
                        {
                            change.equip.Add(LoginHandlers.Equip(worn));
                        }
                    }
                }
                change.equip.Add(LoginHandlers.Equip(equip));
                return Messages.OK;
            });
        }

        // CLIENTMSG_EQUIP_STAR_UP -> SEV_EQUIP_STAR_UP
        void StarUp(Session session, byte[] payload)
        {
            Answer<EquipStarUpRequest>(game, session, payload, Commands.SEV_EQUIP_STAR_UP, r => r.requestBase, rb => new EquipStarUpResponse { responseBase = rb },
                                       (account, request, change) =>
            {
                OwnedEquip equip = request.@params != null ? account.equips.Find(e => e.id == request.@params.equipid) : null;
                JsonElement row;
                if (equip == null || !game.Tables.TryRow("equip", equip.equipno, out row))
                {
                    return Messages.FAILED;
                }
                JsonElement costs = Tables.Json(row, "starup");
                if (equip.star >= Tables.Int(row, "maxstar") || costs.ValueKind != JsonValueKind.Array || equip.star > costs.GetArrayLength())
                {
                    return AT_LIMIT;
                }
                foreach (JsonProperty cost in costs[equip.star - 1].EnumerateObject())
                {
                    if (!Pay(game, account, cost.Name, Tables.Int(costs[equip.star - 1], cost.Name), change))
                    {
                        return NOT_ENOUGH;
                    }
                }
                equip.star++;
                change.equip.Add(LoginHandlers.Equip(equip));
                return Messages.OK;
            });
        }

        // CLIENTMSG_EQUIPPART_LVUP -> SEV_EQUIP_PART_LV_UP: the timer starts; as many parts level up at once as the
        // client's MaxLvupingCount (1).
        void PartLvUp(Session session, byte[] payload)
        {
            Answer<EquipPartLvUpRequest>(game, session, payload, Commands.SEV_EQUIP_PART_LV_UP, r => r.requestBase, rb => new EquipPartLvUpResponse { responseBase = rb },
                                         (account, request, change) =>
            {
                OwnedEquip equip;
                EquipPart part;
                JsonElement row;
                if (!FindPart(account, request.@params?.equipid, request.@params?.partid, out equip, out part, out row))
                {
                    return Messages.FAILED;
                }
                if (part.lv >= Step(row, "maxlv", equip.star - 1) || Step(row, "lvupsl", part.lv - 1) > account.lv)
                {
                    return AT_LIMIT;
                }
                if (account.equips.Exists(e => e.part.Exists(p => p.uptime >= 0)))
                {
                    return BUSY;
                }
                if (!Pay(game, account, "dollar", Step(row, "lvup", part.lv - 1), change))
                {
                    return NOT_ENOUGH;
                }
                part.uptime = Now() + Step(row, "lvuptime", part.lv - 1);
                change.equip.Add(LoginHandlers.Equip(equip));
                return Messages.OK;
            });
        }

        // CLIENTMSG_EQUIPPART_LVSPEED -> SEV_EQUIP_PART_LV_SPEED: a part whose timer runs (or ran out) gets its level.
        void PartLvSpeed(Session session, byte[] payload)
        {
            Answer<EquipPartLvSpeedRequest>(game, session, payload, Commands.SEV_EQUIP_PART_LV_SPEED, r => r.requestBase, rb => new EquipPartLvSpeedResponse { responseBase = rb },
                                            (account, request, change) =>
            {
                OwnedEquip equip;
                EquipPart part;
                JsonElement row;
                if (!FindPart(account, request.@params?.equipid, request.@params?.partid, out equip, out part, out row) || part.uptime < 0)
                {
                    return Messages.FAILED;
                }
                if (!Pay(game, account, "crystal", SpeedCost(game, "equip.free.speedup", part.id, part.lv, part.uptime - Now()), change))
                {
                    return NOT_ENOUGH;
                }
                part.lv++;
                part.uptime = -1;
                change.equip.Add(LoginHandlers.Equip(equip));
                return Messages.OK;
            });
        }

        // The other half of a tank as the client pairs them (chassis 1xxx, turret 2xxx = chassis + 1000), where the equip
        // table has it; null for any other equip.
        static string Pair(Game game, string equipno)
        {
            int no;
            if (!int.TryParse(equipno, out no) || (no / 1000 != 1 && no / 1000 != 2))
            {
                return null;
            }
            string pairno = (no / 1000 == 1 ? no + 1000 : no - 1000).ToString();
            return game.Tables.TryRow("equip", pairno, out _) ? pairno : null;
        }

        // Reads the request, runs logic on its account under the state's lock and answers with its code; a change is
        // sent with code 1 only.
        internal static void Answer<TRequest>(Game game, Session session, byte[] payload, Commands answer, Func<TRequest, RequestBase> requestBase,
                                              Func<ResponseBase, object> response, Func<Account, TRequest, ChangeData, int> logic)
        {
            TRequest request = Messages.Read<TRequest>(payload);
            ChangeData change = new ChangeData();
            int code = game.State.Change(() =>
            {
                Account account = game.State.FindById(session.AccountId);
                return account == null ? Messages.FAILED : logic(account, request, change);
            });
            ResponseBase rb = Messages.Base(requestBase(request), code);
            if (code == Messages.OK)
            {
                rb.change = change;
            }
            Log.Write(session.Server.Name, "#{0} account {1} {2}: code {3}", session.Id, session.AccountId, rb.act, code);
            session.Send(answer, response(rb));
        }

        // Takes amount of a currency of the user record (or an item); false, taking nothing, when there is too little.
        internal static bool Pay(Game game, Account account, string currency, long amount, ChangeData change)
        {
            if (amount <= 0)
            {
                return true;
            }
            long balance;
            switch (currency)
            {
                case "crystal": balance = account.crystal; break;
                case "dollar": balance = account.dollar; break;
                case "medal": balance = account.medal; break;
                default:
                    OwnedItem item = account.items.Find(i => i.itemno == currency);
                    balance = item != null ? item.total : 0;
                    break;
            }
            if (balance < amount)
            {
                return false;
            }
            Rewards.Give(game, account, currency, (int)-amount, 1, change);
            return true;
        }

        // The currency of a shop price's type.
        internal static string Currency(int priceType)
        {
            return priceType == 2 ? "crystal" : priceType == 1 ? "dollar" : "";
        }

        // The price [validTime, price, priceType] of a shop row whose validTime is buytype.
        internal static bool Price(JsonElement shop, int buytype, out JsonElement price)
        {
            foreach (JsonElement p in Tables.Json(shop, "price").EnumerateArray())
            {
                if (p[0].GetInt32() == buytype && Currency(p[2].GetInt32()) != "")
                {
                    price = p;
                    return true;
                }
            }
            price = default(JsonElement);
            return false;
        }

        // The crystal that ends the level-up timer of key (a part, a driver) at level lv with that many seconds left now:
        // nothing once the time is over or at a level up to the one the config freeLevels ({key: level}) names; else the
        // config's time.acceler.formula, whose keys are intervals ("[0,60)", "(60,3600]") of seconds and values formulas
        // of TIME (the last one for any other), at most time.acceler.upside, rounded up.
        internal static int SpeedCost(Game game, string freeLevels, string key, int lv, long seconds)
        {
            JsonElement free = JsonDocument.Parse(game.Tables.Config(freeLevels) ?? "{}").RootElement;
            if (seconds <= 0 || (free.TryGetProperty(key, out _) && lv <= Tables.Int(free, key)))
            {
                return 0;
            }
            string formula = null;
            foreach (JsonProperty range in JsonDocument.Parse(game.Tables.Config("time.acceler.formula") ?? "{}").RootElement.EnumerateObject())
            {
                formula = range.Value.GetString();
                string[] bounds = range.Name.Split(',');
                long from = long.Parse(bounds[0].Substring(1)), to = long.Parse(bounds[1].Substring(0, bounds[1].Length - 1));
                if ((bounds[0][0] == '(' ? seconds > from : seconds >= from) && (bounds[1][bounds[1].Length - 1] == ')' ? seconds < to : seconds <= to))
                {
                    break;
                }
            }
            if (formula == null)
            {
                return 0;
            }
            double cost = Convert.ToDouble(new DataTable().Compute(formula.Replace("TIME", seconds.ToString(CultureInfo.InvariantCulture)), null), CultureInfo.InvariantCulture);
            long upside;
            if (long.TryParse(game.Tables.Config("time.acceler.upside"), out upside))
            {
                cost = Math.Min(cost, upside);
            }
            return (int)Math.Ceiling(cost);
        }

        // The value at index (the last one past the end) of a row's JSON list; 0 when there is none.
        internal static int Step(JsonElement row, string field, int index)
        {
            JsonElement list = Tables.Json(row, field);
            if (list.ValueKind != JsonValueKind.Array || list.GetArrayLength() == 0)
            {
                return 0;
            }
            JsonElement value = list[Math.Max(0, Math.Min(index, list.GetArrayLength() - 1))];
            return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : int.Parse(value.GetString());
        }

        // The end of something bought for validTime seconds (0: for good) that ended at end (-1: for good; now when over).
        internal static int EndTime(int end, int validTime)
        {
            return validTime > 0 ? Math.Max(end, Now()) + validTime : -1;
        }

        public static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        // Gives an equip the parts its row names that it lacks, at level 1, idle.
        public static void AddParts(Game game, OwnedEquip equip)
        {
            JsonElement row;
            if (!game.Tables.TryRow("equip", equip.equipno, out row) || Tables.Json(row, "parts").ValueKind != JsonValueKind.Array)
            {
                return;
            }
            foreach (JsonElement id in Tables.Json(row, "parts").EnumerateArray())
            {
                if (!equip.part.Exists(p => p.id == id.GetString()))
                {
                    equip.part.Add(new EquipPart { id = id.GetString(), lv = 1, uptime = -1 });
                }
            }
        }

        bool FindPart(Account account, string equipid, string partid, out OwnedEquip equip, out EquipPart part, out JsonElement row)
        {
            equip = account.equips.Find(e => e.id == equipid);
            part = equip != null ? equip.part.Find(p => p.id == partid) : null;
            row = default(JsonElement);
            return part != null && game.Tables.TryRow("equippart", part.id, out row);
        }

        // Equip numbers 2500-2999 are temporary skins, not the tank's own (HelperUtils.hlpIsTempEquip).
        internal static bool Temporary(string equipno)
        {
            int no;
            return int.TryParse(equipno, out no) && no >= 2500 && no < 3000;
        }

        // The slot an equip is worn in: its thousand (1 chassis, 2 turret, 3 paint), or a slot of the temporary ones.
        static string Slot(string equipno)
        {
            return Temporary(equipno) ? "temporary" : equipno.Substring(0, 1);
        }
    }
}
