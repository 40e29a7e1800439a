/*
 * Network entity base that forwards each outgoing request to GameNet with its command and sequence
 * number, and checks each response: a code of 1 counts as success and only logs when change data
 * is missing, while any other code goes to the shared error handler.
 */
using System;
using ProtoBuf; 
using ProtoBuf.Meta; 
using UnityEngine;
using com.yd.server.app.crazytank.protocol;
 
public class AvatarNet : EntityNetDefine
{
	public AvatarNet(long eId):base(eId) {}

	public override void enRequestBase(Commands cmd, Int32 seq)
	{
		GameNet.instance.SvcPushRequest(cmd,seq);
	}

	public override void enResponseBase(ResponseBase responseBase)
	{
		// 是否按照request主动的主通道数据接收response
		if (GameNet.instance.SvcRespondIsMatch(responseBase.act, responseBase.seq))
		{
		}

		if (responseBase.code == 1)
		{
			if (responseBase.change == null)
			{
				Logger.Log("There is no change data.");
			}
		}
		else
		{
			HelperUtils.hlpResponseError(responseBase);
		}
	}
}
