/*
 * Lists the serializable reasons a saved game ended: Killed, Retired, Won and WonDemo.
 */
using System;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    [Serializable]
    public enum SavedGameOverReason
    {
        Killed,
        Retired,
        Won,
        WonDemo
    }
}
