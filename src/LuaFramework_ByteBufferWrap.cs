/// <summary>
/// Registers LuaFramework.ByteBuffer with Lua as a System.Object type without members.
/// </summary>
public class LuaFramework_ByteBufferWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.ByteBuffer), typeof(System.Object), null);
		L.EndClass();
	}
}
