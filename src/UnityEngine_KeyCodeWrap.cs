/// <summary>
/// Registers the KeyCode enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_KeyCodeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.KeyCode));
		L.EndEnum();
	}
}
