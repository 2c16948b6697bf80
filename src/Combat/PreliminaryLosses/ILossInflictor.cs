/*
 * Gathers damage, stance loss and a lost shield through increase and lose calls, and applies them
 * to a fighter.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.PreliminaryLosses
{
    public interface ILossInflictor
    {
        void IncreaseDamage(int damage);
        void IncreaseStanceLoss(float stanceLoss);
        void LoseShield();

        void ApplyLosses(ICharacter fighter);
    }
}
