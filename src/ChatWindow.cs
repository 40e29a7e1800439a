/*
 * Drives a tabbed chat window with world, private, legion and team tabs, fed by Messenger events
 * that it subscribes to in open and removes in close. open reads the requested chat type and shows
 * the matching tabs. Once the opening animation ends, OpenAnimationFinished picks the first tab
 * through toggleTab, which swaps layouts and input fields, sets the active chatType and refreshes
 * the panel. The Update* handlers rebuild only the visible tab and otherwise light a notice
 * marker. Sends go through SendWorldMessage, and the CountDown coroutine shows the world-chat
 * cooldown held in ChatCaster.chatTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;

public class ChatWindow : Window
{
	private bool canDestroy = true;

	/// <summary>
	/// Input field that SendWorldMessage and textChange read and write; toggleTab points it at ipf
	/// for the world, legion and team tabs and at ipf2 for the private tab.
	/// </summary>
	private InputField curIpf;
	public InputField ipf;
	public InputField ipf2;
	public ItemPanel itemPanelIP;
	public Text sendTx;
	public Button sendBtn;
	public GameObject tabObj1;
	public GameObject tabObj2;
	public GameObject tabObj3;
	public GameObject tabObj4;
	public Text tabObj1Tx;
	public Text tabObj2Tx;
	public Text tabObj3Tx;
	public Text tabObj4Tx;
	/// <summary>
	/// togfg, togbg and togTx are matched by index with tab ids 0 to 3; toggleTab loops to
	/// togfg.Count, so the other two lists need at least as many entries.
	/// </summary>
	public List<Image> togfg;
	public List<Image> togbg;
	public List<Text> togTx;

	public GameObject ptpNoticeObj;
	public GameObject legionNoticeObj;
	public GameObject CenterPointerObj;

	/// <summary>
	/// Active channel: set from the open parameters, then replaced by toggleTab; SendWorldMessage
	/// and AaginSend branch on it.
	/// </summary>
	private int chatType = Constant.CHAT_TYPE_TOGETHER;
	public CanvasGroup cg;

	public ItemPanel ptpplayerItemPanel;
	public ItemPanel ptpchatItemPanel;

	/// <summary>
	/// allowTime is the world-chat cooldown in seconds, read from the chat.time.limit config;
	/// chatTime and chatTime2 are the CountDown start time and its remaining whole seconds.
	/// </summary>
	private float allowTime;
	private float chatTime;
	private int chatTime2;

	public GameObject layout1Obj;
	public GameObject layout2Obj;

	/// <summary>
	/// Starts at -1 so the first toggleTab call always counts as a tab change and runs its refresh.
	/// </summary>
	private int tabId = -1;
	/// <summary>
	/// Stays false until the first tab change, so the automatic selection after opening plays no
	/// tab sound.
	/// </summary>
	private bool tabSound = false;
	/// <summary>
	/// Whether the legion notice marker starts visible, taken from the isShowNotice open parameter.
	/// </summary>
	private bool isShowNotice = false;

	private int testCount = 0;
    static Dictionary<string, int> adc;

	public ChatWindow()
		: base()
	{
	}

	/// <summary>
	/// Each listener added here has a matching RemoveListener in close; adding one without the
	/// other leaves a handler registered after the window closes.
	/// </summary>
	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		Messenger.AddListener(GameEvents.EVT_CHAT_UPDATE_WORLD.ToString(),UpdateChatWorld);
        Messenger.AddListener<long>(GameEvents.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);
		Messenger.AddListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), UpdateChatPtp);
		Messenger.AddListener<long>(GameEvents.EVT_CHAT_OPEN_PTP.ToString(), OpenPtp);
		Messenger.AddListener<long>(GameEvents.EVT_CHAT_SELECT_PTP.ToString(), UpdateChatPtp2);
		Messenger.AddListener(GameEvents.EVT_AGAIN_SEND.ToString(),AaginSend);
		Messenger.AddListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(),UpdateLegionEvent);

		if(windowParams["isShowNotice"] != null)
		{
			isShowNotice = (bool)windowParams["isShowNotice"];
		}
		if(isShowNotice)
		{
			legionNoticeObj.SetActive(true);
		}
		else
		{
			legionNoticeObj.SetActive(false);
		}
		if(Player.instance.chatHandle.IsPTPNotice())
		{
			ptpNoticeObj.SetActive(true);
		}
		else
		{
			ptpNoticeObj.SetActive(false);
		}
		// Cooldown length used by CountDown, read again on every open.
		allowTime=HelperUtils.hlpObjectToFloat(DataAccessor.instance.configGetData().GetConfigInfo("chat.time.limit").configValue);
		// Only decides which tabs are visible; selecting a tab and refreshing its panel wait for
		// OpenAnimationFinished.
		chatType=HelperUtils.hlpObjectToInt(windowParams["type"]);
		switch(chatType)
		{
		case Constant.CHAT_TYPE_TOGETHER:
			tabObj1.SetActive (true);
			tabObj2.SetActive (true);
			tabObj3.SetActive (true);
			tabObj4.SetActive (false);
			tabObj1Tx.text = Localization.Get ("ui_chat_title_world");
			tabObj2Tx.text = Localization.Get ("ui_chat_title_ptp");
			tabObj3Tx.text = Localization.Get ("ui_title_legion");
			break;
		case Constant.CHAT_TYPE_TEAM:
			tabObj1.SetActive (false);
			tabObj2.SetActive (false);
			tabObj3.SetActive (false);
			tabObj4.SetActive (true);
			tabObj4Tx.text = Localization.Get ("ui_chat_title_team");
			break;
		case Constant.CHAT_TYPE_PRIVATE:
			tabObj1.SetActive (false);
			tabObj2.SetActive (true);
			tabObj3.SetActive (false);
			tabObj4.SetActive (false);
			tabObj2Tx.text = Localization.Get ("ui_chat_title_ptp");
			break;
		// Unlisted types, including CHAT_TYPE_MAIL, show the same three tabs as
		// CHAT_TYPE_TOGETHER.
		default:
			tabObj1.SetActive (true);
			tabObj2.SetActive (true);
			tabObj3.SetActive (true);
			tabObj4.SetActive (false);
			tabObj1Tx.text = Localization.Get ("ui_chat_title_world");
			tabObj2Tx.text = Localization.Get ("ui_chat_title_ptp");
			tabObj3Tx.text = Localization.Get ("ui_title_legion");
			break;
		}

		sendTx.text = string.Format("{0}", Localization.Get("ui_button_send"));
	}

	public override void close (bool playTween)
	{
		base.close (playTween);
		Messenger.RemoveListener(GameEvents.EVT_CHAT_UPDATE_WORLD.ToString(), UpdateChatWorld);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_UPDATE_TEAM.ToString(), UpdateChatTeam);
        Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_UPDATE_PTP.ToString(), UpdateChatPtp);
		Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_OPEN_PTP.ToString(), OpenPtp);
		Messenger.RemoveListener<long>(GameEvents.EVT_CHAT_SELECT_PTP.ToString(), UpdateChatPtp2);
		Messenger.RemoveListener(GameEvents.EVT_AGAIN_SEND.ToString(),AaginSend);
		Messenger.RemoveListener(GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString(),UpdateLegionEvent);
		// Reports to EVT_LEGIN_NOTICE listeners whether the legion notice marker is still lit at
		// close time.
		if(legionNoticeObj != null)
		{
			Messenger.Broadcast<bool>(GameEvents.EVT_LEGIN_NOTICE.ToString(),legionNoticeObj.activeInHierarchy, false);
		}
	}

	/// <summary>
	/// Closes with the close sound; pointerAnyWhere closes the same window silently.
	/// </summary>
	public void CloseWindow()
	{
		HelperUtils.playUISound("ui_close_window");
		UIManager.UIMCloseWindow(this.windowName);
	}

	public void pointerAnyWhere(){
		UIManager.UIMCloseWindow(this.windowName);
	}

	/// <summary>
	/// When a higher window opens over this one, this window closes instead of staying hidden
	/// beneath it.
	/// </summary>
	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		this.WindowMask.enabled = true;
		UIManager.UIMCloseWindow(this.windowName,true,true);
	}

	public override void ChangeShowEqual ()
	{
		canDestroy = true;
		this.WindowMask.enabled = true;
		gameObject.GetComponent<Animator>().Play(this.AnimatNameIn);
	}
			
	public override void ChangeShowHigh ()
	{
		canDestroy = true;
		this.WindowMask.enabled = true;
		gameObject.GetComponent<Animator>().Play(this.AnimatNameIn);
	}

	public override void justHidden (GameObject WillOpenObj = null)
	{
		
	}

	public override void justShow ()
	{
		
	}

	public override void CloseAnimationFinished ()
	{
	}

	/// <summary>
	/// Tab ids map as 0 world, 1 private, 2 legion (CHAT_TYPE_MAIL), 3 team; the switch in
	/// toggleTab uses the same numbering.
	/// </summary>
	public override void OpenAnimationFinished ()
	{	
		base.OpenAnimationFinished();
		switch(chatType)
		{
		case Constant.CHAT_TYPE_TOGETHER:
			toggleTab(0);
			break;
		case Constant.CHAT_TYPE_TEAM:
			toggleTab(3);
			break;
		case Constant.CHAT_TYPE_PRIVATE:
			toggleTab(1);
			break;
		case Constant.CHAT_TYPE_MAIL:
			toggleTab(2);
			break;
		default:
			toggleTab(0);
			break;
		}
	}

	public void OpenPtp(long guid)
	{
		toggleTab(1);
	}

	/// <summary>
	/// Updates the tab visuals on every call but rebuilds content only when tabId differs from the
	/// current one; each branch repoints curIpf, empties both input fields, sets chatType and
	/// clears itemPanelIP before loading that tab's data.
	/// </summary>
	public void toggleTab(int tabId)
	{
		if (this.tabId != tabId) {
			if (tabSound) {
				HelperUtils.playUISound ("ui_table");
			} else {
				tabSound = true;
			}
		}
		
		for(int i=0;i<togfg.Count;i++)
		{
			if(i==tabId)
			{
				togfg[i].enabled=false;
				togbg[i].enabled=true;
				togTx[i].color=Color.black;
			}
			else
			{
				togfg[i].enabled=true;
				togbg[i].enabled=false;
				togTx[i].color=Color.white;
			}
		}
		// Selecting the tab that is already current stops here, after only the visuals were
		// refreshed.
		if (this.tabId == tabId) {
			return;
		}
		this.tabId = tabId;


		switch(this.tabId)
		{
		case 0:
			Player.instance.chatHandle.chatType=Constant.CHAT_TYPE_TOGETHER;
			layout1Obj.SetActive(true);
			layout2Obj.SetActive (false);
			curIpf=ipf;
			ipf.text=string.Empty;
			ipf2.text=string.Empty;
			chatType=Constant.CHAT_TYPE_TOGETHER;
			itemPanelIP.itmClean();
			UpdateChatWorld();
			// The world tab keeps its cooldown: if a send time is still recorded, CountDown
			// restarts and works out what is left from ChatCaster.chatTime. It is started by name
			// so that ActiveSend can stop it with StopCoroutine.
			if(ChatCaster.chatTime != 0f && gameObject.activeInHierarchy)
			{
				StartCoroutine("CountDown");
			}
			break;
		case 1:
			// Leaving the world tab stops any running countdown and re-enables the send button,
			// since the cooldown applies only to world chat; ChatCaster.chatTime is left as it
			// was.
			ActiveSend();
			layout1Obj.SetActive(false);
			layout2Obj.SetActive (true);
			curIpf=ipf2;
			ipf.text=string.Empty;
			ipf2.text=string.Empty;
			chatType=Constant.CHAT_TYPE_PRIVATE;
			itemPanelIP.itmClean();
			// Reloads the private partner list, and the conversation too when ChatCaster.PtpGuid
			// is the selected partner, through UpdateChatPtp's guid check.
			UpdateChatPtp(ChatCaster.PtpGuid);
			ptpNoticeObj.SetActive(false);
			break;
		case 2:
			ActiveSend();
			Player.instance.chatHandle.chatType=Constant.CHAT_TYPE_MAIL;
			layout1Obj.SetActive(true);
			layout2Obj.SetActive (false);
			curIpf=ipf;
			ipf.text=string.Empty;
			ipf2.text=string.Empty;
			chatType=Constant.CHAT_TYPE_MAIL;
			itemPanelIP.itmClean();
			UpdateLegionEvent();
			legionNoticeObj.SetActive(false);
			// Opening the legion tab clears the legion notice both on screen and in legionHandle.
			Player.instance.legionHandle.isLegionNotice = false;
            break;
		case 3:
			ActiveSend();
			layout1Obj.SetActive(true);
			layout2Obj.SetActive (false);
			curIpf=ipf;
			ipf.text=string.Empty;
			ipf2.text=string.Empty;
			chatType=Constant.CHAT_TYPE_TEAM;
			itemPanelIP.itmClean();
			// UpdateChatTeam ignores its argument, so the user id passed here has no effect on
			// which messages load.
			UpdateChatTeam(Player.instance.user.id);
			break;
		}
	}

	/// <summary>
	/// Copies and reverses the world list before display and attaches CenterPointerObj to each
	/// entry; does nothing unless the world tab is showing.
	/// </summary>
	public void UpdateChatWorld()
	{
		if(this.tabId != 0) return;
		List<ChatData> curchd=new List<ChatData> ();
		curchd.AddRange(Player.instance.chatHandle.GetWorldChatData ());
		curchd.Reverse ();
		for (int i = 0; i < curchd.Count; i++) {
			curchd[i].CenterPointerObj = CenterPointerObj;
		}

		itemPanelIP.itpRefreshItem (curchd, "Prefab/UI/Panel/ChatItem2", delegate() {
			StartCoroutine(scrollbottom());
		});
	}
		
	public void UpdateChatTeam(long broadcastID)
	{
		if(this.tabId != 3) return;
		List<ChatData> curchd=new List<ChatData> ();
		curchd.AddRange(Player.instance.chatHandle.GetTeamChatData ());
		curchd.Reverse ();
		for (int i = 0; i < curchd.Count; i++) {
			curchd[i].CenterPointerObj = CenterPointerObj;
		}
		itemPanelIP.itpRefreshItem (curchd, "Prefab/UI/Panel/ChatItem2", delegate() {
			StartCoroutine(scrollbottom());
		});
	}

	/// <summary>
	/// Runs for incoming private messages. Off the private tab it only lights ptpNoticeObj; on it,
	/// it refreshes the partner list and, when the message's guid matches the open conversation,
	/// that conversation too. Example: with PtpGuid 42, a message for 42 refreshes both, a message
	/// for 7 only the list.
	/// </summary>
	public void UpdateChatPtp(long broadcastID)
	{
		if(this.tabId != 1)
		{
			ptpNoticeObj.SetActive(true);
			return;
		}
		PtpPlayerItemData[] PtpPlayerItemDatas = Player.instance.chatHandle.GetPTPIdList();			
		List<PtpPlayerItemData> curchd2=new List<PtpPlayerItemData> (PtpPlayerItemDatas);
		curchd2.Reverse ();			
		ptpplayerItemPanel.itpRefreshItem (curchd2, "Prefab/UI/Panel/PtpPlayerItem",null);
		if(curchd2 != null && curchd2.Count!=0 && broadcastID == ChatCaster.PtpGuid)
		{
            UpdateChatPtp2(broadcastID);
        }				
	}

	/// <summary>
	/// Has no tab check because EVT_CHAT_SELECT_PTP calls it directly when a partner is picked; a
	/// partner with no stored messages yields an empty panel.
	/// </summary>
	public void UpdateChatPtp2(long broadcastID)
	{
		List<ChatData> curchd=new List<ChatData> ();
		if(Player.instance.chatHandle.GetPTPChatData (broadcastID)!=null)
		{
			curchd.AddRange(Player.instance.chatHandle.GetPTPChatData (broadcastID));				
			curchd.Reverse ();
		}
		for (int i = 0; i < curchd.Count; i++) {
			curchd[i].CenterPointerObj = CenterPointerObj;
		}
		ptpchatItemPanel.itpRefreshItem (curchd, "Prefab/UI/Panel/ChatItem2", delegate() {
			StartCoroutine(scrollbottom());
		});
	}

	/// <summary>
	/// Legion events are converted in legionHandle's order, then reversed like the chat lists.
	/// </summary>
	public void UpdateLegionEvent()
	{
		if(this.tabId != 2)
		{
			legionNoticeObj.SetActive(true);
			return;
		}
		Player.instance.legionHandle.isLegionNotice = false;

		List<LegionEvent> lchd=new List<LegionEvent> ();
		List<ChatLegionItemData> curchd=new List<ChatLegionItemData> ();
		lchd.AddRange (Player.instance.legionHandle.GetLegionEventList ());
		eventToChatLegion (lchd, curchd);
		curchd.Reverse ();
		for (int i = 0; i < curchd.Count; i++) {
			curchd [i].CenterPointerObj = CenterPointerObj;
		}
		itemPanelIP.itpRefreshItem (curchd, "Prefab/UI/Panel/ChatLegionItem", delegate() {
			StartCoroutine(scrollbottom());
		});
	}

	/// <summary>
	/// Appends one ChatLegionItemData per displayable event to curChatLegion, in input order. Chat
	/// events carry cparam[0] to cparam[4], with cparam[1] and cparam[4] parsed as int and long.
	/// System events get a localized sentence with names wrapped in yellow rich-text color tags, -1
	/// for the numeric fields and no translation data.
	/// </summary>
	public void eventToChatLegion(List<LegionEvent> chd,List<ChatLegionItemData> curChatLegion)
	{
		for(int i=0;i<chd.Count;i++)
		{
			switch(chd[i].etype)
			{
			case Constant.EVT_LEGEND_CHAT:
				TranslateData aChatTranslateData = null;
				bool isTranslated = false;
				string strContent = chd[i].cparam[3];

				// If the message id has a translation entry, its translated text and flag replace
				// the raw cparam[3] content.
				Dictionary<string, TranslateData> curChatDataGather = Player.instance.chatHandle.legionTranslateDataDic;

				if (curChatDataGather.TryGetValue(chd[i].id, out aChatTranslateData)) 
				{
					aChatTranslateData = curChatDataGather[chd[i].id];
					isTranslated = aChatTranslateData.isTranslated;
					strContent = aChatTranslateData.translateAfterContent;
				}

				curChatLegion.Add (new ChatLegionItemData (chd [i].id, Constant.EVT_LEGEND_CHAT, chd [i].guid, chd [i].cparam [0], 
					strContent, HelperUtils.hlpObjectToInt (chd [i].cparam [1]), 
					chd [i].cparam [2], chd [i].ctime, aChatTranslateData, isTranslated, null, HelperUtils.hlpObjectToLong(chd[i].cparam[4])));
				break;
			case Constant.EVT_LEGEND_JOINAPPLY:
				// Join requests are listed only for members whose legion job is at least
				// TUANZHANG_QUANXIAN.
				if(Player.instance.legionHandle.hostlegionJob >= (int)LegionJob.TUANZHANG_QUANXIAN)
				{
					curChatLegion.Add(
						new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOINAPPLY, chd [i].guid, null, string.Format(Localization.Get("legionevent_content_joinapply"),string.Format("<color=#ffbb00>{0}</color>", 
											chd[i].cparam[0])), -1, null, chd [i].ctime, null, false, null, -1L));
				}
				break;
			case Constant.EVT_LEGEND_JOINAGREE:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOINAGREE, chd [i].guid, null, string.Format(Localization.Get("legionevent_title_joinagree"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0]),chd[i].cparam[1]), -1, null, chd [i].ctime, null, false, null, -1L));	
				break;
			case Constant.EVT_LEGEND_JOINREFUSE:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOINREFUSE, chd [i].guid, null, string.Format(Localization.Get("legionevent_content_joinrefuse"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0]),chd[i].cparam[1]), -1, null, chd [i].ctime, null, false, null, -1L));					
				break;
			case Constant.EVT_LEGEND_JOIN:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOIN, chd [i].guid, null, string.Format(Localization.Get("legionevent_title_join"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0])), -1, null, chd [i].ctime, null, false, null, -1L));					
				break;
			case Constant.EVT_LEGEND_LEAVE:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_LEAVE, chd [i].guid, null, string.Format(Localization.Get("legionevent_content_out"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0])), -1, null, chd [i].ctime, null, false, null, -1L));					
				break;
			case Constant.EVT_LEGEND_KICKOUT:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_KICKOUT, chd [i].guid , null, string.Format(Localization.Get("legionevent_content_kickout"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0]),string.Format("<color=white>{0}</color>",chd[i].cparam[1])), -1, null, chd [i].ctime, null, false, null, -1L));
				break;
			case Constant.EVT_LEGEND_JOBCHANGEUP:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOBCHANGEUP, chd [i].guid, null, string.Format(Localization.Get("legionevent_content_jobchangeup"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0]),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[1]),Localization.Get(HelperUtils.SwitchJobTypeKey(HelperUtils.hlpObjectToInt(chd[i].cparam[2])))), -1, null, chd [i].ctime, null, false, null, -1L));
				break;
			case Constant.EVT_LEGEND_JOBCHANGEDOWN:
				curChatLegion.Add(
					new ChatLegionItemData(chd [i].id, Constant.EVT_LEGEND_JOBCHANGEDOWN, chd [i].guid, null, string.Format(Localization.Get("legionevent_content_jobchangedown"),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[0]),string.Format("<color=#ffbb00>{0}</color>",chd[i].cparam[1]),Localization.Get(HelperUtils.SwitchJobTypeKey(HelperUtils.hlpObjectToInt(chd[i].cparam[2])))), -1, null, chd [i].ctime, null, false, null, -1L));
				break;
			// Donations, and any etype not listed, produce no entry.
			case Constant.EVT_LEGEND_DONATE:
				break;
			}
		}
	}
		
	/// <summary>
	/// Waits for the end of the frame so the refreshed panel has been laid out before the scroll
	/// position is set; 1 is the top edge in ScrollRect's normalized vertical position.
	/// </summary>
	private IEnumerator scrollbottom()
	{
		yield return new WaitForEndOfFrame ();
		itemPanelIP.transform.parent.GetComponent<ScrollRect>().verticalNormalizedPosition = 1.0f;
	}

	/// <summary>
	/// Handler for EVT_AGAIN_SEND: stamps the send time that CountDown and SendWorldMessage use for
	/// the world cooldown. The countdown starts only when the world tab and the window object are
	/// both active, because StartCoroutine needs an active GameObject.
	/// </summary>
	public void AaginSend()
	{
		ChatCaster.chatTime=Time.time;

		if(chatType == Constant.CHAT_TYPE_TOGETHER && gameObject.activeInHierarchy)
		{
			StartCoroutine("CountDown");
		}
	}

	public void ActiveSend()
	{
		StopCoroutine("CountDown");
		sendBtn.interactable=true;
		sendTx.text=string.Format("{0}",Localization.Get("ui_button_send"));
	}

	/// <summary>
	/// Remaining seconds are floor(allowTime - (now - send time)). Example: allowTime 10, sent at
	/// 100.0, started at 103.4 gives floor(6.6) = 6, so the label counts 6 down to 1 over six
	/// seconds. A result of 0 or less skips the loop and re-enables sending at once. Zeroing
	/// ChatCaster.chatTime at the end lifts the block in SendWorldMessage.
	/// </summary>
	public IEnumerator CountDown()
	{
		chatTime=Time.time;
		chatTime2=(int)Mathf.Floor(allowTime-(chatTime-ChatCaster.chatTime));

		sendBtn.interactable=false;

		while(chatTime2 > 0)
		{
			sendTx.text=string.Format("{0} ({1})",Localization.Get("ui_button_send"),chatTime2);
			chatTime2--;
			yield return new WaitForSeconds(1.0f);
		}

		sendBtn.interactable=true;
		sendTx.text=string.Format("{0}",Localization.Get("ui_button_send"));
		ChatCaster.chatTime=0;
	}

	/// <summary>
	/// Sends curIpf's text on the current channel; nothing happens while ChatCaster.isInvited is
	/// set or the text is empty.
	/// </summary>
	public void SendWorldMessage()
	{
		string content=curIpf.text;
		if(!ChatCaster.isInvited && !string.IsNullOrEmpty(content))
		{
			switch(chatType)
			{
			case Constant.CHAT_TYPE_TOGETHER:
				// World chat is blocked while a send time is recorded, which in this class only
				// the end of CountDown clears; this return also keeps the typed text.
				if(ChatCaster.chatTime != 0)
				{
					return;
				}
				Player.instance.chatHandle.sevChatChannelRequest(content, chatType);
				break;

			case Constant.CHAT_TYPE_TEAM:
				// Team chat targets the user's team id, passed as a string.
				Player.instance.chatHandle.sevChatChannelRequest(content,chatType,Player.instance.user.team.ToString());
				break;

			case Constant.CHAT_TYPE_MAIL:
				// A host legion id of 0 means no legion: an information window is shown instead of
				// sending.
				if(Player.instance.legionHandle.GetHostLegionId() ==0)
				{
					string informInfo=Localization.Get("ui_rank_legion_unhost");
					UIManager.UIMShowInformWindow(informInfo,Localization.Get("ui_makesure"),null,true);

				}
				else
				{
					Player.instance.legionHandle.sevLegionChatRequest(content);
				}
				break;

			case Constant.CHAT_TYPE_PRIVATE:
				// A PtpGuid of 0 means no partner is selected, so a pop message replaces the send.
				if(ChatCaster.PtpGuid != 0)
				{
					Player.instance.chatHandle.sevChatChannelRequest(content, chatType,ChatCaster.PtpGuid.ToString());
				}
				else
				{
					Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(),Localization.Get("ui_pop_message_nullptp"));
				}
				break;
			default:
				Player.instance.chatHandle.sevChatChannelRequest(content, chatType);
				break;
			}					
			// Clears the input after every path that did not return, including the no-legion and
			// no-partner cases.
			curIpf.text=string.Empty;
		}
	}

	//每次输入都限制字数显示
	public void textChange(string msg){
		
		// Weighted length limit from config. The loop adds HelperUtils.IsHanZi's weight for each
		// character and stops at the first index where the running total lies within one of the
		// limit, either side; the text is then cut after that index. Example, if every character
		// weighed 1 and the limit were 10: the total reaches 9 at index 8, so LegalStrCount is 8
		// and Remove(9) keeps 9 characters.
		int totalNumCount = DataAccessor.instance.configGetData().dtcGetChatWordsLimit();
		int strCount = 0;
		int LegalStrCount = 0;
		for(int i=0;i<msg.Length;i++){
			//遍历字符串的单个字符
			string str = msg[i].ToString();

			strCount += HelperUtils.IsHanZi(str);
			if(strCount >= totalNumCount - 1 && strCount <= totalNumCount + 1 ){ //中文状态输入时可能超出一个非汉字字符，需要消减
				LegalStrCount = i;
				break;
			}
		}

		string hanziStr;
		// LegalStrCount 0 means no cut, both when the total never entered the window and when the
		// first character already did; a cut at the last index keeps the whole string.
		if(LegalStrCount != 0)
		{
			if(LegalStrCount+1 != msg.Length){ //避免LegalStrCount+1超出字符串长度而报错
				hanziStr = msg.Remove(LegalStrCount + 1);
			}else{ //LegalStrCount+1超出字符串长度，导致LegalStrCount不需要加一位
				hanziStr = msg;
			}
		}
		else
		{
			hanziStr = msg;
		}
		
		// Writes into curIpf, the current tab's field, whichever field raised the change.
		curIpf.text = hanziStr;	
	}
}
