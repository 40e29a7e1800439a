/*
 * Runs the monthly sign-in calendar. UIRefresh reads the daily rewards and double-reward days from
 * config, selected by an optional month suffix. It draws one child of DaysParent per day and marks
 * the signed days. It enables the re-sign button only when re-signs remain and the crystals cover
 * the cost. It scrolls to today and fills the sign-in reward panel. It then calls SignInBtnMethod,
 * which sends a sign request whenever today is unsigned. HasSignIn runs on activity updates and
 * animates only the days not yet recorded in hassignindaylist, a list that UIRefresh rebuilds.
 * noticementod receives true while today is unsigned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class SignInBigWindow : Window
{
    public Text HasSignInDays;
    /// <summary>
    /// Day cells, indexed by day minus one. There must be at least as many children as reward
    /// entries, because UIRefresh reads GetChild(i) for each reward.
    /// </summary>
    public GameObject DaysParent;
    
    public Text CanReSignInDays;//剩余补签天数

    public Text ReSignInCost; //补签消耗

    public Text SignInText;

    public Button ReSignInBtn;

    public Button SignInBtn;

    public Sprite enablebtn;

    public Sprite disablebtn;

    public ScrollSelectControlV scrollselectv;

    public ItemPanel SigninRewards;

    /// <summary>
    /// Objects turned off while a higher window covers this one, and turned back on when it returns
    /// to the top.
    /// </summary>
    public GameObject[] needjusthidobjs;


    Callback<bool> noticementod;  //通知主界面红点显示的

    /// <summary>
    /// Day numbers already drawn as signed. UIRefresh rebuilds it and HasSignIn appends to it, so
    /// each newly signed day animates only once.
    /// </summary>
    List<int> hassignindaylist=new List<int>();

    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        UIRefresh();
    }

    void Awake()
    {
        WindowLevel = 15;
    }

    /// <summary>
    /// Unlike the other sign windows, this one plays no animation; it only turns off
    /// needjusthidobjs.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(false);
        }

    }

    public void showmethod()
    {
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), HasSignIn);
    }

    public void hidmethod()
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), HasSignIn);
    }

    public override void ChangeShowHigh()
    {
        for (int i = 0; i < needjusthidobjs.Length; i++)
        {
            needjusthidobjs[i].SetActive(true);
        }
    }

    /// <summary>
    /// When today is unsigned and has a cell, today's marker is shown again. For example,
    /// SignInMonthToday 5 uses child index 4. SignInMonthToday is assumed to be at least 1.
    /// </summary>
    public override void justShow()
    {
        if (Player.instance.activeHandle.SignInMonthToday <= DaysParent.transform.childCount
            && Player.instance.activeHandle.HasSigninToday!=1)
        {
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().RewardHasSignObj.gameObject.SetActive(true);
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().isThison = true;
        }
    }

    /// <summary>
    /// Turns off the same today marker that justShow turns on.
    /// </summary>
    public override void justHidden(GameObject WillOpenObj = null)
    {
        if (Player.instance.activeHandle.SignInMonthToday <= DaysParent.transform.childCount
            && Player.instance.activeHandle.HasSigninToday != 1)
        {
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().RewardHasSignObj.gameObject.SetActive(false);
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().isThison = false;
        }
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public void TapRefresh(string parameter, Callback<bool> notice)
    {
       noticementod=notice;
        UIRefresh();
    }

    public void UIRefresh()
    {
        // Default config keys. A non-empty MonthSingInRewardKey such as "2" selects
        // "user.sign.reward2" and "user.sign.reward.double2" instead.
        string rewardkey = "user.sign.reward";
        string doublerewardkey = "user.sign.reward.double";
        if (!string.IsNullOrEmpty(Player.instance.activeHandle.MonthSingInRewardKey))
        {
            rewardkey = string.Format("user.sign.reward{0}", Player.instance.activeHandle.MonthSingInRewardKey);
            doublerewardkey = string.Format("user.sign.reward.double{0}", Player.instance.activeHandle.MonthSingInRewardKey);
        }

        // Each JSON key is a 1-based day number in string form, and its value is passed to
        // RefreshUI. For example, {"3":2} becomes (3,2), which affects child index 2.
        List<KeyValuePair<int, int>> getinreward = new List<KeyValuePair<int, int>>();
        ArrayList rewards = MiniJsonExtensions.arrayListFromJson(DataAccessor.instance.configGetData().GetConfigInfo(rewardkey).configValue);
        string doublereward = DataAccessor.instance.configGetData().GetConfigInfo(doublerewardkey).configValue;
        SimpleJson.JsonObject doubles = SimpleJson.SimpleJson.DeserializeObject<SimpleJson.JsonObject>(doublereward);
        string[] keys = new string[doubles.Count];
        doubles.Keys.CopyTo(keys, 0);
        for (int i = 0; i < keys.Length; i++)
        {
            getinreward.Add(new KeyValuePair<int, int>(HelperUtils.hlpObjectToInt(keys[i]), HelperUtils.hlpObjectToInt(doubles[keys[i]])));
        }

        // Cells past the last reward are turned off. For example, 31 children and 30 rewards turn
        // off child index 30.
        if (DaysParent.transform.childCount > rewards.Count)
        {
            for (int i = rewards.Count; i < DaysParent.transform.childCount; i++)
            {
                DaysParent.transform.GetChild(i).gameObject.SetActive(false);
            }


        }

        // The button is first reset to enabled, then disabled when no re-signs remain or the
        // crystals are below the configured cost. For example, cost 50 with 40 crystals disables
        // it. The cost text is shown exactly as the config stores it.
        ReSignInBtn.enabled = true;
        ReSignInBtn.image.sprite = enablebtn;
        ReSignInBtn.image.enabled = true;
        HasSignInDays.text = string.Format(Localization.Get("ui_signin_has_count"), Player.instance.activeHandle.HasSignInMonthTotle);//本月已签到天数
        CanReSignInDays.text = string.Format(Localization.Get("ui_signin_leave_count"), Player.instance.activeHandle.ReSignInMonth);//剩余天数
        ReSignInCost.text = DataAccessor.instance.configGetData().GetConfigInfo("user.sign.add.cost").configValue;
        if (Player.instance.activeHandle.ReSignInMonth <= 0 || Player.instance.eccHandle.eccGetValue("crystal") < HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("user.sign.add.cost").configValue))
        {
            ReSignInBtn.enabled = false;
            ReSignInBtn.image.sprite = disablebtn;
            ReSignInBtn.image.enabled = false;
        }
        // Stays silent until TapRefresh has supplied the callback. After that, it reports false
        // once today is signed and true otherwise.
        if (Player.instance.activeHandle.HasSigninToday == 1)
        {
            if (noticementod != null)
            {
                noticementod(false);
            }
        }
        else
        {
            if (noticementod != null)
            {
                noticementod(true);
            }
        }
        // Rebuilt from SignInMonthHasDone, so days drawn here as signed are not animated later by
        // HasSignIn.
        hassignindaylist.Clear();
        for (int i = 0; i < rewards.Count; i++)
        {
            // Each cell's Animator is off during a full redraw. Only HasSignIn turns it on, for a
            // newly signed day.
            DaysParent.transform.GetChild(i).GetComponent<Animator>().enabled = false;
            if (Player.instance.activeHandle.SignInMonthHasDone.Contains(i + 1))
            {
                bool hasdoubled = false;
                // A signed day uses the first matching double entry and stops. The unsigned branch
                // below calls RefreshUI for every match, so with duplicate day keys the last one
                // is what shows there.
                for (int j = 0; j < getinreward.Count; j++)
                {
                    if (i == getinreward[j].Key - 1)
                    {
                        DaysParent.transform.GetChild(i).GetComponent<SignInMonthItem>().RefreshUI(rewards[i].ToString(), i + 1, getinreward[j].Value, true);
                        hasdoubled = true;
                        break;
                    }                    
                }
                if (!hasdoubled)
                {
                     DaysParent.transform.GetChild(i).GetComponent<SignInMonthItem>().RefreshUI(rewards[i].ToString(), i + 1,0, true);
                }
                hassignindaylist.Add(i+1);
            }
            else
            {
                bool hasdoubled = false;
                for (int j = 0; j < getinreward.Count; j++)
                {
                    if (i == getinreward[j].Key - 1)
                    {
                        DaysParent.transform.GetChild(i).GetComponent<SignInMonthItem>().RefreshUI(rewards[i].ToString(), i + 1, getinreward[j].Value, false);
                        hasdoubled = true;
                    }
                }
                if (!hasdoubled)
                {
                    DaysParent.transform.GetChild(i).GetComponent<SignInMonthItem>().RefreshUI(rewards[i].ToString(), i + 1,0, false);
                }
            }
        }

        // Runs as a coroutine so the scroll position is read at the end of the frame, after this
        // frame's layout.
        StartCoroutine(SellectItemPlace());


        RefreshRewardSign();

        // Marks today's cell when it exists and is unsigned, as justShow does.
        if (Player.instance.activeHandle.SignInMonthToday <= DaysParent.transform.childCount
           && Player.instance.activeHandle.HasSigninToday != 1)
        {
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().RewardHasSignObj.gameObject.SetActive(true);
            DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).GetComponent<SignInMonthItem>().isThison = true;
        }

        // Every redraw with today unsigned sends a sign request, including the one from open.
        SignInBtnMethod();
    }

    void RefreshRewardSign()
    {
        List<KeyValuePair<string, string>> infos = new List<KeyValuePair<string, string>>();
        foreach (KeyValuePair<string, string> info in DataAccessor.instance.configGetData().dtcGetSigninDayReward())
        {
            infos.Add(info);
        }

        SigninRewards.itpRefreshItem(infos, "Prefab/UI/Panel/SignInRewardItem");
    }

    /// <summary>
    /// Updates only the counts, the re-sign button, the callback and newly signed cells, without
    /// rebuilding the calendar. It does not rewrite the cost text.
    /// </summary>
    public void HasSignIn()
    {
        ReSignInBtn.enabled = true;
        ReSignInBtn.image.sprite = enablebtn;
        ReSignInBtn.image.enabled = true;
        HasSignInDays.text = string.Format(Localization.Get("ui_signin_has_count"), Player.instance.activeHandle.HasSignInMonthTotle);//本月已签到天数
        CanReSignInDays.text = string.Format(Localization.Get("ui_signin_leave_count"), Player.instance.activeHandle.ReSignInMonth);//剩余天数
        if (Player.instance.activeHandle.ReSignInMonth <= 0 || Player.instance.eccHandle.eccGetValue("crystal") < HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("user.sign.add.cost").configValue))
        {
            ReSignInBtn.enabled = false;
            ReSignInBtn.image.sprite = disablebtn;
            ReSignInBtn.image.enabled = false;
        }
        if (Player.instance.activeHandle.HasSigninToday == 1)
        {
            if (noticementod != null)
            {
                noticementod(false);
            }
        }
        else
        {
            if (noticementod != null)
            {
                noticementod(true);
            }
        }
        for (int i = 0; i < Player.instance.activeHandle.SignInMonthHasDone.Count; i++)
        {
            // Skips entries below 1 and days already drawn. For example, with {1,2} drawn and
            // SignInMonthHasDone {1,2,3}, only day 3 hides its marker, turns on its Animator,
            // hides its re-sign part and plays. It is then added to the list so later events do
            // not replay it.
            if (Player.instance.activeHandle.SignInMonthHasDone[i]-1 >=0 && !hassignindaylist.Contains(Player.instance.activeHandle.SignInMonthHasDone[i]))
            {
                DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthHasDone[i] - 1).GetComponent<SignInMonthItem>().RewardHasSignObj.gameObject.SetActive(false);
                 DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthHasDone[i] - 1).GetComponent<Animator>().enabled = true;
                 DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthHasDone[i] - 1).GetComponent<SignInMonthItem>().ResignInPart.SetActive(false);
                 DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthHasDone[i] - 1).GetComponent<SignInMonthItem>().PlyAnimat();
                 hassignindaylist.Add(Player.instance.activeHandle.SignInMonthHasDone[i]);
            }           

        }
        StartCoroutine(SellectItemPlace());
    }

    /// <summary>
    /// Scrolls to today's cell, or to the last child when today is past the cell count. childCount
    /// includes hidden cells, so that last child may be one turned off by UIRefresh.
    /// </summary>
    IEnumerator SellectItemPlace()
    {
        yield return new WaitForEndOfFrame();
        if (Player.instance.activeHandle.SignInMonthToday <= DaysParent.transform.childCount)
        {
            scrollselectv.UpdateScrollRectPositionV(((RectTransform)DaysParent.transform.GetChild(Player.instance.activeHandle.SignInMonthToday - 1).transform).anchoredPosition.y);
        }
        else
        {
            scrollselectv.UpdateScrollRectPositionV(((RectTransform)DaysParent.transform.GetChild(DaysParent.transform.childCount - 1).transform).anchoredPosition.y);
        }
    }
    
    /// <summary>
    /// Does nothing once today is signed; otherwise it plays the button sound and sends the
    /// request.
    /// </summary>
    public void SignInBtnMethod()
    {
        if (Player.instance.activeHandle.HasSigninToday != 1)
        {
            HelperUtils.hlpPlyButtonSound();
            Player.instance.activeHandle.actSignRequest(0);
        }
    }

    void CloseWindowName(string closename)
    {

    }

    /// <summary>
    /// Closes only when this window is the top UI. Before closing, it sets showsignintip to
    /// "signin"; if another window is on top, only the sound plays.
    /// </summary>
    public void ReturnBtn()
    {
        HelperUtils.playUISound("ui_close_window");
        var curwindow = UIManager.UIMGetCurrentTopUI();
        if (curwindow != null)
        {
            if (curwindow.name == "SignInBigWindow")
            {
                Player.instance.showsignintip = "signin"; 
                UIManager.UIMCloseWindow(false);                
            }
        }
    }
}
