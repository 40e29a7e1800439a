// The shop, power, recharge and VIP, from the garage through the game's own code and the stand-in server: what a buy
// costs and gives, power coming back with time, a pack paid (only by the test's own call: the store stand-in pays
// nothing) and the VIP gift it opens, and the refusals the client shows.
using Host;
using Xunit;

public class ShopTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Windows = "UIRoot/Canvas/WT_WINDOW/";
    const string Vip = "UIRoot/Canvas/WT_WINDOW/OpenVipMaxWindow";

    // The store's payment of the order on its pay screen, as the store would tell the game server.
    internal static bool PayOrder(string payJson)
    {
        return GameServer.RechargeHandlers.Paid((string)SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(payJson)["orderId"]);
    }

    [Fact]
    public void AnItemBoughtInTheShopIsGotForItsPriceAndATooDearOneIsRefused()
    {
        using (GameStart game = GameStart.ToGarage("--crystal", "10"))
        {
            game.Click(Garage + "/shopBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/TopTipIcon3");
            Assert.Contains("itemName \"Repair Kit\"", game.Screen());

            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/itemPanel/ShopItem&0/buybutton");
            game.Shows("DollorLabel \"500\"");
            game.Shows("GetItemWindow");
            Assert.Contains("itemNameCount \"×1\"", game.Screen());

            // 20 diamonds for the smoke screen, with 10: the game offers to get more instead of asking the server.
            game.Dismiss();
            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/itemPanel/ShopItem&1/buybutton");
            Assert.Contains("InformText \"Not enough diamonds. Get more?\"", game.Screen());
            // Asked all the same, the server refuses and nothing changes.
            game.Dismiss();
            Player.instance.itmHandle.sevBuyItemRequest("4002", 1, 20, true);
            game.Shows("Not enough coins or diamonds.");
            Assert.Contains("DDLabel \"10\"", game.Screen());
            Assert.Null(Player.instance.itmHandle.itmGetItem("4002"));

            // The kit is in the battle items of the team window, before a fight.
            game.Dismiss();
            game.Click(Windows + "ShopMaxWindow/returnBtn");
            game.PressFight("FreeBtn");
            Assert.Contains("itemName \"Repair Kit×1\"", game.Screen());
            Assert.Equal("1", GameStart.Window("FormTeamWindow").GetComponentsInChildren<formTeamItem2>()[0].curCountTx.text);
        }
    }

    [Fact]
    public void ALimitedOfferSellsOutUntilTheOffersAreRefreshed()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            const string Crate = "UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/itemPanel/ShopItem&0/buybutton";
            game.Dismiss();
            game.Click(Garage + "/shopBtn");
            Assert.Contains("itemName \"Supply Crate\"", game.Screen());
            Assert.Contains("limitTx \"0/2\"", game.Screen());
            // The supply crate: 2 at most, 50 diamonds at 80%; its reward is 1000 coins and 2 repair kits.
            for (int bought = 1; bought <= 2; bought++)
            {
                game.Click(Crate);
                string diamonds = "DDLabel \"" + (100 - 40 * bought) + "\"";
                game.Shows(diamonds);
                game.Shows("limitTx \"" + bought + "/2\"");
                Assert.Equal(bought, Player.instance.activeHandle.getHasCount("l_4201"));
            }
            Assert.Contains("DollorLabel \"3000\"", game.Screen());
            Assert.Equal(4, Player.instance.itmHandle.itmGetItem("4001").total);

            // Sold out: the card says so, and the server refuses a buy all the same.
            game.Click(Crate);
            Assert.Contains("InformText \"This offer is sold out.\"", game.Screen());
            game.Dismiss();
            Player.instance.itmHandle.sevBuyLimitRequest("l_4201");
            game.Shows("This offer is sold out.");
            game.Dismiss();

            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/refreshBtn");
            Assert.Contains("Refresh the limited offers for 20 diamonds?", game.Screen());
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            game.Shows("DDLabel \"0\"");
            game.Shows("limitTx \"0/2\"");
            Player.instance.itmHandle.sevBuyLimitRequest("l_4201");
            game.Shows("Not enough currency for this offer.");
        }
    }

    [Fact]
    public void ADiamondBuyOnTheOfferTabKeepsTheOffersShown()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Dismiss();
            game.Click(Garage + "/shopBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/TopTipIcon3");
            // The diamonds spent count in the spending event, whose update comes back with the smoke screen.
            game.Click("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/itemPanel/ShopItem&1/buybutton");
            game.Shows("DDLabel \"80\"");
            game.Shows("GetItemWindow");
            Assert.DoesNotContain("itemName \"Supply Crate\"", game.Screen());
            Assert.Contains("itemName \"Smoke Screen\"", game.Screen());
        }
    }

    [Fact]
    public void PowerComesBackWithTimeIsBoughtForDiamondsAndNotWhenFull()
    {
        using (GameStart game = GameStart.ToGarage("--power", "5"))
        {
            try
            {
                Assert.Contains("MorePowersText \"5/10\"", game.Screen());
                game.Click(Garage + "/powerBtn");
                Assert.Matches("TimeText \"0[45]:[0-9][0-9]\"", game.Screen());

                // Five minutes pass (on the server's clock and the device's): a point comes back.
                GameServer.Session.Ahead += 300000;
                Player.instance.severTime += 300000;
                game.Shows("MorePowersText \"6/10\"", 10f);

                Assert.Contains("UseMoneyCount \"60\"", game.Screen());
                game.Click("UIRoot/Canvas/WT_WINDOW/BuyPowerMaxWindow/buyBtnTrans");
                game.Shows("MorePowersText \"16/10\"");
                Assert.Contains("DDLabel \"40\"", game.Screen());
                Assert.Contains("canButCount \"Bought today: 1/5\"", game.Screen());

                // Full, the server sells no power.
                game.Dismiss();
                Player.instance.powerHandle.PorBuyPowerRequest();
                game.Shows("Your power is full.");
                Assert.Contains("DDLabel \"40\"", game.Screen());
            }
            finally
            {
                GameServer.Session.Ahead = 0;
            }
        }
    }

    [Fact]
    public void APackTheStoreIsNotPaidForChangesNothingAndAPaidOneIsAdded()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            // A coin button opens the coin packs, a diamond button the diamond packs.
            game.Click(Garage + "/UITop/CoinPartTrans");
            Assert.Contains("DesText \"5000\"", game.Screen());
            game.Click(Windows + "RechargeWindow/returnBtn");
            game.Click(Garage + "/buyDDBtn");
            Assert.Contains("DesText \"300\"", game.Screen());
            Assert.DoesNotContain("DesText \"5000\"", game.Screen());
            Assert.Contains("Price \"$4.99\"", game.Screen());
            const string Pack = "UIRoot/Canvas/WT_WINDOW/RechargeWindow/ItemPanelObj/RechargeItemShop&1/buyBtn";

            // The store stand-in's pay screen: the player pays nothing.
            game.Click(Pack, 2f);
            Assert.Contains("DDLabel \"100\"", game.Screen());
            try
            {
                AndroidSdk.Pay = PayOrder;
                game.Click(Pack);
                game.Shows("GetItemWindow");
            }
            finally
            {
                AndroidSdk.Pay = null;
            }
            // 300 diamonds and 30 more: the paid pack only.
            Assert.Contains("DDLabel \"430\"", game.Screen());
            Assert.Contains("itemNameCount \"x330\"", game.Screen());
        }
    }

    [Fact]
    public void APackPaidMakesAVipWhoTakesTheLevelGiftOnce()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            try
            {
                game.Click(Garage + "/vipBtn");
                Assert.Contains("HasOpenTex \"You are not a VIP yet\"", game.Screen());
                // The recharge opens on the diamond packs.
                game.Click(Vip + "/openVipBtn");
                AndroidSdk.Pay = PayOrder;
                game.Click("UIRoot/Canvas/WT_WINDOW/RechargeMaxWindow/ItemPanelObj/RechargeItemShop&0/buyBtn");
                game.Shows("DDLabel \"160\"");
            }
            finally
            {
                AndroidSdk.Pay = null;
            }
            Assert.Equal(1, Player.instance.user.vip);
            Assert.Equal(12, Player.instance.user.powerlimit);

            UIManager.UIMCloseWindow("GetItemWindow");
            game.Click(Windows + "RechargeMaxWindow/returnBtn");
            game.Click(Vip + "/returnBtn");
            game.Click(Garage + "/vipBtn");
            Assert.Contains("HasOpenTex \"You are a VIP\"", game.Screen());
            game.Click(Vip + "/vipDesItems/OpenVipDesItem&0/VipBagUnGetObj");
            game.Shows("DDLabel \"210\"");
            game.Shows("GetItemWindow");
            Assert.Equal(3, Player.instance.itmHandle.itmGetItem("4002").total);

            // Asked again, the gift is not given twice.
            game.Dismiss();
            Player.instance.socHandle.sevGetVipRewardRequest(1);
            game.Shows("This gift was taken already.");
            Assert.Contains("DDLabel \"210\"", game.Screen());

            // The gift of a level not reached shows what it holds.
            game.Dismiss();
            game.Click(Vip + "/vipDesItems/OpenVipDesItem&1/VipBagLockObj");
            Assert.Contains("titleTxt \"VIP 2 gift\"", game.Screen());
            Assert.Contains("value \"x150\"", game.Screen());
        }
    }

    [Fact]
    public void ThePowerTipBeforeAFightOffersPowerOrTheFightAllTheSame()
    {
        using (GameStart game = GameStart.ToGarage("--power", "0"))
        {
            game.PressFight("FreeBtn");
            Assert.Null(GameStart.Window("FormTeamWindow"));
            Assert.Contains("TipText \"Not enough power for this battle.", game.Screen());
            game.Click(Windows + "PowerTipWindow/FightBtn");
            Assert.Null(GameStart.Window("PowerTipWindow"));
            game.Shows("You have too little power for this battle.");

            game.Dismiss();
            game.PressFight("FreeBtn");
            game.Click(Windows + "PowerTipWindow/BuyPowerBtn");
            Assert.Null(GameStart.Window("PowerTipWindow"));
            Assert.Contains("canButCount \"Bought today: 0/5\"", game.Screen());
        }
    }
}
