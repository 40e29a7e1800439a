/*
 * Window listing consumable shop items as PrepareItem rows. It fills the list with the
 * "itm_type_in_consume" type on open, plays hide and show animations when other windows cover or
 * uncover it, and closes through UIManager from its return button.
 */
using UnityEngine;
using System.Collections;

public class PreparePanel : Window
{
	public ItemPanel itemPanel;
	private string fightMod;
	private bool canDestroy = true;

	private void Awake ()
	{
		// Fixed window level, set once when the object awakes.
		WindowLevel = 25;
	}

	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		//数据刷新
		uirefreash ("itm_type_in_consume");
	}

	/// <summary>
	/// 数据刷新    于在视图切换时
	/// </summary>
	/// <param name="shopType">Shop item type.</param>
	public void uirefreash (string shopType)
	{
		//初始化左边排位的数据
		ShopItemInfo[] list = DataAccessor.instance.shopGetData ().datGetShopItemsByItemType (shopType);
		// Copies the array into a list for ItemPanel, which builds one PrepareItem per entry in
		// array order.
		System.Collections.Generic.List<ShopItemInfo> dataList = new System.Collections.Generic.List<ShopItemInfo> ();
		for (int i = 0; i < list.Length; i++) {
			dataList.Add (list [i]);
		}
		itemPanel.itpRefreshItem (dataList, "Prefab/UI/Panel/PrepareItem", null);
	}

	/// <summary>
	/// 关闭自身
	/// </summary>
	public override void close (bool playTween)
	{
		//通知关闭视图
		base.close (playTween);
	}

	public override void ChangeOpenOtherEqual (GameObject WillOpenObj = null)
	{
		// canDestroy goes false when another window covers this one and back to true when this one
		// is shown again.
		canDestroy = false;
		//隐藏动画
		GetComponent<Animator> ().Play (AnimatNameHid);
	}

	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		canDestroy = false;
		//隐藏动画
		GetComponent<Animator> ().Play (AnimatNameHid);
	}

	public override void NochangeOpenOther (GameObject WillOpenObj = null)
	{

	}

	public override void ChangeShowEqual ()
	{
		canDestroy = true;
		//显示动画
		GetComponent<Animator> ().Play (AnimatNameIn);
	}

	public override void ChangeShowHigh ()
	{
		canDestroy = true;
		//显示动画
		GetComponent<Animator> ().Play (AnimatNameIn);
	}

	public override void noChangeShow ()
	{
	
	}

	public override void justHidden (GameObject WillOpenObj = null)
	{
	}

	public override void justShow ()
	{
	}

	public void returnButton ()
	{
		// Plays the click sound, then asks UIManager to close the current window.
		HelperUtils.hlpPlyButtonSound ();
		//返回上一级菜单
		UIManager.UIMCloseWindow (false);
	}
}
