/*
 * Pooled card in the star-up pick list; each card stands for one owned driver that can be picked
 * at most once as material. While enabled, cards listen to EVT_DRIVER_STARUP_CHOOSE. ChooseCard on
 * one card broadcasts its id, its new pick count and the new total of picked cards, and every
 * other card uses that total to decide whether it may still be picked. The public
 * _allNeedCardCount is the cap on picked cards. The pick window listens to the same event to keep
 * its dictionary of picks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class DriverStarUpCardItem : ObjectCache, IPanelItem 
{
    public Image DriverIcon;//驾驶员图片
    public GameObject ChooseSign;//选中photo
    public GameObject DelBtn;//删掉使用按钮
    public Text CardCount;//驾驶员使用次数
    public Text CurDriverName;//驾驶员名字
    public Text CurLv;

    string CurDriverId;//当前选中的驾驶员id
    string CurDriverNo;//选中的驾驶员
    int _CurUseCount;//选中的作为经验被使用的次数

    [HideInInspector]
    public int _CurExpUsedCount;//一共有几张卡被使用
    [HideInInspector]
    public bool _isChoosed = false;

    [HideInInspector]
    public int _allNeedCardCount = 0;//所有需要卡牌个数
    [HideInInspector]
    public bool _CanChoose = true;
    public override void objEnable()
    {
        base.objEnable();
        this.mTrans.localScale = new Vector3(1, 1, 1);
        // Subscribing on enable and unsubscribing in objDisable keeps pooled, inactive cards from
        // reacting to other cards' picks.
        Messenger.AddListener<string, int, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE.ToString(), chooseCardBroadcase);
    }

    public override void objDisable(Transform poolroot)
    {
        Messenger.RemoveListener<string, int, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE.ToString(), chooseCardBroadcase);

         _CurUseCount = 0;
         _isChoosed = false;
        // Pooled cards start able to choose, like a newly created card.
        _CanChoose = true;
        _CurExpUsedCount = 0;

        ChooseSign.SetActive(false);
        DelBtn.SetActive(false);
        CurLv.text = null;
        base.objDisable(poolroot);
    }

    private void chooseCardBroadcase(string choosingCardId, int ChoosingCount, int hasChooseKindCount)
    {
        // The sender ignores its own broadcast, because ChooseCard has already updated its state.
        if (choosingCardId == CurDriverId)
        {
             return;
        }

        // Only the total is copied, so a card whose own count is above zero stays chosen and stays
        // selectable even when the cap is reached.
        _CurExpUsedCount = hasChooseKindCount;


        if (_CurUseCount <= 0)
        {
            _isChoosed = false;
        }
        else
        {
            _isChoosed = true;
        }

        // With a cap of 2, for example, once the total reaches 2 the unpicked cards lock, while
        // picked ones stay free so they can be removed.
        if (hasChooseKindCount >= _allNeedCardCount && !_isChoosed)
        {
            _CanChoose = false;
        }
        else
        {
            _CanChoose = true;
        }
    }


    #region 更新UI
    public void itemRefresh(object value)
    {
        KeyValuePair<string, int> cardInfo = (KeyValuePair<string, int>)value;//key:DriverId;value:count?

        DriverIcon.enabled = false;
        CurDriverId = cardInfo.Key;
        CurDriverNo = Player.instance.drcHandle.drcGetDriver(CurDriverId).driverno;
        // The dictionary value is this card's existing pick count, so reopening the window
        // restores its mark and its delete button.
        _CurUseCount = cardInfo.Value;

        CurLv.text = string.Format("LV:{0}",Player.instance.drcHandle.drcGetDriver(CurDriverId).lv);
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
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_driver" + "", DataAccessor.instance.driverGetData().driverGet(CurDriverNo).driverHead, new Callback<Sprite>((icon) =>
        {
            if (DriverIcon == null)
                return;

            DriverIcon.sprite = icon;

        }));
        DriverIcon.enabled = true;
        CurDriverName.text = Localization.Get(DataAccessor.instance.driverGetData().driverGet(CurDriverNo).driverName);


        UpdateCartCount(_CurUseCount);
    }
    #endregion

    public void ChooseCard(bool isAdd)
    {
        HelperUtils.hlpPlyButtonSound();

        // _CanChoose blocks removal as well as adding; it becomes false only for unpicked cards at
        // the cap.
        if (!_CanChoose)
            return;

        int hasUsedCount = _CurExpUsedCount;

        //修改当前所选的驾驶员的使用次数信息
        if (isAdd)
        {
            // A card counts at most once, so adding stops at 1 and removing stops at 0.
            if (_CurUseCount < 1)
                _CurUseCount++;
        }
        else
        {
            if (_CurUseCount > 0)
                _CurUseCount--;
        }

        //增减已选卡片种类数量
        if (_CurUseCount > 0)
        {
            // The total moves by one only when the card crosses between picked and unpicked as
            // recorded in _isChoosed; for example, with a total of 1, picking a fresh card
            // broadcasts 2.
            if (!_isChoosed)
            {
                hasUsedCount = _CurExpUsedCount + 1;
            }

            ChooseSign.SetActive(true);
            DelBtn.SetActive(true);
        }
        else
        {
            if (_isChoosed)
            {
                hasUsedCount = _CurExpUsedCount - 1;
            }

            ChooseSign.SetActive(false);
            DelBtn.SetActive(false);
        }
        Messenger.Broadcast<string, int, int>(GameEvents.EVT_DRIVER_STARUP_CHOOSE.ToString(), CurDriverId, _CurUseCount, hasUsedCount);
        UpdateCartCount(_CurUseCount);
    }


    


    /// <summary>
    /// The denominator is fixed at 1, matching the single-pick limit in ChooseCard.
    /// </summary>
    private void UpdateCartCount(int hasChooseCount)
    {
        CardCount.text = string.Format("{0}/{1}", hasChooseCount, 1);

    }
}
