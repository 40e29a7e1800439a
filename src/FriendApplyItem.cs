/*
 * A pooled row offering a player to send a friend request to. It shows name and level, and either
 * a send button or an already-sent marker, chosen by whether userid is in
 * SocialManager.ApplyFriendList. EcommendMethod sends the request unless the player is already a
 * focused friend.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendApplyItem : ObjectCache, IPanelItem {

	public Text name;
	public Text lv;
	public Text Des;
	public GameObject hassendapplybtn;
	public GameObject sendapplybtn;

	private long userid;
	private string nickname;
	
	public override void objEnable() {
		base.objEnable ();
		mTrans.localScale = Vector3.one;
		// The listener exists only while the row is enabled, so pooled rows get no focus updates.
		// objDisable removes it.
		Messenger.AddListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
	}
	
	public override void objDisable(Transform poolroot) {
		userid = 0;
		base.objDisable (poolroot);
		Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString(), FocusUpdate);
	}
	
	public void itemRefresh(object content)
	{
		FriendDataInfo frienddata = (FriendDataInfo)content;
		name.text = frienddata.NickName;
		nickname = frienddata.NickName;
		lv.text = string.Format("LV.{0}",frienddata.UserLv);
		userid = frienddata.UserId;
		// Called right away so the buttons match the newly stored userid.
		FocusUpdate();
	}
	
	private void FocusUpdate() {
		// Both are hidden first, then exactly one is shown.
		sendapplybtn.SetActive(false);
		hassendapplybtn.SetActive(false);
		if (SocialManager.instance.ApplyFriendList.Contains(userid)) {
			hassendapplybtn.SetActive(true);
		}
		else {
			sendapplybtn.SetActive(true);
		}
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
