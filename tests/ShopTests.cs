using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ShopTests
{
    readonly ITestOutputHelper output;
    public ShopTests(ITestOutputHelper output) { this.output = output; }

    [Fact]
    public void Scratch()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            UIManager.UIMShowWindow("ShopMaxWindow");
            game.Run(2f);
            output.WriteLine(game.Screen());
            GameStart.Window("ShopMaxWindow").GetComponent<ShopPanel>().uirefreash("CONSUME");
            game.Run(2f);
            output.WriteLine(game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/ShopMaxWindow/itemPanel/ShopItem(Clone)", "buyButton", 2f);
            output.WriteLine(game.Screen());
            output.WriteLine(Player.instance.itmHandle.itmGetItem("4001").total.ToString());
        }
    }
}
