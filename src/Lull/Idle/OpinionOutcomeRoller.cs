/*
 * Editor-configured roll for a change in opinion. Roll draws a base amount between opinionMin and
 * opinionMax from the given random source. It then runs a charisma interval check against the low,
 * average and high thresholds, and on failure adds the configured penalty. The same random source
 * is passed through to the check, so both draws come from one generator.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle
{
    [CreateAssetMenu(fileName = "OpinionOutcomeRoller", menuName = "Rlcs/Lull/Idle/OpinionOutcomeRoller")]
    public class OpinionOutcomeRoller : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Charisma interval check lower bound")]
        private int charismaLow;
        [SerializeField]
        [Tooltip("Charisma interval check average value")]
        private int charismaAvg;
        [SerializeField]
        [Tooltip("Charisma interval check upper bound")]
        private int charismaHigh;

        [SerializeField]
        [Space(10)]
        [Tooltip("Opinion outcome penalty in case of charisma failure")]
        private int charismaFailureOutcomePenalty;

        [SerializeField]
        [Space(10)]
        [Tooltip("Opinion variation lower bound")]
        private int opinionMin;
        [SerializeField]
        [Tooltip("Opinion variation upper bound")]
        private int opinionMax;

        [SerializeField]
        [Space(10)]
        private NonCombatChecker checker;

        /////////////////////////////////////////////////////////////

        public int Roll(IPlayer player, IRandom random)
        {
            // Getting the base roll
            var outputOutcome = random.RollInterval(opinionMin, opinionMax);

            // Getting the charisma check gain/penalty
            if(!checker.IntervalCheck(player.Attributes.Charisma, charismaLow,
                charismaAvg, charismaHigh, player.Stats, random))
            {
                // The penalty is added, not subtracted, so it must be entered negative to lower
                // the outcome. For example, base 2 with penalty -3 gives -1, while a passed check
                // keeps 2.
                outputOutcome += charismaFailureOutcomePenalty;
            }

            // May be zero or negative. PlayIdleGame applies and reports it only when it is
            // non-zero.
            return outputOutcome;
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
