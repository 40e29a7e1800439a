// Stand-in for the Swift Shadows asset: the camera component through which the asset draws its shadows; rendering is blank here, so it has nothing to do.
using UnityEngine;

namespace LostPolygon.SwiftShadows
{
    public class ShadowsCameraEvents : MonoBehaviour
    {
    }
}
