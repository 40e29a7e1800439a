// Stand-in for the LuaFramework core: the framework's settings holder, named only by its Lua wrap (this game reads none of its settings).
namespace LuaFramework
{
    public class AppConst
    {
    }
}
