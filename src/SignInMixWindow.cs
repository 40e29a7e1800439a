/*
 * Hosts the reward and notice pages of the sign-in area; the reward page lists a tab for each
 * active activity and loads that activity's content through the tabs. open opens the embedded
 * notice window, listens for tab selections, requests each content prefab into gameobjmap under a
 * type key, reads the activity to preselect from the "activeid" parameter and switches to the
 * reward page. IniteUI decides which activities get tabs and what notice each shows, then selects
 * the tab for curActivetip in the panel's refresh callback. Each tab selection broadcast updates
 * curActivetip, so returning from a higher window reselects the same tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SignInMixWindow : Window {

	public Transform TapCacheWindowParent;

	public ItemPanel tappanel;
	
	public GameObject[] needjusthidobjs;

	public Window noticewindow;

	public GameObject RewardPart;
	public GameObject NoticePart;

	public Sprite defaultsprite;
	public Sprite isonsprite;

	public Image rewardTapIcon;
	public Image noticeTapIcon;

	public Text rewardTapText;
	public Text noticeTapText;

	public Shadow rewardTapshadow;
	public Shadow noticeTapshadow;

	string lasttapid;

	List<string> hasinitwindownames=new List<string>();
	/// <summary>
	/// Maps a content type key to its loaded prefab; filled by the asset callbacks in open and read
	/// by IniteUI when it builds tab entries.
	/// </summary>
	Dictionary<string,GameObject> gameobjmap = new Dictionary<string, GameObject> {};

	/// <summary>
	/// Id of the tab to select; set from the open parameters, by IniteUI and by each tab selection
	/// broadcast.
	/// </summary>
	string curActivetip = "signin";

	Color isoncolor = new Color (44 / 255f, 44 / 255f, 44 / 255f);
	Color isoffcolor = new Color (1f, 1f, 1f);

	public override void open (System.Collections.IDictionary windowParams)
	{
		base.open (windowParams);
		noticewindow.open (null);
		Messenger.AddListener<string>(GameEvents.EVT_SELECT_SIGNIN_TAP.ToString(),MesRefreshSelect);
		// Each content prefab is stored under the key that IniteUI uses for its uitype, with
		// ChristmasPart stored under "collect" and DDRewardPart under "cost".
		ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/SignPart",null),(arg1, arg2) => {
			gameobjmap["signin"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/LvUpPart",null),(arg1, arg2) => {
			gameobjmap["lvup"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/GoldPart",null),(arg1, arg2) => {
			gameobjmap["gold"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/BagPart",null),(arg1, arg2) => {
			gameobjmap["bag"] = arg2 as GameObject;});
        ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/WeekCardPart", null), (arg1, arg2) => {
			gameobjmap["weekcard"] = arg2 as GameObject; });

        ResourceManager.Instance().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/MonthCardPart", null), (arg1, arg2) => {
			gameobjmap["monthcard"] = arg2 as GameObject; });

		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/AdPart",null),(arg1, arg2) => {
			gameobjmap["ad"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/ChristmasPart",null),(arg1, arg2) => {
			gameobjmap["collect"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/DDRewardPart",null),(arg1, arg2) => {
			gameobjmap["cost"] = arg2 as GameObject;});
		ResourceManager.Instance ().GetSignleAsset(HelperUtils.hlpGetResourcesPath("Prefab/UI/Panel/SignInDayPart",null),(arg1, arg2) => {
			gameobjmap["signinday"] = arg2 as GameObject;});
		//界面弹出时默认选中传入的活动
		curActivetip = windowParams != null ? (string)windowParams["activeid"] : null;

		ChangeTap("reward");
	}

	void Awake ()
	{
		// Sets this window's level as soon as the object wakes.
		WindowLevel = 15;
	}

	public void ChangeTap(string TapId){
		// Choosing the page already marked as last does nothing, not even the button sound.
		if (TapId == lasttapid) {
			return;
		}

		HelperUtils.hlpPlyButtonSound ();

		// Both cases swap the visible part, the tab sprites, the text colors and the shadows;
		// "reward" rebuilds the activity tabs and "notice" refreshes the notice window, while
		// other ids only play the sound.
		switch (TapId) {
		case "reward":
			RewardPart.SetActive(true);
			NoticePart.SetActive(false);
			rewardTapIcon.sprite = isonsprite;
			noticeTapIcon.sprite = defaultsprite;
			rewardTapText.color = isoncolor;
			noticeTapText.color = isoffcolor;
			rewardTapshadow.enabled = true;
			noticeTapshadow.enabled = false;
			IniteUI(curActivetip);//当前活动相关页面展示
			break;
		case "notice":
			RewardPart.SetActive(false);
			NoticePart.SetActive(true);
			rewardTapIcon.sprite = defaultsprite;
			noticeTapIcon.sprite = isonsprite;
			rewardTapText.color = isoffcolor;
			noticeTapText.color = isoncolor;
			rewardTapshadow.enabled = false;
			noticeTapshadow.enabled = true;
			((NoticeMailWindow)noticewindow).UIRefresh();
			break;
		}
	}

	public override void ChangeOpenOtherHigh (GameObject WillOpenObj = null)
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs[i].SetActive(false);
		}
	}
	
	public override void ChangeShowHigh ()
	{
		for (int i = 0; i < needjusthidobjs.Length; i++) {
			needjusthidobjs[i].SetActive(true);
		}
		// 活动切换和切换相关的Tap公用处理模块
		SignInMixTapItem[] taps = tappanel.GetComponentsInChildren<SignInMixTapItem>();
		for (int i = 0 ; i<taps.Length; i++){
			if (taps[i].curid == curActivetip){
				taps[i].SelectTap();
				break;
			}
		}
	}
	
	public override void justShow ()
	{	
	}
	
	public override void justHidden (GameObject WillOpenObj = null)
	{	
	}

	public override void close (bool playTween)
	{
		// Removes the selection listener added in open and closes the embedded notice window with
		// a tween.
		Messenger.RemoveListener<string>(GameEvents.EVT_SELECT_SIGNIN_TAP.ToString(),MesRefreshSelect);
		noticewindow.close (true);
		base.close (playTween);
	}

	void IniteUI(string tapid){
		curActivetip = tapid;
		List<TapItemInfo> arrinfos=new List<TapItemInfo>();

		List<ActiveInfo>  checkboxinfos =DataAccessor.instance.activeGetData ().actGetAllActiveInfo ();
		for (int i = 0; i < checkboxinfos.Count; i++) {
			// Only activities in the player's current big-ad map get a tab, in the order returned
			// by actGetAllActiveInfo.
			if(Player.instance.activeHandle.GetCurBigADMap.Contains(checkboxinfos[i].id) && checkboxinfos[i] != null){
				// For activities that are not client-only, a recorded end time that is positive
				// and already past the server time hides the tab: an end time of 1000 against a
				// server time of 1200 gives -200 and the activity is skipped, while an end time of
				// 0 keeps it.
				if(checkboxinfos[i].isonlyclientad == 0){
					long endtime = 0L;
					if (Player.instance.activeHandle.curADEndTimeMap.TryGetValue(checkboxinfos[i].id, out endtime)) {
						if (endtime > 0L && endtime - Player.instance.plyGetCurSeverTime () < 0L) {
							continue;
						}
					}
				}
				// bag, ad, collect and cost tabs use the activity id as both tab id and parameter;
				// signin, signinday, lvup and gold use a fixed tab id and text key with no
				// parameter.
				if (checkboxinfos [i].uitype == "bag") {
					TapItemInfo info;
					info.tapid = checkboxinfos[i].id;
					info.textkey = checkboxinfos[i].name;
					info.parameter = checkboxinfos[i].id;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["bag"];
					info.noticestate = false;//暂时后端也无发送消息
					arrinfos.Add (info);
				} else if (checkboxinfos [i].uitype == "ad") {
					// The activity with id "newbag" gets no tab when actIsHoldNewBag reports true.
					if(checkboxinfos [i].id == "newbag" && ActiveCaster.ActiveLuaWrapper.actIsHoldNewBag()){
						continue;
					}
					TapItemInfo info;
					info.tapid = checkboxinfos[i].id;
					info.textkey = checkboxinfos[i].name;
					info.parameter = checkboxinfos[i].id;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["ad"];
					info.noticestate = false;//暂时后端也无发送消息
					arrinfos.Add (info);
				} else if (checkboxinfos [i].uitype == "collect") {
					TapItemInfo info;
					info.tapid = checkboxinfos[i].id;
					info.textkey = checkboxinfos[i].name;
					info.parameter = checkboxinfos[i].id;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["collect"];
					if(Player.instance.activeHandle.isNoticeActiveCollect(checkboxinfos[i].id)){
						info.noticestate = true;
					}else{
						info.noticestate = false;
					}
					arrinfos.Add (info);
				} else if (checkboxinfos [i].uitype == "signin") {
					TapItemInfo info;
					info.tapid = "signin";
					info.textkey = "ui_title_signin_month";
					info.parameter = null;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["signin"];
					if(Player.instance.activeHandle.HasSigninToday == 1){
						info.noticestate = false;
					}else{
						info.noticestate = true;
					}
					arrinfos.Add (info);
				} else if(checkboxinfos[i].uitype == "signinday"){
					// The daily sign-in tab disappears once the current day reaches the number of
					// sign-in days; with seven days and a current day of 7 it is skipped.
					if(Player.instance.activeHandle.SignInCurDay >= Player.instance.activeHandle.SignInDay.Count){
						continue;
					}
					TapItemInfo info;
					info.tapid = "signinday";
					info.textkey = "ui_title_signin_day";
					info.parameter = null;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["signinday"];
					// Same rule as SignInDayWindow: a nonzero Continuereward means no notice.
					if(Player.instance.activeHandle.Continuereward != 0){
						info.noticestate = false;
					}else{
						info.noticestate = true;
					}
					arrinfos.Add (info);
				} else if(checkboxinfos[i].uitype == "lvup"){
					TapItemInfo info;
					info.tapid = "lvup";
					info.textkey = "ui_title_lvup_tip";
					info.parameter = null;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["lvup"];
					info.noticestate = false;
					// The level-up notice is on when any level quest can be finished, the same
					// test SignInLvUpWindow runs.
					List<QuestInfo> levelupqestinfos = DataAccessor.instance.questGetData().getQuestLv();
					for (int j = 0; j < levelupqestinfos.Count; j++) {
						if (Player.instance.questHandle.canFinishQuest (levelupqestinfos [j].questNo)) {
							info.noticestate = true;
							break;
						}
					}

					arrinfos.Add (info);
				} else if(checkboxinfos[i].uitype == "gold"){
					TapItemInfo info;
					info.tapid = "gold";
					info.textkey = "ui_title_gold_tip";
					info.parameter = null;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["gold"];
					if(Player.instance.activeHandle.HasDoneGoldCurDay){
						info.noticestate = false;
					}else{
						info.noticestate = true;
					}
					arrinfos.Add (info);
				} else if (checkboxinfos [i].uitype == "cost") {
					TapItemInfo info;
					info.tapid = checkboxinfos[i].id;
					info.textkey = checkboxinfos[i].name;
					info.parameter =checkboxinfos[i].id;
					info.parenttrans = TapCacheWindowParent;
					info.windowobj = gameobjmap ["cost"];
					List<DDRewardItemData> rewards=DataAccessor.instance.activeGetData ().getConditionReward(checkboxinfos[i].id);
					// Only the type of the first condition reward is passed to the notice check.
					string type = rewards[0].type;
					if(Player.instance.activeHandle.isNoticeActiveCost(checkboxinfos[i].id,type)){
						info.noticestate = true;
					}else{
						info.noticestate = false;
					}
					arrinfos.Add (info);
				} else {
				}
			}
		}

		// With no tabs the panel is not refreshed. When tapid is empty the first tab's id is used,
		// and the tab with that id is selected in the panel's refresh callback.
		if (arrinfos.Count > 0) {
			if(string.IsNullOrEmpty(tapid))
				tapid = arrinfos[0].tapid;
			tappanel.itpRefreshItem (arrinfos, "Prefab/UI/Panel/SignInMixTapItem",()=>{
				SignInMixTapItem[] taps = tappanel.GetComponentsInChildren<SignInMixTapItem>();
				for (int i = 0 ; i<taps.Length; i++){
					if (taps[i].curid == tapid){
						taps[i].SelectTap();
						break;
					}
				}
			});
		}
	}
	/// <summary>
	/// 维护展示UI当前tip
	/// </summary>
	void MesRefreshSelect(string selcettip){
		// Runs on every tab selection broadcast, including selections made by IniteUI and
		// ChangeShowHigh.
		curActivetip = selcettip;
	}

	public void ReturnBtn(){
		HelperUtils.playUISound("ui_close_window");
		// Closing only happens when this window is on top. A null top window would throw here.
		if(UIManager.UIMGetCurrentTopUI(true).name == windowName)
			UIManager.UIMCloseWindow(windowName);
	}
}
