/*
 * A pooled row for one mail. itemRefresh shows an unread marker, the sender, a localized title and
 * the time since sending. OnClickGetReward requests this mail's attachments by id.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using com.yd.server.app.crazytank.protocol;

public class FriendMailItem : ObjectCache, IPanelItem {
	
	public Image mailStateImg;
	public Text mailTypeLabel;
	public Text mailSenderNameLabel;
	public Text mailPassTimeLabel;
	
	private Transform mTrans_;
	private string mailId;
	private Mail curmail;

	public override void objEnable() {
		base.objEnable ();
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot) {
		base.objDisable (poolroot);
	}

	public void itemRefresh(object value) {
		Mail mailInfo = (Mail)value;
		curmail = mailInfo;
		// A mailstate of 1 hides the marker, and any other value shows it.
		bool mailState = mailInfo.mailstate == 1;
		mailId = mailInfo.id;
		mailStateImg.enabled = !mailState;

		// A senderid of 0 shows the localized system sender instead of sendername.
		mailSenderNameLabel.text = mailInfo.senderid == 0 ? Localization.Get ("ui_mail_system") : mailInfo.sendername;

		// stime is multiplied by 1000 to match the millisecond server time. For example,
		// 1,000,090,000 ms minus 1,000,000 s × 1000 gives 90,000 ms, formatted as 90 seconds.
		long passTime = Player.instance.plyGetCurSeverTime () - mailInfo.stime * 1000;


		// title[0] is a localization key and the remaining entries fill its placeholders. For
		// example, ["key","A","B"] gives Format(Get("key"), "A", "B").
		if (mailInfo.title.Count > 1) {
			string[] notifydata=new string[mailInfo.title.Count-1];
			mailInfo.title.CopyTo(1,notifydata,0,mailInfo.title.Count-1);
			mailTypeLabel.text = string.Format(Localization.Get(mailInfo.title[0]), notifydata);
		}
		else {
			mailTypeLabel.text = Localization.Get(mailInfo.title[0]);
		}
		mailPassTimeLabel.text = HelperUtils.hlpGetPassTimeFormat ((int)(passTime/1000));
	}

	public void OnClickGetReward() {
		HelperUtils.hlpPlyButtonSound();

		List<string> ids = new List<string> ();
		ids.Add (mailId);
		Player.instance.socHandle.sevGetMailExtrRequest(ids);
	}
}
