// Stand-in for the Unity engine: MonoBehaviour, the base of the game's scripts (coroutines and Invoke).
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Unity's InvokeRepeating, CancelInvoke and IsInvoking are absent here.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        // Runs the routine up to its first yield now, then one step per frame (Host.Step).
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Scheduler.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Scheduler.Stop(routine);
        }

        public void StopAllCoroutines()
        {
            Scheduler.StopAll(this);
        }

        // Calls the method named methodName (any visibility, no parameters) after time seconds of scaled time.
        public void Invoke(string methodName, float time)
        {
            Scheduler.Invoke(this, methodName, time);
        }
    }
}
