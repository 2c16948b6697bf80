// Stand-in for the Unity engine: SpriteRenderer, shows a sprite in the world (state only).
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
