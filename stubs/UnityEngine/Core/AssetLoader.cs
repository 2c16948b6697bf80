// Stand-in for the Unity engine: the one loader behind Resources, AssetBundle, Host.CreateObject and JsonUtility references.
//
// Assets are JSON files. Resources.Load("Path/Name") reads <output>/Resources/Path/Name.json (src/Resources is copied
// there); an asset bundle (AssetBundle.LoadFromFile) is a folder of such files, usually under StreamingAssets.
// A loaded asset is cached: the same path gives the same instance.
//
// A ScriptableObject asset (its name is the file name):
//   { "type": "Full.Type.Name", "fields": { "someInt": 3, "someList": [1, 2], "nested": { "x": 1 }, "icon": "Art/Icon" } }
// A prefab (through Resources.Load / a bundle: an inactive template; Instantiate clones it) or scene objects
// (Host.CreateObject(json): live at once, Awake/OnEnable after all fields are set):
//   { "name": "Root", "active": true, "tag": "MainDialogue", "rect": false,
//     "components": [ { "type": "Full.Type.Name", "enabled": true, "fields": { ... } } ],
//     "children": [ { same form } ] }
//   Every object has a Transform; a RectTransform when "rect" is true or a component is a UI type. Its state can be
//   set like a component: { "type": "UnityEngine.RectTransform", "fields": { "m_SizeDelta": { "x": 10, "y": 5 } } }
//   (Transform: m_LocalPosition, m_Rotation, m_LocalScale; RectTransform also m_AnchorMin, m_AnchorMax, m_Pivot).
//   A prefab placed in a file (Unity's prefab instance) is a node { "prefab": "Path/Name" }: that prefab's objects,
//   built as part of the file.
// Fields follow Unity's serialization: public or [SerializeField] fields, base classes included; enums as numbers
// (or names); [Serializable] classes as objects; arrays and lists as arrays. An unknown field name is an error.
// A field whose type is a UnityEngine.Object (or a list of them) takes a string, resolved in this order:
//   1. an object of that name in the same file (the GameObject, or its component of the field's type);
//   2. an asset or prefab path under Resources (inside a bundle: a file of that bundle by name, then of the
//      other loaded bundles, then Resources);
//   3. a live scene object of that name;
//   4. for art (a type that is not a GameObject, component or ScriptableObject: Sprite, AudioClip, ...),
//      a blank placeholder named after the string (one per name and type).
// Anything else is an error naming the reference. null or "" leaves the field empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    internal static class AssetLoader
    {
        private static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string), Object> placeholders = new Dictionary<(Type, string), Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static readonly List<AssetBundle> bundles = new List<AssetBundle>();

        internal static string ResourcesRoot => Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static Object LoadResource(string path)
        {
            string file = Path.Combine(ResourcesRoot, path + ".json");
            return File.Exists(file) ? LoadFile(file, resources, null) : null;
        }

        // The asset in file (cached in cache): a ScriptableObject or a prefab template.
        internal static Object LoadFile(string file, Dictionary<string, Object> cache, AssetBundle bundle)
        {
            if (cache.TryGetValue(file, out Object cached))
            {
                return cached;
            }
            JObject json = ParseFile(file);
            string assetName = Path.GetFileNameWithoutExtension(file);
            if (json["type"] == null)
            {
                var pending = new List<(Component, JObject)>();
                var tree = new List<GameObject>();
                GameObject root = Build(json, assetName, tree, pending);
                cache[file] = root;
                Loading(file, cache, () => Fill(pending, tree, bundle, file));
                return root;
            }
            Type type = FindType((string)json["type"]);
            if (!typeof(ScriptableObject).IsAssignableFrom(type))
            {
                throw new UnityException(file + ": " + type.FullName + " is not a ScriptableObject");
            }
            ScriptableObject asset = ScriptableObject.Create(type);
            asset.name = assetName;
            cache[file] = asset;
            if (json["fields"] is JObject fields)
            {
                Loading(file, cache, () => Overwrite(fields, asset, (reference, fieldType) => Resolve(reference, fieldType, null, bundle), file));
            }
            asset.Enable();
            return asset;
        }

        // The asset is cached before its fields are read (so that assets may refer to each other), and dropped on error.
        private static void Loading(string file, Dictionary<string, Object> cache, Action fill)
        {
            try
            {
                fill();
            }
            catch (Exception)
            {
                cache.Remove(file);
                throw;
            }
        }

        internal static GameObject CreateSceneObject(string json)
        {
            var pending = new List<(Component, JObject)>();
            var tree = new List<GameObject>();
            GameObject root = Build(SerializedFields.Parse(json), "GameObject", tree, pending);
            Fill(pending, tree, null, root.name);
            Host.MakeLive(root, null, null);
            return root;
        }

        // First pass: the objects and their components (not live, no fields yet).
        private static GameObject Build(JObject node, string defaultName, List<GameObject> tree, List<(Component, JObject)> pending)
        {
            if (node["prefab"] != null)
            {
                node = ParseFile(Path.Combine(ResourcesRoot, (string)node["prefab"] + ".json"));
            }
            var entries = (node["components"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            List<Type> componentTypes = entries.Select(entry => FindType((string)entry["type"])).ToList();
            bool rect = (bool?)node["rect"] == true || componentTypes.Any(IsUiType);
            var go = new GameObject((string)node["name"] ?? defaultName, true, rect) { tag = (string)node["tag"] ?? "Untagged" };
            go.SetActive((bool?)node["active"] ?? true);
            tree.Add(go);
            var claimed = new HashSet<Component>();
            for (int i = 0; i < entries.Count; i++)
            {
                Type type = componentTypes[i];
                // A component that RequireComponent already added is the one the file describes.
                Component component = typeof(Transform).IsAssignableFrom(type)
                    ? go.transform
                    : go.components.FirstOrDefault(c => c.GetType() == type && !claimed.Contains(c)) ?? go.AddComponent(type);
                claimed.Add(component);
                if (component is Behaviour behaviour && (bool?)entries[i]["enabled"] == false)
                {
                    behaviour.enabled = false;
                }
                if (entries[i]["fields"] is JObject fields)
                {
                    pending.Add((component, fields));
                }
            }
            foreach (JObject child in (node["children"] as JArray ?? new JArray()).Cast<JObject>())
            {
                Build(child, "GameObject", tree, pending).transform.Link(go.transform);
            }
            return go;
        }

        // Second pass, once every object of the file exists: the fields.
        private static void Fill(List<(Component, JObject)> pending, List<GameObject> tree, AssetBundle bundle, string source)
        {
            foreach ((Component component, JObject fields) in pending)
            {
                Overwrite(fields, component, (reference, type) => Resolve(reference, type, tree, bundle), source);
            }
        }

        private static void Overwrite(JObject fields, Object target, Func<string, Type, Object> resolve, string source)
        {
            try
            {
                SerializedFields.Overwrite(fields, target, resolve, true);
            }
            catch (Exception e)
            {
                throw new UnityException(source + ": " + e.Message, e);
            }
        }

        private static bool IsUiType(Type type)
        {
            return type == typeof(RectTransform) || type.Namespace == "UnityEngine.UI" || type.Namespace == "UnityEngine.EventSystems"
                || type.FullName == "UnityEngine.Canvas" || type.FullName == "UnityEngine.CanvasGroup";
        }

        // A reference from JsonUtility, outside any file.
        internal static Object Resolve(string reference, Type type)
        {
            return Resolve(reference, type, null, null);
        }

        internal static Object Resolve(string reference, Type type, List<GameObject> tree, AssetBundle bundle)
        {
            if (string.IsNullOrEmpty(reference))
            {
                return null;
            }
            Object found = tree?.Where(go => go.name == reference).Select(go => Pick(go, type)).FirstOrDefault(o => o != null);
            if (found != null)
            {
                return found;
            }
            Object asset = bundle?.Find(reference);
            foreach (AssetBundle other in bundle == null ? new List<AssetBundle>() : bundles.Where(b => b != bundle).ToList())
            {
                asset = asset ?? other.Find(reference);
            }
            asset = asset ?? LoadResource(reference);
            if (asset != null)
            {
                return Pick(asset, type) ?? throw new UnityException("'" + reference + "' is a " + asset.GetType().Name + ", not a " + type.Name);
            }
            found = Host.LiveObjects().Where(go => go.name == reference).Select(go => Pick(go, type)).FirstOrDefault(o => o != null);
            if (found != null)
            {
                return found;
            }
            if (!typeof(Component).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type)
                && type != typeof(GameObject) && type != typeof(Object) && !type.IsAbstract)
            {
                if (!placeholders.TryGetValue((type, reference), out Object placeholder))
                {
                    placeholder = (Object)Activator.CreateInstance(type, true);
                    placeholder.name = reference;
                    placeholders[(type, reference)] = placeholder;
                }
                return placeholder;
            }
            throw new UnityException("Cannot resolve the reference '" + reference + "' to a " + type.FullName);
        }

        // The object itself if it is of that type, else its GameObject's component of that type.
        internal static Object Pick(Object candidate, Type type)
        {
            if (type.IsInstanceOfType(candidate))
            {
                return candidate;
            }
            return candidate is GameObject go ? go.GetComponent(type) : null;
        }

        // By full name, in every loaded assembly (and the ones they reference).
        internal static Type FindType(string fullName)
        {
            lock (types)
            {
                if (types.TryGetValue(fullName ?? "", out Type type))
                {
                    return type;
                }
                type = Type.GetType(fullName ?? "") ?? Search(fullName);
                if (type == null)
                {
                    foreach (AssemblyName reference in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).ToList())
                    {
                        try
                        {
                            Assembly.Load(reference);
                        }
                        catch (Exception)
                        {
                            // Not found or not loadable: the type is not there.
                        }
                    }
                    type = Search(fullName);
                }
                types[fullName ?? ""] = type ?? throw new UnityException("Unknown type '" + fullName + "'");
                return type;
            }
        }

        private static Type Search(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }

        private static JObject ParseFile(string file)
        {
            try
            {
                return SerializedFields.Parse(File.ReadAllText(file));
            }
            catch (Newtonsoft.Json.JsonException e)
            {
                throw new UnityException(file + ": " + e.Message, e);
            }
        }

        internal static void Reset()
        {
            resources.Clear();
            placeholders.Clear();
            foreach (AssetBundle bundle in bundles.ToList())
            {
                bundle.Unload(false);
            }
        }
    }
}
