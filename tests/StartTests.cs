// The start path through the game's own code: the first scene of examples/Host, a guest signed in by the SDK stand-in
// through the stand-in game server (in this process), and the garage showing what the server sent.
using Host;
using Xunit;

public class StartTests
{
    [Fact]
    public void GuestSignsInReachesTheGarageIsFoundAgainAfterARestartAndIsRefusedByAServerThatLostHim()
    {
        GameStart game = GameStart.ToGarage("--crystal", "321", "--dollar", "6543");
        try
        {
            string screen = game.Screen();
            Assert.Contains("GaragePanel", screen);
            Assert.Contains("UserNameLabel \"guest10001\"", screen);
            Assert.Contains("UserLvCount \"Lv.1\"", screen);
            Assert.Contains("DDLabel \"321\"", screen);
            Assert.Contains("DollorLabel \"6543\"", screen);

            // A restart (as a change of language makes) signs in with the account the game saved: the same guest.
            game.Restart();
            game.Run(1f);
            Assert.Contains("UserNameLabel \"guest10001\"", game.Screen());

            // A server that does not know the saved account refuses it: the game stays on the login screen and says so.
            game.Server.Stop();
            game.Server = GameHost.StartServer(game.Port, null);
            GameManager.gmmRestartGame();
            game.Run(40f);
            screen = game.Screen();
            Assert.Contains("InformText \"Login failed.\"", screen);
            Assert.False(GameStart.GarageOpen(), screen);
        }
        finally
        {
            game.Dispose();
        }
    }
}
