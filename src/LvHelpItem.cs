/*
 * Pooled row in the level help list: itemRefresh takes an int level, sets the localized
 * "ui_rank_{level}" text and loads the matching sprite from the "rank" holder through a callback.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 提示窗口的元素
/// </summary>
public class LvHelpItem : ObjectCache, IPanelItem
{
	//绑定数据
	public Image LVIcon;
	public Text LVDes;

	public override void objEnable()
	{
		base.objEnable();
		// Scale is reset to one each time the pooled object is enabled.
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		// The value must be a boxed int; any other type throws InvalidCastException.
		int value1 = (int)value;

		LVDes.text = Localization.Get(string.Format("ui_rank_{0}", value1), false);
		TankUtils.tkuGetObjectHolderRes<Sprite>("rank", string.Format("ui_rank_{0}", value1), (res) =>
			{
				// The sprite arrives in a callback, so the image reference is checked before use.
				if (LVIcon == null)
					return;
				LVIcon.sprite = res;
			}, false);
	}
}
