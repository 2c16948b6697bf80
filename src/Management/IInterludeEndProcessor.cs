/*
 * Processes the end of an interlude and takes a callback for when processing finishes.
 */
using UnityEngine.Events;

namespace Vellezo.Rlcs.Management
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IInterludeEndProcessor
    {
        void Process(UnityAction finishCallback);
    }
}
