/*
 * Shows one owned-equipment entry in a list whose mode comes from refreshtype, where "levelup" and
 * "device" are the checked values. itemRefresh takes an equipiteminfo, loads the icon and
 * tank-tree tag, marks whether the item is in use and calls RefreshNotice. RefreshNotice sets the
 * level-up hint markers from part timers, costs and limits. Selection travels by event:
 * OnSelectItem waits a frame, asks ancestors to scroll and broadcasts
 * EVT_LEVELUP_EQUIP_ITEM_SELECT. Each enabled item of the same mode then marks itself in
 * RefreshSelect, and the selected one previews the equipment or opens DeviceBodyWindow.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
public class EquipOwnerItem : ObjectCache, IPanelItem
{
    //物品元素 UI 组件结构化
    public Image EquipIcon;
    public Text equipname;
    public Image signicon;
    public Text equipdesp;
    public GameObject hasEquipSign;
    public GameObject hasSelectSign;
    public GameObject WaitingLvUpAniamtObj;
    public bool openTur;

    /// <summary>
    /// List mode from equipiteminfo; only items with the same mode react to a selection broadcast.
    /// </summary>
    private string currefreshtype = null;
    private ShopItemInfo shopinfo = null;

    /// <summary>
    /// Last selected item number seen by RefreshSelect; a repeated broadcast with the same number
    /// is ignored.
    /// </summary>
    private string lastselectequipno = null;

    public GameObject neqlvUp;
    public GameObject neqlving;
    public GameObject neqlvOver;

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public override void objEnable()
    {
        Messenger.AddListener<string, string>(GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT.ToString(), RefreshSelect);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), RefreshNotice);
        Messenger.AddListener(GameEvents.EVT_EQUIP_PART_TIME_OVER.ToString(), RefreshNotice);
        Messenger.AddListener(GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE.ToString(), RefreshNotice);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_HID.ToString(), otherwindowhid);
        Messenger.AddListener<string>(GameEvents.EVT_WINDOW_SHOW.ToString(), otherwindowshow);
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener<string, string>(GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT.ToString(), RefreshSelect);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), RefreshNotice);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_PART_TIME_OVER.ToString(), RefreshNotice);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_PART_NOTICE_UPDATE.ToString(), RefreshNotice);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_HID.ToString(), otherwindowhid);
        Messenger.RemoveListener<string>(GameEvents.EVT_WINDOW_SHOW.ToString(), otherwindowshow);
        // Clearing the per-item state keeps a pooled item from reacting with old data before its
        // next itemRefresh.
        currefreshtype = null;
        shopinfo = null;
        lastselectequipno = null;
        base.objDisable(poolroot);
    }
    /// <summary>
    /// 所有ui数据刷新均在此方法中进行
    /// </summary>
    /// <param name="value"></param>
    public void itemRefresh(object value)
    {
        // value must be a boxed equipiteminfo.
        equipiteminfo obj = (equipiteminfo)value;
        ShopItemInfo info = obj.shopinfodata;
        currefreshtype = obj.refreshtype;
        shopinfo = info;

        // equipInfo and treeInfo are used without null checks, so info.itemNo must exist in both
        // the equipment and tank-tree data.
        EquipInfo equipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(info.itemNo);

        EquipIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", equipInfo.icon, (arg1) =>
        {
            if (EquipIcon == null) return;
            EquipIcon.sprite = arg1;
            EquipIcon.enabled = true;
        });
        //词条类
        DataTankTree tankTree = DataAccessor.instance.getData<DataTankTree>("tanktree");
        DataTankTreeItemInfo treeInfo = tankTree.getData(info.itemNo);
        equipname.text = Localization.Get(equipInfo.name);
        //装备类型标签
        signicon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>(treeInfo.bundleKey, treeInfo.iconName, (arg1) =>
        {
            if (signicon == null) return;
            signicon.sprite = arg1;
            signicon.enabled = true;
        });
        equipdesp.text = treeInfo.leveldesc;

        // Not owned counts as not in use; owned needs used above 0 to show the sign.
        if (Player.instance.eqcHandle.eqcGetEquip(info.itemNo) != null && Player.instance.eqcHandle.eqcGetEquip(info.itemNo).used > 0)
        {
            hasEquipSign.SetActive(true);
        }
        else
        {
            hasEquipSign.SetActive(false);
        }
        // Markers are recomputed on every refresh as well as on the subscribed events.
        RefreshNotice();
    }

    private void RefreshSelect(string curSelectEquipNo, string refreshtype)
    {
        // Acts only for its own mode and a changed selection, so rebroadcasting the same number
        // does not preview again or reopen the window.
        if(currefreshtype== refreshtype&&lastselectequipno != curSelectEquipNo)
        {
            if (curSelectEquipNo == shopinfo.itemNo)
            {
                hasSelectSign.SetActive(true);
                if (currefreshtype == "levelup")
                {
                    // In levelup mode, previews the first two numbers from GetEquipNoByOrder plus
                    // the third current tank equipment on the garage avatar.
                    string[] equipnos = HelperUtils.GetEquipNoByOrder(shopinfo.itemNo);
                    ((GarageAvatar)Player.instance.avatar).TryAllEquip(equipnos[0], equipnos[1], Player.instance.eqcHandle.eqcGetCurTankEquips(true)[2].equipno);
                }
                else if (currefreshtype == "device")
                {
                    OnClickItem();
                }
            }
            else
            {
                hasSelectSign.SetActive(false);
            }
            // Stored whether or not this item is the selected one, so each item tracks the latest
            // selection.
            lastselectequipno = curSelectEquipNo;
        }
    }

    /// <summary>
    /// 升级界面气泡提示
    /// </summary>
    private void RefreshNotice()
    {
        // All three markers start hidden and stay hidden outside levelup mode.
        neqlvUp.SetActive(false);
        neqlving.SetActive(false);
        neqlvOver.SetActive(false);
        if (currefreshtype == "levelup")
        {
            bool isaAllBusy = false;
            // Gathers parts of owned equipment that is neither temporary nor a coating, to count
            // parts that have an upgrade timer.
            List<EquipPart> totalpart = new List<EquipPart>();
            Equip[] equiplist = Player.instance.eqcHandle.eqcGetEquips();
            for (int idx = 0; idx < equiplist.Length; idx++)
            {
                if (!HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(equiplist[idx].equipno)) && HelperUtils.hlpGetItemType(equiplist[idx].equipno) != "itm_type_coating")
                {
                    totalpart.AddRange(equiplist[idx].part);
                }
            }
            int count = 0;
            int maxnum = 1;
            // The limit comes from the Lua function MaxLvupingCount and replaces the initial 1.
            maxnum = LuaFramework.Util.CallMethodPRet<int>("MaxLvupingCount", null, null, null);
            for (int idx = 0; idx < totalpart.Count; idx++)
            {
                if (totalpart[idx].uptime > 0)
                {
                    count++;
                    // Once the number of parts with uptime above 0 reaches the limit, isaAllBusy
                    // blocks the up marker; for example, a limit of 2 and two timed parts sets it.
                    if (count >= maxnum)
                    {
                        isaAllBusy = true;
                        break;
                    }
                }
            }

            // The item number maps to two equipment numbers. Each owned one with a non-zero left
            // time adds its parts to cachepart.
            string[] equipnos = HelperUtils.GetEquipNoByOrder(shopinfo.itemNo);
            Equip item1 = Player.instance.eqcHandle.eqcGetEquip(equipnos[0]);
            Equip item2 = Player.instance.eqcHandle.eqcGetEquip(equipnos[1]);
            List<EquipPart> cachepart = new List<EquipPart>();

            if (item1 != null)
            {
                int curequipstar = item1.star;
                int itemlefttime = Player.instance.eqcHandle.eqcGetLeftTime(item1.equipno);
                if (itemlefttime != 0)
                {
                    cachepart.AddRange(item1.part);
                    if (item1.part.Count > 0)
                    {
                        for (int idx = 0; idx < item1.part.Count; idx++)
                        {
                            // maxlv is indexed by star minus one, so star 1 reads the first entry.
                            int maxlvcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item1.part[idx].id).maxlv[curequipstar - 1]);
                            if (item1.part[idx].lv < maxlvcount)
                            {
                                int cachetime = item1.part[idx].uptime;
                                // lv - 1 is clamped to the last lvup index, so lv 7 with 5 entries
                                // gives 4.
                                int luidx = Mathf.Min(item1.part[idx].lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item1.part[idx].id).lvup.Length - 1);
                                // The up marker needs dollars strictly above the cost, no busy
                                // limit, a player level of at least the lvupsl entry for the
                                // part's level, and no timer. The first part that passes sets the
                                // marker and ends the loop.
                                if (Player.instance.user.dollar > HelperUtils.hlpGetEquipUpCost(item1.part[idx].id, luidx) && !isaAllBusy && Player.instance.user.lv >= HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item1.part[idx].id).lvupsl[item1.part[idx].lv - 1]) && cachetime <= 0)
                                {
                                    neqlvUp.SetActive(true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Same checks for the second equipment; the marker may already be on from the first.
            if (item2 != null)
            {
                int curequipstar = item2.star;
                int itemlefttime = Player.instance.eqcHandle.eqcGetLeftTime(item2.equipno);
                if (itemlefttime != 0)
                {
                    cachepart.AddRange(item2.part);
                    if (item2.part.Count > 0)
                    {
                        for (int idx = 0; idx < item2.part.Count; idx++)
                        {
                            int maxlvcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item2.part[idx].id).maxlv[curequipstar - 1]);
                            if (item2.part[idx].lv < maxlvcount)
                            {
                                int cachetime = item2.part[idx].uptime;
                                int luidx = Mathf.Min(item2.part[idx].lv - 1, DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item2.part[idx].id).lvup.Length - 1);
                                if (Player.instance.user.dollar > HelperUtils.hlpGetEquipUpCost(item2.part[idx].id, luidx) && !isaAllBusy && Player.instance.user.lv >= HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpPartGetData().eqpGetEquipPart(item2.part[idx].id).lvupsl[item2.part[idx].lv - 1]) && cachetime <= 0)
                                {
                                    neqlvUp.SetActive(true);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Each timed part's uptime × 1000 is compared with server time. For example, uptime
            // 1000 at server time 2000000 gives 1000000 < 2000000, which sets the done marker and
            // stops the scan; a later value sets the in-progress marker and keeps scanning.
            for (int idx = 0; idx < cachepart.Count; idx++)
            {
                int needtime = cachepart[idx].uptime;
                if (needtime > 0)
                {
                    if ((needtime) * 1000L < Player.instance.plyGetCurSeverTime())
                    {
                        neqlvOver.SetActive(true);
                        break;
                    }
                    else
                    {
                        neqlving.SetActive(true);
                    }
                }
            }
        }
    }

    void otherwindowhid(string windowname)
    {
        // Only levelup items toggle the waiting animation, and only for LevelUpWindow.
        if(currefreshtype=="levelup"&&windowname== "LevelUpWindow")
        {
            WindowHid();
        }
    }
    void otherwindowshow(string windowname)
    {
        if (currefreshtype == "levelup" && windowname == "LevelUpWindow")
        {
            WindowShow();
        }
    }
    public void WindowHid()
    {
        if (WaitingLvUpAniamtObj != null)
        {
            WaitingLvUpAniamtObj.SetActive(false);
        }
    }
    public void WindowShow()
    {
        if (WaitingLvUpAniamtObj != null)
        {
            WaitingLvUpAniamtObj.SetActive(true);
        }
    }
    

    public void OnSelectItem()
    {
        // The coroutine delays the scroll and broadcast until the end of the current frame.
        StartCoroutine(DelayShow());
    }

    void OnClickItem()
    {
        bool option = openTur;
        // Passes this item's equipment and shop numbers, with openTur as the final argument.
        UIManager.UIMShowWindow("DeviceBodyWindow", new System.Collections.Generic.Dictionary<string, string>() { { "equipno", shopinfo.itemNo }, { "shopno", shopinfo.shopno } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 2, null, null, true, option);
    }

    IEnumerator DelayShow()
    {
        yield return new WaitForEndOfFrame();
        // SendMessageUpwards calls UpdateScrollRectPosition on this object and its ancestors with
        // the item's anchored x, and the selection is broadcast afterwards.
        SendMessageUpwards("UpdateScrollRectPosition", ((RectTransform)mTrans).anchoredPosition.x);
        OnSelect();
    }
    
    public void OnSelect()
    {
        Messenger.Broadcast<string, string>(GameEvents.EVT_LEVELUP_EQUIP_ITEM_SELECT.ToString(), shopinfo.itemNo, currefreshtype);
    }
    /// <summary>
    /// Value given to itemRefresh: the shop entry plus the list mode that RefreshSelect and
    /// RefreshNotice compare.
    /// </summary>
    public struct equipiteminfo
    {
        public ShopItemInfo shopinfodata;
        public string refreshtype;

    }
}
