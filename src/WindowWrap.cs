/// <summary>
/// Registers Window with Lua as a MonoBehaviour subclass, with no members.
/// </summary>
public class WindowWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Window), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
