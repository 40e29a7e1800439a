/*
 * A pooled row in the VIP list that shows one VIP level. objInit builds a looping pulse tween for
 * the bag icon. itemRefresh receives the level as a boxed int and fills the icon, the required
 * exp, a list of perks with positive values and one of three bag states. GetVipGag sends a claim
 * request for reached, unclaimed levels and blocks repeats for three seconds. ShowVipBagContent
 * previews rewards for levels not yet reached. objDisable stops the pulse and resets its scale so
 * a reused row starts at normal size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// vip界面中的列表单元格
/// </summary>
public class OpenVipDesItem : ObjectCache, IPanelItem
{
    /// <summary>
    /// 奖励可估计的对象
    /// </summary>
    public ItemPanel RewardItemPanel;
    /// <summary>
    /// 当前VIP等级文本
    /// </summary>
    public Text CurVipText;

    /// <summary>
    /// VIP等级图标
    /// </summary>
    public Image CurVipIcon;
    /// <summary>
    /// 下一级需要的VIP经验数量
    /// </summary>
    public Text CurVipNeedExpCount;
    /// <summary>
    /// 已开启的标志
    /// </summary>
    public GameObject HasOpenSign;
    /// <summary>
    /// 不可领取的状态对象
    /// </summary>
    public GameObject VipBagUnGetObj;
    /// <summary>
    /// 未达到的状态对象
    /// </summary>
    public GameObject VipBagLockObj;
    /// <summary>
    /// 已经领取的状态对象
    /// </summary>
    public GameObject VipBagGetObj;
    /// <summary>
    /// 缩放动画
    /// </summary>
    TweenVector3 scaleTw;
    /// <summary>
    /// 当前的识别码
    /// </summary>
    int curvipcount = 1;
    /// <summary>
    /// 存储权限名称和计数的数据
    /// </summary>
    List<KeyValuePair<string, long>> NameAndCountDate = new List<KeyValuePair<string, long>>();
    /// <summary>
    /// 宝箱缩放动画的运行器
    /// </summary>
    MTweenRunner<TweenVector3> chestBoxAnimation = new MTweenRunner<TweenVector3>();
    /// <summary>
    /// Together with getvipbagtime, this throttles claim taps; canResendGetvipBag sets it back to
    /// true after three seconds.
    /// </summary>
    bool iscangetvipbag = true;
    float getvipbagtime;
    public override void objInit(string key)
    {
        base.objInit(key);
        // The runner is initialised with this component before StartTween is called on it.
        chestBoxAnimation.Init(this);//初始化对象
        scaleTw.startVector3 = Vector3.one;
        scaleTw.targetVector3 = new Vector3(1.3f, 1.3f, 1.3f);
        scaleTw.duration = 1.0f;
        // Each tween step goes to onScaleChanged, which restarts the tween at percent 1. The icon
        // therefore grows from 1 to 1.3 every second and snaps back.
        scaleTw.AddOnChangedCallback(onScaleChanged);
    }
    /// <summary>
    /// 当对象可用时调用本函数
    /// </summary>
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    /// <summary>
    /// 物理回收对象时丢掉所有外部引用等待回收
    /// </summary>
    /// <param name="poolroot">池子对象父节点</param>
    public override void objDisable(Transform poolroot)
    {
        //关掉所有可能存在的计时器
        chestBoxAnimation.StopTween();
        // The pulse may stop mid-grow, so the scale is reset before the row returns to the pool.
        VipBagUnGetObj.transform.localScale = Vector3.one;
        base.objDisable(poolroot);
    }

    /// <summary>
    /// 物品对象刷新方法
    /// </summary>
    /// <param name="value">刷新传入的VIP等级</param>
    public void itemRefresh(object value)
    {
        // value must be a boxed int, or the cast throws. Levels start at 1 here: level 1 reads
        // element 0 of the recharge array below.
        int vip = (int)value;
        curvipcount = vip;

        //初始化VIP的图标
        CurVipIcon.sprite = HelperUtils.GetVipIconSprite(curvipcount);
        //当前显示所在VIP的等级数
        CurVipText.text = null;
        //下一级需要的VIP经验数量
        CurVipNeedExpCount.text = HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("vip.lv.recharge").configValue)[vip - 1].ToString();
        // Pooled rows are reused, so perks from the previously shown level are discarded first.
        NameAndCountDate.Clear();
        //玩家的VIP权限加载
        if (HelperUtils.hlpGetVipMaxValue("vip.power.addlimit", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_power_addlimit", false), HelperUtils.hlpGetVipMaxValue("vip.power.addlimit", vip)));
        }
        //vip. chestkey.num || 宝箱钥匙上限 || "vip. chestkey.num": 0 ||
        if (HelperUtils.hlpGetVipMaxValue("vip.chestkey.num", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_chestkey_addtop", false), HelperUtils.hlpGetVipMaxValue("vip.chestkey.num", vip)));
        }

        //vip.part.lvup
        if (HelperUtils.hlpGetVipMaxValue("vip.part.lvup", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_part_lvup", false), HelperUtils.hlpGetVipMaxValue("vip.part.lvup", vip)));
        }
        //vip.user.dollaradd
        if (HelperUtils.hlpGetVipMaxValue("vip.user.dollaradd", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_user_dollaradd", false), HelperUtils.hlpGetVipMaxValue("vip.user.dollaradd", vip)));
        }
        //vip.power.reget
        if (HelperUtils.hlpGetVipMaxValue("vip.power.reget", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_user_powertimereduce", false), HelperUtils.hlpGetVipMaxValue("vip.power.reget", vip)));
        }
        //vip.user.expadd
        if (HelperUtils.hlpGetVipMaxValue("vip.user.expadd", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_user_expadd", false), HelperUtils.hlpGetVipMaxValue("vip.user.expadd", vip)));
        }

        //vip.buylimit.free ||  || "vip.buylimit.free": 0 ||
        if (HelperUtils.hlpGetVipMaxValue("vip.buylimit.free", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_buylimit_freecount", false), HelperUtils.hlpGetVipMaxValue("vip.buylimit.free", vip)));
        }
        //speedup.free 免费倍速时间 || "vip.speedup.free": 0 ||
        if (HelperUtils.hlpGetVipMaxValue("vip.speedup.free", vip) > 0)
        {
            NameAndCountDate.Add(new KeyValuePair<string, long>(Localization.Get("ui_vip_speedup_freetime", false), HelperUtils.hlpGetVipMaxValue("vip.speedup.free", vip)));
        }

        // The perk panel is refreshed only when at least one perk was collected.
        if (NameAndCountDate.Count > 0)
        {
            RewardItemPanel.itpRefreshItem(NameAndCountDate, "Prefab/UI/Panel/VIPPowerItem", null);
        }
        // All three bag states are hidden first, then exactly one of them is shown below.
        VipBagUnGetObj.SetActive(false);
        VipBagLockObj.SetActive(false);
        VipBagGetObj.SetActive(false);
        //VIP礼包的状态刷新
        if (ActiveCaster.ActiveLuaWrapper.actGetActiveVipBagGetMap(vip) == 0)
        {
            if (vip <= Player.instance.user.vip)
            {
                // For example, a player at VIP 3 viewing the level 2 row sees the pulsing
                // unclaimed bag.
                chestBoxAnimation.StartTween(scaleTw);
                VipBagUnGetObj.SetActive(true);
            }
            else
            {
                // The row may have pulsed while showing another level, so the tween is stopped and
                // the scale reset.
                chestBoxAnimation.StopTween();
                VipBagUnGetObj.transform.localScale = Vector3.one;
                VipBagLockObj.SetActive(true);
            }
        }
        else
        {
            chestBoxAnimation.StopTween();
            VipBagUnGetObj.transform.localScale = Vector3.one;
            VipBagGetObj.SetActive(true);
        }
    }
    /// <summary>
    /// 可领取VIP礼包的状态按钮
    /// </summary>
    public void GetVipGag()
    {
        HelperUtils.hlpPlyButtonSound();
        // After a request, further taps are ignored for three seconds, until canResendGetvipBag
        // clears the flag or the recorded request time has passed.
        if (!iscangetvipbag && Time.time - getvipbagtime < 3f)
        {
            return;
        }
        // The conditions match those for the unclaimed state in itemRefresh: the level is reached
        // and the bag map returns 0.
        if (curvipcount <= Player.instance.user.vip && ActiveCaster.ActiveLuaWrapper.actGetActiveVipBagGetMap(curvipcount) == 0)
        {

            Player.instance.socHandle.sevGetVipRewardRequest(curvipcount);
            iscangetvipbag = false;
            getvipbagtime = Time.time;
            // Any earlier timer is stopped so only one three-second reset runs. Coroutines cannot
            // be started on an inactive object, so the start is skipped there.
            StopCoroutine("canResendGetvipBag");
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine("canResendGetvipBag");
            }
        }

    }
    /// <summary>
    /// 未达到VIP等级时显示当前VIP礼包的奖励内容
    /// </summary>
    public void ShowVipBagContent()
    {
        HelperUtils.hlpPlyButtonSound();
        if (curvipcount > Player.instance.user.vip && ActiveCaster.ActiveLuaWrapper.actGetActiveVipBagGetMap(curvipcount) == 0)
        {
            // The reward ids are indexed by level minus one, so level 4 reads element 3.
            string rewardid = DataAccessor.instance.configGetData().dtcGetVipRewards()[curvipcount - 1];
            List<RewardBaseData> rewards = DataAccessor.instance.rwdGetData().drbGetReward(rewardid);
            // The preview window opens only if the reward id resolves to at least one reward.
            if (rewards.Count > 0)
            {
                UIManager.UIMShowShowContentWindow(string.Format(Localization.Get("vip_level_reward_title", false), curvipcount), rewards, Localization.Get("ui_makesure", false));
            }
        }
    }
    /// <summary>
    /// 缩放状态回调
    /// </summary>
    /// <param name="scale"></param>
    /// <param name="percent"></param>
    public void onScaleChanged(Vector3 scale, float percent)
    {
        VipBagUnGetObj.transform.localScale = scale;
        // Reaching the end of the tween restarts it, which makes the pulse loop.
        if (percent == 1.0f)
        {
            chestBoxAnimation.StartTween(scaleTw);
        }
    }
    /// <summary>
    /// Clears the claim throttle three seconds after a request.
    /// </summary>
    IEnumerator canResendGetvipBag()
    {
        yield return new WaitForSeconds(3);
        iscangetvipbag = true;
    }
}
