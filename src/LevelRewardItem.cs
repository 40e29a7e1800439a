/*
 * Shows one reward row, with a helper turning the reward's type, count and lift into an icon
 * folder, icon name and description.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class LevelRewardItem : ObjectCache, IPanelItem
{
	public Image rewardIcon;
	public Text rewarddes;
	public override void objEnable()
	{
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot)
	{
		base.objDisable(poolroot);
	}

	public void itemRefresh(object datas)
	{
		RewardBaseData rewardData = (RewardBaseData)datas;

		string rewards = string.Empty;
		string iconName = string.Empty;
		string dir = "icon_item";

		// These out values replace the defaults. The icon loads only if folder and name are
		// non-null and stays hidden until the sprite arrives; the description is set either way.
		HelperUtils.GetUnKnowIdResourceAndDes(rewardData.type, rewardData.count, rewardData.lift, out dir, out iconName, out rewards);

		if(iconName != null && dir != null) {
			this.rewardIcon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite>(dir, iconName, delegate(Sprite arg1) {
				if(this.rewardIcon != null) {
					this.rewardIcon.sprite = arg1;
					this.rewardIcon.enabled = true;
				}
			});
		}

		rewarddes.text = rewards;
	}
}
