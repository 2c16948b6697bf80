// Stand-in for the Unity engine: runs coroutines and Invoke timers, one pass per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Scheduler
    {
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour owner, string method, double due, int frame)> invokes =
            new List<(MonoBehaviour, string, double, int)>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void Stop(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.done = true;
                coroutine.stopped = true;
            }
        }

        internal static void StopAll(Behaviour owner)
        {
            foreach (Coroutine coroutine in coroutines.Where(c => c.owner == (object)owner))
            {
                coroutine.done = true;
                coroutine.stopped = true;
            }
        }

        internal static void Forget(Behaviour owner)
        {
            StopAll(owner);
            invokes.RemoveAll(i => i.owner == (object)owner);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, Time.timeAsDouble + delay, Time.frameCount));
        }

        // One frame's pass, after Update: resumes every coroutine whose wait is over, fires due Invokes.
        internal static void Run()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && IsReady(coroutine))
                {
                    Advance(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.frame < Time.frameCount && Time.timeAsDouble >= invoke.due - 1e-9)
                {
                    invokes.Remove(invoke);
                    if (!Object.IsDead(invoke.owner))
                    {
                        var method = Messages.Find(invoke.owner.GetType(), invoke.method);
                        if (method == null)
                        {
                            Debug.LogError("Trying to Invoke method: " + invoke.owner.GetType().Name + "." + invoke.method + " couldn't be called.");
                        }
                        else
                        {
                            Messages.Call(invoke.owner, method);
                        }
                    }
                }
            }
        }

        private static bool IsReady(Coroutine c)
        {
            if (Object.IsDead(c.owner))
            {
                c.done = true;
                c.stopped = true;
                return false;
            }
            switch (c.waitingFor)
            {
                case Coroutine child:
                    return child.done && !child.stopped;
                case AsyncOperation operation:
                    return operation.isDone;
            }
            if (c.yieldFrame >= Time.frameCount)
            {
                return false;
            }
            switch (c.waitingFor)
            {
                case WaitForSeconds _:
                    return Time.timeAsDouble >= c.resumeAt - 1e-9;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                // Any other yielded value resumes in the next frame's pass here; in Unity,
                // WaitForEndOfFrame resumes at the end of the current frame and WaitForFixedUpdate
                // after the next physics step.
                default:
                    return true;
            }
        }

        private static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Host.Report(e);
                return;
            }
            object current = c.routine.Current;
            c.yieldFrame = Time.frameCount;
            if (current is IEnumerator nested)
            {
                current = Start(c.owner, nested);
            }
            else if (current is WaitForSeconds wait)
            {
                c.resumeAt = Time.timeAsDouble + wait.seconds;
            }
            c.waitingFor = current;
        }

        internal static void Reset()
        {
            coroutines.Clear();
            invokes.Clear();
        }
    }
}
