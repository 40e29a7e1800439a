/*
 * A shop window with two tabs, "LIMIT" and "CONSUME", both drawn into one shared itemPanel. open
 * subscribes to three Messenger events and draws the tab named by the "shoptype" window parameter,
 * or the default; close removes the same three subscriptions. uirefreash sets the tab highlight,
 * records the tab in lasttype and fills the panel. The event handlers use lasttype to decide what
 * to redraw. Limit items come from the active wrapper's dictionary, filtered and sorted by table
 * order; consume items come straight from the shop table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : Window {

	public ItemPanel itemPanel;
	public Text refreshBottomText;
    public ScrollRect childSc;
	public GameObject uiEffect;

    //顶部页签可选拥有背景和字体效果
    public Image TopTipIcon1;
    public Image TopTipIcon2;
    public Image TopTipIcon3;

    public Sprite TopTipBg;
    public Sprite TopTipFg;
    
    public Text TopTipText1;
    public Text TopTipText2;
    public Text TopTipText3;

    /// <summary>
    /// Holds the tab last drawn. It is null until the first uirefreash, so the first call always
    /// draws.
    /// </summary>
    string lasttype;

    /// <summary>
    /// Set false when another window hides this one and true when it is shown again.
    /// </summary>
    bool canDestroy = true;

	/// <summary>
	/// A "shoptype" parameter is stored in the shoptype field and stays there for later opens of
	/// this instance. Reopening with the tab already in lasttype does not redraw.
	/// </summary>
	public override void open(IDictionary windowParams) {
		base.open(windowParams);
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE.ToString (), onActiveUpdate);
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString (), UpdateDisCount);
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString (), UpdateDisCount);
		if(windowParams != null && windowParams.Contains("shoptype")){
			shoptype = windowParams["shoptype"].ToString();
		}
		uirefreash(shoptype);
	}

	/// <summary>
	/// Only the LIMIT list depends on this event, so other tabs ignore it.
	/// </summary>
	private void onActiveUpdate(){
		if (lasttype == "LIMIT") {
			toggleLimitItem ();
		}
	}

	public override void OpenAnimationFinished(){
		base.OpenAnimationFinished ();
	}

	/// <summary>
	/// Replaced on every toggleLimitItem call. Keys are limit ids; each value is passed as the
	/// third ShopItemData argument.
	/// </summary>
	private Dictionary<string, int> actLimit = new Dictionary<string, int>();
	private string shoptype = "LIMIT";

    /// <summary>
    /// Sets the window level in Awake, before any open call.
    /// </summary>
    private void Awake() {
        WindowLevel = 25;
    }

	/// <summary>
	/// 刷新最上面那部分用于区分不同的页面
	/// </summary>
	public void uirefreash(string shopType)
    {
        // Asking for the tab already shown does nothing, so clicking the active tab does not clear
        // and rebuild the list.
        if (lasttype == shopType)
        {
            return;
        }
        lasttype = shopType;
        // The panel is cleared before the switch. Any string other than the two cases leaves it
        // empty, yet lasttype still records that string.
        itemPanel.itmClean();
        switch (shopType)
        {
            case "LIMIT":
                // Slot 1 is the LIMIT highlight and slot 3 the CONSUME highlight (foreground
                // sprite with black text). Slot 2 gets the background sprite in both cases.
                TopTipIcon1.sprite = TopTipFg;
                TopTipIcon2.sprite = TopTipBg;
                TopTipIcon3.sprite = TopTipBg;
                TopTipText1.color = Color.black;
                TopTipText2.color = Color.white;
                TopTipText3.color = Color.white;
                _refreshLimit();
                break;
            case "CONSUME":
                TopTipIcon1.sprite = TopTipBg;
                TopTipIcon2.sprite = TopTipBg;
                TopTipIcon3.sprite = TopTipFg;
                TopTipText1.color = Color.white;
                TopTipText2.color = Color.white;
                TopTipText3.color = Color.black;
                _refreshConsume();
                break;
        }
    }

	/// <summary>
	/// Unlike uirefreash this has no same-tab guard, so each discount start or end event redraws
	/// the current tab.
	/// </summary>
	private void UpdateDisCount(){
		switch (lasttype) {
			case "LIMIT":
				_refreshLimit ();
				break;
			case "CONSUME":
				_refreshConsume ();
				break;
		}
	}

	/// <summary>
	/// 限时物品
	/// </summary>
	public void _refreshLimit()
    {
        refreshBottomText.text = Localization.Get("ui_shop_limittime_des", false);
        toggleLimitItem();
    }
	/// <summary>
	/// 特惠推荐
	/// </summary>
	public void _refreshConsume()
    {
        List<ShopItemData> Items = new List<ShopItemData> ();
		// Each CONSUME shop row becomes an item with no limit id and a count of -1. Its discount
		// is looked up by shop number, and it is hot only when isHot equals 1.
		ShopItemInfo[] itemInfo = DataAccessor.instance.shopGetData ().datGetShopItemsByShopType ("CONSUME");
		refreshBottomText.text = null;
        // An empty array leaves the list empty, which still clears the panel below.
        for (int i = 0; i != itemInfo.Length; i ++) {
			Items.Add (new ShopItemData (itemInfo [i], null, -1, HelperUtils.hlpGetDisCount(itemInfo[i].shopno), itemInfo[i].isHot == 1));
		}
        // Scrolls back to the left edge so the new list starts at its first item.
        childSc.horizontalNormalizedPosition = 00f;
		itemPanel.itpRefreshItem (Items, "Prefab/UI/Panel/ShopItem", null, -1, false, false);
    }



	public override void close (bool playTween)
	{
		// These must match the three AddListener calls in open, or handlers would keep firing on a
		// closed window.
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE.ToString (), onActiveUpdate);
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_DISCOUNTOVER.ToString (), UpdateDisCount);
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString (), UpdateDisCount);
		base.close (playTween);
	}

	/// <summary>
	/// Another window opening over this one plays the hide animation. ChangeShowEqual and
	/// ChangeShowHigh play the show animation again.
	/// </summary>
	public override void ChangeOpenOtherEqual (GameObject WillOpenObj = null){
		canDestroy = false;
		GetComponent<Animator>().Play (AnimatNameHid);
	}

	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null){
		canDestroy = false;
		GetComponent<Animator>().Play (AnimatNameHid);
	}

	public override void NochangeOpenOther (GameObject WillOpenObj = null){

	}

	public override void ChangeShowEqual (){
		GetComponent<Animator>().Play (AnimatNameIn);
		canDestroy = true;
	}

	public override void ChangeShowHigh (){
		GetComponent<Animator>().Play (AnimatNameIn);
		canDestroy = true;
	}

	public override void noChangeShow (){
		
	}

	public override void justHidden (GameObject WillOpenObj = null){

	}

	public override void justShow ()
    {

	}

	#region 按钮方法
	public void returnButton()
    {
		HelperUtils.hlpPlyCloseBtnSound ();
		// Closes through UIManager using this window's name, with playTween true.
		UIManager.UIMCloseWindow (windowName, true);
	}

	/// <summary>
	/// 当active_ui发生改变的时候发生刷新
	/// </summary>
	public void toggleLimitItem()
    {
		
		// The dictionary is fetched fresh on every call, and each key is used to query the
		// limit-item table.
		actLimit = ActiveCaster.ActiveLuaWrapper.actGetLimitItemDic ();
		//限制信息获取
		List<ShopItemData> datas = new List<ShopItemData> ();
		foreach (KeyValuePair<string, int> pair in actLimit)
        {
			//获取一些动态变化的参数
			int nDiscount = DataAccessor.instance.limititemGetData ().datGetItemDiscount (pair.Key);//这里获取折扣
			int nNum = DataAccessor.instance.limititemGetData ().datGetItemNum (pair.Key);//这里获取数量
			int active = DataAccessor.instance.limititemGetData ().datGetItemRandom (pair.Key);//获取这个icon是否上线,这里走的是随机区间
			bool isHot = DataAccessor.instance.limititemGetData ().datGetItemHot (pair.Key);
			string limitNo = DataAccessor.instance.limititemGetData ().datGetItemNo (pair.Key);

			// Only entries whose random-range check returns nonzero are listed; for example,
			// active 0 drops the item.
			if (active != 0) {
				datas.Add(new ShopItemData(null, pair.Key, pair.Value, nDiscount, isHot));
			}
		}
		//按照表中进行排序
		datas.Sort ((x,y) => {
			// Sorts ascending by the table's itemOrder, so orders 3, 1, 2 display as 1, 2, 3. Ties
			// return 0, and List.Sort is unstable, so items with equal order may swap between
			// refreshes.
			int xOrder = DataAccessor.instance.limititemGetData ().datGetLimitInfo (x.limitId).itemOrder;
			int yOrder = DataAccessor.instance.limititemGetData ().datGetLimitInfo (y.limitId).itemOrder;
			if (xOrder < yOrder) {
				return -1;
			} else if (xOrder > yOrder) {
				return 1;
			} else {
				return 0;
			}
		});
        childSc.horizontalNormalizedPosition = 00f;
		// The remaining arguments use their defaults here, unlike the explicit arguments in
		// _refreshConsume.
		itemPanel.itpRefreshItem (datas, "Prefab/UI/Panel/ShopItem");
	}

    /// <summary>
    /// 如果购物车死活不刷出来,点击一下刷新一下限时商品 
    /// </summary>
	public void refreshLimitItem()
    {
		// The refresh cost from config is formatted into the notice. The server request is sent
		// only when the player confirms.
		UIManager.UIMShowInformWindow (string.Format (Localization.Get ("ui_refresh_notice", false), DataAccessor.instance.configGetData ().dtcGetRefreshCost()), Localization.Get ("ui_makesure", false), delegate {
			Player.instance.itmHandle.sevBuyLimitRefreshRequest ();
		} );
	}

    public void PlyButtonSound() {
        HelperUtils.hlpPlyButtonSound();
    }

    public void ClickTipSound() {
        HelperUtils.playUISound("ui_table");
    }

	#endregion

}
