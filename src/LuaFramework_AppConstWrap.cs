/// <summary>
/// Registers LuaFramework.AppConst with Lua under System.Object, binding no members.
/// </summary>
public class LuaFramework_AppConstWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.AppConst), typeof(System.Object), null);
		L.EndClass();
	}
}
