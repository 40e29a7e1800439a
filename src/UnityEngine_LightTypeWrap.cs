/// <summary>
/// Registers the LightType enum with Lua, with nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_LightTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.LightType));
		L.EndEnum();
	}
}
