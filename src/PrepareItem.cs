/*
 * Row for one shop item: shows the name with stack size, the icon, the first price with its
 * currency, and how many the player owns. While enabled it listens for item updates to refresh the
 * count and for purchases to play a notice, and removes both listeners on disable. The buy button
 * checks the player can afford price times stack before sending the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using com.yd.server.app.crazytank.protocol;

public class PrepareItem : ObjectCache, IPanelItem
{
	public Text itemName;
	public Image itemPriceIcon;
	public Text curCount;
	public Image icon;
	public Text buybutton;
	private ShopItemInfo itemdata;
	public Animator shopNotice;

	public override void objInit (string key)
	{
		base.objInit (key);
		// Calls objEnable so the listeners and scale are also set up on first creation.
		objEnable ();
	}

	public override void objEnable ()
	{
		base.objEnable ();
		//监听-刷新数量
		Messenger.AddListener (GameEvents.EVT_ITM_UPDATE.ToString (), curCountRefresh);
		Messenger.AddListener<string,int> (GameEvents.EVT_ITM_SHOP_BUY.ToString (), successBuyInformation);
		//设置
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
		//解除监听
		Messenger.RemoveListener (GameEvents.EVT_ITM_UPDATE.ToString (), curCountRefresh);
		Messenger.RemoveListener<string,int> (GameEvents.EVT_ITM_SHOP_BUY.ToString (), successBuyInformation);
	}

	public void itemRefresh (object value)
	{
		ShopItemInfo shopItem = (ShopItemInfo)value;
		itemdata = shopItem;
		//名子显示
		itemName.text = string.Format ("{0}X{1}", 
			Localization.Get (DataAccessor.instance.itmGetData ().datGetItemName (shopItem.itemNo)), shopItem.stack);
		//图标  价格
		icon.enabled = false;
		// The name reads like "<name>X5" for a stack of 5. The icon stays hidden until the sprite
		// loads; the callback checks for null because the Image may be destroyed by then.
		TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", DataAccessor.instance.itmGetData ().datGetItemIcon (shopItem.itemNo), delegate(Sprite arg1) {
			if (icon == null)
				return;
			icon.sprite = arg1;
			icon.enabled = true;
		});
		//购买的价格
		buybutton.text = shopItem.shopPrices [0].price.ToString ();
		//金钱类型
		switch (shopItem.shopPrices [0].priceType) {
		// Type 1 uses the coin sprite and type 2 the jewel sprite; any other type leaves the price
		// icon as it was.
		case 1:
			itemPriceIcon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_coin", delegate(Sprite arg1) {
				if (itemPriceIcon == null)
					return;
				itemPriceIcon.sprite = arg1;
				itemPriceIcon.enabled = true;
			});
			break;
		case 2:
			itemPriceIcon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_jewe", delegate(Sprite arg1) {
				if (itemPriceIcon == null)
					return;
				itemPriceIcon.sprite = arg1;
				itemPriceIcon.enabled = true;
			});
			break;
		}
		//当前数量的显示
		curCountRefresh ();
	}
	//刷新当前该位置执行方法
	//需要取事件发生道具的数量
	public void curCountRefresh ()
	{
		Item i = Player.instance.itmHandle.itmGetItem (itemdata.itemNo);
		// A missing item shows 0. It reads itemdata, so itemRefresh must have run first.
		int amounts = (i == null) ? 0 : i.total;
		curCount.text = amounts.ToString ();
	}

	public void buyButton ()
	{
		// The price comes from shop data, not from the displayed shopPrices entry. The afford
		// check uses the total, e.g. price 20 and stack 5 checks 100, while the request gets the
		// unit price; its last argument is true only for type 2.
		ShopPrice sp = DataAccessor.instance.shopGetData ().datGetPrice (itemdata.shopno, true) [0];
		if (itemdata.shopPrices [0].priceType == 1) {
			HelperUtils.hlpBuyCoinLimit (sp.price * itemdata.stack, () => {
				Player.instance.itmHandle.sevBuyItemRequest (itemdata.shopno, itemdata.stack, sp.price, false);
			});
		} else if (itemdata.shopPrices [0].priceType == 2) {
			HelperUtils.hlpBuyDDLimit (sp.price * itemdata.stack, () => {
				Player.instance.itmHandle.sevBuyItemRequest (itemdata.shopno, itemdata.stack, sp.price, true);
			});
		}
	}

	//成功购开的通知
	public void successBuyInformation (string itemno, int num)
	{
		// The notice text is set on every purchase event, but the animation plays only for this
		// row's item; a num of -3 still shows +3.
		int count = Mathf.Abs (num);
		shopNotice.GetComponent<UnityEngine.UI.Text> ().text = string.Format ("{0}+{1}", Localization.Get ("ui_shop_successbuy"), count);
		if (itemno.Equals (itemdata.itemNo)) {
			shopNotice.Play ("shopNotice");			
			shopNotice.Play ("shopNotice 0");			
		}
	}
}
