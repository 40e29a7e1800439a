/*
 * Pooled shop entry for one piece of tank gear or a consumable, fed a KeyValuePair of index and
 * ShopItemInfo through itemRefresh. It shows the icon, name, discount badge, lock and equipped
 * mark. It redraws itself from the cached pair when gold-cup events fire and updates the badge on
 * discount events. Selecting an entry highlights it, opens the device detail window for listed
 * item types and broadcasts the item number; every entry listens to that broadcast and drops its
 * highlight when another item is chosen. Listeners are added in objEnable and removed in both
 * objDisable and OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class DeviceItem : ObjectCache, IPanelItem
{
    public Image isEquipIconImg;
    public Image equipIconImg;
    public Text equipNameLabel;
    public Text equipNamesuffixLabel;
    public Image lockImage;
    public Image Fg;

    public GameObject DisCountPart;
    public Text DisCountTx;

    public Button thisbutton;

    private string itemNo;
    private Toggle mToggleBtn_;

    /// <summary>
    /// Passed as the last argument when OnClickItem opens the detail window.
    /// </summary>
    public bool openTur;

    private bool isfirstrefresh = true;

    private ShopItemInfo curinfo;

    private int _curUsed = -1;

    /// <summary>
    /// Properties tried in this order by the coating and applique label; the first nonzero one is
    /// shown.
    /// </summary>
    private List<string> propertyMaps = new List<string>() { "ui_property_atk", "ui_property_firerate", "ui_property_hp", "ui_property_maxspeed", };

    /// <summary>
    /// Last value given to itemRefresh, kept so updateAll can redraw with it.
    /// </summary>
    KeyValuePair<int, ShopItemInfo> shopItem = new KeyValuePair<int, ShopItemInfo>();

    /// <summary>
    /// Item number from the most recent selection broadcast, compared by OnReSelectItem.
    /// </summary>
    private string _selectitemno;

    private static Dictionary<string, int> adx;


    private void Awake()
    {
        mTrans = transform;
    }

    public override void objEnable()
    {
        base.objEnable();
        Messenger.AddListener<string>(GameEvents.EVT_EQUIP_PART_SELECT.ToString(), OnUnSelectItem);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), UpdateDisCount);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), UpdateDisCount);
        Messenger.AddListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.AddListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), updateAll);
        Messenger.AddListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), updateAll);
        Messenger.AddListener(GameEvents.EVT_EQUIP_CLOSE.ToString(), _deviceWindowClose);
        mTrans.localScale = Vector3.one;
        // Re-enables clicks that _deviceWindowClose may have turned off before the item was
        // pooled.
        thisbutton.interactable = true;
    }

    public override void objDisable(Transform poolroot)
    {
        StopCoroutine(DelayShow());
        // Clears the highlight so a reused item starts unselected.
        Fg.enabled = false;
        Messenger.RemoveListener<string>(GameEvents.EVT_EQUIP_PART_SELECT.ToString(),OnUnSelectItem);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), UpdateDisCount);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), UpdateDisCount);
        Messenger.RemoveListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_CLOSE.ToString(), _deviceWindowClose);
        // A null itemNo makes updateAll skip while the item is pooled and makes the next
        // itemRefresh reload the icon.
        itemNo = null;
        base.objDisable(poolroot);
    }

    /// <summary>
    /// Also unhooks the listeners here, which covers an item destroyed while still active.
    /// </summary>
    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(GameEvents.EVT_EQUIP_PART_SELECT.ToString(), OnUnSelectItem);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), UpdateDisCount);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), UpdateDisCount);
        Messenger.RemoveListener(GameEvents.EVT_USER_GOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_USER_LGOLDCUP_UPDATE.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_GOLDCUP_OVER.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_TIME_NOTICE_LGOLDCUP_OVER.ToString(), updateAll);
        Messenger.RemoveListener(GameEvents.EVT_EQUIP_CLOSE.ToString(), _deviceWindowClose);
        itemNo = null;
        Logger.Log("OnDestroy------> device item","white");
    }

    void UpdateDisCount()
    {
        if (DisCountPart != null && DisCountTx != null)
        {
            // The badge shows when the player lacks the equip or its time has run out, and the
            // discount value is not 100; a value of 80 shows "20%".
            DisCountPart.SetActive((Player.instance.eqcHandle.eqcGetEquip(itemNo) == null || Player.instance.eqcHandle.eqcGetLeftTime(itemNo) == 0)&&!(HelperUtils.hlpGetDisCount(curinfo.shopno)==100));
            DisCountTx.text = string.Format("{0}%", 100 - HelperUtils.hlpGetDisCount(curinfo.shopno));
        }
    }

    public void itemRefresh(object value)
    {
        shopItem = (KeyValuePair<int, ShopItemInfo>)value;
        equipNameLabel.color = Color.white;
        equipNamesuffixLabel.color = Color.white;
        lockImage.gameObject.SetActive(false);

        // Compared before itemNo is overwritten, so a refresh for the same item keeps the loaded
        // icon and skips the reload.
        bool isicon = itemNo == shopItem.Value.itemNo;

        curinfo = shopItem.Value;

        itemNo = shopItem.Value.itemNo;
        Equip localequip = Player.instance.eqcHandle.eqcGetEquip(itemNo);

        if (DisCountPart != null && DisCountTx != null)
        {
            DisCountPart.SetActive((Player.instance.eqcHandle.eqcGetEquip(itemNo) == null || Player.instance.eqcHandle.eqcGetLeftTime(itemNo) == 0) && !(HelperUtils.hlpGetDisCount(curinfo.shopno) == 100));
            DisCountTx.text = string.Format("{0}%", 100 - HelperUtils.hlpGetDisCount(curinfo.shopno));
        }
       
        string tip;
        object args;

        // A reached purchase limit shows the lock unless the player holds the item with time left.
        if (HelperUtils.isshopbuylimit(curinfo.shopno, out tip, out args))
        {
            if (Player.instance.eqcHandle.eqcGetEquip(curinfo.itemNo) != null
                && Player.instance.eqcHandle.eqcGetLeftTime(curinfo.itemNo) != 0)
            {
                lockImage.gameObject.SetActive(false);
            }
            else
            {
                lockImage.gameObject.SetActive(true);
            }
        }

        // The item type picks the icon source and name text: consumables use item data,
        // accessories use accessory data, and anything else uses equip data.
        switch (HelperUtils.hlpGetItemType(itemNo))
        {
            case "itm_type_in_consume":
            case "itm_type_user_consume":
            case "itm_type_out_consume":
                {
                    DataItem mItemData = DataAccessor.instance.itmGetData();
                    string icon = mItemData.datGetItemIcon(itemNo);
                    if (!isicon)
                    {
                        equipIconImg.enabled = false;
                        // The sprite loads asynchronously; the null check covers the image being
                        // destroyed before it arrives.
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", icon, (Sprite arg1) => {
                            if (equipIconImg == null) return;
                            equipIconImg.sprite = arg1;
                            equipIconImg.enabled = true;
                        });
                        isEquipIconImg.enabled = false;
                    }
                    equipNameLabel.text = Localization.Get(mItemData.datGetItemDesc(itemNo));
                    equipNamesuffixLabel.text = null;
                }
                break;
            case "itm_type_pd_accessory":
                {
                    AccessoryInfo mAccessoryData = DataAccessor.instance.accessoryGetData().accessoryGet(itemNo);
                    if (!isicon)
                    {
                        equipIconImg.enabled = false;
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", mAccessoryData.icon, (Sprite arg1) => {
                            if (equipIconImg == null) return;
                            equipIconImg.sprite = arg1;
                            equipIconImg.enabled = true;
                        });
                        isEquipIconImg.enabled = false;
                    }
                    equipNameLabel.text = Localization.Get(mAccessoryData.desp);
                    equipNamesuffixLabel.text = null;
                }
                break;
            default:
                {
                    DataEquip mEquipData = DataAccessor.instance.eqpGetData();
                    EquipInfo mEquipInfo = mEquipData.eqpGetEquip(shopItem.Value.itemNo);
                    if (!isicon)
                    {
                        equipIconImg.enabled = false;
                        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", mEquipInfo.ckicon, (Sprite arg1) => {
                            if (equipIconImg == null) return;
                            equipIconImg.sprite = arg1;
                            equipIconImg.enabled = true;
                        });
                    }

                    // Coatings and appliques show their description formatted with the first
                    // nonzero property value.
                    if (HelperUtils.hlpGetItemType(itemNo) == "itm_type_coating"
                        || HelperUtils.hlpGetItemType(itemNo) == "itm_type_applique")
                    {
                        ShopItemInfo info = DataAccessor.instance.shopGetData().datGetShopInfo(shopItem.Value.itemNo);
                        string unvalidtime = null;
                        // validTime is in seconds: 172800 gives 2 days and 7200 gives 2 hours
                        // through integer division, while 0 or less reads as forever.
                        if (info.shopPrices[0].validTime > 0)
                        {
                            int time = info.shopPrices[0].validTime;
                            if (time / (24 * 3600) >= 1)
                            {
                                unvalidtime = string.Format(Localization.Get("ui_time_format_d"), time / (24 * 3600));
                            }
                            else
                            {
                                unvalidtime = string.Format(Localization.Get("ui_time_format_h"), time / 3600);
                            }

                        }
                        else
                        {
                            unvalidtime = Localization.Get("ui_forever");
                        }

                        float propertyValue = 0;

                        for (int i = 0; i < propertyMaps.Count; i++)
                        {
                            propertyValue = HelperUtils.hlpGetTankProperty(propertyMaps[i], mEquipInfo, 1);
                            if (propertyValue != 0)
                            {
                                break;
                            }
                        }
					
                        // The property value is divided by 10 and shown with one decimal, so 125
                        // becomes "12.5%" inside the description format.
                        equipNameLabel.text = string.Format(Localization.Get(mEquipInfo.desp),
                           string.Format("{0}%", (propertyValue / 10f).ToString("f1")));
                        equipNamesuffixLabel.text = null;
                    }
                    else
                    {
                        equipNameLabel.text = Localization.Get(mEquipInfo.desp);

                        if (!string.IsNullOrEmpty(mEquipInfo.despsuffix))
                        {
                            equipNamesuffixLabel.text = null;
                        }
                        else
                        {
                            equipNamesuffixLabel.text = null;
                        }
                    }

                    // The equipped mark shows only for an owned equip whose used value is 1.
                    isEquipIconImg.enabled = (localequip == null || localequip.used != 1) ? false : true;

                }
                break;
        }
    }

    void updateAll()
    {
        // Skips items that are pooled or were never refreshed, since their itemNo is null.
        if (itemNo != null)
        {
            itemRefresh(shopItem);
        }
    }

    public void OnSelectItem()
    {
        OnClickItem();

        // Waits until the end of the frame, then asks a parent to scroll to this item's anchored
        // x.
        StartCoroutine(DelayShow());
    }

    public void OnUnSelectItem(string selectitemno)
    {
        _selectitemno = selectitemno;

        // Unity null check: an item that has been destroyed but is still in the listener list
        // returns here.
        if (this == null)
        {
            return;
        }

        // The item's own broadcasts carry its itemNo, so the selected item keeps its highlight
        // while the others clear theirs.
        if (itemNo != selectitemno && Fg.enabled)
        {
            Fg.enabled = false;

            equipNameLabel.color = Color.white;
            equipNamesuffixLabel.color = Color.white;
        }
    }

    /// <summary>
    /// Runs on the equip-close event and blocks further clicks until objEnable runs.
    /// </summary>
    void _deviceWindowClose()
    {
        thisbutton.interactable = false;
    }

    public void OnReSelectItem()
    {
        // Re-selects only when a different item was the last one broadcast.
        if (_selectitemno != itemNo)
        {
            OnClickItem();
        }
    }

    IEnumerator DelayShow()
    {
        yield return new WaitForEndOfFrame();
        SendMessageUpwards("UpdateScrollRectPosition", ((RectTransform)mTrans).anchoredPosition.x);
    }

    public void ClickPlaySound()
    {
        HelperUtils.playUISound("ui_select_tank");
    }

    public void OnClickItem()
    {
        // The highlight frame is turned on before the null check, so an item with no itemNo still
        // shows it.
        Fg.enabled = true;

        if (itemNo == null) return;
     
        // Highlight text colour, RGB 250, 237, 110.
        equipNameLabel.color = new Color(250 / 255f, 237 / 255f, 110 / 255f);
        equipNamesuffixLabel.color = new Color(250 / 255f, 237 / 255f, 110 / 255f);
        isfirstrefresh = false;

        switch (HelperUtils.hlpGetItemType(itemNo))
        {
            case "itm_type_pd_chassis":
            case "itm_type_pd_turret":
            case "itm_type_coating":
            case "itm_type_applique":
            case "itm_type_in_consume":
            case "itm_type_user_consume":
            case "itm_type_out_consume":
            case "itm_type_pd_accessory":
                {
                    // Opens the detail window with this item's number and shop number; types
                    // outside this list open nothing but are still broadcast.
                    UIManager.UIMShowWindow("DeviceBodyWindow", new Dictionary<string, string>() { { "equipno", itemNo }, { "shopno", curinfo.shopno } }, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 2, null, null, true, openTur);
                }
                break;
            default:
                break;
        }

        // Tells every active item, this one included, which item is now selected.
        Messenger.Broadcast(GameEvents.EVT_EQUIP_PART_SELECT.ToString(), itemNo);

    }
}
