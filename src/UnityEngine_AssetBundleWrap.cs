/// <summary>
/// Registers AssetBundle with Lua under UnityEngine.Object, adding no members.
/// </summary>
public class UnityEngine_AssetBundleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AssetBundle), typeof(UnityEngine.Object), null);
		L.EndClass();
	}
}
