// Battles, part 1: from the garage's fight button through the mode and team windows, matching and the room server into
// a battle with the player's tank, the AI tanks that fill the room and the HUD; a team with an invited member, ready,
// and a member kicked out; matching cancelled; a duel after one left at once; the battle frame of each battle type; a
// player whose room still runs going back into it at sign-in.
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using Xunit;

public class BattleEntryTests
{
    const string Windows = "UIRoot/Canvas/WT_WINDOW/";

    // The team window's battle button, then the battle: matched, loaded, the player's tank in it and the HUD open.
    internal static void ToBattle(GameStart game)
    {
        game.Click(Windows + "FormTeamWindow/battleBtn");
        Assert.True(game.RunUntil(InBattle, 600f), game.Screen());
        game.Run(2f);
    }

    // The team window's leader invites "ann" (a player the server holds) from the players' list, and she joins.
    static void InviteAnn(GameStart game)
    {
        game.Click(Windows + "FormTeamWindow/GotoInviteWindow");
        game.Click(Windows + "FormTeamWindow/inviteWindow/tabPlayer");
        game.Shows("playerName \"ann\"");
        game.Click(Windows + "FormTeamWindow/playerListPanel/PlayerItem&0/inviteBtnObj");
        game.Shows("ButtonText \"Invited\"");
        Assert.Equal("joined team1", game.Server.Operator.Run("ann join " + Player.instance.user.name));
        Assert.True(game.RunUntil(() => Player.instance.teamHandle.teamGetMembers().Length == 2), game.Screen());
    }

    internal static bool InBattle()
    {
        return GameStart.Window("BattlePanel_Free") != null && GameStart.Window("LoadLevelPanel") == null
               && Player.instance.avatar is TankPlayer && Player.instance.roomHandle.roomEndTime != 0;
    }

    [Fact]
    public void AFreeFightFromTheModeWindowReachesTheBattleWithThePlayersTankAndTheHud()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.PressFight("FreeBtn");
            Assert.Contains("friendTitle \"Free Battle\"", game.Screen());
            Assert.Contains("playerName \"guest10001\"", game.Screen());
            Assert.Contains("weaponTx \"Items\"", game.Screen());
            ToBattle(game);
            // The start's countdown, then its "Fight!", which goes with it.
            game.Shows("reducetime \"1\"");
            game.Shows("ReduceTimeDes \"Fight!\"");
            Assert.True(game.RunUntil(() => !game.Screen().Contains("ReduceTimeDes"), 3f), game.Screen());

            game.Click("UIRoot/Canvas/WT_PANEL/BattlePanel_Free/rankBtn");
            string screen = game.Screen();
            Assert.Contains("resultTitleObj \"Free Battle-Crossroads\"", screen);
            RoomCaster room = Player.instance.roomHandle;
            Assert.Contains("nameObj \"" + room.users[3].name + "\"", screen);
            Assert.Equal("free_normal", room.roomno);
            Assert.Equal("gf_battleFree", GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey());
            // Four tanks, the scene's head count: the player's at a free spawn point, with its equips' health, and AI
            // tanks driven by this client.
            Assert.Equal(4, room.tanks.Count);
            Assert.True(Vector3.Distance(new Vector3(-20, 0, -20), Player.instance.avatar.transform.position) < 0.01f);
            Assert.Equal(1000f, room.tanks[Player.instance.user.id].healthpoint);
            int driven = 0;
            foreach (RoomUser user in room.users.Values)
            {
                driven += user.controlby == Player.instance.user.id ? 1 : 0;
            }
            Assert.Equal(3, driven);
            Assert.NotNull(GameObject.Find("AITankPlayer_1"));
        }
    }

    [Fact]
    public void ATeamIsCreatedJoinedReadyAndSentToMatching()
    {
        using (GameStart game = GameStart.ToGarage("--others", "ann"))
        {
            game.PressFight("TeamBtn", 1);
            Assert.True(Player.instance.teamHandle.isLeader());
            Assert.Contains("friendTitle \"Team Battle\"", game.Screen());
            // The leader invites a player from the list; the player (held by the server) joins and gets ready.
            InviteAnn(game);
            Assert.False(Player.instance.teamHandle.isAllPrepare());
            game.Server.Operator.Run("ann ready");
            Assert.True(game.RunUntil(() => Player.instance.teamHandle.isAllPrepare()), game.Screen());
            Assert.Contains("readyTx \"Ready\"", game.Screen());

            game.Click(Windows + "FormTeamWindow/battleBtn");
            Assert.Contains("InformText \"Looking for a battle...\"", game.Screen());
            Assert.Equal(RoomCaster.RoomState.WAIT_DISTRIBUTE, Player.instance.roomHandle.roomState);
            Assert.True(game.RunUntil(InBattle, 600f), game.Screen());
            // The team went into a team battle on the red side, the player held by the server as a tank this client
            // drives, the other four tanks AI on both sides.
            Assert.Equal("gf_battleTeamFree", GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey());
            RoomCaster room = Player.instance.roomHandle;
            Assert.Equal(6, room.users.Count);
            Assert.Equal(1, room.users[Player.instance.user.id].teamid);
            RoomUser ann = new System.Collections.Generic.List<RoomUser>(room.users.Values).Find(u => u.name == "ann");
            Assert.Equal(1, ann.teamid);
            Assert.Equal(Player.instance.user.id, ann.controlby);
        }
    }

    [Fact]
    public void AMemberKickedOutOfTheTeamIsGoneFromIt()
    {
        using (GameStart game = GameStart.ToGarage("--others", "ann"))
        {
            game.PressFight("TeamBtn", 1);
            InviteAnn(game);
            game.Click(Windows + "FormTeamWindow/formpanel/FormTeamItem1&1/mainPanelObj/leaveBtnObj");
            Assert.True(game.RunUntil(() => Player.instance.teamHandle.teamGetMembers().Length == 1), game.Screen());
            Assert.Equal("in no team", game.Server.Operator.Run("ann ready"));
        }
    }

    [Fact]
    public void MatchingCancelledLeavesTheTeamAndMakesNoRoom()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.PressFight("FreeBtn");
            game.Click(Windows + "FormTeamWindow/battleBtn");
            // The cancel button shows once the queue's time has passed.
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn") != null, 30f));
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            Assert.True(game.RunUntil(() => GameStart.Window("FormTeamWindow") == null), game.Screen());
            Assert.NotNull(GameStart.Window("FightModMaxWindow"));
            System.Threading.Thread.Sleep(10000);
            game.Run(5f);
            Assert.False(Player.instance.roomHandle.hasRoomServer());
            Assert.Null(GameStart.Window("LoadLevelPanel"));
        }
    }

    // A duel left at once leaves its room-in finish repeating (every 5 s, until a start); one sent while the next duel's
    // room waits for the player (made during the 9 s of matching) does not start it: the player comes in to the countdown.
    [Fact]
    public void ADuelAfterOneLeftAtOnceStillCountsDown()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.PressFight("EventBtn");
            ToBattle(game);
            game.Click("UIRoot/Canvas/WT_PANEL/BattlePanel_Free/quitBtn");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
            game.PressFight("EventBtn");
            game.Click(Windows + "FormTeamWindow/battleBtn", 0.5f);
            // The game held while the room is made: the first duel's finish is due when it runs again.
            System.Threading.Thread.Sleep(10000);
            game.Shows("reducetime \"3\"");
        }
    }

    [Theory]
    [InlineData("TeamBtn", 2, "team_capture", "gf_battleTeamCapture", "Capture-Outpost", true)]
    [InlineData("EventBtn", 0, "pvp_normal", "gf_battlePVP", "battleMode1 \"Duel\"", false)]
    public void EachBattleTypeLoadsItsFrame(string mode, int tab, string room, string frame, string shown, bool onRankBoard)
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.PressFight(mode, tab);
            ToBattle(game);
            Assert.Equal(room, Player.instance.roomHandle.roomno);
            Assert.Equal(frame, GameManager.instance.gmmGetGameFrameMgr().gfmGetCurFrameKey());
            if (onRankBoard)
                game.Click("UIRoot/Canvas/WT_PANEL/BattlePanel_Free/rankBtn");
            Assert.Contains(shown, game.Screen());
        }
    }

    [Fact]
    public void APlayerWhoseRoomStillRunsGoesBackIntoItAtSignIn()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            game.PressFight("FreeBtn");
            ToBattle(game);
            string roomId = Player.instance.roomHandle.roomId;

            GameManager.gmmRestartGame();
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_PANEL/LoginPanel") != null, 30f));
            Assert.True(game.RunUntil(InBattle, 600f), game.Screen());
            Assert.Equal(roomId, Player.instance.roomHandle.roomId);
            Assert.False(GameStart.GarageOpen());
        }
    }
}
