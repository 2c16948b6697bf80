/*
 * Performs an action for a given character and returns its outcome.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Outcome;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public interface ISpecificAction
    {
        IActionOutcome Act(ICharacter performer);
    }
}
