/// <summary>
/// Registers Texture with Lua under UnityEngine.Object, adding no members of its own.
/// </summary>
public class UnityEngine_TextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Texture), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
