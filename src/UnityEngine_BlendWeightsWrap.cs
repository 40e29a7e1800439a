/// <summary>
/// Registers the BlendWeights enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_BlendWeightsWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.BlendWeights));
		L.EndEnum();
	}
}
