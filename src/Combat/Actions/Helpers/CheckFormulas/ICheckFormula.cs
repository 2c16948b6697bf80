/*
 * Exposes a check as a delegate from a character to a float, so it can be stored and evaluated
 * later.
 */
using System;
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.CheckFormulas
{
    public interface ICheckFormula
    {
        Func<ICharacter, float> Formula { get; }
    }
}
