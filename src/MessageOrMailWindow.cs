/*
 * Shows the mail window with three tabs: system mail, friend mail and system notices. open
 * subscribes to mail and notice events and picks the starting tab from the friend mail state, and
 * close removes the same subscriptions. updateTap switches the tab visuals, then either sends a
 * server request or redraws from the lists held by Player.instance.socHandle. MailUpdate and
 * updateSysNoticeList redraw only when their tab is the active one, which curtipname tracks. The
 * two refresh methods fill the item panels and set the count label, the empty placeholder and the
 * collect-all button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

//消息与邮件
public class MessageOrMailWindow : Window
{
    /// <summary>
    /// Prefab path for system mail items, also passed by updateSystemMailList.
    /// </summary>
    public const string mailItem = "Prefab/UI/Panel/MailItem";
    private string curTableName = mailItem;
    private string curRewardMailId = string.Empty;
    /// <summary>
    /// Cleared when another window hides this one, and set again when this window is shown back.
    /// </summary>
    private bool canDestroy = true;
    public ItemPanel mailitemPanel;
    public ItemPanel friendmailitemPanel;
    public ItemPanel noticepanel;
    public GameObject mailpart;
    public GameObject friendmailpart;
    public GameObject noticepart;
    public GameObject systemgetallbtnobj;
    public GameObject friendgetallbtnobj;
    public GameObject Systemmailsign;
    public GameObject Friendmailsign;
    public Text sysmailcanLeaveCount;
    public Text friendmailcanLeaveCount;
    public Text MailDes;
    public Text FriendMailDes;
    public GameObject MailEmptyObj;
    public GameObject FriendEmptyObj;
    public GameObject sysnoticeObj;

    public Image mailTipIcon;            //邮件图标
    public Text mailTipText;
    public Image friendTipIcon;           //好友邮件图标
    public Text friendTipText;
    public Image sysNoticeTipIcon;       //系统公告图标
    public Text sysNoticeTipText;

    public Sprite IsonTipIcon;           //激活时图标
    public Sprite IsoffTipIcon;          //未激活时图标

    public List<int> messagecount = new List<int>();
    public List<int> mailcount = new List<int>();

    /// <summary>
    /// Set by SysmailuiRefresh from the system mail count; while it is true, TidyMails sends no
    /// cleanup request.
    /// </summary>
    private bool isNullMail;      //用来控制是否执行清空邮件的方法
    public Transform returnBtnTrans;
    /// <summary>
    /// Name of the active tab: "Mail", "Friend" or "SysNotice"; updateTap compares against it, and
    /// open resets it to empty.
    /// </summary>
    string curtipname = "Mail";

    private void Awake()
    {
        WindowLevel = 25;
    }
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // This window is being hidden behind another one, so it plays the hide animation and is
        // marked as not destroyable.
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }
    public override void ChangeShowEqual()
    {

        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
        if (isTur)
        {
            MailItem[] ctrls = mailitemPanel.GetComponentsInChildren<MailItem>();
            if (ctrls.Length > 0)
            {

            }
        }
    }
    override public void open(IDictionary windowParams)
    {
        base.open(windowParams);
        // Each listener added here is removed in close; a listener left behind would keep calling
        // into this window after it closes.
        Messenger.AddListener(GameEvents.EVT_MAIL_UPDATE.ToString(), MailUpdate);
        Messenger.AddListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.AddListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
        Messenger.AddListener(GameEvents.EVT_TUTORIAL_RETURN.ToString(), TurReturn);
        // Cleared so that updateTap always sees a tab change and runs its setup, even when
        // reopening on the tab shown last time.
        curtipname = string.Empty;
        // The friend tab opens first when friend mail is new or unread; otherwise the system mail
        // tab opens first.
        if (SocialCaster.SocFriendMailState== MailState.NewMail || SocialCaster.SocFriendMailState==MailState.UnReadMail)
        {
            updateTap("Friend");
        }
        else
        {
            updateTap("Mail");
        }
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_MAIL_UPDATE.ToString(), MailUpdate);
        Messenger.RemoveListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.RemoveListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
        Messenger.RemoveListener(GameEvents.EVT_TUTORIAL_RETURN.ToString(), TurReturn);
        // Closing always uses the zoom tween, whatever tween was set before.
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    private void updateSysNoticeList()
    {
        // Notice data that arrives while another tab is active is not drawn; selecting the notice
        // tab later loads it again.
        if (curtipname == "SysNotice")
        {
            List<GmNotice> noticelist = new List<GmNotice>(Player.instance.socHandle.getGmnotice());
            noticepanel.itpRefreshItem(noticelist, "Prefab/UI/Panel/SysNoticeItem",null, -1, false);
        }
    }

    private void hasNewNoticerefresh()
    {
        // A new notice broadcast starts a fetch only when the notice tab is open and
        // Player.hasNewSysNotice is nonzero; the request passes the language stored under the
        // "Lang" preference.
        if (curtipname == "SysNotice" && Player.hasNewSysNotice != 0)
        {
            Player.instance.socHandle.sevGetGmNoticeListRequest(PlayerPrefs.GetString("Lang"));
        }
    }

    public void TurReturn()
    {
        if (isTur)
        {
            
        }
    }
    void SysmailuiRefresh(object datas, string bath)
    {
        IList list = (IList)datas;

        // The limit comes from config as a string and is shown as is. Example: 3 mails with a
        // limit of "50" show the localized ui_message text followed by "3/50".
        string countLimit = DataAccessor.instance.configGetData().GetConfigInfo("mail.num.limit").configValue;
        sysmailcanLeaveCount.text = Localization.Get("ui_message") +
                                                    string.Format("{0}/{1}", list.Count, countLimit);
        // An empty list shows the placeholder, hides collect-all and clears the description;
        // isNullMail then blocks TidyMails.
        if (list.Count == 0)
        {
            isNullMail = true;
            MailEmptyObj.SetActive(true);
            systemgetallbtnobj.SetActive(false);
            MailDes.text = null;
        }
        else
        {
            isNullMail = false;
            MailEmptyObj.SetActive(false);
            systemgetallbtnobj.SetActive(true);
            MailDes.text = string.Format(Localization.Get("ui_mail_des"), countLimit);
        }

        if (datas == null)
        {
            return;
        }
        // The callback runs after the panel builds its items; when this window has isTur set, it
        // sets the same flag on each MailItem.
        mailitemPanel.itpRefreshItem(list, bath, ()=>
        {
            if (isTur)
            {
                MailItem[] ctrls = mailitemPanel.GetComponentsInChildren<MailItem>();
                for (int i = 0; i < ctrls.Length; i++)
                {
                    ctrls[i].isTur = true;
                }
            }
        }, -1, false);
    }

    /// <summary>
    /// Works the same way as SysmailuiRefresh but for friend mail, without isNullMail and without
    /// an item callback.
    /// </summary>
    void FriendmailuiRefresh(object datas, string bath)
    {
        IList list = (IList)datas;

        string countLimit = DataAccessor.instance.configGetData().GetConfigInfo("mail.num.limit").configValue;
        friendmailcanLeaveCount.text = Localization.Get("ui_message") +
                                                    string.Format("{0}/{1}", list.Count, countLimit);
        if (list.Count == 0)
        {
            FriendEmptyObj.SetActive(true);
            friendgetallbtnobj.SetActive(false);
            FriendMailDes.text = null;
        }
        else
        {
            FriendEmptyObj.SetActive(false);
            friendgetallbtnobj.SetActive(true);
            FriendMailDes.text = string.Format(Localization.Get("ui_mail_des"), countLimit);
        }

        if (datas == null)
        {
            return;
        }
        friendmailitemPanel.itpRefreshItem(list, bath, null, -1, false);
    }
	

    //界面刷新
    void MailUpdate()
    {
		// Redraws only the active mail tab; the notice tab is refreshed through its own events
		// instead.
		if(curtipname=="Mail"){
			updateSystemMailList();
		}else if(curtipname=="Friend"){
			updateFriendMailList();
		}else{
		}
    }
    //获取当前显示的系统邮件列表
    void updateSystemMailList()
    {
        SysmailuiRefresh(Player.instance.socHandle.socGetMails(SocialMailType.System),mailItem);

    }
    //获取当前显示的好友邮件列表
    void updateFriendMailList()
    {
        FriendmailuiRefresh(Player.instance.socHandle.socGetMails(SocialMailType.Friend), "Prefab/UI/Panel/FriendMailItem");
    }

	public void TidyMails()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!isNullMail)
        {
            // Sent only when the last system mail refresh saw at least one mail.
            Player.instance.socHandle.sevCleanupMailRequest();
        }
    }

    public void ChangeTip(string curtipName)
    {
        // Button entry point: it plays the tab sound even when the tab is already active, then
        // switches tabs.
        HelperUtils.playUISound("ui_table");
        updateTap(curtipName);
    }
    //标签改变控制
    void updateTap(string curtipName)
    {
        // Selecting the active tab again does nothing, so there is no repeat request or redraw.
        if (curtipname != curtipName)
        {
            curtipname = curtipName;
            switch (curtipName)
            {
                case "Mail":
                    // The active tab gets IsonTipIcon and black text; the other tabs get
                    // IsoffTipIcon and white text.
                    mailTipIcon.sprite = IsonTipIcon;
                    mailTipText.color = Color.black;

                    friendTipIcon.sprite = IsoffTipIcon;
                    friendTipText.color = Color.white;

                    sysNoticeTipIcon.sprite = IsoffTipIcon;
                    sysNoticeTipText.color = Color.white;

                    mailpart.SetActive(true);
                    friendmailpart.SetActive(false);
                    FriendEmptyObj.SetActive(false);
                    noticepart.SetActive(false);
                    // When the system mail state is NewMail, a mail list request is sent instead
                    // of drawing the held list; otherwise the held list is drawn at once.
                    if (SocialCaster.SocSysMailState == MailState.NewMail)
                    {
                        //请求最新的邮件数据
                        Player.instance.socHandle.sevMailListRequest();
                    }
                    else
                    {
                        updateSystemMailList();
                    }
                    break;
                case "Friend":
                    mailTipIcon.sprite = IsoffTipIcon;
                    mailTipText.color = Color.white;

                    friendTipIcon.sprite = IsonTipIcon;
                    friendTipText.color = Color.black;


                    sysNoticeTipIcon.sprite = IsoffTipIcon;
                    sysNoticeTipText.color = Color.white;

                    MailEmptyObj.SetActive(false);
                    mailpart.SetActive(false);
                    friendmailpart.SetActive(true);
                    noticepart.SetActive(false);
                    // Only NewMail sends a request here; UnReadMail, which also makes open start
                    // on this tab, draws the held list.
                    if (SocialCaster.SocFriendMailState== MailState.NewMail)
                    {
                        //请求最新的邮件数据
                        Player.instance.socHandle.sevMailListRequest();
                    }
                    else
                    {
                        updateFriendMailList();
                    }
                    break;
                case "SysNotice":
                    mailTipIcon.sprite = IsoffTipIcon;
                    mailTipText.color = Color.white;
                    friendTipIcon.sprite = IsoffTipIcon;
                    friendTipText.color = Color.white;
                    sysNoticeTipIcon.sprite = IsonTipIcon;
                    sysNoticeTipText.color = Color.black;
                    MailEmptyObj.SetActive(false);
                    mailpart.SetActive(false);
                    friendmailpart.SetActive(false);
                    FriendEmptyObj.SetActive(false);
                    noticepart.SetActive(true);
                    // A nonzero hasNewSysNotice fetches notices for the saved language;
                    // updateSysNoticeList draws them on EVT_MAIL_GET_SYSNOTICE_RESPONSE.
                    if (Player.hasNewSysNotice != 0)
                    {
                        Player.instance.socHandle.sevGetGmNoticeListRequest(PlayerPrefs.GetString("Lang"));
                    }
                    else
                    {
                        updateSysNoticeList();
                    }
                    break;
            }
        }
    }
    //关闭窗口
    public void CloseWindow()
    {
        if (isTur)
        {
            
        }
        HelperUtils.hlpPlyCloseBtnSound();
        UIManager.UIMCloseWindow(windowName);
    }


    //一键提取邮件
    public void GetAllMailExtr()
    {
        HelperUtils.hlpPlyButtonSound();
        // Collects the id of every held system mail and sends them all in one request; an empty
        // mailbox sends an empty list.
        List<string> idlist = new List<string>();
        List<Mail> list = Player.instance.socHandle.socGetMails(SocialMailType.System);
        for (int i = 0; i < list.Count; i++)
        {
            idlist.Add(list[i].id);
        }
        Player.instance.socHandle.sevGetMailExtrRequest(idlist);
    }

    public void GetAllFriendMail()
    {
        HelperUtils.hlpPlyButtonSound();
        List<string> idlist = new List<string>();
        List<Mail> list = Player.instance.socHandle.socGetMails(SocialMailType.Friend);
        for (int i = 0; i < list.Count; i++)
        {
            idlist.Add(list[i].id);
        }
        Player.instance.socHandle.sevGetMailExtrRequest(idlist);
    }
}
