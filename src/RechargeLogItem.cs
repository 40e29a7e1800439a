/*
 * Pooled list row that turns one exchange log amount into a localized line, using the cost, get
 * and random-add amounts from config.
 */
using UnityEngine;
using UnityEngine.UI;

public class RechargeLogItem : ObjectCache,IPanelItem
{
	public Text DesText;
	public override void objEnable ()
	{
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object value){
		long data = (long)value;
		int CostDollarCountConfig = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("dollar.exchange.cost").configValue);
		int GetDollarCountConfig = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("dollar.exchange.get").configValue);
		int randomAddConfig = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("dollar.exchange.randomadd").configValue);
		// An amount above the configured get amount uses the "add" text with the amount divided by
		// it as a float, for example 150 over 100 gives 1.5. An equal or smaller amount uses the
		// "get" text with the random-add value.
		if(data>HelperUtils.hlpObjectToLong( DataAccessor.instance.configGetData().GetConfigInfo("dollar.exchange.get").configValue))
		{
			DesText.text = string.Format(Localization.Get("ui_exchange_add_des"),CostDollarCountConfig,data, (float)data/(float)GetDollarCountConfig);
		}
		else
		{
			DesText.text = string.Format(Localization.Get("ui_exchange_get_des"),CostDollarCountConfig,data,randomAddConfig);
		}

	}
}
