// Battles, part 2: in a battle the player drives with the joystick, its tank's shot at a tank in its line hits it and
// enough hits kill it (score, kill feed); a battle ended by its condition shows the result and goes back to the garage
// with the rewards on the account; a killed tank is born again; leaving mid-battle; the pause, settings, friends and
// equipment windows. The AI tanks hold still where a test aims at them, as the tutorial holds them (EVT_AI_STOP).
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class BattleTests
{
    const string Panel = "UIRoot/Canvas/WT_PANEL/BattlePanel_Free/";
    const string Result = "UIRoot/Canvas/WT_WINDOW/BattleResultWindow/";

    // The server's data tables with some values changed ("table/row/field", value; a number in the path is an index in a
    // list: "rewardbase/rb_battle/0/count").
    public static string Tables(params (string path, object value)[] values)
    {
        JsonNode data = JsonNode.Parse(File.ReadAllText(GameServer.Tables.DefaultFile()));
        string name = "i27";
        foreach ((string path, object value) in values)
        {
            string[] keys = path.Split('/');
            JsonNode node = data;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                node = node is JsonArray list ? list[int.Parse(keys[i])] : node[keys[i]];
            }
            node[keys[^1]] = JsonValue.Create(value);
            name += "-" + keys[1] + "-" + keys[2];
        }
        string tables = Path.Combine(Path.GetTempPath(), name + ".json");
        File.WriteAllText(tables, data.ToJsonString());
        return tables;
    }

    // From the garage into a free battle; the AI tanks hold still.
    public static void ToFreeBattle(GameStart game, bool holdAI = true)
    {
        game.PressFight("FreeBtn");
        BattleEntryTests.ToBattle(game);
        if (holdAI)
        {
            HoldAI();
        }
    }

    // The AI tanks are told to hold still (EVT_AI_STOP): all of them are there, and the room does not let them act yet
    // (RoomCaster.isStart), so they never move or fire.
    static void HoldAI()
    {
        RoomCaster room = Player.instance.roomHandle;
        Assert.False(room.isStart);
        Assert.All(room.users.Keys, id => Assert.True(id == Player.instance.user.id || GameObject.Find("AITankPlayer_" + id) != null));
        Messenger.Broadcast<bool>(GameEvents.EVT_AI_STOP.ToString(), true);
    }

    // The joystick pushed toward the point as the camera sees it (its direction less the camera's heading), again as the
    // tank and the camera turn, drives the tank there (unless it is killed on the way); let go, it stops.
    static void DriveTo(GameStart game, float x, float z)
    {
        GameObject stick = GameObject.Find(Panel + "joyStick");
        Transform tank = Player.instance.avatar.transform;
        Func<float> distance = () => Vector3.Distance(new Vector3(x, tank.position.y, z), tank.position);
        for (int i = 0; i < 100 && distance() > 2f && !Player.instance.avatar.isDead; i++)
        {
            double angle = Math.Atan2(x - tank.position.x, z - tank.position.z) - Camera.main.transform.eulerAngles.y * Mathf.Deg2Rad;
            Host.GameHost.Press(stick, (float)Math.Sin(angle) * 100f, (float)Math.Cos(angle) * 100f);
            game.RunUntil(() => distance() <= 2f || Player.instance.avatar.isDead, 0.3f);
        }
        Host.GameHost.Release();
        game.Run(1f);
        Assert.True(distance() < 4f || Player.instance.avatar.isDead, "the tank stopped at " + tank.position);
    }

    // From its spawn point (-20, -20) the tank drives to the middle, facing AI 2 at (20, 20), which its turret then locks
    // and fires at.
    public static void DriveOnAI2(GameStart game)
    {
        DriveTo(game, 0f, 0f);
    }

    static int Health(long tank)
    {
        return Player.instance.roomHandle.tanks[tank].curHealthpoint;
    }

    [Fact]
    public void AShotAtATankInItsLineHitsItAndEnoughHitsKillItAndRaiseTheScore()
    {
        // Tanks of 3000 health: the fight lasts long enough to watch.
        using (GameStart game = GameStart.ToGarage("--tables", Tables(("equip/1001/healthpoint", "[3000,3000,3000,3000,3000]"))))
        {
            ToFreeBattle(game);
            DriveOnAI2(game);

            Assert.True(game.RunUntil(() => Health(2) < 3000, 30f), game.Screen());
            string name = Player.instance.roomHandle.users[2].name;
            Assert.True(game.RunUntil(() => System.Text.RegularExpressions.Regex.IsMatch(game.Screen(), "hpSlider \\[0\\.\\d+\\]\\s+nameObj \"" + name + "\""), 5f), game.Screen());

            game.Shows("killed \"" + name + "\"", 120f);
            Assert.Equal(0, Health(2));
            Assert.Contains("killer \"You\"", game.Screen());
            Assert.Contains("userScore \"1\"", game.Screen());
            Assert.Equal(1, Player.instance.roomHandle.users[Player.instance.user.id].kill);
        }
    }

    [Fact]
    public void ABattleEndedByItsConditionShowsTheResultAndGoesBackToTheGarageWithTheRewards()
    {
        // One kill ends a free battle; the win's draw is 200 dollars, a reward card's 10 crystals.
        string tables = Tables(("room/free_normal/overCondition", "1"), ("reward/r_battle_win/rewardbase", "[\"rb_daily_battle\"]"),
                               ("room/free_normal/cardreward", "r_sign_crystal"));
        using (GameStart game = GameStart.ToGarage("--tables", tables))
        {
            ToFreeBattle(game);
            DriveOnAI2(game);
            Assert.True(game.RunUntil(() => GameStart.Window("BattleResultWindow") != null, 200f), game.Screen());
            game.Run(2f);
            Assert.Matches("userName \"guest10001\"\\s+killObj \"1\"", game.Screen());

            game.Click(Result + "resultObj/continueBtn");
            Assert.True(game.RunUntil(() => GameObject.Find(Result + "recordObj/continueObj") != null, 60f), game.Screen());
            // The battle's 60 exp and 100 dollars, a kill's 10 and 20, the win's 200 dollars.
            game.Shows("coinTx \"+320\"", 10f);
            Assert.Contains("gettedExpTx \"+70\"", game.Screen());
            // A reward card, turned for its cost of 5 crystals, shows whose it is and what it gave.
            Assert.Contains("CardCostText \"5\"", game.Screen());
            game.Click(Result + "recordObj/boxObj/card3");
            Assert.True(game.RunUntil(() => Player.instance.user.crystal == 105, 10f), game.Screen());
            Assert.Matches("card3 \\[button\\]\\s+UserNameText \"guest10001\"\\s+RewardDes \"10\"", game.Screen());

            game.Click(Result + "recordObj/continueObj");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
            Assert.Contains("Coin \"1320\"", game.Screen());
            Assert.Equal(70, Player.instance.user.exp);
            // The battle and the win count for their quests.
            Assert.Equal(1, Player.instance.questHandle.GetQuestMap()["q_daily_battle"]);
            Assert.Equal(1, Player.instance.questHandle.GetQuestMap()["q_victorychest"]);
        }
    }

    [Fact]
    public void AKilledTankIsBornAgainAtOnceForCrystalsOrAfterTheRoomsTime()
    {
        // Every shot kills (and no one's kills end the battle); a tank is born again three seconds (the server's) after
        // its death. In the middle, the tank is before the AI tanks' guns.
        string tables = Tables(("equip/2001/attack", "[2000,2000,2000,2000,2000]"), ("room/free_normal/reborntime", 3000), ("room/free_normal/overCondition", "50"));
        using (GameStart game = GameStart.ToGarage("--tables", tables))
        {
            ToFreeBattle(game, false);
            DriveTo(game, 0f, 0f);
            Assert.True(game.RunUntil(() => GameStart.Window("BeKillWindow") != null, 600f), game.Screen());
            Assert.Contains("userBekilled \"1\"", game.Screen());
            Assert.Contains("ReviveCost \"10\"", game.Screen());
            game.Click("UIRoot/Canvas/WT_WINDOW/BeKillWindow/rebornBtn", 0f);
            Assert.True(game.RunUntil(() => !Player.instance.avatar.isDead, 10f), game.Screen());
            Assert.Contains("plyCurHpText \"100 %\"", game.Screen());
            Vector3 at = Player.instance.avatar.transform.position;
            Assert.Equal(20f, Mathf.Abs(at.x), 1);
            Assert.Equal(20f, Mathf.Abs(at.z), 1);
            Assert.True(game.RunUntil(() => Player.instance.user.crystal == 90, 10f), game.Screen());

            // Killed again, it is born again by itself after the room's time (the server's seconds), for nothing.
            DriveTo(game, 0f, 0f);
            Assert.True(game.RunUntil(() => Player.instance.avatar.isDead, 600f), game.Screen());
            Assert.True(game.RunUntil(() => !Player.instance.avatar.isDead, 100f), game.Screen());
            Assert.Equal(1000, Health(Player.instance.user.id));
            Assert.Equal(90, Player.instance.user.crystal);
        }
    }

    [Fact]
    public void AnItemTakenIntoTheBattleIsUsedFromStockAfterItsCooldownAndRefusedWhenNoneIsLeft()
    {
        // A repair kit gives back 100 health.
        using (GameStart game = GameStart.ToGarage("--tables", Tables(("buff/buff_item_4001/value", "100"))))
        {
            game.PressFight("FreeBtn");
            // Fight pressed again with the team window still open under the shop: a new team, in the same window.
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/shopBtn");
            game.PressFight("FreeBtn");
            // Two kits bought there: the player's first item is counted and taken at once, as a later one.
            const string Kit = "UIRoot/Canvas/WT_WINDOW/FormTeamWindow/itempanel/FormTeamItem2&0/buyBtnTrans";
            game.Click(Kit);
            game.Shows("curCountTx \"1\"");
            Assert.Contains("takeCountTx \"1\"", game.Screen());
            game.Click(Kit);
            game.Shows("curCountTx \"2\"");
            BattleEntryTests.ToBattle(game);
            Assert.Contains("count \"2\"", game.Screen());
            string id = Player.instance.itmHandle.itmGetItem("4001").id;

            long me = Player.instance.user.id;
            Assert.True(game.RunUntil(() => Health(me) <= 700, 600f), game.Screen());
            // Hurt, the tank is left alone: the AI tanks hold still and their shots in the air land.
            Messenger.Broadcast<bool>(GameEvents.EVT_AI_STOP.ToString(), true);
            game.Run(2f);
            int hurt = Health(me);
            game.Click(Panel + "items/item0", 0.2f);
            Assert.True(game.RunUntil(() => Health(me) == hurt + 100, 5f), hurt + " " + Health(me) + "\n" + game.Screen());
            // The button waits out the item's cooldown (its "cd", 10 s), its ring counting down: pressed 3 s later it
            // uses nothing, once the time is over it uses the second kit, and goes.
            CDComponent ring = GameObject.Find(Panel + "items/item0").GetComponent<PVPPanelItem>().cdComponent;
            game.Run(3f);
            Assert.InRange(ring.fillAmount, 0.5f, 0.8f);
            game.Click(Panel + "items/item0", 2f);
            Assert.Equal(hurt + 100, Health(me));
            Assert.Contains("count \"1\"", game.Screen());
            game.Run(5f);
            Assert.Equal(0f, ring.fillAmount);
            game.Click(Panel + "items/item0", 0.2f);
            Assert.True(game.RunUntil(() => Health(me) == hurt + 200, 5f), hurt + " " + Health(me) + "\n" + game.Screen());
            Assert.Null(Player.instance.itmHandle.itmGetItem("4001"));
            Assert.Null(GameObject.Find(Panel + "items/item0"));

            // Asked again all the same, the server refuses: no health comes back.
            Player.instance.roomHandle.sevRoomUseItemRequest(id, "4001", false, Vector3.zero);
            game.Run(3f);
            Assert.Equal(hurt + 200, Health(me));
            // Left, the items taken, kept on the device, are read back at the next sign-in.
            game.Click(Panel + "quitBtn");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
            game.Restart();
        }
    }

    // The AI tanks held still and then let go again (EVT_AI_STOP false) act again: before the player in the middle, they
    // fire at it.
    [Fact]
    public void AITanksHeldStillAndLetGoActAgain()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            ToFreeBattle(game);
            DriveOnAI2(game);
            long me = Player.instance.user.id;
            Assert.Equal(1000, Health(me));
            Messenger.Broadcast<bool>(GameEvents.EVT_AI_STOP.ToString(), false);
            Assert.True(game.RunUntil(() => Health(me) < 1000, 60f), game.Screen());
        }
    }

    [Fact]
    public void LeavingMidBattleGoesBackToTheGarageAndOutOfTheRoom()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            ToFreeBattle(game);
            game.Click(Panel + "quitBtn");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
            Assert.False(Player.instance.roomHandle.hasRoomServer());
            // The garage made again shows its activity icons (those of the first garage were destroyed), and the power the
            // room took.
            Assert.Contains("Login Days", game.Screen());
            Assert.Contains("MorePowersText \"9/10\"", game.Screen());
            // The server holds the player in no room: a sign-in goes to the garage, not back into the battle.
            game.Restart();
            game.Run(5f);
            Assert.Equal("gf_garage", GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey());
        }
    }

    [Fact]
    public void ThePauseSettingsFriendsAndEquipmentWindowsOpenInBattle()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            ToFreeBattle(game);
            game.Click(Panel + "pauseBtnObj");
            Assert.NotNull(GameStart.Window("PauseWindow"));
            game.Click("UIRoot/Canvas/WT_WINDOW/PauseWindow/continueBtn");
            Assert.Null(GameStart.Window("PauseWindow"));
            foreach (string[] button in new[] { new[] { "setBtn", "SetWindow" }, new[] { "friendBtn", "FightingFriendWindow" }, new[] { "equipBtn", "FightingEquipWindow" } })
            {
                game.Click(Panel + button[0]);
                Assert.True(GameStart.Window(button[1]) != null, button[1] + "\n" + game.Screen());
                if (button[1] == "SetWindow")
                {
                    game.Click("UIRoot/Canvas/WT_WINDOW/SetWindow/langBtn");
                    Assert.True(GameStart.Window("SetChangLangMaxWindow") != null, game.Screen());
                    // It is on top of the window stack: closing the top closes it, the settings stay.
                    UIManager.UIMCloseWindow(false, false, false);
                    game.Run(1f);
                    Assert.True(GameStart.Window("SetChangLangMaxWindow") == null && GameStart.Window("SetWindow") != null, game.Screen());
                    game.Click("UIRoot/Canvas/WT_WINDOW/SetWindow/closeBtn");
                    Assert.Null(GameStart.Window("SetWindow"));
                    continue;
                }
                UIManager.UIMCloseWindow(true, false, false);
                game.Run(1f);
            }
            game.Click(Panel + "equipBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/FightingEquipWindow/closeBtn");
            Assert.Null(GameStart.Window("FightingEquipWindow"));
        }
    }

    // Three seconds of holding the area win a team capture battle (tables with capture/capture_center/score 3); its
    // result, continued.
    static void WinCaptureBattle(GameStart game)
    {
        game.PressFight("TeamBtn", 2);
        BattleEntryTests.ToBattle(game);
        HoldAI();
        // From the red side's first spawn point (-10, -30) to the capture point (0, 0), well within its area (6 m).
        DriveTo(game, 0f, 0f);

        Assert.True(game.RunUntil(() => Player.instance.roomHandle.roomTeamCaptureBattle.capture[0].teamid == 1, 20f), game.Screen());
        game.Shows("blueCapturePercentObj \"1 %\"", 20f);
        Assert.True(game.RunUntil(() => GameStart.Window("WinLostNotice") != null, 60f), game.Screen());
        Assert.Contains("winEffectObj \"Victory\"", game.Screen());
        Assert.True(game.RunUntil(() => GameStart.Window("BattleResultWindow") != null, 60f), game.Screen());

        game.Click(Result + "resultObj/continueBtn");
    }

    // A won team battle: its win reward drawn once for free (WinRewardWindow), once more for 10 crystals, then the record
    // and back to the garage.
    [Fact]
    public void ASideAloneInTheCaptureAreaTakesItAndWinsTheBattleWhenItsScoreIsReached()
    {
        // Three seconds of holding the area win; no reward but the win's.
        using (GameStart game = GameStart.ToGarage("--tables", Tables(("capture/capture_center/score", 3), ("room/team_capture/battlereward", ""))))
        {
            WinCaptureBattle(game);
            Assert.True(game.RunUntil(() => GameStart.Window("WinRewardWindow") != null, 60f), game.Screen());
            Assert.Single(Player.instance.roomHandle.curReceRewardList);
            // Once the free draw's spin stops, one more is bought.
            game.Shows("againBtnObj [button]", 30f);
            game.Click("UIRoot/Canvas/WT_WINDOW/WinRewardWindow/againBtnObj");
            Assert.True(game.RunUntil(() => Player.instance.roomHandle.curReceRewardList.Count == 2, 20f), game.Screen());
            Assert.Equal(90, Player.instance.user.crystal - (Player.instance.roomHandle.curReceRewardList.Exists(r => r.type == "crystal") ? 5 : 0));
            game.Shows("continueBtn [button]", 30f);
            game.Click("UIRoot/Canvas/WT_WINDOW/WinRewardWindow/continueBtn");
            Assert.True(game.RunUntil(() => GameObject.Find(Result + "recordObj/continueObj") != null, 60f), game.Screen());
            game.Click(Result + "recordObj/continueObj");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
        }
    }

    // A win reward of a single row: the free draw takes it at once, with nothing to spin over, and the window's buttons
    // unlock, so the player can go on.
    [Fact]
    public void AWinRewardOfOneRowIsTakenAtOnceAndTheWindowLetsThePlayerGoOn()
    {
        using (GameStart game = GameStart.ToGarage("--tables", Tables(("capture/capture_center/score", 3), ("room/team_capture/battlereward", ""),
                                                                      ("room/team_capture/winreward", "r_victorychest"))))
        {
            WinCaptureBattle(game);
            Assert.True(game.RunUntil(() => GameStart.Window("WinRewardWindow") != null, 60f), game.Screen());
            game.Shows("continueBtn [button]", 10f);
            Assert.Matches("countTx \"x500\"\\s+getTx \"Claimed\"", game.Screen());
            game.Click("UIRoot/Canvas/WT_WINDOW/WinRewardWindow/continueBtn");
            Assert.True(game.RunUntil(() => GameObject.Find(Result + "recordObj/continueObj") != null, 60f), game.Screen());
        }
    }
}
