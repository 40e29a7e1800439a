// Legions through the game's own code: the legion window of the garage, its create form, donations and the
// member's leave button, answered by the stand-in server; an application to a legion that needs approval, and its
// host's answer in the chat's legion tab; and the refusals the player sees.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class LegionTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Window = "UIRoot/Canvas/WT_WINDOW/LegionMaxWindow";

    static void Create(GameStart game, string name, bool approval = false)
    {
        game.Click(Garage + "/legionBtn", 2f);
        game.Click(Window + "/createPanel/createPanel1/createBtn");
        game.Type(Window + "/createPanel/createPanel2/ipf_create_name", name);
        if (approval)
        {
            game.Click(Window + "/createPanel/createPanel2/jointype/type2", 0f);
        }
        game.Click(Window + "/createPanel/createPanel2/saveBtn");
    }

    [Fact]
    public void ALegionCreatedShowsItsLeaderRaisesItsActivityByDonationsAndIsLeft()
    {
        // What a member row threw when its place in the list was checked (a row without the list's viewport).
        List<string> exceptions = new List<string>();
        Application.LogCallback log = (text, stack, type) =>
        {
            if (type == LogType.Exception && stack.Contains("checkRankPlayerRect"))
            {
                exceptions.Add(text + "\n" + stack);
            }
        };
        Application.logMessageReceived += log;
        try
        {
            using (GameStart game = GameStart.ToGarage())
            {
                Create(game, "Tigers");
                string screen = game.Shows("legionNameTx \"Tigers\"");
                Assert.Contains("legionM_NameTx \"guest10001\"", screen);
                Assert.Contains("legionM_jobTx \"Leader\"", screen);
                Assert.Contains("tx \"Legion\"\n        tog1 [button]\n          tx \"Search\"", screen);
                Assert.Contains("DollorLabel \"500\"", screen);

                // Three steps of 100 dollars, each a point of activity toward the 1000 of level 2.
                const string donate = Window + "/donatePanel/";
                game.Click(Window + "/mainPanel/donateBtnObj");
                game.Click(donate + "donateCostrightBtn", 0f);
                game.Click(donate + "donateCostrightBtn", 0f);
                game.Click(donate + "donateBtn2");
                game.Click(donate + "closeDonatePanel");
                screen = game.Shows("leAcSilderTx1 \"3/1000\"");
                Assert.Contains("legionM_scoreTx \"3\"", screen);
                Assert.Contains("DollorLabel \"200\"", screen);

                // Shut and opened again, the member list shows without an exception.
                game.Click(Window + "/returnBtn");
                game.Click(Garage + "/legionBtn", 2f);
                game.Shows("legionM_scoreTx \"3\"");
                Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));

                string row = Window + "/mainPanel/members/itemPanel/legionMemberItem&0/root";
                game.Click(row + "/jobBtnObj");
                game.Click(row + "/jobBtnObj2/btn2Obj");
                game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
                Assert.True(game.RunUntil(() => GameStart.Window("LegionMaxWindow") == null), game.Screen());
                game.Click(Garage + "/legionBtn", 2f);
                Assert.Contains("createBtn", game.Screen());
            }
        }
        finally
        {
            Application.logMessageReceived -= log;
        }
    }

    // An application to a legion that needs approval goes out (its button then off); a legion anyone may join is joined.
    [Fact]
    public void ANameAnotherLegionHasIsRefusedAndThatLegionIsJoinedFromTheSuggestions()
    {
        string data = RankTests.Accounts("{\"id\":20001,\"nickname\":\"ace\",\"ulegion\":{\"legionid\":1001,\"job\":100}," +
                                         "\"legion\":{\"id\":1001,\"name\":\"Tigers\",\"jointype\":1}}",
                                         "{\"id\":20002,\"nickname\":\"bea\",\"ulegion\":{\"legionid\":1002,\"job\":100}," +
                                         "\"legion\":{\"id\":1002,\"name\":\"Lions\",\"jointype\":2}}");
        using (GameStart game = GameStart.ToGarage("--data", data))
        {
            Create(game, "tigers");
            string screen = game.Shows("InformText \"Another legion has this name\"");
            Assert.Contains("DollorLabel \"1000\"", screen);

            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            game.Click(Window + "/tog1");
            game.Shows("legionNameTx \"Lions\"");
            const string legions = Window + "/searchPanel/legions/itemPanel2/";
            game.Click(legions + "legionItem&1/legionJoinBtn");
            game.Shows("legionJoinBtn [button, disabled]\n                  legionJoinBtnTx \"Apply\"");
            Assert.NotNull(GameStart.Window("LegionMaxWindow"));

            game.Click(legions + "legionItem&0/legionJoinBtn");
            screen = game.Shows("legionCountTx \"2/20\"");
            Assert.Contains("legionNameTx \"Tigers\"", screen);
            Assert.Contains("legionM_NameTx \"ace\"", screen);
            Assert.Contains("legionM_jobTx \"Member\"", screen);
            game.Click(Window + "/returnBtn");
        }
        Directory.Delete(data, true);
    }

    // Another player applies to the player's legion, which needs approval; its host agrees in the chat's legion tab.
    [Fact]
    public void TheHostAgreesToAnApplicationInTheChatsLegionTab()
    {
        using (GameStart game = GameStart.ToGarage("--others", "ann"))
        {
            Create(game, "Tigers", true);
            game.Shows("legionType \"Approval required\"");
            game.Click(Window + "/returnBtn");
            Assert.Equal("done", game.Server.Operator.Run("ann legion " + Player.instance.user.name));

            const string chat = "UIRoot/Canvas/WT_WINDOW/ChatWindow";
            game.Click(Garage + "/chatBtn", 2f);
            game.Click(chat + "/tabObj3");
            game.Shows("contentActiveTx \"ann asks to join the legion\"");
            game.Click(chat + "/list/itemPanelIP/ChatLegionItem&0/btnGroupObj/agreeBtn");
            game.Shows("contentActiveTx \"ann joined the legion, taken in by " + Player.instance.user.name + "\"");
            game.Click(chat + "/CloseBtn");
            game.Click(Garage + "/legionBtn", 2f);
            game.Shows("legionCountTx \"2/20\"");
            Assert.Contains("legionM_NameTx \"ann\"", game.Screen());
            game.Click(Window + "/returnBtn");
        }
    }

    [Fact]
    public void TooFewDollarsToCreateALegionAreRefused()
    {
        using (GameStart game = GameStart.ToGarage("--dollar", "499"))
        {
            Create(game, "Tigers");
            string screen = game.Shows("InformText \"Not enough dollars\"");
            Assert.DoesNotContain("legionNameTx", screen);
        }
    }
}
