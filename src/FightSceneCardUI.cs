/*
 * Drives one pooled card in a fight-room list: onRefresh unpacks a SceneMapInfo and reads room and
 * scene tables. It resets the card's parts, then applies the level lock and in-battle limit in
 * limitLock. It then branches on the scene id ("random", "random2", "pk", "bigrandom" or a real
 * scene) to set the title, thumbnail, cost and bonus-reward widgets. For "random2" and "pk" it
 * starts the LeftTime coroutine, which ticks every second, moves the card between not-started,
 * running and ended states and sets canTeam. ActiveState shows the scene's reward bonus and is
 * also rerun on two Messenger events, subscribed in objEnable and removed in objDisable. The fight
 * button goes Fighting → onImpFight → onFightRequest; these read the roomId, sceneId, bigtype,
 * islock, locklv and canTeam fields that the refresh left behind.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using System;
using com.yd.server.app.crazytank.protocol;


/// <summary>
/// Instances are reused from a pool, so onRefresh hides or resets most parts before showing the
/// ones the current entry needs; anything it does not touch keeps its state from the previous
/// entry.
/// </summary>
public class FightSceneCardUI : ObjectCache,IPanelItem
{
	[HideInInspector]
	public bool isTur=false;
	/// <summary>
	/// itemRefresh sets this to true. LeftTime clears it before the start time and sets it again
	/// while the window is open and the limits allow. onImpFight reaches the cost checks only when
	/// it is true and otherwise pops a "not started" message.
	/// </summary>
	public bool canTeam=true;

	string roomId = null;
	/// <summary>
	/// Copied from kv.sceneId, except that "random2" entries are rewritten to "random", so
	/// ActiveState and the team request then use "random".
	/// </summary>
	string sceneId = null;
	string bigtype = null;	 
	SceneMapInfo kv;
	DataRoom roomMap;
	DataScene sceneMap;
	/// <summary>
	/// Passed to onRefresh as a boxed object, so any other type makes the cast there throw.
	/// startTime and endTime are compared with plyGetCurSeverTime and divided by 1000 to get
	/// seconds, so they are milliseconds on the server clock.
	/// </summary>
	public struct SceneMapInfo
	{
		public string roomId;
		public string sceneId;
		public long startTime;
		//结束时间
		public long endTime;
		public int idx;
		public string type;

		public SceneMapInfo (string roomId, string sceneId, long startTime, long endTime, int idx, string type)
		{
			this.roomId = roomId;
			this.sceneId = sceneId;
			this.startTime = startTime;
			this.endTime = endTime;
			this.idx = idx;
			this.type = type;
		}

	}

	public Image maskImg;
	public Image scenethumb;
	public Text sceneText;
	public Text modelText;


	public Text MatchcostCount;
	public Text OthercostCount;

	public GameObject CanRunPart;	//可参战对象
	public GameObject MatchoilImg;
	public GameObject MatchddImg;
	public GameObject OtheroilImg;
	public GameObject OtherddImg;


	public GameObject sceneNamePart;	// modelText 父对象

	public Image addImg;
	public Text addTx;
	public GameObject addObj;


	public GameObject BottomMatchPart;
	public GameObject BottomOtherPart;

	public Image timeicon;
	public Text limitTimeTx;
	public Image timebg;
	/// <summary>
	/// locktimebg is shown while counting down to the start, runtimebg while counting down to the
	/// end.
	/// </summary>
	public Sprite locktimebg;
	public Sprite runtimebg;
	public GameObject BottomPart;


	public GameObject titleObj;
	public GameObject ruleobj;
	public GameObject MoreRewardArrow;
	public Text MoreRewardCount;
	public Image MoreRewardIcon;
	public GameObject MoreRewardObj;
	public GameObject LimitInObj;
	public Text LimitInText;
	public GameObject newsign;
	string rulecontentkey = null;
	string ruletitlekey = null;

	public GameObject LvLockPart;
	public Text LockDes;
	/// <summary>
	/// Set by limitLock on every refresh; onImpFight reads them to refuse a fight and to show the
	/// required level.
	/// </summary>
	bool islock = false;
	int locklv = 0;






	/// <summary>
	/// Subscribes ActiveState so the reward bonus is redrawn when scene rewards or activities
	/// update; objDisable removes the same two listeners.
	/// </summary>
	public override void  objEnable ()
	{
		base.objEnable ();
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_SCENEREWARD_OVER.ToString (), ActiveState);
		Messenger.AddListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString (), ActiveState);
		mTrans.localScale = Vector3.one;
		
	}
	
	/// <summary>
	/// Coroutines are stopped first so LeftTime cannot keep ticking on a card parked in the pool.
	/// The thumbnail is cleared so a reused card shows no old picture before its new sprite loads.
	/// </summary>
	public override void  objDisable (Transform poolroot)
	{
		StopAllCoroutines ();
		base.objDisable (poolroot);
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_SCENEREWARD_OVER.ToString (), ActiveState);
		Messenger.RemoveListener (GameEvents.EVT_ACTIVE_UPDATE_START.ToString (), ActiveState);
		if (scenethumb != null) {
			scenethumb.sprite = null;
			scenethumb.enabled = false;
		}
	}




	/// <summary>
	/// Panel entry point: reloads the scene table into sceneMap and resets canTeam, which onRefresh
	/// itself never resets.
	/// </summary>
	public void itemRefresh (object datas)
	{
		sceneMap = DataAccessor.instance.sceGetData ();
		canTeam = true;
		onRefresh (datas, this.transform);
	}


	/// <summary>
	/// Raises the refresh event.
	/// </summary>
	/// <param name="datas">键值对，id -> 场景id.</param>
	/// <param name="targetTrans">Target trans.</param>
	/// <param name="cp">Cp.</param>
	/// <param name="focusIdx">Focus index.</param>
	/// <param name="dataLength">Data length.</param>
	/// <param name="scrollStyle">Scroll style.</param>
	public void onRefresh (object datas, Transform targetTrans, CardsPanel cp = null, 
	                       int focusIdx = 0, int dataLength = 0, CardsPanel.ScrollType scrollStyle = CardsPanel.ScrollType.ST_ONE_POINT_HIDE_LOOP)
	{
		// The parameters after datas are not read here; only the SceneMapInfo matters.
		kv = (SceneMapInfo)datas;
		roomId = kv.roomId;
		sceneId = kv.sceneId;
		bigtype = kv.type;
		roomMap = DataAccessor.instance.roomGetData ();
		RoomInfo r = roomMap.GetRoomInfo (roomId);
		rulecontentkey = roomMap.dtrGetRoomRuleContent (roomId);
		ruletitlekey = roomMap.dtrGetRoomRuleTitle (roomId);

		// Stops any LeftTime started for the previous data, so at most the one started below runs.
		StopAllCoroutines ();
		MoreRewardObj.SetActive (false);
		addObj.SetActive (false);
		titleObj.SetActive (true);	//把标题看成 bigtype 文字处理


		//限制可以参战标示关闭
		CanRunPart.SetActive (false);

		//标记非可战斗状态
		maskImg.enabled = false;
		sceneNamePart.SetActive (false);
		MoreRewardArrow.SetActive (false);
		MoreRewardCount.gameObject.SetActive (false);
		BottomMatchPart.SetActive (false);
		BottomOtherPart.SetActive (false);
		// limitLock runs before the scene branch. It sets BottomPart, the mask and the lock part,
		// and the branches below may hide BottomPart again.
		limitLock ();	//限制
		//刷新战斗中人数
		if (Player.instance.activeHandle.GetBattleInLimitCountMaps.ContainsKey (roomId) && Player.instance.activeHandle.GetBattleInLimitCountMaps [roomId] > 0) {
			LimitInObj.SetActive (true);
			LimitInText.text = string.Format ("(<color=#8BD1FFFF>{0}</color>/{1})", Player.instance.activeHandle.GetBattleInLimitCountMaps [roomId], DataAccessor.instance.activeGetData ().actGetActiveInfo (roomId).num);
		} else {
			LimitInObj.SetActive (false);
			LimitInText.text = null;
		}

		ruleobj.SetActive (false);

		string thumbKey;
		string iconKey;
		// The scene id selects the layout: plain random, matched random ("random2"), pk, big
		// random, or a real scene that shows its own name, thumbnail and cost.
		if (kv.sceneId.Equals ("random")) {
			//随机场景处理
			BottomPart.SetActive (false);
			modelText.text = Localization.Get ("scene_random");
			thumbKey = sceneMap.dtsGetThumb (sceneId);
			iconKey = "icon_mod";
		} else if (kv.sceneId.Equals ("random2")) {
			//特殊需求，当 sceneid 为 random2 时，匹配pvp场景，显示为 bigtype 的名字和奖励。
			BottomMatchPart.SetActive (true);
			sceneId = "random";
			modelText.text = Localization.Get (roomMap.dtrGetRoomName (roomId));
			thumbKey = r.modIcon;
			iconKey = "icon_mod";
			// The bonus-reward lookup is keyed by room id here, but by the literal "pk" in the pk
			// branch.
			_refreshMatchReward (roomId);
			if (rulecontentkey != null && ruletitlekey != null) {
				ruleobj.SetActive (true);
			}
			// Unity will not start a coroutine on an inactive object, so the countdown only runs
			// when the card is in an active hierarchy.
			if (this.gameObject.activeInHierarchy) {
				StartCoroutine ("LeftTime");
			}
		} else if (kv.sceneId.Equals ("pk")) {
			//PK 需要特殊处理
			BottomMatchPart.SetActive (true);
			modelText.text = Localization.Get ("ui_mod_pk");
			thumbKey = "activepk";
			iconKey = "icon_mod";
			_refreshMatchReward ("pk");
			if (this.gameObject.activeInHierarchy) {
				StartCoroutine ("LeftTime");
			}
		} else if (kv.sceneId.Equals ("bigrandom")) {
			modelText.text = Localization.Get ("scene_random");
			thumbKey = sceneMap.dtsGetThumb ("random");
			iconKey = "icon_mod";
			BottomOtherPart.SetActive (true);

			//替换消耗所需文字
			int c = DataAccessor.instance.configGetData ().dtcGetRoomRandomPowerCount (bigtype);
			OtheroilImg.SetActive (false);
			OtherddImg.SetActive (false);
			OthercostCount.text = null;

		} else {

			// The title stays hidden for real scenes unless the scene id contains "pk", in which
			// case the room name is shown and the bottom part hidden.
			titleObj.SetActive (false);
			if (sceneId.Contains ("pk")) {
				titleObj.SetActive (true);
				modelText.text = Localization.Get (roomMap.dtrGetRoomName (roomId));
				BottomPart.SetActive (false);
			} 

			sceneNamePart.SetActive (true);
			sceneText.text = Localization.Get (sceneMap.dtsGetName (sceneId));
			BottomOtherPart.SetActive (true);
			thumbKey = sceneMap.dtsGetThumb (sceneId);
			iconKey = thumbKey;

			//替换消耗所需文字
			string ft = roomMap.dtrGetRoomCostType (roomId);
			int fc = roomMap.dtrGetRoomCost (roomId, bigtype);
			// Cost types other than "power" and "crystal" leave the Other cost icons and text as
			// the previous use of this card left them.
			switch (ft) {
			case "power":
				OtheroilImg.SetActive (false);
				OtherddImg.SetActive (false);
				OthercostCount.text = null;
				break;

			case "crystal":
				OtherddImg.SetActive (true);
				OtheroilImg.SetActive (false);
				OthercostCount.text = string.Format ("×{0}", fc);
				break;
			}
			ActiveState ();

		}
		// The icon holder key and the thumbnail key pick the sprite. The callback assigns only a
		// non-null sprite, so a failed load leaves the image as it was.
		TankUtils.tkuGetObjectHolderRes<Sprite>(iconKey, thumbKey, delegate (Sprite arg1) {
			if(arg1 != null) {
				scenethumb.sprite = arg1;
				scenethumb.enabled = true;
			}
		}, false);

		if (r!=null&&r.isnew>0) {
			newsign.SetActive (false);
		}else{
			newsign.SetActive (false);
		}
	}

	/// <summary>
	/// Limits the lock.
	/// </summary>
	void limitLock ()
	{
		Logger.Log (roomId,"white");
		Logger.Log (sceneId,"white");
		locklv = 0;
		islock = false;
		locklv = DataAccessor.instance.roomGetData ().dtrGetRoomLimitLv (roomId, bigtype);
		if (DataAccessor.instance.sceGetData ().dtrGetSceneLimitLv (sceneId) > locklv) {
			locklv = DataAccessor.instance.sceGetData ().dtrGetSceneLimitLv (sceneId);
		}
		if (locklv <= Player.instance.user.lv) {
			CanRunPart.SetActive (false);
			// When unlocked, the mask stays on if the room has a current limit type or its
			// in-battle count is zero or less; a room missing from the count map counts as open.
			if (DataAccessor.instance.roomGetData ().dtrGetCurRoomLimitType (roomId) == null) {
				if (!Player.instance.activeHandle.GetBattleInLimitCountMaps.ContainsKey (roomId) || Player.instance.activeHandle.GetBattleInLimitCountMaps [roomId] > 0) {
					maskImg.enabled = false;
				} else {
					maskImg.enabled = true;
				}
			} else {
				maskImg.enabled = true;
			}
			BottomPart.SetActive (true);
			LvLockPart.SetActive (false);
		} else {
			BottomPart.SetActive (false);
			CanRunPart.SetActive (false);
			maskImg.enabled = true;
			LvLockPart.SetActive (true);
			LockDes.text = string.Format (Localization.Get ("ui_room_limit_lv_des"), locklv);
			islock = true;
		}


	}



	/// <summary>
	/// Looks up the per-match bonus table by rewardkey and uses only the first key of the inner
	/// dictionary, whose order Dictionary does not specify. A positive ratio shows the arrow and
	/// text, e.g. 20 gives "20%". Unknown reward types leave the icon disabled.
	/// </summary>
	void _refreshMatchReward (string rewardkey)
	{
		Dictionary<string, Dictionary<string, int>> MoreRewads = DataAccessor.instance.configGetData ().dtcGetMatchMoreReward ();
		int ratio = 0;
		if (MoreRewads.ContainsKey (rewardkey)) {
			string[] keys = new string[MoreRewads [rewardkey].Keys.Count];
			MoreRewads [rewardkey].Keys.CopyTo (keys, 0);
			if (keys.Length > 0) {
				MoreRewardObj.SetActive (true);
				ratio = MoreRewads [rewardkey] [keys [0]];
				if (ratio > 0) {
					MoreRewardArrow.SetActive (true);
					MoreRewardCount.text = string.Format ("{0}%", ratio);
					MoreRewardCount.gameObject.SetActive (true);
				}
				// The icon stays hidden until its sprite arrives; the null check in each callback
				// drops the load if the image was destroyed meanwhile.
				MoreRewardIcon.enabled = false;
				switch (keys [0]) {
				case "dollar":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_coin_more", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "crystal":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_jewe", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "medal":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_4734", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "chestkey":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_chest_key", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "score":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_score", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "legionscore":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_legion_score", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				case "military":
					MoreRewardIcon.enabled = false;
					TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", "ui_legion_military", delegate (Sprite arg1) {
						if (MoreRewardIcon == null) {
							return;
						}
						MoreRewardIcon.sprite = arg1;
						MoreRewardIcon.enabled = true;
					}, false);
					break;
				default: 
					break;
				}

			} else {
				MoreRewardObj.SetActive (false);
			}
		} else {
			MoreRewardObj.SetActive (false);
		}
	}




	/// <summary>
	/// Cost settings are read once at the start. A startTime of 0 means there is no time window:
	/// the card shows the Other bottom part with a static cost and the coroutine ends. Otherwise it
	/// loops until StopAllCoroutines, in objDisable or the next onRefresh, ends it.
	/// </summary>
	public IEnumerator LeftTime ()
	{
		string costType = roomMap.dtrGetRoomCostType (roomId);
		int costVal = roomMap.dtrGetRoomCost (roomId, bigtype);
		long startTime = kv.startTime;

		// Stops quietly if the widgets have already been destroyed.
		if (MatchoilImg == null || MatchddImg == null) {
			yield break;
		}
		MatchoilImg.SetActive (false);
		MatchddImg.SetActive (false);
		if (startTime != 0) {
			if (BottomMatchPart == null || BottomOtherPart == null || MatchcostCount == null) {
				yield break;
			}
			BottomMatchPart.SetActive (true);
			BottomOtherPart.SetActive (false);
			// Scene ids containing "pk" show no cost and get no reward bonus.
			if (!sceneId.Contains ("pk")) {
				switch (costType) {
				case "power":
					MatchoilImg.SetActive (false);
					MatchddImg.SetActive (false);
					MatchcostCount.text = null;
					break;
				case "crystal":
					MatchddImg.SetActive (true);
					MatchoilImg.SetActive (false);
					MatchcostCount.text = string.Format ("×{0}", costVal);
					break;
				}
				ActiveState ();
			}

			// Each pass picks one of three states from the current server time: before start,
			// running, or ended.
			while (true) {
				// A start time equal to the current time still counts as not started.
				if (kv.startTime >= Player.instance.plyGetCurSeverTime ()) {
					//未到开始时间
					canTeam = false;
					CanRunPart.SetActive (false);
					maskImg.enabled = true;
					// Milliseconds are cut to whole seconds, e.g. 3725900 ms gives 3725 s, which
					// formats with the hour-minute pattern (1 h, 2 min).
					int ts=(int)((kv.startTime - Player.instance.plyGetCurSeverTime ())/1000);
					int totalTime =ts;
					string timeLabel = hlpGetCountDownTimeStringDHMS (totalTime);
					timebg.sprite = locktimebg;
					timeicon.color = Color.black;
					limitTimeTx.color = Color.black;
					limitTimeTx.text = string.Format (Localization.Get ("ui_mod_willstart"), timeLabel);
					yield return new WaitForSeconds(1);
				}else if (kv.endTime > Player.instance.plyGetCurSeverTime ()) {
					int ts=(int)((kv.endTime - Player.instance.plyGetCurSeverTime ())/1000);
					int totalTime =ts;
					string timeLabel = hlpGetCountDownTimeStringDHMS (totalTime);

					timebg.sprite = runtimebg;
					timeicon.color = Color.white;
					limitTimeTx.color = Color.white;
					limitTimeTx.text = timeLabel;
					// This check uses only the room's level limit for bigtype, together with the
					// same limit-type and in-battle rules as limitLock.
					if (DataAccessor.instance.roomGetData ().dtrGetRoomLimitLv (roomId, bigtype) <= Player.instance.user.lv
						&& DataAccessor.instance.roomGetData ().dtrGetCurRoomLimitType (roomId) == null) {
						if (!Player.instance.activeHandle.GetBattleInLimitCountMaps.ContainsKey (roomId) || Player.instance.activeHandle.GetBattleInLimitCountMaps [roomId] > 0) {
							CanRunPart.SetActive (true);
							// The check uses kv.sceneId, the unrewritten value, so "random2" cards
							// keep CanRunPart shown.
							if (kv.sceneId.Equals ("random")) {
								CanRunPart.SetActive (false);
							}
							maskImg.enabled = false;
							canTeam = true;
						}
					}
					yield return new WaitForSeconds(1);
				}else{
					//请求服务器,刷新房间信息 for 结束押宝信息时,倒计时显示为0
					Player.instance.roomHandle.sevRoomTypeListRequest ();
					yield return new WaitForSeconds(10);
				}
			}
		} else {
			CanRunPart.SetActive (false);
			BottomMatchPart.SetActive (false);
			BottomOtherPart.SetActive (true);
			if (!sceneId.Contains ("pk")) {
				switch (costType) {
				case "power":
					OtheroilImg.SetActive (false);
					OtherddImg.SetActive (false);
					OthercostCount.text = null;
					break;

				case "crystal":
					OtherddImg.SetActive (true);
					OtheroilImg.SetActive (false);
					OthercostCount.text = string.Format ("×{0}", costVal);
					break;
				}
				ActiveState ();
			}
		}
	}

	/// <summary>
	/// Missing scene ids get an empty map, which hides addObj. Every key is processed, but there is
	/// only one image and one text, so the text ends with the last key's percentage, e.g. crystal
	/// 10 gives "10%". A key not in the switch reuses the previous key's thumbnail name.
	/// </summary>
	public void ActiveState ()
	{
		Dictionary<string, int> rewards;
		if (!ActiveCaster.ActiveLuaWrapper.actGetSceneRewardMaps ().TryGetValue (sceneId, out rewards)) {
			rewards = new Dictionary<string, int> ();
		}
		if (rewards != null && rewards.Count > 0) {		//主界面，有奖励序列
			string[] keys = new string[rewards.Count];
			rewards.Keys.CopyTo (keys, 0);
			string thumb = string.Empty;
			addObj.SetActive (true);

			for (int i = 0; i < keys.Length; i++) {
				//显示图标
				switch (keys [i]) {
				case "dollar":
					thumb = "ui_coin_more";
					break;
				case "crystal":
					thumb = "ui_jewe";
					break;
				case "exp":
					thumb = "icon_exp";
					break;
				case "score":
					thumb = "ui_score";
					break;
				case "medal":
					thumb = "icon_4734";
					break;
				case "chestkey":
					thumb = "ui_chest_key";
					break;
				}
				addImg.enabled = false;
				TankUtils.tkuGetObjectHolderRes<Sprite> ("icon_item", thumb, delegate (Sprite arg1) {
					if (addImg == null) {
						return;
					}
					addImg.sprite = arg1;
					addImg.enabled = true;
				}, false);
				addTx.enabled = true;		//显示
				addTx.text = string.Format ("{0}%", rewards [keys [i]].ToString ());//显示
			}
		} else {	//主界面，无奖励序列
			addObj.SetActive (false);
		}
	}



	/// <summary>
	/// 战斗按钮回调,发送战斗请求.
	/// </summary>
	public void Fighting ()
	{
		if (isTur) {
			//联赛
			Player.instance.teamHandle.isCurTur = true;
			onImpFight ();
		} else {
			// A ping above ptConfig.netalert shows a delay warning, and the fight continues only
			// through that window's callback.
			float ping = GameNet.instance.getPing ();
			if (ping > TankLoader.instance.ptConfig.netalert) {
				UIManager.UIMShowInformWindow (Localization.Get ("ui_ping_delay_tip"), Localization.Get ("ui_makesure"), delegate () {
					onImpFight ();
				}, true, true, null, false);
			} else {
				onImpFight ();
			}
		}
	}


	/// <summary>
	/// The team is requested inside tkuGoBattleLimitByUseEquip's callback. The key is
	/// "roomId.sceneId", e.g. "room1.random" for a "random2" entry, or just the room id when
	/// sceneId is null. The waiting window's timeout is the queue.deal.space config value plus 5000
	/// ms, e.g. 10000 gives 15000.
	/// </summary>
	void onFightRequest ()
	{	
		TankUtils.tkuGoBattleLimitByUseEquip (delegate() {
			if (sceneId != null) {
				Player.instance.teamHandle.sevCreateTeamRequest (roomId + "." + sceneId, bigtype);
			} else {
				Player.instance.teamHandle.sevCreateTeamRequest (roomId, bigtype);
			}
			//超时设置
			long queueTime = HelperUtils.hlpObjectToLong (DataAccessor.instance.configGetData ().GetConfigInfo ("queue.deal.space").configValue) + 5000;
			UIManager.UIMShowInformWindow (Localization.Get ("ui_information_creat_team"), Localization.Get ("ui_canel"), delegate() {
					}, true, false, null, false, true, queueTime, null, 10);
		});
	}



	/// <summary>
	/// Checks in order: level lock, then pk, then canTeam, legion membership and cost. The pk scene
	/// only opens PkModMaxWindow and does nothing while canTeam is false.
	/// </summary>
	void onImpFight ()
	{
		//等级限制
		if (islock) {
			UIManager.UIMShowInformWindow (string.Format (Localization.Get ("ui_room_limit_lv_des"), locklv), Localization.Get ("ui_makesure"), null);
			return;
		}

		if (sceneId.Equals ("pk")) {
			if (canTeam) {
				//打开pk 界面
				UIManager.UIMShowWindow ("PkModMaxWindow");
			}
		} else {
			//战斗音效
			HelperUtils.hlpPlyButtonSound ();
			int powerCost = DataAccessor.instance.roomGetData ().dtrGetRoomCost (roomId, bigtype);
			Equip[] eqps = Player.instance.eqcHandle.eqcGetCurTankEquips (true);
			string beforeUri = null;			//经典处理
			string impUri = null;
			bool needBeforeUri = true;	//区分出这一次是不是点击战斗触发的
			if (canTeam) {
				//是否存在军团
				if (roomId.Contains ("legion") && Player.instance.legionHandle.GetCurLegin () == null) {
					UIManager.UIMShowInformWindow (Localization.Get ("ui_fightlimit_nolegion_des"), Localization.Get ("ui_makesure"), null);
					return;
				}
				// The "random" room charges the configured random power count for bigtype instead
				// of the room cost.
				if (roomId.Equals ("random")) {
					powerCost = DataAccessor.instance.configGetData ().dtcGetRoomRandomPowerCount (bigtype);
					if (powerCost <= Player.instance.powerHandle.PorGetPower ()) {
						onFightRequest ();
					} else {
						// When power is short, the Lua setting decides whether PowerTipWindow
						// opens with onFightRequest as its callback or the request goes ahead at
						// once.
						if (LuaFramework.Util.CallMethodPRet<bool> ("GameSetting.IsShowPowerTip", roomId, bigtype)) {
							Callback callback = delegate {
								onFightRequest ();
							};
							
							Dictionary<object,object> data = new Dictionary<object, object> ();
							data.Add ("callback", callback);
							LuaFramework.Util.CallMethodP ("LuaUIManager.Open", "PowerTipWindow", data);
						} else {
							onFightRequest ();
						}
					}
				} else {
					string costType = DataAccessor.instance.roomGetData ().dtrGetRoomCostType (roomId);
					// Cost types other than "power" and "crystal" send no request.
					switch (costType) {
					case "power":
						if (powerCost <= Player.instance.powerHandle.PorGetPower ()) {
							onFightRequest ();
						} else {
							if (LuaFramework.Util.CallMethodPRet<bool> ("GameSetting.IsShowPowerTip", roomId, bigtype)) {
								Callback callback = delegate {
									onFightRequest ();
								};
								
								Dictionary<object,object> data = new Dictionary<object, object> ();
								data.Add ("callback", callback);
								LuaFramework.Util.CallMethodP ("LuaUIManager.Open", "PowerTipWindow", data);
							} else {
								onFightRequest ();
							}
						}
						break;

					case "crystal":
						// Crystal rooms go through hlpBuyDDLimit with the room cost, and the team
						// request runs from its callback.
						HelperUtils.hlpBuyDDLimit (powerCost, delegate {
							onFightRequest ();
						});
						break;
					}
				}
				
			} else {
				Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_pop_message_active_notstart"), false);
			}
		}
	}
	/// <summary>
	/// Splits seconds into seconds, minutes, hours and days and shows only the largest tier: days
	/// alone, hours and minutes, minutes and seconds, or seconds alone. For example 90061 s gives 1
	/// day, and 125 s gives 2 and 5 with the minute-second format. useOriginal swaps the localized
	/// formats for plain placeholders. Negative input leaves every part below 1, so it takes the
	/// seconds branch.
	/// </summary>
	public string hlpGetCountDownTimeStringDHMS (int totalSeconds, bool useOriginal = false)
	{
		string duringFormat = string.Empty;
		int tsec = totalSeconds % 60;
		totalSeconds = totalSeconds / 60;
		int tmin = totalSeconds % 60;
		totalSeconds = totalSeconds / 60;
		int thour = totalSeconds % 24;
		totalSeconds = totalSeconds / 24;
		int tday = totalSeconds;
		
		string label = null;
		if (tday >= 1) {
			if (useOriginal) {
				duringFormat = "{0}";	//天
			} else {
				duringFormat = Localization.Get ("ui_time_mod_format_d");	//天
			}
			label = string.Format (duringFormat, HelperUtils.hlpFillZero (1, tday));
		} else if (thour >= 1) {
			if (useOriginal) {
				duringFormat = "{0}:{1}";	//时：分
			} else {
				duringFormat = Localization.Get ("ui_time_mod_format_hm");	//时：分
			}
			label = string.Format (duringFormat, HelperUtils.hlpFillZero (1, thour), HelperUtils.hlpFillZero (1, tmin));
		} else if (tmin >= 1) {
			if (useOriginal) {
				duringFormat = "{0}:{1}";	//分：秒
			} else {
				duringFormat = Localization.Get ("ui_time_mod_format_ms");	//分：秒
			}
			label = string.Format (duringFormat, HelperUtils.hlpFillZero (1, tmin), HelperUtils.hlpFillZero (1, tsec));
		} else {
			if (useOriginal) {
				duringFormat = "{0}";	//秒
			} else {
				duringFormat = Localization.Get ("ui_time_mod_format_s");	//秒
			}
			label = string.Format (duringFormat, HelperUtils.hlpFillZero (1, tsec));
		}

		return label;
		
	}

	/// <summary>
	/// Opens the rule window only when onRefresh found both a rule title key and a rule content key
	/// for the room.
	/// </summary>
	public void RuleMethod ()
	{
		HelperUtils.hlpPlyButtonSound ();
		if (rulecontentkey != null && ruletitlekey != null) {
			UIManager.UIMShowWindow ("ContentTitleWindow", new Dictionary<string, object> (){{"content",Localization.Get (rulecontentkey)},{"title",Localization.Get (ruletitlekey)}});
		}
	}

}
