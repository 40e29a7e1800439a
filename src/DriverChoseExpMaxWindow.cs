/*
 * Picker window for driver experience cards. open receives the current selection as OldData (card
 * number → count) and the driver. It builds one DriverExpCardItem for each owned card with an item
 * number from 4300 to 4303. It then follows EVT_DRIVER_EXP_CHOOSE broadcasts from those cards to
 * keep the selection, the n/6 kind counter and the coin and experience totals current. Confirming
 * broadcasts EVT_DRIVER_EXP_CHOOSE_MAKESURE with the edited selection; the close button broadcasts
 * the snapshot taken on open instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

public class DriverChoseExpMaxWindow : Window
{
    public Text ChooseCount;
    public Text NeedCoinCount;
    public Text CurExpTotle;
    public Text NeedExpTotle;
    public ItemPanel ExpCardItems;

    /// <summary>
    /// Number of card kinds picked, shown as n/6.
    /// </summary>
    private int ChoosedCardCount = 0;
    /// <summary>
    /// After open this is the same dictionary object the caller passed in, so edits here are
    /// visible through the caller's reference too.
    /// </summary>
    private Dictionary<string, int> ChoosedDatas = new Dictionary<string, int>();
    /// <summary>
    /// Copy of the selection as it was on open; CloseWindowBtn sends it back.
    /// </summary>
    private Dictionary<string, int> OldData = new Dictionary<string, int>();
    private Driver _CurDriver;
    private bool canDestroy = true;

    private void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams)
    {
        Messenger.AddListener<string, int, int>(GameEvents.EVT_DRIVER_EXP_CHOOSE.ToString(), UpdateChooseDate);
        
        base.open(windowParams);
        ChoosedDatas = (Dictionary<string, int>) windowParams["OldData"];
        _CurDriver = (Driver) windowParams["CurDriver"];
        foreach (var item in ChoosedDatas)
        {
            OldData[item.Key] = item.Value;
        }
        ChoosedCardCount = ChoosedDatas.Count;

        UIRefresh();
    }
    
    public override void close(bool playTween)
    {
        Messenger.RemoveListener<string, int, int>(GameEvents.EVT_DRIVER_EXP_CHOOSE.ToString(), UpdateChooseDate);
        
        base.close(playTween);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }

    /// <summary>
    /// Totals for the picked cards. For item 4301, 4302 or 4303, the coin cost per card is index 0,
    /// 1 or 2 of the JSON array under config key driver.lvup.cost, and the experience per card is
    /// the value of the item's first buff. Example with a cost array [100, 200, 300]: 2 of 4301 and
    /// 1 of 4303 give 2×100 + 1×300 = 500 coins. Other keys add nothing.
    /// </summary>
    private void bottomUIRefresh()
    {
        long needCoin = 0;
        long command = 0;
        foreach (var item in ChoosedDatas)
        {
            if (item.Key == "4301")
            {
                needCoin += item.Value * HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.lvup.cost").configValue)[0]);
                command += item.Value * HelperUtils.hlpObjectToLong(DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs("4301")[0]).value);
            }
            if (item.Key == "4302")
            {
                needCoin += item.Value * HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.lvup.cost").configValue)[1]);
                command += item.Value * HelperUtils.hlpObjectToLong(DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs("4302")[0]).value);
            }
            if (item.Key == "4303")
            {
                needCoin += item.Value * HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance.configGetData().GetConfigInfo("driver.lvup.cost").configValue)[2]);
                command += item.Value * HelperUtils.hlpObjectToLong(DataAccessor.instance.bufGetData().buffGet(DataAccessor.instance.itmGetData().datGetBuffs("4303")[0]).value);
            }
        }

        NeedCoinCount.text = String.Format("{0}", needCoin);
        CurExpTotle.text = String.Format("{0}", command);

        DriverInfo curDriverInfo = DataAccessor.instance.driverGetData().driverGet(_CurDriver.driverno);
    }

    private void UpdateChooseDate(string chooseItemNo, int Choosecount, int HasChooseCount)
    {
        int oldCount = 0;
        // A count of zero or less removes the card; otherwise the new count replaces the old one.
        // The kind count comes from the broadcast and is not recounted here.
        if (Choosecount <= 0)
        {
            if (ChoosedDatas.TryGetValue(chooseItemNo, out oldCount))
            {
                ChoosedDatas.Remove(chooseItemNo);
            }
        }
        else
        {
            ChoosedDatas[chooseItemNo] = Choosecount;
        }
        ChoosedCardCount = HasChooseCount;
        ChooseCount.text = String.Format("{0}/{1}", ChoosedCardCount, 6);
        bottomUIRefresh();
    }

    private void UIRefresh()
    {
        List<KeyValuePair<string, int>> datas = new List<KeyValuePair<string, int>>();
        Item[] playerItems = Player.instance.itmHandle.itmGetItems();
        for (int i = 0; i < playerItems.Length; ++i)
        {
            string curItemType = null;
            // Int32.Parse throws if an item number is not numeric.
            int itemNo = Int32.Parse(playerItems[i].itemno);
            if (itemNo >= 4300 && itemNo < 4304)
            {
                curItemType = "itm_type_pd_driver_exp";
            }

            if (curItemType == "itm_type_pd_driver_exp" && playerItems[i].total > 0)
            {
                int count = 0;
                // Cards not yet picked get 0, because count keeps its 0 when the key is absent.
                ChoosedDatas.TryGetValue(playerItems[i].itemno, out count);
                datas.Add(new KeyValuePair<string, int>(playerItems[i].itemno, count));
            }
        }

        // Runs after the entries are built. It pairs datas[i] with the i-th entry, so it relies on
        // the panel creating them in list order. With six or more kinds picked, only picked cards
        // stay selectable so their counts can be lowered; otherwise every card is selectable.
        ExpCardItems.itpRefreshItem(datas, "Prefab/UI/Panel/DriverExpCardItem", delegate
        {
            DriverExpCardItem[] ExpItmes = ExpCardItems.GetComponentsInChildren<DriverExpCardItem>();
            bool chooseFull = ChoosedDatas.Count >= 6;
            for (int i = 0; i < ExpItmes.Length; ++i)
            {
                ExpItmes[i]._CurExpUsedCount = ChoosedDatas.Count;
                if (chooseFull)
                {
                    if (datas[i].Value > 0)
                    {
                        ExpItmes[i]._CanChoose = true;
                        ExpItmes[i]._isChoosed = true;
                    }
                    else
                    {
                        ExpItmes[i]._CanChoose = false;
                        ExpItmes[i]._isChoosed = false;
                    }
                }
                else
                {
                    if (datas[i].Value > 0)
                    {
                        ExpItmes[i]._isChoosed = true;
                    }
                    else
                    {
                        ExpItmes[i]._isChoosed = false;
                    }
                    ExpItmes[i]._CanChoose = true;
                }
            }
        });

        ChooseCount.text = String.Format("{0}/{1}", ChoosedCardCount, 6);
        long needCoin = 0;
        foreach (var item in ChoosedDatas)
        {
            if (item.Key == "4301")
            {
                needCoin += item.Value *
                            HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance
                                .configGetData().GetConfigInfo("driver.lvup.cost").configValue)[0]);
            }
            if (item.Key == "4302")
            {
                needCoin += item.Value *
                            HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance
                                .configGetData().GetConfigInfo("driver.lvup.cost").configValue)[1]);
            }
            if (item.Key == "4303")
            {
                needCoin += item.Value *
                            HelperUtils.hlpObjectToLong(HelperUtils.hlpGetArrayFromJson(DataAccessor.instance
                                .configGetData().GetConfigInfo("driver.lvup.cost").configValue)[2]);
            }
        }
        bottomUIRefresh();
    }

    /// <summary>
    /// Sends the edited selection back, then closes.
    /// </summary>
    public void MakesureChoose()
    {
        HelperUtils.hlpPlyButtonSound();
        Messenger.Broadcast(GameEvents.EVT_DRIVER_EXP_CHOOSE_MAKESURE.ToString(), ChoosedDatas);
        UIManager.UIMCloseWindow(windowName);
    }

    public void CloseWindowBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        Messenger.Broadcast(GameEvents.EVT_DRIVER_EXP_CHOOSE_MAKESURE.ToString(), OldData);
        UIManager.UIMCloseWindow(windowName);
    }
}
