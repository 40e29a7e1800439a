// The garage hub: each garage button opens its window, and LuaUIManager opens windows by name.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GarageHubTests
{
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
