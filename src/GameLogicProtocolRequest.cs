/*
 * Builds an open-chest request with its command id, a sequence number from GameNet, and the chest
 * id and open type, then returns the result of sending it.
 */
using com.yd.server.app.crazytank.protocol;
using UnityEngine;

public static class GameLogicProtocolRequest
{
	/// <summary> 
	/// 开宝箱
	/// </summary>
	public static bool sevOpenChestRequest(string chestId, int openType)
	{
		Debug.LogFormat ("<---sevOpenChestRequest chestId = {0}, openType = {1}", chestId, openType);
		OpenChestRequest request = new OpenChestRequest();
		request.requestBase = new RequestBase();
		request.requestBase.act = Commands.protocol_stc_OpenChestRequest_CMD;
		// The sequence number is fetched fresh for each request.
		request.requestBase.seq = GameNet.instance.SvcGetRequestSeq ();
		request.@params = new OpenChestRequest.Params ();
		request.@params.id = chestId;
		request.@params.type = openType;
		return GameNet.instance.SvcNetSend(Commands.protocol_stc_OpenChestRequest_CMD, request);
	}
}
