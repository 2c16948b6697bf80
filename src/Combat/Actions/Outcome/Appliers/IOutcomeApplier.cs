/*
 * A parameterless step that applies an outcome's effects.
 */
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Appliers
{
    public interface IOutcomeApplier
    {
        void Apply();
    }
}
