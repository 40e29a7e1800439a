// The garage hub: each garage button opens its window, and LuaUIManager opens windows by name.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GarageHubTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";

    // The buttons of GaragePanel and of its top bar UITop: the button, the window it opens, the class that serves it,
    // and the window's close button (the sign-in's and the wheel's, which close only the window on top, are left out).
    static readonly string[][] Buttons =
    {
        new[] { "/questBtn", "QuestMaxWindow", "QuestMaxWindow", "returnBtn" },
        new[] { "/achieveBtn", "AchievementMaxWindow", "AchievementMaxWindow", "returnBtn" },
        new[] { "/chatBtn", "ChatWindow", "ChatWindow", "CloseBtn" },
        new[] { "/chat1Obj", "ChatWindow", "ChatWindow", "CloseBtn" },
        new[] { "/friendBtn", "FriendWindow", "FriendWindow", "ReturnBtn" },
        new[] { "/powerBtn", "BuyPowerMaxWindow", "BuyPowerWindow", "returnTrans" },
        new[] { "/highLadderBtn", "HighLadderWindow", "HighLadderWindow", "returnBtn" },
        new[] { "/setBtnTrans", "SetMaxWindow", "SetWindow", "CloseBtn" },
        new[] { "/battleBtnTrans", "ModMaxWindow", "ModMaxWindow", "returnBtn" },
        new[] { "/shopBtn", "ShopMaxWindow", "ShopPanel", "returnBtn" },
        new[] { "/legionBtn", "LegionMaxWindow", "LegionMaxWindow", "returnBtn" },
        new[] { "/userInfoBtn", "UserInfoMaxWindow", "UserinfoWindow", "CloseBtn" },
        new[] { "/buyDDBtn", "RechargeWindow", "RechargeWindow", "returnBtn" },
        new[] { "/buyCoinBtn", "RechargeWindow", "RechargeWindow", "returnBtn" },
        new[] { "/sendBugBtn", "SendBugWindow", "SendBugWindow", "CloseBtn" },
        new[] { "/technologyBtnTrans", "LevelUpMaxWindow", "LevelUpWindow", "returnBtnTrans" },
        new[] { "/mailBtnTrans", "MailMaxWindow", "MessageOrMailWindow", "returnBtnTrans" },
        new[] { "/deviceBtnTrans", "DeviceWindow", "DeviceWindow", "returnBtn" },
        new[] { "/signInBtn", "SignInMixWindow", "SignInMixWindow" },
        new[] { "/rankBtnTrans", "RankMaxWindow", "RankPanel", "returnBtn" },
        new[] { "/turntableobj", "TurntableWindow", "TurntableWindow" },
        new[] { "/vipBtn", "OpenVipMaxWindow", "OpenVipMaxWindow", "returnBtn" },
        new[] { "/LinkFBPart", "InformWindow", "InformWindow", "defaultBtn" },
        new[] { "/UITop/vipBtn", "OpenVipMaxWindow", "OpenVipMaxWindow", "returnBtn" },
        new[] { "/UITop/powerBtn", "BuyPowerMaxWindow", "BuyPowerWindow", "returnTrans" },
        new[] { "/UITop/DDPartTrans", "RechargeWindow", "RechargeWindow", "returnBtn" },
        new[] { "/UITop/CoinPartTrans", "RechargeWindow", "RechargeWindow", "returnBtn" },
        new[] { "/UITop/userInfoBtn", "UserInfoWindow", "UserinfoWindow", "CloseBtn" },
    };

    [Fact]
    public void EachGarageButtonOpensItsWindowWhichThenCloses()
    {
        // One game serves every entry, so each window is closed and checked gone before the next
        // button is pressed.
        using (GameStart game = GameStart.PastEntry())
        {
            foreach (string[] button in Buttons)
            {
                // button[0] is appended to the GaragePanel path, so the UITop entries press
                // buttons of the top bar inside it.
                game.Click(Garage + button[0], 2f);
                GameObject window = GameStart.Window(button[1]);
                // The class is looked up by name in the assembly that defines Window, so button[2]
                // must be a type name there, and it may differ from the window's name, as
                // BuyPowerWindow serves BuyPowerMaxWindow.
                Assert.True(window != null && window.GetComponent(typeof(Window).Assembly.GetType(button[2])) != null, button[0] + " -> " + button[1] + "\n" + game.Screen());
                // With a fourth entry the window's own close button is pressed; its path uses the
                // window's parent, so the window may sit under any canvas layer. Entries without
                // one are closed through UIManager.UIMCloseWindow.
                if (button.Length > 3)
                    game.Click("UIRoot/Canvas/" + window.transform.parent.name + "/" + button[1] + "/" + button[3]);
                else
                    UIManager.UIMCloseWindow(button[1]);
                // Run gives the close time to take effect before the window is looked up again.
                game.Run(1f);
                // The failure message carries the screen dump, as at the open check.
                Assert.True(GameStart.Window(button[1]) == null, button[0] + ": " + button[1] + " stays open\n" + game.Screen());
            }

            // The driver button passes its place.
            game.Click(Garage + "/driverBtnTrans", 2f);
            // This entry is only checked to open; it is not closed.
            Assert.NotNull(GameStart.Window("DriverMaxWindow"));
        }
    }

    [Fact]
    public void LuaOpenOfACSharpServedNameOpensItWithItsParameters()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            // GetItemWindow gets its parameters as one dictionary: itemDic maps an item name to a
            // count, here 25 dollars, and title becomes the TitleTxt label checked below.
            Dictionary<string, int> items = new Dictionary<string, int> { { "dollar", 25 } };
            // CallMethodP runs the Lua function LuaUIManager.Open with the window name and the
            // parameter dictionary; the remaining arguments are passed as null.
            LuaFramework.Util.CallMethodP("LuaUIManager.Open", "GetItemWindow",
                new Dictionary<string, object> { { "itemDic", items }, { "callback", null }, { "title", "Spoils" } }, null, null, null, null);
            game.Run(1f);

            GameObject window = GameStart.Window("GetItemWindow");
            // GetItemWindow is served by the C# class GetItemsWindow, whose name differs by one
            // letter.
            Assert.True(window != null && window.GetComponent<GetItemsWindow>() != null, game.Screen());
            Assert.Contains("TitleTxt \"Spoils\"", game.Screen());

            // Opened the same way with null parameters, GarageTankTree is expected to carry
            // LuaFramework's LuaWindow instead of a named C# class.
            LuaFramework.Util.CallMethodP("LuaUIManager.Open", "GarageTankTree", null, null, null, null, null);
            game.Run(1f);
            Assert.NotNull(GameStart.Window("GarageTankTree").GetComponent<LuaFramework.LuaWindow>());
        }
    }
}
