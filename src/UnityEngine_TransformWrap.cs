/// <summary>
/// Registers Transform with Lua under Component, exposing no members of its own.
/// </summary>
public class UnityEngine_TransformWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Transform), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
