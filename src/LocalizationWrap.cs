public class LocalizationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Localization), typeof(System.Object), null);
		L.EndClass();
	}
}
