using UnityEngine.Events;

namespace Vellezo.Rlcs.Common.RequestHandlers
{
    /// <summary>
    /// 
    /// PATTERNS: CHAIN OF RESPONSIBILITY
    /// </summary>
    public interface IActionRequestHandler
    {
        /// <summary>
        /// The handler receives the action itself rather than a request object, so it decides
        /// whether and when to invoke it.
        /// </summary>
        void Handle(UnityAction action);
    }
}
