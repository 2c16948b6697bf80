// Stand-in for the Unity engine: UnityEventBase, the listeners of an event, saved ones and added ones.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField]
        private List<PersistentCall> persistentCalls = new List<PersistentCall>();

        [NonSerialized]
        private List<Delegate> added;

        private List<Delegate> listeners => added ??= new List<Delegate>();

        protected void Add(Delegate listener)
        {
            listeners.Add(listener);
        }

        protected void Remove(Delegate listener)
        {
            listeners.Remove(listener);
        }

        // Removes the listeners added from code; the saved ones stay, as in the engine.
        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        // Saved listeners first, then the added ones in order; a listener added or removed meanwhile counts next time.
        protected void InvokeAll(object[] args, Action<Delegate> call)
        {
            foreach (PersistentCall persistentCall in persistentCalls?.ToArray() ?? Array.Empty<PersistentCall>())
            {
                persistentCall.Invoke(args);
            }
            foreach (Delegate listener in listeners.ToArray())
            {
                call(listener);
            }
        }
    }
}
