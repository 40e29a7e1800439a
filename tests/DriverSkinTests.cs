// Drivers and skins from the garage: a driver hired and seated, a skin bought from the profile and used.
using Xunit;

public class DriverSkinTests
{
    [Fact]
    public void ADriverHiredIsPaidForAndTakesASeat()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            const string Drivers = "UIRoot/Canvas/WT_WINDOW/DriverMaxWindow";
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "OpenDrivers", 2f);
            Assert.Contains("GetDriverName \"Jack\"", game.Screen());
            Assert.Contains("GetBtn [button]", game.Screen());

            game.Call(Drivers, "GetDrvier", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"700\"", screen);
            Assert.Contains("DriverName \"Jack\"", screen);
            Assert.Contains("_DriverLv \"LV 1\"", screen);
            Assert.Contains("TurnUpBtn [button]", screen);

            game.Call(Drivers, "UpDriver", 2f);
            screen = game.Screen();
            Assert.Contains("TurnDownBtn [button]", screen);
            Assert.DoesNotContain("TurnUpBtn", screen);
        }
    }

    [Fact]
    public void ASkinBoughtFromTheProfileIsPaidForAndUsed()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            const string Skin = "UIRoot/Canvas/WT_WINDOW/SkinWindow/itemPanel/SkinItem&1";
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "OpenUserInforWindow", 2f);
            game.Call("UIRoot/Canvas/WT_WINDOW/UserInfoMaxWindow", "OpenSkinWindow", 2f);
            Assert.Contains("itemNameTx \"Camo Frame\"", game.Screen());
            Assert.Contains("conditionObj1Txt \"200\"", game.Screen());

            game.Call(Skin, "ButtonEvent", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"800\"", screen);
            Assert.Contains("conditionObj1Txt \"Equip\"", screen);

            game.Call(Skin, "ButtonEvent", 2f);
            Assert.Contains("conditionObj1Txt \"Equipped\"", game.Screen());
        }
    }
}
