/*
 * Builds an OpponentReach for one opponent by comparing both characters' held weapons through one
 * shared comparer, passing in each fighter's penalty state. The result is paired with the
 * opponent's localized name and weapon reach.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    public class OpponentReachFactory
    {
        private OpponentReachComparer comparer;

        public OpponentReachFactory()
        {
            comparer = new OpponentReachComparer();
        }

        public OpponentReach MakeOpponentReach(ICharacter currentCharacter, ICharacter opponent)
        {
            // Both characters need a held weapon object, since Reach is read from each without a
            // null check.
            var currentWeapon = currentCharacter.Inventory.Weapon.HeldWeapon;
            var opponentWeapon = opponent.Inventory.Weapon.HeldWeapon;

            ReachComparison reachComparison = comparer.CompareReach(currentWeapon, opponentWeapon,
                currentCharacter.Fighter.IsUnderEnclosedExemptPenalty,
                opponent.Fighter.IsUnderEnclosedExemptPenalty);

            var name = opponent.GetLocalizedCharName(TranslationLocator.Translator);
            int reach = opponentWeapon.Reach;

            return new OpponentReach(name, reach, reachComparison);
        }
    }
}
