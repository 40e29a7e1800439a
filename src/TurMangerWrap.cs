/// <summary>
/// Registers TurManger with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class TurMangerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TurManger), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
