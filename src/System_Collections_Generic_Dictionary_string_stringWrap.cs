/// <summary>
/// Registers Dictionary&lt;string,string&gt; with Lua as Dictionary_string_string, based on
/// System.Object, with no members bound.
/// </summary>
public class System_Collections_Generic_Dictionary_string_stringWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<string, string>), typeof(System.Object), "Dictionary_string_string");
		L.EndClass();
	}
}
