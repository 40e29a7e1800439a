// Settings (job 27) through the game's own code: the garage's settings window and its language list, kept in the
// PlayerPrefs file; write-off.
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
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "Set");
            game.Call(Windows + "SetMaxWindow", "ShowlangWindow", 2f);
            string screen = game.Screen();
            Assert.Contains("LangItem&0\n            CityText \"English\"", screen);
            Assert.Contains("LangItem&1\n            CityText \"Français\"", screen);
            game.Call(Windows + "SetChangLangMaxWindow/LangItems/LangItem&1", "ChoseCity");
            game.Call(Windows + "SetChangLangMaxWindow", "Makesure", 0f);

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

    [Fact]
    public void WriteOffWipesTheSettingsAndTheSavedAccountSoTheNextStartIsANewPlayer()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            Assert.Contains("UserNameLabel \"guest10001\"", game.Screen());
            game.Call("UIRoot/Canvas/WT_PANEL/GaragePanel", "Set");
            game.Call(Windows + "SetMaxWindow", "WriteOff");
            Assert.False(PlayerPrefs.HasKey("Lang"));
            Assert.False(File.Exists(HelperUtils.hlpGetPersistentPath("crazybaby.acc")));

            GameManager.gmmRestartGame();
            Assert.True(game.RunUntil(() => !GameStart.GarageOpen()));
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(1f);
            Assert.Contains("UserNameLabel \"guest10002\"", game.Screen());
        }
    }
}
