/*
 * Shop window with four tabs: two IAP lists filtered by client type ("dd" and "dollar"), a
 * limited-time item list and a consumable shop list, all drawn into one ItemPanel. open subscribes
 * RechargeLimitUpdate to seven game events, requests IAP data for the current country and picks
 * the first tab through ChangeTip. close removes the same seven listeners, so the two lists must
 * stay in step. ChangeTip restyles the tab buttons and rebuilds the list only when the tab name
 * changes, while RechargeLimitUpdate rebuilds the current tab's list in place whenever one of
 * those events fires.
 */
using static ActiveCaster;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RechargeWindow : Window
{
    /// <summary>
    /// Shared list view; every tab replaces its contents with rows built from its own prefab.
    /// </summary>
    public ItemPanel ItemPanelObj;
    public ScrollRect CurScrollRect;
    /// <summary>
    /// Tab buttons 1 to 4 belong to "Recharge2", "Recharge", "LIMIT" and "CONSUME"; ChangeTip gives
    /// the selected one TopTipFg and the others TopTipBg.
    /// </summary>
    public Image TopTipIcon1;
    public Image TopTipIcon2;
    public Image TopTipIcon3;
	public Image TopTipIcon4;
    public Sprite TopTipBg;
    public Sprite TopTipFg;
    /// <summary>
    /// Matching labels: black on the selected tab, white on the others.
    /// </summary>
    public Text TopTipText1;
    public Text TopTipText2;
    public Text TopTipText3;
	public Text TopTipText4;
    /// <summary>
    /// Shown for both IAP tabs and for LIMIT, hidden for CONSUME; the IAP tabs clear its text and
    /// LIMIT fills it with a localized note.
    /// </summary>
    public Text refreshBottomText;

    /// <summary>
    /// Cleared while another window hides this one, and set back when this window shows again.
    /// </summary>
    private bool canDestroy = true;
    private bool isplaysoundtip = true;
	
    /// <summary>
    /// Tab currently shown, and the one RechargeLimitUpdate rebuilds; it starts empty so the first
    /// ChangeTip call always passes the change check.
    /// </summary>
    private string curTipname = string.Empty; 
	
    /// <summary>
    /// One IAP row: the product, the buys left (-1 when the product is not in the limited list),
    /// and the recharge-back and reward maps from the Lua wrappers.
    /// </summary>
    public struct RechargeData
    {
        public IapInfo IapData;
        public int BuyLimitCount;
        public Dictionary<string, actionbackinfo> rechargeBackMap;
        public Dictionary<string, ActiveRechargeInfo> rechargeRewardMap;
    }

    #region system override

    void Awake()
    {
        WindowLevel = 25;
    }

	public override void open(System.Collections.IDictionary windowParams)
    {
        // All seven events trigger the same rebuild; each line here has a matching RemoveListener
        // in close.
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_LIMIT.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER.ToString(), RechargeLimitUpdate);
        Messenger.AddListener(GameEvents.EVT_ITM_UPDATE.ToString(), RechargeLimitUpdate);
        base.open(windowParams);
        // request iap datas  
        ChannelManager.requestIAPData(GameManager.instance.getCurCountry());

        isplaysoundtip = false;

        // Opening with no params or neither a "tip" nor a "tabKey" key defaults to "Recharge2", while
        // update defaults to "Recharge".
        if (windowParams != null)
        {
            // An explicit "tip" names the tab directly; a "tabKey" of "dd" picks "Recharge" and
            // any other value picks "Recharge2". ChangeTip runs after base.open, and it returns
            // early while the window state is CLOSE.
            if (windowParams.Contains("tip"))
                ChangeTip((string)windowParams["tip"]);
            else if (windowParams.Contains("tabKey"))
                ChangeTip((string)windowParams["tabKey"] == "dd" ? "Recharge" : "Recharge2");
            else
                ChangeTip("Recharge2");
        }
        else
        {
            ChangeTip("Recharge2");
        }
        // Writes this PlayerPrefs flag every time the window opens.
        PlayerPrefs.SetInt("shopdiscountactive" , 1);
    }

    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        // Another window is opening over this one, so the hide animation plays; ChangeShowEqual
        // and ChangeShowHigh reverse both steps.
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    public override void ChangeShowEqual()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
        canDestroy = true;
    }

    public override void ChangeShowHigh()
    {
        GetComponent<Animator>().Play(AnimatNameIn);
        canDestroy = true;
    }

    public override void noChangeShow()
    {
    }

    public override void update(System.Collections.IDictionary windowParams)
    {
        // Unlike open, there is no null check here, so windowParams must not be null. A tip equal
        // to the current tab does nothing, because ChangeTip skips same-name calls.
        if (windowParams.Contains("tip"))
            ChangeTip((string)windowParams["tip"]);
        else if (windowParams.Contains("tabKey"))
            ChangeTip((string)windowParams["tabKey"] == "dd" ? "Recharge" : "Recharge2");
        else
            ChangeTip("Recharge");

        base.update(windowParams);
    }

    public override void close(bool playTween)
    {
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_LIMIT.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_START.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_RECHARGEBACK_OVER.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ACTIVE_UPDATE_DISCOUNPACKTOVER.ToString(), RechargeLimitUpdate);
        Messenger.RemoveListener(GameEvents.EVT_ITM_UPDATE.ToString(), RechargeLimitUpdate);
        // ZOOM is set each time just before the base close, whatever tween the window used before.
        WindowTween = TweenType.ZOOM;
        base.close(playTween);
    }

    #endregion

    #region refresh

    /// <summary>
    /// Rebuilds the current tab's list without touching tab styling or scroll position; an empty or
    /// unknown curTipname does nothing.
    /// </summary>
    private void RechargeLimitUpdate()
    {
        switch (curTipname)
        {
            case "Recharge":
                refreshBottomText.gameObject.SetActive(true);
                _refreshRecharge();
                break;
            case "Recharge2":
                refreshBottomText.gameObject.SetActive(true);
                _refreshRecharge2();
                break;
            case "LIMIT":
                refreshBottomText.gameObject.SetActive(true);
                _refreshLimit();
                break;
            case "CONSUME":
                refreshBottomText.gameObject.SetActive(false);
                _refreshConsume();
                break;
            default:
                break;
        }
    }

    public void ChangeTip(string tipName)
    {
        // Once the window is closed, late calls can neither restyle nor rebuild it.
        if (state == WindowState.CLOSE)
        {
            return;
        }

        // Only a real tab change resets the scroll, restyles the tabs and rebuilds the list.
        // Repeated calls with the same name do nothing; event-driven rebuilds go through
        // RechargeLimitUpdate instead.
        if (curTipname != tipName)
        {
            CurScrollRect.horizontalNormalizedPosition = 0;
            switch (tipName)
            {
                case "Recharge":
                    TopTipIcon1.sprite = TopTipBg;
                    TopTipIcon2.sprite = TopTipFg;
                    TopTipIcon3.sprite = TopTipBg;
                    TopTipIcon4.sprite = TopTipBg;
                    TopTipText1.color = Color.white;
                    TopTipText2.color = Color.black;
                    TopTipText3.color = Color.white;
					TopTipText4.color = Color.white;
                    refreshBottomText.gameObject.SetActive(true);
                    _refreshRecharge();

                    break;
                case "Recharge2":
                    TopTipIcon1.sprite = TopTipFg;
                    TopTipIcon2.sprite = TopTipBg;
                    TopTipIcon3.sprite = TopTipBg;
                    TopTipIcon4.sprite = TopTipBg;
                    TopTipText1.color = Color.black;
                    TopTipText2.color = Color.white;
                    TopTipText3.color = Color.white;
					TopTipText4.color = Color.white;
                    refreshBottomText.gameObject.SetActive(true);
                    _refreshRecharge2();

                    break;
                case "LIMIT":
                    TopTipIcon1.sprite = TopTipBg;
                    TopTipIcon2.sprite = TopTipBg;
                    TopTipIcon3.sprite = TopTipFg;
                    TopTipIcon4.sprite = TopTipBg;
                    TopTipText1.color = Color.white;
                    TopTipText2.color = Color.white;
                    TopTipText3.color = Color.black;
					TopTipText4.color = Color.white;
                    refreshBottomText.gameObject.SetActive(true);
                    _refreshLimit();

                    break;
                case "CONSUME":
                    TopTipIcon1.sprite = TopTipBg;
                    TopTipIcon2.sprite = TopTipBg;
                    TopTipIcon3.sprite = TopTipBg;
                    TopTipIcon4.sprite = TopTipFg;
                    TopTipText1.color = Color.white;
                    TopTipText2.color = Color.white;
                    TopTipText3.color = Color.white;
					TopTipText4.color = Color.black;
                    refreshBottomText.gameObject.SetActive(false);
                    _refreshConsume();

                    break;
                // An unknown name leaves the buttons and list as they were, yet it is still stored
                // below, after which RechargeLimitUpdate rebuilds nothing.
                default:
                    break;
            }
            curTipname = tipName;
        }
    }

    /// <summary>
    /// Asks the Lua function ActiveCaster.IsRechargeShowActiveItem, passing the IAP id, whether an
    /// active IAP entry should be listed.
    /// </summary>
    bool _isShowActiveItem(string iapno)
    {
       return LuaFramework.Util.CallMethodPRet<bool>("ActiveCaster.IsRechargeShowActiveItem", iapno);
    }
        
    void _uirefresh(object datas , bool isrechange2 = false)
    {
        // A List of RechargeData implements IList, which is the form itpRefreshItem receives.
        System.Collections.IList infolist = (System.Collections.IList)datas;

        if (ItemPanelObj != null)
        {
            // Every IAP row uses the RechargeItemShop prefab; LIMIT and CONSUME use ShopItem
            // instead.
            string itemprefab = "Prefab/UI/Panel/RechargeItemShop";
            ItemPanelObj.itpRefreshItem(infolist, itemprefab); 
        }
    }

    /// <summary>
    /// Builds the "Recharge" rows from every IAP entry whose client type is "dd".
    /// </summary>
    void _refreshRecharge()
    {
        // The IAP tabs show no footer text.
        refreshBottomText.text = null;
        var iapList = DataAccessor.instance.iapGetData().getAllDatas();
        List<RechargeData> datas = new List<RechargeData>();

        var rechargebackmap = ActiveLuaWrapper.actGetRechargeBackList(); 
        var rechargeRewardInfos = ActiveLuaWrapper.actGetRechargeRewardInfos();

        for (int i = 0; i < iapList.Count; i++)
        {
            if (iapList[i].IapClientType == "dd")
            {
                RechargeData data = new RechargeData();
                data.IapData = iapList[i];
                data.BuyLimitCount = -1;
                // Every row references the same two dictionary instances.
                data.rechargeBackMap = rechargebackmap;
                data.rechargeRewardMap = rechargeRewardInfos;

                // Entries that have an item number and are marked active are skipped when the Lua
                // check says not to show them; entries with no item number, or inactive ones, are
                // never skipped here.
                if (iapList[i].IapItemno != null && DataAccessor.instance.iapGetData().getIapIsactive(iapList[i].IapId) && !_isShowActiveItem(iapList[i].IapId))
                {
                    continue;
                }
            
                // A limited product is listed only if a limit-count entry with the same item id
                // still has buys left. For example, leftcount 2 gives BuyLimitCount 2, while
                // leftcount 0 or no entry drops the product.
                if (DataAccessor.instance.activeGetData().getActLimitIds().Contains(iapList[i].IapId))
                {
                    var LimitCountMaps = Player.instance.activeHandle.GetLimitCountMaps;
                    var key = new string[LimitCountMaps.Count];
                    // The keys are copied into an array and each entry is looked up by key; the
                    // first matching entry with a positive count wins.
                    LimitCountMaps.Keys.CopyTo(key, 0);
                    for (int j = 0; j < key.Length; j++)
                    {
                        if (Player.instance.activeHandle.GetLimitCountMaps[key[j]].itemid == iapList[i].IapId)
                        {
                            if (Player.instance.activeHandle.GetLimitCountMaps[key[j]].leftcount > 0)
                            {
                                data.BuyLimitCount = Player.instance.activeHandle.GetLimitCountMaps[key[j]].leftcount;
                                datas.Add(data);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Products outside the limit list are always added, with BuyLimitCount -1.
                    datas.Add(data);
                }
            }
        }
        _uirefresh(datas);
    }

    /// <summary>
    /// Same filtering as _refreshRecharge, applied to entries whose client type is "dollar".
    /// </summary>
    void _refreshRecharge2()
    {
        refreshBottomText.text = null;
        var iapList = DataAccessor.instance.iapGetData().getAllDatas();
        List<RechargeData> datas = new List<RechargeData>();

        Dictionary<string, actionbackinfo> rechargebackmap = ActiveLuaWrapper.actGetRechargeBackList(); 
        Dictionary<string, ActiveRechargeInfo> rechargeRewardInfos = ActiveLuaWrapper.actGetRechargeRewardInfos();

        for (int i = 0; i < iapList.Count; i++)
        {
            if (iapList[i].IapClientType == "dollar")
            {
                RechargeData data = new RechargeData();
                data.IapData = iapList[i];
                data.BuyLimitCount = -1;
                data.rechargeBackMap = rechargebackmap;
                data.rechargeRewardMap = rechargeRewardInfos;

                if (iapList[i].IapItemno != null && DataAccessor.instance.iapGetData().getIapIsactive(iapList[i].IapId) && !_isShowActiveItem(iapList[i].IapId))
                {
                    continue;
                }

                if (DataAccessor.instance.activeGetData().getActLimitIds().Contains(iapList[i].IapId))
                {
                    var LimitCountMaps = Player.instance.activeHandle.GetLimitCountMaps;
                    var key = new string[LimitCountMaps.Count];
                    LimitCountMaps.Keys.CopyTo(key, 0);
                    for (int j = 0; j < key.Length; j++)
                    {
                        if (Player.instance.activeHandle.GetLimitCountMaps[key[j]].itemid == iapList[i].IapId)
                        {
                            if (Player.instance.activeHandle.GetLimitCountMaps[key[j]].leftcount > 0)
                            {
                                data.BuyLimitCount = Player.instance.activeHandle.GetLimitCountMaps[key[j]].leftcount;
                                datas.Add(data);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    datas.Add(data);
                }
            }
        }
        _uirefresh(datas);
    }


    void _refreshLimit()
    {
        // Only this tab fills the footer, with a localized description.
        refreshBottomText.text = Localization.Get("ui_shop_limittime_des");
        toggleLimitItem();
    }

    /// <summary>
    /// Lists limited-time items from the Lua-side dictionary, keyed by limit id, that still
    /// qualify.
    /// </summary>
    public void toggleLimitItem()
    {
        Dictionary<string, int> LimitItemDic = ActiveLuaWrapper.actGetLimitItemDic();
        List<ShopItemData> limitItems = new List<ShopItemData>();
        foreach(KeyValuePair<string, int> item in LimitItemDic)
        {
            int discount = DataAccessor.instance.limititemGetData().datGetItemDiscount(item.Key);
            int num = DataAccessor.instance.limititemGetData().datGetItemNum(item.Key);
            int type = DataAccessor.instance.limititemGetData().datGetItemRandom(item.Key);
            bool ishot = DataAccessor.instance.limititemGetData().datGetItemHot(item.Key);
            string limitno = DataAccessor.instance.limititemGetData().datGetItemNo(item.Key);

            // An item is kept only if its datGetItemRandom value is non-zero and its dictionary
            // value is below the table's datGetItemNum. With num 5, a value of 3 is listed and a
            // value of 5 is not.
            if (type != 0 &&
                item.Value < DataAccessor.instance.limititemGetData().datGetItemNum(item.Key))
                limitItems.Add(new ShopItemData(null,item.Key , item.Value, discount, ishot));
        }
        // Sorted ascending by itemOrder from the limit table; List.Sort is not stable, so items
        // with equal order may appear in any order.
        limitItems.Sort(delegate(ShopItemData x, ShopItemData y)
        {
            int xidx = DataAccessor.instance.limititemGetData().datGetLimitInfo(x.limitId).itemOrder;
            int yidx = DataAccessor.instance.limititemGetData().datGetLimitInfo(y.limitId).itemOrder;
            
            if (xidx < yidx)
            {
                return -1;
            }
            else if (xidx > yidx)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        });
        ItemPanelObj.itpRefreshItem(limitItems, "Prefab/UI/Panel/ShopItem");
    }

    void _refreshConsume()
    {
        List<ShopItemData> datas = new List<ShopItemData>();

        var infos = DataAccessor.instance.shopGetData().datGetShopItemsByShopType("CONSUME");
        refreshBottomText.text = null;

        // Shop entries of type CONSUME are listed when tkuCanShowShopEquip allows them. Each row
        // carries the shop info, no limit id, a count of -1, its discount, and whether isHot
        // equals 1.
        for(int i = 0; i < infos.Length; ++i)
        {
            if(TankUtils.tkuCanShowShopEquip(infos[i].shopno))
            {
                datas.Add(new ShopItemData(infos[i], null, -1, HelperUtils.hlpGetDisCount(infos[i].shopno), infos[i].isHot == 1));
            }
        }

        ItemPanelObj.itpRefreshItem(datas, "Prefab/UI/Panel/ShopItem");
    }

    #endregion

    #region ui event

    public void PlyButtonSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }

    public void ClickTipSound()
    {
        HelperUtils.playUISound("ui_table");
    }

    public void ReturnBtn()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        // Plays the close sound, then asks UIManager to close this window by its name.
        UIManager.UIMCloseWindow(windowName, true, false);
    }

    #endregion
}
