/*
 * Drives one pooled row of the super weapon shop list. itemRefresh takes a SuperWeaponItemData and
 * shows the name, description, valid time, icon, hot badge and discount badge; StateChange then
 * picks the button from whether the player owns the equip, whether it is equipped and whether its
 * time has run out. eventString holds that choice, and ButtonEvent acts on it by buying, equipping
 * or taking the equip off. While the row is enabled it follows equip updates, and CountDown
 * redraws the remaining time every minute while time remains. In tutorial mode a click also moves
 * the tutorial on to the close button.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections;
using System.Collections.Generic;

//用于管理超级武器商店页中单个物品
public class SuperWeaponItem : ObjectCache,IPanelItem
{
    //超级武器商店物品Prefab中的各个组件
    public Text itemNameTx;
    public Text validdateTx;
    public Text itemDesTx;
    public Image itemIconImg;
    public GameObject limitObj;
    public Text limitTx;
    public GameObject usefulObj;
    public Text usefulTimeTx;
    public Image priceIconImg;
    public Text showTx;
    public Image equipImg;
    public GameObject HotObj;

    //用于管理数据
    public struct SuperWeaponItemData{
        public ShopItemInfo shopData;
        public int  limitValue;
        public int usefulTime;
        public SuperWeaponItemData(ShopItemInfo shopData,int limitValue,int usefulTime)
        {
            this.shopData = shopData;
            this.limitValue = limitValue;
            this.usefulTime =usefulTime;
        }
    }
    //用于判断当前购买第几天的SW
    private int secondstmp;
    private SuperWeaponItemData itemdataT;
    private ShopItemInfo itemdata;
    private string shopNo;
    private string equipNo;
    //用于引导
    [HideInInspector]
    public bool isTur =false;
    /// <summary>
    /// Target the tutorial points at after a click; SuperWeaponWindow sets it once the panel has
    /// built its rows.
    /// </summary>
    public GameObject turCloseBt;
    //当前事件状态
    private string eventString = "Buy";
	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
        // Subscribed while the row is enabled and unsubscribed when it returns to the pool, so a
        // pooled row does not redraw on equip updates.
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), StateChange);
	}
	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), StateChange);
	}
    
    //UI显示
    public void itemRefresh(object value){
        // value must be a boxed SuperWeaponItemData; any other object makes this cast throw.
        SuperWeaponItemData datatmp =(SuperWeaponItemData)value;
       itemdataT = datatmp;
		itemdata = datatmp.shopData;
		shopNo = datatmp.shopData.shopno;
        equipNo = datatmp.shopData.itemNo;
        EquipInfo equip = DataAccessor.instance.eqpGetData().eqpGetEquip(itemdata.itemNo);
        //名称
        itemNameTx.text = string.Format("{0}",Localization.Get(equip.name));
        //描述
        itemDesTx.text = Localization.Get(equip.desp);
        //使用时间
		int usefulseconds = itemdata.shopPrices [0].validTime;
		//有效时间 天-小时
		if (usefulseconds / 86400 >= 1) {
			// Shown in whole days when the time is at least one day, otherwise in whole hours by
			// integer division: 172800 seconds shows 2 days, 5400 shows 1 hour, and anything under
			// 3600 shows 0 hours.
			validdateTx.text = string.Format (Localization.Get ("ui_time_format_d"), usefulseconds / 86400);
		} else {
			validdateTx.text = string.Format (Localization.Get ("ui_time_format_h"), usefulseconds/3600);
		}
       //icon
        itemIconImg.enabled = false;
		// The callback checks the Image because the row may be destroyed before the sprite
		// arrives; the icon stays hidden until then.
		TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", equip.ckicon, (arg1) => {
			if(itemIconImg==null)
				return;
			itemIconImg.sprite = arg1;
			itemIconImg.enabled=true;
		}, false);
		//热门
        if (itemdata.isHot == 1)
        {
            HotObj.SetActive(true);
        }else
            HotObj.SetActive(false);
        //价格或装备状态
        StateChange();
        //刷新有效选项 E
        StartCoroutine(CountDown());
        //限时折扣
        if (itemdataT.limitValue == 100)
        {
            // StateChange runs before this check and sets limitValue to 100 when the player has no
            // super equip, so the badge is hidden for the free offer. CountDown is started after
            // StateChange, so secondstmp is already set when it begins.
            limitObj.SetActive(false);
        }
        else
        {
            limitObj.SetActive(true);
            // The percent is printed as stored, e.g. 80 shows "80%".
            limitTx.text = string.Format ("{0}%",itemdataT.limitValue);
        }

    }
    //Button 的事件
    public void ButtonEvent(){
        //点击装备
        HelperUtils.playUISound("ui_form_item2", null);
        Equip thisEquip = Player.instance.eqcHandle.eqcGetEquip(equipNo);
        // Equip and Disboard both send eqphWareEquipRequest with the equip id and false; thisEquip
        // is null when the player does not own the equip, and only these two cases use it.
        switch(eventString){
            case "Equip":
                Player.instance.eqcHandle.eqphWareEquipRequest(thisEquip.id, false);
                break;
            case "Disboard":
                Player.instance.eqcHandle.eqphWareEquipRequest(thisEquip.id, false);
                break;
            case "Buy":
            //点击购买
            //检查有没有资格购买超级武器
            if(Player.instance.eqcHandle.eqcHasSuperEquip()){

                // The price is looked up in the shop price table by the first price entry's valid
                // time. Type 1 goes through the coin check and sends false, type 2 goes through
                // the crystal check and sends true, and any other type does nothing.
                switch (itemdata.shopPrices[0].priceType) {
                    case 1:
                    HelperUtils.hlpBuyCoinLimit(DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno,true)[itemdata.shopPrices[0].validTime].price, () =>
                        {
                            Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.shopPrices[0].validTime, DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true)[itemdata.shopPrices[0].validTime].price, false);
                        }
                    );
                            break;
                        case 2:
                    HelperUtils.hlpBuyDDLimit(DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true)[itemdata.shopPrices[0].validTime].price, () =>
                        {
                            Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.shopPrices[0].validTime, DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true)[itemdata.shopPrices[0].validTime].price, true);
                        }
                    );
                            break;
                }
            }else{
                    // Without a super equip the buy request is sent at once with no currency
                    // check; StateChange shows this case as the free button.
                    Player.instance.eqcHandle.eqphBuyEquipRequest(shopNo, itemdata.shopPrices[0].validTime, DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno, true)[itemdata.shopPrices[0].validTime].price, false);
                }
                break;
        }
        
        //引导
        if (isTur)
        {
            // Reports the next tutorial step as done, then masks the screen and points a notice
            // and a hand at turCloseBt, which must already be set.
            Player.instance.roomHandle.sevNewFinishRequest(TurManger.instance.GetCurTutorialID() + 1, 0);
            TurManger.instance.TurSuccess();
            TurManger.instance.MaskBackground(turCloseBt, true, false, true);
            TurManger.instance.CreateTurNotice(turCloseBt.transform, new Vector3(118, -120, 0), null, false, true, 0, 4, 5);
            TurManger.instance.CreateTurNoticeHand(turCloseBt.transform, new Vector3(68, -65, 0), new Vector3(0, 0, 180), 0, 0, null);
        }
    }
    //状态和价格
    public void StateChange(){

        // Owned equips show an equip or take-off button, and unowned ones show the price. seconds
        // is lefttime minus the server time divided by 1000; a result of 0 or less means no time
        // is left.
        if (Player.instance.eqcHandle.eqcGetEquip(equipNo) != null)
        {
            priceIconImg.gameObject.SetActive(false);
            showTx.alignment = TextAnchor.MiddleCenter;
            Equip thisEquip = Player.instance.eqcHandle.eqcGetEquip(equipNo);
            int seconds = thisEquip.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
            // A timed equip counts as equipped only while used is 1 and time is left; an expired
            // one gets Equip here, and StateChange2 then turns it into a Buy button. Each branch
            // also sets the fight item flag for this shop number to match.
            if(thisEquip.lefttime != -1){//不是永久的-过期的
                if(thisEquip.used == 1 && seconds > 0){//装备状态
                    Player.instance.itmHandle.itmSetFightItem(shopNo,true);
                    showTx.text = Localization.Get("ui_accessory_equiped");
                    equipImg.enabled = true;
                    eventString = "Disboard";
                }else{//未装备
                    Player.instance.itmHandle.itmSetFightItem(shopNo,false);
                    showTx.text = Localization.Get("ui_equip_puton_button");
                    equipImg.enabled = false;
                    eventString = "Equip";
                }
            }else{//永久
                if(thisEquip.used == 1){//装备状态
                    Player.instance.itmHandle.itmSetFightItem(shopNo,true);
                    showTx.text = Localization.Get("ui_accessory_equiped");
                    equipImg.enabled = true;
                    eventString = "Disboard";
                }else{
                    Player.instance.itmHandle.itmSetFightItem(shopNo,false);
                    showTx.text = Localization.Get("ui_equip_puton_button");
                    equipImg.enabled = false;
                    eventString = "Equip";
                }
            }
        }else{
            //价格
            showTx.alignment = TextAnchor.MiddleLeft;
            showTx.text = DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno,true)[itemdata.shopPrices[0].validTime].price.ToString();
            eventString = "Buy";
            //价格图片
            equipImg.enabled = false;
            // Price types other than 1 and 2 keep the crystal icon.
            string priceIconstr ="ui_jewe";
            switch(itemdata.shopPrices[0].priceType){
                case 1:
                priceIconstr = "ui_coin";
                    break;
                case 2:
                priceIconstr = "ui_jewe";
                    break;
            }
            priceIconImg.gameObject.SetActive(true);
            priceIconImg.enabled=false;
			TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", priceIconstr, (arg1) => {
				if(priceIconImg==null)
				{
					return;
				}
				priceIconImg.sprite = arg1;
				priceIconImg.enabled = true;
			}, false);
            validdateTx.enabled = true;

            //检测有没有资格购买超级武器
            if(!Player.instance.eqcHandle.eqcHasSuperEquip()){
                priceIconImg.gameObject.SetActive(false);
                showTx.alignment = TextAnchor.MiddleCenter;
                showTx.text = string.Format(Localization.Get("ui_super_free_button_des"),HelperUtils.hlpGetCountDownTimeFormatString(DataAccessor.instance.configGetData().dtcGetSuperWeaponFreeTime(),false, "%d%h%m%s", false, 2));
                priceIconImg.enabled = false;
                validdateTx.enabled =false;
                itemdataT.limitValue = 100;
            }
            
        }
        StateChange2();
    }
    /// <summary>
    /// Draws the remaining-time row: days and hours from one day up, hours and minutes below that,
    /// "forever" text for permanent equips, and nothing for unowned ones. An owned, timed equip
    /// with no time left is turned back into a Buy button with its price and currency icon,
    /// overriding what StateChange set.
    /// </summary>
    public void StateChange2(){
        //剩余时间
        Equip thisEquip = Player.instance.eqcHandle.eqcGetEquip(equipNo);
            if(thisEquip!=null){
                usefulObj.SetActive(true);
                if(thisEquip.lefttime != -1){//不是永久的
                    int seconds = thisEquip.lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000);
                    // Stored for CountDown; the countdown stops after the first redraw where this
                    // is 0 or less.
                    secondstmp = seconds;
                    if(seconds > 0){//过期的更换按钮
                        usefulTimeTx.enabled = true;
                        if(seconds / 86400 >= 1){
                            usefulTimeTx.text =HelperUtils.hlpGetCountDownTimeStringDH(seconds,false);
                        }else{
                            usefulTimeTx.text = HelperUtils.hlpGetCountDownTimeStringHM(seconds,false); 
                        }
                    }else{
                        usefulObj.SetActive(false);
                        //价格
                        showTx.alignment = TextAnchor.MiddleLeft;
                        showTx.text = DataAccessor.instance.shopGetData().datGetPrice(itemdata.shopno,true)[itemdata.shopPrices[0].validTime].price.ToString();
                        eventString = "Buy";
                        //价格图片
                        string priceIconstr = "ui_jewe";
                        switch(itemdata.shopPrices[0].priceType){
                            case 1:
                            priceIconstr = "ui_coin";
                                break;
                            case 2:
                            priceIconstr = "ui_jewe";
                                break;
                        }
                        priceIconImg.gameObject.SetActive(true);
                        priceIconImg.enabled=false;
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", priceIconstr, (arg1) => {
					if(priceIconImg==null)
					{
						return;
					}
					priceIconImg.sprite = arg1;
					priceIconImg.enabled = true;
				}, false);

                    }
                }else{
                    usefulTimeTx.text = Localization.Get("ui_item_right_forever");
                }
            }else{
                usefulObj.SetActive(false);
            }
    }
    //倒计时
    public IEnumerator  CountDown(){
		while (secondstmp > 0) {
			yield return new WaitForSeconds(60f);
			StateChange2();
		}
    }
        
}
