/// <summary>
/// Registers TimerManager with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class TimerManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TimerManager), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
