/// <summary>
/// Registers TrackedReference with Lua as a plain object class, no members.
/// </summary>
public class UnityEngine_TrackedReferenceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.TrackedReference), typeof(System.Object), null);
		L.EndClass();
	}
}
