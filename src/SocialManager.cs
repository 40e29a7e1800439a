/*
 * Holds the client's friend state as a persistent singleton: the ids of followed players and of
 * incoming friend requests, a cache of server User records with their online states, and a map
 * from game user ids to social-network ids. Server data arrives through focusIdsChanged,
 * acceptIdsChanged and the methods built on setCacheUsers. These set dirty flags and SocialCaster
 * refresh states, then broadcast Messenger events so the UI can rebuild. The set...Friends methods
 * look for ids not yet cached and ask the server for them, clearing the dirty flags only when
 * nothing is requested. Facebook login, logout and friend sync go through curActive, and onLogout
 * clears the caches for the next account.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public class SocialManager : MonoBehaviour
{
    public static SocialManager instance = null;

    /// <summary>
    /// 是否是关注列表 脏数据
    /// </summary>
    public bool isFocusDirty { get; private set; }
    /// <summary>
    /// 是否是接受列表  脏数据
    /// </summary>
    public bool isAcceptFriendsDirty { get; private set; }
    /// <summary>
    /// 是否是申请列表 脏数据
    /// </summary>
    public bool isApplyFriendsDirty { get; private set; }

    /// <summary>
    /// 是否领取奖励标志 facebook -登录赠送钻石
    /// </summary>
    public bool isGetSocialLoginReward = false;


    /// <summary>
    /// 当前关注 好友的guid集合
    /// </summary>
    public List<string> curFocusFriendsId { get; private set; }
    /// <summary>
    /// 当前请求 加我为好友的 玩家的guid集合
    /// </summary>
    public List<string> curAccetpFriendsId { get; private set; }

    public List<long> ApplyFriendList = new List<long>();

    /// <summary>
    /// Server User records keyed by the user id as a string; onInitSocialGameUsers also stores the
    /// local player here under its social guid.
    /// </summary>
    private Dictionary<string, User> cacheUserMap = new Dictionary<string, User>();
    /// <summary>
    /// 领取好友赠送对应的ids
    /// </summary>
    public List<long> curSendRewardFriendsId { get; private set; }
    /// <summary>
    /// 当前发送好友赠送的数量
    /// </summary>
    public int curFriendSendRewardCount { get; private set; }

    /// <summary>
    /// 用户的在线状态集合
    /// </summary>
    private Dictionary<string, SocialOnlineState> cacheUserOnlineStateMap = new Dictionary<string, SocialOnlineState>();

    /// <summary>
    /// Active social backend, created in Awake; every Facebook call below goes through it.
    /// </summary>
    public YDSocialFriend.BaseSocialFriend curActive { get; private set; }

    /// <summary>
    /// Set once a friend request has been sent; only onLogout resets it, so isRequestFriend sends
    /// at most one request between logouts.
    /// </summary>
    bool requestFriend = false;

    /// <summary>
    ///   Facebook 好友 applist 游戏昵称(neo名字)
    /// </summary>
    public Dictionary<string, string> gameIdToSocialUIDMap = new Dictionary<string, string>();

    /// <summary>
    /// Maps each accept id to its request time and is rebuilt by acceptIdsChanged.
    /// </summary>
    public Dictionary<string, int> curacceptidtimemap = new Dictionary<string, int>();
    public Dictionary<string, int> curapplyidtimemap = new Dictionary<string, int>();

    /// <summary>
    /// Pairs a cached User with its online state; a default value has a null user and SOS_OFFLINE,
    /// which is how getSocialUser signals that an id was not found.
    /// </summary>
    public struct SocialUserInfo
    {
        public User user;
        public SocialOnlineState onlineState;
    }
    /// <summary>
    /// 好友状态
    /// </summary>
    public enum SocialOnlineState
    {
        /// <summary>
        /// These values line up with the integers mapped by updateUserOnlineState.
        /// </summary>
        SOS_OFFLINE = 0,
        SOS_ONLINE = 1,
        SOS_BATTLE = 2,
    }

    public enum AddFriendState{
		Apply = 0,
		ApplyResponse = 1,
		Remove = 2,
	}

    public struct SocialAcceptInfo
    {
        public string acceptid;
        public int accepttime;
    }

    /// <summary>
    /// Destroy is deferred, so a duplicate manager still runs the rest of Awake, including creating
    /// and initialising its own FacebookSocial backend.
    /// </summary>
    void Awake()
    {
        if (instance)
            Destroy(gameObject);
        else
        {
            instance = this;
            // DontDestroyOnLoad only applies to root objects, so a parented manager is left to its
            // parent's lifetime.
            if (transform.parent == null)
            {
                DontDestroyOnLoad(gameObject);
            }
        }
        curActive = new FacebookSocial();
        curActive.sfInit();
    }

    /// <summary>
    /// 登录成功后
    /// </summary>
    public void onLogin(bool isSocialBind_)
    {
        // Marks both the focus and accept lists dirty so the next refresh fetches them again; the
        // apply list is untouched here.
        isGetSocialLoginReward = isSocialBind_;
        isFocusDirty = true;
        SocialCaster.SocFriendState = SocialCaster.SocialFriendRefreshState.Login;

        isAcceptFriendsDirty = true;
        SocialCaster.SocFriendAcceptState = SocialCaster.SocialFriendRefreshState.Login;
    }

    /// <summary>
    /// 检查玩家是否第一次登录 -发送分享请求
    /// </summary>
    public void somCheckShareRequest()
    {
        var isshared = SettingUtil.isSharedFB(Player.instance.user.id);
        if (isshared)
        {
            Player.instance.socHandle.sevPlatFormShareRequest();
        }
    }

    /// <summary>
    /// 注销
    /// </summary>
    public void onLogout()
    {
        if (cacheUserMap != null)
        {
            cacheUserMap.Clear();
        }
        if (cacheUserOnlineStateMap != null)
        {
            cacheUserOnlineStateMap.Clear();
        }
        requestFriend = false;
        isFocusDirty = true;
        // Focus ids become null rather than empty, so focusIdsChanged must run again before
        // onSetFocusId, setFocusFriends or getFocusFriends is used.
        curFocusFriendsId = null;

        isAcceptFriendsDirty = true;
        if (curAccetpFriendsId != null)
        {
            curAccetpFriendsId.Clear();
        }
        if(gameIdToSocialUIDMap != null)
        {
            gameIdToSocialUIDMap.Clear();
        }
        if (ApplyFriendList != null)
        {
            ApplyFriendList.Clear();
        }
    }

    /// <summary>
    /// 设置关注的ID
    /// </summary>
    public void onSetFocusId(string guid, bool isAdd)
    {
        // Adding skips ids already present and marks the list dirty. Removing drops only the first
        // match and leaves the dirty flag as it is.
        if (isAdd)
        {
            //add
            for (int i = 0; i < curFocusFriendsId.Count; ++i)
            {
                if (curFocusFriendsId[i] == guid)
                {
                    return;
                }
            }
            curFocusFriendsId.Add(guid);
            isFocusDirty = true;//add data so focus is dirty
        }
        else
        {
            //remove
            for (int i = 0; i < curFocusFriendsId.Count; ++i)
            {
                if (curFocusFriendsId[i] == guid)
                {
                    curFocusFriendsId.RemoveAt(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 当前关注ID发生改变
    /// </summary>
    /// <param name="newFocusIds"></param>
    /// <param name="isDirty">脏数据，需要刷新（只有服务器关注了客户端才不是脏的）</param>
    public void focusIdsChanged(List<string> newFocusIds, bool isDirty)
    {
        // With a null argument the list is left empty and the method returns before touching the
        // dirty flag or sending events.
        curFocusFriendsId = new List<string>();
        if (newFocusIds == null) return;
        // The caller's list object itself is stored, so later changes the caller makes to it show
        // up here.
        curFocusFriendsId = newFocusIds;

        isFocusDirty = isDirty;
        // The caster state is set to Dirty even when isDirty is false; only setFocusFriends moves
        // it to NoDirty.
        SocialCaster.SocFriendState = SocialCaster.SocialFriendRefreshState.Dirty;

        if (isDirty)
        {
            //清除排行榜推送状态
            Player.instance.socHandle.ClearFriendRankUpdateState();

            //消息显示
            Messenger.Broadcast(GameEvents.EVT_NEW_SYSNOTICE_BROADCASE.ToString());
        }
        //更新数据回调
        Messenger.Broadcast<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), SocialPlayerType.Friend);
    }

    /// <summary>
    /// Accepts the ids changed.
    /// </summary>
    /// <param name="newacceptinfos">New accept infos.</param>
    /// <param name="isDirty">If set to <c>true</c> is dirty.</param>
    public void acceptIdsChanged(List<SocialAcceptInfo> newacceptinfos, bool isDirty)
    {
        // Both the id list and the time map are rebuilt from scratch; a null argument only turns
        // the friend-request notice off.
        curAccetpFriendsId = new List<string>();
        curacceptidtimemap.Clear();
        if (newacceptinfos == null)
        {
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.ApplyFriendNotice, false, "common");
            return;
        }

        for (int i = 0; i < newacceptinfos.Count; i++)
        {
            curAccetpFriendsId.Add(newacceptinfos[i].acceptid);
            // Ids keep their arrival order in the list. A repeated acceptid appears twice there
            // but keeps only its last time in the map.
            curacceptidtimemap[newacceptinfos[i].acceptid] = HelperUtils.hlpObjectToInt(newacceptinfos[i].accepttime);
        }

        // The notice point shows whenever at least one request is pending, independent of isDirty.
        if (newacceptinfos.Count > 0)
        {
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.ApplyFriendNotice, true, "common");
        }
        else
        {
            UINoticePoint.NoticeMapUpdate(UINoticeConfig.ApplyFriendNotice, false, "common");
        }
        isAcceptFriendsDirty = isDirty;
        if (isDirty)
        {
            SocialCaster.SocFriendAcceptState = SocialCaster.SocialFriendRefreshState.Dirty;

            Messenger.Broadcast(GameEvents.EVT_NEW_SYSNOTICE_BROADCASE.ToString());
        }
        //更新数据回调
        Messenger.Broadcast<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), SocialPlayerType.Accept);
    }

    /// <summary>
    /// Sends the reward update.
    /// </summary>
    /// <param name="sendrewardids">Sendrewardids.</param>
    /// <param name="sendcount">Sendcount.</param>
    public void sendRewardUpdate(List<string> sendrewardids, int sendcount)
    {
        // Replaces the previous set; each string id is converted to long through hlpObjectToLong.
        curSendRewardFriendsId = new List<long>();
        for (int i = 0; i < sendrewardids.Count; i++)
        {
            curSendRewardFriendsId.Add(HelperUtils.hlpObjectToLong(sendrewardids[i]));
        }
        curFriendSendRewardCount = sendcount;

        //更新数据回调
        Messenger.Broadcast(GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE.ToString());
    }

    /// <summary>
    /// 保存Server传过来的玩家列表
    /// </summary>
    /// <param name="users"></param>
    public void setCacheUsers(List<User> users)
    {
        // A later entry with the same id overwrites an earlier one, and every stored user's online
        // state is reset to offline. An online state only survives if updateUserOnlineState runs
        // after this.
        for (int i = 0; i < users.Count; ++i)
        {
            User user = users[i];
            Debug.Log("set cache user: " + user.id + " name = " + user.nickname);
            cacheUserMap[user.id.ToString()] = user;//guid == userId是一样的
            cacheUserOnlineStateMap[user.id.ToString()] = SocialOnlineState.SOS_OFFLINE;
        }
    }

    /// <summary>
    /// 设置关注好友列表
    /// </summary>
    /// <param name="newFocusFriends"></param>
    /// <returns></returns>
    public bool setFocusFriends(List<User> newFocusFriends, bool autoRequestUser = true)
    {
        // Returns false only when a fetch for uncached ids was sent. The dirty flag and caster
        // state clear only otherwise, that is, when every id is cached or autoRequestUser is
        // false. Example: with ids A and B, only A cached and autoRequestUser true, B is requested
        // and the list stays dirty.
        bool beAllFocusUserInCache = true;
        setCacheUsers(newFocusFriends);

        //处理缓存不存在的玩家：查找不存在缓存中的来请求
        List<long> rls = new List<long>();
        for (int i = 0; i < curFocusFriendsId.Count; i++)
        {
            if (!cacheUserMap.ContainsKey(curFocusFriendsId[i]))
            {
                rls.Add(HelperUtils.hlpObjectToLong(curFocusFriendsId[i]));
            }
        }

        if (autoRequestUser && rls.Count > 0)
        {
            //请求玩家信息
            beAllFocusUserInCache = false;
            Player.instance.socHandle.sevSomeUserRequest(rls, 2);
        }
        else
        {
            //remove dirty flags 
            isFocusDirty = false;
            SocialCaster.SocFriendState = SocialCaster.SocialFriendRefreshState.NoDirty;
        }
        return beAllFocusUserInCache;
    }

    /// <summary>
    /// 设置接受好友的类表
    /// </summary>
    /// <param name="newAcceptFriends"></param>
    /// <returns></returns>
    public bool setAccetpFriends(List<User> newAcceptFriends, bool autoRequestUser = true)
    {
        bool beAllFocusUserInCache = true;
        setCacheUsers(newAcceptFriends);

        //处理缓存不存在的玩家：查找不存在缓存中的来请求
        List<long> rls = new List<long>();
        // Same lookup as setFocusFriends but over the accept ids; the accept list stays dirty
        // until a call finds every id cached.
        for (int i = 0; i < curAccetpFriendsId.Count; i++)
        {
            if (!cacheUserMap.ContainsKey(curAccetpFriendsId[i]))
            {
                rls.Add(HelperUtils.hlpObjectToLong(curAccetpFriendsId[i]));
            }
        }

        if (autoRequestUser && rls.Count > 0)
        {
            //请求玩家信息
            beAllFocusUserInCache = false;
            Player.instance.socHandle.sevSomeUserRequest(rls, 3);
        }
        else
        {
            //remove dirty flags 
            isAcceptFriendsDirty = false;
            SocialCaster.SocFriendAcceptState = SocialCaster.SocialFriendRefreshState.NoDirty;
        }

        return beAllFocusUserInCache;
    }

    public bool isInCacheFriend(string friend)
    {
        return cacheUserMap.ContainsKey(friend);
    }

    /// <summary>
    /// 用户是否在线
    /// </summary>
    public void updateUserOnlineState(string guid, int state)
    {
        // 1:在线；0离线；2战斗中；
        SocialOnlineState sosState = SocialOnlineState.SOS_OFFLINE;
        // Any value other than 0, 1 or 2 falls through to the default, so a state of 5 stores
        // SOS_OFFLINE.
        switch (state)
        {
            case 0:
                sosState = SocialOnlineState.SOS_OFFLINE;
                break;
            case 1:
                sosState = SocialOnlineState.SOS_ONLINE;
                break;
            case 2:
                sosState = SocialOnlineState.SOS_BATTLE;
                break;
        }
        // The state is stored even for a guid that has no cached User.
        cacheUserOnlineStateMap[guid] = sosState;
    }

    /// <summary>
    /// 获取所有关注的好友
    /// </summary>
    public List<SocialUserInfo> getFocusFriends()
    {
        // Ids without a cached User are skipped, so the result can be shorter than
        // curFocusFriendsId while keeping its order; a user with no recorded state is reported
        // offline.
        List<SocialUserInfo> result = new List<SocialUserInfo>();
        User user;
        int len = instance.curFocusFriendsId.Count;
        Logger.Log(len, "white");
        for (int i = 0; i < len; i++)
        {
            Logger.Log(curFocusFriendsId[i], "white");
            Logger.Log(cacheUserMap.TryGetValue(curFocusFriendsId[i], out user), "white");
            if (cacheUserMap.TryGetValue(curFocusFriendsId[i], out user))
            {
                SocialUserInfo s_user;
                s_user.user = user;
                SocialOnlineState state = SocialOnlineState.SOS_OFFLINE;
                if (cacheUserOnlineStateMap.TryGetValue(user.id.ToString(), out state))
                {
                    s_user.onlineState = state;
                }
                else
                {
                    s_user.onlineState = SocialOnlineState.SOS_OFFLINE;
                }
                result.Add(s_user);
            }
        }
        return result;
    }

    /// <summary>
    /// 获取所有接受好友的
    /// </summary>
    public List<SocialUserInfo> getAcceptFriends()
    {
        // Built the same way as getFocusFriends, but over the accept ids.
        List<SocialUserInfo> result = new List<SocialUserInfo>();
        User user;
        int len = instance.curAccetpFriendsId.Count;
        for (int i = 0; i < len; i++)
        {
            if (cacheUserMap.TryGetValue(curAccetpFriendsId[i], out user))
            {
                SocialUserInfo s_user;
                s_user.user = user;
                SocialOnlineState state = SocialOnlineState.SOS_OFFLINE;
                if (cacheUserOnlineStateMap.TryGetValue(user.id.ToString(), out state))
                {
                    s_user.onlineState = state;
                }
                else
                {
                    s_user.onlineState = SocialOnlineState.SOS_OFFLINE;
                }
                result.Add(s_user);
            }
        }
        return result;
    }
    /// <summary>
    /// facebook是否登录
    /// </summary>

    public bool isLogin()
    {
        // Returns false when no backend exists as well as when the backend reports no login.
        return curActive != null && curActive.isLogin;
    }
    /// <summary>
    /// Facebook 登录
    /// </summary>
    public void FBLogin()
    {
        if (curActive == null)
            return;
        // On failure, an empty id is announced with false and the loading UI is closed. On
        // success, the login-reward flag is set, social data loads in a coroutine, and the
        // player's id is announced with the load result.
        curActive.sfLogin((sfReslt) =>
        {
            if (sfReslt.result == YDSocialFriend.SFResultType.SFR_FAILURE)
            {
                Debug.Log("FB login error: " + sfReslt.error);
                Messenger.Broadcast<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), String.Empty, false);//登录失败

                UIManager.UIMCloseLoading();
            }
            else
            {
                isGetSocialLoginReward = true;
                StartCoroutine(curActive.sfLoadDatas((arg1) =>
                {
                    if (arg1 && Player.instance != null && Player.instance.user != null)
                    {
                        // Only a successful load records the local player's game id against its
                        // social guid; onInitSocialGameUsers counts on this self entry.
                        instance.gameIdToSocialUIDMap[Player.instance.user.id.ToString()] = curActive.user.guid;
                    }
                    Messenger.Broadcast<string, bool>(GameEvents.EVT_SOCIAL_FB_LOGIN.ToString(), Player.instance.user.id.ToString(), arg1);//登录成功
                }));//获取社交个人信息,好友
            }
        });
    }
    /// <summary>
    /// Facebook 退出
    /// </summary>
    public void somFBLogout()
    {
        curActive.sfLogout();
        Messenger.Broadcast(GameEvents.EVT_SOCIAL_FB_LOGOUT.ToString());
    }

    /// <summary>
    /// Request facebook friends
    /// </summary>
    /// <returns></returns>
    public bool isRequestFriend()
    {
        // Returns false if a request was already sent since the last logout. Otherwise it returns
        // true, even when no backend exists and nothing is sent.
        if (requestFriend)
        {
            return false;
        }
        if (curActive != null)
        {
            requestFriend = true;
             curActive.sfReuqestFriends(null);
        }
        return true;
    }

    /// <summary>
    /// Facebook 更新玩家昵称
    /// </summary>
    public void onInitSocialGameUsers()
    {
        //同步昵称
        cacheUserMap[curActive.user.guid] = Player.instance.user;
        // Keys are copied first because the loop removes entries, and removing from a Dictionary
        // while enumerating its Keys throws.
        string[] socialuidlist = new string[instance.gameIdToSocialUIDMap.Count];
        instance.gameIdToSocialUIDMap.Keys.CopyTo(socialuidlist, 0);
       
        bool b = false;//是否发送更新请求给服务器
        //cheak: 检查是否有取消授权的
        for (int i = 0; i < socialuidlist.Length; i++) {
            // The self entry is kept; only friends the backend no longer lists are removed.
            if (socialuidlist[i] == Player.instance.user.id.ToString())
            {
                continue;
            }
            var social_uid = instance.gameIdToSocialUIDMap[socialuidlist[i]];
            if (!curActive.sfHasFriend(social_uid))
            {
                b = true;
                instance.gameIdToSocialUIDMap.Remove(socialuidlist[i]);
                UnityEngine.Debug.Log(social_uid + " dont authorization");
            }
        }
        //fetch: 获取所有安装游戏的好友
        var installfreinds = curActive.sfGetFriendsWithInstalled();
        // Subtracting one leaves out the self entry. Example: self plus three friends against
        // three installed friends gives 3 == 3, so with no removals no update is sent and the
        // daily friend rank is requested instead. Four installed friends would send the update.
        b = b || instance.gameIdToSocialUIDMap.Count - 1 != installfreinds.Count;

        GameManager.instance.eventRecord.record("SOCIALUPDATE", string.Format("isupdate:{0},installfcount:{1}", b, installfreinds.Count));
        if (b)
        {
            // The update carries the guids of the full installed list, not only the difference.
            string[] installinfo = new string[installfreinds.Count];
            int len = installfreinds.Count;
            for (int i = 0; i < len; i++)
            {
                installinfo[i] = installfreinds[i].guid;
                UnityEngine.Debug.Log("[update social id] -> " + installinfo[i]);
                GameManager.instance.eventRecord.record("SOCIALFRIENDSYNC", string.Format("guid:{0},name={1}", installfreinds[i].guid, installfreinds[i].name));
            }
            Player.instance.socHandle.sevUpdatePlatformFriendRequest(curActive.user.guid, "facebook", installinfo);
        }
        else
        {
            //请求每日排行榜的刷新
            Player.instance.socHandle.sevFriendRankRequest();
        }
    }

    /// <summary>
    /// 向GameServer请求吧SocialCacheUser加进对应的list （游戏内和第三方社交平台的昵称不一致）
    /// </summary>
    public bool onPushSocialUsers(List<User> users, bool isAutoRequestUser = true)
    {
        Debug.Log("onPushSocialUsers -----> len = " + (users == null ? 0 : users.Count));
        // Null input returns false without caching or requesting anything.
        if (users == null) return false;

        GameManager.instance.eventRecord.record("SOCIALUSER_LEN", users.Count.ToString());
        bool beAllFocusUserInCache = true;
        setCacheUsers(users);

        //处理缓存不存在的玩家：查找不存在缓存中的来请求
        List<long> rls = new List<long>();
        // Every game id mapped to a social id is checked against the user cache, including the
        // local player's own entry.
        foreach (var item in instance.gameIdToSocialUIDMap)
        {
            if (!cacheUserMap.ContainsKey(item.Key))
            {
                Debug.Log(" ----->>>>>> request user: " + item.Key);
                rls.Add(HelperUtils.hlpObjectToLong(item.Key));
                GameManager.instance.eventRecord.record("SOCIALUSER_REQUEST", item.Key);
            }
        }
        //请求玩家信息
        if (isAutoRequestUser && rls.Count > 0)
        {
            beAllFocusUserInCache = false;
            Player.instance.socHandle.sevSomeUserRequest(rls, 1);
        }
        // True when nothing was requested, which also covers ids that are missing while
        // isAutoRequestUser is false.
        return beAllFocusUserInCache;
    }

    /// <summary>
    /// 通过ID获取游戏昵称
    /// </summary>
    /// <param name="gameUserId"></param>
    /// <returns>判断SocialUserInfo.user 是否为空，如果空表示没有</returns>
    public SocialUserInfo getSocialUser(string gameUserId)
    {
        SocialUserInfo result = new SocialUserInfo();
        //获取自己
        if ( Player.instance.user != null && gameUserId == Player.instance.user.id.ToString())
        {
            result.user = Player.instance.user;
            result.onlineState = SocialOnlineState.SOS_ONLINE;
            return result;
        }

        string id = string.Empty;
        User user;
        if (cacheUserMap.TryGetValue(gameUserId, out user))
        {
            result.user = user;
            SocialOnlineState state = SocialOnlineState.SOS_OFFLINE;
            if (cacheUserOnlineStateMap.TryGetValue(user.id.ToString(), out state))
            {
                result.onlineState = state;
            }
            else
            {
                result.onlineState = SocialOnlineState.SOS_OFFLINE;
            }
        }
        // Unknown ids return the default struct: a null user and SOS_OFFLINE.
        return result;
    }
}
