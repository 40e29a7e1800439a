/// <summary>
/// Registers LuaFramework.UIElementInfo with Lua under System.Object, with no members.
/// </summary>
public class LuaFramework_UIElementInfoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.UIElementInfo), typeof(System.Object), null);
		L.EndClass();
	}
}
