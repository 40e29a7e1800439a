/// <summary>
/// Registers LuaFramework.LuaUICacheObject with Lua under LuaCommonUI, binding no members.
/// </summary>
public class LuaFramework_LuaUICacheObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaUICacheObject), typeof(LuaFramework.LuaCommonUI), null);
		L.EndClass();
	}
}
