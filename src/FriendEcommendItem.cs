/*
 * A pooled row showing a player's name, level and a fixed description. Its button sends a friend
 * request unless the player is already a focused friend, and userid is cleared when the row is
 * pooled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendEcommendItem : ObjectCache, IPanelItem {

	public Text name;
	public Text lv;
	public Text Des;
	
	private long userid;
	private string nickname;
	
	public override void objEnable() {
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	
	public override void objDisable(Transform poolroot) {
		userid = 0;
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object content)
	{
		FriendDataInfo frienddata = (FriendDataInfo)content;
		name.text = frienddata.NickName;
		nickname = frienddata.NickName;
		lv.text = string.Format("LV.{0}",frienddata.UserLv);
		userid = frienddata.UserId;
		Des.text = "zuijinyouix";
	}

	public void EcommendMethod() {
		HelperUtils.hlpPlyButtonSound ();
		//发送好友请求
		if (!Player.instance.socHandle.isFocusedFriend(userid))
		{
			Player.instance.socHandle.sevFriendApplyRequest (userid);
		}
	}
}
