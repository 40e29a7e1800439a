// Equipment from the garage: parts bought and worn, levelled up with their timer and speed-up, and the error paths.
using System.IO;
using UnityEngine;
using Xunit;

public class EquipmentTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string LevelUp = "UIRoot/Canvas/WT_WINDOW/LevelUpMaxWindow";

    [Fact]
    public void ExploreBuy()
    {
        using (GameStart game = GameStart.ToGarage("--dollar", "5000"))
        {
            game.Call(Garage, "OpenEquipWindow", 3f);
            game.Call("UIRoot/Canvas/WT_WINDOW/DeviceWindow", "OpenTankTreeWindow", 3f);
            File.WriteAllText("/tmp/i19-b1.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/GarageTankTree/Tank2", "OnSelectItem", 3f);
            File.WriteAllText("/tmp/i19-b2.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/DeviceBodyWindow", "BuyEquip", 3f);
            File.WriteAllText("/tmp/i19-b3.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/DeviceBodyWindow", "UseDevice", 3f);
            File.WriteAllText("/tmp/i19-b4.txt", game.Screen());
        }
    }

    [Fact]
    public void ExploreDrivers()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Call(Garage, "OpenDrivers", 3f);
            File.WriteAllText("/tmp/i19-d1.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/DriverMaxWindow", "GetDrvier", 3f);
            File.WriteAllText("/tmp/i19-d2.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_WINDOW/DriverMaxWindow", "UpDriver", 3f);
            File.WriteAllText("/tmp/i19-d3.txt", game.Screen());
        }
    }

    [Fact]
    public void Explore()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Call(Garage, "OpenLvUpWindow", 3f);
            File.WriteAllText("/tmp/i19-screen1.txt", game.Screen());
            game.Call(LevelUp, "ClickLvUpBtn", 3f);
            File.WriteAllText("/tmp/i19-screen2.txt", game.Screen());
            game.Call(LevelUp, "QuickLvUp", 3f);
            File.WriteAllText("/tmp/i19-screen3.txt", game.Screen());
        }
    }
}
