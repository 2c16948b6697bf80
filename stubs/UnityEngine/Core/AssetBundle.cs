// Stand-in for the Unity engine: AssetBundle, a folder of JSON asset files (see AssetLoader).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private string folder;

        // null (with an error logged) when the folder does not exist or is already loaded, as Unity.
        public static AssetBundle LoadFromFile(string path)
        {
            string folder = Path.GetFullPath(path);
            if (!Directory.Exists(folder))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (AssetLoader.bundles.Any(b => b.folder == folder))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            var bundle = new AssetBundle { folder = folder, name = Path.GetFileName(folder) };
            AssetLoader.bundles.Add(bundle);
            return bundle;
        }

        private IEnumerable<string> Files()
        {
            return Directory.GetFiles(folder, "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal);
        }

        public Object[] LoadAllAssets()
        {
            return Files().Select(file => AssetLoader.LoadFile(file, assets, this)).ToArray();
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return LoadAllAssets().Select(asset => AssetLoader.Pick(asset, typeof(T))).OfType<T>().ToArray();
        }

        // By asset name (the file name without extension, any case; a path or an extension in name is ignored).
        public Object LoadAsset(string name)
        {
            return Find(name);
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            Object asset = Find(name);
            return asset == null ? null : AssetLoader.Pick(asset, typeof(T)) as T;
        }

        internal Object Find(string name)
        {
            string wanted = Path.GetFileNameWithoutExtension(name);
            string file = Files().FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), wanted, StringComparison.OrdinalIgnoreCase));
            return file == null ? null : AssetLoader.LoadFile(file, assets, this);
        }

        // The bundle goes; with unloadAllLoadedObjects its assets are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            AssetLoader.bundles.Remove(this);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in assets.Values)
                {
                    Host.DestroyNow(asset);
                }
            }
            assets.Clear();
            isDestroyed = true;
        }
    }
}
