/*
 * Shows one buff line on a skill panel. It takes an AcSkillItemData, looks up the buff, and
 * evaluates the buff's level formula at the current and the next level. It then writes the name
 * and value text for the active tab.
 */
using UnityEngine;
using UnityEngine.UI;

public struct AcSkillItemData
{
	public string skill;
	public string tabString;
	public int lv;

	public AcSkillItemData (string skill, string tabString, int lv)
	{
		this.skill = skill;
		this.tabString = tabString;
		this.lv = lv;
	}
}

public class AcSkillItem : ObjectCache, IPanelItem
{
	public Text skillNameTx;
	public Text skillValueTx;
	public Text skillDespTx;

	private AcSkillItemData skilldata;

	/// <summary>
	/// Calling objEnable gives a newly created item the same layout and scale reset as one reused
	/// from the pool.
	/// </summary>
	public override void objInit (string key)
	{
		base.objInit (key);

		objEnable ();
	}
	public override void objEnable ()
	{
		base.objEnable ();
		HelperUtils.hlpUILayoutGroupEnable (gameObject);

		mTrans.localScale = Vector3.one;
	}
	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
	}
	public void itemRefresh (object value)
	{
		AcSkillItemData tagoody = (AcSkillItemData)value;

		skilldata = tagoody;

		BuffInfo buffInfo = DataAccessor.instance.bufGetData ().buffGet (skilldata.skill);

		skillNameTx.text = Localization.Get (buffInfo.itemNameKey, false) + ":";

		int basevalue = HelperUtils.hlpObjectToInt (buffInfo.value);

		// Each "LV" in the add formula is replaced by the level before it is evaluated. If add
		// were "LV*5" at lv 3, valueadd would be 15 and valueaddNext 20.
		int valueadd = HelperUtils.hlpObjectToInt (HelperUtils.hlpGetRresultWithFormula (buffInfo.add.Replace ("LV", skilldata.lv.ToString ())));

		int valueaddNext = HelperUtils.hlpObjectToInt (HelperUtils.hlpGetRresultWithFormula (buffInfo.add.Replace ("LV", (skilldata.lv + 1).ToString ())));

		int valueaddadd = valueaddNext - valueadd;

		// With base 100 and that formula, LvUp and StarUp show "115 + 5" with the 5 in green, and
		// Destory shows only "115". Any other tab leaves skillValueTx unchanged.
		switch (skilldata.tabString) {
		case "LvUp":


			skillValueTx.text = string.Format ("{0} + <color=#00ff00ff>{1}</color> ", basevalue + valueadd, valueaddadd);
			break;
		case "StarUp":

			skillValueTx.text = string.Format ("{0} + <color=#00ff00ff>{1}</color> ", basevalue + valueadd, valueaddadd);
	
			break;
		case "Destory":
			
			skillValueTx.text = string.Format ("{0}", basevalue + valueadd);
			break;
		}
	}
}
