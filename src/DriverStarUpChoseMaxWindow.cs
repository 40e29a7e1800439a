/*
 * Modal list for choosing which drivers to spend on a star-up, opened with OldData and DriverId.
 * While open, it listens to its cards' pick broadcasts and keeps ChoosedDatas and ChoosedCardCount
 * in step. Confirming broadcasts the dictionary on EVT_DRIVER_STARUP_CHOOSE_MAKESURE. Closing
 * without confirming broadcasts an empty dictionary, but only when the window opened with no
 * picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
/// <summary>
/// Pick window for star-up cards; edits ChoosedDatas, a copy of the dictionary the caller passes
/// under "OldData".
/// </summary>
public class DriverStarUpChoseMaxWindow : Window
{
    public Text ChooseCount;//已选择驾驶员
    public Text NeedCoinCount;//花费

    public Text CurExpTotle;
    public Text NeedExpTotle;

    public ItemPanel StarUpCardItems;

    Int32 ChoosedCardCount = 0;

    bool canDestroy =true;

    Dictionary<string, int> ChoosedDatas = new Dictionary<string, int>();//key:cardName;value:choosedcount

    string driverId;

    bool isresetData = true;

    void Awake()
    {
        WindowLevel = 25;
    }

    public override void open(IDictionary windowParams)
    {
        // The subscription lasts exactly from open to close, matching the removal in close.
        Messenger.AddListener<string, int, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE.ToString(), UpdateChooseDate);


       base.open(windowParams);
       // Holds a copy of the caller's dictionary, so edits here reach the caller's curData
       // only when confirmed.
       this.ChoosedDatas = new Dictionary<string, int>((Dictionary<string, int>)windowParams["OldData"]);
       this.driverId = ((string)windowParams["DriverId"]);
       // Each key is one picked driver, so the starting total equals the key count; a non-empty
       // start also means cancelling keeps the caller's picks.
       this.ChoosedCardCount = this.ChoosedDatas.Count;
       if (this.ChoosedDatas.Count > 0)
       {
           this.isresetData = false;
       }
       UIRefresh();
    }
    public override void close(bool playTween)
    {
        Messenger.RemoveListener<string, int, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE.ToString(), UpdateChooseDate);
        base.close(playTween);
    }

    #region 与新加的东西应该有一定关系
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // canDestroy is cleared while another window covers this one and set again when this one
        // shows; the out and in animation names are inherited from Window.
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(AnimatNameOut);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(AnimatNameOut);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }


    public override void ChangeShowEqual()
    {
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }
    #endregion
    void UpdateChooseDate(string chooseItemId, int Choosecount, int HasChooseCount)
    {
        int orgiChooseCount = 0;  //是为了要不要删掉某个驾驶员
        // A count of zero or less removes the driver, so the dictionary holds only picked drivers;
        // TryGetValue just guards the Remove.
        if (Choosecount <= 0)
        {
            if (ChoosedDatas.TryGetValue(chooseItemId, out orgiChooseCount))
            {
                ChoosedDatas.Remove(chooseItemId);
            }
        }
        else
        {
            ChoosedDatas[chooseItemId] = Choosecount;//更新已经选的那张卡选择的次数
        }
        // The total is taken from the sender rather than recounted, so it reflects the card's own
        // arithmetic.
        ChoosedCardCount = HasChooseCount;
    }

	private void UIRefresh()
	{
		List<KeyValuePair<string, int>> mCards = new List<KeyValuePair<string, int>>();
        com.yd.server.app.crazytank.protocol.Driver[] drivers = Player.instance.drcHandle.drcGetDrivers();
        var bdriver = Player.instance.drcHandle.drcGetDriver(driverId);
        for (int i = 0; i < drivers.Length; i++)
        {
        }

        
        // Cards are built from the Prefab/UI/Panel/DriverStarUpCardItem prefab, and the completion
        // callback collects the created cards.
        StarUpCardItems.itpRefreshItem(mCards, "Prefab/UI/Panel/DriverStarUpCardItem", (() =>
        {
            DriverStarUpCardItem[] itemCardPool = StarUpCardItems.GetComponentsInChildren<DriverStarUpCardItem>();
        }), -1);
	}

    public void MakesureChoose()//按确定按取消
    {
        HelperUtils.hlpPlyButtonSound();

        // The same dictionary instance is sent, and DriverStarUpMaxWindow.UpdateBottomCards stores
        // it as curData, so the copy made in open becomes the caller's data.
        Messenger.Broadcast<Dictionary<string,int>>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_MAKESURE.ToString(),this.ChoosedDatas);
        UIManager.UIMCloseWindow(windowName);
    }

    public void CloseWindowBtn()
    {
        HelperUtils.hlpPlyButtonSound();

        // When the window opened empty, cancelling sends an empty dictionary so the caller clears
        // its bottom cards; otherwise the caller's earlier picks are left untouched.
        if (this.isresetData)
        {
            Messenger.Broadcast<Dictionary<string, int>>(GameEvents.EVT_DRIVER_STARUP_CHOOSE_MAKESURE.ToString(), new Dictionary<string, int>());
        }
        UIManager.UIMCloseWindow(windowName);
    }
}
