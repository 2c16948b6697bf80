// Stand-in for the Unity engine: what Instantiate does (clones an object tree; references inside it point to the clones).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        internal static T Clone<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            if (Object.IsDead(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            if (source == null)
            {
                return (T)CloneAsset(original, map);
            }
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component component)
                {
                    SerializedFields.Copy(component, pair.Value, map);
                }
            }
            // Only the world position is handed on for instantiateInWorldSpace, whereas Unity also
            // keeps the clone's world rotation and scale.
            Host.MakeLive(copy, parent, instantiateInWorldSpace ? source.transform.position : (Vector3?)null);
            return (T)map[original];
        }

        // The GameObjects and components, not yet live, recorded in map (original -> copy).
        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true, source.transform is RectTransform) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    var clone = (Component)Activator.CreateInstance(component.GetType(), true);
                    copy.Attach(clone);
                    if (component is Behaviour behaviour)
                    {
                        ((Behaviour)clone).enabled = behaviour.enabled;
                    }
                    map[component] = clone;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.Link(copy.transform);
            }
            return copy;
        }

        private static Object CloneAsset(Object original, Dictionary<Object, Object> map)
        {
            Object copy = original is ScriptableObject
                ? ScriptableObject.Create(original.GetType())
                : (Object)Activator.CreateInstance(original.GetType(), true);
            map[original] = copy;
            SerializedFields.Copy(original, copy, map);
            copy.name = original.name + "(Clone)";
            (copy as ScriptableObject)?.Enable();
            return copy;
        }
    }
}
