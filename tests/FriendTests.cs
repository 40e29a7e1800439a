// Friends, from the garage: the other players are those the server holds from its start (--others), acting
// through the server's operator console, which names the player by his account name.
using UnityEngine;
using Xunit;

public class FriendTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Friends = "UIRoot/Canvas/WT_WINDOW/FriendWindow";

    /// <summary>
    /// Tab presses the window's Tip button of that number; in these tests tab 2 lists friends and
    /// tab 3 holds applications and recommended players.
    /// </summary>
    static void Tab(GameStart game, int tab)
    {
        game.Click(Friends + "/Tip" + tab, 2f);
    }

    [Fact]
    public void AnApplicationToAnotherPlayerIsAcceptedByHimAndHeBecomesAFriend()
    {
        using (GameStart game = GameStart.PastEntry("--others", "ann"))
        {
            game.Click(Garage + "/friendBtn", 2f);
            Tab(game, 3);
            // FriendApplyItem&0 is the first recommended player; its button then reads Request
            // sent.
            game.Shows("FriendApplyItem&0");
            game.Click(Friends + "/Panel3Obj/ecommendItems/FriendApplyItem&0/sendapplybtn");
            game.Shows("hassendapplybtn \"Request sent\"");

            // The server's operator makes the other player accept, naming the signed-in player by
            // account name; Run then lets the change reach the client before the friends tab is
            // read.
            Assert.Equal("done", game.Server.Operator.Run("ann accept " + Player.instance.user.name));
            game.Run(1f);
            Tab(game, 2);
            game.Shows("FriendNewItem&0");
            game.Shows("name \"ann\"");
            game.Shows("FriendLimitCountDes \"Friends: 1/50\"");

            // Signed in again, the team window's invite list shows him under its Friends tab.
            game.Restart();
            game.PressFight("TeamBtn", 1);
            game.Click("UIRoot/Canvas/WT_WINDOW/FormTeamWindow/GotoInviteWindow");
            game.Click("UIRoot/Canvas/WT_WINDOW/FormTeamWindow/inviteWindow/tabFriend");
            game.Shows("playerName \"ann\"");
        }
    }

    [Fact]
    public void APlayerAcceptsOneApplicationRefusesAnotherSendsOneGiftADayAndMayApplyAgainWhenRefused()
    {
        // Two other players are held, one to accept and one to refuse.
        using (GameStart game = GameStart.PastEntry("--others", "ann,bob"))
        {
            game.Click(Garage + "/friendBtn", 2f);
            Tab(game, 3);
            // An application made while the player is signed in reaches him at once.
            Assert.Equal("done", game.Server.Operator.Run("ann apply " + Player.instance.user.name));
            game.Shows("FriendAcceptItem&0");
            // Accepting removes the application, so the request count falls back to 0 out of 20.
            game.Click(Friends + "/Panel3Obj/AddItems/FriendAcceptItem&0/AcceptBtn");
            game.Shows("FriendacceptCountDes \"Friend requests: 0/20\"");
            Assert.Equal("done", game.Server.Operator.Run("bob apply " + Player.instance.user.name));
            game.Shows("FriendAcceptItem&0");
            // The second application is refused; the count is 0 again, and the friend count below
            // shows the refusal added no one.
            game.Click(Friends + "/Panel3Obj/AddItems/FriendAcceptItem&0/RefuseBtn");
            game.Shows("FriendacceptCountDes \"Friend requests: 0/20\"");

            Tab(game, 2);
            game.Shows("FriendLimitCountDes \"Friends: 1/50\"");
            // Gifting the one friend uses 1 of the day's 10 gifts.
            game.Click(Friends + "/Panel2Obj/FriendItems/FriendNewItem&0/SendRewardPart/SendReward");
            game.Shows("HasSendReward \"Gift sent.\"");
            game.Shows("FriendSendRewardLimitCountDes \"Gifts sent today: 1/10\"");
            // Send-all then finds no friend without a gift today and says so instead of sending.
            game.Click(Friends + "/Panel2Obj/SendRewardAllBtn");
            game.Shows("msgLabel \"Every friend already has a gift from you today.\"");

            // The player applies to bob, who refuses: he may apply again.
            Tab(game, 3);
            game.Shows("FriendApplyItem&0");
            game.Click(Friends + "/Panel3Obj/ecommendItems/FriendApplyItem&0/sendapplybtn");
            game.Shows("hassendapplybtn \"Request sent\"");
            // After the refusal the button is back to a clickable Add friend, so a new application
            // can go out.
            Assert.Equal("done", game.Server.Operator.Run("bob refuse " + Player.instance.user.name));
            game.Shows("sendapplybtn \"Add friend\" [button]");
        }
    }

    [Fact]
    public void APlayerFoundByIdIsVisitedAndAnUnknownIdIsRefused()
    {
        using (GameStart game = GameStart.PastEntry("--others", "ann"))
        {
            game.Click(Garage + "/friendBtn", 2f);
            // 10001 is the ID the single --others player is found under; 99999 below belongs to no
            // one.
            game.Type(Friends + "/SerchFriendInput", "10001");
            game.Click(Friends + "/SerchBtn", 2f);
            game.Shows("VisitMaxWindow");
            game.Shows("name \"ann\"");
            game.Shows("focusText \"Add friend\"");
            game.Click("UIRoot/Canvas/WT_WINDOW/VisitMaxWindow/CloseBtn", 2f);

            game.Type(Friends + "/SerchFriendInput", "99999");
            game.Click(Friends + "/SerchBtn", 2f);
            game.Shows("InformText \"There is no player with that ID.\"");
        }
    }
}
