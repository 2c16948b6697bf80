namespace Vellezo.Rlcs.Interface.UInput.Triggers
{
    /// <summary>
    /// 
    /// PATTERNS: OBSERVER
    /// </summary>
    public interface IKeyTrigger
    {
        /// <summary>
        /// Trigger takes no key argument, so it behaves the same whichever key it was registered
        /// under.
        /// </summary>
        void Trigger();
    }
}
