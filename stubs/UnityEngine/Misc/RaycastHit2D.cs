// Stand-in for the Unity engine: RaycastHit2D, what a 2D ray met (collider null when nothing).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }
}
