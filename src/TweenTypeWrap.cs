/// <summary>
/// Registers the TweenType enum with Lua, declaring none of its values.
/// </summary>
public class TweenTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(TweenType));
		L.EndEnum();
	}
}
