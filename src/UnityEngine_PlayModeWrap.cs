/// <summary>
/// Registers the PlayMode enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_PlayModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.PlayMode));
		L.EndEnum();
	}
}
