using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FriendInviteWindow : Window {

	public ItemPanel Items;
	
	public override void open(IDictionary windowParams) {
		base.open (windowParams);
	}
	
	public override void close(bool playTween) {
		base.close (playTween);
	}

	public override void justShow()
	{
	}

	public override void justHidden(GameObject WillOpenObj = null)
	{
	}

	/// <summary>
	/// Filled only after the open animation ends, not in open().
	/// </summary>
	public override void OpenAnimationFinished() {
		base.OpenAnimationFinished ();
		UIRefresh ();
	}

	public void UIRefresh() {
		List<YDSocialFriend.SocialFriendUserData> temps = SocialManager.instance.curActive.sfGetFriendInvitableFriends ();
		// An empty list refreshes the panel too, so friends who can no longer be invited are not left shown.
		Items.itpRefreshItem(temps, "Prefab/UI/Panel/FriendInviteItem", null);
	}
	
	public void CloseWindow() {
		HelperUtils.hlpPlyButtonSound();
		UIManager.UIMCloseWindow(windowName);
	}
}
