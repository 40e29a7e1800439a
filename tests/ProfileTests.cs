// The profile, the account link, the bug report and the rating prompt, from the garage.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a game with GameStart, which the using block disposes. It drives the game by
/// clicking and typing at UI object paths built from the consts below, then checks the screen text
/// and the Player state.
/// </summary>
public class ProfileTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Profile = "UIRoot/Canvas/WT_WINDOW/UserInfoMaxWindow";
    const string Inform = "UIRoot/Canvas/WT_TIP/InformWindow";

    /// <summary>
    /// Types the name, runs the game for 0.1 and then confirms. The caller must already have opened
    /// ChangNameWindow through the profile's ChangeNameBtn.
    /// </summary>
    static void Rename(GameStart game, string name)
    {
        const string window = "UIRoot/Canvas/WT_WINDOW/ChangNameWindow";
        game.Type(window + "/mainPanelObj/InputObj", name);
        game.Run(0.1f);
        game.Click(window + "/mainPanelObj/confirmBtnObj");
    }

    // Past the tutorial's name step a player with a name pays for each change, as the window shows.
    [Fact]
    public void ANameIsChangedForTheCrystalShownAndATakenOrEmptyNameIsRefused()
    {
        // The server args name a player ann, so the rename to ANN below is expected to be refused
        // as taken whatever its letter case.
        using (GameStart game = GameStart.PastEntry("--others", "ann"))
        {
            game.Click(Garage + "/userInfoBtn");
            game.Click(Profile + "/ChangeNameBtn");
            Assert.Contains("CostText \"50\"", game.Screen());
            Rename(game, "ANN");
            game.Shows("InformText \"That name is taken.\"");
            game.Click(Inform + "/defaultBtn");
            // An empty name is refused with no message: after two more seconds of play no
            // InformWindow is on screen.
            Rename(game, "");
            game.Run(2f);
            Assert.DoesNotContain("InformWindow", game.Screen());

            // Crystal traced: the cost shown is 50, and the label falls to 50 after this change
            // and to 0 after the next. So the player starts with 100.
            Rename(game, "Tanker");
            // Both the garage label (lowercase u) and the profile label must show the new name.
            game.Shows("userNameLabel \"Tanker\"");
            game.Shows("UserNameLabel \"Tanker\"");
            game.Shows("DDLabel \"50\"");
            // The rename window closes only on success; up to 60 of waiting is allowed, with the
            // screen dump as the failure message.
            Assert.True(game.RunUntil(() => GameObject.Find("UIRoot/Canvas/WT_WINDOW/ChangNameWindow") == null, 60f), game.Screen());

            game.Click(Profile + "/ChangeNameBtn");
            // The second change costs the same 50 as the first.
            Assert.Contains("CostText \"50\"", game.Screen());
            Rename(game, "Tanker Two");
            game.Shows("userNameLabel \"Tanker Two\"");
            game.Shows("DDLabel \"0\"");
        }
    }

    // The profile's other changes.
    [Fact]
    public void ASignatureAPhotoAndACountryChangedAreKeptForTheNextSignIn()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "/userInfoBtn");
            // The sign text gets no confirm click here; the restart below checks that it was
            // stored all the same.
            game.Type(Profile + "/SignTxt", "Hello there");
            game.Click(Profile + "/ChangePhotoBtn");
            // Icon item 0 is expected to be stored as photo head_1.
            game.Click("UIRoot/Canvas/WT_WINDOW/UserIconWindow/Items/UserIconItem&0/ItemToggle");
            game.Click("UIRoot/Canvas/WT_WINDOW/UserIconWindow/MakeSureBtn");
            game.Click(Profile + "/ChangeCountryBtn");
            const string country = "UIRoot/Canvas/WT_WINDOW/ChangeCountryWindow";
            game.Click(country + "/mainPanelObj/selectBtn");
            // An area, then one of its countries.
            game.Click(country + "/selectCountryObj/itemPanel/selectCountryItem&1");
            game.Shows("selectCountryItem&2 [button]\n              contentTx \"United Kingdom\"");
            game.Click(country + "/selectCountryObj/itemPanel/selectCountryItem&2");
            game.Shows("curCountryTx \"United Kingdom\"");
            game.Click(country + "/mainPanelObj/confirmBtnObj");
            // Waiting for the country window to close makes sure the change went through before
            // the restart.
            Assert.True(game.RunUntil(() => GameObject.Find(country) == null, 60f), game.Screen());

            // Restart signs in again, so the three checks below read what was stored, not what the
            // open windows held.
            game.Restart();
            game.Click(Garage + "/userInfoBtn");
            Assert.Contains("SignTxt [input \"Hello there\"]", game.Screen());
            Assert.Equal("head_1", Player.instance.user.photo);
            // The chosen United Kingdom is stored as the code gb.
            Assert.Equal("gb", Player.instance.user.country);
        }
    }

    [Fact]
    public void TheLinkToFacebookIsRefusedOnTheStandInWhichHasNoAccount()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            // Confirming the link prompt leaves the player not signed in, and the +50 link reward
            // is still offered.
            game.Click(Garage + "/LinkFBPart");
            Assert.Contains("InformText \"Link your Facebook account to keep your progress and play with your friends?\"", game.Screen());
            game.Click(Inform + "/defaultBtn", 2f);
            Assert.False(SocialManager.instance.isLogin());
            Assert.Contains("LInkRewardCount \"+50\"", game.Screen());
        }
    }

    [Fact]
    public void ABugReportIsSentAndKeptAndAnEmptyOneIsNotSent()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            const string bug = "UIRoot/Canvas/WT_WINDOW/SendBugWindow";
            // The window names a reward of 30. Sending with the input empty leaves the window
            // open, so nothing is sent.
            game.Click(Garage + "/sendBugBtn");
            Assert.Contains("window2RewardText \"30\"", game.Screen());
            game.Click(bug + "/SendBtn", 2f);
            Assert.NotNull(GameObject.Find(bug));

            game.Type(bug + "/window2InputText", "The tank falls through the floor");
            game.Click(bug + "/SendBtn");
            Assert.True(game.RunUntil(() => GameObject.Find(bug) == null, 60f), game.Screen());
            // The server operator's query for the player's bugs is expected to end with the sent
            // text after a space, so the report reached the server and was kept.
            Assert.EndsWith(" The tank falls through the floor", game.Server.Operator.Run(Player.instance.user.name + " bugs"));
        }
    }

    [Fact]
    public void ThePlayerWhoReachesTheLevelAndRankOfTheRatingIsAskedOnceARank()
    {
        // The battle's 1000 exp (level 4) and 1000 military points (Corporal).
        string tables = BattleTests.Tables(("room/free_normal/overCondition", "1"), ("rewardbase/rb_battle/0/count", 1000), ("rewardbase/rb_battle/2/count", 1000));
        using (GameStart game = GameStart.PastEntry("--tables", tables))
        {
            // The player has seen the rank tutorial (its talk would come first in the garage).
            TurManger.instance.SetStateByTutorialID(TUR_KEY.tutorial_rank.ToString(), 1);
            // The win gives the table's 1000 exp, which puts the player at level 4, and the rating
            // window is then expected within 30.
            RankTests.WinABattle(game);
            Assert.Equal(4, Player.instance.user.lv);
            Assert.True(game.RunUntil(() => GameStart.Window("AssessmentWindow") != null, 30f), game.Screen());
            Assert.Contains("desTx \"Enjoying the game? Tell us what you think of it.\"", game.Screen());
            // Later: not again at this rank (the garage looks again once the window is shut).
            game.Click("UIRoot/Canvas/WT_WINDOW/AssessmentWindow/laterBtn", 3f);
            Assert.Null(GameStart.Window("AssessmentWindow"));
            // Choosing later is counted once in PlayerPrefs: valuate_count goes from 0 (absent) to
            // 1.
            Assert.Equal(1, PlayerPrefs.GetInt("valuate_count", 0));
        }
    }
}
