// Stand-in for the LuaFramework core: the names under which AppFacade keeps its managers.
namespace LuaFramework
{
    public class ManagerName
    {
        public const string Lua = "LuaManager";
    }
}
