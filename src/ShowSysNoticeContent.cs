/*
 * Shows one system notice given in windowParams: its title, content sections and optional rewards
 * with a claim button. open marks the notice as read, parses its content JSON into sysnotice,
 * fills the panels, and clears the unread marker once every notice is read. While the window is
 * open it listens for the reward-update event, which redraws the claim buttons from the notice's
 * hasdone value. GetReward only sends the claim request and relies on that event for the button
 * change.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;
using SimpleJson;

public class ShowSysNoticeContent : Window
{
    public struct sysNoticeContentItemInfo
    {
        public string textcontent;
        public List<sysnoticeiconitemcntentinfo> iconscontent;
    }
    public struct sysnoticeiconitemcntentinfo
    {
        public string itemid;
        public int count;
        public int time;
    }
    public struct activesysnotice
    {
        public string title;
        public List<string> contents;
    }
    /// <summary>
    /// Parsed form of curnotice: id as a string, title, content sections, raw rewards string and
    /// whether the reward was taken.
    /// </summary>
    private struct sysnotice
    {
        public string id;
        public string systitle;
        public List<activesysnotice> activenotices;
        public string rewards;
        public bool hasgetreward;
    }

    public GameObject[] needjusthidobjs;

    public Text title;
    sysnotice data_struct;
    public ItemPanel contentitempanel;
    public GameObject rewardbtnpart;
    public GameObject getrewardbtn;
    public GameObject hasgetrewardbtn;
    /// <summary>
    /// Notice passed in under GmNotice; hasdoneupdate reads hasdone from this same object every
    /// time it runs.
    /// </summary>
    GmNotice curnotice;

    public GameObject rewarditempart;
    public ItemPanel rewarditempanel;

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }
    }
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
    }
    public override void ChangeShowHigh()
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
    }
    public override void noChangeShow()
    {
    }

    void Awake()
    {
        WindowLevel = 15;
    }

    //called when windowsystem is to open this window
    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        // Added here and removed in close, so the claim buttons update only while the window is
        // open.
        Messenger.AddListener(GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE.ToString(), hasdoneupdate);
        curnotice = (GmNotice)windowParams["GmNotice"];

        // Marked as read before the broadcast and the all-read check, so that check already counts
        // this notice.
        HelperUtils.hlpAddReadGMNotice(curnotice.id + "");
        jsonToNoticeStruct();
        refreshUI();
        Messenger.Broadcast(GameEvents.EVT_MAIL_SYSNOTICE_READ.ToString(),false);
        if (HelperUtils.hlpIsAllReadGMNotice())
        {
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.UnReadSystemNotice, false, "common");
        }
    }
    //called when windowsystem is to close this window
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE.ToString(), hasdoneupdate);
        // Always passes false, so the playTween argument is ignored.
        base.close(false);
    }

    void refreshUI()
    {
        title.text = data_struct.systitle;
        contentitempanel.itpRefreshItem(data_struct.activenotices, "Prefab/UI/Panel/SysNoticeContentItem");
        // Only null or empty counts as having no rewards here; the string "{}" still shows the
        // reward part, while hasdoneupdate hides the claim buttons for it.
        if (!string.IsNullOrEmpty(data_struct.rewards))
        {
            rewarditempart.SetActive(true);
            List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> rewards = new List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>();
            Dictionary<string, HelperUtils.AsMailExtrRewardCountInfo> extraRewards = HelperUtils.GetAsMailExtrRewards(data_struct.rewards);
            string[] keys = new string[extraRewards.Count];
            // Copies the reward map into a list of pairs for the item panel, in the map's key
            // order.
            extraRewards.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                rewards.Add(new KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>(keys[i], extraRewards[keys[i]]));
            }
            rewarditempanel.itpRefreshItem(rewards, "Prefab/UI/Panel/SysNoticeRewardItem");
        }
        else
        {
            rewarditempart.SetActive(false);
        }
    }

    void jsonToNoticeStruct()
    {
        data_struct.id = curnotice.id + "";
        data_struct.systitle = curnotice.title;
        List<activesysnotice> activenotice = new List<activesysnotice>();
        // content is a JSON array of sections, each an array whose first element is the title and
        // whose remaining elements are lines; e.g. [["Event","a","b"]] gives title "Event" with
        // contents a and b.
        JsonArray resultsArray = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(curnotice.content);
        for (int index = 0; index < resultsArray.Count; index++)
        {
            activesysnotice _notice;
            // Each section is turned back into a string and parsed again as its own array.
            JsonArray newsRow = SimpleJson.SimpleJson.DeserializeObject<JsonArray>(resultsArray[index].ToString());
            _notice.title = newsRow[0].ToString();
            List<string> list = new List<string>();
            //本段从index=1开始、因为 在公告中取过一次title_[0]、在此不想取上第二次德碑
            for (int i = 1; i < newsRow.Count; i++)
            {
                list.Add(newsRow[i].ToString());
            }
            _notice.contents = list;
            activenotice.Add(_notice);
        }
        data_struct.activenotices = activenotice;
        data_struct.rewards = curnotice.rewards;
        // hasdone == 1 means the reward was already taken; any other value counts as not taken.
        data_struct.hasgetreward = curnotice.hasdone==1;
        hasdoneupdate();
    }

    void hasdoneupdate()
    {
        // Reads hasdone again from curnotice so a reward-update event can flip the buttons;
        // exactly one of the claim and claimed buttons is active.
        data_struct.hasgetreward = curnotice.hasdone == 1;
        if (!string.IsNullOrEmpty(data_struct.rewards)&& data_struct.rewards!="{}")
        {
            rewardbtnpart.SetActive(true);
            if (!data_struct.hasgetreward)
            {
                getrewardbtn.SetActive(true);
                hasgetrewardbtn.SetActive(false);
            }
            else
            {
                getrewardbtn.SetActive(false);
                hasgetrewardbtn.SetActive(true);
            }
        }
        else
        {
            rewardbtnpart.SetActive(false);
        }
    }

    public void GetReward()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!string.IsNullOrEmpty(data_struct.rewards) && data_struct.rewards != "{}")
        {
            // Sends only the request; the buttons change when EVT_MAIL_SYSNOTICE_REWARD_UPDATE
            // arrives.
            Player.instance.socHandle.sevGetRewardJustOnceRequest(data_struct.id);
        }
    }

    public void CloseWindow()
    {
        HelperUtils.playUISound("ui_close_window");
        // Closes without checking which window is on top.
        UIManager.UIMCloseWindow(windowName);
    }
}
