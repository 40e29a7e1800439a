/*
 * Shows the star-up screen for one equip: star rows for its maximum, current and next star, the
 * items and money the next step costs, and the property changes it brings. open reads the Equip
 * from the window parameters, looks up its EquipInfo and maximum star, then fills every part.
 * While the window is open, item and equip update events redraw parts of it, and close drops those
 * listeners. _refreshNeedItemUI leaves LimitStatupMsg set when a needed item is short or the equip
 * is at its maximum. StarUpButton sends the request only while that message is null or empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using com.yd.server.app.crazytank.protocol;

public class StarUpWindow : Window
{
    /* This window is for star up equip */
    #region Public Members

    public Image[]      equipStarIconsLst;
    public Image[]      equipStarIconsNxt;
    public ItemPanel    NeedItems;
    public Image        MoneyIcon;
    public Text         MoneyCoutText;
    public Button       StarUpBtn;
    public GameObject   ItemLimitTextObj;
    public ItemPanel    PropertyItemPanel;
    public Image[]      equipMaxStarIcons;
    #endregion

    #region Private Members

    /// <summary>
    /// Rows for the need-item panel; cleared and rebuilt on each _refreshNeedItemUI call, so it
    /// never holds entries from an earlier star.
    /// </summary>
    private List<StarUpItemInfo>           itemDatas = new List<StarUpItemInfo>();
    private Equip                          curEquip;
    /// <summary>
    /// Highest star of this equip type, parsed from its data entry in open; star counts are
    /// 1-based, so curEquip.star - 1 indexes the per-star tables.
    /// </summary>
    private int                            maxStar;
    private EquipInfo                      curEquipInfo;
    
    /// <summary>
    /// Reason the star-up is blocked, or null when it may go ahead; StarUpButton shows it in an
    /// inform window instead of sending the request.
    /// </summary>
    private string                         LimitStatupMsg;

    /// <summary>
    /// Property keys in display order; refreshPropertys passes each to
    /// HelperUtils.hlpGetTankProperty and also compares three of them by value, so renaming a key
    /// changes how its value is converted.
    /// </summary>
    private List<string>    propertyMaps = new List<string>
    {
        "ui_property_arm",
        "ui_property_dps",
        "ui_property_hp",
        "ui_property_maxspeed",
        "ui_property_range",
        "ui_property_firerate",
        "ui_property_chassisrotation",
        "ui_property_turretrotation"
    };
    #endregion


    #region Window Implemention

    public override void open(IDictionary windowParams)
    {
        // Listeners are added before any field is set; an item update redraws only the needed
        // items, while an equip update goes to _equipUpdate.
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), _refreshNeedItemUI);
        Messenger.AddListener(GameEvents.EVT_EQP_UPDATE.ToString(), _equipUpdate);

        base.open(windowParams);
        // The caller must put the Equip under the key "Equip", since the next lines read
        // curEquip.equipno straight away.
        curEquip = (Equip)windowParams["Equip"];
        maxStar = HelperUtils.hlpObjectToInt(DataAccessor.instance.eqpGetData().eqpGetEquip(curEquip.equipno).maxstar);
        curEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(curEquip.equipno);

        //current
        int curStarCount = maxStar % 5 > 0 ? maxStar % 5 : 5;
        // Stars come in groups of five that share one icon set, so the lit count is the remainder,
        // with a full group shown as five: maxStar 7 lights 2 moon icons, and maxStar 10 lights
        // all 5.
        starComeOut(curStarCount, maxStar, equipMaxStarIcons);

        // refresh star count
        _refreshStarCountUI();
        // refresh need item
        _refreshNeedItemUI();
        // refresh startup button
        _refreshButtonUI();
        // refresh property
        refreshPropertys();
    }
    /// <summary>
    /// Removes the listeners added in open; base.close is always given false, so this window closes
    /// without the tween whatever playTween says.
    /// </summary>
    public override void close(bool playTween = true)
    {
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), _refreshNeedItemUI);
        Messenger.RemoveListener(GameEvents.EVT_EQP_UPDATE.ToString(), _equipUpdate);
        base.close(false);
    }


    #endregion

    #region universal
    /// <summary>
    /// Draws the current star row and the next one, with the next capped at maxStar; e.g. star 5 of
    /// 10 shows five lit stars, then one lit moon because 6 % 5 = 1. At the maximum, neither row is
    /// changed.
    /// </summary>
    private void _refreshStarCountUI()
    {
        if (maxStar > curEquip.star)
        {
            int starCount = curEquip.star % 5 > 0 ? curEquip.star % 5 : 5;
            //current
            starComeOut(starCount, curEquip.star, equipStarIconsLst);
            //next
            int curstarCount = Mathf.Min(curEquip.star + 1, maxStar);
            starCount = curstarCount % 5 > 0 ? curstarCount % 5 : 5;
            starComeOut(starCount, curstarCount, equipStarIconsNxt);
           
        }
        else
        {
        }
        

    }

    private void _refreshNeedItemUI()
    {
        itemDatas.Clear();
        // Resetting the message first means a star-up that was blocked becomes allowed once the
        // player has gained the missing items.
        LimitStatupMsg=null;

        if (curEquip.star < maxStar)
        {
            // The cost of going up from star n sits at index n - 1 of starConsumes.
            StarConsumeInfo starConsumeInfo = curEquipInfo.starConsumes[curEquip.star - 1];

            foreach (KeyValuePair<string, int> itemkeyValue in starConsumeInfo.starUpItemMaps)
            {
                // An item the player does not hold counts as zero owned.
                int ownTotal = 0;
                if (Player.instance.itmHandle.itmGetItem(itemkeyValue.Key) != null)
                {
                    ownTotal = Player.instance.itmHandle.itmGetItem(itemkeyValue.Key).total;
                }
                // Any one short item blocks the star-up, but every row is still built, so the
                // panel shows each requirement with its owned and needed counts.
                if (ownTotal < itemkeyValue.Value)
                {
                    LimitStatupMsg = Localization.Get("ui_starup_limitmsg_item");
                }
                itemDatas.Add(new StarUpItemInfo(DataAccessor.instance.itmGetData().datGetItemIcon(itemkeyValue.Key), ownTotal, itemkeyValue.Value));
            }
            NeedItems.itpRefreshItem(itemDatas, "Prefab/UI/Panel/StarUpItem");
        }
        else
        {
            // At the maximum star the need-item panel is not refreshed, and the max message takes
            // over.
            LimitStatupMsg = Localization.Get("ui_starup_limitmsg_max");
        }

    }

    private void _refreshButtonUI()
    {
        // The money cost of the next star, read from starUps at the same star - 1 index; the key
        // names the currency and the value gives the amount.
        KeyValuePair<string, long> curMoneyMap = curEquipInfo.starUps[curEquip.star - 1].starUpMoneyMap;
        string curMoneyIconname = null;
        // Only "dollar" and "crystal" map to icons; any other key leaves the icon name null.
        switch (curMoneyMap.Key)
        {
            case "dollar":
                curMoneyIconname = "ui_coin";
                break;
            case "crystal":
                curMoneyIconname = "ui_jewe";
                break;
            default:
                break;
        }

        // The icon stays hidden until the sprite loader calls back, so the previous currency icon
        // is not shown while the new one loads.
        MoneyIcon.enabled = false;
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", curMoneyIconname, (Sprite arg1) =>
        {
            MoneyIcon.sprite = arg1;
            MoneyIcon.enabled = true;
        }, false);
        
        MoneyCoutText.text = curMoneyMap.Value.ToString();
        
        

    }
   
    /// <summary>
    /// Sets the first outCount icons to the lit sprite of the tier for starCount and the rest to
    /// that tier's "_off" sprite; with outCount 3 on five icons, icons 1 to 3 are lit and 4 and 5
    /// are off. The off pass is skipped when outCount is 5, and the lit pass when outCount is 0.
    /// </summary>
    private void starComeOut(int outCount, int starCount, Image[] starIcons)
    {
        if (outCount > 0)
        {
            Sprite curStarSprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/", getStarIcon(starCount));
            for (int i = 1; i <= starIcons.Length; i++)
            {
                if (i <= outCount)
                {
                    starIcons[i - 1].sprite = curStarSprite;
                }
            }
        }

        if (outCount != 5)
        {
            Sprite curStarSprite = TankUtils.tkuGetLocalObjectHolderRes<Sprite>("UI/Icon/icon_star/", getStarIcon(starCount) + "_off");
            for (int i = 1; i <= starIcons.Length; i++)
            {
                if (i > outCount)
                {
                    starIcons[i - 1].sprite = curStarSprite;
                }
            }
        }

    }

    /// <summary>
    /// Maps a star count to its icon tier: 1 to 5 gives "ui_star", 6 to 10 "ui_moon", 11 to 15
    /// "ui_sun"; any other count, including 0, gives null.
    /// </summary>
    private string getStarIcon(int starCount)
    {
        string curStarSprite = null;
        if (starCount > 0 && starCount <= 5)
        {
            curStarSprite = "ui_star";
        }
        if (starCount > 5 && starCount <= 10)
        {
            curStarSprite = "ui_moon";
        }
        if (starCount > 10 && starCount <= 15)
        {
            curStarSprite = "ui_sun";
        }
        return curStarSprite;
    }

    #endregion

    #region informHandler
    private void _equipUpdate()
    {
        // Re-reads the equip from the player's equip store so the star rows, price and properties
        // use its updated star.
        curEquip = Player.instance.eqcHandle.eqcGetEquip(curEquip.equipno);
        _refreshStarCountUI();
        _refreshButtonUI();
        refreshPropertys();

    }
    #endregion

    #region BtnClickHandler

    public void StarUpButton()
    {


        // An empty message is treated the same as null, so only a non-empty reason blocks the
        // star-up.
        if (LimitStatupMsg == null || LimitStatupMsg == string.Empty)
        {
            // Charges the same cost entry that _refreshButtonUI displays.
            KeyValuePair<string, long> curMoneyMap = curEquipInfo.starUps[curEquip.star - 1].starUpMoneyMap;
            switch (curMoneyMap.Key)
            {
                case "dollar":
                    // The request is sent only from the callback of the coin check, and the window
                    // closes right after; a currency key other than the two cases does nothing.
                    HelperUtils.hlpBuyCoinLimit(curMoneyMap.Value, () =>
                    {
                        Player.instance.eqcHandle.eqphEquipStarUpRequest(curEquip.id);
                        CloseBtn();
                    }
               );
                    break;
                case "crystal":
                    HelperUtils.hlpBuyDDLimit(curMoneyMap.Value, () =>
                {
                    Player.instance.eqcHandle.eqphEquipStarUpRequest(curEquip.id);
                    CloseBtn();
                }
                );
                    break;
                default:
                    break;
            }
        }
        else
        {//升星条件不足
            HelperUtils.hlpPlyButtonSound();

            // Shows the block reason with a confirm label and no callback.
            UIManager.UIMShowInformWindow(LimitStatupMsg,
                                                     Localization.Get("ui_makesure"),
                                                     null);
        }
    }
    public void CloseBtn()
    {
        HelperUtils.hlpPlyButtonSound();
        // Closes only when the top UI object is named "StarUpWindow"; the window-name close event
        // is broadcast before the window is closed.
        GameObject curVisUIObj = UIManager.UIMGetCurrentTopUI(true);
        if (curVisUIObj != null && curVisUIObj.name == "StarUpWindow")
        {
            Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_CLOSE.ToString(), "StarUpWindow");
            UIManager.UIMCloseWindow(windowName);
        }
    }
    #endregion

    #region equip Upgrade
       /// <summary>
       /// For each property key, reads its value at the current star and at the next star (both
       /// capped at the data's maxstar), at star 1, and its global maximum, then sends one line per
       /// property to the panel. Properties whose next-star value is 0 are left out. At the maximum
       /// star the current and next values are equal, so every change is 0.
       /// </summary>
       private void refreshPropertys()
        {
            float valueAfter = 0;//升级后数值
            float valueMax = 0;//此属性最大数值
            float valueBefore = 0;//当前
            float valueOrigin = 0;//基础值


            // This local re-reads the EquipInfo and hides the field of the same name.
            EquipInfo curEquipInfo = DataAccessor.instance.eqpGetData().eqpGetEquip(curEquip.equipno);
            
            List<GaragePropertyLineData> propertyLines = new List<GaragePropertyLineData>();
            for (int i = 0; i < propertyMaps.Count; i++)
            {
                valueBefore = HelperUtils.hlpGetTankProperty(propertyMaps[i], curEquipInfo, Mathf.Min(curEquip.star, HelperUtils.hlpObjectToInt(curEquipInfo.maxstar)));
                valueAfter = HelperUtils.hlpGetTankProperty(propertyMaps[i], curEquipInfo, Mathf.Min(curEquip.star + 1, HelperUtils.hlpObjectToInt(curEquipInfo.maxstar)));

                valueOrigin = HelperUtils.hlpGetTankProperty(propertyMaps[i], curEquipInfo, 1);
                valueMax = HelperUtils.hlpGetTankPropertyMax(propertyMaps[i]);
                if (valueAfter != 0)
                {
                    if (propertyMaps[i] == "ui_property_firerate")
                    {
                        // Fire rate values are rounded to two decimals and then multiplied by the
                        // first oncebullet entry; e.g. 0.333 with oncebullet 3 gives 0.33 × 3 =
                        // 0.99. The maximum is multiplied only when oncebullet is above 0.
                        float onecebullet = HelperUtils.hlpObjectToFloat(curEquipInfo.oncebullet[0]);
                        valueBefore = float.Parse(valueBefore.ToString("f2")) * onecebullet;
                        valueAfter = float.Parse(valueAfter.ToString("f2")) * onecebullet;
                        valueOrigin = float.Parse(valueOrigin.ToString("f2")) * onecebullet;
                        if (onecebullet > 0)
                        {
                            valueMax = float.Parse(valueMax.ToString("f2")) * onecebullet;
                        }
                        else
                        {
                            valueMax = float.Parse(valueMax.ToString("f2"));
                        }
                    }
                    if (propertyMaps[i] == "ui_property_maxspeed")
                    {
                        // Speed is scaled by 36 for display; e.g. 2.5 shows as 90.
                        valueBefore = valueBefore * 36f;
                        valueAfter = valueAfter * 36f;
                        valueOrigin = valueOrigin * 36f;
                        valueMax = valueMax * 36f;
                    }
                    //自动转向-度
                    if (propertyMaps[i] == "ui_property_chassisrotation")
                    {
                        // Multiplying by 1 leaves these values unchanged.
                        valueBefore = valueBefore * 1f;
                        valueAfter = valueAfter * 1f;
                        valueOrigin = valueOrigin * 1f;
                        valueMax = valueMax * 1f;
                    }
                    GaragePropertyLineData lineData = new GaragePropertyLineData();

                    lineData.propertyKey = propertyMaps[i];
                    lineData.originalVal = float.Parse(valueOrigin.ToString("f2"));
                    lineData.newVal = float.Parse(valueBefore.ToString("f2"));
                    // The change is taken from the unrounded values and then rounded; e.g. before
                    // 1.234 and after 1.5 give newVal 1.23 and changeVal 0.27 (0.266 rounded).
                    // maxVal is not rounded.
                    lineData.changeVal = valueAfter - valueBefore;
                    lineData.changeVal = float.Parse(lineData.changeVal.ToString("f2"));
                    lineData.maxVal = valueMax;

                    propertyLines.Add(lineData);
                }
            }


            PropertyItemPanel.itpRefreshItem(propertyLines, "Prefab/UI/Panel/LvUpTankProperty");

        }
        #endregion
}
