/*
 * Pooled list row that shows a Recharge2Info pair, with dolloar in DollorCount and dd in Price and
 * rechargeId.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RechargeItem2 : ObjectCache,IPanelItem
{
	public Text DollorCount;
	public Text Price;
	
	[HideInInspector]
	public int rechargeId ;

	
	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object datas){
		KeyValuePair<int,Recharge2Info> rd = (KeyValuePair<int,Recharge2Info>)datas;

		rechargeId = rd.Value.dd;

		DollorCount.text = rd.Value.dolloar.ToString ();
		Price.text = rd.Value.dd.ToString ();
	}
	public void BuyMethod(){
		HelperUtils.hlpPlyButtonSound();
		// The exchange request is sent without this row's values.
		Player.instance.eccHandle.eccExchangeDollarRequest ();
	}
}
