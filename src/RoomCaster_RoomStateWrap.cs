/// <summary>
/// Registers the RoomCaster.RoomState enum with Lua, declaring none of its values.
/// </summary>
public class RoomCaster_RoomStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(RoomCaster.RoomState));
		L.EndEnum();
	}
}
