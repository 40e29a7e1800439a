/*
 * Pooled list row for one reward. It loads the icon asynchronously, shows the count, and picks the
 * name label and background color by reward type.
 */
using UnityEngine;
using UnityEngine.UI;

public class RechargeRewardItem : ObjectCache,IPanelItem
{
	public Image NameBgColor;
	public Text NameDes;
	public Text NameText;
	public Image Icon;

	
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
		RewardBaseData rd = (RewardBaseData)value;
		// Crystal and dollar use fixed icons, a localized label and a magenta background; any
		// other type hides the label, looks up its icon from item data and takes its color from
		// the helper.
		switch(rd.type){
		case "crystal":
			// The icon stays hidden until the new sprite arrives, so a reused row does not show
			// the previous reward's picture.
			Icon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",
			                                        "ui_jewe",
			                                        delegate(Sprite arg1) {
				//	Bundle是异步 对象可能被销毁了 必须判空
				if (Icon == null) {
					return;
				}
				Icon.sprite = arg1;
				Icon.enabled = true;
			});
			NameBgColor.color = new Color(1,0,1);
			NameDes.gameObject.SetActive(true);
			NameDes.text = Localization.Get("ui_jewe");
			NameText.text = rd.count.ToString();
			break;
		case "dollar":
			Icon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",
			                                        "ui_coin",
			                                        delegate(Sprite arg1) {
				//	Bundle是异步 对象可能被销毁了 必须判空
				if (Icon == null) {
					return;
				}
				Icon.sprite = arg1;
				Icon.enabled = true;
			});
			NameDes.gameObject.SetActive(true);
			NameDes.text = Localization.Get("ui_coin");
			// For dollar the name text shows the count.
			NameText.text = rd.count.ToString();
			NameBgColor.color = new Color(1,0,1);
			break;
		default:
			NameDes.gameObject.SetActive(false);
			NameText.text = rd.count.ToString();
			Icon.enabled = false;
			TankUtils.tkuGetObjectHolderRes<Sprite>("icon_item",
			                                        DataAccessor.instance.itmGetData().datGetItemIcon(rd.type),
			                                        delegate(Sprite arg1) {
				//	Bundle是异步 对象可能被销毁了 必须判空
				if (Icon == null) {
					return;
				}
				Icon.sprite = arg1;
				Icon.enabled = true;
			});
			NameBgColor.color = HelperUtils.hlpGetItemColor(rd.type);
			break;
		}
	}


}
