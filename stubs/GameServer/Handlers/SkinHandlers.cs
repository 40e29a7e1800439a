// Stand-in for the game server: the skin requests (SkinCaster). A skin (skinno, a row of `skin`) is bought from its
// `shop` row (productid = shop id; the price whose validTime is buytype: 1 dollar, 2 crystal; validTime 0 never ends,
// else it adds that many seconds) and used: one skin at a time; using the one in use takes it off.
using System.Collections.Generic;
using System.Text.Json;
using com.yd.server.app.crazytank.protocol;

namespace GameServer
{
    public partial class Account
    {
        public List<Skin> skins = new List<Skin>();
    }

    public class SkinHandlers
    {
        readonly Game game;

        public SkinHandlers(Game game)
        {
            this.game = game;
        }

        public void Register(Dictionary<Commands, Handler> logic)
        {
            logic[Commands.CMD_BUY_SKIN] = Buy;
            logic[Commands.CMD_USE_SKIN] = Use;
        }

        // CMD_BUY_SKIN -> SEV_BUY_SKIN
        void Buy(Session session, byte[] payload)
        {
            EquipHandlers.Answer<BuySkinRequest>(game, session, payload, Commands.SEV_BUY_SKIN, r => r.requestBase, rb => new BuySkinResponse { responseBase = rb },
                                                 (account, request, change) =>
            {
                JsonElement shop, price;
                if (request.@params == null || !game.Tables.TryRow("shop", request.@params.productid, out shop) ||
                    !EquipHandlers.Price(shop, request.@params.buytype, out price))
                {
                    return Messages.FAILED;
                }
                string skinno = Tables.Text(shop, "itemid");
                int validTime = price[0].GetInt32();
                Skin skin = account.skins.Find(s => s.skinno == skinno);
                if (skin != null && skin.lefttime == -1)
                {
                    return EquipHandlers.AT_LIMIT;
                }
                if (!EquipHandlers.Pay(game, account, EquipHandlers.Currency(price[2].GetInt32()), price[1].GetInt32(), change))
                {
                    return EquipHandlers.NOT_ENOUGH;
                }
                if (skin == null)
                {
                    skin = new Skin { id = account.id + "_s" + skinno, skinno = skinno };
                    account.skins.Add(skin);
                }
                skin.lefttime = EquipHandlers.EndTime(skin.lefttime, validTime);
                change.skin.Add(skin);
                Quests.Count(game, account, "buy", 1, change);
                return Messages.OK;
            });
        }

        // CMD_USE_SKIN -> SEV_USE_SKIN
        void Use(Session session, byte[] payload)
        {
            EquipHandlers.Answer<UseSkinRequest>(game, session, payload, Commands.SEV_USE_SKIN, r => r.requestBase, rb => new UseSkinResponse { responseBase = rb },
                                                 (account, request, change) =>
            {
                Skin skin = request.@params != null ? account.skins.Find(s => s.id == request.@params.skinid) : null;
                if (skin == null || (skin.lefttime != -1 && skin.lefttime <= EquipHandlers.Now()))
                {
                    return Messages.FAILED;
                }
                if (skin.used == 1)
                {
                    skin.used = 0;
                }
                else
                {
                    foreach (Skin other in account.skins.FindAll(s => s.used == 1))
                    {
                        other.used = 0;
                        change.skin.Add(other);
                    }
                    skin.used = 1;
                }
                change.skin.Add(skin);
                return Messages.OK;
            });
        }
    }
}
