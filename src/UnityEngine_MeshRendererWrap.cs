/// <summary>
/// Registers MeshRenderer with Lua as a Renderer subclass, with no members.
/// </summary>
public class UnityEngine_MeshRendererWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.MeshRenderer), typeof(UnityEngine.Renderer), null);
		L.EndClass();
	}
}
