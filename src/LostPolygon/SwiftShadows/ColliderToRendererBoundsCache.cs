/*
 * Caches, per collider, the bounds of the Renderer on the same GameObject so repeated lookups skip
 * GetComponent. The comparer hashes on the collider's instance ID, and entries stay until Clear.
 */
using System.Collections.Generic;
using LostPolygon.SwiftShadows.Internal;
using UnityEngine;

namespace LostPolygon.SwiftShadows {
    public class ColliderToRendererBoundsCache {
        private readonly ExposedDictionary<Collider, Bounds> _map = new ExposedDictionary<Collider, Bounds>(new ColliderEqualityComparer());

        private sealed class ColliderEqualityComparer : IEqualityComparer<Collider> {
            public bool Equals(Collider x, Collider y) {
                return true;
            }

            public int GetHashCode(Collider obj) {
                Collider collider = obj;
                return collider.GetInstanceID();
            }
        }

        public bool GetRendererBoundsFromCollider(Collider collider, out Bounds bounds) {
            if (!_map.TryGetValue(collider, out bounds)) {
                Renderer renderer = collider.GetComponent<Renderer>();
                if (renderer == null)
                    return false;

                bounds = renderer.bounds;
                // Bounds are captured once, so later renderer movement is not seen until Clear. A
                // collider without a renderer is never cached and is looked up again on each call.
                _map.Add(collider, bounds);
            }

            return true;
        }

        public void Clear() {
            _map.Clear();
        }
    }
}
