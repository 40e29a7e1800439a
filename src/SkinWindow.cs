/*
 * Shows the player's profile header and a list of skin items. open subscribes to skin updates and
 * try events before base.open and UIrefresh, and close unsubscribes them again, so the handlers
 * run only while the window is open. skinUpdate puts the skin in use into skinBg, and skinUpdate2
 * also serves try events, so the background follows whichever skin is being tried. SkinItemRefresh
 * builds the item list with owned skins that are not on sale first, then marks the used skin's
 * item, or else the first item, as tried.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// 皮肤窗体脚本
/// </summary>
public class SkinWindow : Window
{
    //玩家名称
    public Text UserNameLabel;
    //玩家等级
    public Text UserLvCount;
    //玩家区域
    public Image UserLvImg;
    //玩家旗帜
    public Image UserContry;
    //玩家经验条
    public Slider UserExp;
    //临时表示皮肤的不知道用哪个原来图片的选择图
    public Image skinBg;

    //物品列表
    public ItemPanel itemPanel;

    private bool canDestroy = true;

    void Awake()
    {
        //设置窗体层级
        WindowLevel = 15;
    }

    public override void open(IDictionary windowParams)
    {
        //绑定信息更新事件
        Messenger.AddListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        Messenger.AddListener<string>(GameEvents.EVT_TRY_SKIN.ToString(), skinUpdate2);

        base.open(windowParams);
        UIrefresh();
    }

    public override void close(bool playTween)
    {
       
        Messenger.RemoveListener(GameEvents.EVT_SKIN_UPDATE.ToString(), skinUpdate);
        Messenger.RemoveListener<string>(GameEvents.EVT_TRY_SKIN.ToString(), skinUpdate2);
        
        base.close(false);
    }

    /// <summary>
    /// When another window opens over this one, it plays its out or hide animation, disables its
    /// mask and clears canDestroy; ChangeShowEqual and ChangeShowHigh reverse this with the in
    /// animation.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        this.GetComponent<Animator>().Play(AnimatNameOut);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        WindowMask.enabled = false;
        this.GetComponent<Animator>().Play(AnimatNameHid);
    }
    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }
    public override void ChangeShowEqual()
    {
        canDestroy = true;
        WindowMask.enabled = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }
    public override void ChangeShowHigh()
    {
        canDestroy = true;
        WindowMask.enabled = true;
        this.GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }
    public override void justHidden(GameObject WillOpenObj = null)
    {
    }
    public override void justShow()
    { 
    }

    /// <summary>
    /// 关闭按钮事件
    /// </summary>
    public void ReturnBtn()
    {
        HelperUtils.playUISound("ui_close_window");

        UIManager.UIMCloseWindow(this.windowName, true, false);
    }


    /// <summary>
    /// 界面更新函数
    /// </summary>
    public void UIrefresh()
    {
        UserNameLabel.text = Player.instance.plyGetName();
        TankUtils.tkuLoadFlag(Player.instance.user.country, (arg1) =>
        {
            UserContry.sprite = arg1;
        });
        UserLvCount.text = string.Format("<color=#8BD1FFFF>Lv.</color>{0}", Player.instance.user.lv);

        // The bar is exp divided by the exp needed for the current level, so 300 of 1200 gives
        // 0.25; at or above the maximum level the bar is left empty.
        if (Player.instance.user.lv < DataAccessor.instance.configGetData().dtcGetUserMaxLevel())
        {
            UserExp.value = (float)Player.instance.user.exp / DataAccessor.instance.configGetData().dtcGetUserLevelUpExp(Player.instance.user.lv);
        }
        else
        {
            UserExp.value = 0f;
        }
        // The rank is resolved to a military id and then to its record, whose icon is loaded
        // asynchronously.
        string militaryID = DataAccessor.instance.mltGetData().MilitaryIdSelect(Player.instance.user.militaryrank);
        MilitaryInfo m = DataAccessor.instance.mltGetData().MilitaryGet(militaryID);
        TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military",m.militaryIcon, (arg1) => {
            if (UserLvImg == null)
            {
                return;
            }

            UserLvImg.sprite = arg1;
        });
        
        //判断有没有使用中的皮肤，及试用哪个皮肤
        skinUpdate();

        //刷新皮肤物品
        SkinItemRefresh();


    }

    /// <summary>
    /// 皮肤信息发生变化时
    /// </summary>
    public void skinUpdate()
    {
        // With no skin in use, the background is hidden rather than left showing an earlier skin.
        Skin sk = Player.instance.skinHandle.getSkinCurUsing();
        if (sk != null)
        {
            skinUpdate2(sk.skinno);
        }
        else
        {
            skinBg.enabled = false;
        }
    }

    /// <summary>
    /// 皮肤信息发生变化时
    /// </summary>
    /// <param name="skinid"></param>
    public void skinUpdate2(string skinid)
    {
        // Unknown ids are ignored, which leaves the background as it was.
        SkinInfo sinfodata = DataAccessor.instance.skinGetData().skinGet(skinid);
        if (sinfodata != null)
        {
            skinBg.enabled = false;
            TankUtils.tkuGetObjectHolderRes<Sprite>("icon_skin", sinfodata.iconName, (arg1) =>
            {
                if (skinBg == null)
                {
                    return;
                }

                skinBg.sprite = arg1;
                skinBg.enabled = true;
            });
        }
    }

    public void SkinItemRefresh()
    {
        //检查节日礼包
        ActiveFestivalbuyTime afb = Player.instance.activeHandle.getActiveData<ActiveFestivalbuyTime>("festivalbuy_time");

        //商店出售皮肤列表
        List<SkinItem.SkinItemData> temlist = new List<SkinItem.SkinItemData>();
        //用户拥有的皮肤名单优先级较高
        Dictionary<string, ShopItemInfo> skinSellList = DataAccessor.instance.shopGetData().GetSellSkinDic();

        //检查商店中所有出售皮肤
        List<string> needShopSkinids = new List<string>();
        // Shop skins keep the dictionary's enumeration order, filtered by tkuCanShowShopSkin.
        foreach (KeyValuePair<string, ShopItemInfo> item in skinSellList)
        {
            //剔除不应显示的皮肤
            if (TankUtils.tkuCanShowShopSkin(item.Value.shopno))
            {
                needShopSkinids.Add(item.Key);
            }
        }


        //检查用户拥有的皮肤
        List<Skin> userSkinList = new List<Skin>();
        userSkinList.AddRange(Player.instance.skinHandle.GetSkinList());

        //检查用户拥有的皮肤列表
        List<string> userHaveIds = new List<string>();
        if (userSkinList != null && userSkinList.Count > 0)
        {
            // Owned skins that are already in the shop list are skipped, so each appears once at
            // its shop position; of the rest, permanent skins and those with time left are kept
            // and expired ones are dropped.
            for (int i = 0; i < userSkinList.Count; i++)
            {
                //去掉重复的物品
                if (needShopSkinids.Contains(userSkinList[i].skinno))
                {
                    continue;
                }

                int useful = userSkinList[i].lefttime - (int)(Player.instance.plyGetCurSeverTime() / 1000L);
                if (userSkinList[i].lefttime != -1)
                {
                    if (useful > 0)
                    {
                        userHaveIds.Add(userSkinList[i].skinno);
                    }

                }
                else
                {
                    userHaveIds.Add(userSkinList[i].skinno);
                }
            }
            //反转列表
            userHaveIds.Reverse();
        }
        //先使用用户拥有的物品
        userHaveIds.AddRange(needShopSkinids);

        // Example: owned A and B, neither on sale, plus shop C and D give the order B, A, C, D
        // after the reverse and append. Ids without a skin record are skipped, and every entry
        // gets usefulTime -1.
        for (int i = 0; i < userHaveIds.Count; i++)
        {
            SkinInfo sinfodata = DataAccessor.instance.skinGetData().skinGet(userHaveIds[i]);
            if (sinfodata != null)
            {
                temlist.Add(new SkinItem.SkinItemData(sinfodata, -1));
            }
        }

        //刷新皮肤物体列表
        itemPanel.itpRefreshItem(temlist, "Prefab/UI/Panel/SkinItem", () =>
        {
            //默认皮肤使用中
            SkinItem[] aaa = itemPanel.GetComponentsInChildren<SkinItem>();

            // After the panel is built, the item whose skin is in use gets the try marker; if no
            // item's skin is in use, the first item gets it.
            bool isHaveUse = false;
            for (int i = 0; i < aaa.Length; i++)
            {
                Skin sk = Player.instance.skinHandle.getSkin(aaa[i].skinID);
                if (sk != null && sk.used == 1)
                {
                    isHaveUse = true;
                    aaa[i].defautItem();
                    break;
                }
            }
            if (!isHaveUse && aaa.Length > 0)
            {
                aaa[0].defautItem();
            }
        });
    }
}
