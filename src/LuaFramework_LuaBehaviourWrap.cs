/// <summary>
/// Registers LuaFramework.LuaBehaviour with Lua as a View subclass, without members.
/// </summary>
public class LuaFramework_LuaBehaviourWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaBehaviour), typeof(View), null);
		L.EndClass();
	}
}
