/*
 * Pairs a stored hash code with an int Next link for chaining entries.
 */
namespace LostPolygon.SwiftShadows.Internal
{
    internal struct Link
    {
        public int HashCode;
        public int Next;
    }
}
