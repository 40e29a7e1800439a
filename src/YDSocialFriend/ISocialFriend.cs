/*
 * Declares a social-friend service contract and the result, user and callback types it uses.
 * Login, invite and share report back through SFCallback delegates. Login passes an SFResult,
 * whose SFResultType separates success from failure and from having no SDK, with error text
 * alongside. Friend lists come back as SocialFriendUserData, whose installed flag tells friends
 * with the app from invitable ones, and they can be saved locally and reloaded from cache.
 */
using System;
using System.Collections.Generic;

namespace YDSocialFriend
{
    public enum SFResultType
    {
        SFR_SUCCESS,    // 请求成功
        SFR_FAILURE,    // 请求失败
        SFR_NONE        // 无SDK时相关调用
    }

    // Facebook请求错误结构
    public struct SFResult
    {
        public SFResultType result;
        public string error;
    }

    [Serializable]
    public struct SocialFriendUserData
    {
        public string guid;
        public string name;
        public string pictureUrl;
        public bool installed;
    }

    // Facebook请求回调函数定义
    public delegate void SFCallback();
    /// <summary>
    /// Generic overloads from one to three arguments, next to the parameterless form, let each call
    /// pick its shape; sfLogin uses SFCallback&lt;SFResult&gt;, and invite and share use
    /// SFCallback&lt;bool&gt;.
    /// </summary>
    public delegate void SFCallback<T>(T arg1);
    public delegate void SFCallback<T, U>(T arg1, U arg2);
    public delegate void SFCallback<T, U, W>(T arg1, U arg2, W arg3);

    public interface ISocialFriend
    {
        //=================================================
        #region API for logic layer

        bool isLogin { get; }

        void sfInit();

        void sfLogin(SFCallback<SFResult> callback);        

        void sfLogout();

        /// <summary>
        /// 同步查找平台想关信息接口，直接返回查找结果
        /// </summary>
        void sfLoadDatas();

        /// <summary>
        /// deprecate 原为facebook独有接口。
        /// </summary>
        void sfInviteFriendRequest(string guid, string inviteTitle, string inviteMsg, string inviteData, SFCallback<bool> sfCallback);

		SocialFriendUserData user { get; }

        List<SocialFriendUserData> sfGetFriendsWithInstalled();

        List<SocialFriendUserData> sfGetFriendInvitableFriends();

        void saveDatasToLocal();

        void loadDatasFromCache();

        // 分享消息
        void sfShare(string title, string desc, SFCallback<bool> callback);

        // 是否有与该ID相同的好友
        bool sfHasFriend(string guid);

        #endregion
        //=================================================

    }

}
