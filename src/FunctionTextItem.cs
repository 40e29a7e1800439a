/*
 * Pooled text item showing the ToString of whatever itemRefresh receives; enabling it resets its
 * scale to one.
 */
using UnityEngine;
using UnityEngine.UI;

public class FunctionTextItem :ObjectCache,IPanelItem
{
	
	public Text text;


	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}
	public override void objDisable(Transform poolroot)
	{
		base.objDisable(poolroot);
	}
	public void itemRefresh(object textcontent)
	{
		text.text =textcontent.ToString();
	}


}
