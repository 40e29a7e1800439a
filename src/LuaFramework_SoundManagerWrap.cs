/// <summary>
/// Registers LuaFramework.SoundManager with Lua under Manager, exposing no members.
/// </summary>
public class LuaFramework_SoundManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.SoundManager), typeof(Manager), null);
		L.EndClass();
	}
}
