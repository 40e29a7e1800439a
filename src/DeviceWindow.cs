/*
 * Garage equipment screen that lists turrets, chassis or coatings, one tab at a time, highlights
 * one entry, and shows the super weapon slot with its remaining time. open subscribes three
 * events, picks the starting tab and starts a one-minute refresh loop for the super weapon. Tab
 * changes go through _ChangeTab, which recolours the three tab headers and calls _OnClickFilter;
 * that method sends coatings to _OnClickFilterPaint and every other type to
 * _OnClickFilterEquipOwner. Both list builders work out which row to select and then refill
 * itempanel. EquipType holds the current tab and is shared by tab switches, event refreshes and
 * the show callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 装备界面UI类
/// </summary>
public class DeviceWindow : Window
{
    /// <summary>
    /// The current tab's item type; it is empty until the first tab switch.
    /// </summary>
    string EquipType = string.Empty;
    public ScrollRect scrollRect;
    /// <summary>
    /// Set to false while another window is opened over this one, and to true when this window is
    /// shown again.
    /// </summary>
    bool iscanDestroy = true;
    public ItemPanel itempanel;

    public Image equipsBg;

    public Image TopTipIcon1;
    public Image TopTipIcon2;
    public Image TopTipIcon3;
    public Sprite TopTipBg;
    public Sprite TopTipFg;
    public Text TopTipText1;
    public Text TopTipText2;
    public Text TopTipText3;

    public Transform returnObjTrans;

    public Image superWeaponIconImg;
    public Image superWeaponbg;
    public Image superWeaponNotice;
    public GameObject usefulObj;
    public Text usefulTimeTx;
    private bool isEquipOut = false;
    public Transform returnBtn;
    public Transform tanktreeBtn;

    /// <summary>
    /// The item the window was opened for; the coating list builder selects it once and then sets
    /// this to null.
    /// </summary>
    string ItemNo;
    /// <summary>
    /// True when the window was opened for a specific item; it lets _ChangeTab rebuild the same tab
    /// once, and _ChangeTab then clears it.
    /// </summary>
    bool isitem = false;

    bool showTurState;


    /// <summary>
    /// Once it is set by being covered or shown again, open no longer chooses a starting tab.
    /// </summary>
    bool isOpened = false;
    List<string> typeNoticeList = new List<string>();
    string typeNotice;

    bool ChangeTipPlaySound = true;

    void Awake()
    {
        WindowLevel = 25;
    }

    public override void justShow()
    {

    }

    public override void justHidden(GameObject WillOpenObj = null)
    {
     
    }

    /// <summary>
    /// When another window opens over this one, the window is marked as opened and plays its hide
    /// animation.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        isOpened = true;
        iscanDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

   public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        isOpened = true;
        iscanDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    /// <summary>
    /// Rebuilds the current tab with showDefault true, so the highlight follows the equipped item
    /// and not a try-on; unlike ChangeShowHigh, it also refreshes the super weapon slot.
    /// </summary>
    public override void ChangeShowEqual()
    {
        _OnClickFilter(EquipType, true);
        isOpened = true;
        GetComponent<Animator>().Play(AnimatNameIn);
        SuperWeapon();
        iscanDestroy = true;
    }

    public override void ChangeShowHigh()
    {
        _OnClickFilter(EquipType, true);
        isOpened = true;
        GetComponent<Animator>().Play(AnimatNameIn);
        iscanDestroy = true;
    }

    public void OpenAnimating()
    {
    }

    public override void OpenAnimationFinished()
    {
        base.OpenAnimationFinished();
    }

    public void ClickPlaySound()
    {
        HelperUtils.playUISound("ui_table");
    }

    /// <summary>
    /// Returns true after GoBack has closed both equipment windows.
    /// </summary>
    public override bool onCancelTriggerFunc()
    {
        GoBack();
        return true;
    }

    public override void open(IDictionary windowParams)
    {
        // All three events rebuild the current tab through ResPonseOnClickFilter; close removes
        // exactly these three listeners.
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), ResPonseOnClickFilter);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER.ToString(), ResPonseOnClickFilter);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), ResPonseOnClickFilter);
        // IsItem must be present, while showTurState is read only when its key maps to a non-null
        // value.
        isitem = (bool)windowParams["IsItem"];
        if (windowParams["showTurState"] != null)
        {
            showTurState = (bool)windowParams["showTurState"];
        }
        base.open(windowParams);
        if (isitem)
        {
            ItemNo = (string)windowParams["ItemNo"];//位置变量顺序要与Shop表itemNo 中查询出来的一致
            // The tab is taken from the item's type, so the list that opens first contains the
            // item.
            EquipType = HelperUtils.hlpGetItemType(ItemNo);
        }
        // SuperWeapon runs before CountDown starts, so secondstmp already holds the current
        // remaining time when the loop first checks it.
        SuperWeapon();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);
        StartCoroutine(CountDown());
        // On the first open, the tab comes from the item or from Player.instance.LastEquipType.
        // ChangeTab with the EquipType just set still rebuilds the list, because isitem skips the
        // early return in _ChangeTab; the LastEquipType path passes showDefault true.
        if (!isOpened)
        {
            if (isitem)
            {
                ChangeTab(EquipType);
            }
            else
            {
                _ChangeTab(Player.instance.LastEquipType, true);
            }
        }
        PlayerPrefs.SetInt("equipdiscountactive", 1);

        // At tutorial step 6, or while a tutorial runs and its last triggered index is 8,
        // everything but tanktreeBtn is masked, with a notice 80 units and a hand 40 units above
        // the button; each branch passes its own step id to CreateTurNotice.
        int curID = TurManger.instance.GetCurTutorialID();
        if (curID == 6)
        {
            TurManger.instance.MaskBackground(tanktreeBtn.gameObject, true, false, true, false, null);
            TurManger.instance.CreateTurNotice(tanktreeBtn, new Vector3(0, 80, 0), null, false, true, curID, 2, 3, 200);
            TurManger.instance.CreateTurNoticeHand(tanktreeBtn, new Vector3(0, 40, 0));
        }
        else if (TurManger.instance.isTuring&&TurManger.instance.lastTriggerTutIdx == 8)
        {
            TurManger.instance.MaskBackground(tanktreeBtn.gameObject, true, false, true, false, null);
            TurManger.instance.CreateTurNotice(tanktreeBtn, new Vector3(0, 80, 0), null, false, true, 8, 2, 3, 200);
            TurManger.instance.CreateTurNoticeHand(tanktreeBtn, new Vector3(0, 40, 0));
        }

    }

    /// <summary>
    /// Calls SuperWeapon again every 60 seconds while secondstmp is positive. SuperWeapon rewrites
    /// secondstmp, so the loop ends once the time runs out; if the value is 0 or less when the
    /// coroutine starts, it ends at once.
    /// </summary>
    public IEnumerator CountDown()
    {
        while (secondstmp > 0)
        {
            yield return new WaitForSeconds(60);
            SuperWeapon();
        }
    }
    int secondstmp = 0;

    public void SuperWeapon()
    {
        // An empty token item means there is no super weapon, which goes to the last branch:
        // background shown, icon hidden, time hidden.
        string ItemNo1 = Player.instance.itmHandle.itmTokenWeaponFightItem();

        if (!string.IsNullOrEmpty(ItemNo1))
        {
            // The token item number is mapped through the shop data to the number used by the
            // equipment tables.
            ItemNo1 = DataAccessor.instance.shopGetData().datGetItemno(ItemNo1);
            //超级武器
            var supereq = Player.instance.eqcHandle.eqcGetEquip(ItemNo1);

            // The callback stops at the first destroyed Image, so any later images keep their
            // current state.
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.eqpGetData().eqpGetEquip(ItemNo1).ckicon, (arg1) =>
            {
                if (superWeaponIconImg == null) return;
                superWeaponIconImg.sprite = arg1;
                superWeaponIconImg.enabled = true;
                if (superWeaponbg == null) return;
                superWeaponbg.enabled = false;
                if (superWeaponNotice == null) return;
                superWeaponNotice.enabled = false;
            });
            usefulObj.SetActive(true);


            // With no equipment record the time panel stays visible, but its text is not changed.
            if (supereq != null)
            {
            
                if (supereq.lefttime != -1)
                {
                    // Server time is divided by 1000 before the subtraction so it is in the same
                    // unit as lefttime, which is treated as seconds. For example, 90000 left gives
                    // 90000/86400 = 1, so a day-hour string is shown; 5000 left gives 0, so an
                    // hour-minute string is shown; 0 or less counts as expired.
                    int tsupername = supereq.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
                    this.secondstmp = (int)tsupername;
                    if (tsupername > 0)
                    {
                        if (tsupername / 86400 >= 1)
                        {
                            usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringDH((int)tsupername);
                        }
                        else
                        {
                            usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringHM((int)tsupername);
                        }
                    }
                    else
                    {
                        // When the time is used up, the slot looks the same as having no super
                        // weapon, and the notice is suppressed during a tutorial.
                        superWeaponIconImg.enabled = false;
                        superWeaponbg.enabled = true;
                        if (!TurManger.instance.isTuring)
                        {
                            superWeaponNotice.enabled = true;
                        }else{
                             superWeaponNotice.enabled = false;
                        }

                        usefulTimeTx.text = Localization.Get("ui_item_right_due");
                        usefulObj.SetActive(false);
                    }

                }
                else
                {
                    // A lefttime of -1 means the weapon never expires; secondstmp is left
                    // unchanged in this case.
                    usefulTimeTx.text = Localization.Get("ui_item_right_forever");
                }
            }
        }
        else
        {
            superWeaponIconImg.enabled = false;
            superWeaponbg.enabled = true;
            if (!TurManger.instance.isTuring)
            {
                superWeaponNotice.enabled = true;
            }
            else
            {
                superWeaponNotice.enabled = false;
            }
            usefulObj.SetActive(false);
        }
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), ResPonseOnClickFilter);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_RECHARGEREWAEDOVER.ToString(), ResPonseOnClickFilter);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), ResPonseOnClickFilter);
        // The garage camera animation is broadcast on close, and the window always closes with the
        // ZOOM tween and true, whatever playTween is.
        Messenger.Broadcast<string, string>(GameEvents.EVT_SCENE_ANIMATION.ToString(), "GarageCamera_CloseDevice", "Camera", false);
        WindowTween = TweenType.ZOOM;
        base.close(true);
    }

    public void ChangeTab(string shopType)
    {
        _ChangeTab(shopType);
    }

    //切换装备按钮的反应
    public void _ChangeTab(string shopType,bool showDefault = false)
    {
        // Choosing the tab that is already shown does nothing; the first call after opening for an
        // item still goes through, because isitem is still true.
        if (shopType == EquipType && !isitem) return;
        // Saved so the next open without an item starts on this tab.
        Player.instance.LastEquipType = shopType;
        // The chosen tab's header gets TopTipFg and black text, and the other two get TopTipBg and
        // white text. An unknown type changes neither the headers nor the list, but it still
        // becomes EquipType and LastEquipType.
        switch (shopType)
        {
            case "itm_type_pd_turret":
                TopTipIcon1.sprite = TopTipFg;
                TopTipIcon2.sprite = TopTipBg;
                TopTipIcon3.sprite = TopTipBg;
                TopTipText1.color = Color.black;
                TopTipText2.color = Color.white;
                TopTipText3.color = Color.white;
                _OnClickFilter("itm_type_pd_turret", showDefault);
                break;
            case "itm_type_pd_chassis":
                TopTipIcon1.sprite = TopTipBg;
                TopTipIcon2.sprite = TopTipFg;
                TopTipIcon3.sprite = TopTipBg;
                TopTipText1.color = Color.white;
                TopTipText2.color = Color.black;
                TopTipText3.color = Color.white;
                _OnClickFilter("itm_type_pd_chassis", showDefault);
                break;
            case "itm_type_coating":
                TopTipIcon1.sprite = TopTipBg;
                TopTipIcon2.sprite = TopTipBg;
                TopTipIcon3.sprite = TopTipFg;
                TopTipText1.color = Color.white;
                TopTipText2.color = Color.white;
                TopTipText3.color = Color.black;
                _OnClickFilter("itm_type_coating", showDefault);
                break;
        }
        EquipType = shopType;
        isitem = false;
    }

    bool isresponse = false;
    private void ResPonseOnClickFilter()
    {
        // Marks the rebuild as driven by an event, so the builders do not highlight the item that
        // is in use.
        isresponse = true;
        OnClickFilter(EquipType);
    }

    /// <summary>点击各个装备按钮时的反应</summary>
    public void OnClickFilter(string shopType)
    {
        _OnClickFilter(shopType);
    }

    //响应"点击装备刷新当前装备部件"事件的函数 
    public void _OnClickFilter(string shopType,bool showDefault = false)
    {
        // Only coatings go to the paint builder; turret, chassis and any other type go to the
        // owner builder.
        if (shopType == "itm_type_coating")
        {
            _OnClickFilterPaint(shopType, showDefault);
        }
        else
        {
            _OnClickFilterEquipOwner(shopType, showDefault);
        }
    }

    private void _OnClickFilterEquipOwner(string shopType, bool showDefault = false)
    {
        // Keeps only entries whose item type is turret, that the player owns and that are not
        // temporary, and tags each one "device". If none are kept, the panel is not refreshed and
        // the old rows stay.
        ShopItemInfo[] infitems = DataAccessor.instance.shopGetData().datGetShopItemsByItemType(shopType);

        List<EquipOwnerItem.equipiteminfo> dataitems = new List<EquipOwnerItem.equipiteminfo>();
        int selectIndex = -1;
        for (int i = 0; i < infitems.Length; i++)
        {
            if (HelperUtils.hlpGetItemType(int.Parse(infitems[i].itemNo)) == "itm_type_pd_turret" && Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo) != null && !HelperUtils.hlpIsTempEquip(int.Parse(infitems[i].itemNo)))
            {
                EquipOwnerItem.equipiteminfo tdata;
                tdata.shopinfodata = infitems[i];
                tdata.refreshtype = "device";
                dataitems.Add(tdata);
                // selectIndex is the position of the entry just added, so a later match replaces
                // an earlier one. With showDefault, an owned entry with used above 0 wins;
                // otherwise a try-on number is matched, or, with no try-on, an entry with used
                // equal to 1 outside event refreshes.
                if (showDefault)
                {
                    if (Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo) != null && (Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo).used > 0))
                    {
                        selectIndex = dataitems.Count - 1;
                    }
                }
                else
                {
                    string chassisNo = ((GarageAvatar)Player.instance.avatar).tryChassisEquipno;//尝试穿的车身
                    string turretNo = ((GarageAvatar)Player.instance.avatar).tryTurretEquipno;//尝试穿的炮塔
                    string paintNo = ((GarageAvatar)Player.instance.avatar).tryPaintEquipno;//尝试穿的涂装
                    if (shopType == "itm_type_pd_turret")//选择炮塔的时候
                    {
                        if (string.IsNullOrEmpty(turretNo))
                        {
                            //当没有换装过程时，高亮玩家已拥有的炮塔
                            Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo);
                            if (equip != null && equip.used == 1 && !isresponse)
                            {
                                selectIndex = dataitems.Count - 1;
                            }
                        }
                        else
                        {
                            if (infitems[i].itemNo == turretNo)
                            {
                                selectIndex = dataitems.Count - 1;
                            }
                        }
                    }
                    else
                    {
                        if (shopType == "itm_type_coating")//选择涂装的时候
                        {
                            if (string.IsNullOrEmpty(paintNo))
                            {
                                //当没有换装过程时，高亮玩家已拥有的涂装
                                Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo);
                                if (equip != null && equip.used == 1 && !isresponse)
                                {
                                    selectIndex = dataitems.Count - 1;
                                }
                            }
                            else
                            {
                                if (infitems[i].itemNo == paintNo)
                                {
                                    selectIndex = dataitems.Count - 1;
                                }
                            }
                        }
                        else
                        {
                            //当没有换装过程时，高亮玩家已拥有的车身
                            Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[i].itemNo);
                            if (equip != null && equip.used == 1 && !isresponse)
                            {
                                selectIndex = dataitems.Count - 1;
                            }
                        }

                    }
                }
            }
        }
        if (dataitems.Count > 0)
        {
            itempanel.itpRefreshItem(dataitems, "Prefab/UI/Panel/EquipOwnerItem", () =>
            {
                scrollRect.verticalNormalizedPosition = 0;
            }, selectIndex);
        }
    }

    //换装过程
    public void _OnClickFilterPaint(string shopType, bool showDefault = false)
    {
        // Nothing happens without an avatar. The try-on numbers come from the avatar cast to
        // GarageAvatar, and an empty number means no try-on of that kind.
        if (Player.instance.avatar == null) return;
        string chassisNo = ((GarageAvatar)Player.instance.avatar).tryChassisEquipno;//尝试穿的车身
        string turretNo = ((GarageAvatar)Player.instance.avatar).tryTurretEquipno;//尝试穿的炮塔
        string paintNo = ((GarageAvatar)Player.instance.avatar).tryPaintEquipno;//尝试穿的涂装
        Logger.Log(string.Format("{0}{1}", "tryPaintEquipno = ", paintNo), "red");
        Logger.Log(string.Format("{0}{1}", "tryChassisEquipno = ", chassisNo), "red");
        Logger.Log(string.Format("{0}{1}", "tryTurretEquipno = ", turretNo), "red");
        // A non-empty shopType clears isresponse before the loop reads it, and a known type
        // becomes EquipType. The list below is always fetched by EquipType, so an empty shopType
        // reuses the current tab.
        if (!string.IsNullOrEmpty(shopType))
        {
            this.isresponse = false;
            if (shopType.Equals("itm_type_pd_turret") || shopType.Equals("itm_type_pd_chassis") || shopType.Equals("itm_type_coating"))
            {
                EquipType = shopType;
            }
        }
        ShopItemInfo[] infitems = DataAccessor.instance.shopGetData().datGetShopItemsByItemType(EquipType);//按类型接收物品信息

        List<KeyValuePair<int, ShopItemInfo>> dataitems = new List<KeyValuePair<int, ShopItemInfo>>();

        int selectIndex = -1;
        int sItemIndex = -1;//当前物品下标
        // Counts source entries that are left out of dataitems, so that i minus this count gives
        // the position in the built list. For example, if entry 0 is temporary, entry 1 is
        // filtered out and entry 2 matches, then selectIndex = 2 - 2 = 0.
        int tempEquipCount = 0;

        var fbt = Player.instance.activeHandle.getActiveData<ActiveFestivalbuyTime>("festivalbuy_time");
        List<string> list = ActiveCaster.ActiveLuaWrapper.actGetActRechargeRewardEquipNos();

        for (int i = 0; i < infitems.Length; i++)//循环所有装备
        {
            sItemIndex = i;
            if (sItemIndex != -1)
            {
                // Temporary equipment, and entries that tkuCanShowShopEquip rejects, are skipped
                // and counted.
                if (HelperUtils.hlpIsTempEquip(int.Parse(infitems[sItemIndex].itemNo)))
                {
                    tempEquipCount++;
                    //过滤体验物品
                    continue;
                }
                else if (!TankUtils.tkuCanShowShopEquip(infitems[sItemIndex].shopno))
                {
                    //如果过滤库中该物品，则取下一个物品
                    tempEquipCount++;
                    continue;
                }
                else
                {
                    // The selection rules match the owner builder, with the chassis try-on also
                    // compared here; the last match in the loop wins.
                    if (showDefault)
                    {
                        Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo);
                        if (equip != null && equip.used == 1 && !isresponse)
                        {
                            selectIndex = sItemIndex - tempEquipCount;

                        }
                    }
                    else
                    {
                        if (shopType == "itm_type_pd_chassis")//显示车身的时候
                        {
                            if (string.IsNullOrEmpty(chassisNo))
                            {
                                //当没有换装过程时，高亮玩家已拥有的车身
                                Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo);
                                if (equip != null && equip.used == 1 && !isresponse)
                                {
                                    selectIndex = sItemIndex - tempEquipCount;
                                }
                            }
                            else
                            {
                                if (infitems[sItemIndex].itemNo == chassisNo)
                                {
                                    selectIndex = sItemIndex - tempEquipCount;
                                }
                            }
                        }
                        else if (shopType == "itm_type_pd_turret")//显示炮塔的时候
                        {
                            if (string.IsNullOrEmpty(turretNo))
                            {
                                //当没有换装过程时，高亮玩家已拥有的炮塔
                                Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo);
                                if (equip != null && equip.used == 1 && !isresponse)
                                {
                                    selectIndex = sItemIndex - tempEquipCount;
                                }
                            }
                            else
                            {
                                if (infitems[sItemIndex].itemNo == turretNo)
                                {
                                    selectIndex = sItemIndex - tempEquipCount;
                                }
                            }
                        }
                        else
                        {
                            if (shopType == "itm_type_coating")//点击涂装分页的时候
                            {
                                if (string.IsNullOrEmpty(paintNo))
                                {
                                    //当没有换装过程时，高亮玩家已拥有的涂装
                                    Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo);
                                    if (equip != null && equip.used == 1 && !isresponse)
                                    {
                                        selectIndex = sItemIndex - tempEquipCount;
                                    }
                                }
                                else
                                {
                                    if (infitems[sItemIndex].itemNo == paintNo)
                                    {
                                        selectIndex = sItemIndex - tempEquipCount;
                                    }
                                }
                            }
                            else//高亮的默认情况
                            {
                                //当没有换装过程时，高亮玩家已拥有的车身
                                Equip equip = Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo);
                                if (equip != null && equip.used == 1 && !isresponse)
                                {
                                    selectIndex = sItemIndex - tempEquipCount;
                                }
                            }

                        }
                    }
                    // The item the window was opened for overrides any other selection once, and
                    // is then cleared so later rebuilds do not force it again.
                    if (ItemNo != null && infitems[sItemIndex].itemNo == ItemNo)
                    {
                        selectIndex = sItemIndex - tempEquipCount;
                        ItemNo = null;
                    }



                    // Recharge reward items on tabs other than coatings are kept if any reward
                    // info lists them in its rewardmap; otherwise they are kept only when owned,
                    // and unowned ones are counted as skipped.
                    if (list.Contains(infitems[sItemIndex].itemNo) && !shopType.Equals("itm_type_coating"))
                    {
                        var infodict = ActiveCaster.ActiveLuaWrapper.actGetRechargeRewardInfos();
                        var arr = new string[infodict.Count];
                        infodict.Keys.CopyTo(arr, 0);
                        bool cont = false;
                        for (int j = 0; j < arr.Length; j++)
                        {
                            if (infodict[arr[j]].rewardmap.ContainsKey(infitems[sItemIndex].itemNo))
                            {
                                dataitems.Add(new KeyValuePair<int, ShopItemInfo>(0, infitems[sItemIndex]));
                                cont = true;
                                break;
                            }
                        }
                        if (!cont)
                        {
                            if (Player.instance.eqcHandle.eqcGetEquip(infitems[sItemIndex].itemNo) == null)
                            {
                                tempEquipCount++;
                            }
                            else
                            {
                                dataitems.Add(new KeyValuePair<int, ShopItemInfo>(0, infitems[sItemIndex]));
                            }
                        }
                    }
                    else
                    {
                        dataitems.Add(new KeyValuePair<int, ShopItemInfo>(0, infitems[sItemIndex]));
                    }
                }
            }
        }
        // Every row gets key 0 and the DeviceItem prefab; the callback sets the scroll view's
        // vertical position to 0.
        itempanel.itpRefreshItem(dataitems, "Prefab/UI/Panel/DeviceItem", () =>
        {
            scrollRect.verticalNormalizedPosition = 0;
        }, selectIndex);
        // Cleared so the next rebuild that a user starts highlights the item in use again.
        isresponse = false;
    }

    /// <summary>
    /// Points scrollRect at the given panel before refilling it, so the scroll reset applies to
    /// that panel; datas is passed on as an IList.
    /// </summary>
    public void uirefreshList(ItemPanel itp, object datas, string path, int defaultSelectIdx = -1, int type = 0)
    {
        IList idatas = datas as IList;
        scrollRect.content = itp.transform.GetComponent<RectTransform>();
        itp.itpRefreshItem(idatas, path, () =>
        {
            scrollRect.verticalNormalizedPosition = 0;
        }, defaultSelectIdx);
    }


    public void playBtnSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }


    //点击物品界面的返回按钮 回到物品界面
    public void GoBack()
    {
        // Broadcasts the end of any try-on and the equipment close event, then closes
        // DeviceBodyWindow and this window by name.
        HelperUtils.hlpPlyCloseBtnSound();
        Messenger.Broadcast(GameEvents.EVT_EQP_TRY_OVER.ToString(), false);
        Messenger.Broadcast(GameEvents.EVT_EQUIP_CLOSE.ToString(), false);

        UIManager.UIMCloseWindow("DeviceBodyWindow", true, false);
        UIManager.UIMCloseWindow("DeviceWindow", true, false);
    }

    /// <summary>
    /// 打开超级武器界面
    /// </summary>
    public void OpenSuperWeaponWindow()
    {
        // Passes the current tutorial state on to the super weapon window.
        bool istur = isTur; 
        UIManager.UIMShowWindow("SuperWeaponWindow", null, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null, null, true, istur, null);
    }

    public void OpenTankTreeWindow()
    {
        // Removes the tutorial canvas, mask, notice and hand that open created, so that they do
        // not stay over the tank tree opened through Lua.
        if (TurManger.instance.isTuring)
        {
            TurManger.instance.DestoryLastCanvas(true);
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
        }
        LuaFramework.Util.CallMethodP("LuaUIManager.Open", "GarageTankTree", null, null, null, null, null); 
    }
}
