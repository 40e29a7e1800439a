/*
 * Renders one VIP benefit row, used as a pooled panel item, from a KeyValuePair of localized name
 * and amount. itemRefresh picks the amount format by comparing the key with localized strings. The
 * formats are a percentage with a plus sign, a plus sign without a percent, a plain number, a
 * D-H-M-S countdown, or a sum with the configured base power limit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VIPPowerItem : ObjectCache, IPanelItem
{
	public Text Des;
	public Text AddCount;
	public override void objEnable()
	{
		base.objEnable();
		// Each reuse from the pool starts at unit scale, whatever scale the object had before.
		this.mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value)
	{
		KeyValuePair<string, long> keyValuePair = (KeyValuePair<string, long>)value;
		this.Des.text = keyValuePair.Key;
		// Keys are matched as localized text, so they must come from Localization.Get in the same
		// language for any branch to match.
		if (keyValuePair.Key == Localization.Get("ui_vip_user_expadd", false))
		{
			this.AddCount.text = string.Format("+{0}%", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_user_powertimereduce", false))
		{
			this.AddCount.text = string.Format("+{0}%", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_part_lvup", false))
		{
			this.AddCount.text = string.Format("+{0}%", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_chestkey_addtop", false))
		{
			this.AddCount.text = string.Format("+{0}", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_user_dollaradd", false))
		{
			this.AddCount.text = string.Format("+{0}%", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_relive_num", false))
		{
			this.AddCount.text = string.Format("{0}", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_speedup_freetime", false))
		{
			// The amount is treated as a number of seconds for the countdown string, after a cast
			// to int.
			this.AddCount.text = string.Format("{0}", HelperUtils.hlpGetCountDownTimeStringDHMS((int)keyValuePair.Value, false));
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_buylimit_freecount", false))
		{
			this.AddCount.text = string.Format("{0}", keyValuePair.Value);
		}
		else if (keyValuePair.Key == Localization.Get("ui_vip_power_addlimit", false))
		{
			// This row shows the absolute cap: the configured power.base.limit plus the VIP bonus.
			// For example, a base of 100 and a value of 20 show 120.
			this.AddCount.text = string.Format("{0}", HelperUtils.hlpObjectToLong(DataAccessor.instance.configGetData().GetConfigInfo("power.base.limit").configValue) + keyValuePair.Value);
		}
		else
		{
			// Any key that matches none of the branches falls back to a plus sign without a
			// percent.
			this.AddCount.text = string.Format("+{0}", keyValuePair.Value);
		}
	}
}
