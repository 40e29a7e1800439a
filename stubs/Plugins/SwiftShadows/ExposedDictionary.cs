// Stand-in for the Swift Shadows asset: its dictionary type, a hash map with a caller-given key comparer.
using System.Collections.Generic;

namespace LostPolygon.SwiftShadows.Internal
{
    public class ExposedDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public ExposedDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
        {
        }
    }
}
