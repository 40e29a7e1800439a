// Reconnecting (job 2) through the game's own code: the logic connection dropped by the stand-in server as a lost
// network would, the game's reconnect (RECONNECTUSERDATA) and the garage going on; a connection the server closes for
// good shows the game's lost-connection window.
using com.yd.server.app.crazytank.protocol;
using Host;
using Xunit;

public class ReconnectTests
{
    [Fact]
    public void ADroppedConnectionIsTakenUpAgainAndTheGarageGoesOnWithTheSameData()
    {
        using (GameStart game = GameStart.ToGarage("--crystal", "321", "--dollar", "6543"))
        {
            User before = Player.instance.user;
            game.Server.Drop();
            Assert.True(game.RunUntil(() => Player.instance.user != before && GameNet.instance.isLogicServerConnect()), game.Screen());
            game.Run(1f);
            string screen = game.Screen();
            Assert.True(GameStart.GarageOpen(), screen);
            Assert.Contains("UserNameLabel \"guest10001\"", screen);
            Assert.Contains("DDLabel \"321\"", screen);
            Assert.Contains("DollorLabel \"6543\"", screen);
            Assert.DoesNotContain("The connection to the server was lost.", screen);

            // A server that goes away closes the connection for good: the game says so, and its button restarts it.
            game.Server.Stop();
            game.Server = GameHost.StartServer(game.Port, null);
            Assert.True(game.RunUntil(() => game.Screen().Contains("InformText \"The connection to the server was lost.\"")), game.Screen());
        }
    }
}
