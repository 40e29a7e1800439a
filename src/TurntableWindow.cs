/*
 * Turntable window for online-time rewards. On open it hides the reward slots, reads the day's
 * online-time thresholds and shows a countdown, the spin button or the max-count panel. Pressing
 * spin sends a request and starts a timeout. The reply arrives as an EVT_ACTIVE_ONLINE_REWARD
 * event, which fills the slot icons, finds the slot that matches the won reward and spins the
 * wheel to it. When the wheel stops, that slot is highlighted; half a second later GetItemWindow
 * shows the prize and the button state is recomputed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class TurntableWindow : Window
{
    public List<Image> rewardicons;
    public List<Text> rewardcount;
    public List<Image> rewardyellow;
    public List<GameObject> rewardobjs;
    public RotationTween currotation;
    public GameObject maxcountpart;
    public GameObject limittimepart;
    public GameObject CanPlayBtn;
    public GameObject yellowpart;
    public Text timetext;
    public Text Des;
    public GameObject ErrorObj;

    /// <summary>
    /// Set false by each spin request and true when the reply event arrives; the timeout coroutine
    /// reads it.
    /// </summary>
    private bool isresponse;
    private bool canDestroy = true;
    /// <summary>
    /// False from a spin request until showinfo runs, so CloseWindow ignores clicks while a spin is
    /// in progress; CloseNow does not check it.
    /// </summary>
    private bool iscanclose = true;
    /// <summary>
    /// Turntable entries from the reward table, in slot order; RewardBack matches the server reply
    /// against them.
    /// </summary>
    private List<RewardBaseData> rewards = new List<RewardBaseData>();
    /// <summary>
    /// Online-time thresholds in seconds, one per reward of the day, indexed by HasGetOnlineCount.
    /// </summary>
    private List<int> onlinerewardtimes = new List<int>();

    private string itemno;
    private int itemcount;
    private int itemstar;
    private int itemleft;
    /// <summary>
    /// Wheel stop position, 1-based and counted back from the end of rewards. It keeps the previous
    /// spin's value when no entry matches.
    /// </summary>
    private int stopidx;
    private string rewarddata;

    void Awake()
    {
        WindowLevel = 15;
    }

    public override void open(IDictionary windowParams)
    {
        // Subscribed on open and removed in close, so replies that arrive while the window is
        // closed are not handled here.
        Messenger.AddListener<string>(GameEvents.EVT_ACTIVE_ONLINE_REWARD.ToString(), OnlineRewardBack);
        base.open(windowParams);
        currotation.uisoundkey = "ui_turntable_run";
        uiRefresh();
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();

    }

    public override void close(bool playTween)
    {
		// Stops a pending showinfo so GetItemWindow is not opened after this window closes.
		base.StopCoroutine ("showinfo");
        Messenger.RemoveListener<string>(GameEvents.EVT_ACTIVE_ONLINE_REWARD.ToString(), OnlineRewardBack);
        base.close(playTween);
    }

    //打开同层
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {

    }

    //打开高层
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        // When a higher window opens, this one plays its hide animation; ChangeShowHigh plays the
        // enter animation when it is shown again.
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }

    public override void ChangeShowEqual()
    {

    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {

    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
        StopCoroutine("showinfo");
    }

    public override void justShow()
    {

    }

    public void CloseWindow()
    {
        if (iscanclose)
        {
            HelperUtils.playUISound("ui_close_window");
            UIManager.UIMCloseWindow(false, true, false);
        }
    }
    public void CloseNow()
    {
        HelperUtils.playUISound("ui_close_window");
        UIManager.UIMCloseWindow(false, true, false);
    }

    public void pointerAnyWhere()
    {
        UIManager.UIMCloseWindow(windowName, true, false);
    }



    public void uiRefresh()
    {
        ErrorObj.SetActive(false);
        hidreward();
        onlinerewardtimes = DataAccessor.instance.activeGetData().getDayOnlineRewardtime();
        // The thresholds must be loaded before BtnDesRefresh, which indexes them.
        BtnDesRefresh();
    }
    public void GetReward()
    {
        HelperUtils.hlpPlyButtonSound();
        // Locks CloseWindow and hides the button so the request cannot be sent again before the
        // reply.
        iscanclose = false;
        CanPlayBtn.SetActive(false);
        Player.instance.activeHandle.actGetDayOnlineRewardRequest();
        hidreward();
        isresponse = false;
        // Restarts the timeout. It is started only when active, because Unity cannot start a
        // coroutine on an inactive object.
        StopCoroutine("reduceresponsedata");
        if (gameObject.activeInHierarchy)
            StartCoroutine("reduceresponsedata");
    }

    IEnumerator reduceresponsedata()
    {
        // If no reply has set isresponse within the configured wait, the error object is shown; a
        // reply stops this coroutine first.
        yield return new WaitForSeconds(DataAccessor.instance.configGetData().dtcGetWaitResponseTime());
        if (!isresponse)
        {
			ErrorObj.SetActive(true);
        }
        else
        {
			ErrorObj.SetActive(false);
        }

    }
    public void RewardBack(string rewardinfo)
    {
        // The reply is "item_count_star_left": "abc_100_0_0" gives itemno "abc", count 100, star 0
        // and left 0.
        itemno = rewardinfo.Split('_')[0];
        itemcount = HelperUtils.hlpObjectToInt(rewardinfo.Split('_')[1]);
        itemstar = HelperUtils.hlpObjectToInt(rewardinfo.Split('_')[2]);
        itemleft = HelperUtils.hlpObjectToInt(rewardinfo.Split('_')[3]);
        for (int i = 0; i < rewards.Count; i++)
        {
            Logger.Log(rewards[i].type, "white");
            Logger.Log(itemno, "white");
            // If the item id is a collect letter, the reply is rewritten with the type "collect"
            // so that it compares equal to a turntable entry whose type is "collect".
            if (DataAccessor.instance.collectGetData().lettersGet(itemno) != null)
            {
                rewardinfo = string.Format("{0}_{1}_{2}_{3}", "collect", itemcount, itemstar, itemleft);
            }

            string info = string.Format("{0}_{1}_{2}_{3}", rewards[i].type, rewards[i].count, rewards[i].star, rewards[i].lift);
            if (rewardinfo == info)
            {
                // With 8 entries, a match at i = 0 gives (8 - 0) % 8 + 1 = 1, and a match at i = 3
                // gives 5 % 8 + 1 = 6. If several entries match, the last one wins.
                stopidx = (rewards.Count - i) % rewards.Count + 1;
            }
            Logger.Log("sssssssssssssssssss====" + stopidx, "white");
        }
        // The callback is set before OnPlay so that stopcallback handles this stop.
        currotation.stopcallback = stopcallback;
        currotation.OnPlay(stopidx);

    }





    void stopcallback()
    {
        for (int i = 0; i < rewardyellow.Count; i++)
        {
            // Maps stopidx back to the matched entry. With 8 highlights and stopidx 6, i = 2 and j
            // = 3, the entry matched at i = 3; stopidx 1 gives j = 0. This needs rewardyellow to
            // have as many entries as rewards.
            if (i == rewardyellow.Count - stopidx)
            {
                int j = (rewardyellow.Count - stopidx + 1) % rewardyellow.Count;
                Logger.LogFormat("safafafsafdsafdsafdsafd-==-=--=--[=-=-=---{0}", j, "white");
                rewardyellow[j].enabled = true;
            }


        }
        StopCoroutine("showinfo");
        if (gameObject.activeInHierarchy)
            StartCoroutine("showinfo");
    }

    IEnumerator showinfo()
    {
        yield return new WaitForSeconds(0.5f);
        Dictionary<string, int> delDic = new Dictionary<string, int>();
        // The popup shows itemleft when it is non-zero, otherwise itemcount.
        delDic[itemno] = itemleft != 0 ? itemleft : itemcount;
        Callback<GameObject> callBack = HidYellow;
        // HidYellow is passed as the window callback and clears the highlights.
        UIManager.UIMShowWindow("GetItemWindow", new Dictionary<string, object> { { "itemDic", delDic }, { "callback", null }, { "title", Localization.Get("ui_getitem_title") } }, WindowType.WT_TIP, TweenType.ZOOM, false, true, true, 0, callBack);
        BtnDesRefresh();
        iscanclose = true;
    }
    void HidYellow(GameObject go)
    {
        for (int i = 0; i < rewardyellow.Count; i++)
        {
            rewardyellow[i].enabled = false;
        }
    }
    void BtnDesRefresh()
    {



        if (Player.instance.activeHandle.HasGetOnlineCount < onlinerewardtimes.Count)
        {

            // Compares milliseconds: the threshold × 1000 against the stored online seconds × 1000
            // plus server time elapsed since updateusersevertime. With a threshold of 600, 500
            // stored seconds and 50,000 ms elapsed, 550,000 < 600,000, so the countdown branch
            // runs with 50 s left.
            if (1000L * onlinerewardtimes[Player.instance.activeHandle.HasGetOnlineCount] <= 1000L * Player.instance.activeHandle.GetTotleTime + Player.instance.plyGetCurSeverTime() - Player.instance.updateusersevertime)
            {
                CanPlayBtn.SetActive(true);
                limittimepart.SetActive(false);
                maxcountpart.SetActive(false);
                StopCoroutine("runtime");
                hidreward();
            }
            else
            {
                int nexttime = onlinerewardtimes[Mathf.Min(Player.instance.activeHandle.HasGetOnlineCount, onlinerewardtimes.Count - 1)];
                long lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
                timetext.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime / 1000));
                CanPlayBtn.SetActive(false);
                limittimepart.SetActive(true);
                maxcountpart.SetActive(false);
                // runtime keeps the countdown ticking and turns the button on when the time
                // reaches zero; it is not started while the object is inactive.
                if (gameObject.activeInHierarchy)
                    StartCoroutine("runtime");
            }


        }
        else
        {
            // All rewards for the day have been claimed.
            maxcountpart.SetActive(true);
            CanPlayBtn.SetActive(false);
            limittimepart.SetActive(false);
        }
        // Shows remaining over total: 2 claimed out of 5 gives "3/5".
        Des.text = string.Format("{0}/{1}", onlinerewardtimes.Count - Player.instance.activeHandle.HasGetOnlineCount, onlinerewardtimes.Count);


    }
    void IconRefresh()
    {

        showreward();
        // On every reply the list is cleared and refilled from the reward table for the current
        // turntable id; showreward runs first so the slots are visible.
        rewards.Clear();
        if (DataAccessor.instance.rwdGetData().drbGetReward(Player.instance.activeHandle.GetTurnTableReward).Count > 0)
        {
            rewards.AddRange(DataAccessor.instance.rwdGetData().drbGetReward(Player.instance.activeHandle.GetTurnTableReward));
        }



        string datastring = string.Empty;
        string nameString = string.Empty;
        string iconName = "icon_item";
        Sprite sprite = null;

        for (int i = 0; i < rewards.Count; i++)
        {

            HelperUtils.GetUnKnowIdResourceAndDes(rewards[i].type, rewards[i].count, rewards[i].lift, out iconName, out nameString, out datastring);

            if (nameString != null && iconName != null
              && i < rewardicons.Count)
            {
                rewardicons[i].enabled = false;
                int slot = i;
                TankUtils.tkuGetObjectHolderRes<Sprite>(iconName, nameString, (arg1) =>
                {
                    // slot is declared per iteration, so each callback keeps its own slot index. The
                    // checks guard against the window being torn down before the load returns.
                    if (rewardicons != null
                    && slot < rewardicons.Count
                    && rewardicons[slot] != null)
                    {
                        rewardicons[slot].sprite = arg1;
                        rewardicons[slot].enabled = true;
                    }
                });
                rewardcount[i].text = datastring;
            }
        }
    }



    IEnumerator runtime()
    {
        // Uses the same formula as BtnDesRefresh and recomputes every 0.5 s. Once the time is zero
        // or below, the spin button is enabled and the slots are hidden.
        int nexttime = onlinerewardtimes[Mathf.Min(Player.instance.activeHandle.HasGetOnlineCount, onlinerewardtimes.Count - 1)];
		long lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
		timetext.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime/1000));
        CanPlayBtn.SetActive(false);
        limittimepart.SetActive(true);
        maxcountpart.SetActive(false);
        while (lefttime > 0)
        {
			lefttime = nexttime * 1000L - Player.instance.plyGetCurSeverTime() + Player.instance.updateusersevertime - Player.instance.activeHandle.GetTotleTime * 1000L;
			timetext.text = HelperUtils.hlpGetCountDownTimeStringDHMS((int)(lefttime/1000));
			yield return new WaitForSeconds(0.5f);        }
        CanPlayBtn.SetActive(true);
        limittimepart.SetActive(false);
        hidreward();
    }

    void OnlineRewardBack(string data)
    {
        isresponse = true;
        StopCoroutine("reduceresponsedata");
        rewarddata = data;
        // IconRefresh must run before RewardBack, because RewardBack searches the rewards list
        // that IconRefresh fills.
        IconRefresh();
        RewardBack(rewarddata);
    }




    void hidreward()
    {
        // Hides every slot and clears every highlight; used on refresh, on a spin request and when
        // a new reward becomes available.
        for (int i = 0; i < rewardobjs.Count; i++)
        {
            rewardobjs[i].SetActive(false);

        }
        for (int i = 0; i < rewardyellow.Count; i++)
        {
            rewardyellow[i].enabled = false;
        }
    }

    void showreward()
    {
        for (int i = 0; i < rewardobjs.Count; i++)
        {
            rewardobjs[i].SetActive(true);

        }
    }
}
