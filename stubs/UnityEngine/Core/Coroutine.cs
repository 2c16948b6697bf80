// Stand-in for the Unity engine: Coroutine, a started routine (a coroutine can wait for it to finish).
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        // Stopped (StopCoroutine, StopAllCoroutines, its owner gone) rather than run to its end: as in Unity, a
        // coroutine that waits for it never resumes.
        internal bool stopped;
        internal object waitingFor;
        internal int yieldFrame;
        internal double resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }
}
