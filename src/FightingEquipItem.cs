/*
 * Shows one pooled row of owned equipment with its localized name and icon from the equipment
 * data. The row also remembers the player's equip id for that item.
 */
using UnityEngine;
using UnityEngine.UI;
using QEventRecord;
using com.yd.server.app.crazytank.protocol;

public class FightingEquipItem : ObjectCache,IPanelItem
{
    public Text EquipName;
    public Image EquipIcon;
    public Button ChangeBtn;
    private string _itemId;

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
        ShopItemInfo tempInfo = (ShopItemInfo)value;
        DataEquip data = DataAccessor.instance.eqpGetData();
        EquipInfo mEquipInfo = data.eqpGetEquip(tempInfo.itemNo);
        if (Player.instance.eqcHandle.eqcGetEquip(tempInfo.itemNo) != null)
        {
            // _itemId is set only when the player holds the item and is never cleared, so a reused
            // row can keep an earlier id.
            _itemId = Player.instance.eqcHandle.eqcGetEquip (tempInfo.itemNo).id;
        }
        // The icon stays hidden until its sprite loads, so a reused row does not show a stale
        // sprite.
        EquipIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", mEquipInfo.icon, (arg1) => {
            if (EquipIcon == null)
            {
                return;
            }
            EquipIcon.sprite = arg1;
            EquipIcon.enabled = true;
        }, false);
        EquipName.text = Localization.Get(mEquipInfo.name, false);
    }

    public void ChangeBtnDown()
    {
        HelperUtils.hlpPlyButtonSound();
        if(_itemId != null)
        {
            // When an equip id is stored, the button sound plays a second time.
            HelperUtils.hlpPlyButtonSound();
        }
        Messenger.Broadcast (GameEvents.EVT_UI_LOCK_SHOW.ToString(), true);
   }


  
    
   
  
}
