/*
 * Runs a three-tab social window: tab 1 lists players linked through
 * SocialManager.gameIdToSocialUIDMap whom the active social session returns as friends, tab 2
 * lists followed in-game friends, and tab 3 lists incoming friend applications beside a list of
 * random recommended players. A tab switch (ChangTip) or a return to the window (ChangeShowEqual)
 * sets itemtype and clears that tab's item panel. If SocialManager marks the list dirty, it then
 * requests the missing user records; otherwise it requests online states for the cached users.
 * Replies arrive as Messenger events registered in open and removed in close: friendListRefresh
 * repeats the dirty check, OnLineState rebuilds the panel chosen by itemtype, and
 * playerListRefresh stores the recommended players. Every row is built by CreateFriendDataInfo,
 * which copies the current itemtype into it, so itemtype must be set before rows are made.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.yd.server.app.crazytank.protocol;
using UnityEngine;
using UnityEngine.UI;

public class FriendWindow : Window
{
    /// <summary>
    /// Set to false when another window covers this one and back to true when it is shown again; no
    /// method in this class reads it.
    /// </summary>
    private bool canDestroy = true;
    private List<User> gamefrienddata = new List<User>();
    /// <summary>
    /// Latest recommended-player list, replaced whenever playerListRefresh runs and filtered by
    /// RefreshAround before display.
    /// </summary>
    private List<User> arounddata = new List<User>();
    private List<SocialUserData> rewarddata = new List<SocialUserData>();
    private SocialUserData[] facebookdata;
    /// <summary>
    /// Row buffer shared by RefreshFaceBook and RefreshAround; each of them clears it before
    /// filling it, so its contents belong to whichever of the two ran last.
    /// </summary>
    private List<FriendDataInfo> ItemDatas = new List<FriendDataInfo>();
    public ItemPanel FaceBookItems;
    public ItemPanel FriendItems;
    public ItemPanel AddItems;
    public ItemPanel ecommendItems;
    private int curpage = 1;
    public ScrollRect FaceBookScroll;
    public ScrollRect FriendScroll;
    public ScrollRect AddScroll;
    public ScrollRect EcommendScroll;
    private int _totalPape = 1;
    public InputField SerchFriendInput;
    public GameObject FacebookLoginPart;
    public Text FacebookDesCount;
    public GameObject FacebookUnLoginPart;
    public ItemPanel FacebookRewardItems;
    public Image Tip1;
    public Image Tip2;
    public Image Tip3;
    public Text Tip1Text;
    public Text Tip2Text;
    public Text Tip3Text;
    public Sprite Bg;
    public Sprite Fg;

    public GameObject Panel1Obj;
    public GameObject Panel2Obj;
    public GameObject Panel3Obj;

    public Text FriendLimitCountDes;
    public Text FriendSendRewardLimitCountDes;
    public Text FriendacceptCountDes;

    /// <summary>
    /// Tab whose data the window currently expects: friendListRefresh ignores events for any other
    /// type, OnLineState uses it to pick the panel to rebuild, and CreateFriendDataInfo stamps it
    /// on every row.
    /// </summary>
    private SocialPlayerType itemtype;

    /// <summary>
    /// The three limits stay 0 until open reads them from config, so the count labels and the
    /// AcceptAll and SendRewardAll checks depend on open having run.
    /// </summary>
    private int maxfriendcount = 0;
    private int maxacceptfriendcount = 0;
    private int maxfriendsendrewardcount = 0;

    public GameObject InviteBtn;
    public GameObject Loading;

    /// <summary>
    /// True while a user-record request for the dirty followed list is pending; OnLineState
    /// forwards it as the last argument of FriendItems.itpRefreshItem.
    /// </summary>
    private bool isRequest = false;
    /// <summary>
    /// Same role as isRequest, but for the application list and AddItems.
    /// </summary>
    private bool isacceptrequest = false;
    /// <summary>
    /// Selected tab, 1 to 3; it starts at 0, so the first ChangTip call always passes its same-tab
    /// check.
    /// </summary>
    private int CurTip;

    void Awake()
    {
        // Fixed level this window reports to the window manager.
        this.WindowLevel = 25;
    }

    /// <summary>
    /// Another window of equal level is opening on top: the search text is cleared, the hide
    /// animation plays and canDestroy is lowered.
    /// </summary>
    public override void ChangeOpenOtherEqual(GameObject WillOpenObj = null)
    {
        SerchFriendInput.text = string.Empty;
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    /// <summary>
    /// Same as ChangeOpenOtherEqual except that the search text is kept.
    /// </summary>
    public override void ChangeOpenOtherHigh(GameObject WillOpenObj = null)
    {
        this.canDestroy = false;
        this.GetComponent<Animator>().Play(this.AnimatNameHid);
    }

    public override void NochangeOpenOther(GameObject WillOpenObj = null)
    {
    }

    /// <summary>
    /// Re-runs the load for CurTip when the window comes back into view, without touching tab
    /// sprites, panels, count labels or scroll positions.
    /// </summary>
    public override void ChangeShowEqual()
    {

        switch (CurTip)
        {
            case 1:
                this.itemtype = SocialPlayerType.Facebook;
                this.FaceBookItems.itmClean();
                List<SocialUserData> fbinfo = new List<SocialUserData>();
                // Facebook rows can only be built once the active social session reports its
                // friend data ready; otherwise fbinfo stays empty and no state request is sent.
                if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
                {
                    int t = SocialManager.instance.gameIdToSocialUIDMap.Count;
                    // Keys are copied into an array first so the map can then be walked by index.
                    string[] Keys = new string[t];
                    SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(Keys, 0);
                    for (int i = 0; i < t; i++)
                    {
                        string gameId = Keys[i];
                        string suid = SocialManager.instance.gameIdToSocialUIDMap[gameId];
                        // Skips the entry whose social UID is the logged-in user's own.
                        if (suid == SocialManager.instance.curActive.user.guid)
                        {
                            continue;
                        }
                        SocialUserData fbfrienddata = new SocialUserData();

                        fbfrienddata.user = SocialManager.instance.getSocialUser(gameId).user;

                        fbfrienddata.onLineState = SocialManager.instance.getSocialUser(gameId).onlineState;

                        // A record is kept only when sfGetFriend fills socialUser for that UID;
                        // otherwise the record is dropped.
                        if (SocialManager.instance.curActive.sfGetFriend(suid, ref fbfrienddata.socialUser))
                        {
                            fbinfo.Add(fbfrienddata);
                        }
                    }
                }
                // Only the game ids are sent; the rows are drawn later, when OnLineState runs on
                // the state-update event.
                List<long> onlinefbid = new List<long>();
                if (fbinfo != null)
                {
                    for (int i = 0; i < fbinfo.Count; i++)
                    {
                        onlinefbid.Add(fbinfo[i].user.id);
                    }
                    if (onlinefbid != null && onlinefbid.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(onlinefbid);
                    }
                }
                break;
            case 2:
                this.itemtype = SocialPlayerType.Friend;
                this.FriendItems.itmClean();
                // When dirty, only ids missing from the friend cache are requested, converted from
                // string to long; the second argument is 2 for the followed list and 3 for
                // applications everywhere in this class.
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    Loading.SetActive(true);

                    List<string> c = SocialManager.instance.curFocusFriendsId;
                    List<long> d = new List<long>();
                    for (int i = 0; i < c.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    // Loading stays visible until friendListRefresh or one of the Refresh methods
                    // hides it.
                    Player.instance.socHandle.sevSomeUserRequest(d, 2);
                }
                else
                {
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> friend = SocialManager.instance.getFocusFriends();
                    List<long> friendssegame = new List<long>();
                    for (int i = 0; i < friend.Count; i++)
                    {
                        friendssegame.Add(friend[i].user.id);
                    }

                    if (friendssegame != null && friendssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(friendssegame);
                    }
                }
                break;
            case 3:
                this.itemtype = SocialPlayerType.Accept;
                this.AddItems.itmClean();
                if (SocialManager.instance.isAcceptFriendsDirty)
                {
                    isacceptrequest = true;
                    Loading.SetActive(true);

                    List<long> d = new List<long>();
                    List<string> c = SocialManager.instance.curAccetpFriendsId;
                    for (int i = 0; i < c.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    Player.instance.socHandle.sevSomeUserRequest(d, 3);
                }
                else
                {
                    isacceptrequest = false;
                    List<SocialManager.SocialUserInfo> accept = SocialManager.instance.getAcceptFriends();
                    List<long> acceptssegame = new List<long>();
                    for (int i = 0; i < accept.Count; i++)
                    {
                        acceptssegame.Add(accept[i].user.id);
                    }
                    if (acceptssegame != null && acceptssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(acceptssegame);
                    }
                }
                // The recommended list is requested every time tab 3 is shown again, whether or
                // not the applications were dirty.
                UpdataRandomUser();
                break;
            default:
                break;
        }
        // Marks the window as shown and plays the enter animation after the tab data has been
        // requested.
        this.canDestroy = true;
        this.GetComponent<Animator>().Play(this.AnimatNameIn);
    }

    public override void ChangeShowHigh()
    {

        this.canDestroy = true;
        this.GetComponent<Animator>().Play(this.AnimatNameIn);
    }

    public override void noChangeShow()
    {
    }

    public override void open(IDictionary windowParams = null)
    {
        // Each AddListener here has a matching RemoveListener in close; adding a handler without
        // removing it would keep it subscribed after the window closes.
        Messenger.AddListener<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), this.friendListRefresh);
        Messenger.AddListener(GameEvents.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), this.msgFacebooFriendUpdate);
        Messenger.AddListener<List<User>>(GameEvents.EVT_FOUCE_RANDOM_PLAYER.ToString(), this.playerListRefresh);
        Messenger.AddListener(GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), this.OnLineState);
        Messenger.AddListener(GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE.ToString(), this.SendRewardUpdate);
        base.open(windowParams);

        // Config values are parsed to int with HelperUtils.hlpObjectToInt: friend limit,
        // pending-application limit and daily gift-send limit.
        this.maxfriendcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("game.friend.limit").configValue);
        this.maxacceptfriendcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("relation.apply.limit").configValue);
        this.maxfriendsendrewardcount = HelperUtils.hlpObjectToInt(DataAccessor.instance.configGetData().GetConfigInfo("friend.gift.send.limit").configValue);

        this.UpdateFriendList();

        // Any non-zero review state hides the Facebook tab button; the Facebook list code below
        // still runs.
        if (TankLoader.instance.ptConfig.reviewstate != 0)
        {
            facebookBtnObj.SetActive(false);
        }
        this.UpdataFaceBook();
        // A "tip" entry in windowParams chooses the starting tab; without one the window opens on
        // tab 2, the followed friends.
        if (windowParams != null && windowParams["tip"] != null)
        {
            
            this.ChangTip(HelperUtils.hlpObjectToInt(windowParams["tip"]));
        }
        else
        {
            this.ChangTip(2);
        }

    }

    public override void close(bool playTween = true)
    {
        // Unsubscribes the same five handlers open registered, before the base close runs.
        Messenger.RemoveListener<SocialPlayerType>(GameEvents.EVT_FRIEND_LIST.ToString(), this.friendListRefresh);
        Messenger.RemoveListener<List<User>>(GameEvents.EVT_FOUCE_RANDOM_PLAYER.ToString(), this.playerListRefresh);
        Messenger.RemoveListener(GameEvents.EVT_SOCIAL_FB_FRIEND_INIT.ToString(), this.msgFacebooFriendUpdate);
        Messenger.RemoveListener(GameEvents.EVT_FOUCE_PLAYER_STATE_UPDATE.ToString(), this.OnLineState);
        Messenger.RemoveListener(GameEvents.EVT_FRIEND_SENDREWARD_LIST_UPDATE.ToString(), this.SendRewardUpdate);
        base.close(playTween);
    }

    /// <summary>
    /// Facebook friend data can arrive while another tab is showing; it is only acted on when tab 1
    /// is current.
    /// </summary>
    private void msgFacebooFriendUpdate()
    {
        if (CurTip == 1)
        {
            fbLoadDataAndCheckOnline();
        }
    }

    /// <summary>
    /// Builds the same linked-friend set as RefreshFaceBook, but only to collect ids for an
    /// online-state request.
    /// </summary>
    private void fbLoadDataAndCheckOnline()
    {
        SocialManager.instance.isRequestFriend();
        List<SocialUserData> fbinfo = new List<SocialUserData>();
        if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
        {
            int t = SocialManager.instance.gameIdToSocialUIDMap.Count;
            string[] Keys = new string[t];
            SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(Keys, 0);
            for (int i = 0; i < t; i++)
            {
                string gameId = Keys[i];
                string suid = SocialManager.instance.gameIdToSocialUIDMap[gameId];
                if (suid == SocialManager.instance.curActive.user.guid)
                {
                    continue;
                }
                SocialUserData fbfrienddata = new SocialUserData();

                fbfrienddata.user = SocialManager.instance.getSocialUser(gameId).user;

                fbfrienddata.onLineState = SocialManager.instance.getSocialUser(gameId).onlineState;

                if (SocialManager.instance.curActive.sfGetFriend(suid, ref fbfrienddata.socialUser))
                {
                    fbinfo.Add(fbfrienddata);
                }
            }
        }
        List<long> onlinefbid = new List<long>();
        if (fbinfo != null)
        {
            for (int i = 0; i < fbinfo.Count; i++)
            {
                onlinefbid.Add(fbinfo[i].user.id);
            }
            // With at least one friend the panel waits for the state reply; with none, no reply is
            // coming, so the panel is drawn straight away.
            if (onlinefbid != null && onlinefbid.Count != 0)
            {
                Player.instance.teamHandle.sevOnLineStateRequest(onlinefbid);
            }
            else
            {
                RefreshFaceBook();
            }
        }
        else
        {
            RefreshFaceBook();
        }
        // Sets the vertical normalized position to 1, which is the top of a Unity ScrollRect.
        FaceBookScroll.verticalNormalizedPosition = 1f;
    }

    /// <summary>
    /// Shows one of two panels. If the user is logged in to the social service or has already taken
    /// the login reward, it shows the sorted friend list with an invite button. Otherwise it shows
    /// the invite reward preview.
    /// </summary>
    private void RefreshFaceBook()
    {
        this.ItemDatas.Clear();
        if (SocialManager.instance.isGetSocialLoginReward || SocialManager.instance.isLogin())
        {
            InviteBtn.SetActive(true);
            FacebookLoginPart.SetActive(true);
            FacebookUnLoginPart.SetActive(false);
            List<SocialUserData> fbinfo = new List<SocialUserData>();
            if (SocialManager.instance.curActive != null && SocialManager.instance.curActive.isFriendDataReady)
            {
                int t = SocialManager.instance.gameIdToSocialUIDMap.Count;
                string[] Keys = new string[t];
                SocialManager.instance.gameIdToSocialUIDMap.Keys.CopyTo(Keys, 0);
                for (int i = 0; i < t; i++)
                {
                    string gameId = Keys[i];
                    string suid = SocialManager.instance.gameIdToSocialUIDMap[gameId];
                    if (suid == SocialManager.instance.curActive.user.guid)
                    {
                        continue;
                    }
                    SocialManager.SocialUserInfo userinfo = SocialManager.instance.getSocialUser(gameId);
                    SocialUserData fbfrienddata = new SocialUserData();
                    fbfrienddata.user = userinfo.user;
                    fbfrienddata.onLineState = userinfo.onlineState;
                    if (SocialManager.instance.curActive.sfGetFriend(suid, ref fbfrienddata.socialUser))
                    {
                        fbinfo.Add(fbfrienddata);
                    }
                }

                // Primary key: lower onLineState value first. For example, two friends in the same
                // state with fight 900 and 1200 are ordered 1200 then 900. List.Sort is not
                // stable, so fully equal entries may swap.
                fbinfo.Sort((SocialUserData left, SocialUserData right) =>
                {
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
                        #region 按战力排序
                        if (left.user.fight > right.user.fight)
                        {
                            return -1;
                        }
                        else if (left.user.fight < right.user.fight)
                        {
                            return 1;
                        }

                        #endregion
                        return 0;
                    }
                }
                );

                for (int i = 0; i < fbinfo.Count; i++)
                {
                    // The social picture URL and guid fill the head and account id fields;
                    // isNeedBtn is false here, while tabs 2 and 3 pass true.
                    this.ItemDatas.Add(CreateFriendDataInfo(fbinfo[i].socialUser.pictureUrl,fbinfo[i].socialUser.guid,fbinfo[i].user.country, fbinfo[i].user.nickname, fbinfo[i].user.termlv, fbinfo[i].user.militaryrank, fbinfo[i].user.fight, fbinfo[i].user.id, fbinfo[i].user.lv, false, fbinfo[i].onLineState));
                }
                // Clears any scroll-to-bottom callback before the panel is rebuilt.
                FaceBookItems.toBottomCallback = null;
            }
            // Runs even when friend data is not ready, so the panel is cleared and the count label
            // shows 0.
            this.FaceBookItems.itpRefreshItem(ItemDatas, "Prefab/UI/Panel/FriendNewItem");
            FacebookDesCount.text = string.Format(Localization.Get("ui_friend_facebook_count"), ItemDatas.Count);
        }
        else
        {
            FacebookDesCount.text = null;
            FacebookLoginPart.SetActive(false);
            FacebookUnLoginPart.SetActive(true);
            // One preview entry per reward key, using only the first RewardBaseData in each key's
            // list; order follows the dictionary's key enumeration.
            List<KeyValuePair<int, RewardBaseData>> kvpList = new List<KeyValuePair<int, RewardBaseData>>();
            Dictionary<int, List<RewardBaseData>> rewardmap = HelperUtils.GetFriendFacebookInviteMap();
            int[] keys = new int[rewardmap.Count];
            rewardmap.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                kvpList.Add(new KeyValuePair<int, RewardBaseData>(keys[i],rewardmap[keys[i]][0]));
            }
            FacebookRewardItems.itpRefreshItem(kvpList, "Prefab/UI/Panel/FaceBookFriendRewardItem");
        }
    }

    private void UpdataFaceBook()
    {
    }

    /// <summary>
    /// Handler for EVT_FOUCE_PLAYER_STATE_UPDATE and also called directly when a list is empty;
    /// with no matching itemtype nothing happens.
    /// </summary>
    public void OnLineState()
    {
        switch (itemtype)
        {
            case SocialPlayerType.Facebook:
                RefreshFaceBook();
                break;
            case SocialPlayerType.Friend:
                RefreshGameFriend(this.isRequest);
                break;
            case SocialPlayerType.Accept:
                RefreshAcceptFriend(this.isacceptrequest);
                break;

        }
    }

    /// <summary>
    /// Hides Loading, sorts the cached followed friends in place by online state, then by higher
    /// fight first, and redraws FriendItems.
    /// </summary>
    private void RefreshGameFriend(bool isRequest)
    {
        Loading.SetActive(false);
        List<FriendDataInfo> datas = new List<FriendDataInfo>();
        List<SocialManager.SocialUserInfo> friend = SocialManager.instance.getFocusFriends();
        friend.Sort((SocialManager.SocialUserInfo left, SocialManager.SocialUserInfo right) =>
        {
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
                #region 按战力排序
                if (left.user.fight > right.user.fight)
                {
                    return -1;
                }
                else if (left.user.fight < right.user.fight)
                {
                    return 1;
                }
                #endregion
                return 0;
            }
        }
       );
        int fcount = friend.Count;
        for (int i = 0; i < fcount; i++)
        {
            SocialManager.SocialUserInfo friendinfo = friend[i];
            // In-game friends use the user photo as head and no account id.
            datas.Add(CreateFriendDataInfo(friendinfo.user.photo, null, friendinfo.user.country, friendinfo.user.nickname, friendinfo.user.termlv, friendinfo.user.militaryrank, friendinfo.user.fight, friendinfo.user.id, friendinfo.user.lv, true, friendinfo.onlineState));
        }
        // The pending-request flag is passed through as the last argument so the panel knows a
        // record request is still outstanding.
        this.FriendItems.itpRefreshItem(datas, "Prefab/UI/Panel/FriendNewItem", null, -1, false, isRequest);

    }

    /// <summary>
    /// Same build as RefreshGameFriend, but from the application list into AddItems with the
    /// FriendAcceptItem prefab.
    /// </summary>
    private void RefreshAcceptFriend(bool acceptrequest)
    {
        Loading.SetActive(false);
        List<FriendDataInfo> datas = new List<FriendDataInfo>();
        List<SocialManager.SocialUserInfo> friend = SocialManager.instance.getAcceptFriends();
        friend.Sort((SocialManager.SocialUserInfo left, SocialManager.SocialUserInfo right) =>
        {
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
                #region 按战力排序
                if (left.user.fight > right.user.fight)
                {
                    return -1;
                }
                else if (left.user.fight < right.user.fight)
                {
                    return 1;
                }
                #endregion
                return 0;
            }
        }
       );
        int fcount = friend.Count;

        for (int i = 0; i < fcount; i++)
        {
            SocialManager.SocialUserInfo friendinfo = friend[i];
            datas.Add(CreateFriendDataInfo(friendinfo.user.photo, null, friendinfo.user.country, friendinfo.user.nickname, friendinfo.user.termlv, friendinfo.user.militaryrank, friendinfo.user.fight, friendinfo.user.id, friendinfo.user.lv, true, friendinfo.onlineState));
        }
        this.AddItems.itpRefreshItem(datas, "Prefab/UI/Panel/FriendAcceptItem",null, -1, false, acceptrequest);
    }

    /// <summary>
    /// Loading is hidden first, even for an event about another tab, so a stale spinner never stays
    /// up after any list reply.
    /// </summary>
    private void friendListRefresh(SocialPlayerType requestItemType)
    {
        Loading.SetActive(false);
        if (itemtype != requestItemType)
        {
            return;
        }

        switch (requestItemType)
        {
            case SocialPlayerType.Friend:
                // If the list is still dirty after the reply, the missing records are requested
                // again and Loading is shown again.
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    Loading.SetActive(true);
                    List<string> c = SocialManager.instance.curFocusFriendsId;
                    List<long> d = new List<long>();
                    for(int i=0;i<c.Count;i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    Player.instance.socHandle.sevSomeUserRequest(d, 2);

                }
                else
                {
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> friend = SocialManager.instance.getFocusFriends();
                    List<long> friendssegame = new List<long>();
                    for (int i = 0; i < friend.Count; i++)
                    {
                        friendssegame.Add(friend[i].user.id);
                    }
                    // The label receives the friend count and the limit, for example 12 friends
                    // with a limit of 50 give {0}=12 and {1}=50.
                    FriendLimitCountDes.text = string.Format(Localization.Get("ui_friend_limitcountdes"), friendssegame.Count, maxfriendcount);
                    SendRewardUpdate();
                    if (friendssegame != null && friendssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(friendssegame);
                    }
                    else
                    {
                        // With no followed friends no state reply will arrive, so the empty panel
                        // is drawn directly.
                        OnLineState();
                    }
                }
                break;
            case SocialPlayerType.Accept:
                if (SocialManager.instance.isAcceptFriendsDirty)
                {
                    isacceptrequest = true;

                    Loading.SetActive(true);
                    List<long> d = new List<long>();
                    List<string> c = SocialManager.instance.curAccetpFriendsId;
                    for (int i = 0; i < c.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    Player.instance.socHandle.sevSomeUserRequest(d, 3);

                }
                else
                {
                    isacceptrequest = false;

                    List<SocialManager.SocialUserInfo> accept = SocialManager.instance.getAcceptFriends();
                    List<long> acceptssegame = new List<long>();
                    for (int i = 0; i < accept.Count; i++)
                    {
                        acceptssegame.Add(accept[i].user.id);
                    }
                    // Same count-and-limit format as the friend label, applied to pending
                    // applications.
                    FriendacceptCountDes.text = string.Format(Localization.Get("ui_friend_apply_count_des"), acceptssegame.Count, maxacceptfriendcount);
                    if (acceptssegame != null && acceptssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(acceptssegame);
                    }
                    else
                    {
                        OnLineState();
                    }
                }
                // The recommended list is redrawn from arounddata on every Accept reply, whether
                // or not the applications were dirty.
                RefreshAround();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Also the EVT_FRIEND_SENDREWARD_LIST_UPDATE handler; it appends "{0}/{1}" to the localized
    /// text, so 3 gifts sent with a limit of 10 shows the text followed by "3/10".
    /// </summary>
    private void SendRewardUpdate()
    {
        FriendSendRewardLimitCountDes.text = string.Format(Localization.Get("ui_friend_sendreward_count_des") + "{0}/{1}", SocialManager.instance.curFriendSendRewardCount, this.maxfriendsendrewardcount);
    }

    private void UpdateFriendList()
    {
    }

    /// <summary>
    /// Players the user already follows are dropped, and every remaining one is shown as SOS_ONLINE
    /// whatever their real state.
    /// </summary>
    private void RefreshAround()
    {
        this.ItemDatas.Clear();
        for (int i = 0; i < arounddata.Count; i++)
        {
            User userData = arounddata[i];
            if (!Player.instance.socHandle.isFocusedFriend(userData.id))
            {
                ItemDatas.Add(CreateFriendDataInfo(userData.photo, null, userData.country, userData.nickname, userData.termlv, userData.militaryrank, userData.fight, userData.id, userData.lv, true, SocialManager.SocialOnlineState.SOS_ONLINE));
            }
            
        }
        // The scroll-to-bottom callback is cleared so the rebuilt list does not trigger a further
        // load.
        ecommendItems.toBottomCallback = null;
        this.ecommendItems.itpRefreshItem(ItemDatas, "Prefab/UI/Panel/FriendApplyItem");
    }

    /// <summary>
    /// Keeps the latest random player list even while another tab is open, so switching to tab 3
    /// shows it without waiting. A null list is kept as an empty one.
    /// </summary>
    private void playerListRefresh(List<User> plData = null)
    {
        arounddata = plData ?? new List<User>();
        if (CurTip == 3)
        {
            RefreshAround();
        }
    }

    private void UpdataRandomUser()
    {
        // An empty string is sent; the resulting list is stored when playerListRefresh receives
        // EVT_FOUCE_RANDOM_PLAYER.
        Player.instance.teamHandle.sevRandomUserRequest(string.Empty);
    }

    private void RefreshRewards()
    {

    }

    /// <summary>
    /// termLv is mapped to a score id and then to a ScoreInfo for the rank icon and localized rank
    /// name; the result is used without a null check, so every termLv passed in must resolve to a
    /// score entry.
    /// </summary>
    private FriendDataInfo CreateFriendDataInfo(string userhead, string accountid, string country, string nickname, int termLv, long militaryrank, int fight, long userid, int lv, bool isNeedBtn, SocialManager.SocialOnlineState onlinestate)
    {
        FriendDataInfo result = new FriendDataInfo();
        string scoreId = HelperUtils.scoreIdGet(termLv);
        ScoreInfo scoreInfo = DataAccessor.instance.scoGetData().ScoreGet(scoreId);
        result.UserHeadUrl = userhead;
        result.AccountId = accountid;
        result.Country = country;
        result.NickName = nickname;
        result.RankIcon = scoreInfo.scoreIcon;
        result.RankName = Localization.Get(scoreInfo.scoreName);
        result.militaryrank = militaryrank;
        result.UserAttack = fight;
        result.UserId = userid;
        result.UserLv = lv;
        result.isNeedButton = isNeedBtn;
        // The row's type comes from the window's itemtype at build time, not from the caller.
        result.ItemType = this.itemtype;
        result.onlinestate = onlinestate;
        return result;
    }

    /// <summary>
    /// Selecting the tab that is already current returns at once, so clicking the active tab does
    /// not reload it.
    /// </summary>
    public void ChangTip(int curTip)
    {
        if (curTip == CurTip)
        {
            return;
        }
        // The search box is cleared on every real tab change.
        SerchFriendInput.text = string.Empty;
        CurTip = curTip;
        switch (curTip)
        {
            case 1:
                // The selected tab gets the Fg sprite and black text; the other two get Bg and
                // white text.
                this.Tip1.sprite = this.Fg;
                this.Tip2.sprite = this.Bg;
                this.Tip3.sprite = this.Bg;
                Tip1Text.color = Color.black;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.white;

                Panel1Obj.SetActive(true);
                Panel2Obj.SetActive(false);
                Panel3Obj.SetActive(false);
                this.itemtype = SocialPlayerType.Facebook;
                this.FaceBookItems.itmClean();
                // Tab 1 does not check a dirty flag; it always collects linked friends and asks
                // for their online states.
                fbLoadDataAndCheckOnline();
                FaceBookScroll.verticalNormalizedPosition = 1f;

                break;
            case 2:
                this.Tip1.sprite = this.Bg;
                this.Tip2.sprite = this.Fg;
                this.Tip3.sprite = this.Bg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.black;
                Tip3Text.color = Color.white;

                Panel1Obj.SetActive(false);
                Panel2Obj.SetActive(true);
                Panel3Obj.SetActive(false);
                this.itemtype = SocialPlayerType.Friend;
                this.FriendItems.itmClean();
                // Same dirty check as friendListRefresh; when the list is clean the count label
                // and gift counter are updated here as well.
                if (SocialManager.instance.isFocusDirty)
                {
                    isRequest = true;
                    Loading.SetActive(true);

                    List<string> c = SocialManager.instance.curFocusFriendsId;
                    List<long> d = new List<long>();
                    for (int i = 0; i < c.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    Player.instance.socHandle.sevSomeUserRequest(d, 2);
                }
                else
                {
                    isRequest = false;
                    List<SocialManager.SocialUserInfo> friend = SocialManager.instance.getFocusFriends();
                    List<long> friendssegame = new List<long>();
                    for (int i = 0; i < friend.Count; i++)
                    {
                        friendssegame.Add(friend[i].user.id);
                    }
                    FriendLimitCountDes.text = string.Format(Localization.Get("ui_friend_limitcountdes"), friendssegame.Count, maxfriendcount);
                    SendRewardUpdate();
                    // With no followed friends no state request is sent and OnLineState is not
                    // called here, so FriendItems stays as itmClean left it.
                    if (friendssegame != null && friendssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(friendssegame);
                    }
                }
                FriendScroll.verticalNormalizedPosition = 1f;
                break;
            case 3:
                this.Tip1.sprite = this.Bg;
                this.Tip2.sprite = this.Bg;
                this.Tip3.sprite = this.Fg;
                Tip1Text.color = Color.white;
                Tip2Text.color = Color.white;
                Tip3Text.color = Color.black;

                Panel1Obj.SetActive(false);
                Panel2Obj.SetActive(false);
                Panel3Obj.SetActive(true);
                this.itemtype = SocialPlayerType.Accept;
                this.AddItems.itmClean();
                // Tab 3 holds two panels, applications and recommendations, and both are cleared
                // before reloading.
                this.ecommendItems.itmClean();
                if (SocialManager.instance.isAcceptFriendsDirty)
                {
                    isacceptrequest = true;
                    Loading.SetActive(true);

                    List<long> d = new List<long>();
                    List<string> c = SocialManager.instance.curAccetpFriendsId;
                    for (int i = 0; i < c.Count; i++)
                    {
                        if (!SocialManager.instance.isInCacheFriend(c[i]))
                        {
                            d.Add(HelperUtils.hlpObjectToLong(c[i]));
                        }
                    }

                    Player.instance.socHandle.sevSomeUserRequest(d, 3);
                }
                else
                {
                    isacceptrequest = false;

                    List<SocialManager.SocialUserInfo> accept = SocialManager.instance.getAcceptFriends();
                    List<long> acceptssegame = new List<long>();
                    for (int i = 0; i < accept.Count; i++)
                    {
                        acceptssegame.Add(accept[i].user.id);
                    }
                    FriendacceptCountDes.text = string.Format(Localization.Get("ui_friend_apply_count_des"), acceptssegame.Count, maxacceptfriendcount);
                    if (acceptssegame != null && acceptssegame.Count != 0)
                    {
                        Player.instance.teamHandle.sevOnLineStateRequest(acceptssegame);
                    }
                }
                // Recommended players are requested every time tab 3 is selected.
                UpdataRandomUser();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Button handler: the search text is converted with HelperUtils.hlpObjectToLong and sent as a
    /// user id; empty text sends nothing.
    /// </summary>
    public void SerchUser()
    {
        HelperUtils.hlpPlyButtonSound();
        //搜索好友
        if (!string.IsNullOrEmpty(SerchFriendInput.text))
        {
            Player.instance.socHandle.sevWatchUserRequest(HelperUtils.hlpObjectToLong(SerchFriendInput.text), string.Empty, true);
        }
    }

    /// <summary>
    /// Button handler that requests a fresh set of random recommended players.
    /// </summary>
    public void RefreshAroundButton()
    {
        HelperUtils.hlpPlyButtonSound();
        UpdataRandomUser();
    }

    public void PlyButtonSound()
    {
        HelperUtils.hlpPlyButtonSound();
    }

    public void ClickTipSound()
    {
        HelperUtils.playUISound("ui_table");
    }

    public void ReturnBtn()
    {
        HelperUtils.hlpPlyCloseBtnSound();
        // Closes this window by its registered windowName.
        UIManager.UIMCloseWindow(windowName, true, false);
    }
    /// <summary>
    /// facebookBtnObj is the Facebook tab button that open hides while a review state is set.
    /// </summary>
    public GameObject acobj, facebookBtnObj;
    /// <summary>
    /// Sends a Facebook invite with a localized message, and only when an SDK instance is active.
    /// </summary>
    public void InviteBtnMethod()
    {
        if (LorbeTro.SDKLoader.instance.curActive != null)
        {
            LorbeTro.SDKLoader.instance.curActive.sdkGetFBInvitableFriends(Localization.Get("ui_invite_friend_msg"));
        }

    }

    /// <summary>
    /// Only a user who is not yet logged in is asked to confirm; FBLogin runs only from the
    /// dialog's confirm callback.
    /// </summary>
    public void LinkFB()
    {
        HelperUtils.hlpPlyButtonSound();
        if (!SocialManager.instance.isLogin())
        {
            UIManager.UIMShowInformWindow(Localization.Get("ui_linkfb_des"), Localization.Get("ui_makesure"), () =>
            {
                SocialManager.instance.FBLogin();
            });
        }
    }

    /// <summary>
    /// Accepts as many pending applications as the friend limit allows. Free slots are the limit
    /// minus the current followed count.
    /// </summary>
    public void AcceptAll()
    {
        HelperUtils.hlpPlyButtonSound();
        int data = SocialManager.instance.getFocusFriends().Count;
        List<SocialManager.SocialUserInfo> accept = SocialManager.instance.getAcceptFriends();
        // No pending applications shows a message and sends nothing.
        if (accept.Count == 0)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_accept_nofriend"));
            return;
        }
        // Zero or negative free slots means the friend list is full, so nothing is accepted.
        if (maxfriendcount - data <= 0)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_accept_fullfriend"));
            return;
        }
        // All applications fit: for example, with a limit of 50, 40 friends and 5 applicants, all
        // 5 ids go in one request.
        if (maxfriendcount - data >= accept.Count)
        {
            List<long> userIds = new List<long>();
            for (int i = 0; i < accept.Count; i++)
            {
                userIds.Add(accept[i].user.id);
            }
            if (userIds.Count > 0)
            {
                Player.instance.socHandle.sevFriendExamineRequest(userIds, true);
            }
        }
        else
        {
            // Only the first free-slot count of applicants in list order are accepted: with a
            // limit of 50, 48 friends and 5 applicants, indices 0 and 1 are sent.
            List<long> userIds = new List<long>();
            for (int i = 0; i < maxfriendcount - data; i++)
            {
                userIds.Add(accept[i].user.id);
            }
            if (userIds.Count > 0)
            {
                Player.instance.socHandle.sevFriendExamineRequest(userIds, true);
            }
        }
    }

    /// <summary>
    /// Sends gifts to followed friends who have not received one yet, up to the daily send limit.
    /// </summary>
    public void SendRewardAll()
    {
        HelperUtils.hlpPlyButtonSound();
        List<SocialManager.SocialUserInfo> friends = SocialManager.instance.getFocusFriends();
        List<long> sendids = new List<long>();
        List<long> hassendids = SocialManager.instance.curSendRewardFriendsId;

        for (int i = 0; i < friends.Count; i++)
        {
            // Friends whose id is already in curSendRewardFriendsId are skipped.
            if (!hassendids.Contains(friends[i].user.id))
            {
                sendids.Add(friends[i].user.id);
            }
        }
        int sendcount = sendids.Count;
        if (sendcount == 0)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_send_reward_null"));
            return;
        }
        // Remaining sends are the limit minus curFriendSendRewardCount; exactly 0 shows the full
        // message.
        if (maxfriendsendrewardcount - SocialManager.instance.curFriendSendRewardCount == 0)
        {
            Messenger.Broadcast<string>(GameEvents.EVT_UI_MESSAGE_POP.ToString(), Localization.Get("ui_friend_send_reward_full"));
            return;
        }
        // Everyone fits: with a limit of 20, 15 already sent and 4 candidates, all 4 are sent.
        if (maxfriendsendrewardcount - SocialManager.instance.curFriendSendRewardCount >= sendcount)
        {

            List<long> userIds = new List<long>();
            for (int i = 0; i < sendcount; i++)
            {
                userIds.Add(sendids[i]);
            }
            if (userIds.Count > 0)
            {
                Player.instance.socHandle.sevFriendGiftRequest(userIds);
            }

        }
        else
        {
            List<long> userIds = new List<long>();
            // Only the first remaining-count candidates are sent: with a limit of 20, 17 sent and
            // 5 candidates, 3 ids go out; if the count is already above the limit the loop adds
            // none and no request is made.
            for (int i = 0; i < maxfriendsendrewardcount - SocialManager.instance.curFriendSendRewardCount; i++)
            {
                userIds.Add(sendids[i]);
            }
            if (userIds.Count > 0)
            {
                Player.instance.socHandle.sevFriendGiftRequest(userIds);
            }
        }
    }

}
