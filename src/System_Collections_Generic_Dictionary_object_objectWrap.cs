public class System_Collections_Generic_Dictionary_object_objectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.Dictionary<object, object>), typeof(System.Object), "Dictionary_object_object");
		L.EndClass();
	}
}
