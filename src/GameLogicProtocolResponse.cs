using System.IO;
using com.yd.server.app.crazytank.protocol;

/// <summary>
/// Handles the logic server's chest replies. The chests themselves are kept by the Lua ChestCaster,
/// which nrbResponseBaseChange hands every chest change to.
/// </summary>
public static class GameLogicProtocolResponse
{
	/// <summary>
	/// 开宝箱返回
	/// </summary>
	public static void sevOpenChestResponse(byte[] datas)
	{
		OpenChestResponse serverData = Deserialize<OpenChestResponse>(datas);
		NetResponseBase.nrbResponseBase(serverData.responseBase.time);
		if (serverData.responseBase.code == 1)
		{
			if (serverData.responseBase.change != null)
			{
				// The reward window compares the change with what the player has, so it comes first.
				NetResponseBase.nrbGetItems(serverData.responseBase.change);
				NetResponseBase.nrbResponseBaseChange(serverData.responseBase.change);
			}
		}
		else
		{
			HelperUtils.hlpResponseError(serverData.responseBase);
		}
	}

	/// <summary>
	/// 房间内获得宝箱的通知
	/// </summary>
	public static void sevChestNotice(byte[] datas)
	{
		RoomChestNotice serverData = Deserialize<RoomChestNotice>(datas);
		NetResponseBase.nrbResponseBase(serverData.responseBase.time);
		NetResponseBase.nrbResponseBaseChange(serverData.responseBase.change);
	}

	private static T Deserialize<T>(byte[] datas) where T : class
	{
		using (MemoryStream ms = new MemoryStream(datas))
		{
			return new ProtocolSerializer().Deserialize(ms, null, typeof(T)) as T;
		}
	}
}
