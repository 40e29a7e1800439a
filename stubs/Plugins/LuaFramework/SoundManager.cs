// Stand-in for the LuaFramework core: the framework's sound manager, which this game does not add (its sound is AudioManager).
namespace LuaFramework
{
    public class SoundManager : Manager
    {
    }
}
