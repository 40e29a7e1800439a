/*
 * Full-screen window listing super weapons for sale. It builds one SuperWeaponItemData for each
 * showable shop entry of type "SUPERWEAPON", with its discount, and hands them to the item panel.
 * Activity start and discount-over events rebuild the list while the window is open. In tutorial
 * mode it marks each row and wires the return button as each row's tutorial target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;
using System.Collections;

public class SuperWeaponWindow : MaxWindow {
    //item panel
    public ItemPanel itemPanel;
    //标题柱
    public Text titleTx;
    //返回按钮
    public GameObject returnBtnObj;
    public GameObject contentObj;
    public override void open(System.Collections.IDictionary windowParams)
    {
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), UpdateDisCount);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(),UpdateDisCount);
        base.open(windowParams);
        uirefreash();
       
    }
    public override void close(bool playTween = true)
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), UpdateDisCount);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), UpdateDisCount);
        base.close(playTween);
    }
    /// <summary>
    /// Runs after the open animation, when the rows exist; in tutorial mode each row gets isTur
    /// set, and the content area is masked with a notice.
    /// </summary>
    public override void OpenAnimationFinished()
    {
        //非强制引导
        SuperWeaponItem[] SWs =itemPanel.GetComponentsInChildren<SuperWeaponItem>();
        if (isTur == true)
        {
            //超级引导
            for (int i = 0; i < SWs.Length; i++)
            {
                SWs[i].isTur = true;
            }
            TurManger.instance.MaskBackground(contentObj, true, false, true);
            TurManger.instance.CreateTurNotice(contentObj.transform,new Vector3(0,180f,0),null,false,true,0,0,4);
        }
    }
    public void uirefreash(){
        titleTx.text = Localization.Get("ui_item_tip_super");
        _refreshSWeapon();
    }
    private void UpdateDisCount()
    {
        _refreshSWeapon();
    }
    //刷新数据
    public void _refreshSWeapon(){
        ActiveFestivalbuyTime obj= Player.instance.activeHandle.getActiveData<ActiveFestivalbuyTime>("festivalbuy_time");
        List<SuperWeaponItem.SuperWeaponItemData> tmpDataList = new List<SuperWeaponItem.SuperWeaponItemData>();
        ShopItemInfo[] SWSounrce = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("SUPERWEAPON");
        for(int i = 0;i< SWSounrce.Length;i++){
            // Entries for which tkuCanShowShopEquip is false are skipped; each kept entry gets its
            // discount percent and -1 as usefulTime.
            if(!TankUtils.tkuCanShowShopEquip(SWSounrce[i].shopno))
                continue;
            int limit = HelperUtils.hlpGetDisCount(SWSounrce[i].shopno); 
                tmpDataList.Add(new SuperWeaponItem.SuperWeaponItemData(SWSounrce[i],limit,-1));
        }
       
        // The callback runs after the panel has built its rows, so GetComponentsInChildren finds
        // them here.
        itemPanel.itpRefreshItem(tmpDataList,"Prefab/UI/Panel/SuperWeaPonItem",()=> {
            //非强制引导
            if (isTur == true)
            {
                SuperWeaponItem[] SWs = itemPanel.GetComponentsInChildren<SuperWeaponItem>();
                //超级引导
                for (int i = 0; i < SWs.Length; i++)
                {
                    SWs[i].turCloseBt = returnBtnObj;
                }
            }
            
            });
    }
    /// <summary>
    /// Waits until the end of the frame, then disables the ScrollRect on the panel's parent.
    /// </summary>
    public IEnumerator scrollEnable(){
        yield return new WaitForEndOfFrame();
        itemPanel.transform.parent.GetComponent<ScrollRect>().enabled=false;
    }
}
