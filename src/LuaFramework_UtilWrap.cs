/// <summary>
/// Registers LuaFramework.Util with Lua under System.Object, binding no members.
/// </summary>
public class LuaFramework_UtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.Util), typeof(System.Object), null);
		L.EndClass();
	}
}
