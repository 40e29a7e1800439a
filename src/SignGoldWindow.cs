/*
 * Shows the daily gold reward track with a claim button and a countdown to the next claim.
 * TapRefresh keeps the caller's callback and calls _uiRefresh with the player's gold reward list.
 * _uiRefresh builds one entry per configured day, fills golditems, and then runs HasDoneBtnUpdate.
 * HasDoneBtnUpdate shows either the can-get or the has-got button, passes true to the callback
 * when today's gold is unclaimed and false when it is claimed, and starts the one-second
 * reducetime countdown. showmethod and hidmethod add and remove the activity-update and
 * gold-response listeners as a pair.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class SignGoldWindow : Window
{
    public Text hasdoneday;
    public GameObject cangetbtnobj;
    public GameObject hasgetbtnobj;
    public Text nextopendes;
    public ItemPanel golditems;
    /// <summary>
    /// Callback set only by TapRefresh. While it is null, HasDoneBtnUpdate reports nothing.
    /// </summary>
    Callback<bool> noticementod;
    int lastday;
    /// <summary>
    /// Number of configured gold days. It caps the day number shown in the countdown text.
    /// </summary>
    int rewardmaxcount;
    /// <summary>
    /// End of the current server day in milliseconds, set when today's gold has been claimed and
    /// read by the reducetime loop.
    /// </summary>
    long nextdaytime; 
    bool canDestroy = true; 
    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
    }

    public void showmethod()
    {
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), HasDoneBtnUpdate);
        Messenger.AddListener<List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>>(GameEvents.EVT_GOLD_REWRAD_RESPONSE.ToString(), goldRewardUpdate);
    }

    public void hidmethod()
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), HasDoneBtnUpdate);
        Messenger.RemoveListener<List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>>>(GameEvents.EVT_GOLD_REWRAD_RESPONSE.ToString(), goldRewardUpdate);
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }

    public override void close(bool playTween)
    {
        base.close(playTween);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {

    }

    public override void ChangeShowEqual()
    {
        canDestroy = true;
        WindowMask.enabled = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        WindowMask.enabled = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {

    }

    public override void justHidden(GameObject WillOpenObj = null)
    {

    }

    public override void justShow()
    {

    }

    public void CloseWindow()
    {
        HelperUtils.playUISound("ui_close_window");
        UIManager.UIMCloseWindow(windowName);
    }

    public void pointerAnyWhere()
    {
        UIManager.UIMCloseWindow(windowName);
    }

    /// <summary>
    /// One row for the item panel: a configured day and the player reward paired with it by
    /// position.
    /// </summary>
    public struct golditeminfo
    {
        public int day;
        public KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo> rewardinfo;
    }

    /// <summary>
    /// Passes the player's current gold reward list, so each tap rebuilds the rows from fresh data.
    /// </summary>
    public void TapRefresh(string parameter, Callback<bool> notice)
    {
        noticementod = notice;
        _uiRefresh(Player.instance.activeHandle.GetGoldRewards);
    }

    /// <summary>
    /// Rewards are paired with days by position, not by day value. The i-th key of the config gets
    /// rewards[i], and days beyond the list get an empty default pair. For example, 5 configured
    /// days and 3 rewards give days 1 to 3 rewards[0] to rewards[2], and days 4 and 5 get empty
    /// pairs. HasDoneBtnUpdate still runs when the config has no days.
    /// </summary>
    void _uiRefresh(List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> rewards = null)
    {
        var goldrewards = DataAccessor.instance.activeGetData().getGoldActiveRewards();
        rewardmaxcount = goldrewards.Count;
        if (goldrewards.Count > 0)
        {
            List<golditeminfo> infos = new List<golditeminfo>();
            int rewardindex = 0;
            // Declared once outside the loop. The struct is copied on each Add, so every row keeps
            // its own values.
            golditeminfo info;
            int[] alldays = new int[goldrewards.Count];
            goldrewards.Keys.CopyTo(alldays, 0);
            for (int i = 0; i < alldays.Length; i++)
            {
                info.day = alldays[i];
                // Both branches assign rewardinfo and the loop sets day, so every field of the
                // struct local is assigned before it is passed to Add.
                if (rewardindex < rewards.Count)
                {
                    info.rewardinfo = rewards[rewardindex];     //必须这样赋值
                    rewardindex++;
                }
                else
                {
                    info.rewardinfo = new KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>();     //必须这样赋值
                }
                infos.Add(info);
            }

            if (infos.Count > 0)
            {
                golditems.itpRefreshItem(infos, "Prefab/UI/Panel/SignInGoldRewardItem");
            }
        }        

        HasDoneBtnUpdate();
    }
    
    public void SignGoldRewardUpdate(List<HelperUtils.AsMailExtrRewardCountInfo> datas)
    {
             
    }

    

    /// <summary>
    /// Hides both buttons first, then shows exactly one of them depending on whether today's gold
    /// has been claimed.
    /// </summary>
    public void HasDoneBtnUpdate()
    {        
        hasdoneday.text = string.Format(Localization.Get("ui_gold_des"), Player.instance.activeHandle.CurGoldDay.ToString());
        cangetbtnobj.SetActive(false);
        hasgetbtnobj.SetActive(false);
        if (Player.instance.activeHandle.HasDoneGoldCurDay)
        {
            if (noticementod != null)
            {
                noticementod(false);
            }
            // The next day's gold opens when the server's day ends, the quests' refresh time in
            // server milliseconds since 1970.
            nextdaytime = Player.instance.questHandle.OverQuestTime;

            // The remaining milliseconds are divided by 1000 for the countdown. For example,
            // 3,661,000 ms left gives 3661 seconds. The next day is CurGoldDay+1 capped at
            // rewardmaxcount: with 7 days configured and CurGoldDay 7, it shows 7, not 8.
            if (nextdaytime - Player.instance.plyGetCurSeverTime() > 0)
            {
                nextopendes.text = string.Format(Localization.Get("ui_goldfactory_nextdes"), Mathf.Min(Player.instance.activeHandle.CurGoldDay+1,rewardmaxcount),Mathf.Min(Player.instance.activeHandle.CurGoldDay + 1, rewardmaxcount),HelperUtils.hlpGetCountDownTimeStringHMS((int)((nextdaytime - Player.instance.plyGetCurSeverTime()) / 1000)));               
                // Stopping by name first keeps repeated updates from running two countdowns at
                // once. Unity cannot start a coroutine on an inactive object, hence the
                // activeInHierarchy check.
                StopCoroutine("reducetime");
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("reducetime");
                }
            }
            else
            {
                // The day has already ended, so the countdown text is cleared.
                nextopendes.text = null;
            }
            hasgetbtnobj.SetActive(true);
        }
        else
        {
            // Today's gold is still unclaimed, so the callback receives true and the claim button
            // is shown.
            if (noticementod != null)
            {
                noticementod(true);
            }
            cangetbtnobj.SetActive(true);

        }


    }

    /// <summary>
    /// Only sends the request. The buttons change when HasDoneBtnUpdate runs again, for example
    /// through the activity-update listener.
    /// </summary>
    public void GetReward()
    {
        HelperUtils.hlpPlyButtonSound();
        Player.instance.activeHandle.actGetGoldFactoryRewardRequest();
    }

    /// <summary>
    /// Ignores the reward data and only plays the level-up sound.
    /// </summary>
    private void goldRewardUpdate(List<KeyValuePair<string, HelperUtils.AsMailExtrRewardCountInfo>> data)
    {
        HelperUtils.playUISound("ui_user_lvup");
    }

    /// <summary>
    /// Rewrites the countdown once a second until the server time passes nextdaytime, then clears
    /// the text. It does not call HasDoneBtnUpdate again, so the has-got button stays until the
    /// next update.
    /// </summary>
    IEnumerator reducetime()
    {
        while (nextdaytime - Player.instance.plyGetCurSeverTime() > 0)
        {
            nextopendes.text = string.Format(Localization.Get("ui_goldfactory_nextdes"), Mathf.Min(Player.instance.activeHandle.CurGoldDay + 1, rewardmaxcount), Mathf.Min(Player.instance.activeHandle.CurGoldDay + 1, rewardmaxcount), HelperUtils.hlpGetCountDownTimeStringHMS((int)((nextdaytime - Player.instance.plyGetCurSeverTime()) / 1000)));
            yield return new WaitForSeconds(1);
        }
        nextopendes.text = null;
    }



}
