/*
 * A notice window that fills an ItemPanel with GM notices held by the socket handle. Its listeners
 * are added in both OnEnable and open and removed in OnDisable and close. UIRefresh requests a
 * fresh list from the server when Player.hasNewSysNotice is nonzero; otherwise it shows the cached
 * list at once. The server's response event then calls updateSysNoticeList, which rebuilds the
 * panel. The animation overrides play the hide clip when another window opens over this one and
 * the in clip when it is shown again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Mail window.
/// </summary>
public class NoticeMailWindow : Window
{    /// <summary>
    /// The noticepanel.
    /// </summary>
    public ItemPanel noticepanel;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        //窗口显示级别
        WindowLevel = 25;
    }

    /// <summary>
    /// Changes the open other equal.
    /// </summary>
    /// <param name="WillOpenObj">Will open object.</param>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // Opening an equal- or higher-level window hides this one with the same animation.
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    /// <summary>
    /// Changes the open other high.
    /// </summary>
    /// <param name="WillOpenObj">Will open object.</param>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    //当前窗口隐藏时不处理其它窗口
    /// <summary>
    /// Nochanges the open other.
    /// </summary>
    /// <param name="WillOpenObj">Will open object.</param>
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }

    /// <summary>
    /// Changes the show equal.
    /// </summary>
    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    /// <summary>
    /// Changes the show high.
    /// </summary>
    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    //当前窗口显示时不处理
    /// <summary>
    /// Nochanges the show.
    /// </summary>
    public override void noChangeShow()
    {

    }
    /// <summary>
    /// These subscriptions follow the object's active state, while those in open and close follow
    /// the window lifecycle.
    /// </summary>
    public void OnEnable()
    {
        Messenger.AddListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.AddListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
    }
    public void OnDisable()
    {
        Messenger.RemoveListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.RemoveListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
    }
    public override void open(System.Collections.IDictionary windowParams)
    {
        Messenger.AddListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.AddListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
        base.open(windowParams);

    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString(), updateSysNoticeList);
        Messenger.RemoveListener(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString(), hasNewNoticerefresh);
        base.close(playTween);
    }

    public void UIRefresh()
    {
        UiRefreshNoticePart();

    }
    void UiRefreshNoticePart()
    {
        if (Player.hasNewSysNotice != 0)
        {
            // The request carries the language stored under "Lang"; PlayerPrefs returns an empty
            // string if that key was never saved. The reply arrives through
            // EVT_MAIL_GET_SYSNOTICE_RESPONSE.
            Player.instance.socHandle.sevGetGmNoticeListRequest(PlayerPrefs.GetString("Lang"));
        }
        else
        {
            updateSysNoticeList();
        }
    }

    void updateSysNoticeList()
    {


        // The notices are copied into a new list, so the panel does not hold the handle's own
        // collection.
        List<com.yd.server.app.crazytank.protocol.GmNotice> Noticelist = new List<com.yd.server.app.crazytank.protocol.GmNotice>(Player.instance.socHandle.getGmnotice());
        noticepanel.itpRefreshItem(Noticelist, "Prefab/UI/Panel/SysNoticeItem", null);
    }

    void hasNewNoticerefresh()
    {
        // A new-notice broadcast only triggers a fetch; this method does not change the flag it
        // tests.
        if (Player.hasNewSysNotice != 0)
        {
            Player.instance.socHandle.sevGetGmNoticeListRequest(PlayerPrefs.GetString("Lang"));
        }
    }
}
