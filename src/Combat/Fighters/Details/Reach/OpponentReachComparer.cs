/*
 * Compares two weapons' reach from the current fighter's point of view. It reports the opponent's
 * advantage or disadvantage, marked as denied when the side that would benefit is under the
 * enclosed exempt penalty.
 */
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    public class OpponentReachComparer
    {
        public OpponentReachComparer()
        {
        }

        /// <summary>
        /// A longer current reach gives the opponent a disadvantage, denied if the current fighter
        /// is penalized. Equal reach gives Equals whatever the penalties. Otherwise the opponent
        /// reaches further, and that advantage is denied if the opponent is penalized. Example:
        /// reaches 3 and 5 with the opponent penalized give DeniedAdvantageOpponent.
        /// </summary>
        public ReachComparison CompareReach(IWeapon currentWeapon, IWeapon opponentWeapon,
            bool isUnderEnclosedExemptPenalty, bool isOpponentUnderEnclosedExemptPenalty)
        {
            int currentReach = currentWeapon.Reach;
            int opponentReach = opponentWeapon.Reach;

            if (IsOpponentDisadvantage(currentReach, opponentReach))
            {
                if (isUnderEnclosedExemptPenalty)
                {
                    return ReachComparison.DeniedDisadvantageOpponent;
                }
                else
                {
                    return ReachComparison.DisadvantageOpponent;
                }
            }

            if (IsEquals(currentReach, opponentReach))
            {
                return ReachComparison.Equals;
            }

            if (isOpponentUnderEnclosedExemptPenalty)
            {
                return ReachComparison.DeniedAdvantageOpponent;
            }
            else
            {
                return ReachComparison.AdvantageOpponent;
            }
        }

        /// <summary>
        /// True only when the defender reaches strictly further than the attacker and is not
        /// penalized; equal reach gives false.
        /// </summary>
        public bool IsDefenderAdvantage(int attackerReach, int defenderReach, bool isDefenderUnderEnclosedExeptPenalty)
        {
            return (IsOpponentAdvantage(attackerReach, defenderReach) && !isDefenderUnderEnclosedExeptPenalty);
        }

        private bool IsOpponentDisadvantage(int currentReach, int opponentReach)
        {
            return opponentReach < currentReach;
        }

        private bool IsEquals(int currentReach, int opponentReach)
        {
            return opponentReach == currentReach;
        }

        private bool IsOpponentAdvantage(int currentReach, int opponentReach)
        {
            return opponentReach > currentReach;
        }
    }
}
