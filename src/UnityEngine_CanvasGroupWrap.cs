/// <summary>
/// Registers CanvasGroup with Lua under Component, adding no fields or methods.
/// </summary>
public class UnityEngine_CanvasGroupWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.CanvasGroup), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
