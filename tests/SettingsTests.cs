// Settings through the game's own code: the garage's settings window and its language list, kept in the
// PlayerPrefs file; write-off and quit.
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    const string Windows = "UIRoot/Canvas/WT_WINDOW/";

    [Fact]
    public void ALanguageChosenInTheSettingsRestartsTheGameInItAndIsKept()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            Assert.Contains("UserLvLabel \"Private\"", game.Screen());
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/setBtnTrans");
            game.Click(Windows + "SetMaxWindow/LangBtn", 2f);
            string screen = game.Screen();
            Assert.Contains("LangItem&0 [button]\n            CityText \"English\"", screen);
            Assert.Contains("LangItem&1 [button]\n            CityText \"Français\"", screen);
            game.Click(Windows + "SetChangLangMaxWindow/LangItems/LangItem&1");
            game.Click(Windows + "SetChangLangMaxWindow/MakesureBtn", 0f);

            // The game restarts, and the garage comes back in French; the choice is in the device's PlayerPrefs file.
            Assert.True(game.RunUntil(() => !GameStart.GarageOpen()));
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(1f);
            Assert.Contains("UserLvLabel \"Soldat\"", game.Screen());
            using (JsonDocument prefs = JsonDocument.Parse(File.ReadAllText(Path.Combine(game.Persistent, "device", "PlayerPrefs.json"))))
            {
                Assert.Equal("fr", prefs.RootElement.GetProperty("Lang")[1].GetString());
            }
        }
    }

    // Write-off, then quit by its OK: the next start is a new player's.
    [Fact]
    public void WriteOffAndQuitMakeTheNextStartANewPlayer()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            Assert.Contains("UserNameLabel \"guest10001\"", game.Screen());
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/setBtnTrans");
            game.Click(Windows + "SetMaxWindow/WriteOffBtn");
            game.Click(Windows + "SetMaxWindow/QuitGamePart");
            game.Shows("InformText \"Quit the game?\"");
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            Assert.True(EngineHost.QuitRequested);

            game.Restart();
            game.Run(1f);
            Assert.Contains("UserNameLabel \"guest10002\"", game.Screen());
        }
    }
}
