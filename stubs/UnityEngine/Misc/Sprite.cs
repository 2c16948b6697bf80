// Stand-in for the Unity engine: Sprite, an image asset (a blank placeholder with a name).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
