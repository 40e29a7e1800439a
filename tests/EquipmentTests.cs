// Equipment from the garage: a tank bought from the tank tree and worn, a part levelled up with its timer and the
// speed-up that finishes it, and a buy the player cannot pay.
using Xunit;

public class EquipmentTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Body = "UIRoot/Canvas/WT_WINDOW/DeviceBodyWindow";

    // The equipment window, its tank tree, and the tank of the tree's second node in the equip window.
    static void OpenSecondTank(GameStart game)
    {
        game.Call(Garage, "OpenEquipWindow", 2f);
        game.Call("UIRoot/Canvas/WT_WINDOW/DeviceWindow", "OpenTankTreeWindow", 2f);
        Assert.Contains("Tank2 \"Medium Turret - Tier II - 800 dollars\"", game.Screen());
        game.Call("UIRoot/Canvas/WT_WINDOW/GarageTankTree/Tank2", "OnSelectItem", 2f);
        Assert.Contains("equipName \"Medium Turret\"", game.Screen());
        Assert.Contains("BuyMoneyCount \"800\"", game.Screen());
    }

    [Fact]
    public void ATankBoughtFromTheTreeIsPaidForAndWorn()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            OpenSecondTank(game);
            game.Call(Body, "BuyEquip", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"200\"", screen);
            Assert.Contains("UseButton [button]", screen);
            Assert.Contains("UseButtonText \"Equip\"", screen);
            Assert.DoesNotContain("BuyMoneyCount", screen);

            game.Call(Body, "UseDevice", 2f);
            screen = game.Screen();
            Assert.Contains("UseButton [button, disabled]", screen);
            Assert.Contains("UseButtonText \"Equipped\"", screen);
        }
    }

    [Fact]
    public void APartLevelsUpOnItsTimerAndTheSpeedUpGivesTheLevelNow()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            const string LevelUp = "UIRoot/Canvas/WT_WINDOW/LevelUpMaxWindow";
            game.Call(Garage, "OpenLvUpWindow", 2f);
            Assert.Contains("lvupLv \"LV.1/3\"", game.Screen());

            game.Call(LevelUp, "ClickLvUpBtn", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"900\"", screen);
            Assert.Contains("LvUpIngTimeText \"00:0", screen);
            Assert.Contains("lvupLv \"LV.1/3\"", screen);

            game.Call(LevelUp, "QuickLvUp", 2f);
            screen = game.Screen();
            Assert.Contains("DDLabel \"99\"", screen);
            Assert.Contains("lvupLv \"LV.2/3\"", screen);
            Assert.Contains("lvupButton [button]", screen);
            Assert.DoesNotContain("LvUpIngTimeText", screen);
        }
    }

    [Fact]
    public void ABuyWithTooFewDollarsShowsTheNoticeAndChangesNothing()
    {
        using (GameStart game = GameStart.ToGarage("--dollar", "500"))
        {
            OpenSecondTank(game);
            game.Call(Body, "BuyEquip", 2f);
            string screen = game.Screen();
            Assert.Contains("InformText \"Not enough dollars\"", screen);
            Assert.Contains("DollorLabel \"500\"", screen);
            Assert.Contains("BuyMoneyCount \"800\"", screen);
        }
    }
}
