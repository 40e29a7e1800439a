// Ranks through the game's own code: the garage's rank window, its score rank and its legion rank, computed by
// the stand-in server from the accounts it holds (written to its state file before it starts); a term level-up shown in
// the garage after a battle.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class RankTests
{
    // A server data folder whose state file holds these accounts (JSON objects); the caller deletes it.
    public static string Accounts(params string[] accounts)
    {
        string folder = Path.Combine(Path.GetTempPath(), "tankclient-accounts-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "accounts.json"), "[" + string.Join(",", accounts) + "]");
        return folder;
    }

    [Fact]
    public void TheScoreRankListsTheAccountsByScoreAPageAtATimeAndTheLegionRankByActivity()
    {
        List<string> accounts = new List<string>();
        for (int i = 1; i <= 12; i++)
        {
            accounts.Add("{\"id\":" + (20000 + i) + ",\"nickname\":\"p" + i.ToString("00") + "\",\"termscore\":" + (i * 100) + "}");
        }
        int week = GameServer.LegionHandlers.Week();
        accounts[0] = accounts[0].TrimEnd('}') + ",\"ulegion\":{\"legionid\":1001,\"job\":100},\"legion\":{\"id\":1001,\"name\":\"Tigers\"," +
                      "\"weekactive\":40,\"week\":" + week + "}}";
        accounts[1] = accounts[1].TrimEnd('}') + ",\"ulegion\":{\"legionid\":1002,\"job\":100},\"legion\":{\"id\":1002,\"name\":\"Lions\"," +
                      "\"weekactive\":70,\"week\":" + week + "}}";
        // p03 has the dollars of a new legion (config "legion.create.cost").
        accounts[2] = accounts[2].TrimEnd('}') + ",\"dollar\":500}";
        string data = Accounts(accounts.ToArray());
        using (GameStart game = GameStart.ToGarage("--data", data))
        {
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/rankBtnTrans");
            string screen = game.Shows("rankIdTx \"13\"");
            // A page of "rank.list.pagesize" (10): p12 down to p03; the player, with no score, is 13th.
            int at = 0;
            for (int i = 12; i >= 3; i--)
            {
                int next = screen.IndexOf("name \"p" + i.ToString("00") + "\"", StringComparison.Ordinal);
                Assert.True(next > at, screen);
                at = next;
            }
            Assert.DoesNotContain("\"p02\"", screen);

            game.Click("UIRoot/Canvas/WT_WINDOW/RankMaxWindow/rankleftItp/rankIleftItem&1/itemTog");
            screen = game.Shows("name \"Tigers\"");
            int lions = screen.IndexOf("name \"Lions\"", StringComparison.Ordinal);
            Assert.True(lions > 0 && lions < screen.IndexOf("name \"Tigers\"", StringComparison.Ordinal), screen);
            Assert.Contains("property1Tx \"70\"", screen);

            // Another player's new legion shows in the legion rank opened again past its refresh time (config
            // "rank.refresh.time": 60 s).
            Assert.Equal("done", game.Server.Operator.Run("p03 newlegion Pumas"));
            game.Click("UIRoot/Canvas/WT_WINDOW/RankMaxWindow/returnBtn");
            game.Run(60f);
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/rankBtnTrans");
            game.Click("UIRoot/Canvas/WT_WINDOW/RankMaxWindow/rankleftItp/rankIleftItem&1/itemTog");
            game.Shows("name \"Pumas\"");
        }
        Directory.Delete(data, true);
    }

    // From the garage, a free battle won with one kill (a room ended by one), its result and record (a military promotion
    // and a new level's part tapped on when they show), and back to the garage.
    public static void WinABattle(GameStart game)
    {
        const string result = "UIRoot/Canvas/WT_WINDOW/BattleResultWindow/";
        BattleTests.ToFreeBattle(game);
        BattleTests.DriveOnAI2(game);
        Assert.True(game.RunUntil(() => GameStart.Window("BattleResultWindow") != null, 200f), game.Screen());
        game.Run(2f);
        game.Click(result + "resultObj/continueBtn");
        string[] parts = { "recordObj/militaryObj", "recordObj/lvLockObj/lvLockcontinueObj", "recordObj/continueObj" };
        string shown = null;
        while (shown != parts[2])
        {
            Assert.True(game.RunUntil(() => (shown = Array.Find(parts, p => GameObject.Find(result + p) != null)) != null, 60f), game.Screen());
            // The new level's part lists the level's rewards (data.json "rb_lvup": 10 crystals, 300 dollars).
            if (shown == parts[1])
            {
                Assert.Matches("lvrewardItp\\s+resultrwItem&0\\s+rewardCount \"10\"\\s+resultrwItem&1\\s+rewardCount \"300\"", game.Screen());
            }
            game.Click(result + shown);
        }
        Assert.True(game.RunUntil(GameStart.GarageOpen, 60f), game.Screen());
    }

    [Fact]
    public void ABattleWonThatRaisesTheTermLevelShowsTheNewLevelInTheGarage()
    {
        // A kill is worth 1000 term score: from Bronze I (0) to Silver I (1000). The player has seen the rank tutorial.
        using (GameStart game = GameStart.ToGarage("--tables", BattleTests.Tables(("room/free_normal/overCondition", "1"), ("rewardbase/rb_battle_kill/2/count", 1000))))
        {
            TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_rank.ToString(), 1);
            WinABattle(game);
            Assert.Equal(2, Player.instance.user.termlv);
            Assert.True(game.RunUntil(() => GameStart.Window("RankLvupWindow") != null, 30f), game.Screen());
            game.Click("UIRoot/Canvas/WT_WINDOW/RankLvupWindow/closeBtn");
            game.Shows("Promoted to Silver I!", 30f);

            // The team mode's box: the tiers after Bronze I with their rewards (Silver I x50, Gold I x100), the goal over
            // the one above the player's; return closes it, and a tier row's box opens it again.
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/battleBtnTrans", 2f);
            game.Click("UIRoot/Canvas/WT_WINDOW/ModMaxWindow/TeamBtn");
            game.Click("UIRoot/Canvas/WT_WINDOW/FightModMaxWindow/TeamPart/BoxBtn");
            string rows = game.Shows("itemNameTx \"x100\"");
            Assert.Matches("RankRewardParentItem&0\n( .*\n)*? +itemNameTx \"x50\"\n +RankRewardParentItem&1\n +itemDesTx \"Goal\"\n", rows);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(rows, "\"Goal\""));
            game.Click("UIRoot/Canvas/WT_WINDOW/RankRewardWindow/ReturnBtn");
            Assert.Null(GameStart.Window("RankRewardWindow"));
            game.Click("UIRoot/Canvas/WT_WINDOW/FightModMaxWindow/RankModItems/RankModItem&1/BoxBtn");
            game.Shows("itemNameTx \"x100\"");
        }
    }
}
