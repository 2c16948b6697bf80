// Stand-in for the Unity engine: Physics2D, ray queries against the active colliders.
using System;

namespace UnityEngine
{
    public static class Physics2D
    {
        // The nearest collider in the mask that the segment origin..origin+direction*distance meets;
        // a zero direction or distance tests the origin point alone.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 step = direction.normalized;
            var best = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (Collider2D collider in Collider2D.Active())
            {
                if ((layerMask & (1 << collider.layer)) == 0)
                {
                    continue;
                }
                // Colliders are met as their bounding rectangles, not their exact shapes as in
                // Unity.
                float? entry = step == Vector2.zero || distance <= 0f
                    ? (collider.OverlapPoint(origin) ? 0f : (float?)null)
                    : Enter(collider.worldRect, origin, step, distance);
                if (entry.HasValue && entry.Value < best.distance)
                {
                    best = new RaycastHit2D { collider = collider, distance = entry.Value, point = origin + step * entry.Value };
                }
            }
            return best.collider != null ? best : new RaycastHit2D();
        }

        // Distance along the ray at which it enters the rectangle (slab test), or null if it misses.
        private static float? Enter(Rect rect, Vector2 origin, Vector2 step, float distance)
        {
            float near = 0f;
            float far = distance;
            if (!Slab(origin.x, step.x, rect.xMin, rect.xMax, ref near, ref far)
                || !Slab(origin.y, step.y, rect.yMin, rect.yMax, ref near, ref far))
            {
                return null;
            }
            return near;
        }

        private static bool Slab(float start, float speed, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(speed) < 1e-9f)
            {
                return start >= min && start <= max;
            }
            float t1 = (min - start) / speed;
            float t2 = (max - start) / speed;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
