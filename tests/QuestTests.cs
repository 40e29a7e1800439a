// Quests: from the garage's quest window, their progress from what the player did, their rewards and "go" links.
using UnityEngine;
using Xunit;

/// <summary>
/// The tests start through WelfareTests.Start. The first GetItemWindow is therefore the day's
/// sign-in reward, and the sign-in window must be shut before the garage's quest button is used.
/// </summary>
public class QuestTests
{
    const string Quests = "UIRoot/Canvas/WT_WINDOW/QuestMaxWindow/QuestList/QuestItem&0/";

    [Fact]
    public void AFinishedQuestsRewardIsTakenOnceAndAQuestsGoLinkOpensItsWindow()
    {
        using (GameStart game = WelfareTests.Start())
        {
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            game.Click("UIRoot/Canvas/WT_TIP/GetItemWindow/confirmBtnTrans");
            game.Click("UIRoot/Canvas/WT_WINDOW/SignInMixWindow/ReturnBtn");
            // Closes any entry message that could still cover the garage.
            UIManager.UIMCloseWindow("InformWindow");
            game.Click("UIRoot/Canvas/WT_PANEL/GaragePanel/questBtn");
            string screen = game.Screen();
            Assert.Contains("QuestName \"Sign in today\"", screen);
            Assert.Contains("QuestSliderCount \"0/5\"", screen);

            game.Click(Quests + "FinishBtn");
            Assert.True(game.RunUntil(() => GameStart.Window("GetItemWindow") != null), game.Screen());
            Assert.Contains("itemNameCount \"x200\"", game.Screen());
            game.Click("UIRoot/Canvas/WT_TIP/GetItemWindow/confirmBtnTrans");
            Assert.Contains("HasGetBtn \"Claimed\"", game.Screen());
            // The request is sent directly, past the button that now reads Claimed, to check that
            // the server refuses a second claim. Dollar stays at 1200, with only the one x200
            // counted.
            Player.instance.questHandle.qstGetQuestRewardRequest("q_daily_sign");
            game.Shows("InformText \"You have already claimed this quest.\"");
            game.Click("UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn");
            Assert.Equal(1200, Player.instance.eccHandle.eccGetValue("dollar"));

            // The quest's go link replaces the quest window with the mode window.
            game.Click(Quests + "QuestSliderObj/Doingbtn");
            Assert.Null(GameStart.Window("QuestMaxWindow"));
            Assert.NotNull(GameStart.Window("ModMaxWindow"));
        }
    }
}
