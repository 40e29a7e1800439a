/*
 * Lists COATING and SUPERWEAPON shop entries whose in-use equipment expires within the configured
 * notice time, and closes itself when none qualify. open subscribes to the rebuy and
 * equipment-update events, collects the shop numbers and refreshes. UIRefresh filters those
 * numbers into shop-number and expiry pairs, which the ItemPanel hands to EquipOverTimeItem.
 * LoadResponse, loadtimerun and hasResponse run a loading overlay: a rebuy shows it, a timeout
 * swaps in the no-response panel, and the next refresh or return to view hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class EquipOverTimeWindow : Window
{
    public ItemPanel OverTimeItems;

    public GameObject outlineobj;
    public GameObject loadingobj;
    public GameObject noresponseobj;
    
    /// <summary>
    /// Coating ids collected the first time MakeSureBtn needs them and reused afterwards.
    /// </summary>
    private List<string> equipIdList = new List<string>();
    /// <summary>
    /// Shop numbers to scan, COATING ones first and then SUPERWEAPON, appended in open.
    /// </summary>
    private List<string> equipshopnos = new List<string>();
    /// <summary>
    /// Last list handed to the panel; MakeSureBtn sends its requests from it.
    /// </summary>
    private List<KeyValuePair<string, long>> dataT = new List<KeyValuePair<string, long>>();

    public override void open(System.Collections.IDictionary windowParams)
    {
        base.open(windowParams);
        Messenger.AddListener(GameEvents.EVT_EQUIP_REBUY_SEND.ToString(), LoadResponse);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), UIRefresh);
        List<string> coatingshopnos = DataAccessor.instance.shopGetData().datGetShopNosByTabType("COATING");
        List<string> superweaponshopnos = DataAccessor.instance.shopGetData().datGetShopNosByTabType("SUPERWEAPON");
        for (int idx = 0; idx < coatingshopnos.Count; idx++)
        {
            equipshopnos.Add(coatingshopnos[idx]);
        }
        for (int idx = 0; idx < superweaponshopnos.Count; idx++)
        {
            equipshopnos.Add(superweaponshopnos[idx]);
        }
        UIRefresh();
    }

    public override void update(System.Collections.IDictionary windowParams)
    {
        base.update(windowParams);
        UIRefresh();
    }
    public override void close(bool playTween = true)
    {
        base.close(playTween);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_REBUY_SEND.ToString(), LoadResponse);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), UIRefresh);
    }
    /// <summary>
    /// 被其他窗口遮挡的状态
    /// 当覆盖原有的界面时触发，常用于移除上一个界面
    /// </summary>
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    /// <summary>
    /// 其他窗口遮挡了本窗口并关闭其他窗口后
    /// 当新界面关闭，回到原窗口时触发，常用于移回上一个界面
    /// </summary>
    public override void justShow()
    {
        // Coming back into view hides any loading or no-response overlay.
        hasResponse();
    }

    void UIRefresh()
    {
        // Every equipment update counts as a response, so the overlay is hidden before the list is
        // rebuilt.
        hasResponse();
        List<KeyValuePair<string, long>> newinfoSort = new List<KeyValuePair<string, long>>();
        long noticetime = DataAccessor.instance.configGetData().dtcGetEquipOverNoticeTime();
        for (int idx = 0; idx < equipshopnos.Count; idx++)
        {
            Equip equip = Player.instance.eqcHandle.eqcGetEquip(DataAccessor.instance.shopGetData().datGetItemno(equipshopnos[idx]));
            // Listed when the equipment exists, used is above 0 and lefttime is positive, and its
            // expiry (lefttime × 1000 ms) is less than noticetime ahead of server time. For
            // example, lefttime 1000, server time 900000 and noticetime 200000 give 100000 <
            // 200000, so the entry is listed.
            if (equip!=null&&equip.used > 0 && equip.lefttime >0 && equip.lefttime * 1000L - Player.instance.plyGetCurSeverTime() < noticetime)
            {
                Dictionary<string, int> limitItemDic = ActiveCaster.ActiveLuaWrapper.actGetLimitItemDic();
                // Entries in the activity limit table are kept only while datGetItemNum minus the
                // table value is above 0: 5 and 3 leave 2 and the entry is listed, 3 and 3 leave 0
                // and it is skipped.
                if (limitItemDic.ContainsKey(equipshopnos[idx]))
                {
                    if (DataAccessor.instance.limititemGetData().datGetItemNum(equipshopnos[idx]) - limitItemDic[equipshopnos[idx]] > 0)
                        newinfoSort.Add(new KeyValuePair<string, long>(equipshopnos[idx], equip.lefttime * 1000L));
                }
                else
                    newinfoSort.Add(new KeyValuePair<string, long>(equipshopnos[idx], equip.lefttime * 1000L));
            }
        }
        dataT = newinfoSort;
        if (newinfoSort.Count > 0)
        {
            // Each pair becomes the value passed to one EquipOverTimeItem's itemRefresh.
            OverTimeItems.itpRefreshItem(newinfoSort, "Prefab/UI/Panel/EquipOverTimeItem", null,-1);
        }
        else
        {
            GameObject topUI = UIManager.UIMGetCurrentTopUI();
            // With nothing left, the window closes itself, but only while a top UI exists and this
            // window is registered as opened.
            if (topUI != null && UIManager.UIMIsOpened("EquipOverTimeWindow"))
            {
                UIManager.UIMCloseWindow("EquipOverTimeWindow");
            }
        }
    }

    public void MakeSureBtn()
    {
        HelperUtils.playUISound("ui_close_window", null);
        // Shows the loading overlay before any request is sent.
        LoadResponse();
        GameObject topUI = UIManager.UIMGetCurrentTopUI();
        // Requests go out only when this window is the top UI by name and it has entries.
        if (topUI != null && topUI.name== "EquipOverTimeWindow"&&dataT.Count>0)
        {
            for(int idx = 0; idx < dataT.Count; idx++)
            {
                // SUPERWEAPON entries send the owned equipment's id with true.
                if (DataAccessor.instance.shopGetData().datIsShopTypes(dataT[idx].Key, "SUPERWEAPON"))
                {
                    string equipno = DataAccessor.instance.shopGetData().datGetItemno(dataT[idx].Key);
                    Equip equip = Player.instance.eqcHandle.eqcGetEquip(equipno);
                    Player.instance.eqcHandle.eqphWareEquipRequest(equip.id, true);
                }
                else if (DataAccessor.instance.shopGetData().datIsShopTypes(dataT[idx].Key, "COATING"))
                {
                    if (equipIdList.Count <= 0)
                    {
                        Equip[] equiplist = Player.instance.eqcHandle.eqcGetEquips();
                        for (int idy = 0; idy < equiplist.Length; idy++)
                        {
                            // Only coatings with lefttime -1 qualify here; appliques are not
                            // included, unlike in EquipOverTimeItem.
                            if (HelperUtils.hlpGetItemType(equiplist[idy].equipno).Equals("itm_type_coating")
                                 && equiplist[idy].lefttime == -1)
                            {
                                equipIdList.Add(equiplist[idy].id);
                            }
                        }
                    }
                    if (equipIdList.Count > 0)
                    {
                        // A new random pick for each COATING entry, so several entries may send
                        // different ids or the same one.
                        int randomIdx = UnityEngine.Random.Range(0, equipIdList.Count);
                        Player.instance.eqcHandle.eqphWareEquipRequest(equipIdList[randomIdx], true);
                    }
                }
            }
        }
    }

    private void LoadResponse()
    {
        // Stopping first restarts the timeout on each call instead of stacking timers.
        StopCoroutine("loadtimerun");
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine("loadtimerun");
        }
        outlineobj.SetActive(true);
        loadingobj.SetActive(true);
    }

    IEnumerator loadtimerun()
    {
        // If hasResponse has not run by the end of the configured wait, the spinner is replaced by
        // the no-response panel and the outline stays visible.
        yield return new WaitForSeconds(DataAccessor.instance.configGetData().dtcGetWaitResponseTime());
        outlineobj.SetActive(true);
        loadingobj.SetActive(false);
        noresponseobj.SetActive(true);
    }

    private void hasResponse()
    {
        // Also cancels any pending timeout, so a late timer cannot reopen the no-response panel.
        StopCoroutine("loadtimerun");
        outlineobj.SetActive(false);
        loadingobj.SetActive(false);
        noresponseobj.SetActive(false);
    }
}
