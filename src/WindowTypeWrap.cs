/// <summary>
/// Registers the WindowType enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class WindowTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(WindowType));
		L.EndEnum();
	}
}
