// The tutorial, run by the step the server keeps for the account (its guide): the garage's first steps and the tutorial
// battle, which runs offline.
using System.IO;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    const string Tutorial = "UIRoot/Canvas/WT_WINDOW/TutorialWindow";
    const string Panel = "UIRoot/Canvas/WT_PANEL/BattlePanel_Free/";

    // The step the server keeps for the account in its state file (-1 while the file is being written).
    static int KeptStep(string data)
    {
        try
        {
            using (JsonDocument accounts = JsonDocument.Parse(File.ReadAllText(Path.Combine(data, "accounts.json"))))
            {
                return accounts.RootElement[0].GetProperty("guide").GetInt32();
            }
        }
        catch (JsonException)
        {
            return -1;
        }
    }

    // The talk shows the whole line (it is typed a letter at a time).
    static void Reads(GameStart game, string line)
    {
        game.Shows("SayText \"" + line + "\"");
        game.Run(0.5f);
    }

    [Fact]
    public void TheFirstGarageStepsAreShownAndEachDoneStepIsKeptByTheServerForTheNextStart()
    {
        string data = Path.Combine(Path.GetTempPath(), "tankclient-tutorial-" + System.Guid.NewGuid().ToString("N"));
        using (GameStart game = GameStart.Begin("--guide", "1", "--data", data))
        {
            // Step 1, the name: free, and the window has no way out but naming oneself.
            Assert.True(game.RunUntil(() => GameStart.Window("ChangNameWindow") != null, 120f), game.Screen());
            Assert.DoesNotContain("CloseBtn", game.Screen());
            game.Type("UIRoot/Canvas/WT_WINDOW/ChangNameWindow/mainPanelObj/InputObj", "Rookie");
            game.Click("UIRoot/Canvas/WT_WINDOW/ChangNameWindow/mainPanelObj/confirmBtnObj");
            // Done: the server keeps the next step, 3 (the client never enters step 2, the tutorial battle, from step 1).
            Assert.True(game.RunUntil(() => GameStart.Window("ChangNameWindow") == null && KeptStep(data) == 3), game.Screen());

            // A restart goes on from step 3: the talk, then the battle button pointed at; its sub-steps keep step 3.
            game.Restart();
            Assert.Null(GameStart.Window("ChangNameWindow"));
            Reads(game, "Well fought, commander! Now take your tank into a real battle.");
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

    // The battle's first lines and the picture of the controls: the joystick is pointed at.
    static void Intro(GameStart game)
    {
        Reads(game, "Welcome, commander! This tank is yours.");
        game.Click(Tutorial);
        Reads(game, "First, learn to drive it.");
        game.Click(Tutorial);
        // The picture shows (its bundle is there), marked as what to press.
        Assert.Contains("TurImage(Clone) [button]", game.Screen());
        Assert.NotNull(GameObject.Find(Panel + "centerTrans/TurImage(Clone)").GetComponent<Image>().sprite);
        game.Click(Panel + "centerTrans/TurImage(Clone)");
        Assert.Contains("Text \"Drag the joystick to drive to the marker\"", game.Screen());
        Assert.NotNull(GameObject.Find(Panel + "joyStick/TurNoticeHand(Clone)"));
    }

    [Fact]
    public void ANewPlayerPlaysTheTutorialBattleOfflineToItsEndAndReachesTheGarage()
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
            Intro(game);
            // Its sub-steps keep the account at the battle's step: a new start goes into the battle again.
            Assert.Equal(2, KeptStep(data));
            GameManager.gmmRestartGame();
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
            Assert.True(game.RunUntil(InTutorialBattle, 120f), game.Screen());
            Intro(game);

            // Driven onto the marker, the tank is held and an enemy tank comes; its first shot leaves 60% of the health.
            // (The enemy looks for its target every 0.2 s of the wall clock: the engine runs at real speed meanwhile.)
            Host.GameHost.Press(GameObject.Find(Panel + "joyStick"), 0, 100);
            Assert.True(game.RunUntil(() => !TutorialScene.instance.pointWayObj.activeSelf, 20f), game.Screen());
            Host.GameHost.Release();
            game.Shows("Text \"An enemy tank!\"");
            EngineHost.Speed = 1f;
            Assert.True(game.RunUntil(() => GameStart.Window("TutorialWindow") != null, 20f), game.Screen());
            EngineHost.Speed = 10f;
            Assert.Contains("plyCurHpText \"60 %\"", game.Screen());
            Reads(game, "You are hit! Now fire back.");
            game.Click(Tutorial);
            Assert.Contains("Text \"Tap Fire to shoot back\"", game.Screen());

            // Fire held until the enemy is killed: the battle is won, and the player is back in the garage with the
            // finish's experience (a level up), at the garage's first step, which the server keeps.
            Host.GameHost.Press(GameObject.Find(Panel + "attackBtnObj"), 0, 0);
            game.Shows("killed \"Training Bot\"", 30f);
            Host.GameHost.Release();
            Assert.Contains("killer \"You\"", game.Screen());
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
            Reads(game, "Well fought, commander! Now take your tank into a real battle.");
            Assert.Contains("UserLvCount \"Lv.2\"", game.Screen());
            Assert.Equal(3, KeptStep(data));
            Assert.False(GameNet.instance.userOfflineSend);
        }
        Directory.Delete(data, true);
    }
}
