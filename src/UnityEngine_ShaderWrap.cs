/// <summary>
/// Registers Shader with Lua under UnityEngine.Object, adding no members of its own.
/// </summary>
public class UnityEngine_ShaderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Shader), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
