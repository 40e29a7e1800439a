/// <summary>
/// Registers RenderTexture with Lua under Texture, adding no members of its own.
/// </summary>
public class UnityEngine_RenderTextureWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RenderTexture), typeof(UnityEngine.Texture), null);
		L.EndClass();
	}
}
