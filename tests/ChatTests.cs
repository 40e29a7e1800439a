// Chat (job 14) from the start: the garage's chat window, a world message the server sends back to every signed-in
// player with the sender's name, what is not sent, and a reported line kept by the server.
using System.IO;
using UnityEngine;
using Xunit;

public class ChatTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Chat = "UIRoot/Canvas/WT_WINDOW/ChatWindow";
    const string Line = Chat + "/list/itemPanelIP/ChatItem2&0";

    static void Say(GameStart game, string text)
    {
        game.Call(Garage, "openChatWindow");
        game.Type(Chat + "/ipf", text);
        game.Call(Chat, "SendWorldMessage");
    }

    static int Lines()
    {
        return Player.instance.chatHandle.GetWorldChatData().Count;
    }

    [Fact]
    public void WorldMessageComesBackWithTheSendersName()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            Say(game, "Hello tankers");
            string screen = game.Shows("ChatItem2&0 [button]\n              nameTx \"guest10001:\"\n              contentTx \"Hello tankers\"");
            Assert.True(screen.Contains("showChat2Tx [button]\n          nameTx \"guest10001:\"\n          contentTx \"Hello tankers\""), screen);
            Assert.True(screen.Contains("sendBtn [button, disabled]"), screen);
        }
    }

    // An empty message is not sent; a blank one the client lets through, the server refuses.
    [Fact]
    public void EmptyMessageIsNotSent()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            int lines = Lines();
            Say(game, "");
            Assert.Contains("sendBtn [button]", game.Screen());
            game.Type(Chat + "/ipf", "   ");
            game.Call(Chat, "SendWorldMessage");
            game.Shows("InformText \"The message was not sent.\"");
            Assert.Equal(lines, Lines());
        }
    }

    [Fact]
    public void ReportedLineIsKept()
    {
        string data = Path.Combine(Path.GetTempPath(), "i22-chat-" + System.Guid.NewGuid().ToString("N"));
        try
        {
            using (GameStart game = GameStart.PastEntry("--data", data))
            {
                Say(game, "Buy gold here");
                game.Shows("contentTx \"Buy gold here\"");
                game.Call(Line, "TriggerTranslate");
                game.Call(Line + "/translateRoot/translateBarObj(Clone)", "ReportContent", 2f);
                game.Call("UIRoot/Canvas/WT_WINDOW/ChatExampleWindow/itp/chatExampleItem&0", "SelectItem", 0f);
                game.Call("UIRoot/Canvas/WT_WINDOW/ChatExampleWindow", "reportBtn");
                Assert.Contains("InformText \"Thank you, your report was sent.\"", game.Screen());
                Assert.True(System.Threading.SpinWait.SpinUntil(() => File.ReadAllText(Path.Combine(data, "accounts.json")).Contains("Buy gold here"), 5000));
                string state = File.ReadAllText(Path.Combine(data, "accounts.json"));
                Assert.Contains("\"type\": 1,\n        \"content\": \"Buy gold here\"", state.Replace("\r", ""));
            }
        }
        finally
        {
            Directory.Delete(data, true);
        }
    }
}
