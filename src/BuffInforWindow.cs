/*
 * Shows the localized description of the item whose number is passed under "ItemNo" when the
 * window opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class BuffInforWindow : Window
{
	private string itemNo;
	public Text BuffDesText;
	
	public BuffInforWindow()
	{
	}
	
	public override void open (System.Collections.IDictionary windowParams)
	{
		
		base.open (windowParams);
		
		itemNo = (string)windowParams ["ItemNo"];
		refreshUI();
	}
	
	private void refreshUI(){
		
		string itemNo_ = itemNo;
		// A null or empty item number leaves the previous description text in place.
		if (!string.IsNullOrEmpty(itemNo_))
		{
			BuffDesText.text = Localization.Get(DataAccessor.instance.itmGetData().datGetItemDesc(itemNo_), false);
		}
	}
	
	public override void close (bool playTween)
	{
		base.close (playTween);
	}

	
}
