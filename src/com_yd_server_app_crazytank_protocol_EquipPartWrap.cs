/// <summary>
/// Registers the protocol EquipPart type with Lua as a plain object, with no members.
/// </summary>
public class com_yd_server_app_crazytank_protocol_EquipPartWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(com.yd.server.app.crazytank.protocol.EquipPart), typeof(System.Object), null);
		L.EndClass();
	}
}
