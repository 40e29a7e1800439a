/*
 * Pooled button item: itemRefresh shows a pair's string as the label and stores its callback,
 * which BtnMethod runs after the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FunctionBtnItem : ObjectCache,IPanelItem
{

	public Text btnText;
	Callback btnmethod;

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
		// Throws InvalidCastException unless given a KeyValuePair<string,Callback>.
		KeyValuePair<string,Callback> temptext =(KeyValuePair<string,Callback>) textcontent;
		btnText.text = temptext.Key;
		btnmethod = temptext.Value;
	}
	public void BtnMethod()
	{
		HelperUtils.hlpPlyButtonSound();
		if(btnmethod!=null)
		{
			btnmethod();
		}
	}
}
