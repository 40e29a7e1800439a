/// <summary>
/// Registers the QueueMode enum with Lua, with nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_QueueModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.QueueMode));
		L.EndEnum();
	}
}
