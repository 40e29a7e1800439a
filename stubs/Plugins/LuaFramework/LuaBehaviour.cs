// Stand-in for the LuaFramework core: the framework's Lua-driven view, named only by its Lua wrap (this game's Lua views are LuaWindow and LuaCommonUI).
namespace LuaFramework
{
    public class LuaBehaviour : View
    {
    }
}
