/*
 * A pooled dot that shows IsOnIcon when its refresh value is true; objInit also enables it,
 * resetting its scale.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 右边那个展示哪个在上线的圆圆
/// </summary>
public class ShowADActiveSignItem : ObjectCache, IPanelItem
{
	public GameObject IsOnIcon;

	public override void objInit (string key)
	{
		base.objInit (key);
		objEnable ();
	}

	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
	}

	public void itemRefresh (object value)
	{
		// value must be a boxed bool, or the cast throws.
		bool isOn = (bool)value;
		IsOnIcon.SetActive (isOn);
	}
}
