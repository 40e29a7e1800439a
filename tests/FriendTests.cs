// Friends (job 15), from the garage: the other players are those the server holds from its start (--others), acting
// through the server's operator console, which names the player by his account name.
using UnityEngine;
using Xunit;

public class FriendTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Friends = "UIRoot/Canvas/WT_WINDOW/FriendWindow";

    static void Tab(GameStart game, int tab)
    {
        game.Click(Friends + "/Tip" + tab, 2f);
    }

    // A new player in the garage, past its entry popups (a message such as the season's end, the welcome notice).
    public static GameStart ToGarage(params string[] serverArgs)
    {
        GameStart game = GameStart.ToGarage(serverArgs);
        game.Run(2f);
        UIManager.UIMCloseWindow("ShowSysNoticeContent");
        UIManager.UIMCloseWindow("SignInMixWindow");
        UIManager.UIMCloseWindow("InformWindow");
        game.Run(1f);
        return game;
    }

    // Runs the game until the screen shows the text (the server answers in real time).
    public static void Sees(GameStart game, string text)
    {
        Assert.True(game.RunUntil(() => game.Screen().Contains(text), 60f), game.Screen());
    }

    [Fact]
    public void AnApplicationToAnotherPlayerIsAcceptedByHimAndHeBecomesAFriend()
    {
        using (GameStart game = ToGarage("--others", "ann"))
        {
            game.Call(Garage, "OpenFriendWindow", 2f);
            Tab(game, 3);
            Sees(game, "FriendApplyItem&0");
            game.Click(Friends + "/Panel3Obj/ecommendItems/FriendApplyItem&0/sendapplybtn");
            Sees(game, "hassendapplybtn \"Request sent\"");

            Assert.Equal("done", game.Server.Operator.Run("ann accept " + Player.instance.user.name));
            game.Run(1f);
            Tab(game, 2);
            Sees(game, "FriendNewItem&0");
            Sees(game, "name \"ann\"");
            Sees(game, "FriendLimitCountDes \"Friends: 1/50\"");
        }
    }

    [Fact]
    public void APlayerAcceptsOneApplicationRefusesAnotherSendsOneGiftADayAndMayApplyAgainWhenRefused()
    {
        using (GameStart game = ToGarage("--others", "ann,bob"))
        {
            game.Call(Garage, "OpenFriendWindow", 2f);
            Tab(game, 3);
            // An application made while the player is signed in reaches him at once.
            Assert.Equal("done", game.Server.Operator.Run("ann apply " + Player.instance.user.name));
            Sees(game, "FriendAcceptItem&0");
            game.Click(Friends + "/Panel3Obj/AddItems/FriendAcceptItem&0/AcceptBtn");
            Sees(game, "FriendacceptCountDes \"Friend requests: 0/20\"");
            Assert.Equal("done", game.Server.Operator.Run("bob apply " + Player.instance.user.name));
            Sees(game, "FriendAcceptItem&0");
            game.Click(Friends + "/Panel3Obj/AddItems/FriendAcceptItem&0/RefuseBtn");
            Sees(game, "FriendacceptCountDes \"Friend requests: 0/20\"");

            Tab(game, 2);
            Sees(game, "FriendLimitCountDes \"Friends: 1/50\"");
            game.Click(Friends + "/Panel2Obj/FriendItems/FriendNewItem&0/SendRewardPart/SendReward");
            Sees(game, "HasSendReward \"Gift sent.\"");
            Sees(game, "FriendSendRewardLimitCountDes \"Gifts sent today: 1/10\"");
            game.Click(Friends + "/Panel2Obj/SendRewardAllBtn");
            Sees(game, "msgLabel \"Every friend already has a gift from you today.\"");

            // The player applies to bob, who refuses: he may apply again.
            Tab(game, 3);
            Sees(game, "FriendApplyItem&0");
            game.Click(Friends + "/Panel3Obj/ecommendItems/FriendApplyItem&0/sendapplybtn");
            Sees(game, "hassendapplybtn \"Request sent\"");
            Assert.Equal("done", game.Server.Operator.Run("bob refuse " + Player.instance.user.name));
            Sees(game, "sendapplybtn \"Add friend\" [button]");
        }
    }

    [Fact]
    public void APlayerFoundByIdIsVisitedAndAnUnknownIdIsRefused()
    {
        using (GameStart game = ToGarage("--others", "ann"))
        {
            game.Call(Garage, "OpenFriendWindow", 2f);
            game.Type(Friends + "/SerchFriendInput", "10001");
            game.Click(Friends + "/SerchBtn", 2f);
            Sees(game, "VisitMaxWindow");
            Sees(game, "name \"ann\"");
            Sees(game, "focusText \"Add friend\"");
            game.Click("UIRoot/Canvas/WT_WINDOW/VisitMaxWindow/CloseBtn", 2f);

            game.Type(Friends + "/SerchFriendInput", "99999");
            game.Click(Friends + "/SerchBtn", 2f);
            Sees(game, "InformText \"There is no player with that ID.\"");
        }
    }
}
