/*
 * Editor-configured intellect check that yields one of two fixed amounts. Roll passes the player's
 * intellect, the difficulty, the player's stats and the given random source to the
 * NonCombatChecker, and returns gainOnSuccess or lossOnFailure accordingly. PlayIdleGame adds the
 * result to its money roll.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Idle
{
    [CreateAssetMenu(fileName = "IntellectGameOutcomeRoller", menuName = "Rlcs/Lull/Idle/IntellectGameOutcomeRoller")]
    public class IntellectGameOutcomeRoller : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Intellect check difficulty for the positive outcome")]
        private int intellectReq;
        [SerializeField]
        [Tooltip("Gain on intellect check success")]
        private int gainOnSuccess;
        [SerializeField]
        [Tooltip("Loss on intellect check failure")]
        private int lossOnFailure;

        [SerializeField]
        [Space(10)]
        private NonCombatChecker checker;

        /////////////////////////////////////////////////////////////

        public int Roll(IPlayer player, IRandom random)
        {
            if(checker.Check(player.Attributes.Intellect,
                intellectReq, player.Stats, random))
            {
                return gainOnSuccess;
            }

            // Returned as stored, not negated, so the sign entered here is the sign of the money
            // change. PlayIdleGame adds it, so -3 lowers the total by 3.
            return lossOnFailure;
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidation()
        {

        }

        #endregion
    }
}
