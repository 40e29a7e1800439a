// Chat from the start: the garage's chat window, a world message the server sends back to every signed-in
// player with the sender's name (and translated), what is not sent (and why, on the private and legion tabs), and a
// reported line kept by the server with the rule the player picked.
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
        game.Click(Garage + "/chatBtn");
        game.Type(Chat + "/ipf", text);
        game.Click(Chat + "/sendBtn");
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
            game.Click(Line);
            game.Click(Line + "/translateRoot/translateBarObj(Clone)/itemPanel/PopMenuItem&1");
            game.Shows("msgLabel \"Copied.\"");

            // The line's Translate (the stand-in service sends the text back as it is) closes the menu; the line, now
            // translated, then offers its original.
            game.Click(Line);
            game.Click(Line + "/translateRoot/translateBarObj(Clone)/itemPanel/PopMenuItem&0", 0f);
            // While the request is out, the line shows its loading marker (the Copy above hid it).
            Assert.NotNull(GameObject.Find(Line + "/loadObj"));
            game.Run(2f);
            Assert.DoesNotContain("PopMenuItem", game.Screen());
            game.Click(Line);
            game.Shows("itemNameTx \"Original\"");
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
            game.Click(Chat + "/sendBtn");
            game.Shows("InformText \"The message was not sent.\"");
            Assert.Equal(lines, Lines());
        }
    }

    // The private tab sends nowhere before a player is chosen, the legion tab nowhere outside a legion: each says so.
    [Fact]
    public void PrivateAndLegionTabsSayWhyNothingIsSent()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "/chatBtn");
            game.Click(Chat + "/tabObj2");
            game.Type(Chat + "/ipf2", "Hi");
            game.Click(Chat + "/sendBtn", 0.5f);
            game.Shows("msgLabel \"Choose a player to write to first.\"");
            game.Click(Chat + "/tabObj3");
            game.Type(Chat + "/ipf", "Hello legion");
            game.Click(Chat + "/sendBtn");
            game.Shows("InformText \"You are not in a legion yet.\"");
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
                // The line's menu: translate, copy, report.
                game.Click(Line);
                game.Shows("PopMenuItem&2 [button]\n                      itemNameTx \"Report\"");
                game.Click(Line + "/translateRoot/translateBarObj(Clone)/itemPanel/PopMenuItem&2", 2f);
                game.Click("UIRoot/Canvas/WT_WINDOW/ChatExampleWindow/itp/chatExampleItem&1/tog", 0f);
                game.Click("UIRoot/Canvas/WT_WINDOW/ChatExampleWindow/ReportBtn");
                game.Shows("InformText \"Thank you, your report was sent.\"");
                Assert.Null(GameStart.Window("ChatExampleWindow"));
                Assert.True(System.Threading.SpinWait.SpinUntil(() => File.ReadAllText(Path.Combine(data, "accounts.json")).Contains("Buy gold here"), 5000));
                string state = File.ReadAllText(Path.Combine(data, "accounts.json"));
                Assert.Contains("\"type\": 2,\n        \"content\": \"Buy gold here\"", state.Replace("\r", ""));
            }
        }
        finally
        {
            Directory.Delete(data, true);
        }
    }
}
