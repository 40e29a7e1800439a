/*
 * Shows one reward entry as an icon and a text. The type, count and value are resolved into an
 * atlas, a sprite name and a description, and the sprite loads asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class SigninDayRewardItem : ObjectCache, IPanelItem
{
	public Image icon;
	public Text value;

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
		RewardBaseData rewardBaseData = (RewardBaseData)datas;
		string desText = string.Empty;
		string spriteName = string.Empty;
		string atlasName = null;
		atlasName = "icon_item";
		HelperUtils.GetUnKnowIdResourceAndDes(rewardBaseData.type, rewardBaseData.count, rewardBaseData.lift, out atlasName, out spriteName, out desText);
		// The icon stays hidden until the sprite arrives; the callback checks icon again because
		// the item may be destroyed first.
		if (spriteName != null && atlasName != null)
		{
			icon.enabled = false;
			TankUtils.tkuGetObjectHolderRes(atlasName, spriteName, delegate(Sprite arg1)
			{
				if (icon != null)
				{
					icon.sprite = arg1;
					icon.enabled = true;
				}
			});
		}
		value.text = desText;
	}
}
