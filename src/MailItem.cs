/*
 * A pooled list row that shows one Mail: an unread marker, the sender, a localized title, the time
 * since sending and a preview of up to four rewards parsed from the mail's extr field. itemRefresh
 * stores the mail and its id, and the click handlers read them later, so a refresh must come
 * before any click. Clicking the row asks the server for the mail's extras if it has any, or
 * otherwise opens the content window. The reward button always sends that request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class MailItem : ObjectCache, IPanelItem
{
    public Image mailStateImg;
    public  Text mailTypeLabel;
    public  Text mailSenderNameLabel;
    public  Text mailPassTimeLabel;
    public ItemPanel Rewards;

    public bool isTur = false;
    
    Transform mTrans_ = null;
    string mailId;
    Mail curmail;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        Mail temMail = (Mail)value;
        curmail = temMail;

        // Only mailstate 1 counts as read. Any other value keeps the unread image visible.
        bool readed = (temMail.mailstate == 1);
        bool hasreward = !string.IsNullOrEmpty(temMail.extr);

        mailId = temMail.id;
        
        mailStateImg.enabled = !readed;
        
        // Sender id 0 is shown with the localized system-sender name instead of sendername.
        if (temMail.senderid == 0)
        {
            mailSenderNameLabel.text = Localization.Get("ui_mail_system");
        }
        else
        {
            mailSenderNameLabel.text = temMail.sendername;
        }

        // title[0] is a localization key used as a format string, and the rest of the entries are
        // its arguments. For example, ["key","A","B"] fills {0} with A and {1} with B. The list
        // must hold at least one entry.
        if (temMail.title.Count > 1)
        {
            string[] temttlStrs = new string[temMail.title.Count - 1];
            temMail.title.CopyTo(1, temttlStrs, 0, temMail.title.Count - 1);
            mailTypeLabel.text = string.Format(Localization.Get(temMail.title[0]), temttlStrs);
        }
        else
        {
            mailTypeLabel.text = Localization.Get(temMail.title[0]);
        }
        // Server time is in milliseconds and stime is in seconds. For example, 1,000,060,000 ms
        // minus 1,000,000 s × 1000 gives 60,000 ms, which is 60 seconds.
        mailPassTimeLabel.text = HelperUtils.hlpGetPassTimeFormat((int)((Player.instance.plyGetCurSeverTime() - temMail.stime * 1000) / 1000));

        if (hasreward)
        {
            List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> tmpreward = new List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>();
            Dictionary<string, HelperUtils.AsMailExtrRewardCountInfo> rewardsDic = HelperUtils.GetAsMailExtrRewards(temMail.extr);
            string[] keys = new string[rewardsDic.Count];
            rewardsDic.Keys.CopyTo(keys,0);
            
            for (int i = 0;i < keys.Length;i++)
            {
                // Chassis-type items are left out of the preview, although the mail still carries
                // them.
                if (HelperUtils.hlpGetItemType(keys[i]) != "itm_type_pd_chassis")
                {
                    tmpreward.Add(new KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>(keys[i],rewardsDic[keys[i]]));
                }
            }

            if (tmpreward.Count > 0)
            {
                List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> tmprewardlist = new List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>();
                // The preview shows at most the first four rewards that are left. Six rewards show
                // only the first four.
                if (tmpreward.Count > 4)
                {
                    tmprewardlist.AddRange(tmpreward.GetRange(0,4));
                }
                else
                {
                    tmprewardlist.AddRange(tmpreward);
                }
                
                Rewards.itpRefreshItem<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>(tmprewardlist,"Prefab/UI/Panel/MailRewardItem");
            }
            else
            {
                // Every reward was a chassis, so nothing is left to preview.
                Rewards.itmClean();
            }
        }
        else
        {
            // A pooled row may still show the rewards of the mail it showed before.
            Rewards.itmClean();
        }
        
    }

    public void OnClickItem()
    {
        HelperUtils.hlpPlyButtonSound();
        if (curmail != null)
        {
            // A mail with extras is claimed through the server instead of being opened.
            if (!string.IsNullOrEmpty(curmail.extr))
            {
                List<string> mailids = new List<string>();
                mailids.Add(curmail.id);
                Player.instance.socHandle.sevGetMailExtrRequest(mailids);
            }
            
            else
            {
                // The window receives the mail under the key "Mail".
                UIManager.UIMShowWindow("MailContentWindow", new Dictionary<string, Mail>(){{"Mail", curmail}});
            }
        }
    }

    public void OnClickGetReward()
    {
        HelperUtils.hlpPlyButtonSound();
        List<string> mailids = new List<string>();
        // mailId comes from the last itemRefresh. The request is sent even when the mail has no
        // extras.
        mailids.Add(mailId);
        Player.instance.socHandle.sevGetMailExtrRequest(mailids);
    }

}
