// Stand-in for the Unity engine: LayerMask, a bit set of layers kept as an int.
namespace UnityEngine
{
    public struct LayerMask
    {
        private int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
    }
}
