// Stand-in for the Unity engine: UnityEvent and UnityEvent<T0>, events with listeners.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            InvokeAll(Array.Empty<object>(), listener => ((UnityAction)listener)());
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            InvokeAll(new object[] { arg0 }, listener => ((UnityAction<T0>)listener)(arg0));
        }
    }
}
