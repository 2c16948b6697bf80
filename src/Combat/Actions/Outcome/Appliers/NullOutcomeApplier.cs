/*
 * Applier whose Apply changes no state.
 */
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public class NullOutcomeApplier : IOutcomeApplier
    {
        public void Apply()
        {
        }
    }
}
