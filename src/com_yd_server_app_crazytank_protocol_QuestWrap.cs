/// <summary>
/// Registers the protocol Quest type with Lua as a plain object, with no members.
/// </summary>
public class com_yd_server_app_crazytank_protocol_QuestWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.Quest), typeof(System.Object), null);
		L.EndClass();
	}
}
