/// <summary>
/// Registers the CameraClearFlags enum with Lua, with nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_CameraClearFlagsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.CameraClearFlags));
		L.EndEnum();
	}
}
