// The garage hub: each garage button opens its window, and LuaUIManager opens windows by name.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GarageHubTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";

    // The buttons of GaragePanel and of its top bar UITop: the method each wires, the window it opens, the class that
    // serves it.
    static readonly string[][] Buttons =
    {
        new[] { "", "OpenQuestWindow", "QuestMaxWindow", "QuestMaxWindow" },
        new[] { "", "OpenAchieveWindow", "AchievementMaxWindow", "AchievementMaxWindow" },
        new[] { "", "openChatWindow", "ChatWindow", "ChatWindow" },
        new[] { "", "OpenChatLine", "ChatWindow", "ChatWindow" },
        new[] { "", "OpenFriendWindow", "FriendWindow", "FriendWindow" },
        new[] { "", "OpenBuyPowerWindow", "BuyPowerMaxWindow", "BuyPowerWindow" },
        new[] { "", "OpenHighLadderWindow", "HighLadderWindow", "HighLadderWindow" },
        new[] { "", "Set", "SetMaxWindow", "SetWindow" },
        new[] { "", "Fighting", "ModMaxWindow", "ModMaxWindow" },
        new[] { "", "OpenShopPanel", "ShopMaxWindow", "ShopPanel" },
        new[] { "", "OpenLegionPanel", "LegionMaxWindow", "LegionMaxWindow" },
        new[] { "", "OpenUserInforWindow", "UserInfoMaxWindow", "UserinfoWindow" },
        new[] { "", "OnClickBuyDD", "RechargeWindow", "RechargeWindow" },
        new[] { "", "OnClickBuyCoin", "RechargeWindow", "RechargeWindow" },
        new[] { "", "OpenSendBug", "SendBugWindow", "SendBugWindow" },
        new[] { "", "OpenLvUpWindow", "LevelUpMaxWindow", "LevelUpWindow" },
        new[] { "", "OpenMsgWindow", "MailMaxWindow", "MessageOrMailWindow" },
        new[] { "", "OpenEquipWindow", "DeviceWindow", "DeviceWindow" },
        new[] { "", "OpenSigninBigWindow", "SignInMixWindow", "SignInMixWindow" },
        new[] { "", "OpenRankPanel", "RankMaxWindow", "RankPanel" },
        new[] { "", "OpenTurnTable", "TurntableWindow", "TurntableWindow" },
        new[] { "", "ShowOpenVipMaxWindow", "OpenVipMaxWindow", "OpenVipMaxWindow" },
        new[] { "", "LinkFB", "InformWindow", "InformWindow" },
        new[] { "/UITop", "ShowOpenVipMaxWindow", "OpenVipMaxWindow", "OpenVipMaxWindow" },
        new[] { "/UITop", "OpenBuyPowerWindow", "BuyPowerMaxWindow", "BuyPowerWindow" },
        new[] { "/UITop", "OnClickBuyDD", "RechargeWindow", "RechargeWindow" },
        new[] { "/UITop", "OnClickBuyCoin", "RechargeWindow", "RechargeWindow" },
        new[] { "/UITop", "OpenUserInforWindow", "UserInfoWindow", "UserinfoWindow" },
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
                game.Call(Garage + button[0], button[1], 2f);
                GameObject window = GameStart.Window(button[2]);
                Assert.True(window != null && window.GetComponent(typeof(Window).Assembly.GetType(button[3])) != null, button[1] + " -> " + button[2] + "\n" + game.Screen());
                UIManager.UIMCloseWindow(button[2]);
                game.Run(1f);
                Assert.True(GameStart.Window(button[2]) == null, button[2] + " stays open");
            }

            // A driver slot passes its place.
            GameObject.Find(Garage).GetComponent<GaragePanel>().OpenDrivers(0);
            game.Run(2f);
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
