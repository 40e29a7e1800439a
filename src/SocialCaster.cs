/*
 * Handles the client side of the game's social features: mail, rank lists, system notices,
 * platform friends, account binding and the in-game friend list. Instance methods build protobuf
 * requests and send them through GameNet. Static methods decode server replies from byte arrays
 * and apply the changes to Player, SocialManager and the UI notice points. Much of the state is
 * static so the static handlers can reach it, such as the mail list, the watched-user snapshot and
 * the paging counters. The rank cache lives on the instance and is reached through
 * Player.instance.socHandle.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using ProtoBuf;
using SimpleJson;

public class SocialCaster
{
    /// <summary>
    /// Values for the two static trackers below. socLogin resets both to SIS_NONE. The platform
    /// friend-id request sends only from SIS_NONE and moves to SIS_REQUEST, and its reply sets
    /// SIS_GETFRIENDS. The bind check reply sets SIS_BIND or SIS_UNBIND on the bind tracker.
    /// </summary>
    public enum SocialInfoState : int
    {
        SIS_NONE    = 0,
        SIS_REQUEST = 1,
        SIS_BIND    = 2,
        SIS_UNBIND  = 3,
        SIS_GETFRIENDS = 4,
    };
    /// <summary>
    /// Refresh markers for the friend and friend-accept lists. Both static fields below start at
    /// Login, and no method in this class changes them.
    /// </summary>
    public enum SocialFriendRefreshState : int
    {
        Login = 0,
        Dirty = 1,
        NoDirty = 2,
    }

	/// <summary>
	/// Notice state for system mail (mtype 0 or 1) and friend mail (mtype 2). Full reloads first
	/// reset it to LocalReadAll, then set UnReadMail when any mail of that kind has extrstate 0. A
	/// pushed new-mail message sets NewMail.
	/// </summary>
	public static MailState SocSysMailState = MailState.None;
    public static MailState SocFriendMailState = MailState.None;

    public static SocialFriendRefreshState SocFriendAcceptState = SocialFriendRefreshState.Login;
    public static SocialFriendRefreshState SocFriendState = SocialFriendRefreshState.Login;

    /// <summary>
    /// Filled by the notice-list reply, sorted newest first. The notice broadcast handler clears it
    /// before asking for a fresh list.
    /// </summary>
    public List<GmNotice> sysnoticeList = new List<GmNotice>();

    /// <summary>
    /// Limits the bind check after a platform login to once. msgSocialPlatformLogin clears it when
    /// it sends the check, so later login events only close the loading UI. socLogout sets it back
    /// to true.
    /// </summary>
    private bool socialIsRequire_   = true;
    /// <summary>
    /// Written by every sevWatchUserRequest from its isneedshowwindow argument. The watch reply
    /// reads it to decide whether to call changetankbywatchuser before opening the visit window.
    /// </summary>
    public bool isneedchangetank = true;

    /// <summary>
    /// Scratch values for CheckAgainRequest: the current Time.time and the stamp last stored for
    /// the rank key being checked.
    /// </summary>
    public float curClearTime;
    public float lastClearTime;

    private static SocialInfoState curSocialBindInfoState = SocialInfoState.SIS_NONE;
    //获取好友信息状态
    private static SocialInfoState curSocialFriendsInfoState = SocialInfoState.SIS_NONE;
    /// <summary>
    /// Friend data read by getfriendlist and getFriendData; no method in this class adds entries to
    /// it.
    /// </summary>
    public static Dictionary<string, SocialUserData> installedSocialFriends = new Dictionary<string, SocialUserData>();


    #region private
    /// <summary>
    /// Reward-once type names passed to socLogin, which looks for the facebooklogin entry.
    /// </summary>
    private List<string> rewardonceMaps 					= null;
    /// <summary>
    /// The shared mail list. socLogin installs it, the mail-list reply replaces it, and
    /// socMailUpdate merges into it. It is null until one of the first two runs, and socGetMails
    /// returns null in that state.
    /// </summary>
    private static List<Mail> mailMaps_                 = null;
    /// <summary>
    /// Snapshot of the last player viewed through the watch request; the getters below return only
    /// what the watch reply stored. Legion, ulegion and skin are replaced on every successful
    /// reply. The user, drivers, counts and equips change only when the reply carries a user.
    /// </summary>
    private static User watchUser_                      = null;
    private static Legion watchUserLegion_              = null;
    private static Ulegion watchUserULegion             = null;
    private static SkinInfo watchUserSkin               = null;
    private static List<Driver> _watchDriver            = null;
    private static Equip[] watchUserUsingEquip_         = null;
    private static Equip[] watchUserEquips_             = null;
    private static int watchUserTankcount_              = 0;
    private static int watchUserTankAllfight_           = 0;

    /// <summary>
    /// Friend-rank paging. friendRequestPageCount is the last page sent, curFriendPageCount the
    /// last page received, and the max is the server's total, held at 999 until the first reply
    /// arrives.
    /// </summary>
    private static int friendRequestPageCount = 0;//请求好友页码
    private static int curFriendPageCount = 0;
    private static int maxFriendRequestPageCount = 999;
    public static long nextWorldRankRewardTime = 0;
    /// <summary>
    /// No method in this class sets it; the mail-claim and share replies pass it to nrbGetItems.
    /// </summary>
    public bool isTur = false;

    private static Stack<long> waitRequestUserIds   = new Stack<long>();

    //------------------------- used to get 关注的人信息
    private static int focusFriendRequestPageCount = 0;
    /// <summary>
    /// The same paging scheme for the focus list, reset by _focusFriendInfoClean at logout.
    /// SetAllFocusFriend overwrites the current page and the total from each reply.
    /// </summary>
    private static int curFocusFriendPageCount = 0;
    private static int maxFocusFriendRequestPageCount = 999;

    /// <summary>
    /// Time.time of the last store or refresh for each rank key, in the form type_term_place.
    /// CheckAgainRequest compares the age of this stamp with the configured refresh interval.
    /// </summary>
    Dictionary<string, float> rankClearTimeMap = new Dictionary<string, float>();

    /// <summary>
    /// Rank cache keyed type_term_place; for example, type termscore, term 1 and place 0 give
    /// termscore_1_0. Each entry holds rows by page number, so pages are served from memory until a
    /// Clear method or CheckAgainRequest removes the key.
    /// </summary>
    public Dictionary<string, RankStruct> rankDic = new Dictionary<string, RankStruct>();
    /// <summary>
    /// Row of the local player, or of the host legion for the active type, found during the latest
    /// socSetRanks. It is copied into the entry's selfdata.
    /// </summary>
    public Rank curSelfRankData;
    #endregion

    #region public functions
	/// <summary>
	/// Installs the login-time social state. It resets both trackers, registers the platform-login
	/// and bind listeners, and passes focus ids, gift-send status and pending applications to
	/// SocialManager. It then stores the mail list and raises notice points. mails must not be null
	/// because its Count is read directly. A null relation gives no focus ids, an empty sent list,
	/// zero sends and no applications.
	/// </summary>
	public void socLogin(bool hasFirstLogin, List<Mail> mails, List<string> rewardonce, Relation relation)
	{
        curSocialBindInfoState = SocialInfoState.SIS_NONE;
        curSocialFriendsInfoState = SocialInfoState.SIS_NONE;

        rewardonceMaps = rewardonce;

        // True only when the reward-once list names the facebooklogin type; a null list leaves it
        // false. The result goes to SocialManager.onLogin.
        bool rewardonceCanCallback = false;
        if(rewardonceMaps != null)
        {
            if (rewardonceMaps.Contains(DataConfig.RewardJustOnceType.facebooklogin.ToString()))
            {
                rewardonceCanCallback = true;
            }
        }

        // socLogout removes these with the same event names and handler delegates, so the two sets
        // of calls must stay matched.
        Messenger.AddListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialPlatformLogin);
        Messenger.AddListener(GameEvents.EVT_ACCOUNT_BIND_FB.ToString(), msgBindFBAcc);
        SocialManager.instance.onLogin(rewardonceCanCallback);

        SocialManager.instance.focusIdsChanged(relation != null ? relation.friend : null, true);
        SocialManager.instance.sendRewardUpdate(relation != null ? relation.hassend : new List<string>(), relation != null ? relation.sendnum : 0);
		List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
		// relation.apply is a JSON object that maps applicant ids to application times. For
		// {"1001":5}, one entry with acceptid "1001" and accepttime 5 is built. The keys are
		// copied into an array first so each value can be read by key inside the loop.
		JsonObject apply = relation != null ? SimpleJson.SimpleJson.DeserializeObject<JsonObject>(relation.apply) : new JsonObject();
		var keyss = new string[apply.Count];
		apply.Keys.CopyTo(keyss, 0);
		for (int i = 0; i < keyss.Length; i++)
		{
			SocialManager.SocialAcceptInfo itmInfo;
			itmInfo.acceptid = keyss[i];
			itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
			acceptIds.Add(itmInfo);
		}
		// The deal, add and examine handlers also pass true here; the apply and remove handlers
		// pass false.
		SocialManager.instance.acceptIdsChanged(acceptIds, true);

        // Only unclaimed mail (extrstate 0) raises a point: mtype 0 or 1 as system mail, 2 as
        // friend mail. This loop only sets points to true and never clears them, unlike the
        // reset-then-raise passes in socMailUpdate and the mail-list reply.
        mailMaps_ = mails;
        for (int j = 0; j < mailMaps_.Count; j++) {
            if (mailMaps_[j].extrstate == 0) {
                if (mailMaps_[j].mtype == 0 || mailMaps_[j].mtype == 1) {
                    SocSysMailState = MailState.UnReadMail;
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, true);
                }
                if (mailMaps_[j].mtype == 2) {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, true);
                    SocFriendMailState = MailState.UnReadMail;
                }
            }
        }
	}

    public void socCheckSocialLogin()
    {
    }

	/// <summary>
	/// Undoes socLogin. It removes the listeners, clears both mail points, marks both mail states
	/// LocalReadAll, notifies SocialManager and resets focus and friend-rank paging. It also sets
	/// socialIsRequire_ again so the next platform login sends a bind check. mailMaps_ and the
	/// watched-user snapshot are left as they are.
	/// </summary>
	public void socLogout()
	{

		Messenger.RemoveListener(GameEvents.EVT_ACCOUNT_BIND_FB.ToString(), msgBindFBAcc);
		Messenger.RemoveListener<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), msgSocialPlatformLogin);

        UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, false);
        UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, false);
        SocSysMailState = MailState.LocalReadAll;
        SocFriendMailState = MailState.LocalReadAll;

        SocialManager.instance.onLogout();

 		_focusFriendInfoClean();
        _friendRankInfoClean();

		socialIsRequire_ = true;
	}
    /// <summary>
    /// Copies the dictionary values into a new array, so a caller can loop over the result while
    /// the dictionary changes. The order follows the dictionary's enumeration.
    /// </summary>
    public static SocialUserData[] getfriendlist()
    {
        SocialUserData[] sss = new SocialUserData[installedSocialFriends.Count];
        installedSocialFriends.Values.CopyTo(sss, 0);
        return sss;
    }

    /// <summary>
    /// Linear search of a fresh copy by user.id. Returns the first match, or null when none
    /// matches. Every entry's user must be non-null because user.id is read directly.
    /// </summary>
    public static SocialUserData getFriendData(long userId)
    {
        SocialUserData sss = null;
        SocialUserData[] sssssss = getfriendlist();
        for (int m = 0; m < sssssss.Length; m++)
        {
            if (userId == sssssss[m].user.id)
            {
                sss = sssssss[m];
                break;
            }
        }

        return sss;
    }

    /// <summary>
    /// Registered in socLogin for the bind event that socBindFaceBookResponse broadcasts; its body
    /// is empty.
    /// </summary>
    private void msgBindFBAcc()
    {
    }

    /// <summary>
    /// Runs on the platform-login event. A failed login does nothing. Only the first successful
    /// login after socLogin sends a bind check, for the active account's guid, and the flow
    /// continues in sevCheckHadBindResponse. Any later success just closes the loading UI.
    /// </summary>
    private void msgSocialPlatformLogin(string fbId, bool isSuccess){
		Debug.Log("FB Login: " + fbId + " is Success = " + isSuccess);
		if (!isSuccess)
		{
			return;
		}
		if (!socialIsRequire_)
        {
			UIManager.UIMCloseLoading(false);
            return;
        }
		socialIsRequire_ = false;

		sevCheckHadBindRequest("facebook", SocialManager.instance.curActive.user.guid);
    }

    /// <summary>
    /// Filters the shared list into a new list: System takes mtype 0 and 1, Friend takes mtype 2,
    /// and any other type gives an empty list. Claimed mail is included because extrstate is not
    /// checked.
    /// </summary>
    public List<Mail> socGetMails(SocialMailType type)
    {
        if (mailMaps_ == null)
        {
            return null;
        }
        List<Mail> SysMails = new List<Mail>();
        switch (type)
        {
            case SocialMailType.System:
                for (int i = 0; i < mailMaps_.Count; i++)
                {
                    if (mailMaps_[i].mtype == 0 || mailMaps_[i].mtype == 1)
                    {
                        SysMails.Add(mailMaps_[i]);
                    }

                }
                break;
            case SocialMailType.Friend:
                for (int i = 0; i < mailMaps_.Count; i++)
                {
                    if (mailMaps_[i].mtype == 2)
                    {
                        SysMails.Add(mailMaps_[i]);
                    }
                }
                break;
        }
        return SysMails;
    }

    /// <summary>
    /// Returns a new list holding the same GmNotice objects as
    /// Player.instance.socHandle.sysnoticeList, not this instance's list. Setting hasdone on an
    /// element, as the reward-once reply does, therefore changes the stored notice.
    /// </summary>
    public List<GmNotice> getGmnotice() {
        List<GmNotice> noticelist = new List<GmNotice>();
        List<GmNotice> gms = Player.instance.socHandle.sysnoticeList;
        for (int i = 0; i < gms.Count; i++) {
            noticelist.Add(gms[i]);
        }
        return noticelist;
    }

    public User socGetWatchUser()
    {
        return watchUser_;
    }

    public Legion socGetWatchUserLegion()
    {
        return watchUserLegion_;
    }

    public Ulegion socGetWatchUserULegion()
    {
        return watchUserULegion;
    }
    
    public SkinInfo socGetWatchUserSkin()
    {
        return watchUserSkin;
    }
    
    public List<Driver> socGetWatchDriver()
    {
        return _watchDriver;
    }

    /// <summary>
    /// Fills a three-slot array from the watched equips: slot 0 chassis, 1 turret, 2 coating,
    /// chosen by the item type of each equip number. Unused equips, temporary equips and other
    /// types are skipped. A later match for a slot overwrites an earlier one, and slots with no
    /// match stay null. An empty equip array returns null instead. equipno must parse as an int.
    /// </summary>
    public Equip[] socGetWatchUserUsingEquip()
    {
        if (watchUserEquips_.Length == 0)
        {
            return null;
        }
        Equip[] usingEquips = new Equip[3];
        Equip eqcInfo;
        int nEquipNo;
        bool temEquip = false;
        for (int i = 0; i < watchUserEquips_.Length; i++)
        {
            eqcInfo = watchUserEquips_[i];
            if (eqcInfo.used == 1)
            {
                nEquipNo = int.Parse(eqcInfo.equipno);
                temEquip = HelperUtils.hlpIsTempEquip(nEquipNo);
                if (temEquip)
                {
                    continue;
                }
                string type = HelperUtils.hlpGetItemType(nEquipNo);
                switch (type)
                {
                    case "itm_type_pd_chassis":
                        usingEquips[0] = eqcInfo;
                        break;
                    case "itm_type_pd_turret":
                        usingEquips[1] = eqcInfo;
                        break;
                    case "itm_type_coating":
                        usingEquips[2] = eqcInfo;
                        break;
                }
            }
        }
        return usingEquips;
    }

    public Equip[] socGetWatchUserEquips()
    {
        return watchUserEquips_;
    }
    
    public int socGetWatchUserTankCount()
    {
        return watchUserTankcount_;
    }
    
    public int socGetWatchUserTankAllFight()
    {
        return watchUserTankAllfight_;
    }
    
    /// <summary>
    /// Merges changed mails into the shared list by id. A known id is replaced in place and then
    /// removed if its extrstate is 1; an unknown id is appended whatever its state. With 5 and 7
    /// stored and an update holding 7 at extrstate 1 plus a new 9, the list becomes 5, 9. mailMaps_
    /// must already be set.
    /// </summary>
    public void socMailUpdate(List<Mail> mails)
    {
        for (int i = 0; i < mails.Count; i++)
        {
            bool isNew = true;
            // Scans from the end so that the RemoveAt leaves no index unvisited; the loop also
            // breaks right after the first id match.
            for (int j = mailMaps_.Count - 1; j >= 0; j--)
            {
                if (mailMaps_[j].id == mails[i].id)
                {
                    mailMaps_[j] = mails[i];
                    if (mails[i].extrstate == 1)
                    {
                        mailMaps_.RemoveAt(j);
                    }

                    isNew = false;
                    break;
                }
            }
            if (isNew)
            {
                mailMaps_.Add(mails[i]);
            }
        }

        // Both points are reset to none and both states to LocalReadAll first, so mail that is no
        // longer unclaimed stops counting. The loop then raises each kind again for any unclaimed
        // mail, and EVT_MAIL_UPDATE tells listeners to reread the list.
        UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, false);
        UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, false);
        SocSysMailState = MailState.LocalReadAll;
        SocFriendMailState = MailState.LocalReadAll;
        for (int j = 0; j < mailMaps_.Count; j++)
        {
            if (mailMaps_[j].extrstate == 0)
            {
                if (mailMaps_[j].mtype == 0 || mailMaps_[j].mtype == 1)
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, true);
                    SocSysMailState = MailState.UnReadMail;
                }
                if (mailMaps_[j].mtype == 2)
                {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, true);
                    SocFriendMailState = MailState.UnReadMail;
                }
            }
        }
        Messenger.Broadcast(GameEvents.EVT_MAIL_UPDATE.ToString());
    }
    #region Rank
    /// <summary>
    /// Empties the cache but keeps the termscore_1_0 entry with its data. If that key is absent,
    /// nothing is removed at all. The name-change reply calls this after a user change.
    /// </summary>
    public void ClearAllRankUpdateState()
    {
        if(rankDic != null && rankDic.ContainsKey("termscore_1_0"))
        {
            RankStruct temData = rankDic["termscore_1_0"];
            rankDic.Clear();
            rankDic.Add("termscore_1_0", temData);
        }
    }
    /// <summary>
    /// Removes friend ranks: keys that split on '_' into exactly three parts with "2" as the last
    /// part, the place. termscore_1_2 is removed and termscore_1_0 stays. A type containing its own
    /// underscore gives more than three parts and is kept. Keys are collected first because a
    /// Dictionary cannot change while it is enumerated.
    /// </summary>
    public void ClearFriendRankUpdateState()
    {
        List<string> delList = new List<string>();
        if (rankDic != null)
        {
            foreach (KeyValuePair<string, RankStruct> kvp in rankDic)
            {
                string[] keyList = kvp.Key.Split('_');
                if (keyList.Length == 3)
                {
                    string rankType = keyList[2];
                    if (rankType == "2")
                    {
                        delList.Add(kvp.Key);
                    }
                }
            }
            for (int i = 0; i < delList.Count; i++)
            {
                string key = delList[i];
                rankDic.Remove(key);
            }
        }
    }
    /// <summary>
    /// Removes every key containing "crystal" anywhere, with the same collect-then-remove pattern.
    /// </summary>
    public void ClearCostRankUpdateState()
    {
        List<string> delList = new List<string>();
        if (rankDic != null)
        {
            foreach (KeyValuePair<string, RankStruct> kvp in rankDic)
            {
                if (kvp.Key.Contains("crystal"))
                {
                    delList.Add(kvp.Key);
                }
            }
            for (int i = 0; i < delList.Count; i++)
            {
                string key = delList[i];
                rankDic.Remove(key);
            }
        }
    }
    /// <summary>
    /// Removes keys containing "active" or "week". A key with both is listed twice; the second
    /// Remove returns false and leaves the dictionary unchanged.
    /// </summary>
    public void ClearLegionRankUpdateState()
    {
        List<string> delList = new List<string>();
        if (rankDic != null)
        {
            foreach (KeyValuePair<string, RankStruct> kvp in rankDic)
            {
                if (kvp.Key.Contains("active"))
                {
                    delList.Add(kvp.Key);
                }
                if (kvp.Key.Contains("week"))
                {
                    delList.Add(kvp.Key);
                }
            }
            for (int i = 0; i < delList.Count; i++)
            {
                string key = delList[i];
                rankDic.Remove(key);
            }
        }
    }
    /// <summary>
    /// Drops a rank entry when a refresh is due, so a later socGetRanks for that key returns null.
    /// It is due when the key has no stamp or when the configured refresh time has passed; the
    /// stamp is then set to now. With a stamp of 100, Time.time 170 and a refresh time of 60, 70
    /// &gt;= 60, so the entry goes and the stamp becomes 170. At 130 nothing changes.
    /// </summary>
    public void CheckAgainRequest(string rankKey, string rankType)
    {
        curClearTime = Time.time;
        if (rankClearTimeMap.ContainsKey(rankKey))
        {
            lastClearTime = rankClearTimeMap[rankKey];
        }
        else
        {
            lastClearTime = 0;
        }
        float clearTime = curClearTime - lastClearTime;
        float rankTime = DataAccessor.instance.configGetData().dtcGetRankRefreshTime();

        // A stored stamp of exactly 0 is treated the same as a missing key, so the entry is always
        // refreshed in that case.
        if (lastClearTime == 0 || clearTime >= rankTime)
        {
            if (rankDic != null && rankDic.ContainsKey(rankKey))
            {
                rankDic.Remove(rankKey);
            }
            rankClearTimeMap[rankKey] = curClearTime;
        }
    }
    /// <summary>
    /// Requests only on a cache miss for the key str_1_0, that is term 1 and place 0. rankType 0
    /// sends a score-rank request for page 1. Any other value sends a legion-rank request, which
    /// takes no page.
    /// </summary>
    public void CheckLastTermData(string str, int rankType)
    {
        string key = str + "_1_" + 0;
        RankStruct tData = socGetRanks(key);
        if (tData == null)
        {
            if (rankType == 0)
            {
                Player.instance.socHandle.sevScoreRankRequest(str, 1, 0, 1);
            }
            else
            {
                Player.instance.legionHandle.sevLegionRankRequest(str, 1, 0);
            }
        }
    }
    /// <summary>
    /// Converts legion rows to the shared Rank shape and stores them as page 1 of 1 through
    /// socSetRanks. photo goes into country, and value is joined to lv with a dot, so value 3200 at
    /// level 5 becomes "3200.5". time and vip are zeroed. A null list stores an empty page.
    /// </summary>
    public void UpdateRankLegion(string listType, int term, int place, List<LegionRank> cmlegList, int myId = 0, string myValue = "", int end = 0)
    {
        List<Rank> rankList = new List<Rank>();
        if (cmlegList != null)
        {
            for (int i = 0; i < cmlegList.Count; i++)
            {
                global::com.yd.server.app.crazytank.protocol.Rank item = new global::com.yd.server.app.crazytank.protocol.Rank();

                item.guid = cmlegList[i].id;
                item.country = cmlegList[i].photo;
                item.name = cmlegList[i].name;
                item.value = cmlegList[i].value + "." + cmlegList[i].lv;
                item.time = 0;
                item.vip = 0;

                rankList.Add(item);
            }
        }
        Player.instance.socHandle.socSetRanks(listType, term, place, 1, rankList, 1, myId, myValue, end);
    }
    /// <summary>
    /// Stores one page of rows under type_term_place and stamps the key with Time.time, so
    /// CheckAgainRequest measures from now. It then broadcasts EVT_RANK_UPDATE with the key and the
    /// page. An existing entry gets this page added or replaced and all its metadata overwritten. A
    /// new entry starts with only this page.
    /// </summary>
    public void socSetRanks(string type, int term, int place, int curPage, List<global::com.yd.server.app.crazytank.protocol.Rank> datas, int totalPage, int rankId, string myValue, int end)
    {
        string key = type + "_" + term + "_" + place;
        if (rankClearTimeMap.ContainsKey(key))
        {
            rankClearTimeMap[key] = Time.time;
        }
        else
        {
            rankClearTimeMap.Add(key, Time.time);
        }
        RankStruct temData;
        if (rankDic.TryGetValue(key, out temData))
        {
            temData.ranktype = type;
            temData.term = term;
            temData.place = place;
            temData.datas[curPage] = datas; ;
            temData.totalPage = totalPage;
            // Searches the cached pages in the dictionary's order and stops at the first page
            // holding the player's row. getSelfRankdata writes null for a page without a match, so
            // if no page matches the result is null.
            foreach(KeyValuePair<int, List<global::com.yd.server.app.crazytank.protocol.Rank>> kvp in temData.datas)
            {

                getSelfRankdata(type, kvp.Value, ref curSelfRankData);
                if(curSelfRankData != null)
                {
                    break;
                }
            }
           temData.selfdata = curSelfRankData;
           temData.myRankId = rankId;
           temData.myRankValue = myValue;
           temData.endTime = end;
        }
        else
        {
            // For a new entry only the incoming page can be searched.
            curSelfRankData = null;
            getSelfRankdata(type, datas, ref curSelfRankData);
            rankDic[key] = new RankStruct(
                    type,
                    term,
                    place,
                    new Dictionary<int, List<global::com.yd.server.app.crazytank.protocol.Rank>>() { {curPage, datas } },
                    totalPage,
                    curSelfRankData,
                    rankId,
                    myValue,
                    end
                );
        }
        Messenger.Broadcast<string, int>(GameEvents.EVT_RANK_UPDATE.ToString(), key, curPage);
    }

    /// <summary>
    /// Sets self to the first row whose guid equals the player's user id, or the host legion id
    /// when rankType is "active". Otherwise self is set to null, and a null or empty list also
    /// gives null, so every path writes the ref.
    /// </summary>
    public void getSelfRankdata(string rankType, List<Rank> Rank, ref Rank self)
    {
        bool isExist = false;
        if (Rank != null && Rank.Count != 0)
        {
            for (int i = 0; i < Rank.Count; i++)
            {
                if (rankType != "active")
                {
                    if (Rank[i].guid == Player.instance.user.id)
                    {
                        isExist = true;
                        self = Rank[i];
                        break;
                    }
                }
                else
                {
                    if (Rank[i].guid == Player.instance.legionHandle.GetHostLegionId())
                    {
                        isExist = true;
                        self = Rank[i];
                        break;
                    }
                }
            }
            if (!isExist)
            {
                self = null;
            }
        }
        else
        {
            self = null;
        }
    }

    /// <summary>
    /// Returns the 1-based position of the host legion: a match in the third row returns 3, and no
    /// match returns 0. The list must not be null.
    /// </summary>
    public int getLegionRankId(List<Rank> Rank)
    {
        int tId = 0;
        for (int i = 0; i < Rank.Count; i++)
        {
            if (Rank[i].guid == Player.instance.legionHandle.GetHostLegionId())
            {
                tId = i + 1;
                break;
            }
        }

        return tId;
    }

    /// <summary>
    /// Returns the cached entry for a type_term_place key, or null on a miss.
    /// </summary>
    public RankStruct socGetRanks(string ranktype)
    {
        RankStruct temRanks;
        if (rankDic.TryGetValue(ranktype, out temRanks))
        {
            return temRanks;
        }
        return null;
    }

    /// <summary>
    /// Returns the cached myRankId, or 0 when the key is missing or maps to null.
    /// </summary>
    public int socGetMyRankId(string rankType)
    {
        RankStruct temRanks;
        if (rankDic.TryGetValue(rankType, out temRanks) && temRanks != null)
        {
            return temRanks.myRankId;
        }
        return 0;
    }

    /// <summary>
    /// Asks for one page of a score rank. The ScoreRankResponse handler below stores the page under
    /// the type, term and place the server sends back, not the values passed here.
    /// </summary>
    public void sevScoreRankRequest(string type, int term, int place, int reqPage)
    {
        Logger.Log("<---sevScoreRankRequest", "white");
        ScoreRankRequest req = new ScoreRankRequest();
        req.requestBase = new RequestBase();
        // Every request in this class follows this pattern: act names the command, seq comes from
        // GameNet's counter, and the object is sent as protobuf under the same command.
        req.requestBase.act = Commands.ScoreRank;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new ScoreRankRequest.Params();
        req.@params.type = type;
        req.@params.term = term;
        req.@params.place = place;
        req.@params.page = reqPage;
        GameNet.instance.SvcNetSend(Commands.ScoreRank, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Decodes the reply and passes the server time to NetResponseBase. On code 1 it caches the
    /// page through Player.instance.socHandle, because a static handler has no instance. Quest
    /// changes sent with the reply are applied as well. Any other code goes to the shared error
    /// handler.
    /// </summary>
    public static void sevScoreRankResponse(byte[] datas)
    {
        Logger.Log("--->sevScoreRankResponse", "white");
        ScoreRankResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(ScoreRankResponse)) as ScoreRankResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if(rsp.data != null)
                {
                    Player.instance.socHandle.socSetRanks(
                        rsp.data.type,
                        rsp.data.term,
                        rsp.data.place,
                        rsp.data.page,
                        rsp.data.rank,
                        rsp.data.totalpage,
                        rsp.data.my,
                        rsp.data.myvalue,
                        rsp.data.end
                    );
                }

                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Claims the VIP reward for the given level.
    /// </summary>
    public void sevGetVipRewardRequest(int level)
    {
        Logger.Log("<---sevGetVipRewardRequest", "white");
        GetVipRewardRequest getVipRewardReq = new GetVipRewardRequest();
        getVipRewardReq.requestBase = new RequestBase();
        getVipRewardReq.requestBase.act = Commands.getVipReward;
        getVipRewardReq.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        getVipRewardReq.@params = new GetVipRewardRequest.Params();
        getVipRewardReq.@params.level = level;
        GameNet.instance.SvcNetSend(Commands.getVipReward, getVipRewardReq, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it calls nrbGetItems first, then applies each category present in the change
    /// block: items, user, equips, skins, accessories, drivers, quests and active.
    /// EVT_VIP_BAG_UPDATE is broadcast on every success, even without a change block.
    /// </summary>
    public static void sevGetVipRewardResponse(byte[] datas)
    {
        Logger.Log("--->sevGetVipRewardResponse", "white");
        GetVipRewardResponse getVipRewardRsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            getVipRewardRsp = serial.Deserialize(tempStreg, null, typeof(GetVipRewardResponse)) as GetVipRewardResponse;
			NetResponseBase.nrbResponseBase(getVipRewardRsp.responseBase.time);
            if (getVipRewardRsp.responseBase.code == 1)
            {
                if (getVipRewardRsp.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(getVipRewardRsp.responseBase.change);
                    if (getVipRewardRsp.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(getVipRewardRsp.responseBase.change.item);
                    }
                    if (getVipRewardRsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(getVipRewardRsp.responseBase.change.user);
                    }
                    if (getVipRewardRsp.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(getVipRewardRsp.responseBase.change.equip);
                    }
                    if (getVipRewardRsp.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(getVipRewardRsp.responseBase.change.skin);
                    }
                    if (getVipRewardRsp.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(getVipRewardRsp.responseBase.change.accessory);
                    }
                    if (getVipRewardRsp.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(getVipRewardRsp.responseBase.change.driver);
                    }
                    if (getVipRewardRsp.responseBase.change != null && getVipRewardRsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(getVipRewardRsp.responseBase.change.quest);
                    }
                    if (getVipRewardRsp.responseBase.change != null && getVipRewardRsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(getVipRewardRsp.responseBase.change.active);
                    }

                }
                Messenger.Broadcast(GameEvents.EVT_VIP_BAG_UPDATE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(getVipRewardRsp.responseBase);
			}
        }
    }
    #endregion
    #region FirendRank
    /// <summary>
    /// Resets friend-rank paging so that the next request asks for page 1 again.
    /// </summary>
    private void _friendRankInfoClean()
    {
        friendRequestPageCount = 0;
        curFriendPageCount = 0;
        maxFriendRequestPageCount = 999;
    }

    /// <summary>
    /// Friends the rank request.
    /// </summary>
    public void sevFriendRankRequest()
    {
        Logger.Log("<---sevFriendRankRequest", "white");

        // Asks for the next unseen page, cur+1, and sends nothing when that page is already in
        // flight or beyond the server's total. After pages 1 and 2 arrive with a total of 3, page
        // 3 is sent and recorded; a second call before the reply finds 3 == 3 and returns. The
        // list name and platform are fixed.
        int reqPage = curFriendPageCount + 1;
        if (reqPage == friendRequestPageCount) return;

        if (reqPage > maxFriendRequestPageCount) return;

        FriendRankRequest req = new FriendRankRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.FriendRank;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FriendRankRequest.Params();

        req.@params.name = "friend_weekkillrecord";
        req.@params.page = reqPage;
        req.@params.platform = "facebook";

        // Recording the page before the send is what blocks duplicates. The failure branch of the
        // reply rewinds the marker to the received count so the page can be asked for again.
        friendRequestPageCount = reqPage;
        GameNet.instance.SvcNetSend(Commands.FriendRank, req, (int)NetDataType.PROTOBUF);
    }


    /// <summary>
    /// Every successful reply updates the total page count. For the friend_weekkillrecord list it
    /// counts one more received page and passes the users to SocialManager; when SocialManager
    /// reports the push complete, the active account's friend data is marked ready. On failure the
    /// in-flight marker is rewound. The loading UI is closed on every path.
    /// </summary>
    public static void sevFriendRankResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendRankResponse", "white");
        FriendRankResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendRankResponse)) as FriendRankResponse;
            NetResponseBase.nrbResponseBase(rsp.responseBase.time);

            if (rsp.responseBase.code == 1)
            {
                if (rsp.data != null)
                {
                    maxFriendRequestPageCount = rsp.data.totalpage;
                    switch(rsp.data.name)
                    {
                        case "friend_weekkillrecord":
                            curFriendPageCount++;
                            if (SocialManager.instance.onPushSocialUsers(rsp.data.user, true))
                            {
                                SocialManager.instance.curActive.isFriendDataReady = true;
                            }
                            break;
                    }
                }
                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }

            }
            else
            {
                friendRequestPageCount = curFriendPageCount;
                HelperUtils.hlpResponseError(rsp.responseBase);
            }
        }
        UIManager.UIMCloseLoading(false);
    }
    #endregion

    #region SomeUser
    /// <summary>
    /// Asks for full user records for a set of guids. requestId comes back as data.param and
    /// selects what the reply does: 1 for platform friends, 2 for focus friends and 3 for pending
    /// applicants.
    /// </summary>
    public void sevSomeUserRequest(List<long> guids, int requestId)
    {
        Logger.Log("<---sevSomeUserRequest guids len = " + guids.Count, "white");
        SomeUserRequest req = new SomeUserRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.someUser;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new SomeUserRequest.Params();
        req.@params.guids.AddRange(guids);
        req.@params.param = requestId;
        GameNet.instance.SvcNetSend(Commands.someUser, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Dispatches on the returned param. Param 1 pushes platform friends; once SocialManager
    /// reports completion it marks friend data ready and shows the sync-finished message. Params 2
    /// and 3 replace the focus or accept list and broadcast EVT_FRIEND_LIST with the matching
    /// player type. Other values do nothing. Failure rewinds the friend-rank in-flight marker, and
    /// the loading UI is closed on both paths.
    /// </summary>
    public static void sevSomeUserResponse(byte[] datas)
    {
        Logger.Log("--->sevSomeUserResponse", "white");
        SomeUserResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(SomeUserResponse)) as SomeUserResponse;
            NetResponseBase.nrbResponseBase(rsp.responseBase.time);

            if (rsp.responseBase.code == 1)
            {
                switch (rsp.data.param)
                {
                    case 1:
                        if (SocialManager.instance.onPushSocialUsers(rsp.data.users, false))
                        {
                            SocialManager.instance.curActive.isFriendDataReady = true;
                            Messenger.Broadcast(GameEvents.EVT_SOCIAL_FB_FRIEND_INIT.ToString());
                            Messenger.Broadcast<String>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_link_sync_finished"));
                        }
                        break;
                    case 2:
                        SocialManager.instance.setFocusFriends(rsp.data.users, false);
                        Messenger.Broadcast<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), SocialPlayerType.Friend);
                        break;
                    case 3:
                        SocialManager.instance.setAccetpFriends(rsp.data.users, false);
                        Messenger.Broadcast<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), SocialPlayerType.Accept);
                        break;
                }
            }
            else
            {
                friendRequestPageCount = curFriendPageCount;
                HelperUtils.hlpResponseError(rsp.responseBase);
            }
        }
        UIManager.UIMCloseLoading(false);
    }
    #endregion

    #region SocialEventAPI  
    /// <summary>
    /// Sends new signature text for the player.
    /// </summary>
    public void sevChangeSignInfoRequest(string NewSign)
    {
        Logger.Log("<---sevChangeSignInfoReques","white");
        ChangeSignInfoRequest getChangeSignInfoRequestReq = new ChangeSignInfoRequest();
        getChangeSignInfoRequestReq.requestBase = new RequestBase();
        getChangeSignInfoRequestReq.requestBase.act = Commands.changeSignInfo;
        getChangeSignInfoRequestReq.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        getChangeSignInfoRequestReq.@params = new ChangeSignInfoRequest.Params();
        getChangeSignInfoRequestReq.@params.sign = NewSign;
        GameNet.instance.SvcNetSend(Commands.changeSignInfo, getChangeSignInfoRequestReq, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it applies each category present in the change block to Player. It calls
    /// nrbGetItems for no items and broadcasts no event.
    /// </summary>
    public static void sevChangeSignInfoResponse(byte[] datas)
    {
        Logger.Log("--->sevChangeSignInfoResponse", "white");
        ChangeSignInfoResponse changeSignInfoRsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            changeSignInfoRsp = serial.Deserialize(tempStreg, null, typeof(ChangeSignInfoResponse)) as ChangeSignInfoResponse;
            NetResponseBase.nrbResponseBase(changeSignInfoRsp.responseBase.time);
            if (changeSignInfoRsp.responseBase.code == 1)
            {

                if (changeSignInfoRsp.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(changeSignInfoRsp.responseBase.change.user);
                }
                if (changeSignInfoRsp.responseBase.change.driver != null)
                {
                    Player.instance.drcHandle.drcUpdate(changeSignInfoRsp.responseBase.change.driver);
                }
                if (changeSignInfoRsp.responseBase.change.equip != null)
                {
                    Player.instance.eqcHandle.eqcUpdate(changeSignInfoRsp.responseBase.change.equip);
                }
                if (changeSignInfoRsp.responseBase.change.skin != null)
                {
                    Player.instance.skinHandle.skinlUpdate(changeSignInfoRsp.responseBase.change.skin);
                }
                if (changeSignInfoRsp.responseBase.change.item != null)
                {
                    Player.instance.itmHandle.itmUpdate(changeSignInfoRsp.responseBase.change.item);
                }

                if (changeSignInfoRsp.responseBase.change != null && changeSignInfoRsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(changeSignInfoRsp.responseBase.change.quest);
                }
                if (changeSignInfoRsp.responseBase.change.accessory != null)
                {
                    Player.instance.accHandle.AccessoryUpdate(changeSignInfoRsp.responseBase.change.accessory);
                }
                if (changeSignInfoRsp.responseBase.change != null && changeSignInfoRsp.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(changeSignInfoRsp.responseBase.change.active);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(changeSignInfoRsp.responseBase);
			}
        }
    }
    #endregion
    #region EmailAPI
    /// <summary>
    /// Asks for the whole mail list; the reply replaces the shared list instead of merging into it.
    /// </summary>
    public void sevMailListRequest()
    {
        Logger.Log("<---sevMailListRequest", "white");
        MailListRequest mailListRequest = new MailListRequest();
        mailListRequest.requestBase = new RequestBase();
        mailListRequest.requestBase.act = Commands.getMailList;
        mailListRequest.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.getMailList, mailListRequest, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it replaces mailMaps_ with the server list and recomputes both mail points with
    /// the same reset-then-raise rule as socMailUpdate. It then broadcasts EVT_MAIL_UPDATE and
    /// applies quest changes.
    /// </summary>
    public static void sevMailListResponse(byte[] datas)
    {
        Logger.Log("--->sevMailListResponse", "white");
        MailListResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(MailListResponse)) as MailListResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                SocialCaster.mailMaps_ = rsp.data.mail;
                UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, false);
                UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, false);
                SocSysMailState = MailState.LocalReadAll;
                SocFriendMailState = MailState.LocalReadAll;
                for (int i = 0; i < SocialCaster.mailMaps_.Count; i++)
                {
                    if (SocialCaster.mailMaps_[i].extrstate == 0)
                    {
                        if (SocialCaster.mailMaps_[i].mtype == 0 || SocialCaster.mailMaps_[i].mtype == 1)
                        {
                            UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, true);
                            SocSysMailState = MailState.UnReadMail;
                        }
                        if (SocialCaster.mailMaps_[i].mtype == 2)
                        {
                            UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, true);
                            SocFriendMailState = MailState.UnReadMail;
                        }
                    }
                }
                
                Messenger.Broadcast(GameEvents.EVT_MAIL_UPDATE.ToString());
                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

	/// <summary>
	/// Claims the attachments of the listed mails in one request.
	/// </summary>
	public void sevGetMailExtrRequest(List<String> mailIds)
    {
        Logger.Log("<---sevGetMailExtrRequest", "white");
        GetMailExtrRequest req = new GetMailExtrRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.getMailExtr;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new GetMailExtrRequest.Params();
        req.@params.mailids.AddRange(mailIds);
        GameNet.instance.SvcNetSend(Commands.getMailExtr, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Handles only a successful reply that has a change block. An empty mailid shows the
    /// claimed-all window; any other id shows the items through nrbGetItems with the isTur flag.
    /// List categories are passed on only when non-empty. Mail changes go through socMailUpdate,
    /// which drops mail whose extrstate is 1.
    /// </summary>
    public static void sevGetMailExtrResponse(byte[] datas)
    {
        Logger.Log("--->sevGetMailExtrResponse", "white");
        GetMailExtrResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(GetMailExtrResponse)) as GetMailExtrResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_MAIL_EXTR.ToString());
                    if (rsp.data.mailid == string.Empty)
                    {
                        UIManager.UIMShowInformWindow(Localization.Get("ui_getallmail_response"), Localization.Get("ui_makesure"));
                    }
                    else
                    {
                        bool temtur = Player.instance.socHandle.isTur;
                        NetResponseBase.nrbGetItems(rsp.responseBase.change, null, temtur);
                    }
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                    }
                    if (rsp.responseBase.change.equip != null && rsp.responseBase.change.equip.Count > 0)
                    {
                        Player.instance.eqcHandle.eqcUpdate(rsp.responseBase.change.equip);
                    }
                    if (rsp.responseBase.change.skin != null && rsp.responseBase.change.skin.Count > 0)
                    {
                        Player.instance.skinHandle.skinlUpdate(rsp.responseBase.change.skin);
                    }
                    if (rsp.responseBase.change.item != null && rsp.responseBase.change.item.Count > 0)
                    {
                        Player.instance.itmHandle.itmUpdate(rsp.responseBase.change.item);
                    }
                    if (rsp.responseBase.change.driver != null && rsp.responseBase.change.driver.Count > 0)
                    {
                        Player.instance.drcHandle.drcUpdate(rsp.responseBase.change.driver);
                    }
                    if (rsp.responseBase.change.mail != null && rsp.responseBase.change.mail.Count > 0)
                    {
                        Player.instance.socHandle.socMailUpdate(rsp.responseBase.change.mail);
                    }
                    if (rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }

                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Asks the server to clean up mail.
    /// </summary>
    public void sevCleanupMailRequest()
    {
        Logger.Log("<---sevCleanupMailRequest", "white");
        CleanupMailRequest req = new CleanupMailRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.cleanupMail;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.cleanupMail, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success with a change block it shows items through nrbGetItems without the isTur flag,
    /// then applies the same non-empty categories as the claim reply.
    /// </summary>
    public static void sevCleanupMailResponse(byte[] datas)
    {
        Logger.Log("--->sevCleanupMailResponse", "white");
        CleanupMailResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(CleanupMailResponse)) as CleanupMailResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(rsp.responseBase.change);
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                    }
                    if (rsp.responseBase.change.equip != null && rsp.responseBase.change.equip.Count > 0)
                    {
                        Player.instance.eqcHandle.eqcUpdate(rsp.responseBase.change.equip);
                    }
                    if (rsp.responseBase.change.skin != null && rsp.responseBase.change.skin.Count > 0)
                    {
                        Player.instance.skinHandle.skinlUpdate(rsp.responseBase.change.skin);
                    }
                    if (rsp.responseBase.change.item != null && rsp.responseBase.change.item.Count > 0)
                    {
                        Player.instance.itmHandle.itmUpdate(rsp.responseBase.change.item);
                    }
                    if (rsp.responseBase.change.driver != null && rsp.responseBase.change.driver.Count > 0)
                    {
                        Player.instance.drcHandle.drcUpdate(rsp.responseBase.change.driver);
                    }
                    if (rsp.responseBase.change.mail != null && rsp.responseBase.change.mail.Count > 0)
                    {
                        Player.instance.socHandle.socMailUpdate(rsp.responseBase.change.mail);
                    }
                    if (rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }

                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

	/// <summary>
	/// Reports mail as read; no mail ids are sent.
	/// </summary>
	public void sevReadMailRequest()
    {
        Logger.Log("<---sevReadMailRequest", "white");
        ReadMailRequest req = new ReadMailRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.readMail;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        GameNet.instance.SvcNetSend(Commands.readMail, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Applies only mail and quest changes, so mail read on the server is merged through
    /// socMailUpdate.
    /// </summary>
    public static void sevReadMailResponse(byte[] datas)
    {
        Logger.Log("--->sevReadMailResponse", "white");
        ReadMailResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(ReadMailResponse)) as ReadMailResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    if (rsp.responseBase.change.mail != null && rsp.responseBase.change.mail.Count > 0)
                    {
                        Player.instance.socHandle.socMailUpdate(rsp.responseBase.change.mail);
                    }
                    if (rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Pushed message about a new mail. It carries the type only and leaves mailMaps_ alone. Types
    /// 0 and 1 set the system state to NewMail and raise its point, and 2 does the same for friend
    /// mail. Both broadcast EVT_MAIL_NEW_NOTICE, and other types are ignored. No server time is
    /// forwarded.
    /// </summary>
    public static void sevNewMailResponse(byte[] datas)
    {
        NewMailResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(NewMailResponse)) as NewMailResponse;
            if (rsp.mtype == 0 || rsp.mtype == 1)
            {
                SocSysMailState = MailState.NewMail;
                UINoticePoint.NoticeMapUpdate(UINoticeConfig.MailNotice, true);
                Messenger.Broadcast(GameEvents.EVT_MAIL_NEW_NOTICE.ToString());
            }
            else if (rsp.mtype == 2)
            {
                SocFriendMailState = MailState.NewMail;
                UINoticePoint.NoticeMapUpdate(UINoticeConfig.FriendMailNotice, true);
                Messenger.Broadcast(GameEvents.EVT_MAIL_NEW_NOTICE.ToString());
            }
        }
    }

    /// <summary>
    /// Requests the notice list for a language id; the message is sent under getSysNoticeList.
    /// </summary>
    public void sevGetGmNoticeListRequest(string langid)
    {
        Logger.Log("<---sevGetGmNotiseListRequest", "white");
        GetGmNoticeListRequest req = new GetGmNoticeListRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.readMail;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new GetGmNoticeListRequest.Params();
        req.@params.language = langid;
        GameNet.instance.SvcNetSend(Commands.getSysNoticeList, req, (int)NetDataType.PROTOBUF);
    }

    public static void sevGetGmNoticeListResponse(byte[] datas) {
        Logger.Log("--->sevGetGmNoticeListResponse", "white");
        GetGmNoticeListResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas)) {
            rsp = serial.Deserialize(tempStreg, null, typeof(GetGmNoticeListResponse)) as GetGmNoticeListResponse;
            NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1) {
                // shouldReads holds every notice id as text, in server order. It feeds the
                // read-tracking helper, the comparison with the stored record and the new
                // LastNotices value written at the end.
                List<string> shouldReads = new List<string>();
                for (int i = 0; i < rsp.data.notice.Count; i++) {
                    shouldReads.Add(rsp.data.notice[i].id.ToString());
                }

                // The list is cleared and refilled, then sorted by time descending, so a notice at
                // time 200 comes before one at 100. List.Sort is not stable, so notices with equal
                // times have no fixed order.
                Player.instance.socHandle.sysnoticeList.Clear();
                if (rsp.data != null) {
                    Player.instance.socHandle.sysnoticeList.AddRange(rsp.data.notice);
                    Player.instance.socHandle.sysnoticeList.Sort((x, y) => 
                        {
                            if (x.time > y.time)
                            {
                                return -1;
                            }
                            else if (x.time == y.time)
                            {
                                return 0;
                            }
                            else
                            {
                                return 1;
                            }
                        });
                }
                // UnReadSystemNotice follows the read-tracking helper. SystemNotice is raised when
                // at least one notice has hasdone other than 1 and a rewards string that is not
                // null, empty or "{}".
                HelperUtils.hlpInitReadGMNotce(shouldReads);
                if (!HelperUtils.hlpIsAllReadGMNotice()) {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.UnReadSystemNotice, true);
                }
                else {
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.UnReadSystemNotice, false);
                }
                UINoticePoint.NoticeMapUpdate(UINoticeConfig.SystemNotice, false);
                for (int i = 0; i < Player.instance.socHandle.sysnoticeList.Count; i++) {
                    if (Player.instance.socHandle.sysnoticeList[i].hasdone != 1
                        && !string.IsNullOrEmpty(Player.instance.socHandle.sysnoticeList[i].rewards)
                        && Player.instance.socHandle.sysnoticeList[i].rewards != "{}") {
                        UINoticePoint.NoticeMapUpdate(UINoticeConfig.SystemNotice, true);
                        break;
                    }
                }
                // At -1 the ids are compared with the comma-separated LastNotices preference. If
                // the record has fewer entries than the reply, the value becomes 1 without
                // comparing ids. Otherwise it is 0 unless an id is missing: a record "4,5" against
                // notices 5 and 6 gives 1 because 6 is absent. A value of 1 also broadcasts the
                // new-notice event.
                if (Player.hasNewSysNotice == -1) {
                    string[] isRecord = PlayerPrefs.GetString("LastNotices").Split(',');
                    if (isRecord.Length >= rsp.data.notice.Count) {
                        Player.hasNewSysNotice = 0;
                        for (int i = 0; i < rsp.data.notice.Count; i++) {
                            bool isExit = false;
                            for (int j = 0; j < isRecord.Length; j++) {
                                if (isRecord[j] == shouldReads[i]) {
                                    isExit = true;
                                    break;
                                }
                            }
                            if (isExit == false) {
                                Player.hasNewSysNotice = 1;
                                Messenger.Broadcast(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString());
                                break;
                            }
                        }
                    }
                    else {
                        Player.hasNewSysNotice = 1;
                        Messenger.Broadcast(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString());
                    }
                }
                else if (Player.hasNewSysNotice == 2) {
                    Messenger.Broadcast(GameEvents.EVT_MAIL_GET_SYSNOTICE_NEW_IMPORT.ToString());
                }
                else {
                    Player.hasNewSysNotice = 0;
                    Messenger.Broadcast(GameEvents.EVT_MAIL_GET_SYSNOTICE_RESPONSE.ToString());
                }
                // The ids are joined back with commas, such as "5,6", and saved as LastNotices.
                // When the value is 2, the record is left as it was and the value drops to 1. With
                // no notices, lastNotices stays null.
                string lastNotices = null;
                for (int i = 0; i < shouldReads.Count; i++) {
                    if (i == 0) {
                        lastNotices = shouldReads[i];
                    }
                    else {
                        lastNotices += string.Format(",{0}", shouldReads[i]);
                    }
                }
                if (Player.hasNewSysNotice != 2) {
                    PlayerPrefs.SetString("LastNotices", lastNotices);
                }
                else {
                    Player.hasNewSysNotice = 1;
                }
            }
            else {
                HelperUtils.hlpResponseError(rsp.responseBase);
            }
        }
    }
    /// <summary>
    /// Pushed when a notice is published. It is ignored unless its platform and language match the
    /// client's, and a matching one clears the cached list. An important notice sets 2 and requests
    /// the full list at once, so that reply sends the important-notice event. Otherwise the value
    /// becomes 1, the new-notice event goes out and the unread point is raised, and the list stays
    /// empty until the next request.
    /// </summary>
    public static void sevNewGmNoticeBroadcast(byte[] datas) {
        Logger.Log("--->sevNewGmNoticeBroadcast", "white");
        NewGmNoticeBroadcast rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas)) {
            rsp = serial.Deserialize(tempStreg, null, typeof(NewGmNoticeBroadcast)) as NewGmNoticeBroadcast;
            if (rsp.ptfrom == HelperUtils.hlpGetCurPtfrom() && HelperUtils.hlpGetUILanguage() == rsp.lang) {
                Player.instance.socHandle.sysnoticeList.Clear();
                if (rsp.important == 1) {
                    Player.hasNewSysNotice = 2;
                    Player.instance.socHandle.sevGetGmNoticeListRequest(HelperUtils.hlpGetUILanguage());
                }
                else {
                    Player.hasNewSysNotice = 1;
                    Messenger.Broadcast(GameEvents.EVT_MAIL_NEW_SYSNOTICE_BROADCASE.ToString());
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.UnReadSystemNotice, true);
                }
            }
        }
    }

    /// <summary>
    /// Claims a notice's one-time reward. The type sent is "g_" followed by the id, so notice 42
    /// sends "g_42".
    /// </summary>
    public void sevGetRewardJustOnceRequest(string sysnoticeid)
    {
        Logger.Log("<---sevGetRewardJustOnceRequest", "white");
        GetRewardJustOnceRequest req = new GetRewardJustOnceRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.getRewardJustOnce;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new GetRewardJustOnceRequest.Params();
        req.@params.type = string.Format("g_{0}", sysnoticeid);
        GameNet.instance.SvcNetSend(Commands.getRewardJustOnce, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success the first two characters of the returned type are stripped to get the id back, so
    /// "g_42" gives "42". The matching notice is marked done on the shared object. SystemNotice is
    /// then recomputed from the notices that still have an unclaimed reward. With a change block,
    /// the usual categories are applied and the reward-update event is broadcast.
    /// </summary>
    public static void sevGetRewardJustOnceResponse(byte[] datas)
    {
        Logger.Log("--->sevGetRewardJustOnceResponse", "white");
        GetRewardJustOnceResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(GetRewardJustOnceResponse)) as GetRewardJustOnceResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (!string.IsNullOrEmpty(rsp.data.type)) {
                    string option = rsp.data.type.Substring(2, rsp.data.type.Length - 2);
                    List<GmNotice> gmnotice = Player.instance.socHandle.getGmnotice();
                    UINoticePoint.NoticeMapUpdate(UINoticeConfig.SystemNotice, false);
                    for (int i = 0; i < gmnotice.Count; i++) {
                        if (gmnotice[i].id.ToString().Equals(option)) {
                            gmnotice[i].hasdone = 1;
                        }
                        if (gmnotice[i].hasdone != 1 && !string.IsNullOrEmpty(gmnotice[i].rewards) && gmnotice[i].rewards != "{}") {
                            UINoticePoint.NoticeMapUpdate(UINoticeConfig.SystemNotice, true);
                        }
                    }
                }
                if (rsp.responseBase.change != null)
                {
                    NetResponseBase.nrbGetItems(rsp.responseBase.change);
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                    }
                    if (rsp.responseBase.change.equip != null && rsp.responseBase.change.equip.Count > 0)
                    {
                        Player.instance.eqcHandle.eqcUpdate(rsp.responseBase.change.equip);
                    }
                    if (rsp.responseBase.change.skin != null && rsp.responseBase.change.skin.Count > 0)
                    {
                        Player.instance.skinHandle.skinlUpdate(rsp.responseBase.change.skin);
                    }
                    if (rsp.responseBase.change.item != null && rsp.responseBase.change.item.Count > 0)
                    {
                        Player.instance.itmHandle.itmUpdate(rsp.responseBase.change.item);
                    }
                    if (rsp.responseBase.change.driver != null && rsp.responseBase.change.driver.Count > 0)
                    {
                        Player.instance.drcHandle.drcUpdate(rsp.responseBase.change.driver);
                    }
                    if (rsp.responseBase.change.mail != null && rsp.responseBase.change.mail.Count > 0)
                    {
                        Player.instance.socHandle.socMailUpdate(rsp.responseBase.change.mail);
                    }
                    if (rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }
                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                    Messenger.Broadcast(GameEvents.EVT_MAIL_SYSNOTICE_REWARD_UPDATE.ToString());
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }
    #endregion

    #region GetUserInfomation
    /// <summary>
    /// Asks for another player's profile by id and name. isneedshowwindow is stored on
    /// Player.instance.socHandle because the static reply reads it from there.
    /// </summary>
    public void sevWatchUserRequest(long userid, string username = "", bool isneedshowwindow = true)
    {
        Logger.Log("<---sevWatchUserRequest", "white");
        WatchUserRequest req = new WatchUserRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.watchUser;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new WatchUserRequest.Params();
        req.@params.target = userid;
        req.@params.name = username;
        GameNet.instance.SvcNetSend(Commands.watchUser, req, (int)NetDataType.PROTOBUF);
        Player.instance.socHandle.isneedchangetank = isneedshowwindow;
    }

    /// <summary>
    /// On success it clears the previous driver list, then replaces legion, ulegion and skin; the
    /// skin is looked up by id and set to null when absent. The rest of the snapshot changes only
    /// when the reply has a user. Unless VisitMaxWindow is already on top, the open event is
    /// broadcast, and the tank display is switched first if the request asked for it.
    /// </summary>
    public static void sevWatchUserResponse(byte[] datas)
    {
        Logger.Log("--->sevWatchUserResponse", "white");
        WatchUserResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(WatchUserResponse)) as WatchUserResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if(_watchDriver != null)
                {
                    _watchDriver.Clear();
                }

                watchUserLegion_ = rsp.data.legion;
                watchUserULegion = rsp.data.ulegion;
                if (!string.IsNullOrEmpty(rsp.data.skin))
                {
                    watchUserSkin = DataAccessor.instance.skinGetData().skinGet(rsp.data.skin);
                }
                else
                {
                    watchUserSkin = null;
                }

                #region DataInit
				if (rsp.data.user != null)
				{
                    watchUser_ = rsp.data.user;
                    // The user is also added to SocialManager's user cache, and the reply's driver
                    // list is kept by reference.
                    SocialManager.instance.setCacheUsers(new List<User>() { rsp.data.user });
					_watchDriver = rsp.data.driver;
					watchUserTankcount_ = rsp.data.equipnum;
					watchUserTankAllfight_ = rsp.data.totalfight;
					// ToArray copies the equip list, so socGetWatchUserUsingEquip works on an
					// array that does not change with the reply object.
					watchUserEquips_ = rsp.data.equip.ToArray();


					// 如果查看窗口已经在最上层，则不执行任何操作
					var topUI = UIManager.UIMGetCurrentTopUI(true);
					if (topUI == null || topUI.name != "VisitMaxWindow") {

						// 切换装备
						if (Player.instance.socHandle.isneedchangetank) {
							HelperUtils.changetankbywatchuser();
						}
						Messenger.Broadcast<string>(GameEvents.EVT_WINDOW_NAME_OPEN.ToString(), "VisitMaxWindow");
					}
				}
                #endregion

                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }

            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }
    #endregion

    #region Player_Information
    /// <summary>
    /// Sends a new name together with a country string.
    /// </summary>
    public void sevChangeNameRequest(string msg, string countryString)
    {
        Logger.Log("<---sevChangeNameRequest", "white");
        ChangeNameRequest req = new ChangeNameRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.changeName;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new ChangeNameRequest.Params();
        req.@params.name = msg;
        req.@params.country = countryString;
        GameNet.instance.SvcNetSend(Commands.changeName, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// A user change also clears the rank cache except termscore_1_0, so other rank pages are no
    /// longer served from cache. EVT_PLY_NICKNAME_UPDATE is broadcast on every success.
    /// </summary>
    public static void sevChangeNameResponse(byte[] datas)
    {
        Logger.Log("--->sevChangeNameResponse", "white");
        ChangeNameResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(ChangeNameResponse)) as ChangeNameResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                        Player.instance.socHandle.ClearAllRankUpdateState();
                    }
                    if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }
                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                }
                Messenger.Broadcast(GameEvents.EVT_PLY_NICKNAME_UPDATE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends a new photo id for the player.
    /// </summary>
    public void sevChangePhotoRequest(string photo)
    {
        Logger.Log("<---sevChangePhotoRequest", "white");
        ChangePhotoRequest req = new ChangePhotoRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.changePhoto;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new ChangePhotoRequest.Params();
        req.@params.photo = photo;
        GameNet.instance.SvcNetSend(Commands.changePhoto, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it applies user, quest and active changes; nothing is broadcast.
    /// </summary>
    public static void sevChangePhotoResponse(byte[] datas)
    {
        Logger.Log("--->sevChangePhotoResponse", "white");
        ChangePhotoResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(ChangePhotoResponse)) as ChangePhotoResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change.user != null)
                {
                    Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                }
                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }
                if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                {
                    Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }
    #endregion
    #region Share And Invite
    /// <summary>
    /// Reports a platform invite for the fixed platform string "facebook".
    /// </summary>
    public void sevPlatFormInviteRequest()
    {
        Logger.Log("<---sevPlatFormInviteRequest", "white");
        PlatFormInviteRequest req = new PlatFormInviteRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.getInviteList;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new PlatFormInviteRequest.Params();
        req.@params.platform = "facebook";
        GameNet.instance.SvcNetSend(Commands.getInviteList, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it applies user, quest and active changes. It then shows the share-success
    /// message and broadcasts EVT_SOCIAL_INVITE, even when no change block came back.
    /// </summary>
    public static void sevPlatFormInviteResponse(byte[] datas)
    {
        Logger.Log("--->sevPlatFormInviteResponse", "white");
        PlatFormInviteResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(PlatFormInviteResponse)) as PlatFormInviteResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                    }
                    if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }
                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                }
                Messenger.Broadcast<String>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_sharesuccess"));
                Messenger.Broadcast(GameEvents.EVT_SOCIAL_INVITE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends only when a local user exists. It first sets the share status for that user id to
    /// true, and the reply sets it back to false before the code is checked.
    /// </summary>
    public void sevPlatFormShareRequest()
    {
        Logger.Log("<---sevPlatFormShareRequest", "white");
        if (Player.instance.user != null)
        {
            SettingUtil.setShareFBStatus(Player.instance.user.id, true);
            PlatFormShareRequest req = new PlatFormShareRequest();
            req.requestBase = new RequestBase();
            req.requestBase.act = Commands.getShareList;
            req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
            req.@params = new PlatFormShareRequest.Params();
            req.@params.platform = "facebook";
            GameNet.instance.SvcNetSend(Commands.getShareList, req, (int)NetDataType.PROTOBUF);
        }
    }
    /// <summary>
    /// On success it shows items with the isTur flag and applies every category present. These
    /// checks test for null only, so empty lists are passed on, unlike in the mail-claim reply.
    /// </summary>
    public static void sevPlatFormShareResponse(byte[] datas)
    {
        Logger.Log("--->sevPlatFormShareResponse", "white");
        PlatFormShareResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(PlatFormShareResponse)) as PlatFormShareResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            SettingUtil.setShareFBStatus(Player.instance.user.id, false);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null)
                {
                    bool temtur = Player.instance.socHandle.isTur;
                    NetResponseBase.nrbGetItems(rsp.responseBase.change, null, temtur);
                    if (rsp.responseBase.change.user != null)
                    {
                        Player.instance.plyUpdateUser(rsp.responseBase.change.user);
                    }
                    if (rsp.responseBase.change.accessory != null)
                    {
                        Player.instance.accHandle.AccessoryUpdate(rsp.responseBase.change.accessory);
                    }
                    if (rsp.responseBase.change.driver != null)
                    {
                        Player.instance.drcHandle.drcUpdate(rsp.responseBase.change.driver);
                    }
                    if (rsp.responseBase.change.equip != null)
                    {
                        Player.instance.eqcHandle.eqcUpdate(rsp.responseBase.change.equip);
                    }
                    if (rsp.responseBase.change.skin != null)
                    {
                        Player.instance.skinHandle.skinlUpdate(rsp.responseBase.change.skin);
                    }
                    if (rsp.responseBase.change.item != null)
                    {
                        Player.instance.itmHandle.itmUpdate(rsp.responseBase.change.item);
                    }
                    if (rsp.responseBase.change.mail != null)
                    {
                        Player.instance.socHandle.socMailUpdate(rsp.responseBase.change.mail);
                    }
                    if (rsp.responseBase.change.quest != null)
                    {
                        Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                    }

                    if (rsp.responseBase.change != null && rsp.responseBase.change.active != null)
                    {
                        Player.instance.activeHandle.ActiveUpdate(rsp.responseBase.change.active);
                    }
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends the player's platform account id, the platform name and the account ids of platform
    /// friends.
    /// </summary>
    public void sevUpdatePlatformFriendRequest(string accId, string platform, string[] accountids)
    {
        Logger.Log("<---sevUpdatePlatformFriendRequest", "white");
        UpdatePlatformFriendRequest req = new UpdatePlatformFriendRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.updatePlatformFriend;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new UpdatePlatformFriendRequest.Params();
        req.@params.id = accId;
        req.@params.platform = platform;
        req.@params.accountid.AddRange(accountids);
        GameNet.instance.SvcNetSend(Commands.updatePlatformFriend, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Any reply with non-empty ptfriends JSON replaces the map from game user id to platform
    /// account id. {"77":"x1"} maps "77" to "x1", and each pair is recorded as a SOCIALFRNED event.
    /// The player's own id is then added, mapped to the active account guid, if absent. The next
    /// friend-rank page is requested whatever the code.
    /// </summary>
    public static void sevUpdatePlatformFriendResponse(byte[] datas)
    {
        Logger.Log("--->sevUpdatePlatformFriendResponse", "white");
        UpdatePlatformFriendResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(UpdatePlatformFriendResponse)) as UpdatePlatformFriendResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.data != null && !string.IsNullOrEmpty(rsp.data.ptfriends))
            {
                SocialManager.instance.gameIdToSocialUIDMap.Clear();
                JsonObject ptfriendsJO = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.data.ptfriends);
                foreach (KeyValuePair<string, System.Object> kvp in ptfriendsJO)
                {
                    Debug.Log(string.Format("------------ uid = {0}, acc id = {1}", kvp.Key, kvp.Value));
                    SocialManager.instance.gameIdToSocialUIDMap[kvp.Key] = kvp.Value.ToString();
                    GameManager.instance.eventRecord.record("SOCIALFRNED", string.Format("uid:{0},accid:{1}", kvp.Key, kvp.Value), false);
                }
            }
            if (!SocialManager.instance.gameIdToSocialUIDMap.ContainsKey(Player.instance.user.id.ToString()))
            {
                SocialManager.instance.gameIdToSocialUIDMap.Add(Player.instance.user.id.ToString(), SocialManager.instance.curActive.user.guid);
            }
            Player.instance.socHandle.sevFriendRankRequest();
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                {
                    Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends at most once per login: only from SIS_NONE, which socLogin sets, and it then moves to
    /// SIS_REQUEST. A failed reply leaves SIS_REQUEST in place, so no further request goes out
    /// until the next socLogin.
    /// </summary>
    public void sevGetPlayformFriendIdsRequest(string platform)
    {
        if (curSocialFriendsInfoState != SocialInfoState.SIS_NONE)
        {
            return;
        }
        curSocialFriendsInfoState = SocialInfoState.SIS_REQUEST;

        Logger.Log("<---sevGetPlayformFriendIdsRequest", "white");
        GetPlayformFriendIdsRequest req = new GetPlayformFriendIdsRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.getPlayformFriendIds;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new GetPlayformFriendIdsRequest.Params();
        req.@params.platform = platform;
        GameNet.instance.SvcNetSend(Commands.getPlayformFriendIds, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// On success it merges the id pairs into SocialManager's map without clearing it first, unlike
    /// the update reply. It then sets SIS_GETFRIENDS and lets SocialManager set up its social game
    /// users. The state moves on even when ptfriends is empty.
    /// </summary>
    public static void sevGetPlayformFriendIdsResponse(byte[] datas)
    {
        Logger.Log("--->sevGetPlayformFriendIdsResponse", "white");
        GetPlayformFriendIdsResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(GetPlayformFriendIdsResponse)) as GetPlayformFriendIdsResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.data != null && !string.IsNullOrEmpty(rsp.data.ptfriends))
                {
                    JsonObject ptfriendsJO = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.data.ptfriends);
                    Debug.Log("Player Login init social....................");
                    foreach (KeyValuePair<string, System.Object> kvp in ptfriendsJO)
                    {
                        SocialManager.instance.gameIdToSocialUIDMap[kvp.Key] = kvp.Value.ToString();
                    }
                }
                curSocialFriendsInfoState = SocialInfoState.SIS_GETFRIENDS;
                SocialManager.instance.onInitSocialGameUsers();
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends a platform and a name under the platform sync command.
    /// </summary>
    public void sevPlatFormSynchroRequest(string platform, string name)
    {
        Logger.Log("<---sevPlatFormSynchroRequest", "white");
        PlatFormSynchroRequest req = new PlatFormSynchroRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.platFormSynchro;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new PlatFormSynchroRequest.Params();
        req.@params.platform = platform;
        req.@params.name = name;
        GameNet.instance.SvcNetSend(Commands.platFormSynchro, req, (int)NetDataType.PROTOBUF);
    }
    /// <summary>
    /// 检查是否绑定请求
    /// platform：需要绑定的设备
    /// accountid：设备对应的Id
    /// </summary>
    /// <param name="platform">Platform.</param>
    /// <param name="accountid">Accountid.</param>
    public void sevCheckHadBindRequest(string platform, string accountid)
    {
        Logger.Log("<---sevCheckHadBindRequest platform = " + platform + " accoundId = " + accountid, "white");
        CheckHadBindRequest req = new CheckHadBindRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.updatePlatformFriend;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new CheckHadBindRequest.Params();
        req.@params.platform = platform;
        req.@params.accountid = accountid;
        GameNet.instance.SvcNetSend(Commands.checkHadBind, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// For "facebook", a non-zero bindid records the account as bound and zero as unbound. An
    /// unbound account is bound at once with the active platform guid and an empty token, name and
    /// password. For any other platform the bind id is passed to Account.
    /// </summary>
    public static void sevCheckHadBindResponse(byte[] datas)
    {
        Logger.Log("--->sevCheckHadBindResponse", "white");
        CheckHadBindResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(CheckHadBindResponse)) as CheckHadBindResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.data.platform == "facebook")
                {
                    curSocialBindInfoState = rsp.data.bindid != 0 ? SocialInfoState.SIS_BIND : SocialInfoState.SIS_UNBIND;
                    if (curSocialBindInfoState == SocialInfoState.SIS_UNBIND)
                    {
                        Player.instance.socHandle.socBindFaceBookRequest(SocialManager.instance.curActive.user.guid, string.Empty, "facebook", string.Empty, string.Empty);
                    }
                }
                else
                {
                    Account.instance.accSetPlatformBindId(rsp.data.bindid);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Binds a platform account to the game account. platform is sent as given, so every platform
    /// uses this request and the reply branches on it.
    /// </summary>
    public void socBindFaceBookRequest(
            string accountid,
                string accesstoken,
                    string platform,
                        string name,
                            string newpwd)
    {
        Logger.Log("<---socBindFaceBookRequest", "white");

        BindFaceBookRequest req = new BindFaceBookRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.bindFaceBook;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new BindFaceBookRequest.Params();
        req.@params.accountid = accountid;
        req.@params.accesstoken = accesstoken;
        req.@params.newpwd = newpwd;
        req.@params.name = name;
        req.@params.platform = platform;
        GameNet.instance.SvcNetSend(Commands.bindFaceBook, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// For "facebook" it sets SocialManager.isGetSocialLoginReward and broadcasts
    /// EVT_ACCOUNT_BIND_FB, whose listener registered in socLogin has an empty body. Any other
    /// platform shows the bind-success window and applies quest changes.
    /// </summary>
    public static void socBindFaceBookResponse(byte[] datas)
    {
        Logger.Log("--->socBindFaceBookResponse", "white");
        BindFaceBookResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(BindFaceBookResponse)) as BindFaceBookResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                switch (rsp.data.platform)
                {
                    case "facebook":
                        SocialManager.instance.isGetSocialLoginReward = true;
                        Messenger.Broadcast(GameEvents.EVT_ACCOUNT_BIND_FB.ToString());
                        break;
                    default:
                        UIManager.UIMShowInformWindow(Localization.Get("ui_account_bind_success"), Localization.Get("ui_makesure"), () =>
                        {
                            return;
                        }, true, false, null, false, false, 0, null, 10);
                        if (rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
                        {
                            Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
                        }
                        break;
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Uploads a text bug report.
    /// </summary>
    public void socUploadBugRequest(string msg)
    {
        Logger.Log("<---socUploadBugRequest", "white");
        UploadBugRequest req = new UploadBugRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.uploadBug;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new UploadBugRequest.Params();
        req.@params.content = msg;
        GameNet.instance.SvcNetSend(Commands.uploadBug, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// EVT_BUG_RESPONSE is broadcast for every reply, and a failure code is not passed to the error
    /// handler.
    /// </summary>
    public static void socUploadBugResponse(byte[] datas)
    {
        Logger.Log("--->socUploadBugResponse", "white");
        UploadBugResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();
        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(UploadBugResponse)) as UploadBugResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            Messenger.Broadcast(GameEvents.EVT_BUG_RESPONSE.ToString());
            if (rsp.responseBase.code == 1 && rsp.responseBase.change != null && rsp.responseBase.change.quest != null)
            {
                Player.instance.questHandle.QuestUpdate(rsp.responseBase.change.quest);
            }
        }
    }
    #endregion

    #region "Friend system"

    /// <summary>
    /// Records the server's total and the page just received, then stores the users as focus
    /// friends. The list event is broadcast only when SocialManager reports the store complete.
    /// </summary>
    public void SetAllFocusFriend(List<User> focusData, int totalpage, int page)
    {
        maxFocusFriendRequestPageCount = totalpage; curFocusFriendPageCount = page;
        if (SocialManager.instance.setFocusFriends(focusData, true))
        {
            Messenger.Broadcast<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), SocialPlayerType.Friend);
        }
    }

    /// <summary>
    /// Linear search of SocialManager's focus id strings for the guid in decimal, so 1001 matches
    /// "1001".
    /// </summary>
    public bool isFocusedFriend(long guid)
    {
        int totalcount = SocialManager.instance.curFocusFriendsId.Count;
        bool ret = false;
        string targetId = guid.ToString();
        for (int i = 0; i < totalcount; ++i)
        {
            if (SocialManager.instance.curFocusFriendsId[i] == targetId)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }
    /// <summary>
    /// Resets focus paging so that the next request starts at page 1.
    /// </summary>
    private void _focusFriendInfoClean()
    {
        focusFriendRequestPageCount = 0;
        curFocusFriendPageCount = 0;
        maxFocusFriendRequestPageCount = 999;
    }

    /// <summary>
    /// Returns false without sending when the next page equals the page marker. Otherwise it calls
    /// sevFocusListRequest, which applies its own checks, and returns true even if that call sends
    /// nothing.
    /// </summary>
    public bool sevAttemptRequestFocusList()
    {
        int reqPage = curFocusFriendPageCount + 1;
        if (reqPage == focusFriendRequestPageCount) return false;

        if (reqPage > maxFocusFriendRequestPageCount)
        {
            reqPage = maxFocusFriendRequestPageCount;
        }
        sevFocusListRequest();
		return true;
    }

    /// <summary>
    /// Requests page cur+1 of the focus list. Past the last page, it sends only when SocialManager
    /// marks the focus list dirty, and then it asks for the last page again. With a total of 3 and
    /// page 3 received, a dirty list asks for page 3 and a clean list sends nothing.
    /// </summary>
    public void sevFocusListRequest()
    {
        Logger.Log("<---sevFocusListRequest", "white");

        int reqPage = curFocusFriendPageCount + 1;
        if (reqPage == focusFriendRequestPageCount) return;

        if (reqPage > maxFocusFriendRequestPageCount)
        {
            if (SocialManager.instance.isFocusDirty)
            {
                reqPage = maxFocusFriendRequestPageCount;
            }
            else
            {
                return;
            }
        }

        FocusListRequest req = new FocusListRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.getFocusList;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FocusListRequest.Params();

        req.@params.page = reqPage;

        GameNet.instance.SvcNetSend(Commands.getFocusList, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// The received count is incremented, then SetAllFocusFriend overwrites it with the returned
    /// page, so the server's page number wins.
    /// </summary>
    public static void sevFocusListResponse(byte[] datas)
    {
        Logger.Log("--->sevFocusListResponse", "white");
        FocusListResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FocusListResponse)) as FocusListResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                curFocusFriendPageCount++;
                Player.instance.socHandle.SetAllFocusFriend(rsp.data.focus, rsp.data.totalpage, rsp.data.page);
            }
            else
            {
				HelperUtils.hlpResponseError(rsp.responseBase);
            }
        }
    }

    /// <summary>
    /// Refused locally with a message in two cases: the focus friend count has reached the
    /// configured game.friend.limit, or guid is already in ApplyFriendList.
    /// </summary>
    public void sevFriendApplyRequest(long guid)
    {
        if (SocialManager.instance.getFocusFriends().Count >= HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("game.friend.limit").configValue))
        {
            Messenger.Broadcast<String>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_maxcount"));
            return;
        }
        if (SocialManager.instance.ApplyFriendList.Contains(guid))
        {
            Messenger.Broadcast<String>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_hassend_apply"));
            return;
        }

        Logger.Log("<---sevFriendApplyRequest", "white");
        FriendApplyRequest req = new FriendApplyRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.friendApply;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FriendApplyRequest.Params();
        req.@params.target = guid;

        GameNet.instance.SvcNetSend(Commands.friendApply, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Rebuilds focus ids and pending applications from the relation change, converting the apply
    /// JSON as socLogin does. The target is then added to ApplyFriendList unless it is the player's
    /// own id or already listed. This is what makes a second application to the same target fail
    /// the local check.
    /// </summary>
    public static void sevFriendApplyResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendApplyResponse", "white");
        FriendApplyResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendApplyResponse)) as FriendApplyResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change, "white");
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change.relation, "white");
                    SocialManager.instance.focusIdsChanged(rsp.responseBase.change.relation.friend, true);
                    List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
                    JsonObject apply = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.responseBase.change.relation.apply);
                    var keyss = new string[apply.Count];
                    apply.Keys.CopyTo(keyss, 0);
                    for (int i = 0; i < keyss.Length; i++)
                    {
                        SocialManager.SocialAcceptInfo itmInfo;
                        itmInfo.acceptid = keyss[i];
                        itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
                        acceptIds.Add(itmInfo);
                    }
                    SocialManager.instance.acceptIdsChanged(acceptIds, false);
                }
                if (rsp.data.target != Player.instance.user.id && !SocialManager.instance.ApplyFriendList.Contains(rsp.data.target))
                {
                    SocialManager.instance.ApplyFriendList.Add(rsp.data.target);
                }
                Messenger.Broadcast(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString());
            }
            else
            {
				HelperUtils.hlpResponseError(rsp.responseBase);
            }
        }
    }

    /// <summary>
    /// After an application is handled, applies the relation change with true for acceptIdsChanged
    /// and broadcasts the focus update.
    /// </summary>
    public static void sevDealFriendApplyResponse(byte[] datas)
    {
        Logger.Log("--->sevDealFriendApplyResponse", "white");
        DealFriendApplyResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(DealFriendApplyResponse)) as DealFriendApplyResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change, "white");
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change.relation, "white");
                    SocialManager.instance.focusIdsChanged(rsp.responseBase.change.relation.friend, true);
                    List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
                    JsonObject apply = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.responseBase.change.relation.apply);
                    var keyss = new string[apply.Count];
                    apply.Keys.CopyTo(keyss, 0);
                    for (int i = 0; i < keyss.Length; i++)
                    {
                        SocialManager.SocialAcceptInfo itmInfo;
                        itmInfo.acceptid = keyss[i];
                        itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
                        acceptIds.Add(itmInfo);
                    }
                    SocialManager.instance.acceptIdsChanged(acceptIds, true);
                }
                Messenger.Broadcast(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Applies the relation change and removes the target from ApplyFriendList, so the local check
    /// no longer blocks a new application to it.
    /// </summary>
    public static void sevFriendAddResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendAddResponse", "white");
        FriendAddResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendAddResponse)) as FriendAddResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change, "white");
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change.relation, "white");
                    SocialManager.instance.focusIdsChanged(rsp.responseBase.change.relation.friend, true);
                    List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
                    JsonObject apply = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.responseBase.change.relation.apply);
                    var keyss = new string[apply.Count];
                    apply.Keys.CopyTo(keyss, 0);
                    for (int i = 0; i < keyss.Length; i++)
                    {
                        SocialManager.SocialAcceptInfo itmInfo;
                        itmInfo.acceptid = keyss[i];
                        itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
                        acceptIds.Add(itmInfo);
                    }
                    SocialManager.instance.acceptIdsChanged(acceptIds, true);
                }
                if (SocialManager.instance.ApplyFriendList.Contains(rsp.data.target))
                {
                    SocialManager.instance.ApplyFriendList.Remove(rsp.data.target);
                }
                Messenger.Broadcast(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Accepts or rejects a batch of applicants. Type 1 accepts and shows the accept message at
    /// once, before the server replies; type 0 rejects with no message.
    /// </summary>
    public void sevFriendExamineRequest(List<long> guid, bool isaccept)
    {
        Logger.Log("<---sevFriendExamineRequest", "white");
        FriendExamineRequest req = new FriendExamineRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.friendExamine;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FriendExamineRequest.Params();
        req.@params.target.AddRange(guid);

        int acceptType = 0;
        if (isaccept)
        {
            acceptType = 1;
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_accept"));
        }

        req.@params.type = acceptType;

        GameNet.instance.SvcNetSend(Commands.friendExamine, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Applies only the relation change and broadcasts no focus update, unlike the other friend
    /// replies.
    /// </summary>
    public static void sevFriendExamineResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendExamineResponse", "white");
        FriendExamineResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendExamineResponse)) as FriendExamineResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change, "white");
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change.relation, "white");
                    Logger.Log(rsp.responseBase.change.relation.friend.Count, "white");
                    SocialManager.instance.focusIdsChanged(rsp.responseBase.change.relation.friend, true);
                    List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
                    JsonObject apply = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.responseBase.change.relation.apply);
                    var keyss = new string[apply.Count];
                    apply.Keys.CopyTo(keyss, 0);
                    for (int i = 0; i < keyss.Length; i++)
                    {
                        SocialManager.SocialAcceptInfo itmInfo;
                        itmInfo.acceptid = keyss[i];
                        itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
                        acceptIds.Add(itmInfo);
                    }
                    SocialManager.instance.acceptIdsChanged(acceptIds, true);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Removes one focus friend by guid.
    /// </summary>
    public void sevFriendRemoveRequest(long guid)
    {
        Logger.Log("<---sevFriendRemoveRequest", "white");
        FriendRemoveRequest req = new FriendRemoveRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.friendRemove;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FriendRemoveRequest.Params();
        req.@params.target = guid;
        GameNet.instance.SvcNetSend(Commands.friendRemove, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Applies the relation change with false for acceptIdsChanged, as the apply reply does, and
    /// broadcasts the focus update.
    /// </summary>
    public static void sevFriendRemoveResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendRemoveResponse", "white");
        FriendRemoveResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendRemoveResponse)) as FriendRemoveResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change, "white");
                    Logger.Log("--->sevFriendApplyResponse~~~~~~~~~~~~~~~~~~1 " + rsp.responseBase.change.relation, "white");
                    SocialManager.instance.focusIdsChanged(rsp.responseBase.change.relation.friend, true);
                    List<SocialManager.SocialAcceptInfo> acceptIds = new List<SocialManager.SocialAcceptInfo>();
                    JsonObject apply = SimpleJson.SimpleJson.DeserializeObject<JsonObject>(rsp.responseBase.change.relation.apply);
                    var keyss = new string[apply.Count];
                    apply.Keys.CopyTo(keyss, 0);
                    for (int i = 0; i < keyss.Length; i++)
                    {
                        SocialManager.SocialAcceptInfo itmInfo;
                        itmInfo.acceptid = keyss[i];
                        itmInfo.accepttime = HelperUtils.hlpObjectToInt(apply[keyss[i]]);
                        acceptIds.Add(itmInfo);
                    }
                    SocialManager.instance.acceptIdsChanged(acceptIds, false);
                }
                Messenger.Broadcast(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString());
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Sends gifts to every listed friend in one request.
    /// </summary>
    public void sevFriendGiftRequest(List<long> sendRewardIds)
    {
        Logger.Log("<---sevFriendGiftRequest", "white");
        FriendGiftRequest req = new FriendGiftRequest();
        req.requestBase = new RequestBase();
        req.requestBase.act = Commands.friendGift;
        req.requestBase.seq = GameNet.instance.SvcGetRequestSeq();
        req.@params = new FriendGiftRequest.Params();

        req.@params.targets.AddRange(sendRewardIds);

        GameNet.instance.SvcNetSend(Commands.friendGift, req, (int)NetDataType.PROTOBUF);
    }

    /// <summary>
    /// Only a successful reply with a relation change shows the sent message and passes the new
    /// sent list and send count to SocialManager.
    /// </summary>
    public static void sevFriendGiftResponse(byte[] datas)
    {
        Logger.Log("--->sevFriendGiftResponse", "white");
        FriendGiftResponse rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendGiftResponse)) as FriendGiftResponse;
			NetResponseBase.nrbResponseBase(rsp.responseBase.time);
            if (rsp.responseBase.code == 1)
            {
                if (rsp.responseBase.change != null && rsp.responseBase.change.relation != null)
                {
                    Messenger.Broadcast<String>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_button_has_sendreward"));
                    SocialManager.instance.sendRewardUpdate(rsp.responseBase.change.relation.hassend, rsp.responseBase.change.relation.sendnum);
                }
            }
			else
			{
				HelperUtils.hlpResponseError(rsp.responseBase);
			}
        }
    }

    /// <summary>
    /// Pushed message carrying a guid. That guid is removed from ApplyFriendList, so a new
    /// application to it passes the local check, and the focus update is broadcast. No server time
    /// is forwarded.
    /// </summary>
    public static void sevFriendExamineNotice(byte[] datas)
    {
        Logger.Log("--->sevFriendExamineNotice", "white");
        FriendExamineNotice rsp = null;
        ProtocolSerializer serial = new ProtocolSerializer();

        using (MemoryStream tempStreg = new MemoryStream(datas))
        {
            rsp = serial.Deserialize(tempStreg, null, typeof(FriendExamineNotice)) as FriendExamineNotice;
            if (SocialManager.instance.ApplyFriendList.Contains(rsp.guid))
            {
                SocialManager.instance.ApplyFriendList.Remove(rsp.guid);
            }
            Messenger.Broadcast(GameEvents.EVT_SOCIAL_FOCUS_UPDATE.ToString());
        }
    }
    #endregion
    #endregion
}
