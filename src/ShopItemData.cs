/*
 * A value type that bundles a shop item's info with a limit id, a held count, a discount and a hot
 * flag, filled in by its constructor.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商品数据
/// </summary>
public struct ShopItemData
{
	public ShopItemInfo siiData;
	public string limitId;
	public int hasCount;
	public int DisCount;
	public bool Hot;

	public ShopItemData(ShopItemInfo siiData, string limitId, int hasCount, int discount, bool hot)
	{
		this.siiData = siiData;
		this.limitId = limitId;
		this.hasCount = hasCount;
		this.DisCount = discount;
		this.Hot = hot;
	}
}
