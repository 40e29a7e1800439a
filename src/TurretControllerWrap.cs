/// <summary>
/// Registers TurretController with Lua as a MonoBehaviour subclass that exposes no members.
/// </summary>
public class TurretControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TurretController), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
