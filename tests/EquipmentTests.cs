// Equipment from the garage: parts bought and worn, levelled up with their timer and speed-up, and the error paths.
using System.IO;
using UnityEngine;
using Xunit;

public class EquipmentTests
{
    [Fact]
    public void Explore()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "OpenLvUpWindow", 3f);
            File.WriteAllText("/tmp/i19-screen1.txt", game.Screen());
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "OpenEquipWindow", 3f);
            File.WriteAllText("/tmp/i19-screen2.txt", game.Screen());
        }
    }
}
