/*
 * Asset mapping each ReachComparison value to the ReachIconInitializer configured for it in the
 * Inspector.
 */
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    public class ReachIconSelector : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Icon data used when the opponent has an advantage")]
        private ReachIconInitializer advantageOpponent;

        [SerializeField]
        [Tooltip("Icon data used when the opponent is at a disadvantage")]
        private ReachIconInitializer disadvantageOpponent;

        [SerializeField]
        [Tooltip("Icon data used when the opponent's advantage is denied by the present conditions")]
        private ReachIconInitializer deniedAdvantageOpponent;

        [SerializeField]
        [Tooltip("Icon data used when the opponent's disadvantage is denied by the present conditions")]
        private ReachIconInitializer deniedDisadvantageOpponent;

        [SerializeField]
        [Tooltip("Icon data used when the weapon reaches are equal")]
        private ReachIconInitializer equalOpponent;

        /// <summary>
        /// Each of the five known values returns its own field. A field left unassigned comes back
        /// as null with no error logged, and OpponentReachRow then hides the icon, just as it does
        /// for the default case.
        /// </summary>
        public ReachIconInitializer SelectIcon(ReachComparison comparison)
        {
            switch (comparison)
            {
                case ReachComparison.AdvantageOpponent:
                    return advantageOpponent;

                case ReachComparison.DisadvantageOpponent:
                    return disadvantageOpponent;

                case ReachComparison.DeniedAdvantageOpponent:
                    return deniedAdvantageOpponent;

                case ReachComparison.DeniedDisadvantageOpponent:
                    return deniedDisadvantageOpponent;

                case ReachComparison.Equals:
                    return equalOpponent;

                // Reached only for values outside the five named members, such as an integer cast
                // to ReachComparison; the null result hides the icon.
                default:
                    Debug.LogError("Unknown reach comparison value");
                    return null;
            }
        }

        private void OnValidate()
        {
        }
    }
}
