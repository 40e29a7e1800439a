// Stand-in for the LuaFramework core: the framework's socket manager, which this game does not add (its network is GameNet).
namespace LuaFramework
{
    public class NetworkManager : Manager
    {
    }
}
