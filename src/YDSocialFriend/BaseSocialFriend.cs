/*
 * Abstract social-platform contract. Subclasses handle login, friend requests, sharing and
 * caching, while the base keeps the shared user and friends state. friends is a public list that
 * subclasses fill and filter, and both guid lookups scan it linearly.
 */
using System.Collections;
using System.Collections.Generic;

namespace YDSocialFriend {
    /// <summary>
    /// 一个平台应该实现的社交信息
    /// </summary>
    public abstract class BaseSocialFriend {

		// Token相关，  用于回传给服务器验证
		public virtual string getUserToken()
		{
			return string.Empty;
		}

		public abstract void sfInit();

		public abstract void sfLogin(SFCallback<SFResult> callback);
        public abstract void sfLogout();

		public abstract IEnumerator sfLoadDatas(SFCallback<bool> callback);
        public bool isFriendDataReady;

        public abstract void sfInviteFriendRequest(string guid, string inviteTitle, string inviteMsg, string inviteData, SFCallback<bool> sfCallback);
		public virtual void sfReuqestFriends(SFCallback<bool> callback = null) {

        }

		public abstract List<SocialFriendUserData> sfGetFriendsWithInstalled();

		public abstract List<SocialFriendUserData> sfGetFriendInvitableFriends();

		public List<SocialFriendUserData> friends  = new List<SocialFriendUserData>();

        public abstract void saveDatasToLocal();
        public abstract void loadDatasFromCache();

        public abstract void sfShare(string title, string desc, SFCallback<bool> callback);

        public abstract string sfPlatformName();


		public SocialFriendUserData user { get; protected set; }
		/// <summary>
		/// Virtual, so a subclass can replace the stored value with a computed getter, as
		/// FacebookSocial does.
		/// </summary>
		public virtual bool isLogin { get; protected set; }

        public bool sfHasFriend(string socialGuid)
        {
            int len = friends.Count;
            bool has = false;
            for (int i=0; i<len; i++)
            {
                // Stops at the first match; a null or absent guid scans the whole list and returns
                // false.
                if (friends[i].guid == socialGuid)
                {
                    has = true;
                    break;
                }
            }
            return has;
        }

		public bool sfGetFriend(string socialGuid, ref SocialFriendUserData socialFriendUserData)
        {
            int len = friends.Count;
            bool has = false;
            for (int i = 0; i < len; i++)
            {
                // Keeps scanning after a match, so with duplicate guids the last one is written to
                // the ref argument; with no match the argument is left untouched.
                if (friends[i].guid == socialGuid)
                {
					socialFriendUserData = friends[i];
                    has = true;
                }
            }
            return has;
        }
    }
}
