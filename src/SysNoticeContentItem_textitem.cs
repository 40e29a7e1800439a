/*
 * Shows one block of a system notice: its text if the entry has text, otherwise a row of icons if
 * it has any, otherwise neither part. Items are pooled, so each enable resets the scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class SysNoticeContentItem_textitem : ObjectCache,IPanelItem
{

	public GameObject textpart;
	public GameObject iconpart;
	public ItemPanel iconpanel;
	public Text Contenttext;

	public override void objEnable(){
		base.objEnable();
		mTrans.localScale = Vector3.one;
	}


	public override void objDisable(Transform poolroot){
		base.objDisable(poolroot);
	}

	public void itemRefresh(object content){
		// Text takes precedence, so an entry with non-null textcontent never shows icons even when
		// iconscontent is non-empty. When textcontent is null, iconscontent must be non-null or
		// the Count check throws.
		var info = (ShowSysNoticeContent.sysNoticeContentItemInfo)content;
		if(info.textcontent!=null){
			Contenttext.text = info.textcontent;
			textpart.gameObject.SetActive(true);
			iconpart.gameObject.SetActive(false);
		}else if(info.iconscontent.Count>0){
			textpart.gameObject.SetActive(false);
			iconpart.gameObject.SetActive(true);
			iconpanel.itpRefreshItem(info.iconscontent,"Prefab/UI/Panel/sysNoticeIconContentItem");
		}else{
			textpart.gameObject.SetActive(false);
			iconpart.gameObject.SetActive(false);
		}

	}
}
