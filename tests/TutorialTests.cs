// The tutorial, run by the step the server keeps for the account (its guide): the garage's first steps and the tutorial
// battle, which runs offline.
using System.IO;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    const string Tutorial = "UIRoot/Canvas/WT_WINDOW/TutorialWindow";

    static int KeptStep(string data)
    {
        using (JsonDocument accounts = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "accounts.json"))))
        {
            return accounts.RootElement[0].GetProperty("guide").GetInt32();
        }
    }

    static void Restart(GameStart game)
    {
        GameManager.gmmRestartGame();
        Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
        Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
        game.Run(2f);
    }

    [Fact]
    public void TheFirstGarageStepsAreShownAndEachDoneStepIsKeptByTheServerForTheNextStart()
    {
        string data = Path.Combine(Path.GetTempPath(), "tankclient-tutorial-" + System.Guid.NewGuid().ToString("N"));
        using (GameStart game = GameStart.Begin("--guide", "1", "--data", data))
        {
            // Step 1, the name: free, and the window has no way out but naming oneself.
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(2f);
            string screen = game.Screen();
            Assert.Contains("ChangNameWindow", screen);
            Assert.DoesNotContain("CloseBtn", screen);
            game.Type("UIRoot/Canvas/WT_WINDOW/ChangNameWindow/mainPanelObj/InputObj", "Rookie");
            game.Click("UIRoot/Canvas/WT_WINDOW/ChangNameWindow/mainPanelObj/confirmBtnObj", 2f);
            Assert.Null(GameStart.Window("ChangNameWindow"));
            // Done: the server keeps the next step, 3 (the client never enters step 2, the tutorial battle, from step 1).
            Assert.Equal(3, KeptStep(data));

            // A restart goes on from step 3: the talk, then the battle button pointed at; its sub-steps keep step 3.
            Restart(game);
            Assert.Null(GameStart.Window("ChangNameWindow"));
            Assert.Contains("SayText \"Well fought, commander!", game.Screen());
            game.Click(Tutorial);
            game.Click(Tutorial);
            Assert.Null(GameStart.Window("TutorialWindow"));
            Assert.Contains("Text \"Tap Battle\"", game.Screen());
            Assert.NotNull(GameObject.Find("UIRoot/Canvas/WT_PANEL/GaragePanel/battleBtnTrans/TurNotice(Clone)"));
            Assert.Equal(3, KeptStep(data));
        }
        Directory.Delete(data, true);
    }

    static bool InTutorialBattle()
    {
        return GameStart.Window("BattlePanel_Free") != null && GameStart.Window("LoadLevelPanel") == null
               && GameStart.Window("TutorialWindow") != null;
    }

    [Fact]
    public void ANewPlayerPlaysTheTutorialBattleOfflineFirst()
    {
        string data = Path.Combine(Path.GetTempPath(), "tankclient-tutorial-" + System.Guid.NewGuid().ToString("N"));
        using (GameStart game = GameStart.Begin("--guide", "2", "--data", data))
        {
            // Signed in, a new player goes into the tutorial battle, not the garage: a local room, no room server.
            Assert.True(game.RunUntil(InTutorialBattle, 120f), game.Screen());
            Assert.False(GameStart.GarageOpen());
            Assert.Equal("tutorial_battle", Player.instance.roomHandle.roomno);
            Assert.True(GameNet.instance.userOfflineSend);
            Assert.NotEqual(PeerStatus.PEER_STATUS_CONNECTED, GameNet.roomServer.status);
            game.Run(2f);
            Assert.Contains("SayText \"Welcome, commander! This tank is yours.\"", game.Screen());
            game.Click(Tutorial, 3f);
            Assert.Contains("SayText \"First, learn to drive it.\"", game.Screen());
            game.Click(Tutorial);
            // The picture of the controls, then a tap on it: the joystick is pointed at.
            game.Click("UIRoot/Canvas/WT_PANEL/BattlePanel_Free/centerTrans/TurImage(Clone)");
            Assert.Contains("Text \"Drag the joystick to drive to the marker\"", game.Screen());
            Assert.NotNull(GameObject.Find("UIRoot/Canvas/WT_PANEL/BattlePanel_Free/joyStick/TurNoticeHand(Clone)"));
            // Its sub-steps keep the account at the battle's step: a new start goes into the battle again.
            Assert.Equal(2, KeptStep(data));
            GameManager.gmmRestartGame();
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
            Assert.True(game.RunUntil(InTutorialBattle, 120f), game.Screen());
        }
        Directory.Delete(data, true);
    }
}
