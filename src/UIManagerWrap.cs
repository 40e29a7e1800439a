/// <summary>
/// Registers UIManager with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class UIManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIManager), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
