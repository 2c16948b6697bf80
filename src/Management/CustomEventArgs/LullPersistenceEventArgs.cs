using Vellezo.Rlcs.Management.Persistence;
using System;

namespace Vellezo.Rlcs.Management.CustomEventArgs
{
    /// <summary>
    /// Event args when constructor is injected with lull persistence.
    /// </summary>
    public class LullPersistenceEventArgs : EventArgs
    {
        public LullPersistenceEventArgs(LullPersistence lullPersistence)
        {
            LullPersistence = lullPersistence;
        }

        /// <summary>
        /// Set only by the constructor; handlers can read it but cannot replace it.
        /// </summary>
        public LullPersistence LullPersistence { get; private set; }
    }
}
