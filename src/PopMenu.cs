/*
 * Context menu shown next to a chat message, a legion chat entry or a player entry. One of three
 * refresh methods records the target, its id in m_MarkId, a mode string in m_Type and the close
 * callback. It then builds PopItemData entries for itemPanel and places the panel above or below
 * the anchor. Translation reuses cached text in m_TranslateData or posts the text from the
 * HostPost coroutine, then saves the result through the chat handler and broadcasts events so chat
 * views redraw. Every action reads fields from the last refresh and ends by invoking the stored
 * callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using SimpleJson;
using System;
using com.yd.server.app.crazytank.protocol;

public class PopMenu : ObjectCache
{
	/// <summary>
	/// 顶部标题
	/// </summary>
	public Text[] labelTxs;
	//菜单基本定位
	public RectTransform panelTrans;
	/// <summary>
	/// 背景Image
	/// </summary>
	public Image bgImg;
	/// <summary>
	/// item菜单
	/// </summary>
	public ItemPanel itemPanel;

	public override void objInit (string key)
	{
		base.objInit (key);
	}

	public override void objEnable ()
	{
		base.objEnable ();
		//设置
		mTrans.localScale = Vector3.one;
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
	}

	//消息聊天信息
	ChatData m_ChatData;
	/// <summary>
	/// Legion chat entry from the last legion refresh; translation changes its flags and
	/// translateData in place.
	/// </summary>
	ChatLegionItemData m_ChatLegionItemData;
	Chat m_Chat;

	/// <summary>
	/// 标识类型
	/// </summary>
	private string m_Type = string.Empty;

	/// <summary>
	/// Sets m_Chat before anything reads it; ReportContent reads m_Chat, which only this method
	/// assigns, only when the menu was last filled for a world chat message.
	/// </summary>
	public void itemRefresh_Chat (ChatData chatData, bool isUp, PopMenuCallBack pmcb)
	{
		// The mode string picks the branch that the translation, reverse translation and report
		// methods take.
		m_Type = "chat";
		m_ChatData = chatData;
		m_IsUp = isUp;
		m_Chat = m_ChatData.chatData;
		// Cached translation of this message; TranslateChatContent reuses its
		// translateAfterContent instead of sending a new request.
		m_TranslateData = m_ChatData.translateData;
		//标识
		m_MarkId = m_Chat.guid.ToString ();
		//赋值
		this.cb = pmcb.cb;
		//标题
		labelTxs [0].text = m_Chat.name;
		// Original text, used as the translator input, the copied text and the report content.
		translateContent = m_Chat.message;
		//item项
		string iName = string.Empty;
		Callback method = null;
		// Offers the opposite of the current state: an untranslated message gets Translate, a
		// translated one gets Original.
		if (!m_ChatData.isTranslated) {
			iName = Localization.Get ("ui_chat_item_translate");
			method = TranslateChatContent;
		} else {
			iName = Localization.Get ("ui_chat_item_original");
			method = ReverseTranslateChatContent;
		}
		List<PopItemData> datas = new List<PopItemData> ();
		// Translate and Report are added only when the id converts to a non-zero integer, so for
		// id 0 the menu holds Copy alone.
		if (HelperUtils.hlpObjectToInt (m_MarkId) != 0)
			datas.Add (new PopItemData (iName, method));
		datas.Add (new PopItemData (Localization.Get ("ui_chat_item_copy"), CopyContent));
		if (HelperUtils.hlpObjectToInt (m_MarkId) != 0)
			datas.Add (new PopItemData (Localization.Get ("ui_chat_item_report"), ReportContent));
		// ItemPanel builds one PopMenuItem per entry, in list order: Translate, Copy, Report.
		itemPanel.itpRefreshItem (datas, "Prefab/UI/Panel/PopMenuItem", null);
		//位置调整
		PositionInit ();
	}

	/// <summary>
	/// Same flow as itemRefresh_Chat for legion entries, but it also keeps the event id, which the
	/// legion branches use to save translations and tag broadcasts.
	/// </summary>
	public void itemRefresh_Legion (ChatLegionItemData chatLegionData, bool isUp, PopMenuCallBack pmcb)
	{
		m_Type = "chatlegion";
		m_ChatLegionItemData = chatLegionData;
		m_IsUp = isUp;
		m_TranslateData = m_ChatLegionItemData.translateData;
		//标识
		m_MarkId = m_ChatLegionItemData.guid.ToString ();
		m_EventId = m_ChatLegionItemData.eventId;
		//赋值
		this.cb = pmcb.cb;
		//标题
		labelTxs [0].text = m_ChatLegionItemData.name;
		translateContent = m_ChatLegionItemData.content;
		//item项
		string iName = string.Empty;
		Callback method = null;
		if (!m_ChatLegionItemData.isTranslated) {
			iName = Localization.Get ("ui_chat_item_translate");
			method = TranslateChatContent;
		} else {
			iName = Localization.Get ("ui_chat_item_original");
			method = ReverseTranslateChatContent;
		}
		List<PopItemData> datas = new List<PopItemData> ();
		if (HelperUtils.hlpObjectToInt (m_MarkId) != 0)
			datas.Add (new PopItemData (iName, method));
		datas.Add (new PopItemData (Localization.Get ("ui_chat_item_copy"), CopyContent));
		if (HelperUtils.hlpObjectToInt (m_MarkId) != 0)
			datas.Add (new PopItemData (Localization.Get ("ui_chat_item_report"), ReportContent));
		itemPanel.itpRefreshItem (datas, "Prefab/UI/Panel/PopMenuItem", null);
		//位置调整
		PositionInit ();
	}

	/// <summary>
	/// Player entry from the last user refresh; ChatPTP adds it to the private chat list.
	/// </summary>
	PtpPlayerItemData m_Ptp;

	/// <summary>
	/// Fills the menu for a player with Watch, private chat, and Add friend only when the player is
	/// not already a focused friend; cb is passed in directly here.
	/// </summary>
	public void itemRefresh_User (PtpPlayerItemData ptp, bool isUp, Callback cb)
	{
		m_Type = "user";
		m_Ptp = ptp;
		//标识
		m_MarkId = ptp.guid.ToString ();
		//赋值
		m_IsUp = isUp;
		this.cb = cb;
		//标题
		labelTxs [0].text = ptp.name;
		//item项
		List<PopItemData> datas = new List<PopItemData> ();
		datas.Add (new PopItemData (Localization.Get ("ui_chat_watch_user"), WatchUser));
		datas.Add (new PopItemData (Localization.Get ("ui_chat_title_ptp"), ChatPTP));
		if (!Player.instance.socHandle.isFocusedFriend (HelperUtils.hlpObjectToLong (m_MarkId))) {
			datas.Add (new PopItemData (Localization.Get ("ui_friend_addfriend"), ApplyFriend));
		}
		itemPanel.itpRefreshItem (datas, "Prefab/UI/Panel/PopMenuItem", null);
		//位置调整
		PositionInit ();
	}

	#region 基类方法重构
	/// <summary>
	/// Id of the current target as a string; it is sent to the translator, compared with the reply
	/// and converted to a long for social requests.
	/// </summary>
	string m_MarkId;
	string m_EventId;
	/// <summary>
	/// 相对位置
	/// </summary>
	bool m_IsUp;

	/// <summary>
	/// 初始化界面背景相对位置 默认设置为上显示
	/// </summary>
	public void PositionInit ()
	{
		// Up: background unrotated, pivot at top-left and panel 30 units above. Down: background
		// flipped 180 degrees about X, pivot at bottom-left and panel 30 units below.
		if (m_IsUp) {
			bgImg.transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
			panelTrans.pivot = new Vector2 (0f, 1f);
			panelTrans.localPosition = new Vector3 (0, 30f, 0);
		} else {
			bgImg.transform.localRotation = Quaternion.Euler (new Vector3 (180f, 0f, 0f));
			panelTrans.pivot = new Vector2 (0f, 0f);
			panelTrans.localPosition = new Vector3 (0, -30f, 0);
		}
	}

	/// <summary>
	/// 接口回调方法
	/// </summary>
	Callback cb;
	Callback<bool> cb3;

	/// <summary>
	/// Every menu action ends here; for a network translation it runs only after HostPost gets its
	/// reply.
	/// </summary>
	public void CallBackMethodOper ()
	{
		//回调方法关闭菜单
		if (cb != null)
			cb ();
	}

	#endregion

	#region 聊天内容操作

	/// <summary>
	/// 翻译信息
	/// </summary>
	TranslateData m_TranslateData;

	/// <summary>
	/// 需要翻译的内容
	/// </summary>
	string translateContent;

	public void TranslateChatContent ()
	{
		// With cached translated text the result is applied locally with no request; with no
		// cache, or empty text, the request path runs.
		if (m_TranslateData != null) {
			//发送翻译结果
			string cText = m_TranslateData.translateAfterContent;
			if (!string.IsNullOrEmpty (cText)) {
				switch (m_Type) {
				case "chat":
					// World chat keeps the flag on ChatData and saves the whole ChatData; the
					// legion branch sets it on both TranslateData and the item and saves by event
					// id.
					m_ChatData.isTranslated = true;
					Player.instance.chatHandle.UpdateTranslateData (m_ChatData);
					Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2.ToString (), m_ChatData.chatId.ToString (), cText);
					break;
				case "chatlegion":
					m_TranslateData.isTranslated = true;
					m_ChatLegionItemData.translateData = m_TranslateData;
					m_ChatLegionItemData.isTranslated = true;
					Player.instance.chatHandle.UpdateLegionTranslateData (m_EventId, m_TranslateData);
					Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT.ToString (), m_ChatLegionItemData);
					Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION.ToString (), m_ChatLegionItemData.eventId, cText);
					break;
				}

				// The menu closes at once only on the cached path; on the request path HostPost
				// closes it after the reply.
				CallBackMethodOper ();
			} else {
				//提交翻译
				StartCoroutine (HostPost ());
				// The request starts first, then the chat view is told to show its loading state
				// for this message.
				switch (m_Type) {
				case "chat":
					Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING.ToString (), m_ChatData.chatId.ToString (), true, false);
					break;
				case "chatlegion":
					Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING_LEGION.ToString (), m_ChatLegionItemData.eventId, true, false);
					break;
				}
			}
		} else {
			//提交翻译
			StartCoroutine (HostPost ());
			switch (m_Type) {
			case "chat":
				Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING.ToString (), m_ChatData.chatId.ToString (), true, false);
				break;
			case "chatlegion":
				Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING_LEGION.ToString (), m_ChatLegionItemData.eventId, true, false);
				break;
			}
		}
	}

	/// <summary>
	/// 翻译
	/// </summary>
	/// <returns>The host post.</returns>
	public IEnumerator HostPost ()
	{
		// The host comes from the TANK_TRANSLATOR_HOST environment variable when set, otherwise
		// from a built-in default.
		string url = (Environment.GetEnvironmentVariable("TANK_TRANSLATOR_HOST") ?? "http://translator.example") + "/translator/translator.php";
		//创建表单
		WWWForm requsetForm = new WWWForm ();
		// Form fields: the message id, the target language from the chat handler, and the original
		// text.
		requsetForm.AddField ("id", m_MarkId);
		requsetForm.AddField ("to", Player.instance.chatHandle.Lang);
		requsetForm.AddField ("text", translateContent);

		//发送
		WWW g = new WWW (url, requsetForm);
		// Suspends the coroutine until the request completes.
		yield return g;
		Dictionary<string, string> dic = new Dictionary<string, string> ();
		if (!string.IsNullOrEmpty (g.text)) {
			JsonObject jsondata = SimpleJson.SimpleJson.DeserializeObject<JsonObject> (g.text);
			// Each JSON value is stored as its ToString text under its field name.
			foreach (KeyValuePair<string,object> it in jsondata) {
				dic [it.Key] = it.Value.ToString ();
			}
			// m_MarkId is read after the wait, so the reply is applied only if its id matches the
			// message the menu holds now. An empty or mismatched reply stores nothing, and the
			// loading state is switched off only inside TranslateStateChange.
			if (dic ["id"].Equals (m_MarkId)) {
				//标识正确
				TranslateData td = new TranslateData ();
				td.markId = m_MarkId;
				td.lang = Player.instance.chatHandle.Lang;
				td.translateBeforeContent = translateContent;
				td.translateAfterContent = dic ["text"];
				TranslateStateChange (td);
			}
		}
		// Runs whether or not a translation was applied.
		CallBackMethodOper ();
	}

	public void CopyContent ()
	{
		// Copies the original text even when the message is shown translated.
		DeviceInterface.CopyStringToDevClipboard (translateContent);
		Messenger.Broadcast (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_chat_item_copu_success"));
		CallBackMethodOper ();
	}

	public void ReportContent ()
	{
		// Reports are rate limited: allowed when no report time is recorded (0) or the configured
		// interval has passed. E.g. last report at 100 s, now 250 s, rule 120 s: 150 >= 120, so
		// the window opens; with rule 300 s the notice shows 300/60 = 5 minutes.
		float t = ChatCaster.reportTime;
		float t2 = Time.time;
		float t3 = DataAccessor.instance.configGetData ().dtcGetChatRule ();
		if (t == 0f || ((t2 - t) >= t3)) {
			Dictionary<string,object> chatExampleParams = new Dictionary<string, object> ();
			// The id comes from the legion item in legion mode and from m_Chat otherwise.
			chatExampleParams ["id"] = m_Type == "chatlegion" ? (object)m_ChatLegionItemData.guid : m_Chat.guid;
			chatExampleParams ["content"] = translateContent;
			UIManager.UIMShowWindow ("ChatExampleWindow", chatExampleParams);
		} else {
			UIManager.UIMShowInformWindow (string.Format (Localization.Get ("ui_chatrule_report_time"), (int)(t3 / 60f)), Localization.Get ("ui_makesure"), null, true, false, null, false, false, 0L, null, -1);
		}
		// The menu closes in both branches.
		CallBackMethodOper ();
	}

	/// <summary>
	/// Applies a fresh translation from HostPost: stores it on the target, saves it through the
	/// chat handler, broadcasts the new text, then switches the loading state off.
	/// </summary>
	public void TranslateStateChange (TranslateData td)
	{
		//赋值翻译消息
		string cText = td.translateAfterContent;
		switch (m_Type) {
		case "chat":
			m_ChatData.translateData = td;
			Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2.ToString (), m_ChatData.chatId.ToString (), cText);
			m_ChatData.isTranslated = true;
			Player.instance.chatHandle.UpdateTranslateData (m_ChatData);
			break;
		case "chatlegion":
			td.isTranslated = true;
			m_ChatLegionItemData.translateData = td;
			m_ChatLegionItemData.isTranslated = true;
			Player.instance.chatHandle.UpdateLegionTranslateData (m_EventId, td);
			//分发
			Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT.ToString (), m_ChatLegionItemData);
			Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION.ToString (), m_ChatLegionItemData.eventId.ToString (), cText);
			break;
		}
		switch (m_Type) {
		case "chat":
			Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING.ToString (), m_ChatData.chatId.ToString (), false, false);
			break;
		case "chatlegion":
			Messenger.Broadcast<string, bool> (GameEvents.EVT_TRANSLATE_LOADING_LEGION.ToString (), m_ChatLegionItemData.eventId, false, false);
			break;
		}

	}

	/// <summary>
	/// Restores the text kept in translateBeforeContent; with no translation data nothing happens
	/// and the menu stays open.
	/// </summary>
	public void ReverseTranslateChatContent ()
	{
		if (m_TranslateData != null) {
			//发送翻译结果
			string cText = m_TranslateData.translateBeforeContent;
			switch (m_Type) {
			case "chat":
				m_ChatData.isTranslated = false;
				Player.instance.chatHandle.UpdateTranslateData (m_ChatData);
				Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2.ToString (), m_ChatData.chatId.ToString (), cText);
				break;
			case "chatlegion":
				m_TranslateData.isTranslated = false;
				m_ChatLegionItemData.translateData = m_TranslateData;
				m_ChatLegionItemData.isTranslated = false;
				Player.instance.chatHandle.UpdateLegionTranslateData (m_EventId, m_TranslateData);
				Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT.ToString (), m_ChatLegionItemData);
				Messenger.Broadcast (GameEvents.EVT_TRANSLATE_CONTENT_CHAT_2_LEGION.ToString (), m_ChatLegionItemData.eventId, cText);
				break;
			}

			CallBackMethodOper ();
		}
	}

	#endregion

	#region 非聊天操作

	/// <summary>
	/// Sends a watch request for the player id converted to a long.
	/// </summary>
	public void WatchUser ()
	{
		HelperUtils.hlpPlyButtonSound ();
		Player.instance.socHandle.sevWatchUserRequest (HelperUtils.hlpObjectToLong (m_MarkId));

		CallBackMethodOper ();
	}

	public void ChatPTP ()
	{
		HelperUtils.hlpPlyButtonSound ();
		//打开悄悄话窗口
		Player.instance.chatHandle.AddToPTPIdList (m_Ptp);
		// The private chat list entry and ChatCaster.PtpGuid are both set before ChatWindow opens
		// with type 1.
		ChatCaster.PtpGuid = HelperUtils.hlpObjectToLong (m_MarkId);
		Dictionary<string,object> chatParams = new Dictionary<string, object> ();
		chatParams ["type"] = 1;
		UIManager.UIMShowWindow ("ChatWindow", chatParams);

		CallBackMethodOper ();
	}

	public void ApplyFriend ()
	{
		HelperUtils.hlpPlyButtonSound ();
		//如果已经在关注的好友中 就不显示
		if (!Player.instance.socHandle.isFocusedFriend (HelperUtils.hlpObjectToLong (m_MarkId))) {
			Player.instance.socHandle.sevFriendApplyRequest (HelperUtils.hlpObjectToLong (m_MarkId));
		}

		CallBackMethodOper ();
	}

	#endregion
}
