/// <summary>
/// Registers the WrapMode enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_WrapModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.WrapMode));
		L.EndEnum();
	}
}
