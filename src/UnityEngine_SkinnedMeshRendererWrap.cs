/// <summary>
/// Registers SkinnedMeshRenderer with Lua under Renderer, with no members of its own.
/// </summary>
public class UnityEngine_SkinnedMeshRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.SkinnedMeshRenderer), typeof(UnityEngine.Renderer), null);
		L.EndClass();
	}
}
