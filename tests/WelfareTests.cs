// Sign-in and welfare, activities, the chest: from the garage, through the game's windows, Lua parts and the server.
using System;
using System.IO;
using System.Text.Json.Nodes;
using Host;
using UnityEngine;
using Xunit;

public class WelfareTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel/";
    const string Reward = "UIRoot/Canvas/WT_TIP/GetItemWindow";

    // A new player in the garage with the sign-in window open: it opens at garage entry, or, when the entry shows the
    // server's welcome notice instead, from the garage's sign-in button once that is closed; with the message an entry
    // popup may have left closed (the error paths show theirs).
    internal static GameStart Start(params string[] serverArgs)
    {
        GameStart game = GameStart.ToGarage(serverArgs);
        game.RunUntil(() => GameStart.Window("SignInMixWindow") != null || GameStart.Window("ShowSysNoticeContent") != null);
        if (GameStart.Window("ShowSysNoticeContent") != null)
        {
            game.Call("UIRoot/Canvas/WT_WINDOW/ShowSysNoticeContent", "CloseWindow");
            game.Call(Garage, "OpenSigninBigWindow");
        }
        Assert.True(game.RunUntil(() => GameStart.Window("SignInMixWindow") != null), game.Screen());
        UIManager.UIMCloseWindow("InformWindow");
        return game;
    }

    // The data tables less something (a JSON path of keys), for the server of one test.
    static string TablesWithout(string table, string row, string field = null, object value = null)
    {
        JsonNode data = JsonNode.Parse(File.ReadAllText(GameServer.Tables.DefaultFile()));
        if (field == null)
        {
            data[table].AsObject().Remove(row);
        }
        else
        {
            data[table][row][field] = JsonValue.Create(value);
        }
        string tables = Path.Combine(Path.GetTempPath(), "i21-" + table + "-" + row + ".json");
        File.WriteAllText(tables, data.ToJsonString());
        return tables;
    }

    static void TakeReward(GameStart game)
    {
        Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
        game.Call(Reward, "MakeSure");
    }

    [Fact]
    public void TheDaysSignInOnGarageEntryGivesItsRewardOnce()
    {
        using (GameStart game = GameStart.ToGarage("--tables", TablesWithout("notice", "1")))
        {
            int keys = DateTime.UtcNow.Day % 7 == 0 ? 2 : 1;
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            string screen = game.Screen();
            Assert.Contains("Days signed this month: 1", screen);
            Assert.Contains("itemNameCount \"x" + keys + "\"", screen);
            game.Call(Reward, "MakeSure");

            game.Click("UIRoot/Canvas/WT_WINDOW/SignInMixWindow/TapCacheWindowParent/SignPart(Clone)/SignInBtn", 2f);
            Player.instance.activeHandle.actSignRequest(0);
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"You have already signed in for that day.\"")), game.Screen());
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
            TakeReward(game);
            game.Call("UIRoot/Canvas/WT_WINDOW/SignInMixWindow", "ReturnBtn");
            game.Call(Garage + "luapart/activeicon2", "OnSelectItem");
            string day = "UIRoot/Canvas/WT_WINDOW/SignInMixWindow/TapCacheWindowParent/SignInDayPart(Clone)/scroll/days/SignInDayItem&0/signinBtn";
            Assert.Contains("signinText \"Claim\"", game.Screen());
            game.Click(day);
            TakeReward(game);
            Assert.Equal(1300, Player.instance.eccHandle.eccGetValue("dollar"));
            Assert.Contains("signinText \"Claimed\"", game.Screen());
            game.Click(day, 2f);
            Assert.Null(GameStart.Window("GetItemWindow"));
            Assert.Equal(1300, Player.instance.eccHandle.eccGetValue("dollar"));
        }
    }

    [Fact]
    public void AnActivitysCommonRewardIsTakenOnceAndItsChestOpensInTimeOrWithAKey()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            game.Call("UIRoot/Canvas/WT_WINDOW/SignInMixWindow", "ReturnBtn");
            Assert.Contains("name \"Level Gifts: claim\"", game.Screen());
            game.Call(Garage + "luapart/activeicon3", "OnSelectItem");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            Assert.Contains("itemNameCount \"x20\"", game.Screen());
            game.Call(Reward, "MakeSure");
            Assert.Contains("name \"Level Gifts\"", game.Screen());
            game.Call(Garage + "luapart/activeicon3", "OnSelectItem", 2f);
            Assert.Equal(120, Player.instance.eccHandle.eccGetValue("crystal"));

            Assert.Contains("chest \"Supply Chest: tap to unlock (01:00)\"", game.Screen());
            game.Call(Garage + "boxluapart", "OnSelectItem");
            Assert.True(game.RunUntil(() => game.Screen().Contains("tap to open now with 1 key")), game.Screen());
            game.Call(Garage + "boxluapart", "OnSelectItem");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            Assert.Contains("itemNameCount \"x500\"", game.Screen());
            Assert.Contains("chest \"No chest\"", game.Screen());
        }
    }

    [Fact]
    public void TheMonthSignInCountsItsDaysAndSignsAPastDayForCrystal()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            ActiveCaster active = Player.instance.activeHandle;
            int today = DateTime.UtcNow.Day;
            Assert.Equal(today, active.SignInMonthToday);
            Assert.Equal(new[] { today }, active.SignInMonthHasDone);
            Assert.Equal(3, active.ReSignInMonth);
            Assert.Equal(100f, ActiveCaster.ActiveLuaWrapper.actGetEquipLvUpDisCount("1001"));

            int past = today > 1 ? today - 1 : today + 1;
            active.actSignRequest(past);
            game.RunUntil(() => active.SignInMonthHasDone.Count > 1 || GameStart.Window("InformWindow") != null);
            if (today > 1)
            {
                Assert.Equal(new[] { today, past }, active.SignInMonthHasDone);
                Assert.Equal(2, active.ReSignInMonth);
                Assert.Equal(90, Player.instance.eccHandle.eccGetValue("crystal"));
            }
            else
            {
                Assert.Equal(new[] { today }, active.SignInMonthHasDone);
                Assert.Equal(100, Player.instance.eccHandle.eccGetValue("crystal"));
            }
        }
    }

    [Fact]
    public void ARunningDiscountActivityLowersLevelUpAndSpeedUpCosts()
    {
        using (GameStart game = Start("--tables", TablesWithout("active", "discount_lvup", "start", 0)))
        {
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
            game.Call(Garage, "Set");
            game.Call("UIRoot/Canvas/WT_WINDOW/SetMaxWindow", "openGiftExchargeWindow");
            string code = "UIRoot/Canvas/WT_WINDOW/GiftExchargeWindow/";
            game.Type(code + "ipf", "welcome");
            game.Click(code + "sendBtn");
            string[] codes = { "welcome", "nocode", null };
            string[] said = { "The code's reward is yours.", "You have already used this code.", "This code is not valid." };
            for (int i = 0; i < said.Length; i++)
            {
                Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"" + said[i] + "\"")), said[i] + "\n" + game.Screen());
                game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
                game.RunUntil(() => GameStart.Window("InformWindow") == null);
                if (codes[i] != null)
                {
                    Player.instance.activeHandle.actGetPlatformCodeRewardRequest(codes[i]);
                }
            }
            game.Call(Garage + "luapart/activeicon3", "OnSelectItem");
            Assert.True(game.RunUntil(() => game.Screen().Contains("DD \"220\"")), game.Screen());
        }
    }

    // Takes the day's sign-in reward and closes the sign-in window, then the garage's entry popups that follow it (the
    // season's end near its end...), each closed as the next follows it.
    static void CloseSignIn(GameStart game)
    {
        TakeReward(game);
        game.Call("UIRoot/Canvas/WT_WINDOW/SignInMixWindow", "ReturnBtn");
        for (int i = 0; i < 5 && UIManager.getCurWindowCount() > 0; i++)
        {
            UIManager.UIMCloseWindow();
            game.Run(1f);
        }
    }

    // The sign-in window's tab of an activity.
    static void SelectTab(string activeno)
    {
        Array.Find(GameStart.Window("SignInMixWindow").GetComponentsInChildren<SignInMixTapItem>(), t => t.curid == activeno).SelectTap();
    }

    [Fact]
    public void AWeekCardBoughtInTheRechargeWindowGivesItsDailyDiamondsOnce()
    {
        using (GameStart game = Start())
        {
            CloseSignIn(game);
            game.Call(Garage, "OnClickBuyDD");
            game.Click("UIRoot/Canvas/WT_WINDOW/RechargeWindow/TopTipIcon2");
            string pack = "UIRoot/Canvas/WT_WINDOW/RechargeWindow/ItemPanelObj/RechargeItemShop&2";
            Assert.Contains("NameText \"Week Card\"", game.Screen());
            ActiveCaster active = Player.instance.activeHandle;
            try
            {
                AndroidSdk.Pay = ShopTests.PayOrder;
                game.Call(pack, "BuyMethod");
                Assert.True(game.RunUntil(() => active.getCardIson("weekcard")), game.Screen());
                TakeReward(game);
            }
            finally
            {
                AndroidSdk.Pay = null;
            }
            Assert.Equal(CardRewardItemType.canget, active.GetCardCurType("weekcard", 1));

            active.actGetWeekCardRewardRequest("weekcard");
            Assert.True(game.RunUntil(() => game.Screen().Contains("itemNameCount \"x20\"")), game.Screen());
            game.Call(Reward, "MakeSure");
            Assert.Equal(CardRewardItemType.hasget, active.GetCardCurType("weekcard", 1));
            active.actGetWeekCardRewardRequest("weekcard");
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"You have already claimed today's card reward.\"")), game.Screen());
            Assert.Equal(120, Player.instance.eccHandle.eccGetValue("crystal"));
        }
    }

    [Fact]
    public void TheGaragesWheelSpinsToAPrizeThenWaitsForTheNextOnlineTime()
    {
        using (GameStart game = Start())
        {
            CloseSignIn(game);
            game.Call(Garage, "OpenTurnTable");
            string wheel = "UIRoot/Canvas/WT_WINDOW/TurntableWindow/";
            Assert.Contains("Des \"3/3\"", game.Screen());
            game.Click(wheel + "CanPlayBtn");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            string screen = game.Screen();
            Assert.Contains("Des \"2/3\"", screen);
            Assert.Contains("timetext \"9:", screen);
            Assert.Matches("itemNameCount \"[x\u00d7](100|5|300|1|10|500)\"", screen);
            game.Call(Reward, "MakeSure");

            Player.instance.activeHandle.actGetDayOnlineRewardRequest();
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"The wheel is not ready yet.\"")), game.Screen());
            Assert.Equal(1, Player.instance.activeHandle.HasGetOnlineCount);
        }
    }

    [Fact]
    public void ASpendingTiersRewardIsTakenOnceItsDiamondsAreSpent()
    {
        using (GameStart game = Start())
        {
            TakeReward(game);
            Player.instance.itmHandle.sevBuyItemRequest("s_4002", 3, 20, true);
            Assert.True(game.RunUntil(() => Player.instance.eccHandle.eccGetValue("crystal") == 40), game.Screen());
            SelectTab("costcrystal");
            string tier = "UIRoot/Canvas/WT_WINDOW/SignInMixWindow/TapCacheWindowParent/DDRewardPart(Clone)/scroll/itemPanel/DDRewardItem&";
            Assert.Contains("sliderTxL \"60\"", game.Screen());
            Assert.Contains("notgetBtnObj \"Spend more\"", game.Screen());
            game.Click(tier + "0/getBtnObj");
            TakeReward(game);
            Assert.Contains("gettedBtnObj \"Claimed\"", game.Screen());
            Assert.Equal(2000, Player.instance.eccHandle.eccGetValue("dollar"));

            Player.instance.activeHandle.actGetTotalCostRewardRequest("costcrystal", 0);
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"You have already claimed this reward.\"")), game.Screen());
            Assert.Equal(2000, Player.instance.eccHandle.eccGetValue("dollar"));
        }
    }
}
