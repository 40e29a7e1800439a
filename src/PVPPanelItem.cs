/*
 * Drives one battle HUD slot that uses either a consumable fight item or a super weapon. Awake
 * splits the player's fight items into ordinary items and items of shop type "SUPERWEAPON". It
 * picks this slot's entry by itemIdx, or hides the slot when there is none. onInit subscribes to
 * Messenger events, loads the icons and starts the first cooldown. OnDestroy removes the same
 * listeners through onFini. The cooldown flags isCD_ and m_cdWait are shared by the event
 * handlers, itemCDFinished and OnClick: a click during a cooldown only broadcasts a notice, and a
 * weapon request is sent only when the slot is not waiting.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class PVPPanelItem : MonoBehaviour
{
    public Text BuffCountText;
    public Image BuffIcon;
    public Button BuffBtn;
    public CDComponent cdComponent;
    /// <summary>
    /// Slot position set per instance. Values 0 to 2 index ordinary fight items; 3 and up index
    /// super weapons counted from 3.
    /// </summary>
    public int itemIdx = 0;
    public GameObject dd;
    public Image numbg;
    public string inputBindKey;
    public bool isTur = false;
    public GameObject uieffectObj;
    public Text cdTx;
    /// <summary>
    /// Element 0 is the normal layout position and element 1 the simple layout position, so at
    /// least two entries are needed.
    /// </summary>
    public Vector2[] uiPosition;
    /// <summary>
    /// True from the moment a cooldown starts until itemCDFinished runs. It blocks both a second
    /// cooldown and item use.
    /// </summary>
    public bool isCD_ = false;
    /// <summary>
    /// Set only at the end of onInit, so onFini removes listeners only for slots that added them.
    /// </summary>
    private bool isInit_ = false;
    private bool isWeaponSlot = false;

    public string shopno = string.Empty;
    public string itemNo = string.Empty;

    private string buffId_ = string.Empty;
    private Transform mTrans;
    /// <summary>
    /// True while a weapon cooldown event has put the slot into its waiting state. Clicks then send
    /// no weapon request, and a player death starts the real cooldown.
    /// </summary>
    private bool m_cdWait = false;

    [HideInInspector]
    public float BuffTime = 1;

    void Awake()
    {
        mTrans = this.transform;
        string[] pveItmos = Player.instance.itmHandle.itmGetFightItems();
        List<string> pveItmosList = new List<string>();
        List<string> pveSuperWeahon = new List<string>();
        // Each fight item goes to exactly one of the two lists, in the order the inventory returns
        // them.
        for(int i = 0; i < pveItmos.Length; i++)
        {
            if(!DataAccessor.instance.shopGetData().datIsShopTypes(pveItmos[i], "SUPERWEAPON") )
            {
                pveItmosList.Add(pveItmos[i]);
            }
            else
            {
                pveSuperWeahon.Add(pveItmos[i]);
            }
        }
        // Example: itemIdx 1 with two ordinary items takes the second one. With only one ordinary
        // item, the slot is deactivated and onInit never runs.
        if (itemIdx < 3)
        {
            if(itemIdx < pveItmosList.Count)
            {
                shopno = pveItmosList[itemIdx];
                itemNo = DataAccessor.instance.shopGetData().datGetItemno(shopno);
                this.onInit();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else if(itemIdx >= 3)
        {

            isWeaponSlot = true;
            // Example: itemIdx 4 maps to superWeaponIdx 1, the second super weapon.
            int superWeaponIdx = itemIdx - 3;
            if(superWeaponIdx< pveSuperWeahon.Count)
            {
                shopno = pveSuperWeahon[itemIdx - 3];
                itemNo = DataAccessor.instance.shopGetData().datGetItemno(shopno);
                Logger.Log("super weapon shono = {0}, itemno = {1}".F(shopno, itemNo), "red");
                this.onInit();
            }
            else
            {
                gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Chooses between the two layout positions from uiPosition; z becomes 0.
    /// </summary>
    void msgSetOperateSimple(bool isSimple)
    {
        if(isSimple)
        {
            mTrans.localPosition = new Vector3(uiPosition[1].x, uiPosition[1].y);
        }
        else
        {
            mTrans.localPosition = new Vector3(uiPosition[0].x, uiPosition[0].y);
        }
    }

    /// <summary>
    /// Runs once from Awake for a filled slot. Weapon slots listen for the weapon cooldown event,
    /// while item slots listen for consumption and inventory updates.
    /// </summary>
    private void onInit()
    {
        Messenger.AddListener<bool>(GameEvents.EVT_BATTLE_OPERATE_SIMPLE.ToString(), msgSetOperateSimple);
        Messenger.AddListener(GameEvents.EVT_BATTLE_PLAYER_DEAD.ToString(), msgPlayerDead);
        if (isWeaponSlot == true)
        {
            Messenger.AddListener<bool>(GameEvents.EVT_WEAPON_CD.ToString(), msgRefreshCD);
        }
        else
        {
            Messenger.AddListener<string, int>(GameEvents.EVT_ITM_CONSUME_ITEM.ToString(), msgItemCuonsume);
            Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), msgItemUpdate);
        }

        // Super weapons use the smaller "buff_bg" frame and other items use "buff_big_bg". The
        // sprite is applied only if the component still exists when the load returns.
        if (DataAccessor.instance.shopGetData().datIsShopTypes(shopno, "SUPERWEAPON"))
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_buff", "buff_bg",
                delegate(Sprite arg1)
            {
                if (cdComponent != null)
                {
                    cdComponent.ResetSprite(arg1);
                }
            });
        }
        else
        {
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_buff", "buff_big_bg", 
                delegate(Sprite arg1)
            {
                if (cdComponent != null)
                {
                    cdComponent.ResetSprite(arg1);
                }
            });
        }

        // Called directly, so cdComponent must be assigned on the prefab.
        cdComponent.disableKeep = true;
        if (isWeaponSlot == false)
        {
            string resbundlename = null;
            string assetname = null;
            DataAccessor.instance.itmGetData().datGetBattleItemIcon(itemNo, out resbundlename, out assetname);
            TankUtils.tkuGetObjectHolderRes<Sprite>(resbundlename, assetname,
                delegate(Sprite arg1)
            {
                if (BuffIcon != null)
                {
                    BuffIcon.sprite = arg1;
                    BuffIcon.enabled = true;
                }
            });
          
            // Fills the count at once; a count of zero hides the slot immediately.
            this.msgItemUpdate();
        }
        else
        {
            string iconBundle = string.Empty;
            string iconName = string.Empty;
            DataAccessor.instance.eqpGetData().eqpGetEquip(itemNo).eqpGetBattleIcon(out iconBundle, out iconName);
            TankUtils.tkuGetObjectHolderRes<Sprite>(iconBundle, iconName,
                delegate(Sprite arg1)
            {
                if (BuffIcon != null)
                {
                    BuffIcon.sprite = arg1;
                    BuffIcon.enabled = true;
                }
                // Outside a rejoined room, the weapon starts in the waiting state. Its first
                // cooldown begins once the round has started, either now or after polling.
                if (RoomCaster.isRebackRoom != true)
                {
                    if (cdComponent != null)
                    {
                        cdComponent.cdEnterWait();
                    }
                    if(Player.instance.roomHandle.isStart == true)
                    {
                        _msgRefreshCD(false, true);
                    }
                    else
                    {
                        StartCoroutine(coWaitBattleRealStart());
                    }
                }
            });
        }

        // Applies the current layout setting once; later changes arrive through the simple-operate
        // event.
        this.msgSetOperateSimple(SettingUtil.isSimpleOperate());
        this.isInit_ = true;
    }

    void onFini()
    {
        if (isInit_)
        {
            Messenger.RemoveListener<bool>(GameEvents.EVT_BATTLE_OPERATE_SIMPLE.ToString(), msgSetOperateSimple);
            Messenger.RemoveListener(GameEvents.EVT_BATTLE_PLAYER_DEAD.ToString(), msgPlayerDead);
            if (isWeaponSlot == true)
            {
                Messenger.RemoveListener<bool>(GameEvents.EVT_WEAPON_CD.ToString(), msgRefreshCD);
            }
            else
            {
                Messenger.RemoveListener<string, int>(GameEvents.EVT_ITM_CONSUME_ITEM.ToString(), msgItemCuonsume);
                Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), msgItemUpdate);
            }
            if (cdComponent != null)
            {
                cdComponent.cdStop(false);
            }
        }
    }

    /// <summary>
    /// Checks the room start flag every half second and then starts the initial super-weapon
    /// cooldown.
    /// </summary>
    IEnumerator coWaitBattleRealStart()
    {
        WaitForSeconds waitFor = new WaitForSeconds(0.5f);
        while(Player.instance.roomHandle.isStart == false)
        {
            yield return waitFor;
        }
        msgBattleRealStart();
    }

    void msgBattleRealStart()
    {
        this._msgRefreshCD(false, true);
    }

    void OnDestroy()
    {
        this.onFini();
    }
    /// <summary>
    /// A weapon slot that is still waiting starts its real cooldown when the player dies. An item
    /// slot drops any running cooldown.
    /// </summary>
    void msgPlayerDead()
    {
        if (isWeaponSlot == true)
        {
            if (m_cdWait == true)
            {
                this.msgRefreshCD(false);
            }
        }
        else
        {
            if (cdComponent != null)
                cdComponent.cdStop(false);
            isCD_ = false;
        }
    }

    /// <summary>
    /// Only a positive consumption of this slot's own item number starts its cooldown.
    /// </summary>
    void msgItemCuonsume(string _itemno, int consumeCount)
    {
        if (itemNo == _itemno && consumeCount > 0)
        {
            this._msgRefreshCD(false);
        }
    }

    void msgItemUpdate()
    {
        int buffcount = Player.instance.itmHandle.itmBattleGetItemCount(itemNo);
        this.refreshItem(buffcount);
    }

    void msgRefreshCD( bool cdWait )
    {
        this._msgRefreshCD(cdWait);
    }
    /// <summary>
    /// A true cdWait only freezes the display in its waiting state. A false cdWait starts a
    /// cooldown, unless one is already running. The duration is in milliseconds and is converted to
    /// seconds for cdPlay.
    /// </summary>
    void _msgRefreshCD(bool cdWait, bool isInit = false)
    {
        if (cdWait == true)
        {
            m_cdWait = true;
            if (cdComponent != null)
            {
                cdComponent.cdEnterWait();
            }
        }
        else
        {
            m_cdWait = false;
            if (isCD_ == true)
            {
                // A running cooldown is kept as is, although m_cdWait has already been cleared.
                return;
            }
            float fcd = 0;
            isCD_ = true;

            if (isWeaponSlot == true)
            {
                if (isInit == true)
                {
                    if (RoomCaster.isRebackRoom == false)
                    {
                        // The config value is scaled by 1000 so the division below restores it.
                        // Example: 20 gives 20000, which plays for 20 s. In a rejoined room, fcd
                        // stays 0.
                        fcd = DataAccessor.instance.configGetData().dtcGetSuperCD() * 1000f;
                    }
                }
                else
                {
                    string _itemno = DataAccessor.instance.shopGetData().datGetItemno(this.shopno);
                    // Later weapon cooldowns use the equipment's own cd. Example: 30000 plays for
                    // 30 s.
                    fcd = DataAccessor.instance.eqpGetData().eqpGetEquip(_itemno).cd;
                } 
            }
            else
            {
                fcd = DataAccessor.instance.itmGetData().datGetItemCD(this.itemNo);
            }
            
            
            cdComponent.cdPlay( fcd / 1000, 0, true, itemCDFinished, 360, true );
        }
    }

    /// <summary>
    /// Called by cdComponent when the countdown ends. It re-enables clicks and may show the
    /// new-user weapon hint.
    /// </summary>
    private void itemCDFinished()
    {
        isCD_ = false;
        if (Player.instance.avatar != null)
        {
            TankAvatar tank = (TankAvatar)Player.instance.avatar;
            // The hint is shown only when the tank's current fire data is not a temporary equip.
            if(tank != null && tank.fireHandle != null && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(tank.fireHandle.m_fireData.equipno)) == false)
            {
                SuperWeaponNotice(true);
            }
        }
    }

    /// <summary>
    /// A count of zero or less hides the whole slot. Larger counts are capped in the label, so 150
    /// shows "99".
    /// </summary>
    private void refreshItem(int buffcount)
    {
        if (buffcount <= 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            BuffIcon.color = Color.white;
            if (buffcount > 99)
            {
                BuffCountText.text = "99";
            }
            else
            {
                BuffCountText.text = buffcount.ToString();
            }
            BuffBtn.enabled = true;
            numbg.enabled = true;
            dd.SetActive(false);
        }
    }

    /// <summary>
    /// Tutorial cleanup happens before the cooldown check, so a tutorial click is cleared even when
    /// use is refused.
    /// </summary>
    public void OnClick()
    {
        SuperWeaponNotice(false);
        if (isTur)
        {
            TurManger.instance.DestoryLastCanvas(true);
            TurManger.instance.disEnableMask();
            TurManger.instance.DestoryNotice();
            TurManger.instance.DestoryNoticeHand();
            isTur = false;
            uieffectObj.SetActive(false);
        }
        if (isCD_)
        {
            Messenger.Broadcast<string, string>(GameEvents.EVT_ITM_CONSUME_ITEM_NOTICE.ToString(), this.itemNo, Localization.Get("ui_battle_notice_cooldown", false), false);
            return;
        }

        HelperUtils.hlpPlyButtonSound();
        if (Player.instance.avatar.isDead == false)
        {
            // Types outside ITM_TYPE_EQUIPS are consumables sent as item-use requests. The rest go
            // through the weapon request.
            if(ClientConfig.ITM_TYPE_EQUIPS.Contains(HelperUtils.hlpGetItemType(itemNo)) == false)
            {
                Item _itemdata = Player.instance.itmHandle.itmGetItem(itemNo);
                if (_itemdata != null)
                {
                    bool isFixed = false;
                    Vector3 position = Vector3.zero;
                    ItemInfo itemInfo = DataAccessor.instance.itmGetData().datGetItem(_itemdata.itemno);
                    if (!string.IsNullOrEmpty(itemInfo.clientusetype))
                    {
                        switch (itemInfo.clientusetype)
                        {
                            // Fixed turret items are placed at the avatar's last position plus the
                            // item offset, turned by the turret rotation. Without a turret
                            // transform, the position stays zero.
                            case "fixed":  //固定炮台
                                    isFixed = true;
                                    TankAvatar av = (TankAvatar) Player.instance.avatar;
                                    Transform target = av.getTurretTransform();
                                    if (target != null)
                                    {
                                        position = Player.instance.avatar.lastPosition + target.rotation * itemInfo.clientusetPosition;
                                    }
                                    break;
                        }
                    }
                    Player.instance.roomHandle.sevRoomUseItemRequest(_itemdata.id, _itemdata.itemno, isFixed, position);
                }
                else
                {
                    Messenger.Broadcast<string, string>(GameEvents.EVT_ITM_CONSUME_ITEM_NOTICE.ToString(), this.itemNo, Localization.Get("ui_item_count_not_enough", false), false);
                }
            }

            else
            {
                // No request while the weapon waits for its cooldown to start.
                if (m_cdWait == false)
                {
                    Player.instance.roomHandle.sevRoomUseWeaponRequest(itemNo);
                }
            }
        }
    }

    //新用户流程， 炸弹引导
    public void SuperWeaponNotice(bool isShow)
    {
        // Acts only for players at or below the new-user protection level and only when this
        // slot's item is a temporary equip. Showing broadcasts the hint unless the room is over;
        // hiding switches off uieffectObj.
        bool isNewUser = (Player.instance.user.lv <= DataAccessor.instance.configGetData().dtcGetCNewUserProtectLv());
        if (isNewUser == true && HelperUtils.hlpIsTempEquip(HelperUtils.hlpObjectToInt(itemNo)) == true)
        {
            if (isShow == true)
            {
                if (Player.instance.roomHandle.roomState != RoomCaster.RoomState.OVER)
                {
                    Messenger.Broadcast<PVPPanelItem, string>(GameEvents.EVT_BATTLE_NEW_USER_NOTICE.ToString(), this, "SuperWeapon");
                }
            }
            else
            {
                uieffectObj.SetActive(false);
            }
        }
    }

}
