using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Vellezo.Rlcs.Management.LevelLoading
{
    /// <summary>
    /// Loads a scene in the background, letting a load operator act before, during and after the load.
    /// </summary>
    public class LevelLoader : MonoBehaviour
    {
        // Unity reports 0.9 as the progress of a loaded scene waiting for its activation.
        private const float LoadedProgress = 0.9f;

        public void Load(string sceneName, ILoadOperator loadOperator)
        {
            StartCoroutine(LoadLevel(sceneName, loadOperator));
        }

        private IEnumerator LoadLevel(string sceneName, ILoadOperator loadOperator)
        {
            // The operator's start coroutine runs to its end before the scene load begins.
            yield return StartCoroutine(loadOperator.OnStart());

            AsyncOperation loading = SceneManager.LoadSceneAsync(sceneName);
            while (!loading.isDone)
            {
                // Rescales so the operator sees 0 to 1 over the loading phase. For example, raw
                // 0.45 reports 0.5, and anything from 0.9 up reports 1.
                loadOperator.MarkProgress(Mathf.Clamp01(loading.progress / LoadedProgress));
                yield return null;
            }

            // Runs only after isDone, when the new scene has been activated.
            yield return StartCoroutine(loadOperator.OnFinish());
        }
    }
}
