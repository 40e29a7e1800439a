/*
 * Pooled cell for one mail reward: it resolves the reward key and count to a sprite group, a
 * sprite name and a caption, then loads the sprite asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SysNoticeRewardItem : ObjectCache,IPanelItem
{

	public Image icon;
	public Text value;

	public override void objEnable(){
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}


	public override void objDisable(Transform poolroot){
		base.objDisable(poolroot);
	}

	public void itemRefresh(object datas){
		var info = (KeyValuePair<string,HelperUtils.AsMailExtrRewardCountInfo> )datas;

		var datastring = string.Empty;
		var nameString = string.Empty;
		var iconName = "icon_item";
		Sprite sprite = null;
		// The out parameters are always assigned by the call, so the defaults above are
		// overwritten.
		HelperUtils.GetUnKnowIdResourceAndDes(info.Key, info.Value.Count, info.Value.SecondTime, out iconName, out nameString,out datastring);

		if (nameString != null && iconName != null) {
			// The icon stays hidden until the load finishes; the callback checks that the Image
			// still exists because the cell may be destroyed first.
			icon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite>(iconName, nameString, (arg1) => {
				if (icon != null) {
					icon.sprite = arg1;
					icon.enabled = true;
				}
			});
		}

		value.text = datastring;

	}
}
