/// <summary>
/// Registers the WindowState enum with Lua, with nothing between BeginEnum and EndEnum.
/// </summary>
public class WindowStateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(WindowState));
		L.EndEnum();
	}
}
