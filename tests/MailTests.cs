// Mail and GM notices from the start: the welcome mail and notice a new player gets from the server's
// data, what an operator pushes to a signed-in player (the server's operator console), and the local notifications on quit.
using System.Collections.Generic;
using JPush;
using UnityEngine;
using Xunit;

public class MailTests
{
    const string Garage = "UIRoot/Canvas/WT_PANEL/GaragePanel";
    const string Mails = "UIRoot/Canvas/WT_WINDOW/MailMaxWindow";
    const string Notice = "UIRoot/Canvas/WT_WINDOW/ShowSysNoticeContent";

    [Fact]
    public void WelcomeMailIsReadAndItsAttachmentTakenOnce()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            // The quest-time reply (asked once the entry popups are closed) carries no mail change: the mail stays.
            Player.instance.questHandle.qstGetQuestTimeRequest();
            game.Run(2f);
            game.Click(Garage + "/mailBtnTrans");
            game.Shows("mailTypeLabel \"Welcome to the front, commander! Here is a gift to start with.\"");
            Assert.Contains("mailTipText \"Mails \"\n        friendTipIcon [button]\n          friendTipText \"Friends\"\n" +
                            "        sysNoticeTipIcon [button]\n          sysNoticeTipText \"Notices\"", game.Screen());
            Assert.True(UINoticePoint.GetNoticeState(UINoticeConfig.MailNotice));
            // The friends' tab lists none of the system mail.
            game.Click(Mails + "/friendTipIcon");
            Assert.DoesNotContain(" MailItem&", game.Screen());
            game.Click(Mails + "/mailTipIcon");

            // A double tap: two takes reach the server; the second finds nothing left.
            game.Click(Mails + "/mailpart/mailitemPanel/MailItem&0", 0f);
            game.Click(Mails + "/mailpart/mailitemPanel/MailItem&0", 0f);
            game.Shows("InformText \"This mail has no attachment to take.\"");
            game.Shows("itemNameCount \"x30\"");
            game.Shows("DDLabel \"130\"");
            game.Shows("DollorLabel \"1500\"");
            Assert.DoesNotContain("Welcome to the front", game.Screen());
            Assert.False(UINoticePoint.GetNoticeState(UINoticeConfig.MailNotice));
        }
    }

    [Fact]
    public void WelcomeNoticeShowsItsRewardTakenOnce()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            game.Click(Garage + "/mailBtnTrans");
            game.Click(Mails + "/sysNoticeTipIcon");
            game.Shows("mailTypeLabel \"Welcome, commander!\"");
            Assert.DoesNotContain(" MailItem&", game.Screen());
            game.Click(Mails + "/noticepart/noticepanel/SysNoticeItem&0");
            game.Shows("title \"Welcome, commander!\"");
            game.Shows("Contenttext \"Take the gift below.\"");
            game.Shows("value \"x300\"");

            // A double tap: the second take finds the reward taken.
            game.Click(Notice + "/rewardbtnpart/getrewardbtn", 0f);
            game.Click(Notice + "/rewardbtnpart/getrewardbtn", 0f);
            game.Shows("itemNameCount \"x300\"");
            game.Shows("InformText \"This reward is already taken.\"");
            game.Shows("DollorLabel \"1300\"");
            Assert.DoesNotContain("getrewardbtn", game.Screen());
            game.Click(Notice + "/CloseBtn");
            Assert.Null(GameStart.Window("ShowSysNoticeContent"));
        }
    }

    // An operator's mail without attachment lights the new-mail dot; it opens to be read and is cleared by tidying (the
    // welcome mail, which holds a gift, stays). An operator's notice comes into the notice list; a platform notice is a
    // system line of the world chat.
    [Fact]
    public void OperatorPushesAMailWithoutAttachmentANoticeAndAPlatformNotice()
    {
        const string Maintenance = "The servers will be down for maintenance tonight.";
        using (GameStart game = GameStart.PastEntry())
        {
            game.Server.Operator.Run("guest10001 mail m_maintenance");
            game.Server.Operator.Run("guest10001 notice 2");
            game.Server.Operator.Run("guest10001 platform mail_maintenance");
            game.Run(2f);
            Assert.Equal(MailState.NewMail, SocialCaster.SocSysMailState);
            Assert.True(UINoticePoint.GetNoticeState(UINoticeConfig.MailNotice));
            game.Shows("contentTx \"" + Maintenance + "\"");

            game.Click(Garage + "/mailBtnTrans");
            game.Shows("mailTypeLabel \"" + Maintenance + "\"");
            MailItem mail = System.Array.Find(GameObject.Find(Mails).GetComponentsInChildren<MailItem>(), m => m.mailTypeLabel.text == Maintenance);
            game.Click(Mails + "/mailpart/mailitemPanel/" + mail.name);
            game.Shows("MailContentWindow\n        CloseBtn [button]\n        senderTx \"System\"\n        contentTx \"" + Maintenance + "\"");
            game.Click("UIRoot/Canvas/WT_WINDOW/MailContentWindow/CloseBtn");
            game.Click(Mails + "/mailpart/TidyBtn");
            game.Shows("sysmailcanLeaveCount \"Mails 1/50\"");
            Assert.DoesNotContain("mailTypeLabel \"" + Maintenance, game.Screen());

            game.Click(Mails + "/sysNoticeTipIcon");
            game.Shows("mailTypeLabel \"Weekend battles\"");
            // Back on the mails, no notice.
            game.Click(Mails + "/mailTipIcon");
            Assert.DoesNotContain("SysNoticeItem", game.Screen());
        }
    }

    // Two friends' gifts: the first row's own button takes its power, the other row stays.
    [Fact]
    public void AFriendsGiftIsTakenFromItsOwnRow()
    {
        using (GameStart game = GameStart.PastEntry("--others", "ann,bob"))
        {
            string me = Player.instance.user.name;
            foreach (string friend in new[] { "ann", "bob" })
            {
                game.Server.Operator.Run(friend + " apply " + me);
                game.Server.Operator.Run(me + " accept " + friend);
                Assert.Equal("done", game.Server.Operator.Run(friend + " gift " + me));
            }
            game.Click(Garage + "/mailBtnTrans");
            game.Click(Mails + "/friendTipIcon");
            game.Click(Mails + "/friendmailpart/friendmailitemPanel/FriendMailItem&0/GetRewardBtn");
            game.Shows("MorePowersText \"11/10\"");
            Assert.Contains("mailSenderNameLabel \"bob\"", game.Screen());
            Assert.DoesNotContain("mailSenderNameLabel \"ann\"", game.Screen());
        }
    }

    [Fact]
    public void QuitSetsTheLocalNotifications()
    {
        using (GameStart game = GameStart.PastEntry())
        {
            // What the engine sends as the player leaves the game (GameManager.RequestQuit, then Application.Quit).
            EngineHost.SendToAll("OnApplicationPause", true);
            Assert.NotEmpty(JPushBinding.localNotifications);
            Assert.Contains(JPushBinding.localNotifications.Values, n => n.content == "Evening battles are on. Join your team!");
        }
    }
}
