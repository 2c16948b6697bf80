// Stand-in for the Unity engine: Host, the one entry point for the program and the tests that play Unity's part
// (frames, reset between tests, quitting, scene objects built from JSON).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Exception> errors = new List<Exception>();

        // Set by Application.Quit: the program should then call Quit().
        public static bool QuitRequested { get; internal set; }

        // Exceptions thrown by the game's messages and coroutines (Unity logs them and goes on).
        public static IReadOnlyList<Exception> Errors => errors;

        // Raised by Reset, for the statics of the other stand-ins.
        public static event Action Resetting;

        // One frame: scene loads, pending Start, Update, coroutines and Invoke, LateUpdate, deferred Destroy, then Time.
        public static void Step()
        {
            SceneManager.Update();
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && !behaviour.started && !behaviour.isDestroyed)
                {
                    behaviour.started = true;
                    if (Messages.Send(behaviour, "Start") is IEnumerator routine && behaviour is MonoBehaviour script && script.live)
                    {
                        script.StartCoroutine(routine);
                    }
                }
            }
            SendToLive("Update");
            Scheduler.Run();
            SendToLive("LateUpdate");
            ProcessDestroys();
            Time.Advance();
        }

        private static void SendToLive(string message)
        {
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.live && behaviour.started && !behaviour.isDestroyed)
                {
                    Messages.Send(behaviour, message);
                }
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        // Steps until done() holds (checked before each frame); false if maxFrames went by first.
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done())
                {
                    return true;
                }
                Step();
            }
            return done();
        }

        // Builds live scene objects from the JSON object form (see AssetLoader) and returns the root.
        public static GameObject CreateObject(string json)
        {
            return AssetLoader.CreateSceneObject(json);
        }

        // The player closes the game: wantsToQuit handlers may refuse (false); else OnApplicationQuit, then all is destroyed.
        public static bool Quit()
        {
            QuitRequested = false;
            if (!Application.ConfirmQuit())
            {
                return false;
            }
            foreach (Behaviour behaviour in behaviours.ToArray())
            {
                if (behaviour is MonoBehaviour && behaviour.awoken && !behaviour.isDestroyed && behaviour.gameObject.activeInHierarchy)
                {
                    Messages.Send(behaviour, "OnApplicationQuit");
                }
            }
            foreach (Transform root in roots.ToArray())
            {
                DestroyNow(root.gameObject);
            }
            pendingDestroy.Clear();
            return true;
        }

        // Destroys every object (OnDisable, OnDestroy: the game's code lets go of its static events), then forgets
        // every scene, time, asset, preference and event of the stand-in.
        public static void Reset()
        {
            foreach (Transform root in roots.ToArray())
            {
                DestroyNow(root.gameObject);
            }
            Resetting?.Invoke();
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            errors.Clear();
            QuitRequested = false;
            Scheduler.Reset();
            Time.Reset();
            SceneManager.Reset();
            AssetLoader.Reset();
            Application.Reset();
            PlayerPrefs.Forget();
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            return roots.ToArray().SelectMany(root => root.gameObject.Tree());
        }

        internal static void Report(Exception exception)
        {
            errors.Add(exception);
            Debug.LogException(exception);
        }

        internal static void ScheduleDestroy(Object obj)
        {
            pendingDestroy.Add(obj);
        }

        private static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsDead(obj))
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    DestroyTree(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component component:
                    DestroyComponent(component);
                    component.gameObject.components.Remove(component);
                    break;
                case ScriptableObject asset:
                    Messages.Send(asset, "OnDisable");
                    Messages.Send(asset, "OnDestroy");
                    asset.isDestroyed = true;
                    break;
                default:
                    obj.isDestroyed = true;
                    break;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            List<GameObject> tree = go.Tree().ToList();
            foreach (Behaviour behaviour in tree.SelectMany(g => g.components).OfType<Behaviour>().ToList())
            {
                behaviour.SetLive(false);
            }
            foreach (GameObject g in tree)
            {
                foreach (Component component in g.components.ToArray())
                {
                    DestroyComponent(component);
                }
                g.isDestroyed = true;
            }
            Transform parent = go.transform.parent;
            (parent != null ? parent.children : roots).Remove(go.transform);
        }

        private static void DestroyComponent(Component component)
        {
            if (component is Behaviour behaviour)
            {
                behaviour.SetLive(false);
                if (behaviour.awoken)
                {
                    Messages.Send(behaviour, "OnDestroy");
                }
                behaviours.Remove(behaviour);
                Scheduler.Forget(behaviour);
            }
            component.isDestroyed = true;
        }

        // A tree built as a template becomes live objects of the active scene: Awake and OnEnable follow.
        internal static void MakeLive(GameObject root, Transform parent, Vector3? worldPosition)
        {
            foreach (GameObject go in root.Tree())
            {
                go.isAsset = false;
                behaviours.AddRange(go.components.OfType<Behaviour>());
            }
            root.sceneHandle = SceneManager.ActiveHandle;
            if (parent != null)
            {
                root.transform.Link(parent);
            }
            else
            {
                roots.Add(root.transform);
            }
            if (worldPosition.HasValue)
            {
                root.transform.position = worldPosition.Value;
            }
            root.SyncTree();
        }
    }
}
