// Stand-in for the Unity engine: Scene, a loaded scene (no scene files exist: a loaded scene starts empty).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly int handle;

        internal Scene(int handle, string name)
        {
            this.handle = handle;
            this.name = name;
        }

        public string name { get; }
    }
}
