// Sign-in and welfare, activities, the chest: from the garage, through the game's windows, Lua parts and the server.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Host;
using Xunit;

public class WelfareTests
{
    /// <summary>
    /// Garage and Mix end in a slash so a child's name can be appended directly, while Reward is
    /// the full path of the reward window's confirm button.
    /// </summary>
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel/";
    const string Reward = "UIRoot/Canvas/WT_TIP/GetItemWindow/confirmBtnTrans";
    const string Mix = "UIRoot/Canvas/WT_WINDOW/SignInMixWindow/";

    // A new player in the garage with the sign-in window open: it opens at garage entry, or, when the entry shows the
    // server's welcome notice instead, from the garage's sign-in button once that is closed; with the message an entry
    // popup may have left closed (the error paths show theirs).
    internal static GameStart Start(params string[] serverArgs)
    {
        // serverArgs go straight to the server, so a test can swap in other tables with
        // "--tables".
        GameStart game = GameStart.ToGarage(serverArgs);
        // The result is not checked here: if neither window comes, the assert below fails with the
        // screen.
        game.RunUntil(() => GameStart.Window("SignInMixWindow") != null || GameStart.Window("ShowSysNoticeContent") != null);
        // The welcome notice takes the entry's place, so the sign-in window has to be opened by
        // hand once the notice is closed.
        if (GameStart.Window("ShowSysNoticeContent") != null)
        {
            game.Click("UIRoot/Canvas/WT_WINDOW/ShowSysNoticeContent/CloseBtn");
            game.Click(Garage + "signInBtn");
        }
        Assert.True(game.RunUntil(() => GameStart.Window("SignInMixWindow") != null), game.Screen());
        // Whatever message an entry popup left is closed, so a later Shows or Screen sees only
        // what the test itself causes.
        UIManager.UIMCloseWindow("InformWindow");
        return game;
    }

    // The data tables less something (a JSON path of keys), for the server of one test.
    static string TablesWithout(string table, string row, string field = null, object value = null)
    {
        // A fresh copy of the default tables is read on each call, so one test's change never
        // reaches another's file.
        JsonNode data = JsonNode.Parse(File.ReadAllText(GameServer.Tables.DefaultFile()));
        // With no field the whole row goes: TablesWithout("notice", "1") drops row "1" of the
        // notice table.
        if (field == null)
        {
            data[table].AsObject().Remove(row);
        }
        else
        {
            // With a field the row stays and only that field is replaced: ("config",
            // "user.sign.add.limit", "value", 1) sets that row's value to 1.
            data[table][row][field] = JsonValue.Create(value);
        }
        // The name depends only on table and row, so a later call with the same pair writes over
        // the same file.
        string tables = Path.Combine(Path.GetTempPath(), "i21-" + table + "-" + row + ".json");
        File.WriteAllText(tables, data.ToJsonString());
        // The path is what the callers pass after "--tables".
        return tables;
    }

    static void TakeReward(GameStart game)
    {
        // The reward window can open a few frames after the click that earned it, so it is waited
        // for before its confirm is pressed.
        Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
        game.Click(Reward);
    }

    // A pack of the recharge window bought through the test's own payment, its reward taken once bought() holds.
    static void BuyPack(GameStart game, string pack, Func<bool> bought)
    {
        try
        {
            // The store's pay screen pays only while this hook is set; it is cleared in finally so
            // that a failed assert leaves no later test paying.
            AndroidSdk.Pay = ShopTests.PayOrder;
            game.Click(pack + "/buyBtn");
            // bought() is what the caller knows the purchase changes, such as a card being on or a
            // gold day above zero.
            Assert.True(game.RunUntil(bought), game.Screen());
            TakeReward(game);
        }
        finally
        {
            AndroidSdk.Pay = null;
        }
    }

    [Fact]
    public void TheDaysSignInOnGarageEntryGivesItsRewardOnce()
    {
        // This server's tables have no notice row "1".
        using (GameStart game = GameStart.ToGarage("--tables", TablesWithout("notice", "1")))
        {
            // The key reward is 2 on a day of the month divisible by 7 and 1 otherwise: on the
            // 14th, 14 % 7 == 0 gives 2, and on the 15th it gives 1.
            int keys = DateTime.UtcNow.Day % 7 == 0 ? 2 : 1;
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            string screen = game.Screen();
            Assert.Contains("Days signed this month: 1", screen);
            Assert.Contains("itemNameCount \"x" + keys + "\"", screen);
            game.Click(Reward);

            // The button is pressed again after the day is signed, and then the request goes to
            // the server directly with 0, which must be refused.
            game.Click(Mix + "TapCacheWindowParent/SignPart(Clone)/SignInBtn", 2f);
            Player.instance.activeHandle.actSignRequest(0);
            game.Shows("InformText \"You have already signed in for that day.\"");
            // After the refusal there is no reward window, the key count is still the first
            // reward's, and the month's total is still 1.
            Assert.Null(GameStart.Window("GetItemWindow"));
            Assert.Equal(keys, Player.instance.user.chestkey);
            Assert.Equal(1, Player.instance.activeHandle.HasSignInMonthTotle);
        }
    }

    [Fact]
    public void TheLoginDaysIconOpensItsTabWhoseDayIsClaimedOnce()
    {
        using (GameStart game = Start())
        {
            // The entry's sign-in reward is taken first so that the only reward window left to
            // wait for is the day's own.
            TakeReward(game);
            game.Click(Mix + "ReturnBtn");
            game.Click(Garage + "luapart/activeicon2");
            string day = Mix + "TapCacheWindowParent/SignInDayPart(Clone)/scroll/days/SignInDayItem&0/signinBtn";
            Assert.Contains("signinText \"Claim\"", game.Screen());
            game.Click(day);
            TakeReward(game);
            Assert.Equal(1300, Player.instance.eccHandle.eccGetValue("dollar"));
            Assert.Contains("signinText \"Claimed\"", game.Screen());
            // The second press of the same day gives no reward window, and the dollars stay at the
            // first claim's 1300.
            game.Click(day, 2f);
            Assert.Null(GameStart.Window("GetItemWindow"));
            Assert.Equal(1300, Player.instance.eccHandle.eccGetValue("dollar"));
        }
    }

    [Fact]
    public void AnActivitysCommonRewardIsTakenOnceAndItsChestOpensWithAKey()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            game.Click(Mix + "ReturnBtn");
            Assert.Contains("name \"Level Gifts: claim\"", game.Screen());
            // The level gift is the reward of the activity icon, whose name loses ": claim" once
            // it is taken.
            game.Click(Garage + "luapart/activeicon3");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            Assert.Contains("itemNameCount \"x20\"", game.Screen());
            game.Click(Reward);
            Assert.Contains("name \"Level Gifts\"", game.Screen());
            // A second press, given 2 s, changes nothing: the crystal stays at 120.
            game.Click(Garage + "luapart/activeicon3", 2f);
            Assert.Equal(120, Player.instance.eccHandle.eccGetValue("crystal"));

            Assert.Contains("chest \"Supply Chest: tap to unlock (01:00)\"", game.Screen());
            // The first tap unlocks the chest and the second opens it now with one key, giving 500
            // and leaving no chest.
            game.Click(Garage + "boxluapart");
            game.Shows("tap to open now with 1 key");
            game.Click(Garage + "boxluapart");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            Assert.Contains("itemNameCount \"x500\"", game.Screen());
            Assert.Contains("chest \"No chest\"", game.Screen());
        }
    }

    // A past day's button asks its cost and, confirmed, signs that day for crystal, once a month here: another past day
    // then says none are left.
    [Fact]
    public void TheMonthSignInCountsItsDaysAndSignsAPastDayForCrystalAsAsked()
    {
        // The make-up sign-in limit of this server is set to 1, so one past day can be signed this
        // month.
        using (GameStart game = Start("--tables", TablesWithout("config", "user.sign.add.limit", "value", "1")))
        {
            TakeReward(game);
            ActiveCaster active = Player.instance.activeHandle;
            int today = DateTime.UtcNow.Day;
            Assert.Equal(today, active.SignInMonthToday);
            Assert.Equal(new[] { today }, active.SignInMonthHasDone);
            Assert.Equal(1, active.ReSignInMonth);
            // With no discount activity running the factor is 100; the discount test below gets 80
            // for the same item.
            Assert.Equal(100f, ActiveCaster.ActiveLuaWrapper.actGetEquipLvUpDisCount("1001"));

            string days = Mix + "TapCacheWindowParent/SignPart(Clone)/scroll/DaysParent/day";
            // The past day is yesterday's number, so on the 1st no past day exists and both
            // make-up blocks are skipped; on the 2nd only the first runs.
            int past = today - 1;
            if (past >= 1)
            {
                game.Click(days + past + "/ResignInPart");
                game.Shows("InformText \"Sign in for this missed day for 10 diamonds?\"");
                game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
                Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
                // The make-up day's keys follow the same rule as today's: with today the 8th, past
                // is 7 and the reward is x2.
                Assert.Contains("itemNameCount \"x" + (past % 7 == 0 ? 2 : 1) + "\"", game.Screen());
                game.Click(Reward);
                Assert.Equal(new[] { today, past }, active.SignInMonthHasDone);
                Assert.Contains("CanReSignInDays \"Make-up sign-ins left: 0\"", game.Screen());
                // The confirmed make-up day took its 10 diamonds.
                Assert.Equal(90, Player.instance.eccHandle.eccGetValue("crystal"));
            }
            // A second past day exists only from the 3rd on; with the one make-up used, it is
            // refused and the diamonds stay at 90.
            if (past >= 2)
            {
                game.Click(days + (past - 1) + "/ResignInPart");
                game.Shows("InformText \"No make-up sign-ins left this month.\"");
                Assert.Equal(90, Player.instance.eccHandle.eccGetValue("crystal"));
            }
        }
    }

    [Fact]
    public void ARunningDiscountActivityLowersLevelUpAndSpeedUpCosts()
    {
        // With the activity's start set to 0 it counts as running for this server.
        using (GameStart game = Start("--tables", TablesWithout("active", "discount_lvup", "start", 0)))
        {
            // Level-ups cost 80% and speed-ups 50%, for equipment and drivers alike, against 100
            // with no activity.
            Assert.Equal(80f, ActiveCaster.ActiveLuaWrapper.actGetEquipLvUpDisCount("1001"));
            Assert.Equal(50f, ActiveCaster.ActiveLuaWrapper.actGetEquipSpeedDisCount("2001"));
            Assert.Equal(80f, ActiveCaster.ActiveLuaWrapper.actGetDriverLvUpDisCount("d1"));
            Assert.Equal(50f, ActiveCaster.ActiveLuaWrapper.actGetDriverSpeedDisCount("d1"));
        }
    }

    [Fact]
    public void AGiftCodeGivesItsRewardOnceAndAWrongCodeIsRefused()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            game.Click(Garage + "setBtnTrans");
            game.Click("UIRoot/Canvas/WT_WINDOW/SetMaxWindow/CDkeyBtn");
            string code = "UIRoot/Canvas/WT_WINDOW/GiftExchargeWindow/";
            // The same code is sent twice and then an unknown one, paired by index with the
            // message each must bring.
            string[] codes = { "welcome", "welcome", "nocode" };
            string[] said = { "The code's reward is yours.", "You have already used this code.", "This code is not valid." };
            for (int i = 0; i < said.Length; i++)
            {
                game.Type(code + "ipf", codes[i]);
                game.Click(code + "sendBtn");
                game.Shows("InformText \"" + said[i] + "\"");
                // The code's diamonds show as it is taken, once.
                game.Shows("DD \"200\"");
                game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
                // The result is not checked; the next round's Type needs the message closed.
                game.RunUntil(() => GameStart.Window("InformWindow") == null);
            }
            // One code's 200 diamonds in all.
            Assert.Equal(200, Player.instance.eccHandle.eccGetValue("crystal"));
        }
    }

    [Fact]
    public void AWeekCardBoughtInTheRechargeWindowGivesItsDailyDiamondsOnce()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "buyDDBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/RechargeWindow/TopTipIcon2");
            string pack = "UIRoot/Canvas/WT_WINDOW/RechargeWindow/ItemPanelObj/RechargeItemShop&2";
            Assert.Contains("NameText \"Week Card\"", game.Screen());
            ActiveCaster active = Player.instance.activeHandle;
            // The top bar's keys against the server's limit, which grows with the VIP level the card's VIP points reach
            // (2: the table's 2 more keys), seen at the next sign-in.
            string keys = "ChestKeyText \"" + Player.instance.eccHandle.eccGetValue("chestkey") + "/";
            Assert.Contains(keys + "5\"", game.Screen());
            BuyPack(game, pack, () => active.getCardIson("weekcard"));
            // Day 1 of the card can be claimed once the card is on, and after the claim it is
            // marked as taken.
            Assert.Equal(CardRewardItemType.canget, active.GetCardCurType("weekcard", 1));

            active.actGetWeekCardRewardRequest("weekcard");
            game.Shows("itemNameCount \"x20\"");
            game.Click(Reward);
            Assert.Equal(CardRewardItemType.hasget, active.GetCardCurType("weekcard", 1));
            // Asked a second time the same day, the server refuses and the diamonds stay at 120.
            active.actGetWeekCardRewardRequest("weekcard");
            game.Shows("InformText \"You have already claimed today's card reward.\"");
            Assert.Equal(120, Player.instance.eccHandle.eccGetValue("crystal"));
            // The restart's sign-in is where the client reads the limit raised by the card's VIP
            // level.
            game.Restart();
            game.Shows(keys + "7\"");
        }
    }

    [Fact]
    public void TheGaragesWheelSpinsToAPrizeThenWaitsForTheNextOnlineTime()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "turntableobj");
            string wheel = "UIRoot/Canvas/WT_WINDOW/TurntableWindow/";
            // The count goes from 3/3 to 2/3 with one spin, and the timer shows the wait before
            // the next spin in minutes.
            Assert.Contains("Des \"3/3\"", game.Screen());
            game.Click(wheel + "CanPlayBtn");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            string screen = game.Screen();
            Assert.Contains("Des \"2/3\"", screen);
            Assert.Contains("timetext \"9:", screen);
            // The prize is random, so any of the wheel's amounts is accepted, with either an x or
            // a × before it.
            Assert.Matches("itemNameCount \"[x\u00d7](100|5|300|1|10|500)\"", screen);
            game.Click(Reward);

            // A spin asked at once is refused, and the count of spins taken stays 1.
            Player.instance.activeHandle.actGetDayOnlineRewardRequest();
            game.Shows("InformText \"The wheel is not ready yet.\"");
            Assert.Equal(1, Player.instance.activeHandle.HasGetOnlineCount);
        }
    }

    [Fact]
    public void ASpendingTiersRewardIsTakenOnceItsDiamondsAreSpent()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            // Three smoke screens at 20 spend 60 diamonds, which takes crystal to 40 and puts 60
            // on the tier slider.
            Player.instance.itmHandle.sevBuyItemRequest("4002", 3, 20, true);
            Assert.True(game.RunUntil(() => Player.instance.eccHandle.eccGetValue("crystal") == 40), game.Screen());
            game.Click(Mix + "tappanel/SignInMixTapItem&2");
            Assert.Contains("rewarddes \"x2000\"", game.Screen());
            game.Click(Mix + "tappanel/SignInMixTapItem&5");
            Assert.Contains("rewarddes \"x1000\"", game.Screen());
            TakeReward(game);
            // The window is closed and opened again so the tier tab shows the spending just made.
            game.Click(Mix + "ReturnBtn");
            game.Click(Garage + "signInBtn");
            game.Click(Mix + "tappanel/SignInMixTapItem&5");
            string tier = Mix + "TapCacheWindowParent/DDRewardPart(Clone)/scroll/itemPanel/DDRewardItem&";
            Assert.Contains("sliderTxL \"60\"", game.Screen());
            Assert.Contains("notgetBtnObj \"Spend more\"", game.Screen());
            // Tier 0 can be claimed, while a higher tier still says "Spend more".
            game.Click(tier + "0/getBtnObj");
            TakeReward(game);
            Assert.Contains("gettedBtnObj \"Claimed\"", game.Screen());
            Assert.Equal(2000, Player.instance.eccHandle.eccGetValue("dollar"));

            // Asked directly for the same tier, the server refuses and the dollars stay at 2000.
            Player.instance.activeHandle.actGetTotalCostRewardRequest("costcrystal", 0);
            game.Shows("InformText \"You have already claimed this reward.\"");
            Assert.Equal(2000, Player.instance.eccHandle.eccGetValue("dollar"));
        }
    }

    [Fact]
    public void TheDailyRefreshTimerFiresAgainAfterTheNextDay()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            int fired = 0;
            // fired counts the timer's events across both days; the listener is removed in
            // finally.
            Callback<string> count = (item) => fired++;
            Messenger.AddListener<string>(GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER.ToString(), count);
            try
            {
                // A day passes (on the server's clock and the device's): the daily timer fires and sets the next day's
                // time, which fires once another day has passed.
                const long Day = 24L * 3600 * 1000;
                // Both clocks move together, so the server's and the client's times stay a day
                // ahead in step.
                GameServer.Session.Ahead += Day;
                Player.instance.severTime += Day;
                Assert.True(game.RunUntil(() => fired >= 1, 10f), game.Screen());
                GameServer.Session.Ahead += Day;
                Player.instance.severTime += Day;
                // A second event proves the timer set the next day's time after the first.
                Assert.True(game.RunUntil(() => fired >= 2, 10f), "the next day's time was lost: fired " + fired);
            }
            finally
            {
                Messenger.RemoveListener<string>(GameEvents.EVT_TIME_NOTICE_SYSTEM_TIME_OVER.ToString(), count);
                // Ahead is reset so later tests run on the server's real clock.
                GameServer.Session.Ahead = 0;
            }
        }
    }

    // The gold factory bought and today's gold collected: the next day opens when the server's day ends (UTC midnight,
    // the quests' refresh time), not a day after the collection.
    [Fact]
    public void TheGoldFactorysNextDayOpensWhenTheServersDayEnds()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "buyDDBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/RechargeWindow/TopTipIcon2");
            // The gold factory counts as bought once CurGoldDay rises above zero.
            BuyPack(game, "UIRoot/Canvas/WT_WINDOW/RechargeWindow/ItemPanelObj/RechargeItemShop&3", () => Player.instance.activeHandle.CurGoldDay > 0);
            game.Click("UIRoot/Canvas/WT_WINDOW/RechargeWindow/returnBtn");
            game.Click(Garage + "signInBtn");
            game.Click(Mix + "tappanel/SignInMixTapItem&3");
            string gold = Mix + "TapCacheWindowParent/GoldPart(Clone)/";
            game.Click(gold + "cangetbtnobj");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            string screen = game.Screen();
            Match left = Regex.Match(screen, "nextopendes \"Day 2 opens in (\\d+):(\\d+):(\\d+)\"");
            Assert.True(left.Success, screen);
            // The shown h:m:s in seconds: 03:10:05 is 3 × 3600 + 10 × 60 + 5 = 11405.
            int shown = int.Parse(left.Groups[1].Value) * 3600 + int.Parse(left.Groups[2].Value) * 60 + int.Parse(left.Groups[3].Value);
            // The seconds left until the next UTC midnight: 3600 s into a day, (k + 1) × 86400 −
            // (k × 86400 + 3600) = 82800.
            long dayEnds = (DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400 + 1) * 86400 - DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // A margin of 120 s either way covers the time between the screen being read and this
            // clock.
            Assert.InRange(shown, dayEnds - 120, dayEnds + 120);
        }
    }
}
