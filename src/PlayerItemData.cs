/*
 * Holds one player entry for list items: a type string plus whichever social, friend, user or
 * legion data the caller supplies.
 */
using UnityEngine;
using com.yd.server.app.crazytank.protocol;

public struct PlayerItemData
{
	public string  type;
	public SocialUserData fbdata;
	public com.yd.server.app.crazytank.protocol.User fdata;
	public com.yd.server.app.crazytank.protocol.User udata;
	public int reflashTime;
	public int inviteTime;
	public long guid;
	public SocialManager.SocialOnlineState
		onLineS;
	public LegionMember ledata;
	
	/// <summary>
	/// The optional arguments default to 0 for both times and the guid, SOS_OFFLINE for the online
	/// state and null for the legion member, so callers need pass only the first four.
	/// </summary>
	public PlayerItemData(string type,SocialUserData fbdata,com.yd.server.app.crazytank.protocol.User fdata,com.yd.server.app.crazytank.protocol.User udata,
	                      int reflashTime = 0,int inviteTime = 0, long guid = 0, SocialManager.SocialOnlineState onLineS = SocialManager.SocialOnlineState.SOS_OFFLINE,
	                      com.yd.server.app.crazytank.protocol.LegionMember ledata_ = null)
	                      {
	                      	this.type = type;
	                      	this.fbdata = fbdata;
	                      	this.fdata = fdata;
	                      	this.udata = udata;
	                      	this.reflashTime = reflashTime;
	                      	this.inviteTime = inviteTime;
	                      	this.guid = guid;
	                      	this.onLineS = onLineS;
	                      	this.ledata = ledata_;
	                      }
}
