// Equipment from the garage: a tank bought from the tank tree and worn; a part levelled up with its timer and the
// speed-up that finishes it; and a buy the player cannot pay.
using Xunit;

public class EquipmentTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Body = "UIRoot/Canvas/WT_WINDOW/DeviceBodyWindow";
    const string Buy = Body + "/BuyPart/BuyLvLimitBtnobj/BuyLvLimitBtn";
    const string LevelUp = "UIRoot/Canvas/WT_WINDOW/LevelUpMaxWindow";

    // The equipment window, its tank tree, and the tank of the tree's second node in the equip window.
    static void OpenSecondTank(GameStart game)
    {
        // Each step asserts a text that only the newly opened screen shows, so a click that did
        // not land fails here rather than at a later path.
        game.Click(Garage + "/deviceBtnTrans", 2f);
        Assert.Contains("TopTipIcon1 [button]\n          TopTipText1 \"Turrets\"", game.Screen());
        game.Click("UIRoot/Canvas/WT_WINDOW/DeviceWindow/tanktreeBtn", 2f);
        Assert.Contains("Tank2 \"Medium Turret - Tier II - 800 dollars\"", game.Screen());
        game.Click("UIRoot/Canvas/WT_WINDOW/GarageTankTree/Tank2", 2f);
        Assert.Contains("equipName \"Medium Turret\"", game.Screen());
        Assert.Contains("BuyMoneyCount \"800\"", game.Screen());
    }

    [Fact]
    public void ATankBoughtFromTheTreeIsPaidForAndWorn()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            OpenSecondTank(game);
            // The buy takes 800 and the label then reads 200, so the garage start used here holds
            // 1000 dollars.
            game.Click(Buy, 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"200\"", screen);
            Assert.Contains("UseButton [button]", screen);
            Assert.Contains("UseButtonText \"Equip\"", screen);
            Assert.DoesNotContain("BuyMoneyCount", screen);

            game.Click(Body + "/UseButtonPart/UseButton", 2f);
            screen = game.Screen();
            // Once equipped, the button turns disabled and reads Equipped, so the worn tank cannot
            // be equipped twice.
            Assert.Contains("UseButton [button, disabled]", screen);
            Assert.Contains("UseButtonText \"Equipped\"", screen);
        }
    }

    [Fact]
    public void APartLevelsUpOnItsTimerAndTheSpeedUpGivesTheLevelNow()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Click(Garage + "/technologyBtnTrans", 2f);
            game.Shows("lvupLv \"LV.1/3\"");

            // Starting the level-up costs 100 dollars (1000 down to 900) and starts a timer; the
            // timer text begins 00:0, and the level stays 1 until the timer ends.
            game.Click(LevelUp + "/LvUpPartBtn/lvupButton", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"900\"", screen);
            Assert.Contains("LvUpIngTimeText \"00:0", screen);
            Assert.Contains("lvupLv \"LV.1/3\"", screen);

            // The speed-up is paid in DD, whose label then reads 99; it ends the timer at once, so
            // the level is 2/3, the timer text is gone and the level button can start the next
            // level.
            game.Click(LevelUp + "/LvUpIngBtn/lvupingButton", 2f);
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
        // The --dollar 500 arguments start the player with 500 dollars, below the 800-dollar
        // price.
        using (GameStart game = GameStart.ToGarage("--dollar", "500"))
        {
            OpenSecondTank(game);
            game.Click(Buy, 2f);
            string screen = game.Screen();
            // The notice shows while the balance and the price stay as they were, so the refused
            // buy neither charged nor bought.
            Assert.Contains("InformText \"Not enough dollars\"", screen);
            Assert.Contains("DollorLabel \"500\"", screen);
            Assert.Contains("BuyMoneyCount \"800\"", screen);
        }
    }
}
