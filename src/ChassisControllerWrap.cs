/// <summary>
/// Registers ChassisController with Lua as a MonoBehaviour subclass, binding no members.
/// </summary>
public class ChassisControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(ChassisController), typeof(UnityEngine.MonoBehaviour), null);
		L.EndClass();
	}
}
