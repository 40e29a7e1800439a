/*
 * Keeps the client's copy of the player's own legion and of whichever legion is on screen, and
 * sends and receives every legion network message. Two legions are tracked: the host legion, which
 * is the player's own and is identified by the static hostLegionId, and curLegin, the legion being
 * displayed, which can be another legion opened for viewing. The member, event and battle lists
 * always mirror curLegin. Request methods build a protobuf request with a fresh sequence number
 * and send it through GameNet. The static response and broadcast handlers deserialize the bytes,
 * route the data to Player.instance.legionHandle, and announce each change through Messenger
 * events for the UI. Browsed legion lists are cached per list type and per page in comlegionList,
 * under the key held in legRanktype.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using System;
using com.yd.server.app.crazytank.protocol;

public class LegionCaster {
	/// <summary>
	/// Points at the most recently constructed instance; the constructor overwrites it each time.
	/// </summary>
	public static LegionCaster instance;
	public int totalPage = 1;
	/// <summary>
	/// Copied from Ulegion.otime on every UpdateUlegionId call, whether or not the legion changed.
	/// </summary>
	public int ulegionOTime;
	/// <summary>
	/// The player's job in their own legion. It is set when the legion id changes, and when a
	/// member update for the player's own id carries a job.
	/// </summary>
	public int hostlegionJob;
	/// <summary>
	/// These three lists are rebuilt from curLegin whenever it is replaced. The event and battle
	/// lists are capped by config counts, and each add drops the entry at index 0.
	/// </summary>
	private List<LegionMember> curLegionMember = new List<LegionMember> ();
	private List<LegionEvent> curLegionEvent = new List<LegionEvent> ();
	private List<LegionBattle> curLegionBattle = new List<LegionBattle> ();
	/// <summary>
	/// Keyed by list type ("com", "search" or a rank type). Each LegionStruct maps page number to
	/// that page's legions, plus the total page count, rank id and end value.
	/// </summary>
	private Dictionary<string,LegionStruct> comlegionList = new Dictionary<string,LegionStruct> ();
	private float curClearTime;
	private float lastClearTime;
	public bool fristReq = true;


	/// <summary>
	/// Registers itself as the static instance.
	/// </summary>
	public LegionCaster(){
		instance = this;
	}

	/// <summary>
	/// With Clear false, the cached list pages and the join-application records survive;
	/// RecoveryLegion uses this. hostLegionId, reqpage and legRanktype are static, so the reset
	/// affects every instance.
	/// </summary>
	public void init(bool Clear = true){
		hostlegionJob = 0;
		joinLegionId = 0;
		joinLegionCurTime = 0;
		totalPage = 1;

		hostLegionId = 0;
		hostLegion = null;
		curlegionId = 0;
		curLegin = null;
		curLegionEvent.Clear();
		curLegionMember.Clear();
		curLegionBattle.Clear();
		if (Clear) {
			comlegionList.Clear ();
			joinState.Clear ();
		}
		curClearTime = 0f;
		lastClearTime = 0f;

		isLook = false;
		reqpage = 1;
		legRanktype = string.Empty;
		isReq = false;
	}


	static int reqpage = 1;
	/// <summary>
	/// Cache key of the list currently being browsed. Response handlers set it before calling
	/// UpdateCurComLegionList, which stores under this key and not under its listType argument.
	/// </summary>
	public static string legRanktype = string.Empty;

	#region 联盟列表
	/// <summary>
	/// Does a full reset first, so state from a previous account cannot leak. A null leg leaves the
	/// player with no legion.
	/// </summary>
	public void lhLogin(Ulegion leg){
		init (true);
		if (null != leg) {
			UpdateUlegionId (leg);
		}
	}

	public void lhLogout(){
		init (true);
	}
		
	/// <summary>
	/// The Lua call runs on every update. The rest runs only when the legion id changes, for
	/// example 0 to 42: job and current id are set, the rank update state is cleared, and a legion
	/// info request is sent. Its response reaches UpdateCurLegion with isLook false, so the loaded
	/// legion becomes hostLegion. A change to 0 means the player has no legion: the class is reset
	/// and the legion window closes.
	/// </summary>
	public void UpdateUlegionId(Ulegion leg,bool isCloseUI = false){
		LuaFramework.Util.CallMethodP("LuaULegion.UpdateULegion",leg);
		ulegionOTime = leg.otime;
		if (hostLegionId != leg.legionid) {
			hostLegionId = leg.legionid;
			hostlegionJob = leg.job;
			curlegionId = hostLegionId;
			fristReq = true;
			Player.instance.socHandle.ClearLegionRankUpdateState ();
			if (curlegionId == 0) {
				init (true);
				// Runs after init has emptied the event list, so the setter writes 0 to the
				// "LegionNotice" pref.
				isLegionNotice = false;
				UIManager.UIMCloseWindow ("LegionMaxWindow");
			} else {
				Player.instance.legionHandle.sevLegionInfoRequest (curlegionId);
			}
		}
	}
	#endregion

	#region 联盟数据
	/// <summary>
	/// With isOnly true, this patches only the Specified fields onto curLegin and raises one event
	/// per group of changes (name, donate/activity, base info). If curLegin is null, nothing is
	/// patched and no event fires. With isOnly false, the whole legion replaces curLegin and the
	/// lists are rebuilt. The photo value "0" is rewritten to "1" before either path runs.
	/// </summary>
	public void UpdateCurLegion(Legion leg,bool isOnly = false){
		bool isdonate = false;
		bool isUpdateBG = false;
		bool isUpdateName = false;
		if (leg.photo.Equals("0")) {
			leg.photo = "1";
		}
		if(isOnly){
			if (null != curLegin) {
				if(leg.nameSpecified){
					curLegin.name = leg.name;
					isUpdateName = true;
				}
				if (leg.photoSpecified) {
					curLegin.photo = leg.photo;
					isUpdateBG = true;
				}
				if (leg.jointypeSpecified) {
					curLegin.jointype = leg.jointype;
					isUpdateBG = true;
				}
				if (leg.signSpecified) {
					curLegin.sign = leg.sign;
					isUpdateBG = true;
				}
				if (leg.countrySpecified) {
					curLegin.country = leg.country;
					isUpdateBG = true;
				}
				if (leg.dactiveSpecified) {
					curLegin.dactive = leg.dactive;
					// All four activity and weekly-score fields also call
					// ClearLegionRankUpdateState; money, lv and score do not.
					Player.instance.socHandle.ClearLegionRankUpdateState ();
					isdonate = true;
				}
				if (leg.activeSpecified) {
					curLegin.active = leg.active;
					Player.instance.socHandle.ClearLegionRankUpdateState ();
					isdonate = true;
				}
				if (leg.weekactiveSpecified) {
					curLegin.weekactive = leg.weekactive;
					Player.instance.socHandle.ClearLegionRankUpdateState ();
					isdonate = true;
				}
				if (leg.weeklegionscoreSpecified) {
					curLegin.weeklegionscore = leg.weeklegionscore;
					Player.instance.socHandle.ClearLegionRankUpdateState ();
					isdonate = true;
				}
				if (leg.moneySpecified) {
					curLegin.money = leg.money;
					isdonate = true;
				}
				if (leg.lvSpecified) {
					curLegin.lv = leg.lv;
					isdonate = true;
				}
				if(leg.scoreSpecified){
					// Score only moves up. If the stored value is 500, an incoming 480 is ignored
					// and an incoming 520 is kept and raises the donate event.
					if (curLegin.score <= leg.score) {
						curLegin.score = leg.score;
						isdonate = true;
					}
				}
			}
			if (isUpdateName) {
				Messenger.Broadcast (GameEvents.EVT_LEGIN_LEGIN_NAME_UPDATE.ToString ());
			}
			if (isdonate) {
				Messenger.Broadcast (GameEvents.EVT_LEGIN_DONATE_UPDATE.ToString ());
			}
			if (isUpdateBG) {
				Messenger.Broadcast (GameEvents.EVT_CURLEGION_UPDATE.ToString ());
			}
		}else{
			// isLook is set by sevLegionInfoRequest before the response arrives. False means the
			// incoming legion is the player's own.
			if (!isLook) {
				hostLegion = leg;
			} else {
				// When leaving the host legion to view another, the live lists are copied back
				// into the host Legion object first. RecoveryLegion then restores the latest
				// members, events and battles, not the ones from the original download.
				if (hostLegion != null && curLegin.id == hostLegionId) {
					hostLegion = curLegin;
					hostLegion.member.Clear ();
					hostLegion.member.AddRange (curLegionMember);
					hostLegion.@event.Clear ();
					hostLegion.@event.AddRange (curLegionEvent);
					hostLegion.battle.Clear ();
					hostLegion.battle.AddRange (curLegionBattle);
				}
			}
			curLegin = leg;
			curlegionId = leg.id;
			curLegionMember.Clear ();
			// isSend false stops a list broadcast for every item. The single CURLEGION_UPDATE or
			// LOOK_LEGION broadcast below covers the whole rebuild.
			for (int i = 0; i < curLegin.member.Count; i++) {
				UpdateCurLegionMember(curLegin.member[i],false);
			}
			curLegionEvent.Clear ();
			for (int i = 0; i < curLegin.@event.Count; i++) {
				UpdateLegionEvent(curLegin.@event[i],false);
			}
			curLegionBattle.Clear ();
			for (int i = 0; i < curLegin.battle.Count; i++) {
				UpdateLegionBattle (curLegin.battle [i]);
			}
			// isLook is consumed here, so only the response that follows a viewing request counts
			// as a look.
			if (isLook) {
				Messenger.Broadcast (GameEvents.EVT_LEGIN_LOOK_LEGION.ToString ());
				isLook = false;
			} else {
				Messenger.Broadcast (GameEvents.EVT_CURLEGION_UPDATE.ToString ());
			}
		}
	}

	//恢复自己的联盟数据
	public void RecoveryLegion(bool islookover){
		// Switches the display back to the player's own legion. The lists are rebuilt from
		// hostLegion only when another legion is on screen. If hostLegion is null and the player
		// has no legion, a soft reset keeps the list caches and join records. If hostLegion is
		// null but an id exists, nothing changes.
		if (hostLegion != null) {
			if (hostLegion.id != curLegin.id) {
				curLegin = hostLegion;
				curlegionId = hostLegion.id;
				curLegionMember.Clear ();
				for (int i = 0; i < curLegin.member.Count; i++) {
					UpdateCurLegionMember(curLegin.member[i],false);
				}
				curLegionEvent.Clear ();
				for (int i = 0; i < curLegin.@event.Count; i++) {
					UpdateLegionEvent (curLegin.@event [i],false);
				}
				curLegionBattle.Clear ();
				for (int i = 0; i < curLegin.battle.Count; i++) {
					UpdateLegionBattle (curLegin.battle [i]);
				}
			}
		} else {
			if (hostLegionId == 0) {
				init (false);
			}
		}
		if(islookover)
			Messenger.Broadcast (GameEvents.EVT_LEGIN_LOOK_LEGION_OVER.ToString ());
	}

	/// <summary>
	/// Loops over a copy so that Remove does not shift the indexes being walked. One list-update
	/// event is broadcast per removed match; none is sent if the guid is absent.
	/// </summary>
	public void RemoveMember(long guid){
		List<LegionMember> temp = new List<LegionMember> ();
		temp.AddRange(curLegionMember);
		for (int i = 0; i < temp.Count; i++) {
			if (temp [i].id == guid) {
				curLegionMember.Remove(temp[i]);
				Messenger.Broadcast(GameEvents.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString());
			}
		}
	}

	//成员广播
	public void UpdateCurLegionMember(LegionMember legm,bool isSend = true){
		// Merges by id: every Specified field is copied onto the stored member, and a
		// member-update event carries the stored object. An unknown id means the incoming object
		// itself is appended. isSend controls only the list-update broadcast for that append.
		bool isHave = false;
		for (int i = 0; i < curLegionMember.Count; i++) {
			if (curLegionMember [i].id == legm.id) {
				if (legm.nicknameSpecified) {
					curLegionMember [i].nickname = legm.nickname;
				}
				if (legm.countrySpecified) {
					curLegionMember [i].country = legm.country;
				}
				if (legm.militaryrankSpecified) {
					curLegionMember [i].militaryrank = legm.militaryrank;
				}
				if (legm.lvSpecified) {
					curLegionMember [i].lv = legm.lv;
				}
				if (legm.jobSpecified) {
					curLegionMember [i].job = legm.job;
					// Only the player's own record updates hostlegionJob and fires the "my" update
					// event.
					if (legm.id == Player.instance.user.id) {
						hostlegionJob = legm.job;
						Messenger.Broadcast (GameEvents.EVT_CURLEGION_MEMBER_UPDATE_MY.ToString ());
					}
				}
				if (legm.termscoreSpecified) {
					curLegionMember [i].termscore = legm.termscore;
				}
				if (legm.countrySpecified) {
					curLegionMember [i].country = legm.country;
				}
				if (legm.weekdonateSpecified) {
					curLegionMember [i].weekdonate = legm.weekdonate;
				}
				if (legm.donateSpecified) {
					curLegionMember [i].donate = legm.donate;
				}
				if (legm.stateSpecified) {
					curLegionMember [i].state = legm.state;
				}
				if (legm.scoreSpecified) {
					curLegionMember [i].score = legm.score;
				}
				if (legm.activeSpecified) {
					curLegionMember [i].active = legm.active;
				}
				if (legm.dactiveSpecified) {
					curLegionMember [i].dactive = legm.dactive;
				}
				if (legm.wactiveSpecified) {
					curLegionMember [i].wactive = legm.wactive;
				}
				if (legm.weeklegionscoreSpecified) {
					curLegionMember [i].weeklegionscore = legm.weeklegionscore;
				}
				isHave = true;
				Messenger.Broadcast<LegionMember> (GameEvents.EVT_CURLEGION_MEMBER_UPDATE.ToString (), curLegionMember [i]);
			}
		}
		if (!isHave) {
			// A member with no nickname is reported to statistics but is still added.
			if (string.IsNullOrEmpty (legm.nickname)) {
				StatisticsManager.OnEvent (StatisticsManager.StatisticsEvents.LEGION_FAILED_ADD.ToString (),
					new Dictionary<string, string> () {
						{ "legionMId", legm.id.ToString () },
						{ "legionMName", legm.nickname },
						{ "legionMCountry", legm.country }
					});
			}
			curLegionMember.Add (legm);
			if (isSend) {
				Messenger.Broadcast (GameEvents.EVT_CURLEGION_MEMBER_LIST_UPDATE.ToString ());
			}
		}
	}
	/// <summary>
	/// Removes every event with a matching id, working over a copy. The update event is broadcast
	/// even when nothing matched.
	/// </summary>
	public void rmlegionEvent(string id){
		List<LegionEvent> temp = new List<LegionEvent> ();
		temp.AddRange (curLegionEvent);
		for (int i = 0; i < temp.Count; i++) {
			if (temp [i].id.Equals (id)) {
				curLegionEvent.Remove (temp [i]);
			}
		}
		Messenger.Broadcast (GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString ());
	}
	/// <summary>
	/// Appends, then trims one entry from the front when the count exceeds the config limit. With a
	/// limit of 50, the 51st add removes index 0. Every call sets isLegionNotice to true, including
	/// list rebuilds; setting true writes no pref.
	/// </summary>
	public void UpdateLegionEvent(LegionEvent le,bool isSend = true){
		curLegionEvent.Add (le);
		isLegionNotice = true;
		if (curLegionEvent.Count > DataAccessor.instance.configGetData ().dtcGetEventLegionCount ()) {
			curLegionEvent.RemoveAt (0);
		}
		if (isSend) {
			Messenger.Broadcast (GameEvents.EVT_LEGIN_EVENT_UPDATE.ToString ());
		}
	}
	/// <summary>
	/// Same cap rule as events, using the report count. No event is broadcast, so the UI learns of
	/// battles through the surrounding legion updates.
	/// </summary>
	public void UpdateLegionBattle(LegionBattle lb){
		curLegionBattle.Add (lb);
		if (curLegionBattle.Count > DataAccessor.instance.configGetData ().dtcGetReportLegionCount ()) {
			curLegionBattle.RemoveAt (0);
		}
	}
		
	/// <summary>
	/// When the player has a legion, the player's own legion is removed from "com" and "search"
	/// results. Only the first match is removed, and the caller's list is modified. The page is
	/// then stored under legRanktype. For example, a search page 2 with totalpage 3 sets
	/// comlegionList["search"].datas[2] to the list and totalPage to 3. A null list is stored as
	/// the page's value.
	/// </summary>
	public void UpdateCurComLegionList(string listType,List<Legion> cmlegList,int totalpage = 1,int page = 1,int myId = 0,int end = 0){
		if (0 != hostLegionId) {
			if (listType.Equals ("com") || listType.Equals ("search")) {
				if (cmlegList != null) {
					for (int i = 0; i < cmlegList.Count; i++) {
						if (cmlegList [i].id == hostLegionId) {
							cmlegList.Remove (cmlegList [i]);
							break;
						}
					}
				}
			}

		}
		LegionStruct ls;
		// LegionStruct is a reference type (GetLegionRankList returns null), so changes through ls
		// update the cached entry in place. Either branch ends with this page mapped to cmlegList.
		if (comlegionList.TryGetValue (legRanktype, out ls)) {
			ls.type = legRanktype;
			List<Legion> temp;
			if (ls.datas.TryGetValue (page, out temp)) {
				ls.datas [page] = cmlegList;
			} else {
				ls.datas.Add (page,cmlegList);
			}
			ls.totalPage = totalpage;
			ls.rankId = myId;
			ls.end = end;
		} else {
			comlegionList [legRanktype] = new LegionStruct (legRanktype, new Dictionary<int, List<Legion>> (){ {page,cmlegList} }, totalpage, myId, end);
		}
		// Mirrors the total of the last stored page, whatever its type.
		totalPage = totalpage;
		Messenger.Broadcast (GameEvents.EVT_LEGIN_COMLIST_UPDATE.ToString ());
	}
	//发送联盟申请成功
	public int joinLegionCurTime = 0;
	/// <summary>
	/// Set by sevLegionJoinRequest before sending, so joinUpdate knows which legion the successful
	/// response refers to.
	/// </summary>
	public long joinLegionId = 0;
	/// <summary>
	/// Maps legion id to the joinLegionCurTime value at the time of a successful application.
	/// </summary>
	public Dictionary<long,int> joinState = new Dictionary<long, int> ();
	/// <summary>
	/// The first record for a legion is kept. Later applications to the same legion do not refresh
	/// its time, and ContainsKey prevents a duplicate-key exception.
	/// </summary>
	public void joinUpdate(){
		if (!joinState.ContainsKey (joinLegionId)) {
			joinState.Add (joinLegionId, joinLegionCurTime);
		}
	}
	#endregion 

	//获取roleLegionId
	static long hostLegionId = 0;
	/// <summary>
	/// Static, so it can be called without an instance; 0 means no legion.
	/// </summary>
	public static bool HadHostLegionId(){
		return hostLegionId != 0;
	}
	/// <summary>
	/// When the player has no legion, this returns true for id 0.
	/// </summary>
	public static bool IsHostLegion(long tmpLegionId){
		return tmpLegionId == hostLegionId;
	}
	public long GetHostLegionId(){
		return hostLegionId;
	}

	/// <summary>
	/// Returns true when the player has no legion or the host legion is already loaded. If the id
	/// is known but hostLegion is still null (for example 42 with no info yet), it shows a popup,
	/// requests the info again and returns false.
	/// </summary>
	public bool attempRequestLegion(){
		if (hostLegionId == 0 || hostLegionId != 0 && hostLegion != null) {
			return true;
		} else {
			Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_requestdata"));
			Player.instance.legionHandle.sevLegionInfoRequest (hostLegionId);
			return false;
		}

	}

	//获取自己的成员数据
	Legion hostLegion;
	/// <summary>
	/// Set by sevLegionInfoRequest, then read and cleared by the full-replace path of
	/// UpdateCurLegion.
	/// </summary>
	public bool isLook = false;
	/// <summary>
	/// Cleared when a legion info response succeeds.
	/// </summary>
	public bool isReq = false;
	long curlegionId = 0;
	public long GetCurLegionId(){
		return curlegionId;
	}
	/// <summary>
	/// True whenever the displayed legion differs from the player's own, including viewing a legion
	/// while having none.
	/// </summary>
	public bool isLooking(){
		return hostLegionId != curlegionId;
	}
	/// <summary>
	/// Null until the first full legion update arrives.
	/// </summary>
	Legion curLegin;
	/// <summary>
	/// Returns the cached list object itself when the active type and page exist, otherwise a new
	/// empty list. A page stored as null comes back as null.
	/// </summary>
	public List<Legion> GetComLegionList(int page = 1){
		List<Legion> list = new List<Legion> ();
		if (comlegionList.ContainsKey (legRanktype) && comlegionList [legRanktype].datas.ContainsKey(page)) {
			list = comlegionList [legRanktype].datas[page];
		}
		return list;
	}
	/// <summary>
	/// The indexer throws KeyNotFoundException unless a list of the active type has already been
	/// stored.
	/// </summary>
	public int GetComLegionTotalpage(){
		return comlegionList [legRanktype].totalPage;
	}
	public Legion GetCurLegin(){
		return curLegin;
	}
	public int GetCurLeginLv(){
		// Requires curLegin to be loaded.
		return curLegin.lv;
	}
	/// <summary>
	/// Linear search by the player's id. Returns null when the player is not in the displayed
	/// legion, for example while viewing another one.
	/// </summary>
	public LegionMember GetSelfLegionMemberData(){
		LegionMember mem = null;
		for (int i = 0; i < curLegionMember.Count; i++) {
			if (curLegionMember [i].id == Player.instance.user.id) {
				mem = curLegionMember [i];
				break;
			}
		}
		return mem;
	}
	public List<LegionMember> GetLegionMemberList(){
		return curLegionMember;
	}
	/// <summary>
	/// Sorts the stored list in place by ctime ascending on every call. After this, the front trim
	/// in UpdateLegionEvent removes the earliest ctime. List.Sort is not stable, so events with
	/// equal ctime may swap.
	/// </summary>
	public List<LegionEvent> GetLegionEventList(){
		curLegionEvent.Sort (delegate(LegionEvent left, LegionEvent right) {
			if (left.ctime < right.ctime) {
				return -1;
			} else if (left.ctime > right.ctime) {
				return 1;
			} else {
				return 0;
			}
		});
		return curLegionEvent;
	}
	/// <summary>
	/// Works on a reversed copy of the sorted list, so the newest event comes first. Returns the
	/// newest event whose etype is "chat", or null if there is none.
	/// </summary>
	public LegionEvent GetLastLegionChatEvent(){
		LegionEvent le = null;
		List<LegionEvent> level = new List<LegionEvent> ();
		level.AddRange (GetLegionEventList ());
		level.Reverse ();
		if (level.Count != 0) {
			for (int i = 0; i < level.Count; i++) {
				if (level [i].etype == "chat") {
					le = level [i];
					break;
				}
			}
			return le;
		} else {
			return null;
		}
	}
	/// <summary>
	/// Needs at least two events of any type. It walks from newest to oldest and stops at the
	/// second chat. If exactly one chat exists among two or more events, that chat is returned.
	/// </summary>
	public LegionEvent GetLastSecondLegionChatEvent(){
		LegionEvent le = null;
		List<LegionEvent> level = new List<LegionEvent> ();
		level.AddRange (GetLegionEventList ());
		level.Reverse ();
		int count = 0;
		if (level.Count >= 2) {
			for (int i = 0; i < level.Count; i++) {
				if (level [i].etype == "chat") {
					le = level [i];
					count++;
					if (count == 2) {
						break;
					}
				}
			}
			return le;
		} else {
			return null;
		}
	}
	public List<LegionBattle> GetLegionBattleList(){
		return curLegionBattle;
	}
	/// <summary>
	/// Counts members of the current legion whose job value is 10.
	/// </summary>
	public int curSecondHostCount(){
		int count = 0;
		for (int i = 0; i < curLegionMember.Count; i++) {
			if (curLegionMember [i].job == 10) {
				count++;
			}
		}
		return count;
	}
	/// <summary>
	/// Counts members of the current legion whose job value is 8.
	/// </summary>
	public int curSecretaryCount(){
		int count = 0;
		for (int i = 0; i < curLegionMember.Count; i++) {
			if (curLegionMember [i].job == 8) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Setting false stores the ctime of the last event in the list in the "LegionNotice" pref, or
	/// 0 when the list is empty. After GetLegionEventList has sorted the list, that last event is
	/// the newest. Setting true only changes the flag.
	/// </summary>
	public bool isLegionNotice{
		get{
			return _isLegionNotice;
		}
		set{
			_isLegionNotice = value;
			if (!_isLegionNotice) {
				if (curLegionEvent != null && curLegionEvent.Count >= 1) {
					PlayerPrefs.SetInt ("LegionNotice", curLegionEvent [curLegionEvent.Count-1].ctime);
				} else {
					PlayerPrefs.SetInt ("LegionNotice", 0);
				}
			}
		}
	}
	public bool _isLegionNotice;

	/// <summary>
	/// Returns null when no list of that type has been stored.
	/// </summary>
	public LegionStruct GetLegionRankList(string type){
		LegionStruct ls;
		if (comlegionList.TryGetValue (type, out ls)) {
			return ls;
		}
		return null;
	}

	public static bool IsFirstLegionEvent = true;

	#region 联盟请求
	//获取指定的联盟信息
	public void sevLegionInfoRequest(long id,bool isLook = false){
		// isLook is set on the shared handler after sending. UpdateCurLegion reads it when the
		// response arrives, to decide whether the legion is the player's own or one being viewed.
		// All pending info requests share this single flag.
		Logger.Log(string.Format("<---sevLegionInfoRequest {0}",id),"white");
		LegionInfoRequest request = new LegionInfoRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionInfo;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionInfoRequest.Params ();
		request.@params.id = id;
		GameNet.instance.SvcNetSend(Commands.legionInfo,request);
		Player.instance.legionHandle.isLook = isLook;
	}
	/// <summary>
	/// The server time is passed on before the code is checked. A code of 1 means success and goes
	/// through the full-replace path; any other code goes to the common error helper.
	/// </summary>
	public static void sevLegionInfoResponse(byte[] datas){
		Debug.Log ("--->sevLegionInfoResponse");
		LegionInfoResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using (MemoryStream stream = new MemoryStream (datas)) {
			lres = pbpro.Deserialize (stream, null, typeof(LegionInfoResponse)) as LegionInfoResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				Player.instance.legionHandle.isReq = false;
				Player.instance.legionHandle.UpdateCurLegion (lres.data.legion);
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}

	//获取推荐联盟列表
	public void sevLegionSuggestRequest(){
		// Requests the suggested list; this request carries no parameters.
		Logger.Log("--->sevLegionSuggestRequest","white");
		LegionSuggestRequest request = new LegionSuggestRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionSuggest;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		GameNet.instance.SvcNetSend(Commands.legionSuggest,request);
	}
	/// <summary>
	/// legRanktype is set to "com" before storing, so the cache key matches. A missing data block
	/// stores null as page 1 with totalpage 1.
	/// </summary>
	public static void sevLegionSuggestResponse(byte[] datas){
		Debug.Log ("<---sevLegionSuggestResponse");
		LegionSuggestResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionSuggestResponse)) as LegionSuggestResponse;
			NetResponseBase.nrbResponseBase(lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				legRanktype = "com";
				Player.instance.legionHandle.UpdateCurComLegionList(legRanktype,lres.data != null? lres.data.legion:null);
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}

	//申请加入联盟
	public void sevLegionJoinRequest(long id){
		// joinLegionId is recorded before the send so that joinUpdate can tag the success.
		Logger.Log("--->sevLegionJoinRequest","white");
		LegionJoinRequest request = new LegionJoinRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionJoin;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionJoinRequest.Params ();
		request.@params.id = id;
		joinLegionId = id;
		GameNet.instance.SvcNetSend(Commands.legionJoin,request);
	}
	/// <summary>
	/// On success, the application is recorded and announced. A legion included in the response is
	/// loaded through the full UpdateCurLegion path.
	/// </summary>
	public static void sevLegionJoinResponse(byte[] datas){
		Debug.Log ("<---sevLegionJoinResponse");
		LegionJoinResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionJoinResponse)) as LegionJoinResponse;
			NetResponseBase.nrbResponseBase(lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				Player.instance.legionHandle.joinUpdate ();
				Messenger.Broadcast (GameEvents.EVT_LEGIN_JOIN_LEGION_REQ_SENDED.ToString ());
				if (lres.data.legion != null) {
					Player.instance.legionHandle.UpdateCurLegion (lres.data.legion);
				}
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}
	//审批成员加入
	public void sevLegionJoinExamineRequest(long id,int type){
		// guid and type are passed to the server unchanged.
		Logger.Log("--->sevLegionJoinExamineRequest","white");
		LegionJoinExamineRequest request = new LegionJoinExamineRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionJoinExamine;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionJoinExamineRequest.Params ();
		request.@params.guid = id;
		request.@params.type = type;
		GameNet.instance.SvcNetSend(Commands.legionJoinExamine,request);
	}
	/// <summary>
	/// Shows the "handled" popup whatever the response code.
	/// </summary>
	public static void sevLegionJoinExamineResponse(byte[] datas){
		Debug.Log ("<---sevLegionJoinExamineResponse");
		LegionJoinExamineResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionJoinExamineResponse)) as LegionJoinExamineResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_legion_had_exam"));
		}
	}


	/// <summary>
	/// Text that parses as an int is sent as an id, anything else as a name. "123" sends id 123;
	/// "abc", "123abc", or a number beyond the int range sends a name.
	/// </summary>
	public void sevLegionSearchRequest(string id,int page){
		Logger.Log("--->sevLegionSearchRequest","white");
		LegionSearchRequest request = new LegionSearchRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionSearch;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionSearchRequest.Params ();
		int result = -1;
		if (int.TryParse(id,out result)) {
			request.@params.id = int.Parse (id);
		} else {
			request.@params.name = id;
		}
		request.@params.page = page;
		GameNet.instance.SvcNetSend(Commands.legionSearch,request);
	}
	/// <summary>
	/// An empty result shows a popup and stores null as page 1 of "search", so the previous search
	/// page 1 is replaced.
	/// </summary>
	public static void sevLegionSearchResponse(byte[] datas){
		Debug.Log ("<---sevLegionSearchResponse");
		LegionSearchResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionSearchResponse)) as LegionSearchResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				legRanktype = "search";
				if (lres.data != null) {
					Player.instance.legionHandle.UpdateCurComLegionList(legRanktype, lres.data.legion, lres.data.totalpage, lres.data.page);
				} else {
					Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_legion_search_null"));
					Player.instance.legionHandle.UpdateCurComLegionList (legRanktype, null);
				}
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}

	//创建联盟
	public void sevLegionCreateRequest(string name,string photo,string country,int jointype,string sign){
		// All fields are sent as given.
		Logger.Log (string.Format ("--->sevLegionCreateRequest {0} {1} {2} {3} {4}", name, photo, country, jointype, sign), "white");
		LegionCreateRequest request = new LegionCreateRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionCreate;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionCreateRequest.Params ();
		request.@params.name = name;
		request.@params.photo = photo;
		request.@params.jointype = jointype;
		request.@params.country = country;
		request.@params.sign = sign;
		GameNet.instance.SvcNetSend(Commands.legionCreate,request);
	}
	/// <summary>
	/// Success changes no state in this handler; only failures are reported.
	/// </summary>
	public static void sevLegionCreateResponse(byte[] datas){
		Debug.Log ("<---sevLegionCreateResponse");
		LegionCreateResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionCreateResponse)) as LegionCreateResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			if (lres.responseBase.code == 1) {
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}
	//退出盟
	public void sevLegionOutRequest(long guid){
		Logger.Log("--->sevLegionOutRequest","white");
		LegionOutRequest request = new LegionOutRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionOut;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionOutRequest.Params ();
		request.@params.guid = guid;
		GameNet.instance.SvcNetSend(Commands.legionOut,request);
	}
	/// <summary>
	/// Success changes no state here; only failures go to the error helper.
	/// </summary>
	public static void sevLegionOutResponse(byte[] datas){
		Debug.Log ("<---sevLegionOutResponse");
		LegionOutResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionOutResponse)) as LegionOutResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			if (lres.responseBase.code == 1) {
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}

	//修改联盟信息
	public void sevLegionBaseChangeRequest(string name,string photo,string country,int jointype = -1,string sign = null){
		// Only non-null arguments, and a jointype other than -1, are set, so the rest stay unset
		// in the message. For example, (null, "3", null) sends only the photo.
		Logger.Log("--->sevLegionBaseChangeRequest","white");
		LegionBaseChangeRequest request = new LegionBaseChangeRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionBaseChange;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionBaseChangeRequest.Params ();
		if (name != null) {
			request.@params.name = name;
		}
		if (photo != null) {
			request.@params.photo = photo;
		}
		if (country != null) {
			request.@params.country = country;
		}
		if (jointype != -1) {
			request.@params.jointype = jointype;
		}
		if (sign != null) {
			request.@params.sign = sign;
		}
		GameNet.instance.SvcNetSend(Commands.legionBaseChange,request);
	}
	/// <summary>
	/// On success, user and activity changes carried in the response are applied before the popup.
	/// </summary>
	public static void sevLegionBaseChangeResponse(byte[] datas){
		Debug.Log ("--->sevLegionBaseChangeResponse");
		LegionSignChangeResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionSignChangeResponse)) as LegionSignChangeResponse;
			NetResponseBase.nrbResponseBase(lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				if (lres.responseBase.change != null) {
					Player.instance.plyUpdateUser (lres.responseBase.change.user);
				}
				if (lres.responseBase.change != null && lres.responseBase.change.active != null) {
					Player.instance.activeHandle.ActiveUpdate (lres.responseBase.change.active);
				}
				Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_legion_had_change"));
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}

	//修改宣言
	public void sevLegionSignChangeRequest(string sign){
		Logger.Log("--->sevLegionSignChangeRequest","white");
		LegionSignChangeRequest request = new LegionSignChangeRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionSignChange;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionSignChangeRequest.Params ();
		request.@params.sign = sign;
		GameNet.instance.SvcNetSend(Commands.legionSignChange,request);
	}
	/// <summary>
	/// A popup on success, the error helper otherwise.
	/// </summary>
	public static void sevLegionSignChangeResponse(byte[] datas){
		Debug.Log ("--->sevLegionSignChangeResponse");
		LegionSignChangeResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionSignChangeResponse)) as LegionSignChangeResponse;
			if (lres.responseBase.code == 1) {
				Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_legion_had_change"));
			} else {
				HelperUtils.hlpResponseError (lres.responseBase);
			}
		}
	}


	/// <summary>
	/// The guid and new job are sent as given.
	/// </summary>
	public void sevLegionJobChangeRequest(long guid,int jobtype){
		Logger.Log("--->sevLegionJobChangeRequest","white");
		LegionMemberJobChangeRequest request = new LegionMemberJobChangeRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionMemberJobChange;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionMemberJobChangeRequest.Params ();
		request.@params.guid = guid;
		request.@params.jobtype = jobtype;
		GameNet.instance.SvcNetSend(Commands.legionMemberJobChange,request);
	}
	/// <summary>
	/// Only logs the code. The local member list changes only through UpdateCurLegionMember.
	/// </summary>
	public static void sevLegionJobChangeResponse(byte[] datas){
		Debug.Log ("--->sevLegionJobChangeResponse");
		LegionMemberJobChangeResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionMemberJobChangeResponse)) as LegionMemberJobChangeResponse;
			NetResponseBase.nrbResponseBase(lres.responseBase.time);
			Logger.Log(lres.responseBase.code,"white");
		}
	}

	/// <summary>
	/// The chat text is sent unchanged.
	/// </summary>
	public void sevLegionChatRequest(string chat){
		Logger.Log("--->sevLegionChatRequest","white");
		LegionChatRequest request = new LegionChatRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionChat;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionChatRequest.Params ();
		request.@params.chat = chat;
		GameNet.instance.SvcNetSend(Commands.legionChat,request);
	}
	/// <summary>
	/// Only passes the server time on; no legion state changes here.
	/// </summary>
	public static void sevLegionChatResponse(byte[] datas){
		Debug.Log ("--->sevLegionChatResponse");
		LegionChatResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionChatResponse)) as LegionChatResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
		}
	}

	//排行榜
	public void sevLegionRankRequest(string type,int term,int place){
		// Sends the rank type, term and place unchanged.
		Logger.Log(string.Format("<color=yellow>sevLegionRankRequest {0}</color>",type),"white");
		LegionRankRequest request = new LegionRankRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionRank;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionRankRequest.Params ();
		request.@params.type = type;
		request.@params.term = term;
		request.@params.place = place;
		GameNet.instance.SvcNetSend(Commands.legionRank,request);
	}
	/// <summary>
	/// Forwards rank data to the social handler; a failed or empty response is dropped without a
	/// message.
	/// </summary>
	public static void sevLegionRankResponse(byte[] datas){
		Debug.Log ("--->sevLegionRankResponse");
		LegionRankResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionRankResponse)) as LegionRankResponse;
			NetResponseBase.nrbResponseBase(lres.responseBase.time);
			if (lres.responseBase.code == 1 && lres.data != null) {
				Player.instance.socHandle.UpdateRankLegion(lres.data.type,lres.data.term,lres.data.place,lres.data.legion,lres.data.my,lres.data.myvalue,lres.data.end);
			}
		}
	}
	//联盟捐赠
	public void sevLegionDonateRequest(int donate){
		// Sends the donate amount unchanged.
		Logger.Log("--->sevLegionDonateRequest","white");
		LegionDonateRequest request = new LegionDonateRequest ();
		request.requestBase = new RequestBase ();
		request.requestBase.act = Commands.legionDonate;
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
		request.@params = new LegionDonateRequest.Params ();
		request.@params.donate = donate;
		GameNet.instance.SvcNetSend(Commands.legionDonate,request);
	}
	/// <summary>
	/// On success, user and activity changes are applied and a popup is shown. Failures are not
	/// reported.
	/// </summary>
	public static void sevLegionDonateResponse(byte[] datas){
		Debug.Log ("--->sevLegionDonateResponse");
		LegionRankResponse lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		using (MemoryStream stream = new MemoryStream (datas)) {
			lres = pbpro.Deserialize (stream, null, typeof(LegionRankResponse)) as LegionRankResponse;
			NetResponseBase.nrbResponseBase (lres.responseBase.time);
			if (lres.responseBase.code == 1) {
				if(lres.responseBase.change != null && lres.responseBase.change.user != null){
					Player.instance.plyUpdateUser (lres.responseBase.change.user);												
				}
				if (lres.responseBase.change != null && lres.responseBase.change.active != null) {
					Player.instance.activeHandle.ActiveUpdate (lres.responseBase.change.active);
				}
				Messenger.Broadcast<string> (GameEvents.EVT_UI_MESSAGE_POP.ToString (), Localization.Get ("ui_legion_had_donate"));
			}
		}
	}
	// 联盟广播

	public static void sevLegionDataBroadcast(byte[] datas){
		// Partial legion update: isOnly true applies only the Specified fields.
		LegionDataBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionDataBroadcast","white");
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionDataBroadcast)) as LegionDataBroadcast;
			Player.instance.legionHandle.UpdateCurLegion(lres.legion,true);
		}
	}
	/// <summary>
	/// Default isSend true, so a newly added member raises the list-update event.
	/// </summary>
	public static void sevLegionMemberBroadcast(byte[] datas){
		LegionMemberBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionMemberBroadcast","white");
		using (MemoryStream stream = new MemoryStream (datas)) {
			lres = pbpro.Deserialize (stream, null, typeof(LegionMemberBroadcast)) as LegionMemberBroadcast;
			Player.instance.legionHandle.UpdateCurLegionMember (lres.member);
		}
	}
	/// <summary>
	/// Default isSend true. The event is capped and sets the notice flag.
	/// </summary>
	public static void sevLegionEventBroadcast(byte[] datas){
		LegionEventBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionEventBroadcast","white");
		using (MemoryStream stream = new MemoryStream (datas)) {
			lres = pbpro.Deserialize (stream, null, typeof(LegionEventBroadcast)) as LegionEventBroadcast;
			Player.instance.legionHandle.UpdateLegionEvent (lres.@event);
		}
	}
	/// <summary>
	/// Removes the member by guid from the displayed legion.
	/// </summary>
	public static void sevLegionMemberRemoveBroadcast(byte[] datas){
		LegionMemberRemoveBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionMemberRemoveBroadcast","white");
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionMemberRemoveBroadcast)) as LegionMemberRemoveBroadcast;
			Player.instance.legionHandle.RemoveMember(lres.guid);
		}
	}
	/// <summary>
	/// Removes events by id and always broadcasts the update.
	/// </summary>
	public static void sevLegionEventRemoveBroadcast(byte[] datas){
		LegionEventRemoveBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionEventRemoveBroadcast","white");
		using(MemoryStream stream = new MemoryStream(datas)){
			lres = pbpro.Deserialize(stream,null,typeof(LegionEventRemoveBroadcast)) as LegionEventRemoveBroadcast;
			Player.instance.legionHandle.rmlegionEvent (lres.id);
		}
	}
	/// <summary>
	/// Appends to the capped battle list without broadcasting.
	/// </summary>
	public static void sevLegionBattleBroadcast(byte[] datas){
		LegionBattleBroadcast lres = null;
		ProtocolSerializer pbpro = new ProtocolSerializer ();
		Logger.Log ("--->sevLegionBattleBroadcast","white");
		using (MemoryStream stream = new MemoryStream (datas)) {
			lres = pbpro.Deserialize (stream, null, typeof(LegionBattleBroadcast)) as LegionBattleBroadcast;
			Player.instance.legionHandle.UpdateLegionBattle (lres.battle);
		}
	}

	#endregion
}
