// Stand-in for the LuaFramework core: the framework's worker-thread manager, named only by its Lua wrap (this game does not add it).
namespace LuaFramework
{
    public class ThreadManager : Manager
    {
    }
}
