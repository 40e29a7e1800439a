/*
 * A full-screen VIP window. open subscribes to EVT_VIP_BAG_UPDATE and reads the "vip.lv.recharge"
 * array, whose length gives the highest level, before calling UIRefresh. UIRefresh shows the
 * current level, an exp bar toward the next level below the maximum, the VIP status, and a
 * countdown for timed VIP, then rebuilds one row per level. The timerun coroutine updates the
 * countdown every half second until it expires. close removes the subscription.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// VIP窗口
/// </summary>
public class OpenVipMaxWindow : MaxWindow
{
    /// <summary>
    ///VIP描述对象的组件列表面板
    /// </summary>
    public ItemPanel vipDesItems;
    /// <summary>
    /// 当前VIP等级文本显示
    /// </summary>
    public Text CurVipCount;

    /// <summary>
    /// 已开通的文本描述文本
    /// </summary>
    public Text HasOpenTex;


    /// <summary>
    /// 底部的当前VIP图标节点
    /// </summary>
    public Image BottomCurVip;

    /// <summary>
    ///底部的下一个VIP图标节点 
    /// </summary>
    public Image BottomNextVip;
    /// <summary>
    /// 底部显示VIP部分的游戏对象
    /// </summary>
    public GameObject BottomPart;


    /// <summary>
    /// 当前VIP的经验滑块
    /// </summary>
    public Slider CurVipSlider;
    /// <summary>
    ///当前VIP经验的文本显示 
    /// </summary>
    public Text CurVipSliderText;

    /// <summary>
    /// VIP剩余时间对象(当VIP 开通的情况下)
    /// </summary>
    public GameObject VipTimePart;

    /// <summary>
    /// VIP时间文本
    /// </summary>
    public Text VipTime;

    /// <summary>
    /// 最大VIP等级
    /// </summary>
    int maxvip = 0;
    /// <summary>
    /// vip信息对象
    /// </summary>
    object[] vipmaxmap;

    /// <summary>
    /// VIP计时协程是否运行中
    /// </summary>
    bool isruntime = false;

    /// <summary>
    /// 打开窗口时被调用一次
    /// </summary>
    /// <param name="windowParams">Window parameters.</param>
    public override void open(System.Collections.IDictionary windowParams)
    {
        // maxvip and vipmaxmap must be set before UIRefresh, because the bar and the row list both
        // read them.
        base.open(windowParams);
        Messenger.AddListener(GameEvents.EVT_VIP_BAG_UPDATE.ToString(), VipDesItemUpdate);
        vipmaxmap = HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.lv.recharge").configValue);
        maxvip = vipmaxmap.Length;

        UIRefresh();

    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_VIP_BAG_UPDATE.ToString(), VipDesItemUpdate);
        base.close(playTween);
    }
    /// <summary>
    /// UIs刷新方法
    /// </summary>
    public void UIRefresh()
    {
        // A level of 0 is displayed as 1.
        CurVipCount.text = Mathf.Max(Player.instance.user.vip,1).ToString();
        //判断玩家VIP等级，低于当前的VIP等级的时候在底部显示一个经验条
        if (Player.instance.user.vip < maxvip)
        {
            BottomPart.SetActive(true);
            //底部的当前VIP图标
            BottomCurVip.sprite = HelperUtils.GetVipIconSprite(Player.instance.user.vip);
            //底部的下一个VIP图标
            BottomNextVip.sprite = HelperUtils.GetVipIconSprite(Player.instance.user.vip + 1);
            //当前VIP经验滑块
            if (HelperUtils.hlpObjectToFloat(vipmaxmap[Player.instance.user.vip]) != 0)
            {
                // For example, 150 exp toward a requirement of 600 gives a bar value of 0.25.
                CurVipSlider.value = Player.instance.user.vipexp / HelperUtils.hlpObjectToFloat(vipmaxmap[Player.instance.user.vip]);
            }
            else
            {
                CurVipSlider.value = 0;
            }
            //显示当前VIP经验
            CurVipSliderText.text = string.Format("{0}/{1}", Player.instance.user.vipexp, HelperUtils.hlpObjectToLong(vipmaxmap[Player.instance.user.vip]));
        }
        else//玩家已是最高VIP则不显示第二个图标
        {
            BottomPart.SetActive(false);
        }
        //判断是否已开通VIP如果已经开通则显示剩余时间，则不显示经验条
        if (HelperUtils.hlpGetPlyVipIsOn())
        {
            HasOpenTex.text = Localization.Get("ui_hasopenvip_des", false);
            if (Player.instance.user.viptime > 0)//临时VIP则显示时间
            {
                VipTimePart.SetActive(true);
                // A running countdown is stopped before a new one starts, so only one timer writes
                // VipTime.
                if (isruntime)
                {
                    StopCoroutine("timerun");
                }
                if (gameObject.activeInHierarchy)
                {
                    StartCoroutine("timerun");
                }
            }
            else//非临时VIP则不显示时间
            {
                VipTimePart.SetActive(false);
                if (isruntime)
                {
                    StopCoroutine("timerun");
                }
            }
        }
        else
        {
            if (isruntime)
            {
                StopCoroutine("timerun");
            }
            HasOpenTex.text = Localization.Get("ui_notopenvip_des", false);
            VipTimePart.SetActive(false);
        }
        //物品对象描述刷新
        VipDesItemUpdate();
    }
    /// <summary>
    /// 物品对象刷新
    /// </summary>
    void VipDesItemUpdate()
    {
        // Builds the levels 1 to maxvip; with maxvip 10, rows 1 to 10 each receive their level
        // through itemRefresh. The method also runs whenever EVT_VIP_BAG_UPDATE fires.
        List<int> vipcodeTemps = new List<int>();
        for (int i = 1; i <= maxvip; i++)
        {
            vipcodeTemps.Add(i);
        }
        //生成VIP等级的刷新列表
        vipDesItems.itpRefreshItem(vipcodeTemps, "Prefab/UI/Panel/OpenVipDesItem", null);
    }
    /// <summary>
    /// VIP剩余时间
    /// </summary>
    /// <returns></returns>
    IEnumerator timerun()
    {
        isruntime = true;
        int curlift = 0;
        // viptime is multiplied by 1000 to compare it with server time in milliseconds. The loop
        // ends when VIP turns off or no time remains.
        while (HelperUtils.hlpGetPlyVipIsOn() && Player.instance.user.viptime * 1000L - Player.instance.plyGetCurSeverTime() > 0)
        {
            // The remaining milliseconds become whole seconds; 90,500 ms shows as 90 seconds.
            curlift = (int)((Player.instance.user.viptime * 1000L - Player.instance.plyGetCurSeverTime()) / 1000f);
            VipTime.text = string.Format("{0}", HelperUtils.hlpGetCountDownTimeStringMDHMS(curlift, false));
            yield return new WaitForSeconds(0.5f);
        }
        // After the loop ends, the flag and text are cleared so UIRefresh knows no countdown is
        // running.
        isruntime = false;
        VipTime.text = string.Empty;
    }
    /// <summary>
    /// 打开VIP购买按钮
    /// </summary>
    public void OpenVip()
    {
        HelperUtils.hlpPlyButtonSound();
        // Opens the recharge window with its "tip" parameter set to "Recharge", using a zoom
        // tween.
        UIManager.UIMShowWindow("RechargeMaxWindow", new Dictionary<string, string>() { { "tip", "Recharge" } }, WindowType.WT_WINDOW, TweenType.ZOOM);
    }
}
