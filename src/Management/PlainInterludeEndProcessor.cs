/*
 * End processor that runs the finish callback at once, adding no steps.
 */
namespace Vellezo.Rlcs.Management {
    using UnityEngine.Events;

    public class PlainInterludeEndProcessor : IInterludeEndProcessor {
        public void Process(UnityAction finishCallback) {
            finishCallback.Invoke();
        }
    }
}
