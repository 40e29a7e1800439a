/// <summary>
/// Registers Renderer with Lua under Component, exposing no members of its own.
/// </summary>
public class UnityEngine_RendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Renderer), typeof(UnityEngine.Component), null);
		L.EndClass();
	}
}
