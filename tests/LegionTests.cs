// Legions (job 17) through the game's own code: the legion window of the garage, its create form, donations and the
// member's leave button, answered by the stand-in server; and the refusals the player sees.
using System.IO;
using Xunit;

public class LegionTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Window = "UIRoot/Canvas/WT_WINDOW/LegionMaxWindow";

    static void Create(GameStart game, string name)
    {
        game.Call(Garage, "OpenLegionPanel", 2f);
        game.Call(Window, "CreateLegionBtn");
        game.Type(Window + "/createPanel/createPanel2/ipf_create_name", name);
        game.Call(Window, "SaveLegionBtn");
    }

    [Fact]
    public void ALegionCreatedShowsItsLeaderRaisesItsActivityByDonationsAndIsLeft()
    {
        using (GameStart game = GameStart.ToGarage())
        {
            Create(game, "Tigers");
            string screen = game.Shows("legionNameTx \"Tigers\"");
            Assert.Contains("legionM_NameTx \"guest10001\"", screen);
            Assert.Contains("legionM_jobTx \"Leader\"", screen);
            Assert.Contains("DollorLabel \"500\"", screen);

            // Three steps of 100 dollars, each a point of activity toward the 1000 of level 2.
            game.Call(Window, "DonateBtn");
            game.Call(Window, "donateCostrightBtn");
            game.Call(Window, "donateCostrightBtn");
            game.Call(Window, "donateBtn2");
            game.Call(Window, "closeDonatePanel");
            screen = game.Shows("leAcSilderTx1 \"3/1000\"");
            Assert.Contains("legionM_scoreTx \"3\"", screen);
            Assert.Contains("DollorLabel \"200\"", screen);

            string row = Window + "/mainPanel/members/itemPanel/legionMemberItem&0";
            game.Call(row, "openJobBtn");
            game.Call(row, "Btn2");
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            Assert.True(game.RunUntil(() => GameStart.Window("LegionMaxWindow") == null), game.Screen());
            game.Call(Garage, "OpenLegionPanel", 2f);
            Assert.Contains("createBtn", game.Screen());
        }
    }

    [Fact]
    public void ANameAnotherLegionHasIsRefusedAndThatLegionIsJoinedFromTheSuggestions()
    {
        string data = RankTests.Accounts("{\"id\":20001,\"nickname\":\"ace\",\"ulegion\":{\"legionid\":1001,\"job\":100}," +
                                         "\"legion\":{\"id\":1001,\"name\":\"Tigers\",\"jointype\":1}}");
        using (GameStart game = GameStart.ToGarage("--data", data))
        {
            Create(game, "tigers");
            string screen = game.Shows("InformText \"Another legion has this name\"");
            Assert.Contains("DollorLabel \"1000\"", screen);

            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            game.Click(Window + "/tog1");
            game.Shows("legionNameTx \"Tigers\"");
            game.Call(Window + "/searchPanel/legions/itemPanel2/legionItem&0", "reqAddLegion");
            screen = game.Shows("legionCountTx \"2/20\"");
            Assert.Contains("legionM_NameTx \"ace\"", screen);
            Assert.Contains("legionM_jobTx \"Member\"", screen);
        }
        Directory.Delete(data, true);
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
