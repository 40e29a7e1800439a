// Drivers and skins from the garage: a driver hired, seated and levelled, with the garage's notice of its seat, and the
// cards turned both ways; one at its free speed-up level finished early for nothing; a skin bought from the profile and
// used, and one the player cannot pay.
using SimpleJson;
using UnityEngine;
using Xunit;

public class DriverSkinTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";

    // The garage's notice of the first seat's driver of that kind (CanLvUp, LvUping, LvUped) shows.
    static bool Notice(string kind)
    {
        return GameObject.Find(Garage + "/driverBtnTrans/Seat1/" + kind) != null;
    }

    [Fact]
    public void ADriverHiredIsPaidForTakesASeatAndLevelsUpWithTheGarageNoticeOfIt()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            const string Drivers = "UIRoot/Canvas/WT_WINDOW/DriverMaxWindow";
            game.Click(Garage + "/driverBtnTrans", 2f);
            Assert.Contains("GetDriverName \"Jack\"", game.Screen());
            Assert.Contains("GetBtn [button]", game.Screen());

            game.Click(Drivers + "/GetPartBtn/GetBtn", 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"700\"", screen);
            Assert.Contains("DriverName \"Jack\"", screen);
            Assert.Contains("_DriverLv \"LV 1\"", screen);
            Assert.Contains("TurnUpBtn [button]", screen);

            game.Click(Drivers + "/TurnUpBtn", 2f);
            screen = game.Screen();
            Assert.Contains("TurnDownBtn [button]", screen);
            Assert.DoesNotContain("TurnUpBtn", screen);
            game.Click(Drivers + "/returnBtn", 2f);
            Assert.True(Notice("CanLvUp") && !Notice("LvUping"), game.Screen());

            game.Click(Garage + "/driverBtnTrans", 2f);
            game.Click(Drivers + "/LvUpPartBtn/DriverLvUpBtn", 2f);
            Assert.Contains("DriverLvupTimeText \"00:0", game.Screen());
            game.Click(Drivers + "/returnBtn", 2f);
            Assert.True(Notice("LvUping") && !Notice("CanLvUp"), game.Screen());

            // The speed-up gives the level now, for a diamond.
            game.Click(Garage + "/driverBtnTrans", 2f);
            game.Click(Drivers + "/LvUpPartBtn/DriverLvUpIngBtn", 2f);
            Assert.Contains("_DriverLv \"LV 2\"", game.Screen());
            Assert.Contains("DDLabel \"99\"", game.Screen());

            // The cards turn both ways, by the buttons and by a swipe: to the next driver and back.
            game.Click(Drivers + "/RightBtn", 2f);
            Assert.Contains("GetDriverName \"Mia\"", game.Screen());
            game.Click(Drivers + "/LeftBtn", 2f);
            Assert.Contains(" DriverName \"Jack\"", game.Screen());
            foreach ((int dx, string shown) in new[] { (-100, "GetDriverName \"Mia\""), (100, " DriverName \"Jack\"") })
            {
                Host.GameHost.Press(GameObject.Find(Drivers + "/cardpanel"), dx, 0);
                Host.GameHost.Release();
                game.Run(2f);
                Assert.Contains(shown, game.Screen());
            }
        }
    }

    [Fact]
    public void ADriverAtItsFreeSpeedUpLevelFinishesEarlyForNothingAfterTheCountdownTicks()
    {
        // Jack's first level-up is free to speed up, in the server's tables and the game's own; the player has no diamonds.
        string tables = BattleTests.Tables(("config/driver.free.speedup/value", "{\"5001\": 1}"));
        using (GameStart game = GameStart.PastEntry("--crystal", "0", "--tables", tables))
        {
            const string Drivers = "UIRoot/Canvas/WT_WINDOW/DriverMaxWindow";
            JsonObject data = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(System.IO.File.ReadAllText(tables));
            DataAccessor.instance.configGetData().jsdInit("config", (JsonObject)data["config"]);
            game.Click(Garage + "/driverBtnTrans", 2f);
            game.Click(Drivers + "/GetPartBtn/GetBtn", 2f);
            game.Click(Drivers + "/LvUpPartBtn/DriverLvUpBtn", 2f);
            // The countdown ticks (every 500 ms of the clock) and still says free; finishing now gives the level.
            System.Threading.Thread.Sleep(600);
            game.Run(1f);
            Assert.Contains("freeText \"Free\"", game.Screen());
            game.Click(Drivers + "/LvUpPartBtn/DriverLvUpIngBtn", 2f);
            Assert.DoesNotContain("Not enough diamonds", game.Screen());
            Assert.Contains("_DriverLv \"LV 2\"", game.Screen());
            Assert.Contains("DDLabel \"0\"", game.Screen());
        }
    }

    const string Skin = "UIRoot/Canvas/WT_WINDOW/SkinWindow/itemPanel/SkinItem&1/buyBtnImg";

    // The profile's skins.
    static void OpenSkins(GameStart game)
    {
        game.Click(Garage + "/userInfoBtn", 2f);
        game.Click("UIRoot/Canvas/WT_WINDOW/UserInfoMaxWindow/SkinBtn", 2f);
        Assert.Contains("itemNameTx \"Camo Frame\"", game.Screen());
        Assert.Contains("conditionObj1Txt \"200\"", game.Screen());
    }

    [Fact]
    public void ASkinBoughtFromTheProfileIsPaidForAndUsed()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            OpenSkins(game);
            game.Click(Skin, 2f);
            string screen = game.Screen();
            Assert.Contains("DollorLabel \"800\"", screen);
            Assert.Contains("conditionObj1Txt \"Equip\"", screen);

            game.Click(Skin, 2f);
            Assert.Contains("conditionObj1Txt \"Equipped\"", game.Screen());
        }
    }

    [Fact]
    public void ASkinThePlayerCannotPayForShowsTheNotice()
    {
        using (GameStart game = GameStart.ToGarage("--dollar", "100"))
        {
            OpenSkins(game);
            game.Click(Skin, 2f);
            Assert.Contains("InformText \"Not enough dollars\"", game.Screen());
            Assert.Contains("DollorLabel \"100\"", game.Screen());
        }
    }
}
