using UnityEngine.Events;

namespace Vellezo.Rlcs.Common.RequestHandlers
{
    /// <summary>
    /// Performs the requested action right away
    /// </summary>
    public class PlainActionRequestHandler : IActionRequestHandler
    {
        public void Handle(UnityAction action)
        {
            // Runs synchronously. A null action throws NullReferenceException.
            action.Invoke();
        }
    }
}
