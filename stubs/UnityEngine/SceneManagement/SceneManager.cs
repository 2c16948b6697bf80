// Stand-in for the Unity engine: SceneManager. Loading a scene (at the start of the next frame, as Unity) makes it
// active, destroys every object not kept with DontDestroyOnLoad, then raises sceneLoaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Any name loads as a new empty scene with a fresh handle, whereas Unity needs the scene in
    /// the build and creates its objects.
    /// </summary>
    public static class SceneManager
    {
        private const int KeptHandle = -1;
        // Frames a LoadSceneAsync takes to reach progress 0.9.
        private const int AsyncFrames = 3;

        private static readonly List<(string name, AsyncOperation operation, int frames)> queue =
            new List<(string, AsyncOperation, int)>();
        private static int lastHandle;
        private static Scene active = new Scene(0, "");

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static int ActiveHandle => active.handle;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            queue.Add((sceneName, null, 0));
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            queue.Add((sceneName, operation, AsyncFrames));
            return operation;
        }

        // Called by Host.Step at the start of a frame: the first queued load moves on (loads run one after another).
        internal static void Update()
        {
            while (queue.Count > 0)
            {
                var (name, operation, frames) = queue[0];
                if (operation != null && frames > 0)
                {
                    queue[0] = (name, operation, frames - 1);
                    operation.progress = 0.9f * (AsyncFrames - frames + 1) / AsyncFrames;
                    return;
                }
                if (operation != null && !operation.allowSceneActivation)
                {
                    return;
                }
                queue.RemoveAt(0);
                Load(name);
                if (operation != null)
                {
                    operation.progress = 1f;
                    operation.isDone = true;
                    return;
                }
            }
        }

        private static void Load(string sceneName)
        {
            foreach (GameObject root in Host.roots.Select(t => t.gameObject).Where(go => go.sceneHandle != KeptHandle).ToList())
            {
                Host.DestroyNow(root);
            }
            // Unity also raises activeSceneChanged on a single load; only sceneLoaded is raised
            // here.
            active = new Scene(++lastHandle, sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (Object.IsDead(go))
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            // Unity moves kept objects into a DontDestroyOnLoad scene; here they just get a
            // reserved handle.
            go.sceneHandle = KeptHandle;
        }

        internal static void Reset()
        {
            queue.Clear();
            lastHandle = 0;
            active = new Scene(0, "");
            sceneLoaded = null;
        }
    }
}
