/*
 * A pooled list row for an incoming friend request. itemRefresh copies a FriendDataInfo's name,
 * level, rank icon and online colour into the UI. It also keeps userid, nickname and military for
 * the button handlers. FunctionMethod opens a pooled FunctionWindow popup with chat and watch
 * actions, and each action sends the popup back to the pool through closefunctionwindow.
 * AcceptMethod sends this user's accept or reject decision.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FriendAcceptItem : ObjectCache, IPanelItem {

	public Image isonline;
	public Image Militaryicon;
	public Text name;
	public Text lv;
	public Transform functionparent;

	private long userid;
	private string nickname;
	private long military;

	private FunctionWindow function;

	public override void objEnable() {
		base.objEnable ();
		// The scale is reset each time the row is taken from the pool.
		mTrans.localScale = Vector3.one;
	}

	public override void objDisable(Transform poolroot) {
		// Clearing userid on pooling lets WatchUser detect a row with no friend loaded, since it
		// skips the request when userid is 0.
		userid = 0;
		base.objDisable (poolroot);
	}

	public void itemRefresh(object content)
	{
		FriendDataInfo frienddata = (FriendDataInfo)content;
		name.text = frienddata.NickName;
		nickname = frienddata.NickName;
		military = frienddata.militaryrank;
		// The dot is green when online, red in battle and grey for any other state.
		if (frienddata.onlinestate == SocialManager.SocialOnlineState.SOS_ONLINE) {
			isonline.color = Color.green;
		}
		else if (frienddata.onlinestate == SocialManager.SocialOnlineState.SOS_BATTLE) {
			isonline.color = Color.red;
		}
		else {
			isonline.color = Color.grey;
		}
		// The raw rank value is first mapped to a military id, then to its info for the icon name.
		MilitaryInfo info = DataAccessor.instance.mltGetData().MilitaryGet(DataAccessor.instance.mltGetData().MilitaryIdSelect(frienddata.militaryrank));
		// The icon stays hidden until the sprite arrives asynchronously. The null check covers a
		// row destroyed before loading finishes.
		Militaryicon.enabled = false;
		TankUtils.tkuGetObjectHolderRes<Sprite>("icon_military", info.militaryIcon, (arg1) => {
			if (Militaryicon == null) {
				return;
			}
			Militaryicon.enabled = true;
			Militaryicon.sprite = arg1;
		});
		lv.text = string.Format("LV.{0}",frienddata.UserLv);
		userid = frienddata.UserId;
	}

	public void FunctionMethod() {
		// The popup prefab loads asynchronously. The callback takes function from the pool under
		// functionparent, with nickname as its text and two buttons. isup records whether
		// functionparent lies lower than the child canvas on the y axis.
		ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/FunctionWindow"),delegate(string bundleName, UnityEngine.Object prefabObj) {
			function = ObjectCachePool.instance.ocpNew<FunctionWindow>(prefabObj.name, prefabObj as GameObject, functionparent, Vector3.zero);
			FunctionWindow.FunctionItemInfo functioninfo = new FunctionWindow.FunctionItemInfo();
			functioninfo.textkeys = new List<string>();
			functioninfo.btnmethods = new List<KeyValuePair<string, Callback>>();
			functioninfo.textkeys.Add(nickname);
			functioninfo.btnmethods.Add(new KeyValuePair<string, Callback>(Localization.Get("ui_chat_title_ptp"), chatmethod));
			functioninfo.btnmethods.Add(new KeyValuePair<string, Callback>(Localization.Get("ui_chat_watch_user"), WatchUser));
			functioninfo.isup = functionparent.position.y < UIRoot.instance.childCanvasObj.transform.position.y;
			function.itemRefresh(functioninfo);
		});
		// Registers a canvas event that pools the popup and removes itself, the same two steps
		// closefunctionwindow performs after a button is used.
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
		ChatCaster.PtpGuid = userid;
		UIManager.UIMShowWindow("ChatWindow", new Dictionary<string, object>() {
			{ "type", 1 }
		});
		closefunctionwindow ();
	}

	/// <summary>
	/// Only acceptance is limited, and rejecting always reaches the request. For example, with a
	/// limit of 50 and 50 focused friends, 50 - 50 = 0 shows the full-list message and returns.
	/// </summary>
	public void AcceptMethod(bool isaccept) {
		HelperUtils.hlpPlyButtonSound();
		int curfriend = SocialManager.instance.getFocusFriends().Count;
		// The configValue of "game.friend.limit" is converted with hlpObjectToInt.
		int maxfriend = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("game.friend.limit").configValue);
		if (isaccept) {
			if (maxfriend - curfriend <= 0) {
				Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_accept_fullfriend"));
				return;
			}
		}
		List<long> playerids = new List<long>();
		playerids.Add (userid);
		if (playerids.Count > 0) {
			Player.instance.socHandle.sevFriendExamineRequest(playerids, isaccept);
		}
	}
}
