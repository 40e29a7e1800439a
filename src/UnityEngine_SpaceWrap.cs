/// <summary>
/// Registers the Space enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_SpaceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.Space));
		L.EndEnum();
	}
}
