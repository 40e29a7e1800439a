// The other ways to sign in through the game's own code: the login screen's register and account login, which
// go through the SDK stand-in to the stand-in login server, the quick game, and the check endpoint's forced update.
using UnityEngine;
using Xunit;

public class LoginTests
{
    const string Login = "UIRoot/Canvas/WT_PANEL/LoginPanel";
    const string Ok = "UIRoot/Canvas/WT_TIP/InformWindow/defaultBtn";

    // The login screen, its sign-in under way (the SDK's account, or a guest): a press replaces it.
    static void OnLoginScreen(GameStart game)
    {
        Assert.True(game.RunUntil(() => GameObject.Find(Login) != null && game.Screen().Contains("loadingDesc \"")), game.Screen());
    }

    static void Register(GameStart game, string name, string password, string confirm)
    {
        game.Type(Login + "/registerUserObj", name);
        game.Type(Login + "/registerPwdObj", password);
        game.Type(Login + "/registerConfirmPwdObj", confirm);
        game.Click(Login + "/confirmRegisterBtn", 0f);
    }

    static void SignIn(GameStart game, string name, string password)
    {
        game.Type(Login + "/loginUserObj", name);
        game.Type(Login + "/loginPwdObj", password);
        game.Click(Login + "/loginBtn", 0f);
    }

    static void InGarageAs(GameStart game, string name)
    {
        Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
        game.Run(1f);
        Assert.Contains("UserNameLabel \"" + name, game.Screen());
    }

    [Fact]
    public void ARegisterWithoutAnEmailMakesTheAccountWhichSignsInAgainByItselfAndATakenNameIsRefused()
    {
        using (GameStart game = GameStart.Begin())
        {
            OnLoginScreen(game);
            Register(game, "tanker", "secret1", "secret2");
            game.Shows("InformText \"The two passwords differ.\"");
            game.Click(Ok, 0f);
            Register(game, "tanker", "secret1", "secret1");
            InGarageAs(game, "tanker");

            // On the next start the name is taken; the quick game signs in a new guest instead of the account the SDK
            // keeps.
            GameManager.gmmRestartGame();
            OnLoginScreen(game);
            Register(game, "tanker", "other", "other");
            game.Shows("InformText \"That name is taken.\"");
            game.Click(Ok, 0f);
            game.Click(Login + "/quickGameBtn", 0f);
            InGarageAs(game, "guest1000");
        }
    }

    [Fact]
    public void AWrongPasswordIsRefusedAndNotKeptAndTheLockoutCountsEachAttemptOnce()
    {
        using (GameStart game = GameStart.Begin())
        {
            OnLoginScreen(game);
            Register(game, "tanker", "secret1", "secret1");
            InGarageAs(game, "tanker");

            // Each wrong password is one login the server refuses; the third locks the account name for a while.
            GameManager.gmmRestartGame();
            OnLoginScreen(game);
            for (int i = 0; i < 3; i++)
            {
                SignIn(game, "tanker", "wrong");
                game.Shows("InformText \"Wrong account name or password.\"");
                game.Click(Ok);
            }
            SignIn(game, "tanker", "wrong");
            game.Shows("InformText \"Too many failed logins.");
            game.Click(Ok);
            Assert.False(GameStart.GarageOpen());

            // An empty field is refused, and the game signs in again as the SDK does at a start: with the right password,
            // the wrong one was not kept.
            SignIn(game, "tanker", "");
            game.Shows("InformText \"Please enter your account name and password.\"");
            InGarageAs(game, "tanker");
        }
    }

    [Fact]
    public void AClientOlderThanTheServersLowestVersionIsToldToUpdate()
    {
        using (GameStart game = GameStart.Begin("--minversion", "1.1.0"))
        {
            Assert.True(game.RunUntil(() => GameStart.Window("UpdateWindow") != null), game.Screen());
            game.Run(1f);
            Assert.Contains("msgTextObj \"A new version of the game is out. Please update it from the store.\"", game.Screen());
            Assert.False(GameStart.GarageOpen());
            UIManager.UIMCloseWindow("UpdateWindow", false);
        }
    }
}
