/*
 * Records a first-throw effect from the player and applies first-throw consequences to a
 * collection of enemies.
 */
using Vellezo.Rlcs.Characters;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Combat.PreliminaryLosses
{
    public interface IFirstThrowConsequenceApplier
    {
        void ApplyConsequences(ICollection<ICharacter> enemies);
        void RegisterFirstThrowEffect(IPlayer player);
    }
}
