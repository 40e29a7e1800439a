/// <summary>
/// Registers View with Lua using Base as its parent, with no members.
/// </summary>
public class ViewWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(View), typeof(Base), null);
		L.EndClass();
	}
}
