/*
 * A pooled row for a social-platform friend who can be invited. itemRefresh stores guid and name,
 * resets the invite button and sets the portrait when a guid is present. InviteBtnMethod sends the
 * invite and disables the button at once. The success message and the server invite report follow
 * only when the callback passes true.
 */
using UnityEngine;
using UnityEngine.UI;


public class FriendInviteItem : ObjectCache, IPanelItem {

	public PortraitIcon Photo;
	public Text FacebookName;
	public Text BtnText;
	public Button InviteBtn;
	
	private string acountid;
	private string facebookname;
	
	public override void objEnable() {
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}
	
	public override void objDisable(Transform poolroot) {
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object value) {
		YDSocialFriend.SocialFriendUserData data = (YDSocialFriend.SocialFriendUserData)value;
		acountid = data.guid;
		facebookname = data.name;
		
		BtnText.text = Localization.Get ("ui_friendinvite_button_invite");
		// Reset here because a reused row may still show a disabled button from an earlier invite.
		InviteBtn.interactable = true;
		
		if (!string.IsNullOrEmpty (acountid)) {
			Photo.setIcon (data.pictureUrl, acountid);
		}
		if (!string.IsNullOrEmpty (facebookname)) {
			FacebookName.text = facebookname;
		}
		else {
			// Clears the label so a reused row does not keep the previous name.
			FacebookName.text = null;
		}
		
	}
	
	public void InviteBtnMethod() {
		HelperUtils.hlpPlyButtonSound ();
		if (!string.IsNullOrEmpty(acountid)) {
			string title = Localization.Get("ui_share_title");
			string message = Localization.Get("ui_share_title");
			string extrastr = Localization.Get("ui_share_title");
			SocialManager.instance.curActive.sfInviteFriendRequest(acountid,title,message,extrastr,delegate(bool arg1) {
				if (arg1) {
					Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_msg_sendsuccess"));
					Player.instance.socHandle.sevPlatFormInviteRequest();
				}
			});
			// The button is disabled before the result arrives, so repeated taps send no second
			// request while this row is shown.
			InviteBtn.interactable = false;
			BtnText.text = Localization.Get("ui_friendinvite_button_hasinvite");
		}
	}
}
