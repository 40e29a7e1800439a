/// <summary>
/// Registers the AnimationBlendMode enum with Lua, adding nothing between BeginEnum and EndEnum.
/// </summary>
public class UnityEngine_AnimationBlendModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.AnimationBlendMode));
		L.EndEnum();
	}
}
