// Stand-in for the Unity engine: Resources, assets loaded by path from <output>/Resources (see AssetLoader).
namespace UnityEngine
{
    public static class Resources
    {
        // Path without extension, relative to the Resources folder; null when there is no such asset.
        public static Object Load(string path)
        {
            return AssetLoader.LoadResource(path);
        }

        // A prefab asked for as a component type gives that component of its root.
        public static T Load<T>(string path) where T : Object
        {
            Object asset = AssetLoader.LoadResource(path);
            return asset == null ? null : AssetLoader.Pick(asset, typeof(T)) as T;
        }
    }
}
