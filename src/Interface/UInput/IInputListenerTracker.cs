/*
 * Tracks which input listener is current as listeners are activated and removed, and whether
 * listening is disabled overall.
 */
namespace Vellezo.Rlcs.Interface.UInput
{
    /// <summary>
    /// 
    /// PATTERNS: SINGLETON
    /// </summary>
    public interface IInputListenerTracker
    {
        bool IsListeningDisabled { get; }
        void Activation(IInputListener listener);
        void Removal(IInputListener listener);
        bool IsCurrent(IInputListener listener);
    }
}
