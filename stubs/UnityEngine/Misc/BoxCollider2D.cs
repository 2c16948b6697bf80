// Stand-in for the Unity engine: BoxCollider2D, a rectangle centred on its object (rotation ignored).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public override Rect worldRect
        {
            get
            {
                Vector2 center = (Vector2)transform.position + offset;
                return new Rect(center.x - size.x / 2f, center.y - size.y / 2f, size.x, size.y);
            }
        }
    }
}
