/*
 * List row for one GM notice: it shows the title, how long ago the notice was sent, a read or
 * unread icon and a marker for rewards not yet taken. While enabled it listens for reward-update
 * and read events, so the marker and icons follow changes made elsewhere. The listeners are
 * removed before the object goes back to the pool. Clicking the row opens the ShowSysNoticeContent
 * window with the notice.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class SysNoticeItem : ObjectCache,IPanelItem
{

	public Text mailTypeLabel;
	public Text mailPassTimeLabel;
	public GameObject HasReadIcon;
	public GameObject UnReadIcon;
	public GameObject nogetobj;

	/// <summary>
	/// Set by itemRefresh and read by both event handlers and the click handler.
	/// </summary>
	GmNotice curnotice;

	public override void objEnable(){
		base.objEnable();
		Messenger.AddListener(GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE.ToString(), Nocticeupdate);
		Messenger.AddListener(GameEvents.EVT_MAIL_SYSNOTICE_READ.ToString(),NoticeReadIconUpdate);
		mTrans.localScale = Vector3.one;
	}


	public override void objDisable(Transform poolroot){
		Messenger.RemoveListener (GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE.ToString(), Nocticeupdate);
		Messenger.RemoveListener(GameEvents.EVT_MAIL_SYSNOTICE_READ.ToString(),NoticeReadIconUpdate);
		base.objDisable(poolroot);
	}

	public void itemRefresh(object value){
		var _value = (GmNotice)value;
		curnotice = _value;
		mailTypeLabel.text = _value.title;

		Nocticeupdate();

		NoticeReadIconUpdate();

		// Server time is in milliseconds and the notice time is in seconds: 10,000,000 ms becomes
		// 10,000 s, and a notice time of 6,400 gives 3,600 s passed.
		mailPassTimeLabel.text = HelperUtils.hlpGetPassTimeFormat ((int)(Player.instance.plyGetCurSeverTime () / 1000) - _value.time);
	}

	void Nocticeupdate(){
		// The marker shows only when the reward is not yet taken (hasdone != 1) and the rewards
		// string is neither empty nor the empty JSON object "{}".
		nogetobj.SetActive(curnotice.hasdone != 1 && !string.IsNullOrEmpty(curnotice.rewards) && curnotice.rewards != "{}");
	}

	void NoticeReadIconUpdate(){
		// Read state comes from a helper keyed by the id as a string, not from the notice itself;
		// exactly one of the two icons is shown.
		var hasread = HelperUtils.hlpIsGMNoticeRead(curnotice.id.ToString());
		HasReadIcon.SetActive(hasread);
		UnReadIcon.SetActive(!hasread);
	}

	public void OnClickItem(){
		HelperUtils.hlpPlyButtonSound();

        var dic = new Dictionary<string, object>();
        dic.Add("GmNotice", curnotice);
        UIManager.UIMShowWindow("ShowSysNoticeContent", dic, WindowType.WT_WINDOW, TweenType.ZOOM, false, true, true, 0, null);
	}
}
