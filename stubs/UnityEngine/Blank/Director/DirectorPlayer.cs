// Stand-in for the Unity engine: the experimental DirectorPlayer, the base of Animator in this engine version.
namespace UnityEngine.Experimental.Director
{
    public class DirectorPlayer : Behaviour
    {
    }
}
