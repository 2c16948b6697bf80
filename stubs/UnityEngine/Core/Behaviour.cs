// Stand-in for the Unity engine: Behaviour, a component that can be enabled; it drives the lifecycle messages.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool enabledState = true;
        internal bool awoken;
        internal bool started;
        // True between the OnEnable and the OnDisable the engine has sent.
        internal bool live;

        public bool enabled
        {
            get => enabledState;
            set
            {
                if (enabledState == value)
                {
                    return;
                }
                enabledState = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    SetLive(value);
                }
            }
        }

        // Brings the component in line with its GameObject's active state: Awake, OnEnable, OnDisable.
        internal void Sync()
        {
            if (isDestroyed)
            {
                return;
            }
            if (gameObject.activeInHierarchy)
            {
                if (!awoken)
                {
                    awoken = true;
                    Messages.Send(this, "Awake");
                }
                if (enabledState && !isDestroyed && gameObject.activeInHierarchy)
                {
                    SetLive(true);
                }
            }
            else if (live)
            {
                Scheduler.StopAll(this);
                SetLive(false);
            }
        }

        internal void SetLive(bool value)
        {
            if (live != value)
            {
                live = value;
                Messages.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
