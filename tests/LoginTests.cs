// The other ways to sign in (job 1) through the game's own code: the login screen's register and account login, which
// go through the SDK stand-in to the stand-in login server, and the check endpoint's forced update.
using UnityEngine;
using Xunit;

public class LoginTests
{
    const string Login = "UIRoot/Canvas/WT_PANEL/LoginPanel";

    static void OnLoginScreen(GameStart game)
    {
        Assert.True(game.RunUntil(() => GameObject.Find(Login) != null), game.Screen());
    }

    static void SignIn(GameStart game, string name, string password)
    {
        UIManager.UIMCloseWindow("InformWindow", false);
        game.Type(Login + "/loginUserObj", name);
        game.Type(Login + "/loginPwdObj", password);
        game.Call(Login, "LoginBtn", 0f);
    }

    [Fact]
    public void AnAccountRegisteredOnTheLoginScreenSignsInWithItsNameAndPasswordAndAWrongPasswordIsRefused()
    {
        using (GameStart game = GameStart.Begin())
        {
            OnLoginScreen(game);
            game.Type(Login + "/registerUserObj", "tanker");
            game.Type(Login + "/registerPwdObj", "secret1");
            game.Type(Login + "/registerConfirmPwdObj", "secret2");
            game.Type(Login + "/registerEmailObj", "tanker@example.com");
            game.Call(Login, "ConfirmRegister", 0f);
            Assert.Contains("InformText \"The two passwords differ.\"", game.Screen());
            UIManager.UIMCloseWindow("InformWindow", false);
            game.Type(Login + "/registerConfirmPwdObj", "secret1");
            game.Call(Login, "ConfirmRegister", 0f);
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(1f);
            Assert.Contains("UserNameLabel \"tanker\"", game.Screen());

            // On the next start the player signs in: an empty field and a wrong password are refused, the right one
            // brings the same account back.
            GameManager.gmmRestartGame();
            OnLoginScreen(game);
            SignIn(game, "tanker", "");
            Assert.Contains("InformText \"Please enter your account name and password.\"", game.Screen());
            SignIn(game, "tanker", "wrong");
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"Wrong account name or password.\"")), game.Screen());
            Assert.False(GameStart.GarageOpen());
            SignIn(game, "tanker", "secret1");
            Assert.True(game.RunUntil(GameStart.GarageOpen, 120f), game.Screen());
            game.Run(1f);
            Assert.Contains("UserNameLabel \"tanker\"", game.Screen());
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
