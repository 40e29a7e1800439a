/*
 * Renders one legion chat entry from the ChatLegionItemData given to itemRefresh, using either a
 * player-message layout or an event layout, and opens a pooled PopMenu for translation or user
 * actions. objEnable registers listeners for three translate events and objDisable removes them,
 * so a pooled item ignores them. Each handler acts only when the event's id matches the current
 * clegData.eventId. The guid set on refresh is what the join-review buttons and the report window
 * send.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//------ 军团聊天ItemCell ------
public class ChatLegionItem : ObjectCache,IPanelItem {

	public Text nameTx;
	public Text contentTx;
	public Text contentActiveTx;
	public GameObject contentchatContentObj;
	public GameObject activeChatContentObj;
	public Text jobTx;
	public Text timeTx;
	public Image countryIcon;
    public Button downLineBtn;
    public Button reportBtn;
    public GameObject btnGroupObj;
	public GameObject loadObj;

    [UnityEngine.HideInInspector]
    public GameObject CenterPointerObj;

	/// <summary>
	/// Copied from the data on every refresh and used as the target of join-review requests and
	/// reports.
	/// </summary>
	private long guid;
	private ChatLegionItemData clegData;

	public GameObject translateBarObj;

	public Transform translateRoot;
	public Transform watchRoot2;
    #region genericpanelitem
    public override void objEnable() {
		base.objEnable ();
        mTrans.localScale = Vector3.one;
		// Each listener has a matching RemoveListener with the same signature in objDisable; the
		// pairs must stay in step or pooled items keep reacting to events.
		Messenger.AddListener<ChatLegionItemData>(GameEvents.EVT_TRANSLATE_CONTENT_CHAT.ToString(), UpdateLegionTranslateData);
		Messenger.AddListener<string,string> (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION.ToString (), TranslateChat);
		Messenger.AddListener<string,bool>(GameEvents.EVT_TRANSLATE_LOADING_LEGION.ToString(), TranslateLoading);
    }

	public override void objDisable (Transform poolroot)
	{
		base.objDisable (poolroot);
		Messenger.RemoveListener<ChatLegionItemData>(GameEvents.EVT_TRANSLATE_CONTENT_CHAT.ToString(), UpdateLegionTranslateData);
		Messenger.RemoveListener<string,string> (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION.ToString (), TranslateChat);
		Messenger.RemoveListener<string,bool> (GameEvents.EVT_TRANSLATE_LOADING_LEGION.ToString (), TranslateLoading);
	}

    public void itemRefresh(object value)
    {
        ChatLegionItemData chatLeagueItemData = (ChatLegionItemData)value;
		this.clegData = chatLeagueItemData;
		guid = clegData.guid;
		CenterPointerObj = chatLeagueItemData.CenterPointerObj;
		// "chat" is a player message; any other type shows the event layout, and only "joinapply"
		// also shows the agree/reject button group.
		if (clegData.chattype.Equals("chat")) {
			activeChatContentObj.SetActive (false);
			nameTx.gameObject.SetActive (true);
			nameTx.text = string.Format ("<color=#ffbb00>{0}</color>", clegData.name) + ":";
			// Messages from the local user hide the report button and disable the name button, so
			// players cannot report or act on themselves.
			if (clegData.guid != Player.instance.user.id) {
				reportBtn.gameObject.SetActive (true);
				downLineBtn.enabled = true;
			} else {
				reportBtn.gameObject.SetActive (false);
				downLineBtn.enabled = false;
			}
			countryIcon.gameObject.SetActive (true);

			// The icon stays hidden until the flag sprite arrives asynchronously; the callback
			// checks for null because the image may be destroyed before it runs.
			countryIcon.enabled = false;
			TankUtils.tkuLoadFlag (clegData.curCountry, delegate(Sprite obj) {
				if (countryIcon == null) {
					return;
				}
				countryIcon.sprite = obj;
				countryIcon.enabled = true;
			});

			jobTx.gameObject.SetActive (true);
			jobTx.text = Localization.Get (HelperUtils.SwitchJobTypeKey (clegData.jobType));
			contentchatContentObj.SetActive (true);
			if (clegData.guid != Player.instance.user.id) {
				contentTx.color = Color.black;
			} else {
				contentTx.color = new Color32 (50, 50, 50, 255);
            }
            btnGroupObj.SetActive(false);
			contentTx.text = clegData.content;
		} else {
			reportBtn.gameObject.SetActive (false);
			contentchatContentObj.SetActive (false);
			activeChatContentObj.SetActive (true);

			contentActiveTx.text = clegData.content;
            if (clegData.chattype.Equals("joinapply"))
            {
                btnGroupObj.SetActive(true);
            }
            else
            {
                btnGroupObj.SetActive(false);
            }
			nameTx.gameObject.SetActive (false);
			countryIcon.gameObject.SetActive (false);

			jobTx.gameObject.SetActive (false);
		}
		// Server time is in milliseconds and is divided down to seconds before subtracting
		// curTime. For example, 1,000,500 ms against curTime 900 gives 100 seconds elapsed, and a
		// negative result is shown as 0.
		int curTime = (int)(Player.instance.plyGetCurSeverTime() / 1000) - clegData.curTime;
		if (curTime >= 0) {
			timeTx.text = String.Format (Localization.Get ("ui_legion_chat_event_time"), HelperUtils.hlpGetCountDownTimeStringMDHMS (curTime));
		} else {
			timeTx.text = String.Format (Localization.Get ("ui_legion_chat_event_time"), HelperUtils.hlpGetCountDownTimeStringMDHMS (0));
		}
    }
    #endregion
    public void agreeBtn()
    {
        // The second argument 1 approves the applicant identified by guid, and rejuseBtn sends 0
        // to reject.
        Player.instance.legionHandle.sevLegionJoinExamineRequest(guid, 1);
    }

    public void rejuseBtn()
    {
        Player.instance.legionHandle.sevLegionJoinExamineRequest(guid, 0);
    }

    public void ReportChat()
    {
        float reportTime = ChatCaster.reportTime;
        float curTime = Time.time;
        float ruleTime = DataAccessor.instance.configGetData().dtcGetChatRule();
        // Reporting is allowed if nothing was reported yet (reportTime 0) or ruleTime seconds of
        // Time.time have passed; otherwise the wait is shown in whole minutes, e.g. ruleTime 300
        // shows 5.
        if(reportTime==0|| curTime-reportTime>=ruleTime)
        {
            UIManager.UIMShowWindow(
               "ChatExampleWindow",
               new Dictionary<string, object>
               {
                        {"id", guid },
                        {"content", contentTx.text }
               });
        }else
        {
            UIManager.UIMShowInformWindow(string.Format(Localization.Get("ui_chatrule_report_time"),(int)(ruleTime/60)), Localization.Get("ui_makesure"));
        }
    }

    public void WatchUser () {
		// Entries with guid 0 have no user to show, so no menu opens.
		if (clegData.guid != 0L) {
			HelperUtils.TriggerCanvasEvent (TranslateBarDisappear);
			// Compares world y of the centre pointer with this item to tell the popup which way to
			// open.
			float findY = CenterPointerObj.transform.position.y;
			float myY = mTrans.position.y;
			tb = ObjectCachePool.instance.ocpNew<PopMenu> (translateBarObj.name, translateBarObj, watchRoot2, Vector3.zero);
			PtpPlayerItemData otherUserItemData = new PtpPlayerItemData (clegData.guid, clegData.name, clegData.militray);
			tb.itemRefresh_User (otherUserItemData, (findY < myY), TranslateBarDisappear);
		}
	}
	#region 翻译内容
	/// <summary>
	/// Tracks whether the translate popup is showing so that TriggerTranslate toggles it.
	/// </summary>
	bool isTriggerPress;
	//弹出框
	PopMenu tb;

	public void TriggerTranslate () {
		HelperUtils.hlpPlyButtonSound ();
		if (!this.isTriggerPress) {
			this.isTriggerPress = true;
			TranslateBarAppear ();
			// Registers a canvas-wide event so a tap elsewhere closes the bar.
			HelperUtils.TriggerCanvasEvent (TranslateBarDisappear);
		} else {
			TranslateBarDisappear ();
		}
	}

	/// <summary>
	/// 显示翻译条
	/// </summary>
	public void TranslateBarAppear () {
		float findY = CenterPointerObj.transform.position.y;
		float myY = mTrans.position.y;
		tb = ObjectCachePool.instance.ocpNew<PopMenu> (translateBarObj.name, translateBarObj, translateRoot, Vector3.zero);
        PopMenuCallBack pCallBack= new PopMenuCallBack();
        pCallBack.cb= TranslateBarDisappear;
        tb.itemRefresh_Legion (clegData, (findY < myY), pCallBack);
	}

	/// <summary>
	/// 关闭翻译条 
	/// </summary>
	public void TranslateBarDisappear () {
		isTriggerPress = false;
		HelperUtils.DestoryCanvasEvent ();
		// Returns whichever popup tb holds, from either WatchUser or TranslateBarAppear, to the
		// pool and hides this entry's loading indicator.
		ObjectCachePool.instance.Store (tb);
		TranslateLoading (clegData.eventId, false);
	}

	public void TranslateChat (string chatid, string msg) {
		if (chatid.Equals (clegData.eventId)) {
			contentTx.text = msg;
		}
	}

	public void UpdateLegionTranslateData (ChatLegionItemData td) {
		// Swaps in the updated record when ids match, so the next translate popup receives the new
		// data.
		if (td.eventId == clegData.eventId) {
			this.clegData = td;
		}
	}

	public void TranslateLoading (string chatid, bool enabled) {
		if (chatid.Equals (clegData.eventId)) {
			loadObj.SetActive (enabled);
		}
	}
	#endregion

}
