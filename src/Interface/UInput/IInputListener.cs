/*
 * Registers a key trigger for a key code and starts or stops listening for input.
 */
using Vellezo.Rlcs.Interface.UInput.Triggers;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.UInput
{
    /// <summary>
    /// 
    /// PATTERNS: OBSERVER (?)
    /// </summary>
    public interface IInputListener
    {
        void ListenForInput();
        void StopListening();
        void RegisterKey(IKeyTrigger keyTrigger, KeyCode keyCode);
    }
}
