// Stand-in for the Unity engine: GameObject, a named, tagged node of the scene holding components.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeState = true;
        // A prefab template (loaded asset, or a tree still being built): never live, never awakened.
        internal bool isAsset;
        // Scene of a root object (children belong to their root's scene).
        internal int sceneHandle;

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name) : this(name, false, false)
        {
        }

        internal GameObject(string name, bool asset, bool rect)
        {
            this.name = name;
            isAsset = asset;
            transform = rect ? new RectTransform() : new Transform();
            Attach(transform);
            if (!asset)
            {
                sceneHandle = SceneManager.ActiveHandle;
                Host.roots.Add(transform);
            }
        }

        public bool activeSelf => activeState;

        public bool activeInHierarchy =>
            !isAsset && !isDestroyed && activeState && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal int Scene => transform.parent == null ? sceneHandle : transform.parent.gameObject.Scene;

        public void SetActive(bool value)
        {
            if (activeState != value)
            {
                activeState = value;
                SyncTree();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (require.requiredComponent != null && GetComponent(require.requiredComponent) == null)
                {
                    AddComponent(require.requiredComponent);
                }
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType == typeof(RectTransform) && !(transform is RectTransform))
                {
                    ReplaceTransform(new RectTransform());
                }
                return transform;
            }
            var component = (Component)Activator.CreateInstance(componentType, true);
            Attach(component);
            if (!isAsset && component is Behaviour behaviour)
            {
                Host.behaviours.Add(behaviour);
                behaviour.Sync();
            }
            return component;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            SerializedFields.FillNulls(component);
        }

        internal void ReplaceTransform(Transform replacement)
        {
            Transform old = transform;
            replacement.CopyStateFrom(old);
            components[components.IndexOf(old)] = replacement;
            replacement.owner = this;
            transform = replacement;
            old.isDestroyed = true;
        }

        // Walks the subtree, sending Awake/OnEnable/OnDisable where the active state changed.
        internal void SyncTree()
        {
            if (isAsset || isDestroyed)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                (component as Behaviour)?.Sync();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SyncTree();
            }
        }

        // This object then its descendants, depth first.
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (GameObject descendant in child.gameObject.Tree())
                {
                    yield return descendant;
                }
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no live object carries gives an empty array in this stub, unlike Unity,
            // which throws when the tag is not defined in the tag manager.
            return Host.LiveObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }
}
