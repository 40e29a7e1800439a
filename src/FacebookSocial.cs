/*
 * Adapts the social-friend interface to the SDK bridge in SDKLoader.instance.curActive and reports
 * its platform name as "facebook". Login state, the user id, sharing and the friend list all come
 * from that bridge, mostly through asynchronous callbacks. When the bridge is null, isLogin is
 * false, friend requests report false and sharing does nothing. sfLogin either builds the user
 * from sdkFBUID when already logged in, or falls through to sfReuqestFriends. That callback fills
 * the inherited user and friends fields and then asks the server handle for platform friend ids.
 * The installed and invitable lists are filtered views over that shared friends list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using YDSocialFriend;
using LorbeTro;

public class FacebookSocial : BaseSocialFriend {

    SFCallback<SFResult> loginCallback;

    List<string> _hasInvitedId = new List<string>();

    public class SocialCacheInfos {
        public SocialFriendUserData user;
        public SocialFriendUserData[] friends;

    }

    

    /// <summary>
    /// Computed from the bridge on every read rather than stored, so it follows logins and logouts
    /// made on the native side.
    /// </summary>
    public override bool isLogin
    {
        get
        {
            if (SDKLoader.instance.curActive != null) {
                return SDKLoader.instance.curActive.sdkFBIsLogin();

            }

            return false;
        }
    }

    public override string sfPlatformName()
    {
        return "facebook";
    }

    public override void sfInit() {
        this.isFriendDataReady = false;
       
    }

    public override void sfLogin(SFCallback<SFResult> callback) {
        SFResult result = new SFResult();

        // On the already-logged-in path only installed and guid are set on the new user, and the
        // friend list is not refreshed.
        if (isLogin) {
            var user = new SocialFriendUserData();
            user.installed = true;
            user.guid = SDKLoader.instance.curActive.sdkFBUID();

            this.user = user;
            result.result = SFResultType.SFR_SUCCESS;
            callback(result);
        }
        else {
            // When not logged in, fetching friends doubles as the login step: a successful fetch
            // sets user and friends, and its bool becomes SFR_SUCCESS or SFR_FAILURE.
            sfReuqestFriends((isLoginSucceed) => {
                if (isLoginSucceed)
                {
                    result.result = SFResultType.SFR_SUCCESS;
                }
                else
                {
                    result.result = SFResultType.SFR_FAILURE;
                }

                callback(result);
            });
        }

    }

    public override void sfReuqestFriends(SFCallback<bool> callback) {
        if (SDKLoader.instance.curActive != null) {
            // The list is cleared before the request is sent, so a failed or unanswered request
            // leaves it empty rather than stale.
            this.friends.Clear();
            Debug.Log("************ Unity sdkFBGetFriendsRequest");
            SDKLoader.instance.curActive.sdkFBGetFriendsRequest((result, sfUser, sFriends) => {
                // Friends are added only on success; on failure the Android bridge passes a
                // default user and a null array.
                if (result) {
                    this.user = sfUser;

                    Debug.Log("************** user fb uid: "+ this.user.guid + " name: " + this.user.name);
                    Debug.Log("************** friends count: " + sFriends.Length);
                    friends.AddRange(sFriends);
                    // The server request runs only after friends are filled, keyed by the platform
                    // name "facebook".
                    Player.instance.socHandle.sevGetPlayformFriendIdsRequest(sfPlatformName());
                }

                if (callback != null)
                    callback(result);
            });
        }
        else if (callback != null) {
            callback(false);
        }
    }

    public override void sfLogout() {
        if (SDKLoader.instance.curActive != null) {
            SDKLoader.instance.curActive.sdkFBLogout();
        }
        // Friends are cleared even when there is no bridge, but user keeps its last value.
        this.friends.Clear();
    }

    // 最终返回的是一个fb消息的token 此处直接返回空字符串-----
    public override string getUserToken() {
        return "";
    }

    public override void sfShare(string title, string desc, SFCallback<bool> callback) {
        if (SDKLoader.instance.curActive != null)
        {
            // The same configured image URL is passed as both the link and the picture argument.
            SDKLoader.instance.curActive.sdkFBShareReuqest(TankLoader.instance.ptConfig.fbShareImageURL, TankLoader.instance.ptConfig.fbShareImageURL, title, desc, (result) =>{
                if (callback != null)
                    callback(result);

                // The caller is answered first, and only successful shares are counted in
                // statistics.
                if (result)
                {
                    StatisticsManager.OnEvent(StatisticsManager.StatisticsEvents.EVENT_FB_SHARE.ToString());
                }
            });
        }
    }


    public override IEnumerator sfLoadDatas(SFCallback<bool> callback) {
        // The callback runs synchronously on the first MoveNext, before the yield, and reports
        // whether user has a non-empty guid.
        callback(!string.IsNullOrEmpty(this.user.guid));

        yield return null;
    }
       


    public override void saveDatasToLocal()
    {
    }
    public override void loadDatasFromCache()
    {
    }

    public override void sfInviteFriendRequest(string guid, string inviteTitle, string inviteMsg, string inviteData, SFCallback<bool> sfCallback)
    {
    }

    public override List<SocialFriendUserData> sfGetFriendsWithInstalled()
    {
        List<SocialFriendUserData> list = new List<SocialFriendUserData>();

        var len = friends.Count;
        SocialFriendUserData data;
        for (int i = 0; i < len; ++i)
        {
            data = friends[i];
            if (data.installed) list.Add(data);
        }

        return list;
    }

    public override List<SocialFriendUserData> sfGetFriendInvitableFriends()
    {
        List<SocialFriendUserData> list = new List<SocialFriendUserData>();

        var len = friends.Count;
        SocialFriendUserData data;
        for (int i = 0; i < len; ++i)
        {
            data = friends[i];
            // Invitable means not installed and whose guid is not in _hasInvitedId; Contains makes
            // each check linear in that list.
            if (!data.installed && !_hasInvitedId.Contains(data.guid)) list.Add(data);
        }

        return list;
    }


    private void OnInitComplete() {
    }

    private void OnHideUnity(bool isGameShown) {
        Logger.Log("Is game showing? " + isGameShown, "white");
    }
}
