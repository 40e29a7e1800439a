using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// One mail without attachments, opened by MailItem with {"Mail": mail}: its sender, its text and how long ago it came,
/// read as MailItem reads them.
/// </summary>
public class MailContentWindow : Window
{
    public Text senderTx;
    public Text contentTx;
    public Text timeTx;

    public override void open(IDictionary windowParams)
    {
        base.open(windowParams);
        Mail mail = (Mail)windowParams["Mail"];
        senderTx.text = mail.senderid == 0 ? Localization.Get("ui_mail_system") : mail.sendername;
        // title[0] is a localization key and any further entries fill its format slots.
        string[] args = new string[mail.title.Count - 1];
        mail.title.CopyTo(1, args, 0, args.Length);
        contentTx.text = string.Format(Localization.Get(mail.title[0]), args);
        timeTx.text = HelperUtils.hlpGetPassTimeFormat((int)((Player.instance.plyGetCurSeverTime() - mail.stime * 1000) / 1000));
    }

    public void CloseWindow()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }
}
