/*
 * Two pooled list entries for driver panels. DriverExpCardItem shows one experience-card type with
 * a picked count out of what the player owns. ChooseCard changes that count and broadcasts
 * EVT_DRIVER_EXP_CHOOSE with the card number, its new count and how many card kinds are now
 * picked. Every enabled card listens for that event, so the other cards learn the new kind count
 * and block new picks once six kinds are picked. objDisable resets the selection state so a reused
 * entry starts unpicked.
 */
using System;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class DriverDataItem : ObjectCache, IPanelItem
{
    public Text DataDest;
    public Text DataCount;

    public GameObject LvUpToImage;
    public Text NextDataCount;

    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;
    }

    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }

    public void itemRefresh(object value)
    {
        // The panel passes each entry as a key/count pair. For a non-null key, the driver's config
        // is read and the buff of its first skill key is looked up.
        KeyValuePair<string, int> curItems = (KeyValuePair<string, int>)value;
        if (curItems.Key != null)
        {
            DriverInfo curDriver = DataAccessor.instance.driverGetData().driverGet(curItems.Key);
            BuffInfo curBuff = null;
            curBuff = DataAccessor.instance.bufGetData().buffGet(curDriver.driverSkillKey[0].ToString());
            if (curBuff != null)
            {

            }
        }
    }

    
}

public class DriverExpCardItem : ObjectCache, IPanelItem
{
    public Image ExpIcon;
    public GameObject ChooseSign;
    public GameObject DelBtn;
    public Text CardCount;
    public Text CardName;

    private string CurExpNo;
    
    /// <summary>
    /// Number of card kinds picked across the whole list. The broadcast handler keeps it current,
    /// and the owning window sets it after each rebuild.
    /// </summary>
    [HideInInspector] public int _CurExpUsedCount = 0;
    [HideInInspector] public bool _isChoosed;
    [HideInInspector] public bool _CanChoose = true;
    /// <summary>
    /// How many of this card are picked; 0 means the card is not picked.
    /// </summary>
    private int _CurUseCount;
    
    public override void objEnable()
    {
        base.objEnable();
        mTrans.localScale = Vector3.one;

        Messenger.AddListener<string, int, int>(GameEvents.EVT_DRIVER_EXP_CHOOSE.ToString(), chooseCardBroadcase);
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener<string, int, int>(GameEvents.EVT_DRIVER_EXP_CHOOSE.ToString(), chooseCardBroadcase);

        _CurUseCount = 0;
        _isChoosed = false;
        _CanChoose = false;
        _CurExpUsedCount = 0;
        ChooseSign.SetActive(false);
        DelBtn.SetActive(false);
        base.objDisable(poolroot);
    }
    
    /// <summary>
    /// A card ignores its own broadcast. Other cards copy the new kind count and block picking only
    /// when six or more kinds are picked and this card is not one of them. Example:
    /// hasChooseKindCount 6 with _CurUseCount 0 gives _CanChoose false; with _CurUseCount 2 it
    /// stays true, so the count can still be lowered.
    /// </summary>
    private void chooseCardBroadcase(string choosingCardNo, int ChoosingCount, int hasChooseKindCount)
    {
        if (choosingCardNo == CurExpNo)
        {
            return;
        }
        _CurExpUsedCount = hasChooseKindCount;
        if (_CurUseCount <= 0)
        {
            _isChoosed = false;
        }
        else
        {
            _isChoosed = true;
        }
        if (hasChooseKindCount >= 6 && !_isChoosed)
        {
            _CanChoose = false;
        }
        else
        {
            _CanChoose = true;
        }
    }

    public void itemRefresh(object value)
    {
        KeyValuePair<string, int> item = (KeyValuePair<string, int>)value;
        ExpIcon.enabled = false;
        CurExpNo = item.Key;
        _CurUseCount = item.Value;
        if (_CurUseCount > 0)
        {
            ChooseSign.SetActive(true);
            DelBtn.SetActive(true);
        }
        else
        {
            ChooseSign.SetActive(false);
            DelBtn.SetActive(false);
        }
        ExpIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", DataAccessor.instance.itmGetData().datGetItemIcon(CurExpNo),
            arg1 =>
            {
                // The sprite arrives through a callback, and the image may be destroyed by then,
                // hence the check.
                if (ExpIcon == null)
                    return;
                ExpIcon.sprite = arg1;
                ExpIcon.enabled = true;
            });
        ExpIcon.enabled = true;
        CardName.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemName(CurExpNo));

        UpdateCartCount(_CurUseCount);
    }

    /// <summary>
    /// Adding stops at the owned total and removing stops at zero. A first pick of a card not
    /// marked as chosen adds one kind, and dropping a marked card to zero removes one; any other
    /// change passes the current kind count on unchanged.
    /// </summary>
    public void ChooseCard(bool isAdd)
    {
        HelperUtils.hlpPlyButtonSound();
        if (_CanChoose)
        {
            int hasChoosedKindCount = _CurExpUsedCount;
            if (isAdd)
            {
                if (_CurUseCount < Player.instance.itmHandle.itmGetItem(CurExpNo).total)
                {
                    _CurUseCount++;    
                }
            }
            else
            {
                if(_CurUseCount>0)
                    _CurUseCount--;
            }


            if (_CurUseCount > 0)
            {
                if (!_isChoosed)
                {
                    hasChoosedKindCount = _CurExpUsedCount + 1;
                }
                ChooseSign.SetActive(true);
                DelBtn.SetActive(true);
            }
            else
            {
                if (_isChoosed)
                {
                    hasChoosedKindCount = _CurExpUsedCount - 1;
                }
                ChooseSign.SetActive(false);
                DelBtn.SetActive(false);
            }

            // The other cards and the exp window's UpdateChooseDate receive this; the sender skips
            // it by matching its card number.
            Messenger.Broadcast(GameEvents.EVT_DRIVER_EXP_CHOOSE.ToString(), CurExpNo, _CurUseCount, hasChoosedKindCount);
                
            UpdateCartCount(_CurUseCount);
        }
    }

    private void UpdateCartCount(int hasChooseCount)
    {
        // Shows picked/owned, e.g. 3/10.
        CardCount.text = String.Format("{0}/{1}", hasChooseCount, Player.instance.itmHandle.itmGetItem(CurExpNo).total);
    }
}
