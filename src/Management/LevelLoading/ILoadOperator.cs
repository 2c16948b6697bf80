/*
 * Runs level loading as OnStart and OnFinish coroutine steps around progress reports, with started
 * and finished events.
 */
using System;
using System.Collections;

namespace Vellezo.Rlcs.Management.LevelLoading
{
    public interface ILoadOperator
    {
        event EventHandler StartedLoading;
        event EventHandler FinishedLoading;
        IEnumerator OnStart();
        void MarkProgress(float percent);
        IEnumerator OnFinish();
    }
}
