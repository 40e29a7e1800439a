/*
 * PopItemData pairs a label with a callback. ItemPanel hands each one to a pooled PopMenuItem,
 * whose itemRefresh shows the label and keeps the callback, and whose button handler plays the
 * click sound and runs it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopItemData
{
	public string itemName;
	public Callback itemMethod;

	public PopItemData (string itemName, Callback itemMethod)
	{
		this.itemName = itemName;
		this.itemMethod = itemMethod;
	}
}

public class PopMenuItem : ObjectCache, IPanelItem
{
	/// <summary>
	/// item显示名字
	/// </summary>
	public UnityEngine.UI.Text itemNameTx;
	/// <summary>
	/// item方法
	/// </summary>
	Callback itemMethod;

	public override void objEnable ()
	{
		base.objEnable ();
		//设置
		mTrans.localScale = Vector3.one;
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
	}

	public void itemRefresh (object data)
	{
		// The data must be a PopItemData; any other type makes the cast throw.
		PopItemData da = (PopItemData)data;
		//item数据显示
		itemNameTx.text = da.itemName;
		itemMethod = da.itemMethod;
	}

	public void BtnMethod ()
	{
		HelperUtils.hlpPlyButtonSound ();
		//执行方法
		if (itemMethod != null)
			itemMethod ();
	}
}
