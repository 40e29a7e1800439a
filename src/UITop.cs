/*
 * Keeps the top bar's player readouts in step with Player data: name and country flag, rank and
 * level, power pips, the crystal, dollar, medal and chest key balances, and two item counts. Start
 * subscribes the handlers to their Messenger events, then calls the refresh handlers once with a
 * zero change so every label is filled before any event arrives. OnDestroy removes the same
 * listeners. A balance change clones a pooled CostNotice under that currency's part transform and
 * plays a floating animation. EconomicNotice can instead queue notices in cndList, and InvokeShow
 * releases them one at a time after a delay, adjusting the label as each one plays.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine.EventSystems;

public class UITop : MonoBehaviour
{
    public Text UserNameLabel;
    /// <summary>
    /// Displays the "crystal" balance from eccHandle, and is the label that crystal notices from
    /// msgPlayerECCChanged update.
    /// </summary>
    public Text DD;
    public Text Coin;
    /// <summary>
    /// Each child is one power pip; msgPlayerPowerChanged shows the first powerlimit children and
    /// lights the "Out" child of those below current power.
    /// </summary>
    public GameObject PowerParent;
    public Text MorePowersText;
    public Image UserContry;
    public Text UserLvLabel;
    public Text UserLv2Count;
    public Text UserLvCount;
    public Image UserLvImg;
    public Slider UserExp;

    public Image VipIcon;
    public Text VipLable;


    /// <summary>
    /// DdcoinAni shows notices only when this is set, and only while it is named "top" or its
    /// Window is the current top UI.
    /// </summary>
    public GameObject windowObj;

    /// <summary>
    /// Used by consumeGasolineAni to show and animate the room entry cost.
    /// </summary>
    public Animator roomCostAni;
    public Text roomCostTx;

    public Text TankCard;
    public Text ChipText;

    public Text MedalText;
    public Text ChestKeyText;
    
    /// <summary>
    /// Seconds left until the next power recovery, clamped at zero, as computed in
    /// msgPlayerPowerChanged.
    /// </summary>
    private int _powertime;
    // 体力时间计时器
    private uint _powertimerId;
    // 恢复体力时间
    private int powerBetweenTime;
    // 体力每分钟回复点数
    private float powerReduceTimeP;
    /// <summary>
    /// Power update time from powerHandle, in the same seconds as server time divided by 1000.
    /// </summary>
    private int _lastPowerTime;

    /// <summary>
    /// Prefab cloned for floating change notices; taken from MessageNotice.instance.CostNotice on
    /// first need when it is not assigned in the inspector.
    /// </summary>
    public GameObject CostNotice;
    /// <summary>
    /// Notice parents: the crystal and coin parts are found by path when unassigned, while medal
    /// and chest-key notices are skipped when their part is null.
    /// </summary>
    public Transform DDPartTrans;
    public Transform EdalPartTrans;
    public Transform CoinPartTrans;
    public Transform ChestKeyPartTrans;
    /// <summary>
    /// One delayed notice: the spawned notice, its signed change, the currency type and the label
    /// to rewrite when it finally plays.
    /// </summary>
    public struct CostNoticeData
    {
        public CostNotice cn;
        public long changeVal;
        public string type;
        public Text txt;
    }
    /// <summary>
    /// The initial calls below pass zero, so they only set text and spawn no notice. Each
    /// AddListener here has a RemoveListener with the same event name and delegate type in
    /// OnDestroy, so a destroyed bar is not called.
    /// </summary>
    void Start()
    {        
        Messenger.AddListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), msgPlayerPowerChanged);
        Messenger.AddListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), msgPlayerNameChanged);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), msgPlayerDDChanged);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), msgPlayerCoinChanged);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_EDAL_UPDATE.ToString(), msgPlayerEdalChanged);
        Messenger.AddListener<long>(GameEvents.EVT_PLY_CHESTKEY_UPDATE.ToString(), msgPlayerChestKeyChanged);
        Messenger.AddListener<long, string, float>(GameEvents.EVT_PLY_ECC_UPDATE.ToString(), msgPlayerECCChanged);
        Messenger.AddListener<string>(GameEvents.EVT_PLAYER_READY.ToString(), consumeGasolineAni);
        Messenger.AddListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
        Messenger.AddListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), msgPlayerLevelChanged);
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), ItemUpdate);
        if (this.UserContry != null)
            TankUtils.tkuLoadFlag(Player.instance.user.country, delegate(Sprite arg1)
            {
                // The flag loads asynchronously; this == null is true once the Unity object has
                // been destroyed, so the callback stops before touching the Image.
                if (this == null || this.UserContry == null)
                    return;
                this.UserContry.sprite = arg1;
            });

        // Must be set before the msgPlayerPowerChanged call below, which adds it to the last
        // update time.
        powerBetweenTime = HelperUtils.GetPowerBetweenTime();

        msgPlayerLevelChanged();
        msgPlayerDDChanged(0);
        msgPlayerCoinChanged(0);
        msgPlayerEdalChanged(0);
        msgPlayerNameChanged();
        msgPlayerPowerChanged();
        msgPlayerChestKeyChanged(0);
        VipUpdate();
        ItemUpdate();
    }

    /// <summary>
    /// Each time the bar is enabled, notices still left under the crystal and coin parts go back to
    /// the pool, so they are not shown again.
    /// </summary>
    private void OnEnable()
    {
        ClearCostNotice();
    }

    public void ClearCostNotice()
    {
        if (DDPartTrans == null)
        {
            DDPartTrans = transform.Find("UserInfoPart/JewePart");
        }
        // GetComponentsInChildren without arguments skips inactive children, so only active
        // notices are stored back to the pool.
        CostNotice[] cns = DDPartTrans.GetComponentsInChildren<CostNotice>();
        for (int i = 0; i < cns.Length; i++)
        {
            Logger.LogWarning("costNotice", "yellow");
            ObjectCachePool.instance.Store<CostNotice>(cns[i]);
        }

        if (CoinPartTrans == null)
        {
            CoinPartTrans = transform.Find("UserInfoPart/CoinPart");
        }
        CostNotice[] cns2 = CoinPartTrans.GetComponentsInChildren<CostNotice>();
        for (int i = 0; i < cns2.Length; i++)
        {
            Logger.LogWarning("costNotice", "yellow");
            ObjectCachePool.instance.Store<CostNotice>(cns2[i]);
        }
    }

    void OnDestroy()
    {
        // Mirrors Start's subscriptions one for one, with the same delegate types.
        Messenger.RemoveListener(GameEvents.EVT_PLY_POWER_UPDATE.ToString(), msgPlayerPowerChanged);
        Messenger.RemoveListener(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString(), msgPlayerNameChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_DD_UPDATE.ToString(), msgPlayerDDChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_COIN_UPDATE.ToString(), msgPlayerCoinChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_EDAL_UPDATE.ToString(), msgPlayerEdalChanged);
        Messenger.RemoveListener<long>(GameEvents.EVT_PLY_CHESTKEY_UPDATE.ToString(), msgPlayerChestKeyChanged);
        Messenger.RemoveListener<long, string, float>(GameEvents.EVT_PLY_ECC_UPDATE.ToString(), msgPlayerECCChanged);
        Messenger.RemoveListener<string>(GameEvents.EVT_PLAYER_READY.ToString(), consumeGasolineAni);
        Messenger.RemoveListener(GameEvents.EVT_USER_VIP_UPDATE.ToString(), VipUpdate);
        Messenger.RemoveListener(GameEvents.EVT_USER_SCORE_UPDATE.ToString(), msgPlayerLevelChanged);
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), ItemUpdate);

        // 体力计时器 
        TimerManager.tmmPopTimer(_powertimerId);
        _powertimerId = 0;
    }

    /// <summary>
    /// VIP更新
    /// </summary>
    private void VipUpdate()
    {
        if (VipIcon != null)
        {
            // The label is cleared and the tint reset to opaque white, so the VIP sprite from
            // HelperUtils shows in its own colors.
            VipIcon.sprite = HelperUtils.GetVipIconSprite(Player.instance.user.vip);
            VipLable.text = null;
            VipIcon.color = new Color(1, 1, 1, 1);
        }
    }

    public void ShowOpenVipMaxWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("OpenVipMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM);
    }

    /// <summary>
    /// 打开购买体力的窗口
    /// </summary>
    public void OpenBuyPowerWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("BuyPowerMaxWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, false);
    }

    /// <summary>
    /// 消耗进度条动画
    /// </summary>
    /// <param name="fightmod"></param>
    void consumeGasolineAni(string fightmod)
    {
        // Runs on EVT_PLAYER_READY; fightmod is not read. A room found in the room data plays the
        // animation only for the "power" cost type, e.g. RoomCost 5 shows "-5". The room id
        // "random" has no RoomInfo, so its cost comes from the random-room power count for the
        // team's roomBigType. Any other unknown room id shows nothing.
        if (roomCostAni != null)
        {
            Logger.Log("+***** " + Player.instance.teamHandle.roomId, "white");
            RoomInfo rinfo = DataAccessor.instance.roomGetData().GetRoomInfo(Player.instance.teamHandle.roomId);
            if (rinfo != null || Player.instance.teamHandle.roomId.Equals("random"))
            {
                if (rinfo != null)
                {
                    switch (rinfo.RoomCostType)
                    {
                        //暂时都是消耗体力。 以后会有金币等消耗。所以第二个参数传消耗的类型
                        case "power":
                            roomCostTx.text = string.Format("-{0}", rinfo.RoomCost);
                            roomCostAni.Play("ScenceTopAnimat");
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    //随机房消耗的体力值
                    roomCostTx.text = string.Format("-{0}", DataAccessor.instance.configGetData().dtcGetRoomRandomPowerCount(Player.instance.teamHandle.roomBigType));
                    roomCostAni.Play("ScenceTopAnimat");
                }
            }
        }
    }

    public void OpenLvHelpWindow()
    {
    }

    void playUISound(string uiAudioKey)
    {
        // 播放音效
        TankUtils.tkuGetObjectHolderRes<UnityEngine.Object>("sound_ui", uiAudioKey, delegate(UnityEngine.Object arg1)
        {
            Messenger.Broadcast(GameEvents.EVT_AUDIO_PLAY.ToString(), "UI", arg1 as AudioClip, false, false, false, false);
        });
    }

    /// <summary>
    /// 更新体力
    /// </summary>
    void msgPlayerPowerChanged()
    {
        if (PowerParent == null)
        {
            return;
        }
        _lastPowerTime = Player.instance.powerHandle.PorGetPowerUpdateTime();

        // Server time is in milliseconds, so it is divided by 1000. Example: last update 1000 s,
        // interval 300 s, server time 1120000 ms gives 1000 + 300 - 1120 = 180 s. Once the server
        // time passes 1300 s, Max clamps the result to 0.
        _powertime = Mathf.Max(0, _lastPowerTime + powerBetweenTime - (int)(Player.instance.plyGetCurSeverTime() / 1000));
        int PowerLimit = Player.instance.user.powerlimit;
        // Example: limit 5 and power 3 lights children 0 to 2, shows 3 and 4 unlit, and hides
        // child 5 and every later child.
        for (int i = 0; i < PowerParent.transform.childCount; i++)
        {
            if (i < PowerLimit)
            {
                PowerParent.transform.GetChild(i).gameObject.SetActive(true);
                if (i < Player.instance.powerHandle.PorGetPower())
                {
                    PowerParent.transform.GetChild(i).FindChild("Out").gameObject.SetActive(true);
                }
                else
                {
                    PowerParent.transform.GetChild(i).FindChild("Out").gameObject.SetActive(false);
                }
            }
            else
            {
                PowerParent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Shows current power over the limit, e.g. "3/5".
        MorePowersText.text = string.Format("{0}/{1}", Player.instance.powerHandle.PorGetPower(), PowerLimit);
    }

    /// <summary>
    /// 玩家昵称改变
    /// </summary>
    void msgPlayerNameChanged()
    {
        if (UserNameLabel != null)
        {
            UserNameLabel.text = Player.instance.plyGetName();
        }
        // The country flag is reloaded on every nickname event as well.
        TankUtils.tkuLoadFlag(Player.instance.user.country, delegate(Sprite arg1)
        {
            if (this.UserContry != null)
            {
                this.UserContry.sprite = arg1;
            }
        });
    }

    /// <summary>
    /// jewel改变
    /// </summary>
    /// <param name="changedVal"></param>
    void msgPlayerDDChanged(long changedVal)
    {
        // The label gets the full balance; changedVal only drives the floating notice, and a zero
        // change, as passed from Start, stops here.
        DD.text = Player.instance.eccHandle.eccGetValue("crystal").ToString();
        if (changedVal == 0)
        {
            return;
        }
        if (DDPartTrans == null)
        {
            DDPartTrans = transform.Find("UserInfoPart/JewePart");
        }
        // Lazily takes the shared prefab from MessageNotice so that DdcoinAni has something to
        // clone.
        if (this.CostNotice == null)
        {
            this.CostNotice = MessageNotice.instance.CostNotice;
        }
        DdcoinAni(changedVal, "ui_jewe", DDPartTrans);
    }

    /// <summary>
    /// coin改变
    /// </summary>
    /// <param name="changedVal"></param>
    void msgPlayerCoinChanged(long changedVal)
    {
        if (Coin != null)
        {
            Coin.text = Player.instance.eccHandle.eccGetValue("dollar").ToString();
        }

        if (changedVal == 0)
        {
            return;
        }
        if (CoinPartTrans == null)
        {
            CoinPartTrans = transform.Find("UserInfoPart/CoinPart");
        }
        if (this.CostNotice == null)
        {
            this.CostNotice = MessageNotice.instance.CostNotice;
        }
        DdcoinAni(changedVal, "ui_coin", CoinPartTrans);
    }



    /// <summary>
    /// Spawns a pooled notice under parent only while the bar counts as visible. The sprite loads
    /// asynchronously, and the text and animation are set in its callback, so the notice plays
    /// after the icon arrives. A positive change gets a leading plus and a negative one keeps its
    /// minus: 25 shows "+25", -10 shows "-10".
    /// </summary>
    public void DdcoinAni(long changedVal, string iconName, Transform parent, string iconBundle = "icon_item")
    {
        // 加上飘出数值动画
        if (windowObj != null)
        {
            GameObject topui = UIManager.UIMGetCurrentTopUI();
            bool isShow = false;
            if (windowObj.name != "top")
            {
                Window mwin = windowObj.GetComponent<Window>();
                isShow = null != topui && topui.name == mwin.windowName;
            }
            else
            {
                isShow = true;
            }

            if (isShow)
            {
                GameObject obj = ObjectCachePool.instance.ocpNew(this.CostNotice.name, this.CostNotice, parent);
                obj.transform.localScale = Vector3.one;
                CostNotice cn = obj.GetComponent<CostNotice>();
                TankUtils.tkuGetObjectHolderRes<Sprite>(iconBundle, iconName, delegate(Sprite arg1)
                {
                    if (cn != null && cn.costImg != null)
                    {
                        cn.costImg.sprite = arg1;
                        cn.costImg.enabled = true;
                    }
                   // Skips the text if its component was destroyed while the sprite was loading.
                   if (cn.costTx != null&&!cn.costTx.IsDestroyed()) 
					{   
												
							if (changedVal > 0)
							{
								cn.costTx.text = string.Format("+{0}", changedVal);
							}
							else
							{
								cn.costTx.text = string.Format("{0}", changedVal);
							}
					}

                    cn.costAni.Play("ScenceTopAnimat");
                }
                );
            }
        }
    }

    /// <summary>
    /// Routes a typed change to EconomicNotice with the matching label and part. Types other than
    /// dollar, crystal and medal are ignored; the chest key has its own event. isDelay 0 plays the
    /// notice at once, and any other value queues it.
    /// </summary>
    void msgPlayerECCChanged(long changedVal, string type, float isDelay)
    {
        switch (type)
        {
            case "dollar":
                if (CoinPartTrans == null)
                {
                    CoinPartTrans = transform.Find("UserInfoPart/CoinPart");
                }
                EconomicNotice(changedVal, type, Coin, CoinPartTrans, isDelay);
                break;
            case "crystal":
                if (DDPartTrans == null)
                {
                    DDPartTrans = transform.Find("UserInfoPart/JewePart");
                }
                EconomicNotice(changedVal, "crystal", DD, DDPartTrans, isDelay);
                break;
            case "medal":
                // Medal notices write to MedalText, and only when EdalPartTrans is assigned.
                if (EdalPartTrans != null)
                {
                    EconomicNotice(changedVal, "medal", MedalText, EdalPartTrans, isDelay);
                }
                break;
            default:
                break;
        }
    }

    void ItemUpdate()
    {
        // Refreshes the two item counters on each item event; the ids are passed to HelperUtils as
        // given.
        if (TankCard != null) TankCard.text = HelperUtils.GetItemCount("4016").ToString();
        if (ChipText != null) ChipText.text = HelperUtils.GetItemCount("4735").ToString();
    }

    /// <summary>
    /// 勋章改变
    /// </summary>
    /// <param name="changedVal"></param>
    void msgPlayerEdalChanged(long changedVal)
    {
        if (MedalText != null)
        {
            // Same pattern as the coin handler: the full balance goes to the label, and a non-zero
            // change spawns a notice.
            MedalText.text = Player.instance.eccHandle.eccGetValue("medal").ToString();
        }

        if (changedVal == 0)
        {
            return;
        }
        if (EdalPartTrans != null)
        {
            if (this.CostNotice == null)
            {
                this.CostNotice = MessageNotice.instance.CostNotice;
            }
            DdcoinAni(changedVal, "icon_4734", EdalPartTrans);
        }
    }

    void msgPlayerChestKeyChanged(long changedval)
    {
        if (ChestKeyText != null)
        {
            // Shows the balance against the user's chest key limit, e.g. "3/10".
            ChestKeyText.text = string.Format("{0}/{1}", Player.instance.eccHandle.eccGetValue("chestkey").ToString(),
                Player.instance.user.chestkeylimit);
        }

        if (changedval == 0)
        {
            return;
        }

        // Unlike the crystal and coin parts, this part is never looked up by path, so without an
        // assigned part no notice appears.
        if (ChestKeyPartTrans != null)
        {
            if (CostNotice == null)
            {
                CostNotice = MessageNotice.instance.CostNotice;
            }
            DdcoinAni(changedval, "ui_chest_key", ChestKeyPartTrans);
        }
    }

    /// <summary>
    /// 动画提示消耗量的动画
    /// </summary>
    /// <param name="changedVal">改变的值</param>
    /// <param name="type">什么类型coin，dd之类的</param>
    /// <param name="txt">播放动画所有的字体</param>
    /// <param name="initRoot">字体的父亲节点</param>
    public void EconomicNotice(long changedVal, string type, Text txt, Transform initRoot, float isDelay)
    {
        // Read now rather than when the icon arrives, so the label shows the balance as of this
        // call.
        long curValue = Player.instance.eccHandle.eccGetValue(type);
        if (changedVal == 0)
        {
            return;
        }
        // Unknown types keep the crystal icon as the default.
        string icon = "ui_jewe";
        switch (type)
        {
            case "crystal":
                icon = "ui_jewe";
                break;
            case "dollar":
                icon = "ui_coin";
                break;
            case "medal":
                icon = "icon_4734";
                break;
            default:
                break;
        }

        // Unlike DdcoinAni, there is no visibility check, and the prefab is always
        // MessageNotice's, not this bar's CostNotice field.
        GameObject obj = ObjectCachePool.instance.ocpNew(MessageNotice.instance.CostNotice.name, MessageNotice.instance.CostNotice, initRoot);
        obj.transform.localScale = Vector3.one;
        CostNotice cn = obj.GetComponent<CostNotice>();
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", icon, delegate(Sprite arg1)
        {
            if (cn != null && cn.costImg != null)
            {
                cn.costImg.sprite = arg1;
                cn.costImg.enabled = true;
            }

            if (changedVal > 0)
            {
                cn.costTx.text = string.Format("+{0}", changedVal);
            }
            else
            {
                cn.costTx.text = string.Format("{0}", changedVal);
            }

            //加上飘出动画
            if (isDelay == 0f)
            {
                cn.costAni.Play("ScenceTopAnimat");
            }
            else
            {
                CostNoticeData cnd;
                cnd = new CostNoticeData();
                cnd.cn = cn;
                cnd.txt = txt;
                cnd.type = type;
                cnd.changeVal = changedVal;
                cndList.Add(cnd);
                // While notices are pending, the label shows the current value minus every queued
                // change of its type, so it climbs step by step as each notice plays. Example: value 500,
                // queued +50 and +30 gives 420.
                for (int i = 0; i < cndList.Count; i++)
                {
                    if (cndList[i].type == type)
                        curValue -= cndList[i].changeVal;
                }
                // Each queued notice schedules its own InvokeShow, and each call plays the oldest
                // entry, not the one that scheduled it. Example: +50 with a 2 s delay, then +30
                // with a 1 s delay: the call at 1 s plays the +50 notice.
                Invoke("InvokeShow", isDelay);
            }
            // Reached in both branches: immediate notices write the full balance, delayed ones the
            // reduced value computed above.
            txt.text = curValue.ToString();
        });
    }
    /// <summary>
    /// Queue shared by EconomicNotice and InvokeShow; entries are added in the icon callbacks, so
    /// the order follows when the icons finish loading.
    /// </summary>
    List<CostNoticeData> cndList = new List<CostNoticeData>();
    /// <summary>
    /// Plays the oldest pending notice and sets its label to the current value minus the changes
    /// of the same type still queued after it.
    /// </summary>
    public void InvokeShow()
    {
        // An empty queue is a no-op, so an extra scheduled call does nothing. Example: balance 500
        // with crystal +50 then +30 queued: the first call writes 470 and plays +50, the second
        // writes 500 and plays +30.
        if (cndList.Count > 0)
        {
            long value = Player.instance.eccHandle.eccGetValue(cndList[0].type);
            for (int i = 1; i < cndList.Count; i++)
            {
                if (cndList[i].type == cndList[0].type)
                    value -= cndList[i].changeVal;
            }
            cndList[0].txt.text = value.ToString();
            cndList[0].cn.costAni.Play("ScenceTopAnimat");
            cndList.RemoveAt(0);
        }
    }

    /// <summary>
    /// 玩家等级更新
    /// </summary>
    void msgPlayerLevelChanged()
    {
        // The rank name and icon come from the MilitaryInfo selected by the user's militaryrank.
        string militaryId = DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
        MilitaryInfo militaryInfo = DataAccessor.instance.mltGetData().MilitaryGet(militaryId);

        if (UserLvLabel != null)
        {
            UserLvLabel.text = Localization.Get(militaryInfo.militaryName);
        }
        if (UserLvCount != null)
        {
            UserLvCount.text = string.Format("LV.{0}", Player.instance.user.lv);
        }
        if (UserLv2Count != null)
        {
            // Below the max level, the bar shows exp as a fraction of the exp needed at this
            // level, and the label shows the next level. At the max level, both are hidden and the
            // label text is set to the max level. Multiplying by 1f forces float division; for
            // example, 150 exp of 600 gives 0.25 instead of integer 0.
            if (Player.instance.user.lv < DataAccessor.instance.configGetData().dtcGetUserMaxLevel())
            {
                UserLv2Count.enabled = true;
                if (UserExp != null)
                {
                    UserExp.gameObject.SetActive(true);
                    UserExp.value = Player.instance.user.exp * 1f / DataAccessor.instance.configGetData().dtcGetUserLevelUpExp(Player.instance.user.lv);
                }
                UserLv2Count.text = string.Format("{0}", Player.instance.user.lv + 1);
            }
            else
            {
                UserLv2Count.enabled = false;
                if (UserExp != null)
                {
                    UserExp.gameObject.SetActive(false);
                }
                UserLv2Count.text = string.Format("{0}", DataAccessor.instance.configGetData().dtcGetUserMaxLevel());
            }
        }

        if (UserLvImg != null)
        {
            // The icon is fetched only while the image is active and enabled, so a hidden image
            // keeps its old sprite until the next level event.
            if (UserLvImg.isActiveAndEnabled)
            {
                TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", militaryInfo.militaryIcon, delegate(Sprite arg1)
                {
                    if (UserLvImg == null)
                    {
                        return;
                    }
                    UserLvImg.sprite = arg1;
                });
            }
        }
    }

    public void OnClickBuyDD()
    {
        HelperUtils.hlpPlyButtonSound();
        // Opens the Lua-side recharge window on the "dd" tab; OnClickBuyCoin passes "dollar"
        // instead.
        Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object>() { { "tabKey", "dd" } }, null, null, 1, null);
    }

    public void OnClickBuyCoin()
    {
        HelperUtils.hlpPlyButtonSound();
        Util.CallMethodP("LuaUIManager.Open", "RechargeWindow", new Dictionary<object, object>() { { "tabKey", "dollar" } }, null, null, 1, null);
    }

    public void OpenUserInforWindow()
    {
        HelperUtils.hlpPlyButtonSound();
        UIManager.UIMShowWindow("UserInfoWindow");
    }
}
