/// <summary>
/// Registers RectTransform with Lua as a Transform subclass, with no members.
/// </summary>
public class UnityEngine_RectTransformWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RectTransform), typeof(UnityEngine.Transform), null);
		L.EndClass();
	}
}
