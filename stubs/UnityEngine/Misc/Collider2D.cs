// Stand-in for the Unity engine: Collider2D, a 2D shape that Physics2D queries find.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        private static readonly List<Collider2D> all = new List<Collider2D>();

        public Vector2 offset;

        // The layer of its object: the engine keeps it on the GameObject, the stand-in's prefab form on the collider.
        public int layer;

        protected Collider2D()
        {
            all.Add(this);
        }

        // The shape's extent in world space, as an axis-aligned rectangle.
        public abstract Rect worldRect { get; }

        public bool OverlapPoint(Vector2 point)
        {
            Rect rect = worldRect;
            // Tests the bounding rectangle; Unity tests the collider's exact shape.
            return point.x >= rect.xMin && point.x <= rect.xMax && point.y >= rect.yMin && point.y <= rect.yMax;
        }

        // Live colliders on active objects; destroyed ones are dropped from the list.
        internal static List<Collider2D> Active()
        {
            all.RemoveAll(collider => collider == null);
            return all.FindAll(collider => collider.enabled && collider.gameObject.activeInHierarchy);
        }
    }
}
