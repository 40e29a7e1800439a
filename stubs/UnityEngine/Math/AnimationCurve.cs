// Stand-in for the Unity engine: AnimationCurve, named only as the type of a serialized field.
namespace UnityEngine
{
    public class AnimationCurve
    {
    }
}
