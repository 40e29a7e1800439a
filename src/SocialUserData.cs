/*
 * Bundles a social friend record with its game user and online state.
 */
using com.yd.server.app.crazytank.protocol;
public class SocialUserData 
{
	public YDSocialFriend.SocialFriendUserData socialUser;
	public User user;
	public SocialManager.SocialOnlineState onLineState;
}
