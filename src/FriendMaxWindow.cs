/*
 * Drives a four-tab social window for nearby players, followed game friends, Facebook friends and
 * a login reward. The first three tabs share the MixItems panel, and the reward tab swaps to
 * RewardsItems. open subscribes to four Messenger events, asks the server for random nearby
 * players, and picks a tab from the optional "tip" parameter, falling back to tab 2; close removes
 * the same four subscriptions. On the friend and Facebook tabs, a tab switch only sends a server
 * request, and the list is drawn later by the event handlers. OnLineState chooses which list to
 * redraw from the shared itemtype field, so itemtype must be set before any request goes out.
 */
using com.yd.server.app.crazytank.protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LorbeTro;

public class FriendMaxWindow : Window
{
    #region Private   
    /// <summary>
    /// Set to false when this window plays its hide animation because another window is opening,
    /// and set back to true whenever it is shown again.
    /// </summary>
    private bool canDestroy = true;

    /// <summary>
    /// 游戏好友数据
    /// </summary>
    private List<User> gamefrienddata = new List<User>();
    /// <summary>
    /// 附近玩家数据
    /// </summary>
    private List<User> arounddata = new List<User>();
    /// <summary>
    /// 奖励数据
    /// </summary>
    private List<SocialUserData> rewarddata = new List<SocialUserData>();
    /// <summary>
    /// 显示类型
    /// </summary>
    private SocialPlayerType itemtype;

    /// <summary>
    /// 列表展示数据
    /// </summary>
    private List<FriendDataInfo> ItemDatas = new List<FriendDataInfo>();

    /// <summary>
    /// True when the friend tab had to fetch profiles that were missing from the cache.
    /// RefreshGameFriend receives it and passes it on as the last argument of itpRefreshItem.
    /// </summary>
    private bool isRequest;

    private int curpage = 1;
    private int _totalPape = 1;

    #region Facebook
    /// <summary>
    /// 存储查询回来的facebook数据
    /// </summary>
    private SocialUserData[] facebookdata = null;
    #endregion
    #endregion

    #region UI_Public
    /// <summary>
    /// 主Item
    /// </summary>
    public ItemPanel MixItems;

    /// <summary>
    /// 领奖Item
    /// </summary>
    public ItemPanel RewardsItems;

    /// <summary>
    /// 主Item框
    /// </summary>
    public ScrollRect mixScroll;

    /// <summary>
    /// 输入框
    /// </summary>
    public InputField SerchFriendInput;

    /// <summary>
    /// Facebook
    /// </summary>
    public Image Tip1;

    /// <summary>
    /// 游戏好友
    /// </summary>
    public Image Tip2;

    /// <summary>
    /// 附近玩家
    /// </summary>
    public Image Tip3;

    /// <summary>
    /// 登录领奖
    /// </summary>
    public Image Tip4;

    public Text Tip1Text;
    public Text Tip2Text;
    public Text Tip3Text;
    public Text Tip4Text;

    /// <summary>
    /// 灰色
    /// </summary>
    public Sprite Bg;

    /// <summary>
    ///橙色 
    /// </summary>
    public Sprite Fg;

    /// <summary>
    /// Facebook
    /// </summary>
    public GameObject Panel1Obj;

    /// <summary>
    /// 游戏好友
    /// </summary>
    public GameObject Panel2Obj;

    /// <summary>
    /// 附近玩家
    /// </summary>
    public GameObject Panel3Obj;

    /// <summary>
    /// 登录领奖
    /// </summary>
    public GameObject Panel4Obj;

    /// <summary>
    /// facebook按钮
    /// </summary>
    public GameObject facebookBtnObj;

    /// <summary>
    /// 好友人数上线
    /// </summary>
    public Text FriendLimitCountDes;

    /// <summary>
    /// 邀请按钮
    /// </summary>
    public GameObject InviteBtn;

    public GameObject Loading;
    #endregion

    /// <summary>
    /// 当前Tip
    /// </summary>
    private int CurTip;

    #region Actions
    /// <summary>
    /// Sets the window level in Awake, so it is in place before open runs.
    /// </summary>
    private void Awake()
    {
        WindowLevel = 25;
    }

    /// <summary>
    /// Hides the window with its animation when another window of equal level opens, and clears the
    /// search box so no stale query remains when it comes back.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        SerchFriendInput.text = string.Empty;
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    /// <summary>
    /// Same as the equal-level case, except that the search text is kept.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        canDestroy = false;
        GetComponent<Animator>().Play(AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    /// <summary>
    /// Runs when the window is shown again after a window of equal level closes. It repeats the
    /// data requests for the current tab but leaves the tab sprites and panels alone. ChangTip
    /// can't be reused here because it returns early when the tab number has not changed.
    /// </summary>
    public override void ChangeShowEqual()
    {
        switch (CurTip)
        {
            // Each CurTip number (1 nearby, 2 friends, 3 Facebook, 4 reward) maps to its own
            // itemtype, which OnLineState and CreateFriendDataInfo read later.
            case 1:// 附近玩家
                itemtype = SocialPlayerType.RoundRandom;
                MixItems.itmClean();
                RefreshAround();
                break;
            case 2:// 游戏好友
                itemtype = SocialPlayerType.Friend;
                MixItems.itmClean();
                // When the followed set is dirty, only the ids that are not yet cached are
                // requested. Loading stays visible until friendListRefresh or RefreshGameFriend
                // hides it.
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    this.Loading.SetActive(true);
                    List<string> focusIds = SocialManager.instance.curFocusFriendsId;
                    List<long> missingIds = new List<long>();
                    for (int i = 0; i < focusIds.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(focusIds[i]))
                        {
                            missingIds.Add(HelperUtils.hlpObjectToLong(focusIds[i]));
                        }
                    }
                    Player.instance.socHandle.sevSomeUserRequest(missingIds, 2);
                }
                else {
                    // The cache is current, so the code only asks for online states, and the
                    // state-update event then draws the list through RefreshGameFriend.
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> focusFriends = SocialManager.instance.getFocusFriends();
                    List<long> stateIds = new List<long>();
                    for (int i = 0; i < focusFriends.Count; i++)
                    {
                        stateIds.Add(focusFriends[i].user.id);
                    }
                    if (stateIds != null && stateIds.Count > 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(stateIds);
                    }
                }
                break;
            case 3:// Facebook
                itemtype = SocialPlayerType.Facebook;
                MixItems.itmClean();
                List<SocialUserData> socialFriends = new List<SocialUserData>();
                // Builds the Facebook list only once the active social account reports its friend
                // data as ready; otherwise the list stays empty.
                if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
                {
                    int count = SocialManager.instance.gameIdToSocialUIDMap.Count;
                    string[] gameIds = new string[count];
                    // Copies the map keys into an array first, so the loop reads a fixed snapshot
                    // of the game ids.
                    SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(gameIds, 0);
                    for (int i = 0; i < count; ++i)
                    {
                        string gameId = gameIds[i];
                        string socialId = SocialManager.instance.gameIdToSocialUIDMap[gameId];
                        // Skips the player's own social account, which also appears in the game-id
                        // map.
                        if (socialId == SocialManager.instance.curActive.user.guid)
                            continue;

                        SocialUserData entry = new SocialUserData();
                        entry.user = SocialManager.instance.getSocialUser(gameId).user;
                        entry.onLineState = SocialManager.instance.getSocialUser(gameId).onlineState;
                        // Keeps an entry only if the social account resolves it as a friend, which
                        // fills entry.socialUser by reference.
                        if (SocialManager.instance.curActive.sfGetFriend(socialId, ref entry.socialUser))
                        {
                            socialFriends.Add(entry);
                        }
                    }
                }

                List<long> socialStateIds = new List<long>();
                if (socialFriends != null)
                {
                    for (int i = 0; i < socialFriends.Count; i++)
                    {
                        socialStateIds.Add(socialFriends[i].user.id);
                    }
                    if (socialStateIds != null && socialStateIds.Count > 0)
                    {
                        // Because itemtype is now Facebook, the reply's state-update event makes
                        // OnLineState call RefreshFaceBook.
                        Player.instance.teamHandle.sevOnLineStateRequest(socialStateIds);
                    }
                }
                break;
            case 4:// 登录领奖
                itemtype = SocialPlayerType.Reward;
                RefreshRewards();
                break;
        }
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {
        canDestroy = true;
        GetComponent<Animator>().Play(AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }

    /// <summary>   
    /// 窗口开启
    /// </summary>
    /// <param name="windowParams"></param>
    public override void open(IDictionary windowParams)
    {
        // Subscribes before base.open and before ChangTip, so replies to requests sent during
        // opening are already caught.
        Messenger.AddListener<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), friendListRefresh);
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), msgFacebooFriendUpdate);
        Messenger.AddListener<List<User>>(GameEvents.EVT_FOUCE_RANDOM_PLAYER.ToString(), playerListRefresh);
        Messenger.AddListener(GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), OnLineState);

        base.open(windowParams);

        UpdateFriendList();
        UpdataRandomUser();
        // A nonzero reviewstate in the loader config hides the Facebook button.
        if (TankLoader.instance.ptConfig.reviewstate != 0)
        {
            facebookBtnObj.SetActive(false);
        }
        UpdataFaceBook();
        // The "tip" value is cast to String, so it must be passed as a string. For example
        // {"tip":"3"} opens the Facebook tab. A missing map or key falls back to tab 2.
        if (windowParams != null &&
            null != windowParams["tip"])
        {
            // CurTip starts at 0, so the first ChangTip call with any of 1–4 passes its same-tab
            // check.
            ChangTip(HelperUtils.hlpObjectToInt((String)windowParams["tip"]));
        }
        else {
            ChangTip(2);
        }
    }

    /// <summary>
    /// 窗口关闭
    /// </summary>
    public override void close(bool playTween)
    {
        // Removes exactly the four listeners that open added, so the handlers stop firing once the
        // window is closed.
        Messenger.RemoveListener<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), friendListRefresh);
        Messenger.RemoveListener<List<User>>(GameEvents.EVT_FOUCE_RANDOM_PLAYER.ToString(), playerListRefresh);
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), msgFacebooFriendUpdate);
        Messenger.RemoveListener(GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), OnLineState);
        base.close(playTween);
    }

    //facebook信息回报
    private void msgFacebooFriendUpdate()
    {
        // The Facebook friend-init event is acted on only while the Facebook tab is showing; any
        // other tab ignores it.
        if (CurTip == 3)
        {
            fbLoadDataAndCheckOnline();
        }
    }
    //刷新fb在线信息
    void fbLoadDataAndCheckOnline()
    {
     
        // This only queries online states. The list itself is drawn by RefreshFaceBook, which runs
        // when the state reply raises the state-update event, or at once when there is nothing to query.
        SocialManager.instance.isRequestFriend();

        // Builds the same filtered friend list as RefreshFaceBook, but here only to collect the
        // user ids for the state query.
        List<SocialUserData> friendData = new List<SocialUserData>();
        if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
        {
            int length = SocialManager.instance.gameIdToSocialUIDMap.Count;
            string[] keyStr = new string[length];
            SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(keyStr, 0);
            for (int i = 0; i < length; ++i)
            {//逐个检测好友数据是否全部到达
                string gameid = keyStr[i];
                string socialid = SocialManager.instance.gameIdToSocialUIDMap[gameid];
                if (socialid == SocialManager.instance.curActive.user.guid)
                    continue;

                SocialUserData data = new SocialUserData();
                data.user = SocialManager.instance.getSocialUser(gameid).user;
                data.onLineState = SocialManager.instance.getSocialUser(gameid).onlineState;
                if (SocialManager.instance.curActive.sfGetFriend(socialid, ref data.socialUser))
                {
                    friendData.Add(data);
                }
            }
        }

        List<long> onLineStateQuery = new List<long>();
        if (friendData != null)
        {
            for (int i = 0; i < friendData.Count; i++)
            {
                onLineStateQuery.Add(friendData[i].user.id);
            }
            if (onLineStateQuery != null && onLineStateQuery.Count > 0)
            {
                Player.instance.teamHandle.sevOnLineStateRequest(onLineStateQuery);
            }
            else {
                // With no Facebook friends to query, no state reply will come, so the empty list
                // is drawn at once instead of waiting.
                RefreshFaceBook();
            }

        }

        // A normalized vertical position of 1 puts the ScrollRect at its top.
        mixScroll.verticalNormalizedPosition = 1;
    }
    /// <summary>
    /// Rebuilds ItemDatas from SocialManager's current data. It is also called when friend data is
    /// not ready, and in that case it draws the cleared, empty list.
    /// </summary>
    private void RefreshFaceBook()
    {
        ItemDatas.Clear();

        //在线状态判断
        List<SocialUserData> friendData = new List<SocialUserData>();
        if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
        {
            int length = SocialManager.instance.gameIdToSocialUIDMap.Count;
            string[] keyStr = new string[length];
            SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(keyStr, 0);
            for (int i = 0; i < length; ++i)
            {//逐个检测好友数据是否全部到达
                string gameid = keyStr[i];
                string socialid = SocialManager.instance.gameIdToSocialUIDMap[gameid];
                if (socialid == SocialManager.instance.curActive.user.guid)
                    continue;

                //检查是否安装游戏，没有安装游戏的直接过滤
                SocialManager.SocialUserInfo friend = SocialManager.instance.getSocialUser(gameid);
                SocialUserData curdata = new SocialUserData();
                curdata.user = friend.user;
                curdata.onLineState = friend.onlineState;
                if (SocialManager.instance.curActive.sfGetFriend(socialid, ref curdata.socialUser))
                {
                    friendData.Add(curdata);
                }
            }

            // Orders by ascending online-state value, then by descending fight. For example, two
            // friends with the same state and fights of 500 and 300 come out in that order.
            friendData.Sort((SocialUserData left, SocialUserData right) => {
                if (left.onLineState < right.onLineState)
                {
                    return -1;
                }
                else if (left.onLineState > right.onLineState)
                {
                    return 1;
                }
                else
                {
                    if (left.user.fight > right.user.fight)
                    {
                        return -1;
                    }
                    else if (left.user.fight < right.user.fight)
                    {
                        return 1;
                    }
                    else {
                        return 0;
                    }
                }
            });

            for(int i = 0;i < friendData.Count; i++){
                // Facebook rows carry the picture URL and the social guid as the account id, and
                // pass isNeedBtn false so they get no follow button.
                ItemDatas.Add(CreateFriendDataInfo(friendData[i].socialUser.pictureUrl, friendData[i].socialUser.guid, friendData[i].user.country,
                                friendData[i].user.nickname, friendData[i].user.termlv, friendData[i].user.militaryrank, friendData[i].user.fight,
                                friendData[i].user.id, friendData[i].user.lv, false, friendData[i].onLineState));
            }

            MixItems.toBottomCallback = null;
        }
        MixItems.itpRefreshItem(ItemDatas, "Prefab/UI/Panel/FriendPlayerItem");
        // The invite button is shown if either the social login reward has been claimed or the
        // social login is active.
        if (SocialManager.instance.isGetSocialLoginReward || SocialManager.instance.isLogin())
        {
            InviteBtn.SetActive(true);
        }
        else {
            InviteBtn.SetActive(false);
        }
    }
    private void UpdataFaceBook()
    {
    }

    /// <summary>
    /// 好友在线状态改变
    /// </summary>
    public void OnLineState()
    {
        // Only the Facebook and friend tabs react to state updates. The nearby and reward tabs
        // ignore them.
        switch (itemtype)
        {
            case SocialPlayerType.Facebook:
                RefreshFaceBook();
                break;
            case SocialPlayerType.Friend:
                RefreshGameFriend(isRequest);
                break;
        }
    }

    /// <summary>
    /// Builds the friend list from getFocusFriends in the same state-then-fight order as the
    /// Facebook list. Each row gets a follow button and a null account id. Afterwards it writes the
    /// count-against-limit label.
    /// </summary>
    private void RefreshGameFriend(bool isRequest)
    {
        Loading.SetActive(false);
        int friendCount = 0;

        List<FriendDataInfo> friendItems = new List<FriendDataInfo>();
        //在线状态判断
        List<SocialManager.SocialUserInfo> friends = SocialManager.instance.getFocusFriends();
        // Sorts by ascending online-state value; ties are broken by higher fight first.
        friends.Sort((SocialManager.SocialUserInfo left, SocialManager.SocialUserInfo right) =>{
            if (left.onlineState < right.onlineState)
            {
                return -1;
            }
            else if (left.onlineState > right.onlineState)
            {
                return 1;
            }
            else
            {
                if (left.user.fight > right.user.fight)
                {
                    return -1;
                }
                else if (left.user.fight < right.user.fight)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        });
        int friendListCount = friends.Count;
        for(int i = 0;i < friendListCount;i++){
            SocialManager.SocialUserInfo friend = friends[i];

            friendItems.Add(CreateFriendDataInfo(friend.user.photo, null, friend.user.country,
                friend.user.nickname, friend.user.termlv, friend.user.militaryrank, friend.user.fight,
                friend.user.id, friend.user.lv, true, friend.onlineState));
        }
        // Passes isRequest through, so the panel knows whether this draw followed a profile fetch.
        MixItems.itpRefreshItem(friendItems, "Prefab/UI/Panel/FriendPlayerItem", null, -1, false, isRequest);
        friendCount = friendListCount;
        // The friend limit comes from the "game.friend.limit" config entry. For example, with 12
        // friends and a limit of 50, the localized format receives 12 and 50.
        int friendLimitCount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("game.friend.limit").configValue);
        FriendLimitCountDes.text = String.Format(Localization.Get("ui_friend_limitcountdes"), friendCount, friendLimitCount);
    }

    /// <summary>
    /// Hides Loading even when the reply belongs to another tab, and then ignores that reply, so a
    /// late answer can't redraw the wrong list.
    /// </summary>
    private void friendListRefresh(SocialPlayerType requestItemType)
    {
        Loading.SetActive(false);
        if (itemtype != requestItemType)
            return;
        switch (requestItemType)
        {
            case SocialPlayerType.Friend:
                //在线状态判断
                List<SocialManager.SocialUserInfo> friends = SocialManager.instance.getFocusFriends();
                List<long> onLineStateQuery = new List<long>();
                for (int i = 0; i < friends.Count; i++)
                {
                    onLineStateQuery.Add(friends[i].user.id);
                }
                // With no followed friends, OnLineState is called directly to draw the empty list,
                // because no state reply would ever arrive.
                if (onLineStateQuery != null && onLineStateQuery.Count > 0)
                {
                    Player.instance.teamHandle.sevOnLineStateRequest(onLineStateQuery);
                }
                else {
                    OnLineState();
                }
                break;
        }
    }

    private void UpdateFriendList()
    {

    }


    /// <summary>
    /// 接收附近玩家数据后，通知
    /// </summary>
    private void RefreshAround()
    {
        // Every nearby player is marked SOS_ONLINE and given a follow button; no online-state
        // query is made for this tab.
        ItemDatas.Clear();

        for (int i = 0; i < arounddata.Count; i++)
        {   
            User user = arounddata[i];
            ItemDatas.Add(CreateFriendDataInfo(user.photo, null, user.country,
            user.nickname, user.termlv, user.militaryrank, user.fight,
            user.id, user.lv, true, SocialManager.SocialOnlineState.SOS_ONLINE));
        }
        MixItems.toBottomCallback = null;
        MixItems.itpRefreshItem(ItemDatas, "Prefab/UI/Panel/FriendPlayerItem");
    }
    /// <summary>
    /// 附近玩家列表
    /// </summary>
    /// <param name="plData"></param>
    private void playerListRefresh(List<User> plData = null)
    {
        // A null list is stored as an empty one. The list is redrawn only if the nearby tab is
        // showing; otherwise it is kept for the next RefreshAround.
        arounddata = plData ?? new List<User>();
        if (CurTip == 1)
        {
            RefreshAround();
        }
    }
    void UpdataRandomUser()
    {
        // An empty string is sent as the request argument; the reply arrives through
        // playerListRefresh.
        Player.instance.teamHandle.sevRandomUserRequest(String.Empty);//自由匹配
    }

    void RefreshRewards()
    {
    }
    #endregion

    #region UI_Private
    /// <summary>
    /// Turns termLv into a score id with scoreIdGet and looks up its ScoreInfo for the rank icon
    /// and localized rank name. ItemType is copied from the current itemtype, so the tab must be
    /// set before rows are built.
    /// </summary>
    private FriendDataInfo CreateFriendDataInfo(string userhead, string accountid, string country, string nickname, int termLv, long militaryrank, int fight,
                                                    long userid, int lv, bool isNeedBtn, SocialManager.SocialOnlineState onlinestate)
    {
        FriendDataInfo DataInfo = new FriendDataInfo();
        string score = HelperUtils.scoreIdGet(termLv);
        ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(score);
        DataInfo.UserHeadUrl = userhead;
        DataInfo.AccountId = accountid;
        DataInfo.Country = country;
        DataInfo.NickName = nickname;
        DataInfo.RankIcon = scoreInfo.scoreIcon;
        DataInfo.RankName = Localization.Get(scoreInfo.scoreName);
        DataInfo.militaryrank = militaryrank;
        DataInfo.UserAttack = fight;
        DataInfo.UserId = userid;
        DataInfo.UserLv = lv;
        DataInfo.isNeedButton = isNeedBtn;
        DataInfo.ItemType = this.itemtype;
        DataInfo.onlinestate = onlinestate;
        return DataInfo;
    }

    /// <summary>
    /// 改变显示标签
    /// </summary>
    /// <param name="curTip"></param>
    public void ChangTip(int curTip)
    {
        // Choosing the tab already shown does nothing, so a repeated click sends no new request.
        if (curTip == CurTip)
        {
            return;
        }
        SerchFriendInput.text = string.Empty;
        CurTip = curTip;
        switch (curTip)
        {
            // Tab numbers do not match the Tip and Panel numbering. Tab 1 (nearby) lights Tip3 and
            // Panel3, and tab 3 (Facebook) lights Tip1 and Panel1. Fg marks the active tab and Bg
            // the others.
            case 1:// 附近玩家
                Tip1.sprite = Bg;
                Tip2.sprite = Bg;
                Tip3.sprite = Fg;
                Tip4.sprite = Bg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.black;
                Tip4Text.color = Color.white;
                Panel1Obj.SetActive(false);
                Panel2Obj.SetActive(false);
                Panel3Obj.SetActive(true);
                Panel4Obj.SetActive(false);

                // itemtype is set before RefreshAround so that CreateFriendDataInfo stamps the
                // rows as RoundRandom.
                itemtype = SocialPlayerType.RoundRandom;

                MixItems.gameObject.SetActive(true);
                MixItems.itmClean();
                RewardsItems.gameObject.SetActive(false);
                RefreshAround();
                this.mixScroll.verticalNormalizedPosition = 1;
                break;
            case 2:// 游戏好友

                Tip1.sprite = Bg;
                Tip2.sprite = Fg;
                Tip3.sprite = Bg;
                Tip4.sprite = Bg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.black;
                Tip3Text.color = Color.white;
                Tip4Text.color = Color.white;
                Panel1Obj.SetActive(false);
                Panel2Obj.SetActive(true);
                Panel3Obj.SetActive(false);
                Panel4Obj.SetActive(false);
                itemtype = SocialPlayerType.Friend;
                MixItems.gameObject.SetActive(true);
                MixItems.itmClean();
                RewardsItems.gameObject.SetActive(false);

                // Follows the same fetch-or-query branch as ChangeShowEqual, so the list is drawn
                // by the event handlers and not here.
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    this.Loading.SetActive(true);
                    List<string> focusFriends = SocialManager.instance.curFocusFriendsId;
                    List<long> query = new List<long>();
                    for (int i = 0; i < focusFriends.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(focusFriends[i]))
                        {
                            query.Add(HelperUtils.hlpObjectToLong(focusFriends[i]));
                        }
                    }
                    Player.instance.socHandle.sevSomeUserRequest(query, 2);
                }
                else {
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> friends = SocialManager.instance.getFocusFriends();
                    List<long> onLineStateQuery = new List<long>();
                    for (int i = 0; i < friends.Count; i++)
                    {
                        onLineStateQuery.Add(friends[i].user.id);
                    }
                    if (onLineStateQuery != null && onLineStateQuery.Count > 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(onLineStateQuery); 
                    }
                }
               
                this.mixScroll.verticalNormalizedPosition = 1;
                
                break;
            case 3:// Facebook
                Tip1.sprite = Fg;
                Tip2.sprite = Bg;
                Tip3.sprite = Bg;
                Tip4.sprite = Bg;
                Tip1Text.color = Color.black;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.white;
                Tip4Text.color = Color.white;
                Panel1Obj.SetActive(true);
                Panel2Obj.SetActive(false);
                Panel3Obj.SetActive(false);
                Panel4Obj.SetActive(false);

                itemtype = SocialPlayerType.Facebook;
                MixItems.gameObject.SetActive(true);
                MixItems.itmClean();
                RewardsItems.gameObject.SetActive(false);

                // The Facebook list is drawn either from the state reply or at once when there is
                // nothing to query.
                fbLoadDataAndCheckOnline();
                break;
            case 4:// 登录领奖
                Tip1.sprite = Bg;
                Tip2.sprite = Bg;
                Tip3.sprite = Bg;
                Tip4.sprite = Fg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.white;
                Tip4Text.color = Color.black;
                Panel1Obj.SetActive(false);
                Panel2Obj.SetActive(false);
                Panel3Obj.SetActive(false);
                Panel4Obj.SetActive(true);

                itemtype = SocialPlayerType.Reward;
                // The reward tab is the only one that hides MixItems and shows RewardsItems
                // instead.
                MixItems.gameObject.SetActive(false);
                MixItems.itmClean();
                RewardsItems.gameObject.SetActive(true);
                RefreshRewards();
                break;

        }
    }

    public void SerchUser()
    {
        HelperUtils.hlpPlyButtonSound();
        // Sends a watch request only for non-empty input, and converts the typed text with
        // hlpObjectToLong.
        if (!string.IsNullOrEmpty(SerchFriendInput.text))
        {
            Player.instance.socHandle.sevWatchUserRequest(HelperUtils.hlpObjectToLong(SerchFriendInput.text),String.Empty,true);
        }
    }

    public void RefreshAroundButton()
    {
        HelperUtils.hlpPlyButtonSound();
        UpdataRandomUser();//自由匹配
    }

    public void PlyButtonSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }

    public void ClickTipSound() {

        HelperUtils.playUISound("ui_table");

    }

    public void ReturnBtn(){
        HelperUtils.hlpPlyCloseBtnSound();

        // Closes this window through UIManager by its windowName, which leads to close and its
        // listener removal.
        UIManager.UIMCloseWindow(windowName);

    }

    public void InviteBtnMethod()
    {
        // Invites are sent only when SDKLoader has an active SDK; otherwise the click does
        // nothing.
        if (SDKLoader.instance.curActive != null)
        {
			SDKLoader.instance.curActive.sdkGetFBInvitableFriends(Localization.Get("ui_invite_friend_msg"));
        }
    }

    #endregion
}
