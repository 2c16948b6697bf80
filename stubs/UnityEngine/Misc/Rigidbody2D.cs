// Stand-in for the Unity engine: Rigidbody2D; no physics runs, so it moves with its transform.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }
}
