/*
 * A pooled row for a friend-list entry. itemRefresh fills name, level, online colour, rank icon
 * and country flag, and stores the fields the handlers use before calling SendRewardUpdate. The
 * gift area shows only for entries of type Friend, and switches between send and already-sent by
 * checking curSendRewardFriendsId. It is redrawn on the send-reward list event, subscribed while
 * the row is enabled. FunctionMethod opens a pooled FunctionWindow with chat, watch and delete
 * actions. SendRewardMethod sends a gift to this userid.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FriendItem : ObjectCache, IPanelItem {

	public Image isonline;
	public Image Militaryicon;
	public Image city;
	public Text name;
	public Text lv;
	public Transform functionparent;
	public GameObject SendRewardPart;
	public GameObject SendReward;
	public GameObject HasSendReward;

	private long userid;
	private string nickname;
	private long military;
	private SocialPlayerType friendtype;

	private int maxfriendsendrewardcount;

	private FunctionWindow function;

	public override void objEnable() {
		Messenger.AddListener(GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE.ToString(), SendRewardUpdate);
		base.objEnable ();
		mTrans.localScale = Vector3.one;
		// The gift limit is read from config on every enable and is used by SendRewardMethod.
		maxfriendsendrewardcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("friend.gift.send.limit").configValue);
	}
	
	public override void objDisable(Transform poolroot) {
		Messenger.RemoveListener(GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE.ToString(), SendRewardUpdate);
		userid = 0;
		base.objDisable (poolroot);
	}
	
	public void itemRefresh(object content)
	{
		FriendDataInfo frienddata = (FriendDataInfo)content;
		friendtype = frienddata.ItemType;
		name.text = frienddata.NickName;
		nickname = frienddata.NickName;
		military = frienddata.militaryrank;
		if (frienddata.onlinestate == SocialManager.SocialOnlineState.SOS_ONLINE) {
			isonline.color = Color.green;
		}
		else if (frienddata.onlinestate == SocialManager.SocialOnlineState.SOS_BATTLE) {
			isonline.color = Color.red;
		}
		else {
			isonline.color = Color.grey;
		}
		MilitaryInfo info = DataAccessor.instance.mltGetData().MilitaryGet(DataAccessor.instance.mltGetData().MilitaryIdSelect(frienddata.militaryrank));
		Militaryicon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", info.militaryIcon, (arg1) => {
			if (Militaryicon == null) {
				return;
			}
			Militaryicon.enabled = true;
			Militaryicon.sprite = arg1;
		});
		TankUtils.tkuLoadFlag(frienddata.Country, (arg1) => {
			// The flag loads asynchronously, and the check keeps the callback from touching a
			// destroyed row or image.
			if (this == null || city == null) {
				return;
			}
			city.sprite = arg1;
		});
		lv.text = string.Format("LV.{0}",frienddata.UserLv);
		userid = frienddata.UserId;
		// Redraws the gift buttons for the newly stored userid and type.
		SendRewardUpdate ();
	}

	public void FunctionMethod() {
		ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/FunctionWindow"),delegate(string bundleName, UnityEngine.Object prefabObj) {
			function = ObjectCachePool.instance.ocpNew<FunctionWindow>(prefabObj.name, prefabObj as GameObject, functionparent, Vector3.zero);
			FunctionWindow.FunctionItemInfo functioninfo = new FunctionWindow.FunctionItemInfo();
			functioninfo.textkeys = new List<string>();
			functioninfo.btnmethods = new List<KeyValuePair<string, Callback>>();
			functioninfo.textkeys.Add(nickname);
			functioninfo.btnmethods.Add(new KeyValuePair<string, Callback>(Localization.Get("ui_chat_title_ptp"), chatmethod));
			functioninfo.btnmethods.Add(new KeyValuePair<string, Callback>(Localization.Get("ui_chat_watch_user"), WatchUser));
			// Compared with the request row's popup, this one adds a delete action bound to
			// removebtn.
			functioninfo.btnmethods.Add (new KeyValuePair<string, Callback>(Localization.Get("ui_friend_button_del"), removebtn));
			functioninfo.isup = functionparent.position.y < UIRoot.instance.childCanvasObj.transform.position.y;
			function.itemRefresh(functioninfo);
		});
		HelperUtils.TriggerCanvasEvent(delegate() {
			ObjectCachePool.instance.Store<FunctionWindow>(function);
			HelperUtils.DestoryCanvasEvent();
		});
	}

	private void closefunctionwindow()
	{
		ObjectCachePool.instance.Store<FunctionWindow>(function);
		HelperUtils.DestoryCanvasEvent();
	}

	public void removebtn() {
		HelperUtils.hlpPlyButtonSound();
		// Removal is sent only from the confirm callback. The popup closes at once whether or not
		// the player confirms.
		if (Player.instance.socHandle.isFocusedFriend(userid)) {
			UIManager.UIMShowInformWindow(Localization.Get("ui_unfocus_des"),Localization.Get("ui_makesure"), delegate() {
				Player.instance.socHandle.sevFriendRemoveRequest(userid);
			});
		}
		closefunctionwindow ();
	}

	public void WatchUser() {
		HelperUtils.hlpPlyButtonSound();
		if (userid != 0) {
			Player.instance.socHandle.sevWatchUserRequest(userid);
		}
		closefunctionwindow ();
	}

	public void chatmethod() {
		HelperUtils.hlpPlyButtonSound();
		PtpPlayerItemData item = new PtpPlayerItemData();
		item.guid = userid;
		item.name = nickname;
		item.militray = military;
		Player.instance.chatHandle.AddToPTPIdList(item);
		// The peer is added to the PTP list and selected before ChatWindow opens with type 1.
		ChatCaster.PtpGuid = userid;
		UIManager.UIMShowWindow("ChatWindow", new Dictionary<string, object>() {
			{ "type", 1 }
		});
		closefunctionwindow ();
	}

	private void SendRewardUpdate()
	{
		// Entries of any other type hide the whole gift area.
		if (friendtype == SocialPlayerType.Friend) {
			SendRewardPart.SetActive(true);
			if (!SocialManager.instance.curSendRewardFriendsId.Contains(userid)) {
				SendReward.SetActive(true);
				HasSendReward.SetActive(false);
			}
			else {
				SendReward.SetActive(false);
				HasSendReward.SetActive(true);
			}
		}
		else {
			SendRewardPart.SetActive(false);
		}
	}

	public void SendRewardMethod()
	{
		HelperUtils.hlpPlyButtonSound ();
		// For example, a limit of 5 with 5 gifts already sent gives 0 and shows the full message.
		if (maxfriendsendrewardcount - SocialManager.instance.curFriendSendRewardCount == 0) {
			Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_send_reward_full"));
			return;
		}
		if (userid != 0) {
			List<long> ids = new List<long>();
			ids.Add(userid);
			Player.instance.socHandle.sevFriendGiftRequest(ids);
		}
	}
}
