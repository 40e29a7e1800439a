// The garage hub: each garage button opens its window, and LuaUIManager opens windows by name.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GarageHubTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";

    // The buttons of GaragePanel and of its top bar UITop: the button, the window it opens, the class that serves it.
    static readonly string[][] Buttons =
    {
        new[] { "/questBtn", "QuestMaxWindow", "QuestMaxWindow" },
        new[] { "/achieveBtn", "AchievementMaxWindow", "AchievementMaxWindow" },
        new[] { "/chatBtn", "ChatWindow", "ChatWindow" },
        new[] { "/chat1Obj", "ChatWindow", "ChatWindow" },
        new[] { "/friendBtn", "FriendWindow", "FriendWindow" },
        new[] { "/powerBtn", "BuyPowerMaxWindow", "BuyPowerWindow" },
        new[] { "/highLadderBtn", "HighLadderWindow", "HighLadderWindow" },
        new[] { "/setBtnTrans", "SetMaxWindow", "SetWindow" },
        new[] { "/battleBtnTrans", "ModMaxWindow", "ModMaxWindow" },
        new[] { "/shopBtn", "ShopMaxWindow", "ShopPanel" },
        new[] { "/legionBtn", "LegionMaxWindow", "LegionMaxWindow" },
        new[] { "/userInfoBtn", "UserInfoMaxWindow", "UserinfoWindow" },
        new[] { "/buyDDBtn", "RechargeWindow", "RechargeWindow" },
        new[] { "/buyCoinBtn", "RechargeWindow", "RechargeWindow" },
        new[] { "/sendBugBtn", "SendBugWindow", "SendBugWindow" },
        new[] { "/technologyBtnTrans", "LevelUpMaxWindow", "LevelUpWindow" },
        new[] { "/mailBtnTrans", "MailMaxWindow", "MessageOrMailWindow" },
        new[] { "/deviceBtnTrans", "DeviceWindow", "DeviceWindow" },
        new[] { "/signInBtn", "SignInMixWindow", "SignInMixWindow" },
        new[] { "/rankBtnTrans", "RankMaxWindow", "RankPanel" },
        new[] { "/turntableobj", "TurntableWindow", "TurntableWindow" },
        new[] { "/vipBtn", "OpenVipMaxWindow", "OpenVipMaxWindow" },
        new[] { "/LinkFBPart", "InformWindow", "InformWindow" },
        new[] { "/UITop/vipBtn", "OpenVipMaxWindow", "OpenVipMaxWindow" },
        new[] { "/UITop/powerBtn", "BuyPowerMaxWindow", "BuyPowerWindow" },
        new[] { "/UITop/DDPartTrans", "RechargeWindow", "RechargeWindow" },
        new[] { "/UITop/CoinPartTrans", "RechargeWindow", "RechargeWindow" },
        new[] { "/UITop/userInfoBtn", "UserInfoWindow", "UserinfoWindow" },
    };

    [Fact]
    public void EachGarageButtonOpensItsWindowWhichThenCloses()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            // The entry popups, each closed as the next follows it.
            for (int i = 0; i < 5 && UIManager.getCurWindowCount() > 0; i++)
            {
                UIManager.UIMCloseWindow();
                game.Run(1f);
            }
            foreach (string[] button in Buttons)
            {
                game.Click(Garage + button[0], 2f);
                GameObject window = GameStart.Window(button[1]);
                Assert.True(window != null && window.GetComponent(typeof(Window).Assembly.GetType(button[2])) != null, button[0] + " -> " + button[1] + "\n" + game.Screen());
                UIManager.UIMCloseWindow(button[1]);
                game.Run(1f);
                Assert.True(GameStart.Window(button[1]) == null, button[1] + " stays open");
            }

            // The driver button passes its place.
            game.Click(Garage + "/driverBtnTrans", 2f);
            Assert.NotNull(GameStart.Window("DriverMaxWindow"));
        }
    }

    [Fact]
    public void LuaOpenOfACSharpServedNameOpensItWithItsParameters()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            Dictionary<string, int> items = new Dictionary<string, int> { { "dollar", 25 } };
            LuaFramework.Util.CallMethodP("LuaUIManager.Open", "GetItemWindow",
                new Dictionary<string, object> { { "itemDic", items }, { "callback", null }, { "title", "Spoils" } }, null, null, null, null);
            game.Run(1f);

            GameObject window = GameStart.Window("GetItemWindow");
            Assert.True(window != null && window.GetComponent<GetItemsWindow>() != null, game.Screen());
            Assert.Contains("TitleTxt \"Spoils\"", game.Screen());

            LuaFramework.Util.CallMethodP("LuaUIManager.Open", "GarageTankTree", null, null, null, null, null);
            game.Run(1f);
            Assert.NotNull(GameStart.Window("GarageTankTree").GetComponent<LuaFramework.LuaWindow>());
        }
    }
}
