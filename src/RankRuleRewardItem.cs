/*
 * Pooled cell that shows a reward as an icon and a count. Crystal, medal, chest key and dollar
 * each load a fixed icon asynchronously, and the count is always written.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class RankRuleRewardItem : ObjectCache,IPanelItem
{
	public Image MoneyIcon;
	public Text MoneyCount;
	
    public override void objEnable()
    {
        base.objEnable();
		mTrans.localScale = Vector3.one;
    }
    public override void objDisable(Transform poolroot)
    {
        base.objDisable(poolroot);
    }
	
	
    public void itemRefresh(object value)
    {
		RewardBaseData jsondata = (RewardBaseData)value;
		MoneyIcon.enabled = false;
		switch (jsondata.type) {
			case "crystal":
				MoneyIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_jewe", (arg1) =>
				{
					if (MoneyIcon == null)
						return;

					MoneyIcon.sprite = arg1;
					MoneyIcon.enabled = true;
				});
			break;
			case "medal":
				MoneyIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "icon_4734", (arg1) =>
				{
					if (MoneyIcon == null)
						return;

					MoneyIcon.sprite = arg1;
					MoneyIcon.enabled = true;
				});
			break;
			case "chestkey":
				MoneyIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_chest_key", (arg1) =>
				{
					if (MoneyIcon == null)
						return;

					MoneyIcon.sprite = arg1;
					MoneyIcon.enabled = true;
				});
			break;
			case "dollar":
				MoneyIcon.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item", "ui_coin_more", (arg1) =>
				{
					if (MoneyIcon == null)
						return;

					MoneyIcon.sprite = arg1;
					MoneyIcon.enabled = true;
				});
			break;

			default:
			break;
		
		}
		MoneyCount.text = jsondata.count.ToString();
		// The icon is enabled right after the switch, so it is visible before the sprite loads;
		// for types outside the four cases it keeps whatever sprite it already had.
		MoneyIcon.enabled = true;
    }
}
