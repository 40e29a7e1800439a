/// <summary>
/// Registers Texture2D with Lua as a Texture subclass, with no members.
/// </summary>
public class UnityEngine_Texture2DWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Texture2D), typeof(UnityEngine.Texture), null);
		L.EndClass();
	}
}
